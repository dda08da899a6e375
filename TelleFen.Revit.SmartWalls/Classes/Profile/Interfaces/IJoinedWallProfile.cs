using System.Collections.Generic;
using Autodesk.Revit.DB;
using TelleFen.GeometryAnalyzer.ValueObjects;

namespace TelleFen.Revit.SmartWalls.Classes.Profile.Interfaces
{
    /// <summary>
    /// Provide real curve array with style etc // Provide additional list of all generating walls
    /// </summary>
    public interface IJoinedWallProfile
    {
        /// <summary>
        /// List of wall profile generation that were created based on JoinedWallProfileInfo
        /// </summary>
        List<IWallProfile> GeneratingProfiles { set; get; }

        /// <summary>
        /// MultiCurve profile ot the walls
        /// </summary>
        CurveArray Profile { get; set; }
        /// <summary>
        /// Holds one curve array per opening, kept apart from the outer Profile.
        /// </summary>
        List<CurveArray> OpeningsProfiles { get; set; }

        /// <summary>
        /// Genereting profile of Wall Profile
        /// </summary>
        CurveArray GeneratingProfile { get; set; }

        /// <summary>
        /// The same profile expressed as vectors.
        /// </summary>
        ProfileByVectors ProfileByV { set; get; }
    }
}
