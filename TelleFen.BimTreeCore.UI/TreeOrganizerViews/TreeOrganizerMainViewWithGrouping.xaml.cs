/*
 * Code-behind for the grouping variant of the tree organizer window; it holds no grouping logic
 * itself, only mouse placement and a ViewLoaded call on first load, and a close flow gated by the
 * view model's CanClose.
 */
using TelleFen.Common.UI;
using TelleFen.Wpf.Extensions.Base;
using TelleFen.Wpf.Preload;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace TelleFen.BimTreeCore.UI.TreeOrganizerViews;

/// <summary>
/// Логика взаимодействия для TreeOrganizerMainViewWithGrouping.xaml
/// </summary>
public partial class TreeOrganizerMainViewWithGrouping : Window
{
    public TreeOrganizerMainViewWithGrouping()
    {
        Preloader.Load();

        this.Closing += this.ViewClosing;
        this.Loaded += MainView_Loaded;

        InitializeComponent();
    }

    private void MainView_Loaded(object sender, RoutedEventArgs e)
    {
        // устанавливаем местоположение формы по положению мыши
        WindowStateSettingsHelper.SetFormLocationByMouse(this);

        ((ViewModelBase)this.DataContext).ViewLoaded();
        this.Loaded -= this.MainView_Loaded;

    }

    private void ViewClosing(object? sender, CancelEventArgs e)
    {
        var viewModel = (ViewModelBase)this.DataContext;
        if (viewModel.CanClose(null))
        {
            viewModel.Close -= CloseView;
            viewModel.CloseView(true);
        }
        else
        {
            e.Cancel = true;
        }
    }

    /// <summary>
    /// Its signature matches the view model's Close event, as the detach lines show, and it unhooks
    /// itself before closing the window.
    /// </summary>
    public void CloseView(bool dialogResult)
    {
        // WPF allows setting DialogResult only on a window opened with ShowDialog and throws
        // otherwise.
        this.DialogResult = dialogResult;
        ((ViewModelBase)this.DataContext).Close -= CloseView;
        this.Close();
    }
}
