/*
 * Builds option lists for an external EVS executable, launches it hidden, polls for its output and
 * cancellation, and reshapes the XML it writes. PrepareCommandParameters assembles a
 * newline-separated option list from the operation flags, per-user INI settings and temp-folder
 * paths. ExecuteCmd writes a given option text to a UTF-8 command file and starts the executable
 * with --utf8-cmd pointing at it, handing the Process back by ref. WaitForFileCreation and
 * CheckProcessComplete then poll that process while watching a cancel file, and share the
 * OPER_CANCEL and OPER_ABORT flags of one EVSGlobals. ReadandFillOutfile wraps the items found in
 * the output file under a single <login> root.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Diagnostics;
using System.Threading;

namespace obrovex
{
    /// <summary>
    /// An instance holds the application data folder, the executable path and a few
    /// resource-looked-up names, all set in the constructor; most methods build their own Util from
    /// the first two, so no other state carries over between calls.
    /// </summary>
    public class EVSLaunch
    {
        /* Options for EVS command 
         */ 
        public const string EVS_TYPE            = "--type";
        /// <summary>
        /// Constants ending in "=" get their value appended directly with no space, as with --port=
        /// or --o= below; the rest are bare switches written on a line of their own.
        /// </summary>
        public const string EVS_XMLOUT          = "--xml-output";
        public const string EVS_ADD_PRG         = "--add-progress";
        public const string EVS_PORT            = "--port=";
        public const string EVS_PORTABLE        = "--portable";
        public const string EVS_THUMBNAIL       = "--thumbnail";
        public const string EVS_FILE_FROM       = "--files-from=";
        public const string EVS_RENAME          = "--rename2";
        public const string EVS_DEL_ITEM        = "--delete-items";
        public const string EVS_NO_REL          = "--no-relative";
        public const string EVS_RELATIVE        = "--relative"; 
        public const string EVS_CRET_DIR        = "--create-dir";
        public const string EVS_OLD_PATH        = "--old-path=";
        public const string EVS_NEW_PATH        = "--new-path=";
        public const string EVS_TRASH           = "--trash";
        public const string EVS_SEARCH          = "--search";
        public const string EVS_CASE            = "--case";
        public const string EVS_VERSION         = "--version-info";
        public const string EVS_BW_FILE         = "--bw-file=";
        public const string EVS_UP_RATE         = "--trf-uprate";
        public const string EVS_DN_RATE         = "--trf-downrate";
        public const string EVS_MTO             = "--moveto-original";
        public const string EVS_PVT_KEY         = "--pvt-key=";
        public const string EVS_PSWD            = "--password-file=";
        public const string EVS_UTF8_CMD        = "--utf8-cmd=";
        public const string EVS_PROXY_PARAM     = "--proxy=";
        public const string EVS_O               = "--o=";
        public const string EVS_E               = "--e=";
        public const string EVS_COPY            = "--copy-within";
        public const string EVS_DFT             = "--deletefrom-trash";
        public const string EVS_AUTH            = "--auth-list";
        public const string EVS_GET_SIZE        = "--get-size";
        public const string EVS_QUOTA           = "--get-quota";
        public const string EVS_QUOTA_FROM      = "--quota-fromfile";
        public const string EVS_TEMP            = "--temp=";
        public const string EVS_CHK_CNL         = "--chk-cancel=";
        public const string EVS_LIMIT           = "--limit=";
        public const string EVS_ST_NO           = "--rowid=";
        public const string EVS_SEARCH_FILE     = "--file";
        public const string EVS_STR_ENCODE      = "--string-encode=";
        public const string EVS_ENCODE          = "--encode";
        public const string EVS_OUT_FILE        = "--out-file=";
        public const string EVS_PORTABLE_DEST   = "--portable-dest=";

        
        /// <summary>
        /// Emitted only for portable backups (nPortable 2 or 3) when the VERSIONS setting is "0" or
        /// empty.
        /// </summary>
        public const string EVS_NO_VERSIONS     = "--no-versions";
       
       

        /// <summary>
        /// Joined to names such as sTmpFolder, IBCOMMON, sBWFile and terminateFile by plain
        /// concatenation, so the path separator must come from one side or the other.
        /// </summary>
        private string APPDATA_PATH = "";
        private string EXEPATH = "";
        /// <summary>
        /// These names are passed as the folder, file and section arguments to
        /// Util.ReadUserProfile: IBWINSERVERINI is read from a per-user subfolder, IBWINIDRIVEINI
        /// from the shared IBCOMMON folder.
        /// </summary>
        private string IBWINSERVERINI = "";
        private string IBWINIDRIVEINI = "";
        private string IBACKUPIDRIVE = "";
        private string IBCOMMON = "";
        private string TRACE = "";
        /// <summary>
        /// Used only as the starting capacity of StringBuilders; the builders still grow past it
        /// when the text is longer.
        /// </summary>
        private int MAX_PATH_LEN = 2048; 
        
        /* Intialize the application folder paths*/
       
        public EVSLaunch(string sLocalPath, string sFilePathName)
        {
            // The two paths are stored as given; the other names come from ResourceDictionary
            // once, at construction.
            APPDATA_PATH    = sLocalPath;
            EXEPATH         = sFilePathName;
            IBWINSERVERINI  = ResourceDictionary.Resources.GetResource("IBWINSERVERINI");
            IBWINIDRIVEINI  = ResourceDictionary.Resources.GetResource("IBWINIDRIVEINI");
            IBACKUPIDRIVE   = ResourceDictionary.Resources.GetResource("IBACKUPIDRIVE");
            IBCOMMON        = ResourceDictionary.Resources.GetResource("IBCOMMON");
            TRACE           = ResourceDictionary.Resources.GetResource("TraceFileName");
        }

        /* Execute EVS command using process start info
         * Inputs           : (a) cmdParam - command and its parameter to execute 
         *                    (b) sPasswod - user's password 
         *                    (c) sPvtKey - private key
         *                    (d) sLocation - location path to save
         *                    (e) sFileName - save file name
         *                    (f) sExePath - evs exe path
         *                    (g) sSessionFile - folder to place output file
         *Output            : (a) ps - process ID last created by this application
        */
        public bool ExecuteCmd(EVSGlobals objGlobal, string cmdParam, string sPasswod, string sPvtKey, string sLocation, string sFileName, string sExePath, string sSessionFile, ref Process ps, string OPER_TYPE)
        {
            // Steps: replace the command file with cmdParam, build a three-option argument string,
            // shorten the executable's directory, start it hidden. ps receives the started process
            // for the polling methods; on any exception ps is null, OPER_ABORT is set so both
            // polling loops stop on their next check, and false is returned.
            Util objUtil = new Util(APPDATA_PATH, EXEPATH);
            string sExeFileName = "";
            StringBuilder EVS_COMMAND = new StringBuilder(MAX_PATH_LEN);
            try
            {

                /* Before executing a command, delete any then exisiting command file */
                if (File.Exists(sLocation + "\\" + sFileName))
                {
                    // Any existing command file is removed first so the text written below starts
                    // a fresh file.
                    objUtil.Delete(false, (sLocation + "\\" + sFileName));
                }
                /* Wait to allow old files to be deleted if any */
                Thread.Sleep(2);
                /* To fix space issue while executing evs, commnad file name will be always sent in quotes  */
                objUtil.WriteintoUTF8file(sLocation, sFileName, cmdParam, true);
                /* Wait for to commit with FileSync */
                Thread.Sleep(2); 
                // Resulting arguments: --utf8-cmd="<unix path>" CR --password-file=<sPasswod> CR
                // --pvt-key="<key>". The quotes keep a command-file path with spaces as one
                // argument; sPasswod is appended without quotes.
                EVS_COMMAND.Append(EVS_UTF8_CMD);
                EVS_COMMAND.Append("\"" + objUtil.ConvertToUnixPath(sLocation + "\\" + sFileName) + "\"");
                EVS_COMMAND.Append("\r");
                EVS_COMMAND.Append(EVS_PSWD);
                EVS_COMMAND.Append(sPasswod);
                EVS_COMMAND.Append("\r");
                EVS_COMMAND.Append(EVS_PVT_KEY);
                // An embedded quote is escaped so it cannot close the quoted key early, e.g. the
                // key a"b is sent as --pvt-key="a\"b".
                if (sPvtKey.IndexOf("\"") >= 0)
                    sPvtKey = sPvtKey.Replace("\"", "\\\"");
                EVS_COMMAND.Append("\"");
                EVS_COMMAND.Append(sPvtKey);
                EVS_COMMAND.Append("\"");
                ProcessStartInfo pInfo = new ProcessStartInfo();
                
                // Example: "C:\\Apps\\evs.exe" becomes "C:\Apps\evs.exe"; the last backslash gives
                // sExeFileName "evs.exe" and directory "C:\Apps". A path with no backslash, or one
                // only at index 0, is used unchanged.
                sExePath = sExePath.Replace(@"\\", @"\");
                int i = sExePath.LastIndexOf(@"\");
                if (i > 0)
                {
                    sExeFileName = sExePath.Substring(i + 1);
                    i = -1;
                    // Recomputes the same index found above, since sExePath has not changed in
                    // between.
                    i = sExePath.LastIndexOf(@"\");
                    if (i > 0)
                    {
                        sExePath = sExePath.Substring(0, i);
                        // Only the directory is shortened; the file name is then appended
                        // immediately, with no separator inserted here.
                        sExePath = objUtil.GetShortPath(sExePath);
                        sExePath = sExePath + sExeFileName;
                    }
                }

                pInfo.FileName = sExePath;
                pInfo.Arguments = EVS_COMMAND.ToString();
                // CreateNoWindow takes effect only because UseShellExecute is false.
                pInfo.CreateNoWindow = true;
                pInfo.UseShellExecute = false;
                pInfo.WindowStyle = ProcessWindowStyle.Hidden;
                // The method does not wait for the process; true means only that it started, and
                // completion is tracked through ps.
                ps = Process.Start(pInfo);
                return true;
            }
            catch (Exception ex)
            {
                // The full exception text goes to the trace file before the abort flag is raised.
                objUtil.Write_Trace("Error in ExecuteCmd - " + ex.ToString());
                ps = null;
                objGlobal.OPER_ABORT = true;
                return false;
            }
        }

        /* Check if file is created or the time to wait for file creation is expired
         * Inputs       : (a) outfile - file to be created by EVS
         *                (b) ps - process ID
         *                (c) waittime - time to few seconds 
         * Output       : (a) True - if file is created
         *                (b) False - failed to find the file
        */
        public bool WaitForFileCreation(EVSGlobals objGlobal, string outfile, Process ps, long waittime, string sCancelFile, Util objUtil)
        {
            // i counts loop passes, not seconds: each pass checks the cancel file and flags,
            // sleeps at least 5 ms, then tests for outfile. With waittime 200, pass 200 hits the
            // limit after 199 sleeps, so at least about one second. With waittime 1 or less, the
            // first pass already returns false before the file is checked.
            long i = 0;

            try
            {
                do
                {
                    i = i + 1;
                    if (i >= waittime)
                    {
                        i = 0;
                        // On timeout the process is killed if still running; the cancel and abort
                        // exit below returns without killing it.
                        if (!ps.HasExited)
                            ps.Kill();
                        return false;
                    }
                    bool bCancel = false;
                    // A cancel found in sCancelFile is latched into the shared OPER_CANCEL flag,
                    // so other loops using the same EVSGlobals also stop.
                    objUtil.VerifyForCancel(null, sCancelFile, "3", ref bCancel);
                    if (bCancel)
                    {
                        objGlobal.OPER_CANCEL = true;
                    }
                    // OPER_ABORT is also set by a failed ExecuteCmd, which ends the wait at once.
                    if(objGlobal.OPER_CANCEL || objGlobal.OPER_ABORT)
                    {
                        return false;
                    }
                    Thread.Sleep(5);
                } while (!File.Exists(outfile));
                return true;
            }
            catch
            {
                // Any exception, including from ps or objUtil, is reported only as false, without
                // a trace entry.
                return false;
            }
        }
        /* Format and Fill output file proeprties into a string.
         * Inputs       : (a) outfile - file to be evaluated
         * Output       : (a) sFileoutData - to stodre the converted result 
         * Return       : (a) true - success
         *              : (b) false - failure
        */
        public bool ReadandFillOutfile(string outpath, string outfile, ref string sFileoutData)
        {
            // Example: output "hdr <item a='1'/> tail" becomes "<login><item a='1'/></login>".
            // Text before the first "<item" and after the last "/>" is cut, and the rest gets one
            // root element.
            string outdata = "";
            Util objUtil = new Util(APPDATA_PATH, EXEPATH);

            try
            {
                // An empty result leads to the false return below, with sFileoutData left
                // untouched.
                objUtil.ReadUTF8file(outpath, outfile, ref outdata, -1);

                Authentication objAuth = new Authentication(APPDATA_PATH, EXEPATH);
                if (outdata != "")
                {
                    // IndexOf is taken on the untrimmed text and then recomputed on the trimmed
                    // text, so the cut always starts exactly at "<item". When "<item" is already
                    // at index 0, there is nothing to cut.
                    if (outdata.IndexOf("<item") > 0)
                    {
                        outdata = outdata.Trim();
                        outdata = outdata.Substring(outdata.IndexOf("<item"));
                    }
                    
                    // Everything after the final self-closing tag is dropped, keeping the two
                    // characters of "/>".
                    if (outdata.LastIndexOf("/>") > 0)
                    {
                        outdata = outdata.Trim();
                        outdata = outdata.Substring(0, outdata.LastIndexOf("/>") + 2);
                    }

                    // The wrapper gives the item elements one root, so the text parses as a single
                    // XML document.
                    outdata = "<login>" + outdata.Trim() + "</login>";
                    sFileoutData = outdata;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch 
            {
                return false;
            }
        }
        
        /* Check to confirm if EVS has completed its execution
         * Inputs       : (a) ProID   - Process to verify
         *              : (b) waittime - Time to wait the thread atleast for 1 seconds
         * Return       : (a) true if exited false if still in progress
         *              : (b) false  if the process is not exited within time specified
         */
        public bool CheckProcessComplete(EVSGlobals objGlobal, Process ProID, string sCancelFile)
        {
            // There is no time limit: the loop runs until the process exits or a cancel or abort
            // flag is seen, and in that case the process is killed. Only every third pass sleeps
            // (2 ms), so passes 1 and 2 spin, pass 3 resets i to 0 and sleeps, and so on.
            Util objUtil = new Util(APPDATA_PATH, EXEPATH);
            bool bReturn;
            int i = 0;

            try
            {
                bReturn = ProID.HasExited;
                // Being a do-while, the loop checks for cancel at least once even when the process
                // has already exited.
                do
                {
                    bool bCancel = false;
                    objUtil.VerifyForCancel(null, sCancelFile, "3", ref bCancel);
                    if (bCancel)
                    {
                        objGlobal.OPER_CANCEL = true;
                    }
                    if (objGlobal.OPER_CANCEL || objGlobal.OPER_ABORT)
                    {
                        ProID.Kill();
                        return false;
                    }
                    //Alert, Thread Sleep to confirm process exit
                    i++;
                    if (i % 3 == 0)
                    {
                        i = 0;
                        Thread.Sleep(2);
                    }
                    bReturn = ProID.HasExited;
                } while (!bReturn);
                return true;
            }
            catch (Exception ex)
            {
                // Only the exception message is traced here, not the stack.
                objUtil.Write_Trace("Error encountered while checking if backup is complete. Reason: " + ex.Message.ToString());
                return false;
            }
        }

        /* Prepare evs search and trash along with its options
         * Inputs       : (a) setcase - set true for case senstive
         *              : (b) sOperation - search or trash
         *              : (c) limit - set true to limit and display only specified range
         *              : (d) limitval - as specified by user
         *              : (e) startval - starting value as specified by user
        */
        private bool InitializeSearchStruct(string sOperation, bool setcase, bool limit, long limitval, long startval, ref GlobalType.SearchMethods searchType)
        {
            // Fills searchType for PrepareCommandParameters, which tests search before Trash, so a
            // struct entering with search already true keeps producing the plain --search options
            // even after the "trash" case.
            Util objUtil;
            bool temp_bool;
            try
            {
                // Matching is trimmed and case-insensitive, so " Trash " selects the trash case; a
                // null sOperation throws and ends in the catch below.
                switch (sOperation.Trim().ToLower())
                {
                    case "search":
                        searchType.search = true;
                        searchType.Trash = false;
                        searchType.Limit = limit;
                        searchType.setcase = setcase;
                        break;
                    // Unlike the search case, search is left as it was here.
                    case "trash":
                        searchType.Trash = true;
                        searchType.Limit = limit;
                        searchType.setcase = setcase;
                        break;
                    // An unknown operation clears setcase and Trash but leaves search and Limit as
                    // they were.
                    default:
                        searchType.setcase = false;
                        searchType.Trash = false;
                        searchType.setcase = false;
                        break;
                }
                // The limit argument decides, not searchType.Limit; e.g. limit true, 50, 100 gives
                // nMaxLimit 50 and nStartVal 100, while limit false zeroes both.
                if (limit)
                {
                    searchType.nMaxLimit = limitval;
                    searchType.nStartVal = startval;
                }
                else
                {
                    searchType.nMaxLimit = 0;
                    searchType.nStartVal = 0;
                }
                temp_bool = true;
            }
            catch (Exception ex)
            {
                objUtil = new Util(APPDATA_PATH, EXEPATH);
                objUtil.Write_Trace("Error in InitializeSearchStruct - " + ex.ToString());
                temp_bool = false;
            }
            return temp_bool;
        }

        private string GetProxyString()
        {
            // Builds the value for --proxy= from the shared INI's "Proxy" section plus a
            // separately stored encrypted password.
            Util objUtil = new Util(APPDATA_PATH, EXEPATH);
            string sPxyName = "";
            string sPort = "";
            string sPxyUsr = "";
            string sEncPasswd = "";

            try
            {
                objUtil.ReadUserProfile(APPDATA_PATH + IBCOMMON + "\\", IBWINIDRIVEINI, "Proxy", "ProxyName", ref sPxyName);
                objUtil.ReadUserProfile(APPDATA_PATH + IBCOMMON + "\\", IBWINIDRIVEINI, "Proxy", "ProxyPort", ref sPort);
                objUtil.ReadUserProfile(APPDATA_PATH + IBCOMMON + "\\", IBWINIDRIVEINI, "Proxy", "ProxyUser", ref sPxyUsr);
                // The password is read encrypted from a fixed file name in the IBCOMMON folder and
                // decrypted only when the string is built.
                objUtil.Read_File(APPDATA_PATH + IBCOMMON + "\\", "ibpwtemptxt", ref sEncPasswd);


                // Example: user "u", password "p", name "proxy", port "8080" give
                // "u:p@proxy:8080"; missing entries leave empty parts around the ":" and "@".
                return (sPxyUsr + ":" + objUtil.DecryptPwd(sEncPasswd) + "@" + sPxyName + ":" + sPort);
            }
            catch (Exception ex)
            {
                // On error the empty string is returned, so the caller writes --proxy= with no
                // value.
                objUtil.Write_Trace("Error in GetProxyString - " + ex.ToString());
                return "";
            }
        }

        /* Prepare the overall EVS command
         * Inputs       : (a) EVSOperationTypes - type of operation(backup, restore, ....)
         *              : (b) sUsername - user/device name
         *              : (c) sPassword - password
         *              : (d) sPrivatekey - private key
         *              : (e) sTmpFolder - temporary folder to be used during backup, restore
         *              : (f) outfile - uniform output file name(created in AppData)
         *              : (g) errfile - uniform error file name(created in AppData)
         *              : (i) terminateFile - file name that will be created in AppData to forcefully terminate evs cmd
         *              : (j) sBWFile - Bandwidth time period in UTC format
         *              : (k) useProxy - set this to true if network is via proxy
         *              : (l) sFilesFrom - files or name of the file to backup, restore, search or trash
         *              : (n) sSourcePath - source path in the cloud
         *              : (o) sDestination - destination path in local
         *              : (p) cmd_param - complete command to be passed to the IBSync.exe after all sanity check have been completed
         *              : (q) strNewDirName - New directory folder name specified in the create directory in cloud 
         *              : (q) portNumber - communication port
         *              : (r) sCurrentSrc- current source file name
        */
        public bool PrepareCommandParameters(GlobalType.OperationTypes OpType, string sUsername, string sPassword, string sPrivatekey,
                                    string sTmpFolder, string outfile, string errfile, string terminateFile, string sBWFile,
                                    bool useProxy, string sFilesFrom, GlobalType.SearchMethods searchType, GlobalType.RenameDetail renamePaths,
                                    string sSourcePath, string sDestination, string strNewDirName, string sPortNum, bool no_mirror_trf, string sCurrentSrc
                                                                , string sModuleString, int nPortable, string sPortablePath, out StringBuilder cmd_param)
        {
            
            // Options are written one per line, in this order: the common block, then one
            // operation block chosen by the first true flag in OpType. An empty module string
            // leaves cmd_param empty, while an unresolved private key sets it to null; both return
            // false.
            Util objUtil = new Util(APPDATA_PATH, EXEPATH);
            cmd_param = new StringBuilder(MAX_PATH_LEN);
            string sProxyAddress = "";
            string encodedPswd = "";
            string encodedkey= "";
            int nImgCnt;

            // This check runs before the temp folder is touched, so nothing on disk changes on
            // this path.
            if (sModuleString.Trim() == "")
            {
                objUtil.Write_Trace("Error in function LaunchIBSync - Empty module path");
                cmd_param.Remove(0, cmd_param.Length);
                return false;
            }

            // A fresh builder with twice the base capacity replaces the one created above.
            cmd_param = new StringBuilder(MAX_PATH_LEN*2);
            try
            {
                // Removing a leftover output or error file means that any such file found later
                // was written by the new run.
                if (!Directory.Exists(APPDATA_PATH + sTmpFolder))
                {
                    Directory.CreateDirectory(APPDATA_PATH + sTmpFolder);
                }
                else
                {
                    if (File.Exists(APPDATA_PATH + sTmpFolder + "\\" + outfile))
                    {
                        File.Delete(APPDATA_PATH + sTmpFolder + "\\" + outfile);
                    }
                    if (File.Exists(APPDATA_PATH + sTmpFolder + "\\" + errfile))
                    {
                        File.Delete(APPDATA_PATH + sTmpFolder + "\\" + errfile);
                    }
                }

                // An empty key falls back to the marker "DEFAULTACCOUNT" only when the user's
                // KEYTYPE is "DEFAULT"; otherwise the method fails with cmd_param null.
                if (sPrivatekey.Trim() == "")
                {
                    string keytype = "";
                    objUtil.ReadUserProfile(APPDATA_PATH + IBCOMMON + "\\" + sUsername.Trim() + "\\", IBWINSERVERINI, IBACKUPIDRIVE, "KEYTYPE", ref keytype);
                    if (keytype.Trim() == "DEFAULT")
                    {
                        sPrivatekey = "DEFAULTACCOUNT";
                    }
                    if (sPrivatekey == "")
                    {
                        cmd_param = null;
                        return false;
                    }
                }

                cmd_param.Append(EVS_XMLOUT);
                cmd_param.Append("\n");

                // --encode is added only when both encoded values are non-empty; one alone adds
                // nothing.
                objUtil.ReadEvsEncPswdPvtKey(sUsername, ref encodedPswd, ref encodedkey);
                if (encodedPswd != "" && encodedkey != "")
                {
                    cmd_param.Append(EVS_ENCODE);
                    cmd_param.Append("\n");
                }
                // Restore with an empty sCurrentSrc gets --no-relative; a backup whose sCurrentSrc
                // is "thumbnail" in any case gets --relative plus --thumbnail; everything else
                // gets --relative.
                if (OpType.restore && sCurrentSrc == "")
                {
                    cmd_param.Append(EVS_NO_REL);
                }
                else if (OpType.backup && (sCurrentSrc.ToLower() == "thumbnail"))
                {
                    cmd_param.Append(EVS_RELATIVE);
                    cmd_param.Append("\n");
                    cmd_param.Append(EVS_THUMBNAIL);
                }
                else
                {
                    cmd_param.Append(EVS_RELATIVE);
                }
                cmd_param.Append("\n");

                cmd_param.Append(EVS_ADD_PRG);
                cmd_param.Append("\n");

                //To handle Local Backup and Locla Restore
                if(((OpType.backup && (nPortable == 2 || nPortable == 3)) || (OpType.restore && (nPortable == 2 || nPortable == 3))))
                {
                    // Example: sPortablePath "E:\Bk\" and computer name "PC1" give destination
                    // "E:\Bk\PC1\" before Unix conversion.
                    cmd_param.Append(EVS_PORTABLE);
                    cmd_param.Append("\n");
                    cmd_param.Append(EVS_PORTABLE_DEST);
                    string sDestPath = sPortablePath + objUtil.GetCompName(sUsername) + @"\";
                    cmd_param.Append(objUtil.ConvertToUnixPath(sDestPath));
                    cmd_param.Append("\n");
                }

                // The port is always written, even when empty; the proxy line follows only when
                // useProxy is true.
                cmd_param.Append(EVS_PORT);
                cmd_param.Append(sPortNum);
                if (useProxy)
                {
                    sProxyAddress = GetProxyString();
                    cmd_param.Append("\n");
                    cmd_param.Append(EVS_PROXY_PARAM);
                    cmd_param.Append(sProxyAddress);
                }
                // The --chk-cancel path is not followed by a newline; each operation block below
                // begins with one. If no OpType flag is set, the text ends at that path and true
                // is still returned.
                cmd_param.Append("\n");
                cmd_param.Append(EVS_TEMP);
                cmd_param.Append(objUtil.ConvertToUnixPath(APPDATA_PATH));
                cmd_param.Append("\n");
                cmd_param.Append(EVS_O);
                cmd_param.Append(objUtil.ConvertToUnixPath(APPDATA_PATH + sTmpFolder + "\\" + outfile));
                cmd_param.Append("\n");
                cmd_param.Append(EVS_E);
                cmd_param.Append(objUtil.ConvertToUnixPath(APPDATA_PATH + sTmpFolder + "\\" + errfile));
                cmd_param.Append("\n");
                cmd_param.Append(EVS_CHK_CNL);
                cmd_param.Append(objUtil.ConvertToUnixPath(APPDATA_PATH + terminateFile));

                // Flags are tested in this fixed order and only the first true one is used, so
                // backup wins over restore when both are set.
                if (OpType.backup)
                {
                    string VER_COUNT = "";
                    objUtil.ReadUserProfile(APPDATA_PATH + IBCOMMON + "\\", IBWINIDRIVEINI, IBACKUPIDRIVE, "VERSIONS", ref VER_COUNT);
                    // Without the portable condition, a zero or empty VERSIONS setting adds
                    // nothing.
                    if (VER_COUNT == "0" || VER_COUNT == "")
                    {
                        if(nPortable == 2 || nPortable == 3)
                        {
                            cmd_param.Append("\n");
                            cmd_param.Append(EVS_NO_VERSIONS);
                        }
                    }
                    cmd_param.Append("\n");
                    cmd_param.Append(EVS_TYPE);
                    cmd_param.Append("\n");
                    cmd_param.Append(EVS_BW_FILE);
                    cmd_param.Append(objUtil.ConvertToUnixPath(APPDATA_PATH + sBWFile));
                    cmd_param.Append("\n");
                    cmd_param.Append(EVS_FILE_FROM);
                    cmd_param.Append(objUtil.ConvertToUnixPath(APPDATA_PATH + sTmpFolder + "\\" + sFilesFrom));
                    cmd_param.Append("\n");
                    // With no_mirror_trf, sCurrentSrc is appended straight onto sSourcePath before
                    // conversion, with no separator added.
                    if (!no_mirror_trf)
                    {
                        cmd_param.Append(objUtil.ConvertToUnixPath(sSourcePath));
                    }
                    else
                    {
                        cmd_param.Append(objUtil.ConvertToUnixPath((sSourcePath + sCurrentSrc)));
                    }
                    cmd_param.Append("\n");
                    // The module string is prefixed directly to the destination, with nothing
                    // between them.
                    cmd_param.Append(sModuleString);
                    cmd_param.Append(objUtil.ConvertToUnixPath(sDestination));
                    cmd_param.Append("\n");
                }
                else if (OpType.restore)
                {
                    cmd_param.Append("\n");
                    cmd_param.Append(EVS_TYPE);
                    cmd_param.Append("\n");
                    cmd_param.Append(EVS_FILE_FROM);
                    cmd_param.Append(objUtil.ConvertToUnixPath(APPDATA_PATH + sTmpFolder + "\\" + sFilesFrom));
                    cmd_param.Append("\n");
                    // For restore the module string prefixes the source path, and the destination
                    // follows on its own line.
                    cmd_param.Append(sModuleString);
                    if (!no_mirror_trf)
                    {
                        cmd_param.Append(objUtil.ConvertToUnixPath(sSourcePath));
                    }
                    else
                    {
                        cmd_param.Append(objUtil.ConvertToUnixPath((sSourcePath + sCurrentSrc)));
                    }
                    cmd_param.Append("\n");
                    cmd_param.Append(objUtil.ConvertToUnixPath(sDestination));
                    cmd_param.Append("\n");
                }
                else if (OpType.authlist)
                {
                    cmd_param.Append("\n");
                    cmd_param.Append(EVS_AUTH);
                    cmd_param.Append("\n");
                    cmd_param.Append(sModuleString);
                    cmd_param.Append(objUtil.ConvertToUnixPath(sDestination));
                    cmd_param.Append("\n");
                }
                else if (OpType.search)
                {
                    // search produces --search and --file; Trash inserts --trash between them;
                    // when neither is set, only the case, limit and path lines are written.
                    if (searchType.search)
                    {
                        cmd_param.Append("\n");
                        cmd_param.Append(EVS_SEARCH);
                        cmd_param.Append("\n");
                        cmd_param.Append(EVS_SEARCH_FILE);
                    }
                    else if (searchType.Trash)
                    {
                        cmd_param.Append("\n");
                        cmd_param.Append(EVS_SEARCH);
                        cmd_param.Append("\n");
                        cmd_param.Append(EVS_TRASH);
                        cmd_param.Append("\n");
                        cmd_param.Append(EVS_SEARCH_FILE);
                    }
                    if (searchType.setcase)
                    {
                        cmd_param.Append("\n");
                        cmd_param.Append(EVS_CASE);
                    }
                    if (searchType.Limit)
                    {
                        // Example: nMaxLimit 50 and nStartVal 100 give "--limit=50" and
                        // "--rowid=100" on separate lines.
                        cmd_param.Append("\n");
                        cmd_param.Append(EVS_LIMIT);
                        cmd_param.Append(searchType.nMaxLimit.ToString());
                        cmd_param.Append("\n");
                        cmd_param.Append(EVS_ST_NO);
                        cmd_param.Append(searchType.nStartVal.ToString());
                    }
                    cmd_param.Append("\n");
                    cmd_param.Append(sModuleString);
                    cmd_param.Append(objUtil.ConvertToUnixPath(sSourcePath));
                    cmd_param.Append("\n");
                }
                else if (OpType.delete)
                {
                    // Delete, move-to-original and delete-from-trash share one shape: the switch,
                    // the --files-from list in the temp folder, then the module string joined to
                    // the source path.
                    cmd_param.Append("\n");
                    cmd_param.Append(EVS_DEL_ITEM);
                    cmd_param.Append("\n");
                    cmd_param.Append(EVS_FILE_FROM);
                    cmd_param.Append(objUtil.ConvertToUnixPath(APPDATA_PATH + sTmpFolder + "\\" + sFilesFrom));
                    cmd_param.Append("\n");
                    cmd_param.Append(sModuleString);
                    cmd_param.Append(objUtil.ConvertToUnixPath(sSourcePath));
                    cmd_param.Append("\n");
                }
                else if (OpType.mto)
                {
                    cmd_param.Append("\n");
                    cmd_param.Append(EVS_MTO);
                    cmd_param.Append("\n");
                    cmd_param.Append(EVS_FILE_FROM);
                    cmd_param.Append(objUtil.ConvertToUnixPath(APPDATA_PATH + sTmpFolder + "\\" + sFilesFrom));
                    cmd_param.Append("\n");
                    cmd_param.Append(sModuleString);
                    cmd_param.Append(objUtil.ConvertToUnixPath(sSourcePath));
                    cmd_param.Append("\n");
                }
                else if (OpType.dft)
                {
                    cmd_param.Append("\n");
                    cmd_param.Append(EVS_DFT);
                    cmd_param.Append("\n");
                    cmd_param.Append(EVS_FILE_FROM);
                    cmd_param.Append(objUtil.ConvertToUnixPath(APPDATA_PATH + sTmpFolder + "\\" + sFilesFrom));
                    cmd_param.Append("\n");
                    cmd_param.Append(sModuleString);
                    cmd_param.Append(objUtil.ConvertToUnixPath(sSourcePath));
                    cmd_param.Append("\n");
                }
                else if (OpType.versions)
                {
                    cmd_param.Append("\n");
                    cmd_param.Append(EVS_VERSION);
                    // For portable version queries, the destination is sDestination as given, not
                    // the computer-name path used for portable backup and restore.
                    if(nPortable == 2 || nPortable == 3)
                    {
                        cmd_param.Append("\n");
                        cmd_param.Append(EVS_PORTABLE);
                        cmd_param.Append("\n");
                        cmd_param.Append(EVS_PORTABLE_DEST);
                        cmd_param.Append(objUtil.ConvertToUnixPath(sDestination));
                    }
                    cmd_param.Append("\n");
                    cmd_param.Append(sModuleString);
                    cmd_param.Append(objUtil.ConvertToUnixPath(sSourcePath));
                    cmd_param.Append("\n");
                }
                else if (OpType.createdir)
                {
                    cmd_param.Append("\n");
                    cmd_param.Append(EVS_CRET_DIR);
                    cmd_param.Append("\n");
                    cmd_param.Append(objUtil.ConvertToUnixPath(strNewDirName));
                    cmd_param.Append("\n");
                    cmd_param.Append(sModuleString);
                    cmd_param.Append(objUtil.ConvertToUnixPath(sSourcePath));
                    cmd_param.Append("\n");
                }
                else if (OpType.rename)
                {
                    // The rename pairs are written into the sFilesFrom file, which --files-from
                    // then names.
                    nImgCnt = 0;
                    string tempValue = "";
                    cmd_param.Append("\n");
                    cmd_param.Append(EVS_RENAME);
                    cmd_param.Append("\n");
                    tempValue = EVS_O + objUtil.ConvertToUnixPath(renamePaths.sOldName) + "\r\n";
                    tempValue = tempValue + "--n=" + objUtil.ConvertToUnixPath(renamePaths.sNewName) + "\r\n";
                    // A result of 1 adds _THINT, _THSML and _THTIN pairs for the same old and new
                    // names; 2 adds a _THVID pair as well; any other value renames only the file
                    // itself.
                    nImgCnt = objUtil.CheckforImageFile(renamePaths.sOldName);
                    if (nImgCnt == 1 || nImgCnt == 2)
                    {
                        tempValue = tempValue + EVS_O + objUtil.ConvertToUnixPath(renamePaths.sOldName) + "_THINT" + "\r\n";
                        tempValue = tempValue + "--n=" + objUtil.ConvertToUnixPath(renamePaths.sNewName) + "_THINT" + "\n";
                        tempValue = tempValue + EVS_O + objUtil.ConvertToUnixPath(renamePaths.sOldName) + "_THSML" + "\r\n";
                        tempValue = tempValue + "--n=" + objUtil.ConvertToUnixPath(renamePaths.sNewName) + "_THSML" + "\r\n";
                        tempValue = tempValue + EVS_O + objUtil.ConvertToUnixPath(renamePaths.sOldName) + "_THTIN" + "\r\n";
                        tempValue = tempValue + "--n=" + objUtil.ConvertToUnixPath(renamePaths.sNewName) + "_THTIN" + "\r\n";
                        if (nImgCnt == 2)
                        {
                            tempValue = tempValue + EVS_O + objUtil.ConvertToUnixPath(renamePaths.sOldName) + "_THVID" + "\r\n";
                            tempValue = tempValue + "--n=" + objUtil.ConvertToUnixPath(renamePaths.sNewName) + "_THVID" + "\r\n";
                        }
                    }
                    if (tempValue != "")
                    {
                        objUtil.WriteintoUTF8file(APPDATA_PATH + sTmpFolder + "\\", sFilesFrom, tempValue, true);
                    }
                    cmd_param.Append(EVS_FILE_FROM);
                    cmd_param.Append(objUtil.ConvertToUnixPath(APPDATA_PATH + sTmpFolder + "\\" + sFilesFrom));
                    cmd_param.Append("\n");
                    cmd_param.Append(sModuleString);
                    cmd_param.Append(objUtil.ConvertToUnixPath(sSourcePath));
                    cmd_param.Append("\n");
                }
                else if (OpType.bandwidth_up)
                {
                    // The bandwidth and quota blocks carry only the switch and the module string,
                    // with no path.
                    cmd_param.Append("\n");
                    cmd_param.Append(EVS_UP_RATE);
                    cmd_param.Append("\n");
                    cmd_param.Append(sModuleString);
                    cmd_param.Append("\n");
                }
                else if (OpType.bandwidth_dn)
                {
                    cmd_param.Append("\n");
                    cmd_param.Append(EVS_DN_RATE);
                    cmd_param.Append("\n");
                    cmd_param.Append(sModuleString);
                    cmd_param.Append("\n");
                }
                else if (OpType.getquotasize)
                {
                    cmd_param.Append("\n");
                    cmd_param.Append(EVS_QUOTA);
                    cmd_param.Append("\n");
                    cmd_param.Append(sModuleString);
                    cmd_param.Append("\n");
                }
                else if (OpType.getquotasizefrom)
                {
                    cmd_param.Append("\n");
                    cmd_param.Append(EVS_QUOTA_FROM);
                    cmd_param.Append("\n");
                    cmd_param.Append(sModuleString);
                    cmd_param.Append("\n");
                }
                else if (OpType.getfoldersize)
                {
                    // Folder size takes the module string joined to the source path, as the item
                    // operations do.
                    cmd_param.Append("\n");
                    cmd_param.Append(EVS_GET_SIZE);
                    cmd_param.Append("\n");
                    cmd_param.Append(sModuleString);
                    cmd_param.Append(objUtil.ConvertToUnixPath(sSourcePath));
                    cmd_param.Append("\n");
                }
                else if (OpType.stringencodepswd)
                {
                    // The whole common block is discarded: the text holds only the proxy, when
                    // used, plus the password to encode and the output file. sProxyAddress still
                    // holds the value built above, because useProxy already triggered
                    // GetProxyString.
                    cmd_param.Length = 0;
                    cmd_param.Capacity = 0;
                    if (useProxy)
                    {
                        cmd_param.Append("\n");
                        cmd_param.Append(EVS_PROXY_PARAM);
                        cmd_param.Append(sProxyAddress);
                    }
                    cmd_param.Append("\n");
                    cmd_param.Append(EVS_STR_ENCODE);
                    cmd_param.Append(sPassword);
                    cmd_param.Append("\n");
                    cmd_param.Append(EVS_OUT_FILE);
                    cmd_param.Append(objUtil.ConvertToUnixPath(APPDATA_PATH + sTmpFolder + "\\" + outfile));
                    cmd_param.Append("\n");
                }
                else if (OpType.stringencodekey)
                {
                    // Same reduced form as the password case; sPrivatekey may be the
                    // "DEFAULTACCOUNT" marker set by the fallback above.
                    cmd_param.Length = 0;
                    cmd_param.Capacity = 0;
                    if (useProxy)
                    {
                        cmd_param.Append("\n");
                        cmd_param.Append(EVS_PROXY_PARAM);
                        cmd_param.Append(sProxyAddress);
                    }
                    cmd_param.Append("\n");
                    cmd_param.Append(EVS_STR_ENCODE);
                    cmd_param.Append(sPrivatekey);
                    cmd_param.Append("\n");
                    cmd_param.Append(EVS_OUT_FILE);
                    cmd_param.Append(objUtil.ConvertToUnixPath(APPDATA_PATH + sTmpFolder + "\\" + outfile));
                    cmd_param.Append("\n");
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception is traced and reported as false, leaving cmd_param partly built.
                objUtil.Write_Trace("Error in function LaunchIBSync - " + ex.ToString());
                return false;
            }
        }
    }
}
