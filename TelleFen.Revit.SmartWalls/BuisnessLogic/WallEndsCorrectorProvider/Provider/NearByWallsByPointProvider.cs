/*
 * Finds the closest other wall with an end within a gap of one chosen end of a given wall.
 * Candidates are the walls whose elements pass a filter built from the given wall's bounding box,
 * enlarged with Expand3(2). Of these, only walls whose unbound location curve gives
 * SetComparisonResult.Equal against the given wall's unbound curve are considered. Any exception
 * is swallowed, and whatever result was set so far, possibly null, is returned.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using TelleFen.Geometry;
using TelleFen.Utilities;
using TelleFen.ElementUtils;

namespace TelleFen.Revit.SmartWalls.BuisnessLogic.WallEndsCorrectorProvider.Provider
{
  using Common.ValueProviders.Interfaces;
  using TelleFen.ElementUtils.WallUtils;

  public class NearByWallsByPointProvider : IValueProvider<SearchData, SearchResult>
  {
    public SearchResult Provide(SearchData searchData)
    {
      SearchResult result = null;

      try
      {
        BoundingBoxXYZ bb = searchData.W.GetBoundingBox();
        // The box is enlarged before filtering, so walls just outside the wall's own extent are
        // still collected.
        bb.Expand3(2);

        FilteredElementCollector collector =
          new FilteredElementCollector(searchData.W.Document);

        var filter = new BoundingBoxIntersectsFilter(bb.GetOutline());

        List<Element> elements =
          collector.OfCategory(BuiltInCategory.OST_Walls)
            .Excluding(new List<ElementId>() { searchData.W.Id })
            .WherePasses(filter)
            .ToList();

        if (!elements.IsNullOrEmptyIList())
        {
          // SearchData.End defaults to -1 and is cast to int here, so callers set it to Bottom or
          // Top first.
          XYZ pointToCompare = searchData.W.GetWallEndPoint((int)searchData.End);

          Curve wallCurve = searchData.W.GetLocationCurveCurveAsCopy();
          // Both curves are made unbound, so the comparison concerns their underlying lines or
          // circles rather than the drawn segments.
          wallCurve.MakeUnbound();

          double shortDistance = double.MaxValue;

          foreach (Element el in elements)
          {
            Curve curve = el.GetLocationCurveCurveAsCopy();
            XYZ start = TelleFen.Geometry.CurveUtils.GetEndPoint(curve, 0);
            XYZ end = TelleFen.Geometry.CurveUtils.GetEndPoint(curve, 1);

            curve.MakeUnbound();
            List<XYZ> intersections = default;

            if (wallCurve.GetIntersections(curve, ref intersections) == SetComparisonResult.Equal)
            {
              var distSt = start.DistanceTo(pointToCompare);
              var distEnd = end.DistanceTo(pointToCompare);

              // A wall qualifies when either of its ends is within Gap of the searched point.
              if ((distSt.IsLessOrEqual(searchData.Gap))
                || (distEnd.IsLessOrEqual(searchData.Gap)))
              {
                // A candidate replaces the current best when either end beats the best distance so
                // far. The closer end becomes EndPoint, and a tie picks the end, i.e. Top.
                // Example: distSt 0.1, distEnd 5, Gap 0.3 gives shortDistance 0.1, EndPoint start
                // and End Bottom.
                if ((distSt < shortDistance) || (distEnd < shortDistance))
                {
                  shortDistance = distSt < distEnd ? distSt : distEnd;
                  result = new SearchResult()
                  {
                    W = el as Wall,
                    EndPoint = distSt < distEnd ? start : end,
                    End = distSt < distEnd ? WallEndType.Bottom : WallEndType.Top
                  };
                }
              }
            }
          }
        }
      }
      catch { }
      return result;
    }
  }
}
