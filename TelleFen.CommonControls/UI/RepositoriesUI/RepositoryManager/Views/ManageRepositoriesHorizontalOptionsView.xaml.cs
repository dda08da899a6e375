using System.Windows.Controls;

namespace TelleFen.CommonControls.UI.RepositoriesUI.RepositoryManager.Views;

public partial class ManageRepositoriesHorizontalOptionsView : UserControl
{
    public ManageRepositoriesHorizontalOptionsView()
    {
        InitializeComponent();
    }
}
