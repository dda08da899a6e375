/*
 * Bundles a category id, a type id, an optional family id and a preview bitmap, plus a flag, into
 * one mutable object whose values can all be replaced later.
 */
using System.Drawing;

using Autodesk.Revit.DB;

namespace TelleFen.Revit.Extentions.Common.Controls
{
    public class TreeNodeTagInfo
    {
        private ElementId _categoryId;

        private Bitmap _previewImage;
        private ElementId _typeId;
        private ElementId _familyId;

        /// <summary>
        /// Neither constructor sets this, and it is not linked to PreviewImage being null, so it
        /// stays false unless a caller sets it.
        /// </summary>
        public bool NoImage { get; set; } = false;
        
        /// <summary>
        /// Leaves the family id null.
        /// </summary>
        public TreeNodeTagInfo( ElementId catId, ElementId typeId, Bitmap image )
        {
            _categoryId   = catId;
            _typeId        = typeId;
            _previewImage = image;
        }

        /// <summary>
        /// The family id comes before the type id here, unlike the other constructor's order.
        /// </summary>
        public TreeNodeTagInfo( ElementId catId, ElementId famId, ElementId typeId, Bitmap image )
        {
            _categoryId   = catId;
            _typeId        = typeId;
            _familyId     = famId;
            _previewImage = image;
        }

        public ElementId TypeId { get => _typeId; set => _typeId = value; }
        public ElementId FamilyId { get => _familyId; set => _familyId = value; }
        public Bitmap    PreviewImage { get => _previewImage; set => _previewImage = value; }
        public ElementId CategoryId { get => _categoryId; set => _categoryId = value; }
    }
}
