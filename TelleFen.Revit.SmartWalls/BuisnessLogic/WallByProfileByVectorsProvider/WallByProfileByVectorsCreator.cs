namespace TelleFen.Revit.SmartWalls.BuisnessLogic.WallByProfileByVectorsProvider
{
	/// <summary>Makes walls from profiles by vectors; the interlocking rules are handed one.</summary>
	public class WallByProfileByVectorsCreator
	{
	}
}
