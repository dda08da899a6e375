using System;

namespace TelleFen.Wpf.ViewModel
{
    /// <summary>
    /// The view model of the modeless tooltip window, which disposes it when the window closes.
    /// </summary>
    public class TooltipModlessViewModel : IDisposable
    {
        public void Dispose()
        {
        }
    }
}
