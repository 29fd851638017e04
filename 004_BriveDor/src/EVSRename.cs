using System;
using System.Windows.Forms;
using obrovex;
using TreeView.Controls.Tree;

namespace BriveDor
{
    /// <summary>
    /// Renames the file or folder selected in the remote tree through the engine ("rename": the
    /// old and new paths go in its files-from list), then reads the folder that holds it again.
    /// For the editions that back up to a drive EVSOperations answers a rename itself, with
    /// nothing done, so the tree keeps the old name.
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
                obj.OpType = "rename";
                obj.sArgsFile = "Rename_Args.txt";
                obj.sOutputLog = "OutputFile_Rename.txt";
                obj.sErrorLog = "ErrorFile_Rename.txt";
                obj.sFilesFrom = "RenameFile.txt";
                obj.sTerminateFile = "rename_term.txt";
                if (UserDetails.IDRIVEAPPLICATION == 2 || UserDetails.IDRIVEAPPLICATION == 3)
                {
                    obj.nPortable = UserDetails.IDRIVEAPPLICATION;
                    obj.sPortablePath = m_UIForm.GetPortablePath() + obj.sUsername + "\\";
                }
                m_UIForm.WriteTerminateFile(obj.sTerminateFile, "0");

                if (objExecuteThread.ThreadInterface(obj, obj_SearchMethods, objRenameDetail, ref sVerificationCheck, false) && sVerificationCheck == "")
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
