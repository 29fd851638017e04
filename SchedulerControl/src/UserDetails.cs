/*
 * Keeps the one shared set of user details and works out the program and data folders the first
 * time it is asked for. GetUserDetailsObj creates the instance lazily, and GetAppDataPath builds
 * the data folder from the directory name that SetAppDirName stores in a static field.
 */
using System;
using System.Windows.Forms;

namespace BriveDor
{
    public class UserDetails
    {
        /// <summary>
        /// These resource lookups run for each new instance, which through GetUserDetailsObj
        /// happens once.
        /// </summary>
        private string IBWINSERVERINI = obrovex.ResourceDictionary.Resources.GetResource("IBWINSERVERINI");
        private string IBWINIDRIVEINI = obrovex.ResourceDictionary.Resources.GetResource("IBWINIDRIVEINI");
        private string ELMERAIDRIVE = obrovex.ResourceDictionary.Resources.GetResource("ELMERAIDRIVE");
        private string IBCOMMON = obrovex.ResourceDictionary.Resources.GetResource("IBCOMMON");
        private string LOCALPATH = "";

        private string FILEPATHNAME = "";
        public string sUsername = "";
        public string sPassword = "";
        public string sPvtKey = "";
        public bool bLogedin;

        public string sAppPath = "";
        public string sLogPath = "";
        public string sEXEPath = "";

        public static int IDRIVEAPPLICATION = 3;
        public static string strPortable = obrovex.ResourceDictionary.Resources.GetResource("StrPortable");
        public static string strPortablePath = obrovex.ResourceDictionary.Resources.GetResource("StrPortablePath");
        public static string strPrefWindow = obrovex.ResourceDictionary.Resources.GetResource("StrPrefWindow");
        public static string strTrayExeName = obrovex.ResourceDictionary.Resources.GetResource("StrTrayExeName");

        private static string IDRIVEAPPDIR = "";
        private string sPortablepath = "";

        private static UserDetails m_UserDetails;

        /// <summary>
        /// SetAppDirName must run before GetAppDataPath, which reads IDRIVEAPPDIR. sAppPath and
        /// sLogPath get the same value, and it ends in a backslash.
        /// </summary>
        public static UserDetails GetUserDetailsObj()
        {
            if (m_UserDetails == null)
            {
                m_UserDetails = new UserDetails();
                SetAppDirName();
                m_UserDetails.sEXEPath = Application.StartupPath + "\\";
                m_UserDetails.sLogPath = m_UserDetails.GetAppDataPath();
                m_UserDetails.sAppPath = m_UserDetails.sLogPath;
            }
            return m_UserDetails;
        }

        private static void SetAppDirName()
        {
            IDRIVEAPPDIR = strPortablePath;
        }

        private string GetAppDataPath()
        {
            string appPath = "";
            try
            {
                // Windows major version 6 and later use LocalApplicationData plus the resource
                // folder name, for example ...\AppData\Local\<name>\. Older versions use the
                // program's startup folder.
                if (( Environment.OSVersion.Version.Major > 5))
                {
                    appPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData).ToString() + '\\' + IDRIVEAPPDIR + '\\';
                }
                else
                {
                    appPath = Application.StartupPath + "\\";
                }
                return appPath;
            }
            catch (Exception)
            {
                // An exception yields an empty path instead of reaching GetUserDetailsObj, so
                // sLogPath and sAppPath are then empty.
                return "";
            }
        }

    }
}
