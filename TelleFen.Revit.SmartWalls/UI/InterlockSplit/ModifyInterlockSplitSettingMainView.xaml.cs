/*
 * Window code-behind that, when the constructor flag is set, moves the window to the mouse once
 * loaded, then calls ViewLoaded on a ViewModelBase data context; CloseView sets the dialog result
 * and closes, and both that path and a plain close detach CloseView from the view model's Close
 * event.
 */
using TelleFen.Common.UI;
using TelleFen.Wpf.Extensions.Base;
using System;
using System.Windows;
using TelleFen.Wpf.Preload;

namespace TelleFen.Revit.SmartWalls.UI.InterlockSplit;

public partial class ModifyInterlockSplitSettingMainView
{
    private bool _setlocationByMouse;

    public ModifyInterlockSplitSettingMainView(bool setlocationByMouse)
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
        // WPF accepts DialogResult only on a window opened with ShowDialog.
        DialogResult = dialogResult;
        if (DataContext is ViewModelBase viewModel) viewModel.Close -= CloseView;
        Closed -= MainView_Closed;
        Close();
    }

    private void MainView_Closed(object sender, EventArgs e)
    {
        if (DataContext is ViewModelBase viewModel) viewModel.Close -= CloseView;
    }
}
