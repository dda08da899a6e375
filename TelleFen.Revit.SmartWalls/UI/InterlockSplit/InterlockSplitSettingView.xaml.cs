/*
 * Code-behind that only loads the view's XAML-defined content.
 */
namespace TelleFen.Revit.SmartWalls.UI.InterlockSplit;

public partial class InterlockSplitSettingView
{
    public InterlockSplitSettingView()
    {
        InitializeComponent();
    }
}
