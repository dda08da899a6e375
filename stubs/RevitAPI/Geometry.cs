// Stand-in for the host program's API (Revit, RevitAPI.dll): geometry, computed for real, with the
// host's own type and member shapes; only what the project calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public enum SetComparisonResult { Disjoint = 0, Overlap = 1, Subset = 2, Superset = 3, Equal = 4 }

    public class XYZ
    {
        public static readonly XYZ Zero = new XYZ(0, 0, 0);
        public static readonly XYZ BasisX = new XYZ(1, 0, 0);
        public static readonly XYZ BasisY = new XYZ(0, 1, 0);
        public static readonly XYZ BasisZ = new XYZ(0, 0, 1);

        public XYZ(double x, double y, double z) { X = x; Y = y; Z = z; }

        public double X { get; }
        public double Y { get; }
        public double Z { get; }

        public XYZ Add(XYZ o) => new XYZ(X + o.X, Y + o.Y, Z + o.Z);
        public XYZ Subtract(XYZ o) => new XYZ(X - o.X, Y - o.Y, Z - o.Z);
        public XYZ Multiply(double d) => new XYZ(X * d, Y * d, Z * d);
        public XYZ Divide(double d) => new XYZ(X / d, Y / d, Z / d);
        public XYZ Negate() => new XYZ(-X, -Y, -Z);
        public double DotProduct(XYZ o) => X * o.X + Y * o.Y + Z * o.Z;
        public XYZ CrossProduct(XYZ o) => new XYZ(Y * o.Z - Z * o.Y, Z * o.X - X * o.Z, X * o.Y - Y * o.X);
        public double GetLength() => Math.Sqrt(DotProduct(this));
        public XYZ Normalize() => GetLength() < 1e-12 ? Zero : Divide(GetLength());
        public double DistanceTo(XYZ o) => Subtract(o).GetLength();
        public bool IsAlmostEqualTo(XYZ o) => IsAlmostEqualTo(o, 1e-9);
        public bool IsAlmostEqualTo(XYZ o, double tolerance) => DistanceTo(o) <= tolerance;

        public static XYZ operator +(XYZ a, XYZ b) => a.Add(b);
        public static XYZ operator -(XYZ a, XYZ b) => a.Subtract(b);
        public static XYZ operator -(XYZ a) => a.Negate();
        public static XYZ operator *(XYZ a, double d) => a.Multiply(d);
        public static XYZ operator *(double d, XYZ a) => a.Multiply(d);
        public static XYZ operator /(XYZ a, double d) => a.Divide(d);

        public override string ToString() => FormattableString.Invariant($"({X:0.000000000}, {Y:0.000000000}, {Z:0.000000000})");
    }

    public class IntersectionResult
    {
        public XYZ XYZPoint { get; internal set; }
        public double Distance { get; internal set; }
    }

    public class IntersectionResultArray : IEnumerable
    {
        internal readonly List<IntersectionResult> Items = new List<IntersectionResult>();
        public IEnumerator GetEnumerator() => Items.GetEnumerator();
    }

    /// <summary>A line or a circular arc; parameters are raw (length along a line, angle on an arc).</summary>
    public abstract class Curve : GeometryObject
    {
        internal const double Tolerance = 1e-9;
        internal double Start, End;

        public bool IsBound { get; internal set; } = true;

        public XYZ GetEndPoint(int index)
        {
            if (!IsBound) throw new InvalidOperationException("The curve is unbound.");
            return Evaluate(index == 0 ? Start : End);
        }

        public double GetEndParameter(int index) => index == 0 ? Start : End;
        public double Length => IsBound ? ParameterLength(End - Start) : double.PositiveInfinity;
        public double ApproximateLength => Length;

        public void MakeUnbound() => IsBound = false;

        public void MakeBound(double start, double end)
        {
            if (end - start < 1e-9) throw new ArgumentException("The end parameter must be greater than the start.");
            Start = start; End = end; IsBound = true;
        }

        public Curve Clone() => (Curve)MemberwiseClone();

        public XYZ Evaluate(double parameter, bool normalized) => Evaluate(normalized ? Start + (End - Start) * parameter : parameter);

        public IntersectionResult Project(XYZ point)
        {
            var parameter = ClosestParameter(point);
            if (IsBound && !Within(parameter))
                parameter = Evaluate(Start).DistanceTo(point) <= Evaluate(End).DistanceTo(point) ? Start : End;
            var onCurve = Evaluate(parameter);
            return new IntersectionResult { XYZPoint = onCurve, Distance = onCurve.DistanceTo(point) };
        }

        public double Distance(XYZ point) => Project(point).Distance;

        public SetComparisonResult Intersect(Curve curve) => Intersect(curve, out _);

        /// <summary>
        /// Equal: the same point set; Subset/Superset: one lies within the other; Overlap: they share
        /// a stretch or cross at points (given out); Disjoint: nothing in common.
        /// </summary>
        public SetComparisonResult Intersect(Curve curve, out IntersectionResultArray resultArray)
        {
            resultArray = new IntersectionResultArray();
            IEnumerable<XYZ> candidates;
            if (Coincides(curve))
            {
                bool thisInOther = curve.ContainsCurve(this), otherInThis = ContainsCurve(curve);
                if (thisInOther && otherInThis) return SetComparisonResult.Equal;
                if (thisInOther) return SetComparisonResult.Subset;
                if (otherInThis) return SetComparisonResult.Superset;
                // on one line or circle, partly: the ends of the common stretch are ends of the curves
                candidates = new[] { Start, End }.Where(_ => IsBound).Select(Evaluate).Concat(new[] { curve.Start, curve.End }.Where(_ => curve.IsBound).Select(curve.Evaluate));
            }
            else
            {
                candidates = CandidateCrossings(curve);
            }
            foreach (var p in candidates)
                if (Distance(p) < 1e-6 && curve.Distance(p) < 1e-6 && !resultArray.Items.Any(r => r.XYZPoint.IsAlmostEqualTo(p, 1e-6)))
                    resultArray.Items.Add(new IntersectionResult { XYZPoint = p });
            return resultArray.Items.Count > 0 ? SetComparisonResult.Overlap : SetComparisonResult.Disjoint;
        }

        public Curve CreateTransformed(Transform transform)
        {
            var copy = Clone();
            copy.Transform(transform);
            return copy;
        }

        public Curve CreateReversed()
        {
            if (!IsBound) throw new InvalidOperationException("The curve is unbound.");
            return Reversed();
        }

        public abstract XYZ Evaluate(double parameter);
        internal abstract double ClosestParameter(XYZ point);
        internal abstract double ParameterLength(double span);
        internal abstract bool Coincides(Curve other);
        internal abstract IEnumerable<XYZ> CandidateCrossings(Curve other);
        internal abstract void Transform(Transform transform);
        internal abstract Curve Reversed();

        internal bool Within(double parameter) => !IsBound || (parameter >= Start - 1e-9 && parameter <= End + 1e-9);

        private bool ContainsCurve(Curve other)
        {
            if (!IsBound) return true;
            if (!other.IsBound) return false;
            return Distance(other.GetEndPoint(0)) < 1e-6 && Distance(other.GetEndPoint(1)) < 1e-6 && Distance(other.Evaluate(0.5, true)) < 1e-6;
        }
    }

    public class Line : Curve
    {
        public XYZ Origin { get; private set; }
        public XYZ Direction { get; private set; }

        public static Line CreateBound(XYZ endpoint1, XYZ endpoint2)
        {
            var length = endpoint1.DistanceTo(endpoint2);
            if (length < 0.00256) throw new ArgumentsInconsistentException("Curve length is too small for Revit's tolerance.");
            return new Line { Origin = endpoint1, Direction = (endpoint2 - endpoint1).Normalize(), Start = 0, End = length };
        }

        public static Line CreateUnbound(XYZ origin, XYZ direction) =>
            new Line { Origin = origin, Direction = direction.Normalize(), IsBound = false };

        public override XYZ Evaluate(double parameter) => Origin + Direction * parameter;
        internal override double ClosestParameter(XYZ point) => (point - Origin).DotProduct(Direction);
        internal override double ParameterLength(double span) => span;

        internal override bool Coincides(Curve other) =>
            other is Line l && Direction.CrossProduct(l.Direction).GetLength() < 1e-9 &&
            (l.Origin - Origin - Direction * (l.Origin - Origin).DotProduct(Direction)).GetLength() < 1e-6;

        internal override IEnumerable<XYZ> CandidateCrossings(Curve other)
        {
            if (other is Arc) return other.CandidateCrossings(this);
            var l = (Line)other;
            var n = Direction.CrossProduct(l.Direction);
            if (n.GetLength() < 1e-12) return Enumerable.Empty<XYZ>();
            // closest points of the two lines; they cross where those coincide
            var t = (l.Origin - Origin).CrossProduct(l.Direction).DotProduct(n) / n.DotProduct(n);
            return new[] { Evaluate(t) };
        }

        internal override void Transform(Transform transform)
        {
            Origin = transform.OfPoint(Origin);
            Direction = transform.OfVector(Direction).Normalize();
        }

        internal override Curve Reversed() => CreateBound(GetEndPoint(1), GetEndPoint(0));
    }

    public class Arc : Curve
    {
        public XYZ Center { get; private set; }
        public double Radius { get; private set; }
        public XYZ Normal => XDirection.CrossProduct(YDirection);
        public XYZ XDirection { get; private set; }
        public XYZ YDirection { get; private set; }

        public static Arc Create(XYZ center, double radius, double startAngle, double endAngle, XYZ xAxis, XYZ yAxis) =>
            new Arc { Center = center, Radius = radius, Start = startAngle, End = endAngle, XDirection = xAxis.Normalize(), YDirection = yAxis.Normalize() };

        public static Arc Create(XYZ end0, XYZ end1, XYZ pointOnArc)
        {
            // center: the point of the plane of the three points that is equally far from all of them
            XYZ a = end0 - pointOnArc, b = end1 - pointOnArc, n = a.CrossProduct(b);
            if (n.GetLength() < 1e-9) throw new ArgumentException("The points lie on a line.");
            var center = pointOnArc + (b * a.DotProduct(a) - a * b.DotProduct(b)).CrossProduct(n) / (2 * n.DotProduct(n));
            var x = (end0 - center).Normalize();
            var normal = (end1 - end0).CrossProduct(pointOnArc - end0).Normalize().Negate();
            var arc = new Arc { Center = center, Radius = center.DistanceTo(end0), XDirection = x, YDirection = normal.CrossProduct(x), Start = 0 };
            arc.End = arc.Angle(end1);
            if (arc.Angle(pointOnArc) > arc.End)
            {
                arc.YDirection = arc.YDirection.Negate();
                arc.End = arc.Angle(end1);
            }
            return arc;
        }

        public override XYZ Evaluate(double parameter) =>
            Center + XDirection * (Radius * Math.Cos(parameter)) + YDirection * (Radius * Math.Sin(parameter));

        private double Angle(XYZ point)
        {
            var v = point - Center;
            var angle = Math.Atan2(v.DotProduct(YDirection), v.DotProduct(XDirection));
            while (angle < Start - 1e-9) angle += 2 * Math.PI;
            while (angle >= Start + 2 * Math.PI - 1e-9) angle -= 2 * Math.PI;
            return angle;
        }

        internal override double ClosestParameter(XYZ point)
        {
            var angle = Angle(point);
            return !IsBound || angle <= End ? angle : (angle - End < Start + 2 * Math.PI - angle ? End : Start);
        }

        internal override double ParameterLength(double span) => span * Radius;

        internal override bool Coincides(Curve other) =>
            other is Arc a && a.Center.IsAlmostEqualTo(Center, 1e-6) && Math.Abs(a.Radius - Radius) < 1e-6 &&
            a.Normal.CrossProduct(Normal).GetLength() < 1e-9;

        internal override IEnumerable<XYZ> CandidateCrossings(Curve other)
        {
            var normal = Normal;
            if (other is Line l)
            {
                // where the line meets the arc's plane, or where it runs in that plane
                var along = l.Direction.DotProduct(normal);
                if (Math.Abs(along) > 1e-9)
                    return new[] { l.Evaluate((Center - l.Origin).DotProduct(normal) / along) };
                var foot = l.Evaluate(l.ClosestParameter(Center));
                var h = Radius * Radius - (foot - Center).DotProduct(foot - Center);
                if (h < -1e-9) return Enumerable.Empty<XYZ>();
                var s = Math.Sqrt(Math.Max(h, 0));
                return new[] { foot + l.Direction * s, foot - l.Direction * s };
            }
            var arc = (Arc)other;
            var d = arc.Center - Center;
            var dist = d.GetLength();
            if (dist < 1e-9 || arc.Normal.CrossProduct(normal).GetLength() > 1e-9) return Enumerable.Empty<XYZ>();
            var x = (dist * dist + Radius * Radius - arc.Radius * arc.Radius) / (2 * dist);
            var h2 = Radius * Radius - x * x;
            if (h2 < -1e-9) return Enumerable.Empty<XYZ>();
            var u = d / dist;
            var w = normal.CrossProduct(u) * Math.Sqrt(Math.Max(h2, 0));
            var m = Center + u * x;
            return new[] { m + w, m - w };
        }

        internal override void Transform(Transform transform)
        {
            Center = transform.OfPoint(Center);
            XDirection = transform.OfVector(XDirection).Normalize();
            YDirection = transform.OfVector(YDirection).Normalize();
        }

        internal override Curve Reversed() => Create(GetEndPoint(1), GetEndPoint(0), Evaluate(0.5, true));
    }

    public class Plane : GeometryObject
    {
        public XYZ Origin { get; private set; }
        public XYZ Normal { get; private set; }

        public static Plane CreateByNormalAndOrigin(XYZ normal, XYZ origin) => new Plane { Origin = origin, Normal = normal.Normalize() };
    }

    public class Transform
    {
        public static Transform Identity => new Transform();

        public XYZ Origin { get; set; } = XYZ.Zero;
        public XYZ BasisX { get; set; } = XYZ.BasisX;
        public XYZ BasisY { get; set; } = XYZ.BasisY;
        public XYZ BasisZ { get; set; } = XYZ.BasisZ;

        public static Transform CreateTranslation(XYZ vector) => new Transform { Origin = vector };

        public XYZ OfVector(XYZ v) => BasisX * v.X + BasisY * v.Y + BasisZ * v.Z;
        public XYZ OfPoint(XYZ p) => Origin + OfVector(p);
    }

    public class BoundingBoxXYZ
    {
        public XYZ Min { get; set; }
        public XYZ Max { get; set; }
        public Transform Transform { get; set; } = Transform.Identity;
    }

    public class Outline
    {
        public Outline(XYZ minimumPoint, XYZ maximumPoint)
        {
            MinimumPoint = minimumPoint;
            MaximumPoint = maximumPoint;
        }

        public XYZ MinimumPoint { get; set; }
        public XYZ MaximumPoint { get; set; }

        public bool Intersects(Outline other, double tolerance) =>
            MinimumPoint.X <= other.MaximumPoint.X + tolerance && other.MinimumPoint.X <= MaximumPoint.X + tolerance &&
            MinimumPoint.Y <= other.MaximumPoint.Y + tolerance && other.MinimumPoint.Y <= MaximumPoint.Y + tolerance &&
            MinimumPoint.Z <= other.MaximumPoint.Z + tolerance && other.MinimumPoint.Z <= MaximumPoint.Z + tolerance;
    }

    public class CurveArray : IEnumerable
    {
        private readonly List<Curve> _curves = new List<Curve>();
        public void Append(Curve curve) => _curves.Add(curve);
        public IEnumerator GetEnumerator() => _curves.GetEnumerator();
    }

    public abstract class GeometryObject
    {
    }

    public class ArgumentsInconsistentException : ArgumentException
    {
        public ArgumentsInconsistentException(string message) : base(message) { }
    }
}
