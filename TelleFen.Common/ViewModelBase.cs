using System;

namespace TelleFen.Common.UI
{
    /// <summary>
    /// The view model behind a window: the window tells it when it has loaded and asks it before
    /// closing; the view model asks the window to close through the Close event.
    /// </summary>
    public class ViewModelBase
    {
        public event Action<bool> Close;

        public virtual void ViewLoaded()
        {
        }

        public virtual bool CanClose(object parameter) => true;

        public void CloseView(bool result) => Close?.Invoke(result);
    }
}
