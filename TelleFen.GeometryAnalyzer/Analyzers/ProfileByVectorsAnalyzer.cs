using System;
using System.Linq;
using Autodesk.Revit.DB;
using TelleFen.Geometry.Extensions;
using TelleFen.GeometryAnalyzer.ValueObjects;

namespace TelleFen.GeometryAnalyzer.Analyzers;

public static class ProfileByVectorsAnalyzer
{
    /// <summary>
    /// Joins two profiles of one plane along the lines their contours share: the shared stretches go,
    /// the rest makes the new contour, and a loop closed between them becomes an inner loop. Null when
    /// the contours share no stretch or nothing closes.
    /// </summary>
    public static ProfileByVectors JoinProfilesByCommonLines(ProfileByVectors profile1, ProfileByVectors profile2, double tolerance)
    {
        var rest1 = profile1.ContourLoop.SelectMany(c => Subtract(c, profile2.ContourLoop, tolerance)).ToList();
        var rest2 = profile2.ContourLoop.SelectMany(c => Subtract(c, profile1.ContourLoop, tolerance)).ToList();
        if (rest1.Concat(rest2).Sum(c => c.Length) > profile1.ContourLoop.Concat(profile2.ContourLoop).Sum(c => c.Length) - tolerance)
            return null;

        var loops = CurvesAnalyzer.FindAllPossibleContourLoops(rest1.Concat(rest2).ToList())
            .Where(x => x.IsClosedLoop(tolerance))
            .Select(x => x.ConnectConnectedParallelCurves())
            .OrderByDescending(x => x.Sum(c => c.Length)).ToList();
        if (loops.Count == 0) return null;

        return new ProfileByVectors
        {
            ContourLoop = loops[0],
            InnerLoops = loops.Skip(1).Concat(profile1.InnerLoops).Concat(profile2.InnerLoops).ToList(),
            P = profile1.P,
            PV = profile1.PV
        };
    }

    /// <summary>
    /// The profiles of the solid's planar faces that lie in the plane through point with the normal
    /// of vectors: per face, its longest loop is the contour and, unless onlyOuterLoops, the others
    /// its inner loops; filter, when given, picks among them.
    /// </summary>
    public static List<ProfileByVectors> GetPosibleProfilesFromSolid(Solid solid, XYZ point, PlaneVectors vectors, double tolerance,
        bool onlyOuterLoops, Func<ProfileByVectors, bool> filter)
    {
        var profiles = new List<ProfileByVectors>();
        foreach (Face face in solid.Faces)
        {
            if (face is not PlanarFace planar || planar.FaceNormal.CrossProduct(vectors.N).GetLength() > tolerance ||
                Math.Abs((planar.Origin - point).DotProduct(vectors.N)) > tolerance)
                continue;
            var loops = planar.GetEdgesAsCurveLoops().Select(x => x.ToList()).OrderByDescending(x => x.Sum(c => c.Length)).ToList();
            var profile = new ProfileByVectors
            {
                ContourLoop = loops[0],
                InnerLoops = onlyOuterLoops ? [] : loops.Skip(1).ToList(),
                P = point,
                PV = vectors
            };
            if (filter == null || filter(profile)) profiles.Add(profile);
        }
        return profiles;
    }

    /// <summary>The parts of curve that no line of others covers; curves other than lines stay whole.</summary>
    private static IEnumerable<Curve> Subtract(Curve curve, List<Curve> others, double tolerance)
    {
        if (curve is not Line line) return [curve];
        var kept = new List<(double From, double To)> { (0, line.Length) };
        XYZ start = line.GetEndPoint(0);
        foreach (var other in others.OfType<Line>().Where(o => o.Direction.CrossProduct(line.Direction).GetLength() < 1e-9 &&
                     (o.GetEndPoint(0) - start).CrossProduct(line.Direction).GetLength() < tolerance))
        {
            double a = (other.GetEndPoint(0) - start).DotProduct(line.Direction), b = (other.GetEndPoint(1) - start).DotProduct(line.Direction);
            double from = Math.Min(a, b), to = Math.Max(a, b);
            kept = kept.SelectMany(k => new[] { (k.From, Math.Min(k.To, from)), (Math.Max(k.From, to), k.To) }).Where(k => k.Item2 - k.Item1 > tolerance).ToList();
        }
        return kept.Count == 1 && kept[0].From < tolerance && kept[0].To > line.Length - tolerance
            ? [curve]
            : kept.Select(k => (Curve)Line.CreateBound(start + line.Direction * k.From, start + line.Direction * k.To));
    }
}
