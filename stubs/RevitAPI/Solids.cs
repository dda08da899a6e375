// Stand-in for the host program's API (Revit, RevitAPI.dll): solids. The host's solid kernel is not
// rebuilt here: making an extrusion and boolean operations refuse with an exception.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public enum BooleanOperationsType { Union = 0, Difference = 1, Intersect = 2 }

    public class CurveLoop : IEnumerable<Curve>
    {
        private readonly List<Curve> _curves;
        private CurveLoop(IEnumerable<Curve> curves) { _curves = curves.ToList(); }

        public static CurveLoop Create(IList<Curve> curves) => new CurveLoop(curves);

        public IEnumerator<Curve> GetEnumerator() => _curves.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Solid : GeometryObject
    {
        private Solid() { }
        public FaceArray Faces { get; } = new FaceArray();
    }

    public class FaceArray : IEnumerable
    {
        internal readonly List<Face> Items = new List<Face>();
        public IEnumerator GetEnumerator() => Items.GetEnumerator();
    }

    public abstract class Face : GeometryObject
    {
        public abstract IList<CurveLoop> GetEdgesAsCurveLoops();
    }

    public abstract class PlanarFace : Face
    {
        public XYZ FaceNormal { get; protected set; }
        public XYZ Origin { get; protected set; }
    }

    public static class GeometryCreationUtilities
    {
        public static Solid CreateExtrusionGeometry(IList<CurveLoop> profileLoops, XYZ extrusionDir, double extrusionDist) =>
            throw new InvalidOperationException("The host's solid kernel is not part of this stand-in.");
    }

    public static class BooleanOperationsUtils
    {
        public static Solid ExecuteBooleanOperation(Solid solid0, Solid solid1, BooleanOperationsType booleanType) =>
            throw new InvalidOperationException("The host's solid kernel is not part of this stand-in.");
    }
}
