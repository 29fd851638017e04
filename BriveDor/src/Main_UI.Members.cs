/*
 * Main form members that persist user settings, create local folders, edit the backup location
 * name and show operation summaries, plus interop structs, delegates and static state shared by
 * every Main_UI instance. Settings go through Util.ReadUserProfile and WriteUserProfile under a
 * path built from GlobalOperation.sAppPath, or sLogPath in one handler, and IBCOMMON, with the
 * AUTOPAUSECHECK key choosing which section holds the bandwidth value. The scroll handler writes
 * the bandwidth and the visibility handler reads it back from the same section. The backup
 * location name is kept in IBMPC.txt under the per-user folder: the edit-icon click loads it into
 * textBox_MPC and leaving the box writes it back. The summary dialogs may be called from worker
 * threads and re-invoke themselves on the form's thread before showing anything.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Net.NetworkInformation;
using System.Diagnostics;
using obrovex;
using System.Text;
using ListViewControl;
using LogViewerControl;
using SchedulerControl;
using TreeView.Controls;
using TreeView.Controls.Tree;
using TreeView.Controls.Tree.NodeControls;
using System.Windows.Forms.VisualStyles;
using System.Net.Security;
using System.Net.Sockets;
using System.Drawing;
using System.Security.Principal;


namespace BriveDor
{
    public partial class Main_UI : Form
    {
        /// <summary>
        /// Sequential layout keeps the fields in declared order so the struct matches the Win32
        /// COPYDATASTRUCT used with WM_COPYDATA; reordering or adding fields would break
        /// marshalling.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            /// <summary>
            /// Byte count of the block that lpData points to.
            /// </summary>
            public int cbData;
            public IntPtr lpData;
        }

        /// <summary>
        /// One path string per named source; as a struct, every field starts out null until
        /// assigned.
        /// </summary>
        public struct STRUCTAUTOFILELIST
        {
            public string sGetLotusNotes;
            public string sGetYahooPath;
            public string sGetMSNPath;
            public string sGetDesktopPath;
            public string sGetMyDocumentsPath;
            public string sGetMyMusicPath;
            public string sGetMyPicturesPath;
            public string sGetMyVideosPath;
            public string sGetMyFavouritesPath;
            public string sGetOutlkExpAddrBookPath;
            public string sGetMozillaPath;
            public string sGetAutoOutlkExpPath;
            public string sGetAutoMSOutlkPath;
        }

        /// <summary>
        /// Pairs a folder path with a size held as a long; DateTime here is a long, not a
        /// System.DateTime, so any conversion is up to the code that reads it.
        /// </summary>
        public struct FolderSizeList
        {
            public string Folderpath;
            public long FolderSize;
            public long DateTime;
            public int EnumStatus;
        }

        private delegate void AddItemCallback();
        private delegate void ChangeTabIndex();
        private delegate string PortableDelegate();
        /// <summary>
        /// Mirrors a window-procedure signature, with int handle and message and pointer-sized
        /// parameters.
        /// </summary>
        private delegate int Win32WndProc(int hWnd, int msg, IntPtr Wparam, IntPtr lparam);
        private delegate void valueDelegate();

        #region Manage Search pages

        /// <summary>
        /// Static lists seeded with a single "0" entry, so they are never empty at start and are
        /// shared by all Main_UI instances.
        /// </summary>
        private static List<string> SearchPages = new List<string>() { "0" };
        private static List<string> SearchRefIds = new List<string>() { "0" };
        public struct SearchPage
        {
            /// <summary>
            /// Static fields inside a struct give one process-wide start and end value, both empty
            /// until set.
            /// </summary>
            public static string m_SearchPageStart = "";
            public static string m_SearchPageEnd = "";
        }
        public static bool m_bRefreshRemoteTree = false;

        #endregion

        #region Quaota
        /// <summary>
        /// Static, so the flag is shared across instances and starts true.
        /// </summary>
        public static bool bShowQuotaExceed = true;
        /// <summary>
        /// Offers an account upgrade once storage is used up, skipping the dialog entirely when
        /// IsShowUpgradeSubAcc returns true.
        /// </summary>
        public void DisplayQuaotaUpgradeConfirmation()
        {
            GlobalOperation objGlobal = new GlobalOperation();

            try
            {
                if (!IsShowUpgradeSubAcc())
                {
                    MessageBoxForm objMessageBoxForm = new MessageBoxForm();
                    objMessageBoxForm.SetMessage("You have utilized the allocated storage space. For further backups, upgrade your account.", "upgradecontinue:icon:quotaexceed");
                    System.Windows.Forms.DialogResult result = objMessageBoxForm.ShowDialog();

                    // Only a Yes result leads to UpgradeAccount; any other way of closing the
                    // dialog does nothing further.
                    if (result == DialogResult.Yes)
                    {
                        UpgradeAccount();
                    }
                }
            }
            catch (Exception ex)
            {
                Write_Trace("DisplayQuaotaUpgradeConfirmation: " + ex.Message);
            }
        }
        #endregion

        #region Private data members

        public static bool STOP_PORTABLE_DELETE = false;

        /// <summary>
        /// Static progress values that start at 0 and are shared by every instance.
        /// </summary>
        private static double BACKUP_DUMMY_PROGRESS = 0;
        private static double RESTORE_DUMMY_PROGRESS = 0;

        #endregion

        #region Class events

        /// <summary>
        /// MouseUp and MouseLeave both restore the normal image while hover shows the over image;
        /// any exception from loading the resource is swallowed and leaves the current image in
        /// place.
        /// </summary>
        private void pictHelp_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                pictHelp.Image = BriveDor.Properties.Resources.ide_ico_help_nor;
            }
            catch
            {
            }
        }

        private void pictHelp_MouseHover(object sender, EventArgs e)
        {
            try
            {
                pictHelp.Image = BriveDor.Properties.Resources.ide_ico_help_ovr;
            }
            catch
            {
            }
        }

        private void pictHelp_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                pictHelp.Image = BriveDor.Properties.Resources.ide_ico_help_nor;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds Authentication from the log and executable paths, reads the proxy setting and
        /// passes it with the credentials to Cont_login; any exception is only traced.
        /// </summary>
        public void Execute_Cont_Login(string sUserName, string sPassword)
        {
            string ssOutValue = "";
            bool IsProxy = false;

            try
            {
                GlobalOperation objGlobal = new GlobalOperation();
                Authentication objauth = new Authentication(objGlobal.sLogPath, objGlobal.sEXEPath);
                IsProxy = objGlobal.GetProxyStatus();
                objauth.Cont_login(sUserName, sPassword, IsProxy, ref ssOutValue);
            }
            catch (Exception sVal)
            {
                Write_Trace("Error in main_UI.Execute_Cont_Login: " + sVal.Message);
            }
        }

        /// <summary>
        /// Passes false, so after the default set is created no second prompt to continue a backup
        /// appears.
        /// </summary>
        private void lbl_WaterMarkBkpset_Click(object sender, EventArgs e)
        {
            SetDefaultBackupSet(false);
        }

        /// <summary>
        /// Asks whether to auto-select backup items; IsBackupStarted adds a second prompt that can
        /// start the backup right away.
        /// </summary>
        private void SetDefaultBackupSet(bool IsBackupStarted)
        {
            try
            {
                MessageBoxForm objMessageBoxForm = new MessageBoxForm();
                objMessageBoxForm.SetMessage(Util.GetMsg("There are no files / folders selected for backup. Would you like {0} to automatically select the files / folders for backup?", UserDetails.strPortable), "YesNo");
                System.Windows.Forms.DialogResult Result = objMessageBoxForm.ShowDialog();

                if (Result == DialogResult.Yes)
                {
                    // Order matters: the default set is created first, then LoadBackupSet reloads
                    // it, and only then does traverse run over what was loaded.
                    CreateDefaultBackupset();
                    LoadBackupSet();
                    traverse();
                    // With IsBackupStarted true, Yes on the second prompt calls pictBackup_Now and
                    // No returns without starting.
                    if (IsBackupStarted)
                    {
                        objMessageBoxForm = new MessageBoxForm();
                        objMessageBoxForm.SetMessage("Would you like to continue the backup operation?", "YesNo");
                        Result = objMessageBoxForm.ShowDialog();

                        if (Result == DialogResult.Yes)
                        {
                            pictBackup_Now();
                        }
                        else
                        {
                            return;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                Write_Trace("Error in lbl_WaterMarkBkpset_Click: " + ex.Message);
            }
        }

        /// <summary>
        /// Acts as a toggle: if any of the three visual-help images is showing it calls
        /// CloseDisconnectForm, otherwise it shows the help for the current tab.
        /// </summary>
        private void lbl_VisualHelp_Click(object sender, EventArgs e)
        {
            try
            {
                if (pict_VisualBkp1.Visible || pict_VisualRest1.Visible || pic_VisHlpSch1.Visible)
                {
                    CloseDisconnectForm();
                }
                else
                {
                    // Tab 0 shows Backup help, tab 1 shows Restore help only while the remote tree
                    // is visible, and tab 2 shows schedule help; any other tab shows nothing.
                    if (tab_MainTabCntrl.SelectedIndex == 0)
                    {
                        ShowHideVisualImg(true, "Backup", true);

                    }
                    else if (tab_MainTabCntrl.SelectedIndex == 1 && _treeView_Remote.Visible)
                    {
                        ShowHideVisualImg(true, "Restore", true);

                    }
                    else if (tab_MainTabCntrl.SelectedIndex == 2)
                    {
                        ShowHideVisualImg(true, "schedule", true);
                    }
                }
            }
            catch (Exception ex)
            {
                Write_Trace("Error in lbl_VisualHelp_Click: " + ex.Message);
            }
        }

        /// <summary>
        /// Updates the percentage label on every scroll and stores the value in the AUTOPAUSE
        /// section when AUTOPAUSECHECK is "1", otherwise in the IBACKUPIDRIVE section.
        /// </summary>
        private void sliderBandwidth_Scroll(object sender, EventArgs e)
        {
            GlobalOperation objGlobal = new GlobalOperation();
            Util objUtil = new Util(objGlobal.sAppPath, objGlobal.sEXEPath);
            string sAutoCheck = "";

            try
            {
                lbl_BWPercentage.Text = sliderBandwidth.Value.ToString() + "%";
                objUtil.ReadUserProfile(objGlobal.sAppPath + IBCOMMON + "\\", IBWINIDRIVEINI, IBACKUPIDRIVE, "AUTOPAUSECHECK", ref sAutoCheck);
                if (sAutoCheck.Trim() == "1")
                {
                    objUtil.WriteUserProfile(objGlobal.sAppPath + IBCOMMON + "\\", IBWINIDRIVEINI, "AUTOPAUSE", "BANDWIDTH", Convert.ToString(sliderBandwidth.Value));
                }
                else
                {
                    objUtil.WriteUserProfile(objGlobal.sAppPath + IBCOMMON + "\\", IBWINIDRIVEINI, IBACKUPIDRIVE, "BANDWIDTH", Convert.ToString(sliderBandwidth.Value));
                }
            }
            catch (Exception ex)
            {
                Write_Trace("Error in Mani_UI sliderBandwidth_Scroll: " + ex.Message);
            }
        }

        /// <summary>
        /// Reloads the stored bandwidth from the same section the scroll handler writes, chosen by
        /// AUTOPAUSECHECK, so the slider reflects the saved value each time the panel's visibility
        /// changes.
        /// </summary>
        private void panelBackupProg_VisibleChanged(object sender, EventArgs e)
        {
            string strBW = "";
            string sAutoCheck = "";
            GlobalOperation objGlobal = new GlobalOperation();
            Util objUtil = new Util(objGlobal.sAppPath, objGlobal.sEXEPath);

            try
            {
                objUtil.ReadUserProfile(objGlobal.sAppPath + IBCOMMON + "\\", IBWINIDRIVEINI, IBACKUPIDRIVE, "AUTOPAUSECHECK", ref sAutoCheck);
                if (sAutoCheck.Trim() == "1")
                {
                    objUtil.ReadUserProfile(objGlobal.sAppPath + IBCOMMON + "\\", IBWINIDRIVEINI, "AUTOPAUSE", "BANDWIDTH", ref strBW);
                }
                else
                {
                    objUtil.ReadUserProfile(objGlobal.sAppPath + IBCOMMON + "\\", IBWINIDRIVEINI, IBACKUPIDRIVE, "BANDWIDTH", ref strBW);
                }

                // A stored "75" gives the label "75%" and slider value 75; a value that fails
                // Int16.Parse throws and lands in the catch with the slider unchanged.
                if (strBW != "")
                {
                    lbl_BWPercentage.Text = strBW + "%";
                    sliderBandwidth.Value = Int16.Parse(objUtil.ConvertToType("int16", strBW));
                }
                else
                {
                    // With nothing stored, both the label and the slider default to 100.
                    lbl_BWPercentage.Text = "100" + "%";
                    sliderBandwidth.Value = 100;
                }
            }
            catch (Exception ex)
            {
                Write_Trace("Error in Mani_UI panelBackupProg_VisibleChanged: " + ex.Message);
            }
        }

        /// <summary>
        /// Places the elapsed label 20 pixels to the left of the time-left label and 1 pixel lower;
        /// with lblBkpTimeLeft.Left 400 and an elapsed width of 80, its left edge is 300.
        /// </summary>
        private void lblBkpTimeElapsed_VisibleChanged(object sender, EventArgs e)
        {
            try
            {
                lblBkpTimeElapsed.Location = new Point(lblBkpTimeLeft.Left - lblBkpTimeElapsed.Width - 20, lblBkpTimeLeft.Top + 1);
            }
            catch (Exception ex)
            {
                Write_Trace("Error in Mani_UI lblBkpTimeElapsed_VisibleChanged: " + ex.Message);
            }
        }

        /// <summary>
        /// Refreshes the local tree only when CreateLocalDirectory reports that a folder was
        /// actually created.
        /// </summary>
        private void mnu_txtBoxCreateDir_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (CreateLocalDirectory(e, _treeView_Local, mnu_txtBoxCreateDir.Text, Menu_Local))
                {
                    LocalRefreshtree(_treeView_Local);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs on every keystroke in the create-folder box and returns true only on Enter when a
        /// new folder was made under the selected non-file node; any other case returns false.
        /// </summary>
        public bool CreateLocalDirectory(KeyPressEventArgs e, TreeViewAdv _treeView, string sFolderName, ContextMenuStrip mnu)
        {
            string strDirPath = "";
            try
            {
                // Rejects separators, wildcards, '.' and the other listed characters as they are
                // typed by marking the key handled, so they never reach the box.
                if (e.KeyChar == (char)0x0F || e.KeyChar == '/' || e.KeyChar == '\\' || e.KeyChar == '<' || e.KeyChar == '>' || e.KeyChar == '/' || e.KeyChar == '\\' || e.KeyChar == ':' || e.KeyChar == '*' || e.KeyChar == '?' || e.KeyChar == '<' || e.KeyChar == '>' || e.KeyChar == '|' || e.KeyChar == '"' || e.KeyChar == '.')
                {
                    e.Handled = true;
                    return false;
                }
                // 0x0D is Enter; a blank or whitespace-only name makes the method fall through to
                // return false.
                if (e.KeyChar == (char)0x0D && sFolderName.Trim() != "")
                {
                    if (_treeView.SelectedNode == null)
                    {
                        return false;
                    }
                    BaseItem obj = (BaseItem)_treeView.SelectedNode.Tag;
                    if (obj == null)
                    {
                        return false;
                    }
                    mnu.Hide();
                    // A one-character tag is taken as a bare drive letter: tag "C" with name "New"
                    // gives "C:\New", while a longer tag such as "C:\Data" gives "C:\Data\New".
                    if (obj.ToString().Length == 1)
                    {
                        strDirPath = obj.ToString() + ":";
                    }
                    else
                    {
                        strDirPath = obj.ToString();
                    }
                    strDirPath = strDirPath + "\\" + sFolderName.Trim();
                    char[] InvalidCharacters = "\\/:*?\"<>|".ToCharArray();
                    // Checks the whole trimmed name as well, which also catches characters that
                    // arrived without a keystroke, such as pasted text.
                    if (sFolderName.Trim().IndexOfAny(InvalidCharacters) >= 0)
                    {
                        MessageBoxForm objMsgBox = new MessageBoxForm();
                        objMsgBox.SetMessage("A folder name cannot contain any of the following characters:\n\\ / : * ? \" < > |", "ok");
                        objMsgBox.ShowDialog();
                        return false;
                    }
                    // When the selected node is a file, no folder is made and the method returns
                    // false.
                    if (!obj.IsFile)
                    {
                        if (Directory.Exists(strDirPath))
                        {
                            MessageBoxForm objMsgBox = new MessageBoxForm();
                            objMsgBox.SetMessage(Util.GetMsg("Cannot create the folder \'{0}\'. \nReason: Folder name already exists.", strDirPath), "ok");
                            objMsgBox.ShowDialog();
                            return false;
                        }
                        // Only reached when the path does not already exist; an existing folder
                        // produces the message above instead.
                        Directory.CreateDirectory(strDirPath);
                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                Write_Trace("Error in CreateDirectory: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Clears the name box whenever the menu item is hovered, so each new folder starts from an
        /// empty name.
        /// </summary>
        private void mnu_CreateDir_MouseHover(object sender, EventArgs e)
        {
            try
            {
                mnu_txtBoxCreateDir.Text = "";
            }
            catch
            {
            }
        }

        /// <summary>
        /// The tooltip is attached on click, so the text appears on later hovers over the icon.
        /// </summary>
        private void pic_BWHelp_Click(object sender, EventArgs e)
        {
            toolTips.SetToolTip(pic_BWHelp, "Regulates the amount of bandwidth usage during backup operation.");
        }

        /// <summary>
        /// Shows the auto-pause help icon only while auto-pause is on and at least one of the two
        /// stored bandwidth values is 90 or below; this handler reads the profile under sLogPath.
        /// </summary>
        private void sliderBandwidth_ValueChanged(object sender, EventArgs e)
        {
            GlobalOperation objGlobal = new GlobalOperation();
            Util objUtil = new Util(objGlobal.sAppPath, objGlobal.sEXEPath);
            string sAutoCheck = "";
            string sBandVal = "";
            string sBandPauseVal = "";

            try
            {
                objUtil.ReadUserProfile(objGlobal.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, IBACKUPIDRIVE, "AUTOPAUSECHECK", ref sAutoCheck);
                if (sAutoCheck == "1")
                {
                    objUtil.ReadUserProfile(objGlobal.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, "AUTOPAUSE", "BANDWIDTH", ref sBandVal);
                    objUtil.ReadUserProfile(objGlobal.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, "AUTOPAUSE", "BANDWIDTHPAUSE", ref sBandPauseVal);

                    Int32 nBandVal = Int16.Parse(objUtil.ConvertToType("int16", sBandVal));
                    Int32 nBandPauseVal = Int16.Parse(objUtil.ConvertToType("int16", sBandPauseVal));

                    // Stored values 95 and 100 hide the icon; 95 and 50 show it. A missing value
                    // that fails parsing throws and is traced, leaving the icon as it was.
                    if (nBandVal > 90 && nBandPauseVal > 90)
                    {
                        pic_AutoPauseHelp.Hide();
                    }
                    else
                    {
                        pic_AutoPauseHelp.Show();
                    }
                }
                else
                {
                    pic_AutoPauseHelp.Hide();
                }
            }
            catch (Exception ex)
            {
                Write_Trace("Error in Mani_UI sliderBandwidth_ValueChanged: " + ex.Message);
            }
        }

        private void pic_AutoPauseHelp_Click(object sender, EventArgs e)
        {
            toolTips.SetToolTip(pic_AutoPauseHelp, "You have selected Auto-Pause. This means backups \nmay be very slow during user activity.");
        }

        /// <summary>
        /// Opens an inline editor for the backup location name, blocked while a backup runs, and
        /// closes it if it is already open.
        /// </summary>
        private void pictEditMPC_Click(object sender, EventArgs e)
        {
            GlobalOperation objGlobal = new GlobalOperation();
            Util objUtil = new Util(objGlobal.sAppPath, objGlobal.sEXEPath);
            string sBuff = "";

            try
            {
                bool bIsBackupRunning = false;

                // A backup counts as running when the manual flag is set, or when
                // CheckSchBkpStatus returns 1 and the schedule belongs to the signed-in user.
                if (bBackupIsRunning)
                {
                    bIsBackupRunning = true;
                }
                else if (CheckSchBkpStatus() == 1 && schControl.IsSchForCurrentUser(objGlobal.sUsername))
                {
                    bIsBackupRunning = true;
                }

                if (bIsBackupRunning)
                {
                    string strMsgMPCBackupRunning = "You cannot edit the backup \nlocation as the backup \noperation is in progress. Try later.";
                    toolTipBalloon.RemoveAll();
                    toolTipBalloon.Show(strMsgMPCBackupRunning, pictEditMPC, pictEditMPC.Width / 2 - 20, -pictEditMPC.Height - 50);
                    return;
                }

                // A second click while the box is visible just hides it and clears balloons,
                // without saving from here; saving happens in textBox_MPC_Leave.
                if (textBox_MPC.Visible)
                {
                    textBox_MPC.Hide();
                    toolTipBalloon.RemoveAll();
                    return;
                }

                objUtil.Read_File(objGlobal.sAppPath + IBCOMMON + "\\" + objGlobal.sUsername + "\\", "IBMPC.txt", ref sBuff);

                // An empty or missing IBMPC.txt falls back to the machine name in upper case, the
                // same default textBox_MPC_Leave writes.
                if (sBuff == "")
                {
                    sBuff = Environment.MachineName.ToUpper();
                }

                // The box is placed right after the measured width of the fixed prefix text in the
                // 12-pixel font, so it sits over the name part of lbl_MPC.
                Size MPCTxtSize = TextRenderer.MeasureText("Application is configured to backup to ", (new Font(Program.strFontName, 12, FontStyle.Regular, GraphicsUnit.Pixel)));
                textBox_MPC.Top = lbl_MPC.Top - 2;
                textBox_MPC.Left = lbl_MPC.Left + MPCTxtSize.Width - 5;
                string sMPCName = "";

                // The box width is sized from at most 27 characters when the name exceeds 30 and
                // the label already shows it cut with "...'"; a 35-character name is then measured
                // on its first 27 characters.
                if (sBuff.Length > 30)
                {
                    if (lbl_MPC.Text.Contains("...'"))
                    {
                        sMPCName = sBuff.Substring(0, 27);
                    }
                    else
                    {
                        sMPCName = sBuff;
                    }
                }
                else
                {
                    sMPCName = sBuff;
                }

                MPCTxtSize = TextRenderer.MeasureText(sMPCName, (new Font(Program.strFontName, 12, FontStyle.Regular, GraphicsUnit.Pixel)));
                textBox_MPC.Width = MPCTxtSize.Width - 2;
                pictEditMPC.Left = lbl_MPC.Right + 1;

                // The box still receives the full stored name, whatever width was measured above.
                textBox_MPC.Text = sBuff;
                textBox_MPC.Show();
                textBox_MPC.Focus();
                toolTipBalloon.Show("Change the folder name.", textBox_MPC, textBox_MPC.Width / 2, -textBox_MPC.Height - 10);
            }
            catch
            {
            }
        }

        private void pictEditMPC_MouseDown(object sender, MouseEventArgs e)
        {
            pictEditMPC.Image = BriveDor.Properties.Resources.ide_mpc_edit_clk;
        }

        private void pictEditMPC_MouseHover(object sender, EventArgs e)
        {
            pictEditMPC.Image = BriveDor.Properties.Resources.ide_mpc_edit_ovr;
        }

        private void pictEditMPC_MouseLeave(object sender, EventArgs e)
        {
            pictEditMPC.Image = BriveDor.Properties.Resources.ide_mpc_edit_nor;
        }

        private void pictEditMPC_MouseUp(object sender, MouseEventArgs e)
        {
            pictEditMPC.Image = BriveDor.Properties.Resources.ide_mpc_edit_nor;
        }

        /* Code to allow only 40 characters */
        private void textBox_MPC_KeyDown(object sender, KeyEventArgs e)
        {
            // Once the text reaches 40 characters only Delete, Backspace, Home, End and Shift
            // pass; any other key, including one typed over a selection, is suppressed.
            if (textBox_MPC.Text.Length >= 40)
            {
                if (e.KeyCode != Keys.Delete && e.KeyCode != Keys.Back && e.KeyCode != Keys.Home && e.KeyCode != Keys.End && e.KeyCode != Keys.Shift)
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                }
            }
        }
        /* Code to allow Alphanumeric and underscore characters */
        private void textBox_MPC_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Control characters such as Backspace pass so editing still works;
            // Char.IsLetterOrDigit also accepts non-ASCII Unicode letters and digits.
            e.Handled = !(Char.IsLetterOrDigit(e.KeyChar) || Char.IsControl(e.KeyChar) || e.KeyChar == '_');
            toolTipBalloon.RemoveAll();
        }

        private void textBox_MPC_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter hides the box through HideMPCTextBox; the text is saved when focus leaves the
            // box.
            if (e.KeyCode == Keys.Return)
            {
                HideMPCTextBox();
            }
        }

        private void textBox_MPC_TextChanged(object sender, EventArgs e)
        {
        }

        private void textBox_MPC_Click(object sender, EventArgs e)
        {
            toolTipBalloon.RemoveAll();
        }

        /// <summary>
        /// Saves the edited name upper-cased to the per-user IBMPC.txt as UTF-16 text, substituting
        /// the machine name when the box is blank; errors are swallowed.
        /// </summary>
        private void textBox_MPC_Leave(object sender, EventArgs e)
        {
            try
            {
                GlobalOperation objGlobal = new GlobalOperation();
                Util objUtil = new Util(objGlobal.sAppPath, objGlobal.sEXEPath);
                string strDomain = textBox_MPC.Text.Trim().ToUpper();
                if (strDomain == "")
                {
                    strDomain = Environment.MachineName.ToUpper();
                }

                objUtil.WriteFile(objGlobal.sAppPath + IBCOMMON + "\\" + objGlobal.sUsername + "\\", "IBMPC.txt", strDomain, Encoding.Unicode);
                toolTipBalloon.Hide(textBox_MPC);
            }
            catch
            {
            }
        }
        #endregion

        #region Class functions

        /// <summary>
        /// Shows backup summary with close button
        /// </summary>
        /// <param name="strLogSummary">Backup summary log details</param>
        public void ShowBackupSummary(string strLogSummary)
        {
            try
            {
                // Called from other threads, it re-invokes itself on the form's thread; Invoke is
                // synchronous, so the caller waits until the dialog is closed.
                if (this.InvokeRequired)
                {
                    BkpSummary temp = delegate
                  {
                      ShowBackupSummary(strLogSummary);
                  };
                    this.Invoke(temp);
                }
                else
                {
                    MessageBoxForm objMessageBoxForm = new MessageBoxForm();
                    objMessageBoxForm.SetMessage(strLogSummary, "logopenclose");
                    System.Windows.Forms.DialogResult result = objMessageBoxForm.ShowDialog();

                    if (result == DialogResult.Yes)
                    {
                        // Yes opens tab 3 unless IDRIVEAPPLICATION is 2 or 3, in which case it
                        // opens tab 2.
                        if (UserDetails.IDRIVEAPPLICATION != 2 && UserDetails.IDRIVEAPPLICATION != 3)
                        {
                            OpenTabIndex(3);
                        }
                        else
                        {
                            OpenTabIndex(2);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Write_Trace("ShowBackupSummary: " + ex.Message);
            }
        }

        /// <summary>
        /// Parameterless delegate used to marshal ShowBackupSummary onto the form's thread.
        /// </summary>
        private delegate void BkpSummary();

        /// <summary>
        /// Shows restore summary with locate and close buttons
        /// </summary>
        /// <param name="strLogSummary">Restore summary log details</param>
        public void ShowRestoreSummary(string strLogSummary, string destpath)
        {
            try
            {
                // Uses the same thread marshalling as ShowBackupSummary, capturing both arguments
                // in the anonymous delegate.
                if (this.InvokeRequired)
                {
                    RstSummary temp = delegate
                    {
                        ShowRestoreSummary(strLogSummary, destpath);
                    };
                    this.Invoke(temp);
                }
                else
                {
                    MessageBoxForm objMessageBoxForm = new MessageBoxForm();
                    objMessageBoxForm.SetMessage(strLogSummary, "LocateLogOpenClose");
                    System.Windows.Forms.DialogResult result = objMessageBoxForm.ShowDialog();

                    if (result == DialogResult.Yes)
                    {
                        if (UserDetails.IDRIVEAPPLICATION != 2 && UserDetails.IDRIVEAPPLICATION != 3)
                        {
                            OpenTabIndex(3);
                        }
                        else
                        {
                            OpenTabIndex(2);
                        }
                    }
                    else if (result == DialogResult.OK)
                    {
                        // OK comes from the Locate button and hands the destination path to the
                        // shell through Process.Start.
                        Process.Start(destpath);
                    }
                }
            }
            catch (Exception ex)
            {
                Write_Trace("ShowBackupSummary: " + ex.Message);
            }
        }

        private delegate void RstSummary();

        #endregion
    }
}
