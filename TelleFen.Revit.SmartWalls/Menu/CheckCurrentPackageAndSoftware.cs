using System.Linq;
using Autodesk.Revit.DB;

namespace TelleFen.Revit.SmartWalls.Menu
{
	internal static class CheckCurrentPackageAndSoftware
	{
		/// <summary>
		/// True when the add-in's package definition is there and names, among the Revit versions it
		/// supports, the one whose API is loaded (its assembly version 24 is Revit 2024).
		/// </summary>
		public static bool Check()
		{
			var package = CurrentPackage.Package;
			if (package == null) return false;
			var running = (2000 + typeof(Document).Assembly.GetName().Version.Major).ToString();
			return package.Parameters.GetValue("RevitVersions").Split(';').Contains(running);
		}
	}
}
