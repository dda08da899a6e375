using Autodesk.Revit.DB;

namespace TelleFen.ElementExtentions.StorageClasses
{
    public class InsertedElementDataItem
    {
        public Element RelatedElement;
        public Element InsertedElement;
    }
}
