using Autodesk.Revit.DB;

namespace TelleFen.ElementUtils
{
    public static class ElementExtensions
    {
        public static Curve GetLocationCurveCurveAsCopy(this Element element) => (element.Location as LocationCurve)?.Curve.Clone();

        public static XYZ GetWallEndPoint(this Wall wall, int end) => ((LocationCurve)wall.Location).Curve.GetEndPoint(end);

        public static BoundingBoxXYZ GetBoundingBox(this Element element) => element.get_BoundingBox(null);

        /// <summary>Grows the box by distance on every side, in place.</summary>
        public static void Expand3(this BoundingBoxXYZ box, double distance)
        {
            var grow = new XYZ(distance, distance, distance);
            box.Min -= grow;
            box.Max += grow;
        }

        public static Outline GetOutline(this BoundingBoxXYZ box) =>
            new Outline(box.Transform.OfPoint(box.Min), box.Transform.OfPoint(box.Max));
    }
}
