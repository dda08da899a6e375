using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace TelleFen.Geometry.Extensions;

public static class PointExtensions
{
	public static Plane NewPlane(this XYZ origin, XYZ normal) => Plane.CreateByNormalAndOrigin(normal, origin);

	public static Line NewLine(this XYZ start, XYZ end, bool bound) =>
		bound ? Line.CreateBound(start, end) : Line.CreateUnbound(start, end - start);

	public static XYZ GetOnPlane(this XYZ point, Plane plane) => point - plane.Normal * point.DistanceTo(plane);

	/// <summary>Signed: negative below the plane, against its normal.</summary>
	public static double DistanceTo(this XYZ point, Plane plane) => (point - plane.Origin).DotProduct(plane.Normal);

	public static bool AreEqual(this XYZ point, XYZ other) => point.IsAlmostEqualTo(other);

	public static List<XYZ> OrderPoints(this List<XYZ> points, XYZ direction) => PointUtils.SortPointsInDirection(points, direction);
}
