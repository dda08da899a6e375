using System.Drawing;

namespace TelleFen.Revit.SmartWalls.Properties
{
    /// <summary>The add-in's images, embedded as Resources/*.png (blank placeholders).</summary>
    internal static class Resources
    {
        internal static Bitmap icon_16x16_Help => Load(nameof(icon_16x16_Help));
        internal static Bitmap icon_16x16_about1 => Load(nameof(icon_16x16_about1));
        internal static Bitmap RecommendedUpdate => Load(nameof(RecommendedUpdate));
        internal static Bitmap SmartWalls_32x32 => Load(nameof(SmartWalls_32x32));
        internal static Bitmap SmartWalls_32x32_Update => Load(nameof(SmartWalls_32x32_Update));

        private static Bitmap Load(string name) =>
            new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream($"TelleFen.Revit.SmartWalls.Resources.{name}.png"));
    }
}
