/*
 * Runs the background side of the Preferences form: the tray icon, remote requests passed in
 * through a shared profile file, incoming backup-progress messages, and per-user notification
 * checks. Preferences_Load starts two endless worker loops, once per form instance, and installs a
 * window procedure hook. RemoteLoadMethod polls flag keys in the common profile; each "1" it finds
 * is reset to "0" and acted on through Invoke on the form's thread. ThreadNotifyMethod polls a
 * notification queue, a job-name file and per-user quota and error settings to drive desktop
 * notices and the tray icon's picture and text. fWindowProc hands WM_COPYDATA to pReceiveMsg,
 * which feeds the progress window; the fields bpReceiveCall, nCount and strBalloonTipText tie
 * these paths together.
 */
using System;
using System.Text;
using obrovex;
using System.IO;
using System.ServiceProcess;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Resources;

namespace LorsaRel
{
    public partial class Preferences : Form
    {
        #region"tray"

        /// <summary>
        /// Shows the form again when the tray icon is double-clicked. Any exception is only traced,
        /// so a failed Show leaves the form hidden without telling the user.
        /// </summary>
        private void mnuTray_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                this.Show();
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.mnuTray_DoubleClick: " + ex.Message); return;
            }
        }

        #endregion

        //Control validations
        private void txtProxyPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Setting Handled to true drops the keystroke. For example, 'a' gives true and is
            // dropped, while '8', '.' and Backspace (a control character) give false and reach the
            // text box.
            try
            {
                //Only numerics, dots and control characters are allowed
                e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar) && (e.KeyChar != '.');
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.txtProxyPort_KeyPress: " + ex.Message); return;
            }
        }

        /// <summary>
        /// The tooltip text is set again on every mouse release over the help picture. It is
        /// fetched from TextMessages under the key "Preferences.chkAuthentication".
        /// </summary>
        private void pictMapSetupHelp_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                toolTip1.SetToolTip(pictMapSetupHelp, TextMessages.ToolTipMessage("Preferences.chkAuthentication"));
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.pictMapSetupHelp_MouseUp: " + ex.Message);
                return;
            }
        }
        #region "Delegate"

        /// <summary>
        /// Worker loop that lets another process drive this form by writing "1" to a flag key in
        /// the common profile. Each flag is reset to "0" before it is acted on, so one write of "1"
        /// yields one action. Invoke blocks this thread until the form's thread has run the
        /// delegate. Exceptions inside a flag's own try are swallowed and polling goes on. An
        /// exception that reaches the outer catch ends the loop for good.
        /// </summary>
        private void RemoteLoadMethod()
        {
            try
            {
                // sStatus is cleared once per pass. It is then reused as the ref output for every
                // flag read in that pass.
                string sStatus = "";
                //Thread checks for verious remote control to load the prepopulated data in Preferences, ProxyServer, Exclude
                while (true)
                {
                    sStatus = "";
                    // Every flag lives in the same place: the common folder under LOCALPATH, the
                    // IBWINIDRIVEINI file and the ELMERAIDRIVE section, with the flag name as the
                    // key.
                    objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "WM_PREF", ref sStatus);
                    if (sStatus == "1")
                    {
                        try
                        {
                            // Inside this branch sStatus is already "1", so the flag is written
                            // back to "0" before the form is touched.
                            if (sStatus != "0" && sStatus != "")
                                objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "WM_PREF", "0");

                            // The controls are touched on the form's thread, through Invoke; this
                            // thread waits for that and then goes on polling.
                            // Tab index 0 is selected for a plain preferences request. The proxy
                            // request selects the General page, which holds the proxy controls,
                            // and the exclude request uses index 1.
                            this.Invoke(new RemoteLoadDelegate(delegate
                            {
                                this.tab_PrefTabCntrl.SelectedIndex = 0;
                                // The preferences menu handler is called directly with a null
                                // sender and null event arguments, after the wanted tab has been
                                // selected.
                                mnuPreferences_Click(null, null);
                            }));
                        }
                        catch { }
                    }
                    // Same read-reset-invoke pattern, for the proxy request, which opens
                    // Preferences on the General tab.
                    objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "WM_PREF_PROXY", ref sStatus);
                    if (sStatus == "1")
                    {
                        try
                        {
                            if (sStatus != "0" && sStatus != "")
                                objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "WM_PREF_PROXY", "0");

                            this.Invoke(new RemoteLoadDelegate(delegate
                            {
                                this.tab_PrefTabCntrl.SelectedTab = this.Generaltabpage;
                                mnuPreferences_Click(null, null);
                            }));
                        }
                        catch { }
                    }
                    // Exclude request: opens Preferences with tab index 1 selected.
                    objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "WM_PREF_EXCL", ref sStatus);
                    if (sStatus == "1")
                    {
                        try
                        {
                            if (sStatus != "0" && sStatus != "")
                                objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "WM_PREF_EXCL", "0");

                            this.Invoke(new RemoteLoadDelegate(delegate
                            {
                                this.tab_PrefTabCntrl.SelectedIndex = 1;
                                mnuPreferences_Click(null, null);
                            }));
                        }
                        catch { }
                    }

                    // Schedule-progress request: selects the first tab and shows the tray progress
                    // display through notifyIconTray_Progress(true) instead of opening
                    // Preferences.
                    objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "WM_SCH_PROG", ref sStatus);
                    if (sStatus == "1")
                    {
                        try
                        {
                            if (sStatus != "0" && sStatus != "")
                                objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "WM_SCH_PROG", "0");

                            this.Invoke(new RemoteLoadDelegate(delegate
                            {
                                this.tab_PrefTabCntrl.SelectedIndex = 0;
                                notifyIconTray_Progress(true);
                            }));
                        }
                        catch { }
                    }

                    // Minimise request. Unlike the other flags, this block has no inner try, so an
                    // exception here reaches the outer catch and stops the polling loop.
                    objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "MainAppMin", ref sStatus);
                    if (sStatus == "1")
                    {
                        objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "MainAppMin", "0");
                        // Makes the tray icon visible before hiding the form, so the application
                        // keeps a visible entry point.
                        this.Invoke(new RemoteLoadDelegate(delegate
                        {
                            notifyIconTray.Visible = true;
                            this.Hide();
                        }));
                    }

                    // Error-report request: replaces the send-report form with a fresh one built
                    // with "FromMain", opens it, then tries to bring it to the front.
                    objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "WM_ERR_REP", ref sStatus);
                    if (sStatus == "1")
                    {
                        try
                        {
                            if (sStatus != "0" && sStatus != "")
                                objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "WM_ERR_REP", "0");

                            this.Invoke(new RemoteLoadDelegate(delegate
                            {
                                this.tab_PrefTabCntrl.SelectedIndex = 0;

                                // frmSendReport must already hold a form here. If it were null,
                                // Dispose would throw, and the inner catch would silently skip
                                // this request after its flag was already reset.
                                frmSendReport.Dispose();
                                frmSendReport = new SendErrorReport("FromMain");

                                OpenSendErrReport();

                                // FindWindow with a null class name matches only on the window
                                // title "SendErrorReport". It returns 0 when no such window
                                // exists, and in that case nothing is brought forward.
                                int WinHwnd = FindWindow(null, "SendErrorReport");
                                if (WinHwnd != 0)
                                {
                                    SetForegroundWindow(WinHwnd);
                                }
                            }));
                        }
                        catch { }
                    }
                    // The 300 ms sleep sets the polling period, so a flag written by another
                    // process is normally noticed within about a third of a second.
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(300);
                }
            }
            catch { }
        }

        /// <summary>
        /// Endless notification loop, one pass about every 100 ms plus the time its work takes.
        /// Each pass handles the NotifyUsers queue and the finished-job file. Every 50th pass it
        /// checks services and the pause flag. It then sets the tray icon for the quota state and
        /// picks the tray tooltip text. Locals declared above the loop, such as strMsg, strStart
        /// and bOnceBkStart, carry state from one pass to the next. Any uncaught exception is
        /// traced and ends the thread.
        /// </summary>
        private void ThreadNotifyMethod()
        {
            // One DesktopNotify instance is created on this thread and reused for every error
            // notice and backup-result notice.
            DesktopNotify frmNot = new DesktopNotify();
            bool bQuotaVisible = false;
            bool bQuotaRefresh = false;

            string username = "";
            string strOnceCheckErr = "";
            bool bBackupNotify = false;

            bool bBackupStart = false;
            bool bOnceBkStart = false;
            string strCombineMsg = "";
            string strMsg = "";

            int count = 0;
            string strStart = "";
            string strPauseBackup = "";

            try
            {
                while (true)
                {
                    string strData = "";
                    string[] arrmultipleuser = null;
                    string strerrmsg = "";


                    // NotifyUsers holds user names joined by "<<". For example, "<<u1<<u2" splits
                    // into ["u1", "u2"], because RemoveEmptyEntries drops the empty piece before
                    // the first separator.
                    objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "NotifyUsers", ref strData);

                    if (strData.Trim() != "")
                    {
                        arrmultipleuser = strData.Split(new string[] { "<<" }, StringSplitOptions.RemoveEmptyEntries);
                    }

                    if ((arrmultipleuser != null) && (arrmultipleuser.Length >= 0))
                    {
                        // The first user whose check returns a message gets a notice, and the loop
                        // breaks. So at most one error notice is shown per pass, and the other
                        // users wait for later passes.
                        foreach (string strUserName in arrmultipleuser)
                        {
                            // After the loop, strOnceCheckErr holds either the user who got a
                            // notice or, if none did, the last user in the list. It is declared
                            // outside the while loop, so it also keeps its value when the queue is
                            // empty.
                            strOnceCheckErr = strUserName;
                            strerrmsg = CheckforBackupError(strOnceCheckErr);
                            if (strerrmsg.Trim().Length > 0)
                            {
                                // bQuotaVisible is passed to InitialPanelSettings for the notice.
                                // It is forced to false whenever IsShowUpgrade returns false for
                                // that user.
                                bQuotaVisible = getQuotaExceedMessageStatus(strOnceCheckErr, bQuotaRefresh);
                                frmNot.SetUserName(strOnceCheckErr);
                                frmNot.SetErrorMessage(strerrmsg);
                                if (!IsShowUpgrade(strOnceCheckErr.Trim(), true))
                                {
                                    bQuotaVisible = false;
                                }
                                frmNot.InitialPanelSettings("errornotification", 0, 0, 0, 0, "", bQuotaVisible, false);
                                frmNot.Show();
                                break;
                            }
                        }
                        strData = "";
                        // Rebuilds the queue without strOnceCheckErr. Example: with u1, u2, u3
                        // queued and u2 getting a notice, "<<u1<<u3" is written back. If none of
                        // them had an error, u3 is the one removed.
                        if (strOnceCheckErr.Trim() != "")
                        {
                            int k;
                            for (k = 0; k < arrmultipleuser.Length; k++)
                            {
                                if (strOnceCheckErr != arrmultipleuser[k])
                                {
                                    strData = strData + "<<" + arrmultipleuser[k];
                                }
                            }
                        }
                        // Written back even when empty, which clears the key once the last queued
                        // user is removed.
                        objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "NotifyUsers", strData);
                    }
                    objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "UserName", ref username);
                    long passfilescount = 0, failedfilescount = 0, delsetfilescount = 0, deletedcount = 0;

                    // The job-name file marks a finished backup to report. BackupNotificaiton
                    // fills in the file counts and file name before the file is deleted below.
                    if (File.Exists(LOCALPATH + @"\" + IBCOMMON + @"\ibwincurjobname.txt"))
                    {
                        passfilescount = 0;
                        failedfilescount = 0;
                        delsetfilescount = 0;
                        deletedcount = 0;
                        string filename = "";

                        BackupNotificaiton(out passfilescount, out failedfilescount, out delsetfilescount, out deletedcount, out filename);

                        bBackupNotify = getQuotaExceedMessageStatus(username, bQuotaRefresh);

                        if (File.Exists(LOCALPATH + @"\" + IBCOMMON + @"\ibwincurjobname.txt"))
                        {
                            if (File.Exists(LOCALPATH + @"\" + IBCOMMON + @"\ibwincurjobname.txt"))
                            {
                                try
                                {
                                    // Deleting the file ensures the same job is reported only
                                    // once. The 100 ms wait and the second existence check make
                                    // sure the notice appears only after the file is really gone,
                                    // and a failed delete suppresses it.
                                    File.Delete(LOCALPATH + @"\" + IBCOMMON + @"\ibwincurjobname.txt");
                                    System.Threading.Thread.Sleep(100);
                                    if (File.Exists(LOCALPATH + @"\" + IBCOMMON + @"\ibwincurjobname.txt"))
                                        bBackupStart = false;
                                    else
                                        bBackupStart = true;
                                }
                                catch
                                {
                                    bBackupStart = false;
                                }
                            }
                            if (bBackupStart)
                            {
                                string strCurrBackupUserName = "";

                                // The result is shown for the account named in CURRBACC. If that
                                // key is blank, it falls back to the profile's UserName.
                                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "CURRBACC", ref strCurrBackupUserName);

                                if (strCurrBackupUserName.Trim() == "")
                                    strCurrBackupUserName = username;

                                ShowBackupNotificationScreen(ref frmNot, strCurrBackupUserName, passfilescount, failedfilescount, delsetfilescount, deletedcount, filename, bBackupNotify);

                            }
                            bBackupStart = true;
                        }
                    }

                    // nCount is a field shared with the tooltip logic and ScheduleProgressDetails,
                    // while count is local to this loop. Both advance once per pass.
                    System.Threading.Thread.Sleep(100);

                    nCount++;
                    count++;
                    // Every fifth pass also pumps pending window messages.
                    if (nCount % 5 == 0)
                    {
                        Application.DoEvents();
                    }


                    // About every 50 passes, services are checked. When the tooltip shows the
                    // scheduled-backup text and the progress window is visible, the window's pause
                    // state is made to match the PAUSEBACKUP flag ("1" means paused). count is
                    // then reset.
                    if (count % 50 == 0)
                    {
                        CheckandStartServices();

                        // Both sides are lower-cased, so the tooltip comparison ignores case.
                        if ((((notifyIconTray.Text.ToLower() == "The scheduled backup is in progress.".ToLower()))) && (frmProgress.Visible))
                        {
                            objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "PAUSEBACKUP", ref strPauseBackup);
                            if (strPauseBackup == "1")
                            {
                                frmProgress.SetRestPauseStatus(true);
                            }
                            else
                            {
                                frmProgress.SetRestPauseStatus(false);
                            }
                        }
                        count = 0;
                    }
                    // bQuotaRefresh is true for exactly one pass after a quota-exceeded pass. It
                    // is passed to getQuotaExceedMessageStatus in the next pass's notice checks.
                    bQuotaRefresh = false;
                    username = "";
                    objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "UserName", ref username);
                    // While the current user's QUOTALIMIT is "1", bCount advances each pass, and
                    // every 40th pass the icon switches between the NotifyIconTray and
                    // NotifyIconTrayQuota resources, roughly every four seconds. bOverQuotaIcon
                    // records which of the two was set last.
                    if (CheckforQuotaExceed(username))
                    {
                        bCount++;
                        if (!bOverQuotaIcon)
                        {
                            if (bCount % 40 == 0)
                            {
                                // The resource name comes from the obrovex ResourceDictionary, and
                                // the icon is then loaded from resourceManager under that name. An
                                // empty name leaves the current icon unchanged.
                                if (obrovex.ResourceDictionary.Resources.GetResource("NotifyIconTray").Length > 0)
                                {
                                    notifyIconTray.Icon = (System.Drawing.Icon)resourceManager.GetObject(obrovex.ResourceDictionary.Resources.GetResource("NotifyIconTray"));
                                }
                                bOverQuotaIcon = true;
                                bCount = 0;
                            }
                        }
                        else if (bOverQuotaIcon && bCount % 40 == 0)
                        {
                            if (obrovex.ResourceDictionary.Resources.GetResource("NotifyIconTrayQuota").Length > 0)
                            {
                                notifyIconTray.Icon = (System.Drawing.Icon)resourceManager.GetObject(obrovex.ResourceDictionary.Resources.GetResource("NotifyIconTrayQuota"));
                            }
                            bOverQuotaIcon = false;
                            bCount = 0;
                        }
                        notifyIconTray.Text = "Quota exceeded - You have utilized the allocated storage space.";
                        bQuotaRefresh = true;
                    }
                    else
                    {
                        // When the quota is not exceeded, the normal icon is set on every pass,
                        // which also ends any alternation left over from a quota period.
                        if (obrovex.ResourceDictionary.Resources.GetResource("NotifyIconTray").Length > 0)
                        {
                            notifyIconTray.Icon = (System.Drawing.Icon)resourceManager.GetObject(obrovex.ResourceDictionary.Resources.GetResource("NotifyIconTray"));
                        }

                        // strMsg holds the last tooltip text this loop chose. While it is the
                        // scheduled-backup text, the else branch below holds that text until the
                        // backup ends.
                        if (strMsg != "The scheduled backup is in progress.")
                        {
                            // The tooltip shows the in-progress text, but strMsg is not changed,
                            // so the next pass checks the schedule status again.
                            if (CheckforSchduleBackupStatus())
                            {
                                notifyIconTray.Text = "The scheduled backup is in progress.";
                                System.Threading.Thread.Sleep(100);
                            }
                            else
                            {
                                strBalloonTipText = "";
                                strCombineMsg = "";
                                // A non-empty job status from GetSchedulejobStatus takes priority
                                // over the progress and last-backup texts.
                                strCombineMsg = GetSchedulejobStatus();
                                if (strCombineMsg.Trim() != "")
                                {
                                    strMsg = strCombineMsg;
                                    notifyIconTray.Text = strMsg;
                                }
                                else
                                {
                                    // Only every fifth pass of nCount fetches the next scheduler
                                    // text and checks backup status here. Resetting nCount to 0
                                    // restarts both this cadence and the DoEvents cadence above.
                                    if ((nCount % 5) == 0)
                                    {
                                        //Backup progress Monitor
                                        strCombineMsg = GetNextImmediateSchedulerData();

                                        if (CheckforSchduleBackupStatus())
                                        {
                                            // The first time WM_COPYDATA is seen during a run,
                                            // bpReceiveCall is cleared once, which allows one
                                            // progress read from SchProgress.txt. After that,
                                            // bOnceBkStart stops the clearing, so messages set
                                            // through fWindowProc keep bpReceiveCall true and keep
                                            // suppressing the file reads.
                                            if ((bpReceiveCall) && !(bOnceBkStart))
                                            {
                                                bpReceiveCall = false;
                                                bOnceBkStart = true;
                                            }
                                            strCombineMsg = "The scheduled backup is in progress.";

                                            // With no progress message received, progress is read
                                            // from SchProgress.txt through pReceiveMsg's file path
                                            // instead.
                                            if (!bpReceiveCall)
                                                pReceiveMsg((IntPtr)0, true);
                                        }
                                        else
                                        {
                                            // Backup not running: the balloon text is cleared, the
                                            // progress window is hidden, and both flags are reset
                                            // so the next run starts the handshake over.
                                            strBalloonTipText = "";
                                            if (frmProgress.Visible)
                                            {
                                                frmProgress.Hide();
                                            }
                                            bOnceBkStart = false;
                                            bpReceiveCall = false;
                                        }
                                        // Reset here, so the every-fifth-pass checks restart
                                        // counting from this pass.
                                        nCount = 0;
                                        Application.DoEvents();
                                    }
                                    // strStart keeps the last non-empty message. Passes that
                                    // produce no new text show it again instead of leaving the
                                    // tooltip blank.
                                    if (strCombineMsg.Trim() == "")
                                    {
                                        strCombineMsg = strStart;
                                    }

                                    if ((strCombineMsg.Trim() != ""))
                                    {
                                        strStart = strCombineMsg;
                                        // When the scheduler reports no scheduled jobs, the
                                        // last-backup age text for the field sUserName replaces
                                        // it. If that text is empty, the no-jobs text stays.
                                        if (strStart.IndexOf("There are no scheduled jobs.") < 0)
                                        {
                                            strMsg = strCombineMsg;
                                            notifyIconTray.Text = strMsg;
                                        }
                                        else
                                        {
                                            strCombineMsg = GetLastBackup(sUserName);
                                            if (strCombineMsg.Trim() != "")
                                            {
                                                strMsg = strCombineMsg;
                                                notifyIconTray.Text = strMsg;
                                            }
                                            else
                                            {
                                                strMsg = strStart;
                                                notifyIconTray.Text = strMsg;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        strCombineMsg = GetLastBackup(sUserName);
                                        if (strCombineMsg.Trim() != "")
                                        {
                                            strMsg = strCombineMsg;
                                            notifyIconTray.Text = strMsg;
                                        }
                                        else
                                        {
                                            strMsg = strStart;
                                            notifyIconTray.Text = strMsg;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The in-progress text is kept in the tooltip until the schedule
                            // status is no longer "1".
                            notifyIconTray.Text = strMsg;
                            // Once the scheduled backup has ended, strMsg is cleared, so the
                            // checks above run again and update the tooltip and progress window.
                            if (!CheckforSchduleBackupStatus())
                            {
                                strMsg = "";
                            }
                        }
                    }
                    // Any pass that leaves the tooltip empty, for example after a "?stop" message,
                    // falls back to strPortable.
                    if (notifyIconTray.Text == "")
                    {
                        notifyIconTray.Text = strPortable;
                    }

                }
            }
            catch (Exception ex)
            {
                // The exception is traced and the method returns, so tray updates and
                // notifications stop until the form is loaded again in a new instance.
                objUtil.Write_Trace("Error in Preferences.ThreadNotifyMethod: " + ex.Message); return;
            }
        }

        /// <summary>
        /// Works out the scheduled-backup tooltip text on every tenth value of nCount, using the
        /// same copy-data handshake as the notify loop, with bOnceCall passed by reference in place
        /// of bOnceBkStart. It returns the in-progress text while a backup runs, otherwise the
        /// next-scheduler text. On other passes or on an error it returns an empty string.
        /// </summary>
        private string ScheduleProgressDetails(ref bool bOnceCall)
        {
            string strCombineMsg = "";
            string strMsg = "";
            try
            {
                // nCount is reset inside this block, so a caller that also counts with nCount has
                // its cadence restarted too.
                if (nCount % 10 == 0)
                {
                    //Backup progress Monitor
                    strCombineMsg = GetNextImmediateSchedulerData();

                    if (strCombineMsg.Trim() != "")
                    {
                        strMsg = strCombineMsg;
                    }

                    if (CheckforSchduleBackupStatus())
                    {
                        if ((bpReceiveCall) && (!bOnceCall))
                        {
                            bpReceiveCall = false;
                            bOnceCall = true;
                        }
                        strMsg = "The scheduled backup is in progress.";

                        if (!bpReceiveCall)
                            pReceiveMsg((IntPtr)0, true);
                    }
                    else
                    {
                        strBalloonTipText = "";
                        if (frmProgress.Visible)
                        {
                            frmProgress.Hide();
                        }
                        bOnceCall = false;
                        bpReceiveCall = false;
                    }
                    nCount = 0;
                }
                return strMsg;
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in ScheduleProgressDetails, Reason: " + ex.ToString());
                return "";
            }
        }

        /// <summary>
        /// Shows the version label, then, on the first load only, starts the worker threads and
        /// installs the window hook.
        /// </summary>
        private void Preferences_Load(object sender, EventArgs e)
        {

            try
            {
                // The label is set only when both the Version and VersionTextDate resources are
                // non-empty, giving "v" + version + " Date " + date text.
                if (obrovex.ResourceDictionary.Resources.GetResource("Version").Length > 0 && obrovex.ResourceDictionary.Resources.GetResource("VersionTextDate").Length > 0)
                {
                    lbl_Version.Text = "v" + obrovex.ResourceDictionary.Resources.GetResource("Version") + " Date " + obrovex.ResourceDictionary.Resources.GetResource("VersionTextDate");
                }

                // bLoadCalled makes the threads and the hook be created once, even if Load runs
                // more than once for this form.
                if (!(bLoadCalled))
                {
                    bLoadCalled = true;
                    Thread threadspold;

                    // Only IDRIVEAPPLICATION value 1 starts the notification loop. Any other value
                    // just shows strPortable as the tooltip.
                    if (IDRIVEAPPLICATION == 1)
                    {
                        threadspold = new Thread(new ThreadStart(ThreadNotifyMethod));
                        threadspold.Start();
                    }
                    else
                    {
                        notifyIconTray.Text = strPortable;
                    }
                    // The remote-request loop starts whatever the value of IDRIVEAPPLICATION.
                    Thread thrremotecomd = new Thread(new ThreadStart(RemoteLoadMethod));
                    thrremotecomd.Start();

                    // The delegate is kept in a field before pHook runs. A delegate passed to
                    // native code must stay referenced for as long as Windows can call it, or the
                    // garbage collector may reclaim it.
                    newWndProc = new Win32WndProc(fWindowProc);
                    pHook();

                }
                // Values 2 and 3 reset the tooltip to strPortable on every load, not only the
                // first.
                if (IDRIVEAPPLICATION == 2 || IDRIVEAPPLICATION == 3)
                {
                    notifyIconTray.Text = strPortable;
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in preference load : " + ex.Message); return;
            }
        }
        #endregion "Delegate"
        #region "WndProc"

        /// <summary>
        /// Applies one backup-status update to the progress window and the balloon text. The update
        /// comes either from a WM_COPYDATA block (bCallfromThread false) or from SchProgress.txt
        /// (true). The strData and dt_struct fields are overwritten on each call. A "?stop" text
        /// clears the tooltip and balloon, zeroes the bar and hides the window. Otherwise the XML
        /// is parsed, and fBkupstart "0" with a name updates progress, while "1" shows the name and
        /// hides the window.
        /// </summary>
        private void pReceiveMsg(IntPtr lparam, bool bCallfromThread)
        {
            strData = "";
            Parser obParser = new Parser();
            dt_struct = new COPYDATASTRUCT();
            AttributeDetails obAttr = new AttributeDetails();

            try
            {
                System.Threading.Thread.Sleep(1);
                // The message path is taken only from fWindowProc, while the copy-data block is
                // still valid during message handling.
                if (bCallfromThread == false)
                {
                    // The COPYDATASTRUCT is copied from lparam. dwData 3 carries progress XML and
                    // dwData 15 carries a bandwidth string, both read as cbData bytes of UTF-8.
                    // Other dwData values are ignored.
                    dt_struct = (COPYDATASTRUCT)Marshal.PtrToStructure(lparam, typeof(COPYDATASTRUCT));

                    if (dt_struct.dwData == (IntPtr)3)
                    {
                        byte[] buf = new byte[dt_struct.cbData];
                        Marshal.Copy(dt_struct.lpData, buf, 0, dt_struct.cbData);
                        strData = Encoding.UTF8.GetString(buf);
                        // "?stop" is matched anywhere in the text, ignoring case, and returns
                        // before any XML parsing.
                        if (strData.ToLower().IndexOf("?stop") >= 0)
                        {
                            bBallonVisible = false;
                            notifyIconTray.Text = "";
                            strBalloonTipText = "";
                            notifyIconTray.BalloonTipText = "";
                            frmProgress.SetProgressBarValue(0);
                            frmProgress.Hide();
                            obAttr.fBkupstart = "";
                            return;
                        }
                        // XMLParser fills obAttr. The branches below then switch on its fBkupstart
                        // value.
                        obParser.XMLParser(strData, ref obAttr);

                        // Example: fTotpercentage "45" gives the balloon text "Backup status: 45%
                        // completed." followed by a blank line and "Click here for details".
                        if ((obAttr.fBkupstart == "0") && (obAttr.fName != null) && (obAttr.fName != ""))
                        {
                            strBalloonTipText = "Backup status: " + obAttr.fTotpercentage + "% completed. " + "\n\nClick here for details";
                            frmProgress.SetResetBkpProgressctl(true);
                            frmProgress.UpdateProgressBar(obAttr);
                        }
                        else if ((obAttr.fBkupstart == "1"))
                        {
                            frmProgress.SetLablebox(obAttr.fName);
                            frmProgress.SetResetBkpProgressctl(false);
                            strBalloonTipText = obAttr.fName;
                            frmProgress.Hide();
                        }
                        else
                        {
                            frmProgress.SetLablebox("");
                            frmProgress.SetResetBkpProgressctl(false);
                            strBalloonTipText = "";
                        }

                    }
                    else if (dt_struct.dwData == (IntPtr)15)
                    {
                        // The bandwidth text is forwarded only when non-empty. A zero-length block
                        // decodes to "" and is skipped.
                        byte[] buf = new byte[dt_struct.cbData];
                        Marshal.Copy(dt_struct.lpData, buf, 0, dt_struct.cbData);
                        strData = Encoding.UTF8.GetString(buf);

                        if (strData != "")
                        {
                            frmProgress.SetBWValue(strData);
                        }
                    }
                }
                else if (bCallfromThread == true)
                {
                    // The thread path builds its own Util to read SchProgress.txt from the common
                    // folder. Empty or blank content leaves the window and balloon as they were.
                    Util obUtil = new Util(LOCALPATH, FILEPATHNAME);
                    obUtil.ReadUTF8file(LOCALPATH + IBCOMMON + @"\", "SchProgress.txt", ref strData, -1);
                    // From here the handling matches the message path: the same stop check, the
                    // same parse and the same three fBkupstart cases.
                    if (strData.Trim() != "")
                    {
                        if (strData.ToLower().IndexOf("?stop") >= 0)
                        {
                            bBallonVisible = false;
                            notifyIconTray.Text = "";
                            strBalloonTipText = "";
                            notifyIconTray.BalloonTipText = "";
                            frmProgress.SetProgressBarValue(0);
                            frmProgress.Hide();
                            obAttr.fBkupstart = "";
                            return;
                        }

                        obParser.XMLParser(strData, ref obAttr);

                        if ((obAttr.fBkupstart == "0") && (obAttr.fName != null) && (obAttr.fName != ""))
                        {
                            strBalloonTipText = "Backup status: " + obAttr.fTotpercentage + "% completed. " + "\n\nClick here for details";
                            frmProgress.SetResetBkpProgressctl(true);
                            frmProgress.UpdateProgressBar(obAttr);
                        }
                        else if ((obAttr.fBkupstart == "1"))
                        {
                            frmProgress.SetLablebox(obAttr.fName);
                            frmProgress.SetResetBkpProgressctl(false);
                            strBalloonTipText = obAttr.fName;
                            frmProgress.Hide();
                        }
                        else
                        {
                            frmProgress.SetLablebox("");
                            frmProgress.SetResetBkpProgressctl(false);
                            strBalloonTipText = "";
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.pReceiveMsg: " + ex.Message); return;
            }
        }
        /// <summary>
        /// Window procedure installed by pHook. WM_COPYDATA sets bpReceiveCall before calling
        /// pReceiveMsg, which is what tells the notify loop that progress messages are arriving.
        /// </summary>
        private int fWindowProc(int hWnd, int msg, IntPtr Wparam, IntPtr lparam)
        {
            try
            {
                if (msg == WM_COPYDATA)
                {
                    bpReceiveCall = true;

                    pReceiveMsg(lparam, false);
                }
                // Every message, including WM_COPYDATA, is passed on to the previous window
                // procedure, so the form keeps its normal handling. If an exception occurs, 0 is
                // returned and the message is not forwarded.
                return CallWindowProc(lpPrevWndProc, hWnd, msg, Wparam, lparam);
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.fWindowProc: " + ex.Message);
                return 0;
            }
        }

        #endregion "WndProc"
        /// <summary>
        /// Reads SUBACC from the user's own folder, which is LOCALPATH + IBCOMMON + "\" + user name
        /// + "\", in the IBWINSERVERINI file. Only "true" after trimming, in any case, gives true.
        /// For example, " TRUE " gives true and "1" gives false.
        /// </summary>
        private bool CheckforSubAccount(string strUserName)
        {
            string str_SubAcc = "";
            try
            {
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\" + strUserName + @"\", IBWINSERVERINI, ELMERAIDRIVE, "SUBACC", ref str_SubAcc);
                if (str_SubAcc.Trim().ToLower() == "true")
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.CheckforSubAccount: " + ex.Message); return false;
            }
        }

        /// <summary>
        /// True only when the user's QUOTALIMIT value trims to "1". A read error is traced and
        /// counts as not exceeded.
        /// </summary>
        private bool CheckforQuotaExceed(string strUserName)
        {
            string strQuotaLimit = "";
            try
            {
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\" + strUserName + @"\", IBWINSERVERINI, ELMERAIDRIVE, "QUOTALIMIT", ref strQuotaLimit);
                if (strQuotaLimit.Trim() == "1")
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.CheckforQuotaExceed: " + ex.Message); return false;
            }
        }

        /// <summary>
        /// Builds the time since the user's last backup from LastBackupMonitor-&lt;user&gt;, stored
        /// as month/day/year/hour/minute/second joined by '/'. It returns an empty string when the
        /// key is blank, has fewer than five parts, or cannot be parsed.
        /// </summary>
        private string GetLastBackup(string strUserName)
        {
            string sData = "";
            string[] arrKey = null;
            string strSuccessBkup = "";
            DateTime dtLastBackup;
            string label = "";

            try
            {
                label = "";
                strSuccessBkup = "";
                // Unlike the per-user keys, this key sits in the common IBWINIDRIVEINI file, with
                // the user name added to the key.
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "LastBackupMonitor-" + strUserName, ref sData);
                if (sData.Trim() != "")
                {
                    arrKey = sData.Split('/');
                    if (arrKey.Length >= 5)
                    {
                        // The parts are read in month/day/year order: part 2 is the year, part 0
                        // the month and part 1 the day, then parts 3 to 5 give hour, minute and
                        // second.
                        dtLastBackup = new DateTime(int.Parse(objUtil.ConvertToType("Int32", arrKey[2])), int.Parse(objUtil.ConvertToType("Int32", arrKey[0])), int.Parse(objUtil.ConvertToType("Int32", arrKey[1])), int.Parse(objUtil.ConvertToType("Int32", arrKey[3])), int.Parse(objUtil.ConvertToType("Int32", arrKey[4])), int.Parse(objUtil.ConvertToType("Int32", arrKey[5])));
                        TimeSpan timeSpan = DateTime.Now.Subtract(dtLastBackup);

                        string strLabel = string.Empty;
                        // Only the largest non-zero unit and the one below it are shown. For
                        // example, 1 day, 3 hours and 20 minutes becomes "1 day(s) 3 hour(s)". A
                        // zero or negative span leaves strLabel empty.
                        if (timeSpan.Days > 0)
                        {
                            strLabel = string.Format("{0} day(s)", timeSpan.Days.ToString());
                            if (timeSpan.Hours > 0)
                            {
                                strLabel += string.Format(" {0} hour(s)", timeSpan.Hours.ToString());
                            }
                        }
                        else if (timeSpan.Hours > 0)
                        {
                            strLabel = string.Format("{0} hour(s)", timeSpan.Hours.ToString());
                            if (timeSpan.Minutes > 0) strLabel += string.Format(" {0} minute(s)", timeSpan.Minutes.ToString());
                        }
                        else if (timeSpan.Minutes > 0)
                        {
                            strLabel = string.Format("{0} minute(s)", timeSpan.Minutes.ToString());
                            if (timeSpan.Seconds > 0) strLabel += string.Format(" {0} second(s)", timeSpan.Seconds.ToString());
                        }
                        else if(timeSpan.Seconds > 0)
                        {
                            strLabel = string.Format("{0} second(s)", timeSpan.Seconds.ToString());
                        }
                        // The sentence around the age text is chosen by whether strSuccessBkup
                        // equals "1".
                        if (strSuccessBkup.Equals("1"))
                        {
                            label = string.Format("Files backed up {0} ago", strLabel);
                        }
                        else
                        {
                            label = string.Format("There is no backup attempt since {0}", strLabel);
                        }
                    }
                }
                // Stays empty unless the stored value had at least five parts.
                return label;
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.GetLastBackup: " + ex.Message); return "";
            }
        }
        /// <summary>
        /// Reports whether a scheduled backup is running, based on the first character of
        /// scheduleData.txt. "1" means running and records the time in dtPrvStatus. "2" is never
        /// treated as running, and it is turned back to "0" once it has been seen for long enough.
        /// Any other value, or an error, gives false.
        /// </summary>
        private bool CheckforSchduleBackupStatus()
        {
            string strSchedStatus = "";
            try
            {
                // Only the first character is read. StripNull removes null characters before it is
                // compared.
                objUtil.ReadFileBits("scheduleData.txt", 1, ref strSchedStatus);

                if (objUtil.StripNull(strSchedStatus, false).Trim() == "1")
                {
                    dtPrvStatus = System.DateTime.Now;
                    return true;
                }
                else if (objUtil.StripNull(strSchedStatus, false).Trim() == "2")
                {
                    // sDTPrvStatus is filled the first time "2" is seen and is never cleared here.
                    // Later "2" periods are timed from whatever dtPrvStatus was last set to.
                    if (sDTPrvStatus == "")
                    {
                        dtPrvStatus = System.DateTime.Now;
                        sDTPrvStatus = System.DateTime.Now.ToString();
                    }

                    TimeSpan totalmins = System.DateTime.Now.Subtract(dtPrvStatus);

                    // Compares the minutes part of the elapsed span. For example, 2 minutes 30
                    // seconds gives 2, so the first character is set back to "0" and the timer
                    // restarts.
                    if (totalmins.Minutes >= 2)
                    {
                        objUtil.WriteFirstBit("scheduleData.txt", "0");
                        dtPrvStatus = System.DateTime.Now;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.CheckforSchduleBackupStatus: " + ex.Message); return false;
            }
        }

        /// <summary>
        /// Returns a missed-backup message for a user once, or an empty string. It requires
        /// Notify_Err to be "1", DateFailed to be an 8-character yyyyMMdd value, and at least the
        /// notification-days count to have passed since that date. After building a message it
        /// clears Notify_Err, DateFailed and Notifymsg, so the next call returns "" until these are
        /// set again.
        /// </summary>
        private string CheckforBackupError(string strErrUserName)
        {
            string strFlage = "";
            string strlastsvrErrDate = "";
            DateTime dtlastsvrErrDate = new DateTime();
            int NoofDays = 0;
            string strMessage = "";
            string sUserName = "";
            string label = "";
            try
            {

                sUserName = strErrUserName;

                // This count is always between 1 and 30, with 7 used as the fallback.
                NoofDays = ReadNoofDaysforNotification(strErrUserName);

                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\" + sUserName + @"\", IBWINSERVERINI, ELMERAIDRIVE, "Notify_Err", ref strFlage);
                if (objUtil.StripNull(strFlage, false).Trim() == "1")
                {
                    objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\" + sUserName + @"\", IBWINSERVERINI, ELMERAIDRIVE, "DateFailed", ref strlastsvrErrDate);
                    // The date must have exactly 8 characters. The value "0", written below for
                    // dates older than 99 days, therefore fails this check later.
                    if (strlastsvrErrDate.Trim() != "" && strlastsvrErrDate.Length == 8)
                    {
                        // Split by position: characters 0 to 3 give the year, 4 to 5 the month and
                        // 6 to 7 the day. Midnight of that day is compared with the current time.
                        dtlastsvrErrDate = new DateTime(int.Parse(objUtil.ConvertToType("Int32", strlastsvrErrDate.Substring(0, 4))), int.Parse(objUtil.ConvertToType("Int32", strlastsvrErrDate.Substring(4, 2))), int.Parse(objUtil.ConvertToType("Int32", strlastsvrErrDate.Substring(6, 2))));
                        TimeSpan ts = System.DateTime.Now.Subtract(dtlastsvrErrDate);
                        // Example: with NoofDays 7 and 10.4 days elapsed, a message is built, and
                        // Math.Round turns the day count into "10 day(s)".
                        if (ts.TotalDays >= NoofDays)
                        {
                            // Failures older than 99 days are cleared without any message, so
                            // stale errors are dropped silently.
                            if (ts.TotalDays > 99)
                            {
                                objUtil.WriteUserServerProfile("Notify_Err", "0", strErrUserName);
                                objUtil.WriteUserServerProfile("DateFailed", "0", strErrUserName);
                            }
                            else
                            {


                                // The stored Notifymsg picks the wording: MISSEDBACKUP,
                                // NOSCHEDULEJOB, or any value containing NOBACUPSETDATA_, compared
                                // in upper case. A blank value gets the generic text. Any other
                                // non-empty value leaves label empty, but the flags are still
                                // cleared.
                                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\" + sUserName + @"\", IBWINSERVERINI, ELMERAIDRIVE, "Notifymsg", ref strMessage);

                                if (strMessage != "")
                                {
                                    if (strMessage.ToUpper() == "MISSEDBACKUP")
                                    {
                                        label = "The scheduled backup has not taken place for the past " + Math.Round(ts.TotalDays, 0).ToString() + " day(s).\n\nThe most common reason for a scheduled backup not to take place is that the computer is shut down at the time of schedule.\n\nFor assistance, send the error report";
                                    }
                                    else if (strMessage.ToUpper() == "NOSCHEDULEJOB")
                                    {
                                        label = "You have not scheduled any backups. To protect your data automatically, we recommend you to schedule your important files / folders backup.\n\nFor assistance, send the error report";
                                    }
                                    else if (strMessage.ToUpper().IndexOf("NOBACUPSETDATA_") > -1)
                                    {
                                        label = "The scheduled backup has not taken place for the past " + Math.Round(ts.TotalDays, 0).ToString() + " day(s). \n\nDescription: There are no items found in the backup set.\n\nFor assistance, send the error report";
                                    }
                                }
                                else
                                {
                                    label = "The scheduled backup has not taken place for the past " + Math.Round(ts.TotalDays, 0).ToString() + " day(s).\n\nFor assistance, send the error report";
                                }

                                // The flags are cleared before returning, so each failure produces
                                // at most one notice.
                                objUtil.WriteUserServerProfile("Notify_Err", "0", strErrUserName);
                                objUtil.WriteUserServerProfile("DateFailed", "", strErrUserName);
                                objUtil.WriteUserServerProfile("Notifymsg", "", strErrUserName);

                                return label;
                            }
                        }
                    }
                }
                return "";
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.CheckforBackupError: " + ex.Message); return "";
            }
        }

        /// <summary>
        /// Reads NoofDays for the user and returns it limited to 1 to 30.
        /// </summary>
        private int ReadNoofDaysforNotification(string strUserName)
        {
            string strNoofDays = "0";
            try
            {
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\" + strUserName + @"\", IBWINSERVERINI, ELMERAIDRIVE, "NoofDays", ref strNoofDays);
                // A blank value means 7 days.
                if (strNoofDays.Trim() == "")
                {
                    strNoofDays = "7";
                }
                // Values above 30 become 30, and values below 1 become 7. For example, "45" gives
                // 30, and "0" or "-3" gives 7.
                if (int.Parse(objUtil.ConvertToType("Int32", strNoofDays)) > 30)
                {
                    strNoofDays = "30";
                }
                else if (int.Parse(objUtil.ConvertToType("Int32", strNoofDays)) < 1)
                {
                    strNoofDays = "7";
                }
                return int.Parse(objUtil.ConvertToType("Int32", strNoofDays));
            }
            catch (Exception ex)
            {
                // Anything that cannot be converted and parsed throws, and the exception is caught
                // here, which also yields the default of 7 days.
                objUtil.Write_Trace("Error in Preferences.ReadNoofDaysforNotification: " + ex.Message); return 7;
            }
        }

    }
}
