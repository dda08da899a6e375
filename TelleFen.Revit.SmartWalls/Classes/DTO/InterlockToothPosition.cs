/*
 * Explicit values fix Bottom at 0 and Top at 1.
 */
namespace TelleFen.Revit.SmartWalls.Classes.DTO
{
	public enum InterlockToothPosition
	{
		Bottom=0,
		Top=1
	}
}
