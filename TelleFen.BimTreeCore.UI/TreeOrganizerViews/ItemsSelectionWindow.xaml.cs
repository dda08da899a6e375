/*
 * Window code-behind that defers to the ViewModelBase in DataContext: on first load it positions
 * itself at the mouse and notifies the view model, and on closing it lets the view model veto the
 * close or finish it.
 */
using TelleFen.Common.UI;
using TelleFen.Wpf.Extensions.Base;
using TelleFen.Wpf.Preload;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace TelleFen.BimTreeCore.UI.TreeOrganizerViews;

/// <summary>
/// Логика взаимодействия для ItemsSelectionWindow.xaml
/// </summary>
public partial class ItemsSelectionWindow : Window
{
    public ItemsSelectionWindow()
    {
        Preloader.Load();

        Closing += ViewClosing;
        Loaded += MainView_Loaded;

        InitializeComponent();
    }

    private void MainView_Loaded(object sender, RoutedEventArgs e)
    {
        // устанавливаем местоположение формы по положению мыши
        WindowStateSettingsHelper.SetFormLocationByMouse(this);

        ((ViewModelBase)DataContext).ViewLoaded();
        // Detaching makes this handler run once, although WPF can raise Loaded again.
        Loaded -= this.MainView_Loaded;

    }

    private void ViewClosing(object? sender, CancelEventArgs e)
    {
        // Anything other than a ViewModelBase in DataContext makes this cast throw.
        var viewModel = (ViewModelBase)DataContext;
        if (viewModel.CanClose(null))
        {
            viewModel.Close -= CloseView;
            viewModel.CloseView(true);
        }
        else
        {
            // Keeps the window open when the view model refuses to close.
            e.Cancel = true;
        }
    }

    public void CloseView(bool dialogResult)
    {
        DialogResult = dialogResult;
        ((ViewModelBase)DataContext).Close -= CloseView;
        Close();
    }
}
