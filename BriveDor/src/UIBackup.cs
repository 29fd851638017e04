/*
 * Runs one backup through ExecuteThread.ThreadInterface and then updates the main form.
 * cont_Backup creates a timestamped session file, fills a GlobalOperation with fixed backup file
 * names, a temporary path read from a per-user file, and a destination under the portable path,
 * then runs the worker. If the worker succeeds with no message, the remote tree is flagged for
 * refresh and its first child is loaded when empty. If it reports an encryption verification
 * failure, the private-key screen is shown. If the BKPSUMMARYMSG profile value is "0" or blank, a
 * summary taken from the session log is shown. Calls to Main_UI and Login go through Invoke when
 * made off their UI thread.
 */
using System; 
using System.Security.Policy; 
using System.Resources; 
using System.Windows.Forms;
using obrovex;
using ListViewControl;
using TreeView;
using System.Web;
using System.IO;
using Microsoft.Win32;
using System.Drawing.Imaging;
using System.Diagnostics;
using System.Timers;
using System.Security.Cryptography;
using System.Drawing.Drawing2D;
using SchedulerControl;
using SearchBarControl;


namespace BriveDor
{
    class UIBackup
    {
        /// <summary>
        /// Window handle from the constructor, passed to the worker as GlobalOp.frmHandle.
        /// </summary>
        private long m_Handle;

        private string IBWINSERVERINI = "";
        private string IBWINIDRIVEINI = "";
        private string IBACKUPIDRIVE = "";
        private string IBCOMMON = "";

        public UIBackup(long formhandle)
        {
            m_Handle = formhandle; 
            
            IBWINSERVERINI = ResourceDictionary.Resources.GetResource("IBWINSERVERINI");
            IBWINIDRIVEINI = ResourceDictionary.Resources.GetResource("IBWINIDRIVEINI");
            IBACKUPIDRIVE = ResourceDictionary.Resources.GetResource("IBACKUPIDRIVE");
            IBCOMMON = ResourceDictionary.Resources.GetResource("IBCOMMON");
        }

        public void cont_Backup()
        {
            
            ExecuteThread objRun = new ExecuteThread();
            GlobalType.SearchMethods srcMethods = new GlobalType.SearchMethods();
            GlobalType.RenameDetail renameDet = new GlobalType.RenameDetail();
            Main_UI m_UIForm = (Main_UI)Application.OpenForms["Main_UI"];
            Login frmLogin = new Login();

            string bRetVal = "";
           
            GlobalOperation GlobalOp = new GlobalOperation();            
            Util objUtil = new Util(GlobalOp.sLogPath, GlobalOp.sEXEPath);

            string IBDecryptionwithPVTKEY = "";
                        
            string srcName = "";

            string sVSSTempPath = "";

            string SESSIONFILE = "";
            
            // Fills SESSIONFILE by reference. The same name is used later to find the session log
            // under Session\\Backup.
            objUtil.CreateTimeStampFile(ref SESSIONFILE);

            GlobalOp.sArgsFile = "BackupArgs.txt";
            GlobalOp.OpType = "Backup";

            GlobalOp.sOutputLog = "OutputFile_Backup.txt";
            GlobalOp.sErrorLog = "ErrorFile_Backup.txt";
            GlobalOp.sSourcePath = "/";
            GlobalOp.nTotRetryCount = Convert.ToInt32(26);
            GlobalOp.frmHandle = m_Handle;

            GlobalOp.sTerminateFile = "backup_term.txt";

            GlobalOp.sBWfile = "Backup_BW.txt";

            GlobalOp.sLocalTemp = "BackupTemp";

			// The current process object is handed to the worker along with the other settings.
			GlobalOp.pWinProcess = Process.GetCurrentProcess();

            GlobalOp.bNoMirrorPath = false;

            GlobalOp.sSessionFile = SESSIONFILE;

            // Falls back to the application path when the per-user file gives nothing or reading
            // it failed.
            sVSSTempPath = GetVSSTempPath(objUtil, GlobalOp);	
            if (sVSSTempPath == "")
			{
				sVSSTempPath = GlobalOp.sAppPath;
            }
            GlobalOp.sVSSTempPath = sVSSTempPath;			                      

            try
            {       
                srcName = objUtil.GetCompName(GlobalOp.sUsername);
                if (srcName.Trim() != "")
                {
                    GlobalOp.sDestPath = "/" + srcName.Trim() + "/";
                }
                else
                {
                    GlobalOp.sDestPath = "/";
                }
                // Destination becomes portable path + user name + "\\" + computer name + "\\". For
                // example, user "u1" on computer "PC1" ends in "u1\\PC1\\".
                GlobalOp.sDestPath = m_UIForm.GetPortablePath() + GlobalOp.sUsername + "\\" + srcName + "\\";

                // Unlike the search code, the mode and portable path are set for every application
                // mode.
                GlobalOp.nPortable = UserDetails.IDRIVEAPPLICATION;
                GlobalOp.sPortablePath = m_UIForm.GetPortablePath() + GlobalOp.sUsername + "\\";


                // The worker fills bRetVal by reference with a message. An empty string on success
                // means a clean run.
                if (objRun.ThreadInterface(GlobalOp, srcMethods, renameDet, ref bRetVal, false))
                {                    
                    if (bRetVal == "")
                    {
                        Main_UI.m_bRefreshRemoteTree = true;
                        BackupEnd(m_UIForm);

                        // Assumes the remote tree's root has at least one child. Its children are
                        // read only if none are loaded yet; an empty root throws here, and the
                        // catch block traces it.
                        if (m_UIForm.TreeView_Remote.m_treeViewAdv.Root.Children[0].Children.Count == 0)
                        {
                            m_UIForm.TreeView_Remote.m_treeViewAdv.ReadChilds(m_UIForm.TreeView_Remote.m_treeViewAdv.Root.Children[0], false);
                        }
                    }
                }
                else
                {                   
                    if (bRetVal != "")
                    {
                        Write_Trace(bRetVal);
                        // Only this exact text (any case) leads to the key prompt. Other messages
                        // are only traced before the backup is ended.
                        if ((bRetVal.ToLower() == "encryption verification failed"))
                        {
                            MessageBoxForm m = new MessageBoxForm();
                            m.SetMessage("Unable to continue the operation as the private encryption key verification has failed.", "OK");
                            m.ShowDialog();

                            objUtil.ReadUserProfile(GlobalOp.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, IBACKUPIDRIVE, "StatusKey", ref IBDecryptionwithPVTKEY);

                            // StatusKey maps as follows: "1", empty or null opens the private-key
                            // screen with the last argument true; "0" opens it with false; any
                            // other value opens no screen.
                            if ((IBDecryptionwithPVTKEY == "1") || (IBDecryptionwithPVTKEY == "") || (IBDecryptionwithPVTKEY == null))
                            {
                                ShowPrivateKeyScreen(m_UIForm, frmLogin, GlobalOp.sUsername, GlobalOp.sPassword, true);
                            }
                            else if ((IBDecryptionwithPVTKEY == "0"))
                            {
                                ShowPrivateKeyScreen(m_UIForm, frmLogin, GlobalOp.sUsername, GlobalOp.sPassword, false);
                            }
                        }
                    }

                    BackupEnd(m_UIForm);
                }

                string BKPSUMMARYMSG = "";
                objUtil.ReadUserProfile(GlobalOp.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, IBACKUPIDRIVE, "BKPSUMMARYMSG", ref BKPSUMMARYMSG);

                // The summary is shown only when BKPSUMMARYMSG is "0" or blank, and only if the
                // session log file exists.
                if ((BKPSUMMARYMSG.Trim() == "0") || (BKPSUMMARYMSG.Trim() == ""))
                {
                    string sessionFile = GlobalOp.sLogPath + IBCOMMON + "\\Session\\Backup\\" + SESSIONFILE;
                    if (System.IO.File.Exists(sessionFile))
                    {
                        string str = LogManager.Instance.GetLogSummarySection(sessionFile);
                        // Square brackets are removed and the text before the first CRLF is
                        // dropped. NUL characters at the ends are trimmed, and two newlines are
                        // added in front. If the section has no CRLF, Substring(-1) throws and the
                        // catch traces it.
                        str = str.Replace("[", string.Empty).Replace("]", string.Empty);

                        string newline = Environment.NewLine;
                        string tempwine = Environment.NewLine;
                        string trimmedstring = str.Substring(str.Trim().IndexOf("\r\n")).Trim();
                        str = newline + tempwine + trimmedstring.Trim('\0');
                        m_UIForm.ShowBackupSummary(str);
                    }
                }
            }
            catch (Exception exc)
            {
                Write_Trace("cont_Backup: " + exc.Message);
                BackupEnd(m_UIForm);
            }
            finally
            {
                // The finally block always calls BackupEnd. It therefore runs twice on the
                // clean-success, failure and exception paths, and once when the worker succeeds
                // with a message, so Main_UI.BackupEnd must tolerate repeated calls.
                BackupEnd(m_UIForm);
            }
        }

        /// <summary>
        /// The login details are set before the screen opens. Each form is invoked separately, so
        /// each call runs on the thread that owns that form.
        /// </summary>
        private void ShowPrivateKeyScreen(Main_UI m_UIForm, Login frmLogin, string strUserName, string strPassword, bool bRememberMe)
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
        /// Marshals Main_UI.BackupEnd onto the form's thread when called from another thread.
        /// </summary>
        private void BackupEnd(Main_UI m_UIForm)
        {
            if (m_UIForm.InvokeRequired)
                m_UIForm.Invoke((MethodInvoker)(() => { m_UIForm.BackupEnd(); }));
            else
                m_UIForm.BackupEnd();
        }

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
        /// Reads from IBOpenfilepath.txt in the folder app path + IBCOMMON + "\\" + user name +
        /// "\\". Returns "" if the read throws, and cont_Backup then uses the app path instead.
        /// </summary>
        private string GetVSSTempPath(Util objUtil, GlobalOperation GlobalOp)
        {
            string sVSSTempPath = "";
            try
            {
                string strPath = GlobalOp.sAppPath + IBCOMMON + "\\" + GlobalOp.sUsername + "\\";

                objUtil.Read_File_Line(strPath,"IBOpenfilepath.txt", ref sVSSTempPath);         
								
                return sVSSTempPath;
            }
            catch
            {
                return "";
            }
        }
    }
}
