using System;
using System.Linq;
using Autodesk.Revit.UI;

namespace TelleFen.Revit.MenuBuilder
{
    /// <summary>
    /// Puts a panel and its drop-downs and commands on a ribbon tab, made when it does not exist yet.
    /// The items' images stay with the menu model: the host takes WPF images, which are not made here.
    /// </summary>
    public static class MenuCreator
    {
        public static void Create(UIControlledApplication application, Panel panel, string tabName)
        {
            try
            {
                application.CreateRibbonTab(tabName);
            }
            catch (ArgumentException)
            {
                // the tab is there already, made by another add-in of the package
            }

            panel.CreatedPanel = application.CreateRibbonPanel(tabName, panel.Text);
            foreach (var dropDown in panel.Items.OfType<DropDownButton>())
            {
                dropDown.CreatedButton = (PulldownButton)panel.CreatedPanel.AddItem(new PulldownButtonData(dropDown.Name, dropDown.Text));
                foreach (var entry in dropDown.Items)
                {
                    if (entry is Command command)
                        dropDown.CreatedButton.AddPushButton(new PushButtonData(command.Name, command.Text, command.AssemblyPath, command.ClassName) { ToolTip = command.ToolTip });
                    else
                        dropDown.CreatedButton.AddSeparator();
                }
            }
        }
    }
}
