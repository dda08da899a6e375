using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using TelleFen.Geometry;
using TelleFen.Geometry.Extensions;
using TelleFen.Revit.FramingDimensioning.BusinessLogic.Comparers.Equality;
using TelleFen.Revit.FramingDimensioning.BusinessLogic.Measure;
using TelleFen.Revit.FramingDimensioning.BusinessLogic.Measure.Enums;
using Xunit;
using static TelleFen.Tests.TestDocument;

namespace TelleFen.Tests
{
    public class GeometryTests
    {
        [Fact]
        public void LineComparerDropsTheRepeatedLine()
        {
            var lines = new HashSet<Line>(new LineComparer())
            {
                Line.CreateBound(P(0, 0), P(5, 0)), Line.CreateBound(P(0, 0), P(5, 0)), Line.CreateBound(P(0, 0), P(0, 5))
            };
            Assert.Equal(2, lines.Count);
        }

        [Fact]
        public void IntersectionUtilsCallsOnlyASharedStretchAnOverlap()
        {
            Curve a = Line.CreateBound(P(0, 0), P(5, 0)), b = Line.CreateBound(P(8, 0), P(12, 0)), crossing = Line.CreateBound(P(2, -1), P(2, 1));
            a.MakeUnbound();
            b.MakeUnbound();
            Assert.Equal(SetComparisonResult.Overlap, IntersectionUtils.GetIntersections(a, b, out _));
            Assert.Equal(SetComparisonResult.Disjoint, IntersectionUtils.GetIntersections(Line.CreateBound(P(0, 0), P(5, 0)), crossing, out var points));
            Assert.True(points.Single().IsAlmostEqualTo(P(2, 0)));
            Curve arc1 = Arc.Create(P(1, 0), P(-1, 0), P(0, 1)), arc2 = Arc.Create(P(0, -1), P(1, 0), P(0.6, -0.8));
            Assert.Equal(SetComparisonResult.Disjoint, IntersectionUtils.GetIntersections(arc1, arc2, out _));
            arc1.MakeUnbound();
            arc2.MakeUnbound();
            Assert.Equal(SetComparisonResult.Overlap, IntersectionUtils.GetIntersections(arc1, arc2, out _));
        }

        [Fact]
        public void PlaneProjectsAndCutsLines()
        {
            var floor = PointExtensions.NewPlane(P(0, 0, 3), XYZ.BasisZ);
            var projected = floor.Project(Line.CreateBound(P(0, 0, 7), P(4, 0, 9)));
            Assert.True(projected.GetEndPoint(1).IsAlmostEqualTo(P(4, 0, 3)));
            Assert.True(floor.Intersect(Line.CreateBound(P(1, 1, 0), P(1, 1, 6))).IsAlmostEqualTo(P(1, 1, 3)));
            Assert.Null(floor.Intersect(Line.CreateBound(P(1, 1, 4), P(1, 1, 6))));
            Assert.Equal(-3, P(5, 5, 0).DistanceTo(floor), 9);
        }

        [Fact]
        public void LoopsCloseAndMergeTheirStraightRuns()
        {
            var loop = new List<Curve>
            {
                Line.CreateBound(P(0, 0), P(2, 0)), Line.CreateBound(P(2, 0), P(4, 0)), Line.CreateBound(P(4, 0), P(4, 3)),
                Line.CreateBound(P(4, 3), P(0, 3)), Line.CreateBound(P(0, 3), P(0, 0))
            };
            Assert.True(loop.IsClosedLoop(0.0001));
            Assert.False(loop.Take(4).ToList().IsClosedLoop(0.0001));
            Assert.Equal(4, loop.ConnectConnectedParallelCurves().Count);
            Assert.True(CurveUtils.AreConnected(loop[0], loop[4], 0.0001));
            Assert.False(CurveUtils.AreConnected(loop[0], loop[3], 0.0001));
            var points = CurveUtils.GetPointsOfCurves(new List<Curve> { Line.CreateBound(P(0, 0, 0), P(0, 0, 3)), Line.CreateBound(P(0, 0, 2), P(0, 0, 5)), Line.CreateBound(P(0, 0, 3), P(0, 0, 5)) }, false, true, false, false);
            Assert.Equal(new[] { 0.0, 3, 2, 5 }, points.Select(p => p.Z));
        }

        [Fact]
        public void DistanceOnArcFollowsTheCircle()
        {
            var arc = Arc.Create(P(10, 0), P(-10, 0), P(0, 10));
            Assert.Equal(10 * System.Math.PI / 2, CurveUtils.GetDistanceOnArc(arc, P(10, 0), P(0, 10)), 9);
        }

        [Fact]
        public void ParallelLinesGroupWithOppositeDirections()
        {
            var lines = new[] { Line.CreateBound(P(0, 0), P(1, 1)), Line.CreateBound(P(5, 5), P(3, 3)), Line.CreateBound(P(0, 0), P(0, 4)) };
            var groups = lines.GroupBy(x => x, new ParallelLinesDirectionEqualityComparer()).ToList();
            Assert.Equal(new[] { 2, 1 }, groups.Select(g => g.Count()));
        }

        [Fact]
        public void MeasurementMovesItsLineAndKnowsSlopedFraming()
        {
            var measurement = new MeasurementBase { MeasureLine = Line.CreateBound(P(0, 0), P(10, 0)) };
            measurement.MoveTo(P(3, 2));
            Assert.True(measurement.MeasureLine.GetEndPoint(0).IsAlmostEqualTo(P(0, 2)));
            Assert.False(measurement.IsSlopedStrFraming());
            measurement.MeasurementCategoryType = MeasurementCategory.Sloped;
            Assert.True(measurement.IsSlopedStrFraming());
        }
    }
}
