/*
 * Fetches the version list of one path and shows it in the version history panel.
 * cont_VersisonHistory runs the "versions" operation through ExecuteThread and reads its output
 * file. AddtoListView then turns each self-closing XML line into a row through Parser and
 * AddingItemsToListView. The static IsVersionHistryComplete flag on Main_UI acts as a busy guard,
 * and the processing indicator stays visible for the whole run.
 */
using System;
using System.Windows.Forms;
using obrovex;
using ListViewControl;

namespace BriveDor
{
    class VersionHistory
    {
        Main_UI m_UIForm;
        ListViewControl.ListViewControl m_VersionListView;
        Panel pnl_VersionHistory;
        /// <summary>
        /// Path whose versions are listed; when IDRIVEAPPLICATION is 2 or 3, cont_VersisonHistory
        /// rewrites it with backslashes.
        /// </summary>
        string m_VersionPath;
        EVSGlobals objGlobal;
        string sVerificationCheck = "";

        /// <summary>
        /// Keeps the list view and panel for later filling; Main_UI is looked up by form name, so
        /// that form must be open when this object is built.
        /// </summary>
        public VersionHistory(ref ListViewControl.ListViewControl listview, Panel versionpanel, string path, EVSGlobals objGlobalParam)
        {
            objGlobal = objGlobalParam;
            m_VersionListView = listview;
            pnl_VersionHistory = versionpanel;
            m_VersionPath = path;
            
			m_UIForm = (Main_UI)Application.OpenForms["Main_UI"];
        }

        public void cont_VersisonHistory()
        {
            GlobalOperation m_GlobalOp = new GlobalOperation();
            obrovex.Util ObjUtil = new obrovex.Util(m_GlobalOp.sLogPath, m_GlobalOp.sEXEPath);
            obrovex.GlobalType.SearchMethods m_SearchMethods = new obrovex.GlobalType.SearchMethods();
            obrovex.GlobalType.RenameDetail m_RenameDetail = new obrovex.GlobalType.RenameDetail();

            AttributeDetails m_XMLAttribs = new AttributeDetails();
            Parser m_Parser = new Parser();            
            ExecuteThread m_ExecThread = new ExecuteThread();
            
            try
            {
                // Resets the terminate file to "0" before the busy check, so this also happens
                // when a run is already in progress.
                m_UIForm.WriteTerminateFile("version_term.txt", "0");

                // false means a version run is still active. A call that passes clears the flag,
                // and both the normal and the exception path restore it.
                if (Main_UI.m_OperComplete.IsVersionHistryComplete == false)
                    return ;

                Main_UI.m_OperComplete.IsVersionHistryComplete = false;

                ShowProcessing(true);
                m_GlobalOp.OpType = "versions";
                m_GlobalOp.sArgsFile = "Version_args.txt";
                m_GlobalOp.sOutputLog = "OutputFile_Version.txt";
                m_GlobalOp.sErrorLog = "ErrortFile_Version.txt";
                m_GlobalOp.sSourcePath = m_VersionPath;
                m_GlobalOp.sTerminateFile = "version_term.txt";

                if (UserDetails.IDRIVEAPPLICATION == 2 || UserDetails.IDRIVEAPPLICATION == 3)
                {
                    // Example: "/docs/a.txt" becomes "\docs\a.txt", and the search from index 1
                    // finds the separator at 5. snd_Part is then "docs", and sDestPath ends in the
                    // user name plus "\docs\". A path with no second separator, such as "\docs",
                    // uses the whole trimmed path.
                    m_VersionPath = m_VersionPath.Replace('/', '\\');
                    int cnt = m_VersionPath.IndexOf('\\', 1);
                    string snd_Part = "";

                    if (cnt > 0)
                    {
                        snd_Part = m_VersionPath.Substring(0, cnt).Trim(new char[] { '\\' });
                    }
                    else
                    {
                        snd_Part = m_VersionPath.Trim(new char[] { '\\' }); ;
                    }

                    m_GlobalOp.sDestPath = m_UIForm.GetPortablePath() + m_GlobalOp.sUsername + "\\" + snd_Part + "\\";

                    m_GlobalOp.nPortable = UserDetails.IDRIVEAPPLICATION;
                    m_GlobalOp.sPortablePath = m_UIForm.GetPortablePath() + m_GlobalOp.sUsername + "\\";
                    string filePath = m_GlobalOp.sPortablePath + m_VersionPath;
                    m_GlobalOp.sSourcePath = filePath;

                }

                // Rows are shown only when the operation succeeds and reports no verification
                // text; the list is cleared even when the output is empty.
                if (m_ExecThread.ThreadInterface(m_GlobalOp, m_SearchMethods, m_RenameDetail, ref sVerificationCheck, false) == true)
                {
                    if (sVerificationCheck == "")
                    {
                        string str = "";
                        ObjUtil.ReadUTF8file(m_GlobalOp.sAppPath + "\\" + m_GlobalOp.sLocalTemp + "\\",
                                                            m_ExecThread.sOutData, ref str, 0);
                        ClearItemsFromListView();

                        if (str != "")
                        {
                            ShowVersionHistory();
                            AddtoListView(str, m_Parser, m_XMLAttribs, m_GlobalOp);
                        }
                    }
                }else if (sVerificationCheck != "")
                    Write_Trace(sVerificationCheck);

                ShowProcessing(false);
                Main_UI.m_OperComplete.IsVersionHistryComplete = true;
            }
            catch (Exception ex)
            {
                Write_Trace("cont_VersisonHistory: " + ex.Message);
                ShowProcessing(false);
                Main_UI.m_OperComplete.IsVersionHistryComplete = true;
            }
        }

        void ShowVersionHistory()
        {
            m_UIForm.ShowVersionHistory();
        }

        bool AddtoListView(string strData, Parser xmlparser, AttributeDetails m_XMLAttribs, GlobalOperation m_GlobalOp)
        {
            string[] spltData = null;
            string strRow = "";

            try
            {
                // Splitting on both '\n' and '\r' turns each CRLF into an empty entry, which the
                // loop skips.
                spltData = strData.Split("\n\r".ToCharArray());

                // Fewer than three pieces means no rows are added and the result is false.
                if (spltData.Length > 2)
                {
                    for (long j = 0; j < spltData.Length; j++)
                    {
                        if (spltData[j] != "")
                        {
                            strRow = spltData[j];
                            // Only lines that start with '<' and end with "/>" are parsed, and the
                            // same attribute object is reused for every row.
                            if (strRow.StartsWith("<") && strRow.EndsWith("/>"))
                            {
                                xmlparser.XMLParser(m_GlobalOp, strRow, ref m_XMLAttribs);
                                AddingItemsToListView(m_XMLAttribs);
                            }
                        }
                    }

                    // Selects the first row; if no line qualified, Items[0] throws, and the catch
                    // logs it and returns false.
                    m_VersionListView.m_ListViewControl.Items[0].Selected = true;
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                Write_Trace("AddtoListView: " + ex.Message);
                return false;
            }
        }

        public void ClearItemsFromListView()
        {
            m_VersionListView.m_ListViewControl.Items.Clear();
        }

        public void AddingItemsToListView(AttributeDetails arrItem)
        {
            // The columns are, in order, version, formatted size and modification time.
            System.Windows.Forms.ListViewItem item = m_VersionListView.m_ListViewControl.Items.Add(arrItem.fVersion);
            item.SubItems.Add(m_UIForm.FormatSize(arrItem.fSize));
            item.SubItems.Add(arrItem.fMod_Time);
        }

        private void ShowProcessing(bool show)
        {
            m_UIForm.ShowProcessing(show, "Generating Version List");
        }

        /// <summary>
        /// Logs the same way as EVSGetQuota: a fresh GlobalOperation and Util for each message,
        /// with exceptions swallowed.
        /// </summary>
        public void Write_Trace(string str)
        {
            try
            {
                GlobalOperation m_GlobalOp = new GlobalOperation();
                obrovex.Util ObjUtil = new obrovex.Util(m_GlobalOp.sLogPath, m_GlobalOp.sEXEPath);
                ObjUtil.Write_Trace(str);
            }
            catch
            { }
        }

    }
}
