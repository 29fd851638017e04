/*
 * Computes the size and file count of one remote folder. It runs a "getsize" operation through
 * ExecuteThread, reads the output file that run leaves in the local temp folder, and parses each
 * XML-like line with Parser. The path given to the constructor is normalised to forward slashes,
 * with a leading and a trailing slash, before the run. A static completion flag on Main_UI stops
 * runs from overlapping: the method returns at once while an earlier size query or reindexing is
 * still flagged unfinished. When the run fails with a verification message, that message is
 * traced, and an encryption key failure sends the user back to a login screen.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using BriveDor;
using obrovex;

namespace BriveDor
{
    class EVSGetFolderSize
    {
        /// <summary>
        /// Folder to measure. cont_GetFolderSize rewrites it in place to the slash-delimited form,
        /// so a second call on the same instance starts from the already normalised value.
        /// </summary>
        private String m_sPath;
        private Main_UI m_MainUI;
        private EVSGlobals objGlobal;
        /// <summary>
        /// Filled by ExecuteThread.ThreadInterface through ref. After a successful run it must be
        /// empty before the output is read; after a failed run, a non-empty value selects the error
        /// handling.
        /// </summary>
        private String sVerificationCheck = "";
        /// <summary>
        /// Formatted size from the last run that produced output. It is what the method returns,
        /// and it is not reset, so a run that yields no usable output returns whatever an earlier
        /// run left here.
        /// </summary>
        private String m_TotalSpaceUsed = "";

        /// <summary>
        /// These three resource values are looked up once in the constructor. They are used only to
        /// read the StatusKey entry of the user profile after an encryption verification failure.
        /// </summary>
        private String IBWINIDRIVEINI = "";
        private String ELMERAIDRIVE = "";
        private String IBCOMMON = "";

        // Class Constructor
        // Get Path For Which Size has to be calculated
        public EVSGetFolderSize(String path, EVSGlobals objGlobalParam)
        {
            objGlobal = objGlobalParam;
            m_sPath = path;
            IBWINIDRIVEINI = ResourceDictionary.Resources.GetResource("IBWINIDRIVEINI");
            ELMERAIDRIVE = ResourceDictionary.Resources.GetResource("ELMERAIDRIVE");
            IBCOMMON = ResourceDictionary.Resources.GetResource("IBCOMMON");
        }

        /// <summary>
        /// Returns the formatted folder size. It returns an empty string when another size query or
        /// reindexing is running, or when an exception occurs. When showMsgbox is true, the size
        /// and file count are also shown in a modal dialog.
        /// </summary>
        public String cont_GetFolderSize(bool showMsgbox)
        {
            String[] strData = null;
            long iLoop;
            String vData;
            String vSpaceUsed ="";
            GlobalType.SearchMethods searchMethodlist = new GlobalType.SearchMethods();
            GlobalType.RenameDetail renameMethodlist = new GlobalType.RenameDetail();
            
            Parser objParser = new Parser();
            ExecuteThread objEx = new ExecuteThread();
            GlobalOperation GlobalOp = new GlobalOperation();
            obrovex.Util objUtil = new obrovex.Util(GlobalOp.sLogPath, GlobalOp.sEXEPath);
            try
            {
                // Either flag being false means that operation has not finished, so no second run
                // starts and nothing is changed.
                if ((Main_UI.m_OperComplete.IsGetFldSizeComplete == false) || (Main_UI.m_OperComplete.IsReindexingComplete == false))
                {
                    return  "";
                }

                // Cleared here and set back to true on every later exit, including the catch
                // block; only the early return above leaves it untouched.
                Main_UI.m_OperComplete.IsGetFldSizeComplete = false;
                // Example: "Docs\\Work" becomes "Docs/Work", then "/Docs/Work", then
                // "/Docs/Work/".
                m_sPath = m_sPath.Replace("\\", "/");
                if (m_sPath.StartsWith("/") == false)
                {
                    m_sPath = "/" + m_sPath;
                }

                if (m_sPath.EndsWith("/") == false)
                {
                    m_sPath = m_sPath + "/";
                }

                // The open main form is found by name and is then used for the portable path, the
                // tree cursor and the processing indicator.
                m_MainUI = (Main_UI)Application.OpenForms["Main_UI"];
                // These settings tell ExecuteThread which operation to run, which file names to
                // use for arguments, termination, output and errors, and to allow a retry count of
                // 2.
                GlobalOp.OpType = "getsize";
                GlobalOp.sArgsFile = "GetSize_Args.txt";
                GlobalOp.sSourcePath = m_sPath;
                GlobalOp.nTotRetryCount = 2;
                GlobalOp.frmHandle = 0;
                GlobalOp.pWinProcess = Process.GetCurrentProcess();
                GlobalOp.sTerminateFile = "GetSize_term.txt";
                GlobalOp.sLocalTemp = "IDTEMP";
                GlobalOp.sOutputLog = "OutputFile_GetFolderSize.txt";
                GlobalOp.sErrorLog = "ErrorFile_GetFolderSize.txt";

                // For application values 2 or 3, the portable mode value is passed on along with a
                // per-user portable path ending in a backslash.
                if (UserDetails.IDRIVEAPPLICATION == 2 || UserDetails.IDRIVEAPPLICATION == 3)
                {
                    GlobalOp.nPortable = UserDetails.IDRIVEAPPLICATION;
                    GlobalOp.sPortablePath = m_MainUI.GetPortablePath() + GlobalOp.sUsername + "\\";
                }

                m_MainUI.TreeView_Remote.m_treeViewAdv.Cursor = Cursors.WaitCursor;
                m_MainUI.ShowProcessing(true, "Calculating Folder Size");

                // ThreadInterface runs the operation and reports through sVerificationCheck. On
                // true with an empty check, objEx.sOutData names the output file inside the local
                // temp folder.
                if (objEx.ThreadInterface(GlobalOp, searchMethodlist, renameMethodlist, ref sVerificationCheck, false) == true)
                {
                    if (sVerificationCheck == "") 
                    {
                        String sTempdata = "";
                        AttributeDetails fAttributes = new AttributeDetails();
                        Boolean bIstrue = objUtil.ReadUTF8file(GlobalOp.sAppPath + "\\" + GlobalOp.sLocalTemp + "\\", objEx.sOutData, ref sTempdata, 0);
                        if ((bIstrue) && (sTempdata != ""))
                        {
                            // Splitting on both '\n' and '\r' leaves empty entries between CRLF
                            // pairs; the loop skips them.
                            strData = sTempdata.Split('\n', '\r');
                            // A one-element result (text with no line break) is not processed: no
                            // dialog appears and m_TotalSpaceUsed keeps its earlier value.
                            if (strData.Length > 1)
                            {
                                for (iLoop = 0; iLoop < strData.Length; iLoop++)
                                {
                                    if (strData[iLoop] != "")
                                    {
                                        vData = strData[iLoop];
                                        // Text before the first '<' is dropped. For example,
                                        // "12:00 <r folder_size=\"10\"/>" becomes "<r
                                        // folder_size=\"10\"/>".
                                        int nIndex = vData.IndexOf('<');
                                        if (nIndex > 0)
                                        {
                                            vData = vData.Substring(nIndex);
                                        }

                                        if(vData.StartsWith("<") && vData.EndsWith("/>"))
                                        {
                                            // With OpType "getsize", XMLParser sets fSize from
                                            // folder_size and fCount from files_count on every
                                            // line it accepts. vSpaceUsed is replaced only by a
                                            // non-empty size, so the last non-empty size wins.
                                            if (objParser.XMLParser(GlobalOp, vData, ref fAttributes) == true)
                                            {
                                                if (fAttributes.fSize != "")
                                                {
                                                    vSpaceUsed = fAttributes.fSize;
                                                }
                                                if (fAttributes.fCount != "")
                                                {
                                                    String vFileCount = fAttributes.fCount;
                                                }
                                            }
                                        }
                                    }
                                }//for loop
                                
                                // Update Using Delegate  
                                m_MainUI.ShowProcessing(false, "Calculating Folder Size");
                                
                                MessageBoxForm msgForm = new MessageBoxForm();
                                String vFormatedSize;
                                // A "Bytes" suffix is stripped first, e.g. "2048 Bytes" becomes
                                // "2048". The number is then converted to 64 bits and passed to
                                // FormatSize.
                                vFormatedSize = vSpaceUsed.Replace("Bytes", "").Trim();
                                vFormatedSize = objUtil.FormatSize(long.Parse(objUtil.ConvertToType("int64", vFormatedSize)));
                                // fCount here comes from the last parsed line, which need not be
                                // the line that supplied the size.
                                msgForm.SetMessage(obrovex.Util.GetMsg("Folder Size: {0}\nFile Count: {1}", vFormatedSize, fAttributes.fCount), "OK");
                                m_TotalSpaceUsed = vFormatedSize;
                                if (showMsgbox == true)
                                { 
                                    msgForm.ShowDialog();                                
                                }                                
                            }//if(strData.Length>1)
                        }//bIstrue
                    }//if (sVerificationCheck == "")
                }//objEx.ThreadInterface
                else
                {
                    //GetFolderSize failed
                    String sStatus = "";
                    // Reached when ThreadInterface returns false. Only a non-empty verification
                    // message gets handling; otherwise execution falls through to the flag and
                    // cursor reset below.
                    Login objLogin = new Login();
                    if (sVerificationCheck != "")
                    {
                        obrovex.Util objIBUtil = new obrovex.Util(GlobalOp.sAppPath, GlobalOp.sEXEPath);

                        Write_Trace(sVerificationCheck);

                        if (sVerificationCheck.ToLower() == "encryption verification failed")
                        {
                            MessageBoxForm objMessageBox = new MessageBoxForm();
                            objMessageBox.SetMessage("Unable to continue the operation as the private encryption key verification has failed.", "OK");
                            objMessageBox.ShowDialog();

                            // Both StatusKey outcomes handled ("1", empty or null, and "0") store
                            // the credentials and open the private key login screen. Any other
                            // value leads to nothing further after the message box.
                            objIBUtil.ReadUserProfile(GlobalOp.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "StatusKey", ref sStatus);
                            if ((sStatus == "1") || (sStatus == "") || (sStatus == null))
                            {
                                objLogin.setLoginDetails(GlobalOp.sUsername, GlobalOp.sPassword, true);
                                m_MainUI.ShowLoginScreen("privatekey", "private");
                            }
                            else if (sStatus == "0")
                            {
                                objLogin.setLoginDetails(GlobalOp.sUsername, GlobalOp.sPassword, true);
                                m_MainUI.ShowLoginScreen("privatekey", "private");
                            }
                        }                        
                    }
                }

                // This reset runs on every normal path past the guard, whether or not output was
                // found.
                Main_UI.m_OperComplete.IsGetFldSizeComplete = true;
                m_MainUI.ShowProcessing(false, "Calculating Folder Size");
                m_MainUI.TreeView_Remote.m_treeViewAdv.Cursor = Cursors.Arrow;
                return m_TotalSpaceUsed;
            }
            catch (Exception exp)
            {
                // The exception message is traced with the method name as prefix, and the flag,
                // indicator and cursor are restored before returning an empty string.
                Write_Trace("cont_GetFolderSize: " + exp.Message);
                Main_UI.m_OperComplete.IsGetFldSizeComplete = true;
                m_MainUI.ShowProcessing(false, "Calculating Folder Size");
                m_MainUI.TreeView_Remote.Cursor = Cursors.Arrow;
                
                return  "";
            }
        }

        /// <summary>
        /// Traces through a fresh obrovex.Util built from a new GlobalOperation's log and exe
        /// paths. Any exception thrown while tracing is swallowed, so a tracing failure never
        /// reaches the caller.
        /// </summary>
        public void Write_Trace(String str)
        {
            try
            {
                GlobalOperation GlobalOp = new GlobalOperation();
                obrovex.Util objTemp = new obrovex.Util(GlobalOp.sLogPath, GlobalOp.sEXEPath);
                objTemp.Write_Trace(str);
            }
            catch { ;}
        }
    }
}
