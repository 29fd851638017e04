/*
 * Event handlers and helpers for the Preferences form, most of which read or write per-user
 * settings through objUtil. Paths are built from LOCALPATH + IBCOMMON, with a subfolder named
 * after the UserName value in the ELMERAIDRIVE section of IBWINIDRIVEINI, so nearly every handler
 * reads that value first. The same per-user files are shared between methods: IBMPC.txt is written
 * by SaveBackupLocation and read back when the tab changes, and "<user>.txt" holds the encrypted
 * password checked by several handlers. The web-link, update and status handlers call server or
 * browser actions. Most methods catch every exception, write a trace line and fall back to a
 * default result.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using System.IO;
using System.Resources;
using System.Web;

using obrovex;
using Microsoft.Win32;

namespace LorsaRel
{
    #region Preferences
    public partial class Preferences : Form
    {
        #region Interactive MPC

        /// <summary>
        /// Clears the box when it still shows the "PC Name" placeholder, so clicking into it starts
        /// from empty; any other text is left as it is.
        /// </summary>
        private void textBox_MPC_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (textBox_MPC.Text.Trim() == "PC Name")
                {
                    textBox_MPC.Text = "";
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in textBox_MPC_MouseDown, Reason: " + ex.Message);
            }
        }

        /// <summary>
        /// Each text change saves immediately, so the stored name follows every keystroke.
        /// </summary>
        private void textBox_MPC_TextChanged(object sender, EventArgs e)
        {
            SaveBackupLocation();
        }

        /// <summary>
        /// Writes the current name to IBMPC.txt in the user's folder, upper-cased with trailing
        /// dots removed, in Unicode encoding. For example, "pc-01.." is stored as "PC-01". If the
        /// box is empty it is first refilled with the machine name. Nothing is written when no
        /// UserName is stored, because the per-user folder path cannot be built.
        /// </summary>
        private void SaveBackupLocation()
        {
            try
            {
                // Assigning Text here can raise TextChanged again and re-enter this method; the
                // second pass sees a non-empty box and goes on to write it.
                if (textBox_MPC.Text.Trim() == "")
                {
                    textBox_MPC.Text = Environment.MachineName.ToUpper();
                }
                string sUserName = "";

                // The UserName value gives the per-user subfolder name.
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "UserName", ref sUserName);

                if (sUserName.Trim() != "")
                {
                    objUtil.WriteFile(LOCALPATH + IBCOMMON + "\\" + sUserName.Trim() + "\\", "IBMPC.txt", textBox_MPC.Text.Trim().ToUpper().TrimEnd('.'), Encoding.Unicode);
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.SaveBackupLocation: " + ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// Queries the update server with the application name and version from the resource
        /// dictionary, then tells the user what it found. The reply is compared after stripping
        /// line breaks: "N" shows an already-latest message and returns true. Any other reply
        /// offers an upgrade and, on Yes, opens CheckForUpdateLink in the default handler. Every
        /// other path, including a failed request or an exception, returns false.
        /// </summary>
        private bool CheckForUpdates()
        {
            string sStatus = "";
            obrovex.Http objHttp;
            string sAppName = "";
            string sVersion = "";
            MessageBoxForm MBF;
            DialogResult Diares;
            bool bRet;
            try
            {
                objHttp = new obrovex.Http(LOCALPATH, FILEPATHNAME);

                sAppName = "";
                sVersion = "";

                // A missing resource leaves the name and version empty, and they are still sent as
                // empty query values.
                if (ResourceDictionary.Resources.GetResource("SAppName").Length > 0)
                {
                    sAppName = ResourceDictionary.Resources.GetResource("SAppName");
                }

                if (ResourceDictionary.Resources.GetResource("Version").Length > 0)
                {
                    sVersion = ResourceDictionary.Resources.GetResource("Version");
                }

                // The request is sent as a GET with no body and with the proxy flag false, so
                // GetProxyStatus is not consulted here.
                if (objHttp.ExecutePost("www1.updates.example", "/cgi-bin/check_version_upgrades_evs_new.cgi?appln=" + sAppName + "&version=" + sVersion + "", "", false, "GET", out sStatus))
                {
                    // Stripping CR/LF lets a reply such as "N\r\n" match the plain "N" test below.
                    sStatus = sStatus.Trim('\n', '\r');

                    if (sStatus == "N")
                    {
                        MBF = new LorsaRel.MessageBoxForm();
                        MBF.SetMessage(Util.GetMsg("The latest version of {0} is already installed on your computer", strPortable), "OK");
                        MBF.ShowDialog();

                        return true;
                    }
                    else
                    {
                        MBF = new LorsaRel.MessageBoxForm();
                        MBF.SetMessage(Util.GetMsg("Do you want to upgrade to the latest version of {0}?", strPortable), "YesNo");
                        Diares = MBF.ShowDialog();

                        if (Diares == DialogResult.Yes)
                        {
                            if (ResourceDictionary.Resources.GetResource("CheckForUpdateLink").Length > 0)
                            {
                                System.Diagnostics.Process.Start(ResourceDictionary.Resources.GetResource("CheckForUpdateLink"));
                            }
                        }
                    }
                }
                // Only reached when the request failed or a reply other than "N" was handled.
                bRet = false;
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in CheckForUpdates, Reason: " + ex.Message);
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// Scans scheduleData.txt for the non-continuous job with the smallest Datesort value and
        /// builds a status sentence from it. Each line is parsed by SchstringtoSchvalstruct; lines
        /// with no backup set name, the "continuousbackup" set, or an empty Datesort are skipped.
        /// Returns an empty string if anything throws, for example when Datesort is not a number
        /// for long.Parse.
        /// </summary>
        private string GetNextImmediateSchedulerData()
        {
            string RetStr = "";
            string[] SchArray = null;
            GlobalType.Scheduledval Obj;
            // Starting at twelve nines means the first valid Datesort always wins the first
            // comparison.
            string sSearchDate = "999999999999";
            string sSearchTime = "";

            Obj = new GlobalType.Scheduledval();
            int i = 0;
            try
            {
                if (File.Exists(LOCALPATH + IBCOMMON + "\\scheduleData.txt"))
                {
                    objUtil.Read_File(LOCALPATH + IBCOMMON + "\\", "scheduleData.txt", ref RetStr);

                    if (RetStr.Trim() != "")
                    {
                        // Splitting on '\n' alone can leave a trailing '\r' on each line; the
                        // empty-line check below skips only truly empty entries.
                        SchArray = RetStr.Split('\n');

                        if (SchArray.Length > 0)
                        {
                            for (i = 0; i < SchArray.Length; i++)
                            {
                                if (SchArray[i] != "")
                                {
                                    Obj = objUtil.SchstringtoSchvalstruct(SchArray[i]);

                                    if (Obj.BackupsetName != "" && Obj.BackupsetName != null)
                                    {
                                        if (Obj.BackupsetName.ToLower() != "continuousbackup")
                                        {
                                            if (Obj.Datesort != "" && Obj.Datesort != null && Obj.Datesort != "")
                                            {
                                                // Dates are compared as numbers, so "000000010000"
                                                // counts as earlier than "202401010930"; the job
                                                // with the smallest value supplies sSearchTime.
                                                if (sSearchDate != "" && long.Parse(Obj.Datesort) < long.Parse(sSearchDate))
                                                {
                                                    sSearchDate = Obj.Datesort;
                                                    sSearchTime = Obj.Nexttransfer;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // A found job gives the "next scheduled backup" sentence, unless its Datesort is
                // one of the two all-digit values tested here.
                if (sSearchTime != "" && sSearchDate != "000000010000" && sSearchDate != "000000000000")
                {
                    return "Your next scheduled backup will start on " + sSearchTime;
                }
                else if (sSearchDate == "000000010000")
                {
                    return "Next backup operation will start immediately";
                }
                else
                {
                    return "Your next scheduled event: There are no scheduled jobs.";
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.GetNextImmediateSchedulerData: " + ex.Message);
                return "";
            }
        }


        #region MNU Check For Update Click
        /// <summary>
        /// Any exception from CheckForUpdates is traced here; its return value is not used.
        /// </summary>
        private void mnuCheckForUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                this.CheckForUpdates();
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.mnuCheckForUpdate_Click: " + ex.Message);
            }
        }
        #endregion


        /// <summary>
        /// Runs on every tab switch. It clears all help tooltips, forces the tab at index 3 when no
        /// username or decryptable password is stored, reloads the name shown in textBox_MPC from
        /// IBMPC.txt (or the machine name), and sets the layout and map-drive controls.
        /// </summary>
        private void tab_PrefTabCntrl_SelectedIndexChanged(object sender, EventArgs e)
        {
            string sMPC = "";
            string sUserName = "";
            try
            {
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "UserName", ref sUserName);
                string sPassword = "";

                // Removing every tooltip means the help icons show nothing until they are clicked
                // again on the new tab.
                toolTip1.RemoveAll();
                if (sUserName != "")
                {
                    // The password file is "<user>.txt" in the user's folder; an empty result
                    // after DecryptPwd is treated the same as no file.
                    objUtil.Read_File(LOCALPATH + IBCOMMON + "\\" + sUserName.Trim() + "\\", sUserName.Trim() + ".txt", ref sPassword);
                    sPassword = objUtil.DecryptPwd(sPassword);
                }

                if (sUserName == "" || sPassword == "")
                {
                    // Setting SelectedIndex from inside this handler can raise
                    // SelectedIndexChanged again for the forced tab.
                    tab_PrefTabCntrl.SelectedIndex = 3;
                    tab_PrefTabCntrl.SelectedTab = tab_PrefTabCntrl.TabPages[3];
                }

                // With no username the folder part collapses to the common folder itself, so
                // IBMPC.txt is read from there.
                objUtil.Read_File(LOCALPATH + IBCOMMON + "\\" + sUserName.Trim() + "\\", "IBMPC.txt", ref sMPC);
                if (sMPC.Trim() != "")
                {
                    // Assigning Text here can raise TextChanged, which writes the value back
                    // through SaveBackupLocation.
                    textBox_MPC.Text = sMPC.Trim().ToUpper();
                }
                else
                {
                    textBox_MPC.Text = Environment.MachineName.ToUpper();
                }

                // Only the tab at index 1 allows resizing; Preferences_Resize uses the same index
                // to decide between free layout and the fixed size.
                if (tab_PrefTabCntrl.SelectedIndex == 1)
                {
                    pictResize.Visible = true;
                    // DoEvents lets the resize grip paint before the handler returns.
                    Application.DoEvents();
                }
                else
                {
                    pictResize.Visible = false;
                    AlignCtrlDefault();
                }

                // With no drive letters in the list, all the mapping inputs are disabled together;
                // otherwise they are all enabled, whatever their earlier state.
                if (cmbMapDriveList.Items.Count == 0)
                {
                    cmbMapDriveList.Enabled = false;
                    txtShareName.Enabled = false;
                    chkAuthentication.Enabled = false;
                    txtMapUsername.Enabled = false;
                    txtMapPassword.Enabled = false;
                }
                else
                {
                    cmbMapDriveList.Enabled = true;
                    txtShareName.Enabled = true;
                    chkAuthentication.Enabled = true;
                    txtMapUsername.Enabled = true;
                    txtMapPassword.Enabled = true;
                }

            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in tab_PrefTabCntrl_SelectedIndexChanged, Reason: " + ex.Message);
            }
        }

        /// <summary>
        /// The temp-path box and its browse icon are enabled exactly when the checkbox is checked.
        /// </summary>
        private void chkVSSforOPenfiles_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkVSSforOPenfiles.Checked == true)
                {
                    txtVSStemppath.Enabled = true;
                    pictVSStemppath.Enabled = true;
                }
                else
                {
                    txtVSStemppath.Enabled = false;
                    pictVSStemppath.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in chkVSSforOPenfiles_CheckedChanged, Reason: " + ex.Message);
            }
        }

        /// <summary>
        /// Resets bBallonVisible once the tray balloon closes, so other code can tell that no
        /// balloon is currently shown.
        /// </summary>
        private void notifyIconTray_BalloonTipClosed(object sender, EventArgs e)
        {
            try
            {
                bBallonVisible = false;
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in notifyIconTray_BalloonTipClosed, Reason: " + ex.Message);
            }
        }
        /// <summary>
        /// On a left click of the tray icon, brings the window titled "Backup Progress" to the
        /// front while frmProgress is visible. FindWindow returns 0 when no such window exists, and
        /// then nothing is done. Right clicks are ignored here.
        /// </summary>
        private void notifyIconTray_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    if (frmProgress.Visible == true)
                    {
                        int Result = FindWindow(null, "Backup Progress");
                        if (Result != 0)
                        {
                            SetForegroundWindow((int)Result);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in notifyIconTray_MouseUp, Reason: " + ex.Message);
            }
        }

        /// <summary>
        /// Each help icon below works the same way: the click sets the tooltip text from
        /// TextMessages under a "Preferences.&lt;control&gt;" key, so the tip appears on the next
        /// hover.
        /// </summary>
        private void pictCDPHelp_Click(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(pictCDPHelp, TextMessages.ToolTipMessage("Preferences.chkCDP"));
        }

        private void pictOpenFile_Click(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(pictOpenFile, TextMessages.ToolTipMessage("Preferences.chkVSSforOPenfiles"));
        }

        private void pictOpenFileBrowse_Click(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(pictOpenFileBrowse, TextMessages.ToolTipMessage("Preferences.pictVSStemppath"));
        }

        private void pictMPC_Click(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(pictMPC, TextMessages.ToolTipMessage("Preferences.btnMPC"));
        }

        private void pictAlert7days_Click(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(pictAlert7days, TextMessages.ToolTipMessage("Preferences.chk7DaysAlert"));
        }

        private void pictAutosyncHelp_Click(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(pictAutosyncHelp, TextMessages.ToolTipMessage("Preferences.ChkAutoSync"));
        }

        private void pictMapSetupHelp_Click(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(pictMapSetupHelp, TextMessages.ToolTipMessage("Preferences.chkAuthentication"));
        }

        private void pictAutoPause_Click(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(pictAutoPause, TextMessages.ToolTipMessage("Preferences.chkbandwidth"));
        }


        #region ChkAutoSync Event
        /// <summary>
        /// Checking the box asks for confirmation with message 7. On Yes the days and percentage
        /// controls and their labels are enabled; on No the box is unchecked again and the controls
        /// are left as they were. Unchecking disables all four.
        /// </summary>
        private void ChkAutoSync_Click(object sender, EventArgs e)
        {
            try
            {
                if (ChkAutoSync.Checked == true)
                {
                    MessageBoxForm MBF = new LorsaRel.MessageBoxForm();
                    MBF.SetMessage(TextMessages.ShowMessage(7), "YesNo");
                    DialogResult Diares = MBF.ShowDialog();

                    if (Diares == DialogResult.Yes)
                    {
                        UpDnAutoSyncDays.Enabled = true;
                        UpDnAutoSyncPerc.Enabled = true;
                        lblAutosyncDays.Enabled = true;
                        lblAutosyncPerc.Enabled = true;
                    }
                    else
                    {
                        ChkAutoSync.Checked = false;
                        return;
                    }
                }
                else
                {
                    UpDnAutoSyncDays.Enabled = false;
                    UpDnAutoSyncPerc.Enabled = false;
                    lblAutosyncDays.Enabled = false;
                    lblAutosyncPerc.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.ChkAutoSync_Click: " + ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// Opens a DesktopNotify panel in "status" mode for the stored user, passing the
        /// last-backup text and the result of IsShowUpgrade. The two calls differ only in the final
        /// flag, which is true when CheckforQuotaExceed reports the quota exceeded. The four
        /// counters are passed as zero. Any exception is swallowed, and then no panel appears.
        /// </summary>
        private void mnuStatus_Click(object sender, EventArgs e)
        {
            try
            {
                long lTotalSpace = 0, lTotalFile = 0, lIncompleteSpace = 0, lIncompleteFile = 0;
                string sUserName = "", sLastBackup = "";
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "UserName", ref sUserName);

                BackupNotificaiton(out lTotalSpace, out lTotalFile, out lIncompleteSpace, out lIncompleteFile, out sLastBackup);
                DesktopNotify obj = new DesktopNotify();
                obj.SetUserName(sUserName);

                if (CheckforQuotaExceed(sUserName) == false)
                {
                    obj.InitialPanelSettings("status", 0, 0, 0, 0, sLastBackup, IsShowUpgrade(), false);
                }
                else
                {
                    obj.InitialPanelSettings("status", 0, 0, 0, 0, sLastBackup, IsShowUpgrade(), true);
                }
                obj.Show();
            }
            catch (Exception) { }
        }

        private void pic_Minimize_MouseMove(object sender, MouseEventArgs e)
        {
            toolTips.SetToolTip(pic_Minimize, "Minimize");
        }

        /// <summary>
        /// Returns true only when both ProxyName and ProxyPort in the "Proxy" section are
        /// non-empty; a missing value or any exception gives false. It uses its own Util instance
        /// rather than objUtil.
        /// </summary>
        public bool GetProxyStatus()
        {
            Util utilobj = new Util(LOCALPATH, FILEPATHNAME);

            string sProxyName = "", sProxyPort="";

            try
            {
                utilobj.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, "Proxy", "ProxyName", ref sProxyName);
                utilobj.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, "Proxy", "ProxyPort", ref sProxyPort);

                if (sProxyName != "" && sProxyPort != "")                
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        #region CLICK CHANGE PASSWORD
        /// <summary>
        /// Opens the web page for the password-change operation, using "pwd_chng" as the op_type.
        /// </summary>
        private void Click_ChangePassword()
        {
            CallBriveDorWebLinks("pwd_chng");
        }
        #endregion

        #region LINKS
        /// <summary>
        /// Builds a request from the Server and ServerParameters resources plus the stored
        /// username, the URL-encoded decrypted password and sType as op_type. It posts this to the
        /// server and opens a browser page from the reply. A reply containing "SUCCESS:" opens
        /// SuccessLink followed by the rest of the reply. Any other reply, or a failed request,
        /// opens HomeLink. All exceptions are swallowed.
        /// </summary>
        public void CallBriveDorWebLinks(string sType)
        {
            string sPwd = "", sUserName = "";
            string resultValue = "";
            Http httpObj = null;
            bool httpCode = false;

            try
            {
                //read username and password ...
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "UserName", ref sUserName);

                if (sUserName != "")
                {
                    objUtil.Read_File(LOCALPATH + IBCOMMON + "\\" + sUserName.Trim() + "\\", sUserName.Trim() + ".txt", ref sPwd);
                    sPwd = objUtil.DecryptPwd(sPwd);
                }
                // Without credentials HomeLink is opened, but execution continues and the request
                // below is still built and sent.
                if (sUserName == "" || sPwd == "")
                {
                    if (ResourceDictionary.Resources.GetResource("HomeLink").Length > 0)
                    {
                        System.Diagnostics.Process.Start(ResourceDictionary.Resources.GetResource("HomeLink"));
                    }
                }

                string sServerParameters = "";
                string sServerAddr = "";

                if (ResourceDictionary.Resources.GetResource("Server").Length > 0)
                {
                    sServerAddr = ResourceDictionary.Resources.GetResource("Server");
                }

                if (ResourceDictionary.Resources.GetResource("ServerParameters").Length > 0)
                {
                    // The ServerParameters resource is expected to end just before the username
                    // value, since the username is appended directly after it.
                    sServerParameters = ResourceDictionary.Resources.GetResource("ServerParameters") + sUserName + "&pwd=" + HttpUtility.UrlEncode(sPwd) + "&op_type=" + sType;
                }

                // The proxy flag passed to ExecutePost is true only when both proxy name and port
                // are configured.
                httpCode = GetProxyStatus();
                httpObj = new Http(LOCALPATH, FILEPATHNAME);
                // The query, which holds the password, is sent as the POST body, not in the address.
                int nQuery = sServerParameters.IndexOf('?') + 1;
                // For example, "/cgi/link.cgi?uname=alice&pwd=x&op_type=home" gives the path
                // "/cgi/link.cgi?" and the body "uname=alice&pwd=x&op_type=home". Without a '?'
                // the index is -1, so nQuery becomes 0, the path is empty and the whole string is
                // sent as the body.
                if (httpObj.ExecutePost(sServerAddr, sServerParameters.Substring(0, nQuery), sServerParameters.Substring(nQuery), httpCode, "POST", out resultValue))
                {
                    resultValue = resultValue.Trim('\n', '\r');

                    if (resultValue.Contains("SUCCESS:"))
                    {
                        // Removing the "SUCCESS:" marker leaves the remaining text to be appended
                        // to SuccessLink.
                        resultValue = resultValue.Replace("SUCCESS:", "");

                        if (ResourceDictionary.Resources.GetResource("SuccessLink").Length > 0)
                        {
                            System.Diagnostics.Process.Start(ResourceDictionary.Resources.GetResource("SuccessLink") + resultValue);
                        }
                    }
                    else
                    {
                        if (ResourceDictionary.Resources.GetResource("HomeLink").Length > 0)
                        {
                            System.Diagnostics.Process.Start(ResourceDictionary.Resources.GetResource("HomeLink"));
                        }
                    }
                }
                else
                {
                    if (ResourceDictionary.Resources.GetResource("HomeLink").Length > 0)
                    {
                        System.Diagnostics.Process.Start(ResourceDictionary.Resources.GetResource("HomeLink"));
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// The change-password page is opened only when CheckforAppLogin reports a logged-in user;
        /// otherwise the plain HomeLink is opened.
        /// </summary>
        private void lblChangePswd_Click(object sender, EventArgs e)
        {
            try
            {
                bool ret = CheckforAppLogin();
                if (ret == true)
                {
                    Click_ChangePassword();
                }
                else
                {
                    if (ResourceDictionary.Resources.GetResource("HomeLink").Length > 0)
                    {
                        System.Diagnostics.Process.Start(ResourceDictionary.Resources.GetResource("HomeLink"));
                    }
                }
            }
            catch (Exception) { }
        }
        #endregion

        private void pictMapDriveHelp_Click(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(pictMapDriveHelp, TextMessages.ToolTipMessage("Preferences.pictMapDriveHelp"));
        }

        private void pictProxy_Click(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(pictProxy, TextMessages.ToolTipMessage("Preferences.pictProxy"));
        }

        private void pictBW_Click(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(pictBW, TextMessages.ToolTipMessage("Preferences.pictBW"));
        }

        /// <summary>
        /// Limits what can be typed into UpDnNotify. Back, Delete, Home and End always pass. Any
        /// other key is suppressed once the text holds two or more characters, so the field stays
        /// at two characters. Key value 109 is suppressed at any length.
        /// </summary>
        private void UpDnNotify_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData != Keys.Back && 
                e.KeyData != Keys.Delete &&
                e.KeyCode != Keys.Home &&
                e.KeyCode != Keys.End)
            {
                if (UpDnNotify.Text.Length >= 2 || e.KeyValue == 109)
                {
                    e.SuppressKeyPress = true;
                    e.Handled = true;
                }
            }           
        }

        private void UpDnAutoSyncDays_KeyDown(object sender, KeyEventArgs e)
        {

        }

        private void UpDnAutoSyncPerc_KeyDown(object sender, KeyEventArgs e)
        {

        } 

        /// <summary>
        /// Clears the stored balloon text so the next balloon does not reuse it.
        /// </summary>
        public void NullifyBallon()
        {
            try
            {
                strBalloonTipText = "";
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in NullifyBallon, Reason: " + ex.ToString());
            }
        }

        #region Sets Default INI Entries
        /// <summary>
        /// Seeds ELMERAIDRIVE keys in IBWINIDRIVEINI. COMP, INC, UNCOMP, AUTOCON, SHUTDOWN,
        /// desktopnotify and MIRROR are written only when empty, so values the user has already set
        /// survive. TempFolder, ENCON, FILEVER and DECRYPT are overwritten on every call.
        /// </summary>
        private void SetDefaultINIKeys()
        {
            string sValStatus = "";
            try
            {
                sValStatus = "";
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "COMP", ref sValStatus);
                if (sValStatus == "") // If empty then write default value.
                    objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "COMP", "0");

                sValStatus = "";
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "INC", ref sValStatus);
                if (sValStatus == "") // If empty then write default value.
                    objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "INC", "0");

                sValStatus = "";
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "UNCOMP", ref sValStatus);
                if (sValStatus == "") // If empty then write default value.
                    objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "UNCOMP", "0");

                sValStatus = "";
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "AUTOCON", ref sValStatus);
                if (sValStatus == "") // If empty then write default value.
                    objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "AUTOCON", "1");

                // The temp folder is always reset to IBWINTEMP under FILEPATHNAME, replacing any
                // earlier value.
                objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "TempFolder", FILEPATHNAME + "\\IBWINTEMP");

                objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "ENCON", "0");

                sValStatus = "";
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "SHUTDOWN", ref sValStatus);
                if (sValStatus == "") // If empty then write default value.
                    objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "SHUTDOWN", "0");

                sValStatus = "";
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "desktopnotify", ref sValStatus);
                if (sValStatus == "") // If empty then write default value.
                    objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "desktopnotify", "1");

                objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "FILEVER", "0");
                objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "DECRYPT", "0");

                sValStatus = "";
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "MIRROR", ref sValStatus);
                if (sValStatus == "") // If empty then write default value.
                    objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "MIRROR", "1");
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in SetDefaultINIKeys, Reason: " + ex.ToString());
            }
        }

        #endregion

        private void pic_Close_MouseHover(object sender, EventArgs e)
        {
            toolTips.SetToolTip(pic_Close, "Close");
        }
        #region Preferences_Resize
        /// <summary>
        /// Outside the tab at index 1 the form is snapped back to 793 by 545, and the handler
        /// returns before any layout. On that tab, the header controls are placed at fixed offsets
        /// from the right edge, and the tab control and blue strip grow with the form.
        /// </summary>
        private void Preferences_Resize(object sender, EventArgs e)
        {
            // Setting Size here raises Resize again; the second call sees the same tab, sets the
            // same size and returns.
            if (tab_PrefTabCntrl.SelectedIndex != 1)
            {
                this.Size = new System.Drawing.Size(793, 545);
                return;
            }

            pnl_TopRight.Left = this.Width - 81;
            pic_Upgrade.Left = this.Width - 112;
            pictHelp.Left = this.Width - 42;
            // The change-password label sits 10 pixels left of the upgrade button, or of the help
            // icon when the upgrade button is hidden.
            if (pic_Upgrade.Visible)
            {
                lblChangePswd.Left = pic_Upgrade.Left - lblChangePswd.Width - 10;
            }
            else
            {
                lblChangePswd.Left = pictHelp.Left - lblChangePswd.Width - 10;
            }
            lblAppUsername.Left = this.Width - 361;

            tab_PrefTabCntrl.Width = this.Width - 33;
            tab_PrefTabCntrl.Height = this.Height - 115;
            lbl_BlueStrip.Width = this.Width - 175 /* 810-635*/;
            pic_TopSeparator.Left = this.Width - 393; // 810-417;
        }
        #endregion

        #region Schedule PopUP

        /// <summary>
        /// Does nothing when frm_ManageSch is null. Otherwise the job list is emptied before
        /// ReadSchData reloads it, and the form is shown and brought to the front.
        /// </summary>
        private void mnuManageAllSchJob_Click(object sender, EventArgs e)
        {
            try
            {
                if (frm_ManageSch != null)
                {
                    frm_ManageSch.ManageSch.Sch_list_lv.Items.Clear();
                    frm_ManageSch.ManageSch.ReadSchData(false, true);

                    frm_ManageSch.Show();

                    SetForegroundWindow(frm_ManageSch.Handle.ToInt32());
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("mnuScheduler_Click: " + ex.Message);
            }
        }
        #endregion

        private void mnuLaunchBriveDor_Click(object sender, EventArgs e)
        {
            LaunchBriveDor();
        }

        /// <summary>
        /// Logged-in users get the server-generated "home" link through CallBriveDorWebLinks;
        /// everyone else gets the plain HomeLink resource.
        /// </summary>
        private void mnuBriveDorWebsite_Click(object sender, EventArgs e)
        {
            try
            {
                bool ret = CheckforAppLogin();
                if (ret == true)
                {
                    CallBriveDorWebLinks("home");
                }
                else
                {
                    if (ResourceDictionary.Resources.GetResource("HomeLink").Length > 0)
                    {
                        System.Diagnostics.Process.Start(ResourceDictionary.Resources.GetResource("HomeLink"));
                    }
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("mnuBriveDorWebsite_Click: " + ex.Message);
            }
        }

        /// <summary>
        /// Returns false when no username or decryptable password is stored, or when an exception
        /// occurs. With StatusKey "1" it returns true. Otherwise Loggedin must be "1" and the
        /// process named by BRIVEDOR_GUI_EXE_NAME must be running; if either fails, the result is
        /// false.
        /// </summary>
        public bool CheckforAppLogin()
        {
            string sStatusKey = "", sLoggedIn = "";
            string sPassword = "";
            string sUserName = "";
            try
            {
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "UserName", ref sUserName);
                // The password file is read even before the username is checked; an empty username
                // makes the test below return false regardless of what was read.
                objUtil.Read_File(LOCALPATH + IBCOMMON + "\\" + sUserName.Trim() + "\\", sUserName.Trim() + ".txt", ref sPassword);
                sPassword = objUtil.DecryptPwd(sPassword);
                if (sUserName == "" || sPassword == "")
                    return false;
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "StatusKey", ref sStatusKey);
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "Loggedin", ref sLoggedIn);

                if (sStatusKey == "1")
                {
                    return true;
                }
                else if (sStatusKey != "1" && sLoggedIn != "1")
                {
                    return false;
                }
                else if (sStatusKey != "1" && sLoggedIn == "1" && objUtil.IsExeRunning(BRIVEDOR_GUI_EXE_NAME, false) == false)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("CheckforAppLogin: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Decides whether the upgrade option is shown, and enables or hides the upgrade controls
        /// as a side effect. No stored user, an unknown plan and any exception all give true. A
        /// sub-account hides the upgrade, referral and separator items and returns false.
        /// </summary>
        private bool IsShowUpgrade()
        {
            string sUserName = "", sOldPLan = "", sOldBytes = "", sPurchasedBytes = "", sSubAccount = "";
            double dOldBytes = 0, dPurchasedBytes = 0;

            try
            {
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "UserName", ref sUserName);

                if (sUserName == "")
                {
                    return true;
                }
                sUserName = sUserName.Trim();

                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\" + sUserName + "\\", IBWINSERVERINI, ELMERAIDRIVE, "SUBACC", ref sSubAccount);
                if (sSubAccount.Trim().ToLower() == "true")
                {
                    mnuQuotaUpgrade.Visible = false;
                    mnuReferral.Visible = false;
                    toolStripMenuItem5.Visible = false;
                    pic_Upgrade.Hide();
                    // With the upgrade button hidden, the label is aligned to where the button's
                    // right edge was.
                    lblChangePswd.Left = pic_Upgrade.Right - lblChangePswd.Width;
                    return false;
                }

                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\" + sUserName + "\\", IBWINSERVERINI, ELMERAIDRIVE, "PLAN", ref sOldPLan);
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\" + sUserName + "\\", IBWINSERVERINI, ELMERAIDRIVE, "USPACEBYTES", ref sOldBytes);
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\" + sUserName + "\\", IBWINSERVERINI, ELMERAIDRIVE, "TQUOTA", ref sPurchasedBytes);

                if (sOldBytes == "") sOldBytes = "0";
                if (sPurchasedBytes == "") sPurchasedBytes = "0";

                // Convert.ToInt64 throws on non-numeric text, which lands in the catch and returns
                // true.
                dOldBytes = Convert.ToInt64(sOldBytes);
                dPurchasedBytes = Convert.ToInt64(sPurchasedBytes);

                if (sOldPLan.Trim().ToLower() == "BUSINESS".ToLower())
                {
                    mnuQuotaUpgrade.Enabled = false;
                    pic_Upgrade.Enabled = false;
                    return false;
                }
                else if (sOldPLan.Trim().ToLower() == "Personal".ToLower() && dPurchasedBytes > dOldBytes)
                {
                    mnuQuotaUpgrade.Enabled = false;
                    pic_Upgrade.Enabled = false;
                    return false;
                }
                else if (sOldPLan.Trim().ToLower() == "Personal".ToLower() && dPurchasedBytes <= dOldBytes)
                {
                    mnuQuotaUpgrade.Enabled = true;
                    pic_Upgrade.Enabled = true;
                    return true;
                }
                else if (sOldPLan.Trim().ToLower() == "Unpaid".ToLower())
                {
                    mnuQuotaUpgrade.Enabled = true;
                    pic_Upgrade.Enabled = true;
                    return true;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception)
            {
                return true;
            }

        }

        /// <summary>
        /// Swaps in the hover image and sets the tooltip text.
        /// </summary>
        private void pic_Upgrade_MouseHover(object sender, EventArgs e)
        {
            pic_Upgrade.Image = Properties.Resources.ide_btn_upgrade_ovr;
            toolTips.SetToolTip(pic_Upgrade, "Upgrade to a higher storage plan");
        }


        #region Get Scheduler Job Status
        /// <summary>
        /// Returns the "disabled all" notice only when DisableAllSchdulers is exactly "1" after
        /// trimming; any other value, or an error, gives an empty string.
        /// </summary>
        private string GetSchedulejobStatus()
        {
            string sStatus = "";
            try
            {
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "DisableAllSchdulers", ref sStatus);

                if (sStatus.Trim() == "1")
                    return "You have disabled all your scheduled job(s)" ;
                else
                    return "";
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in GetSchedulejobStatus, Reason: " + ex.ToString());
                return "";
            }
        }
        #endregion
    }
    #endregion
}
