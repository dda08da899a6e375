namespace TelleFen.Revit.SmartWalls.BuisnessLogic.WallsInterlocking.InterlockingRules
{
  /// <summary>What an interlocking rule works on.</summary>
  public class InterlockingRuleArgs
  {
  }

  /// <summary>What an interlocking rule gives back.</summary>
  public class InterlockingRuleResult
  {
  }
}
