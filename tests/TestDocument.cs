using Autodesk.Revit.DB;

namespace TelleFen.Tests
{
    /// <summary>Fills a stand-in document the way a user would draw walls in the host.</summary>
    internal static class TestDocument
    {
        public static XYZ P(double x, double y, double z = 0) => new XYZ(x, y, z);

        public static Wall Wall(Document doc, WallType type, XYZ start, XYZ end, double height = 10, double offset = 0) =>
            Autodesk.Revit.DB.Wall.Create(doc, Line.CreateBound(start, end), type.Id, ElementId.InvalidElementId, height, offset, false, false);

        public static Wall ArcWall(Document doc, WallType type, XYZ start, XYZ end, XYZ middle) =>
            Autodesk.Revit.DB.Wall.Create(doc, Arc.Create(start, end, middle), type.Id, ElementId.InvalidElementId, 10, 0, false, false);
    }
}
