using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using obrovex;
using TreeView.Controls.Tree;

namespace BriveDor
{
    /// <summary>
    /// Renames the file or folder selected in the remote tree, then reads the folder that holds
    /// it again. The editions that back up to a drive (2 and 3) rename it on the drive
    /// themselves and move its records in the drive's index; the online edition sends it to the
    /// engine ("rename": the old and new paths go in its files-from list).
    /// </summary>
    class EVSRename
    {
        private Main_UI m_UIForm;
        private TreeControl m_TreeControl;
        private string m_NewName;
        private Login frmLogin;
        string sVerificationCheck = "";
        string IBWINIDRIVEINI = "";
        string IBACKUPIDRIVE = "";
        string IBCOMMON = "";

        public EVSRename(ref TreeControl treeControl, string newName, Login login)
        {
            m_TreeControl = treeControl;
            m_NewName = newName.Trim();
            frmLogin = login;
            m_UIForm = (Main_UI)Application.OpenForms["Main_UI"];
            IBWINIDRIVEINI = ResourceDictionary.Resources.GetResource("IBWINIDRIVEINI");
            IBACKUPIDRIVE = ResourceDictionary.Resources.GetResource("IBACKUPIDRIVE");
            IBCOMMON = ResourceDictionary.Resources.GetResource("IBCOMMON");
        }

        public void cont_Rename()
        {
            ExecuteThread objExecuteThread = new ExecuteThread();
            GlobalType.SearchMethods obj_SearchMethods = new GlobalType.SearchMethods();
            GlobalType.RenameDetail objRenameDetail = new GlobalType.RenameDetail();
            GlobalOperation obj = new GlobalOperation();
            Util objUtil = new Util(obj.sLogPath, obj.sEXEPath);
            TreeViewAdv treeView = m_TreeControl.m_treeViewAdv;
            TreeNodeAdv node = treeView.SelectedNode;
            // The top node ("My Account" / "My Device") is not a stored item.
            if (!Main_UI.m_OperComplete.IsRenameComplete || node == null || node.Parent == null || node.Parent.Tag == null)
                return;
            try
            {
                Main_UI.m_OperComplete.IsRenameComplete = false;
                m_TreeControl.Cursor = Cursors.WaitCursor;
                m_UIForm.ShowProcessing(true, "Renaming");

                // "/a/b.txt" renamed to "c.txt" becomes "/a/c.txt".
                objRenameDetail.sOldName = "/" + ((BaseItem)node.Tag).ItemPath.Replace('\\', '/').Trim('/');
                objRenameDetail.sNewName = objRenameDetail.sOldName.Substring(0, objRenameDetail.sOldName.LastIndexOf('/') + 1) + m_NewName;
                bool bRenamed;
                if (UserDetails.IDRIVEAPPLICATION == 2 || UserDetails.IDRIVEAPPLICATION == 3)
                {
                    bRenamed = RenameOnDrive(m_UIForm.GetPortablePath() + obj.sUsername, objRenameDetail, obj, objUtil);
                }
                else
                {
                    obj.OpType = "rename";
                    obj.sArgsFile = "Rename_Args.txt";
                    obj.sOutputLog = "OutputFile_Rename.txt";
                    obj.sErrorLog = "ErrorFile_Rename.txt";
                    obj.sFilesFrom = "RenameFile.txt";
                    obj.sTerminateFile = "rename_term.txt";
                    m_UIForm.WriteTerminateFile(obj.sTerminateFile, "0");
                    bRenamed = objExecuteThread.ThreadInterface(obj, obj_SearchMethods, objRenameDetail, ref sVerificationCheck, false);
                }

                if (bRenamed && sVerificationCheck == "")
                {
                    treeView.SelectedNode = node.Parent;
                    m_UIForm.RefreshTree(treeView);
                }
                else if (sVerificationCheck != "")
                {
                    Write_Trace(sVerificationCheck);
                    MessageBoxForm objMess = new MessageBoxForm();
                    if (sVerificationCheck.ToLower() == "encryption verification failed")
                    {
                        string sStatusKey = "";
                        objMess.SetMessage("Unable to continue the operation as the private encryption key verification has failed.", "OK");
                        objMess.ShowDialog();
                        objUtil.ReadUserProfile(obj.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, IBACKUPIDRIVE, "StatusKey", ref sStatusKey);
                        if (sStatusKey == "1" || sStatusKey == "")
                            m_UIForm.ShowPrivateKeyScreen(m_UIForm, frmLogin, obj.sUsername, obj.sPassword, true);
                        else if (sStatusKey == "0")
                            m_UIForm.ShowPrivateKeyScreen(m_UIForm, frmLogin, obj.sUsername, obj.sPassword, false);
                    }
                    else
                    {
                        // The engine's own reasons, such as "new path already exists".
                        objMess.SetMessage(Util.GetMsg("Unable to rename '{0}'. Reason: {1}", objRenameDetail.sOldName, sVerificationCheck), "OK");
                        objMess.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                Write_Trace("cont_Rename: " + ex.Message);
            }
            finally
            {
                m_TreeControl.Cursor = Cursors.Arrow;
                m_UIForm.ShowProcessing(false, "Renaming");
                Main_UI.m_OperComplete.IsRenameComplete = true;
            }
        }

        /// <summary>
        /// Renames the stored file, with an image's thumbnails beside it, or folder below the
        /// user's folder of the drive, and moves their records in the drive's index to the new
        /// path. A name already taken is refused with the reason in sVerificationCheck.
        /// </summary>
        private bool RenameOnDrive(string sUserPath, GlobalType.RenameDetail objRenameDetail, GlobalOperation obj, Util objUtil)
        {
            string sOld = sUserPath + objRenameDetail.sOldName.Replace('/', '\\');
            string sNew = sUserPath + objRenameDetail.sNewName.Replace('/', '\\');
            string sEnd = Directory.Exists(sOld) ? "/" : "";
            List<string> lstMoved = new List<string> { "" };
            try
            {
                if (File.Exists(sNew) || Directory.Exists(sNew))
                    throw new IOException("new path already exists");
                if (sEnd == "/")
                {
                    Directory.Move(sOld, sNew);
                }
                else
                {
                    File.Move(sOld, sNew);
                    foreach (string sThumb in new[] { "_THINT", "_THSML", "_THTIN", "_THVID" }.Where(t => File.Exists(sOld + t)))
                    {
                        File.Move(sOld + sThumb, sNew + sThumb);
                        lstMoved.Add(sThumb);
                    }
                }
            }
            catch (Exception ex)
            {
                sVerificationCheck = ex.Message;
                return false;
            }
            EVSLDBOPerations objDBOPer = new EVSLDBOPerations(sUserPath + "\\", obj.sEXEPath);
            string sDBFileName = "";
            objUtil.CreateTimeStampFile(ref sDBFileName);
            objDBOPer.DB_InitializePortableDB(sUserPath + "\\", obj.sUsername, 0, sDBFileName.Replace(" ", "_") + ".ibt");
            foreach (string sMoved in lstMoved)
            {
                objDBOPer.DB_RenameRecordDB(objRenameDetail.sOldName + sMoved + sEnd, objRenameDetail.sNewName + sMoved + sEnd);
            }
            objDBOPer.DB_Commit();
            objDBOPer.DB_UnInitializeLocalDB();
            objDBOPer.DB_PortabledbMerge(obj.sUsername);
            return true;
        }

        public void Write_Trace(string str)
        {
            try
            {
                GlobalOperation m_GlobalOp = new GlobalOperation();
                Util objUtil = new Util(m_GlobalOp.sLogPath, m_GlobalOp.sEXEPath);
                objUtil.Write_Trace(str);
            }
            catch { }
        }
    }
}
