/*
 * Holds theme resources: one shared common set, plus a dictionary keyed by ThemeType that the
 * constructor fills with light and dark entries.
 */
using System.Collections.Generic;

namespace TelleFen.Wpf.Styles
{
    internal class AvailableThemeResources
    {
        public IThemeResources CommonResources { get; set; }

        public Dictionary<ThemeType, IThemeResources> ThemesResources { get; set; } = new Dictionary<ThemeType, IThemeResources>();

        public  AvailableThemeResources()
        {
            CommonResources = new CommonTheme();
            // Dictionary.Add throws on a duplicate key, so each ThemeType can be registered only
            // once.
            ThemesResources.Add(ThemeType.Light, new LightTheme());
            ThemesResources.Add(ThemeType.Dark, new DarkTheme());
        }
    }
}
