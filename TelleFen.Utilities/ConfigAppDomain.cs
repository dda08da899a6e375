using System;

namespace TelleFen.Utilities.AppDomainUtils
{
    public static class ConfigAppDomain
    {
        /// <summary>
        /// The language that the add-in manager asks for through the application domain's
        /// "DesiredLanguage" data, else defaultLanguage.
        /// </summary>
        public static string GetDesiredLanguage(string defaultLanguage) =>
            AppDomain.CurrentDomain.GetData("DesiredLanguage") as string ?? defaultLanguage;
    }
}
