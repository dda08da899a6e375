using Autodesk.Revit.DB;

namespace TelleFen.Geometry;

public static class LineUtils
{
	/// <summary>
	/// Bound lines are equal when their ends match in the same order; unbound ones when they are one line.
	/// </summary>
	public static bool AreLinesEqual(Line x, Line y)
	{
		if (x.IsBound && y.IsBound)
			return x.GetEndPoint(0).IsAlmostEqualTo(y.GetEndPoint(0)) && x.GetEndPoint(1).IsAlmostEqualTo(y.GetEndPoint(1));
		return x.Intersect(y) == SetComparisonResult.Equal;
	}

	public static Line NewLineBound(XYZ start, XYZ end) => Line.CreateBound(start, end);

	public static Line NewLineUnbound(XYZ origin, XYZ direction) => Line.CreateUnbound(origin, direction);
}
