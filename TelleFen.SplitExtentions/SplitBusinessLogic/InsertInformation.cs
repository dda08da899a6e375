using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace TelleFen.SplitExtentions.SplitBusinessLogic
{
    /// <summary>An insert of a wall, recorded before the wall is split so it can be put back.</summary>
    public abstract class InsertInformation
    {
        public bool WasRestored { get; set; }
    }

    /// <summary>A rectangular opening cut in the wall, by two opposite corners.</summary>
    public class SystemOpeningInfo : InsertInformation
    {
        private readonly string _name;

        public SystemOpeningInfo(Opening opening)
        {
            Min = opening.BoundaryRect[0];
            Max = opening.BoundaryRect[1];
            _name = opening.Name;
        }

        public XYZ Min { get; }
        public XYZ Max { get; }

        /// <summary>Gives a new opening what the recorded one carried.</summary>
        public void RestoreParameters(Opening opening) => opening.Name = _name;
    }

    /// <summary>A family instance hosted by the wall: its type and location point.</summary>
    public class HostedElementInformation : InsertInformation
    {
        public HostedElementInformation(FamilyInstance instance)
        {
            Symbol = instance.Symbol;
            LocationP = ((LocationPoint)instance.Location).Point;
        }

        public FamilySymbol Symbol { get; }
        public XYZ LocationP { get; }
        public FamilyInstance RestoredFamilyInstance { get; set; }
    }

    public class WallInserts
    {
        public List<SystemOpeningInfo> SystemOpenings { get; set; }
        public List<HostedElementInformation> HostedElements { get; set; }
    }
}
