// Stand-in for SelsaRen.Common.Logging (the maker's logging library, not available): appends lines
// to a log file (never to the console).
using System;
using System.Globalization;
using System.IO;

namespace SelsaRen.Common.Logging
{
    /// <summary>Severity of a log entry.</summary>
    public enum LoggingLevel
    {
        /// <summary>Everything, including diagnostics.</summary>
        Debug,
        /// <summary>Informational entries and above.</summary>
        Info,
        /// <summary>Warnings and errors.</summary>
        Warning,
        /// <summary>Errors only.</summary>
        Error
    }

    /// <summary>Writes entries to a log file.</summary>
    public static class Logger
    {
        #region Fields

        private static readonly object m_lock = new object();
        private static string m_logFile = Path.Combine(Path.GetTempPath(), "SelsaRen.log");

        #endregion

        #region Public members

        /// <summary>The log file (default SelsaRen.log in the temp folder); its folder is created when needed.</summary>
        public static string LogFile
        {
            get { return m_logFile; }
            set { m_logFile = value; }
        }

        /// <summary>Logs an exception with its stack trace.</summary>
        public static void Exception(Exception exception)
        {
            Write(LoggingLevel.Error, exception.ToString());
        }

        /// <summary>Logs an informational message; args, when given, fill the format.</summary>
        public static void Info(string format, params object[] args)
        {
            Write(LoggingLevel.Info, args == null || args.Length == 0 ? format : string.Format(format, args));
        }

        #endregion

        #region Private methods

        private static void Write(LoggingLevel level, string message)
        {
            string line = string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}{3}",
                DateTime.Now, level, message, Environment.NewLine);
            lock (m_lock)
            {
                string folder = Path.GetDirectoryName(Path.GetFullPath(m_logFile));
                Directory.CreateDirectory(folder);
                File.AppendAllText(m_logFile, line);
            }
        }

        #endregion
    }
}
