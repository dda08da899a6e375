using System.Collections.Generic;
using Autodesk.Revit.DB;
using TelleFen.SplitExtentions.SplitBusinessLogic;

namespace TelleFen.Revit.SmartWalls.Classes.SplitWalls
{
    /// <summary>
    /// An insert made again on a piece of a split wall (Host), with the pieces it crosses; OpeningInfo
    /// is set when it was an opening cut in the wall.
    /// </summary>
    public class RestoredFamilyInstance
    {
        public RestoredFamilyInstance(Element element, Wall host, List<WallSplitResult> intersectingSplits, InsertInformation info)
        {
            E = element;
            Host = host;
            IntersectingSplits = intersectingSplits;
            OpeningInfo = info as SystemOpeningInfo;
        }

        public Element E { get; }
        public Wall Host { get; }
        public List<WallSplitResult> IntersectingSplits { get; }
        public SystemOpeningInfo OpeningInfo { get; }
    }
}
