using Autodesk.Revit.DB;
using TelleFen.ElementExtentions;
using TelleFen.Revit.Extentions.ExplodeWall;
using TelleFen.Revit.SmartWalls.Classes.Profile.Implementations;
using TelleFen.Revit.SmartWalls.Classes.Profile.Interfaces;

namespace TelleFen.Revit.SmartWalls.Classes.WallInformation
{
    /// <summary>
    /// A wall as the join and split services see it: its profile (for a straight wall; null for
    /// others) and what it held.
    /// </summary>
    public class WallInfo
    {
        public WallInfo(Wall wall)
        {
            OriginalWallInfo = new OriginalWallInformation(wall);
            if (wall.GetLocationCurveCurve() is Line)
                WallProfile = new StraightWallProfile(wall, OriginalWallInfo.Inserts.SystemOpenings);
        }

        public IWallProfile WallProfile { get; set; }
        public OriginalWallInformation OriginalWallInfo { get; }
    }
}
