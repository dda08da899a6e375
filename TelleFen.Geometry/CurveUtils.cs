using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace TelleFen.Geometry;

public static class CurveUtils
{
	public static XYZ GetEndPoint(Curve curve, int index) => curve.GetEndPoint(index);

	/// <summary>
	/// The end points of the curves in their order; startsOnly takes the first end of each, distinct
	/// drops repeats, withMiddles adds each curve's middle point, closed repeats the first point last.
	/// </summary>
	public static List<XYZ> GetPointsOfCurves(List<Curve> curves, bool startsOnly, bool distinct, bool withMiddles, bool closed)
	{
		var points = new List<XYZ>();
		foreach (var curve in curves)
		{
			points.Add(curve.GetEndPoint(0));
			if (withMiddles) points.Add(curve.Evaluate(0.5, true));
			if (!startsOnly) points.Add(curve.GetEndPoint(1));
		}
		if (distinct)
			points = points.Where((p, i) => !points.Take(i).Any(q => q.IsAlmostEqualTo(p, 1e-6))).ToList();
		if (closed && points.Count > 0) points.Add(points[0]);
		return points;
	}

	/// <summary>True when an end of one curve lies within tolerance of an end of the other.</summary>
	public static bool AreConnected(Curve curve1, Curve curve2, double tolerance)
	{
		return Enumerable.Range(0, 2).Any(i => Enumerable.Range(0, 2).Any(j =>
			curve1.GetEndPoint(i).DistanceTo(curve2.GetEndPoint(j)) <= tolerance));
	}

	/// <summary>The shorter way between two points around the arc's circle.</summary>
	public static double GetDistanceOnArc(Arc arc, XYZ point1, XYZ point2)
	{
		var v1 = (point1 - arc.Center).Normalize();
		var v2 = (point2 - arc.Center).Normalize();
		return arc.Radius * Math.Acos(Math.Max(-1, Math.Min(1, v1.DotProduct(v2))));
	}

	/// <summary>The host's comparison of the two curves; the points where they meet go to points.</summary>
	public static SetComparisonResult GetIntersections(this Curve curve, Curve other, ref List<XYZ> points)
	{
		var result = curve.Intersect(other, out var results);
		points = results.Cast<IntersectionResult>().Select(x => x.XYZPoint).ToList();
		return result;
	}
}
