// Stand-in for the host program's UI API (Revit, RevitAPIUI.dll): a task dialog is written to the
// console instead of being shown.
using System;

namespace Autodesk.Revit.UI
{
    public enum TaskDialogResult { None = 0, Ok = 1, Cancel = 2, Close = 8 }

    public class TaskDialog
    {
        public static TaskDialogResult Show(string title, string mainInstruction)
        {
            Console.WriteLine($"[TaskDialog] {title}: {mainInstruction}");
            return TaskDialogResult.Close;
        }
    }
}
