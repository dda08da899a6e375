using System.Collections.Generic;
using Autodesk.Revit.DB;
using TelleFen.GeometryAnalyzer.ValueObjects;
using TelleFen.Revit.SmartWalls.Classes.Profile.Interfaces;

namespace TelleFen.Revit.SmartWalls.Classes.Profile.Implementations
{
    /// <summary>The profile that joined straight walls make together.</summary>
    public class JoinedStraightWallProfile : IJoinedWallProfile
    {
        public List<IWallProfile> GeneratingProfiles { get; set; }
        public CurveArray Profile { get; set; }
        public List<CurveArray> OpeningsProfiles { get; set; } = new List<CurveArray>();
        public CurveArray GeneratingProfile { get; set; }
        public ProfileByVectors ProfileByV { get; set; }
    }
}
