using System;
using System.Windows;

namespace TelleFen.Wpf.Extensions.Base
{
    public static class WindowStateSettingsHelper
    {
        /// <summary>
        /// Puts the window's top left corner at the mouse, moved back as far as needed to keep the
        /// window inside the work area.
        /// </summary>
        public static void SetFormLocationByMouse(Window window)
        {
            var mouse = System.Windows.Forms.Control.MousePosition;
            var toDevice = PresentationSource.FromVisual(window)?.CompositionTarget.TransformFromDevice;
            var position = toDevice?.Transform(new Point(mouse.X, mouse.Y)) ?? new Point(mouse.X, mouse.Y);
            var area = SystemParameters.WorkArea;
            window.Left = Math.Max(area.Left, Math.Min(position.X, area.Right - window.ActualWidth));
            window.Top = Math.Max(area.Top, Math.Min(position.Y, area.Bottom - window.ActualHeight));
        }
    }
}
