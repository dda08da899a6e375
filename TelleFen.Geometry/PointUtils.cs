using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace TelleFen.Geometry;

public static class PointUtils
{
	public static List<XYZ> SortPointsInDirection(List<XYZ> points, XYZ direction) =>
		points.OrderBy(p => p.DotProduct(direction)).ToList();
}
