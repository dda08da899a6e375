/*
 * Holds one Revit dimension measurement: a measure line, the references it dimensions, a
 * dictionary of extra references keyed by string, a direction, and a category that marks sloped
 * framing.
 */
using Autodesk.Revit.DB;
using TelleFen.Geometry.Extensions;
using TelleFen.Revit.FramingDimensioning.BusinessLogic.Measure.Enums;
using System.Collections.Generic;

namespace TelleFen.Revit.FramingDimensioning.BusinessLogic.Measure
{
    public class MeasurementBase
    {
        public XYZ RealMeasurementDirectionInSlopedStrFraming { get; set; }
        public XYZ PerpendicularToRealMeasurementDirectionInSlopedStrFraming { get; set; }
        public bool FlipDimension { get; set; }
        public virtual Line MeasureLine { get; set; }
        public virtual ReferenceArray References { get; set; }
        public virtual Dictionary<string, Reference> DuplicateReferences { get; set; }
        public virtual XYZ Direction { get; set; }
        public MeasurementCategory MeasurementCategoryType { get; set; }
        public string Tag { get; set; }
        public MeasurementBase()
        {
            Initialize();
        }

        /// <summary>
        /// Collections start empty and Direction starts at the zero vector, so callers can add
        /// references right away, while MeasureLine stays null until it is set.
        /// </summary>
        private void Initialize()
        {
            References = new ReferenceArray();
            DuplicateReferences = new Dictionary<string, Reference>();
            Direction = XYZ.Zero;
        }
        /// <summary>
        /// Reassigns MeasureLine to the line that the geometry MoveTo extension returns for the
        /// given point.
        /// </summary>
        public virtual void MoveTo(XYZ point)
        {
            MeasureLine = MeasureLine.MoveTo(point);
        }
        public bool IsSlopedStrFraming()
        {
            return MeasurementCategoryType == MeasurementCategory.Sloped;
        }
    }
}
