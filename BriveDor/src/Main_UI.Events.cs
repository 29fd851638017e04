/*
 * Event handlers for the main window: hover tooltips and image swaps, backup, restore and
 * archive-cleanup button actions, and dragging the borderless form. Clicks anywhere on the main
 * surfaces go through CloseDisconnectForm, which commits an open backup-folder edit box and hides
 * the disconnect login panel. Settings are read from and written to INI-style profiles through
 * Util, built each time from a fresh GlobalOperation. Shared fields such as bBackupIsRunning,
 * bRestoreIsRunning and m_OperComplete decide whether a button starts work or shows a "try later"
 * message. Timers refresh elapsed-time labels, progress-panel positions and the backup-folder
 * label.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Web;
using ListViewControl;
using obrovex;

namespace BriveDor
{
	public partial class Main_UI : Form
	{
        /// <summary>
        /// Opens the exclusions tab of the preference program. If that window is found and its
        /// executable is running, the running instance is signalled; otherwise a new process is
        /// started with the "excltab" argument.
        /// </summary>
        private void mnuViewExclusions_Click(object sender, EventArgs e)
        {
            int hWndPref; string strPrefExeName = "";
            try
            {
                GlobalOperation objGO = new GlobalOperation();
                Util objUt = new Util(objGO.sLogPath, objGO.sEXEPath);

                hWndPref = 0;
                // FindWindow matches on the window title alone and returns 0 when no such window
                // exists.
                hWndPref = Main_UI.FindWindow(null, UserDetails.strPrefWindow); // Finds the main window of the Preference screen
                strPrefExeName = UserDetails.strTrayExeName;
                // Both checks must pass before a message is sent. A found window whose executable
                // is not running is treated the same as no window, so a new process is launched
                // instead.
                if (hWndPref == 0 || !objUt.IsExeRunning(strPrefExeName, false))
                {
                    // The existence check uses the full executable folder, but the launch below
                    // uses its short-path form. If the file is missing, nothing happens and
                    // nothing is logged.
                    if (File.Exists(objGO.sEXEPath + strPrefExeName))
                    {
                        Process.Start(objUt.GetShortPath(objGO.sEXEPath) + strPrefExeName, "excltab");
                    }
                }
                else
                {
                    // The WM_PREF_EXCL flag is stored in the shared profile before the message is
                    // sent, so it is already in place when the preference window handles the
                    // message.
                    objUt.WriteUserProfile(objGO.sAppPath + "IBCOMMON\\", IBWINIDRIVEINI, IBACKUPIDRIVE, "WM_PREF_EXCL", "1");
                    Main_UI.SendMessage((IntPtr)hWndPref, WM_PREF_EXCL, 0, 0);
                }
            }
            catch (Exception ex)
            {
                Write_Trace("mnuViewExclusions_Click: " + ex.Message);
            }
        }

        #region ValidateSchControls
        /// <summary>
        /// Cancels the backup-set context menu while the login form is visible or the schedule
        /// backup-set list is empty.
        /// </summary>
        private void Menu_BkpSet_Opening(object sender, CancelEventArgs e)
		{
            try
            {
                if (frmLogin.Visible)
                {
                    e.Cancel = true;
                }
                else if (Sch_LV_bkset.Items.Count <= 0)
                {
                    e.Cancel = true;
                }
                // The delete item is enabled or disabled even when the menu has just been
                // cancelled, so its state always follows the current selection.
                if (Sch_LV_bkset.SelectedItems.Count > 0)
                {
                    mnuDeleteItem.Enabled = true;
                }
                else
                {
                    mnuDeleteItem.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                Write_Trace("Menu_BkpSet_Opening: " + ex.Message);
            }
		}

        #endregion

        private void shareToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            ShareFilesFolders("FromTreeViewRtClk");
        }

        /// <summary>
        /// Hovering the Trash label or its icon (next handler) applies the same highlight colour
        /// and hover image to both, so the pair lights up together.
        /// </summary>
        private void label2_MouseHover(object sender, EventArgs e)
        {
            toolTips.SetToolTip(label2, "Trash");
            label2.ForeColor = System.Drawing.Color.FromArgb(255, 223, 238, 247);
            pictureBox1.Image = BriveDor.Properties.Resources.ide_main_ico_trash_ovr;
        }

        private void pictureBox1_MouseHover(object sender, EventArgs e)
        {
            pictureBox1.Image = BriveDor.Properties.Resources.ide_main_ico_trash_ovr;
            label2.ForeColor = System.Drawing.Color.FromArgb(255, 223, 238, 247);
            toolTips.SetToolTip(pictureBox1, "Trash");
        }

        private void pictTreeViewShare_MouseHover(object sender, EventArgs e)
        {
            pictTreeViewShare.Image = BriveDor.Properties.Resources.ide_main_ico_share_ovr;
            toolTips.SetToolTip(pictTreeViewShare, "Share files / folders");

        }
        /// <summary>
        /// Reads the control from sender so one handler can serve several picture boxes. If sender
        /// is not a PictureBox, the cast yields null and the next line throws.
        /// </summary>
        private void pictureBox12_MouseHover(object sender, EventArgs e)
        {
            PictureBox objPic = sender as PictureBox;
            objPic.Image = BriveDor.Properties.Resources.ide_main_ico_delete_ovr;
            toolTips.SetToolTip(objPic, "Delete files / folders");
        }
        /// <summary>
        /// Hides any balloon tooltip on the refresh icon first, so it does not sit on top of the
        /// ordinary tooltip set next.
        /// </summary>
        private void pictureBox1111_MouseHover(object sender, EventArgs e)
        {
            PictureBox objPic = sender as PictureBox;
            objPic.Image = BriveDor.Properties.Resources.ide_main_ico_refresh_ovr;
            toolTipBalloon.Hide(objPic);
            toolTips.SetToolTip(objPic, "Click here to retrieve the latest contents");
        }
        private void Restore_Trash_MouseHover(object sender, EventArgs e)
        {
            Restore_Trash.Image = BriveDor.Properties.Resources.ide_main_ico_restore_ovr;
            toolTips.SetToolTip(Restore_Trash, "Restore deleted files");
        }
        private void pictureBox4_MouseHover(object sender, EventArgs e)
        {
            pictureBox4.Image = BriveDor.Properties.Resources.ide_main_ico_delete_ovr;
            toolTips.SetToolTip(pictureBox4, "Delete the Trash files permanently");
        }

        private void pictureBox3_MouseHover(object sender, EventArgs e)
        {
            pictureBox3.Image = BriveDor.Properties.Resources.ide_main_ico_putback_ovr;
            toolTips.SetToolTip(pictureBox3, "Move the Trash files back to original location");
        }
        private void pictSearchShare_MouseHover(object sender, EventArgs e)
        {
            pictSearchShare.Image = BriveDor.Properties.Resources.ide_main_ico_share_ovr;
            toolTips.SetToolTip(pictSearchShare, "Share files");
        }
        private void pictureBox15_MouseHover(object sender, EventArgs e)
        {
            toolTips.SetToolTip(pictureBox15, "Delete files");
        }
        private void Restore_Search_MouseHover(object sender, EventArgs e)
        {
            Restore_Search.Image = BriveDor.Properties.Resources.ide_main_ico_restore_ovr;
            toolTips.SetToolTip(Restore_Search, "Restore files");

        }
        private void label6_MouseHover(object sender, EventArgs e)
        {
            toolTips.SetToolTip(label6, "Archive Cleanup");
        }
        private void pictureBox10_MouseHover(object sender, EventArgs e)
        {
            toolTips.SetToolTip(pictureBox10, "Archive Cleanup");
        }
        #region restore_stop_resume MouseHover

        private void pic_RestoreLocal_MouseHover(object sender, EventArgs e)
        {
            toolTips.SetToolTip(pic_RestoreLocal, "Browse");
            pic_RestoreLocal.Image = BriveDor.Properties.Resources.ide_btn_filebrowse_ovr;
        }

        private void pnl_PrgsResStopRest_MouseHover(object sender, EventArgs e)
        {
        }
        private void pictReststop_MouseHover(object sender, EventArgs e)
        {
            pictReststop.Image = BriveDor.Properties.Resources.ide_ico_stop_ovr;
            toolTips.SetToolTip(pictReststop, "Stop the restore operation");
        }

        #endregion

        #region backup_stop_resume MouseHover

        private void pnl_BkpPrgsResumeStop_MouseHover(object sender, EventArgs e)
        {
            toolTips.SetToolTip(pnl_BkpPrgsResumeStop, "Stop the backup operation");
        }

        /// <summary>
        /// The image and tooltip describe the action a click would take: resume when bPauseBackup
        /// is set, pause otherwise.
        /// </summary>
        private void pictBkpPauseRes_MouseHover(object sender, EventArgs e)
        {
            if (bPauseBackup)
            {
                pictBkpPauseRes.Image = BriveDor.Properties.Resources.ide_ico_resume_ovr;
                toolTips.SetToolTip(pictBkpPauseRes, "Resume the backup operation");
            }
            else
            {
                pictBkpPauseRes.Image = BriveDor.Properties.Resources.ide_ico_pause_ovr;
                toolTips.SetToolTip(pictBkpPauseRes, "Pause the backup operation");
            }
        }
        private void pictBkpstop_MouseHover(object sender, EventArgs e)
        {
            pictBkpstop.Image = BriveDor.Properties.Resources.ide_ico_stop_ovr;
            toolTips.SetToolTip(pictBkpstop, "Stop the backup operation");
        }
        #endregion

        private void pic_ShowRestPrgs1_MouseHover(object sender, EventArgs e)
        {
            toolTips.SetToolTip(pic_ShowRestPrgs1, "Show Progress");
        }

        private void pic_ShowBkPrgs_MouseHover(object sender, EventArgs e)
        {
            toolTips.SetToolTip(pic_ShowBkPrgs, "Show Progress");
        }

        private void pictRestProgHide_MouseHover(object sender, EventArgs e)
        {
            toolTips.SetToolTip(pictRestProgHide, "Hide/Close the Progress");

        }

        private void pictBkpHide_MouseHover(object sender, EventArgs e)
        {
            toolTips.SetToolTip(pictBkpHide, "Hide/Close the Progress");

        }
        private void pic_Upgrade_MouseHover(object sender, EventArgs e)
        {
            toolTips.SetToolTip(pic_Upgrade, "Upgrade to a higher storage plan");
            pic_Upgrade.Image = BriveDor.Properties.Resources.ide_pic_Upgrade_ovr;
        }

        private void pic_Close_MouseHover(object sender, EventArgs e)
        {
            pic_Close.Image = BriveDor.Properties.Resources.ide_pic_Close_ovr;
            toolTips.SetToolTip(pic_Close, "Close");
        }
        /// <summary>
        /// The tooltip follows m_WindowMaximized, so a maximized window offers "Restore Window".
        /// </summary>
        private void pic_Maximize_MouseHover(object sender, EventArgs e)
        {
            if (m_WindowMaximized == true)
                toolTips.SetToolTip(pic_Maximize, "Restore Window");
            else
                toolTips.SetToolTip(pic_Maximize, "Maximize");

        }
        private void pic_Minimize_MouseHover(object sender, EventArgs e)
        {
            pic_Minimize.Image = BriveDor.Properties.Resources.ide_ico_minimize_ovr;
            toolTips.SetToolTip(pic_Minimize, "Minmize");
        }
        /// <summary>
        /// Sets the tooltip only while a scheduled backup reports an account name. When the name is
        /// empty, whatever tooltip was set earlier stays in place. The next two handlers behave the
        /// same way for their controls.
        /// </summary>
        private void label5_MouseHover(object sender, System.EventArgs e)
        {
            string sSchName = schControl.CurrentSchUsername();
            if (sSchName != "")
                toolTips.SetToolTip(label5, obrovex.Util.GetMsg("Schedule backup is in progress for the account \"{0}\"", sSchName));
        }

        private void lbl_schstatus_MouseHover(object sender, EventArgs e)
        {
            string sSchName = schControl.CurrentSchUsername();
            if (sSchName != "")
                toolTips.SetToolTip(lbl_schstatus, obrovex.Util.GetMsg("Schedule backup is in progress for the account \"{0}\"", sSchName));
        }

        private void pnl_SchBackup_MouseHover(object sender, EventArgs e)
        {
            string sSchName = schControl.CurrentSchUsername();
            if (sSchName != "")
                toolTips.SetToolTip(pnl_SchBackup, obrovex.Util.GetMsg("Schedule backup is in progress for the account \"{0}\"", sSchName));
        }

        /// <summary>
        /// While a backup or restore runs, stacks the progress panels upward from the next-schedule
        /// panel with a 10-pixel gap. For example, NextSchTime.Top 500, restore height 80 and
        /// backup height 90 give restore Top 410 and backup Top 310.
        /// </summary>
        private void timer_PanelRelocation_Tick(object sender, System.EventArgs e)
        {
            if (bBackupIsRunning == true || bRestoreIsRunning == true)
            {
                pnl_MainUI_ProgRest.Top = pnl_NextSchTime.Top - pnl_MainUI_ProgRest.Height - 10;
                pnl_BkpMainUI_Progress.Top = pnl_MainUI_ProgRest.Top - pnl_BkpMainUI_Progress.Height - 10;
                // Invalidates the tab control so it repaints around the moved panels.
                tab_MainTabCntrl.Invalidate();
            }
        }

        /// <summary>
        /// Keeps the version-history contents 9 pixels narrower than the panel and the close icon 5
        /// pixels from its right edge. A 400-pixel panel gives 391-pixel label and list widths; a
        /// 16-pixel icon gets Left 379.
        /// </summary>
        private void pnl_VersionHistory_Resize(object sender, System.EventArgs e)
        {
            lblVersionFileName.Width = pnl_VersionHistory.Width - 9;
            listview_VersionHistory.Width = pnl_VersionHistory.Width - 9;
            // The list takes the panel height left over after the file-name label.
            listview_VersionHistory.Height = pnl_VersionHistory.Height - lblVersionFileName.Height;
            pict_CloseVerHistory.Left = pnl_VersionHistory.Width - pict_CloseVerHistory.Width - 5;
        }

        private void prgs_Quota_MouseHover(object sender, EventArgs e)
        {
            toolTips.SetToolTip(prgs_Quota, "Total storage space used");
        }

        private void lbl_Quota_MouseHover(object sender, EventArgs e)
        {
            toolTips.SetToolTip(lbl_Quota, "Total storage space used");
        }

        /// <summary>
        /// Starts archive cleanup through cont_Sync only when no backup is running; otherwise shows
        /// a modal message. The cont_Sync result is not used. pictureBox10_Click and
        /// SyncButtonClick follow the same steps.
        /// </summary>
        private void label6_Click(object sender, System.EventArgs e)
        {
            GlobalOperation objGO = new GlobalOperation();
            Util objUt = new Util(objGO.sLogPath, objGO.sEXEPath);

            MessageBoxForm msgBox = new MessageBoxForm();
            try
            {
                if (bBackupIsRunning == false)
                {
                    cont_Sync();
                }
                else
                {
                    msgBox.SetMessage("Unable to proceed as the backup operation is underway. Try later.", "Ok");
                    msgBox.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                objUt.Write_Trace("Error in label6_Click, Reason: " + ex.ToString());
            }
        }

        private void pictureBox10_Click(object sender, EventArgs e)
        {
            MessageBoxForm msgBox = new MessageBoxForm();
            GlobalOperation objGO = new GlobalOperation();
            Util objUt = new Util(objGO.sLogPath, objGO.sEXEPath);
            try
            {
                if (bBackupIsRunning == false)
                {
                    cont_Sync();
                }
                else
                {
                    msgBox.SetMessage("Unable to proceed as the backup operation is underway. Try later.", "Ok");
                    msgBox.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                objUt.Write_Trace("Error in pictureBox10_Click, Reason: " + ex.ToString());
            }
        }

        /// <summary>
        /// Opens the sync/delete screen as a child of the main window. It returns false for an
        /// empty backup set or an error and true otherwise, including when no screen was opened
        /// because IsSyncComplete was already false.
        /// </summary>
        private bool cont_Sync()
        {
            GlobalOperation objGO = new GlobalOperation();
            List<string> arrList = new List<string>();
            Util objUt = new Util(objGO.sAppPath, objGO.sEXEPath);
            MessageBoxForm msgbox = new MessageBoxForm();
            // If no open form is named "Main_UI", this is null. The Handle access below then
            // throws, and the catch logs the error and returns false.
            Main_UI frm_MainUI = (Main_UI)Application.OpenForms["Main_UI"];

            try
            {
                // The count is read from the schedule backup-set list control's inner ListView; an
                // empty set stops here with a message.
                if (((ListView)Sch_LV_bkset_Ctrl.m_ListViewControl).Items.Count <= 0)
                {
                    msgbox.SetMessage("Unable to proceed as your backup set is empty.", "Ok");
                    msgbox.ShowDialog();
                    return false;
                }

                // IsSyncComplete is cleared before the screen is shown, so further calls open
                // nothing until something sets the flag back to true.
                if (m_OperComplete.IsSyncComplete == true)
                {
                    // When IDRIVEAPPLICATION is 1, SyncDeleteForm is used; any other value uses
                    // frm_PortableSyncDelete. Both are prepared the same way.
                    if (UserDetails.IDRIVEAPPLICATION == 1)
                    {
                        frmSyncDelete = new SyncDeleteForm();
                        // SetParent re-parents the new form's window into the main window, so it
                        // is shown inside it.
                        Main_UI.SetParent(frmSyncDelete.Handle, frm_MainUI.Handle);
                        m_OperComplete.IsSyncComplete = false;
                        frmSyncDelete.ShowSyncScreen("syncmessage");
                        frmSyncDelete.Show();

                    }
                    else
                    {
                        frmSyncPortableDelete = new frm_PortableSyncDelete();
                        Main_UI.SetParent(frmSyncPortableDelete.Handle, frm_MainUI.Handle);
                        m_OperComplete.IsSyncComplete = false;
                        frmSyncPortableDelete.ShowSyncScreen("syncmessage");
                        frmSyncPortableDelete.Show();
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                objUt.Write_Trace("Error in cont_Sync, Reason: " + ex.ToString());
                return false;
            }
        }

        private void txtbox_RestoreDestination_MouseHover(object sender, EventArgs e)
        {
            toolTips.SetToolTip(txtbox_RestoreDestination, txtbox_RestoreDestination.Text);
        }

        private void pic_Back_MouseHover(object sender, EventArgs e)
        {
            pic_Back.Image = BriveDor.Properties.Resources.ide_back_ovr;
            toolTips.SetToolTip(pic_Back, "Back");
        }

        /// <summary>
        /// Reads PLAN, USPACEBYTES and TQUOTA from the user's server profile, parses the two quota
        /// values, enables the upgrade icon and returns true.
        /// </summary>
        public bool IsShowUpgrade()
        {
            string sPlan = "";
            string sUsedQuota = "";
            string sTotalQuota = "";
            Int64 i64UsedQuota = 0;
            Int64 i64TotalQuota = 0;

            try
            {
                GlobalOperation objGO = new GlobalOperation();
                Util objUt = new Util(objGO.sLogPath, objGO.sEXEPath);
                objUt.ReadUserProfile(objGO.sLogPath + IBCOMMON + "\\" + objGO.sUsername + "\\", IBWINSERVERINI, IBACKUPIDRIVE, "PLAN", ref sPlan);
                objUt.ReadUserProfile(objGO.sLogPath + IBCOMMON + "\\" + objGO.sUsername + "\\", IBWINSERVERINI, IBACKUPIDRIVE, "USPACEBYTES", ref sUsedQuota);
                objUt.ReadUserProfile(objGO.sLogPath + IBCOMMON + "\\" + objGO.sUsername + "\\", IBWINSERVERINI, IBACKUPIDRIVE, "TQUOTA", ref sTotalQuota);

                // Blank quota entries become "0" so Convert.ToInt64 gets a number.
                if (sUsedQuota == "")
                    sUsedQuota = "0";
                if (sTotalQuota == "")
                    sTotalQuota = "0";

                // A non-numeric value throws here. The catch then returns true without reaching
                // the line that enables pic_Upgrade, so the icon keeps its earlier state.
                i64UsedQuota = Convert.ToInt64(sUsedQuota);
                i64TotalQuota = Convert.ToInt64(sTotalQuota);

                pic_Upgrade.Enabled = true;
                return true;
            }
            catch (Exception)
            {
                return true;
            }
        }

        /// <summary>
        /// Shows the backup stopwatch as hh:mm:ss using the Hours, Minutes and Seconds parts. For
        /// example, 3725 seconds displays "Time Elapsed: 01:02:05". The restore timer below does
        /// the same with rst_elapsed.
        /// </summary>
        private void timer_BkpElapsed_Tick(object sender, EventArgs e)
        {
            string elapsedTime;

            System.TimeSpan ts = bkp_elapsed.Elapsed;
            elapsedTime = String.Format("{0:D2}:{1:D2}:{2:D2}", ts.Hours, ts.Minutes, ts.Seconds);
            lblBkpTimeElapsed.Text = "Time Elapsed: " + elapsedTime;
        }
        private void timer_RstElapsed_Tick(object sender, EventArgs e)
        {
            string elapsedTime;

            System.TimeSpan ts = rst_elapsed.Elapsed;
            elapsedTime = String.Format("{0:D2}:{1:D2}:{2:D2}", ts.Hours, ts.Minutes, ts.Seconds);
            lblRestTimeElapsed.Text = "Time Elapsed: " + elapsedTime;
        }

        /// <summary>
        /// Starts a backup on left-button release. A backup already running or unfinished
        /// reindexing shows a message instead. When IDRIVEAPPLICATION is 2 or 3, the selected drive
        /// is checked and may need confirming first.
        /// </summary>
        private void pictBackupNow_MouseUp(object sender, MouseEventArgs e)
        {
            GlobalOperation objGO = new GlobalOperation();
            Util objUt = new Util(objGO.sLogPath, objGO.sEXEPath);
            // Restoring the normal image and closing the disconnect form are kept in their own try
            // so a failure there does not stop the backup logic below.
            try
            {
                pictBackupNow.Image = BriveDor.Properties.Resources.ide_main_btn_backup_nor;
                CloseDisconnectForm();
            }
            catch
            {

            }
            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    // Both conditions are required. If reindexing is incomplete, the else branch
                    // reports reindexing even when a backup is also running.
                    if (bBackupIsRunning == false && m_OperComplete.IsReindexingComplete == true)
                    {
                        if (UserDetails.IDRIVEAPPLICATION == 2 || UserDetails.IDRIVEAPPLICATION == 3)
                        {
                            string sMsgFlag = "";
                            string sSelDrive = "";

                            // A destination that fails IsDestPathValid is refused with the drive
                            // name in the message.
                            if(!IsDestPathValid())
                            {
                                 // With no drive selected, SelectedIndex is -1 and this indexer
                                 // throws. The outer catch then logs the error and no backup
                                 // starts.
                                 if (cmbbox_PortableDrive.Items[cmbbox_PortableDrive.SelectedIndex].ToString() != "")
                                        sSelDrive = cmbbox_PortableDrive.Items[cmbbox_PortableDrive.SelectedIndex].ToString();

                                MessageBoxForm msbPDrive = new MessageBoxForm();
                                msbPDrive.SetMessage(Util.GetMsg("You cannot select '{0}' drive as your portable backup location. Reason: The selected drive is part of your backup set.", sSelDrive), "ok");
                                // This message is shown modeless and the method returns at once,
                                // so no backup starts.
                                msbPDrive.Show();
                                return;
                            }

                            // BkpDriveDstnMsgShow set to "0" or missing means the drive
                            // confirmation is still shown; any other value skips it.
                            objUt.ReadUserProfile(objGO.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, IBACKUPIDRIVE, "BkpDriveDstnMsgShow", ref sMsgFlag);
                            if (sMsgFlag == "0" || sMsgFlag == "")
                            {
                                if (cmbbox_PortableDrive.Items[cmbbox_PortableDrive.SelectedIndex].ToString() != "")
                                        sSelDrive = cmbbox_PortableDrive.Items[cmbbox_PortableDrive.SelectedIndex].ToString();

                                MessageBoxForm msbPDrive = new MessageBoxForm();
                                // The "YesNoCheckBox:" prefix asks MessageBoxForm for Yes/No
                                // buttons plus a "do not show again" check box.
                                msbPDrive.SetMessage(Util.GetMsg("You have selected '{0}' drive for local backup. Would you like to proceed?", sSelDrive), "YesNoCheckBox:Do not show this message again.");
                                DialogResult dResult = msbPDrive.ShowDialog();

                                // Only an explicit No cancels; any other dialog result goes on to
                                // pictBackup_Now.
                                if ( dResult == DialogResult.No)
                                        return;
                            }
                        }
                        
                        pictBackup_Now();
                    }
                    else
                    {
                        MessageBoxForm msbResRun = new MessageBoxForm();
                        if (m_OperComplete.IsReindexingComplete == true)
                        {
                            msbResRun.SetMessage("Unable to proceed as the backup operation is underway. Try later.", "ok");
                        }
                        else
                        {
                            msbResRun.SetMessage("Unable to proceed as database reindexing is underway.", "ok");
                        }

                        msbResRun.Show();
                    }
                }
            }
            catch (Exception ex)
            {
                objUt.Write_Trace("Error in pictBackupNow_MouseUp, Reason: " + ex.ToString());
            }

        }
        /// <summary>
        /// Starts a restore on left-button release when no restore is running and reindexing is
        /// done; otherwise shows why it cannot start.
        /// </summary>
        private void pictRestore_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                pictRestore.Image = BriveDor.Properties.Resources.ide_main_btn_restore_nor;
                if (e.Button == MouseButtons.Left)
                {
                    // The search result list is emptied before StartRestore(false) runs.
                    if (bRestoreIsRunning == false && m_OperComplete.IsReindexingComplete == true)
                    {
                        ((ListView)listView_Search.m_ListViewControl).Items.Clear();
                        StartRestore(false);
                    }
                    else
                    {
                        MessageBoxForm msbResRun = new MessageBoxForm();
                        if (m_OperComplete.IsReindexingComplete == true)
                        {
                            msbResRun.SetMessage("Unable to proceed as another instance of the restore operation is underway.", "ok");
                        }
                        else
                        {
                            msbResRun.SetMessage("Unable to proceed as database reindexing is underway.", "ok");
                        }

                        msbResRun.Show();
                    }
                }
            }
            catch (Exception ex)
            {
                Write_Trace("pictRestore_MouseUp :  " + ex.Message);
            }
        }
        /// <summary>
        /// Clicks on the form, search bar, tab control and the other surfaces below all call
        /// CloseDisconnectForm, so any click away dismisses the disconnect panel and the help
        /// images.
        /// </summary>
        private void Main_UI_Click(object sender, EventArgs e)
        {
            CloseDisconnectForm();
        }

        private void SearchBar_Click(object sender, EventArgs e)
        {
            CloseDisconnectForm();
        }

        private void tab_MainTabCntrl_Click(object sender, EventArgs e)
        {
            CloseDisconnectForm();
        }

        /// <summary>
        /// Opens the LogoClickLink resource with the shell only when it is non-empty; the
        /// disconnect form is closed either way unless Process.Start throws.
        /// </summary>
        private void pic_Logo_Click(object sender, EventArgs e)
        {
            try
            {
                if (ResourceDictionary.Resources.GetResource("LogoClickLink").Length > 0)
                {
                    Process.Start(ResourceDictionary.Resources.GetResource("LogoClickLink"));
                }
                CloseDisconnectForm();
            }
            catch (Exception ex)
            {
                Write_Trace("pic_Logo_Click: " + ex.Message);
            }
        }

        /// <summary>
        /// Commits the backup-folder edit box: the typed name, upper-cased, becomes the label text
        /// and the box is hidden. A blank entry falls back to this machine's name.
        /// </summary>
        private void HideMPCTextBox()
        {
            // The text is read before the visibility check, so a hidden box returns without
            // changing anything.
            string sMPCname = textBox_MPC.Text.Trim().ToUpper();
            string sMPCDisplay = sMPCname;

            try
            {
                if (!textBox_MPC.Visible)
                    return;

                if (sMPCname == "")
                {
                    sMPCname = System.Environment.MachineName.ToUpper();
                }

                // Long names are shortened only on narrow windows. A 35-character name on a
                // 900-pixel-wide form shows its first 26 characters plus "...", 29 in total; on a
                // 1200-pixel form it is shown in full.
                if (sMPCname.Length > 30 && this.Width < 1000)  //checking the Mahcine name for the Visible characters
                {
                    sMPCDisplay = sMPCname.Substring(0, 26) + "...";
                }
                else
                {
                    sMPCDisplay = sMPCname;
                }

                lbl_MPC.Text = Util.GetMsg("Application is configured to backup to '{0}' folder.", sMPCDisplay);
                // The edit icon is placed 1 pixel right of the label's new right edge, so it
                // follows the label after the text length changes.
                pictEditMPC.Left = lbl_MPC.Right + 1;
                textBox_MPC.Hide();
                // Removes every balloon tooltip, including any left over from editing the box.
                toolTipBalloon.RemoveAll();
            }
            catch (Exception ex)
            {
                Write_Trace("HideMPCTextBox: " + ex.Message);
            }
        }

        /// <summary>
        /// Dismisses transient UI: commits the backup-folder edit box if open, hides the login form
        /// only when it was opened as the "disconnect" window (case-insensitive), and hides the
        /// Backup, Restore and Schedule visual images. All errors are swallowed.
        /// </summary>
        private void CloseDisconnectForm()
        {
            try
            {
                if (textBox_MPC.Visible)
                    HideMPCTextBox();
                if (frmLogin.Visible && frmLogin.g_strWindowType.ToLower() == "disconnect")
                    frmLogin.Hide();
                ShowHideVisualImg(false, "Backup", false);
                ShowHideVisualImg(false, "Restore", false);
                ShowHideVisualImg(false, "Schedule", false);
            }
            catch
            {

            }
        }

        private void Backuptabpage_Click(object sender, EventArgs e)
        {
            CloseDisconnectForm();
        }

        private void pictBackupNow_Click(object sender, EventArgs e)
        {
            CloseDisconnectForm();
        }

        private void lbl_BlueStrip_MouseClick(object sender, MouseEventArgs e)
        {
            CloseDisconnectForm();
        }

        private void txtbox_RestoreDestination_Click(object sender, EventArgs e)
        {
            CloseDisconnectForm();
        }

        private void panelRestoreProg_Click(object sender, EventArgs e)
        {
            CloseDisconnectForm();
        }

        private void schControl_MouseDown(object sender, MouseEventArgs e)
        {
            CloseDisconnectForm();
        }


        /// <summary>
        /// Ends a window drag: restores the arrow cursor and clears bMoveFlag.
        /// </summary>
        private void Main_UI_MouseUp(object sender, MouseEventArgs e)
        {
            FormMouseUp();
        }
        private void FormMouseUp()
        {
            this.Cursor = Cursors.Arrow;
            bMoveFlag = false;
        }
        /// <summary>
        /// Drags the borderless form while the left button is held and the window is not maximized.
        /// The form moves by the pointer's offset from the stored grab point m_iWindowPosX/Y. For
        /// example, Location (100,100), grab (20,10) and pointer (25,12) give a new Location of
        /// (105,102).
        /// </summary>
        private void Main_UI_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && m_WindowMaximized == false)
            {
                bMoveFlag = true;
                Location = new Point(Location.X - m_iWindowPosX + e.X, Location.Y - m_iWindowPosY + e.Y);
            }
        }
        private void lbl_Maximize_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            MaxMinWindow();

        }

        private void lbl_Maximize_MouseDown(object sender, MouseEventArgs e)
        {
            FormMouseDown(e);
        }
        private void lbl_Maximize_Move(object sender, EventArgs e)
        {

        }
        private void lbl_Maximize_MouseUp(object sender, MouseEventArgs e)
        {
            FormMouseUp();
        }
        /// <summary>
        /// Same drag step as Main_UI_MouseMove. FormMove is called on every mouse move over the
        /// label, with or without a button held.
        /// </summary>
        private void lbl_Maximize_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && m_WindowMaximized == false)
            {
                bMoveFlag = true;
                Location = new Point(Location.X - m_iWindowPosX + e.X, Location.Y - m_iWindowPosY + e.Y);
            }
            FormMove();
        }
        private void AvoidSearchPanelOverlap()
        {
        }

        private void pnl_RestoreDestSelect_SizeChanged(object sender, EventArgs e)
        {
            AlignRstDestinationPnl();
        }

        /// <summary>
        /// If the restore-destination panel's right edge runs past the left edge of the search
        /// page, the text box shrinks by the overlap and the browse icon is moved 5 pixels past its
        /// new right edge.
        /// </summary>
        private void AlignRstDestinationPnl()
        {
            try
            {
                if (pnl_RestoreDestSelect.Right > pnl_SearchPage.Left)
                {
                    // For example, panel Right 620 and search page Left 600 give an overlap of 20,
                    // so a 300-pixel text box becomes 280 pixels wide.
                    txtbox_RestoreDestination.Width -= pnl_RestoreDestSelect.Right - pnl_SearchPage.Left;
                    pic_RestoreLocal.Location = new Point(txtbox_RestoreDestination.Right + 5, pic_RestoreLocal.Top);
                }
            }
            catch (Exception ex)
            {
                Write_Trace("AlignRstDestinationPnl: " + ex.Message);
            }

        }

        /// <summary>
        /// Visibility changes of the search page can move its left edge relative to the destination
        /// panel, so the overlap is checked again.
        /// </summary>
        private void pnl_SearchPage_VisibleChanged(object sender, EventArgs e)
        {
            AlignRstDestinationPnl();
        }

        private void txtbox_RestoreDestination_Resize(object sender, EventArgs e)
        {
            // Processes queued window messages while the text box is being resized.
            Application.DoEvents();
        }

        /// <summary>
        /// Shared left-click action for the archive-cleanup label, icon and button. It calls
        /// cont_Sync only when no backup is running and logs any error under the label6_Click name.
        /// </summary>
        private void SyncButtonClick()
        {
            GlobalOperation objGO = new GlobalOperation();
            Util objUt = new Util(objGO.sLogPath, objGO.sEXEPath);

            MessageBoxForm msgBox = new MessageBoxForm();
            try
            {
                if (bBackupIsRunning == false)
                {
                    cont_Sync();
                }
                else
                {
                    msgBox.SetMessage("Unable to proceed as the backup operation is underway. Try later.", "Ok");
                    msgBox.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                objUt.Write_Trace("Error in label6_Click, Reason: " + ex.ToString());
            }
        }

        /// <summary>
        /// Only left-button releases start cleanup; every exception is swallowed.
        /// pictureBox10_MouseUp below does the same.
        /// </summary>
        private void label6_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    SyncButtonClick();
                }
                   
            }
            catch
            {

            }
        }

        private void pictureBox10_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    SyncButtonClick();
                }
            }
            catch
            {
                
            }
        }
        /// <summary>
        /// Hides the backup, restore and schedule visual images on each tick, using lower-case area
        /// names.
        /// </summary>
        private void timer_Demo_Tick(object sender, EventArgs e)
        {
            ShowHideVisualImg(false, "backup", false);
            ShowHideVisualImg(false, "restore", false);
            ShowHideVisualImg(false, "schedule", false);
        }

        /// <summary>
        /// Clicking the refresh hint image hides it.
        /// </summary>
        private void pic_RefreshTooltip_Click(object sender, EventArgs e)
        {
            pic_RefreshTooltip.Hide();
        }

        /// <summary>
        /// Returns the height needed to show a label's text word-wrapped at its current client
        /// width, never less than one font line, plus its vertical padding.
        /// </summary>
        public int CalcLabelHeight(Label lbl)
        {
            // The height is left unbounded so MeasureText wraps at the given width and reports the
            // full wrapped height. For example, three lines at a 15-pixel font with 2-pixel top
            // and bottom padding return 49.
            Size proposedSize = new Size(lbl.ClientSize.Width, Int32.MaxValue);
            proposedSize = TextRenderer.MeasureText(lbl.Text, lbl.Font, proposedSize, TextFormatFlags.TextBoxControl | TextFormatFlags.WordBreak);

            // If the proposed height is less than the font height, use the 
            // font height as the new height 
            int newHeight = proposedSize.Height;

            if (newHeight < lbl.Font.Height)
            {
                newHeight = lbl.Font.Height;
            }

            // Add the control's padding and border into the return value 
            return newHeight + lbl.Padding.Vertical;

        }

        /// <summary>
        /// Fills lbl_MPC with the backup target. When IDRIVEAPPLICATION is 2 or 3, it shows the
        /// portable drive path; otherwise it shows the backup folder name read from IBMPC.txt, with
        /// an edit icon beside it.
        /// </summary>
        private void DisplayMPCname()
        {
            GlobalOperation objGO = new GlobalOperation();
            Util objUt = new Util(objGO.sAppPath, objGO.sEXEPath);
            string strMachineName = "";
            string strMPCdisplayName = ""; //if the machine name is to big we will use substring to black it in the dialog

            try
            {
                #region portable_machinename_disp
                // The portable path is built from the drive root of the selected drive,
                // strPortablePath and a trailing backslash.
                if (UserDetails.IDRIVEAPPLICATION == 2 || UserDetails.IDRIVEAPPLICATION == 3)
                {
                    // The portable path always holds the drive root, so it is never empty and
                    // the machine-name fallback below never applies here.
                    strMachineName = DriveRoot(cmbbox_PortableDrive.Text) + UserDetails.strPortablePath + "\\";
                    // To display the MPC from the given machine
                    if (strMachineName == "")
                        strMachineName = System.Environment.MachineName.ToUpper();
                    if (strMachineName != "")
                    {
                        lbl_MPC.Text = Util.GetMsg("Backup path '{0}'", strMachineName);
                        lbl_MPC.Show();
                        // The label is first set to a fixed 285x35 box so CalcLabelHeight measures
                        // wrapping at 285 pixels; its height is then replaced with the measured
                        // one.
                        lbl_MPC.Size = new Size(285, 35);
                        lbl_MPC.Height = CalcLabelHeight(lbl_MPC);
                        // A measured height above 20 pixels moves the label's top up to the
                        // drive-selection panel's top.
                        if (lbl_MPC.Height > 20)
                        {
                            lbl_MPC.Top = pnl_SelectDrive.Top;
                        }
                    }

                    else // Not to display any thing if the folder is not there in the registry
                    {
                        lbl_MPC.Hide();
                    }
                }
                #endregion portable_machinename_disp
                #region home_machinename_disp
                else  //if it the personal home we apply the MPC functionality
                {
                    // The folder name is read from IBMPC.txt in the user's IBCOMMON subfolder; an
                    // empty result falls back to the upper-cased machine name.
                    objUt.Read_File(objGO.sAppPath + IBCOMMON + "\\" + objGO.sUsername + "\\", "IBMPC.txt", ref strMachineName);

                    if (strMachineName == "")
                        strMachineName = System.Environment.MachineName.ToUpper();
                    
                    // Same shortening rule as HideMPCTextBox: over 30 characters on a form under
                    // 1000 pixels wide keeps 26 characters plus "...".
                    if (strMachineName.Length > 30 && this.Width < 1000)
                    {
                        strMPCdisplayName = strMachineName.Substring(0, 26) + "...";
                    }
                    else
                    {
                        strMPCdisplayName = strMachineName;
                    }
                    
                    lbl_MPC.Text = Util.GetMsg("Application is configured to backup to '{0}' folder.", strMPCdisplayName);
                    lbl_MPC.Show();
                    pictEditMPC.Show();
                    // The edit icon is aligned to the label's top and placed 1 pixel past its
                    // right edge.
                    pictEditMPC.Top = lbl_MPC.Top;
                    pictEditMPC.Left = lbl_MPC.Right + 1;
                }
                #endregion home_machinename_disp
   
            }
            catch (Exception ex)
            {
                Write_Trace("DisplayMPCname: " + ex.Message);
            }
        }
        /// <summary>
        /// Shows or hides the restore-destination panel from the RESTORELOC profile value and
        /// records the choice in bShowRestoreLoc. Errors are swallowed, which leaves both
        /// unchanged.
        /// </summary>
        public void ShowHideRestoreLoc()
        {
            try
            {
                string sOption = "";
                GlobalOperation objGo = new GlobalOperation();
                Util objUt = new Util(objGo.sLogPath, objGo.sEXEPath);
                objUt.ReadUserProfile(objGo.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, IBACKUPIDRIVE, "RESTORELOC", ref sOption);
                // A value of "1" or a blank or missing entry, after trimming, hides the panel; any
                // other value shows it.
                if (sOption.Trim() == "1" || sOption.Trim() == "")
                {
                    bShowRestoreLoc = false;
                    pnl_RestoreDestSelect.Hide();
                }
                else
                {
                    bShowRestoreLoc = true;
                    pnl_RestoreDestSelect.Show();
                }

            }
            catch { }
            
        }

        /// <summary>
        /// On every tick, the backup-folder label is refreshed only when IDRIVEAPPLICATION is 1 and
        /// a user is logged in, so this timer never reaches DisplayMPCname's portable branch. The
        /// restore location is rechecked on every tick.
        /// </summary>
        private void timer_MPCDisplay_Tick(object sender, EventArgs e)
        {
            if (UserDetails.IDRIVEAPPLICATION == 1 && UserDetails.GetUserDetailsObj().bLogedin)  //if it the personal home we apply the MPC functionality
            {
                DisplayMPCname();
            }
            ShowHideRestoreLoc();
        }

        /// <summary>
        /// Restores the normal cleanup image, then, on a left-button release, refuses while
        /// reindexing is underway. Otherwise it goes through SyncButtonClick, which also refuses
        /// while a backup runs. Exceptions are swallowed.
        /// </summary>
        private void pic_ArchiveCleanup_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                pic_ArchiveCleanup.Image = BriveDor.Properties.Resources.ide_btn_archiveCleanup_nor;
                if (e.Button == MouseButtons.Left)
                {
                    if (m_OperComplete.IsReindexingComplete == false)
                    {
                        MessageBoxForm msbResRun = new MessageBoxForm();
                        
                        msbResRun.SetMessage("Unable to proceed as database reindexing is underway.", "ok");
                        
                        msbResRun.ShowDialog();
                    }
                    else
                    {
                        SyncButtonClick();
                    }
                }
            }
            catch
            {
                
            }
        }
	}
}
