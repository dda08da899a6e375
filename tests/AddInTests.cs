using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TelleFen.Revit.SmartWalls.Applications;
using TelleFen.Revit.SmartWalls.Commands;
using TelleFen.Revit.SmartWalls.Menu;
using Xunit;

namespace TelleFen.Tests
{
    [Collection("Localization")]
    public class AddInTests
    {
        private static string[] Ribbon(UIControlledApplication application) =>
            application.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).Select(l => l.Trim()).ToArray();

        private static string[] StartWithUpdateService(string builds, bool fromRevitStartUp = true)
        {
            var data = Path.GetTempFileName();
            File.WriteAllText(data, builds);
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var url = $"http://127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port}/";
            listener.Stop();
            using (UpdateService.UpdateServer.Start(url, data))
            {
                Environment.SetEnvironmentVariable("TELLEFEN_UPDATE_SERVICE_URL", url);
                try
                {
                    var application = new UIControlledApplication();
                    if (fromRevitStartUp)
                        Assert.Equal(Result.Succeeded, new StartUp().OnStartup(application));
                    else
                        new CreateMenu().CreateToolbar(application);
                    return Ribbon(application);
                }
                finally
                {
                    Environment.SetEnvironmentVariable("TELLEFEN_UPDATE_SERVICE_URL", null);
                    File.Delete(data);
                }
            }
        }

        private static void WithPackage(Func<string, string> change, Action run)
        {
            var package = Path.GetTempFileName();
            File.WriteAllText(package, change(File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(StartUp).Assembly.Location), "SmartWalls.package.xml"))));
            Environment.SetEnvironmentVariable("TELLEFEN_SMARTWALLS_PACKAGE", package);
            try
            {
                run();
            }
            finally
            {
                Environment.SetEnvironmentVariable("TELLEFEN_SMARTWALLS_PACKAGE", null);
                File.Delete(package);
            }
        }

        [Fact]
        public void StartUpBuildsTheRibbonOnlyForASupportedRevit()
        {
            var ribbon = StartWithUpdateService("Other.Package 9.0.0 http://example.invalid/other\n");
            Assert.Equal(new[] { "Tab \"TelleFen\"", "Panel \"Smart Walls\"" }, ribbon.Take(2));
            Assert.StartsWith("Smart Walls (TelleFen.SmartWalls.Walls) [help ChmFile: ", ribbon[2]);
            var entries = ribbon.Skip(3).Select(l => l == "----" ? "|" : l.Substring(l.IndexOf(".Commands.") + 10).Split(')')[0]).ToArray();
            Assert.Equal("cModifyElements | cDecomposeWallsConfiguration cDecomposeWallsLinkConfig cDecomposeWalls | cGapByType cConfiguration cCustomDisAllow cCustomAllow | cChangeGap | cOnClick | cShowModelessMenu cInterlockSplitMenu | cInsertGravityPoints cInsertOneGravityPoint | cEHelp", string.Join(" ", entries));
            Assert.All(ribbon.Skip(3).Where(l => l != "----"), l => Assert.Contains("[help ChmFile: ", l));
            Assert.Contains("Modify Elements (TelleFen.Revit.SmartWalls.Commands.cModifyElements) - Modifies the selected walls", ribbon[3]);

            WithPackage(x => x.Replace("2022;2023;2024;2025", "2022;2023"), () =>
            {
                var application = new UIControlledApplication();
                Assert.Equal(Result.Failed, new StartUp().OnStartup(application));
                Assert.Empty(Ribbon(application));
            });
        }

        [Fact]
        public void ANewerBuildKnownToTheUpdateServiceAddsTheUpdateEntry()
        {
            var ribbon = StartWithUpdateService("TelleFen.SmartWalls 1.2.0 http://downloads.invalid/smartwalls-1.2.0.zip\n");
            Assert.StartsWith("Update Smart Walls (TelleFen.Revit.SmartWalls.Commands.commandUpdate)", ribbon.Last());
            Assert.Equal("http://downloads.invalid/smartwalls-1.2.0.zip", commandUpdate.UpdateUrl);
            Assert.Contains("cEHelp", StartWithUpdateService("TelleFen.SmartWalls 1.0.0 http://downloads.invalid/smartwalls-1.0.0.zip\n").Last());
            try
            {
                CreateMenu.InitializedFromRevitStartUp = false;
                Assert.Contains("cEHelp", StartWithUpdateService("TelleFen.SmartWalls 1.2.0 http://downloads.invalid/smartwalls-1.2.0.zip\n", false).Last());
            }
            finally
            {
                CreateMenu.InitializedFromRevitStartUp = true;
            }
        }

        [Fact]
        public void ToolbarHooksBuildAndHideThePanel()
        {
            var application = new UIControlledApplication();
            var toolbar = new CreateMenu();
            Assert.Equal(new[] { "TelleFen.SmartWalls.Walls", "TelleFen", "" }, toolbar.CreateToolbar(application));
            toolbar.HideToolbar(application);
            Assert.Equal("Panel \"Smart Walls\" (hidden)", Ribbon(application)[1]);
            WithPackage(x => x.Replace("<Parameter Name=\"RibbonTabName\" Value=\"\" />", "<Parameter Name=\"RibbonTabName\" Value=\"Walls\" />"), () =>
            {
                var walls = new UIControlledApplication();
                Assert.Equal(new[] { "TelleFen.SmartWalls.Walls", "TelleFen", "Walls" }, toolbar.CreateToolbar(walls));
                Assert.Equal("Tab \"Walls\"", Ribbon(walls)[0]);
            });
            WithPackage(x => x.Replace("<Component ", "<Skipped ").Replace("</Component>", "</Skipped>"), () => Assert.Empty(toolbar.CreateToolbar(new UIControlledApplication())));
        }

        [Fact]
        public void DockableMenuGroupsFollowTheGravityFlag()
        {
            try
            {
                var menu = new DocableAppLauncher().CreateDocableAplicationMenus(new UIApplication());
                Assert.Equal(new[] { "Decompose Walls:4", "Wall Gaps:6", "Wall Splitting:2", "Gravity Points:2" }, menu.MenuGroups.Select(g => $"{g.Definition.Text}:{g.MenuItems.Count}"));
                Assert.Equal("Sets up how split walls interlock", menu.MenuGroups[2].MenuItems[1].ToolTip);
                CreateMenu.IncludeInsertGravityPointFunctionality = false;
                Assert.Equal(3, new DocableAppLauncher().CreateDocableAplicationMenus(new UIApplication()).MenuGroups.Count);
            }
            finally
            {
                CreateMenu.IncludeInsertGravityPointFunctionality = true;
            }
        }

        [Fact]
        public void CommandsAreMadeByTheirFullNamesAndTheEmptyOnesFailNamingThemselves()
        {
            var menu = new DocableAppLauncher().CreateDocableAplicationMenus(new UIApplication());
            foreach (var item in menu.MenuGroups.SelectMany(g => g.MenuItems).Where(i => i.ClassName != typeof(cInterlockSplitMenu).FullName))
            {
                var command = (IExternalCommand)typeof(StartUp).Assembly.CreateInstance(item.ClassName);
                string message = null;
                Assert.Equal(Result.Failed, command.Execute(new ExternalCommandData(), ref message, new ElementSet()));
                Assert.Equal($"{item.ClassName.Split('.').Last()} is not available in this build of the add-in.", message);
            }
            string helpMessage = null;
            Assert.Equal(Path.Combine(Path.GetDirectoryName(typeof(StartUp).Assembly.Location), "TelleFen.Revit.SmartWalls.chm"), cEHelp.GetHelpURL());
            Assert.Equal(Result.Failed, new cEHelp().Execute(null, ref helpMessage, null));
            var output = new StringWriter();
            var console = Console.Out;
            Console.SetOut(output);
            try
            {
                Assert.Equal(Result.Succeeded, new cAbout().Execute(null, ref helpMessage, null));
            }
            finally
            {
                Console.SetOut(console);
            }
            Assert.Contains("About: Smart Walls 1.0.0", output.ToString());
        }
    }
}
