/*
 * Runs one backup or restore from start to finish. DoBackup copies the parameters, fixes the base
 * paths, opens the local database and starts helper threads, then hands off to StartBackup or
 * StartRestore. Those launch an enumeration thread that writes numbered list files, and
 * BackupOperation loops to give each list to one of two engine threads; engine B runs only for the
 * Windows application. ManageDualEngine keeps reading each engine's output through
 * PopulateProgress and BackupOutputParser, which send progress XML to hwnd, write session log
 * lines, database records and image lists, while CheckErrorLog decides retries. Instance fields
 * hold byte totals, pause and retry time, throttle value and batch counters between calls, and
 * OPER_START lets one operation run at a time.
 */
using System;
using System.Linq;
using System.IO;
using System.Diagnostics;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.Threading;
namespace obrovex
{
    public class Backup
    {        
        #region Variables - Global
        /// <summary>
        /// P/Invoke import of user32 FindWindow, which looks up a top-level window by its title.
        /// SetLastError lets Marshal.GetLastWin32Error report the reason when no window matches.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        static extern IntPtr FindWindow(
       IntPtr ZeroOnly,         // use IntPtr.Zero here
       string lpWindowName);
        #region Global_Variable

        /// <summary>
        /// Local database wrapper. DoBackup creates it for the detected platform, and
        /// ExecuteBackupThreads creates it if it is still null. BackupOutputParser inserts and
        /// updates rows in it, commits them in batches and commits the rest at the end of DoBackup.
        /// On the Linux variants it is switched to a new temp file after each batch.
        /// </summary>
        private EVSLDBOPerations objLDBOPer=null;
        /// <summary>
        /// Static list of image-list file names waiting for thumbnail work. The Linux flushes add a
        /// GUID-named ".imglst" entry, and DoBackup adds the literal "end" when a Linux backup
        /// finishes. Because the list is static, every Backup instance in the process shares it.
        /// </summary>
        internal static List<string> ThumbCreationList = new List<string>();
        /// <summary>
        /// Becomes true once GetThottleValue has started the idle watcher or found it already
        /// running, and has reset BackupIdleState. This keeps that launch and reset to one per
        /// instance.
        /// </summary>
        private bool blaunchAutoPause = false;
        /// <summary>
        /// Start of the current operation, set by StartBackup or StartRestore. The elapsed-time
        /// text and the 14-digit wversion stamp on database records both come from it.
        /// </summary>
        private DateTime OPER_STARTTIME;
        private int nThumbnailWriteCount=0;
        /// <summary>
        /// Number of image paths added to sImageFileList since the last flush. BackupOutputParser
        /// writes the list out once this reaches 20 and then sets it back to 0.
        /// </summary>
        private int nThumbnailDumpCount = 0;
        /// <summary>
        /// Session log file name for this run. DoBackup takes it from the parameters or makes a new
        /// timestamp name. Comparing it with CreateCDPTimeStampFile's value picks the summary
        /// header and the XML type.
        /// </summary>
        private string SESSIONFILE = "";  
        private string XMLLOG = "";
        /// <summary>
        /// Folder under the IBTEMP temp folder where the enumerator drops numbered list files. It
        /// is loaded from the resource dictionary and copied into both engines' sDumpPath.
        /// </summary>
        private string DUMPPATH = "";
        /// <summary>
        /// Temp folder name under APPDATA_PATH. DoBackup takes it from the checked sCLUTempPath, or
        /// falls back to the op type, or to "Backup" when both are empty.
        /// </summary>
        private string IBTEMP = "";
        /// <summary>
        /// Base folder for all temp, session and profile paths. DoBackup makes sure it ends in a
        /// backslash, and every path in this class is built by joining strings onto it.
        /// </summary>
        private string APPDATA_PATH = "";
        /// <summary>
        /// Folder of the executables, also ending in a backslash after DoBackup. Every Util and
        /// database helper is built from it together with APPDATA_PATH.
        /// </summary>
        private string EXEPATH = "";        
        private string VSS_TEMP_PATH = "";
        private string IMG_THMB_DUMP_FILE_NAME = "";        
        private string VIDEO_THMB_DUMP_FILE_NAME = "";
        private string IBCOMMON = "";
        private string CMD_EXE_NAME = "";        
        /// <summary>
        /// Name of the idle-watch executable. GetThottleValue starts it for auto-pause, and
        /// EndDoBackup calls IsExeRunning on it with true.
        /// </summary>
        private string IDL_EXE_PAUSE = "";
        private string IBWINSERVERINI = "";
        private string IBWINIDRIVEINI = "";
        private string ELMERAIDRIVE = "";
        /// <summary>
        /// Number of image-list flushes since the last engine launch. When it is above zero,
        /// ExecuteBackupThreads marks the Windows or MAC_APPLICATION listing with "NoSessionUpload"
        /// and then sets it back to zero.
        /// </summary>
        private long nImageFileCnt = 0;
        private bool OPER_START = false;
        private bool EVS_PROXY = false;
        /// <summary>
        /// Last bandwidth value applied by SetThrottleValue, which ignores a value equal to this
        /// one. It starts empty, so the first value read is always applied.
        /// </summary>
        private string nThrottleVal = "";
        /// <summary>
        /// When true, log and args names get a timestamp suffix, the de-duplication sets are not
        /// trimmed and EndDoBackup keeps the temp folders.
        /// </summary>
        private bool bRetainOutputFile = false;
        /// <summary>
        /// Name of the temp portable database file on the Linux variants: a timestamp with spaces
        /// changed to underscores, plus ".temp". A new name is made after each batch commit.
        /// </summary>
        private string sTempLDBName = "";
        /// <summary>
        /// Pending "local&lt;&lt;remote" lines for image files, one per line. They are written out
        /// in batches of 20 or more, and DoBackup writes whatever is left at the end.
        /// </summary>
        private string sImageFileList = "";
        /// <summary>
        /// Bytes from engine runs already finished. SetRestGlobalParameter adds an engine's
        /// counters here before zeroing them, so the overall total keeps growing across list files.
        /// </summary>
        private long prvCumSize = 0;
        /// <summary>
        /// Last time-left estimate in seconds. It is kept unchanged while nothing remains to
        /// transfer.
        /// </summary>
        private double tEstdTime = 0;
        private long RemainTrfSize = 0;
        private string logMessage = string.Empty;
        /// <summary>
        /// Start of the transfer phase, set only after enumeration. The rate estimate therefore
        /// leaves out enumeration time.
        /// </summary>
        private DateTime TOTAL_TRF_TIME;
        /// <summary>
        /// Time spent in EngineWait back-offs. It is taken off the elapsed time before estimating
        /// what is left.
        /// </summary>
        private TimeSpan TOTAL_RETRY_TIME = TimeSpan.Zero;
        /// <summary>
        /// Start of the pause now in progress. It is only meaningful while set_tot_st_time is true.
        /// </summary>
        private DateTime TOTAL_PAUSE_START_TIME;
        private bool set_tot_st_time = false;
        /// <summary>
        /// Sum of finished pauses measured by GetPauseStatus. Like the retry time, it is taken off
        /// the elapsed transfer time.
        /// </summary>
        private TimeSpan TOTAL_PAUSE_TIME = TimeSpan.Zero;
        /// <summary>
        /// Overall bytes done across both engines and earlier runs. It is only ever raised, so
        /// progress never moves backward after a retry.
        /// </summary>
        private long TotalCumTrfSize = 0;
        /// <summary>
        /// Overall percent done. It is only raised, and is clamped to 0..100 once rounded.
        /// </summary>
        private double nTotpercentage = 0;
        /// <summary>
        /// Counts ManageDualEngine calls. Every 20th call re-reads the throttle and pause state and
        /// then sets this back to zero.
        /// </summary>
        private int nPauseCnt = 0;
        /// <summary>
        /// Database rows written since the last commit. A commit runs when it reaches a multiple of
        /// nCommitCount, and DoBackup commits whatever is left.
        /// </summary>
        private long dbRecCount = 0;
        /// <summary>
        /// Number of failed engine runs counted by CheckErrorLog. DoBackup resets it, and the
        /// summary prints it when it is above zero.
        /// </summary>
        private long totalRetryTimes = 0;
        DateTime operationStartTime;
        #endregion
        #endregion
        /// <summary>
        /// Only loads names from the resource dictionary: the command-line exe, dump file names,
        /// ini names, the dump folder and the idle exe. APPDATA_PATH and EXEPATH stay empty until
        /// DoBackup fills them.
        /// </summary>
        public Backup()
        {
            CMD_EXE_NAME = ResourceDictionary.Resources.GetResource("CmdLineEXEName");
            IMG_THMB_DUMP_FILE_NAME = ResourceDictionary.Resources.GetResource("ImgThumbFileName");
            VIDEO_THMB_DUMP_FILE_NAME = ResourceDictionary.Resources.GetResource("VideoThumbFileName");
            IBWINSERVERINI = ResourceDictionary.Resources.GetResource("IBWINSERVERINI");
            IBWINIDRIVEINI = ResourceDictionary.Resources.GetResource("IBWINIDRIVEINI");
            ELMERAIDRIVE = ResourceDictionary.Resources.GetResource("ELMERAIDRIVE");
            DUMPPATH = ResourceDictionary.Resources.GetResource("DumpPath");
            IBCOMMON = ResourceDictionary.Resources.GetResource("IBCOMMON");
            IDL_EXE_PAUSE = ResourceDictionary.Resources.GetResource("IDLE_EXE");  
        }

        #region Functions
        #region PUBLIC
        #region Set restore global stucture param
        /*
	    Function         :  SetRestGlobalParameter
	    Description      :  To set / reset global structure param for restore.

	    Return           :  true / false  
	    In params        :
	    Out params       :  none
       */
        public bool SetRestGlobalParameter(GlobalType.StructParams STRUCT_PARAM,
                                           string sFilesFrom,
                                           int retryCnt, 
                                           ref GlobalType.ENGINE objEngine, 
                                           bool bSet,
                                           string sOptype)
        {
            try
            {
                // With bSet true the engine is loaded for a new run from STRUCT_PARAM, the given
                // list file and the retry limit; with false it is cleared after a run. Both
                // branches zero the retry count, the EOF and completion flags, the error-log
                // offset and the remainder text, so values from one list file do not carry into
                // the next. iRetrycount is never changed here. Returns false only when a step
                // throws, for example Trim on a null sUsername, sPassword or sPvtKey.
                if (bSet)
                {
                    objEngine.sUsername = STRUCT_PARAM.sUsername.Trim();
                    objEngine.sPassword = STRUCT_PARAM.sPassword.Trim();
                    objEngine.sPvtKey = STRUCT_PARAM.sPvtKey.Trim();
                    objEngine.sDestPath = STRUCT_PARAM.sDestination;
                    objEngine.opType = STRUCT_PARAM.sOpType;
                    objEngine.nTotRetryCount = 0;
                    objEngine.BACKUP_MAX_RETRY = retryCnt;
                    objEngine.sFilesFrom = sFilesFrom;
                    objEngine.sCLUCloseFile = STRUCT_PARAM.sCLUCloseFile;
                    objEngine.sBWFile = STRUCT_PARAM.sBWFile;
                    objEngine.sSourcePath = STRUCT_PARAM.sSourcePath;
                    objEngine.iStatus = false;
                    objEngine.bEof = false;
                    objEngine.sErrors = ""; //To clear the error from memory
                    objEngine.thread_complete = false;
                    objEngine.nLPrevFileLength = 0; // reset the offset index from error log
                    objEngine.sRemainPart = "";
                    objEngine.EVS_PROXY = STRUCT_PARAM.bProxy;
                    objEngine.sDumpPath = STRUCT_PARAM.sDumpPath;
                    objEngine.sSessionFile = STRUCT_PARAM.sSessionFile;
                    objEngine.sVSSTemp = STRUCT_PARAM.sVSSTemp;
                    objEngine.sBksetFile = STRUCT_PARAM.sBksetFile;
                    // The engine's byte counters are added to prvCumSize before they are zeroed,
                    // so the overall transferred figure survives the reset. Example: an engine at
                    // 300 transferred and 50 in-sync bytes adds 350. The "search" type, which
                    // StartRestore uses for its temporary enumeration engine, skips this so
                    // listing is not counted as transfer. The check ignores case.
                    if (sOptype.ToLower() != "search")
                    {
                        this.prvCumSize += objEngine.dCumSize + objEngine.dSyncCumSize;
                        objEngine.dCumSize = 0;
                        objEngine.dSyncCumSize = 0;
                    }
                }
                else
                {
                    objEngine.sUsername = "";
                    objEngine.sPassword = "";
                    objEngine.sPvtKey = "";
                    objEngine.sDestPath = "";
                    objEngine.nTotRetryCount = 0;
                    objEngine.BACKUP_MAX_RETRY = 0;
                    objEngine.sFilesFrom = "";
                    objEngine.sCLUCloseFile = "";
                    objEngine.sBWFile = "";
                    objEngine.sSourcePath = "";
                    objEngine.iStatus = false;
                    objEngine.bEof = false;
                    objEngine.thread_complete = false;
                    objEngine.nLPrevFileLength = 0; // reset the offset index from error log
                    objEngine.sRemainPart = "";
                    objEngine.opType = "";
                    objEngine.no_mirror_src = "";
                    if (sOptype.ToLower() != "search")
                    {
                        // The same carry-over happens on reset. EndDoBackup passes the real op
                        // type, so each engine's last bytes also end up in prvCumSize.
                        this.prvCumSize += objEngine.dCumSize + objEngine.dSyncCumSize;
                        objEngine.dCumSize = 0;
                        objEngine.dSyncCumSize = 0;
                    }
                }                
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region Populate Progress
        /*
	    Function         :  PopulateProgress
	    Description      :  Read the output file and will return the list of unique files to 
                            upload to to store in database.

	    Return           :  list of files / folder to process  
	    In params        :  uxml  - xml data to process
	    Out params       :  none
       */
        public bool PopulateProgress(EVSGlobals objGlobal, Util objUtil, ref GlobalType.ENGINE objEngine, long OtherEnginedCumSize, long hwnd)
        {
            string sXMLData = "";            
            try
            {
                // Util reads the engine's pending output into sXMLData and may update the engine
                // through ref. The text then goes to the parser with the other engine's byte
                // count, so the totals cover both engines.
                objUtil.ReadFilefromeNPos(ref objEngine, objUtil, out sXMLData);
                BackupOutputParser(sXMLData, objGlobal, objUtil, ref objEngine, OtherEnginedCumSize, hwnd);
                return true;
            }
            catch (Exception ex)
            {
                // Any exception sets OPER_ABORT, which ends the BackupOperation loop on its next
                // check.
                objGlobal.OPER_ABORT = true;
                objUtil.Write_Trace("Error in PopulateProgress - " + ex.ToString());
                return false;
            }
        }
        #endregion

        #region genUploadPackage
        /*
	    Function         :  BackupOutputParser
	    Description      :  Read the output from the CLU dump, report the progress and store the 
                            transferred files in database.

	    Return           :  true / false  
	    In params        :  sXMLData  - xml data to process
	    Out params       :  none
       */
        public bool BackupOutputParser(string sXMLData, EVSGlobals objGlobal, Util objUtil, ref GlobalType.ENGINE objEngine, long OtherEnginedCumSize, long hwnd)
        {
            long i = 0;
            string[] barr = null;
            string bsData = "";
            string bsLogData = "";
            string bsFile = "";
            string bsTmp = "";
            string XMLOUTDATA = "";
            string outMessage = "";
            string destPath_db = "";
            string sUserName = "";
            string fileModified = "";
            long fileSizeB = 0;
            TimeSpan tt1;
            string sTmLeft = "";
            string sTmElapsed = "";
            TimeSpan tt;
            double dTpercent = 0;
            bool bOperation = true;
            int incrCnt = 0;
            int ImageFile = 0;
            int sFVer = 0;
            int nCommitCount = 0;

            try
            {
                // Database rows are committed in batches of 10000 on the two Linux variants and
                // 1000 otherwise. The same platform test sets nThumbnailWriteCount below.
                if (objGlobal.IDRIVEAPPLICATION == GlobalType.BRIVEDOR_APPLICATION.LINUX_PORTABLE
                    || objGlobal.IDRIVEAPPLICATION == GlobalType.BRIVEDOR_APPLICATION.LINUX_DRIVE)
                {
                    nCommitCount = 10000;
                }
                else
                {
                    nCommitCount = 1000;
                }

                // The GetCompName result is used to build the Linux database key "/" + sUserName +
                // path.
                sUserName = objUtil.GetCompName(objEngine.sUsername);

                // Empty or whitespace-only input means the engine wrote nothing new.
                // PopulateProgress ignores the false result.
                if (sXMLData.Trim() == "")
                {
                    return false;
                }

                #region XMLPARSER
                if (objGlobal.IDRIVEAPPLICATION == GlobalType.BRIVEDOR_APPLICATION.LINUX_PORTABLE
                    || objGlobal.IDRIVEAPPLICATION == GlobalType.BRIVEDOR_APPLICATION.LINUX_DRIVE)
                {
                    nThumbnailWriteCount = 50;
                }
                else
                {
                    nThumbnailWriteCount = 100;
                }

                // Splitting on both '\n' and '\r' leaves an empty entry between the halves of
                // every CRLF. The empty check skips those entries, but they still count toward the
                // index i.
                barr = sXMLData.Split(new char[2] { '\n', '\r' });

                if (barr.Length >= 0)
                {                        
                    GlobalType.Progress objProgress;
                    for (i = 0; i < barr.Length; i++)
                    {
                        // A new Progress for every line means no attribute from the previous line
                        // carries over. A line that holds no tag leaves per unset and takes no
                        // completion branch.
                        objProgress = new GlobalType.Progress();

                        //parse the concern portions form string.
                        if (barr[i] != "")
                        {
                            bsData = barr[i];
                            #region XMLPARSER_EXTRACT
                            //cleaning bsdata
                            int icp = bsData.IndexOf('<');
                            // Text before the first '<' and after the last "/>" is cut away.
                            // Example: "xx <p fname=\"a\"/> yy" becomes "<p fname=\"a\"/>". A '<'
                            // already at index 0 needs no cut, hence the test icp > 0.
                            if (icp > 0)
                            {
                                bsData = bsData.Substring(icp);
                            }

                            icp = bsData.LastIndexOf("/>");
                            if (icp > 0)
                            {
                                bsData = bsData.Substring(0, icp + 2);
                            }

                            // Only lines that now begin with '<' and end with "/>" are treated as
                            // progress; anything else is skipped for this line.
                            if (bsData.StartsWith("<")
                                && bsData.EndsWith("/>"))
                            {
                                //the file version attribute, zero or below is skipped
                                bsTmp = objUtil.GetAttributeValue("file_ver=\"", bsData);
                                // bsTmp keeps the raw file_ver text, and it is parsed again as a
                                // 16-bit value when the database row is written. A missing
                                // attribute gives "" and the line goes on.
                                if (bsTmp != "" && (int.Parse(objUtil.ConvertToType("Int32", bsTmp)) <= 0))
                                {
                                    continue;
                                }
                                objProgress.fname = objUtil.GetAttributeValue("fname=\"", bsData);
                                objProgress.size = objUtil.GetAttributeValue("size=\"", bsData);
                                objProgress.per = objUtil.GetAttributeValue("per=\"", bsData);
                                objProgress.rate_trf = objUtil.GetAttributeValue("rate_trf=\"", bsData);
                                // dTpercent holds the number KeepOnlyNumbers takes from the rate
                                // text. When that is 0, the window is shown a fixed "500kB/s"
                                // instead.
                                dTpercent = objUtil.KeepOnlyNumbers(objProgress.rate_trf);

                                if (dTpercent == 0)
                                {
                                    objProgress.rate_trf = "500kB/s";
                                }
                                objProgress.op = objUtil.GetAttributeValue("trf_type=\"", bsData);
                                objProgress.tot_sz = objUtil.GetAttributeValue("tot_sz=\"", bsData);
                                // Missing totals become "0", so the later Int64 conversions always
                                // get a digit string.
                                if (objProgress.tot_sz == null || objProgress.tot_sz == "")
                                {
                                    objProgress.tot_sz = "0";
                                }                                    
                                objProgress.tottrf_sz = objUtil.GetAttributeValue("tottrf_sz=\"", bsData);
                                if (objProgress.tottrf_sz == null || objProgress.tottrf_sz == "")
                                {
                                    objProgress.tottrf_sz = "0";
                                }

                                // A completed in-sync file adds its own size to dSyncCumSize only
                                // the first time its name is seen, because HashSet.Add returns
                                // false for a repeat. Every other line raises dCumSize to
                                // tottrf_sz when that is larger, so dCumSize never goes down
                                // within a run.
                                if (objProgress.op == "FILE IN SYNC"
                                && objProgress.per == "100%"
                                && objGlobal.HSH_SYNC_UNIQUE.Add(objProgress.fname))
                                {
                                    objEngine.dSyncCumSize = objEngine.dSyncCumSize + long.Parse(objUtil.ConvertToType("Int64", objProgress.size));
                                }
                                else
                                {
                                    if (objEngine.dCumSize < long.Parse(objUtil.ConvertToType("Int64", objProgress.tottrf_sz)))
                                        objEngine.dCumSize = long.Parse(objUtil.ConvertToType("Int64", objProgress.tottrf_sz));
                                }

                                bOperation = true;
                                // The transfer type is mapped to a code: FULL to "1", INCREMENTAL
                                // to "2", FILE IN SYNC to "4". Any other text stays as written and
                                // matches none of the completion branches below.
                                if (objProgress.op == "FULL")
                                {
                                    objProgress.op = "1";
                                }
                                else if (objProgress.op == "INCREMENTAL")
                                {
                                    objProgress.op = "2";
                                }
                                else if (objProgress.op == "FILE IN SYNC")
                                {
                                    // In-sync lines reach the window only every fifth time.
                                    // incrCnt counts them within this call, and bOperation is true
                                    // on the 5th, 10th and so on, which cuts the message load when
                                    // many files are unchanged.
                                    bOperation = false;
                                    objProgress.op = "4";
                                    incrCnt++;
                                    if (incrCnt % 5 == 0)
                                    {
                                        incrCnt = 0;
                                        bOperation = true;
                                    }
                                }

                                // In sets of fewer than 100 files every line is sent, whatever its
                                // type.
                                if (objGlobal.TotalFileCnt < 100)
                                {
                                    bOperation = true;
                                }

                                // The overall total is finished runs (prvCumSize), plus this
                                // engine's transferred and in-sync bytes, plus the other engine's
                                // bytes passed in. It is only replaced when larger, so a retry
                                // that zeroes an engine's counters cannot lower it.
                                if ((prvCumSize + objEngine.dCumSize +
                                                            objEngine.dSyncCumSize + OtherEnginedCumSize) > TotalCumTrfSize)
                                {
                                    //cumulative bytes transferred, to be send to progress.
                                    TotalCumTrfSize = prvCumSize + objEngine.dCumSize +
                                                            objEngine.dSyncCumSize + OtherEnginedCumSize;
                                }

                                // RemainTrfSize can be zero or negative once more bytes are
                                // reported than the set size. The estimate below is then not
                                // recomputed.
                                RemainTrfSize = objGlobal.TotalBkSetSize - TotalCumTrfSize;

                                DateTime tt2 = System.DateTime.Now;

                                // Retry and pause time are taken off the elapsed transfer time,
                                // each only when the span is at least that long, so tt never goes
                                // negative. Example: 600 s since TOTAL_TRF_TIME, with 120 s of
                                // retries and 60 s paused, leaves 420 s.
                                tt = tt2.Subtract(TOTAL_TRF_TIME);

                                if (tt >= TOTAL_RETRY_TIME)
                                    tt -= TOTAL_RETRY_TIME;

                                if (tt >= TOTAL_PAUSE_TIME)
                                    tt -= TOTAL_PAUSE_TIME;

                                if (RemainTrfSize > 0)
                                {
                                    // Continuing the example: 420 s for 200 MB done with 600 MB
                                    // left gives 1260 s, shown as 00:21:00.
                                    tEstdTime = CalculateEstimatedTime(RemainTrfSize, tt.TotalSeconds, long.Parse(TotalCumTrfSize.ToString()));
                                }

                                tt1 = System.TimeSpan.FromSeconds(tEstdTime);

                                // The estimate is built from the TimeSpan Hours, Minutes and
                                // Seconds parts. CalculateEstimatedTime keeps it at or under 12
                                // hours.
                                sTmLeft = string.Format("{0:D2}:{1:D2}:{2:D2}", tt1.Hours, tt1.Minutes, tt1.Seconds);

                                // The percentage is 100 × bytes done ÷ set size. Example: 250 of
                                // 1000 bytes gives 25. It only rises, a zero set size leaves it as
                                // it was, and the rounded value is then clamped to 0..100.
                                if (objGlobal.TotalBkSetSize > 0)
                                {
                                    double xx = (TotalCumTrfSize) * 100.0;
                                    if (nTotpercentage < ((double)(xx / objGlobal.TotalBkSetSize)))
                                        nTotpercentage = (double)((double)xx / objGlobal.TotalBkSetSize);
                                }


                                if ((Math.Round(nTotpercentage, 0)) > 100)
                                    nTotpercentage = 100;

                                if ((Math.Round(nTotpercentage, 0)) < 0)
                                    nTotpercentage = 0;

                                // Names are shown with backslashes for backups and forward slashes
                                // for restores. This decides the separators checked by the
                                // drive-letter step below.
                                if (objEngine.opType.ToLower() == "backup")
                                {
                                    bsFile = objProgress.fname.Replace("/", "\\");
                                }
                                else
                                {
                                    bsFile = objProgress.fname.Replace("\\", "/");
                                }

                                DateTime te = System.DateTime.Now;
                                TimeSpan tElapsed = te.Subtract(OPER_STARTTIME);
                                //frndly message
                                sTmElapsed = string.Format("{0:D2}:{1:D2}:{2:D2}", tElapsed.Hours, tElapsed.Minutes, tElapsed.Seconds);


                                //to handle non-mirror path handling                            
                                if (objGlobal.NO_MIRROR_TRF
                                    && (objProgress.op.ToLower() == "1"
                                        || objProgress.op.ToLower() == "2"
                                        || objProgress.op.ToLower() == "4"))
                                {
                                    // For no-mirror transfers, the engine's source prefix is put
                                    // in front of the reported name. ExecuteBackupThreads sets
                                    // that prefix from RetrieveNoMirrorSrc. For backups the result
                                    // is then turned into a Windows path.
                                    if ((null != objEngine.no_mirror_src || "" != objEngine.no_mirror_src)
                                        && "" != bsFile)
                                    {
                                        bsFile = objEngine.no_mirror_src + bsFile;
                                        if (objEngine.opType.ToLower() == "backup")
                                        {
                                            //win format front slash
                                            bsFile = objUtil.ConvertToWinPath(bsFile);
                                        }
                                    }
                                }
                                else
                                {
                                    if (objEngine.opType.ToLower() == "backup")
                                    {
                                        //inserted : for proper backup path
                                        if (bsFile.Length >= 2 && bsFile.Substring(1, 1) == "\\")
                                        {
                                            if (bsFile.Substring(0, 2) != "\\\\")
                                            {
                                                bsFile = bsFile.Insert(1, ":");
                                            }
                                        }
                                    }
                                }

                                // The progress item carries the escaped name, type code, file
                                // size, overall bytes done, set size, rate, rounded percent,
                                // elapsed time and time left, with bckstart fixed at "0".
                                BuildXMLOutput(bsFile,
                                                objProgress.op,
                                                objProgress.size,
                                                TotalCumTrfSize.ToString(),
                                                objGlobal.TotalBkSetSize.ToString(),
                                                objProgress.rate_trf,
                                                Math.Round(nTotpercentage, 0).ToString(),
                                                sTmElapsed,
                                                sTmLeft,
                                                "0",
                                                objEngine.opType,
                                                out XMLOUTDATA);

                                // iotType marks the message for SendOutData: 1 for backup, 2 for
                                // restore, and 0 for any other op type.
                                int iotType = 0;
                                if (objEngine.opType.ToLower() == "backup")
                                {
                                    iotType = 1;
                                }
                                else if (objEngine.opType.ToLower() == "restore")
                                {
                                    iotType = 2;
                                }
                                if (bOperation)
                                {
                                    objUtil.SendOutData(XMLOUTDATA, iotType, hwnd);
                                }
                                // A well-formed line shows the engine is making progress, so its
                                // count of consecutive retries goes back to zero. Only unbroken
                                // failures add up toward nRetryCnt.
                                objEngine.nTotRetryCount = 0; //to reset the retry count                                
                            }

                            // 100 per indicated process is complete.
                            if (objProgress.per == "100%")
                            {
                                outMessage = "";
                                // wversion is OPER_STARTTIME as a 14-digit year, month, day, hour,
                                // minute and second stamp. Every database row written in this run
                                // shares it.
                                string wversion = string.Format("{0:D4}{1:D2}{2:D2}{3:D2}{4:D2}{5:D2}", OPER_STARTTIME.Year, OPER_STARTTIME.Month, OPER_STARTTIME.Day, OPER_STARTTIME.Hour, OPER_STARTTIME.Minute, OPER_STARTTIME.Second);
                                // The image check is skipped for in-sync files, so they never join
                                // a thumbnail list. A result of 1 feeds the image list below, and
                                // 2 only sets sDestPath.
                                if (objProgress.op.ToLower() != "4")
                                {
                                    ImageFile = objUtil.CheckforImageFile(bsFile);
                                }
                                else
                                {
                                    ImageFile = 0;
                                }

                                if (objProgress.op.ToLower() == "1")
                                {
                                    // HSH_SUC_ERR.Add lets a path count once in TotalFileCnt_Succ,
                                    // even if its 100% line is reported again or a retried list
                                    // sends it again.
                                    if (objGlobal.HSH_SUC_ERR.Add(bsFile))
                                    {
                                        objGlobal.TotalFileCnt_Succ++;
                                        outMessage = "[Full " + objEngine.opType + "][" +
                                                                    objUtil.RemoveSepcificString(bsFile, "_IBVER") + "][Size: "
                                                                    + objUtil.FormatSize(long.Parse(objUtil.ConvertToType("Int64", objProgress.size))) + "]";
                                        if (objEngine.opType.ToLower() == "backup"
                                            && objLDBOPer != null)
                                        {
                                            // Every nCommitCount rows the pending rows are
                                            // committed and the counter starts again. On the Linux
                                            // variants the temp database is also closed and
                                            // renamed for merging, and a new timestamp-named temp
                                            // file is opened, so each batch lands in its own file.
                                            // The dbRecCount != 0 test stops a commit before the
                                            // first row.
                                            if ((dbRecCount % nCommitCount == 0)
                                                && (dbRecCount != 0)
                                                && objLDBOPer != null
                                                && objEngine.opType.ToLower() == "backup")
                                            {
                                                objLDBOPer.DB_Commit();
                                                dbRecCount = 0;
                                                if (objGlobal.IDRIVEAPPLICATION == GlobalType.BRIVEDOR_APPLICATION.LINUX_PORTABLE
                                                        || objGlobal.IDRIVEAPPLICATION == GlobalType.BRIVEDOR_APPLICATION.LINUX_DRIVE)
                                                {
                                                    objLDBOPer.DB_UnInitializeLocalDB();
                                                    objUtil.RenameIBTFileForMerge(objGlobal.sPortablePath + "\\", sTempLDBName);
                                                    if (objLDBOPer == null)
                                                    {
                                                        objLDBOPer = new EVSLDBOPerations(objGlobal.sPortablePath,
                                                                                            EXEPATH);
                                                    }
                                                    objUtil.CreateTimeStampFile(ref sTempLDBName);
                                                    sTempLDBName = sTempLDBName.Replace(" ", "_") + ".temp";
                                                    objLDBOPer.DB_InitializePortableDB(objGlobal.sPortablePath,
                                                                                        objEngine.sUsername, 0, sTempLDBName);
                                                }
                                            }
                                            if (objEngine.opType.ToLower() == "backup"
                                                && objLDBOPer != null)
                                            {
                                                // The database key is the destination path. On Linux
                                                // it is "/" + the GetCompName result + the Unix-form
                                                // local path. Elsewhere it is sDestPath + path, with
                                                // the path's leading slashes dropped when sDestPath
                                                // already ends in '/': "/dest/" and "/a.txt" give
                                                // "/dest/a.txt", not "/dest//a.txt".
                                                string chkPath = objUtil.ConvertToUnixPath(bsFile);
                                                string destPath = objUtil.ConvertToUnixPath(objEngine.sDestPath);
                                                if (objGlobal.IDRIVEAPPLICATION == GlobalType.BRIVEDOR_APPLICATION.LINUX_PORTABLE
                                                        || objGlobal.IDRIVEAPPLICATION == GlobalType.BRIVEDOR_APPLICATION.LINUX_DRIVE)
                                                {
                                                    destPath_db = "/" + sUserName + chkPath;
                                                }
                                                else
                                                {
                                                    if (chkPath.StartsWith("/") && objEngine.sDestPath.EndsWith("/"))
                                                    {
                                                        chkPath = chkPath.TrimStart(new char[] { '/' });
                                                    }
                                                    destPath_db = objEngine.sDestPath + chkPath;
                                                }
                                                // The modified time comes from the local file in the
                                                // given format. The size stored is the one the
                                                // engine reported.
                                                objUtil.GetFileFolderDetails(true, bsFile, "YYYY/MM/DD hh:mm:ss", out fileSizeB, out fileModified);
                                                sFVer = Int16.Parse(objUtil.ConvertToType("int16", bsTmp));
                                                // Full transfers insert a new row, flagged true for
                                                // image files. A result of 2 inserts nothing, though
                                                // dbRecCount still counts it.
                                                if (ImageFile == 0)
                                                {
                                                    objLDBOPer.DB_InsertRecordDB(destPath_db, Convert.ToString(long.Parse(objUtil.ConvertToType("Int64", objProgress.size))),
                                                    sFVer, fileModified, wversion, false);
                                                }
                                                else if (ImageFile == 1)
                                                {
                                                    objLDBOPer.DB_InsertRecordDB(destPath_db, Convert.ToString(long.Parse(objUtil.ConvertToType("Int64", objProgress.size))),
                                                    sFVer, fileModified, wversion, true);
                                                }
                                                dbRecCount++;
                                            }
                                        }

                                    }

                                }
                                else if (objProgress.op.ToLower() == "2")
                                {
                                    if (objGlobal.HSH_SUC_ERR.Add(bsFile))
                                    {
                                        // Incremental transfers use the same once-per-path count,
                                        // commit batching and key building as full ones.
                                        objGlobal.TotalFileCnt_Succ++;
                                        outMessage = "[Incremental " + objEngine.opType + "][" +
                                                                    objUtil.RemoveSepcificString(bsFile, "_IBVER") + "][Size: "
                                                                    + objUtil.FormatSize(long.Parse(objUtil.ConvertToType("Int64", objProgress.size))) + "]";
                                        if ((dbRecCount % nCommitCount == 0)
                                                && (dbRecCount != 0)
                                                && objLDBOPer != null
                                                && objEngine.opType.ToLower() == "backup")
                                        {
                                            objLDBOPer.DB_Commit();
                                            dbRecCount = 0;
                                            if (objGlobal.IDRIVEAPPLICATION == GlobalType.BRIVEDOR_APPLICATION.LINUX_PORTABLE
                                                    || objGlobal.IDRIVEAPPLICATION == GlobalType.BRIVEDOR_APPLICATION.LINUX_DRIVE)
                                            {
                                                objLDBOPer.DB_UnInitializeLocalDB();
                                                objUtil.RenameIBTFileForMerge(objGlobal.sPortablePath + "\\", sTempLDBName);
                                                if (objLDBOPer == null)
                                                {
                                                    objLDBOPer = new EVSLDBOPerations(objGlobal.sPortablePath,
                                                                                        EXEPATH);
                                                }
                                                objUtil.CreateTimeStampFile(ref sTempLDBName);
                                                sTempLDBName = sTempLDBName.Replace(" ", "_") + ".temp";
                                                objLDBOPer.DB_InitializePortableDB(objGlobal.sPortablePath,
                                                                                    objEngine.sUsername, 0, sTempLDBName);
                                            }
                                        }
                                        if (objEngine.opType.ToLower() == "backup"
                                                && objLDBOPer != null)
                                        {
                                            string chkPath = objUtil.ConvertToUnixPath(bsFile);
                                            string destPath = objUtil.ConvertToUnixPath(objEngine.sDestPath);
                                            if (objGlobal.IDRIVEAPPLICATION == GlobalType.BRIVEDOR_APPLICATION.LINUX_PORTABLE
                                                    || objGlobal.IDRIVEAPPLICATION == GlobalType.BRIVEDOR_APPLICATION.LINUX_DRIVE)
                                            {
                                                destPath_db = "/" + sUserName + chkPath;
                                            }
                                            else
                                            {
                                                if (chkPath.StartsWith("/") && objEngine.sDestPath.EndsWith("/"))
                                                {
                                                    chkPath = chkPath.TrimStart(new char[] { '/' });
                                                }
                                                destPath_db = objEngine.sDestPath + chkPath;
                                            }
                                            sFVer = Int16.Parse(objUtil.ConvertToType("int16", bsTmp));
                                            objUtil.GetFileFolderDetails(true, bsFile, "YYYY/MM/DD hh:mm:ss", out fileSizeB, out fileModified);

                                            // Incremental files update their existing row, passing
                                            // 1 and an image check made here instead of the
                                            // ImageFile value.
                                            objLDBOPer.DB_UpdateRecordDB(destPath_db, Convert.ToString(long.Parse(objUtil.ConvertToType("Int64", objProgress.size))),
                                                                         sFVer, fileModified, 1,
                                                                         wversion, objUtil.CheckforImageFile(bsFile));
                                            dbRecCount++;
                                        }
                                    }
                                }
                                else if (objProgress.op.ToLower() == "4")
                                {
                                    if (objGlobal.HSH_SUC_ERR.Add(bsFile))
                                    {
                                        // In-sync files are counted in TotalFileCnt_Sync and never
                                        // set outMessage, so they add no success line to the
                                        // session log.
                                        objGlobal.TotalFileCnt_Sync++;

                                        if ((dbRecCount % nCommitCount == 0)
                                                && (dbRecCount != 0)
                                                && objLDBOPer != null
                                                && objEngine.opType.ToLower() == "backup")
                                        {
                                            objLDBOPer.DB_Commit();
                                            dbRecCount = 0;
                                            if (objGlobal.IDRIVEAPPLICATION == GlobalType.BRIVEDOR_APPLICATION.LINUX_PORTABLE
                                                    || objGlobal.IDRIVEAPPLICATION == GlobalType.BRIVEDOR_APPLICATION.LINUX_DRIVE)
                                            {
                                                objLDBOPer.DB_UnInitializeLocalDB();
                                                objUtil.RenameIBTFileForMerge(objGlobal.sPortablePath + "\\", sTempLDBName);
                                                if (objLDBOPer == null)
                                                {
                                                    objLDBOPer = new EVSLDBOPerations(objGlobal.sPortablePath,
                                                                                        EXEPATH);
                                                }
                                                objUtil.CreateTimeStampFile(ref sTempLDBName);
                                                sTempLDBName = sTempLDBName.Replace(" ", "_") + ".temp";
                                                objLDBOPer.DB_InitializePortableDB(objGlobal.sPortablePath,
                                                                                    objEngine.sUsername, 0, sTempLDBName);
                                            }
                                        }
                                        if (objEngine.opType.ToLower() == "backup"
                                                && objLDBOPer != null)
                                        {
                                            string chkPath = objUtil.ConvertToUnixPath(bsFile);
                                            string destPath = objUtil.ConvertToUnixPath(objEngine.sDestPath);
                                            if (objGlobal.IDRIVEAPPLICATION == GlobalType.BRIVEDOR_APPLICATION.LINUX_PORTABLE
                                                    || objGlobal.IDRIVEAPPLICATION == GlobalType.BRIVEDOR_APPLICATION.LINUX_DRIVE)
                                            {
                                                destPath_db = "/" + sUserName + chkPath;
                                            }
                                            else
                                            {
                                                if (chkPath.StartsWith("/") && objEngine.sDestPath.EndsWith("/"))
                                                {
                                                    chkPath = chkPath.TrimStart(new char[] { '/' });
                                                }
                                                destPath_db = objEngine.sDestPath + chkPath;
                                            }
                                            objUtil.GetFileFolderDetails(true, bsFile, "YYYY/MM/DD hh:mm:ss", out fileSizeB, out fileModified);
                                            // The update for in-sync files passes -2 where the
                                            // other branches pass the file_ver value.
                                            objLDBOPer.DB_UpdateRecordDB(destPath_db, Convert.ToString(long.Parse(objUtil.ConvertToType("Int64", objProgress.size))),
                                                                         -2, fileModified, 1,
                                                                         wversion, objUtil.CheckforImageFile(bsFile));
                                            dbRecCount++;
                                        }
                                    }
                                }

                                //empty the suc err log table periodically.
                                if (!bRetainOutputFile)
                                {
                                    // Unless outputs are kept, both de-duplication sets are
                                    // emptied once they pass 10000 entries, which caps their
                                    // memory. A path reported again after a clear is counted
                                    // again.
                                    if (objGlobal.HSH_SUC_ERR.Count > 10000)
                                    {
                                        objGlobal.HSH_SUC_ERR.Clear();
                                    }
                                    if (objGlobal.HSH_SYNC_UNIQUE.Count > 10000)
                                    {
                                        objGlobal.HSH_SYNC_UNIQUE.Clear();
                                    }
                                }

                                //log message for trasnsferred record.
                                bsData = "";
                                bsData = "[" + System.DateTime.Now.ToString("MM/dd/yyyy H:mm:ss").ToString() + "] ";
                                if (outMessage.Trim() != "")
                                {
                                    bsLogData = bsLogData + "[SUCCESS] " + bsData + "[" +
                                                        outMessage + "]\r\n";
                                    logMessage = logMessage + "<file fname=\"" + bsFile + "\" fsize=\"" + objProgress.size +
                                                 "\" trfrate=\"" + objProgress.rate_trf + "\" telapse=\""
                                                 + sTmElapsed + "\" opType=\"" + objEngine.opType + "\"/>\r\n";
                                }

                                //write only in the case of incremental / full transfer...no image creation for sync files
                                string sDestPath = "";

                                // An image file adds "local<<remote" to sImageFileList, where
                                // remote is sDestPath plus the local name in Unix form. On Linux
                                // the portable root in sDestPath is first replaced with "/".
                                if (ImageFile == 1)
                                {
                                    if (null != objEngine.sDestPath && "" != objEngine.sDestPath)
                                    {
                                        sDestPath = objEngine.sDestPath;
                                    }                                            

                                    if (objGlobal.IDRIVEAPPLICATION == GlobalType.BRIVEDOR_APPLICATION.WINDOWS_APPLICATION)
                                    {
                                        sImageFileList = sImageFileList + bsFile + "<<" + objUtil.ConvertToUnixPath(sDestPath + bsFile) + "\n";
                                    }
                                    else if (objGlobal.IDRIVEAPPLICATION == GlobalType.BRIVEDOR_APPLICATION.LINUX_PORTABLE
                                            || objGlobal.IDRIVEAPPLICATION == GlobalType.BRIVEDOR_APPLICATION.LINUX_DRIVE)
                                    {
                                        sDestPath = sDestPath.Replace(objGlobal.sPortablePath, "/");
                                        sImageFileList = sImageFileList + bsFile + "<<" + objUtil.ConvertToUnixPath(sDestPath + bsFile) + "\n";
                                    }
                                    nThumbnailDumpCount++;
                                }
                                else if (ImageFile == 2)
                                {
                                    if (null != objEngine.sDestPath && "" != objEngine.sDestPath)
                                    {
                                        sDestPath = objEngine.sDestPath;
                                    }
                                }

                                // This flush sits inside the completed-file branch, so it runs
                                // when a completed line lands on an index that is a multiple of
                                // 100. The write after the loop handles the rest. Trailing
                                // newlines are trimmed first.
                                if ((i % 100 == 0) && (i != 0))
                                {
                                    bsLogData = bsLogData.TrimEnd(new char[] { '\r', '\n' });
                                    if (bsLogData.TrimEnd(new char[] { '\r', '\n' }).Trim() != "")
                                    {
                                        objUtil.Write_Log_Bulk(APPDATA_PATH + IBCOMMON + "\\Session\\" + objEngine.opType + "\\", objEngine.sSessionFile, bsLogData);
                                        bsLogData = "";
                                    }
                                }

                                // Once 20 image paths have built up, the list is written out.
                                // Windows appends to the one file named by
                                // IMG_THMB_DUMP_FILE_NAME; Linux writes a new file under a fresh
                                // GUID name with ".imglst". The GUID name replaces the timestamp
                                // just made and is queued in ThumbCreationList, and nImageFileCnt
                                // counts the flush.
                                if (sImageFileList.TrimEnd(new char[] { '\n' }) != "" && nThumbnailDumpCount >= 20) //dump the thumbnail path to list.
                                {                                            
                                    string dDate_TS = "";
                                    objUtil.CreateTimeStampFile(ref dDate_TS);
                                    dDate_TS = Guid.NewGuid().ToString() + ".imglst";
                                    if (objGlobal.IDRIVEAPPLICATION == GlobalType.BRIVEDOR_APPLICATION.WINDOWS_APPLICATION)
                                    {
                                        //old backup image list
                                        objUtil.WriteFile_Append(APPDATA_PATH + IBCOMMON + "\\" + objEngine.sUsername + "\\", IMG_THMB_DUMP_FILE_NAME,
                                                                    sImageFileList, System.Text.Encoding.Unicode);
                                    }
                                    else if (objGlobal.IDRIVEAPPLICATION == GlobalType.BRIVEDOR_APPLICATION.LINUX_PORTABLE
                                            || objGlobal.IDRIVEAPPLICATION == GlobalType.BRIVEDOR_APPLICATION.LINUX_DRIVE)
                                    {
                                        objUtil.WriteFile_Append(APPDATA_PATH + IBCOMMON + "\\" + objEngine.sUsername + "\\", dDate_TS,
                                                                sImageFileList, System.Text.Encoding.Unicode);
                                    }
                                    ThumbCreationList.Add(dDate_TS);
                                    sImageFileList = "";
                                    nImageFileCnt++;
                                    nThumbnailDumpCount = 0;
                                }
                            }
                            #endregion
                        }// if (bsData != "")
                    }// for i
                    // The session log lines left after the loop are written out for backups only.
                    bsLogData = bsLogData.TrimEnd(new char[] { '\r', '\n' }); //to eleminate new lines at the end
                    if (bsLogData.TrimEnd(new char[] { '\r', '\n' }).Trim() != "" && objEngine.opType.ToLower() == "backup")
                    {
                        objUtil.Write_Log_Bulk(APPDATA_PATH + IBCOMMON + "\\Session\\" + objEngine.opType + "\\", objEngine.sSessionFile, bsLogData);
                    }

                    // Leftover image paths are written only when 20 or more remain. A smaller
                    // remainder stays in sImageFileList for later calls, and DoBackup writes it at
                    // the end. nImageFileCnt is not raised for this write.
                    if (sImageFileList.TrimEnd(new char[] { '\n' }) != "" && nThumbnailDumpCount >= 20) //dump the thumbnail path to list.
                    {                            
                        string dDate_TS = "";

                        objUtil.CreateTimeStampFile(ref dDate_TS);
                        dDate_TS = Guid.NewGuid().ToString() + ".imglst";
                        if (objGlobal.IDRIVEAPPLICATION == GlobalType.BRIVEDOR_APPLICATION.WINDOWS_APPLICATION)
                        {
                            //old backup image list
                            objUtil.WriteFile_Append(APPDATA_PATH + IBCOMMON + "\\" + objEngine.sUsername + "\\", IMG_THMB_DUMP_FILE_NAME,
                                                        sImageFileList, System.Text.Encoding.Unicode);
                        }
                        else if (objGlobal.IDRIVEAPPLICATION == GlobalType.BRIVEDOR_APPLICATION.LINUX_PORTABLE
                                || objGlobal.IDRIVEAPPLICATION == GlobalType.BRIVEDOR_APPLICATION.LINUX_DRIVE)
                        {
                            objUtil.WriteFile_Append(APPDATA_PATH + IBCOMMON + "\\" + objEngine.sUsername + "\\", dDate_TS,
                                                    sImageFileList, System.Text.Encoding.Unicode);
                        }
                        ThumbCreationList.Add(dDate_TS);
                        sImageFileList = "";
                        nThumbnailDumpCount = 0;
                    }
                }
                #endregion

                return true;
            }
            catch (Exception ex)
            {
                objGlobal.OPER_ABORT = true;
                objUtil.Write_Trace("Error in BackupOutputParser - " + ex.ToString());
                return false;
            }
        }
        #endregion

        #region Build Log File
        /*
	    Function         :  BuildLogOutput
	    Description      :  This function will create XML output for sending output to output window.

	    Return           :  none 
	    In params        :  

	    Out params       :  writes to passed string
       */
        private bool BuildXMLOutput(  string sFileName,
                                string sBckType,
                                string sFileSize,
                                string sCumulativeSize,
                                string sTotTrfSize,
                                string strfRate,
                                string sTotPercentage,
                                string sTimeElapsed,
                                string sTimeLeft,
                                string sBckstart, 
                                string sOpType, 
                                out string sOutBuffer)
        {
            string xmldata = "";
            try
            {
                // Only the file name is escaped, for the five XML special characters. '&' goes
                // first so the entities added after it are not escaped again: "a&b<c" becomes
                // "a&amp;b&lt;c". The other values are inserted as passed, and desc is always
                // empty.
                string dSwapName = sFileName;

                dSwapName = dSwapName.Replace("&", "&amp;");
                dSwapName = dSwapName.Replace("<", "&lt;");
                dSwapName = dSwapName.Replace(">", "&gt;");
                dSwapName = dSwapName.Replace("'", "&apos;");
                dSwapName = dSwapName.Replace("\"", "&quot;");

                xmldata = "<item desc=\"\" fname=\"" + dSwapName + "\" type=\"" + sBckType +
                          "\" fsize=\"" + sFileSize + "\" cumsize=\"" + sCumulativeSize +
                          "\" totrfsize=\"" + sTotTrfSize + "\" trfrate=\"" + strfRate +
                          "\" totpers=\"" + sTotPercentage + "\" telapse=\"" + sTimeElapsed +
                          "\" tleft=\"" + sTimeLeft + "\" bckstart=\"" + sBckstart + "\" opType=\"" + sOpType + "\"/>";

                sOutBuffer = xmldata;
                return true;
            }
            catch (Exception)
            {
                sOutBuffer = "";
                return false;
            }
        }        
        #endregion

        #region Get Throttle Value
        private bool GetThottleValue(string sFileName, string opType, long hwnd)
        {
            string sValue = "";
            string sPauseValue = "";
            Util objUtil=new Util(APPDATA_PATH, EXEPATH);
            ProcessStartInfo psinfo = new ProcessStartInfo();
            Process p = new Process();
            try
            {
                // Runs only when the caller passes "backup" in lower case. The order is:
                // PAUSEBACKUP = 1 pauses with "-1". Otherwise, if AUTOPAUSECHECK = 1,
                // BackupIdleState picks BANDWIDTHPAUSE (state "1") or BANDWIDTH (state "0" or
                // empty) from the AUTOPAUSE section. Otherwise BANDWIDTH is read from the
                // ELMERAIDRIVE section. Empty or "0" means no limit, and each result goes to
                // SetThrottleValue.
                if (opType == "backup")
                {

                    objUtil.ReadUserProfile(APPDATA_PATH + IBCOMMON + "\\",                    
                                                    IBWINIDRIVEINI,
                                                    ELMERAIDRIVE,
                                                    "PAUSEBACKUP", ref sPauseValue);
                    if (sPauseValue.Trim() == "1")
                    {
                        SetThrottleValue("-1", sFileName, hwnd);                        
                        return true;
                    }

                    objUtil.ReadUserProfile(APPDATA_PATH + IBCOMMON + "\\",
                                                IBWINIDRIVEINI,
                                                ELMERAIDRIVE,
                                                "AUTOPAUSECHECK", ref sPauseValue);
                    if (sPauseValue.Trim() == "1")
                    {
                        //launch idleprocess
                        if (!blaunchAutoPause)
                        {
                            // The idle watcher is started hidden, with no window, only when it is
                            // not already running. BackupIdleState is then set to "0" in
                            // AutoPause.ini before the first read, and blaunchAutoPause stops both
                            // steps from repeating.
                            if (!objUtil.IsExeRunning(IDL_EXE_PAUSE, false))
                            {
                                psinfo.FileName = (EXEPATH + IDL_EXE_PAUSE);
                                psinfo.CreateNoWindow = true;
                                psinfo.UseShellExecute = false;
                                psinfo.WindowStyle = ProcessWindowStyle.Hidden;
                                Process.Start(psinfo);
                            }

                            objUtil.WriteUserProfile(APPDATA_PATH + IBCOMMON + "\\",
                                               "AutoPause.ini",
                                               "AUTOPAUSE",
                                               "BackupIdleState", "0");
                            blaunchAutoPause = true;
                        }


                        objUtil.ReadUserProfile(APPDATA_PATH + IBCOMMON + "\\",
                                               "AutoPause.ini",
                                               "AUTOPAUSE",
                                               "BackupIdleState", ref sPauseValue);
                        // sPauseValue now holds BackupIdleState. A value other than "1", "0" or
                        // empty leaves the throttle as it was.
                        if (sPauseValue.Trim() == "1")
                        {
                            objUtil.ReadUserProfile(APPDATA_PATH + IBCOMMON + "\\",
                                                IBWINIDRIVEINI,
                                                "AUTOPAUSE",
                                                "BANDWIDTHPAUSE", ref sValue);
                            if (sValue.Trim() == "" || sValue.Trim() == "0")
                            {
                                SetThrottleValue("0", sFileName, hwnd);
                            }
                            else
                            {
                                SetThrottleValue(sValue, sFileName, hwnd);
                            }
                        }
                        else if (sPauseValue.Trim() == "" || sPauseValue.Trim() == "0")
                        {

                            objUtil.ReadUserProfile(APPDATA_PATH + IBCOMMON + "\\",
                                                IBWINIDRIVEINI,
                                                "AUTOPAUSE",
                                                "BANDWIDTH", ref sValue);

                            if (sValue.Trim() == "" || sValue == "0")
                            {
                                SetThrottleValue("0", sFileName, hwnd);
                            }
                            else
                            {
                                SetThrottleValue(sValue, sFileName, hwnd);
                            }
                        }                        
                    }
                    else
                    {
                        objUtil.ReadUserProfile(APPDATA_PATH + IBCOMMON + "\\",
                                                IBWINIDRIVEINI,
                                                ELMERAIDRIVE,
                                                "BANDWIDTH", ref sValue);

                        if (sValue.Trim() == "" || sValue == "0")
                        {
                            SetThrottleValue("0", sFileName, hwnd);
                        }

                        else
                        {
                            SetThrottleValue(sValue, sFileName, hwnd);
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in GetThottleValue. Reason: " + ex.Message);
                return false;
            }
        }
        #endregion
        #region Set Throttle Value
        private bool SetThrottleValue(string bwval, string sFileName, long hwnd)
        {
            Util objUtil = new Util(APPDATA_PATH, EXEPATH);
            try
            {
                // Only a change from nThrottleVal is acted on. "0" deletes the bandwidth file
                // under APPDATA_PATH and sends "100" with message type 15; any other value, "-1"
                // included, is written to that file and sent as is. Example: "512" twice writes
                // once, and a later "0" removes the file. GetPauseStatus reads the same file to
                // detect "-1".
                if (nThrottleVal != bwval)
                {
                    if (bwval.Trim() == "0")
                    {
                        if (File.Exists(APPDATA_PATH + sFileName))
                        {
                            File.Delete(APPDATA_PATH + sFileName);
                        }
                        objUtil.SendOutData("100", 15 , hwnd); //100 max value ...find other way if value too large
                    }
                    else
                    {
                        objUtil.WriteintoUTF8file(APPDATA_PATH, sFileName, bwval, true);
                        objUtil.SendOutData(bwval, 15 , hwnd);
                    }
                    nThrottleVal = bwval;
                }


                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion

        #region Calculate Estimated Time

        public double CalculateEstimatedTime(long sRemainingSize, double tTimeTaken, long trsnsferredSize)
        {
            double dRem_time = 0;
            try
            {
                // Time left = bytes left × seconds elapsed ÷ bytes done, assuming the rate so far
                // holds. Example: 600 left, 420 s, 200 done gives 1260 s. With zero bytes done the
                // division is in double, so positive time gives infinity, which lands in the cap
                // below.
                dRem_time = (sRemainingSize * tTimeTaken);
                dRem_time = dRem_time / trsnsferredSize;

                // A result of zero or less, such as when no time has passed yet, is shown as 5
                // seconds.
                if (dRem_time <= 0)
                {
                    dRem_time = 5;
                }

                // Estimates above 43200 s are replaced by a random whole number from 28800 to
                // 43199. The generator is seeded from the first eight hex digits of a new GUID, so
                // the value changes between calls instead of growing past 12 hours.
                if (dRem_time > 43200) // 12 hrs limit for time left. Time left will useful below 12 hrs.
                {
                    Random rand = new Random(int.Parse(Guid.NewGuid().ToString().Substring(0, 8), System.Globalization.NumberStyles.HexNumber));
                    int charCode = rand.Next(28800, 43200);
                    dRem_time = charCode;
                }


                return dRem_time;


            }
            catch (Exception )
            {
                return dRem_time;
            }
        }
        #endregion

        #region Get Pause Status

        private bool GetPauseStatus(Util objUtil, string sBWFile)
        {
            string sData = "";
            bool bValid = false;
            try
            {
                // Measures pause time. While the bandwidth file holds "-1", the first poll records
                // TOTAL_PAUSE_START_TIME. When the file is missing or holds anything else and a
                // pause is open, the span is added to TOTAL_PAUSE_TIME. ManageDualEngine calls
                // this only every 20th pass, so pause times are that coarse.
                if (File.Exists(APPDATA_PATH + sBWFile))
                {
                    objUtil.ReadUTF8file(APPDATA_PATH, sBWFile, ref sData, -1);
                    if (sData.Trim() == "-1")
                    {
                        if (!set_tot_st_time)
                        {
                            TOTAL_PAUSE_START_TIME = System.DateTime.Now;
                            set_tot_st_time = true;
                        }
                    }
                    else
                    {
                        bValid = true;
                    }

                }
                else
                {
                    bValid = true;
                }


                if (bValid && set_tot_st_time)
                {
                    TOTAL_PAUSE_TIME = TOTAL_PAUSE_TIME + (System.DateTime.Now.Subtract(TOTAL_PAUSE_START_TIME));
                    set_tot_st_time = false;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region ManageDualEngine
        /*
	    Function         :  ManageDualEngine
	    Description      :  To process the status of the engines, if output is available to process, 
                            will be send for processing
	    Return           :  true / false  
	    In params        :  objGlobal / objEngineA / objEngineB
	    Out params       :  none
	    */   
        private bool ManageDualEngine(EVSGlobals objGlobal, 
                                        EVSError objEVSError, 
                                        Util objUtil, 
                                        ref GlobalType.ENGINE objEngineA, 
                                        ref GlobalType.ENGINE objEngineB, 
                                        string sCLUCloseFile, 
                                        Process pWinProcess, long hwnd)
        {
            try
            {
                //check engine process is active or complete
                if (objEngineA.iStatus || objEngineA.bEof == false)
                {
                    PopulateProgress(objGlobal, objUtil, ref objEngineA, objEngineB.dCumSize + objEngineB.dSyncCumSize, hwnd);
                }
                
                if (objEngineB.iStatus || objEngineB.bEof == false)
                {
                    PopulateProgress(objGlobal, objUtil, ref objEngineB, objEngineA.dCumSize + objEngineA.dSyncCumSize, hwnd);
                }


                //check for error log and continue processing
                CheckErrorLog(objEVSError, objGlobal, ref objEngineA, objUtil);
                // Error logs are checked after the output reads. CheckErrorLog flags a retry on
                // any engine whose finished run failed to parse.
                CheckErrorLog(objEVSError, objGlobal, ref objEngineB, objUtil);

                // VerifyForCancel reports through bCancel. That turns into OPER_CANCEL only after
                // the throttle step, and BackupOperation's loop exits on it.
                bool bCancel = false;
                //verify for cancel file to add to status
                objUtil.VerifyForCancel(pWinProcess, sCLUCloseFile,"3",  ref bCancel);

                nPauseCnt++;
                // Every 20th call re-reads the bandwidth and pause settings. Engine A's file and
                // op type are used for both engines.
                if ((nPauseCnt % 20) == 0)
                {
                    GetThottleValue(objEngineA.sBWFile, objEngineA.opType.ToLower(), hwnd);
                    GetPauseStatus(objUtil, objEngineA.sBWFile);
                    nPauseCnt = 0;
                }
                
                if (bCancel)
                {
                    objGlobal.OPER_CANCEL = true;
                }
                return true;
            }
            catch (Exception ex)
            {
                objGlobal.OPER_ABORT = true;
                objUtil.Write_Trace("Error in ManageDualEngine - " + ex.ToString());
                return false;
            }
        }
        #endregion

        #region CreateEngine
        /*
	    Function         :  CreateEngine
	    Description      :  To create threads for engine to start processing

	    Return           :  true / false  
	    In params        :  sPathForScan, the path to be parsed for details
	    Out params       :  none
       */
        private bool CreateEngine(ref BackupThread objBThread, 
                                ref EVSGlobals objGlobal,
                                ref GlobalType.ENGINE objEngine, 
                                GlobalType.SearchMethods strucSearch, 
                                GlobalType.RenameDetail strucRename, 
                                GlobalType.OperationTypes strucOptType, 
                                EVSOperations objExecute, ref long fileCurrentIndex)
        {
            Util objUtil;
            try
            {
                //launch if backupthread is not running.
                if (!objBThread.THREAD_ENGINE_STATUS)
                {
                    // Launches only when the thread is idle. The op struct is set up for the
                    // engine's type and LaunchThread starts the thread. The loop then checks every
                    // 2 ms until THREAD_ENGINE_STATUS turns true or the run is aborted or
                    // cancelled, then waits 100 ms more.
                    objExecute.InitializeOpStruct(objEngine.opType, ref strucOptType);
                    //launch engine-1
                    objBThread.LaunchThread(objExecute,
                                                objGlobal,
                                                objEngine,
                                                strucOptType,
                                                strucSearch,
                                                strucRename);

                    do
                    {
                        Thread.Sleep(2); //wait till the engine starts

                    } while ((objGlobal.OPER_ABORT == false &&
                                objGlobal.OPER_CANCEL == false) &&
                                (objBThread.THREAD_ENGINE_STATUS == false));
                    Thread.Sleep(100);
                }
                return true;
            }
            catch (Exception ex)
            {
                // No Util is passed in, so one is built here to write the trace.
                objUtil = new Util(APPDATA_PATH, EXEPATH);
                objUtil.Write_Trace("Error in CreateEngine - " + ex.ToString());
                objGlobal.OPER_ABORT = true;
                return false;
            }
        }
        #endregion

        #region CheckErrorLog
        /*
	    Function         :  CheckErrorLog
	    Description      :  To processs error log

	    Return           :  true / false  
	    In params        :  objGlobal / objEngine 
	    Out params       :  none
       */
        bool CheckErrorLog(EVSError objEVSError,
                            EVSGlobals objGlobal,
                            ref GlobalType.ENGINE objEngine,
                            Util objUtil)
        {
            try
            {
                // Acts only after the engine's thread reports it has finished. sErrors is cleared,
                // then ParseEVSErrors reads the engine's error log from its IBTemp folder and may
                // fill sErrors. A false result flags a retry and returns true; otherwise the retry
                // flag is cleared and any errors go to the session log at level 2. Every other
                // path returns false.
                if (objEngine.thread_complete)
                {
                    //immedaitely clear the entry after reading
                    objEngine.sErrors = "";

                    //indicated thread operation done.
                    if (!objEVSError.ParseEVSErrors(objGlobal,
                                                     APPDATA_PATH + objEngine.sIBTemp + "\\" ,
                                                     objEngine.sErrorLog,
                                                     ref objEngine.sErrors,
                                                     objEngine.sUsername,
                                                     objEngine.opType,
                                                     objEngine.sSessionFile))
                    {
                        // iRetrycount = 1 makes ExecuteBackupThreads run the same list file again
                        // instead of taking the next one. For engine A it also stops
                        // BackupOperation from moving fileCurrentIndex on.
                        objEngine.iRetrycount = 1;
                        totalRetryTimes++;
                        return true;
                    }
                    else
                    {
                        objEngine.iRetrycount = 0;


                        if (objEngine.sErrors != "" && objEngine.opType != null &&
                            objEngine.opType != "" && objEngine.sSessionFile != null &&
                            objEngine.sSessionFile != "")
                        {
                            string dOPs = objEngine.opType;
                            objUtil.Write_Log("\\Session\\" + dOPs + "\\" + objEngine.sSessionFile, "Error :" +
                                            objEngine.sErrors, 2);
                        }
                    }
                    return false;
                }

                return false;
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in CheckErrorLog - " + ex.ToString());
                objGlobal.OPER_ABORT = true;
                return false;
            }
        }
        #endregion

        #region GetSourceFile
        /*
	    Function         :  GetSourceFile
	    Description      :  To get string from the list of strings.

	    Return           :  returns the string along with engine name 
	    In params        :  LstIndexFile - list of from which, the string to be fetched
                            fIndex - from which index, the string has to be returned
                            nMaxIdx - until to which index the data to be verified
	    Out params       :  string
       */

        private string GetSourceFile(ref List<string> LstIndexFile, 
                                            ref long fIndex, 
                                            long nMaxIdx,
                                            bool  bOpenFileBackup)
        {
            try
            {
                // Gives out the next list-file name not yet taken: "file" or "openfile" plus an
                // index. LstIndexFile records every name given out, so no index goes to both
                // engines, and the two prefixes keep the open-file pass, which restarts at 0,
                // apart from the first. Example: fIndex 3, nMaxIdx 5, "file3" taken: returns
                // "file4" and fIndex becomes 4. When all are taken it returns "" and fIndex stays
                // the same.
                string sVal = "";
                if(bOpenFileBackup == false)
                    sVal="file";
                else 
                    sVal="openfile";
                //read max of fIndex until nmaxidx is not reached.
                for (long i = fIndex; i <= nMaxIdx; i++)
                {
                    if (!LstIndexFile.Contains(sVal + i.ToString()))
                    {
                        LstIndexFile.Add(sVal + i.ToString());
                        fIndex = i;
                        return sVal + i.ToString();
                    }
                }
                return "";
            }
            catch
            {
                return "";
            }
        }
        #endregion

        #region EngineWait
        /*
	    Function         :  EngineWait
	    Description      :  To wait for engine to start processing new data once if retry has found.

	    Return           :  true / false 
	    In params        :  objEngine - current engine instance
	    Out params       :  none
       */
        private bool EngineWait(ref GlobalType.ENGINE objEngine, 
                                    EVSGlobals objGlobal,
                                    Util objUtil,
                                    long hwnd)
        {
            DateTime st1;
            bool retried = false;
            int i, iotType;
            try
            {
                // Backs off before a retry, but only when the engine is flagged and has 4 or more
                // retries in a row. It then waits up to 120 s in 1 s steps, stops early on abort
                // or cancel, and sends a "retrying..." item when i is 0, 5, 10 and so on. The wait
                // is added to TOTAL_RETRY_TIME so the time-left estimate leaves it out.
                st1 = System.DateTime.Now;

                if ((objEngine.iRetrycount == 1) && (objEngine.nTotRetryCount >= 4))
                {
                    for (i = 0; i < 120; i++)
                    {
                        if (objGlobal.OPER_ABORT || objGlobal.OPER_CANCEL)
                        {
                            break;
                        }

                        Thread.Sleep(1000);

                        iotType = 0;
                        if (objEngine.opType.ToLower() == "backup")
                        {
                            iotType = 1;
                        }
                        else if (objEngine.opType.ToLower() == "restore")
                        {
                            iotType = 2;
                        }
                        if (i % 5 == 0)
                        {
                            objUtil.SendOutData("<item desc=\"retrying...\"/>", iotType, hwnd);
                        }

                        retried = true;
                    }

                    //those this will make EVS_PROXY = false, when the thread retried 6 times, which will give more
                    //time to verify the defect.
                    if (objEngine.iRetrycount == 1 && objEngine.nTotRetryCount >= 6)
                    {
                        // Once 6 or more retries in a row have built up, the instance's EVS_PROXY
                        // flag is cleared.
                        EVS_PROXY = false;
                    }
                }
                if (retried)
                {
                    TOTAL_RETRY_TIME = TOTAL_RETRY_TIME + (System.DateTime.Now.Subtract(st1));
                }

                return true;
            }
            catch (Exception)
            {
                objGlobal.OPER_ABORT = true;
                return false;
            }
        }
        #endregion

        #region AllocateSrcFileForEngine
        /*
	    Function         :  AllocateSrcFileForEngine
	    Description      :  To get file index allocated for respective engine and launch who is idle.

	    Return           :  true / false 
	    In params        :  LstIndexFile - list file name and indexes
                            fileCurrentIndex - index of the file being read
                            fileDumpIndex - maximum index of files dumped by enumeration, 
                                            to which index the engine can read
                            objEngine - current engine instance.
	    Out params       :  none
       */


        private bool AllocateSrcFileForEngine(EVSGlobals objGlobal, 
                                            Util objUtil,
                                            ref GlobalType.StructParams STRUCT_PARAM,
                                            ref GlobalType.ENGINE objEngine,
                                            ref List<string> LstIndexFile,
                                            ref long fileCurrentIndex,
                                            ref long fileDumpIndex,
                                            string sOutFile,
                                            string sErrFile,
                                            string sArgsFile,
                                            bool bOpenFileBackup)
        {
            string sOpType="";
            try
            {
                //---Delete the Openfile existing files too all engine if it's openfilebackup--//
                if (bOpenFileBackup && objEngine.sFilesFrom != null && objEngine.sVSSTemp != null
                    && objEngine.sFilesFrom != "" && objEngine.sVSSTemp != "")
                {
                    // For open-file runs, DeleteFilesFromVSSTemp is called with the engine's
                    // previous list name before that name is replaced.
                    objUtil.DeleteFilesFromVSSTemp(objEngine.sVSSTemp, APPDATA_PATH + objEngine.sIBTemp + "\\" + objEngine.sDumpPath + "\\", 
                        objEngine.sFilesFrom);
                }
                // Takes the next free list name. When none is left, sFilesFrom becomes "" and
                // nothing else changes, so the engine stays idle until the enumerator writes more.
                objEngine.sFilesFrom = GetSourceFile(ref LstIndexFile, ref fileCurrentIndex, fileDumpIndex,
                    bOpenFileBackup);
                
                //is there any change in the read file
                if (objEngine.sFilesFrom != null && objEngine.sFilesFrom != "")
                {
                    //if input file does exist, then proceed
                    if (File.Exists(APPDATA_PATH + objEngine.sIBTemp + "\\" + objEngine.sDumpPath + "\\" + objEngine.sFilesFrom))
                    {
                        if (bOpenFileBackup)
                        {

                            // For open files, the VSS temp folder is set to APPDATA_PATH\IBVSSTEMP
                            // whenever the engine already had one. MoveFilesToVSSTemp then fills
                            // sOutData; if it fails, only a log line is written and the method
                            // goes on.
                            if (objEngine.sVSSTemp != null && objEngine.sVSSTemp != "")
                            {
                                STRUCT_PARAM.sVSSTemp = APPDATA_PATH + "IBVSSTEMP";
                            }
                             objEngine.sVSSTemp = STRUCT_PARAM.sVSSTemp;

                            string sOutData = "";
                            //to write OpenFile content
                            if (!objUtil.MoveFilesToVSSTemp(objGlobal 
                                                             ,ref objEngine
                                                             ,APPDATA_PATH + objEngine.sIBTemp + "\\" + objEngine.sDumpPath + "\\"
                                                             ,objEngine.sFilesFrom
                                                             ,out sOutData))
                            {
                                sOpType = STRUCT_PARAM.sOpType;
                                objUtil.Write_Log("\\Session\\" + sOpType + "\\" + objEngine.sSessionFile, ""
                                                + "[Open file input file read failed]", 2);
                            }
                            //to write OpenFile Content if match found in Reg and Active Files.
                            if (sOutData.Trim() != "")
                            {
                                // When sOutData has content it replaces the engine's copy of the
                                // list under IBTemp, and the source path becomes the VSS temp
                                // folder in Unix form ending in '/'. If the write fails the method
                                // returns false before the engine is set up.
                                if (!objUtil.WriteintoUTF8file(APPDATA_PATH + objEngine.sIBTemp + "\\", objEngine.sFilesFrom,
                                                                sOutData, true))
                                {
                                    //continue if any error, no backup can be continued
                                    return false;
                                }
                                STRUCT_PARAM.sSourcePath = objUtil.ConvertToUnixPath(objEngine.sVSSTemp);
                                if (!STRUCT_PARAM.sSourcePath.EndsWith("/"))
                                {
                                    STRUCT_PARAM.sSourcePath = STRUCT_PARAM.sSourcePath + "/";
                                }
                            }
                        }
                        else
                        {
                            //copy the fil to be read to engine file
                            if (!objUtil.CopyFile(APPDATA_PATH + objEngine.sIBTemp + "\\"  + objEngine.sDumpPath + "\\" + objEngine.sFilesFrom,
                                                    APPDATA_PATH + objEngine.sIBTemp + "\\" + objEngine.sFilesFrom, objEngine.opType, objEngine.sSessionFile))
                            {
                                // A plain list is copied from the dump folder up into IBTemp,
                                // where the engine reads it. A failed copy aborts the whole run.
                                objGlobal.OPER_ABORT = true;
                                return false;
                            }
                        }

                        //if ew need to reatain the output file after the operation, then need to check for new name every time
                        //to avaoid overwritting
                        if (!bRetainOutputFile)
                        {
                            // With outputs kept, each run gets log and args names with a timestamp
                            // suffix so earlier ones are not overwritten. Otherwise the fixed
                            // per-engine names passed by BackupOperation are used again.
                            objEngine.sOutputLog = sOutFile; // assign the exact out file.
                            objEngine.sErrorLog = sErrFile; // assign the exact error file
                            objEngine.sArgsFile = sArgsFile; // assign the exact arg file.
                        }
                        else if (bRetainOutputFile == true)
                        {
                            string sTimeStampFile = "";
                            objUtil.CreateTimeStampFile(ref sTimeStampFile);
                            objEngine.sOutputLog = sOutFile + sTimeStampFile;
                            objEngine.sErrorLog = sErrFile + sTimeStampFile;
                            objEngine.sArgsFile = sArgsFile + sTimeStampFile;
                        }
                        
                        
                        // Loads the engine for this list, which also carries its byte counts into
                        // prvCumSize.
                        SetRestGlobalParameter(STRUCT_PARAM,
                                               objEngine.sFilesFrom,
                                               STRUCT_PARAM.nRetryCnt,
                                               ref objEngine,
                                               true,
                                               STRUCT_PARAM.sOpType);                        
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region ExecuteBackupThreads
        /*
	    Function         :  ExecuteBackupThreads
	    Description      :  To start backup threads expecially threading engine and operations

	    Return           :  returns true / false
	    In params        :  
	    Out params       :  none
       */
        private bool ExecuteBackupThreads(EVSGlobals objGlobal, 
                                            ref BackupThread objBThread, 
                                            Util objUtil,
                                            ref GlobalType.ENGINE objEngine, 
                                            ref long fileDumpIndex,
                                            ref long fileCurrentIndex,
                                            ref List<string> LstIndexFile,
                                            GlobalType.SearchMethods strucSearch, 
                                            GlobalType.RenameDetail strucRename, 
                                            GlobalType.OperationTypes strucOptType, 
                                            ref EVSOperations objExecute, 
                                            string sOutFile, 
                                            string sErrFile, 
                                            string sArgsFile, 
                                            GlobalType.StructParams STRUCT_PARAM, long hwnd,
                                            bool bOpenFileBackup)
        {
            try
            {
                //check if backup thread is idle and eof is reached before
                if (objBThread.THREAD_ENGINE_STATUS == false && objEngine.bEof == true)
                {
                    //if file Dump index is more than current file index, the process
                    if (fileDumpIndex > fileCurrentIndex || objEngine.iRetrycount == 1)
                    {
                        // A retry raises nTotRetryCount and zeroes the engine's byte counters,
                        // since the list will be sent again; prvCumSize is not touched, so the
                        // overall total does not drop. A fresh list sets the count to zero. Runs
                        // go on only while the count is at most nRetryCnt, although
                        // BackupOperation aborts first once both engines' counts together reach
                        // nRetryCnt.
                        if (objEngine.iRetrycount == 1)
                        {
                            objEngine.nTotRetryCount = objEngine.nTotRetryCount + 1;
                            objEngine.dCumSize = 0;
                            objEngine.dSyncCumSize = 0;
                        }
                        else
                        {
                            objEngine.nTotRetryCount = 0;
                        }

                        if (objEngine.nTotRetryCount <= STRUCT_PARAM.nRetryCnt)
                        {
                            //don't reallocate index once retry has found, should hold the index which is being processed.
                            if (objEngine.iRetrycount == 0)
                            {
                                // Only a fresh run takes a new list; a retry keeps sFilesFrom so
                                // the same list is sent again.
                                AllocateSrcFileForEngine(objGlobal, objUtil, ref STRUCT_PARAM, ref objEngine, ref LstIndexFile,
                                                            ref fileCurrentIndex, ref fileDumpIndex,
                                                            sOutFile, sErrFile, sArgsFile, bOpenFileBackup);
                            }

                            //check if the dump path location exists
                            if (!Directory.Exists(APPDATA_PATH + objEngine.sIBTemp + "\\" + objEngine.sDumpPath))
                            {
                                // A missing dump folder is logged and the run aborted. The launch
                                // check further down sees OPER_ABORT and starts nothing.
                                string sOpType = STRUCT_PARAM.sOpType;
                                objUtil.Write_Log("\\Session\\" + sOpType + "\\" + objEngine.sSessionFile, "[Unabled to proceed the operaion. Reason : dump path not found]", 2);

                                objGlobal.OPER_ABORT = true;
                            }
                            //check if the file which to be read exists.
                            if (objEngine.sFilesFrom != null && objEngine.sFilesFrom != "")
                            {
                                if (File.Exists(APPDATA_PATH + objEngine.sIBTemp + "\\" + objEngine.sDumpPath + "\\" + objEngine.sFilesFrom))
                                {
                                    if (objEngine.sDestPath == null || objEngine.sDestPath == "")
                                    {
                                        // A restore needs a destination path and aborts without
                                        // one. A backup goes on with an empty destination.
                                        if (objEngine.opType.ToLower() == "restore")
                                        {
                                            objUtil.Write_Log("\\Session\\" + objEngine.opType + "\\" + objEngine.sSessionFile, "[Unabled to proceed the operaion. Reason : empty destination path]", 2);

                                            objGlobal.OPER_ABORT = true;
                                        }
                                    }

                                    // The thread is checked again just before launch. EngineWait
                                    // may then block for up to two minutes, and afterwards the
                                    // per-run state is cleared: retry flag, EOF, errors, log
                                    // offset and remainder text.
                                    if (objBThread.GetBackupThreadStatus() == false)
                                    {
                                        EngineWait(ref objEngine, objGlobal, objUtil, hwnd);

                                        objEngine.iRetrycount = 0;
                                        objEngine.bEof = false;
                                        objEngine.sErrors = ""; //To clear the error from memory
                                        objEngine.nLPrevFileLength = 0; // reset the offset index from error log
                                        objEngine.sRemainPart = "";

                                        //launch if backupthread is not running.
                                        if (objGlobal.OPER_CANCEL == false && objGlobal.OPER_ABORT == false)
                                        {
                                            if (objGlobal.NO_MIRROR_TRF && objEngine.sFilesFrom != "")
                                            {
                                                //populate source path only for files in non-mirror path
                                                //pick the path and populate it.
                                                string sSrc = "";
                                                // For no-mirror transfers, the source prefix for
                                                // this list is looked up and, for backups, stored in
                                                // Unix form. BackupOutputParser puts it in front of
                                                // each reported name.
                                                objUtil.RetrieveNoMirrorSrc(objGlobal, objEngine.sFilesFrom, ref sSrc);

                                                //change to unix path if backup
                                                if (objEngine.opType.ToLower() == "backup")
                                                {
                                                    sSrc = objUtil.ConvertToUnixPath(sSrc);
                                                }

                                                objEngine.no_mirror_src = sSrc;
                                            }
                                            if (objLDBOPer == null)
                                            {
                                                // The database object is created here if DoBackup
                                                // did not make one, using APPDATA_PATH.
                                                objLDBOPer = new EVSLDBOPerations(APPDATA_PATH,
                                                                                    EXEPATH);
                                            }

                                            if (nImageFileCnt > 0)
                                            {
                                                // If image lists were written since the last launch,
                                                // the WINDOWS_APPLICATION and MAC_APPLICATION
                                                // variants mark the listing "NoSessionUpload". The
                                                // count then starts again from zero.
                                                if (objGlobal.IDRIVEAPPLICATION == GlobalType.BRIVEDOR_APPLICATION.WINDOWS_APPLICATION
                                                       || objGlobal.IDRIVEAPPLICATION == GlobalType.BRIVEDOR_APPLICATION.MAC_APPLICATION)
                                                {
                                                    objLDBOPer.SetRestLdbIniUploadListing("NoSessionUpload", objEngine.sUsername);
                                                }
                                            }
                                            nImageFileCnt = 0;
                                            CreateEngine(ref objBThread,
                                                            ref objGlobal,
                                                            ref objEngine,
                                                            strucSearch,
                                                            strucRename,
                                                            strucOptType,
                                                            objExecute, ref fileCurrentIndex);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // The thread's state is copied into the engine on every call, so ManageDualEngine
                // and CheckErrorLog see its running and finished status. On abort or cancel the
                // thread is marked finished.
                objEngine.iStatus = objBThread.THREAD_ENGINE_STATUS;
                objEngine.thread_complete = objBThread.THREAD_ENGINE_COMPLETE;
                if (objGlobal.OPER_CANCEL || objGlobal.OPER_ABORT)
                {
                    objBThread.THREAD_ENGINE_COMPLETE = true;
                }

                return true;
            }
            catch (Exception ex)
            {
                objGlobal.OPER_ABORT = true;
                objUtil.Write_Trace("Error in ExecuteBackupThreads - " + ex.ToString());
                return false;
            }
        }
        #endregion

        #region InitializeDoBackup
        /*
	    Function         :  InitializeDoBackup
	    Description      :  To init values needed to start backup.

	    Return           :  returns true / false
	    In params        :  
	    Out params       :  none
       */
        public bool InitializeDoBackup(ref Util objUtil, ref EVSGlobals objGlobal, string opType, string sTempLocation)
        {
            try
            {
                //clear any remaining backup lo
                if (DUMPPATH != "" && IBTEMP != "")
                    objUtil.Delete(true, APPDATA_PATH + IBTEMP + "\\" + DUMPPATH + "\\");

                if (IBTEMP != "")
                    objUtil.Delete(true, APPDATA_PATH + IBTEMP + "\\");

                objGlobal.TotalFileCnt = 0;
                objGlobal.TotalBkSetSize = 0;

                objGlobal.TotalFileCnt_Succ = 0;
                objGlobal.TotalFileCnt_Sync = 0;
                objGlobal.TotalFileCnt_Err = 0;

                objGlobal.OPER_ABORT = false;
                objGlobal.OPER_CANCEL = false;

                if (DUMPPATH != "" && IBTEMP != "")
                    objUtil.Delete(true, APPDATA_PATH + IBTEMP + "\\" + DUMPPATH + "\\");

                if (IBTEMP != "")
                    objUtil.Delete(true, APPDATA_PATH + IBTEMP + "\\");

                

                return true;
            }
            catch
            {
                objGlobal.OPER_ABORT = true;
                return false;
            }
        }

        #endregion

        #region EndDoBackup
        /*
	    Function         :  EndDoBackup
	    Description      :  To end backup operation and write last entry to xml file, clear tempdump loaction.

	    Return           :  true / false  
	    In params        :  objGlobal, objEnumerate, objBackA, objBackB, objEngineA, objEngineB
                            struct_param, Operation type
	    Out params       :  true / false  
       */
        private bool EndDoBackup(EVSGlobals objGlobal, 
                                    Util objUtil, 
                                    ref EnumWorker objEnumThread, 
                                    ref BackupThread objBThread, 
                                    ref GlobalType.ENGINE objEngine,
                                    GlobalType.StructParams STRUCT_PARAM,
                                    bool printSummary)
        {
            string[] strArr_outputSumm;
            string sOpType_comp;
            try
            {               
                // Summary labels depend on the op type; for any other type they stay null.
                strArr_outputSumm = new string[4];
                sOpType_comp=STRUCT_PARAM.sOpType;
                if(printSummary)
                {
                    if (STRUCT_PARAM.sOpType.ToLower() == "backup")
                    {
                        strArr_outputSumm[0] = "Number of files considered for backup : ";
                        strArr_outputSumm[1] = "Number of files found to be in sync   : " ;
                        strArr_outputSumm[2] = "Number of files backed up now         : ";
                        strArr_outputSumm[3] = "Number of files failed to backup      : " ;
                    }
                    else if (STRUCT_PARAM.sOpType.ToLower() == "restore")
                    {
                        strArr_outputSumm[0] = "Number of files considered for restore : ";
                        strArr_outputSumm[1] = "Number of files found to be in sync    : ";
                        strArr_outputSumm[2] = "Number of files restored now           : ";
                        strArr_outputSumm[3] = "Number of files failed to restore      : ";
                    }
                }

                // Stops and joins the enumeration thread, then joins this engine's thread, before
                // clearing the engine. StartBackup and StartRestore call this for A with
                // printSummary false and then for B with true, so cleanup runs twice and the
                // summary is written once.
                objEnumThread.EThRequestStop(true);
                objEnumThread.JoinEnumThread();
                
                objBThread.JoinBackupThread();
                
                 //reset global paramaters used for thread
                SetRestGlobalParameter(STRUCT_PARAM,
                                               "",
                                               0,
                                               ref objEngine,
                                               false,
                                               STRUCT_PARAM.sOpType);                

                //remove backup temp & vss temp locations.
                if (!bRetainOutputFile)
                {
                    // Unless outputs are kept, the dump and temp folders are deleted, along with
                    // the engine's VSS temp folder, or APPDATA_PATH\IBVSSTEMP when it has none.
                    objUtil.Delete(true, APPDATA_PATH + objEngine.sIBTemp + "\\" + DUMPPATH + "\\");
                    objUtil.Delete(true, APPDATA_PATH + objEngine.sIBTemp + "\\");
                    if (objEngine.sVSSTemp != null && objEngine.sVSSTemp != "")
                    {
                        objUtil.Delete(true, objEngine.sVSSTemp + "\\");
                    }
                    else
                    {
                        objUtil.Delete(true, APPDATA_PATH + "IBVSSTEMP" + "\\");
                    }
                }
                
                
                // log the summary, print to file.
                if (printSummary && objGlobal.TotalFileCnt > 0 &&
                    ((objGlobal.TotalFileCnt < (objGlobal.TotalFileCnt_Succ + objGlobal.TotalFileCnt_Sync + objGlobal.TotalFileCnt_Err)))
                    && objGlobal.TotalFileCnt_Err > 0)
                {
                    

                    // Example: 100 files considered, 90 succeeded, 5 in sync and 8 errors gives
                    // 103 results, more than 100, so the error count becomes 100 − 95 = 5.
                    objGlobal.TotalFileCnt_Err = objGlobal.TotalFileCnt - (objGlobal.TotalFileCnt_Succ + objGlobal.TotalFileCnt_Sync);
                    //this is to match the error counter in case of any failures found.
                    //failure counter will increment if there is any error in the error log while creating, though there is a success entry
                    //in output log albeit to retry. So that mismatch of missing total file counter and failure counter are reduced here.
                    if (objGlobal.TotalFileCnt_Err < 0)
                    {
                        objGlobal.TotalFileCnt_Err = 0;
                    }
                }

                if (printSummary
                    && objGlobal.RST_LISTING_MAX_RETRY_FAIL)
                {
                    //variable is only set in case of failure of listing section
                    if (this.totalRetryTimes > 0)
                    {
                        // When listing failed, the retry total, end time and failure reason are
                        // written in place of the normal summary block.
                        objUtil.Write_Log("\\Session\\" + sOpType_comp + "\\" + objEngine.sSessionFile,
                                                "Total retry attempts : " + totalRetryTimes.ToString(),
                                                3);
                    }
                    //END = update the end_time everytime the summary is written. This will be used for history provision
                    objUtil.Write_Log("\\Session\\" + sOpType_comp + "\\" + objEngine.sSessionFile, "End Time: " + System.DateTime.Now.ToLocalTime().ToString(), 3);
                    objUtil.Write_Log("\\Session\\" + sOpType_comp + "\\" + objEngine.sSessionFile, "Unable to continue the " + sOpType_comp.ToLower() +
                                                " operation. Reason : Failed to retrieve the folder details." , 3);
                }
                if (printSummary
                    && objGlobal.OPER_ABORT)
                {
                    // The abort and cancel notes are added alongside the summary, so a stopped run
                    // still reports its counts.
                    objUtil.Write_Log("\\Session\\" + sOpType_comp + "\\" + objEngine.sSessionFile, "Unable to continue the " + sOpType_comp.ToLower() +
                                                " operation. Reason : Operation aborted.", 3);
                }
                if (printSummary
                    && objGlobal.OPER_CANCEL)
                {
                    objUtil.Write_Log("\\Session\\" + sOpType_comp + "\\" + objEngine.sSessionFile, "Unable to continue the " + sOpType_comp.ToLower() +
                                                " operation. Reason : Operation cancelled by the user.", 3);
                }
                //if there is no user data found to write, the thread will immedaitely set eof and close, the 
                //summary will be only one and remove it appropriately
                if (printSummary
                    && !objGlobal.RST_LISTING_MAX_RETRY_FAIL)
                {
                    // When SESSIONFILE matches CreateCDPTimeStampFile's value, the "SUMMARY:"
                    // header is left out; the counts follow either way. The failure line is
                    // written only when errors are above zero.
                    if (SESSIONFILE != objUtil.CreateCDPTimeStampFile()) 
                    {
                        //the summary statement for cdp will be written from cmd_line.c itself.
                        objUtil.Write_Log("\\Session\\" + STRUCT_PARAM.sOpType + "\\" + objEngine.sSessionFile, "SUMMARY:", 3);
                    }

                    if (this.totalRetryTimes > 0)
                    {
                        objUtil.Write_Log("\\Session\\" + sOpType_comp + "\\" + objEngine.sSessionFile,
                                                "Total retry attempts : " + totalRetryTimes.ToString(),
                                                3);
                    }
                    //END = update the end_time everytime the summary is written. This will be used for history provision
                    objUtil.Write_Log("\\Session\\" + sOpType_comp + "\\" + objEngine.sSessionFile, "End Time: " + System.DateTime.Now.ToLocalTime().ToString(), 3);
                    objUtil.Write_Log("\\Session\\" + sOpType_comp + "\\" + objEngine.sSessionFile, strArr_outputSumm[0] +
                                                    objGlobal.TotalFileCnt.ToString(), 3);
                    objUtil.Write_Log("\\Session\\" + sOpType_comp + "\\" + objEngine.sSessionFile, strArr_outputSumm[1] +
                                                    objGlobal.TotalFileCnt_Sync.ToString(), 3);
                    objUtil.Write_Log("\\Session\\" + sOpType_comp + "\\" + objEngine.sSessionFile, strArr_outputSumm[2] +
                                                    objGlobal.TotalFileCnt_Succ.ToString(), 3);
                    if (objGlobal.TotalFileCnt_Err > 0)
                        objUtil.Write_Log("\\Session\\" + sOpType_comp + "\\" + objEngine.sSessionFile, strArr_outputSumm[3] +
                                                        objGlobal.TotalFileCnt_Err.ToString(), 3);

                }

                if (printSummary
                    && objGlobal.FILE_FOLDER_EXCLUDE)
                {
                    objUtil.Write_Log("\\Session\\" + sOpType_comp + "\\" + objEngine.sSessionFile, Util.GetMsg("Some of the files / folders you have chosen may have been excluded from backup. This means that the backup of these particular files / folders will not take place. To view the list of the excluded files / folders, select the 'Preferences' from {0} Tray.", ResourceDictionary.Resources.GetResource("Title")), 3);
                }
                if (printSummary
                    && objGlobal.UPDATE_RETAINED)
                {
                    objUtil.Write_Log("\\Session\\" + sOpType_comp + "\\" + objEngine.sSessionFile, "Note: Backup of one or more files has failed due to \"failed verification -- update retained\" error. This indicates that copies of these files are not present in your account.", 3);                    
                }
                // After the summary, the idle-watch exe is checked with the second argument true.
                // The two current-session XML files under IBCOMMON\Session\LOGXML are then deleted
                // if present.
                objUtil.IsExeRunning(IDL_EXE_PAUSE, true);

                if (File.Exists(APPDATA_PATH + "IBCOMMON\\Session\\LOGXML\\CurrIntBackup.xml"))
                {
                    File.Delete(APPDATA_PATH + "IBCOMMON\\Session\\LOGXML\\CurrIntBackup.xml");
                }
                if (File.Exists(APPDATA_PATH + "IBCOMMON\\Session\\LOGXML\\CurrIntRestore.xml"))
                {
                    File.Delete(APPDATA_PATH + "IBCOMMON\\Session\\LOGXML\\CurrIntRestore.xml");
                }

                return true;
            }
            catch (Exception ex)
            {

                objGlobal.OPER_ABORT = true;
                objUtil.Write_Trace("Error in EndJob - " + ex.ToString());
                return false;
            }
        }
        #endregion

        #region BackupOperation 
        /*
	    Function         :  BackupOperation
	    Description      :  This is a continuous function, where it reads out put log file and error log of each engine,
                            extract its information and pass the string to create xml and log file. As usual it will send XML to
                            output window for processing and populate the progress bar to gui.
                            Also it will close engine once idle and launch new engine to continue operation
	    Return           :  true / false  
	    In params        :  objGlobal - global variable instance, 
                            objUtil - utilities class instance,
                            objEngineA - engine A instance parameters
                            objEngineB  - engine B instance parameters
                            strucSearch - search struct instance
                            strucRename - renaming struct instance
                            strucOptType - Operation Type struct instance,
                            objExecute - operation execution class instance
                            STRUCT_PARAM - parameters needed for backup
                            hwnd_ - this is an instance of c# application, needed to send xml output string
	    Out params       :  true / false  
       */
        private bool BackupOperation(EnumWorker objEnumThread,
                                       EVSGlobals objGlobal,
                                       ref BackupThread objBThreadA,
                                       ref BackupThread objBThreadB,
                                       Util objUtil,
                                       ref GlobalType.ENGINE objEngineA,
                                       ref GlobalType.ENGINE objEngineB,
                                       ref long fileDumpIndex, 
                                       ref long fileCurrentIndex, 
                                       ref List<string> LstIndexFile,
                                       GlobalType.SearchMethods strucSearch,
                                       GlobalType.RenameDetail strucRename,
                                       GlobalType.OperationTypes strucOptType,
                                       ref EVSOperations objExecute,
                                       GlobalType.StructParams STRUCT_PARAM,
                                       long hwnd,
                                        ref EVSError objEVSError,
                                        Process pWinProcess,
                                        bool bOpenFileBackup)
        {
            try
            {
                do
                {
                    // Each pass refreshes the count of list files the enumerator has written,
                    // using the regular or the open-file counter. It then moves engine A and, for
                    // WINDOWS_APPLICATION only, engine B forward, and ManageDualEngine reads their
                    // output and errors before a 2 ms sleep.
                    if (!bOpenFileBackup)
                    {
                        fileDumpIndex = objEnumThread.GetEThFileDmpCnt();
                    }
                    else
                    {
                        fileDumpIndex = objEnumThread.GetEThOpenFileDmpCnt();
                    }
                    
                    //exit if operation is aborted or cancelled
                    if (objGlobal.OPER_ABORT || objGlobal.OPER_CANCEL)
                    {
                        break;
                    }

                    //check if any data from enumerate thread are copied for backup
                    //check if enum -1 and engine index is idle, compare start to end index and allocate index from enumearte
                    //change the current index of engine
                    //launch process and start process.
                    //file name can be formated as file1, file912, file83749
                    ExecuteBackupThreads(objGlobal, ref objBThreadA, objUtil, ref objEngineA, ref fileDumpIndex, ref fileCurrentIndex,
                                        ref LstIndexFile, strucSearch, strucRename, strucOptType, ref objExecute, 
                                        "outputlogA.txt", "errorlogA.txt", "argsA", STRUCT_PARAM, hwnd, bOpenFileBackup);

                    if (objGlobal.OPER_ABORT == false &&
                        objGlobal.OPER_CANCEL == false && 
                        objGlobal.IDRIVEAPPLICATION == GlobalType.BRIVEDOR_APPLICATION.WINDOWS_APPLICATION)
                    {
                        ExecuteBackupThreads(objGlobal, ref objBThreadB, objUtil, ref objEngineB, ref fileDumpIndex, ref fileCurrentIndex,
                                            ref LstIndexFile, strucSearch, strucRename, strucOptType, ref objExecute, "outputlogB.txt", "errorlogB.txt"
                                            ,"argsB", STRUCT_PARAM, hwnd, bOpenFileBackup);
                    }

                    // The run aborts once both engines' retries in a row add up to nRetryCnt.
                    // Example: nRetryCnt 3, with A at 2 and B at 1, aborts.
                    if ((objEngineA.nTotRetryCount + objEngineB.nTotRetryCount) >= STRUCT_PARAM.nRetryCnt)
                    {
                        //exit backup, backup is failing continously.
                        objGlobal.OPER_ABORT = true;
                    }


                    ManageDualEngine(objGlobal, objEVSError,objUtil, ref objEngineA, ref objEngineB, STRUCT_PARAM.sCLUCloseFile, pWinProcess, hwnd);

                    Thread.Sleep(2);

                    //if engine is idle and index is read, incr engine index
                    if (objEngineA.iStatus == false &&
                        objEngineB.iStatus == false &&
                        objEngineA.bEof == true &&
                        objEngineB.bEof == true &&
                        fileCurrentIndex == fileDumpIndex && objEngineA.iRetrycount == 0)
                    {
                        //incr if both the engines has finished reading the files
                        fileCurrentIndex = fileCurrentIndex + 1;
                    }

                    //if eof is set and count reaches max exit the operation
                    if (fileCurrentIndex > fileDumpIndex
                        && objEnumThread.GetEThComplete())
                    {
                        // The pass ends once every written list has been handed out and the
                        // enumerator reports it is complete.
                        break;
                    }

                    if (objGlobal.OPER_CANCEL
                        || objGlobal.OPER_ABORT)
                    {
                        break;
                    }

                } while (objGlobal.OPER_ABORT == false && objGlobal.OPER_CANCEL == false);

                return true;
            }
            catch (Exception ex)
            {
                objGlobal.OPER_ABORT = true;
                objUtil.Write_Trace("Error in BackupOperation - " + ex.ToString());
                return false;
            }
        }
        #endregion


        #region EnumerateBackupSet
        /*
	    Function         :  EnumerateBackupSet
	    Description      :  To create the backup set.

	    Return           :  true / false  
	    In params        :  objGlobal, objUtil, objEnumeateThread, strucSearch, strucRename, strucOptType, objExecute, strucOptType, 
                            sOptype, objEngine
	    Out params       :  true / false  
       */
        public bool EnumerateBackupSet(string sOptype,
                                        EVSGlobals objGlobal,
                                        Util objUtil,
                                        EnumWorker objEnumThread,
                                        GlobalType.SearchMethods strucSearch,
                                        GlobalType.RenameDetail strucRename,
                                        GlobalType.OperationTypes strucOptType,
                                        EVSOperations objExecute,
                                        GlobalType.ENGINE objEngine,
                                       long hwnd)
        {
            try
            {
                //enumerate the backupset
                try
                {
                    objEnumThread.LaunchEnumThread(objGlobal, 
                                                    strucSearch,
                                                    strucRename,
                                                    strucOptType,
                                                    objExecute, objEngine,"*.*", sOptype);
                }
                catch (Exception ex11)
                {
                    // A failure to start enumeration clears OPER_START and aborts the run.
                    objUtil.Write_Trace("Error in enumthread creation - " + ex11.ToString());

                    OPER_START = false;

                    objGlobal.OPER_ABORT = true;
                    return false;
                }

                //if thread is idle and if there is no data to read exit operation
                if (objEnumThread.GetEThEmptySet())
                {
                    return false;
                }

                int iotType;

                // Until the first list file is written, open files are found, or enumeration
                // completes, a "Preparing file list..." item is sent every pass with 2 ms between.
                do
                {
                    iotType = 0;
                    if (objEngine.opType.ToLower() == "backup")
                    {
                        iotType = 1;
                    }
                    else if (objEngine.opType.ToLower() == "restore")
                    {
                        iotType = 2;
                    }
                    objUtil.SendOutData("<item desc=\"Preparing file list...\"/>", iotType, hwnd);


                    Thread.Sleep(2);

                    if (objGlobal.OPER_ABORT || objGlobal.OPER_CANCEL)
                    {
                        //exit from the function enumerationis terminated.
                        return false;
                    }
                } while (objEnumThread.GetEThFileDmpCnt() <= 0 && objEnumThread.GetEThOpenFile() == false && objEnumThread.GetEThComplete() == false);

                // If enumeration finished with no list written and no open files, the run is
                // aborted. Otherwise there is work, and the method returns true.
                if ((objEnumThread.GetEThComplete() && objEnumThread.GetEThFileDmpCnt() == 0 
                    && objEnumThread.GetEThOpenFile() == false))
                {                    
                    objGlobal.OPER_ABORT = true;
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in EnumerateBackupSet - " + ex.ToString());
                objGlobal.OPER_ABORT = true;
                return false;
            }
        }
        #endregion


        #region StartBackup
        /*
	    Function         :  StartBackup
	    Description      :  To create the backup set and run the backup.

	    Return           :  true / false  
	    In params        :  objGlobal, objUtil, objEngineA, objEngineB, strucSearch, strucRename, strucOptType, objExecute, 
                            STRUCT_PARAM
	    Out params       :  true / false  
       */
        public bool StartBackup(EVSGlobals objGlobal,
                                       Util objUtil,
                                       ref GlobalType.ENGINE objEngineA,
                                       ref GlobalType.ENGINE objEngineB,
                                       ref long fileDumpIndex,
                                       ref long fileCurrentIndex,
                                       ref List<string> LstIndexFile,
                                       GlobalType.SearchMethods strucSearch,
                                       GlobalType.RenameDetail strucRename,
                                       GlobalType.OperationTypes strucOptType,
                                       ref EVSOperations objExecute,
                                       GlobalType.StructParams STRUCT_PARAM,
                                       long hwnd,
                                        Process pWinProcess)
        {
            try
            {
                EVSError objEVSError = new EVSError( APPDATA_PATH, EXEPATH);
                EVSVSSLaunch objVSS = new EVSVSSLaunch(APPDATA_PATH, EXEPATH);
                
                bool VssOperation = false;
                string VSSPath ="";
                
                // When VSS_Status gives no VSSPath, VSSACTIVATE is cleared. Open files found later
                // are then only logged, not backed up.
                objVSS.VSS_Status(objGlobal, ref VSSPath);
                if (VSSPath == null || VSSPath == "")
                {
                    objGlobal.VSSACTIVATE = false;
                }
                OPER_STARTTIME = DateTime.Now;
                
                //do the cleanup for start engine
                InitializeDoBackup(ref objUtil, ref objGlobal, STRUCT_PARAM.sOpType, STRUCT_PARAM.sCLUTempPath);

                EnumWorker objEnumeate = new EnumWorker("Backup", APPDATA_PATH, EXEPATH);
                BackupThread objBackA = new BackupThread(APPDATA_PATH, EXEPATH);
                BackupThread objBackB = new BackupThread(APPDATA_PATH, EXEPATH);

                //Enumeratebackup set
                SetRestGlobalParameter(STRUCT_PARAM, objEngineA.sFilesFrom, STRUCT_PARAM.nRetryCnt,
                                               ref objEngineA, true, STRUCT_PARAM.sOpType);
                  
                if (!EnumerateBackupSet(STRUCT_PARAM.sOpType, objGlobal, objUtil, objEnumeate, strucSearch, strucRename, strucOptType,
                     objExecute, objEngineA, hwnd))
                {
                    //log dscr - indicate backup is empty in logs
                    if (STRUCT_PARAM.sOpType.ToLower() == "backup")
                    {
                        // After an empty or failed enumeration, nPortable 1 or 4 gets a throttle
                        // log entry. Both engines are then ended, with the summary written on B's
                        // call.
                        if (STRUCT_PARAM.nPortable == 1
                            || STRUCT_PARAM.nPortable == 4)
                        {
                            objUtil.ThrottleValueLogEntry(STRUCT_PARAM.sOpType, objEngineA.sSessionFile);
                        }
                    }

                    EndDoBackup(objGlobal, objUtil, ref objEnumeate, ref objBackA, ref objEngineA, STRUCT_PARAM, false);
                    EndDoBackup(objGlobal, objUtil, ref objEnumeate, ref objBackB, ref objEngineB, STRUCT_PARAM, true);

                    return false;
                }

                //if files are found for backup, continue
                if (objEnumeate.GetEThFileDmpCnt() > 0
                    || objEnumeate.GetEThOpenFile() == true
                    || objEnumeate.GetEThComplete())
                {    
                    //set the engine to reach eof, so that first data is read fo processing
                    objEngineA.bEof = true;
                    objEngineB.bEof = true;

                    // Both engines get the op type here. TOTAL_TRF_TIME starts the transfer clock
                    // only now, so enumeration time does not lower the measured rate.
                    objEngineA.opType = STRUCT_PARAM.sOpType;
                    objEngineB.opType = STRUCT_PARAM.sOpType;
                    TOTAL_TRF_TIME = System.DateTime.Now;
                    
                    //start continuous operation
                    BackupOperation(objEnumeate,
                                    objGlobal,
                                    ref objBackA,
                                    ref objBackB,
                                    objUtil,
                                    ref objEngineA,
                                    ref objEngineB,
                                    ref fileDumpIndex,
                                    ref fileCurrentIndex,
                                    ref LstIndexFile,
                                    strucSearch,
                                    strucRename,
                                    strucOptType,
                                    ref objExecute,
                                    STRUCT_PARAM,
                                    hwnd,
                                    ref objEVSError,
                                    pWinProcess, 
                                    false);

                    //wait for the enumerate to open files after reading the vss array
                    if (objGlobal.OPER_ABORT == false
                        && objGlobal.OPER_CANCEL == false
                        && objEnumeate.GetEThOpenFile() == true && objGlobal.VSSACTIVATE == true)
                    {
                        // A second pass for open files runs only if the first ended cleanly, open
                        // files were found and VSS is active. The indices restart at 0,
                        // LaunchVSSCopy prepares the copies, and BackupOperation runs with
                        // bOpenFileBackup true. WriteVssFiles is then called for both flag values
                        // with "0", whether or not the copy started.
                        VssOperation = true;
                    }

                    if (VssOperation)
                    {
                        fileDumpIndex = 0;
                        fileCurrentIndex = 0;
                        
                        if (objVSS.LaunchVSSCopy(objGlobal, VSSPath, STRUCT_PARAM.sOpType, hwnd, SESSIONFILE))
                        {
                            BackupOperation(objEnumeate,
                                            objGlobal,
                                            ref objBackA,
                                            ref objBackB,
                                            objUtil,
                                            ref objEngineA,
                                            ref objEngineB,
                                            ref fileDumpIndex,
                                            ref fileCurrentIndex,
                                            ref LstIndexFile,
                                            strucSearch,
                                            strucRename,
                                            strucOptType,
                                            ref objExecute,
                                            STRUCT_PARAM,
                                            hwnd,
                                            ref objEVSError,
                                            pWinProcess, 
                                            true);
                        }
                        objVSS.WriteVssFiles("0", "", false);
                        objVSS.WriteVssFiles("0", "", true);
                    }
                    else if (VSSPath == "" && objEnumeate.GetEThOpenFile() ==  true)
                    {
                        // Open files found without a VSSPath are logged under SESSIONFILE.
                        string dOPs = STRUCT_PARAM.sOpType;
                        objUtil.Write_Log("\\Session\\" + dOPs + "\\" + SESSIONFILE,
                                               "Unable to perform the Open file Backup. Reason : executable file not found.", 3);
                    }

                    //log dscr - indicate backup is empty in logs
                    if (STRUCT_PARAM.sOpType.ToLower() == "backup")
                    {
                        if (STRUCT_PARAM.nPortable == 1
                            || STRUCT_PARAM.nPortable == 4)
                        {
                            objUtil.ThrottleValueLogEntry(STRUCT_PARAM.sOpType, objEngineA.sSessionFile);
                        }
                    }

                    EndDoBackup(objGlobal, objUtil, ref objEnumeate, ref objBackA, ref objEngineA, STRUCT_PARAM, false);
                    EndDoBackup(objGlobal, objUtil, ref objEnumeate, ref objBackB, ref objEngineB, STRUCT_PARAM, true);

                }

                if (objGlobal.OPER_ABORT || objGlobal.OPER_CANCEL)
                {
                    return false;
                }

                return true;
            }
            catch
            {
                objGlobal.OPER_ABORT = true;
                return false;
            }
        }
        #endregion

        #region StartRestore
        public bool StartRestore(EVSGlobals objGlobal,
                                       Util objUtil,
                                       ref GlobalType.ENGINE objEngineA,
                                       ref GlobalType.ENGINE objEngineB,
                                       ref long fileDumpIndex,
                                       ref long fileCurrentIndex,
                                       ref List<string> LstIndexFile,
                                       GlobalType.SearchMethods strucSearch,
                                       GlobalType.RenameDetail strucRename,
                                       GlobalType.OperationTypes strucOptType,
                                       ref EVSOperations objExecute,
                                       GlobalType.StructParams STRUCT_PARAM,
                                       long hwnd,
                                        Process pWinProcess)
        {
            EVSError objEVSError = new EVSError(APPDATA_PATH, EXEPATH);
            try
            {
                OPER_STARTTIME = System.DateTime.Now;

                //do the cleanup for start engine
                InitializeDoBackup(ref objUtil, ref objGlobal, "Restore", STRUCT_PARAM.sCLUTempPath);

                EnumWorker objEnumeate = new EnumWorker("Restore", APPDATA_PATH, EXEPATH);
                

                //iniitalize temporary engine struct to save the reg info.
                GlobalType.ENGINE objEngine;
                // Enumeration uses a separate temporary engine with fixed log names and engine A's
                // temp folder. Passing "Search" keeps its byte counts out of prvCumSize, and its
                // retry limit is 3.
                objEngine = new GlobalType.ENGINE();
                objEngine.sOutputLog = "output.txt";
                objEngine.sErrorLog = "error.txt";
                objEngine.sArgsFile = "args";
                objEngine.sIBTemp = objEngineA.sIBTemp;

                //Enumeratebackup set
                SetRestGlobalParameter(STRUCT_PARAM, objEngine.sFilesFrom, 
                                            3, ref objEngine, 
                                            true, 
                                            "Search");


                // A failed or empty enumeration returns false at once. Engine threads are made
                // only after files are found, and there is no open-file pass.
                if (!EnumerateBackupSet(STRUCT_PARAM.sOpType, objGlobal,
                                        objUtil,
                                        objEnumeate,
                                        strucSearch,
                                        strucRename,
                                        strucOptType,
                                        objExecute,
                                        objEngine,
                                        hwnd))
                {
                    //end the operation                    
                    return false;
                }

                //if files are found for backup, continue
                if (objEnumeate.GetEThFileDmpCnt() > 0
                    || objEnumeate.GetEThComplete())
                {
                    BackupThread objRestoreA = new BackupThread(APPDATA_PATH, EXEPATH);
                    BackupThread objRestoreB = new BackupThread(APPDATA_PATH, EXEPATH);

                    //set the engine to reach eof, so that first data is read fo processing
                    objEngineA.bEof = true;
                    objEngineB.bEof = true;
                    // Both engines are fixed to "Restore" regardless of STRUCT_PARAM.sOpType. The
                    // same TOTAL_TRF_TIME clock and single BackupOperation pass follow.
                    objEngineA.opType = "Restore";
                    objEngineB.opType = "Restore";

                    TOTAL_TRF_TIME = System.DateTime.Now;

                    //start continuous operation
                    BackupOperation(objEnumeate,
                                    objGlobal,
                                    ref objRestoreA,
                                    ref objRestoreB,
                                    objUtil,
                                    ref objEngineA,
                                    ref objEngineB,
                                    ref fileDumpIndex,
                                    ref fileCurrentIndex,
                                    ref LstIndexFile,
                                    strucSearch,
                                    strucRename,
                                    strucOptType,
                                    ref objExecute,
                                    STRUCT_PARAM,
                                    hwnd,
                                    ref objEVSError,
                                    pWinProcess, 
                                    false);
                    //end the operation
                    EndDoBackup(objGlobal, objUtil, ref objEnumeate, ref objRestoreA, ref objEngineA, STRUCT_PARAM, false);
                    EndDoBackup(objGlobal, objUtil, ref objEnumeate, ref objRestoreB, ref objEngineB, STRUCT_PARAM, true);
                }

                if (objGlobal.OPER_ABORT || objGlobal.OPER_CANCEL)
                {
                    return false;
                }
                return true;
            }
            catch
            {
                objGlobal.OPER_ABORT = true;
                return false;
            }
        }
        #endregion


        #region VerifyAndReassignCLUPath
        private bool VerifyAndReassignCLUPath(Util objUtil, string sCLUPath, out string sOutPath)
        {
            string sNewUPath = "";
            int i=1;
            try
            {

                do
                {
                    // Makes sure the temp path is free. A missing folder is used as is, and an
                    // existing one is deleted. If it survives, the counter i is added to
                    // sNewUPath, trailing backslash removed and then put back, and that becomes
                    // the next path checked. After at most nine tries the last path is returned
                    // whatever its state; an exception returns "", and DoBackup then falls back to
                    // the op type.
                    if (!Directory.Exists(sCLUPath))
                    {
                        break;
                    }

                    objUtil.Delete(true, sCLUPath);
                    if (!Directory.Exists(sCLUPath))
                    {                        
                        break;
                    }

                    sNewUPath = sNewUPath.TrimEnd(new char[] { '\\' }) + i.ToString();
                    if (!sNewUPath.EndsWith("\\"))
                    {
                        sNewUPath = sNewUPath + "\\";
                    }
                    i++;
                    sCLUPath = sNewUPath;

                } while (i < 10);

                sOutPath = sCLUPath;

                return true;
            }
            catch
            {
                sOutPath = "";
                return false;
            }
        }
        #endregion

        #region DisplayLogHeader
        /*
	    Function         :  DisplayLogHeader
	    Description      :  This function displays header in the log file.
	    Return           :  true / false  
	    In params        :  STRUCT_PARAM objUtil
	    Out params       :  true / false  
       */
        private bool DisplayLogHeader( GlobalType.StructParams STRUCT_PARAM, Util objUtil)
        {
            string sOpType="";
            try
            {          
                // Writes the HEADER block: a mode line chosen by op type and nPortable (1
                // interactive, 2 or 3 plain backup), then username and start time when a username
                // is set, then the backup location unless it is empty or "/", or the restore
                // location. DoBackup sets SESSIONFILE and sSessionFile to the same name before
                // calling.
                objUtil.Write_Log("\\Session\\" + STRUCT_PARAM.sOpType + "\\" + SESSIONFILE, "HEADER:", 3);
                sOpType = STRUCT_PARAM.sOpType;
                if (STRUCT_PARAM.sOpType.ToLower() == "backup")
                {
                    if (STRUCT_PARAM.nPortable == 1)
                    {
                        objUtil.Write_Log("\\Session\\" + STRUCT_PARAM.sOpType + "\\" + SESSIONFILE, "Interactive Backup", 3);
                    }
                    else if (STRUCT_PARAM.nPortable == 2 || STRUCT_PARAM.nPortable == 3)
                    {
                        objUtil.Write_Log("\\Session\\" + STRUCT_PARAM.sOpType + "\\" + SESSIONFILE, "Backup", 3);
                    }
                }
                else if (STRUCT_PARAM.sOpType.ToLower() == "restore")
                {
                    objUtil.Write_Log("\\Session\\" + STRUCT_PARAM.sOpType + "\\" + SESSIONFILE, "Restore Operation", 3);
                }

                //populate username.
                if (!string.IsNullOrEmpty(STRUCT_PARAM.sUsername))
                {
                    objUtil.Write_Log("\\Session\\" + sOpType + "\\" + STRUCT_PARAM.sSessionFile, "Username: " +
                                                STRUCT_PARAM.sUsername.Trim(), 3);
                    objUtil.Write_Log("\\Session\\" + sOpType + "\\" + STRUCT_PARAM.sSessionFile, "Start Time: " + System.DateTime.Now.ToLocalTime().ToString(), 3);                  
                }

                //if path is not null perform write operation
                if (STRUCT_PARAM.sOpType.ToLower() == "backup" && STRUCT_PARAM.sDestination != null
                    && STRUCT_PARAM.sDestination != "" && STRUCT_PARAM.sDestination.Trim() != "/")
                {
                    objUtil.Write_Log("\\Session\\" + sOpType + "\\" + STRUCT_PARAM.sSessionFile, "Backup location :'" + STRUCT_PARAM.sDestination.Trim() + "'", 3);
                }

                if (STRUCT_PARAM.sOpType.ToLower() == "restore" && STRUCT_PARAM.sDestination != null
                    && STRUCT_PARAM.sDestination != "")
                {
                    objUtil.Write_Log("\\Session\\" + sOpType + "\\" + STRUCT_PARAM.sSessionFile, "Restore location :'" + STRUCT_PARAM.sDestination.Trim() + "'", 3);
                }

                return false;
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in DisplayLogHeader : " + ex.Message);
                return false;
            }
        }
        #endregion

        #region InitializeEngineParams
        /*
	    Function         :  InitializeEngineParams
	    Description      :  This function initializes engine struct

	    Return           :  true/false
	    In params        :  objEngine - instance
	    Out params       :  none
       */
        public bool InitializeEngineParams(ref GlobalType.ENGINE objEngine)
        {
            try
            {
                // Every engine field is set to empty, zero or false, so both engines in DoBackup
                // start from a known state.
                objEngine.sUsername = "";
                objEngine.sPassword = "";
                objEngine.sPvtKey = "";
                objEngine.sFilesFrom = "";
                objEngine.sCLUCloseFile = "";
                objEngine.sArgsFile = ""; // assign the exact arg file.
                objEngine.sSourcePath = "";
                objEngine.sDestPath = "";
                objEngine.sErrorLog = "";
                objEngine.sErrors = ""; //To clear the error from memory
                objEngine.sOutputLog = "";
                objEngine.sVSSTemp = "";
                objEngine.sRemainPart = "";
                objEngine.opType = "";
                objEngine.sBWFile = "";
                objEngine.sSessionFile = "";
                objEngine.sDumpPath = "";
                objEngine.sIBTemp = "";
                objEngine.no_mirror_src = "";
                objEngine.iRetrycount = 0;
                objEngine.nTotRetryCount = 0;
                objEngine.BACKUP_MAX_RETRY = 0;
                objEngine.nLPrevFileLength = 0; // reset the offset index from error log
                objEngine.dLastCount = 0.0;
                objEngine.nTenthBlockTransfer = 0.0;
                objEngine.dCumSize = 0;
                objEngine.dSyncCumSize = 0;
                objEngine.iStatus = false;
                objEngine.bEof = false;
                objEngine.thread_complete = false;
                objEngine.bProxy = false;
                objEngine.EVS_PROXY = false; //proxy is always initialized to false. This value is toggled on demand.

                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region InitializeStructParams
        /*
	    Function         :  InitializeStructParams
	    Description      :  This function initializes global struct

	    Return           :  true/false
	    In params        :  param - instance
	    Out params       :  none
       */
        public bool InitializeStructParams(ref GlobalType.StructParams STRUCT_PARAM)
        {
            try
            {
                // Blanks the local copy, so DoBackup only copies fields that are not null.
                // nPortable, sPortablePath and sBksetFile are not set here; DoBackup assigns them.
                STRUCT_PARAM.sUsername = "";
                STRUCT_PARAM.sPassword = "";
                STRUCT_PARAM.sPvtKey = "";
                STRUCT_PARAM.sSourcePath = "";
                STRUCT_PARAM.sDestination = "";
                STRUCT_PARAM.nRetryCnt = 0;
                STRUCT_PARAM.sCLUTempPath = "";
                STRUCT_PARAM.bProxy = false;

                STRUCT_PARAM.sOpType = "";
                STRUCT_PARAM.strEVSTemp = "";
                STRUCT_PARAM.sBWFile = "";
                STRUCT_PARAM.sCLUCloseFile = "";
                STRUCT_PARAM.sAppDataPath = "";
                STRUCT_PARAM.sExePath = "";
                STRUCT_PARAM.sVSSTemp = "";
                STRUCT_PARAM.bNoMirrorTrf = false;
                STRUCT_PARAM.sBWFile = "";
                STRUCT_PARAM.sCLUCloseFile = "";
                STRUCT_PARAM.sArgsFile = "";
                STRUCT_PARAM.sFilesFrom = "";
                STRUCT_PARAM.sOutputFile = "";
                STRUCT_PARAM.sErrorFile = "";
                STRUCT_PARAM.sSessionFile = "";
                STRUCT_PARAM.sDumpPath = "";
                return true;
            }
            catch
            {
                return false;
            }
        }

        #endregion

        #region DoBackup 
        /*
	    Function         :  DoBackup
	    Description      :  This is the only function launcher needed to start backup. Backup will be initiated from
                            here.

	    Return           :  true / false  
	    In params        :  STRUCT_PARAMS - tyoe of structure which provide basic param for backup to start
                            sErrString - error to be written in case of any exceptions occured while backup         
	    Out params       :  sErrString - error string to be written, to show it to gui if needed.
       */
        
        public bool DoBackup( GlobalType.StructParams STRUCT_PARAMS, ref string sErrString, long hwnd, Process pWinProcess)
        {
            MergeThread objMergeThread = null;
            ThumbnailCreation objThumbnailCreate = null;
            //do not reenter once operation starts.
            if (OPER_START)
            {
                return false;
            }
            OPER_START = true; //to check for re entry

            nImageFileCnt = 0; //Until we use files next time sImageFileList are lost. This variable has to be reset.
            EVSGlobals objGlobal = new EVSGlobals();

            GlobalType.StructParams STRUCT_PARAM;

            STRUCT_PARAM = new GlobalType.StructParams();

            InitializeStructParams(ref STRUCT_PARAM);

            // Only fields that are not null are copied, so the blanks from InitializeStructParams
            // stay for the rest.
            if (STRUCT_PARAMS.sUsername != null)
            {
                STRUCT_PARAM.sUsername = STRUCT_PARAMS.sUsername;
            }

            if (STRUCT_PARAMS.sPassword != null)
            {
                STRUCT_PARAM.sPassword = STRUCT_PARAMS.sPassword;
            }

            if (STRUCT_PARAMS.sPvtKey != null)
            {
                STRUCT_PARAM.sPvtKey = STRUCT_PARAMS.sPvtKey;
            }

            if (STRUCT_PARAMS.sSourcePath != null)
            {
                STRUCT_PARAM.sSourcePath = STRUCT_PARAMS.sSourcePath;
            }

            if (STRUCT_PARAMS.sDestination != null)
            {
                STRUCT_PARAM.sDestination = STRUCT_PARAMS.sDestination;
            }

            STRUCT_PARAM.nRetryCnt = STRUCT_PARAMS.nRetryCnt;

            if (STRUCT_PARAMS.sCLUTempPath != null)
            {
                STRUCT_PARAM.sCLUTempPath = STRUCT_PARAMS.sCLUTempPath;
            }


            STRUCT_PARAM.bProxy = STRUCT_PARAMS.bProxy;

            if (STRUCT_PARAMS.sOpType != null)
            {
                STRUCT_PARAM.sOpType = STRUCT_PARAMS.sOpType;
            }
            if (STRUCT_PARAMS.strEVSTemp != null)
            {
                STRUCT_PARAM.strEVSTemp = STRUCT_PARAMS.strEVSTemp;
            }
            if (STRUCT_PARAMS.sBWFile != null)
            {
                STRUCT_PARAM.sBWFile = STRUCT_PARAMS.sBWFile;
            }
            if (STRUCT_PARAMS.sCLUCloseFile != null)
            {
                STRUCT_PARAM.sCLUCloseFile = STRUCT_PARAMS.sCLUCloseFile;
            }

            if (STRUCT_PARAMS.sAppDataPath != null)
            {
                STRUCT_PARAM.sAppDataPath = STRUCT_PARAMS.sAppDataPath;
            }
            if (STRUCT_PARAMS.sExePath != null)
            {
                STRUCT_PARAM.sExePath = STRUCT_PARAMS.sExePath;
            }
            if (STRUCT_PARAMS.sSessionFile != null)
            {
                STRUCT_PARAM.sSessionFile = STRUCT_PARAMS.sSessionFile;
            }

            if (STRUCT_PARAMS.sVSSTemp != null)
            {
                STRUCT_PARAM.sVSSTemp = STRUCT_PARAMS.sVSSTemp;
            }
            STRUCT_PARAM.bNoMirrorTrf = STRUCT_PARAMS.bNoMirrorTrf;

            // A missing or empty bandwidth or close file name defaults to "ibwfile" or "ibwclose".
            if (STRUCT_PARAMS.sBWFile == null || STRUCT_PARAMS.sBWFile == "")
            {
                STRUCT_PARAM.sBWFile = "ibwfile"; //default file is ibwfile
            }
            if (STRUCT_PARAMS.sCLUCloseFile == null || STRUCT_PARAMS.sCLUCloseFile == "")
            {
                STRUCT_PARAM.sCLUCloseFile = "ibwclose"; //default file is ibwclose
            }

            if (STRUCT_PARAMS.sBksetFile != null)
            {
                STRUCT_PARAM.sBksetFile = STRUCT_PARAMS.sBksetFile;
            }
            STRUCT_PARAM.nPortable = STRUCT_PARAMS.nPortable;

            
            // A null sPortablePath passes this test and is copied as null.
            if (STRUCT_PARAMS.sPortablePath != "")
            {
                STRUCT_PARAM.sPortablePath = STRUCT_PARAMS.sPortablePath;
            }
            
            EVS_PROXY = STRUCT_PARAM.bProxy;
            // IBTEMP is set for now from sCLUTempPath and replaced once the path has been checked.
            IBTEMP = STRUCT_PARAM.sCLUTempPath;

            //Variables declare
            List<string> LstIndexFile = new List<string>();
            long fileDumpIndex = 0;
            long fileCurrentIndex = 0;
            totalRetryTimes = 0;
            objGlobal.TotalFileCnt_Sync = 0;
            objGlobal.TotalFileCnt = 0;
            objGlobal.TotalFileCnt_Succ = 0;
            objGlobal.TotalFileCnt_Err = 0;
            objGlobal.TotalBkSetSize = 0;
            objGlobal.OPER_ABORT = false;
            objGlobal.OPER_CANCEL = false;
            objGlobal.UPDATE_RETAINED = false;
            objGlobal.VSSACTIVATE = false;
            objGlobal.EVS_LOGIN_RETRY = false;
            objGlobal.FILE_FOLDER_EXCLUDE = false;
            objGlobal.NO_MIRROR_TRF = false;

            // The platform is a direct cast of nPortable. Later branches compare it with
            // WINDOWS_APPLICATION, LINUX_PORTABLE, LINUX_DRIVE and MAC_APPLICATION.
            objGlobal.IDRIVEAPPLICATION = (GlobalType.BRIVEDOR_APPLICATION)STRUCT_PARAMS.nPortable;
            if (STRUCT_PARAMS.sPortablePath != "")
            {
                objGlobal.sPortablePath = STRUCT_PARAMS.sPortablePath;
            }
            objGlobal.HSH_SRC_NO_MIRROR.Clear();
            // The byte totals, percentage, pause flag and database counter on this instance are
            // reset for the new run.
            TotalCumTrfSize = 0;
            prvCumSize = 0;
            nTotpercentage = 0;

            set_tot_st_time = false;
            dbRecCount = 0;

            APPDATA_PATH = STRUCT_PARAM.sAppDataPath;        
            // Both base paths must end in a backslash, because every path below is built by
            // joining strings, for example APPDATA_PATH + IBTEMP.
            if (!APPDATA_PATH.EndsWith("\\"))
            {
                APPDATA_PATH += "\\";
            }

            EXEPATH = STRUCT_PARAM.sExePath;
            if (!EXEPATH.EndsWith("\\"))
            {
                EXEPATH += "\\";
            }

            VSS_TEMP_PATH = STRUCT_PARAM.sVSSTemp;
            // The VSS temp folder defaults to APPDATA_PATH\IBVSSTEMP. Otherwise "IBVSSTEMP\" is
            // added to the given folder: "D:\tmp" becomes "D:\tmp\IBVSSTEMP\". The result replaces
            // STRUCT_PARAM.sVSSTemp.
            if (VSS_TEMP_PATH == null || VSS_TEMP_PATH == "")
            {
                VSS_TEMP_PATH = APPDATA_PATH + "IBVSSTEMP";
            }
            else
            {
                if (!STRUCT_PARAM.sVSSTemp.EndsWith("\\"))
                {
                    STRUCT_PARAM.sVSSTemp = STRUCT_PARAM.sVSSTemp + "\\";
                }
                VSS_TEMP_PATH = STRUCT_PARAM.sVSSTemp + "IBVSSTEMP";
                if (!VSS_TEMP_PATH.EndsWith("\\"))
                {
                    VSS_TEMP_PATH = VSS_TEMP_PATH + "\\";
                }
            }
            STRUCT_PARAM.sVSSTemp = VSS_TEMP_PATH;

            Util objUtil = new Util(APPDATA_PATH, EXEPATH);
            EnumWorker objEnumeate = new EnumWorker(STRUCT_PARAM.sOpType, APPDATA_PATH, EXEPATH);

            //operation specific structure, needed for processig enum and backup instances
            GlobalType.OperationTypes strucOptType = new GlobalType.OperationTypes();
            GlobalType.SearchMethods strucSearch = new GlobalType.SearchMethods();
            GlobalType.RenameDetail strucRename = new GlobalType.RenameDetail();
            EVSOperations objExecute = new EVSOperations(APPDATA_PATH, EXEPATH); //only to get executable command

            GlobalType.ENGINE objEngineA;
            GlobalType.ENGINE objEngineB;

            objEngineA = new GlobalType.ENGINE();
            objEngineB = new GlobalType.ENGINE();

            //re-initalize engine param variables
            InitializeEngineParams(ref objEngineA);
            InitializeEngineParams(ref objEngineB);
            
            try
            {
                string sPathNull = "";
                // The temp path is cleared, or replaced with another, before any engine uses it.
                VerifyAndReassignCLUPath(objUtil, STRUCT_PARAM.sCLUTempPath, out sPathNull);
                STRUCT_PARAM.sCLUTempPath = sPathNull;

                //create session file
                if (STRUCT_PARAM.sSessionFile != "" && STRUCT_PARAM.sSessionFile != null)
                {
                    // A given session file name is kept; otherwise a timestamp name is made.
                    // sDStampName from CreateXMLTimeStampFile later names the copy of the session
                    // log in the user's logs folder.
                    SESSIONFILE = STRUCT_PARAM.sSessionFile; 
                }
                else
                {
                    objUtil.CreateTimeStampFile(ref SESSIONFILE);
                }

                string sDStampName ="";
                objUtil.CreateXMLTimeStampFile(SESSIONFILE, ref sDStampName);

                objUtil.WriteToTempXMLFile(OPER_STARTTIME.ToString(), STRUCT_PARAM.sUsername, STRUCT_PARAM.sOpType, SESSIONFILE);

                // The temp folder is the checked path when it is not blank, otherwise the op type,
                // otherwise "Backup".
                if (STRUCT_PARAM.sCLUTempPath.Trim() == "")
                {
                    if (STRUCT_PARAM.sOpType != "")
                    {
                        IBTEMP = STRUCT_PARAM.sOpType;
                    }
                    else
                    {
                        IBTEMP = "Backup";
                    }
                }
                else
                {
                    IBTEMP = STRUCT_PARAM.sCLUTempPath.Trim();
                }
                
                //init the engine parameters to start engine
                objEngineA.sSessionFile = objEngineB.sSessionFile = SESSIONFILE;
                objEngineA.sDumpPath = objEngineB.sDumpPath = DUMPPATH;
                objEngineA.sIBTemp = objEngineB.sIBTemp = IBTEMP;
                STRUCT_PARAM.sSessionFile = SESSIONFILE;
                STRUCT_PARAM.sDumpPath = DUMPPATH;
                //write timestamp entries in log file for userinputs
                DisplayLogHeader(STRUCT_PARAM, objUtil);

                // Windows keeps its database under APPDATA_PATH, and both Linux variants keep it
                // under the portable path.
                if (objGlobal.IDRIVEAPPLICATION == GlobalType.BRIVEDOR_APPLICATION.WINDOWS_APPLICATION)
                {
                    objLDBOPer = new EVSLDBOPerations(APPDATA_PATH, EXEPATH);
                }
                else if (objGlobal.IDRIVEAPPLICATION == GlobalType.BRIVEDOR_APPLICATION.LINUX_PORTABLE)
                {
                    objLDBOPer = new EVSLDBOPerations(objGlobal.sPortablePath, EXEPATH);
                }
                else if (objGlobal.IDRIVEAPPLICATION == GlobalType.BRIVEDOR_APPLICATION.LINUX_DRIVE)
                {
                    objLDBOPer = new EVSLDBOPerations(objGlobal.sPortablePath, EXEPATH);
                }

                //check for cluexe before proceedingto backup
                if (objUtil.CheckCLUDependency(EXEPATH + "\\" + CMD_EXE_NAME, SESSIONFILE, STRUCT_PARAM.sOpType))
                {
                    if (STRUCT_PARAM.sOpType.ToLower() == "backup")
                    {
                        if (STRUCT_PARAMS.sBksetFile == null || STRUCT_PARAMS.sBksetFile == "")
                        {
                            STRUCT_PARAM.sBksetFile = "BackSetData.txt";
                        }


                        // Windows opens the local database directly. The Linux variants open a
                        // timestamp-named temp database and start the merge and thumbnail threads,
                        // which run beside the backup and are stopped at the end.
                        if (objGlobal.IDRIVEAPPLICATION == GlobalType.BRIVEDOR_APPLICATION.WINDOWS_APPLICATION)
                        {
                            objLDBOPer.DB_InitializeLocalDB(APPDATA_PATH, STRUCT_PARAM.sUsername, 0);                            
                        }
                        else if (objGlobal.IDRIVEAPPLICATION == GlobalType.BRIVEDOR_APPLICATION.LINUX_PORTABLE
                               || objGlobal.IDRIVEAPPLICATION == GlobalType.BRIVEDOR_APPLICATION.LINUX_DRIVE)
                        {
                            objUtil.CreateTimeStampFile(ref sTempLDBName);
                            sTempLDBName = sTempLDBName.Replace(" ", "_") + ".temp";
                            objLDBOPer.DB_InitializePortableDB(
                                objGlobal.sPortablePath, STRUCT_PARAM.sUsername, 0, sTempLDBName);
                                 

                            objMergeThread = new MergeThread(objLDBOPer,
                                objGlobal.sPortablePath,
                                objUtil,
                                STRUCT_PARAM.sUsername,
                                    APPDATA_PATH, EXEPATH);

                            objMergeThread.StartMergeThread();

                            //Thumbnail creation
                            objThumbnailCreate = new ThumbnailCreation(objGlobal,
                                objUtil,
                                STRUCT_PARAM.sUsername,
                                APPDATA_PATH, EXEPATH,
                                STRUCT_PARAM.sCLUCloseFile);
                            objThumbnailCreate.StartMergeThread();
                        }

                        objGlobal.NO_MIRROR_TRF = STRUCT_PARAM.bNoMirrorTrf;

                        //call the start backup method                        
                        if (StartBackup(objGlobal, objUtil, ref objEngineA, ref objEngineB,
                                        ref fileDumpIndex, ref fileCurrentIndex, ref LstIndexFile,
                                        strucSearch, strucRename, strucOptType, ref objExecute, STRUCT_PARAM,
                                        hwnd, pWinProcess))
                        {
                            string sUserName = objUtil.GetCompName(STRUCT_PARAM.sUsername);
                            objUtil.ReadDataBlockByBlock(objGlobal, APPDATA_PATH + IBCOMMON + "\\Session\\" + STRUCT_PARAM.sOpType + "\\" + SESSIONFILE,
                                APPDATA_PATH + IBCOMMON + "\\logs\\" + STRUCT_PARAM.sUsername + "\\" + sUserName + "\\log\\" + sDStampName, true);

                            sErrString = objEngineA.sErrors + objEngineB.sErrors;
                            //empty the success / error list                                                                    
                            objGlobal.HSH_SUC_ERR.Clear();
                            
                            objGlobal.HSH_SRC_NO_MIRROR.Clear();
                            objGlobal.HSH_SYNC_UNIQUE.Clear();
                            
                            OPER_START = false;
                            objGlobal.OPER_CANCEL = false;
                            objGlobal.OPER_ABORT = false;

                            //backup the ddb files.
                            if (objLDBOPer != null && objLDBOPer.objCdataBaseInterface != null)
                            {
                                // Rows not yet committed are committed, the Windows listing is
                                // marked "BgdLdb" and the database is closed. On Linux the temp
                                // file is then renamed for merging, followed by a 50 ms pause.
                                if (dbRecCount > 0)
                                {
                                    objLDBOPer.DB_Commit();
                                }
                                if (objGlobal.IDRIVEAPPLICATION == GlobalType.BRIVEDOR_APPLICATION.WINDOWS_APPLICATION)
                                {
                                    objLDBOPer.SetRestLdbIniUploadListing("BgdLdb", STRUCT_PARAM.sUsername);
                                }

                                objLDBOPer.DB_UnInitializeLocalDB();
                                objLDBOPer.objCdataBaseInterface = null;

                                if (objGlobal.IDRIVEAPPLICATION == GlobalType.BRIVEDOR_APPLICATION.LINUX_PORTABLE
                                            || objGlobal.IDRIVEAPPLICATION == GlobalType.BRIVEDOR_APPLICATION.LINUX_DRIVE)
                                {
                                    //to avpoid reomvel of db file whjile buiulding thumbs
                                    if (objMergeThread != null)
                                    {
                                        objUtil.RenameIBTFileForMerge(
                                            objGlobal.sPortablePath + "\\", sTempLDBName);
                                        Thread.Sleep(50);
                                    }
                                }
                                
                            }
                            
                            // The XML summary records status 1 with the counts. Its type is "cdp"
                            // when SESSIONFILE matches the CreateCDPTimeStampFile value, otherwise
                            // "backup".
                            if (SESSIONFILE != objUtil.CreateCDPTimeStampFile()) //this is not for continuous data protector...value is already passed from cmdline.c
                            {
                                objUtil.WriteToXMLFile(OPER_STARTTIME.ToString(), System.DateTime.Now.ToString(),
                                                       STRUCT_PARAM.sUsername, SESSIONFILE,
                                                    1, objGlobal.TotalFileCnt,
                                                    objGlobal.TotalFileCnt_Succ, objGlobal.TotalFileCnt_Sync,
                                                    objGlobal.TotalFileCnt_Err, "backup",
                                                    "string");
                               
                            }
                            else
                            {//this is for continuous data protector
                                objUtil.WriteToXMLFile(OPER_STARTTIME.ToString(), System.DateTime.Now.ToString(),
                                  STRUCT_PARAM.sUsername, SESSIONFILE,
                               1, objGlobal.TotalFileCnt,
                               objGlobal.TotalFileCnt_Succ, objGlobal.TotalFileCnt_Sync,
                               objGlobal.TotalFileCnt_Err, "cdp", "string");                                
                            }

                            if (objGlobal.IDRIVEAPPLICATION == GlobalType.BRIVEDOR_APPLICATION.WINDOWS_APPLICATION)
                            {
                                //To Write the Date in Lastupdate.ini about the date of SnapShot updated
                                objLDBOPer.SetRestLdbIniUploadListing("SessionUpload", STRUCT_PARAM.sUsername);

                                // Windows appends any leftover image paths to its fixed list file,
                                // however few there are.
                                if (sImageFileList.Trim() != "")
                                {
                                    objUtil.WriteFile_Append(APPDATA_PATH + IBCOMMON + "\\" + STRUCT_PARAM.sUsername + "\\",
                                                            IMG_THMB_DUMP_FILE_NAME,
                                                            sImageFileList, System.Text.Encoding.Unicode);
                                    sImageFileList = "";
                                }
                            }
                            else if (objGlobal.IDRIVEAPPLICATION == GlobalType.BRIVEDOR_APPLICATION.LINUX_PORTABLE
                                            || objGlobal.IDRIVEAPPLICATION == GlobalType.BRIVEDOR_APPLICATION.LINUX_DRIVE)
                            {
                                //write the remaining content of image list to the file.
                                if (sImageFileList.Trim() != "")
                                {
                                    // Linux writes leftovers to a new GUID-named ".imglst" file
                                    // and queues it. "end" is added to ThumbCreationList either
                                    // way, "?stop" is sent with type -1, and the helper threads
                                    // are stopped.
                                    string dDate_TS = "";

                                    objUtil.CreateTimeStampFile(ref dDate_TS);
                                    dDate_TS = Guid.NewGuid().ToString() + ".imglst";
                                    objUtil.WriteFile_Append(APPDATA_PATH + IBCOMMON + "\\" + STRUCT_PARAM.sUsername + "\\",
                                                            dDate_TS,
                                                            sImageFileList, System.Text.Encoding.Unicode);
                                    sImageFileList = "";
                                    ThumbCreationList.Add(dDate_TS);

                                    //concatenate end to the list, will signify end of operation
                                    ThumbCreationList.Add("end");
                                }
                                else //if original content is empty, then simply write end at the end.
                                {
                                    ThumbCreationList.Add("end");
                                }
                                objUtil.SendOutData("?stop", -1, hwnd); //explicitly send "?" to close window

                                if (objThumbnailCreate != null)
                                {
                                    objThumbnailCreate.StopMergeThread(false);
                                }

                                if (objMergeThread != null)
                                {
                                    objMergeThread.StopMergeThread();
                                }
                            }
                           
                            return true;
                        }
                        else // if something goes wrong...output is incomplete
                        {
                            //if cancel or aborted, the operation is cancelled or terminated...hence write into xml file
                            if (objGlobal.OPER_ABORT || objGlobal.OPER_CANCEL)
                            {
                                // The failure status is aborted when OPER_ABORT is set, otherwise
                                // cancelled. No XML is written when neither flag is set.
                                int retVal = objGlobal.OPER_ABORT ? (int)GlobalType.JOBEXIT_STATUS.abortedbyuser :
                                                    objGlobal.OPER_CANCEL ? (int)GlobalType.JOBEXIT_STATUS.cancelledbyuser : -1;

                                objUtil.WriteToXMLFile(OPER_STARTTIME.ToString(), System.DateTime.Now.ToString(), STRUCT_PARAM.sUsername, SESSIONFILE,
                                                         retVal, objGlobal.TotalFileCnt,
                                                          objGlobal.TotalFileCnt_Succ, objGlobal.TotalFileCnt_Sync,
                                                          objGlobal.TotalFileCnt_Err, "backup", "string");
                            }

                            //backup the partial ddb files.
                            if (objLDBOPer != null && objLDBOPer.objCdataBaseInterface != null)
                            {
                                // Rows written before the failure are still committed and the
                                // database closed. On Linux with a merge thread, the file is
                                // renamed and both helper threads are stopped, the thumbnail one
                                // with true.
                                if (dbRecCount > 0)
                                {
                                    objLDBOPer.DB_Commit();
                                }
                                if (objGlobal.IDRIVEAPPLICATION == GlobalType.BRIVEDOR_APPLICATION.WINDOWS_APPLICATION)
                                {
                                    objLDBOPer.SetRestLdbIniUploadListing("BgdLdb", STRUCT_PARAM.sUsername);
                                }

                                objLDBOPer.DB_UnInitializeLocalDB();
                                if (objGlobal.IDRIVEAPPLICATION == GlobalType.BRIVEDOR_APPLICATION.LINUX_PORTABLE
                                            || objGlobal.IDRIVEAPPLICATION == GlobalType.BRIVEDOR_APPLICATION.LINUX_DRIVE)
                                {
                                    //to avpoid reomvel of db file whjile buiulding thumbs
                                    if (objMergeThread != null)
                                    {
                                        objUtil.RenameIBTFileForMerge(
                                            objGlobal.sPortablePath + "\\", sTempLDBName);
                                        Thread.Sleep(50);

                                        objUtil.SendOutData("?stop", -1, hwnd); //explicitly send "?" to close window
                                        objThumbnailCreate.StopMergeThread(true);
                                        objMergeThread.StopMergeThread();
                                    }
                                }                   
                            
                                objLDBOPer.objCdataBaseInterface = null;
                            }
                        }
                    }
                    else if (STRUCT_PARAM.sOpType.ToLower() == "restore")
                    {
                        if (STRUCT_PARAMS.sBksetFile == null || STRUCT_PARAMS.sBksetFile == "")
                        {
                            // Restores default the set file to "RestoresetData.txt" and do no
                            // database work of their own.
                            STRUCT_PARAM.sBksetFile = "RestoresetData.txt";
                        }


                        objGlobal.NO_MIRROR_TRF = STRUCT_PARAM.bNoMirrorTrf;
                        //call the start backup method
                        if (StartRestore(objGlobal, objUtil, ref objEngineA, ref objEngineB,
                                        ref fileDumpIndex, ref fileCurrentIndex, ref LstIndexFile,
                                        strucSearch, strucRename, strucOptType, ref objExecute, STRUCT_PARAM, hwnd, pWinProcess))
                        {
                            // Restore success mirrors the backup path: errors are collected, the
                            // sets cleared, the flags reset, the session log copied and a
                            // "restore" XML summary written.
                            sErrString = objEngineA.sErrors + objEngineB.sErrors;
                            //empty the success / error list                                                                    
                            objGlobal.HSH_SUC_ERR.Clear();
                            
                            objGlobal.HSH_SRC_NO_MIRROR.Clear();
                            objGlobal.HSH_SYNC_UNIQUE.Clear();

                            OPER_START = false;
                            objGlobal.OPER_CANCEL = false;
                            objGlobal.OPER_ABORT = false;
                            string sUserName = objUtil.GetCompName(STRUCT_PARAM.sUsername);

                            objUtil.ReadDataBlockByBlock(objGlobal, APPDATA_PATH + IBCOMMON + "\\Session\\" + STRUCT_PARAM.sOpType + "\\" + SESSIONFILE,
                                APPDATA_PATH + IBCOMMON + "\\logs\\" + STRUCT_PARAM.sUsername + "\\" + sUserName + "\\log\\" + sDStampName, true);

                            objUtil.WriteToXMLFile(OPER_STARTTIME.ToString(), System.DateTime.Now.ToString(),
                                                        STRUCT_PARAM.sUsername, SESSIONFILE,
                                                        1, objGlobal.TotalFileCnt,
                                                        objGlobal.TotalFileCnt_Succ, objGlobal.TotalFileCnt_Sync,
                                                        objGlobal.TotalFileCnt_Err, "restore",
                                                        "string");

                            if (objGlobal.IDRIVEAPPLICATION == GlobalType.BRIVEDOR_APPLICATION.WINDOWS_APPLICATION)
                            {
                                objLDBOPer.SetRestLdbIniUploadListing("SessionUpload", STRUCT_PARAM.sUsername);
                            }

                            return true;
                        }
                        else // if something goes wrong...output is incomplete
                        {
                            //if cancel or aborted, the operation is cancelled or terminated...hence write into xml file
                            if (objGlobal.OPER_ABORT || objGlobal.OPER_CANCEL)
                            {
                                int retVal = objGlobal.OPER_ABORT ? (int)GlobalType.JOBEXIT_STATUS.abortedbyuser :
                                                    objGlobal.OPER_CANCEL ? (int)GlobalType.JOBEXIT_STATUS.cancelledbyuser : -1;

                                objUtil.WriteToXMLFile(OPER_STARTTIME.ToString(), System.DateTime.Now.ToString(), STRUCT_PARAM.sUsername, SESSIONFILE,
                                                         retVal, objGlobal.TotalFileCnt,
                                                          objGlobal.TotalFileCnt_Succ, objGlobal.TotalFileCnt_Sync,
                                                          objGlobal.TotalFileCnt_Err, "restore", "string");
                            }
                        }
                    }
                    else
                    {
                        // An op type that is neither backup nor restore only writes a trace line.
                        objUtil.Write_Trace("Failed to continue the operation. Reason : Invalid operation type : '"
                            + STRUCT_PARAM.sOpType + "'");
                    }
                    
                    sErrString = objEngineA.sErrors + objEngineB.sErrors;
                }

                // Every non-success path ends here: the session log is copied, the sets cleared,
                // the flags reset, and false returned.
                string sUserName1 = objUtil.GetCompName(STRUCT_PARAM.sUsername);
                objUtil.ReadDataBlockByBlock(objGlobal, APPDATA_PATH + IBCOMMON + "\\Session\\" + STRUCT_PARAM.sOpType + "\\" + SESSIONFILE,
                    APPDATA_PATH + IBCOMMON + "\\logs\\" + STRUCT_PARAM.sUsername + "\\" + sUserName1 + "\\log\\" + sDStampName, true);
                //empty the success / error list                                                                    
                objGlobal.HSH_SUC_ERR.Clear();
                
                objGlobal.HSH_SRC_NO_MIRROR.Clear();
                objGlobal.HSH_SYNC_UNIQUE.Clear();

                OPER_START = false;
                objGlobal.OPER_CANCEL = false;
                objGlobal.OPER_ABORT = false;
                return false;
            }
            catch (Exception ex)
            {
                // On an exception the sets and flags are cleared, partial backup rows are
                // committed, and the helper threads are stopped.
                objUtil.Write_Trace("Failed to continue the operation. Reason : " + ex.ToString());
                objGlobal.HSH_SUC_ERR.Clear();
                
                objGlobal.HSH_SRC_NO_MIRROR.Clear();
                objGlobal.HSH_SYNC_UNIQUE.Clear();

                OPER_START = false;
                objGlobal.OPER_CANCEL = false;
                objGlobal.OPER_ABORT = false;

                //Since some data already exists in DDB file, need to commit it at least
                if (objLDBOPer != null && STRUCT_PARAM.sOpType.ToLower() == "backup"
                    && objLDBOPer.objCdataBaseInterface != null)
                {
                    if (dbRecCount > 0)
                    {
                        objLDBOPer.DB_Commit();
                    }
                    if (objGlobal.IDRIVEAPPLICATION == GlobalType.BRIVEDOR_APPLICATION.WINDOWS_APPLICATION)
                    {
                        objLDBOPer.SetRestLdbIniUploadListing("BgdLdb", STRUCT_PARAM.sUsername);
                    }
                    objLDBOPer.DB_UnInitializeLocalDB();
                    objLDBOPer.objCdataBaseInterface = null;
                }
                if (objThumbnailCreate != null)
                {
                    objThumbnailCreate.StopMergeThread(false);
                }
                if (objMergeThread != null)
                {
                    objMergeThread.StopMergeThread();
                }
                return false;
            }
            finally
            {
                // On the Linux variants the helper threads are stopped again whatever path was
                // taken, so StopMergeThread may run more than once in a single operation.
                if (objGlobal.IDRIVEAPPLICATION == GlobalType.BRIVEDOR_APPLICATION.LINUX_PORTABLE
                        || objGlobal.IDRIVEAPPLICATION == GlobalType.BRIVEDOR_APPLICATION.LINUX_DRIVE)
                {
                    if (objThumbnailCreate != null)
                    {
                        objThumbnailCreate.StopMergeThread(true);
                    }
                    if (objMergeThread != null)
                    {
                        objMergeThread.StopMergeThread();
                    }
                }
            }
        }
        #endregion
        #endregion
        #endregion
    }
}
