using TelleFen.GeometryAnalyzer.Models;

namespace TelleFen.GeometryAnalyzer.GeometryParsers.BeamParsers.Interfaces
{
    /// <summary>An element whose geometry has been parsed.</summary>
    public interface IParsedElement
    {
    }

    /// <summary>Collects the cuts that may lie on a parsed element's faces.</summary>
    public interface ICutsPrecollector
    {
        List<CutInfo> CollectPossibleCuts(IParsedElement parsedElement, List<FaceInfo> allFacesCur);
    }
}

namespace TelleFen.GeometryAnalyzer.Models
{
    public class CutInfo
    {
    }

    public class FaceInfo
    {
    }
}
