using System;
using System.IO;
using System.Text;
using SelsaRen.Common.Logging;

namespace SelsaRen.Compare.Classes
{
    /// <summary>
    /// The product's log file. Nothing is written until Initialize names the file; a message below
    /// the chosen level is dropped; when a message would take the file past its size limit, the
    /// file is started again with that message.
    /// </summary>
    public class CompareLogger
    {
        #region Fields

        private static readonly CompareLogger s_instance = new CompareLogger();
        private readonly object m_lock = new object();
        private LoggingLevel m_level;
        private long m_maxBytes;

        #endregion

        #region Properties

        /// <summary>The single logger of the process.</summary>
        public static CompareLogger Instance
        {
            get { return s_instance; }
        }

        /// <summary>Full path of the log file, or null before Initialize.</summary>
        public string LogFilePath { get; private set; }

        #endregion

        #region Public methods

        /// <summary>
        /// Creates the folder and logs to folder\fileName from now on. The vendor Logger is pointed
        /// at the same file, so the product's other log lines land there too.
        /// </summary>
        public void Initialize(string folder, string fileName, LoggingLevel level, int maxBytes)
        {
            Directory.CreateDirectory(folder);
            LogFilePath = Path.Combine(folder, fileName);
            m_level = level;
            m_maxBytes = maxBytes;
            Logger.LogFile = LogFilePath;
        }

        /// <summary>Logs an exception with its stack trace at Error level.</summary>
        public void Exception(Exception ex)
        {
            Write(LoggingLevel.Error, ex.ToString());
        }

        /// <summary>Logs a message at Info level.</summary>
        public void Info(string message)
        {
            Write(LoggingLevel.Info, message);
        }

        /// <summary>Logs a message at Warning level.</summary>
        public void Warning(string message)
        {
            Write(LoggingLevel.Warning, message);
        }

        #endregion

        #region Private methods

        private void Write(LoggingLevel level, string message)
        {
            if (LogFilePath == null || level < m_level)
            {
                return;
            }

            string line = $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} [{level}] {message}{Environment.NewLine}";
            lock (m_lock)
            {
                FileInfo file = new FileInfo(LogFilePath);
                if (file.Exists && file.Length + Encoding.UTF8.GetByteCount(line) > m_maxBytes)
                {
                    File.WriteAllText(LogFilePath, line);
                }
                else
                {
                    File.AppendAllText(LogFilePath, line);
                }
            }
        }

        #endregion
    }
}
