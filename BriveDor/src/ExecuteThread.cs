using System;
using System.Threading;
using System.Windows.Forms;
using obrovex;

namespace BriveDor
{
    class ExecuteThread
    {
        private string sEVSErrors = "";
        public volatile bool THREAD_ENGINE_COMPLETE;
        private volatile bool THREAD_ENGINE_ERROR;
        private volatile bool THREAD_ENGINE_STATUS;
        private Thread thrBackupEnum;
        public string sOutData = "";
        public string sErrorData = "";

        /// <summary>
        /// This function waits for the worker thread to finish.
        /// </summary>
        /// <returns>True / False</returns>
        private bool JoinBackupThread()
        {
            try
            {
                // Returns false when no thread was ever created, and also when Join throws.
                if (thrBackupEnum != null)
                {
                    thrBackupEnum.Join();
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// This function returns the thread worker status.
        /// </summary>
        /// <returns>True / False</returns>
        public bool GetBackupThreadStatus()
        {
            try
            {
                if (thrBackupEnum != null)
                {
                    // Stays true from start until ThreadMethod clears it; a thread that was
                    // created but never started reports false.
                    if (THREAD_ENGINE_STATUS)
                        return true;
                    return false;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// This function checks whether there is a worker thread error.
        /// </summary>
        /// <param name="sErrors">Errors</param>
        /// <returns>True / False</returns>
        public bool GetError(ref string sErrors)
        {
            try
            {
                // Before completion this returns true with sErrors unchanged, so true means either
                // not finished yet or finished without error.
                if (THREAD_ENGINE_COMPLETE)
                {
                    // The worker has already set COMPLETE, so this join only waits for its last
                    // statements to run.
                    JoinBackupThread();
                    if (!THREAD_ENGINE_ERROR)
                    {
                        sErrors = "";
                        return true;
                    }

                    sErrors = sEVSErrors;
                    return false;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// This function launches the worker thread.
        /// </summary>
        /// <param name="objExecute">EVS Operations Class Object</param>
        /// <param name="objEngine">Properties Class Object</param>
        /// <param name="strucOptType">User selected operation type structure</param>
        /// <param name="strucSearch">Operation details structure</param>
        /// <param name="strucRename">Operation details structure</param>
        /// <param name="otherRestore">check if restore is other restore i.e download or other restore</param>
        private void LaunchThread(EVSOperations objExecute, GlobalOperation objEngine, GlobalType.OperationTypes strucOptType, GlobalType.SearchMethods strucSearch, GlobalType.RenameDetail strucRename, bool otherRestore)
        {
            try
            {
                // Both flags are cleared before the worker exists, so a caller polling
                // THREAD_ENGINE_COMPLETE never sees the previous run's result.
                THREAD_ENGINE_COMPLETE = false;
                THREAD_ENGINE_ERROR = false;
                EVSGlobals globalEVSObj = new EVSGlobals();

                // Only the exact strings "Backup" and "Restore" go through DoBackup; any other
                // operation type, including other casing, goes through EVS_API_EXECUTE.
                if (objEngine.OpType == "Backup" || objEngine.OpType == "Restore")
                    thrBackupEnum = new Thread(() => BackupThread(objEngine, otherRestore));
                else
                    thrBackupEnum = new Thread(() => ThreadMethod(objExecute, objEngine, strucOptType, strucSearch, strucRename));

                // When the abort or cancel flag is set the thread is created but never started:
                // THREAD_ENGINE_STATUS stays as it was, and the run ends at once as failed.
                if (!(globalEVSObj.OPER_ABORT || globalEVSObj.OPER_CANCEL))
                {
                    THREAD_ENGINE_STATUS = true;
                    thrBackupEnum.Start();
                }
                else
                {
                    THREAD_ENGINE_ERROR = true;
                    THREAD_ENGINE_COMPLETE = true;
                }
            }
            catch (Exception ex)
            {
                // A fresh GlobalOperation is used here only to get log and exe paths for the
                // trace, because objEngine may be what failed.
                GlobalOperation objEngineObj = new GlobalOperation();
                Util UtilObj = new Util(objEngineObj.sLogPath, objEngineObj.sEXEPath);

                UtilObj.Write_Trace("Error in backup thread creation - " + ex.ToString());
                UtilObj = null;
            }
        }

        /// <summary>
        /// This worker thread executes the user's selected operation.
        /// </summary>
        /// <param name="objExecute">EVSOperations class</param>
        /// <param name="objEngine">GlobalOperation class</param>
        /// <param name="strucOptType">User selected operation type</param>
        /// <param name="strucSearch">Search filter structure</param>
        /// <param name="strucRename">Rename file structure</param>
        private void ThreadMethod(EVSOperations objExecute, GlobalOperation objEngine, GlobalType.OperationTypes strucOptType, GlobalType.SearchMethods strucSearch, GlobalType.RenameDetail strucRename)
        {
            string exeDirPath = "";
            
            EVSGlobals globalEVSObj = new EVSGlobals();
            Util UtilObj = new Util(objEngine.sLogPath, objEngine.sEXEPath);
            // exeDirPath is filled by CreateTimeStampFile and then passed to EVS_API_EXECUTE.
            UtilObj.CreateTimeStampFile(ref exeDirPath);
            sOutData = objEngine.sOutputLog;
            sErrorData = objEngine.sErrorLog;
            
            //Modified for assign temp account for temp account functionality
            if (objEngine.sPvtKey == null || objEngine.sPvtKey == "")
                objEngine.sPvtKey = "DEFAULTACCOUNT";

            globalEVSObj.IDRIVEAPPLICATION = objEngine.nPortable;
            globalEVSObj.sPortablePath = objEngine.sPortablePath;
            if (objExecute.EVS_API_EXECUTE(globalEVSObj, strucOptType, strucSearch, strucRename, objEngine.sUsername, objEngine.sPassword, objEngine.sTerminateFile, objEngine.sFilesFrom, objEngine.sSourcePath, objEngine.sOutputLog, objEngine.sErrorLog, objEngine.sCancelFile, objEngine.sArgsFile, objEngine.sDestPath, objEngine.sLocalTemp, "", ref sEVSErrors, objEngine.sPvtKey, 1, objEngine.GetProxyStatus(), 0, false,exeDirPath,"",objEngine.OpType))
                THREAD_ENGINE_ERROR = false;
            else
                THREAD_ENGINE_ERROR = true;

            // COMPLETE is set after the error flag, so a reader that sees COMPLETE also sees this
            // run's error result.
            THREAD_ENGINE_COMPLETE = true;
            THREAD_ENGINE_STATUS = false;
        }

        private void BackupThread(GlobalOperation objEngine, bool otherRestore)
        {
            Backup objBackup = new Backup();
            GlobalType.StructParams structParam = new GlobalType.StructParams();

            structParam.sUsername = objEngine.sUsername;
            structParam.sPassword = objEngine.sPassword;
            structParam.sPvtKey = objEngine.sPvtKey;
            structParam.sSourcePath = objEngine.sSourcePath;
            structParam.sDestination = objEngine.sDestPath;
            structParam.nRetryCnt = objEngine.nTotRetryCount;
            structParam.sCLUTempPath = objEngine.sLocalTemp;
            structParam.sOpType = objEngine.OpType;
            structParam.bProxy = objEngine.GetProxyStatus();
            structParam.sCLUCloseFile = objEngine.sTerminateFile;
            structParam.sAppDataPath = objEngine.sLogPath;
            structParam.sExePath = objEngine.sEXEPath;
            structParam.sVSSTemp = objEngine.sVSSTempPath;
            structParam.sBWFile = objEngine.sBWfile;
            structParam.nPortable = objEngine.nPortable;
            structParam.sPortablePath = objEngine.sPortablePath;
            structParam.sSessionFile = objEngine.sSessionFile;

            // For other restores the mirror-path setting is always forced to false, whatever
            // objEngine.bNoMirrorPath holds.
            if (otherRestore)
                structParam.bNoMirrorTrf = false;
            else
                structParam.bNoMirrorTrf = objEngine.bNoMirrorPath;
            
            //Modified for assign temp account for temp account functionality
            if (objEngine.sPvtKey == null || objEngine.sPvtKey == "")
                objEngine.sPvtKey = "DEFAULTACCOUNT";

            // The default key is copied in again because structParam.sPvtKey was filled above,
            // before the empty-key check.
            structParam.sPvtKey = objEngine.sPvtKey;
            if (objBackup.DoBackup(structParam, ref sEVSErrors, objEngine.frmHandle,objEngine.pWinProcess))
                THREAD_ENGINE_ERROR = false;
            else
                THREAD_ENGINE_ERROR = true;
            // Like ThreadMethod, this path clears THREAD_ENGINE_STATUS, so
            // GetBackupThreadStatus returns false after a backup or restore ends.
            THREAD_ENGINE_COMPLETE = true;
            THREAD_ENGINE_STATUS = false;
        }
        /// <summary>
        /// This function calls the worker thread.
        /// </summary>
        /// <param name="objEngine">Global operation object</param>
        /// <param name="strucSearch">Search method structure</param>
        /// <param name="strucRename">Rename detail structure</param>
        /// <param name="sErrors">Error collection if any</param>
        /// <param name="otherRestore">try to check function is call for other restore operation</param>
        public bool ThreadInterface(GlobalOperation objEngine, GlobalType.SearchMethods strucSearch, GlobalType.RenameDetail strucRename, ref string sErrors, bool otherRestore)
        {
            Util UtilObj = new Util(objEngine.sLogPath, objEngine.sEXEPath);

            GlobalType.OperationTypes strucOptType = new GlobalType.OperationTypes();
            EVSOperations objExecute = new EVSOperations(objEngine.sLogPath, objEngine.sEXEPath);
            try
            {
                // Process has started for backup or restore
                Main_UI objFrmMainUI = (Main_UI)Application.OpenForms["Main_UI"];
                
                objExecute.InitializeOpStruct(objEngine.OpType, ref strucOptType);

                LaunchThread(objExecute, objEngine, strucOptType, strucSearch, strucRename, otherRestore);
                int nCounter = 0;

                do
                {
                    nCounter++;
                    // Sleeping 2 ms per pass and pumping messages every 20 passes lets the window
                    // repaint about every 40 ms while this method blocks the UI thread.
                    Thread.Sleep(2);
                    if (nCounter % 20 == 0)
                    {
                        // DoEvents can run other UI handlers, including ones that call back into
                        // this object, before the worker has finished.
                        Application.DoEvents();
                        nCounter = 0;
                    }
                }
                while (!THREAD_ENGINE_COMPLETE);

                JoinBackupThread();

                // A non-empty error text fails the call even when the operation itself reported
                // success.
                if (!THREAD_ENGINE_ERROR && sEVSErrors == "")
                {
                    sErrors = "";
                    return true;
                }

                sErrors = sEVSErrors;
                return false;
            }
            catch (Exception ex)
            {
                // Only exceptions thrown on this thread arrive here; a failure inside the worker
                // is reported through sEVSErrors.
                sErrors = ex.ToString();
                return false;
            }
        }
    }
}
