/*
 * Undefiend is 0; the other two separate vertical from horizontal intersecting openings.
 */
namespace TelleFen.Revit.SmartWalls.Classes.SplitWalls
{
    public enum WallSplitInfoAdditionalType
    {
        Undefiend = 0,
        IntersectingOpeningForReinsertVertical = 1,
        IntersectingOpeningForReinsertHorizontal = 2
    }
}
