using Autodesk.Revit.DB;

namespace TelleFen.Utilities.Extensions
{
    public static class ElementIdExtensions
    {
        public static long IntOrLong(this ElementId id) => id.Value;
    }
}
