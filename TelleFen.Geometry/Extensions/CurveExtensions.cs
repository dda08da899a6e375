using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace TelleFen.Geometry.Extensions;

public static class CurveExtensions
{
	private const double Tolerance = 1e-6;

	public static bool AreEqualInAnyDirection(this Curve curve, Curve other, double tolerance)
	{
		XYZ s1 = curve.GetEndPoint(0), e1 = curve.GetEndPoint(1), s2 = other.GetEndPoint(0), e2 = other.GetEndPoint(1);
		bool endsMatch = (s1.DistanceTo(s2) <= tolerance && e1.DistanceTo(e2) <= tolerance) ||
			(s1.DistanceTo(e2) <= tolerance && e1.DistanceTo(s2) <= tolerance);
		return endsMatch && other.Distance(curve.Evaluate(0.5, true)) <= tolerance;
	}

	/// <summary>The end the two curves share, or null.</summary>
	public static XYZ GetConnectionPoint(this Curve curve, Curve other)
	{
		for (int i = 0; i < 2; i++)
			for (int j = 0; j < 2; j++)
				if (curve.GetEndPoint(i).IsAlmostEqualTo(other.GetEndPoint(j), Tolerance))
					return curve.GetEndPoint(i);
		return null;
	}

	public static XYZ GetVectorOfCurve(this Curve curve) => (curve.GetEndPoint(1) - curve.GetEndPoint(0)).Normalize();

	/// <summary>True when the curve lies along the other one: both ends and its middle are on it.</summary>
	public static bool IsOnCurve(this Curve curve, Curve other) =>
		new[] { curve.GetEndPoint(0), curve.GetEndPoint(1), curve.Evaluate(0.5, true) }.All(p => other.Distance(p) < Tolerance);

	public static bool IsOnCurves(this Curve curve, List<Curve> curves) => curves.Any(curve.IsOnCurve);

	public static CurveArray ConvertToArray(this List<Curve> curves)
	{
		var array = new CurveArray();
		curves.ForEach(array.Append);
		return array;
	}

	public static CurveArray ToCurveArray(this List<Curve> curves) => curves.ConvertToArray();

	public static List<Curve> ToList(this CurveArray curves) => curves.Cast<Curve>().ToList();

	public static bool IsClosedLoop(this List<Curve> loop, double tolerance) => loop.CheckIfLoopIsClosed(null, tolerance);

	/// <summary>
	/// Each curve must start where the one before it ends, and the last end where the loop starts:
	/// at start, or at the first curve's start when start is null.
	/// </summary>
	public static bool CheckIfLoopIsClosed(this List<Curve> loop, XYZ start, double tolerance)
	{
		if (loop == null || loop.Count == 0) return false;
		for (int i = 1; i < loop.Count; i++)
			if (loop[i - 1].GetEndPoint(1).DistanceTo(loop[i].GetEndPoint(0)) > tolerance) return false;
		return loop[loop.Count - 1].GetEndPoint(1).DistanceTo(start ?? loop[0].GetEndPoint(0)) <= tolerance;
	}

	/// <summary>Merges neighbouring lines of a loop that run on one line into one.</summary>
	public static List<Curve> ConnectConnectedParallelCurves(this List<Curve> loop)
	{
		var result = new List<Curve>(loop);
		for (int i = 0; result.Count > 1 && i < result.Count; i++)
		{
			int next = (i + 1) % result.Count;
			if (result[i] is Line a && result[next] is Line b && a.Direction.IsAlmostEqualTo(b.Direction, 1e-9) &&
				a.GetEndPoint(1).IsAlmostEqualTo(b.GetEndPoint(0), Tolerance))
			{
				result[i] = Line.CreateBound(a.GetEndPoint(0), b.GetEndPoint(1));
				result.RemoveAt(next);
				if (next < i) i--;
				i--;
			}
		}
		return result;
	}

	/// <summary>The line moved, without turning, so that it passes through point.</summary>
	public static Line MoveTo(this Line line, XYZ point)
	{
		var foot = line.Origin + line.Direction * (point - line.Origin).DotProduct(line.Direction);
		return (Line)line.CreateTransformed(Transform.CreateTranslation(point - foot));
	}
}
