namespace TelleFen.HelpWindow.ToolTipModlessWindow;

/// <summary>
/// Made once by the WPF preloader so that this library loads at start-up; nothing else uses it.
/// </summary>
public class HelpItem
{
}
