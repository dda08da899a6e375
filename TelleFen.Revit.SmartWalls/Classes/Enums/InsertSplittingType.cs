/*
 * No explicit values, so declaration order numbers them 0, 1, 2.
 */
namespace TelleFen.Revit.SmartWalls.Classes.Enums
{
	public enum InsertSplittingType
	{
		Arround,
		Throught,
		DoNotSplit
	}
}
