using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using TelleFen.Common.ValueProviders.Interfaces;
using TelleFen.ElementExtentions;
using TelleFen.Geometry.Extensions;
using TelleFen.GeometryAnalyzer.Analyzers;
using TelleFen.GeometryAnalyzer.ValueObjects;
using TelleFen.Revit.SmartWalls.Classes.Profile.Implementations;
using TelleFen.Revit.SmartWalls.Classes.Profile.Interfaces;
using TelleFen.Revit.SmartWalls.Classes.WallInformation;

namespace TelleFen.Revit.SmartWalls.BuisnessLogic.JoinWalls.Joining.Providers.PofilesJoin
{
    /// <summary>
    /// Joins two walls on one line with a gap between them: the gap is filled over the height both
    /// walls have, and the two profiles and the filling make one profile. Null for walls that are not
    /// on one line. Only the first two entries of wallInfos are read.
    /// </summary>
    public class ByGapProfileJoinProvider : IValueProvider<List<WallInfo>, IJoinedWallProfile>
    {
        private readonly DocumentContainer _docH;

        public ByGapProfileJoinProvider(DocumentContainer docH)
        {
            _docH = docH;
        }

        public IJoinedWallProfile Provide(List<WallInfo> wallInfos)
        {
            ProfileByVectors profile1 = wallInfos[0].WallProfile.ProfileByVectors, profile2 = wallInfos[1].WallProfile.ProfileByVectors;
            Curve line1 = wallInfos[0].WallProfile.ProfileCurve.Clone(), line2 = wallInfos[1].WallProfile.ProfileCurve.Clone();
            line1.MakeUnbound();
            line2.MakeUnbound();
            if (line1.Intersect(line2) != SetComparisonResult.Equal) return null;

            // the facing ends of the two walls, and the height range that both walls cover
            var ends = (from a in new[] { 0, 1 } from b in new[] { 0, 1 }
                        select (A: wallInfos[0].WallProfile.ProfileCurve.GetEndPoint(a), B: wallInfos[1].WallProfile.ProfileCurve.GetEndPoint(b)))
                .OrderBy(x => x.A.DistanceTo(x.B)).First();
            var bottom = new[] { profile1, profile2 }.Max(p => p.ContourLoop.Min(c => c.GetEndPoint(0).Z));
            var top = new[] { profile1, profile2 }.Min(p => p.ContourLoop.Max(c => c.GetEndPoint(0).Z));
            var gap = new ProfileByVectors
            {
                ContourLoop = StraightWallProfile.Rectangle(new XYZ(ends.A.X, ends.A.Y, bottom), new XYZ(ends.B.X, ends.B.Y, bottom), top - bottom),
                P = profile1.P,
                PV = profile1.PV
            };

            var joined = ProfileByVectorsAnalyzer.JoinProfilesByCommonLines(profile1, gap, _docH.ShortCurveTolerance);
            joined = joined == null ? null : ProfileByVectorsAnalyzer.JoinProfilesByCommonLines(joined, profile2, _docH.ShortCurveTolerance);
            if (joined == null) return null;

            return new JoinedStraightWallProfile
            {
                Profile = joined.ContourLoop.ConvertToArray(),
                ProfileByV = joined,
                OpeningsProfiles = joined.InnerLoops.Select(x => x.ToCurveArray()).ToList()
            };
        }
    }
}
