/*
 * Constructs and discards one object of each listed type, so their assemblies load and their
 * constructors run when Load is called.
 */
using Ac.WpfControls;
using TelleFen.HelpWindow.ToolTipModlessWindow;
using TelleFen.TreeListViewControl.TreeListViewCustom;

namespace TelleFen.Wpf.Preload;

public static class Preloader
{
    public static void Load()
    {
        // The new objects are not assigned, so Load keeps no reference to any of them afterwards.
        new Wpf.Extensions.WpfStylesPreload();
        new Wpf.Styles.WpfStylesPreload();
        new Controls.Preload();
        new Common.Preload();
        new IntegerUpDown();
        new TextChangedBehavior();
        new HelpItem();
        new Microsoft.Xaml.Behaviors.Media.PlaySoundAction();
    }
}
