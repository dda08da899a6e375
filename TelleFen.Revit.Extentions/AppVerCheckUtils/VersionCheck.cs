using System;
using System.Net;

namespace TelleFen.Revit.Extentions.AppVerCheckUtils
{
    /// <summary>
    /// Asks the update service, at the address in TELLEFEN_UPDATE_SERVICE_URL, for the newest build of
    /// a package. It answers "latest?package=ID&amp;app=NAME" with "MAJOR.MINOR.BUILD DOWNLOAD-URL".
    /// </summary>
    public static class VersionCheck
    {
        /// <summary>
        /// True, with downloadUrl set, when the service knows a build newer than this one; false when
        /// it does not, or when it is not set or does not answer.
        /// </summary>
        public static bool IsUpdateRequiredForCurrentBuild(string appIdentifier, ref string downloadUrl, string packageId,
            int versionMinor, int versionMajor, int versionBuild)
        {
            var service = Environment.GetEnvironmentVariable("TELLEFEN_UPDATE_SERVICE_URL");
            if (string.IsNullOrEmpty(service)) return false;
            try
            {
                using (var client = new WebClient())
                {
                    var answer = client.DownloadString(new Uri(new Uri(service.TrimEnd('/') + "/"),
                        $"latest?package={Uri.EscapeDataString(packageId)}&app={Uri.EscapeDataString(appIdentifier)}")).Trim().Split(' ');
                    if (new Version(answer[0]) <= new Version(versionMajor, versionMinor, versionBuild)) return false;
                    downloadUrl = answer[1];
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>The caption of the update entry, for one component or for a package of several.</summary>
        public static string GetUpdateFunctionName(int componentsCount, string packageDisplayName) =>
            componentsCount > 1 ? $"Update the {packageDisplayName} package" : $"Update {packageDisplayName}";
    }
}
