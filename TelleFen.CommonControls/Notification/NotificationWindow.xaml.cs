namespace TelleFen.CommonControls.Notification
{
    /// <summary>
    /// Interaction logic for NotificationWindow.xaml
    /// </summary>
    public partial class NotificationWindow
    {
        public NotificationWindow()
        {
            // Loads the XAML layout, so the window has no content before this call.
            InitializeComponent();
        }
    }
}
