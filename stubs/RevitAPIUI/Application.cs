// Stand-in for the host program's UI API (Revit, RevitAPIUI.dll): add-in interfaces and the ribbon.
// The ribbon records what an add-in creates; ToString renders it so that a run can print it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.DB
{
    public class ElementSet
    {
    }
}

namespace Autodesk.Revit.UI
{
    public enum Result { Failed = -1, Succeeded = 0, Cancelled = 1 }

    public interface IExternalApplication
    {
        Result OnStartup(UIControlledApplication application);
        Result OnShutdown(UIControlledApplication application);
    }

    public interface IExternalCommand
    {
        Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);
    }

    public class ExternalCommandData
    {
    }

    public class UIApplication
    {
    }

    public class UIControlledApplication
    {
        private readonly Dictionary<string, List<RibbonPanel>> _tabs = new Dictionary<string, List<RibbonPanel>>();

        public void CreateRibbonTab(string tabName)
        {
            if (_tabs.ContainsKey(tabName)) throw new ArgumentException("A tab with this name already exists.");
            _tabs[tabName] = new List<RibbonPanel>();
        }

        public RibbonPanel CreateRibbonPanel(string tabName, string panelName)
        {
            if (!_tabs.ContainsKey(tabName)) throw new ArgumentException("No tab with this name.");
            var panel = new RibbonPanel(panelName);
            _tabs[tabName].Add(panel);
            return panel;
        }

        public override string ToString() =>
            string.Concat(_tabs.Select(t => $"Tab \"{t.Key}\"{Environment.NewLine}" + string.Concat(t.Value)));
    }

    public enum ContextualHelpType { Url = 1, ChmFile = 3 }

    public class ContextualHelp
    {
        public ContextualHelp(ContextualHelpType helpType, string helpPath)
        {
            HelpType = helpType;
            HelpPath = helpPath;
        }

        public ContextualHelpType HelpType { get; }
        public string HelpPath { get; }
    }

    public abstract class RibbonItemData
    {
        protected RibbonItemData(string name, string text) { Name = name; Text = text; }
        public string Name { get; }
        public string Text { get; set; }
        public string ToolTip { get; set; }
    }

    public class PushButtonData : RibbonItemData
    {
        public PushButtonData(string name, string text, string assemblyName, string className) : base(name, text) { }
    }

    public class PulldownButtonData : RibbonItemData
    {
        public PulldownButtonData(string name, string text) : base(name, text) { }
    }

    public abstract class RibbonItem
    {
        private ContextualHelp _help;

        internal RibbonItem(RibbonItemData data) { Name = data.Name; ItemText = data.Text; ToolTip = data.ToolTip; }

        public string Name { get; }
        public string ItemText { get; set; }
        public string ToolTip { get; set; }
        public bool Visible { get; set; } = true;

        public void SetContextualHelp(ContextualHelp contextualHelp) => _help = contextualHelp;

        public override string ToString() =>
            $"{ItemText} ({Name}){(ToolTip == null ? "" : " - " + ToolTip)}{(_help == null ? "" : $" [help {_help.HelpType}: {_help.HelpPath}]")}";
    }

    public class PushButton : RibbonItem
    {
        internal PushButton(PushButtonData data) : base(data) { }
    }

    public class PulldownButton : RibbonItem
    {
        private readonly List<RibbonItem> _entries = new List<RibbonItem>();

        internal PulldownButton(PulldownButtonData data) : base(data) { }

        public PushButton AddPushButton(PushButtonData buttonData)
        {
            var button = new PushButton(buttonData);
            _entries.Add(button);
            return button;
        }

        public void AddSeparator() => _entries.Add(null);

        public IList<PushButton> GetItems() => _entries.OfType<PushButton>().ToList();

        public override string ToString() =>
            base.ToString() + string.Concat(_entries.Select(e => Environment.NewLine + "    " + (e?.ToString() ?? "----")));
    }

    public class RibbonPanel
    {
        private readonly List<RibbonItem> _items = new List<RibbonItem>();

        internal RibbonPanel(string name) { Name = name; }

        public string Name { get; }
        public bool Visible { get; set; }

        public RibbonItem AddItem(RibbonItemData itemData)
        {
            RibbonItem item = itemData is PulldownButtonData pulldown ? new PulldownButton(pulldown) : new PushButton((PushButtonData)itemData);
            _items.Add(item);
            return item;
        }

        public override string ToString()
        {
            var text = new StringBuilder($"  Panel \"{Name}\"{(Visible ? "" : " (hidden)")}{Environment.NewLine}");
            _items.ForEach(i => text.AppendLine("  " + i));
            return text.ToString();
        }
    }
}
