// Stand-in for the maker's localization library Ac.Mui, which is not served. Each assembly keeps
// its string table as an embedded resource named "...Strings.<language>.txt" of "key=value" lines.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Ac.Mui
{
    public static class Localization
    {
        private static readonly Dictionary<string, Dictionary<string, string>> Tables = new Dictionary<string, Dictionary<string, string>>();

        public static string Language { get; set; } = "en";

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetString(string key) => Find(Assembly.GetCallingAssembly(), key) ?? key;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetString(string key, string defaultValue) => Find(Assembly.GetCallingAssembly(), key) ?? defaultValue;

        public static string GetString(Assembly assembly, string mlCode, string defaultValue) => Find(assembly, mlCode) ?? defaultValue;

        public static string GetString(Assembly assembly, string name, object[] arguments) => string.Format(Find(assembly, name) ?? name, arguments);

        public static void SetControlsText(Control container) => SetControlsText(container, container.GetType().Assembly);

        private static void SetControlsText(Control control, Assembly assembly)
        {
            control.Text = Find(assembly, control.Name) ?? control.Text;
            foreach (Control child in control.Controls)
            {
                SetControlsText(child, assembly);
            }
        }

        private static string Find(Assembly assembly, string key)
        {
            var language = Language;
            lock (Tables)
            {
                if (!Tables.TryGetValue(assembly.FullName + "|" + language, out var table))
                {
                    table = new Dictionary<string, string>();
                    var resource = assembly.GetManifestResourceNames().FirstOrDefault(x => x.EndsWith("Strings." + language + ".txt"));
                    if (resource != null)
                    {
                        using (var reader = new StreamReader(assembly.GetManifestResourceStream(resource)))
                        {
                            string line;
                            while ((line = reader.ReadLine()) != null)
                            {
                                var separator = line.IndexOf('=');
                                if (separator > 0)
                                    table[line.Substring(0, separator).Trim()] = line.Substring(separator + 1).Trim();
                            }
                        }
                    }
                    Tables[assembly.FullName + "|" + language] = table;
                }
                return key != null && table.TryGetValue(key, out var value) ? value : null;
            }
        }
    }
}
