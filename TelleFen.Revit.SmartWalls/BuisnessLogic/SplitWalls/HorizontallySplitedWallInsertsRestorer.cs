/*
 * Recreates the openings and hosted family instances of a wall after it has been split
 * horizontally into stacked pieces. RestoreInserts runs two passes: system openings first, then
 * hosted elements whose WasRestored flag is still false. Each pass collects RestoredFamilyInstance
 * records that tie the new element to its host split wall and to the splits it crosses.
 * AddVoidCuts then takes such a list and cuts each opening into the crossed walls other than its
 * host. Each step catches and logs its own exceptions, so one failed insert does not stop the
 * rest.
 */
using TelleFen.Geometry.Extensions;
using TelleFen.LoggingUtility;
using TelleFen.Revit.Extentions.ExplodeWall;
using TelleFen.Revit.SmartWalls.Classes.SplitWalls;
using TelleFen.Revit.SmartWalls.Classes.WallInformation;
using TelleFen.SplitExtentions.SplitBusinessLogic;
using TelleFen.Utilities;
using TelleFen.Utilities.Extensions;
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TelleFen.Revit.SmartWalls.BuisnessLogic.SplitWalls
{
  using TelleFen.ElementExtentions;
  using TelleFen.ElementUtils;
  using TelleFen.Geometry;
  
  public class HorizontallySplitedWallInsertsRestorer : IWallInsertsRestorer
  {
    DocumentContainer _docH;

    /// <summary>
    /// Only the Doc of this container is used, to create openings and add void cuts.
    /// </summary>
    public HorizontallySplitedWallInsertsRestorer(DocumentContainer docH)
    {
      _docH = docH;
    }

    public List<RestoredFamilyInstance> RestoreInserts(WallInfo wallInfo, List<WallSplitResult> splits)
    {
      List<RestoredFamilyInstance> rfi = new List<RestoredFamilyInstance>();

      try
      {
        // Openings go first; a system opening handled here has WasRestored set on its info object.
        rfi.AddRange(RestoreSystemsOpenings(wallInfo, splits));
        rfi.AddRange(RestoreFamilyInstanceHostedElements(wallInfo, splits)); //Двери 21.08.2020
      }
      catch (Exception ex)
      {
        FileLogigng.WriteLine("RestoreInserts unexpected error", ex);
      }
      return rfi;
    }

    private List<RestoredFamilyInstance> RestoreSystemsOpenings
      (
        WallInfo wallInfo,
        List<WallSplitResult> splits
      )
    {
      List<RestoredFamilyInstance> rfi = new List<RestoredFamilyInstance>();

      try
      {
        // A null or empty SystemOpenings list makes this pass return an empty list.
        if (!wallInfo.OriginalWallInfo.Inserts.SystemOpenings.IsNullOrEmptyIList())
        {
          foreach (var so in wallInfo.OriginalWallInfo.Inserts.SystemOpenings)
          {
            try
            {
              // Min and Max are re-sorted along XYZ.BasisZ with OrderPoints before use, rather
              // than being taken from the stored fields as they are.
              var points = (new List<XYZ>() { so.Min, so.Max }).OrderPoints(XYZ.BasisZ);

              XYZ pMin = points[0];
              XYZ pMax = points[1];

              // Each corner is matched to the split whose base-top boundaries contain it; Find
              // returns null when no split contains it.
              WallSplitResult splitAtMin = splits.Find(x => x.IsInBaseTopBoundaries(pMin));

              WallSplitResult splitAtMax = splits.Find(x => x.IsInBaseTopBoundaries(pMax));

              // A single opening is created only when both corners fall in splits whose W share a
              // UniqueId. A corner outside every split, or corners in different splits, leads to
              // the slicing path below.
              if ((splitAtMin != null)
                && (splitAtMax != null)
                && (splitAtMin.W.UniqueId == splitAtMax.W.UniqueId))
              {
                Opening opening = _docH.Doc.Create.NewOpening(splitAtMin.W, pMin, pMax);

                if (opening != null)
                {
                  so.RestoreParameters(opening);
                  so.WasRestored = true;
                }
              }
              else
              {
                // The segment between the two corners is tested against each split's BaseP and
                // TopP to find every split the opening crosses.
                Curve hitTestLine = PointExtensions.NewLine(pMin, pMax, true);

                var intersectedSplits = splits.FindAll
                  (x => x.BaseP.Intersect(hitTestLine) != null ||
                        x.TopP.Intersect(hitTestLine) != null
                  );

                if (!intersectedSplits.IsNullOrEmptyIList())
                {
                  // Splits are ordered by the distance of their BaseP origin to the plane through
                  // XYZ.Zero with normal BasisZ, so the first and last entries are the ones that
                  // receive the real corners below.
                  intersectedSplits = intersectedSplits.OrderBy
                    (
                      x => x.BaseP.Origin.DistanceTo
                        (
                          PointExtensions.NewPlane(XYZ.Zero, XYZ.BasisZ)
                        )
                    )
                    .ToList();

                  for (int i = 0; i < intersectedSplits.Count; i++)
                  {
                    try
                    {
                      WallSplitResult split = intersectedSplits[i];

                      // Each piece runs from pMin projected onto this split's base plane to pMax
                      // projected onto its top plane. The first split keeps the real pMin and the
                      // last keeps the real pMax. Example with three crossed splits: split 0 gets
                      // pMin to the top projection, split 1 gets the base projection to the top
                      // projection, split 2 gets the base projection to pMax. With one crossed
                      // split, both real corners are used.
                      var p0B = pMin.GetOnPlane(split.BaseP);
                      if (i == 0)
                      {
                        p0B = pMin;
                      }

                      var p1B = pMax.GetOnPlane(split.TopP);
                      if (i == intersectedSplits.Count - 1)
                      {
                        p1B = pMax;
                      }

                      Opening open = _docH.Doc.Create.NewOpening(split.W, p0B, p1B);
                      if (open != null)
                      {
                        so.WasRestored = true;
                        // The record keeps every crossed split, so AddCutForInstanceOpening can
                        // later cut this piece into the other walls.
                        rfi.Add(new RestoredFamilyInstance(open, split.W, intersectedSplits, so));
                      }
                    }
                    catch (Exception ex)
                    {
                      // A failure on one piece is logged and the loop continues with the next
                      // split.
                      FileLogigng.WriteLine("Unexpected error:", ex);
                    }
                  }
                }
              }
            }
            catch (Exception ex)
            {
              FileLogigng.WriteLine("RestoreSystemsOpening unexpected error", ex);
            }
          }
        }

      }
      catch (Exception ex)
      {
        FileLogigng.WriteLine("RestoreInserts unexpected error", ex);
      }

      return rfi;
    }

    private List<RestoredFamilyInstance> RestoreFamilyInstanceHostedElements
      (
        WallInfo wallInfo,
        List<WallSplitResult> splits
      )
    {
      List<RestoredFamilyInstance> rfi = new List<RestoredFamilyInstance>();

      try
      {
        if (!wallInfo.OriginalWallInfo.Inserts.HostedElements.IsNullOrEmptyIList())
        {
          foreach (HostedElementInformation ins in wallInfo.OriginalWallInfo.Inserts.HostedElements)
          {
            // Skips elements whose WasRestored flag is already true.
            if (!ins.WasRestored)
            {
              // A zero translation is passed, so the element is reinserted at its recorded
              // position.
              var trans = Transform.CreateTranslation(XYZ.Zero);

              // The host split is chosen by whether LocationP lies within its base-top boundaries;
              // with no match the element is not reinserted.
              WallSplitResult hostSplit = splits.Find
                (
                  x => x.IsInBaseTopBoundaries(ins.LocationP)
                );

              if (hostSplit != null)
              {
                FamilyInstance fi = wallInfo.OriginalWallInfo.ReinsertFamilyInstance
                  (
                    hostSplit.W,
                    ins,
                    trans,
                    true,
                    true
                  );

                if (fi != null)
                {
                  rfi.Add(new RestoredFamilyInstance(fi, hostSplit.W, new List<WallSplitResult>() { hostSplit }, ins));

                  //!!!В некоторых случаях (семейство справа, если стена идет справа по часовой) после вставки семейства
                  // расположение его location point смещается относительно location point инфо на 0,00000011
                  // Этот код не позволяет этому произойти, но из-за него может выводиться warning, в котором будет написано
                  // что элемент будет удален на которое ссылается ToDoInformation.RevitId, в случае если он все таки будет находиться в нужном месте
                  try
                  {
                    LocationPoint lp = ins.RestoredFamilyInstance.GetLocationPoint();

                    // The point is moved only when it differs from LocationP. A failure here is
                    // logged, and the record added above stays in the result.
                    if (lp != null && !lp.Point.AreEqual(ins.LocationP))
                    {
                      lp.Point = ins.LocationP;
                    }
                  }
                  catch (Exception ex)
                  {
                    FileLogigng.WriteLine("RestoreFamilyInstanceHostedElements location snap error", ex);
                  }
                }
              }
            }
          }
        }

      }
      catch (Exception ex)
      {
        FileLogigng.WriteLine("RestoreFamilyInstanceHostedElements unexpected error", ex);
      }

      return rfi;
    }

    /// <summary>
    /// Only entries with a non-null OpeningInfo and a non-empty IntersectingSplits list are
    /// processed.
    /// </summary>
    public void AddVoidCuts(List<RestoredFamilyInstance> restoredInserts)
    {
      try
      {
        foreach (RestoredFamilyInstance rfi in restoredInserts)
        {
          if (rfi.OpeningInfo != null)
          {
            if (!rfi.IntersectingSplits.IsNullOrEmptyIList())
              AddCutForInstanceOpening(rfi);
          }
        }

      }
      catch (Exception ex)
      {
        FileLogigng.WriteLine("AddVoidCuts unexpected error", ex);
      }
    }

    private void AddCutForInstanceOpening(RestoredFamilyInstance restoredInsert)
    {
      try
      {
        for (int i = 0; i < restoredInsert.IntersectingSplits.Count; i++)
        {
          try
          {
            WallSplitResult ws = restoredInsert.IntersectingSplits[i];
            // The host wall already holds the element, so it is skipped.
            if (ws.W.UniqueId != restoredInsert.Host.UniqueId)
            {
              // The cut is added only when CantCutVoids returns true for this wall and element.
              if (ws.W.CantCutVoids(restoredInsert.E))
              {
                try
                {
                  InstanceVoidCutUtils.AddInstanceVoidCut(_docH.Doc, ws.W, restoredInsert.E);
                }
                catch (Exception ex)
                {
                  // The log message carries the element and wall ids; the loop then moves on to
                  // the remaining splits.
                  FileLogigng.WriteLine($"InstanceVoidCutUtils.AddInstanceVoidCut unexpected error for opening with Id - {restoredInsert.E.Id.IntOrLong()} and wall with Id - {ws.W.Id.IntOrLong()}", ex);
                }
              }
            }
          }
          catch (Exception ex)
          {
            FileLogigng.WriteLine("Unexpected error:", ex);
          }
        }

      }
      catch (Exception ex)
      {
        FileLogigng.WriteLine("AddCutForInstanceOpening unexpected error", ex);
      }
    }
  }
}
