// Stand-in for the maker's localization library Ac.Mui (Utils.Culture), which is not served.
using System.Globalization;
using System.Threading;

namespace Ac.Mui.Utils
{
    public static class Culture
    {
        private static readonly CultureInfo OriginalCulture = Thread.CurrentThread.CurrentCulture;
        private static readonly CultureInfo OriginalUICulture = Thread.CurrentThread.CurrentUICulture;

        public static void ResetCurrentCultureToOriginal()
        {
            Thread.CurrentThread.CurrentCulture = OriginalCulture;
            Thread.CurrentThread.CurrentUICulture = OriginalUICulture;
        }
    }
}
