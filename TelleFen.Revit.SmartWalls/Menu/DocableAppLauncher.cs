/*
 * Builds the docked menu, which offers the ribbon's commands as named groups instead of a single
 * drop-down. The class derives from MarshalByRefObject, so code in another application domain can
 * call it through a proxy, and it implements the docked-menu creator interface.
 * CreateDocableAplicationMenus sets the UI language, builds one item per command from the same
 * command types and resource keys as CreateMenu, then places those items into groups on a new
 * DocableMenu. The gravity-point group follows CreateMenu's shared flag, so one setting controls
 * both menus.
 */
using Ac.AppApi.v3_0_2.Controllers.Interfaces;
using Ac.AppApi.v3_0_2.Models.Menu;
using TelleFen.Revit.SmartWalls.Commands;
using Autodesk.Revit.UI;
using TelleFen.Utilities.AppDomainUtils;
using System.Reflection;

namespace TelleFen.Revit.SmartWalls.Menu
{
	/// <summary>
	/// Serializable together with MarshalByRefObject lets the object be passed by reference across
	/// application domains, and calls made through the proxy run in the domain that created it.
	/// </summary>
	[System.Serializable]
	public class DocableAppLauncher:System.MarshalByRefObject,IDocableMenuCreator
	{


        #region Public methods

		/// <summary>
		/// Returns a new menu on every call and caches nothing. Unlike the ribbon, it runs no
		/// version check and adds no update item or separators.
		/// </summary>
		public DocableMenu CreateDocableAplicationMenus(UIApplication uiApp)
		{

			// Must come before every GetString call below, because captions and tooltips follow
			// the current language. Static state is per application domain, so a language set in
			// another domain would not apply here.
			Ac.Mui.Localization.Language = ConfigAppDomain.GetDesiredLanguage("en");
			// Each item tells Revit to load its command class from this assembly's file.
			string assemblyPath = Assembly.GetExecutingAssembly().Location;

		    var dMenu = new DocableMenu();

		    // The command type's full name is both the item's id and its class name, so one name
		    // identifies the entry and selects the command to run.
		    DockableMenuItem cDecomposeWallsConfiguration = new DockableMenuItem(
									typeof(cDecomposeWallsConfiguration).FullName,
									Ac.Mui.Localization.GetString("commandDecomposeWallsConfiguration"),
									assemblyPath,
									typeof(cDecomposeWallsConfiguration).FullName);
		    cDecomposeWallsConfiguration.ToolTip = Ac.Mui.Localization.GetString("commandDecomposeWallsConfigurationTooltip");
            
		    DockableMenuItem cGapByType = new DockableMenuItem(
									typeof(cGapByType).FullName,
									Ac.Mui.Localization.GetString("commandGapByTypeConfiguration"),
                                    assemblyPath,
                                    typeof(cGapByType).FullName);
		    cGapByType.ToolTip = Ac.Mui.Localization.GetString("commandGapByTypeConfigurationTooltip");

		    DockableMenuItem cGapByWall = new DockableMenuItem(
									typeof(cConfiguration).FullName,
									Ac.Mui.Localization.GetString("commandConfiguration"),
                                    assemblyPath,
                                    typeof(cConfiguration).FullName);
		    cGapByWall.ToolTip = Ac.Mui.Localization.GetString("commandConfigurationTooltip");

            // The link configuration item sits in the wall generator group below, between the
            // configuration and decompose items.
            DockableMenuItem cDecomposeWallsLinkConfig = new DockableMenuItem(
                                    typeof(cDecomposeWallsLinkConfig).FullName,
                                    Ac.Mui.Localization.GetString("cDecomposeWallsLinkConfig"),
                                    assemblyPath,
                                    typeof(cDecomposeWallsLinkConfig).FullName);
            cDecomposeWallsLinkConfig.ToolTip = Ac.Mui.Localization.GetString("cDecomposeWallsLinkConfigTooltip");

            DocableMenuGroup groupConfiguration = new DocableMenuGroup();
            groupConfiguration.Definition.Text = Ac.Mui.Localization.GetString("groupConfiguration", "Configuration");
		    DockableMenuItem cModifyElements = new DockableMenuItem(
									    typeof(cModifyElements).FullName,
									    Ac.Mui.Localization.GetString("commandModifyElements"),
									    assemblyPath,
									    typeof(cModifyElements).FullName);
		    cModifyElements.ToolTip = Ac.Mui.Localization.GetString("commandModifyElementsTooltip");

		    DockableMenuItem cShowModelessMenu = new DockableMenuItem(
									    typeof(cShowModelessMenu).FullName,
									    Ac.Mui.Localization.GetString("cShowModelessMenu"),
									    assemblyPath,
									    typeof(cShowModelessMenu).FullName);
		    cShowModelessMenu.ToolTip = Ac.Mui.Localization.GetString("cShowModelessMenuTooltip");

		    DockableMenuItem cInterlockSplitMenu = new DockableMenuItem(
									    typeof(cInterlockSplitMenu).FullName,
									    Ac.Mui.Localization.GetString("cInterlockSplitMenu"),
									    assemblyPath,
									    typeof(cInterlockSplitMenu).FullName);
		    cInterlockSplitMenu.ToolTip = Ac.Mui.Localization.GetString("cInterlockSplitMenuTooltip");


            DockableMenuItem cDecomposeWalls = new DockableMenuItem(
                                    typeof(cDecomposeWalls).FullName,
                                    Ac.Mui.Localization.GetString("commandDecomoseWalls"),
                                    assemblyPath,
                                    typeof(cDecomposeWalls).FullName);
		    cDecomposeWalls.ToolTip = Ac.Mui.Localization.GetString("commandDecomoseWallsTooltip");

		    DockableMenuItem cDisAllow = new DockableMenuItem(
									    typeof(cCustomDisAllow).FullName,
									    Ac.Mui.Localization.GetString("commandCustomDisAllow"),
									    assemblyPath,
									    typeof(cCustomDisAllow).FullName);
		    cDisAllow.ToolTip = Ac.Mui.Localization.GetString("commandCustomDisAllowTooltip");

		    DockableMenuItem cAllow = new DockableMenuItem(
									    typeof(cCustomAllow).FullName,
									    Ac.Mui.Localization.GetString("commandCustomAllow"),
									    assemblyPath,
									    typeof(cCustomAllow).FullName);
		    cAllow.ToolTip = Ac.Mui.Localization.GetString("commandCustomAllowTooltip");


            DockableMenuItem cChangeGap = new DockableMenuItem(
                                    typeof(cChangeGap).FullName,
                                    Ac.Mui.Localization.GetString("commandChangeGapToDefault"),
                                    assemblyPath,
                                    typeof(cChangeGap).FullName);
		    cChangeGap.ToolTip = Ac.Mui.Localization.GetString("commandChangeGapToDefaultTooltip");


            DockableMenuItem cOnClick = new DockableMenuItem(
                                    typeof(cOnClick).FullName,
                                    Ac.Mui.Localization.GetString("commandOnClickShorten"),
                                    assemblyPath,
                                    typeof(cOnClick).FullName);
		    cOnClick.ToolTip = Ac.Mui.Localization.GetString("commandOnClickShortenTooltip");

			// The gravity-point items are always built but are added to a group further down only
			// when the shared flag is on; null is passed where the help and about items pass an
			// icon.
			DockableMenuItem cInsertGPoint = new DockableMenuItem(
									typeof(cInsertGravityPoints).FullName,
									Ac.Mui.Localization.GetString("menuItemInsertGravityPoints"),
                                    assemblyPath,
                                    typeof(cInsertGravityPoints).FullName,
		                            null);
			cInsertGPoint.ToolTip = Ac.Mui.Localization.GetString("menuItemInsertGravityPointsTooltip");

			DockableMenuItem cInsertOneGPoint = new DockableMenuItem(
									typeof(cInsertOneGravityPoint).FullName,
									Ac.Mui.Localization.GetString("menuItemInsertOneGravityPoint"),
                                    assemblyPath,
                                    typeof(cInsertOneGravityPoint).FullName,
									 null);
			cInsertOneGPoint.ToolTip = Ac.Mui.Localization.GetString("menuItemInsertOneGravityPointTooltip");

            // The first group's caption reuses the decompose-walls resource key, so it shows the
            // same text as the decompose command.
            DocableMenuGroup wallGeneratorMenu = new DocableMenuGroup();
            wallGeneratorMenu.Definition.Text = Ac.Mui.Localization.GetString("commandDecomoseWalls");

            // The order of MenuItems.Add sets the display order, here modify, configuration, link
            // configuration and then decompose, which matches the ribbon.
            wallGeneratorMenu.MenuItems.Add(cModifyElements);
            wallGeneratorMenu.MenuItems.Add(cDecomposeWallsConfiguration);
            wallGeneratorMenu.MenuItems.Add(cDecomposeWallsLinkConfig);
            wallGeneratorMenu.MenuItems.Add(cDecomposeWalls);
           
            dMenu.MenuGroups.Add(wallGeneratorMenu);

			// The gap group holds six commands in the ribbon's order, from gap by type through
			// on-click shortening.
			DocableMenuGroup wallGapMenu = new DocableMenuGroup();
			wallGapMenu.Definition.Text = Ac.Mui.Localization.GetString("globalCaptionWallGaps");

			wallGapMenu.MenuItems.Add(cGapByType);
			wallGapMenu.MenuItems.Add(cGapByWall);
            wallGapMenu.MenuItems.Add(cDisAllow);
            wallGapMenu.MenuItems.Add(cAllow);
            wallGapMenu.MenuItems.Add(cChangeGap);
            wallGapMenu.MenuItems.Add(cOnClick);

            dMenu.MenuGroups.Add(wallGapMenu);

            // The splitting group holds the modeless menu and interlock split menu commands, the
            // same pair the ribbon places between separators.
            DocableMenuGroup wallSplittingMenu = new DocableMenuGroup();
            wallSplittingMenu.Definition.Text = Ac.Mui.Localization.GetString("docableMenuGroupSplit");
            
            wallSplittingMenu.MenuItems.Add(cShowModelessMenu);
            wallSplittingMenu.MenuItems.Add(cInterlockSplitMenu);
            dMenu.MenuGroups.Add(wallSplittingMenu);


            // Reads the static flag on CreateMenu; when it is false the gravity group is left out
            // entirely rather than added empty.
            if (CreateMenu.IncludeInsertGravityPointFunctionality)
			{

				DocableMenuGroup insertGPointGrp = new DocableMenuGroup();
				insertGPointGrp.Definition.Text = Ac.Mui.Localization.GetString("globalCaptionGravityPoints");

				insertGPointGrp.MenuItems.Add(cInsertGPoint);
				insertGPointGrp.MenuItems.Add(cInsertOneGPoint);
                
				dMenu.MenuGroups.Add(insertGPointGrp);
			}


			// The help and about items take their icons from the project resources.
			DockableMenuItem cEHelp = new DockableMenuItem(
									    typeof(cEHelp).FullName,
									    Ac.Mui.Localization.GetString("commandEHelp"),
									    assemblyPath,
									    typeof(cEHelp).FullName, Properties.Resources.icon_16x16_Help);

			DockableMenuItem cAbout = new DockableMenuItem(
									    typeof(cAbout).FullName,
									    Ac.Mui.Localization.GetString("commandAbout"),
									    assemblyPath,
									    typeof(cAbout).FullName, Properties.Resources.icon_16x16_about1);

			DocableMenuGroup groupHelp = new DocableMenuGroup();
			groupHelp.Definition.Text = "Help";

			groupHelp.MenuItems.Add(cEHelp);
			groupHelp.MenuItems.Add(cAbout);

		    // The returned menu holds three groups, wall generator, wall gaps and splitting, plus
		    // gravity points as a fourth when that flag is on, in the order they were added.
		    return dMenu;
		}


		#endregion

	}
}
