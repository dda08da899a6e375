using System;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using TelleFen.BimCore.Services.ElementProviders;
using TelleFen.ElementExtentions;
using TelleFen.ElementExtentions.StorageClasses;
using TelleFen.ElementUtils;
using TelleFen.ElementUtils.PersistanceUtils;
using TelleFen.ElementUtils.StorageClasses;
using TelleFen.ElementUtils.WallUtils;
using Xunit;
using static TelleFen.Tests.TestDocument;

namespace TelleFen.Tests
{
    public class ElementTests
    {
        private readonly Document _doc = new Document();
        private readonly WallType _type;

        public ElementTests()
        {
            _type = new WallType(_doc, "Generic 200", 0.65);
        }

        [Fact]
        public void ElementsProviderOfTypeGivesTheWallsOfTheDocument()
        {
            var walls = new[] { Wall(_doc, _type, P(0, 0), P(10, 0)), Wall(_doc, _type, P(0, 5), P(10, 5)) };
            Assert.Equal(walls.Select(w => w.Id), new ElementsProviderOfType(typeof(Wall)).Provide(_doc).Select(e => e.Id));
        }

        [Fact]
        public void InsertedElementDataDeletesOnlyTheFirstMatch()
        {
            var wall = Wall(_doc, _type, P(0, 0), P(10, 0));
            var door = new FamilySymbol(_doc, "Door");
            var data = new InsertedElementData();
            var first = data.AddItem(wall, door);
            var second = data.AddItem(wall, door);
            data.AddItem(wall, wall);
            data.Delete(door);
            Assert.Equal(new[] { second.InsertedElement, wall }, data.Items.Select(i => i.InsertedElement));
            Assert.DoesNotContain(first, data.Items);
        }

        [Fact]
        public void WallEndsMoveAlongTheirCurve()
        {
            var wall = Wall(_doc, _type, P(0, 0), P(10, 0));
            wall.MakeWallLonger(1, 2);
            Assert.True(wall.GetWallEndPoint(1).IsAlmostEqualTo(P(12, 0)));
            wall.MakeWallShorter(0, 3);
            Assert.True(wall.GetLocationCurveCurve().GetEndPoint(0).IsAlmostEqualTo(P(3, 0)));
            var arcWall = ArcWall(_doc, _type, P(10, 0), P(-10, 0), P(0, 10));
            arcWall.MakeWallLonger(0, 10 * Math.PI / 2);
            Assert.True(arcWall.GetWallEndPoint(0).IsAlmostEqualTo(P(0, -10)));
            var copy = wall.GetLocationCurveCurveAsCopy();
            copy.MakeUnbound();
            Assert.True(wall.GetLocationCurveCurve().IsBound);
        }

        [Fact]
        public void JoinFlagsBoxesAndPointsComeFromTheHost()
        {
            var wall = Wall(_doc, _type, P(0, 0), P(10, 0), height: 9);
            wall.AllowWallJoinAtEnd(WallEndType.Top, false);
            Assert.False(Autodesk.Revit.DB.WallUtils.IsWallJoinAllowedAtEnd(wall, 1));
            Assert.True(Autodesk.Revit.DB.WallUtils.IsWallJoinAllowedAtEnd(wall, 0));
            var box = wall.GetBoundingBox();
            box.Expand3(2);
            var outline = box.GetOutline();
            Assert.True(outline.MinimumPoint.IsAlmostEqualTo(P(-2, -2.325, -2)));
            Assert.True(outline.MaximumPoint.IsAlmostEqualTo(P(12, 2.325, 11)));
            var door = _doc.Create.NewFamilyInstance(P(4, 0), new FamilySymbol(_doc, "Door"), wall, StructuralType.NonStructural);
            Assert.True(door.GetLocationPoint().Point.IsAlmostEqualTo(P(4, 0)));
            Assert.Null(wall.GetLocationPoint());
            var container = new DocumentContainer(_doc);
            container.RegenerateDocument();
            Assert.Same(door, container.GetElement(door.UniqueId));
            Assert.Equal(1, _doc.RegenerationCount);
        }

        [Fact]
        public void GeneralElementSchemaSavesAValueOnAnElementAndReadsItBack()
        {
            var wall = Wall(_doc, _type, P(0, 0), P(10, 0));
            var guid = Guid.NewGuid();
            var schema = new GeneralElementSchema<ElementDto>(guid, "TestSchema", "test", "Info");
            Assert.Null(schema.GetInfo(wall));
            schema.SaveInfo(wall, new ElementDto { UniqueId = "abc" });
            Assert.Equal("abc", new GeneralElementSchema<ElementDto>(guid, "TestSchema", "test", "Info").GetInfo(wall).UniqueId);
        }
    }
}
