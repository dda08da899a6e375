/*
 * Restores inserts across the pieces of a split wall; the instances RestoreInserts returns are
 * what AddVoidCuts works on.
 */
using System.Collections.Generic;
using TelleFen.Revit.SmartWalls.Classes.SplitWalls;

namespace TelleFen.Revit.SmartWalls.BuisnessLogic.SplitWalls
{
  public interface IWallInsertsRestorer
  {
    List<RestoredFamilyInstance> RestoreInserts(
      Classes.WallInformation.WallInfo wallInfo, List<WallSplitResult> splits
    );

    void AddVoidCuts(List<RestoredFamilyInstance> restoredInserts);
  }
}
