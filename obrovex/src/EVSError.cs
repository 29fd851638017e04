/*
 * Reads an error file written by an external operation, splits it into lines and sorts them into
 * error classes by substring matching against the message fragments declared below. ParseEVSErrors
 * is the entry point. It reads the lines through ReadAndSplitFileData, tests the classes in a
 * fixed order and stops at the first class that applies. Abort-type classes set OPER_ABORT on the
 * shared EVSGlobals and fill the caller's exit error. Per-file errors go through MatchEVSErrors,
 * which takes each bracketed file name, skips names already in HSH_SUC_ERR, counts the rest in
 * TotalFileCnt_Err and writes a reason from GetErrorDescription to a session log. MacthRetryErrors
 * decides the final return value from connection-type fragments.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace obrovex
{
    /// <summary>
    /// Holds no state besides the two paths, so a new instance per parse is enough; all results go
    /// into the EVSGlobals passed in and the ref exit string.
    /// </summary>
    class EVSError
    {
        #region Private Variables

        /// <summary>
        /// Passed, together with EXEPATH, to every Util this class creates for reading, tracing and
        /// logging.
        /// </summary>
        private string APPDATA_PATH = "";
        private string EXEPATH = "";

        #endregion Private Variables

        #region Constants

        /// <summary>
        /// Fragments are matched as substrings of error lines, not whole lines. Some matches
        /// lower-case the line and some do not, so changing a fragment's casing can silently change
        /// which lines it finds.
        /// </summary>
        public string EVS_ERR_IDEVS_ERROR = "idevs error:";
        public string EVS_ERR_OPR_TIMED_OUT = "Operation timed out";
        public string EVS_ERR_FAILED_TO_CONNECT = "failed to connect";
        public string EVS_ERR_CONNECTION_REFUSED = "Connection refused";
        public string EVS_ERR_SOFTWARE_CONN_ABORT = "Software caused connection abort";
        public string EVS_ERROR_PROTOCOL_V_MISMATCH = "protocol version mismatch";
        public string EVS_ERROR_ACC_MAINTENANCE = "account is under maintenance";
        public string EVS_LOGIN_ERR_ENC_V_FAILED = "encryption verification failed";
        /// <summary>
        /// Only a prefix of the server message; ParseEVSErrors appends " 4 characters" when it
        /// reports this error.
        /// </summary>
        public string EVS_LOGIN_ERR_ENC_4 = "private encryption key should have minimum";
        public string EVS_LOGIN_ERR_ACC_CNL = "account has been cancelled";
        public string EVS_LOGIN_ERR_ACC_EXP = "account has been expired";
        public string EVS_LOGIN_ERR_PWD_MISMATCH = "password mismatch";
        public string EVS_LOGIN_ERR_MISMATCH = "username or password mismatch";
        public string EVS_LOGIN_ERR_USER_NOT_FOUND = "Username or Password not found";
        public string EVS_LOGIN_ERR_PSWD_NOT_MATCH = "passwords do not match";
        public string EVS_LOGIN_ERR_INVALID_USR = "invalid username";
        public string EVS_LOGIN_ERR_UNAUTH_USER = "unauthorized user";
        public string EVS_LOGIN_ERR_HOST_NOTKNOWN = "hostname nor servname provided, or not known";
        public string EVS_LOGIN_ERR_NODE_NOTKNOWN = "nodename nor servname provided, or not known";
        public string EVS_ERR_DECRYPTION_FAILED = "decryption failed for file";
        public static string EVS_FILE_ERR_SFERROR = "SFERROR";
        public static string EVS_FILE_ERR_IOERROR = "IOERROR";
        /// <summary>
        /// The const fragments serve as case labels in GetErrorDescription, and C# accepts only
        /// constants there. Any fragment that is given its own reason text must therefore be const,
        /// not an instance or static field.
        /// </summary>
        public const string EVS_ERR_NO_SPACE_PORTABLE = "not enough free space on device";
        public const string EVS_ERR_INVALID_SUPPORTED_FILE_PORTABLE = "invalid supported files";
        public const string EVS_FILE_ERR_PERM_DENIED = "Permission denied";
        public const string EVS_FILE_ERR_NO_FILE_DIR = "no such file or directory";
        public const string EVS_FILE_ERR_TOO_LONG = "file name too long";
        public const string EVS_FILE_ERR_UPDATE_RETAINED = "failed verification -- update retained";
        public const string EVS_ERR_QUOTA_OVER_LIMIT = "skipped-over limit";        
        public const string EVS_FILE_ERR_DEVICE_BUSY = "Device or resource busy";
        public const string EVS_FILE_ERR_PATH_NOT_FOUND = "Path not Found";
        /// <summary>
        /// The leading ": " is part of the fragment, so a line matches only where the text follows
        /// a colon and a space.
        /// </summary>
        public const string EVS_ERR_SYNTAX_USAGE = ": syntax or usage error";
        public const string EVS_FILE_ERR_MOUNT_DEVICE_BUSY = "Mount device busy";
        public static string EVS_FILE_ERR_DIR_NOT_EMPTY = "directory not empty";
        public static string EVS_FILE_ERR_FOLDER_PRESENT_IN_TRASH = "folder is already present in trash";        
        public static string EVS_FILE_ERR_MKSTEMP = "mkstemp";        
        public static string EVS_FILE_ERR_FAILED_TO_STAT = ": failed to stat";
        public static string EVS_ERR_DIR_CREATION_FAILED = "directory creation has failed for";        
        public static string EVS_ERR_DIR_FILE_EXIST = "file or folder exists";
        public static string EVS_ERR_RENAME_PATH_IN_TRASH = "new path already exists in trash";
        public static string EVS_ERR_RENAME_PATH_EXIST = "new path already exists";
        public static string EVS_ERR_RENAME_INVALID_OLD_PATH = "invalid old path";

        #endregion Constants

        #region Constructor
        /// <summary>
        /// sLocalPath and sFilePathName are stored as given and handed to each Util; nothing here
        /// checks them.
        /// </summary>
        public EVSError(string sLocalPath, string sFilePathName)
        {
            APPDATA_PATH = sLocalPath;
            EXEPATH = sFilePathName;
        }

        #endregion Constructor

        #region Private Methods

        /// <summary>
        /// Returns true and fills lstErrLine only when the file exists and holds more than
        /// whitespace. A missing file, a whitespace-only file or an exception returns false and
        /// leaves the list as it was. The exception is also traced.
        /// </summary>
        private bool ReadAndSplitFileData(string sErrFilepath, string sErrFile, ref List<string> lstErrLine)
        {
            string sSessionFileData = "";
            Util ObjMNG = new Util(APPDATA_PATH, EXEPATH);

            try
            {
                // Path and name are joined with no separator, so sErrFilepath must already end
                // with one.
                if (File.Exists(sErrFilepath + sErrFile))
                {
                    ObjMNG.ReadUTF8file(sErrFilepath, sErrFile, ref sSessionFileData, -1);

                    if (sSessionFileData.Trim() == "")
                    {
                        return false;
                    }

                    // Splitting on '\r' and '\n' separately turns each CRLF into an empty entry.
                    // For example, "a\r\nb" gives ["a", "", "b"]. Callers therefore skip blank
                    // items.
                    lstErrLine = sSessionFileData.Split('\r', '\n').ToList();
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                ObjMNG.Write_Trace("Error in ReadAndSplitFileData - " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Maps the fragment the caller searched for, not the log line itself, to a bracketed
        /// reason text. Fragments with no case, such as EVS_ERR_DECRYPTION_FAILED or
        /// EVS_FILE_ERR_FAILED_TO_STAT, get "[Reason: Unknown]".
        /// </summary>
        private string GetErrorDescription(string sErrorString, string sFileName)
        {
            Util ObjMNG;
            string sMessage = "";

            try
            {

                switch (sErrorString)
                {
                    case EVS_FILE_ERR_UPDATE_RETAINED: sMessage = "[Reason : update retained]";
                        break;
                    case EVS_ERR_SYNTAX_USAGE: sMessage = "[Unable to proceed. Reason : Command compatibility issue with syntax error.]";
                        break;
                    case EVS_FILE_ERR_NO_FILE_DIR: sMessage = "[Reason : No such file or directory]";
                        break;
                    case EVS_FILE_ERR_PATH_NOT_FOUND: sMessage = "[Reason: Path not found]";
                        break;
                    case EVS_FILE_ERR_PERM_DENIED: sMessage = "[Reason: permission denied]";
                        break;
                    case EVS_FILE_ERR_TOO_LONG: sMessage = "[Reason: File path too long]";
                        break;
                    case EVS_ERR_QUOTA_OVER_LIMIT: sMessage = "[Reason: Quota exceeded. For further backups, upgrade your account]";
                        break;
                    // Both busy fragments share one message, so ParseEVSErrors can call this with
                    // either and the log reads the same.
                    case EVS_FILE_ERR_DEVICE_BUSY:
                    case EVS_FILE_ERR_MOUNT_DEVICE_BUSY: sMessage = "[Reason: Read error, file possibly open for access]";
                        break;
                    case EVS_ERR_NO_SPACE_PORTABLE: sMessage = "[Reason: Not enough free space on device]";
                        break;
                    default: sMessage = "[Reason: Unknown]";
                        break;
                }

            }
            catch (Exception ex)
            {
                ObjMNG = new Util(APPDATA_PATH, EXEPATH);
                ObjMNG.Write_Trace("Error in GetErrorDescription - " + ex.ToString());
                sMessage = "[Reason: Unknown]";
            }
            return sMessage;
        }

        /// <summary>
        /// Returns true when at least one line contains strMatchString, ignoring case, even if
        /// nothing new is logged. It returns false when no line matches or when an exception stops
        /// the loop. Results go to objGlobal and the session log, not to the return value.
        /// </summary>
        private bool MatchEVSErrors(EVSGlobals objGlobal, List<string> lstErrLine, string strMatchString, string sOpType, string sSessionFile)
        {
            string sFileName = "";
            List<string> sMatchedList = new List<string>();
            int iFrontIndex, iBackIndex, irFirstIndex;
            string sFileErrorString = "";
            bool bDecryption = false;
            Util objMng = new Util(APPDATA_PATH, EXEPATH);
            
            try
            {
                sMatchedList = lstErrLine.FindAll(tmplstErrLine => tmplstErrLine.ToLower().Contains(strMatchString.ToLower()));
                
                if (sMatchedList.Count > 0)
                {
                    foreach (var strFileName in sMatchedList)
                    {
                        if (strFileName.Trim() != "")
                        {
                            // The test is "> 0", so a line that starts with the fragment does not
                            // set the flag. Once set, the flag stays true for the rest of this
                            // call, so no later matched line in the call is written to the log
                            // either.
                            if (strFileName.ToLower().IndexOf(EVS_ERR_DECRYPTION_FAILED.ToLower()) > 0)
                                bDecryption = true;
                            iFrontIndex = strFileName.IndexOf("[");

                            if (iFrontIndex >= 0)
                            {
                                // This is a length, not an end index. For "x [C:/a/b.txt] y", "["
                                // is at 2 and the last "]" at 13, so the length is 13 - 2 - 1 = 10
                                // and the name is "C:/a/b.txt". A line with "[" but no "]" gives a
                                // negative length, so Substring throws, the catch traces it and
                                // returns false, and the remaining matched lines are not
                                // processed.
                                iBackIndex = strFileName.LastIndexOf("]") - iFrontIndex - 1;
                                sFileName = strFileName.Substring(iFrontIndex + 1, iBackIndex);

                                // A name that Add rejects is neither counted nor logged again. The
                                // set lives on objGlobal, so this holds across every call that
                                // shares the object, including later fragments in the same parse.
                                // The key is the name as extracted, before RemoveSepcificString
                                // runs.
                                if (objGlobal.HSH_SUC_ERR.Add(sFileName))
                                {
                                    sFileName =objMng.RemoveSepcificString (sFileName,"_IBVER");                                    
                                    sFileErrorString = "";
                                    sFileErrorString = GetErrorDescription(strMatchString, sFileName);

                                    if (sFileErrorString != "")
                                    {
                                        objGlobal.TotalFileCnt_Err++;
                                        // The brackets are put back only around the name that gets
                                        // logged.
                                        sFileName = "[" + sFileName + "]";

                                        if (objGlobal.VSSACTIVATE)
                                        {
                                            // The search runs on the bracketed name, so a match
                                            // can never be at index 0, and "> 0" accepts any
                                            // occurrence. For "[C:/IBVSSTEMP/d/f]", the marker
                                            // starts at 3 and the cut starts at 3 + 11 - 1 = 13,
                                            // which gives "/d/f]". The leading slash and the
                                            // closing bracket are kept, and the opening bracket is
                                            // dropped.
                                            irFirstIndex = sFileName.IndexOf("/IBVSSTEMP/");
                                            if (irFirstIndex > 0)
                                            {
                                                sFileName = sFileName.Substring(irFirstIndex + ("/IBVSSTEMP/").Length - 1);
                                                sFileErrorString += ": Failed to create open file volume";
                                            }
                                        }
                                        if (!bDecryption)
                                            objMng.Write_Log(@"\Session\" + sOpType + @"\" + sSessionFile, sFileName + sFileErrorString, 2);
                                    }                                    
                                }                                                            
                            }
                            else
                            {
                                // A matched line with no "[" is logged as it stands. It is not
                                // counted in TotalFileCnt_Err and not recorded in HSH_SUC_ERR, so
                                // repeated calls can log it more than once.
                                if (!bDecryption)
                                    objMng.Write_Log(@"\Session\" + sOpType + @"\" + sSessionFile, strFileName.ToString(), 2);
                            }
                        }
                    }
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                objMng.Write_Trace("Error in MatchEVSErrors - " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Returns true as soon as any line contains one of the connection-type fragments, and
        /// false only when none do. The nested ifs mean the final "return false" is reached only
        /// after every test finds nothing. Matching is case-sensitive. lastCheck adds the "idevs
        /// error:" fragment to the set.
        /// </summary>
        private bool MacthRetryErrors(List<string> lstErrLine, bool lastCheck)
        {
            try
            {
                if (lastCheck)
                {                    
                    if (!lstErrLine.Any(tmplstErrLine => tmplstErrLine.Contains(EVS_ERR_IDEVS_ERROR)))
                    if (!lstErrLine.Any(tmplstErrLine => tmplstErrLine.Contains(EVS_ERR_OPR_TIMED_OUT)))
                    if (!lstErrLine.Any(tmplstErrLine => tmplstErrLine.Contains(EVS_LOGIN_ERR_NODE_NOTKNOWN)))
                    if (!lstErrLine.Any(tmplstErrLine => tmplstErrLine.Contains(EVS_LOGIN_ERR_HOST_NOTKNOWN)))
                    if (!lstErrLine.Any(tmplstErrLine => tmplstErrLine.Contains(EVS_ERR_FAILED_TO_CONNECT)))
                    if (!lstErrLine.Any(tmplstErrLine => tmplstErrLine.Contains(EVS_ERR_CONNECTION_REFUSED)))
                    if (!lstErrLine.Any(tmplstErrLine => tmplstErrLine.Contains(EVS_ERR_SOFTWARE_CONN_ABORT)))
                    return false;
                    return true;
                }
                else
                {
                    if (!lstErrLine.Any(tmplstErrLine => tmplstErrLine.Contains(EVS_ERR_OPR_TIMED_OUT)))
                    if (!lstErrLine.Any(tmplstErrLine => tmplstErrLine.Contains(EVS_LOGIN_ERR_NODE_NOTKNOWN)))
                    if (!lstErrLine.Any(tmplstErrLine => tmplstErrLine.Contains(EVS_LOGIN_ERR_HOST_NOTKNOWN)))
                    if (!lstErrLine.Any(tmplstErrLine => tmplstErrLine.Contains(EVS_ERR_FAILED_TO_CONNECT)))
                    if (!lstErrLine.Any(tmplstErrLine => tmplstErrLine.Contains(EVS_ERR_CONNECTION_REFUSED)))
                    if (!lstErrLine.Any(tmplstErrLine => tmplstErrLine.Contains(EVS_ERR_SOFTWARE_CONN_ABORT)))
                    return false;
                    return true;
                }
            }
            catch
            {
                // An exception counts as a match, which makes ParseEVSErrors return false.
                return true;
            }
        }

        #endregion Private Methods

        #region Public Methods
        /// <summary>
        /// The order of the checks below decides the outcome, because the first class that matches
        /// returns. Abort-type conditions set OPER_ABORT and fill sExitError. Returning false means
        /// the caller should retry; true means there is nothing to retry.
        /// </summary>
        public bool ParseEVSErrors(EVSGlobals objGlobal, string sErrFilepath, string sErrFile, ref string sExitError, string strUsername, string sOpType, string sSessionFile)
        {
            // A single Util serves the whole parse for tracing and for the quota profile write.
            Util objMng;

            List<string> lstErrLine = new List<string>();

            objMng = new Util(APPDATA_PATH, EXEPATH);


            try
            {
                // No readable error content means nothing to report. The method returns true and
                // leaves sExitError and objGlobal untouched.
                if (!ReadAndSplitFileData(sErrFilepath, sErrFile, ref lstErrLine))
                    return true;

                if (lstErrLine.Count <= 0)
                    return true;

                // Every non-blank line is traced before classification, so the trace holds the raw
                // text even for lines no class matches.
                foreach (string item in lstErrLine)
                {
                    if (item.Trim() != "")
                    {
                        objMng.Write_Trace("Error: " + item);
                    }
                }
                // Protocol mismatch and maintenance are tested first; either one wins over every
                // other error in the same file.
                if (lstErrLine.Any(tmplstErrLine => tmplstErrLine.ToLower().Contains(EVS_ERROR_PROTOCOL_V_MISMATCH)))
                {

                    sExitError = EVS_ERROR_PROTOCOL_V_MISMATCH;
                    objGlobal.OPER_ABORT = true;
                    return true;
                }

                if (lstErrLine.Any(tmplstErrLine => tmplstErrLine.ToLower().Contains(EVS_ERROR_ACC_MAINTENANCE)))
                {
                    sExitError = EVS_ERROR_ACC_MAINTENANCE;
                    objGlobal.OPER_ABORT = true;
                    return true;
                }

                // A failed directory creation is reported only when some line, not necessarily the
                // same line, also says the file or folder exists. It does not abort the operation.
                // Without that second line, parsing falls through to the later checks.
                if (lstErrLine.Any(tmplstErrLine => tmplstErrLine.ToLower().Contains(EVS_ERR_DIR_CREATION_FAILED)))
                {
                    if (lstErrLine.Any(tmplstErrLine => tmplstErrLine.ToLower().Contains(EVS_ERR_DIR_FILE_EXIST)))
                    {
                        sExitError = EVS_ERR_DIR_FILE_EXIST;                        
                        return true;
                    }
                }

                // This check must come before the plain "new path already exists" check, because
                // that text is contained in this one and would otherwise claim these lines.
                if (lstErrLine.Any(tmplstErrLine => tmplstErrLine.ToLower().Contains(EVS_ERR_RENAME_PATH_IN_TRASH)))
                {
                    sExitError = EVS_ERR_RENAME_PATH_IN_TRASH;
                    return true;
                }

                if (lstErrLine.Any(tmplstErrLine => tmplstErrLine.ToLower().Contains(EVS_ERR_RENAME_PATH_EXIST)))
                {
                    sExitError = EVS_ERR_RENAME_PATH_EXIST;                    
                    return true;
                }

                if (lstErrLine.Any(tmplstErrLine => tmplstErrLine.ToLower().Contains(EVS_ERR_RENAME_INVALID_OLD_PATH)))
                {
                    sExitError = EVS_ERR_RENAME_INVALID_OLD_PATH;                
                    return true;
                }

                // Encryption, cancellation and expiry conditions abort and report the fragment
                // itself as the exit error.
                if (lstErrLine.Any(tmplstErrLine => tmplstErrLine.ToLower().Contains(EVS_LOGIN_ERR_ENC_V_FAILED)))
                {
                    sExitError = EVS_LOGIN_ERR_ENC_V_FAILED;
                    objGlobal.OPER_ABORT = true;
                    return true;
                }
                if (lstErrLine.Any(tmplstErrLine => tmplstErrLine.ToLower().Contains(EVS_LOGIN_ERR_ENC_4)))
                {
                    sExitError = EVS_LOGIN_ERR_ENC_4 + " 4 characters";
                    objGlobal.OPER_ABORT = true;
                    return true;
                }
                if (lstErrLine.Any(tmplstErrLine => tmplstErrLine.ToLower().Contains(EVS_LOGIN_ERR_ACC_CNL)))
                {
                    sExitError = EVS_LOGIN_ERR_ACC_CNL;
                    objGlobal.OPER_ABORT = true;
                    return true;
                }
                if (lstErrLine.Any(tmplstErrLine => tmplstErrLine.ToLower().Contains(EVS_LOGIN_ERR_ACC_EXP)))
                {
                    sExitError = EVS_LOGIN_ERR_ACC_EXP;
                    objGlobal.OPER_ABORT = true;
                    return true;
                }
                // Any of the four credential fragments is reported under the single
                // EVS_LOGIN_ERR_MISMATCH text and aborts. The empty if-branch lets control
                // continue only when none of them is present.
                if (
                    !lstErrLine.Any(tmplstErrLine => tmplstErrLine.ToLower().Contains(EVS_LOGIN_ERR_PWD_MISMATCH)) &&
                    !lstErrLine.Any(tmplstErrLine => tmplstErrLine.ToLower().Contains(EVS_LOGIN_ERR_MISMATCH)) &&
                    !lstErrLine.Any(tmplstErrLine => tmplstErrLine.ToLower().Contains(EVS_LOGIN_ERR_USER_NOT_FOUND.ToLower())) &&                    
                    !lstErrLine.Any(tmplstErrLine => tmplstErrLine.ToLower().Contains(EVS_LOGIN_ERR_PSWD_NOT_MATCH))
                    )
                {
                }
                else
                {
                    sExitError = EVS_LOGIN_ERR_MISMATCH;
                    objGlobal.OPER_ABORT = true;
                    return true;
                }

                // These matches are case-sensitive and do not set OPER_ABORT. When more than one
                // fragment is present, the if-chain picks unauthorized, then hostname, then
                // nodename, then connection refused.
                if (!lstErrLine.Any(tmplstErrLine => tmplstErrLine.Contains(EVS_LOGIN_ERR_UNAUTH_USER))
                    && !lstErrLine.Any(tmplstErrLine => tmplstErrLine.Contains(EVS_LOGIN_ERR_HOST_NOTKNOWN))
                    && !lstErrLine.Any(tmplstErrLine => tmplstErrLine.Contains(EVS_LOGIN_ERR_NODE_NOTKNOWN))
                    && !lstErrLine.Any(tmplstErrLine => tmplstErrLine.Contains(EVS_ERR_CONNECTION_REFUSED))
                    )
                {
                }
                else
                {
                    if (lstErrLine.Any(tmplstErrLine => tmplstErrLine.Contains(EVS_LOGIN_ERR_UNAUTH_USER)))
                    {
                        sExitError = EVS_LOGIN_ERR_UNAUTH_USER;
                    }
                    else if (lstErrLine.Any(tmplstErrLine => tmplstErrLine.Contains(EVS_LOGIN_ERR_HOST_NOTKNOWN)))
                    {
                        sExitError = EVS_LOGIN_ERR_HOST_NOTKNOWN;
                    }
                    else if (lstErrLine.Any(tmplstErrLine => tmplstErrLine.Contains(EVS_LOGIN_ERR_NODE_NOTKNOWN)))
                    {
                        sExitError = EVS_LOGIN_ERR_NODE_NOTKNOWN;
                    }
                    else if (lstErrLine.Any(tmplstErrLine => tmplstErrLine.Contains(EVS_ERR_CONNECTION_REFUSED)))
                    {
                        sExitError = EVS_ERR_CONNECTION_REFUSED;
                    }                    
                    return true;
                }

                // A quota hit first logs the affected file lines, then stores QUOTALIMIT=1 in the
                // profile of strUsername, then aborts.
                if (lstErrLine.Any(tmplstErrLine => tmplstErrLine.ToLower().Contains(EVS_ERR_QUOTA_OVER_LIMIT.ToLower())))
                {
                    MatchEVSErrors(objGlobal, lstErrLine, EVS_ERR_QUOTA_OVER_LIMIT, sOpType, sSessionFile);
                    objMng.WriteUserServerProfile("QUOTALIMIT", "1", strUsername);
                    objGlobal.OPER_ABORT = true;
                    return true;
                }

                // Lack of space and the syntax or usage error both log their file lines the same
                // way as quota does and abort, without a profile write.
                if (lstErrLine.Any(tmplstErrLine => tmplstErrLine.ToLower().Contains(EVS_ERR_NO_SPACE_PORTABLE.ToLower())))
                {
                    MatchEVSErrors(objGlobal, lstErrLine, EVS_ERR_NO_SPACE_PORTABLE, sOpType, sSessionFile);
                    objGlobal.OPER_ABORT = true;
                    return true;
                }

                if (lstErrLine.Any(tmplstErrLine => tmplstErrLine.ToLower().Contains(EVS_ERR_SYNTAX_USAGE.ToLower())))
                {
                    MatchEVSErrors(objGlobal, lstErrLine, EVS_ERR_SYNTAX_USAGE, sOpType, sSessionFile);
                    objGlobal.OPER_ABORT = true;
                    return true;
                }

                // Any one of these fragments opens the per-file branch. SFERROR, IOERROR, mkstemp,
                // folder-in-trash and device busy are only triggers here. Their lines are logged
                // only when they also contain a fragment passed to MatchEVSErrors below.
                if (!lstErrLine.Any(tmplstErrLine => tmplstErrLine.Contains(EVS_FILE_ERR_PERM_DENIED))
                       && !lstErrLine.Any(tmplstErrLine => tmplstErrLine.ToLower().Contains(EVS_FILE_ERR_NO_FILE_DIR))
                       && !lstErrLine.Any(tmplstErrLine => tmplstErrLine.Contains(EVS_FILE_ERR_TOO_LONG))
                       && !lstErrLine.Any(tmplstErrLine => tmplstErrLine.Contains(EVS_FILE_ERR_SFERROR))
                       && !lstErrLine.Any(tmplstErrLine => tmplstErrLine.Contains(EVS_FILE_ERR_IOERROR))
                       && !lstErrLine.Any(tmplstErrLine => tmplstErrLine.Contains(EVS_FILE_ERR_DIR_NOT_EMPTY))
                       && !lstErrLine.Any(tmplstErrLine => tmplstErrLine.Contains(EVS_FILE_ERR_FOLDER_PRESENT_IN_TRASH))
                       && !lstErrLine.Any(tmplstErrLine => tmplstErrLine.Contains(EVS_FILE_ERR_UPDATE_RETAINED))
                       && !lstErrLine.Any(tmplstErrLine => tmplstErrLine.Contains(EVS_FILE_ERR_DEVICE_BUSY))
                       && !lstErrLine.Any(tmplstErrLine => tmplstErrLine.Contains(EVS_FILE_ERR_PATH_NOT_FOUND))
                       && !lstErrLine.Any(tmplstErrLine => tmplstErrLine.Contains(EVS_FILE_ERR_MKSTEMP))
                       && !lstErrLine.Any(tmplstErrLine => tmplstErrLine.Contains(EVS_ERR_DECRYPTION_FAILED))
                       && !lstErrLine.Any(tmplstErrLine => tmplstErrLine.Contains(EVS_ERR_INVALID_SUPPORTED_FILE_PORTABLE))
                       )
                {
                }
                else
                {
                    // The call order matters because HSH_SUC_ERR keeps only the first logging of
                    // each file. A line naming a file with both "Permission denied" and "no such
                    // file or directory" is logged with the permission reason.
                    MatchEVSErrors(objGlobal, lstErrLine, EVS_FILE_ERR_PERM_DENIED, sOpType, sSessionFile);
                    MatchEVSErrors(objGlobal, lstErrLine, EVS_FILE_ERR_TOO_LONG, sOpType, sSessionFile);
                    MatchEVSErrors(objGlobal, lstErrLine, EVS_FILE_ERR_NO_FILE_DIR, sOpType, sSessionFile);
                    MatchEVSErrors(objGlobal, lstErrLine, EVS_FILE_ERR_PATH_NOT_FOUND, sOpType, sSessionFile);
                    MatchEVSErrors(objGlobal, lstErrLine, EVS_FILE_ERR_DIR_NOT_EMPTY, sOpType, sSessionFile);    
                    MatchEVSErrors(objGlobal, lstErrLine, EVS_ERR_DECRYPTION_FAILED, sOpType, sSessionFile);                    
                    MatchEVSErrors(objGlobal, lstErrLine, EVS_ERR_INVALID_SUPPORTED_FILE_PORTABLE, sOpType, sSessionFile);

                    // UPDATE_RETAINED is set whenever any line carries that fragment, even if its
                    // file was already logged under an earlier reason.
                    if (MatchEVSErrors(objGlobal, lstErrLine, EVS_FILE_ERR_UPDATE_RETAINED , sOpType, sSessionFile))
                        objGlobal.UPDATE_RETAINED = true;

                    if (lstErrLine.Any(tmplstErrLine => tmplstErrLine.ToLower().Contains(EVS_FILE_ERR_FAILED_TO_STAT.ToLower())))
                    {
                        MatchEVSErrors(objGlobal, lstErrLine, EVS_FILE_ERR_FAILED_TO_STAT, sOpType, sSessionFile);
                    }

                    // Either busy fragment triggers both calls. Lines holding both fragments are
                    // logged once, because the second call finds the name already in the set.
                    if (lstErrLine.Any(tmplstErrLine => tmplstErrLine.ToLower().Contains(EVS_FILE_ERR_MOUNT_DEVICE_BUSY.ToLower()))
                        || lstErrLine.Any(tmplstErrLine => tmplstErrLine.ToLower().Contains(EVS_FILE_ERR_DEVICE_BUSY.ToLower())))
                    {
                        MatchEVSErrors(objGlobal, lstErrLine, EVS_FILE_ERR_MOUNT_DEVICE_BUSY, sOpType, sSessionFile);
                        MatchEVSErrors(objGlobal, lstErrLine, EVS_FILE_ERR_DEVICE_BUSY, sOpType, sSessionFile);
                    }

                    // With file errors present, the result is false only when a connection-type
                    // fragment also appears. "idevs error:" is not checked on this path.
                    if (!MacthRetryErrors(lstErrLine, false))
                        return true;
                    else
                        return false;
                }

                // With no file-level errors, the check also includes "idevs error:". Any
                // connection-type match returns false; otherwise the result is true.
                return !MacthRetryErrors(lstErrLine, true);
            }            
            catch (Exception ex)
            {
                objMng.Write_Trace("Error in ParseEVSErrors" + ex.ToString());

                // Any exception while parsing is reported as no retry, with sExitError left as it
                // was.
                return true;
            }
        }

        #endregion Public Methods
    }
}
