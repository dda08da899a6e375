/*
 * Element sources with explicit values from None at 0 to Visible at 3.
 */
namespace TelleFen.Revit.SmartWalls
{
	public enum ElementsSourceProvider
	{
		None = 0,
		Selected = 1,
		All = 2,
        Visible=3
	}
}
