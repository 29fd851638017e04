#region

using System;

#endregion

namespace obrovex
{
    /// <summary>
    /// Signs an account in with the account server and keeps what the server says about it in the
    /// per-user server profile (APPDATA\IBCOMMON\user\IBWINSERVERINI), where the login and key
    /// screens, the engine launch and the plan and quota displays read it.
    /// </summary>
    public class Authentication
    {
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
        /// Profile keys and the reply attributes they are taken from after a successful sign-in.
        /// </summary>
        private static readonly string[,] PROFILE_VALUES =
        {
            { "KEYSTATUS", "configstatus" }, { "KEYTYPE", "configtype" }, { "QUOTASERVER", "appserver" },
            { "PLAN", "plan" }, { "TQUOTA", "quota" }, { "SUBACC", "subacc" }
        };

        #endregion

        #region "Constructor Declaration"

        /// <summary>
        /// Constructor to get the system local app data path and current executable path
        /// </summary>
        public Authentication(string sLocalPath, string sFilePathName)
        {
            APPDATA_PATH = sLocalPath;
            EXEPATH = sFilePathName;
        }

        #endregion

        /// <summary>
        /// Asks the account server (resource ServerAddress) whether the user and password sign in.
        /// True, with sErrorMsg empty, when they do: the account status (ACCSTATUS), key status and
        /// type, storage server (QUOTASERVER), plan, quota and sub-account flag are then written to
        /// the profile. False when the server can't be reached (sErrorMsg stays empty) or refuses
        /// (sErrorMsg holds its reason). A cancelled, expired or in-maintenance account also gets
        /// ACCSTATUS C, E or M, which the login screen reports and checks before later sign-ins.
        /// </summary>
        public bool Cont_login(string sUsername, string sPassword, bool bProxy, ref string sErrorMsg)
        {
            Util objUtil = new Util(APPDATA_PATH, EXEPATH);
            Http objHttp = new Http(APPDATA_PATH, EXEPATH);
            string sReply = "";
            sErrorMsg = "";
            try
            {
                string sParams = "uid=" + Uri.EscapeDataString(sUsername.Trim()) + "&pwd=" + Uri.EscapeDataString(sPassword);
                if (!objHttp.ExecutePost(ResourceDictionary.Resources.GetResource("ServerAddress"), "/evs/validateAccount?", sParams, bProxy, "POST", out sReply))
                {
                    return false;
                }

                string sFolder = APPDATA_PATH + ResourceDictionary.Resources.GetResource("IBCOMMON") + "\\" + sUsername.Trim() + "\\";
                string sIni = ResourceDictionary.Resources.GetResource("IBWINSERVERINI");
                string sSection = ResourceDictionary.Resources.GetResource("IBACKUPIDRIVE");
                string sAccStatus = objUtil.GetAttributeValue("accstatus=\"", sReply);
                if (sAccStatus != "")
                {
                    objUtil.WriteUserProfile(sFolder, sIni, sSection, "ACCSTATUS", sAccStatus);
                }
                if (objUtil.GetAttributeValue("message=\"", sReply) != "SUCCESS")
                {
                    sErrorMsg = objUtil.GetAttributeValue("desc=\"", sReply);
                    return false;
                }
                for (int i = 0; i < PROFILE_VALUES.GetLength(0); i++)
                {
                    objUtil.WriteUserProfile(sFolder, sIni, sSection, PROFILE_VALUES[i, 0], objUtil.GetAttributeValue(PROFILE_VALUES[i, 1] + "=\"", sReply));
                }
                return true;
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Authentication.Cont_login: " + ex.Message);
                return false;
            }
        }
    }
}
