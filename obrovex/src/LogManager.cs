using System;
using System.IO;
using System.Text;

namespace obrovex
{
    /// <summary>
    /// Reads the session logs that Util.Write_Log writes.
    /// </summary>
    public class LogManager
    {
        private static readonly LogManager logManager = new LogManager();

        private LogManager() { }

        public static LogManager Instance
        {
            get { return logManager; }
        }

        /// <summary>
        /// The last summary of a session log: from its "[SUMMARY:]" line to the end of the file,
        /// lines separated by CRLF, for example "[SUMMARY:]\r\n[End Time: …]\r\n[Number of files
        /// considered for backup : 3]…". "" when the log has no summary or cannot be read.
        /// </summary>
        public string GetLogSummarySection(string sLogPath)
        {
            try
            {
                string sText;
                using (FileStream fs = new FileStream(sLogPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                using (StreamReader sr = new StreamReader(fs, Encoding.Unicode, true))
                {
                    sText = sr.ReadToEnd();
                }
                int nStart = sText.LastIndexOf("[SUMMARY:]");
                return nStart < 0 ? "" : sText.Substring(nStart);
            }
            catch (Exception)
            {
                return "";
            }
        }
    }
}
