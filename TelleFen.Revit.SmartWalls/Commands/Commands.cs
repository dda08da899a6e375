using System.Diagnostics;
using System.IO;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TelleFen.Revit.SmartWalls.Menu;
using TelleFen.Revit.SmartWalls.UI.InterlockSplit;

namespace TelleFen.Revit.SmartWalls.Commands
{
	/// <summary>
	/// A command that the menus offer but that this build holds no code for: it fails, naming itself.
	/// </summary>
	public abstract class NotAvailableCommand : IExternalCommand
	{
		public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
		{
			message = $"{GetType().Name} is not available in this build of the add-in.";
			return Result.Failed;
		}
	}

	[Transaction(TransactionMode.Manual)] public class cModifyElements : NotAvailableCommand { }
	[Transaction(TransactionMode.Manual)] public class cDecomposeWallsConfiguration : NotAvailableCommand { }
	[Transaction(TransactionMode.Manual)] public class cDecomposeWallsLinkConfig : NotAvailableCommand { }
	[Transaction(TransactionMode.Manual)] public class cDecomposeWalls : NotAvailableCommand { }
	[Transaction(TransactionMode.Manual)] public class cGapByType : NotAvailableCommand { }
	[Transaction(TransactionMode.Manual)] public class cConfiguration : NotAvailableCommand { }
	[Transaction(TransactionMode.Manual)] public class cCustomDisAllow : NotAvailableCommand { }
	[Transaction(TransactionMode.Manual)] public class cCustomAllow : NotAvailableCommand { }
	[Transaction(TransactionMode.Manual)] public class cChangeGap : NotAvailableCommand { }
	[Transaction(TransactionMode.Manual)] public class cOnClick : NotAvailableCommand { }
	[Transaction(TransactionMode.Manual)] public class cShowModelessMenu : NotAvailableCommand { }
	[Transaction(TransactionMode.Manual)] public class cInsertGravityPoints : NotAvailableCommand { }
	[Transaction(TransactionMode.Manual)] public class cInsertOneGravityPoint : NotAvailableCommand { }

	[Transaction(TransactionMode.ReadOnly)]
	public class cEHelp : IExternalCommand
	{
		/// <summary>The add-in's help file, beside the add-in.</summary>
		public static string GetHelpURL() => Path.Combine(Path.GetDirectoryName(typeof(cEHelp).Assembly.Location), "TelleFen.Revit.SmartWalls.chm");

		public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements) => Open(GetHelpURL(), ref message);

		internal static Result Open(string target, ref string message)
		{
			if (string.IsNullOrEmpty(target) || (!target.Contains("://") && !File.Exists(target)))
			{
				message = $"Cannot open \"{target}\".";
				return Result.Failed;
			}
			Process.Start(target);
			return Result.Succeeded;
		}
	}

	[Transaction(TransactionMode.ReadOnly)]
	public class commandUpdate : IExternalCommand
	{
		/// <summary>Where the newer build can be downloaded; set by the version check at start-up.</summary>
		public static string UpdateUrl = "";

		public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements) => cEHelp.Open(UpdateUrl, ref message);
	}

	[Transaction(TransactionMode.ReadOnly)]
	public class cAbout : IExternalCommand
	{
		public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
		{
			var package = CurrentPackage.Package;
			TaskDialog.Show("About", $"{package.DisplayName} {package.Definition.VersionMajor}.{package.VersionMinor}.{package.VersionBuild}");
			return Result.Succeeded;
		}
	}

	[Transaction(TransactionMode.Manual)]
	public class cInterlockSplitMenu : IExternalCommand
	{
		public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
		{
			new InterlockSplitSettingMainView(true).ShowDialog();
			return Result.Succeeded;
		}
	}
}
