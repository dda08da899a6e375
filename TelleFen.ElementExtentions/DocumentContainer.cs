using Autodesk.Revit.DB;

namespace TelleFen.ElementExtentions
{
    /// <summary>
    /// The document that a piece of work runs on, with the host's tolerances for it.
    /// </summary>
    public class DocumentContainer
    {
        public DocumentContainer(Document doc)
        {
            Doc = doc;
        }

        public Document Doc { get; }

        public double ShortCurveTolerance => Doc.Application.ShortCurveTolerance;

        public Element GetElement(string uniqueId) => Doc.GetElement(uniqueId);

        public void RegenerateDocument() => Doc.Regenerate();
    }
}
