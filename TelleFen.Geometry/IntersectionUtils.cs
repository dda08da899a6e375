using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace TelleFen.Geometry;

public static class IntersectionUtils
{
	/// <summary>
	/// Overlap when the curves share a stretch (they lie on one line or circle and meet there, as two
	/// unbound curves on one line always do); otherwise Disjoint, with the points where they cross.
	/// </summary>
	public static SetComparisonResult GetIntersections(Curve curve1, Curve curve2, out List<XYZ> points)
	{
		List<XYZ> found = null;
		var result = curve1.GetIntersections(curve2, ref found);
		points = found;
		Curve carrier1 = curve1.Clone(), carrier2 = curve2.Clone();
		carrier1.MakeUnbound();
		carrier2.MakeUnbound();
		bool shareStretch = carrier1.Intersect(carrier2) == SetComparisonResult.Equal && result != SetComparisonResult.Disjoint &&
			(result != SetComparisonResult.Overlap || points.Count > 1);
		return shareStretch ? SetComparisonResult.Overlap : SetComparisonResult.Disjoint;
	}
}
