// Stand-in for the maker's add-in manager Ac.AppApi (v3.0.2), which loads this add-in and is not
// served: the hooks it calls on an add-in, the dockable menu model, and the package and component
// models that describe an installed package.
using System.Collections.Generic;
using System.Drawing;
using Autodesk.Revit.UI;
using Ac.AppApi.v3_0_2.Models.Menu;

namespace Ac.AppApi.v3_0_2.Models
{
    public class Parameters
    {
        private readonly Dictionary<string, string> _values;
        public Parameters(Dictionary<string, string> values) { _values = values; }

        /// <summary>Throws KeyNotFoundException for a parameter the definition does not hold.</summary>
        public string GetValue(string name) => _values[name];
    }

    public class PackageDefinition
    {
        public string Id { get; set; }
        public int VersionMajor { get; set; }
    }

    public class Package
    {
        public PackageDefinition Definition { get; set; }
        public int VersionMinor { get; set; }
        public int VersionBuild { get; set; }
        public string DisplayName { get; set; }
        public Parameters Parameters { get; set; }
        public List<Component> Components { get; set; }
    }

    public class ComponentDefinition
    {
        public string Id { get; set; }
    }

    public class Component
    {
        public ComponentDefinition Definition { get; set; }
        public string DisplayName { get; set; }
        public Parameters Parameters { get; set; }
    }
}

namespace Ac.AppApi.v3_0_2.Models.RevitRibon
{
    public interface IRevitToolbar
    {
        List<string> CreateToolbar(UIControlledApplication application);
        void HideToolbar(UIControlledApplication application);
    }
}

namespace Ac.AppApi.v3_0_2.Models.Menu
{
    public class DocableMenu
    {
        public List<DocableMenuGroup> MenuGroups { get; } = new List<DocableMenuGroup>();
    }

    public class MenuGroupDefinition
    {
        public string Text { get; set; }
    }

    public class DocableMenuGroup
    {
        public MenuGroupDefinition Definition { get; } = new MenuGroupDefinition();
        public List<DockableMenuItem> MenuItems { get; } = new List<DockableMenuItem>();
    }

    public class DockableMenuItem
    {
        public DockableMenuItem(string name, string text, string assemblyPath, string className) : this(name, text, assemblyPath, className, null) { }

        public DockableMenuItem(string name, string text, string assemblyPath, string className, Bitmap image)
        {
            Text = text;
            ClassName = className;
        }

        public string Text { get; }
        public string ClassName { get; }
        public string ToolTip { get; set; }
    }
}

namespace Ac.AppApi.v3_0_2.Controllers.Interfaces
{
    public interface IDocableMenuCreator
    {
        DocableMenu CreateDocableAplicationMenus(UIApplication uiApp);
    }
}
