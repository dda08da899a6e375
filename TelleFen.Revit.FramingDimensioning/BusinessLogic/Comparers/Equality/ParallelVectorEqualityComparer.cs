using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace TelleFen.Revit.FramingDimensioning.BusinessLogic.Comparers.Equality
{
    /// <summary>
    /// Vectors are equal when parallel, opposite directions included.
    /// </summary>
    public class ParallelVectorEqualityComparer : IEqualityComparer<XYZ>
    {
        public bool Equals(XYZ vector1, XYZ vector2)
        {
            return vector1.Normalize().CrossProduct(vector2.Normalize()).GetLength() < 1e-9;
        }

        public int GetHashCode(XYZ vector)
        {
            // One of the two opposite directions stands for both: the one whose first non-zero
            // component is positive.
            var unit = vector.Normalize();
            var first = Math.Abs(unit.X) > 1e-9 ? unit.X : Math.Abs(unit.Y) > 1e-9 ? unit.Y : unit.Z;
            if (first < 0) unit = unit.Negate();
            return (Math.Round(unit.X, 6), Math.Round(unit.Y, 6), Math.Round(unit.Z, 6)).GetHashCode();
        }
    }
}
