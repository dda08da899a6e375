// Stand-in for the host program's API (Revit, RevitAPI.dll): elements held in a stand-in Document.
// Public constructors that the host does not have (Document, WallType, FamilySymbol) are how a
// test or an example fills a document here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.ApplicationServices;

namespace Autodesk.Revit.ApplicationServices
{
    public class Application
    {
        public double ShortCurveTolerance => 0.00256;
    }
}

namespace Autodesk.Revit.DB
{
    public enum BuiltInCategory { OST_Walls = -2000011, OST_SWallRectOpening = -2000997 }

    public class ElementId : IEquatable<ElementId>
    {
        public static readonly ElementId InvalidElementId = new ElementId(-1L);

        public ElementId(long id) { Value = id; }

        public long Value { get; }

        public bool Equals(ElementId other) => other is not null && other.Value == Value;
        public override bool Equals(object obj) => Equals(obj as ElementId);
        public override int GetHashCode() => Value.GetHashCode();
        public override string ToString() => Value.ToString();
        public static bool operator ==(ElementId a, ElementId b) => a is null ? b is null : a.Equals(b);
        public static bool operator !=(ElementId a, ElementId b) => !(a == b);
    }

    public class Category
    {
        internal Category(BuiltInCategory category) { BuiltInCategory = category; }
        public BuiltInCategory BuiltInCategory { get; }
    }

    public class Document
    {
        private long _nextId = 1000;
        internal readonly Dictionary<ElementId, Element> Elements = new Dictionary<ElementId, Element>();

        public Document()
        {
            Create = new Creation.Document(this);
        }

        public Creation.Document Create { get; }
        public Application Application { get; } = new Application();
        public int RegenerationCount { get; private set; }

        public Element GetElement(ElementId id) => id != null && Elements.TryGetValue(id, out var e) ? e : null;
        public Element GetElement(string uniqueId) => Elements.Values.FirstOrDefault(x => x.UniqueId == uniqueId);

        /// <summary>Joins the ends of walls that allow joining and touch another such end.</summary>
        public void Regenerate()
        {
            RegenerationCount++;
            var walls = Elements.Values.OfType<Wall>().ToList();
            foreach (var wall in walls)
            {
                var location = (LocationCurve)wall.Location;
                for (int end = 0; end < 2; end++)
                {
                    location.Joined[end] = walls.Where(other => other != wall && Enumerable.Range(0, 2).Any(otherEnd =>
                            wall.JoinAllowed[end] && other.JoinAllowed[otherEnd] &&
                            location.Curve.GetEndPoint(end).IsAlmostEqualTo(((LocationCurve)other.Location).Curve.GetEndPoint(otherEnd), 1e-6)))
                        .Cast<Element>().ToList();
                }
            }
        }

        internal T Add<T>(T element) where T : Element
        {
            element.Document = this;
            element.Id = new ElementId(_nextId++);
            element.UniqueId = Guid.NewGuid() + "-" + element.Id.Value.ToString("x8");
            Elements[element.Id] = element;
            return element;
        }
    }

    public partial class Element
    {
        internal Element() { }

        public Document Document { get; internal set; }
        public ElementId Id { get; internal set; }
        public string UniqueId { get; internal set; }
        public string Name { get; set; }
        public Category Category { get; internal set; }
        public Location Location { get; internal set; }

        public virtual BoundingBoxXYZ get_BoundingBox(View view) => null;
    }

    public class ElementType : Element
    {
    }

    public class View : Element
    {
    }

    public abstract class Location
    {
    }

    public class LocationCurve : Location
    {
        internal readonly List<Element>[] Joined = { new List<Element>(), new List<Element>() };

        public Curve Curve { get; set; }

        public ElementArray get_ElementsAtJoin(int end) => new ElementArray(Joined[end]);
    }

    public class LocationPoint : Location
    {
        public XYZ Point { get; set; }
    }

    public class ElementArray : IEnumerable
    {
        private readonly List<Element> _items;
        internal ElementArray(IEnumerable<Element> items) { _items = items.ToList(); }
        public IEnumerator GetEnumerator() => _items.GetEnumerator();
    }

    public class WallType : ElementType
    {
        public WallType(Document document, string name, double width)
        {
            document.Add(this);
            Name = name;
            Width = width;
        }

        public double Width { get; }
    }

    public class Wall : Element
    {
        internal readonly bool[] JoinAllowed = { true, true };

        private Wall() { Category = new Category(BuiltInCategory.OST_Walls); }

        public WallType WallType { get; private set; }
        public double Width => WallType.Width;
        internal double Height { get; private set; }

        public static Wall Create(Document document, Curve curve, ElementId wallTypeId, ElementId levelId, double height, double offset, bool flip, bool structural)
        {
            var wall = document.Add(new Wall { WallType = (WallType)document.GetElement(wallTypeId), Height = height });
            wall.Location = new LocationCurve { Curve = curve.CreateTransformed(Transform.CreateTranslation(new XYZ(0, 0, offset))) };
            return wall;
        }

        public override BoundingBoxXYZ get_BoundingBox(View view)
        {
            var curve = ((LocationCurve)Location).Curve;
            double half = Width / 2;
            // the faces lie half the width to each side of the location curve
            var points = Enumerable.Range(0, 9).Select(i => curve.Evaluate(i / 8.0, true))
                .SelectMany(p =>
                {
                    var side = (curve is Arc arc ? p - arc.Center : ((Line)curve).Direction.CrossProduct(XYZ.BasisZ)).Normalize() * half;
                    return new[] { p + side, p - side };
                }).ToList();
            return new BoundingBoxXYZ
            {
                Min = new XYZ(points.Min(p => p.X), points.Min(p => p.Y), points.Min(p => p.Z)),
                Max = new XYZ(points.Max(p => p.X), points.Max(p => p.Y), points.Max(p => p.Z) + Height)
            };
        }
    }

    public static class WallUtils
    {
        public static bool IsWallJoinAllowedAtEnd(Wall wall, int end) => wall.JoinAllowed[end];
        public static void AllowWallJoinAtEnd(Wall wall, int end) => wall.JoinAllowed[end] = true;
        public static void DisallowWallJoinAtEnd(Wall wall, int end) => wall.JoinAllowed[end] = false;
    }

    public class FamilySymbol : ElementType
    {
        public FamilySymbol(Document document, string name)
        {
            document.Add(this);
            Name = name;
        }
    }

    public class Reference
    {
    }

    public class ReferenceArray
    {
    }

    public class Dimension : Element
    {
    }

    public class IndependentTag : Element
    {
    }

    public abstract class ElementFilter
    {
        internal abstract bool Passes(Element element);
    }

    public class BoundingBoxIntersectsFilter : ElementFilter
    {
        private readonly Outline _outline;
        public BoundingBoxIntersectsFilter(Outline outline) { _outline = outline; }

        internal override bool Passes(Element element)
        {
            var box = element.get_BoundingBox(null);
            return box != null && _outline.Intersects(new Outline(box.Min, box.Max), 0);
        }
    }

    public class FilteredElementCollector : IEnumerable<Element>
    {
        private IEnumerable<Element> _elements;

        public FilteredElementCollector(Document document) { _elements = document.Elements.Values.ToList(); }

        public FilteredElementCollector OfCategory(BuiltInCategory category) => Where(x => x.Category?.BuiltInCategory == category);
        public FilteredElementCollector OfClass(Type type) => Where(type.IsInstanceOfType);
        public FilteredElementCollector Excluding(ICollection<ElementId> ids) => Where(x => !ids.Contains(x.Id));
        public FilteredElementCollector WherePasses(ElementFilter filter) => Where(filter.Passes);
        public IList<Element> ToElements() => _elements.ToList();

        private FilteredElementCollector Where(Func<Element, bool> predicate)
        {
            _elements = _elements.Where(predicate).ToList();
            return this;
        }

        public IEnumerator<Element> GetEnumerator() => _elements.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

namespace Autodesk.Revit.DB.Structure
{
    public enum StructuralType { NonStructural = 0 }
}

namespace Autodesk.Revit.Creation
{
    using System.Collections.Generic;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.DB.Structure;

    public class Document
    {
        private readonly DB.Document _document;
        internal Document(DB.Document document) { _document = document; }

        /// <summary>A rectangular opening in the wall between two corners.</summary>
        public Opening NewOpening(Wall wall, XYZ pntStart, XYZ pntEnd) =>
            _document.Add(new Opening { Host = wall, BoundaryRect = new List<XYZ> { pntStart, pntEnd } });

        public FamilyInstance NewFamilyInstance(XYZ location, FamilySymbol symbol, Element host, StructuralType structuralType) =>
            _document.Add(new FamilyInstance { Symbol = symbol, Host = host, Location = new LocationPoint { Point = location } });
    }
}

namespace Autodesk.Revit.DB
{
    public class Opening : Element
    {
        internal Opening() { Category = new Category(BuiltInCategory.OST_SWallRectOpening); }
        public Element Host { get; internal set; }
        public IList<XYZ> BoundaryRect { get; internal set; }
    }

    public class FamilyInstance : Element
    {
        internal FamilyInstance() { }
        public FamilySymbol Symbol { get; internal set; }
        public Element Host { get; internal set; }
    }
}

namespace Autodesk.Revit.DB
{
    public static class InstanceVoidCutUtils
    {
        public static bool CanBeCutWithVoid(Element element) => element is Wall;

        public static bool InstanceVoidCutExists(Element element, Element cuttingInstance) =>
            element.VoidCuts.Contains(cuttingInstance.Id);

        public static void AddInstanceVoidCut(Document document, Element element, Element cuttingInstance)
        {
            if (!CanBeCutWithVoid(element) || InstanceVoidCutExists(element, cuttingInstance))
                throw new ArgumentException("The element cannot be cut by this instance.");
            element.VoidCuts.Add(cuttingInstance.Id);
        }
    }

    public partial class Element
    {
        internal readonly List<ElementId> VoidCuts = new List<ElementId>();
    }
}
