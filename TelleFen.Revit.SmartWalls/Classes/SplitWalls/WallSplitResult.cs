using Autodesk.Revit.DB;
using TelleFen.Geometry.Extensions;

namespace TelleFen.Revit.SmartWalls.Classes.SplitWalls
{
    /// <summary>
    /// One piece of a wall split by height: the new wall, between its base and top planes (normals up).
    /// </summary>
    public class WallSplitResult
    {
        public Wall W { get; set; }
        public Plane BaseP { get; set; }
        public Plane TopP { get; set; }

        public bool IsInBaseTopBoundaries(XYZ point) => point.DistanceTo(BaseP) >= -1e-9 && point.DistanceTo(TopP) <= 1e-9;
    }
}
