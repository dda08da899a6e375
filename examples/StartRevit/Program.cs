using System;
using System.IO;
using System.Reflection;
using Ac.AppApi.v3_0_2.Controllers.Interfaces;
using Autodesk.Revit.UI;

// Does Revit's part for the add-in and no more: makes the (stand-in) UI application, loads the add-in's
// start-up class by its full name as Revit does from the add-in manifest, calls OnStartup and prints
// the result and the ribbon it built; then asks the add-in for its dockable menu, as the add-in
// manager does, and prints it.
var application = new UIControlledApplication();
var addIn = Assembly.LoadFrom(Path.Combine(Path.GetDirectoryName(typeof(Program).Assembly.Location), "TelleFen.Revit.SmartWalls.dll"));
var startUp = (IExternalApplication)addIn.CreateInstance("TelleFen.Revit.SmartWalls.Applications.StartUp");
Console.WriteLine($"OnStartup: {startUp.OnStartup(application)}");
Console.Write(application);

var menu = ((IDocableMenuCreator)addIn.CreateInstance("TelleFen.Revit.SmartWalls.Menu.DocableAppLauncher")).CreateDocableAplicationMenus(new UIApplication());
Console.WriteLine("Dockable menu");
foreach (var group in menu.MenuGroups)
{
    Console.WriteLine($"  {group.Definition.Text}");
    foreach (var item in group.MenuItems)
        Console.WriteLine($"    {item.Text} ({item.ClassName}) - {item.ToolTip}");
}
