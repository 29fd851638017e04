/*
 * Supplies fixed help and message text for the settings screens and reads the current user's proxy
 * host and port from the registry. TextMessages turns a "Form.control" key or a numeric id into
 * display text with switch statements. Some texts have placeholders, filled through
 * obrovex.Util.GetMsg with the cached application title or with wording chosen by the "Id"
 * resource. Both lookups catch every exception and return an empty string, so a caller cannot tell
 * an unknown key from a failed resource read. ClsCommon.GetProxyFromIE finds the local and
 * application data folders and builds a Util object from them. It then reads ProxyEnable and
 * ProxyServer, splits the server text into host and port through its ref parameters, and reports
 * success as a bool.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Web;
using Microsoft.Win32;

namespace LorsaRel
{
    //************************** Retrieve Messages *****************************************
    public static class TextMessages
    {
        /// <summary>
        /// Public and not readonly, so any caller can replace this caption at run time.
        /// </summary>
        public static string ApplicationCaption = "BriveDor";
        /// <summary>
        /// Read once, when the class is first used. Later changes to the "Title" resource are not
        /// seen.
        /// </summary>
        static string sAppName = obrovex.ResourceDictionary.Resources.GetResource("Title");

        #region ToolTipMessage

        /// <summary>
        /// Maps a "Form.control" key to its tooltip text. Unknown keys and any failure give an
        /// empty string. A "\n" in the text forces line breaks in the tooltip.
        /// </summary>
        public static string ToolTipMessage(string sControlName)
        {
            // Starts empty, so a key that matches no case passes through the switch and is
            // returned as an empty string.
            string sOutMessage = "";
            // The try cannot catch a failure in the static sAppName initializer. That failure
            // surfaces as a TypeInitializationException on first use of the class, before this
            // method body runs.
            try
            {
                // Keys are compared as exact, case-sensitive strings, so callers must pass the
                // mixed casing used here, such as "Preferences.ChkAutoSync" or
                // "Preferences.chkVSSforOPenfiles".
                switch (sControlName)
                {
                    #region "Option - Backup"
                    case "Preferences.chkbandwidth":
                        sOutMessage = "Auto Pause option makes intelligent guesses on \nbandwidth throttle during backup operation to enable optimum \ndesktop experience during user activity.";
                        break;
                    case "Preferences.lblBWThrottle":
                        sOutMessage = "Adjust your Internet bandwidth usage for the BriveDor \napplication to allow other applications to function smoothly.";
                        break;
                    case "Preferences.rbManual":
                        sOutMessage = "Enable the settings for your local computer \nbehind the CERN proxy servers.";
                        break;
                    case "Preferences.rbAuto":
                        sOutMessage = "Get your current Internet \nExplorer settings.";
                        break;
                    case "Preferences.chkProxyAuthenticate":
                        sOutMessage = "Enable authentication for your local \ncomputer behind the proxy servers.";
                        break;
                    case "Preferences.ChkAutoSync":
						// The 10 to 30 day and 5% to 25% limits here are only display text.
						// Nothing in this method enforces them.
						sOutMessage  = "Select this option to automatically sync folders between your PC and BriveDor account\nwith a minimum lag of 10 days and a maximum of 30 days (applicable only for scheduled\nbackups). Thus, if data is deleted from your desktop that has already been backed\nup previously, the corresponding data in your account would be deleted after the\nnumber of days set by you. This helps keep your account size at optimal levels. You can\nset the percentage of files* (minimum of 5% and a maximum of 25%) to be considered\nfor automatic cleanup with reference to the total backed up data in your account.\nNote: Automatic cleanup may result in automatic deletion of data from your BriveDor account,\nuse/set this option carefully.\n\n* The percentage mention refers to files considered for deletion in your account as a\npercentage of total number of files. The purpose of this percentage based control is to\navoid large deletion of files in your account due to some unforeseen event on your PC.";
                        break;

                    case "Preferences.chkAuthentication":
                        sOutMessage = "Please refer to the following guidelines to setup the universal naming convention(UNC) to \nmapped drives:\n\n If you do not have any network access password for the particular directory/volume you\n are connecting to, please provide your system current login session username/password \n in the 'username' and 'password' fields provided.\n\n eg: Your login username: alex\n\n If you have logged into the mapped drive using a different user name then you may provide \n that particular username and password in the fields provided.\n\n For example, if you would like to connect to Chris's machine using a different username and  \n password to access a specific mapped drive then you will need to enter that particular 'username' \n and 'password' to connect to that specific mapped drive.\n\n username: team      password: team123";
                        break;
                    case "Preferences.chkCDP":
                        // The {0} placeholder is filled below with a size chosen by the "Id"
                        // resource: 500 MB when it is 1, otherwise 2 GB.
                        sOutMessage = "The Continuous Data Protection (CDP) feature automatically \nrecognizes the changes made to the files / folders (up to {0} in size) \nin the Backup set and backs them up in real-time.";
                        // short.Parse throws if "Id" is missing or not numeric. The catch then
                        // turns the whole tooltip into an empty string.
                        if (short.Parse(obrovex.ResourceDictionary.Resources.GetResource("Id")) == 1)
                            sOutMessage = obrovex.Util.GetMsg(sOutMessage, "500 MB");
                        else
                            sOutMessage = obrovex.Util.GetMsg(sOutMessage, "2 GB");
                        break;

                    case "Preferences.chkVSSforOPenfiles":
                        sOutMessage = "Backup open files like Outlook files (.pst), QuickBooks,\nQuicken, ACT, MS-Money, MS-Word, MS-Excel, MS-Access, MS FoxPro and so on.";
                        break;
                    case "Preferences.pictVSStemppath":
                        sOutMessage = "Select a temporary location on your local computer \nfor the Open file backup. Ensure that the selected \nlocation has sufficient free space to store \nthe open files during backup.";
                        break;
                    // This case calls short.Parse on the "Id" resource twice, once to choose the
                    // text and once to choose the word for {1}. Either call failing empties the
                    // result.
                    case "Preferences.btnMPC":
                        {
                            // The two texts differ only in how the last sentence wraps.
                            if (short.Parse(obrovex.ResourceDictionary.Resources.GetResource("Id")) == 1)
                                sOutMessage = "By default {0} creates unique folder with the name of \nyour computer to backup data to your {1}. You can \nchange the name of the folder using the text box \nprovided in this option.";
                            else
                                sOutMessage = "By default {0} creates unique folder with the name of \nyour computer to backup data to your {1}. You can \nchange the name of the folder using the text box provided in this option.";
                            // {0} is the application title. {1} is "account" when "Id" is 1,
                            // otherwise "portable device".
                            sOutMessage = obrovex.Util.GetMsg(sOutMessage, sAppName, (short.Parse(obrovex.ResourceDictionary.Resources.GetResource("Id")) == 1 ? "account" : "portable device"));
                        }
                        break;

                    case "Preferences.chk7DaysAlert":
                        sOutMessage = "Set the number of days after which you want to notified\non your desktop in case your scheduled backups fail.";
                        break;
                    case "Preferences.chkshutdown":
                        sOutMessage = "Automatic shut down of your computer after the scheduled backup.";
                        break;

                        #region "Restore"
                    case "Preferences.pictMapDriveHelp":
                        sOutMessage = "This option helps you to backup mapped drives that are part\n of your backup set during system Log Off mode.";
                        break;
                        #endregion "Restore"
                        #region "Backup Information"
                    case "Preferences.pictProxy":
                        // The title placed in {0} is the one cached in sAppName when the class was
                        // first used.
                        sOutMessage = obrovex.Util.GetMsg("This option helps you to set {0} to work if your computer connects through a proxy.", sAppName);
                        break;
                    case "Preferences.pictBW":
                        sOutMessage = "Regulate the amount of bandwidth usage during backup operation.";
                        break;
                    case "Preferences.pictExclHelp":
                        sOutMessage = "Files / folders that are present in the excluded list will not be considered\n for backup if these items are part of your backup set.";
                        break;
                    case "Preferences.pictVerHelp":
                        sOutMessage = "This is an optional feature and it will allow you to retain 10 previous \nversions of all files backed up to your portable.";
                        break;
                    #endregion "Backup Information"

                    case "Preferences.pictRestoreHelp":
                        sOutMessage = "This option enables you to select the destination \nlocation during files / folders restore.";
                        break;
                    #endregion "Option - Backup"
                }
            }
            catch
            {
                // Any exception throws away text already assigned, so a CDP tooltip whose size
                // lookup fails comes back empty rather than with an unfilled {0}.
                sOutMessage = "";
            }
            return sOutMessage;
        }

        #endregion ToolTipMessage

        #region ShowMessage

        /// <summary>
        /// Maps a numeric message id to its text. Id 6 and any unknown id give an empty string.
        /// </summary>
        public static string ShowMessage(Int64 MsgId)
        {
            // Any id without a case, including zero, negative and very large values, is returned
            // as an empty string.
            string sOutMessage = "";
            try
            {
                switch (MsgId)
                {
                    case 1:
                        sOutMessage = "Enter the proxy name.";
                        break;
                    case 2:
                        sOutMessage = "Enter the proxy port.";
                        break;
                    case 3:
                        sOutMessage = "Enter the username for the proxy authentication.";
                        break;
                    case 4:
                        sOutMessage = "Enter the proxy authentication password.";
                        break;
                    case 5:
                        sOutMessage = "Internet proxy settings are currently disabled.";
                        break;
                    // Id 6 matches a case but assigns nothing, so it gives the same empty string
                    // as an unknown id.
                    case 6:
                        break;
                    case 7:
                        // The doubled space before "account" leaves a gap where a name would go.
                        // This text has no {0} placeholder to fill.
                        sOutMessage = "Select this option to automatically sync folders between your PC and  account with a minimum lag of 10 days and a maximum of 30 days (applicable only for scheduled backups). Thus, if data is deleted from your desktop that has already been backed up previously, the corresponding data in your account would be deleted after the number of days set by you. This helps keep your account size at optimal levels. You can set the percentage of files* (minimum of 5% and a maximum of 25%) to be considered for Automatic Cleanup with reference to the total backed up data in your account.\n\nNote: Automatic Cleanup may result in automatic deletion of data from your  account, use/set this option carefully.\n\n* The percentage mention refers to files considered for deletion in your account as a percentage of total number of files. The purpose of this percentage based control is to avoid large deletion of files in your account due to some unforeseen event on your PC.\n";
                        break;
                }
            }
            catch
            {
                sOutMessage = "";
            }
            return sOutMessage;
        }

        #endregion ShowMessage
    }
    //****************************************************************
    public static class ClsCommon
    {
	
	   #region GetProxyFromIE
        /// <summary>
        /// Reads the current user's Internet proxy settings from the registry. It returns false
        /// when the proxy is disabled, the ProxyServer value is missing or blank, or any read
        /// throws.
        /// </summary>
        public static bool GetProxyFromIE(ref string strIp, ref string strPort)
        {
            // Both folder paths start empty and are filled through the ref parameters of
            // GetLocalandAppDataPath.
            string sLocalPath = "";
            string sAppPath = "";
            FileReadWrite objFilereadwrite = new FileReadWrite();
            // The data and executable folders are found only to build the Util object used for the
            // registry reads below.
            objFilereadwrite.GetLocalandAppDataPath(ref sLocalPath, ref sAppPath);
            // Only the local path has a fallback, the executable's folder with a trailing
            // backslash. An empty application path is passed on to Util unchanged.
            if (sLocalPath == "")
            {
                sLocalPath = Path.GetDirectoryName(Application.ExecutablePath) + "\\";
            }
            // The Util constructor and GetLocalandAppDataPath run outside the try, so an exception
            // from either reaches the caller instead of producing false.
            obrovex.Util objUtil = new obrovex.Util(sLocalPath, sAppPath);
            string path = "";
            object oPath = null;
            int buserinputpos;
            try
            {
                // The value comes from HKEY_CURRENT_USER, so it reflects the account the process
                // runs under, not the machine as a whole.
                oPath = objUtil.ReadFromRegistry("HKEY_CURRENT_USER", "Software\\Microsoft\\Windows\\CurrentVersion\\Internet Settings", "ProxyEnable");
                // ProxyEnable must parse as a 16-bit integer. If the value is missing, ToString on
                // null throws, and the catch returns false.
                if (Convert.ToInt16(oPath.ToString()) > 0)
                {
                    // Clearing oPath ensures the null test on ProxyServer is not fooled by the
                    // earlier ProxyEnable value.
                    oPath = null;
                    oPath = objUtil.ReadFromRegistry("HKEY_CURRENT_USER", "Software\\Microsoft\\Windows\\CurrentVersion\\Internet Settings", "ProxyServer");
                    // A missing ProxyServer value gives the same false as a blank one.
                    if (oPath == null)
                        return false;
                    else
                    {
                        path = oPath.ToString();
                        // A value of only whitespace counts as blank.
                        if (path.Trim() == "")
                            return false;
                        else
                        {
                            // Only a bare "host:port" form is accepted. A value containing "http"
                            // anywhere, such as a per-protocol list like
                            // "http=host:80;https=host:443", is rejected, and so is a value with
                            // no colon.
                            if (path.Contains("http") == false && path.Contains(":") == true)
                            {
                                // The split is at the first colon, so anything after it, including
                                // further colons, all goes into the port.
                                buserinputpos = path.IndexOf(":");
                                strIp = path.Substring(0, buserinputpos);
                                // Neither part is trimmed or checked. "host:" yields an empty port
                                // and ":8080" yields an empty host, yet the method still returns
                                // true.
                                strPort = path.Substring(buserinputpos + 1, path.Length - buserinputpos - 1);
                        }
                            else
                                return false;
                    }
                    }
                }
                else
                {
                    // A ProxyEnable of zero or less means no proxy is in use. The ref strings keep
                    // whatever values the caller passed in.
                    return false;
                }
                // Reached only on the "host:port" path, after both strIp and strPort have been
                // assigned.
                return true;
            }
            catch
            {
                // A non-numeric or missing ProxyEnable, and any exception from ReadFromRegistry,
                // all end here as false.
                return false;
            }
        }
        #endregion GetProxyFromIE

    }
}
