/*
 * Event handlers and helpers for the main window. Most handlers swap a picture box's image between
 * normal, hover and pressed resources as the mouse moves over it, and a few also act on a
 * left-button release. The rest manages the local backup drive: the drive combo box is rebuilt
 * from the machine's logical drives, and a new pick is checked against the saved setting, the
 * backup set and write access before it is stored in the user profile and the storage label and
 * tree are refreshed. Other handlers write scheduler flags to the same profile, start or bring
 * forward a related installed program, re-index the portable data on a worker thread, and open
 * help addresses chosen by the active tab and panel. Failures are mostly caught and written to the
 * trace log.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Web;
using obrovex;
using ProgressBarControl;
using SchedulerControl;
using SearchBarControl;

namespace BriveDor
{
    public partial class Main_UI : System.Windows.Forms.Form
    {

        /// <summary>
        /// Hover shows the highlighted image, but the tooltip is registered on label6 rather than
        /// on the picture box, so the tooltip appears when the pointer rests over that label.
        /// </summary>
        private void pic_ArchiveCleanup_MouseHover(object sender, System.EventArgs e)
        {
            this.pic_ArchiveCleanup.Image = Properties.Resources.ide_btn_archiveCleanup_ovr;
            toolTips.SetToolTip(this.label6, "Archive Cleanup");
        }

        /// <summary>
        /// The cursor is chosen again on every mouse move from the search-complete flag, so the
        /// list shows a wait cursor while a search runs and the default cursor once it has
        /// finished.
        /// </summary>
        private void listView_Search_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if(m_OperComplete.IsSearchComplete)
            {
                this.listView_Search.Cursor = System.Windows.Forms.Cursors.Default;
            }
            else
            {
                this.listView_Search.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            }

        }

        /// <summary>
        /// Cancelling the Selecting event keeps the current tab, so the user cannot switch tabs
        /// while CheckforOperationComplete returns false.
        /// </summary>
        private void tab_MainTabCntrl_Selecting(object sender, TabControlCancelEventArgs e)
        {            
            if (!CheckforOperationComplete())
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Writes DisableAllSchdulers = 0 to the profile under the application's IBCOMMON folder,
        /// and only then calls GetNextScheduleTime(false), so the recalculation runs after the flag
        /// is cleared. A failure in either step is only traced.
        /// </summary>
        private void mnu_SchEnable_Click(object sender, System.EventArgs e)
        {
            GlobalOperation objGlobal = new GlobalOperation();
            Util objUtil = new Util(objGlobal.sLogPath, objGlobal.sEXEPath);
            try
            {
                objUtil.WriteUserProfile(objGlobal.sAppPath + "IBCOMMON\\", IBWINIDRIVEINI, ELMERAIDRIVE, "DisableAllSchdulers", "0");
                schControl.GetNextScheduleTime(false);
            }
            catch (Exception ex)
            {
                Write_Trace("mnu_SchEnable_Click: " + ex.Message);
            }
        }

        /// <summary>
        /// Writes PAUSEBACKUP = 0 to the same profile section, then sets the status label to a
        /// message formatted with UserDetails.strPortable. If the write throws, the label keeps its
        /// old text because the assignment comes after the write.
        /// </summary>
        private void mnu_SchResume_Click(object sender, System.EventArgs e)
        {
            GlobalOperation objGlobal = new GlobalOperation();
            Util objUtil = new Util(objGlobal.sLogPath, objGlobal.sEXEPath);
            try
            {
                objUtil.WriteUserProfile(objGlobal.sAppPath + "IBCOMMON\\", IBWINIDRIVEINI, ELMERAIDRIVE, "PAUSEBACKUP", "0");
                this.lbl_schstatus.Text = Util.GetMsg("View {0} Tray for details", UserDetails.strPortable);
            }
            catch (Exception ex)
            {
                Write_Trace("Menu_Resume_Click: " + ex.Message);
            }
        }

        /// <summary>
        /// The backup button's three handlers swap between the pressed, hover and normal images,
        /// and leaving the button always restores the normal one.
        /// </summary>
        private void pictBackupNow_MouseDown(object sender, MouseEventArgs e)
        {
            this.pictBackupNow.Image = Properties.Resources.ide_main_btn_backup_clk;
        }

        private void pictBackupNow_MouseHover(object sender, System.EventArgs e)
        {
            this.pictBackupNow.Image = Properties.Resources.ide_main_btn_backup_ovr;
        }

        private void pictBackupNow_MouseLeave(object sender, System.EventArgs e)
        {
            this.pictBackupNow.Image = Properties.Resources.ide_main_btn_backup_nor;
           
        }

        private void pic_Upgrade_MouseLeave(object sender, System.EventArgs e)
        {
            this.pic_Upgrade.Image = Properties.Resources.ide_pic_Upgrade_nor;
        }
        /// <summary>
        /// Only the left button shows the pressed image. This matches MouseUp, which acts only on a
        /// left release.
        /// </summary>
        private void pic_Upgrade_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.pic_Upgrade.Image = Properties.Resources.ide_pic_Upgrade_clk;
            }
        }

        /// <summary>
        /// The normal image is restored before UpgradeAccount runs, so the button already looks
        /// released while the upgrade step is in progress.
        /// </summary>
        private void pic_Upgrade_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.pic_Upgrade.Image = Properties.Resources.ide_pic_Upgrade_nor;
                UpgradeAccount();
            }
        }


        private void pic_RestoreLocal_MouseLeave(object sender, System.EventArgs e)
        {
            this.pic_RestoreLocal.Image = Properties.Resources.ide_btn_filebrowse_nor;
        }

        private void pictRestore_MouseHover(object sender, System.EventArgs e)
        {
            this.pictRestore.Image = Properties.Resources.ide_main_btn_restore_ovr;
        }

        private void pictRestore_MouseLeave(object sender, System.EventArgs e)
        {
            this.pictRestore.Image = Properties.Resources.ide_main_btn_restore_nor;
        }

        private void pictRestore_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.pictRestore.Image = Properties.Resources.ide_main_btn_restore_clk;
        }


        /// <summary>
        /// Makes sure the tray program is running and then sends it the WM_SCH_PROG message. The
        /// window is looked up by the title in UserDetails.strPrefWindow, and FindWindow returns 0
        /// when no such top-level window exists. The tray executable is started with the "min"
        /// argument when the window is missing or the executable is not running. It is started only
        /// if that file exists in the executable folder.
        /// </summary>
        private void pnl_SchBackup_Progress()
        {
            GlobalOperation objGlobal = new GlobalOperation();
            Util objUtil= new Util(objGlobal.sAppPath, objGlobal.sEXEPath);
            string _strPwindow = "";
            try
            {
                Int32 PrefWin = 0;
                PrefWin = FindWindow(null, UserDetails.strPrefWindow);
                _strPwindow=UserDetails.strTrayExeName;
                if(PrefWin == 0 || !objUtil.IsExeRunning(_strPwindow, false))
                {	
                    if(File.Exists(objGlobal.sEXEPath + _strPwindow)) 
                    {
                        Process.Start(objGlobal.sEXEPath + _strPwindow,"min");
                    }
                }
                // The window is looked up again after a 2 ms pause. A tray program that was just
                // launched counts only if its window already exists by then; otherwise no flag is
                // written and no message is sent.
                Thread.Sleep(2);
                PrefWin = FindWindow(null, UserDetails.strPrefWindow);
                if(PrefWin!=0)
                {
                    // The WM_SCH_PROG profile flag is set to 1 before the message goes out, so the
                    // flag is already stored when the window handles it. SendMessage does not
                    // return until that window has processed the message.
                    objUtil.WriteUserProfile(objGlobal.sAppPath+"IBCOMMON\\",IBWINIDRIVEINI,ELMERAIDRIVE,"WM_SCH_PROG","1");
                    SendMessage((IntPtr)PrefWin, WM_SCH_PROG, 0, 0);	
                }
            }
            catch (Exception Obj) 
            {
                Write_Trace("Error in Menu_Resume_Click, Reason: " + Obj.Message);
            }
        }

        private void pic_ArchiveCleanup_MouseLeave(object sender, System.EventArgs e)
        {
            this.pic_ArchiveCleanup.Image = Properties.Resources.ide_btn_archiveCleanup_nor;
        }

        private void pic_ArchiveCleanup_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.pic_ArchiveCleanup.Image = Properties.Resources.ide_btn_archiveCleanup_clk;
        }

        /// <summary>
        /// The back, close and minimize buttons each show the pressed image on press and restore
        /// the normal image on leave and on release. These handlers change only the image.
        /// </summary>
        private void pic_Back_MouseLeave(object sender, System.EventArgs e)
        {
            this.pic_Back.Image = Properties.Resources.ide_back_nor;
        }

        private void pic_Back_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.pic_Back.Image = Properties.Resources.ide_back_clk;
        }

        private void pic_Back_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.pic_Back.Image = Properties.Resources.ide_back_nor;
        }

        private void pic_Close_MouseLeave(object sender, System.EventArgs e)
        {
            this.pic_Close.Image = Properties.Resources.ide_pic_Close_nor;
        }

        private void pic_Close_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.pic_Close.Image = Properties.Resources.ide_pic_Close_clk;
        }

        private void pic_Close_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.pic_Close.Image = Properties.Resources.ide_pic_Close_nor;
        }

        private void pic_Minimize_MouseLeave(object sender, System.EventArgs e)
        {
                this.pic_Minimize.Image = Properties.Resources.ide_ico_minimize_nor;
        }

        private void pic_Minimize_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
                this.pic_Minimize.Image = Properties.Resources.ide_ico_minimize_clk;
        }

        private void pic_Minimize_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
                this.pic_Minimize.Image = Properties.Resources.ide_ico_minimize_nor;
        }

        private void pic_Maximize_MouseLeave(object sender, System.EventArgs e)
        {
        }

        private void pic_Maximize_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
        }

        private void pic_Maximize_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
        }

        /// <summary>
        /// The image is set on whichever control raised the event, so these handlers must be
        /// attached only to PictureBox controls. The as-cast gives null for any other sender, and
        /// the assignment would then throw.
        /// </summary>
        private void pictureBox12_MouseLeave(object sender, System.EventArgs e)
        {
            PictureBox obj = sender as PictureBox;
            obj.Image = Properties.Resources.ide_main_ico_delete_nor;
        }

        private void pictureBox12_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            PictureBox obj = sender as PictureBox;
            obj.Image = Properties.Resources.ide_main_ico_delete_clk;
        }

        private void pictureBox12_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            PictureBox obj = sender as PictureBox;
            obj.Image = Properties.Resources.ide_main_ico_delete_nor;
        }

        /// <summary>
        /// Uses the same sender-based pattern as the delete icons, but with the refresh images.
        /// </summary>
        private void pictureBox1111_MouseLeave(object sender, System.EventArgs e)
        {
            PictureBox pictObj = sender as PictureBox;
            pictObj.Image = Properties.Resources.ide_main_ico_refresh_nor;
        }

        private void pictureBox1111_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            PictureBox pictObj = sender as PictureBox;
            pictObj.Image = Properties.Resources.ide_main_ico_refresh_clk;
        }

        private void pictureBox1111_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            PictureBox pictObj = sender as PictureBox;
            pictObj.Image = Properties.Resources.ide_main_ico_refresh_nor;
        }

        

        #region ShareEvents
        
        /// <summary>
        /// Uses the same sender-based pattern for share icons, restoring the normal share image on
        /// leave and on release.
        /// </summary>
        private void pictTreeViewShare_MouseLeave(object sender, System.EventArgs e)
        {
            PictureBox pictObj = sender as PictureBox;
            pictObj.Image = Properties.Resources.ide_main_ico_share_nor;
        }
        private void pictTreeViewShare_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            PictureBox pictObj = sender as PictureBox;
            pictObj.Image = Properties.Resources.ide_main_ico_share_clk;
        }

        private void pictTreeViewShare_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            PictureBox pictObj = sender as PictureBox;
            pictObj.Image = Properties.Resources.ide_main_ico_share_nor;
        }
        #endregion ShareEvents

        #region Restore_Trash
        /// <summary>
        /// Leaving the trash picture also resets label2 to white, as label2_MouseLeave does. The
        /// picture and its caption therefore return to the normal look together, whichever one the
        /// pointer leaves.
        /// </summary>
        private void pictureBox1_MouseLeave(object sender, System.EventArgs e)
        {
            pictureBox1.Image = Properties.Resources.ide_main_ico_trash_nor;
            this.label2.ForeColor = System.Drawing.Color.White;
        }

        private void pictureBox1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            pictureBox1.Image = Properties.Resources.ide_main_ico_trash_clk;
        }

        private void pictureBox1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            pictureBox1.Image = Properties.Resources.ide_main_ico_trash_nor;
        }

        /// <summary>
        /// The put-back picture has the usual leave, press and release image swaps, set on
        /// pictureBox3 directly rather than on the sender.
        /// </summary>
        private void pictureBox3_MouseLeave(object sender, System.EventArgs e)
        {
            pictureBox3.Image = Properties.Resources.ide_main_ico_putback_nor;
        }

        private void pictureBox3_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            pictureBox3.Image = Properties.Resources.ide_main_ico_putback_clk;
        }

        private void pictureBox3_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            pictureBox3.Image = Properties.Resources.ide_main_ico_putback_nor;
        }


        private void Restore_Trash_MouseLeave(object sender, System.EventArgs e)
        {
            PictureBox obj = sender as PictureBox;
            obj.Image = Properties.Resources.ide_main_ico_restore_nor;
        }

        /// <summary>
        /// The restore icon's MouseUp does nothing, so the pressed image set here stays until
        /// MouseLeave restores the normal one.
        /// </summary>
        private void Restore_Trash_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            PictureBox obj = sender as PictureBox;
            obj.Image = Properties.Resources.ide_main_ico_restore_clk;
        }

        private void Restore_Trash_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
        }

        private void label2_MouseLeave(object sender, System.EventArgs e)
        {
            this.label2.ForeColor = System.Drawing.Color.White;
            this.pictureBox1.Image = Properties.Resources.ide_main_ico_trash_nor;
        }

        /// <summary>
        /// Pressing the caption forwards to the picture's MouseDown with a null sender and null
        /// arguments. That handler reads neither, because it sets pictureBox1 directly, so the
        /// nulls are harmless.
        /// </summary>
        private void label2_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.label2.ForeColor = System.Drawing.Color.White;
            pictureBox1_MouseDown(null, null);
        }

        /// <summary>
        /// Releasing the caption restores the picture's normal image through pictureBox1_MouseUp,
        /// again passing nulls that handler does not read.
        /// </summary>
        private void label2_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            pictureBox1_MouseUp(null, null);
        }
        #endregion Restore_Trash

        private void pictBkpstop_MouseLeave(object sender, System.EventArgs e)
        {    
            pictBkpstop.Image = Properties.Resources.ide_ico_stop_nor;
        }

        private void pictBkpstop_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {             
            pictBkpstop.Image = Properties.Resources.ide_ico_stop_clk;
        }

        /// <summary>
        /// The normal image comes back for any button. StopTransfer runs only on a left release,
        /// with the "backup" operation name and the backup_term.txt file name.
        /// </summary>
        private void pictBkpstop_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {    
            pictBkpstop.Image = Properties.Resources.ide_ico_stop_nor;
            if (e.Button == MouseButtons.Left)
                StopTransfer("backup", "backup_term.txt");
        }

        /// <summary>
        /// The leave image depends on bPauseBackup: while backup is paused the button shows the
        /// resume icon, and otherwise the pause icon.
        /// </summary>
        private void pictBkpPauseRes_MouseLeave(object sender, System.EventArgs e)
        {
            if (bPauseBackup == true)
                pictBkpPauseRes.Image = Properties.Resources.ide_ico_resume_nor;
            else
                pictBkpPauseRes.Image = Properties.Resources.ide_ico_pause_nor;
        }

        private void pic_StopOperartion_MouseHover(object sender, System.EventArgs e)
        {
            this.pic_StopOperartion.Image = Properties.Resources.ide_ico_stop_ovr;
        }

        private void pic_StopOperartion_MouseLeave(object sender, System.EventArgs e)
        {
            this.pic_StopOperartion.Image = Properties.Resources.ide_ico_stop_nor;
        }

        private void pic_StopOperartion_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.pic_StopOperartion.Image = Properties.Resources.ide_ico_stop_clk;
        }

        /// <summary>
        /// Any movement over the control resets it to the normal image, so the hover and pressed
        /// images set above show only until the pointer next moves.
        /// </summary>
        private void pic_StopOperartion_MouseMove(object sender, MouseEventArgs e)
        {
            this.pic_StopOperartion.Image = Properties.Resources.ide_ico_stop_nor;
        }

        private void pictReststop_MouseLeave(object sender, System.EventArgs e)
        {
            pictReststop.Image = Properties.Resources.ide_ico_stop_nor;
        }

        private void pictReststop_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            pictReststop.Image = Properties.Resources.ide_ico_stop_clk;
        }

        /// <summary>
        /// Works like the backup stop button, but StopTransfer receives "restore" and
        /// restore_term.txt, and only a left release triggers it.
        /// </summary>
        private void pictReststop_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            pictReststop.Image = Properties.Resources.ide_ico_stop_nor;
            if (e.Button == MouseButtons.Left)
                StopTransfer("restore", "restore_term.txt");
        }

        /// <summary>
        /// A left click on the user name opens the login screen in its "DisConnect" mode, but only
        /// while the shared UserDetails object reports a logged-in user. Other clicks do nothing.
        /// </summary>
        private void lbl_UserName_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    if (UserDetails.GetUserDetailsObj().bLogedin)
                    {
                        ShowLoginScreen("DisConnect", "");
                    }
                }
            }
            catch (Exception ex)
            {
                // The trace helper is created only inside the catch, so the normal path builds
                // nothing. The full exception text, including the stack trace, is logged rather
                // than just the message.
                GlobalOperation objGlobal = new GlobalOperation();
                Util objUtil = new Util(objGlobal.sLogPath, objGlobal.sEXEPath);
                objUtil.Write_Trace("Error in lbl_UserName_MouseUp. Reason: " + ex.ToString());
                objUtil = null;
            }

        }

        #region Local Backup
        /// <summary>
        /// Rebuilds the portable drive list from scratch. Removable drives are inserted at the
        /// front in the order found, with count marking the next front slot, and all other drives
        /// are appended. For example, fixed C, removable E and removable F give E, F, C.
        /// </summary>
        private void AddDrivestocombobox()
        {
            int count = 0;
            try
            {
                // Clearing the items also drops the current selection. DropDownClosed restores a
                // selection by choosing the first item when nothing is picked.
                this.cmbbox_PortableDrive.Items.Clear();

                foreach (string volume in Environment.GetLogicalDrives())
                {
                    // Each entry from Environment.GetLogicalDrives looks like "C:\", so dropping
                    // the last two characters leaves the bare letter, e.g. "E:\" becomes "E". The
                    // combo box and the saved "PortableDrive" setting both hold only this letter.
                    // A mount point, such as "/", is kept whole.
                    string shortDrive = volume.Length == 3 && volume.EndsWith(":\\") ? volume.Substring(0, 1) : volume;
                    // If building DriveInfo or reading DriveType throws for one drive, the loop
                    // ends, and the list keeps only the drives added before it.
                    DriveInfo di = new DriveInfo(shortDrive);
                    if (di.DriveType == DriveType.Removable)
                    {
                        this.cmbbox_PortableDrive.Items.Insert(count, shortDrive);
                        count++;
                    }
                    else
                    {
                        this.cmbbox_PortableDrive.Items.Add(shortDrive);
                    }
                }
            }
            catch (Exception excp)
            {
                Write_Trace("AddDrivestocombobox: " + excp.Message);
            }
        }

        /// <summary>
        /// The list is rebuilt each time it drops down, so it shows drives attached or removed
        /// since it was last opened.
        /// </summary>
        private void cmbbox_PortableDrive_DropDown(object sender, System.EventArgs e)
        {
            AddDrivestocombobox();
        }

        private void cmbbox_PortableDrive_DropDownClosed(object sender, System.EventArgs e)
        {
            try
            {
                // When the list closes with no choice, the first entry is selected. After
                // AddDrivestocombobox, that is the first removable drive if there is one.
                if (cmbbox_PortableDrive.Items.Count > 0 && cmbbox_PortableDrive.SelectedItem == null)
                {
                    cmbbox_PortableDrive.SelectedIndex = 0;
                }
            }
            catch (Exception excp)
            {
                Write_Trace("cmbbox_PortableDrive_DropDownClosed: " + excp.Message);
            }
        }

        /// <summary>
        /// Builds the local backup folder from the selected letter: DriveRoot of the letter, then
        /// UserDetails.strPortablePath, then a trailing backslash. Called from another thread, it
        /// re-runs itself on the UI thread through Invoke and converts the returned object back to
        /// a string.
        /// </summary>
        public string GetPortablePath()
        {
            String _strPortablePath="";
            GlobalOperation objGlobal = new GlobalOperation();
            try
            {
         
                if (this.cmbbox_PortableDrive.InvokeRequired)
                {
                    return this.Invoke(new PortableDelegate(GetPortablePath)).ToString();
                }
                else
                {
                    // With nothing selected, SelectedIndex is -1 and indexing Items throws, which
                    // the catch turns into "". An empty item text instead shows a non-modal
                    // message and also returns "".
                    if (this.cmbbox_PortableDrive.Items[this.cmbbox_PortableDrive.SelectedIndex].ToString() != "")
                    {
                        _strPortablePath = DriveRoot(this.cmbbox_PortableDrive.Items[this.cmbbox_PortableDrive.SelectedIndex].ToString()) + UserDetails.strPortablePath + "\\";
                    }
                    else
                    {
                        MessageBoxForm frmMsgBox = new MessageBoxForm();
                        frmMsgBox.SetMessage("Please select a drive for local backup.", "ok");
                        frmMsgBox.Show();
                    }

                    return _strPortablePath;
                }
            }
            catch (Exception Excp)
            {
                Write_Trace("GetPortablePath: " + Excp.Message);
                return "";
            }
        }
        #endregion

        /// <summary>
        /// Looks up the install folder of another program from the uninstall registry key named
        /// after AppID. HKEY_LOCAL_MACHINE is read first, and HKEY_CURRENT_USER is read if that
        /// read throws or returns null.
        /// </summary>
        private string GetPathInstalled(String AppID)
        {
           
            string strInstallPath = "";
            GlobalOperation objGlobal = new GlobalOperation();
            Util objUtil = new Util(objGlobal.sLogPath, objGlobal.sEXEPath);
            try
            {
                object objInstallPath = null;

                try
                {
                    objInstallPath = objUtil.ReadFromRegistry("HKEY_LOCAL_MACHINE", Util.GetMsg("Software\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\{0}_is1", AppID), "Inno Setup: App Path");
                }
                catch
                {
                    objInstallPath = objUtil.ReadFromRegistry("HKEY_CURRENT_USER", Util.GetMsg("Software\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\{0}_is1", AppID), "Inno Setup: App Path");
                }

                if (objInstallPath == null)
                {
                    objInstallPath = objUtil.ReadFromRegistry("HKEY_CURRENT_USER", Util.GetMsg("Software\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\{0}_is1", AppID), "Inno Setup: App Path");
                }

                // When both hives give null, strInstallPath stays empty, and callers treat "" as
                // not installed. An exception from the fallback read also ends in "".
                if (objInstallPath != null)
                {
                    strInstallPath = objInstallPath.ToString();
                }


                objUtil = null;

                
                return strInstallPath;
            }
            catch (Exception Excp)
            {
                Write_Trace("Error in Main_UI.GetPathInstalled: " + Excp.Message);
                return "";
            }
        }
        
        /// <summary>
        /// Opens the related program. The StrPrevID resource supplies the id whose install folder
        /// is looked up. When a folder is found, UserDetails.IDRIVEAPPLICATION (2 or 3) selects the
        /// window title and executable to use, and any other value does nothing. An open window is
        /// brought to the front; otherwise the executable in the install folder is started, or a
        /// download address is opened if that file is missing. With no install folder, the
        /// DownloadLink resource is opened when it is not empty.
        /// </summary>
        private void pic_BriveDorOnlineBackup_Click(object sender, System.EventArgs e)
        {
            string _strPrevAppId="";
            string _strPrevApppath="";
            try
            {
               
               if (ResourceDictionary.Resources.GetResource("StrPrevID").Length>0)
                   {
                       _strPrevAppId=ResourceDictionary.Resources.GetResource("StrPrevID");
                   }
                   // An empty StrPrevID leaves the id as "", and the registry lookup still runs
                   // with it.
                   _strPrevApppath=GetPathInstalled(_strPrevAppId);
                   if (_strPrevApppath!="")
                   {
                       Int32 IWin;
                       if (UserDetails.IDRIVEAPPLICATION==2)
                       {
                           IWin= FindWindow(null, "BriveDor");
                           if(IWin == 0) 
                           {	
                               if (File.Exists(_strPrevApppath + "\\idwindows_600.exe"))
                               {
                                   Process.Start(_strPrevApppath + "\\idwindows_600.exe");
                               }
                               else
                               {
                                   Process.Start("https://www.vendor.example/thankyou_win.htm");
                               }
                           }
                           else
                           {
                               SetForegroundWindow(IWin);
                           }
                           
                       }
                       else if (UserDetails.IDRIVEAPPLICATION==3)
                       {
                           IWin= FindWindow(null, "ElmeRa for Windows");
                           if (IWin == 0)
                           {	
                               if (File.Exists(_strPrevApppath + "\\ElmeRaForWindows_955.exe"))
                               {
                                   Process.Start(_strPrevApppath + "\\ElmeRaForWindows_955.exe");
                               }
                               else
                               {
                                   Process.Start("http://www.vendor.example/win/downloads/setup.exe");
                               }
                           }
                           else
                           {
                               SetForegroundWindow(IWin);
                           }
                       }
                   }
                   else if(ResourceDictionary.Resources.GetResource("DownloadLink").Length>0)
                   {
                       Process.Start(ResourceDictionary.Resources.GetResource("DownloadLink"));
                   }
            }
            catch(Exception Excp)
            {
                Write_Trace("Error in Main_UI.pic_BriveDorOnlineBackup_Click: " + Excp.Message);                
            }
            
            

        }

        /// <summary>
        /// Returns false when the selected drive already belongs to the user's backup set, which is
        /// read from BackSetData.txt in the user's IBCOMMON folder. A missing or unreadable file,
        /// or an empty set, counts as valid.
        /// </summary>
        private bool IsDestPathValid()
        {
            string strPortableDrive = "";
            string _strChkStrLine = "";
            try
            {
                GlobalOperation objGlobal = new GlobalOperation();
                Util objUtil = new Util(objGlobal.sLogPath, objGlobal.sEXEPath);

                if (File.Exists(objGlobal.sAppPath + "\\IBCOMMON\\" + objGlobal.sUsername + "\\BackSetData.txt") &&
                    objUtil.Read_File(objGlobal.sAppPath + "\\IBCOMMON\\" + objGlobal.sUsername, "\\BackSetData.txt", ref _strChkStrLine))
                {

                    // With nothing selected, the first item is chosen. An empty list makes the
                    // indexing throw, and the catch then returns false.
                    if (cmbbox_PortableDrive.SelectedIndex < 0)
                    {
                        cmbbox_PortableDrive.SelectedIndex = 0;
                    }
                    strPortableDrive = cmbbox_PortableDrive.Items[cmbbox_PortableDrive.SelectedIndex].ToString().Trim();

                    if (_strChkStrLine.Trim() == "")
                    {
                        return true;
                    }
                    else if (_strChkStrLine.Contains(DriveRoot(strPortableDrive) + (char)(8)) || _strChkStrLine.EndsWith(DriveRoot(strPortableDrive)) || _strChkStrLine.Contains(GetPortablePath()))
                    {
                        // The drive is rejected if its root appears followed by the character with
                        // code 8, ends the set text, or if the set contains the full portable
                        // path. Together, the first two tests match the root only as a whole
                        // entry, not as the start of a longer path such as a folder on that drive.
                        return false;
                    }
                }
                return true;
            }
            catch (Exception excpt)
            {
                Write_Trace("Error in Main_UI.IsDestPathValid: " + excpt.Message);
                return false;
            }
        }

        /// <summary>
        /// Validates and stores a new portable drive choice, and does nothing while the form is
        /// hidden or no user is logged in. The saved PortableDrive setting, cut to its first
        /// character, is compared with the new text. Checks then run in order: backup-set clash,
        /// unchanged drive, write access, then a confirmation driven by CheckforfilesinDrive on the
        /// old drive. Each refusal puts the saved letter back and returns before anything is
        /// written.
        /// </summary>
        private void cmbbox_PortableDrive_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!this.Visible || !UserDetails.GetUserDetailsObj().bLogedin)
                return;
            GlobalOperation objGlobal = new GlobalOperation();
            Util objUtil = new Util(objGlobal.sLogPath, objGlobal.sEXEPath);
            string Availdrive = "";
            objUtil.ReadUserProfile(objGlobal.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "PortableDrive", ref Availdrive);
            if (Availdrive.Length > 0) 
            {
                Availdrive = Availdrive[0].ToString();
            }
            // bPermission is set just before the write-access refusal resets the text to the saved
            // letter. When that reset selects the saved item and this handler runs again, the flag
            // is cleared here and the handler returns without repeating the checks.
            if (Availdrive.ToLower() == cmbbox_PortableDrive.Text.ToLower() && bPermission == true)
            {
                bPermission = false;
                return;
            }
            
            // An empty saved setting, as on the first choice, skips every check, and the new
            // letter is written directly.
            if (Availdrive != "")
            {
                if (!IsDestPathValid())
                {
                    MessageBoxForm frmMsgBox = new MessageBoxForm();
                    frmMsgBox.SetMessage(Util.GetMsg("You cannot select '{0}' drive as your portable backup location. Reason: The selected drive is part of your backup set.", cmbbox_PortableDrive.Text), "ok");
                    frmMsgBox.Show();
                    cmbbox_PortableDrive.Text = Availdrive;
                    return;

                }
                // Returns early when the trimmed text equals the saved letter, for example after
                // the backup-set check has put the saved drive back. This comparison is
                // case-sensitive, unlike the one above.
                if (Availdrive == cmbbox_PortableDrive.Text.Trim())
                {
                    return;
                }
                
                if (objUtil.ChkforWriteAccess_Folder(DriveRoot(cmbbox_PortableDrive.Text)) == false)
                {
                    bPermission = true;
                    MessageBoxForm frmMsgBox = new MessageBoxForm();
                    frmMsgBox = new MessageBoxForm();
                    frmMsgBox.SetMessage(Util.GetMsg("You cannot select '{0}'. Reason: Write permission is denied.", cmbbox_PortableDrive.Text), "ok");
                    frmMsgBox.Show();
                    cmbbox_PortableDrive.Text = Availdrive;
                    return;
                }

                // The user is asked to confirm the move only when CheckforfilesinDrive returns
                // true for the old drive. A No answer puts the old letter back, while Yes or a
                // false result goes on to save.
                if (CheckforfilesinDrive(Availdrive, objGlobal, objUtil))
                {
                    MessageBoxForm frmMsgBox = new MessageBoxForm();
                    frmMsgBox.SetMessage(Util.GetMsg("Do you want to change the local backup location from '{0}' drive to '{1}' drive?\n\nNote: Portable data and storage usage display may not be appropriate if you change your local backup location.", new string[] { Availdrive, cmbbox_PortableDrive.Text }), "YesNo");

                    DialogResult dlgResult = frmMsgBox.ShowDialog();
                    if (dlgResult == DialogResult.No)
                    {
                        cmbbox_PortableDrive.Text = Availdrive;
                        return;
                    }
                }
            }
            // The new letter is saved before the refreshes, so DisplayMPCname, the refresh handler
            // and GetPortableQuato all run after the setting has changed.
            objUtil.WriteUserProfile(objGlobal.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "PortableDrive", cmbbox_PortableDrive.Text);
            DisplayMPCname();
            pictureBox1111_Click(sender, e);
            GetPortableQuato();
        }

        /// <summary>
        /// Returns the result of EVSDelete.DeleteFolder for the folder formed from DriveRoot,
        /// strPortablePath and GlobalOp.sUsername on the given drive. Any exception gives false,
        /// which lets the drive change go ahead without the confirmation.
        /// </summary>
        private bool CheckforfilesinDrive(string strDriveLetter, GlobalOperation GlobalOp, Util objUtil)
        {
            try
            {
                EVSDelete objEVSDelete = new EVSDelete(ref listView_Search, true, null);
                if (objEVSDelete.DeleteFolder(DriveRoot(strDriveLetter) + UserDetails.strPortablePath + "\\" + GlobalOp.sUsername, false, objUtil, true))
                {
                    return true;
                }
                return false;
            }
            catch (Exception excpt)
            {
                Write_Trace("Error in Main_UI.CheckforfilesinDrive: " + excpt.Message);
                return false;
            }
        }

        /// <summary>
        /// Shows the size that EVSGetFolderSize reports for "/", using the form's objGlobal field
        /// rather than a local instance. An empty size is shown as "0kb". Failures only reach the
        /// trace log and leave the label's old text.
        /// </summary>
        public void GetPortableQuato()
        {
           
            try
            {
                EVSGetFolderSize objSearch = new EVSGetFolderSize("/",objGlobal);
                string strSize = "";
                strSize = objSearch.cont_GetFolderSize(false);
                if (strSize == "")
                {
                    strSize = "0kb";
                }

                this.lblStorageSpace.Text = "Space used on your device: " + strSize;
                
            }
            catch (Exception Excp)
            {
                Write_Trace("GetPortableQuato :  " + Excp.Message);
            }

        }

        private void lblStorageSpace_SizeChanged(object sender, System.EventArgs e)
        {

            try
            {
                // Keeps the label right-aligned 20 pixels left of the online backup button and 6
                // pixels below its top, so longer text grows leftward. For example, a button at
                // Left 600 and a 180-pixel label give X = 400. Any exception is ignored.
                lblStorageSpace.Location = new System.Drawing.Point(pic_BriveDorOnlineBackup.Left - lblStorageSpace.Width - 20, pic_BriveDorOnlineBackup.Top + 6);
            }
            catch { }

        }

        private void lblStorageSpace_Click(object sender, System.EventArgs e)
        {
            GetPortableQuato();
        }

        /// <summary>
        /// IsReindexingComplete acts as a guard: a click while it is false returns at once. It is
        /// set to false before the confirmation and stays false until the dialog is declined, the
        /// rebuild ends, or an exception is caught. Each of those paths sets it back to true.
        /// </summary>
        private void mnu_Reindex_Click(object sender, System.EventArgs e)
        {
            GlobalOperation objGlobal = new GlobalOperation();
            Util objUtil = new Util(objGlobal.sLogPath, objGlobal.sEXEPath);
            try
            {
                if (m_OperComplete.IsReindexingComplete == false)
                {
                    return;
                }
                else
                {
                    m_OperComplete.IsReindexingComplete = false;
                }

                MessageBoxForm frmMsgBox = new MessageBoxForm();
                frmMsgBox.SetMessage("This operation will rearrange and verify integrity of your portable data. This may take several minutes. Would you like to proceed?\n\n Note: During re-indexing you cannot perform Backup, Restore, Delete and Search operations.", "YesNo");

                DialogResult dlgResult = frmMsgBox.ShowDialog();
                if (dlgResult == DialogResult.Yes)
                {
                    WriteLog dbRecreate = new WriteLog();
                    // The rebuild runs on its own thread and is passed the message box form. The
                    // UI thread then pumps messages with DoEvents every 20 ms until the thread
                    // ends, so the window keeps painting while this handler waits.
                    Thread thRecreation = new Thread(() => dbRecreate.DBRecreation(frmMsgBox));
                    thRecreation.Start();
                    ShowProcessing(true, "Re-Indexing Database");

                    do
                    {
                        Thread.Sleep(20);
                        Application.DoEvents();
                    } while (thRecreation.IsAlive == true);
                    // After the rebuild thread ends, the storage label and the remote tree are
                    // refreshed.
                    m_OperComplete.IsReindexingComplete = true;
                    GetPortableQuato();
                    RefreshTree(_treeView_Remote);
                }
                m_OperComplete.IsReindexingComplete = true;
            }
            catch (Exception excpt)
            {
                m_OperComplete.IsReindexingComplete = true;
                Write_Trace("mnu_Reindex_Click: " + excpt.Message);
            }
        }

        private void cmbbox_PortableDrive_Click(object sender, EventArgs e)
        {
            
        }

        private void FilterLogFiles_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The filter items are the past 1 week, 2 weeks, 1 month and the beginning of time.
            int[] arrDays = { 7, 14, 31, 90 };
            // A SelectedIndex of -1, meaning nothing is chosen, falls back to 7 days; otherwise
            // the index selects the day count. For example, index 2 gives 31, and logViewer then
            // loads that many days of logs.
            m_LogFilterDays = FilterLogFiles.SelectedIndex >= 0 ? arrDays[FilterLogFiles.SelectedIndex] : 7;
            logViewer.LoadLogs(m_LogFilterDays);
        }

        private void cmbbox_PortableDrive_Click_1(object sender, EventArgs e)
        {

        }




        /// <summary>
        /// Opens the help address for what is on screen. Tab 0 uses HelpBackupLink. Tab 1 uses the
        /// search, trash or restore link depending on which icon panel is visible, with search
        /// checked first. Tab 2 uses HelpSchLink when the scheduler control is visible and
        /// HelpLogLink otherwise, and tab 3 uses HelpLogLink. Any other index uses HelpDefaultLink.
        /// Only some branches check that the resource is non-empty before starting it.
        /// </summary>
        private void pictHelp_Click(object sender, EventArgs e)
        {

             try
                {
                    int _iTabSelectedIndex = this.tab_MainTabCntrl.SelectedIndex;
                    switch (_iTabSelectedIndex)
                    {
                        case 0:
                            if (ResourceDictionary.Resources.GetResource("HelpBackupLink").Length > 0)
                            {
                                Process.Start(ResourceDictionary.Resources.GetResource("HelpBackupLink"));
                            }
                           break;
                        case 1:
                                    if (pnl_SearchIcons.Visible)
                                    {
                                        if (ResourceDictionary.Resources.GetResource("HelpSearchLink").Length > 0)
                                        {
                                            Process.Start(ResourceDictionary.Resources.GetResource("HelpSearchLink"));
                                        }
                                    }
                                    else if (pnl_TrashIcons.Visible)
                                    {
                                        Process.Start(ResourceDictionary.Resources.GetResource("HelpTrashLink"));
                                    }
                                    else
                                    {
                                        if (ResourceDictionary.Resources.GetResource("HelpRestoreLink").Length > 0)
                                        {
                                            Process.Start(ResourceDictionary.Resources.GetResource("HelpRestoreLink"));
                                        }
                                    }
                            break;
                        case 2:
                                    if (schControl.Visible)
                                    {
                                        Process.Start(ResourceDictionary.Resources.GetResource("HelpSchLink"));
                                    }
                                    else
                                    {
                                        Process.Start(ResourceDictionary.Resources.GetResource("HelpLogLink"));
                                    }
                            break;
                        case 3:
                            Process.Start(ResourceDictionary.Resources.GetResource("HelpLogLink"));
                            break;
                        default:
                            if (ResourceDictionary.Resources.GetResource("HelpDefaultLink").Length > 0)
                            {
                                Process.Start(ResourceDictionary.Resources.GetResource("HelpDefaultLink"));
                            }
                            break;

                    }

                    
                }
                catch (Exception excp)
                {
                    // As in the user name handler, the trace helper is created only when an error
                    // occurs, and it is released right after the message is written.
                    GlobalOperation objGlobal = new GlobalOperation();
                   Util objUtil= new Util(objGlobal.sLogPath, objGlobal.sEXEPath);
                    objUtil.Write_Trace("Error in Main_UI.pictHelp_Click: " + excp.Message);                   
                    objUtil = null;
                }
        }

        /// <summary>
        /// Sets the pressed help image, ignoring any exception.
        /// </summary>
        private void pictHelp_MouseDown(object sender, MouseEventArgs e)
        {            
                try
                {
                    pictHelp.Image = Properties.Resources.ide_ico_help_clk;
                }
                catch { }
        }


    }
}
