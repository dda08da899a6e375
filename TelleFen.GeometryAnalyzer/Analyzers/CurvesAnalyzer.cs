using System.Linq;
using Autodesk.Revit.DB;

namespace TelleFen.GeometryAnalyzer.Analyzers;

public static class CurvesAnalyzer
{
    private const double Tolerance = 1e-6;

    /// <summary>
    /// Chains the curves end to start (turning a curve round where needed) into loops; every curve
    /// goes into one chain, and a chain that cannot get back to its start is given as it is.
    /// </summary>
    public static List<List<Curve>> FindAllPossibleContourLoops(List<Curve> curves)
    {
        var loops = new List<List<Curve>>();
        var left = new List<Curve>(curves);
        while (left.Count > 0)
        {
            var loop = new List<Curve> { left[0] };
            left.RemoveAt(0);
            var start = loop[0].GetEndPoint(0);
            while (!loop[loop.Count - 1].GetEndPoint(1).IsAlmostEqualTo(start, Tolerance))
            {
                var end = loop[loop.Count - 1].GetEndPoint(1);
                var next = left.FirstOrDefault(c => c.GetEndPoint(0).IsAlmostEqualTo(end, Tolerance) || c.GetEndPoint(1).IsAlmostEqualTo(end, Tolerance));
                if (next == null) break;
                left.Remove(next);
                loop.Add(next.GetEndPoint(0).IsAlmostEqualTo(end, Tolerance) ? next : next.CreateReversed());
            }
            loops.Add(loop);
        }
        return loops;
    }
}
