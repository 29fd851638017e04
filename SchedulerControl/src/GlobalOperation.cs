/*
 * Carries the settings for one background operation. These are the user's credentials and paths,
 * plus file names and retry settings that callers such as cont_BWTest overwrite before passing the
 * object on. The parameterless constructor copies user and path values from the UserDetails
 * singleton, and GetProxyStatus reads proxy settings from a profile under sLogPath.
 */
using System.Diagnostics;
using System.Windows.Forms;

namespace BriveDor
{
    public class GlobalOperation
    {
        public string sUsername = "";
        public string sPassword = "";
        public string sPvtKey = "";

        public string sPasswordEvsEnc = "";
        public string sPvtKeyEvsEnc = "";

        public string OpType = "";

        /// <summary>
        /// These are file names rather than paths, and the defaults apply only when the caller does
        /// not replace them.
        /// </summary>
        public string sCancelFile = "Cancel.txt";
        public string sErrorLog = "ErrorFile.txt";
        public string sOutputLog = "OutputFile.txt";
        public string sLocalTemp = "IDTEMP";
        public string sArgsFile = "args.txt";

        public string sTerminateFile = "int_term.txt";

        public string sErrors = "";

        public string sDestPath = "";
        public string sFilesFrom = "";
        public string sBWfile = "";

        public string sSourcePath = "";
        public string sBackupTemp = "Backup";
        public int nTotRetryCount;
        public long frmHandle;
        public Process pWinProcess;

        public string sAppPath = "";
        public string sLogPath = "";
        public string sEXEPath = "";
        public bool bNoMirrorPath;

        public string sVSSTempPath = "";

        public int nPortable = 1;
        public string sPortablePath = "";
        public string sSessionFile = "";
        /// <summary>
        /// Each GetUserDetailsObj call returns the same instance, so the first construction
        /// anywhere also sets up that instance's paths.
        /// </summary>
        public GlobalOperation()
        {
            sUsername = UserDetails.GetUserDetailsObj().sUsername;
            sPassword = UserDetails.GetUserDetailsObj().sPassword;
            sPvtKey = UserDetails.GetUserDetailsObj().sPvtKey;
            sAppPath = UserDetails.GetUserDetailsObj().sAppPath;
            sLogPath = UserDetails.GetUserDetailsObj().sLogPath;
            sEXEPath = UserDetails.GetUserDetailsObj().sEXEPath;

        }
        /// <summary>
        /// For a host that passes the user and paths itself (SchControl.SetUserDetails); the
        /// UserDetails singleton is not read.
        /// </summary>
        public GlobalOperation(string appPath, string exePath, string username)
        {
            // sPassword, sPvtKey and sLogPath stay empty here, so GetProxyStatus on such an
            // instance reads from a path that starts with IBCOMMON alone.
            sAppPath = appPath;
            sEXEPath = exePath;
            sUsername = username;
        }
        public bool GetProxyStatus()
        {
            obrovex.Util objUtil = new obrovex.Util(sLogPath, sEXEPath);
            string proxy = "";
            string port = "";
            string IBWINIDRIVEINI = obrovex.ResourceDictionary.Resources.GetResource("IBWINIDRIVEINI");
            string IBCOMMON = obrovex.ResourceDictionary.Resources.GetResource("IBCOMMON");
            try
            {
                objUtil.ReadUserProfile(sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, "Proxy", "ProxyName", ref proxy);
                objUtil.ReadUserProfile(sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, "Proxy", "ProxyPort", ref port);
                // Both the name and the port must be non-empty to report a proxy, and any
                // exception from the profile reads reports none.
                if (proxy != "" && port != "")
                {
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
    
    }
}
