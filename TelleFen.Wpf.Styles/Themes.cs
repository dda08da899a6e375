namespace TelleFen.Wpf.Styles
{
    public enum ThemeType
    {
        Light,
        Dark
    }

    /// <summary>
    /// The resources of one theme.
    /// </summary>
    public interface IThemeResources
    {
    }

    public class CommonTheme : IThemeResources
    {
    }

    public class LightTheme : IThemeResources
    {
    }

    public class DarkTheme : IThemeResources
    {
    }

    /// <summary>
    /// Made once by the WPF preloader so that this library loads at start-up.
    /// </summary>
    public class WpfStylesPreload
    {
    }
}
