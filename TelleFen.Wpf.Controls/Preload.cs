namespace TelleFen.Wpf.Controls
{
    /// <summary>
    /// Made once by the WPF preloader so that this library loads at start-up.
    /// </summary>
    public class Preload
    {
    }
}
