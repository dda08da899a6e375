/*
 * A wall-end interlocking rule whose document container, configuration, wall creator and schema
 * provider are settable properties. Predicate tests whether the rule applies to the given
 * arguments, and Calculate and Modify take the same arguments and return an
 * InterlockingRuleResult.
 */
using TelleFen.Revit.SmartWalls.BuisnessLogic.WallByProfileByVectorsProvider;
using TelleFen.Revit.SmartWalls.BuisnessLogic.WallsInterlocking.InterlockingPersistance;
using TelleFen.Revit.SmartWalls.Classes.DTO;

namespace TelleFen.Revit.SmartWalls.BuisnessLogic.WallsInterlocking.InterlockingRules
{
  public interface IInterlockingRule
  {
    TelleFen.ElementExtentions.DocumentContainer DocH { get; set; }
    WallEndInterlockConfiguration Config { get; set; }
    WallByProfileByVectorsCreator WallByProfileByVectorsCreator { get; set; }
    InterlockingSplitSchemaProvider InterlockingSchemaProvider { get; set; }
    InterlockingRuleResult Calculate(InterlockingRuleArgs args);
    bool Predicate(InterlockingRuleArgs args);
    InterlockingRuleResult Modify(InterlockingRuleArgs args);
  }
}
