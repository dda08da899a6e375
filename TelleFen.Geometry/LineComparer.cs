/*
 * Compares Revit lines for hash-based collections, with equality decided by LineUtils and hashes
 * built from the text of both endpoints.
 */
using Autodesk.Revit.DB;
using System.Collections.Generic;
namespace TelleFen.Geometry;
public class LineComparer : IEqualityComparer<Line>
{
	public bool Equals(Line x, Line y)
	{
		return LineUtils.AreLinesEqual(x, y);
	}

	public int GetHashCode(Line obj)
	{
		try
		{
			return (CurveUtils.GetEndPoint(obj, 0).ToString() + CurveUtils.GetEndPoint(obj, 1).ToString()).GetHashCode();
		}
		catch
		{
		}
		// Used when reading either endpoint throws.
		return obj.GetHashCode();
	}
}
