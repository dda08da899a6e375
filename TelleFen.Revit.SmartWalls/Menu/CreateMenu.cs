/*
 * Builds the add-in's ribbon, a panel holding one drop-down button whose items launch the add-in's
 * commands. Create picks the ribbon tab name and hands off to CreateRibbon, which sets the UI
 * language, can run a version check, fills the drop-down from GetDropDownMenuItems, creates the
 * Revit controls and then attaches contextual help. Static fields carry state between calls:
 * InitializedFromRevitStartUp must be set before Create for the version check to run,
 * IncludeInsertGravityPointFunctionality is also read by the docked menu, and _panel keeps the
 * last panel for HideToolbar. CreateToolbar and HideToolbar are the IRevitToolbar entry points.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using Ac.AppApi.v3_0_2.Models;
using Ac.AppApi.v3_0_2.Models.RevitRibon;
using TelleFen.Revit.MenuBuilder;
using TelleFen.Revit.Extentions.AppVerCheckUtils;
using TelleFen.Revit.SmartWalls.Commands;
using TelleFen.Utilities.AppDomainUtils;
using Autodesk.Revit.UI;

using Command = TelleFen.Revit.MenuBuilder.Command;

namespace TelleFen.Revit.SmartWalls.Menu
{
	internal class CreateMenu : IRevitToolbar
	{
		/// <summary>
		/// Read only by CreateRibbon. While it is false no version check runs, update stays false,
		/// and neither the update bitmap nor the update item appears. StartUp sets it to true
		/// before calling Create.
		/// </summary>
		public static bool InitializedFromRevitStartUp = false;

		#region Private fields

		/// <summary>
		/// Shared switch: while true, both this ribbon and the docked menu built by
		/// DocableAppLauncher include the two gravity-point commands.
		/// </summary>
		public static bool IncludeInsertGravityPointFunctionality = true;
		/// <summary>
		/// Holds the panel from the latest CreateRibbon call so that HideToolbar can hide it. It
		/// stays null until a ribbon has been built.
		/// </summary>
		private static Panel _panel;

		#endregion

		#region Public methods

		/// <summary>
		/// Prefers the component's RibbonTabName and falls back to the package's when that value is
		/// null, empty or whitespace; a component value of " " therefore puts the panel on the
		/// package's tab. The component's definition id and display name serve as both the panel
		/// and the drop-down identity.
		/// </summary>
		public static void Create(UIControlledApplication application)
		{
			var ribbonTabName = !string.IsNullOrWhiteSpace(CurrentComponent.Component.Parameters.GetValue("RibbonTabName")) ? CurrentComponent.Component.Parameters.GetValue("RibbonTabName") : CurrentPackage.Package.Parameters.GetValue("RibbonTabName");

			CreateRibbon(application, ribbonTabName, CurrentComponent.Component.Definition.Id, CurrentComponent.Component.DisplayName);
		}

		public static void CreateRibbon(UIControlledApplication application, string ribbonTabName, string panelId, string panelName)
		{
			// Set here as well as in StartUp because every caption and tooltip below is looked up
			// through the localization class, and CreateToolbar also reaches this path.
			Ac.Mui.Localization.Language = ConfigAppDomain.GetDesiredLanguage("en");

			// Each command item points Revit at this assembly's file to load its command class.
			string assemblyPath = Assembly.GetExecutingAssembly().Location;

			_panel = new Panel(panelId, panelName);

			var dropDown = new DropDownButton(panelId, panelName);
			// Starts false, so unless the startup flag is set the button keeps its normal bitmap
			// and no update item is added.
			var update = false;
			if (InitializedFromRevitStartUp)
			{
				string downloadUrl = "";
				string currentAppIdentifier = "";
				// A failure to read AppShortName is swallowed and the identifier stays an empty
				// string for the check.
				try
				{
					currentAppIdentifier = CurrentComponent.Component.Parameters.GetValue("AppShortName");
				}
				catch
				{
				}

				// Returns whether this build needs an update from the package id and its major,
				// minor and build numbers, and fills downloadUrl through the ref argument.
				update = VersionCheck.IsUpdateRequiredForCurrentBuild(currentAppIdentifier, ref downloadUrl,
					CurrentPackage.Package.Definition.Id,
					CurrentPackage.Package.VersionMinor,
					CurrentPackage.Package.Definition.VersionMajor,
					CurrentPackage.Package.VersionBuild);
				// Kept statically on the update command type so that command can read the URL
				// later.
				commandUpdate.UpdateUrl = downloadUrl;
			}
			
			// The main button's image is chosen from update.
			CurrentComponent.SetBitmapForMainButton(dropDown, update);


			_panel.Items.Add(dropDown);

			// Items are added before MenuCreator.Create so the created button already contains
			// them when help is attached below.
			dropDown.Items.AddRange(GetDropDownMenuItems(assemblyPath, IncludeInsertGravityPointFunctionality, update));

			// Creates the actual Revit panel and buttons on the chosen tab; CreatedButton and
			// CreatedPanel are read only after this call.
			MenuCreator.Create(application, _panel, ribbonTabName);

			// Help is attached after creation because it needs the created button and each of its
			// push buttons. Any error is swallowed, so a missing help file still leaves the menu
			// usable.
			try
			{
				ContextualHelp ch = new ContextualHelp(
					ContextualHelpType.ChmFile,
					cEHelp.GetHelpURL());

				dropDown.CreatedButton.SetContextualHelp(ch);

				// Every push button in the drop-down gets the same help object as the main button.
				foreach (PushButton pb in dropDown.CreatedButton.GetItems())
				{
					pb.SetContextualHelp(ch);
				}
			}
			catch
			{
			}

			// Shown explicitly because HideToolbar sets this same flag to false.
			_panel.CreatedPanel.Visible = true;
		}

		/// <summary>
		/// Returns the drop-down items in display order: modify, then configuration and
		/// decomposition commands, gap commands, change gap, on-click shortening, the modeless and
		/// interlock split menus, the optional gravity-point commands, help, and finally the update
		/// item when update is true. Separators divide the groups. Each Command uses the command
		/// type's full name both as its id and as the class to run, with a localized caption and
		/// tooltip.
		/// </summary>
		private static List<Item> GetDropDownMenuItems(string assemblyPath, bool includeInsertGravityPointFunctionality, bool update)
		{
			List<Item> result = new List<Item>();

			var cModifyElements = new Command(typeof(cModifyElements).FullName, Ac.Mui.Localization.GetString("commandModifyElements"), assemblyPath, typeof(cModifyElements).FullName);
			cModifyElements.ToolTip = Ac.Mui.Localization.GetString("commandModifyElementsTooltip");
			result.Add(cModifyElements);

			result.Add(new Separator());

			var cDecomposeWallsConfiguration = new Command(typeof(cDecomposeWallsConfiguration).FullName, Ac.Mui.Localization.GetString("commandDecomposeWallsConfiguration"), assemblyPath, typeof(cDecomposeWallsConfiguration).FullName);
			cDecomposeWallsConfiguration.ToolTip = Ac.Mui.Localization.GetString("commandDecomposeWallsConfigurationTooltip");
			result.Add(cDecomposeWallsConfiguration);

            var cDecomposeWallsLinkConfig = new Command(typeof(cDecomposeWallsLinkConfig).FullName, Ac.Mui.Localization.GetString("cDecomposeWallsLinkConfig"), assemblyPath, typeof(cDecomposeWallsLinkConfig).FullName);
            cDecomposeWallsLinkConfig.ToolTip = Ac.Mui.Localization.GetString("cDecomposeWallsLinkConfigTooltip");
            result.Add(cDecomposeWallsLinkConfig);

			var cDecomposeWalls = new Command(typeof(cDecomposeWalls).FullName, Ac.Mui.Localization.GetString("commandDecomoseWalls"), assemblyPath, typeof(cDecomposeWalls).FullName);
			cDecomposeWalls.ToolTip = Ac.Mui.Localization.GetString("commandDecomoseWallsTooltip");
			result.Add(cDecomposeWalls);

			result.Add(new Separator());

			var cGapByType = new Command(typeof(cGapByType).FullName, Ac.Mui.Localization.GetString("commandGapByTypeConfiguration"), assemblyPath, typeof(cGapByType).FullName);
			cGapByType.ToolTip = Ac.Mui.Localization.GetString("commandGapByTypeConfigurationTooltip");
			result.Add(cGapByType);

			// The variable name speaks of gaps by wall, but the item launches cConfiguration.
			var cGapByWall = new Command(typeof(cConfiguration).FullName, Ac.Mui.Localization.GetString("commandConfiguration"), assemblyPath, typeof(cConfiguration).FullName);
			cGapByWall.ToolTip = Ac.Mui.Localization.GetString("commandConfigurationTooltip");
			result.Add(cGapByWall);

			var cDisAllow = new Command(typeof(cCustomDisAllow).FullName, Ac.Mui.Localization.GetString("commandCustomDisAllow"), assemblyPath, typeof(cCustomDisAllow).FullName);
			cDisAllow.ToolTip = Ac.Mui.Localization.GetString("commandCustomDisAllowTooltip");
			result.Add(cDisAllow);

			var cAllow = new Command(typeof(cCustomAllow).FullName, Ac.Mui.Localization.GetString("commandCustomAllow"), assemblyPath, typeof(cCustomAllow).FullName);
			cAllow.ToolTip = Ac.Mui.Localization.GetString("commandCustomAllowTooltip");
			result.Add(cAllow);

			result.Add(new Separator());

			var cChangeGap = new Command(typeof(cChangeGap).FullName, Ac.Mui.Localization.GetString("commandChangeGapToDefault"), assemblyPath, typeof(cChangeGap).FullName);
			cChangeGap.ToolTip = Ac.Mui.Localization.GetString("commandChangeGapToDefaultTooltip");
			result.Add(cChangeGap);

			result.Add(new Separator());

			var cOnClick = new Command(typeof(cOnClick).FullName, Ac.Mui.Localization.GetString("commandOnClickShorten"), assemblyPath, typeof(cOnClick).FullName);
			cOnClick.ToolTip = Ac.Mui.Localization.GetString("commandOnClickShortenTooltip");
			result.Add(cOnClick);

			result.Add(new Separator());

			var cShowModelessMenu = new Command(typeof(cShowModelessMenu).FullName, Ac.Mui.Localization.GetString("cShowModelessMenu"), assemblyPath, typeof(cShowModelessMenu).FullName);
			cShowModelessMenu.ToolTip = Ac.Mui.Localization.GetString("cShowModelessMenuTooltip");
			result.Add(cShowModelessMenu);

			var cInterlockSplitMenu = new Command(typeof(cInterlockSplitMenu).FullName, Ac.Mui.Localization.GetString("cInterlockSplitMenu"), assemblyPath, typeof(cInterlockSplitMenu).FullName);
			cInterlockSplitMenu.ToolTip = Ac.Mui.Localization.GetString("cInterlockSplitMenuTooltip");
			result.Add(cInterlockSplitMenu);

			result.Add(new Separator());

			// When the flag is off, both gravity-point commands and their trailing separator are
			// left out, so help follows the separator after the interlock split menu.
			if (includeInsertGravityPointFunctionality)
			{
				
				var cGravityPoint= new Command(typeof(cInsertGravityPoints).FullName, Ac.Mui.Localization.GetString("menuItemInsertGravityPoints"), assemblyPath, typeof(cInsertGravityPoints).FullName, null);
				cGravityPoint.ToolTip = Ac.Mui.Localization.GetString("menuItemInsertGravityPointsTooltip");
				result.Add(cGravityPoint);

				var cInsertOneGravityPoint= new Command(typeof(cInsertOneGravityPoint).FullName, Ac.Mui.Localization.GetString("menuItemInsertOneGravityPoint"), assemblyPath, typeof(cInsertOneGravityPoint).FullName, null);
				cInsertOneGravityPoint.ToolTip = Ac.Mui.Localization.GetString("menuItemInsertOneGravityPointTooltip");
				result.Add(cInsertOneGravityPoint);

				result.Add(new Separator());
			}

			// Help is always present and carries its own icon.
			result.Add(new Command(typeof(cEHelp).FullName, Ac.Mui.Localization.GetString("commandEHelp"), assemblyPath, typeof(cEHelp).FullName, Properties.Resources.icon_16x16_Help));

			// The update caption comes from VersionCheck, using the package's component count and
			// display name.
			if (update)
			{

				result.Add(new Command(typeof(commandUpdate).FullName, VersionCheck.GetUpdateFunctionName(CurrentPackage.Package.Components.Count, CurrentPackage.Package.DisplayName), assemblyPath, typeof(commandUpdate).FullName, Properties.Resources.RecommendedUpdate));
			}

			return result;
		}

		/// <summary>
		/// Builds the ribbon and returns the component id followed by the package and component tab
		/// names. Any exception ends the try and the method returns only what was added so far; if
		/// Create throws, the list is empty. The component tab value is added as it is, even when
		/// blank.
		/// </summary>
		public List<string> CreateToolbar(UIControlledApplication application)
		{
			List<string> identifiers = new List<string>();
			try
			{
				Create(application);

				identifiers.Add(CurrentComponent.Component.Definition.Id);
				identifiers.Add(CurrentPackage.Package.Parameters.GetValue("RibbonTabName"));
				identifiers.Add(CurrentComponent.Component.Parameters.GetValue("RibbonTabName"));
			}
			catch
			{
			}
			return identifiers;
		}

		/// <summary>
		/// Does nothing until a panel exists. Any exception while hiding is swallowed.
		/// </summary>
		public void HideToolbar(UIControlledApplication application)
		{
			try
			{
				if (_panel != null)
				{
					_panel.CreatedPanel.Visible = false;
				}
			}
			catch
			{
			}
		}
		#endregion
	}
}
