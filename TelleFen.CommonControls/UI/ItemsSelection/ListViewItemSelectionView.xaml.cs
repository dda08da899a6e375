using System.Windows;
using System.Windows.Controls;

using TelleFen.Microsoft.Xaml.Behaviors;

using TelleFen.ElementExtentions;


namespace TelleFen.CommonControls.UI.ItemsSelection
{
    /// <summary>
    /// Описание элементов данных, выбираемых в элементе управления выбора из списка в виде ListView
    /// </summary>
    public partial class ListViewItemSelectionView : UserControl
    {
        public ListViewItemSelectionView()
        {
            // InitializeComponent loads the XAML markup, so named child elements stay null until
            // it runs.
            InitializeComponent();
        }
    }
}
