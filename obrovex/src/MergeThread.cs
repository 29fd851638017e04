using System;
using System.Threading;

namespace obrovex
{
    /// <summary>
    /// Folds the closed batch files of a portable backup session into the local index every few
    /// seconds while the session runs, and once more when it is stopped, so that list and search
    /// see the files backed up so far.
    /// </summary>
    public class MergeThread
    {
        private const int MERGE_INTERVAL_MS = 3000;

        private EVSLDBOPerations m_LDBOper;
        private Util m_Util;
        private string m_sUsername = "";
        private Thread thrMerge;
        private volatile bool m_ThreadStop;

        public MergeThread(EVSLDBOPerations objLDBOper, string sPortablePath, Util objUtil, string sUsername, string sAppPath, string sExePath)
        {
            m_LDBOper = objLDBOper;
            m_Util = objUtil;
            m_sUsername = sUsername;
        }

        public void StartMergeThread()
        {
            m_ThreadStop = false;
            thrMerge = new Thread(Merge);
            thrMerge.IsBackground = true;
            thrMerge.Start();
        }

        /// <summary>
        /// Stops the thread and makes the last merge. A second call finds no thread and does nothing.
        /// </summary>
        public void StopMergeThread()
        {
            m_ThreadStop = true;
            if (thrMerge == null)
            {
                return;
            }
            thrMerge.Join();
            thrMerge = null;
            MergeOnce();
        }

        private void Merge()
        {
            while (!m_ThreadStop)
            {
                for (int i = 0; i < MERGE_INTERVAL_MS / 100 && !m_ThreadStop; i++)
                {
                    Thread.Sleep(100);
                }
                MergeOnce();
            }
        }

        private void MergeOnce()
        {
            try
            {
                m_LDBOper.DB_PortabledbMerge(m_sUsername);
            }
            catch (Exception ex)
            {
                m_Util.Write_Trace("MergeThread: " + ex.Message);
            }
        }
    }
}
