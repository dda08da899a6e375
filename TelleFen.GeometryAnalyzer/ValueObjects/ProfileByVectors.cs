using System.Linq;
using Autodesk.Revit.DB;

namespace TelleFen.GeometryAnalyzer.ValueObjects;

/// <summary>The axes of a profile's plane: X and Y in the plane, N its normal.</summary>
public class PlaneVectors
{
    public XYZ X { get; set; }
    public XYZ Y { get; set; }
    public XYZ N { get; set; }
}

/// <summary>
/// A planar profile: its outer contour and inner loops (openings), lying in the plane through P with
/// the axes PV.
/// </summary>
public class ProfileByVectors
{
    public List<Curve> ContourLoop { get; set; } = [];
    public List<List<Curve>> InnerLoops { get; set; } = [];
    public XYZ P { get; set; }
    public PlaneVectors PV { get; set; }

    /// <summary>The contour (with its inner loops when asked) extruded by raise along direction.</summary>
    public Solid GetSolidForContour(XYZ direction, double raise, bool withInnerLoops)
    {
        var loops = new List<CurveLoop> { CurveLoop.Create(ContourLoop) };
        if (withInnerLoops) loops.AddRange(InnerLoops.Select(x => CurveLoop.Create(x)));
        return GeometryCreationUtilities.CreateExtrusionGeometry(loops, direction, raise);
    }

    /// <summary>Starts each inner loop with the curve that leaves its lowest point.</summary>
    public void MakeInnerLoopsGoFromBottomIfPossible()
    {
        for (int i = 0; i < InnerLoops.Count; i++)
        {
            var loop = InnerLoops[i];
            var start = loop.IndexOf(loop.OrderBy(c => Round(c.GetEndPoint(0).DotProduct(PV.Y))).ThenBy(c => c.GetEndPoint(0).DotProduct(PV.X)).First());
            InnerLoops[i] = loop.Skip(start).Concat(loop.Take(start)).ToList();
        }
    }

    private static double Round(double value) => System.Math.Round(value, 6);
}
