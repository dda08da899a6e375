using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace TelleFen.SplitExtentions.Models
{
    public static class ElementOpeningsInfo
    {
        /// <summary>
        /// The same loop, started at its first curve that is not a line along horizontalVector.
        /// </summary>
        public static List<Curve> GetSequenceStartingWithNotHorizontalLine(List<Curve> curves, XYZ horizontalVector)
        {
            var start = curves.FindIndex(c => !(c is Line line && line.Direction.CrossProduct(horizontalVector).GetLength() < 1e-9));
            return start <= 0 ? curves : curves.Skip(start).Concat(curves.Take(start)).ToList();
        }
    }
}
