using System.Linq;
using Ac.AppApi.v3_0_2.Models;
using TelleFen.Revit.MenuBuilder;

namespace TelleFen.Revit.SmartWalls.Menu
{
	/// <summary>This add-in's component in its package.</summary>
	internal static class CurrentComponent
	{
		private const string ComponentId = "TelleFen.SmartWalls.Walls";

		public static Component Component => CurrentPackage.Package.Components.First(x => x.Definition.Id == ComponentId);

		/// <summary>The main button shows whether an update is waiting.</summary>
		public static void SetBitmapForMainButton(DropDownButton dropDown, bool update)
		{
			dropDown.Image = update ? Properties.Resources.SmartWalls_32x32_Update : Properties.Resources.SmartWalls_32x32;
		}
	}
}
