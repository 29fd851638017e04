using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using obrovex;

namespace BriveDor
{
    public partial class Main_UI : Form
    {
        #region Backup

        /// <summary>
        /// Runs a backup of the saved backup set on this thread: UIBackup waits for the engine
        /// while it keeps the window responsive, and ends it through BackupEnd. An empty set first
        /// offers the default selection, which starts the backup again when accepted.
        /// </summary>
        private void pictBackup_Now()
        {
            GlobalOperation objGO = new GlobalOperation();
            Util objUtil = new Util(objGO.sLogPath, objGO.sEXEPath);
            try
            {
                if (Sch_LV_bkset.Items.Count == 0)
                {
                    SetDefaultBackupSet(true);
                    return;
                }
                bBackupIsRunning = true;
                // A stop or a pause left from an earlier run must not reach this one.
                WriteTerminateFile("backup_term.txt", "0");
                bPauseBackup = false;
                objUtil.WriteUserProfile(objGO.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, IBACKUPIDRIVE, "PAUSEBACKUP", "0");
                StopBackupTransfer(false);

                UIBackup objBackup = new UIBackup(this.Handle.ToInt64());
                objBackup.cont_Backup();
            }
            catch (Exception ex)
            {
                Write_Trace("pictBackup_Now: " + ex.Message);
                BackupEnd();
            }
        }

        /// <summary>
        /// Called when a backup has ended, however it ended, possibly more than once: the backup
        /// tab goes back to the backup set, and a pause still set is cleared.
        /// </summary>
        public void BackupEnd()
        {
            try
            {
                bBackupIsRunning = false;
                StopBackupTransfer(true);
                if (bPauseBackup)
                {
                    bPauseBackup = false;
                    GlobalOperation objGO = new GlobalOperation();
                    Util objUtil = new Util(objGO.sLogPath, objGO.sEXEPath);
                    objUtil.WriteUserProfile(objGO.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, IBACKUPIDRIVE, "PAUSEBACKUP", "0");
                }
                pictBkpPauseRes.Image = Properties.Resources.ide_ico_pause_nor;
            }
            catch (Exception ex)
            {
                Write_Trace("BackupEnd: " + ex.Message);
            }
        }

        /// <summary>
        /// Puts the backup view in its stopped state (true), or in its transfer state (false): the
        /// progress cleared, the elapsed time running, and the progress shown in place of the set.
        /// </summary>
        private void StopBackupTransfer(bool bStopped)
        {
            try
            {
                if (bStopped)
                {
                    timer_BkpElapsed.Stop();
                    pnl_BkpMainUI_Progress.Visible = false;
                }
                else
                {
                    progressBarBkp.Value = 0;
                    progressBarBkp.ProgressText = "";
                    lbl_BkpProgPerc.Text = lbl_BkpPerctDispaly.Text = "0%";
                    lbl_BkpFilePath.Text = "";
                    lbl_BkpMsgDisplay.Text = "Backup in progress";
                    lblBkpTimeLeft.Text = "Estimated Time: 00:00:00";
                    bkp_elapsed.Reset();
                    bkp_elapsed.Start();
                    timer_BkpElapsed.Start();
                }
                UpdateBackupTabPage();
            }
            catch (Exception ex)
            {
                Write_Trace("StopBackupTransfer: " + ex.Message);
            }
        }

        /// <summary>
        /// The backup tab shows the progress while a backup runs, and the backup set otherwise.
        /// </summary>
        private void UpdateBackupTabPage()
        {
            try
            {
                panelBackupProg.Visible = bBackupIsRunning;
                Sch_LV_bkset_Ctrl.Visible = !bBackupIsRunning;
                if (bBackupIsRunning)
                {
                    panelBackupProg.BringToFront();
                }
            }
            catch (Exception ex)
            {
                Write_Trace("UpdateBackupTabPage: " + ex.Message);
            }
        }

        /// <summary>
        /// Pauses or resumes the running backup: PAUSEBACKUP "1" makes Backup hold the engine
        /// through its bandwidth file, "0" lets it go on. The elapsed time stops meanwhile.
        /// </summary>
        private void pictBkpPauseRes_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button != MouseButtons.Left || !bBackupIsRunning)
                    return;
                GlobalOperation objGO = new GlobalOperation();
                Util objUtil = new Util(objGO.sLogPath, objGO.sEXEPath);
                bPauseBackup = !bPauseBackup;
                objUtil.WriteUserProfile(objGO.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, IBACKUPIDRIVE, "PAUSEBACKUP", bPauseBackup ? "1" : "0");
                if (bPauseBackup)
                    bkp_elapsed.Stop();
                else
                    bkp_elapsed.Start();
                lbl_BkpMsgDisplay.Text = bPauseBackup ? "Backup paused" : "Backup in progress";
                pictBkpPauseRes_MouseLeave(sender, e);
            }
            catch (Exception ex)
            {
                Write_Trace("pictBkpPauseRes_MouseUp: " + ex.Message);
            }
        }

        #endregion Backup

        #region Restore

        /// <summary>
        /// Restores the items checked in the remote tree (false), or in the search or trash list
        /// (true), to the restore destination. Unless the user chose not to be asked again
        /// (RESTORELOC), the destination is first asked for through LocalBrowse, which remembers it.
        /// </summary>
        private void StartRestore(bool bOtherRestore)
        {
            try
            {
                if (bRestoreIsRunning)
                {
                    MessageBoxForm msbResRun = new MessageBoxForm();
                    msbResRun.SetMessage("Unable to proceed as another instance of the restore operation is underway.", "ok");
                    msbResRun.Show();
                    return;
                }
                if (bOtherRestore || IsVersionChecked)
                {
                    if (!WriteDataToRestoreFile())
                    {
                        ShowNotSelected();
                        return;
                    }
                }
                else
                {
                    // The restore set is rebuilt from the remote tree as a check does, so a
                    // search restore in between cannot leave its items in the file.
                    TVControl.EnumBkupSet.Clear();
                    if (_treeView_Remote.Root.Children.Count > 0 && _treeView_Remote.Root.Children[0].Children.Count > 0)
                    {
                        TVControl.TraverseColTreeForBkSetSmart(_treeView_Remote.Root.Children[0].Children[0], _treeView_Remote.SelectedNode);
                    }
                    if (TVControl.EnumBkupSet.Count == 0)
                    {
                        ShowNotSelected();
                        return;
                    }
                    TVControl.SaveRestoreSet();
                }
                if (!bShowRestoreLoc)
                {
                    m_LocalBrowser.SetWindowType("restore");
                    if (m_LocalBrowser.ShowDialog() != DialogResult.Yes)
                        return;
                }
                bRestoreIsRunning = true;
                WriteTerminateFile("restore_term.txt", "0");
                StopRestoreTransfer(false);

                UIRestore objRestore = new UIRestore(this.Handle.ToInt64(), objGlobal);
                objRestore.cont_Restore(bOtherRestore);
            }
            catch (Exception ex)
            {
                Write_Trace("StartRestore: " + ex.Message);
                RestoreEnd();
            }
        }

        /// <summary>
        /// Called when a restore has ended, however it ended, possibly more than once.
        /// </summary>
        public void RestoreEnd()
        {
            bRestoreIsRunning = false;
            StopRestoreTransfer(true);
        }

        /// <summary>
        /// Puts the restore view in its stopped state (true), or shows the restore progress
        /// cleared and the elapsed time running (false).
        /// </summary>
        private void StopRestoreTransfer(bool bStopped)
        {
            try
            {
                if (bStopped)
                {
                    timer_RstElapsed.Stop();
                    panelRestoreProg.Hide();
                    pnl_MainUI_ProgRest.Visible = false;
                    splitContainer2.Panel2Collapsed = true;
                    pictRestore.Visible = !IsSearchWindow;
                }
                else
                {
                    progressBarRest.Value = 0;
                    progressBarRest.ProgressText = "";
                    lblProgPercRest.Text = lbl_RestPercDispaly.Text = "0%";
                    lblRestFilePath.Text = "";
                    lblRestTimeLeft.Text = "Estimated Time: 00:00:00";
                    rst_elapsed.Reset();
                    rst_elapsed.Start();
                    timer_RstElapsed.Start();
                    pic_ShowRestPrgs1_Click(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                Write_Trace("StopRestoreTransfer: " + ex.Message);
            }
        }

        #endregion Restore

        #region Progress, stop and job state

        /// <summary>
        /// Takes a WM_COPYDATA that Backup sends while a job runs. The data is copied at once,
        /// because it is freed when the call returns, and shown on the UI thread.
        /// </summary>
        private void ReceiveTransferData(IntPtr lparam)
        {
            COPYDATASTRUCT cds = (COPYDATASTRUCT)Marshal.PtrToStructure(lparam, typeof(COPYDATASTRUCT));
            byte[] buf = new byte[cds.cbData];
            Marshal.Copy(cds.lpData, buf, 0, cds.cbData);
            string strData = Encoding.UTF8.GetString(buf);
            int nType = cds.dwData.ToInt32();
            if (this.InvokeRequired)
                this.BeginInvoke((MethodInvoker)(() => ShowTransferData(nType, strData)));
            else
                ShowTransferData(nType, strData);
        }

        /// <summary>
        /// Type 1 is a backup progress line, 2 a restore one, 15 the bandwidth value in use; a line
        /// with a description ("Preparing file list...", "retrying...") shows that text instead.
        /// </summary>
        private void ShowTransferData(int nType, string strData)
        {
            try
            {
                if (nType == 15)
                {
                    int nValue;
                    if (int.TryParse(strData, out nValue) && nValue >= sliderBandwidth.Minimum && nValue <= sliderBandwidth.Maximum)
                    {
                        sliderBandwidth.Value = nValue;
                        lbl_BWPercentage.Text = nValue + "%";
                    }
                    return;
                }
                if (nType != 1 && nType != 2)
                    return;

                GlobalOperation objGO = new GlobalOperation();
                objGO.OpType = nType == 1 ? "Backup" : "Restore";
                AttributeDetails objAttr = new AttributeDetails();
                if (!m_XmlParser.XMLParser(objGO, strData, ref objAttr))
                    return;

                Label lblFile = nType == 1 ? lbl_BkpFilePath : lblRestFilePath;
                if (objAttr.fDesc != "")
                {
                    lblFile.Text = objAttr.fDesc;
                    return;
                }
                int nPercent = (int)Convert.ToDouble(objAttr.fTotpercentage);
                ProgressBarControl.ProgressBar prgBar = nType == 1 ? progressBarBkp : progressBarRest;
                prgBar.Value = nPercent;
                prgBar.ProgressText = FormatSize(objAttr.fCumSize) + " of " + FormatSize(objAttr.fTottrfrate) + "  (" + objAttr.fTrfrate + ")";
                lblFile.Text = objAttr.fName + "    [" + FormatSize(objAttr.fSize) + "]";
                (nType == 1 ? lbl_BkpProgPerc : lblProgPercRest).Text = nPercent + "%";
                (nType == 1 ? lbl_BkpPerctDispaly : lbl_RestPercDispaly).Text = nPercent + "%";
                (nType == 1 ? lblBkpTimeLeft : lblRestTimeLeft).Text = "Estimated Time: " + objAttr.fTotleft;
            }
            catch (Exception ex)
            {
                Write_Trace("ShowTransferData: " + ex.Message);
            }
        }

        /// <summary>
        /// Asks whether to stop the running backup or restore, and on Yes writes "1" into its
        /// terminate file, which the engine and Backup poll; the job then ends as usual.
        /// </summary>
        private bool StopTransfer(string strOperation, string strTerminateFile)
        {
            MessageBoxForm objMessageBoxForm = new MessageBoxForm();
            objMessageBoxForm.SetMessage(Util.GetMsg("The {0} operation is in progress. Would you like to stop it?", strOperation), "YesNo");
            if (objMessageBoxForm.ShowDialog() != DialogResult.Yes)
                return false;
            WriteTerminateFile(strTerminateFile, "1");
            return true;
        }

        /// <summary>
        /// Before the user signs out: every running backup and restore is stopped once the user
        /// agrees; false when the user keeps one running.
        /// </summary>
        private bool BackupRestoreTerminationMsg()
        {
            try
            {
                if (bBackupIsRunning && !StopTransfer("backup", "backup_term.txt"))
                    return false;
                if (bRestoreIsRunning && !StopTransfer("restore", "restore_term.txt"))
                    return false;
                return true;
            }
            catch (Exception ex)
            {
                Write_Trace("BackupRestoreTerminationMsg: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// True while a backup or a restore runs, when the set must not change; with bShowMsg the
        /// user is told so.
        /// </summary>
        private bool JobProgressCheck(bool bShowMsg)
        {
            if (!bBackupIsRunning && !bRestoreIsRunning)
                return false;
            if (bShowMsg)
            {
                MessageBoxForm msbRun = new MessageBoxForm();
                msbRun.SetMessage(Util.GetMsg("Unable to proceed as the {0} operation is underway. Try later.", bBackupIsRunning ? "backup" : "restore"), "ok");
                msbRun.Show();
            }
            return true;
        }

        /// <summary>
        /// False while an operation of the restore tab (listing, search, versions, size, rename,
        /// delete or put back) is still running.
        /// </summary>
        private bool CheckforOperationComplete()
        {
            return m_OperComplete.IsAuthlistComplete && m_OperComplete.IsSearchComplete && m_OperComplete.IsVersionHistryComplete &&
                   m_OperComplete.IsGetFldSizeComplete && m_OperComplete.IsRenameComplete && m_OperComplete.IsDeleteComplete &&
                   m_OperComplete.IsMTOComplete;
        }

        /// <summary>
        /// 1 while a scheduled backup runs (scheduleData.txt starts with "1"), 4 when the user has
        /// disabled all the schedules, otherwise 0.
        /// </summary>
        private int CheckSchBkpStatus()
        {
            try
            {
                GlobalOperation objGO = new GlobalOperation();
                Util objUtil = new Util(objGO.sLogPath, objGO.sEXEPath);
                string sStatus = "";
                objUtil.ReadFileBits("scheduleData.txt", 1, ref sStatus);
                if (objUtil.StripNull(sStatus, false).Trim() == "1")
                    return 1;
                sStatus = "";
                objUtil.ReadUserProfile(objGO.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, IBACKUPIDRIVE, "DisableAllSchdulers", ref sStatus);
                return sStatus.Trim() == "1" ? 4 : 0;
            }
            catch (Exception ex)
            {
                Write_Trace("CheckSchBkpStatus: " + ex.Message);
                return 0;
            }
        }

        #endregion Progress, stop and job state
    }
}
