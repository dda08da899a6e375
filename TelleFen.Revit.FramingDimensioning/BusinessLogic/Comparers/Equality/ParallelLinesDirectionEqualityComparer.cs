/*
 * Compares Revit lines by direction alone, passing both equality and hashing to one vector
 * comparer, so lines at different positions can match when their directions do.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace TelleFen.Revit.FramingDimensioning.BusinessLogic.Comparers.Equality
{
    /// <summary>
    /// Линии должны быть параллельны
    /// </summary>
    public class ParallelLinesDirectionEqualityComparer : IEqualityComparer<Line>
    {
        /// <summary>
        /// Set in the constructor, so Equals and GetHashCode always use the same comparer and stay
        /// consistent.
        /// </summary>
        private IEqualityComparer<XYZ> _parallelVectorEqualityComparer;

        public ParallelLinesDirectionEqualityComparer()
        {
            Initialize();
        }


        public void Initialize()
        {
            _parallelVectorEqualityComparer = new ParallelVectorEqualityComparer();
        }


        public bool Equals(Line line1, Line line2)
        {
            // если линии параллельны
            return _parallelVectorEqualityComparer.Equals(line1.Direction, line2.Direction);
        }

        /// <summary>
        /// Hashes only the direction, which is what Equals compares.
        /// </summary>
        public int GetHashCode(Line line)
        {
            return _parallelVectorEqualityComparer.GetHashCode(line.Direction);
        }
    }
}
