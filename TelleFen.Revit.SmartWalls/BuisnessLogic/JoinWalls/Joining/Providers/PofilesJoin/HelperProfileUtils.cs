/*
 * Cuts edge curves that lie on one line into consecutive bound lines between their endpoints
 * sorted along Z, so overlapping edges are split at every endpoint; n points give n−1 lines, and
 * fewer than two points give an empty list.
 */
using System.Collections.Generic;

using Autodesk.Revit.DB;
using TelleFen.Geometry;

namespace TelleFen.Revit.SmartWalls.BuisnessLogic.JoinWalls.Joining.Providers.PofilesJoin
{
    public static class HelperProfileUtils
    {
        public static List<Curve> CalculateCommonProfileCurves(List<Curve> commonCurves)
        {
            List<Curve> newCurves = new List<Curve>();
            // find points of common curves
            List<XYZ> pointsOfCurves = CurveUtils.GetPointsOfCurves(commonCurves, false, true, false, false);
            //sort points
            pointsOfCurves = PointUtils.SortPointsInDirection(pointsOfCurves, XYZ.BasisZ);
            // create new common lines using sorted points
            for (int i = 0; i < pointsOfCurves.Count - 1; i++)
            {
                newCurves.Add(LineUtils.NewLineBound(pointsOfCurves[i], pointsOfCurves[i + 1]));
            }

            return newCurves;
        }
    }
}
