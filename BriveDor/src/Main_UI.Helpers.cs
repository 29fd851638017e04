using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using obrovex;
using TreeView.Controls.Tree;

namespace BriveDor
{
    public partial class Main_UI : Form
    {
        /// <summary>
        /// Builds a new logger on every call, like the helper classes do. Any failure while logging
        /// is ignored so that tracing cannot break the caller.
        /// </summary>
        public void Write_Trace(string str)
        {
            try
            {
                GlobalOperation GlobalOp = new GlobalOperation();
                Util objUtil = new Util(GlobalOp.sLogPath, GlobalOp.sEXEPath);
                objUtil.Write_Trace(str);
            }
            catch
            {
            }
        }

        /// <summary>
        /// The window opens at its designer size, cut down to the working area of its screen and
        /// centred in it. Those bounds are what MaxMinWindow returns to.
        /// </summary>
        private void LoadFormSizePosition()
        {
            try
            {
                Rectangle rcWork = Screen.FromControl(this).WorkingArea;
                this.Size = new Size(Math.Min(this.Width, rcWork.Width), Math.Min(this.Height, rcWork.Height));
                this.Location = new Point(rcWork.Left + (rcWork.Width - this.Width) / 2, rcWork.Top + (rcWork.Height - this.Height) / 2);
                m_prvFormPosition = this.Bounds;
                m_prvMinFormSize = this.MinimumSize;
            }
            catch (Exception ex)
            {
                Write_Trace("LoadFormSizePosition: " + ex.Message);
            }
        }

        /// <summary>
        /// Switches between the working area of the screen and the bounds the window had before.
        /// While maximized the window can be neither dragged nor resized from its edges.
        /// </summary>
        private void MaxMinWindow()
        {
            try
            {
                if (!m_WindowMaximized)
                {
                    m_prvFormPosition = this.Bounds;
                    m_WindowMaximized = true;
                    this.Bounds = Screen.FromControl(this).WorkingArea;
                }
                else
                {
                    m_WindowMaximized = false;
                    this.Bounds = m_prvFormPosition;
                }
                this.Invalidate();
            }
            catch (Exception ex)
            {
                Write_Trace("MaxMinWindow: " + ex.Message);
            }
        }

        /// <summary>
        /// Subclasses the window so that fWindowProc sees its messages first. A failure is only
        /// traced, so the load goes on to the login.
        /// </summary>
        private void pHook()
        {
            try
            {
                lpPrevWndProc = SetWindowLong(this.Handle, GWL_WNDPROC, Marshal.GetFunctionPointerForDelegate(newWndProc).ToInt32());
            }
            catch (Exception ex)
            {
                Write_Trace("pHook: " + ex.Message);
            }
        }

        /// <summary>
        /// Subclassed window procedure. Every message is passed on to the previous procedure so the
        /// form keeps working normally.
        /// </summary>
        private int fWindowProc(int hWnd, int msg, IntPtr Wparam, IntPtr lparam)
        {
            try
            {
                if (msg == WM_COPYDATA)
                {
                    ReceiveTransferData(lparam);
                }
                return CallWindowProc(lpPrevWndProc, hWnd, msg, Wparam, lparam);
            }
            catch (Exception ex)
            {
                Write_Trace("fWindowProc: " + ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// Lists the special folders (desktop, documents, music, pictures, videos and favourites)
        /// that the local tree shows beside the drives. A folder this machine lacks, or one that
        /// is listed already, is left out.
        /// </summary>
        private void GetMyFilesSet()
        {
            try
            {
                Environment.SpecialFolder[] arrFolders = { Environment.SpecialFolder.Desktop, Environment.SpecialFolder.MyDocuments, Environment.SpecialFolder.MyMusic,
                                                           Environment.SpecialFolder.MyPictures, Environment.SpecialFolder.MyVideos, Environment.SpecialFolder.Favorites };
                TVControl.EnumMyFilesSet = new List<string>();
                foreach (Environment.SpecialFolder folder in arrFolders)
                {
                    string sPath = Environment.GetFolderPath(folder);
                    if (sPath != "" && Directory.Exists(sPath) && !TVControl.EnumMyFilesSet.Contains(sPath))
                    {
                        TVControl.EnumMyFilesSet.Add(sPath);
                    }
                }
            }
            catch (Exception ex)
            {
                Write_Trace("GetMyFilesSet: " + ex.Message);
            }
        }

        /// <summary>
        /// Finds, among the nodes under "My Local", the special-folder nodes and the drive that
        /// holds them, so that a check on one side is mirrored on the other.
        /// </summary>
        private void LoadRefPath()
        {
            try
            {
                TVControl.EnumNodeRefPathSet = new List<TreeNodeAdv>();
                TVControl.nodeRefDrive = null;
                if (_treeView_Local.Root.Children.Count == 0)
                    return;

                foreach (TreeNodeAdv node in _treeView_Local.Root.Children[0].Children)
                {
                    string sPath = node.ToString();
                    if (TVControl.EnumMyFilesSet.Contains(sPath))
                    {
                        TVControl.EnumNodeRefPathSet.Add(node);
                    }
                    else if (TVControl.nodeRefDrive == null && TVControl.EnumMyFilesSet.Count > 0 && TVControl.EnumMyFilesSet[0].StartsWith(sPath))
                    {
                        TVControl.nodeRefDrive = node;
                    }
                }
            }
            catch (Exception ex)
            {
                Write_Trace("LoadRefPath: " + ex.Message);
            }
        }

        /// <summary>
        /// On the user's first sign-in (FirstLogin "0" or empty in the user's server settings) the
        /// restore help is shown on the next visit of the restore tab, and the sign-in is marked
        /// as done.
        /// </summary>
        private void DoFirstLogin()
        {
            GlobalOperation objGO = new GlobalOperation();
            Util objUtil = new Util(objGO.sLogPath, objGO.sEXEPath);
            string sFirstLogin = "";
            try
            {
                string sUserPath = objGO.sLogPath + IBCOMMON + "\\" + objGO.sUsername + "\\";
                objUtil.ReadUserProfile(sUserPath, IBWINSERVERINI, ELMERAIDRIVE, "FirstLogin", ref sFirstLogin);
                if (sFirstLogin.Trim() == "0" || sFirstLogin.Trim() == "")
                {
                    bShowRestoreDemo = true;
                    objUtil.WriteUserProfile(sUserPath, IBWINSERVERINI, ELMERAIDRIVE, "FirstLogin", "1");
                }
            }
            catch (Exception ex)
            {
                Write_Trace("DoFirstLogin: " + ex.Message);
            }
        }

        /// <summary>
        /// Shows or hides the message of a running operation, such as "Listing...". Calls from a
        /// worker thread are marshalled onto the UI thread.
        /// </summary>
        public void ShowProcessing(bool bShow, string strMessage)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke((MethodInvoker)(() => ShowProcessing(bShow, strMessage)));
                    return;
                }
                lbl_OpeartionMessage.Text = strMessage + "...";
                pnl_OpMessage.Visible = bShow;
                if (bShow)
                {
                    pnl_OpMessage.BringToFront();
                }
            }
            catch (Exception ex)
            {
                Write_Trace("ShowProcessing: " + ex.Message);
            }
        }

        /// <summary>
        /// Formats a byte count given as text, for example "1536" gives "1.50 KB". Text that is
        /// not a number counts as 0.
        /// </summary>
        public string FormatSize(string strSize)
        {
            try
            {
                GlobalOperation objGO = new GlobalOperation();
                Util objUtil = new Util(objGO.sLogPath, objGO.sEXEPath);
                return objUtil.FormatSize(long.Parse(objUtil.ConvertToType("int64", strSize)));
            }
            catch (Exception ex)
            {
                Write_Trace("FormatSize: " + ex.Message);
                return "";
            }
        }

        /// <summary>
        /// Writes "0" (go on) or "1" (stop) into the named terminate file of the application-data
        /// folder, which the engine polls while an operation runs.
        /// </summary>
        public void WriteTerminateFile(string strFileName, string strValue)
        {
            try
            {
                GlobalOperation objGO = new GlobalOperation();
                Util objUtil = new Util(objGO.sLogPath, objGO.sEXEPath);
                objUtil.WriteFile(objGO.sLogPath, strFileName, strValue, Encoding.ASCII);
            }
            catch (Exception ex)
            {
                Write_Trace("WriteTerminateFile: " + ex.Message);
            }
        }

        /// <summary>
        /// Asks again for the private key after the engine refused it. Both calls are marshalled
        /// onto the UI thread when needed, because the callers may run off that thread.
        /// </summary>
        public void ShowPrivateKeyScreen(Main_UI m_UIForm, Login frmLogin, string strUserName, string strPassword, bool bRememberMe)
        {
            if (frmLogin.InvokeRequired)
                frmLogin.Invoke((MethodInvoker)(() => { frmLogin.setLoginDetails(strUserName, strPassword, bRememberMe); }));
            else
                frmLogin.setLoginDetails(strUserName, strPassword, bRememberMe);

            if (m_UIForm.InvokeRequired)
                m_UIForm.Invoke((MethodInvoker)(() => { m_UIForm.ShowLoginScreen("PrivateKey", "private"); }));
            else
                m_UIForm.ShowLoginScreen("PrivateKey", "private");
        }

        /// <summary>
        /// Selects the tab at the given index, on the UI thread.
        /// </summary>
        public void OpenTabIndex(int iTabIndex)
        {
            try
            {
                if (tab_MainTabCntrl.InvokeRequired)
                {
                    this.Invoke(new ChangeTabIndex(delegate { OpenTabIndex(iTabIndex); }));
                }
                else
                {
                    tab_MainTabCntrl.SelectedIndex = iTabIndex;
                }
            }
            catch (Exception ex)
            {
                Write_Trace("OpenTabIndex: " + ex.Message);
            }
        }

        /// <summary>
        /// Opens the edition's upgrade page in the browser.
        /// </summary>
        private void UpgradeAccount()
        {
            try
            {
                if (ResourceDictionary.Resources.GetResource("UpgradeLink").Length > 0)
                {
                    Process.Start(ResourceDictionary.Resources.GetResource("UpgradeLink"));
                }
            }
            catch (Exception ex)
            {
                Write_Trace("UpgradeAccount: " + ex.Message);
            }
        }
    }
}
