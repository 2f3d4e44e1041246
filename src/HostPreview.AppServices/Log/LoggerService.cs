using System;
using System.IO;

namespace HostPreview.AppServices.Log
{
    /// <summary>
    /// Appends timestamped lines to HostPreview.log in the user's temp folder
    /// </summary>
    public class LoggerService : ILoggerService
    {
        #region Fields

        private static readonly string s_logFile = Path.Combine(Path.GetTempPath(), "HostPreview.log");

        #endregion

        /// <summary>
        /// Logs an information message
        /// </summary>
        public void Info(string message)
        {
            File.AppendAllText(s_logFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " INFO " + message + Environment.NewLine);
        }
    }
}
