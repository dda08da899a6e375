/*
 * Closes small gaps at wall ends where joining is not allowed. For each such end it asks
 * NearByWallsByPointProvider for the nearest matching wall end within a gap. It then lengthens the
 * wall across that gap, allows joins at both ends and regenerates the document. Finally it
 * shortens the wall by the same distance and puts both join flags back as they were. The gap comes
 * from SplitWallsConfig for the wall's type.
 */
using TelleFen.ElementExtentions;
using TelleFen.ElementUtils;
using TelleFen.ElementUtils.WallUtils;
using TelleFen.Geometry;
using TelleFen.LoggingUtility;
using TelleFen.Revit.SmartWalls.Classes.Settings.Services;
using TelleFen.Revit.SmartWalls.Classes.SplitWalls;
using TelleFen.Utilities;
using Autodesk.Revit.DB;
using System;

namespace TelleFen.Revit.SmartWalls.BuisnessLogic.WallEndsCorrectorProvider
{
  using Common.ValueProviders.Interfaces;

  public class WallEndsCorrector
  {
    private DocumentContainer _docH;
    private SplitWallsConfig _splitConfig;

    IValueProvider<SearchData, SearchResult> _nearByWallsByPointProvider;

    public WallEndsCorrector(DocumentContainer docH)
    {
      _docH = docH;
      _splitConfig = SplitWallsConfig.GetConfig();
      _nearByWallsByPointProvider = new Provider.NearByWallsByPointProvider();
    }

    #region Корректировка концов стен

    /// <summary>
    /// Removes small gaps between the given wall and nearby walls, i.e. if 
    /// the wall is not joined at an end and a nearby wall end lies within 
    /// the gap, it makes the walls touch each other.
    /// </summary>
    /// <param name="wall">Wall for correction</param>
    public void CorrectEndsByNearbyWalls(Wall wall)
    {
      try
      {
        // calculate min distance between two walls
        // for create split line between them
        double minWallGap = _splitConfig.GetWallTypeGap(wall);

        // A configured gap of zero falls back to the wall type width; for example, a gap of 0 with
        // a width of 0.6 searches within 0.6.
        if (minWallGap.IsDoublesEqual(0))
          minWallGap = wall.WallType.Width;

        // Only ends where joining is disallowed are searched; ends that already allow joins are
        // left untouched.
        if (!Autodesk.Revit.DB.WallUtils.IsWallJoinAllowedAtEnd(wall, (int)WallEndType.Bottom))
        {
          // Search for nearby walls at the wall endpoint
          var wallsAtEnd = _nearByWallsByPointProvider.Provide(new SearchData()
          {
            W = wall,
            End = WallEndType.Bottom,
            Gap = minWallGap
          });

          if (wallsAtEnd != null)
          {
            PullWallNearestEndsTogetherAndReverse
            (
              wall,
              WallEndType.Bottom,
              wallsAtEnd
            );
          }
        }

        if (!Autodesk.Revit.DB.WallUtils.IsWallJoinAllowedAtEnd(wall, (int)WallEndType.Top))
        {
          var wallsAtEnd = _nearByWallsByPointProvider.Provide(new SearchData()
          {
            W = wall,
            End = WallEndType.Top,
            Gap = minWallGap
          });

          if (wallsAtEnd != null)
            PullWallNearestEndsTogetherAndReverse
            (
              wall,
              WallEndType.Top,
              wallsAtEnd
            );
        }
      }
      catch (Exception ex)
      {
        FileLogigng.WriteLine("CorrectEndsByNearbyWalls unexpected error", ex);
      }
    }

    /// <summary>
    /// The lengthen, regenerate and shorten order matters: the document is regenerated while the
    /// wall reaches the other wall's end and joins are allowed, and only then is the wall returned
    /// to its original length.
    /// </summary>
    private void PullWallNearestEndsTogetherAndReverse
      (
        Wall wall,
        WallEndType end,
        SearchResult wallsAtEnd
      )
    {
      // Both join flags are read before any change so they can be restored at the end.
      bool wallJoinAllowed = Autodesk.Revit.DB.WallUtils.IsWallJoinAllowedAtEnd(wall, (int)end);
      bool elJoinAllowed = Autodesk.Revit.DB.WallUtils.IsWallJoinAllowedAtEnd(wallsAtEnd.W, (int)wallsAtEnd.End);

      Curve wallCurve = wall.GetLocationCurveCurveAsCopy();

      XYZ lp = TelleFen.Geometry.CurveUtils.GetEndPoint(wallCurve, (int)end);
      double distance = lp.DistanceTo(wallsAtEnd.EndPoint);

      // For arcs the distance is measured along the unbound arc instead of as a straight chord, so
      // lengthening and shortening move the end by the matching arc length.
      if (wallCurve is Arc)
      {
        Curve unboundCurve = wallCurve.Clone();
        unboundCurve.MakeUnbound();

        distance = TelleFen.Geometry.CurveUtils.GetDistanceOnArc(unboundCurve as Arc, lp, wallsAtEnd.EndPoint);
      }

      wall.MakeWallLonger((int)end, distance);

      wall.AllowWallJoinAtEnd(end, true);
      wallsAtEnd.W.AllowWallJoinAtEnd(wallsAtEnd.End, true);

      // Regeneration must sit between lengthening and shortening so the document reflects the
      // longer wall and the allowed joins before the wall is shortened again.
      _docH.RegenerateDocument();

      wall.MakeWallShorter((int)end, distance);

      // Restores the original flags, which may disallow joining again at either end.
      wall.AllowWallJoinAtEnd(end, wallJoinAllowed);
      wallsAtEnd.W.AllowWallJoinAtEnd(wallsAtEnd.End, elJoinAllowed);
    }

    #endregion
  }
}
