/*
 * Input to the nearby-wall search: a wall, the end to search from (defaults to -1) and the gap.
 */
using TelleFen.ElementUtils.WallUtils;
using Autodesk.Revit.DB;

namespace TelleFen.Revit.SmartWalls.BuisnessLogic.WallEndsCorrectorProvider
{
  public class SearchData
  {
    public Wall W { get; set; }
    public WallEndType End { get; set; } = (WallEndType)(-1);
    public double Gap { get; set; }
  }
}
