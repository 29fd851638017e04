/*
 * Drives the tray side of the preferences form. It reads counters, the current account and
 * schedule entries from the shared INI profile and the scheduleData.txt file. It turns them into
 * status text, balloon tips and the enabled, checked and captioned state of the tray menu. Menu
 * clicks write flags such as PAUSEBACKUP, DisableAllSchdulers, CDPCHECKED and WebManage back to
 * the same profile, and mnuTray_Opening reads them again on the next open.
 * GetImmediateSchedulerData fills form fields (sSchedulerDateTime, sSmallDate and others) that
 * BackupNotificaiton reads right after calling it, so that call order must be kept.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.Drawing;
using System.Runtime.InteropServices;
using obrovex;
using System.IO;
using System.Threading;


namespace LorsaRel
{
    public partial class Preferences : Form
    {
        #region Backup Status & Scheduler Progress

        /// <summary>
        /// Clears the current-job marker file. It deletes ibwincurjobname.txt only when the file
        /// holds non-blank text and the CURRBACC profile key names a current account; otherwise the
        /// file is left in place.
        /// </summary>
        private void GetBackupSatus()
        {
            String sCurrentProcessBackupset = "";
            String sCurrUserName = "";
            try
            {
                //Procedure: if file ibwincurjobname.txt & CURRBACC values exist then delete file

                if (File.Exists(LOCALPATH + IBCOMMON + "\\" + "ibwincurjobname.txt"))
                {
                    // The file is read first because an empty marker is kept; only a marker with a
                    // job name is removed.
                    objUtil.Read_File(LOCALPATH + IBCOMMON + "\\", "ibwincurjobname.txt", ref sCurrentProcessBackupset);
                    if (sCurrentProcessBackupset.Trim() != "")
                    {
                        //get the current username
                        objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "CURRBACC", ref sCurrUserName);
                        if (sCurrUserName != "")
                        {
                            //Deleting previous value of ibwincurjobname.txt.
                            Thread.Sleep(2);
                            // The existence check is repeated because the file can go away during
                            // the short pause before it.
                            if (File.Exists(LOCALPATH + IBCOMMON + "\\" + "ibwincurjobname.txt"))
                            {
                                try
                                {

                                    objUtil.DeleteFileEx(LOCALPATH + IBCOMMON + "\\" + "ibwincurjobname.txt");
                                }
                                catch (IOException)
                                {
                                    // An IOException usually means another process still holds the
                                    // file, so the code waits two seconds before one more plain
                                    // delete. A failure of that retry reaches the outer catch and
                                    // is only traced.
                                    Thread.Sleep(2000);
                                    File.Delete(LOCALPATH + "\\" + IBCOMMON + "\\" + "ibwincurjobname.txt");
                                }
                            }
                            Thread.Sleep(2);

                        }
                    }
                }
            }
            catch (Exception ex)
            {

                // All failures are traced and swallowed, so callers get no signal that the marker
                // survived.
                objUtil.Write_Trace("Error in Preferences.GetBackupSatus: " + ex.Message);

            }
        }
        /// <summary>
        /// Finds the first line of scheduleData.txt whose parsed record has a non-empty backup set
        /// name, belongs to strSchUserName and is not the "continuousbackup" set, compared ignoring
        /// case. It copies that record's sort date, next transfer text, set name and user name into
        /// form fields for BackupNotificaiton.
        /// </summary>
        private void GetImmediateSchedulerData(string strSchUserName)
        {
            string sContent = "";
            GlobalType.Scheduledval g_curSchdetails = new GlobalType.Scheduledval();
            try
            {
                if (File.Exists(LOCALPATH + IBCOMMON + "\\" + "scheduleData.txt"))
                {
                    objUtil.Read_File(LOCALPATH + IBCOMMON + "\\", "scheduleData.txt", ref sContent);
                    if (sContent.Trim() != "")
                    {
                        // Each line is one schedule record; blank lines are skipped below.
                        string[] sVar = sContent.Split('\n');
                        if (sVar.Length > 0)
                        {
                            // Only sSchedulerDateTime is reset before the scan. If no line
                            // matches, sSmallDate, sBackupsetname and sDesktopName keep the values
                            // from an earlier call. If the file is missing or blank, even
                            // sSchedulerDateTime keeps its old value.
                            sSchedulerDateTime = "";
                            for (int i = 0; i < sVar.Length; i++)
                            {
                                if (sVar[i] != "")
                                {
                                    g_curSchdetails = objUtil.SchstringtoSchvalstruct(sVar[i]);
                                    // The continuous-backup entry is excluded so the next-run
                                    // message describes a timed schedule only.
                                    if (((g_curSchdetails.BackupsetName != "" && g_curSchdetails.BackupsetName
                                        != null) && g_curSchdetails.username == strSchUserName) &&
                                        g_curSchdetails.BackupsetName.ToLower() != "continuousbackup")
                                    {
                                        sSmallDate = g_curSchdetails.Datesort;
                                        sSchedulerDateTime = g_curSchdetails.Nexttransfer;
                                        sBackupsetname = g_curSchdetails.BackupsetName;
                                        sDesktopName = g_curSchdetails.username;
                                        // The first match wins, so the order of lines in the file
                                        // decides which schedule is reported.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.GetImmediateSchedulerData: " + ex.Message);
            }
        }

        /// <summary>
        /// Subclasses the form window. It swaps the window procedure (index -4, GWL_WNDPROC) for
        /// the newWndProc delegate and stores the previous procedure in lpPrevWndProc. The delegate
        /// must stay referenced for as long as the hook is active, because only a raw pointer is
        /// handed to Windows.
        /// </summary>
        private void pHook()
        {
            try
            {
                //'Create a procedure address
                int lpWndProc = Marshal.GetFunctionPointerForDelegate(newWndProc).ToInt32();
                //'Subclass the form
                lpPrevWndProc = SetWindowLong(this.Handle, -4, lpWndProc);
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.pHook: " + ex.Message);
            }
        }
        /// <summary>
        /// Puts back the procedure saved by pHook. It is only meaningful after pHook has run, since
        /// lpPrevWndProc is set there.
        /// </summary>
        private void pUnHook()
        {
            try
            {
                //'reset the pointer to it's original procedure address
                SetWindowLong(this.Handle, -4, lpPrevWndProc);
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.pUnHook: " + ex.Message);
            }
        }
        /// <summary>
        /// Shows the balloon message for any progress bar events of the scheuler
        /// </summary>
        /// <param name="bShowBalloon"></param>
        private void notifyIconTray_Progress(bool bShowBalloon)
        {
            try
            {
                // There are three cases. With text and no progress window showing, a balloon is
                // raised. With text and the progress window open, only the tooltip changes. With
                // no text, the balloon is reset to the product title.
                if (strBalloonTipText.Trim() != "" && !frmProgress.Visible)
                {
                    notifyIconTray.BalloonTipTitle = "Scheduled backup...";
                    notifyIconTray.BalloonTipText = strBalloonTipText;

                    // bBallonVisible limits the balloon to one showing per message, so repeated
                    // mouse moves do not re-raise it. A caller can pass true to force it, and a
                    // balloon click clears the flag.
                    if (!bBallonVisible || bShowBalloon)
                    {
                        // The argument is the requested timeout in milliseconds; Windows may
                        // lengthen or shorten how long the tip stays up.
                        notifyIconTray.ShowBalloonTip(1000);
                        bBallonVisible = true;
                    }
                }
                else if (strBalloonTipText.Trim() != "" && frmProgress.Visible)
                {
                    notifyIconTray.Text = "Click the Tray to view the scheduled backup progress.";
                }
                else if (strBalloonTipText.Trim() == "")
                {
                    notifyIconTray.BalloonTipTitle = ELMERAIDRIVE;
                    notifyIconTray.BalloonTipText = "";
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.notifyIconTray_Progress: " + ex.Message);
            }
        }


        private void notifyIconTray_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // Passing false means hovering only shows the balloon when it has not been shown
                // since the last click.
                notifyIconTray_Progress(false);
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.notifyIconTray_MouseMove: " + ex.Message);
            }
        }

        /// <summary>
        /// To show the schedule in progress dialog
        /// </summary>
        private void ShowSchProgress()
        {
            try
            {
                if (frmProgress != null)
                {
                    // The progress window opens only when the current balloon text contains the
                    // "click for details" phrase, compared ignoring case, so plain status balloons
                    // do nothing.
                    if (notifyIconTray.BalloonTipText.ToLower().Contains(MSG_CLICK_DETAILS.ToLower()))
                    {
                        frmProgress.Show();
                        // Show alone may leave the window behind other applications, so it is also
                        // brought to the foreground.
                        SetForegroundWindow((int)frmProgress.Handle);
                    }
                }

            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.ShowSchProgress: " + ex.Message);
            }
        }

        /// <summary>
        /// Launches the schedule progress bar control onlly nif it is ready
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void notifyIconTray_BalloonTipClicked(object sender, EventArgs e)
        {
            try
            {
                // This check is case-sensitive and needs the phrase to start after the first
                // character of the text. ShowSchProgress then checks the balloon text again,
                // ignoring case.
                if (strBalloonTipText.IndexOf(MSG_CLICK_DETAILS) > 0)
                {
                    ShowSchProgress();
                }

                // Clearing the flag lets the next mouse move show a new balloon.
                bBallonVisible = false;
            }

            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.notifyIconTray_BalloonTipClicked: " + ex.Message);
            }
        }
        #endregion

        #region Backup Monitoring

        /// <summary>
        /// monitoring the backup status
        /// </summary>
        /// <param name="nTotCnt"></param>
        /// <param name="nTotSyncCnt"></param>
        /// <param name="nTotErrCnt"></param>
        /// <param name="nTotBkdCnt"></param>
        /// <param name="strNextTransferTime"></param>
        /// <returns></returns>
        public bool BackupNotificaiton(out long nTotCnt, out long nTotSyncCnt, out long nTotErrCnt, out long nTotBkdCnt, out string strNextTransferTime)
        {
            // Builds the tray status: four counters from the profile keys CONSIDERCNT, SYNCCNT,
            // ERRORCNT and BACKEDUPCNT, plus a one-line schedule message. It returns false with
            // every output zeroed or empty if any step throws, for example when a stored counter
            // cannot be parsed as Int64.
            string strCurrUserName = "";
            string sPassword = "";
            string strBtnVal = "";
            string strTimeMsg = "";

            try
            {
                // Out parameters are set first so they are assigned on every path, including the
                // catch block.
                nTotCnt = 0;
                nTotSyncCnt = 0;
                nTotErrCnt = 0;
                nTotBkdCnt = 0;
                strNextTransferTime = "";
                strTimeMsg = "";

                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "CONSIDERCNT", ref strBtnVal);
                if (strBtnVal != "")
                {
                    // The stored text goes through ConvertToType before parsing; an empty profile
                    // value maps to 0 without parsing.
                    nTotCnt = Int64.Parse(objUtil.ConvertToType("Int64", strBtnVal));
                }
                else
                {
                    nTotCnt = 0;
                }

                // strBtnVal is reset before each read so a missing key cannot leave the previous
                // counter's text behind.
                strBtnVal = "";
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "SYNCCNT", ref strBtnVal);
                if (strBtnVal != "")
                {
                    nTotSyncCnt = Int64.Parse(objUtil.ConvertToType("Int64", strBtnVal));
                }
                else
                {
                    nTotSyncCnt = 0;
                }

                strBtnVal = "";
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "ERRORCNT", ref strBtnVal);
                if (strBtnVal == "")
                {
                    nTotErrCnt = 0;
                }

                if (strBtnVal != "")
                {
                    nTotErrCnt = Int64.Parse(objUtil.ConvertToType("Int64", strBtnVal));
                }

                strBtnVal = "";
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "BACKEDUPCNT", ref strBtnVal);
                if (strBtnVal != "")
                {
                    nTotBkdCnt = Int64.Parse(objUtil.ConvertToType("Int64", strBtnVal));
                }
                else
                {
                    nTotBkdCnt = 0;
                }

                // CURRBACC (the account in use) is preferred, and the logged-in UserName is the
                // fallback. The same name picks the per-user password file below and the schedule
                // lines in GetImmediateSchedulerData.
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "CURRBACC", ref strCurrUserName);
                if (strCurrUserName == "")
                {
                    objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "UserName", ref strCurrUserName);
                }
                objUtil.Read_File(LOCALPATH + IBCOMMON + @"\" + strCurrUserName.Trim() + @"\", strCurrUserName.Trim() + ".txt", ref sPassword);
                sPassword = objUtil.DecryptPwd(sPassword);
                // Must run before the checks below, because they read the fields this call fills.
                GetImmediateSchedulerData(strCurrUserName);

                // A real next-run time is reported only when a time was found, the sort date is
                // neither of the two sentinel strings, and an account name exists. For example,
                // sSmallDate "000000010000" falls to the else branch and gives the "start
                // immediately" message.
                if (sSchedulerDateTime != "" && sSmallDate != "000000010000"
                    && sSmallDate != "000000000000" && strCurrUserName != "")
                {

                    // Shorter sort dates leave strTimeMsg empty, so the caller gets an empty
                    // schedule message.
                    if (sSmallDate.Length >= 12)
                    {
                        strTimeMsg = "Your next scheduled backup will start on " + sSchedulerDateTime;
                    }
                }
                else
                {
                    // strNextTrfValue is only updated on this branch, not when a real schedule
                    // time is reported.
                    strNextTrfValue = sSchedulerDateTime;
                    if (sSmallDate == "000000010000")
                    {
                        strTimeMsg = "Next backup operation will start immediately";
                    }
                    else
                    {
                        strTimeMsg = "Your next scheduled event: There are no scheduled jobs.";
                    }
                }
                // A running scheduled backup overrides any schedule message. When none is running,
                // a progress window left visible is hidden here.
                if (CheckforSchduleBackupStatus())
                {
                    strTimeMsg = "The scheduled backup is in progress";
                }
                else
                {
                    if (frmProgress.Visible)
                    {
                        frmProgress.Hide();
                    }
                }

                strNextTransferTime = strTimeMsg;
                return true;
            }
            catch (Exception ex)
            {
                nTotCnt = 0;
                nTotSyncCnt = 0;
                nTotErrCnt = 0;
                nTotBkdCnt = 0;
                strNextTransferTime = "";

                objUtil.Write_Trace("Error in Preferences.BackupNotificaiton: " + ex.Message);
                return false;
            }

        }

        /// <summary>
        /// In personal plan quota exceed message needs to diplay if there is less space in account
        /// </summary>
        /// <param name="bQuotaExceeded"></param>
        /// <returns></returns>
        private bool getQuotaExceedMessageStatus(string strUsrName, bool bQuotaExceeded)
        {
            // Decides whether to show the quota message from the PLAN key in the user's server
            // INI, compared trimmed and ignoring case. "Business" gives false, "Personal" gives
            // bQuotaExceeded, "Unpaid" always gives true, and any other or empty plan gives false.
            // For example, plan " personal " with bQuotaExceeded true returns true.
            string strServerPlan = "";
            bool bShow = false;
            try
            {
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\" + strUsrName.Trim() + "\\", IBWINSERVERINI, ELMERAIDRIVE, "PLAN", ref strServerPlan);
                if (strServerPlan.Trim().ToLower() == "BUSINESS".ToLower())
                {
                    bShow = false;
                }
                else if (strServerPlan.Trim().ToLower() == "Personal".ToLower())
                {
                    if (!bQuotaExceeded)
                    {
                        bShow = false;
                    }
                    else if (bQuotaExceeded)
                    {
                        bShow = true;
                    }
                }
                // This is a separate if rather than an else-if; it cannot clash with the branches
                // above because the plan strings differ.
                if (strServerPlan.Trim().ToLower() == "Unpaid".ToLower())
                {
                    bShow = true;
                }
                return bShow;
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.getQuotaExceedMessageStatus: " + ex.Message);
                // On error the message is suppressed rather than shown.
                return false;
            }
        }

        #endregion

        #region Launch BriveDor

        private void notifyIconTray_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Double-clicking the tray icon opens or focuses the main application window.
            LaunchBriveDor();
        }

        private void LaunchBriveDor()
        {
            try
            {
                // The main window is looked up by its localized title from the resource
                // dictionary.
                int igui = FindWindow(null, obrovex.ResourceDictionary.Resources.GetResource("Title"));
                // A new process starts only when no window with that title exists and the
                // executable is not already running. Otherwise the window handle found is restored
                // (show command 1) and brought forward.
                if (igui == 0 && objUtil.IsExeRunning(BRIVEDOR_GUI_EXE_NAME, false) == false)
                {
                    if (File.Exists(FILEPATHNAME + BRIVEDOR_GUI_EXE_NAME))
                    {
                        System.Diagnostics.Process.Start(objUtil.GetShortPath(FILEPATHNAME) + BRIVEDOR_GUI_EXE_NAME);
                        // WM_MAINUI_LOADCOMPLETE is reset to "0" and m_MainUILoadComplete cleared,
                        // so the newly started UI starts out as not yet loaded.
                        objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "WM_MAINUI_LOADCOMPLETE", "0");
                        m_MainUILoadComplete = false;
                    }
                }
                else
                {
                    ShowWindow(igui, 1);
                    SetForegroundWindow(igui);
                }
            }

            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.LaunchBriveDor: " + ex.Message);
            }
        }
        #endregion
        #region Write Logout to File.
        /// <summary>
        /// Replaces the first two characters of a Unicode text file in IBCOMMON with sBitInfo and
        /// rewrites the whole file. For example, existing text "0\r\nabc" with sBitInfo "2" becomes
        /// "2\r\nabc". When the file is missing or empty, "\r\n" is added so the new value ends up
        /// on its own line. It returns false on any failure and raises nothing.
        /// </summary>
        private bool WriteFirstBit(string sFileName, string sBitInfo)
        {
            string sFirstBit = "";
            string sTemp = "";
            FileStream FileStreamObj = null;
            byte[] bFirstBit = null;
            try
            {

                if (File.Exists(LOCALPATH + "IBCOMMON\\" + sFileName))
                {
                    // The file is opened with ReadWrite sharing so that other processes holding it
                    // do not block the read.
                    FileStreamObj = System.IO.File.Open(LOCALPATH + "IBCOMMON\\" + sFileName, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
                    // The whole file is read in one call; its length must fit in an Int32.
                    bFirstBit = new System.IO.BinaryReader(FileStreamObj).ReadBytes(Convert.ToInt32(FileStreamObj.Length));
                    if (bFirstBit.Length > 0)
                    {
                        sFirstBit = System.Text.Encoding.Unicode.GetString(bFirstBit);
                    }
                    if (sFirstBit == "")
                    {
                        sBitInfo = sBitInfo + "\r\n";
                    }
                    // The stream is closed before WriteFile reopens the same path for writing.
                    if (FileStreamObj != null)
                    {
                        FileStreamObj.Close(); ;
                        FileStreamObj.Dispose();
                    }
                }
                else
                {
                    sBitInfo = sBitInfo + "\r\n";
                }
                // Substring(2) drops exactly the two characters being replaced; content shorter
                // than two characters is discarded entirely.
                sTemp = sBitInfo + (sFirstBit.Length >= 2 ? sFirstBit.Substring(2) : "");
                objUtil.WriteFile(LOCALPATH + "\\IBCOMMON\\", sFileName, sTemp, System.Text.Encoding.Unicode);

                return true;
            }

            catch
            {
                return false;
            }
        }
        #endregion

        #region Tray Menu Options

        /// <summary>
        /// Method which handles the opening of the tray menu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuTray_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Rebuilds the tray menu each time it opens, from the profile and schedule files, so
            // menu captions always show stored state rather than in-memory state.
            String sVal = "";
            String sWebChk = "";
            try
            {

                //To hide the menu option pause backup when backup is not in progress
                if (CheckforSchduleBackupStatus() == true)
                {
                    //Enable pause button when backup is in progress.
                    mnuPauseBackup.Enabled = true;
                    // Pause and stop are enabled only while a scheduled backup runs. The pause
                    // caption follows PAUSEBACKUP either way, so it is already right when the item
                    // becomes enabled.
                    mnuStopSchBackup.Enabled = true;
                    objUtil.ReadUserProfile(LOCALPATH + "IBCOMMON\\", IBWINIDRIVEINI, ELMERAIDRIVE, "PAUSEBACKUP", ref sVal);
                    if (sVal == "1")
                    {
                        // The caption text doubles as state: mnuPauseBackup_Click compares it to
                        // decide which value to write, so these strings must match that handler
                        // exactly.
                        mnuPauseBackup.Image = Properties.Resources.resume;
                        mnuPauseBackup.Text = "Resume the scheduled backup";
                    }
                    else
                    {
                        mnuPauseBackup.Image = Properties.Resources.pause;
                        mnuPauseBackup.Text = "Pause the scheduled backup";
                    }
                }
                else
                {
                    objUtil.ReadUserProfile(LOCALPATH + "IBCOMMON\\", IBWINIDRIVEINI, ELMERAIDRIVE, "PAUSEBACKUP", ref sVal);
                    if (sVal == "1")
                    {
                        mnuPauseBackup.Image = Properties.Resources.resume;
                        mnuPauseBackup.Text = "Resume the scheduled backup";
                    }
                    else
                    {
                        mnuPauseBackup.Image = Properties.Resources.pause;
                        mnuPauseBackup.Text = "Pause the scheduled backup";
                    }
                    mnuPauseBackup.Enabled = false;
                    mnuStopSchBackup.Enabled = false;
                }

                //To Enable / Disable Disable Scheduler
                string sDisableAllSchedulers = "";
                // DisableAllSchdulers "1" means schedules are off. The item then offers "Enable"
                // and the "manage all" item is greyed out.
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "DisableAllSchdulers", ref sDisableAllSchedulers);
                if (sDisableAllSchedulers.Trim() == "1")
                {
                    // Only the second Text and Image assignment in each pair takes effect.
                    mnuDisableBackupSch.Text = "Enable";
                    mnuDisableBackupSch.Image = Properties.Resources.enable;
                    mnuDisableBackupSch.Text = "Enable all the scheduled jobs";
                    mnuDisableBackupSch.Image = Properties.Resources.enable;

                    mnuManageAllSchJob.Enabled = false;
                }
                else
                {
                    mnuDisableBackupSch.Text = "Disbale";
                    mnuDisableBackupSch.Image = Properties.Resources.disable;
                    mnuDisableBackupSch.Text = "Disable all the scheduled jobs";
                    mnuDisableBackupSch.Image = Properties.Resources.disable;

                    mnuManageAllSchJob.Enabled = true;
                }

                // The same local variable is reused here to hold CDPCHECKED.
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "CDPCHECKED", ref sDisableAllSchedulers);
                if (sDisableAllSchedulers.Trim() == "1")
                {
                    mnuCDP.Checked = true;
                    mnuCDP.Image = Properties.Resources.cdp2;
                }
                else
                {
                    mnuCDP.Checked = false;
                    mnuCDP.Image = Properties.Resources.cdp;
                }
                string strCurrUserName = "";
                string strPassword = "";
                // Account-dependent items need both a user name and a non-empty decrypted
                // password; without a login they are all disabled.
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "UserName", ref strCurrUserName);
                if (strCurrUserName != "")
                {
                    objUtil.Read_File(LOCALPATH + IBCOMMON + @"\" + strCurrUserName.Trim() + @"\", strCurrUserName.Trim() + ".txt", ref strPassword);
                    strPassword = objUtil.DecryptPwd(strPassword);
                }
                if (strCurrUserName == "" || strPassword == "")
                {
                    mnuWebManagement.Enabled = false;
                    mnuCDP.Enabled = false;
                    mnuStatus.Enabled = false;
                    mnuDisableBackupSch.Enabled = false;
                }
                else
                {
                    mnuWebManagement.Enabled = true;
                    //webmanagement
                    sWebChk = "";
                    // WebManage is read from the per-user server INI, not the shared profile.
                    objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\" + strCurrUserName.Trim() + @"\", IBWINSERVERINI, ELMERAIDRIVE, "WebManage", ref sWebChk);
                    if (sWebChk.Trim() == "1")
                    {
                        mnuWebManagement.Checked = true;
                        mnuWebManagement.Image = Properties.Resources.webmngt2;

                    }
                    else
                    {
                        mnuWebManagement.Checked = false;
                        mnuWebManagement.Image = Properties.Resources.webmngt;

                    }
                    mnuCDP.Enabled = true;
                    mnuStatus.Enabled = true;
                    mnuDisableBackupSch.Enabled = true;
                }
                //To show/hide scheduler Manager in tray
                //to avoid tray scheduler in no account case

                string strContent = "";
                // The scheduler item is enabled only when scheduleData.txt reads successfully, is
                // longer than ten characters and contains "default backupset" ignoring case.
                if (objUtil.Read_File(LOCALPATH + IBCOMMON + "\\", "scheduleData.txt", ref strContent))
                {
                    if (strContent.Length > 10)
                    {
                        if (strContent.ToLower().Contains("default backupset"))
                        {
                            mnuScheduler.Enabled = true;
                        }
                        else
                        {
                            mnuScheduler.Enabled = false;
                        }
                    }
                    else
                    {
                        mnuScheduler.Enabled = false;
                    }
                }
                else
                {
                    mnuScheduler.Enabled = false;
                }
                String sBitVal = "";
                //To disable the scheduler/BAckup if it is at its first bit=1
                if (objUtil.ReadFileBits("scheduleData.txt", 1, ref sBitVal) == true)
                {
                    if (sBitVal == "1")
                    {
                        mnuDisableBackupSch.Enabled = false;
                    }
                    else
                    {
                        mnuDisableBackupSch.Enabled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in mnuTray_Opening, reason: " + ex.Message);
            }
        }

        private void mnuPauseBackup_Click(object sender, EventArgs e)
        {
            try
            {
                // The current caption, set by mnuTray_Opening from PAUSEBACKUP, decides the new
                // state: "Pause" writes "1" and the caption flips to "Resume".
                if (mnuPauseBackup.Text == "Pause the scheduled backup")
                {
                    mnuPauseBackup.Text = "Resume the scheduled backup";
                    mnuPauseBackup.Image = Properties.Resources.resume;
                    objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "PAUSEBACKUP", "1");
                }
                else
                {
                    mnuPauseBackup.Text = "Pause the scheduled backup";
                    mnuPauseBackup.Image = Properties.Resources.pause;
                    objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "PAUSEBACKUP", "0");
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in mnuPauseBackup_Click, reason: " + ex.Message);
            }
        }

        private void mnuDisableBackupSch_Click(object sender, EventArgs e)
        {
            string sDisableAllSchedulers = "";
            try
            {
                // The toggle reads the stored flag rather than the caption, so it stays correct
                // even if the caption is stale.
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "DisableAllSchdulers", ref sDisableAllSchedulers);
                if (sDisableAllSchedulers.Trim() == "1")
                {
                    objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "DisableAllSchdulers", "0");
                    mnuDisableBackupSch.Text = "Disable all the scheduled jobs";
                    mnuDisableBackupSch.Image = Properties.Resources.disable;
                    mnuManageAllSchJob.Enabled = true;
                }
                else
                {
                    objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "DisableAllSchdulers", "1");
                    mnuDisableBackupSch.Text = "Enable all the scheduled jobs";
                    mnuDisableBackupSch.Image = Properties.Resources.enable;
                    // The "manage all" item is enabled in both branches; mnuTray_Opening disables
                    // it again on the next open when the flag is "1".
                    mnuManageAllSchJob.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in mnuDisableBackupSch_Click, reason: " + ex.Message);
            }
        }


        private void mnuStopSchBackup_Click(object sender, EventArgs e)
        {
            // Writes "2" as the first bit of scheduleData.txt through the utility object, not
            // through this form's own WriteFirstBit.
            objUtil.WriteFirstBit("scheduleData.txt", "2");
            // Clearing the text makes the next notifyIconTray_Progress call reset the balloon to
            // the product title.
            strBalloonTipText = "";

        }

        private void mnuEditScheduler_Click(object sender, EventArgs e)
        {
            try
            {
                // The window is found by a literal title here, while LaunchBriveDor uses the
                // resource title. A new instance with "schtab" starts if either check fails.
                int igui = FindWindow(null, "BriveDor");
                if (igui == 0 || objUtil.IsExeRunning(BRIVEDOR_GUI_EXE_NAME, false) == false)
                {
                    if (File.Exists(FILEPATHNAME + BRIVEDOR_GUI_EXE_NAME))
                    {
                        // The "schtab" argument is passed to the new instance; the plain launch in
                        // LaunchBriveDor passes none.
                        System.Diagnostics.Process.Start(objUtil.GetShortPath(FILEPATHNAME) + BRIVEDOR_GUI_EXE_NAME, "schtab");
                    }
                }
                else
                {
                    ShowWindow(igui, 1);
                    SetForegroundWindow(igui);
                    // Pumps pending messages so the restore and focus change are handled before
                    // the handler returns.
                    Application.DoEvents();
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in mnuEditScheduler_Click, reason: " + ex.Message);
            }
        }

        private void mnuCDP_Click(object sender, EventArgs e)
        {
            try
            {
                // Enabling CDP is gated by ProceedWithOperation and a Yes/No prompt. Disabling
                // asks only the Yes/No prompt. Declining either prompt leaves all state unchanged.
                if (mnuCDP.Checked == false)
                {
                    if (ProceedWithOperation() == true)
                    {
                        MessageBoxForm mb = new MessageBoxForm();
                        // The {0} placeholder is filled with the CDPLimit resource text.
                        mb.SetMessage(Util.GetMsg("On enabling this option, files and folders selected for backup will be backed up in real time on detecting changes.\n\nNote: To limit resources used for CDP (Continuous Data Protection), file sizes limited to {0} or lower are picked up for backup.\n\nWould you like to enable CDP?", obrovex.ResourceDictionary.Resources.GetResource("CDPLimit")), "YesNo");
                        DialogResult result = mb.ShowDialog();
                        if (result == DialogResult.Yes)
                        {
                            // The checkbox on the form and the tray item are kept in step with the
                            // stored CDPCHECKED flag.
                            chkCDP.Checked = true;
                            mnuCDP.Checked = true;
                            mnuCDP.Image = Properties.Resources.cdp2;
                            objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "CDPCHECKED", "1");
                            objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "CDPFREQ", "Real-time");
                            // dllstat in the CDP section of WatcherStatus.ini is reset to "0" only
                            // on enabling.
                            objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + @"\", "WatcherStatus.ini", "CDP", "dllstat", "0");

                        }
                    }
                }
                else
                {
                    if (mnuCDP.Checked == true)
                    {
                        MessageBoxForm mb = new MessageBoxForm();
                        mb.SetMessage("On disabling this option, your files and folders will not be backed up in real time.", "YesNo");
                        DialogResult result = mb.ShowDialog();
                        if (result == DialogResult.Yes)
                        {
                            chkCDP.Checked = false;
                            mnuCDP.Checked = false;
                            mnuCDP.Image = Properties.Resources.cdp;
                            objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "CDPCHECKED", "0");
                            // CDPFREQ is cleared on disable, while enabling sets it to
                            // "Real-time".
                            objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "CDPFREQ", "");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in mnuCDP_Click, Reason: " + ex.Message);
            }
        }

        private void mnuWebManagement_Click(object sender, EventArgs e)
        {
            string sUser = "";
            string sPasswd = "";
            try
            {
                // Both the user name and the decrypted password file must be non-empty; otherwise
                // the user is told to log in and nothing changes.
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "UserName", ref sUser);
                objUtil.Read_File(LOCALPATH + IBCOMMON + @"\" + sUser + @"\", sUser + ".txt", ref sPasswd);
                sPasswd = objUtil.DecryptPwd(sPasswd);
                if (sUser == "" || sPasswd == "")
                {
                    MessageBoxForm mb = new MessageBoxForm();
                    mb.SetMessage("Login to the BriveDor to enable this feature.", "OK");
                    mb.ShowDialog();
                    return;
                }
                if (mnuWebManagement.Checked == false)
                {
                    if (ProceedWithOperation() == true)
                    {
                        mnuWebManagement.Checked = true;
                        mnuWebManagement.Image = Properties.Resources.webmngt2;
                        // ErrVal is reset to "0" before the helper starts, so only a value written
                        // after this point can trigger the failure branches below.
                        objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, "OLWA", "ErrVal", "0");
                        objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + @"\" + sUser + @"\", IBWINSERVERINI, ELMERAIDRIVE, "WebManage", "1");
                        // IsExeRunning is called with true before each start of idw_web.exe and
                        // after each rollback of WebManage.
                        objUtil.IsExeRunning("idw_web.exe", true);
                        Thread.Sleep(100);
                        Application.DoEvents();
                        System.Diagnostics.ProcessStartInfo ps = new System.Diagnostics.ProcessStartInfo();
                        ps.FileName = FILEPATHNAME + "idw_web.exe";
                        ps.Arguments = "";
                        ps.CreateNoWindow = true;
                        ps.UseShellExecute = false;
                        // The helper runs without a window and without shell execution; it starts
                        // only if it exists in FILEPATHNAME.
                        ps.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;

                        if (File.Exists(ps.FileName))
                        {
                            System.Diagnostics.Process.Start(ps); ;
                        }
                        // The result is read only about 100 ms after the start. If the helper has
                        // not written ErrVal by then, the value is still "0" and the feature stays
                        // enabled.
                        Thread.Sleep(100);
                        Application.DoEvents();

                        string sErrVal = "";
                        objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, "OLWA", "ErrVal", ref sErrVal);
                        // "-1" and "-2" show a message and roll back. "-3" rolls back silently.
                        // Any other value leaves web management on.
                        if (sErrVal == "-1")
                        {
                            MessageBoxForm mb = new MessageBoxForm();
                            mb.SetMessage("Authentication failed. Login to BriveDor with your updated credentials.", "OK");
                            mb.ShowDialog();
                            objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + @"\" + sUser + @"\", IBWINSERVERINI, ELMERAIDRIVE, "WebManage", "0");
                            objUtil.IsExeRunning("idw_web.exe", true);
                            mnuWebManagement.Checked = false;
                            mnuWebManagement.Image = Properties.Resources.webmngt;
                        }
                        else if (sErrVal == "-2")
                        {
                            MessageBoxForm mb = new MessageBoxForm();
                            mb.SetMessage("Operation aborted as your account has been canceled / expired.", "OK");
                            mb.ShowDialog();
                            objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + @"\" + sUser + @"\", IBWINSERVERINI, ELMERAIDRIVE, "WebManage", "0");
                            objUtil.IsExeRunning("idw_web.exe", true);
                            mnuWebManagement.Checked = false;
                            mnuWebManagement.Image = Properties.Resources.webmngt;
                        }
                        else if (sErrVal == "-3")
                        {
                            objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + @"\" + sUser + @"\", IBWINSERVERINI, ELMERAIDRIVE, "WebManage", "0");
                            objUtil.IsExeRunning("idw_web.exe", true);
                            mnuWebManagement.Checked = false;
                            mnuWebManagement.Image = Properties.Resources.webmngt;
                        }
                    }
                    else
                    {
                        // When ProceedWithOperation refuses, the stored flag is forced to "0" and
                        // the item stays unchecked.
                        objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + @"\" + sUser + @"\", IBWINSERVERINI, ELMERAIDRIVE, "WebManage", "0");
                        objUtil.IsExeRunning("idw_web.exe", true);
                        mnuWebManagement.Checked = false;
                        mnuWebManagement.Image = Properties.Resources.webmngt;
                    }
                }
                else if (mnuWebManagement.Checked)
                {

                    // The item is unchecked before the prompt. Answering No restores the checked
                    // state, image and WebManage "1".
                    mnuWebManagement.Checked = false;
                    mnuWebManagement.Image = Properties.Resources.webmngt;

                    MessageBoxForm mb = new MessageBoxForm();
                    mb.SetMessage("Remote Manage helps you manage your backup set, schedule backups and view backup logs via a web browser. Do you want to disable this feature?", "YesNo");
                    DialogResult result = mb.ShowDialog();
                    if (result == DialogResult.Yes)
                    {
                        objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + @"\" + sUser + @"\", IBWINSERVERINI, ELMERAIDRIVE, "WebManage", "0");
                        objUtil.IsExeRunning("idw_web.exe", true);
                        mnuWebManagement.Checked = false;
                        mnuWebManagement.Image = Properties.Resources.webmngt;
                    }
                    else
                    {
                        mnuWebManagement.Image = Properties.Resources.webmngt2;
                        mnuWebManagement.Checked = true;
                        objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + @"\" + sUser + @"\", IBWINSERVERINI, ELMERAIDRIVE, "WebManage", "1");
                    }
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in mnuWebManagement_Click, Reason: " + ex.Message);
            }
        }

        void OpenSendErrReport()
        {
            try
            {
                // ShowDialog blocks until the dialog closes, so Activate and SetForegroundWindow
                // run only afterwards. Any exception here is swallowed without tracing.
                frmSendReport.ShowDialog();
                frmSendReport.Activate();
                SetForegroundWindow((int)frmSendReport.Handle);
            }
            catch (Exception)
            {
            }
        }

        private void mnuSendErrReport_Click(object sender, EventArgs e)
        {
            // A fresh SendErrorReport is built each time because a disposed form cannot be shown
            // again. The old instance must not be used after this line.
            frmSendReport.Dispose();
            frmSendReport = new SendErrorReport("");
            OpenSendErrReport();
        }

        #endregion
    }
}
