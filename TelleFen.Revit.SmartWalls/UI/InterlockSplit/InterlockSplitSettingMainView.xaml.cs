/*
 * Code-behind for a settings window: on load it optionally moves to the mouse position and
 * notifies a ViewModelBase data context, and on close it detaches CloseView from that view model's
 * Close event, whether closing comes through CloseView or another route.
 */
using TelleFen.Common.UI;
using TelleFen.Wpf.Extensions.Base;
using System;
using System.Windows;
using TelleFen.Wpf.Preload;

namespace TelleFen.Revit.SmartWalls.UI.InterlockSplit;

public partial class InterlockSplitSettingMainView
{
    private bool _setlocationByMouse;

    public InterlockSplitSettingMainView(bool setlocationByMouse)
    {
        Preloader.Load();
        _setlocationByMouse = setlocationByMouse;
        InitializeComponent();
        Loaded += MainView_Loaded;
        Closed += MainView_Closed;
    }

    private void MainView_Loaded(object sender, System.Windows.RoutedEventArgs e)
    {
        if (_setlocationByMouse) WindowStateSettingsHelper.SetFormLocationByMouse(this);
        if (DataContext is ViewModelBase viewModel) viewModel.ViewLoaded();
    }

    public void CloseView(bool dialogResult)
    {
        DialogResult = dialogResult;
        if (DataContext is ViewModelBase viewModel) viewModel.Close -= CloseView;
        // Unhooked first so the Closed handler does not repeat the unsubscription done just above.
        Closed -= MainView_Closed;
        Close();
    }

    private void MainView_Closed(object sender, EventArgs e)
    {
        if (DataContext is ViewModelBase viewModel) viewModel.Close -= CloseView;
    }
}
