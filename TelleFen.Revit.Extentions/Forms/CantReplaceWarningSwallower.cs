using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace TelleFen.Revit.Extentions.Forms
{
    public class CantReplaceWarningSwallower : IFailuresPreprocessor
    {
        public FailureProcessingResult PreprocessFailures(
            FailuresAccessor failuresAccessor)
        {
            //get all of the warnings in the list of messages
            var failureMessages = failuresAccessor.GetFailureMessages();

            // The first message that meets either rule decides the result, and later messages are
            // not checked.
            foreach (var failureMessage in failureMessages)
            {
                var resolutionTypes = failuresAccessor.GetAttemptedResolutionTypes(failureMessage);
                if (resolutionTypes.Count >= 3)
                {
                    // If there is no way to resolve the error return a way to dismiss the popup        
                    TaskDialog.Show("Error", "Cannot resolve failures - transaction will be rolled back.");
                    return FailureProcessingResult.ProceedWithRollBack;
                }
                else
                {
                    // This is only checked below three attempts, so this failure rolls back
                    // without a dialog.
                    if (failureMessage.GetFailureDefinitionId() == BuiltInFailures.FamilyFailures.CannotMakeTypeCB)
                    { return FailureProcessingResult.ProceedWithRollBack; }
                }

            }
            // This is also reached when there are no failure messages.
            return FailureProcessingResult.Continue;
        }

    }

}
