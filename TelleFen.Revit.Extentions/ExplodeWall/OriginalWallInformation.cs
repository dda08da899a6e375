using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using TelleFen.SplitExtentions.SplitBusinessLogic;

namespace TelleFen.Revit.Extentions.ExplodeWall
{
    /// <summary>
    /// What a wall holds before it is taken apart: its openings and hosted family instances.
    /// </summary>
    public class OriginalWallInformation
    {
        public OriginalWallInformation(Wall wall)
        {
            Inserts = new WallInserts
            {
                SystemOpenings = new FilteredElementCollector(wall.Document).OfClass(typeof(Opening)).Cast<Opening>()
                    .Where(x => x.Host?.Id == wall.Id).Select(x => new SystemOpeningInfo(x)).ToList(),
                HostedElements = new FilteredElementCollector(wall.Document).OfClass(typeof(FamilyInstance)).Cast<FamilyInstance>()
                    .Where(x => x.Host?.Id == wall.Id).Select(x => new HostedElementInformation(x)).ToList()
            };
        }

        public WallInserts Inserts { get; }

        /// <summary>
        /// Places the recorded instance again, moved by transform, on host; keepInstance records the
        /// new instance in info, markRestored marks info as restored.
        /// </summary>
        public FamilyInstance ReinsertFamilyInstance(Wall host, HostedElementInformation info, Transform transform, bool keepInstance, bool markRestored)
        {
            var instance = host.Document.Create.NewFamilyInstance(transform.OfPoint(info.LocationP), info.Symbol, host, StructuralType.NonStructural);
            if (keepInstance) info.RestoredFamilyInstance = instance;
            if (markRestored) info.WasRestored = true;
            return instance;
        }
    }
}
