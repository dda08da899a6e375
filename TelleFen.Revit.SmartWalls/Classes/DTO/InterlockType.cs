/*
 * Explicit values fix Calculated at 0 and Equal at 1.
 */
namespace TelleFen.Revit.SmartWalls.Classes.DTO
{
	public enum InterlockType
	{
		Calculated=0,
		Equal=1
	}
}
