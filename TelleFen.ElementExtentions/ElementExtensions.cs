using Autodesk.Revit.DB;
using TelleFen.ElementUtils.WallUtils;

namespace TelleFen.ElementExtentions
{
    public static class ElementExtensions
    {
        public static Curve GetLocationCurveCurve(this Element element) => (element.Location as LocationCurve)?.Curve;

        public static LocationPoint GetLocationPoint(this Element element) => element.Location as LocationPoint;

        /// <summary>
        /// Moves the wall's end by distance along its curve, outwards; a negative distance moves it in.
        /// </summary>
        public static void MakeWallLonger(this Wall wall, int end, double distance)
        {
            var location = (LocationCurve)wall.Location;
            var curve = location.Curve.Clone();
            var parameterStep = distance / (curve is Arc arc ? arc.Radius : 1);
            curve.MakeBound(curve.GetEndParameter(0) - (end == 0 ? parameterStep : 0), curve.GetEndParameter(1) + (end == 1 ? parameterStep : 0));
            location.Curve = curve;
        }

        public static void MakeWallShorter(this Wall wall, int end, double distance) => wall.MakeWallLonger(end, -distance);

        public static void AllowWallJoinAtEnd(this Wall wall, WallEndType end, bool allow)
        {
            if (allow)
                Autodesk.Revit.DB.WallUtils.AllowWallJoinAtEnd(wall, (int)end);
            else
                Autodesk.Revit.DB.WallUtils.DisallowWallJoinAtEnd(wall, (int)end);
        }

        /// <summary>True when the element can take a void cut from the instance and has none from it yet.</summary>
        public static bool CantCutVoids(this Element element, Element cuttingInstance) =>
            InstanceVoidCutUtils.CanBeCutWithVoid(element) && !InstanceVoidCutUtils.InstanceVoidCutExists(element, cuttingInstance);
    }
}
