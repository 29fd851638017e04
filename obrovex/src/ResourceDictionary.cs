/*
 * Builds one process-wide table of string settings for a single application id and defines the key
 * names and message text used with it. LoadResources parses the XML string
 * `AppResource.AppResourceSettings` and finds the entry whose `Id` attribute matches the id passed
 * in. It copies that entry's child elements into a private dictionary as name-to-text pairs, then
 * does the same for the children of its `Tray` and `SrvDLL` sub-elements. Callers read values
 * through GetResource or the string indexer, usually with names from RKeys. A name is stored only
 * the first time it is seen, so later values and later loads never replace it. MKeys holds literal
 * user-facing text, several strings with String.Format placeholders.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Xml;
using obrovex;
using AppResources;
using System.IO;
using System.Windows.Forms;

namespace obrovex
{
    /// <summary>
    /// Singleton wrapper around a string-to-string dictionary. LoadResources fills it, and
    /// GetResource or the indexer read it. Nothing here removes entries. After loading, values can
    /// change only through the indexer setter, and only for keys that already exist.
    /// </summary>
    public class ResourceDictionary
    {
        /// <summary>
        /// The private constructor keeps other code from creating instances, so every caller shares
        /// the one table reached through Resources.
        /// </summary>
        private ResourceDictionary() { }

        /// <summary>
        /// Created once when the type is initialised; being static readonly, the reference can
        /// never be swapped, so all reads and loads act on the same dictionary.
        /// </summary>
        static readonly ResourceDictionary resouceDictionary = new ResourceDictionary();

        /// <summary>
        /// Single access point to the shared instance. There is no lazy loading: the table stays
        /// empty until some caller runs LoadResources.
        /// </summary>
        public static ResourceDictionary Resources
        {
            get { return resouceDictionary; }
        }

        /// <summary>
        /// Holds settings keyed by XML element name, plus the key "Id". Lookups are case-sensitive
        /// because the default string comparer is used, so "title" will not find a value stored
        /// under "Title".
        /// </summary>
        private Dictionary<string, string> rDictionary = new Dictionary<string, string>();

        /// <summary>
        /// Every insertion in this class goes through here. Because an existing key is left
        /// untouched, the first value recorded for a name wins. For example, if "Title" is added as
        /// "A" and later as "B", the table keeps "A".
        /// </summary>
        private void AddResource(string key, string value)
        {
            // Without this check, Dictionary.Add would throw ArgumentException on a duplicate
            // name. Inside LoadResources, that exception would be caught and would silently end
            // the rest of the load.
            if (!rDictionary.ContainsKey(key))
            {
                rDictionary.Add(key, value);
            }
        }

        /// <summary>
        /// Lenient read: returns the stored text, or an empty string when the key is missing or
        /// when the lookup throws. Unlike the indexer, it never returns null.
        /// </summary>
        public string GetResource(string key)
        {

            try
            {
                string value = string.Empty;
                // When the key is absent, TryGetValue overwrites the out variable with null, which
                // is the default for string. That discards the empty-string start value set just
                // above, so the next line is what actually guarantees a non-null result.
                rDictionary.TryGetValue(key, out value);
                // Turns the null left by a failed lookup into an empty string. A missing key and a
                // key whose stored text is empty therefore look the same to the caller.
                value = (value == null) ? string.Empty : value;

                return value;
            }
            catch (Exception)
            {
                // Reached mainly when key is null, since Dictionary.TryGetValue throws
                // ArgumentNullException for a null key. That case also yields an empty string
                // rather than an exception.
                return "";
            }
        }

        /// <summary>
        /// Fills the table for one application id. The steps, in order, are: store the id under
        /// "Id", then store the direct children of the matching XML entry, then the children of its
        /// Tray element, then the children of its SrvDLL element. Since the first value wins, a
        /// direct child takes precedence over a Tray child of the same name, and a Tray child over
        /// a SrvDLL child. Calling this again with another id adds only names not yet present and
        /// keeps the first "Id".
        /// </summary>
        public void LoadResources(int appId)
        {

            XmlDocument xmlDocResource = new XmlDocument();

            // Every failure below is swallowed by the empty catch. Whatever was added before the
            // failure stays in the table, and nothing tells the caller the load was partial.
            try
            {
                // Parses the whole settings string on each call. Malformed XML throws here, before
                // anything is added, which leaves the table empty for a first load.
                xmlDocResource.LoadXml(AppResource.AppResourceSettings);

                // Added before the XML lookup, so "Id" is present even when no matching entry
                // exists or a later step throws.
                AddResource("Id", appId.ToString());

                // Takes child node index 1 of the document as the container, which assumes exactly
                // one node, such as an XML declaration, comes before it. It then returns the first
                // child element whose Id attribute text equals the decimal form of appId, e.g. "3"
                // for 3. A child without an Id attribute makes Attributes["Id"] null and throws. A
                // non-element child, such as a comment, reached before the match makes Cast throw
                // InvalidCastException. With no match, element is null and the next line throws;
                // in every case the catch keeps only "Id".
                XmlElement element = xmlDocResource.ChildNodes[1].ChildNodes.Cast<XmlElement>().FirstOrDefault(q => q.Attributes["Id"].Value == appId.ToString());

                // Iterates all child nodes, not only elements, so any comment or text child is
                // stored under its DOM name, such as "#comment". Each element is stored under its
                // tag name with its InnerText, which joins the text of all its descendants. Tray
                // and SrvDLL therefore also get entries of their own here, holding that joined
                // text.
                foreach (XmlNode item in element.ChildNodes)
                {
                    AddResource(item.Name, item.InnerText);
                }

                // The Tray children are flattened into the same top-level key space. Casting every
                // child to XmlElement throws if a non-element comes before Tray, which also skips
                // the SrvDLL step that follows.
                XmlElement Tray = element.ChildNodes.Cast<XmlElement>().FirstOrDefault(q => q.Name.Equals("Tray"));

                // The Tray section is optional; an entry without one just moves on to SrvDLL.
                if (Tray != null)
                {
                    foreach (XmlNode item in Tray.ChildNodes)
                    {
                        AddResource(item.Name, item.InnerText);
                    }
                }

                // Same flattening for the SrvDLL section. Its names come last, so they are kept
                // only when neither a direct child nor a Tray child already used the name.
                XmlElement SrvDLL = element.ChildNodes.Cast<XmlElement>().FirstOrDefault(q => q.Name.Equals("SrvDLL"));

                if (SrvDLL != null)
                {
                    foreach (XmlNode item in SrvDLL.ChildNodes)
                    {
                        AddResource(item.Name, item.InnerText);
                    }
                }
            }
            catch(Exception) 
            {
            }
        }

        /// <summary>
        /// Strict counterpart of GetResource. The getter returns null for a missing key and throws
        /// ArgumentNullException for a null key. The setter can only change values that already
        /// exist.
        /// </summary>
        public String this[string key]
        {
            get
            {
                // This initial empty string never reaches the caller, because TryGetValue always
                // assigns the out variable and leaves null on a miss.
                string value = string.Empty;
                rDictionary.TryGetValue(key, out value);

                // Callers must handle null here, for example before calling a string method on the
                // result. GetResource avoids this by mapping null to "".
                return value;
            }
            // The setter can only replace values created by LoadResources. Assigning to an unknown
            // key does nothing and raises no error, so the set of keys stays fixed once loading is
            // done.
            set
            {
                // Limiting writes to existing keys keeps the indexer from growing the table. A
                // null key throws ArgumentNullException here.
                if (rDictionary.ContainsKey(key))
                {
                    rDictionary[key] = value;
                }
            }
        }

    }


    /// <summary>
    /// String names passed to GetResource or the indexer. Each value must equal, case for case, an
    /// XML element name under the application's entry, or one under its Tray or SrvDLL section. The
    /// exception is "Id", which LoadResources adds itself. A name absent from the loaded XML yields
    /// "" or null, depending on the accessor.
    /// </summary>
    public class RKeys
    {
        /// <summary>
        /// Matches the key LoadResources stores before reading XML, so this lookup works even after
        /// a failed load.
        /// </summary>
        public const String APPID = "Id";
        public const String PREFTABSETCONTROLTYPE = "PrefTabSetControlType";
        public const String PREFTABPAGESREMOVE = "PrefTabPagesRemove";

        public const String MENUSTATUS = "MenuStatus";
        public const String MENUSCHEDULER = "MenuScheduler";
        public const String MENUCDP = "MenuCDP";
        public const String MENUWEBMANAGEMENT = "MenuWebManagement";
        public const String TOOLSTRIPSEPARATOR1 = "ToolStripSeparator1";
        public const String TOOLSTRIPMENUITEM1 = "ToolStripMenuItem1";
        public const String TOOLSTRIPMENUITEM2 = "ToolStripMenuItem2";

        public const String TRAYTITLE = "TrayTitle";
        /// <summary>
        /// The lookup uses the value, "GUI_EXE_NAME", not the constant's name, so the XML element
        /// must be spelled with underscores in this way.
        /// </summary>
        public const String GUIEXENAME = "GUI_EXE_NAME";
        public const String TRAYLOGO = "TrayLogo";
        public const String NOTIFYICONTRAY = "NotifyIconTray";
        public const String NOTIFYICONTRAYQUOTA = "NotifyIconTrayQuota";

        public const String PICUPGRADEVISIBLE = "PicUpgradeVisible";
        public const String PNLRECT1Y = "PnlRect1Y";
        public const String PNLRECT2Y = "PnlRect2Y";

        public const String VERSIONTEXTDATE = "VersionTextDate";

        public const String SAPPNAME = "SAppName";
        public const String CHECKFORUPDATELINK = "CheckForUpdateLink";
        public const String SERVER = "Server";
        public const String SERVERPARAMETERS = "ServerParameters";
        public const String SUCCESSLINK = "SuccessLink";
        public const String PREFLINK = "PrefLink";
        public const String EXCLUDELINK = "ExcludeLink";
        public const String SERVERADDRESS = "ServerAddress";
        public const String CGIPATH = "CGIPath";
        public const String CGIPARAM = "CGIParam";
        public const String MYACCOUNTICON = "MyAccountIcon";
        public const String SIGNUPLINK = "SignupLink";
        public const String FORGOTPASSWORDLINK = "ForgotPasswordLink";
        public const String CMDLINEEXENAME = "CmdLineEXEName";
        public const String IMGTHUMBFILENAME = "ImgThumbFileName";
        public const String VIDEOSTHUMBFILENAME = "VideoThumbFileName";
        public const String DUMPPATH = "DumpPath";
        public const String IBCOMMON = "IBCOMMON";

        public const String TRACEFILE = "TraceFileName";
        public const String SERVERNAME = "ServerName";
        public const String SERVERCGIPATH = "ServerCGIPath";
        public const String SERVERCGIPARAM = "ServerCGIParam";
        public const String IDREGPATH = "IDREGPATH";

        public const String LOGINLINK = "LoginLink";
        public const String PICSHOWBWVISIBLE = "PicShowBWVisible";
        public const String LBLBWRATEVISIBLE = "LblBWRateVisible";
        public const String PNLRESTOREPORTABLEVISIBLE = "PnlRestorePortableVisible";
        public const String PNLRESTOREICONSVISIBLE = "PnlRestoreIconsVisible";
        public const String LBLSEARCHPATHVISIBLE = "LblSearchPathVisible";
        public const String MENUVERSIONNAMEPREFIX = "MenuVersionFileNamePrefix";

        public const String SHARETOOLSTRIPMENUITEMVISIBLE = "ShareToolStripMenuItemVisible";
        public const String MENUREINDEXVISIBLE = "MenuReindexVisible";
        public const String MENUSEARCHSHAREVISIBLE = "MenuSearchShareVisible";
        public const String SNDERRHLPLINK = "SendErrorReportHelpLink";

        public const String PNLSELECTDRIVEVISIBLE = "PnlSelectDriveVisible";
        public const String CMBBOXPORTABLEDRIVEVISIBLE = "CmbBoxPortableDriveVisible";
        public const String LBLSTORAGESPACEVISIBLE = "LblStorageSpaceVisible";
        /// <summary>
        /// Only the value counts for lookups: the dictionary key is
        /// "PicBriveDorOnlineBackupVisible", whatever the constant is called.
        /// </summary>
        public const String PICIDRIVEONLINEBACKUPVISIBLE = "PicBriveDorOnlineBackupVisible";
        public const String LBLVERSIONTOP = "LblVersionTop";
        public const String PNLNEXTSCHTIMEVISIBLE = "PnlNextSchTimeVisible";
        public const String LBLQUOTAVISIBLE = "LblQuotaVisible";
        public const String PRGSQUOTAVISIBLE = "PrgsQuotaVisible";
        public const String PNLUPGRADEVISIBLE = "PnlUpgradeVisible";
        public const String PICTSEARCHSHAREVISIBLE = "PictSearchShareVisible";
        public const String TIMERSCHSTATUSENABLED = "TimerSchStatusEnabled";
        public const String PNLSEARCHPAGEVISIBLE = "PnlSearchPageVisible";
        public const String CMBBOXPORTABLEDRIVEENABLED = "CmbBoxPortableDriveEnabled";
        public const String PNLBANDWIDTHVISIBLE = "PnlBandWidthVisible";

        public const String CDPLIMIT = "CDPLimit";

        public const String TITLE = "Title";
        public const String VERSION = "Version";
        public const String ICON = "Icon";
        public const String LOGO = "Logo";

        public const String STRPORTABLE = "StrPortable";
        public const String STRPORTABLEPATH = "StrPortablePath";
        public const String STRPREFWINDOW = "StrPrefWindow";
        public const String STRTRAYEXENAME = "StrTrayExeName";

        public const String MAINTABCONTROLTYPE = "MainTabControlType";
        public const String MAINTABCONTROLREMOVEPAGE = "MainTabControlRemovePage";
        public const String REFRESHTOOLTIPIMAGE = "RefreshTooltipImage";
        /// <summary>
        /// As with other entries here, the dictionary key is the string value
        /// "BriveDorOnlineBackupImage" and not the constant's name.
        /// </summary>
        public const String IDRIVEONLINEBACKUPIMAGE = "BriveDorOnlineBackupImage";

        public const String UPDATESEARCHBARTEXT = "UpdateSearchBarText";

        public const String VISUALBKP3IMAGE = "VisualBkp3Image";
        public const String VISUALBKP3LOCATIONLEFT = "VisualBkp3LocationLeft";
        public const String VISUALBKP3LOCATIONTOP = "VisualBkp3LocationTop";
        public const String VISUALBKP2VISIBLE = "VisualBkp2Visible";
        public const String VISUALREST2 = "VisualRest2";
        public const String VISUALREST2LOCATIONLEFT = "VisualRest2LocationLeft";
        public const String VISUALREST2LOCATIONTOP = "VisualRest2LocationTop";

        public const String TIMERSCHSTATUS = "TimerSchStatus";

        public const String LBLSEARCHPATH = "LblSearchPath";
        public const String RESTOREICONSLOCATIONLEFT = "RestoreIconsLocationLeft";
        public const String RESTOREICONSLOCATIONTOP = "RestoreIconsLocationTop";
        public const String UPGRADELINK = "UpgradeLink";
        public const String LOGOCLICKLINK = "LogoClickLink";

        public const String STRPREVID = "StrPrevID";
        public const String HELPBACKUPLINK = "HelpBackupLink";
        public const String HELPSEARCHLINK = "HelpSearchLink";
        public const String HELPTRASHLINK = "HelpTrashLink";
        public const String HELPRESTORELINK = "HelpRestoreLink";
        public const String HELPSCHLINK = "HelpSchLink";
        public const String HELPLOGLINK = "HelpLogLink";
        public const String HELPDEFAULTLINK = "HelpDefaultLink";
        public const String NODEITEMPATH = "NodeItemPath";
        public const String MENUSEARCHOPENCANCEL = "MenuSearchOpenCancel";
        public const String RESTOREFILEDATAINDEX = "RestoreFileDataIndex";
        public const String DOWNLOADLINK = "DownloadLink";

        public const String IBWINSERVERINI = "IBWINSERVERINI";
        public const String IBWINIDRIVEINI = "IBWINIDRIVEINI";
        public const String ELMERAIDRIVE = "ELMERAIDRIVE";

        public const String HOMELINK = "HomeLink";

        /// <summary>
        /// The constant's name and value differ: lookups use "IDLE_EXE", so that is the element
        /// name the XML must carry.
        /// </summary>
        public const String IDLE_EXE_PAUSE = "IDLE_EXE";
    }

    /// <summary>
    /// Literal messages and tooltip texts shown to users. Although the class name suggests keys,
    /// the values are the display strings themselves. Entries with {0} or {1} are composite format
    /// strings, so they must be passed through String.Format with as many arguments as
    /// placeholders; too few arguments makes String.Format throw FormatException.
    /// </summary>
    public class MKeys
    {
        /// <summary>
        /// Plain labels with no placeholders, usable as shown.
        /// </summary>
        public const String SEARCHACCOUNT = "Search your account";
        public const String SEARCHTRASH = "Search trash";
        public const String SEARCHPORTABLE = "Search your portable";
        /// <summary>
        /// Although it contains square brackets, it has no braces, so it is plain text and needs no
        /// formatting.
        /// </summary>
        public const String SEARCHIDRIVELOCATION = "[Search Location: /My Account ]";

        /// <summary>
        /// Entries with the MSG_ prefix are message text; those ending in a question suit a yes/no
        /// prompt.
        /// </summary>
        public const String MSG_REINDEXINGUNDERWAY = "Unable to proceed as database reindexing is underway.";
        public const String MSG_STOPREINDEXING = "This action will stop the reindexing operation which is currently in progress. Would you like to proceed?";
        public const String MSG_STOPBACKUPRESTORE = "This action will stop the backup / restore operation which is currently in progress. Would you like to proceed?";
        public const String MSG_STOPDELETE = "Delete operation is underway. Would you like to stop the operation and proceed?";
        public const String MSG_STOPPUTBACK = "Putback operation is underway. Would you like to stop the operation and proceed?";
        public const String MSG_STOPSEARCH = "Search operation is underway. Would you like to stop the operation and proceed?";
        /// <summary>
        /// Takes one argument, the selected path. For example, formatting with "D:\Data" produces
        /// "You cannot select 'D:\Data' as your backup set. Reason: ...".
        /// </summary>
        public const String MSG_CANTSELECTNODE = "You cannot select '{0}' as your backup set. Reason: The selected path is same as that of backup path.";
        public const String MSG_RESTOREINSTANCE = "Unable to proceed as another instance of the restore operation is underway.";
        public const String MSG_SELECTAUTOBKP = "Would you like {0} to automatically select files / folders for backup?";
        public const String MSG_PRIVATEKEY = "Your account has been configured with a private encryption key. File / folder sharing is allowed only for a default key account.";
        /// <summary>
        /// Takes a count as {0} and ends with a newline, so further text appended by a caller
        /// starts on its own line.
        /// </summary>
        public const String MSG_DELETEBKPSET = "Are you sure you want to delete the {0} item(s) from the backup set?\n";
        public const String MSG_BKPUNDERWAY = "Unable to proceed as the backup operation is underway. Try later.";
        public const String MSG_BKPSETEMPTY = "Unable to proceed as your backup set is empty.";
        public const String MSG_CANTSELECTPDRIVELOCATION = "You cannot select '{0}' drive as your portable backup location. Reason: The selected drive is part of your backup set.";
        public const String MSG_SELECTEDFORLOCALBKP = "You have selected '{0}' drive for local backup. Would you like to proceed?";
        public const String MSG_SELECTLOCALBKPDRIVE = "Please select a drive for local backup.";
        /// <summary>
        /// Needs two arguments in order: the current drive, then the new one. Formatting with "C"
        /// and "E" reads "...from 'C' drive to 'E' drive?", followed by a blank line and the note.
        /// </summary>
        public const String MSG_CHANGELOCALBKPLOCATION = "Do you want to change the local backup location from '{0}' drive to '{1}' drive?\n\nNote: Portable data and storage usage display may not be appropriate if you change your local backup location.";
        public const String MSG_PERMISSONDENIED = "You cannot select '{0}'. Reason: Write permission is denied.";
        public const String MSG_ARRANGEANDVERIFYPDATA = "This operation will rearrange and verify integrity of your portable data. This may take several minutes. Would you like to proceed?\n\n Note: During re-indexing you cannot perform Backup, Restore, Delete and Search operations.";
        public const String MSG_UPGRADEACCOUNT = "You have utilized the allocated storage space. For further backups, upgrade your account.";
        public const String MSG_NOFILESSELECTEDFORBKP = "There are no files / folders selected for backup. Would you like {0} to automatically select the files / folders for backup?";
        public const String MSG_CONTINUEBKP = "Would you like to continue the backup operation?";
        public const String MSG_APPCONFIGUREDTOBACKUP = "Application is configured to backup to '{0}' folder.";
        /// <summary>
        /// Has no placeholder and ends with a space, so it is meant to be joined directly to a
        /// path; MSG_APPCONFIGUREDTOBACKUP is the format-string variant.
        /// </summary>
        public const String MSG_APPCONFIGURED = "Application is configured to backup to ";
        public const String MSG_BACKUPPATH = "Backup path '{0}'";
        public const String MSG_SCHSTATUS = "View {0} Tray for details";
        public const String HKEYCURRENTUSER = "HKEY_CURRENT_USER";
        public const String HKEYLOCALMACHINE = "HKEY_LOCAL_MACHINE";
        /// <summary>
        /// Registry subkey under the Windows Uninstall branch. {0} takes an application identifier,
        /// and the "_is1" suffix follows it. With "X" the result is
        /// "Software\Microsoft\Windows\CurrentVersion\Uninstall\X_is1". The double backslashes are
        /// C# escapes for single backslashes.
        /// </summary>
        public const String REGISTRYPATH = "Software\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\{0}_is1";
        /// <summary>
        /// Registry value name read under the subkey built from REGISTRYPATH, together with one of
        /// the hive names just above.
        /// </summary>
        public const String INNOSETUPPATH = "Inno Setup: App Path";

        public const String MSG_PORTSTORAGESPACE = "Space used on your device: ";
        public const String MSG_FOLDERNAMECHAR = "A folder name cannot contain any of the following characters:\n\\ / : * ? \" < > |";
        public const String MSG_FOLDERCANTCREATE = "Cannot create the folder '{0}'. \nReason: Folder name already exists.";
        /// <summary>
        /// Long help text with no placeholders. The ranges it states, 10 to 30 days and 5 to 25
        /// percent, are only words here: no code in this file enforces them.
        /// </summary>
        public const String MSG_KNOWMORE = "We prevent the cleanup process when the number of files considered for cleanup is more than a certain percentage of the total number of files in your backup set. This is done to avoid inadvertent data loss in case of an unexpected event on your computer. For 'Cleanup Now', this percentage is set to 25% by default.\n\nFor 'Periodic Cleanup', we give you more control by allowing you to set the frequency as well as the percentage of files to be considered. The frequency can be set to anything between 10 and 30 days and percentage to anything between 5 and 25%. \n\nFor example: If frequency is set to 20, your cleanup will be performed after every 20 days. If percentage is set to 10% and if the number of files for cleanup are more than 10% of the total number of files in your backup set, then the cleanup will not occur.";
        public const String MSG_CLEANUPNOW = "For the 'Cleanup Now' operation, the data to be deleted from your account\n should be within 25 percentage of your total backup set data. This is to avoid\n inadvertent data loss in case of an unexpected event on your computer.";
        public const String MSG_PERIODICCLEANUP = "Periodic cleanup runs along with the scheduled backup and helps \nyou to perform a time (ranges between 10 and 30 days) and\n percentage (ranges between 5 and 25) based cleanup.";
        public const String MSG_CLEANUPPERCENTAGE = "If the number of files to be cleaned exceeds this percentage of the total \nnumber of files in your account, the cleanup will not proceed.";
        public const String MSG_PVTKEYVERIFICATIONFAILED = "Unable to continue the operation as the private encryption key verification has failed.";
        public const String MSG_DELETESELECTED = "Would you like to delete the selected item(s)?";
        public const String MSG_DELETESELECTEDPERMANENTLY = "Would you like to delete the selected item(s) permanently?";
        /// <summary>
        /// Two arguments, size then count. For example, String.Format with "2 MB" and 14 gives
        /// "Folder Size: 2 MB\nFile Count: 14".
        /// </summary>
        public const String MSG_FOLDERSIZANDCOUNT = "Folder Size: {0}\nFile Count: {1}";
        public const String MSG_REINDEXINGCOMPLETE = "Reindexing portable data completed.";
        /// <summary>
        /// Takes two numbers: {0} is the total files in the backup set and {1} the files listed for
        /// deletion.
        /// </summary>
        public const String MSG_CLEANINGNOWABORTED = "'Cleanup Now' operation has been aborted because we prevent the cleanup process when the number of files considered for cleanup is more than a certain percentage of the total number of files in your backup set. This is to avoid inadvertent data loss in case of an unexpected event on your computer.  For 'Cleanup Now', this percentage is set to 25% by default.\n\nTotal files in your backup set  : {0}\n\nTotal files listed for deletion : {1}";
        public const String MSG_NOITEMSTODELETE = "There are no items to delete.";
        public const String MSG_ENTERENCRYPTIONKEY = "Enter the Encryption key.";
        public const String MSG_ENCRYPTIONKEYCONTAIN4ORMORE = "The Encryption key must contain 4 or more characters.";
        public const String MSG_ENCRYPTIONKEYCONTAINSPACE = "Spaces are not allowed for private encryption key.";
        public const String MSG_ENCRYPTIONKEYCONTAINUPTO255 = "The Encryption key can contain upto 255 characters.";
        public const String MSG_LOGINNOTSUCCESSFUL = "Login is not successful. Would you like to quit the application?";
        public const String MSG_PWDCANTEXCEED255 = "Password cannot exceed more than 255 characters.";
        public const String MSG_PVTKEYCANTEXCEED255 = "Private encryption key cannot exceed more than 255 characters.";
        public const String MSG_UNABLESETPVTKEY = "Unable to set the private encryption key for the account. Try again.";
        public const String MSG_ENCRYPTKEYSAME = "Encryption key and Confirm encryption key must be the same.";
        public const String MSG_RESTORECOMPLETED = "Restore operation has been completed successfully. Click the 'View' button to view the restored item(s)";
        public const String MSG_ENABLECDPOPTION = "On enabling this option, files and folders selected for backup will be backed up in real time on detecting changes.\n\nNote: To limit resources used for CDP (Continuous Data Protection), file sizes limited to {0} or lower are picked up for backup.\n\nWould you like to enable CDP?";
        public const String MSG_DISABLECDPOPTION = "On disabling this option, your files and folders will not be backed up in real time.";
        public const String MSG_LOGINTOIDRIVE = "Login to the BriveDor to enable this feature.";
        public const String MSG_AUTHENTICATIONFAILED = "Authentication failed. Login to BriveDor with your updated credentials.";
        public const String MSG_ACCOUNTCANCELED = "Operation aborted as your account has been canceled / expired.";
        public const String MSG_REMOTEMANAGE = "Remote Manage helps you manage your backup set, schedule backups and view backup logs via a web browser. Do you want to disable this feature?";
        public const String MSG_LATESTVERSION = "The latest version of {0} is already installed on your computer";
        public const String MSG_UPGRADETOLATEST = "Do you want to upgrade to the latest version of {0}?";
        public const String MSG_WARNINGINTRNLSUPPORT = "WARNING: This application has been configured for internal support use.\n\nWould you like to enable this feature?";
        public const String MSG_STOPSCHEDULEDBKP = "Are you sure you wish to stop the scheduled backup operation.";
        public const String MSG_DELETEALLLOGS = "Are you sure you wish to delete all the {0} logs?";
        public const String MSG_ENTERPROXY = "Enter the proxy name.";
        public const String MSG_ENTERPROXYPORT = "Enter the proxy port.";
        public const String MSG_ENTERUSERNAMEFORPROXY = "Enter the username for the proxy authentication.";
        public const String MSG_ENTERPWDFORPROXY = "Enter the proxy authentication password.";
        public const String MSG_PROXYSETTINGSDISABLED = "Internet proxy settings are currently disabled.";
        public const String MSG_SELECTAUTOSYNC = "Select this option to automatically sync folders between your PC and  account with a minimum lag of 10 days and a maximum of 30 days (applicable only for scheduled backups). Thus, if data is deleted from your desktop that has already been backed up previously, the corresponding data in your account would be deleted after the number of days set by you. This helps keep your account size at optimal levels. You can set the percentage of files* (minimum of 5% and a maximum of 25%) to be considered for Automatic Cleanup with reference to the total backed up data in your account.\n\nNote: Automatic Cleanup may result in automatic deletion of data from your  account, use/set this option carefully.\n\n* The percentage mention refers to files considered for deletion in your account as a percentage of total number of files. The purpose of this percentage based control is to avoid large deletion of files in your account due to some unforeseen event on your PC.\n";
        public const String MSG_DISABLEDALLSCHJOBS = "You have disabled all your scheduled job(s)";

        /// <summary>
        /// Entries with the TT_ prefix are tooltip texts. The embedded \n sequences break lines
        /// inside the tooltip.
        /// </summary>
        public const String TT_AUTOPAUSECHECKBANDWIDTH = "Auto Pause option makes intelligent guesses on \nbandwidth throttle during backup operation to enable optimum \ndesktop experience during user activity.";
        public const String TT_BWTHROTTLE = "Adjust your Internet bandwidth usage for the BriveDor \napplication to allow other applications to function smoothly.";
        public const String TT_ENABLEMANUALSETTINGS = "Enable the settings for your local computer \nbehind the CERN proxy servers.";
        public const String TT_AUTOIESETTINGS = "Get your current Internet \nExplorer settings.";
        public const String TT_ENABLEPROXYAUTHENTICATION = "Enable authentication for your local \ncomputer behind the proxy servers.";
        /// <summary>
        /// Unlike MSG_SELECTAUTOSYNC, this tooltip version has explicit line breaks and takes no
        /// arguments.
        /// </summary>
        public const String TT_OPTIONAUTOSYNC = "Select this option to automatically sync folders between your PC and BriveDor account\nwith a minimum lag of 10 days and a maximum of 30 days (applicable only for scheduled\nbackups). Thus, if data is deleted from your desktop that has already been backed\nup previously, the corresponding data in your account would be deleted after the\nnumber of days set by you. This helps keep your account size at optimal levels. You can\nset the percentage of files* (minimum of 5% and a maximum of 25%) to be considered\nfor automatic cleanup with reference to the total backed up data in your account.\nNote: Automatic cleanup may result in automatic deletion of data from your BriveDor account,\nuse/set this option carefully.\n\n* The percentage mention refers to files considered for deletion in your account as a\npercentage of total number of files. The purpose of this percentage based control is to\navoid large deletion of files in your account due to some unforeseen event on your PC.";
        public const String TT_UNCAUTHENTICATION = "Please refer to the following guidelines to setup the universal naming convention(UNC) to \nmapped drives:\n\n If you do not have any network access password for the particular directory/volume you\n are connecting to, please provide your system current login session username/password \n in the 'username' and 'password' fields provided.\n\n eg: Your login username: jdoe\n\n If you have logged into the mapped drive using a different user name then you may provide \n that particular username and password in the fields provided.\n\n For example, if you would like to connect to Sam's machine using a different username and  \n password to access a specific mapped drive then you will need to enter that particular 'username' \n and 'password' to connect to that specific mapped drive.\n\n username: team      password: team123";
        /// <summary>
        /// {0} takes the size limit as display text, e.g. formatting with "500 MB" reads "(up to
        /// 500 MB in size)".
        /// </summary>
        public const String TT_CDP = "The Continuous Data Protection (CDP) feature automatically \nrecognizes the changes made to the files / folders (up to {0} in size) \nin the Backup set and backs them up in real-time.";
        public const String TT_VSSFOROPENFILES = "Backup open files like Outlook files (.pst), QuickBooks,\nQuicken, ACT, MS-Money, MS-Word, MS-Excel, MS-Access, MS FoxPro and so on.";
        public const String TT_VSSTEMPPATH = "Select a temporary location on your local computer \nfor the Open file backup. Ensure that the selected \nlocation has sufficient free space to store \nthe open files during backup.";
        /// <summary>
        /// Takes two arguments, used in the first and second sentence in that order.
        /// TT_MPCNAME_PORTABLE differs only in where the line breaks fall.
        /// </summary>
        public const String TT_MPCNAME = "By default {0} creates unique folder with the name of \nyour computer to backup data to your {1}. You can \nchange the name of the folder using the text box \nprovided in this option.";
        public const String TT_MPCNAME_PORTABLE = "By default {0} creates unique folder with the name of \nyour computer to backup data to your {1}. You can \nchange the name of the folder using the text box provided in this option.";
        public const String TT_7DAYSALERT = "Set the number of days after which you want to notified\non your desktop in case your scheduled backups fail.";
        public const String TT_AUTOSHUTDOWN = "Automatic shut down of your computer after the scheduled backup.";
        public const String TT_MAPDRIVEHELP = "This option helps you to backup mapped drives that are part\n of your backup set during system Log Off mode.";
        public const String TT_PROXY = "This option helps you to set {0} to work if your computer connects through a proxy.";
        public const String TT_BANDWIDTH = "Regulate the amount of bandwidth usage during backup operation.";
        public const String TT_EXCLUDEHELP = "Files / folders that are present in the excluded list will not be considered\n for backup if these items are part of your backup set.";
        public const String TT_VERSIONHELP = "This is an optional feature and it will allow you to retain 10 previous \nversions of all files backed up to your portable.";
        public const String TT_RESTOREHELP = "This option enables you to select the destination \nlocation during files / folders restore.";
        public const String TT_REMEMBER = "Remember Me and Reconnect on Login";
        public const String TT_MINTOTRAY = "Minimise to tray";
        /// <summary>
        /// Ends with a space and has no placeholder, so a caller appends the application name to
        /// it.
        /// </summary>
        public const String TT_CHECKLATEST = "Check for latest version of ";
        public const String TT_RESUMESCHBACKUP = "Resume the scheduled backup";
        public const String TT_PAUSESCHBACKUP = "Pause the scheduled backup";
        public const String TT_HIDEPROGRESS = "Hide/Close the Progress";
        public const String TT_STOPSCHBACKUP = "Stop the scheduled backup";
        public const String TT_SELECTOPTIONS = "Select the options";
        public const String TT_CLOSESCREEN = "Close the screen";
        public const String TT_CLOSE = "Close";
        public const String TT_TRASH = "Trash";
        public const String TT_SHARE = "Share files / folders";
        public const String TT_DELETE = "Delete files / folders";
        public const String TT_RETRIEVE = "Click here to retrieve the latest contents";
        public const String TT_RESTOREDELFILES = "Restore deleted files";
        public const String TT_DELETETRASHPERMENTLY = "Delete the Trash files permanently";
        public const String TT_MOVETRASHBACK = "Move the Trash files back to original location";
        public const String TT_SHAREFILES = "Share files";
        public const String TT_DELETEFILES = "Delete files";
        public const String TT_RESTOREFILES = "Restore files";
        public const String TT_ARCHIVECLEAN = "Archive Cleanup";
        public const String TT_BROWSE = "Browse";
        public const String TT_STOPRESTORE = "Stop the restore operation";
        public const String TT_STOPBACKUP = "Stop the backup operation";
        public const String TT_RESUMEBACKUP = "Resume the backup operation";
        public const String TT_PAUSEBACKUP = "Pause the backup operation";
        public const String TT_SHOWPROGRESS = "Show Progress";
        public const String TT_UPGRADEHIGHSTORAGE = "Upgrade to a higher storage plan";
        public const String TT_RESTOREWINDOW = "Restore Window";
        public const String TT_MAXIMIZE = "Maximize";
        public const String TT_MINIMIZE = "Minmize";
        /// <summary>
        /// Quotes the account name: {0} sits inside escaped double quotes, which appear as literal
        /// quote marks in the tooltip.
        /// </summary>
        public const String TT_SCHEDULEBACKUPPROGRESS = "Schedule backup is in progress for the account \"{0}\"";
        public const String TT_TOTSTORAGESPACEUSED = "Total storage space used";
        public const String TT_BACK = "Back";
        public const String TT_REGULATEBANDWIDTH = "Regulates the amount of bandwidth usage during backup operation.";
        public const String TT_AUTOPAUSE = "You have selected Auto-Pause. This means backups \nmay be very slow during user activity.";
        public const String TT_CHANGEFOLDERNAME = "Change the folder name.";

        public const String TT_STARTSCLEANUP = "Starts the clean up process immediately.";
        public const String TT_PERIODICCLEANUP = "Periodic cleanup runs along with your scheduled backup.";

        /// <summary>
        /// Takes one argument, inserted before " Tray"; it has the same shape as MSG_SCHSTATUS.
        /// </summary>
        public const String MSG_EXCLUDE = "Some of the files / folders you have chosen may have been excluded from backup. This means that the backup of these particular files / folders will not take place. To view the list of the excluded files / folders, select the 'Preferences' from {0} Tray.";
    }
}
