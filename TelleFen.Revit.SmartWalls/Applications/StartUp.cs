/*
 * Starts the add-in inside Revit: it restores the original culture, returns Failed when the
 * package and software check fails, sets the UI language and then builds the ribbon; shutdown does
 * nothing.
 */
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;
using TelleFen.Revit.SmartWalls.Menu;
using TelleFen.Utilities.AppDomainUtils;
using Ac.Mui.Utils;

namespace TelleFen.Revit.SmartWalls.Applications
{
	[Transaction(TransactionMode.Manual)]
	[Regeneration(RegenerationOption.Manual)]
    public class StartUp : IExternalApplication
	{

        #region Public methods

		public Result OnStartup(UIControlledApplication application)
		{
		    Culture.ResetCurrentCultureToOriginal();
            if (CheckCurrentPackageAndSoftware.Check() == false) return Result.Failed;

            Ac.Mui.Localization.Language = ConfigAppDomain.GetDesiredLanguage("en");


			// Set before Create so that CreateRibbon runs the version check.
			CreateMenu.InitializedFromRevitStartUp = true;
			CreateMenu.Create(application);

			return Result.Succeeded;
		}

        public Result OnShutdown(UIControlledApplication application)
		{
			return Result.Succeeded;
		}

		#endregion

	}
}
