using System;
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
    /// Joins two walls on one line in plan, side by side or stacked one on another: a gap along the
    /// line is filled over the height both walls have, a gap between one wall's top and the other's
    /// base over the length both walls have, and the two profiles and the filling make one profile.
    /// Null for walls that are not on one line in plan, or that share neither height nor length. Only
    /// the first two entries of wallInfos are read.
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
            var plan = XYZ.Zero.NewPlane(XYZ.BasisZ);
            Curve line1 = plan.Project(wallInfos[0].WallProfile.ProfileCurve), line2 = plan.Project(wallInfos[1].WallProfile.ProfileCurve);
            line1.MakeUnbound();
            line2.MakeUnbound();
            if (line1.Intersect(line2) != SetComparisonResult.Equal) return null;

            // the stretch along the line that both walls cover (from > to: the gap between their
            // facing ends), and the height range that both cover (bottom > top: the gap between them)
            (double From, double To) Range(ProfileByVectors p, Func<XYZ, double> of) =>
                (p.ContourLoop.Min(c => of(c.GetEndPoint(0))), p.ContourLoop.Max(c => of(c.GetEndPoint(0))));
            var along = new[] { profile1, profile2 }.Select(p => Range(p, x => (x - profile1.P).DotProduct(profile1.PV.X))).ToList();
            var heights = new[] { profile1, profile2 }.Select(p => Range(p, x => x.Z)).ToList();
            double from = along.Max(r => r.From), to = along.Min(r => r.To), bottom = heights.Max(r => r.From), top = heights.Min(r => r.To);
            var tolerance = _docH.ShortCurveTolerance;
            if (to - from < tolerance && top - bottom < tolerance) return null;

            // walls that touch leave no gap to fill and join directly
            XYZ At(double u, double z) => profile1.P + profile1.PV.X * u + XYZ.BasisZ * (z - profile1.P.Z);
            var joined = Math.Abs(to - from) < tolerance || Math.Abs(top - bottom) < tolerance ? profile1
                : ProfileByVectorsAnalyzer.JoinProfilesByCommonLines(profile1, new ProfileByVectors
                {
                    ContourLoop = StraightWallProfile.Rectangle(At(Math.Min(from, to), Math.Min(bottom, top)), At(Math.Max(from, to), Math.Min(bottom, top)), Math.Abs(top - bottom)),
                    P = profile1.P,
                    PV = profile1.PV
                }, tolerance);
            joined = joined == null ? null : ProfileByVectorsAnalyzer.JoinProfilesByCommonLines(joined, profile2, tolerance);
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
