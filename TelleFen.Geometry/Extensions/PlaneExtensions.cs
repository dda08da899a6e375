using System;
using Autodesk.Revit.DB;

namespace TelleFen.Geometry.Extensions;

public static class PlaneExtensions
{
	/// <summary>
	/// A line projects end by end (an unbound one by origin and direction); an arc only onto a plane
	/// parallel to its own, where it keeps its shape.
	/// </summary>
	public static Curve Project(this Plane plane, Curve curve)
	{
		if (curve is Line line)
		{
			if (!line.IsBound)
				return Line.CreateUnbound(line.Origin.GetOnPlane(plane), line.Direction - plane.Normal * line.Direction.DotProduct(plane.Normal));
			return Line.CreateBound(line.GetEndPoint(0).GetOnPlane(plane), line.GetEndPoint(1).GetOnPlane(plane));
		}
		var arc = (Arc)curve;
		if (arc.Normal.CrossProduct(plane.Normal).GetLength() > 1e-9)
			throw new ArgumentException("The arc is not parallel to the plane.");
		return arc.CreateTransformed(Transform.CreateTranslation(plane.Normal * -arc.Center.DistanceTo(plane)));
	}

	/// <summary>The point where a line passes through the plane, or null; other curves give null.</summary>
	public static XYZ Intersect(this Plane plane, Curve curve)
	{
		if (curve is not Line line) return null;
		var along = line.Direction.DotProduct(plane.Normal);
		if (Math.Abs(along) < 1e-12) return null;
		var parameter = -line.Origin.DistanceTo(plane) / along;
		if (line.IsBound && (parameter < line.GetEndParameter(0) - 1e-9 || parameter > line.GetEndParameter(1) + 1e-9)) return null;
		return line.Evaluate(parameter);
	}
}
