/*
 * Splits a wall selection into groups of walls that are candidates for joining. Walls are first
 * bucketed by wall type, then split by whether their location curve is an arc or a line, and each
 * bucket with at least two walls is grouped by geometry. A wall joins a group when its unbounded
 * curve overlaps the seed's unbounded curve, or when both curves, flattened onto the XY plane,
 * match in either direction within the document's short curve tolerance. Single-wall groups are
 * kept in the result.
 */
using TelleFen.Common.ValueProviders.Interfaces;
using TelleFen.ElementExtentions;
using TelleFen.Geometry;
using TelleFen.Geometry.Extensions;
using Autodesk.Revit.DB;
using System.Collections.Generic;
using System.Linq;

namespace TelleFen.Revit.SmartWalls.BuisnessLogic.JoinWalls.Grouping
{
    public class GroupedWallsForJoinProvider : IValueProvider<List<Wall>, List<List<Wall>>>
    {
        private readonly DocumentContainer _docH;

        public GroupedWallsForJoinProvider(DocumentContainer docH)
        {
            _docH = docH;
        }

        public List<List<Wall>> Provide(List<Wall> walls)
        {
            // Fewer than two walls gives null, not an empty list, so callers must check for null.
            if (walls.Count > 1)
            {
                return GetWallsGroupedBySetOfRules(walls);
            }

            return null;
        }

        private List<List<Wall>> GetWallsGroupedBySetOfRules(List<Wall> walls)
        {
            List<List<Wall>> resultingGroupedWalls = new List<List<Wall>>();

            foreach (var wallsType in walls.GroupBy(x => x.WallType.UniqueId))
            {
                var curWallsType = wallsType.ToList();
                
                // Walls whose location curve is neither an arc nor a line fall into neither list
                // and so end up in no group.
                var wallsWithArc = curWallsType.FindAll(x => x.GetLocationCurveCurve() is Arc);
                if (wallsWithArc.Count > 1)
                {
                    resultingGroupedWalls.AddRange(GroupedWalls(wallsWithArc));
                }

                var wallsWithLine = curWallsType.FindAll(x => x.GetLocationCurveCurve() is Line);
                if (wallsWithLine.Count > 1)
                {
                    resultingGroupedWalls.AddRange(GroupedWalls(wallsWithLine));
                }
            }

            return resultingGroupedWalls;
        }

        private List<List<Wall>> GroupedWalls(List<Wall> sameLocationCurveTypeWalls)
        {
            List<List<Wall>> resultingGroupedWalls = new List<List<Wall>>();

            var plane = PointExtensions.NewPlane(XYZ.Zero, XYZ.BasisZ);

            foreach (var wall in sameLocationCurveTypeWalls)
            {
                // Grouping is greedy and follows list order: a wall already placed in an earlier
                // group never seeds a new one, and candidates are compared only with the seed, not
                // with other members.
                if (!resultingGroupedWalls.Any(x => x.Any(w => w.UniqueId == wall.UniqueId)))
                {
                    var curResultWallGr = new List<Wall> {wall};
                    var curWallCurve = wall.GetLocationCurveCurve().Clone();
                    var projectedCurWallCurve = plane.Project(curWallCurve);
                    // MakeUnbound changes the curve it is called on, so it works on a clone; an
                    // unbound line is infinite and an unbound arc is its full circle.
                    var unboundCurCurve = curWallCurve.Clone();
                    unboundCurCurve.MakeUnbound();

                    foreach (var testWall in sameLocationCurveTypeWalls)
                    {
                        if (curResultWallGr.All(x => x.UniqueId != testWall.UniqueId))
                        {
                            if (!resultingGroupedWalls.Any(x => x.Any(w => w.UniqueId == testWall.UniqueId)))
                            {
                                var testWallCurve = testWall.GetLocationCurveCurve().Clone();
                                var projectedTestWallCurve = plane.Project(testWallCurve);
                                var testUnboundCurve = testWallCurve.Clone();
                                testUnboundCurve.MakeUnbound();
                                // Walls join when their unbound curves are reported as
                                // overlapping; otherwise the flattened plan curves are compared,
                                // so walls at different heights with the same plan curve still
                                // match.
                                if (IntersectionUtils.GetIntersections(unboundCurCurve, testUnboundCurve, out _) ==
                                    SetComparisonResult.Overlap)
                                {
                                    curResultWallGr.Add(testWall);
                                }
                                else if (projectedCurWallCurve.AreEqualInAnyDirection(projectedTestWallCurve,
                                    _docH.ShortCurveTolerance))
                                {
                                    curResultWallGr.Add(testWall);
                                }
                            }
                        }
                    }

                    resultingGroupedWalls.Add(curResultWallGr);
                }
            }

            return resultingGroupedWalls;
        }
    }
}
