using System;
using System.Threading;

namespace obrovex
{
    /// <summary>
    /// One transfer worker (engine slot A or B) of a backup or restore session: it runs the engine
    /// on one list file on a thread of its own. Backup tails the output and parses the error log
    /// itself, so the engine runs as a simple execute here.
    /// </summary>
    public class BackupThread
    {
        /// <summary>
        /// True from launch until the engine run has ended.
        /// </summary>
        public volatile bool THREAD_ENGINE_STATUS;

        /// <summary>
        /// Set once the run has ended (and by Backup on abort or cancel); cleared at each launch.
        /// </summary>
        public volatile bool THREAD_ENGINE_COMPLETE;

        private string APPDATA_PATH = "";
        private string EXEPATH = "";
        private Thread thrEngine;

        public BackupThread(string sAppPath, string sExePath)
        {
            APPDATA_PATH = sAppPath;
            EXEPATH = sExePath;
        }

        /// <summary>
        /// Starts the engine for the list file in objEngine.sFilesFrom. The status is set before the
        /// thread starts, so the caller sees the worker running as soon as this returns.
        /// </summary>
        public void LaunchThread(EVSOperations objExecute, EVSGlobals objGlobal, GlobalType.ENGINE objEngine,
                                 GlobalType.OperationTypes strucOptType, GlobalType.SearchMethods strucSearch, GlobalType.RenameDetail strucRename)
        {
            THREAD_ENGINE_COMPLETE = false;
            THREAD_ENGINE_STATUS = true;
            try
            {
                thrEngine = new Thread(() => ThreadMethod(objExecute, objGlobal, objEngine, strucOptType, strucSearch, strucRename));
                thrEngine.Start();
            }
            catch (Exception ex)
            {
                new Util(APPDATA_PATH, EXEPATH).Write_Trace("Error in backup thread creation - " + ex.ToString());
                THREAD_ENGINE_COMPLETE = true;
                THREAD_ENGINE_STATUS = false;
            }
        }

        private void ThreadMethod(EVSOperations objExecute, EVSGlobals objGlobal, GlobalType.ENGINE objEngine,
                                  GlobalType.OperationTypes strucOptType, GlobalType.SearchMethods strucSearch, GlobalType.RenameDetail strucRename)
        {
            string sErrors = "";
            try
            {
                objExecute.EVS_API_EXECUTE(objGlobal, strucOptType, strucSearch, strucRename, objEngine.sUsername, objEngine.sPassword,
                                           objEngine.sCLUCloseFile, objEngine.sFilesFrom, objEngine.sSourcePath, objEngine.sOutputLog,
                                           objEngine.sErrorLog, objEngine.sBWFile, objEngine.sArgsFile, objEngine.sDestPath, objEngine.sIBTemp,
                                           "", ref sErrors, objEngine.sPvtKey, 0, objEngine.EVS_PROXY, 0, true,
                                           objEngine.sSessionFile, objEngine.no_mirror_src, objEngine.opType);
            }
            catch (Exception ex)
            {
                new Util(APPDATA_PATH, EXEPATH).Write_Trace("Error in BackupThread - " + ex.ToString());
            }
            finally
            {
                // Complete is set before the status drops, so that the run's error log is read
                // before the next list is launched.
                THREAD_ENGINE_COMPLETE = true;
                THREAD_ENGINE_STATUS = false;
            }
        }

        public bool GetBackupThreadStatus()
        {
            return thrEngine != null && THREAD_ENGINE_STATUS;
        }

        public void JoinBackupThread()
        {
            if (thrEngine != null)
            {
                thrEngine.Join();
            }
        }
    }
}
