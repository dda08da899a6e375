/*
 * Code-behind for a WPF user control; its constructor only loads the control's XAML-defined
 * content.
 */
using System.Windows.Controls;

namespace TelleFen.CommonControls.UI.ItemsSelection;

public partial class SimpleMultiSelectionUserControl : UserControl
{
    public SimpleMultiSelectionUserControl()
    {
        InitializeComponent();
    }
}
