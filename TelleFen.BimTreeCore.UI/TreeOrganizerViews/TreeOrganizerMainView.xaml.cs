/*
 * Code-behind for the main tree organizer window: on first load it moves itself to the mouse and
 * calls ViewLoaded, on closing it asks the view model's CanClose and cancels when refused, and
 * CloseView sets the dialog result before closing.
 */
using TelleFen.Common.UI;
using TelleFen.Wpf.Extensions.Base;
using TelleFen.Wpf.Preload;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace TelleFen.BimTreeCore.UI.TreeOrganizerViews;

/// <summary>
/// Логика взаимодействия для TreeOrganizerMainView.xaml
/// </summary>
public partial class TreeOrganizerMainView : Window
{
    public TreeOrganizerMainView()
    {
        // Runs before InitializeComponent, so before the XAML content is built.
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
            // Detached before the view model's CloseView runs, so this window's CloseView is no
            // longer wired to the view model's Close event while the close is in progress.
            viewModel.Close -= this.CloseView;
            viewModel.CloseView(true);
        }
        else
        {
            e.Cancel = true;
        }
    }

    public void CloseView(bool dialogResult)
    {
        this.DialogResult = dialogResult;
        ((ViewModelBase)this.DataContext).Close -= this.CloseView;
        this.Close();
    }
}
