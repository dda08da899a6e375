/*
 * Nearby-wall match: the other wall, its nearest end point, and which end that is.
 */
using TelleFen.ElementUtils.WallUtils;
using Autodesk.Revit.DB;

namespace TelleFen.Revit.SmartWalls.BuisnessLogic.WallEndsCorrectorProvider
{
  public class SearchResult
  {
    public Wall W { get; set; }
    public XYZ EndPoint { get; set; }
    public WallEndType End { get; set; }
  }
}
