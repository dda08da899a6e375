/*
 * Shows a window, backed by a new TooltipModlessViewModel, that the user cannot move. Once the
 * native handle exists, a message hook swallows move commands; closing removes the hook and
 * disposes the source and any disposable view model.
 */
using System;
using System.Windows;
using System.Windows.Interop;

using TelleFen.Wpf.ViewModel;

namespace TelleFen.HelpWindow.ToolTipModlessWindow;

public partial class TooltipModelessView : Window
{
    #region Private Fields

    private HwndSource _source;
    private const int WM_SYSCOMMAND = 0x0112;
    private const int SC_MOVE = 0xF010;

    #endregion Private Fields

    #region Public Constructors

    public TooltipModelessView()
    {
        InitializeComponent();
        DataContext = new TooltipModlessViewModel();
        // The native handle does not exist yet in the constructor, so the hook is attached when
        // SourceInitialized fires.
        SourceInitialized += View_SourceInitialized;
    } 

    #endregion Public Constructors

    #region Private Methods

    void View_SourceInitialized(object? sender, EventArgs e)
    {
        WindowInteropHelper helper = new WindowInteropHelper(this);
        _source = HwndSource.FromHwnd(helper.Handle);
        _source.AddHook( WndProc );
    }

    private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam,
         IntPtr lParam, ref bool handled)
    {
        if (msg == WM_SYSCOMMAND)
        {
            // The system uses the low four bits of wParam, so they are masked off: a title-bar
            // drag sends 0xF012, which masks to 0xF010 and is blocked too.
            if ((wParam.ToInt32() & 0xFFF0) == SC_MOVE)
            {
                handled = true;
            }
        }
        return IntPtr.Zero;
    }

    protected override void OnClosed(EventArgs e)
    {
        SourceInitialized -= View_SourceInitialized;
        if (_source != null)
        {
            _source.RemoveHook(WndProc);
            _source.Dispose();
            _source = null;
        }

        if (DataContext is IDisposable disposable)
            disposable.Dispose();

        base.OnClosed(e);
    }
    #endregion Private Methods
}
