using System.Collections.Generic;
using System.Drawing;
using Autodesk.Revit.UI;

namespace TelleFen.Revit.MenuBuilder
{
    /// <summary>An entry of a menu that MenuCreator puts on the ribbon.</summary>
    public abstract class Item
    {
    }

    public class Separator : Item
    {
    }

    /// <summary>A button that runs the external command className from assemblyPath.</summary>
    public class Command : Item
    {
        public Command(string name, string text, string assemblyPath, string className) : this(name, text, assemblyPath, className, null)
        {
        }

        public Command(string name, string text, string assemblyPath, string className, Bitmap image)
        {
            Name = name;
            Text = text;
            AssemblyPath = assemblyPath;
            ClassName = className;
            Image = image;
        }

        public string Name { get; }
        public string Text { get; }
        public string AssemblyPath { get; }
        public string ClassName { get; }
        public Bitmap Image { get; }
        public string ToolTip { get; set; }
    }

    public class DropDownButton : Item
    {
        public DropDownButton(string name, string text)
        {
            Name = name;
            Text = text;
        }

        public string Name { get; }
        public string Text { get; }
        public Bitmap Image { get; set; }
        public List<Item> Items { get; } = new List<Item>();

        /// <summary>Set by MenuCreator.Create.</summary>
        public PulldownButton CreatedButton { get; internal set; }
    }

    public class Panel
    {
        public Panel(string name, string text)
        {
            Name = name;
            Text = text;
        }

        public string Name { get; }
        public string Text { get; }
        public List<Item> Items { get; } = new List<Item>();

        /// <summary>Set by MenuCreator.Create.</summary>
        public RibbonPanel CreatedPanel { get; internal set; }
    }
}
