/*
 * Satisfies the cut precollector contract without any analysis, returning whatever list the Cuts
 * property holds.
 */
using TelleFen.GeometryAnalyzer.GeometryParsers.BeamParsers.Interfaces;
using TelleFen.GeometryAnalyzer.Models;

namespace TelleFen.GeometryAnalyzer.GeometryParsers.CutParsing.Cuts;

public class CutsPrecollectorEmpty : ICutsPrecollector
{
    public List<CutInfo> Cuts { get; set; } = [];

    public List<CutInfo> CollectPossibleCuts( IParsedElement parsedElement, List<FaceInfo> allFacesCur )
    {
        // Returns the stored instance itself, so caller edits show up in Cuts.
        return Cuts;
    }
}
