using System;
using System.IO;

namespace TelleFen.LoggingUtility
{
    /// <summary>
    /// Appends to the file named by the TELLEFEN_LOG_FILE environment variable, else to TelleFen.log
    /// in the temporary folder.
    /// </summary>
    public static class FileLogigng
    {
        private static string LogFilePath =>
            Environment.GetEnvironmentVariable("TELLEFEN_LOG_FILE") ?? Path.Combine(Path.GetTempPath(), "TelleFen.log");

        public static void WriteLine(string message, Exception exception)
        {
            lock (typeof(FileLogigng))
            {
                File.AppendAllText(LogFilePath, $"{DateTime.Now:s} {message}{Environment.NewLine}{exception}{Environment.NewLine}");
            }
        }
    }
}
