/*
 * Appends one line per call to Logs/log.txt under the user data folder. Every public method passes
 * its level tag to Write, which stamps the local time and, under one lock, creates the folder and
 * appends the line.
 */
using System;
using System.Globalization;
using System.IO;
using JALVIVIK.Models;

namespace JALVIVIK.Packages.Logger
{
    /// <summary>
    /// Appends dated lines to the program's log file in the user's data folder.
    /// </summary>
    public static class LogUtil
    {
        private static readonly object _lock = new object();

        private static string LogFile
        {
            get { return Path.Combine(Paths.UserDataPath, "Logs", "log.txt"); }
        }

        public static void LogFatal(string message)
        {
            Write("FATAL", message);
        }

        public static void LogError(string message)
        {
            Write("ERROR", message);
        }

        public static void LogError(string message, Exception exception)
        {
            // The exception's ToString text goes on its own line after the message.
            Write("ERROR", message + Environment.NewLine + exception);
        }

        public static void LogInfo(string message)
        {
            Write("INFO", message);
        }

        private static void Write(string level, string message)
        {
            // Invariant culture keeps the timestamp's digits and separators the same under any
            // regional settings.
            string line = string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss} [{1}] {2}{3}",
                DateTime.Now, level, message, Environment.NewLine);
            lock (_lock)
            {
                // Does nothing when Logs already exists.
                Directory.CreateDirectory(Path.GetDirectoryName(LogFile));
                File.AppendAllText(LogFile, line);
            }
        }
    }
}
