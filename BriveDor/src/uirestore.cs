/*
 * Runs a restore for the main form and reports the result back to it. cont_Restore fills a fresh
 * GlobalOperation with the restore settings and the destination from the form, hands it to
 * ExecuteThread.ThreadInterface, then shows the session summary or, when encryption verification
 * fails, reopens the private-key login screen. Every call into a form goes through Invoke when
 * InvokeRequired is set, so the method can run off the UI thread. RestoreEnd on the main form is
 * called on every exit path.
 */
using BriveDor;
using obrovex;
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Windows.Forms;


namespace BriveDor
{
    /// <summary>
    /// Holds the window handle passed to the restore thread and the resource-looked-up names used
    /// to build log and profile paths.
    /// </summary>
    class UIRestore
    {
        /// <summary>
        /// Filled by the constructor from ResourceDictionary; they stay empty until then.
        /// </summary>
        private string IBCOMMON = "";
        private string IBWINSERVERINI = "";
        private string IBWINIDRIVEINI = "";
        private string IBACKUPIDRIVE = "";
        
        #region Private Members

        /// <summary>
        /// Handle for the receiver
        /// </summary>
        private long m_Handle;
        /// <summary>
        /// Object for the global settings
        /// </summary>
        private EVSGlobals objGlobal;

        #endregion

        /// <summary>
        /// public constructor
        /// </summary>
        /// <param name="formhandle">Handle for the receiver</param>
        public UIRestore(long formhandle, EVSGlobals objGlobalParam)
        {
            // Stores the handle later handed to the restore as frmHandle and looks up the four
            // resource names by key.
            objGlobal = objGlobalParam;
            m_Handle = formhandle;
            IBWINSERVERINI = ResourceDictionary.Resources.GetResource("IBWINSERVERINI");
            IBWINIDRIVEINI = ResourceDictionary.Resources.GetResource("IBWINIDRIVEINI");
            IBACKUPIDRIVE = ResourceDictionary.Resources.GetResource("IBACKUPIDRIVE");
            IBCOMMON = ResourceDictionary.Resources.GetResource("IBCOMMON");
        }

        /// <summary>
        /// Execution continue function for the restore operation
        /// </summary>
        public void cont_Restore(bool otherRestore)
        {
            // Expects an open form named "Main_UI"; if it is missing, objUI is null and the first
            // dereference throws outside any try.
            Main_UI objUI = (Main_UI)Application.OpenForms["Main_UI"];
            Login objLogin = new Login();
            GlobalType.SearchMethods sMethod = new GlobalType.SearchMethods();
            GlobalType.RenameDetail sRname = new GlobalType.RenameDetail();
            string sOutVal = "";
            ExecuteThread objExecuteThread = new ExecuteThread();
            /* set up required variables*/
            GlobalOperation objGlobal = new GlobalOperation();
            // The local GlobalOperation hides the objGlobal field inside this method, and every
            // setting below goes to the local instance.
            Util objUtil = new Util(objGlobal.sLogPath, objGlobal.sEXEPath);
            string sSessionIdFile = "";
            string sStatusKey = "";
            // CreateTimeStampFile supplies the session file name, later used to find the summary
            // under Session\Restore.
            objUtil.CreateTimeStampFile(ref sSessionIdFile);
            objGlobal.OpType = "Restore";
            objGlobal.sSourcePath = "/";
            objGlobal.nPortable = UserDetails.IDRIVEAPPLICATION;
            // Backslashes become forward slashes, so a portable path "E:\Port\" and user "user1"
            // give "E:/Port/user1/".
            objGlobal.sPortablePath = (objUI.GetPortablePath() + objGlobal.sUsername + "\\").Replace("\\", "/");

            try
            {
                // A destination typed by the user gets a trailing backslash; an empty box is
                // filled with the Personal folder, which also becomes the destination.
                if (objUI.txtbox_RestoreDestination.Text != "" && objUI.txtbox_RestoreDestination.Text != null)
                {
                    string sPath = objUI.txtbox_RestoreDestination.Text;
                    if (!sPath.EndsWith("\\"))
                    {
                        sPath = sPath + "\\";
                    }
                    objGlobal.sDestPath = sPath;
                }
                else
                {
                    objUI.txtbox_RestoreDestination.Text = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    objGlobal.sDestPath = objUI.txtbox_RestoreDestination.Text;
                }
            }
            catch
            {
            }
            objGlobal.nTotRetryCount = 26;//Default is set to 26
            // The receiver handle from the constructor travels with the settings into
            // ThreadInterface.
            objGlobal.frmHandle = m_Handle;
            objGlobal.pWinProcess = Process.GetCurrentProcess();
            objGlobal.sTerminateFile = "restore_term.txt";
            objGlobal.sLocalTemp = "RestoreTemp";
            objGlobal.sVSSTempPath = objGlobal.sLogPath;// to update the log details to VSSTemp
            objGlobal.bNoMirrorPath = true;//To avoid while log reading function
            objGlobal.sSessionFile = sSessionIdFile;
            try
            {
                // ThreadInterface returns success and fills sOutVal with a message; success with
                // an empty message is the only path that shows the summary.
                if (objExecuteThread.ThreadInterface(objGlobal, sMethod, sRname, ref sOutVal, otherRestore))
                {
                    if (sOutVal == "")
                    {
                        RestoreEnd(objUI);
                        // The summary is looked up only if the session file exists; otherwise
                        // nothing is shown.
                        string sSumFilePath = objGlobal.sLogPath + IBCOMMON + "\\" + "Session\\Restore\\" + sSessionIdFile;
                        if (File.Exists(sSumFilePath))
                        {
                            string sLogSumary = obrovex.LogManager.Instance.GetLogSummarySection(sSumFilePath);
                            // Brackets are removed and the first line dropped: "[Summary]\r\nFiles
                            // restored: 3" becomes "Files restored: 3" after two blank lines; text
                            // with no line break makes IndexOf return -1, and Substring throws
                            // into the catch below.
                            sLogSumary = sLogSumary.Replace("[", string.Empty).Replace("]", string.Empty);
                            string sLogText = (Environment.NewLine) + (Environment.NewLine) + sLogSumary.Substring(sLogSumary.Trim().IndexOf("\r\n")).Trim().Trim(new char[] { '\0' }).Trim(new char[] { '\n' });

                            sLogText = sLogText + Environment.NewLine + "Click the 'Locate' button to view the restored item(s)";
                            objUI.ShowRestoreSummary(sLogText, objGlobal.sDestPath);
                        }
                    }
                    else
                    {
                        Write_Trace(sOutVal);
                        // The match ignores case; StatusKey "1", empty or null reopens the key
                        // screen with remember-me on, "0" with it off, and any other value shows
                        // no screen.
                        if (sOutVal.ToLower() == "encryption verification failed")
                        {
                            MessageBoxForm objMessageBoxForm = new MessageBoxForm();
                            objMessageBoxForm.SetMessage("Unable to continue the operation as the private encryption key verification has failed.", "OK");
                            objMessageBoxForm.ShowDialog();
                            objUtil.ReadUserProfile(objGlobal.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, IBACKUPIDRIVE, "StatusKey", ref sStatusKey);
                            if (sStatusKey == "1" || sStatusKey == "" || sStatusKey == null)
                            {
                                ShowPrivateKeyScreen(objUI, objLogin, objGlobal.sUsername, objGlobal.sPassword, true);
                            }
                            else if (sStatusKey == "0")
                            {
                                ShowPrivateKeyScreen(objUI, objLogin, objGlobal.sUsername, objGlobal.sPassword, false);
                            }
                        }
                    }                   
                }
                else
                {
                    // On failure, a message is traced and the same private-key handling applies
                    // before RestoreEnd.
                    if (sOutVal != "")
                    {
                        Write_Trace(sOutVal);
                        if (sOutVal.ToLower() == "encryption verification failed")
                        {
                            MessageBoxForm objMessageBoxForm = new MessageBoxForm();
                            objMessageBoxForm.SetMessage("Unable to continue the operation as the private encryption key verification has failed.", "OK");
                            objMessageBoxForm.ShowDialog();
                            objUtil.ReadUserProfile(objGlobal.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, IBACKUPIDRIVE, "StatusKey", ref sStatusKey);
                            if (sStatusKey == "1" || sStatusKey == "" || sStatusKey == null)
                            {
                                ShowPrivateKeyScreen(objUI, objLogin, objGlobal.sUsername, objGlobal.sPassword, true);
                            }
                            else if (sStatusKey == "0")
                            {
                                ShowPrivateKeyScreen(objUI, objLogin, objGlobal.sUsername, objGlobal.sPassword, false);
                            }
                        }
                    }
                    RestoreEnd(objUI);
                }
            }
            catch (Exception ex)
            {

                Write_Trace("cont_Restore" + ex.Message);
                RestoreEnd(objUI);
            }
            finally
            {
                // The finally block runs RestoreEnd on every exit, including the paths that
                // already called it above.
                RestoreEnd(objUI);
            }
        }

        /// <summary>
        /// Marshals Main_UI.RestoreEnd onto the form's thread when needed, so the form's controls
        /// are touched only on that thread.
        /// </summary>
        private void RestoreEnd(Main_UI m_UIForm)
        {
            if (m_UIForm.InvokeRequired)
            {
                MethodInvoker methInvoker = delegate
                {
                    m_UIForm.RestoreEnd();
                };
                m_UIForm.Invoke(methInvoker);
            }
            else
            {
                m_UIForm.RestoreEnd();
            }
        }

        /// <summary>
        /// Function writes the error message into the error file
        /// </summary>
        /// <param name="str">Error message</param>
        public void Write_Trace(string str)
        {
            // Builds a fresh Util on each call and swallows any exception, so tracing never throws
            // back into the restore flow.
            try
            {
                GlobalOperation objGlobal = new GlobalOperation();
                Util objUtil = new Util(objGlobal.sLogPath, objGlobal.sEXEPath);
                objUtil.Write_Trace(str);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Passes the credentials and remember-me choice to the Login form first, then asks the
        /// main form to show the "PrivateKey" screen, each through Invoke when required.
        /// </summary>
        private void ShowPrivateKeyScreen(Main_UI m_UIForm, Login frmLogin, string strUserName, string strPassword, bool bRememberMe)
        {
            if (frmLogin.InvokeRequired)
            {
                MethodInvoker methInvoker = delegate
                {
                    frmLogin.setLoginDetails(strUserName, strPassword, bRememberMe);
                };
                frmLogin.Invoke(methInvoker);
            }
            else
            {
                frmLogin.setLoginDetails(strUserName, strPassword, bRememberMe);
            }

            if (m_UIForm.InvokeRequired)
            {
                MethodInvoker methInvoker = delegate
                {
                    m_UIForm.ShowLoginScreen("PrivateKey", "private");
                };
                m_UIForm.Invoke(methInvoker);
            }
            else
            {
                m_UIForm.ShowLoginScreen("PrivateKey", "private");
            }
        }
    }
}
