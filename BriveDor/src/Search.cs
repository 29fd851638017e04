/*
 * Runs one page of a file search, or a trash listing, through ExecuteThread.ThreadInterface and
 * shows the results in a shared list view. cont_Search claims the static
 * Main_UI.m_OperComplete.IsSearchComplete flag, sets up a GlobalOperation with fixed file names
 * and a page of up to 1000 rows, runs the worker, and reads the UTF-8 output file it names.
 * AddtoListView parses each self-closing XML line into AttributeDetails and adds the rows through
 * AddingItemsToListView. It then updates the paging counters held on Main_UI. If the worker
 * reports "encryption verification failed", a private-key screen is opened, chosen by the
 * StatusKey profile value.
 */
using System; 
using System.Runtime.InteropServices; 
using System.Security.Policy; 
using System.Resources; 
using System.Windows.Forms;
using obrovex;
using ListViewControl;
using System.Web;
using Microsoft.Win32;
using System.Drawing.Imaging;
using System.Timers;
using System.Security.Cryptography;
using System.Drawing.Drawing2D;
using ProgressBarControl;
using SchedulerControl;
using SearchBarControl;


namespace BriveDor
{
    public class Search
    {
        /// <summary>
        /// Sequential layout matches the Win32 COPYDATASTRUCT sent with WM_COPYDATA: dwData is a
        /// value chosen by the sender, and cbData is the byte count of the block at lpData.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;                     
            public int cbData;                        
            public IntPtr lpData;
        }
        
        /// <summary>
        /// -4 is the window-procedure index for Get/SetWindowLong, and 0x004A is the standard
        /// WM_COPYDATA message number.
        /// </summary>
        private const int GWL_WNDPROC = -4;
        private const int WM_COPYDATA = 0x004A;

        private string m_StartPage = "";
        private string m_EndPage = "";
        private string m_SearchTxt = "";
        private string sVerificationCheck = "";
        

        string m_Path = "";
        Main_UI m_UIForm;
        /// <summary>
        /// Paging direction: 1 means forward and 0 means back, as in UpadateSearchCount. Any
        /// nonzero value also allows last-page detection in AddtoListView.
        /// </summary>
        private int m_FrwdBckButtton;
        private bool m_TrashSearch;
        private int m_ItemCount;
        /// <summary>
        /// Row count the list held before this search. On a back step it is subtracted from
        /// Main_UI.SearchEndCount.
        /// </summary>
        private int m_PrvItemCount;

        ListViewControl.ListViewControl listview_Search;

        /// <summary>
        /// The list view is kept by reference and filled later by cont_Search. start must be a
        /// numeric string, because cont_Search converts it with Convert.ToInt64.
        /// </summary>
        public Search(string searchtxt, string path, string start, ref ListViewControl.ListViewControl listeview, int button, bool trashSearch, EVSGlobals objGlbParam)
        {
            objGlobal = objGlbParam;
            listview_Search = listeview; 
            
            m_SearchTxt = searchtxt;
            m_Path = path;           
            m_TrashSearch = trashSearch; 
            m_StartPage = start;
            m_FrwdBckButtton = button;
            // Read before any results replace the rows, so it reflects the page shown before this
            // search.
            m_PrvItemCount = listeview.m_ListViewControl.Items.Count; 

            // These resource values are used later as pieces of the user-profile path and as the
            // second and third arguments of Util.ReadUserProfile.
            IBWINSERVERINI = ResourceDictionary.Resources.GetResource("IBWINSERVERINI");
            IBWINIDRIVEINI = ResourceDictionary.Resources.GetResource("IBWINIDRIVEINI");
            IBACKUPIDRIVE = ResourceDictionary.Resources.GetResource("IBACKUPIDRIVE");
            IBCOMMON = ResourceDictionary.Resources.GetResource("IBCOMMON");
        }

        /// <summary>
        /// Set to true when a paged result returns fewer rows than the page limit.
        /// </summary>
        private bool m_IsLastPage;
        EVSGlobals objGlobal = null;
        private string IBWINSERVERINI = "";
        private string IBWINIDRIVEINI = "";
        private string IBACKUPIDRIVE = "";
        private string IBCOMMON = "";

        public void cont_Search()
        {
            
            ExecuteThread objRun = new ExecuteThread();
            GlobalOperation objGlobalOp = new GlobalOperation();
            GlobalType.SearchMethods srcMethods = new GlobalType.SearchMethods();
            GlobalType.RenameDetail renameDet = new GlobalType.RenameDetail();
            Parser objXmlparser = new Parser();
            
            Util objUtil = new Util(objGlobalOp.sLogPath, objGlobalOp.sEXEPath);            
            string strData = ""; 
            string strRelog = string.Empty;            
            bool bRetVal;
            DateTime dtCur = System.DateTime.Now;
            string nstrTimer = dtCur.ToLocalTime().ToString();
            try
            {
                // Runs only when neither a search nor a reindex is in progress; otherwise the call
                // returns without feedback. Setting IsSearchComplete to false blocks a second
                // overlapping search until it is set back to true at the end or in the catch
                // block.
                if (Main_UI.m_OperComplete.IsSearchComplete && Main_UI.m_OperComplete.IsReindexingComplete)
                {
                    Main_UI.m_OperComplete.IsSearchComplete = false;
                    objGlobalOp.OpType = "search";
                    objGlobalOp.sArgsFile = "Search_Args.txt";

                    // Looks up the open main form by name; all UI updates below go through this
                    // reference.
                    m_UIForm = (Main_UI)Application.OpenForms["Main_UI"];
                    
                    m_UIForm.lblNoItems.Hide();

                    m_UIForm.CloseVersionHistory();

                    listview_Search.Cursor = Cursors.WaitCursor;
                    // The same worker call serves both modes: the search flag or the Trash flag is
                    // set, and the processing banner text changes to match.
                    if (!m_TrashSearch)
                    {
                        srcMethods.search = true;
                        ShowProcessing(true, "Searching");
                    }
                    else
                    {
                        srcMethods.Trash = true;
                        ShowProcessing(true, "Generating trash list");
                    }
                    // Page start from the constructor. A non-numeric or empty string throws
                    // FormatException here, and the catch below then releases the search flag.
                    srcMethods.nStartVal = Convert.ToInt64(m_StartPage);
                    srcMethods.Limit = true;
                    // Page size of 1000 rows. AddtoListView compares the row count to this to
                    // decide whether this is the last page.
                    srcMethods.nMaxLimit = Convert.ToInt64(1000);

                    objGlobalOp.sOutputLog = "OutputFile_Search.txt";
                    objGlobalOp.sErrorLog = "ErrortFile_Search.txt";

                    // Folder path and search text are joined directly, so m_Path must already end
                    // with whatever separator the worker expects.
                    objGlobalOp.sSourcePath = m_Path + m_SearchTxt;
                    objGlobalOp.sTerminateFile = "search_term.txt";
                    // Only application modes 2 and 3 pass the mode and a per-user folder (portable
                    // path + user name + "\\") to the worker.
                    if (UserDetails.IDRIVEAPPLICATION == 2 || UserDetails.IDRIVEAPPLICATION == 3)
                    {
                        objGlobalOp.nPortable = UserDetails.IDRIVEAPPLICATION;
                        objGlobalOp.sPortablePath = m_UIForm.GetPortablePath() + objGlobalOp.sUsername + "\\";
                    }
                    
                    // Writes "0" to the terminate file before the worker starts.
                    m_UIForm.WriteTerminateFile(objGlobalOp.sTerminateFile, "0");

                    strRelog = "Search done for '" + m_SearchTxt + "'" + ".\r\n";

                    // Returns success as a bool and fills sVerificationCheck by reference. An
                    // empty string means no verification message was returned.
                    bRetVal = objRun.ThreadInterface(objGlobalOp, srcMethods, renameDet, ref sVerificationCheck, false);
                    
                    if (bRetVal)
                    {
                        if (sVerificationCheck == "")
                        {
                            bool bchk;
                            // Reads the output file named by objRun.sOutData from the app path +
                            // local temp folder into strData. The last argument passed is 0.
                            bchk = objUtil.ReadUTF8file(objGlobalOp.sAppPath + "\\" + objGlobalOp.sLocalTemp + "\\", objRun.sOutData, ref strData, 0);
                            
                            if (bchk)
                            {
                                // The bool result is not checked. The record count is taken from
                                // the list itself, so it is the number of rows now shown.
                                AddtoListView(strData, objXmlparser, objGlobalOp, srcMethods);
                                strRelog += "Search operation returned with '" + listview_Search.m_ListViewControl.Items.Count.ToString() + "' record(s).";
                            }
                            else
                            {
                                // If the output file could not be read, AddtoListView never ran
                                // its finally block, so the banner and cursor are reset here
                                // instead.
                                m_UIForm.lblNoItems.Show();
                                ShowProcessing(false, "");
                                listview_Search.Cursor = Cursors.Arrow;
                            }
                        }
                        else
                        {
                            string IBDecryptionwithPVTKEY = "";
                            Login frmLogin = new Login();
                            if (sVerificationCheck != "")
                            {
                                Write_Trace(sVerificationCheck);
                                // Only this exact text (any case) leads to the key prompt. Any
                                // other message is only written to the trace log.
                                if ((sVerificationCheck.ToLower() == "encryption verification failed"))
                                {
                                    MessageBoxForm m = new MessageBoxForm();
                                    m.SetMessage("Unable to continue the operation as the private encryption key verification has failed.", "OK");
                                    m.ShowDialog();

                                    // StatusKey maps as follows: "1", empty or null opens the
                                    // private-key screen with the last argument true; "0" opens it
                                    // with false; any other value opens no screen.
                                    objUtil.ReadUserProfile(objGlobalOp.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, IBACKUPIDRIVE, "StatusKey", ref IBDecryptionwithPVTKEY);

                                    if ((IBDecryptionwithPVTKEY == "1") || (IBDecryptionwithPVTKEY == "") || (IBDecryptionwithPVTKEY == null))
                                    {
                                        m_UIForm.ShowPrivateKeyScreen(m_UIForm, frmLogin, objGlobalOp.sUsername, objGlobalOp.sPassword, true);
                                    }
                                    else if ((IBDecryptionwithPVTKEY == "0"))
                                    {
                                        m_UIForm.ShowPrivateKeyScreen(m_UIForm, frmLogin, objGlobalOp.sUsername, objGlobalOp.sPassword, false);
                                    }

                                    strRelog += "Unable to continue the operation as the private encryption key verification has failed.";
                                }
                            }
                        }
                    }
                    else
                    {
                        // A failed worker call gets the same verification handling as a successful
                        // call that returned a message.
                        string IBDecryptionwithPVTKEY = "";
                        Login frmLogin = new Login();
                        if (sVerificationCheck != "")
                        {
                            Write_Trace(sVerificationCheck);
                            if ((sVerificationCheck.ToLower() == "encryption verification failed"))
                            {
                                MessageBoxForm m = new MessageBoxForm();
                                m.SetMessage("Unable to continue the operation as the private encryption key verification has failed.", "OK");
                                m.ShowDialog();

                                objUtil.ReadUserProfile(objGlobalOp.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, IBACKUPIDRIVE, "StatusKey", ref IBDecryptionwithPVTKEY);

                                if ((IBDecryptionwithPVTKEY == "1") || (IBDecryptionwithPVTKEY == "") || (IBDecryptionwithPVTKEY == null))
                                {
                                    m_UIForm.ShowPrivateKeyScreen(m_UIForm, frmLogin, objGlobalOp.sUsername, objGlobalOp.sPassword, true);
                                }
                                else if ((IBDecryptionwithPVTKEY == "0"))
                                {
                                    m_UIForm.ShowPrivateKeyScreen(m_UIForm, frmLogin, objGlobalOp.sUsername, objGlobalOp.sPassword, false);
                                }

                                strRelog += "Unable to continue the operation as the private encryption key verification has failed.";
                            }
                        }
                    }
                    // Releases the search flag on the normal path. The catch below does the same
                    // when an exception ends the run.
                    Main_UI.m_OperComplete.IsSearchComplete = true;
                }
            }
            catch (Exception exc)
            {
                // Exceptions are logged, not shown to the user. The banner is hidden and the flag
                // released so a new search can start.
                Write_Trace(exc.Message);
                ShowProcessing(false, "Generating trash list");
                Main_UI.m_OperComplete.IsSearchComplete = true;
            }
        }

        public static void ThreadSafe(Action action)
        {
        }

        /// <summary>
        /// Returns true when the output had enough lines to process, and false otherwise or on an
        /// exception. The finally block always hides the processing banner and restores the arrow
        /// cursor.
        /// </summary>
        private bool AddtoListView(string strData, Parser objXmlparser, GlobalOperation GlobalOp, GlobalType.SearchMethods strucSearch)
        {
            AttributeDetails objAttrDet = new AttributeDetails();
            string[] arrItems = null;
            string str = "";
            bool bFlag = true;
            int nCount = 0;                                  
            long tmp = 0;
            int FlowerIndex;
            try
            {                                                                                                    
                // Splitting on both '\n' and '\r' turns every CRLF into an extra empty entry.
                // Those entries are skipped by the empty check below.
                arrItems = strData.Split(new char[] { '\n', '\r' });

                // Mode 1 needs more than four split entries, and its final three entries are not
                // processed. Modes 2 and 3 need at least one entry and process all of them.
                if (((arrItems.Length > 4) && (UserDetails.IDRIVEAPPLICATION == 1)) || ((arrItems.Length > 0) && ((UserDetails.IDRIVEAPPLICATION == 2) || (UserDetails.IDRIVEAPPLICATION == 3))))
                {                  
                    if ((UserDetails.IDRIVEAPPLICATION == 2) || (UserDetails.IDRIVEAPPLICATION == 3))
                    {
                        nCount = arrItems.Length;
                    }
                    else
                        nCount = arrItems.Length - 3;                                           
                    listview_Search.m_ListViewControl.BeginUpdate();
                    for (tmp = 0; tmp < nCount; tmp++)
                    {
                        if (arrItems[tmp] != "")
                        {
                            str = arrItems[tmp];

                            // Any text before the first '<' is cut off. If there is no '<',
                            // IndexOf returns -1, the line is left as it is, and the StartsWith
                            // test rejects it.
                            FlowerIndex = str.IndexOf('<');

                            if (FlowerIndex > 0)
                            {
                                str = str.Substring(FlowerIndex);
                            }
                            // Only single self-closing elements, such as <item .../>, are handed
                            // to the parser.
                            if (str.StartsWith("<") && str.EndsWith("/>"))
                            {
                                objXmlparser.XMLParser(GlobalOp, str, ref objAttrDet);
                                if (objAttrDet.fName != "")
                                {
                                    // The old rows are cleared only when the first usable item
                                    // arrives. If nothing parses, the previous page stays on
                                    // screen.
                                    if (bFlag)
                                    {
                                        listview_Search.m_ListViewControl.Items.Clear();
                                        bFlag = false;
                                    }
                                    AddingItemsToListView(objAttrDet);
                                }
                            }
                        }
                        // Pumps the message loop on entries 0, 10, 20 and so on, so a 1000-row
                        // page does not freeze the window.
                        if (tmp % 10 == 0)
                        {
                            Application.DoEvents();

                        }	
                    }
                    listview_Search.m_ListViewControl.EndUpdate();

                    m_ItemCount = listview_Search.m_ListViewControl.Items.Count;
                    // Example: a forward step returns 250 rows, below the limit of 1000, while
                    // SearchEndCount is "1000". The total label becomes "of   1250".
                    if (m_ItemCount < strucSearch.nMaxLimit && m_FrwdBckButtton != 0)
                    {
                        m_IsLastPage = true;
                        m_UIForm.SearchTotalCount = "of   " + (Convert.ToInt32(m_UIForm.SearchEndCount) + m_ItemCount).ToString();
                    }

                    if (m_FrwdBckButtton == 1)
                    {
                        // objAttrDet is reused for every line, so the ref id passed here comes
                        // from the last line the parser handled.
                        SetSearchPages(m_StartPage, listview_Search.m_ListViewControl.Items.Count.ToString(), objAttrDet.fRefId);
                    }
                    UpadateSearchCount(strucSearch);
                    return true;
                }
                else
                {
                    if (listview_Search.m_ListViewControl.Visible)
                    {
                        m_UIForm.lblNoItems.Show();
                    }
                    return false;
                }
            }
            catch (Exception objExp)
            {
                Write_Trace("AddtoListView: " + objExp.Message);
                return false;
            }
            finally
            {
                ShowProcessing(false, "");
                listview_Search.Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Names ending in "/" are skipped, so only non-folder entries get rows. Each row shows the
        /// name (image index 0), then the version, the size formatted by Main_UI.FormatSize, and
        /// the modification time.
        /// </summary>
        public void AddingItemsToListView(AttributeDetails arrItem)
        {
            ListViewItem lst = null;
            try
            {
                if (!arrItem.fName.EndsWith("/"))
                {
                    m_UIForm.lblNoItems.Hide();
                    lst = listview_Search.m_ListViewControl.Items.Add(arrItem.fName, 0);

                    lst.SubItems.Add(arrItem.fVersion);

                    string sSize = m_UIForm.FormatSize(arrItem.fSize);
                    lst.SubItems.Add(sSize);
                    lst.SubItems.Add(arrItem.fMod_Time);
                }
            }
            catch (Exception e)
            {                
                // A failure partway through can leave a row with only some of its subitems. The
                // error is traced, not rethrown.
                Write_Trace("AddingItemsToListView: " + e.Message);                
            }
        }

        private void ShowProcessing(bool show, string str)
        {
            m_UIForm.ShowProcessing(show, str);
        }

        private void SetSearchPages(string start, string end, string refid)
        {
            m_UIForm.SetSearchPageValues(start, end, refid);
        }

        /// <summary>
        /// Example: going back with SearchStartCount "1001", SearchEndCount "2000" and
        /// m_PrvItemCount 1000 gives "1" and "1000". Going forward only adds 1 to the start. Any
        /// other direction value leaves both counters as they are.
        /// </summary>
        private void UpadateSearchCount(GlobalType.SearchMethods strucSearch)
        {
            if (m_FrwdBckButtton == 1)//forward
            {
                m_UIForm.SearchStartCount = (Convert.ToInt32(m_UIForm.SearchStartCount) + 1).ToString();
            }
            else if (m_FrwdBckButtton == 0)//back            
            {
                m_UIForm.SearchStartCount = (Convert.ToInt32(m_UIForm.SearchStartCount) - strucSearch.nMaxLimit).ToString();
                m_UIForm.SearchEndCount = (Convert.ToInt32(m_UIForm.SearchEndCount) - m_PrvItemCount).ToString();
            }
        }

        /// <summary>
        /// Builds a new GlobalOperation and Util on each call. It swallows every exception, so
        /// logging never breaks the caller.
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
    }
}
