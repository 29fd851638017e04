/*
 * Runs backup, restore, search and related account operations by launching an external
 * command-line executable and waiting for it to finish, retrying on failure.
 * EVS_API_EXECUTE_WRAPPER refuses overlapping runs through the OPER_START field. After
 * EVS_API_EXECUTE returns, it resets that field and the cancel and abort flags on the shared
 * EVSGlobals object. EVS_API_EXECUTE deletes old log files and has EVSLaunch build the command
 * line, start the executable and wait for its output log and exit. It then has EVSError parse the
 * error log and calls itself again while retries remain. InitializeOpStruct turns an operation
 * name into the OperationTypes flag set these methods take.
 */
#region

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;

#endregion

namespace obrovex
{
    /// <summary>
    /// An instance keeps state across calls in OPER_START, nRetried and CMD_EXE_NAME, so how one
    /// call behaves depends on earlier calls made on the same instance.
    /// </summary>
    public class EVSOperations
    {
        #region "Constant Declaration"

        /// <summary>
        /// Passed unchanged to PrepareCommandParameters on every run, including retries.
        /// </summary>
        private const string PORT_NO = "443";

        #endregion

        #region "Data Member Decalaration"

        /// <summary>
        /// Declare APP data path file name
        /// </summary>
        private string APPDATA_PATH = "";

        /// <summary>
        /// Declare EXE path file name
        /// </summary>
        private string EXEPATH = "";

        /// <summary>
        /// Declare Local command prompt executable path file name
        /// </summary>
        private string CMD_EXE_NAME = "idwutil_600.exe";

        /// <summary>
        /// Executable used instead of CMD_EXE_NAME when the application is BriveDorPortable. The
        /// swap is made on the field itself, so it stays in place for every later call on this
        /// instance.
        /// </summary>
        private string CMD_EXE_NAME_PORTABLE = "idputil_300.exe";

        /// <summary>
        /// Executable used instead of CMD_EXE_NAME when the application is ElmeRaPortable. It also
        /// overwrites CMD_EXE_NAME for the life of the instance.
        /// </summary>
        private string CMD_EXE_NAME_PORTABLE_IB = "ibputil_100.exe";

        /// <summary>
        /// Declare retried count
        /// </summary>
        private int nRetried;

        /// <summary>
        /// Declare Operation started variable as bool
        /// </summary>
        private bool OPER_START;

        #endregion

        #region "Constructor Declaration"

        /// <summary>
        /// Constructor to get the system local app data path and current executable path
        /// </summary>
        public EVSOperations(string sLocalPath, string sFilePathName)
        {
            //Get the appdata folder path
            APPDATA_PATH = sLocalPath;

            //Get the windows executable file path
            EXEPATH = sFilePathName;
        }

        #endregion

        #region "EVSAPI Wrapper Execution Function"

        /// <summary>
        /// This function is the wrapper method for all Single, Folder and Differential Operations like Backup / Restore / Search / Authlist etc.
        /// </summary>
        private bool EVS_API_EXECUTE_WRAPPER(EVSGlobals objGlobal, GlobalType.StructParams STRUCT_PARAMS, GlobalType.OperationTypes strucOptType, GlobalType.SearchMethods strucSearch, GlobalType.RenameDetail strucRename, string strNewDirName, ref string sErrors, Int64 hwnd, bool bSimpleExecute)
        {
            // Any exception from the call below is caught here and turned into false, after the
            // same flag resets as a normal return.
            try
            {
                // OPER_START still set means an earlier call on this instance has not returned
                // yet. The new request gets false, and neither sErrors nor the shared cancel and
                // abort flags are touched.
                if (OPER_START)
                {
                    return false;
                }
                // Set before the operation starts, so a second call made while it runs is refused
                // by the check above.
                OPER_START = true;
                // Builds a new StructParams from the caller's values and later passes its members
                // as separate arguments. Members not named in this initializer keep their default
                // values and are passed on as they are.
                var ipStructParms = new GlobalType.StructParams
                {sUsername = STRUCT_PARAMS.sUsername,
                sPassword = STRUCT_PARAMS.sPassword,
                sPvtKey = STRUCT_PARAMS.sPvtKey,
                sSourcePath = STRUCT_PARAMS.sSourcePath,
                sDestination = STRUCT_PARAMS.sDestination,
                nRetryCnt = STRUCT_PARAMS.nRetryCnt,
                sCLUTempPath = STRUCT_PARAMS.sCLUTempPath,
                bProxy = STRUCT_PARAMS.bProxy,
                sOpType = STRUCT_PARAMS.sOpType,
                strEVSTemp = STRUCT_PARAMS.strEVSTemp,
                sBWFile = STRUCT_PARAMS.sBWFile,
                sSessionFile = STRUCT_PARAMS.sSessionFile};

                // sCurrentSrcPath is always passed as an empty string from here. hwnd and
                // bSimpleExecute are forwarded unchanged.
                var nRetVal = EVS_API_EXECUTE(objGlobal, strucOptType, strucSearch, strucRename, ipStructParms.sUsername, ipStructParms.sPassword, ipStructParms.sCLUCloseFile, ipStructParms.sFilesFrom, ipStructParms.sSourcePath, ipStructParms.sOutputFile, ipStructParms.sErrorFile, ipStructParms.sBWFile, ipStructParms.sArgsFile, ipStructParms.sDestination, ipStructParms.sCLUTempPath, strNewDirName, ref sErrors, ipStructParms.sPvtKey, ipStructParms.nRetryCnt, ipStructParms.bProxy, hwnd, bSimpleExecute, ipStructParms.sSessionFile, "", ipStructParms.sOpType);

                // Both branches do the same resets. Clearing OPER_CANCEL and OPER_ABORT here keeps
                // a cancel or abort requested during this run from carrying over into the next
                // operation that reads the shared EVSGlobals object.
                if (nRetVal)
                {
                    OPER_START = false;
                    objGlobal.OPER_CANCEL = false;
                    objGlobal.OPER_ABORT = false;
                    return true;
                }
                else
                {
                    OPER_START = false;
                    objGlobal.OPER_CANCEL = false;
                    objGlobal.OPER_ABORT = false;
                    return false;
                }
            }
            catch
            {
                // The catch repeats the resets, so an exception does not leave OPER_START set and
                // block every later call on this instance.
                OPER_START = false;
                objGlobal.OPER_CANCEL = false;
                objGlobal.OPER_ABORT = false;
                return false;
            }
        }

        /// <summary>
        /// This function is the common method for all Single, Folder and Differential Operations like Backup / Restore / Search / Authlist etc.
        /// </summary>
        public bool EVS_API_EXECUTE(EVSGlobals objGlobal, GlobalType.OperationTypes strucOptType, GlobalType.SearchMethods strucSearch, GlobalType.RenameDetail strucRename, string sUsername, string sPassword, string terminateFile, string sFilesFrom, string sSourcePath, string sOutputLog, string sErrorLog, string sBWFile, string sArgsFile, string sDestination, string strIBTemp, string strNewDirName, ref string sErrors, string sPrivatekey, int nRetryCnt, bool bUseProxy, Int64 hwnd, bool bSimpleExecute, string sSessionFile, string sCurrentSrcPath, string opType)
        {
            // New helpers are built on every call, including each recursive retry, from the two
            // paths given to the constructor.
            var objUtil = new Util(APPDATA_PATH, EXEPATH);
            var objLaunchEvs = new EVSLaunch(APPDATA_PATH, EXEPATH);
            var objParseErrors = new EVSError(APPDATA_PATH, EXEPATH);
            string sExeName = "";
            string sEncPassword = "";
            string sEncPrivateKey = "";
            var lstFileList = new List<string>();
            bool bRetVal = true;
            // pProcess stays null until ExecuteCmd fills it through ref. Each return path below
            // hands it to CloseProcess before leaving.
            Process pProcess = null;

            try
            {
                // Counts down the remaining retries. A negative count is left as it is, and the
                // retry check further down then fails. For example, 2 becomes 1, then 0, then -1
                // over three runs, so a starting count of N (N >= 0) allows N+1 runs in all, while
                // 0 or -1 gives a single run.
                if (nRetryCnt >= 0)
                {
                    nRetryCnt--;
                }

                // Counts runs on this instance, not per operation. The wait before a retry depends
                // on this count: the first run (count 1) waits briefly, and from the second run on
                // (count 2 or more) it waits longer.
                nRetried++;

                //Delete Log Files if present
                lstFileList.Add(APPDATA_PATH + strIBTemp + "\\" + sOutputLog);
                lstFileList.Add(APPDATA_PATH + strIBTemp + "\\" + sErrorLog);
                lstFileList.Add(APPDATA_PATH + strIBTemp + "\\" + sArgsFile);
                // The output, error and args files are deleted before the run, so the wait on the
                // output log below reacts to a file this run writes rather than one left over. No
                // separator is inserted between APPDATA_PATH and strIBTemp, so one of them must
                // supply it.
                objUtil.DeleteFileFolderList(lstFileList);
                lstFileList.Clear();

                objUtil.CloseProcess(pProcess);

                StringBuilder sParameters;
                // For the two portable applications, only some operations go through the
                // executable. The rest are answered by IDPortable.
                if(objGlobal.IDRIVEAPPLICATION == GlobalType.BrivedorApp.BriveDorPortable || objGlobal.IDRIVEAPPLICATION == GlobalType.BrivedorApp.ElmeRaPortable)
                {
                    // Backup, restore, both string-encode operations, getquotasize and versions
                    // continue to the executable path. Any other flag combination, including none
                    // set, is handled by LDB_GetData.
                    if (!(strucOptType.backup || strucOptType.restore || strucOptType.stringencodekey || strucOptType.stringencodepswd || strucOptType.getquotasize || strucOptType.versions))
                    {
                        var objLdbOper = new IDPortable(APPDATA_PATH, EXEPATH, objGlobal.sPortablePath);
                        objLdbOper.LDB_GetData(strucOptType, sUsername, sPassword, sPrivatekey, strIBTemp, sOutputLog, sErrorLog, terminateFile, strucSearch, sSourcePath, sDestination);
                        lstFileList.Clear();
                        objUtil.CloseProcess(pProcess);
                        // Returns the starting value of bRetVal, true, for every operation routed
                        // to IDPortable. No process is launched, and the error log is not parsed.
                        return bRetVal;
                    }
                }
                //PrepareCommandParameters -->  Based upon EVSOptype structure, Define EVS Operation with required commandline parameters
                if (objLaunchEvs.PrepareCommandParameters(strucOptType, sUsername, sPassword, sPrivatekey, strIBTemp, sOutputLog, sErrorLog, terminateFile, sBWFile, bUseProxy, sFilesFrom, strucSearch, strucRename, sSourcePath, sDestination, strNewDirName, PORT_NO, objGlobal.NO_MIRROR_TRF, sCurrentSrcPath, objUtil.GetModuleString(sUsername, sPassword), (int)objGlobal.IDRIVEAPPLICATION, objGlobal.sPortablePath, out sParameters))
                {

                    //Read_EVSEncryptPassword  -->  Read encrypted password and private key
                    objUtil.ReadEvsEncPswdPvtKey(sUsername, ref sEncPassword, ref sEncPrivateKey);
                    // The stored encrypted password and private key replace the plain ones only
                    // when both are non-empty. If either is empty, both plain values are kept. The
                    // replacement happens after the command parameters are built, so it affects
                    // ExecuteCmd and the arguments of any retry call below.
                    if (sEncPassword != "" && sEncPrivateKey != "")
                    {
                        sPassword = sEncPassword;
                        sPrivatekey = sEncPrivateKey;
                    }

                    // Other applications use whatever CMD_EXE_NAME already holds. On an instance
                    // that earlier ran for a portable application, that may still be the portable
                    // executable name.
                    if (objGlobal.IDRIVEAPPLICATION == GlobalType.BrivedorApp.BriveDorPortable)
                    {
                        CMD_EXE_NAME = CMD_EXE_NAME_PORTABLE;
                    }
                    else if(objGlobal.IDRIVEAPPLICATION == GlobalType.BrivedorApp.ElmeRaPortable)
                    { 
                        CMD_EXE_NAME = CMD_EXE_NAME_PORTABLE_IB;
                    }
                    // The executable path is EXEPATH, a backslash, the empty sExeName and
                    // CMD_EXE_NAME. With EXEPATH "C:\App" and the default name, this gives
                    // "C:\App\idwutil_600.exe". If ExecuteCmd fails, the result is false with no
                    // retry.
                    if (objLaunchEvs.ExecuteCmd(objGlobal, sParameters.ToString(), sPassword, sPrivatekey, APPDATA_PATH + strIBTemp, sArgsFile, EXEPATH + "\\" + sExeName + CMD_EXE_NAME, sSessionFile, ref pProcess, opType))
                    {
                        //Wait_For_Process  --> Wait until the process is running, output file is found. i.e Command Prompt completes the operation.
                        if (!objLaunchEvs.WaitForFileCreation(objGlobal, APPDATA_PATH + strIBTemp + "\\" + sOutputLog, pProcess, 60000, terminateFile, objUtil))
                        {
                            // If the output log does not appear, the result is false without a
                            // retry. Retries happen only when parsing the error log fails.
                            bRetVal = false;
                        }
                        else if (objLaunchEvs.CheckProcessComplete(objGlobal, pProcess, terminateFile))
                        {
                            //Check for cancel and abort
                            if (objGlobal.OPER_CANCEL || objGlobal.OPER_ABORT)
                            {
                                // A cancel or abort seen after the process completes gives false,
                                // and the error log is neither parsed nor retried.
                                bRetVal = false;
                            }
                            else
                            {
                                // With bSimpleExecute set, the error log is skipped, so success
                                // means only that the process completed without a cancel or abort.
                                if (!bSimpleExecute)
                                {
                                    // Cleared before parsing, so sErrors holds the errors from the
                                    // most recent run that reached this point. A retry that also
                                    // gets here clears and refills it.
                                    sErrors = "";
                                    if (!objParseErrors.ParseEVSErrors(objGlobal, APPDATA_PATH + strIBTemp + "\\", sErrorLog, ref sErrors, sUsername, opType, sSessionFile))
                                    {
                                        bRetVal = false;
                                        // Uses the count already decremented at the start of this
                                        // call. The retry calls this method again with the same
                                        // arguments, including any replaced password and key, and
                                        // its result replaces bRetVal.
                                        if (nRetryCnt >= 0)
                                        {
                                            //check for cancel and abort
                                            if (objGlobal.OPER_CANCEL || objGlobal.OPER_ABORT)
                                            {
                                                lstFileList.Clear();
                                                objUtil.CloseProcess(pProcess);
                                                return false;
                                            }

                                            // From the second run on, the wait is 60 sleeps of 500
                                            // ms, about 30 seconds. Cancel and abort are checked
                                            // after each sleep, so a request is noticed within
                                            // about half a second.
                                            if (nRetried >= 2)
                                            {
                                                for (int i = 0; i < 60; i++)
                                                {
                                                    System.Threading.Thread.Sleep(500);
                                                    if (objGlobal.OPER_CANCEL || objGlobal.OPER_ABORT)
                                                    {
                                                        lstFileList.Clear();
                                                        objUtil.CloseProcess(pProcess);
                                                        return false;
                                                    }
                                                }
                                                // Sets the count back to 2. The next call raises it
                                                // to 3, and this class only ever raises it or sets
                                                // it to 2, so once an instance reaches 2, every
                                                // later retry on it takes the long wait.
                                                nRetried = 2;
                                            }
                                            else
                                            {
                                                // The first failed run on an instance waits only 100
                                                // ms before retrying.
                                                System.Threading.Thread.Sleep(100);
                                            }

                                            //Call the method recursively with nRetryCnt
                                            bRetVal = EVS_API_EXECUTE(objGlobal, strucOptType, strucSearch, strucRename, sUsername, sPassword, terminateFile, sFilesFrom, sSourcePath, sOutputLog, sErrorLog, sBWFile, sArgsFile, sDestination, strIBTemp, strNewDirName, ref sErrors, sPrivatekey, nRetryCnt, bUseProxy, hwnd, bSimpleExecute, sSessionFile, sCurrentSrcPath, opType);
                                        }
                                    }
                                    //Time to create all the related operation files
                                    System.Threading.Thread.Sleep(10);
                                }
                            }
                        }
                        else
                        {
                            // CheckProcessComplete reporting failure gives false, without parsing
                            // or retrying.
                            bRetVal = false;
                        }
                    }
                    else
                    {
                        bRetVal = false;
                    }
                }
                else
                {
                    // If PrepareCommandParameters fails, nothing is launched and the result is
                    // false.
                    bRetVal = false;
                }

                lstFileList.Clear();
                // Normal exit: the process handle from this run is closed before returning the
                // result, which may come from a nested retry.
                objUtil.CloseProcess(pProcess);
                return bRetVal;
            }
            catch
            {
                lstFileList.Clear();
                objUtil.CloseProcess(pProcess);
                // Any exception gives false with no retry, after the process from this run is
                // closed.
                return false;
            }
        }
        #endregion

        #region "Operation Type structure initializer function"

        /// <summary>
        /// Sets the flag for one operation name and clears every other flag this method handles, so
        /// the struct describes a single operation. OpType is passed by ref, so the changes reach
        /// the caller's variable.
        /// </summary>
        public bool InitializeOpStruct(string sOperation, ref GlobalType.OperationTypes OpType)
        {

            try
            {
                // Matching ignores case and surrounding spaces, so " Backup " selects the backup
                // case. A null name throws in ToLower, which the catch turns into a trace entry
                // and false.
                switch (sOperation.ToLower().Trim())
                {
                    // Each case sets its own flag true and assigns false to the rest in one
                    // chained statement. A new flag added to OperationTypes would need adding to
                    // every case, or it would keep its previous value.
                    case "backup":
                        {
                            OpType.backup = true;
                            OpType.authlist = OpType.createdir = OpType.delete = OpType.dft = OpType.mto = OpType.rename = OpType.restore = OpType.search = OpType.versions = OpType.bandwidth_up = OpType.bandwidth_dn = OpType.getquotasize = OpType.getfoldersize = OpType.getquotasizefrom = OpType.stringencodepswd = OpType.stringencodekey = false;
                            break;
                        }

                    case "restore":
                        {
                            OpType.restore = true;
                            OpType.authlist = OpType.createdir = OpType.delete = OpType.dft = OpType.mto = OpType.rename = OpType.backup = OpType.search = OpType.versions = OpType.bandwidth_up = OpType.bandwidth_dn = OpType.getquotasize = OpType.getfoldersize = OpType.getquotasizefrom = OpType.stringencodepswd = OpType.stringencodekey = false;
                            break;
                        }

                    case "authlist":
                        {
                            OpType.authlist = true;
                            OpType.search = OpType.createdir = OpType.delete = OpType.dft = OpType.mto = OpType.rename = OpType.backup = OpType.restore = OpType.versions = OpType.bandwidth_up = OpType.bandwidth_dn = OpType.getquotasize = OpType.getfoldersize = OpType.getquotasizefrom = OpType.stringencodepswd = OpType.stringencodekey = false;
                            break;
                        }

                    case "createdir":
                        {
                            OpType.createdir = true;
                            OpType.authlist = OpType.search = OpType.delete = OpType.dft = OpType.mto = OpType.rename = OpType.backup = OpType.restore = OpType.versions = OpType.bandwidth_up = OpType.bandwidth_dn = OpType.getquotasize = OpType.getfoldersize = OpType.getquotasizefrom = OpType.stringencodepswd = OpType.stringencodekey = false;
                            break;
                        }

                    case "delete":
                        {
                            OpType.delete = true;
                            OpType.authlist = OpType.createdir = OpType.search = OpType.dft = OpType.mto = OpType.rename = OpType.backup = OpType.restore = OpType.versions = OpType.bandwidth_up = OpType.bandwidth_dn = OpType.getquotasize = OpType.getfoldersize = OpType.getquotasizefrom = OpType.stringencodepswd = OpType.stringencodekey = false;
                            break;
                        }

                    case "dft":
                        {
                            OpType.dft = true;
                            OpType.authlist = OpType.createdir = OpType.delete = OpType.search = OpType.mto = OpType.rename = OpType.backup = OpType.restore = OpType.versions = OpType.bandwidth_up = OpType.bandwidth_dn = OpType.getquotasize = OpType.getfoldersize = OpType.getquotasizefrom = OpType.stringencodepswd = OpType.stringencodekey = false;
                            break;
                        }

                    case "mto":
                        {
                            OpType.mto = true;
                            OpType.authlist = OpType.createdir = OpType.delete = OpType.dft = OpType.search = OpType.rename = OpType.backup = OpType.restore = OpType.versions = OpType.bandwidth_up = OpType.bandwidth_dn = OpType.getquotasize = OpType.getfoldersize = OpType.getquotasizefrom = OpType.stringencodepswd = OpType.stringencodekey = false;
                            break;
                        }

                    case "rename":
                        {
                            OpType.rename = true;
                            OpType.authlist = OpType.createdir = OpType.delete = OpType.dft = OpType.mto = OpType.search = OpType.backup = OpType.restore = OpType.versions = OpType.bandwidth_up = OpType.bandwidth_dn = OpType.getquotasize = OpType.getfoldersize = OpType.getquotasizefrom = OpType.stringencodepswd = OpType.stringencodekey = false;
                            break;
                        }

                    case "search":
                        {
                            OpType.search = true;
                            OpType.authlist = OpType.createdir = OpType.delete = OpType.dft = OpType.mto = OpType.rename = OpType.backup = OpType.restore = OpType.versions = OpType.bandwidth_up = OpType.bandwidth_dn = OpType.getquotasize = OpType.getfoldersize = OpType.getquotasizefrom = OpType.stringencodepswd = OpType.stringencodekey = false;
                            break;
                        }

                    case "versions":
                        {
                            OpType.versions = true;
                            OpType.authlist = OpType.createdir = OpType.delete = OpType.dft = OpType.mto = OpType.rename = OpType.backup = OpType.restore = OpType.search = OpType.bandwidth_up = OpType.bandwidth_dn = OpType.getquotasize = OpType.getfoldersize = OpType.getquotasizefrom = OpType.stringencodepswd = OpType.stringencodekey = false;
                            break;
                        }

                    case "bandwidth_up":
                        {
                            OpType.bandwidth_up = true;
                            OpType.authlist = OpType.createdir = OpType.delete = OpType.dft = OpType.mto = OpType.rename = OpType.backup = OpType.restore = OpType.versions = OpType.search = OpType.bandwidth_dn = OpType.getquotasize = OpType.getfoldersize = OpType.getquotasizefrom = OpType.stringencodepswd = OpType.stringencodekey = false;
                            break;
                        }

                    case "bandwidth_dn":
                        {
                            OpType.bandwidth_dn = true;
                            OpType.authlist = OpType.createdir = OpType.delete = OpType.dft = OpType.mto = OpType.rename = OpType.backup = OpType.restore = OpType.versions = OpType.bandwidth_up = OpType.search = OpType.getquotasize = OpType.getfoldersize = OpType.getquotasizefrom = OpType.stringencodepswd = OpType.stringencodekey = false;
                            break;
                        }

                    // The name "getquota" maps to getquotasize, which is one of the operations the
                    // portable applications still run through the executable.
                    case "getquota":
                        {
                            OpType.getquotasize = true;
                            OpType.authlist = OpType.createdir = OpType.delete = OpType.dft = OpType.mto = OpType.rename = OpType.backup = OpType.restore = OpType.versions = OpType.bandwidth_up = OpType.bandwidth_dn = OpType.search = OpType.getfoldersize = OpType.getquotasizefrom = OpType.stringencodepswd = OpType.stringencodekey = false;
                            break;
                        }
                    // "getquotafrom" maps to getquotasizefrom. Under the portable applications it
                    // is routed to IDPortable rather than the executable.
                    case "getquotafrom":
                        {
                            OpType.getquotasizefrom = true;
                            OpType.authlist = OpType.createdir = OpType.delete = OpType.dft = OpType.mto = OpType.rename = OpType.backup = OpType.restore = OpType.versions = OpType.bandwidth_up = OpType.bandwidth_dn = OpType.search = OpType.getfoldersize = OpType.getquotasize = OpType.stringencodepswd = OpType.stringencodekey = false;
                            break;
                        }
                    // The name "getsize" maps to getfoldersize.
                    case "getsize":
                        {
                            OpType.getfoldersize = true;
                            OpType.authlist = OpType.createdir = OpType.delete = OpType.dft = OpType.mto = OpType.rename = OpType.backup = OpType.restore = OpType.versions = OpType.bandwidth_up = OpType.bandwidth_dn = OpType.search = OpType.getquotasize = OpType.getquotasizefrom = OpType.stringencodepswd = OpType.stringencodekey = false;
                            break;
                        }
                    // The two string-encode names each set one of two separate flags. Both are on
                    // the portable list of operations that still run through the executable.
                    case "stringencodepswd":
                        {
                            OpType.stringencodepswd = true;
                            OpType.authlist = OpType.createdir = OpType.delete = OpType.dft = OpType.mto = OpType.rename = OpType.backup = OpType.restore = OpType.versions = OpType.bandwidth_up = OpType.bandwidth_dn = OpType.search = OpType.getquotasize = OpType.getquotasizefrom = OpType.getfoldersize = OpType.stringencodekey = false;
                            break;
                        }
                    case "stringencodekey":
                        {
                            OpType.stringencodekey = true;
                            OpType.authlist = OpType.createdir = OpType.delete = OpType.dft = OpType.mto = OpType.rename = OpType.backup = OpType.restore = OpType.versions = OpType.bandwidth_up = OpType.bandwidth_dn = OpType.search = OpType.getquotasize = OpType.getquotasizefrom = OpType.stringencodepswd = OpType.getfoldersize = false;
                            break;
                        }


                }
                // A name matching no case also reaches here and returns true, with every flag left
                // as the caller passed it.
                return true;
            }
            catch (Exception ex)
            {
                // Builds a Util only on failure to write the trace entry, then returns false.
                // OpType may already have been partly changed by then.
                var objUtil = new Util(APPDATA_PATH, EXEPATH);
                objUtil.Write_Trace("Error in InitializeOpStruct - " + ex);
                return false;
            }
        }
        #endregion

    }
}
