using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using TelleFen.ElementExtentions;
using TelleFen.ElementUtils;
using TelleFen.ElementUtils.StorageClasses;
using TelleFen.Geometry.Extensions;
using TelleFen.Revit.SmartWalls.BuisnessLogic.JoinWalls.Grouping;
using TelleFen.Revit.SmartWalls.BuisnessLogic.JoinWalls.Joining.Providers.PofilesJoin;
using TelleFen.Revit.SmartWalls.BuisnessLogic.SplitWalls;
using TelleFen.Revit.SmartWalls.BuisnessLogic.WallEndsCorrectorProvider;
using TelleFen.Revit.SmartWalls.BuisnessLogic.WallsInterlocking.InterlockingPersistance;
using TelleFen.Revit.SmartWalls.Classes.DTO;
using TelleFen.Revit.SmartWalls.Classes.SplitWalls;
using TelleFen.Revit.SmartWalls.Classes.WallInformation;
using Xunit;
using static TelleFen.Tests.TestDocument;

namespace TelleFen.Tests
{
    public class WallServicesTests
    {
        private readonly Document _doc = new Document();
        private readonly DocumentContainer _docH;
        private readonly WallType _type;

        public WallServicesTests()
        {
            _docH = new DocumentContainer(_doc);
            _type = new WallType(_doc, "Generic 200", 0.65);
        }

        [Fact]
        public void WallsOfOneTypeOnOneLineOrCircleFormAGroup()
        {
            var a = Wall(_doc, _type, P(0, 0), P(10, 0));
            var b = Wall(_doc, _type, P(15, 0), P(25, 0));
            var c = Wall(_doc, _type, P(0, 5), P(10, 5));
            var other = Wall(_doc, new WallType(_doc, "Brick", 1), P(30, 0), P(40, 0));
            var arc1 = ArcWall(_doc, _type, P(10, 20), P(-10, 20), P(0, 30));
            var arc2 = ArcWall(_doc, _type, P(-10, 20), P(0, 10), P(-7.0710678118654755, 12.928932188134524));
            var provider = new GroupedWallsForJoinProvider(_docH);
            var groups = provider.Provide(new List<Wall> { a, b, c, other, arc1, arc2 });
            Assert.Equal(new[] { new[] { arc1.Id, arc2.Id }, new[] { a.Id, b.Id }, new[] { c.Id } }, groups.Select(g => g.Select(w => w.Id).ToArray()));
            Assert.Null(provider.Provide(new List<Wall> { a }));
            var s1 = Wall(_doc, _type, P(0, 0), P(10, 0), height: 3);
            var s2 = Wall(_doc, _type, P(0, 0, 3), P(10, 0, 3), height: 3);
            var s3 = Wall(_doc, _type, P(15, 0, 3), P(25, 0, 3), height: 3);
            Assert.Equal(new[] { new[] { s1.Id, s2.Id }, new[] { s3.Id } }, provider.Provide(new List<Wall> { s1, s2, s3 }).Select(g => g.Select(w => w.Id).ToArray()));
        }

        [Fact]
        public void TouchingWallsJoinIntoOneProfileWithTheirOpenings()
        {
            var a = Wall(_doc, _type, P(0, 0), P(10, 0));
            var b = Wall(_doc, _type, P(10, 0), P(20, 0));
            _doc.Create.NewOpening(b, P(12, 0, 2), P(14, 0, 5));
            var joined = new ProfilesJoinChainFactory().Construct(_docH).Provide(new List<WallInfo> { new WallInfo(a), new WallInfo(b) });
            var contour = joined.Profile.ToList();
            Assert.True(contour.IsClosedLoop(0.0001));
            Assert.Equal(60, contour.Sum(c => c.Length), 6);
            Assert.Single(joined.OpeningsProfiles);
        }

        [Fact]
        public void WallsWithAGapJoinIntoOneProfileOverTheGap()
        {
            var a = Wall(_doc, _type, P(0, 0), P(10, 0));
            var b = Wall(_doc, _type, P(12, 0), P(20, 0), height: 8);
            var joined = new ProfilesJoinChainFactory().Construct(_docH).Provide(new List<WallInfo> { new WallInfo(a), new WallInfo(b) }).Profile.ToList();
            Assert.True(joined.IsClosedLoop(0.0001));
            Assert.Equal(20 + 20 + 10 + 8 + 2, joined.Sum(c => c.Length), 6);
            var crossing = Wall(_doc, _type, P(30, -5), P(30, 5));
            Assert.Null(new ByGapProfileJoinProvider(_docH).Provide(new List<WallInfo> { new WallInfo(a), new WallInfo(crossing) }));

            var lower = Wall(_doc, _type, P(0, 0), P(6, 8), height: 4);
            _doc.Create.NewOpening(lower, P(0.6, 0.8, 1), P(1.2, 1.6, 2));
            foreach (var z in new[] { 4.0, 5 })
            {
                var upper = Wall(_doc, _type, P(0, 0, z), P(6, 8, z), height: 9 - z);
                _doc.Create.NewOpening(upper, P(3, 4, 6), P(3.6, 4.8, 7));
                var stacked = new ProfilesJoinChainFactory().Construct(_docH).Provide(new List<WallInfo> { new WallInfo(lower), new WallInfo(upper) });
                var contour = stacked.Profile.ToList();
                Assert.True(contour.IsClosedLoop(0.0001));
                Assert.Equal(new[] { 4, 38.0 }, new[] { contour.Count, contour.Sum(c => c.Length) });
                Assert.Equal(2, stacked.OpeningsProfiles.Count);
            }
            var apart = Wall(_doc, _type, P(9, 12, 5), P(12, 16, 5), height: 4);
            Assert.Null(new ByGapProfileJoinProvider(_docH).Provide(new List<WallInfo> { new WallInfo(lower), new WallInfo(apart) }));
        }

        [Fact]
        public void SplitWallGetsItsInsertsBackOnThePiecesThatHoldThem()
        {
            var wall = Wall(_doc, _type, P(0, 0), P(10, 0), height: 12);
            _doc.Create.NewOpening(wall, P(1, 0, 1), P(2, 0, 3)).Name = "niche";
            _doc.Create.NewOpening(wall, P(5, 0, 3), P(7, 0, 9));
            var door = new FamilySymbol(_doc, "Door");
            _doc.Create.NewFamilyInstance(P(3, 0, 0), door, wall, StructuralType.NonStructural);
            _doc.Create.NewFamilyInstance(P(8, 0, 5), door, wall, StructuralType.NonStructural);
            var info = new WallInfo(wall);
            var pieces = new[] { 0.0, 4, 8 }.Select(z => new WallSplitResult
            {
                W = Wall(_doc, _type, P(0, 0), P(10, 0), height: 4, offset: z),
                BaseP = PointExtensions.NewPlane(P(0, 0, z), XYZ.BasisZ),
                TopP = PointExtensions.NewPlane(P(0, 0, z + 4), XYZ.BasisZ)
            }).ToList();

            var restorer = new HorizontallySplitedWallInsertsRestorer(_docH);
            var restored = restorer.RestoreInserts(info, pieces);
            restorer.AddVoidCuts(restored);

            Opening[] OpeningsOn(int piece) => new FilteredElementCollector(_doc).OfClass(typeof(Opening)).Cast<Opening>().Where(o => o.Host.Id == pieces[piece].W.Id).ToArray();
            Assert.Equal("niche", OpeningsOn(0)[0].Name);
            Assert.Equal(new[] { 3.0, 4, 4, 8, 8, 9 }, Enumerable.Range(0, 3).SelectMany(i => OpeningsOn(i).Last().BoundaryRect.Select(p => p.Z)));
            Assert.Equal(new[] { pieces[0].W.Id, pieces[1].W.Id }, restored.Select(r => r.E).OfType<FamilyInstance>().Select(f => f.Host.Id));
            Assert.True(InstanceVoidCutUtils.InstanceVoidCutExists(pieces[0].W, OpeningsOn(2)[0]));
            Assert.False(InstanceVoidCutUtils.InstanceVoidCutExists(pieces[0].W, OpeningsOn(0)[0]));
        }

        [Fact]
        public void WallEndIsPulledToTheNearestWallWithinTheGapAndPutBack()
        {
            var wall = Wall(_doc, _type, P(0, 0), P(10, 0));
            var near = Wall(_doc, _type, P(10.3, 0), P(20, 0));
            Wall(_doc, _type, P(10.2, 3), P(20, 3));
            Autodesk.Revit.DB.WallUtils.DisallowWallJoinAtEnd(wall, 1);
            Autodesk.Revit.DB.WallUtils.DisallowWallJoinAtEnd(near, 0);
            var config = Path.GetTempFileName();
            File.WriteAllText(config, "Generic 200=0.2\n");
            Environment.SetEnvironmentVariable("TELLEFEN_SPLIT_WALLS_CONFIG", config);
            try
            {
                new WallEndsCorrector(_docH).CorrectEndsByNearbyWalls(wall);
                Assert.Equal(0, _doc.RegenerationCount);
                Environment.SetEnvironmentVariable("TELLEFEN_SPLIT_WALLS_CONFIG", config + ".none");
                new WallEndsCorrector(_docH).CorrectEndsByNearbyWalls(wall);
            }
            finally
            {
                Environment.SetEnvironmentVariable("TELLEFEN_SPLIT_WALLS_CONFIG", null);
                File.Delete(config);
            }
            Assert.Equal(1, _doc.RegenerationCount);
            Assert.Equal(new[] { near.Id }, ((LocationCurve)wall.Location).get_ElementsAtJoin(1).Cast<Element>().Select(e => e.Id));
            Assert.Equal(10, wall.GetLocationCurveCurve().Length, 9);
            Assert.False(Autodesk.Revit.DB.WallUtils.IsWallJoinAllowedAtEnd(wall, 1));
            Assert.False(Autodesk.Revit.DB.WallUtils.IsWallJoinAllowedAtEnd(near, 0));
        }

        [Fact]
        public void FixIdsPointsConnectedWallsAtTheNewPieceAndSavesOnlyThoseChanged()
        {
            var split = Wall(_doc, _type, P(0, 0), P(10, 0));
            var piece = Wall(_doc, _type, P(0, 0), P(5, 0));
            var b = Wall(_doc, _type, P(10, 0), P(10, 10));
            var c = Wall(_doc, _type, P(0, 0), P(0, 10));
            var provider = new InterlockingSplitSchemaProvider(_docH);
            Assert.Same(provider.Provide(), provider.Provide());
            AppliedInterlockSetting To(Element e) => new AppliedInterlockSetting { ConnectedTo = new ElementDto { UniqueId = e.UniqueId } };
            provider.Provide().SaveInfo(b, new WallAppliedInterlockSetting { MiddleAppliedConfigs = { To(c), To(split) } });
            provider.Provide().SaveInfo(c, new WallAppliedInterlockSetting { StartAppliedConfig = To(b) });
            var cEntity = c.GetEntity(Autodesk.Revit.DB.ExtensibleStorage.Schema.Lookup(new Guid("F08F3922-BC54-4418-9EBD-28140B295E62")));

            provider.FixIds(new WallAppliedInterlockSetting { StartAppliedConfig = To(b), EndAppliedConfig = To(c) },
                new ElementDto { UniqueId = split.UniqueId }, new ElementDto { UniqueId = piece.UniqueId });

            Assert.Equal(new[] { c.UniqueId, piece.UniqueId }, provider.Provide().GetInfo(b).MiddleAppliedConfigs.Select(x => x.ConnectedTo.UniqueId));
            Assert.Same(cEntity, c.GetEntity(cEntity.Schema));
        }
    }
}
