/*
 * Runs a move-to-original operation on the paths selected in a search list view. cont_MTO checks
 * the shared Main_UI completion flags, writes the selected Search_Cache paths to MTOFile.txt
 * through WritetoMoveFile, and then hands the operation to ExecuteThread.ThreadInterface. If that
 * call succeeds and no verification text comes back, the moved entries are removed from the cache
 * and the list view, and the search is either rerun or its count labels are updated. If encryption
 * verification fails, a message is shown followed by the private key screen. The Main_UI form is
 * looked up by name in the constructor, so it must already be open before this class is built.
 */
using System;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Versioning;
using System.Runtime.CompilerServices;
using obrovex;
using ListViewControl;
namespace BriveDor
{   
    class EVSMoveToOriginal
    {
        /// <summary>
        /// Resolved once in the constructor from Application.OpenForms by the name "Main_UI" and
        /// reused by every method here.
        /// </summary>
        private Main_UI m_UIForm;
        
        private ListViewControl.ListViewControl listview_Search = null;
        /// <summary>
        /// Passed to ShowPrivateKeyScreen when encryption key verification fails.
        /// </summary>
        private Login frmLogin = new Login();

        private obrovex.EVSGlobals objGlobal;
        /// <summary>
        /// Filled by reference by ThreadInterface; an empty string after the call is treated as no
        /// verification problem.
        /// </summary>
        string sVerificationCheck = "";
        string IBWINSERVERINI = "";
        string IBWINIDRIVEINI = "";
        string ELMERAIDRIVE = "";
        string IBCOMMON = "";
        /// <summary>
        /// Stores the shared list view and globals and reads four resource strings; IBCOMMON,
        /// IBWINIDRIVEINI and ELMERAIDRIVE are later combined to locate the StatusKey user profile
        /// value.
        /// </summary>
        public EVSMoveToOriginal(ref ListViewControl.ListViewControl listview, obrovex.EVSGlobals objGlobalParam)
        {
            objGlobal = objGlobalParam;
            listview_Search = listview;
            
            m_UIForm = (Main_UI)System.Windows.Forms.Application.OpenForms["Main_UI"];
            IBWINSERVERINI = ResourceDictionary.Resources.GetResource("IBWINSERVERINI");
            IBWINIDRIVEINI = ResourceDictionary.Resources.GetResource("IBWINIDRIVEINI");
            ELMERAIDRIVE = ResourceDictionary.Resources.GetResource("ELMERAIDRIVE");
            IBCOMMON = ResourceDictionary.Resources.GetResource("IBCOMMON");
        }

        /// <summary>
        /// Entry point for the move; it returns immediately while either a move or a delete is
        /// still marked as running, so the two operations never overlap.
        /// </summary>
        public void cont_MTO()
        {
            ExecuteThread objExecuteThread = new ExecuteThread();
            GlobalType.SearchMethods obj_SearchMethods = new GlobalType.SearchMethods();
            GlobalType.RenameDetail objRenameDetail = new GlobalType.RenameDetail();
            GlobalOperation obj = new GlobalOperation();
            obrovex.Util objUtil = new Util(obj.sLogPath, obj.sAppPath);
            WriteLog objWriteLog = new WriteLog();
            String User_Decryption_Type = "";
            string strDateTime = "";
            
            try
            {
                strDateTime = System.DateTime.Now.ToString();
                if (!Main_UI.m_OperComplete.IsMTOComplete || !Main_UI.m_OperComplete.IsDeleteComplete)
                {                    
                    return;
                }
                // Every path out of the try reaches the reset after the move, or the catch resets the
                // flag, so the flag cannot stay false after an exception.
                Main_UI.m_OperComplete.IsMTOComplete = false;
                // These names tell the worker which argument, output, error, source-list and
                // terminate files to use; sFilesFrom must match the MTOFile.txt name that
                // WritetoMoveFile writes.
                obj.OpType = "mto";
                obj.sOutputLog = "OutputFile_MTO.txt";
                obj.sErrorLog = "ErrorFile_MTO.txt";
                obj.sArgsFile = "MTO_Args.txt";
                obj.sFilesFrom = "MTOFile.txt";
                obj.sTerminateFile = "mto_term.txt";
                ShowProcessing(true);

                // False means nothing was checked or the list file could not be written, and
                // control goes straight to the flag reset.
                if (WritetoMoveFile(obj, objUtil))
                {
                    if (objExecuteThread.ThreadInterface(obj, obj_SearchMethods, objRenameDetail, ref sVerificationCheck, false))
                    {
                      if(sVerificationCheck == "")
                      {
                        // The list view and cache are only pruned after the worker reports success
                        // with empty verification text.
                        DeleteListViewItems();
                            Main_UI.m_bRefreshRemoteTree = true;
                        // "of  many" means the total is unknown, so the search is run again;
                        // otherwise the labels show the remaining count, for example 10 items with
                        // 3 moved gives " of   7" and "7".
                        if (m_UIForm.SearchTotalCount == "of  many")
                        {
                            Search objSearch = new Search(  m_UIForm.SearchBar.m_RoundTextbox.Text, "/", m_UIForm.GetRefID(), ref listview_Search, 2, true , objGlobal);
                            objSearch.cont_Search();
                        }
                        else
                        {
                            m_UIForm.SearchTotalCount = " of   " + listview_Search.m_ListViewControl.Items.Count.ToString();
                            m_UIForm.SearchEndCount = listview_Search.m_ListViewControl.Items.Count.ToString();
                        }
                         objWriteLog.OperationWriteLog(objUtil ,obj ,strDateTime);
                      }
                      else
                      {
                          Write_Trace(sVerificationCheck);
                          // The match ignores case because the text is lowercased before
                          // comparing.
                          if(sVerificationCheck.ToLower() == "encryption verification failed")
                          {
                             
                              MessageBoxForm objMess = new MessageBoxForm();
                              objMess.SetMessage("Unable to continue the operation as the private encryption key verification has failed.", "OK");
                              objMess.ShowDialog();
                              // Reads StatusKey from the profile under the log path plus the
                              // IBCOMMON folder to decide which private key screen variant to
                              // show.
                              objUtil.ReadUserProfile(obj.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "StatusKey", ref User_Decryption_Type);
                                      // Any value other than "1", "0", empty or null shows the
                                      // message but no key screen.
                                      if (User_Decryption_Type == "1" || User_Decryption_Type == "" || User_Decryption_Type == null)       // Archive user or no value stored
                                      {
                                          
                                          m_UIForm.ShowPrivateKeyScreen(m_UIForm,frmLogin, obj.sUsername, obj.sPassword, true);
                                          
                                      }                    
                                      else if (User_Decryption_Type == "0")  //If user is not archive user 
                                      {
                                          m_UIForm.ShowPrivateKeyScreen(m_UIForm, frmLogin, obj.sUsername, obj.sPassword, false);	
                                      }
                          }
                        
                      }
                    }   
                    else
                    {
                        // A failed worker call with empty verification text is not reported to the
                        // user here.
                        if (sVerificationCheck != "")
                        {
                            Write_Trace(sVerificationCheck);
                            if (sVerificationCheck.ToLower() == "encryption verification failed")
                            {                                
                              MessageBoxForm objMess = new MessageBoxForm();
                              objMess.SetMessage("Unable to continue the operation as the private encryption key verification has failed.", "OK");
                              objMess.ShowDialog();
                              objUtil.ReadUserProfile(obj.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, ELMERAIDRIVE, "StatusKey", ref User_Decryption_Type);
                                      if (User_Decryption_Type == "1" || User_Decryption_Type == "" || User_Decryption_Type == null)       // Archive user or no value stored
                                      {
                                          
                                          m_UIForm.ShowPrivateKeyScreen(m_UIForm, frmLogin, obj.sUsername, obj.sPassword, true);
                                          
                                      }
                                      else if (User_Decryption_Type == "0")  //If user is not archive user  
                                      {
                                          m_UIForm.ShowPrivateKeyScreen(m_UIForm, frmLogin, obj.sUsername, obj.sPassword, false);	
                                      }
                            }                        
                        }
                    }
                    
                }
                // Reached whether the move succeeded, failed or had nothing selected; it clears
                // the running flag, hides the progress display and turns off select-all.
                Main_UI.m_OperComplete.IsMTOComplete = true;
                ShowProcessing(false);
                listview_Search.ChkSelectAll = false;
            }
            catch (Exception ex)
            {
                // The error is only traced; the user gets no message, but the flag and the
                // progress display are still reset.
                Write_Trace(ex.Message);
                ShowProcessing(false);
                Main_UI.m_OperComplete.IsMTOComplete = true;
            }
        }

        /// <summary>
        /// The checked items only gate the call. The written content comes from Search_Cache
        /// entries whose value is true, one path per line; for example, a cache of {a:true,
        /// b:false, c:true} writes "a", a newline, then "c".
        /// </summary>
        bool WritetoMoveFile(GlobalOperation m_GlobalOp, obrovex.Util objUtil)
        {
            try
            {                
                System.String sContent = "";
                System.Windows.Forms.ListView.CheckedListViewItemCollection chkcoll = null;
                chkcoll = listview_Search.m_ListViewControl.CheckedItems;
                if (chkcoll.Count <= 0)
                {
                    m_UIForm.ShowNotSelected();
                    return false;
                }
                
                foreach (string path in listview_Search.Search_Cache.Keys)
                {
                    if (listview_Search.Search_Cache[path])
                    {
                        if (sContent == "")
                        {
                            sContent = path;
                        }
                        else
                        {
                            sContent = sContent + System.Environment.NewLine + path;
                        }
                    }
                }
                               
                // Writes to sAppPath\sLocalTemp\MTOFile.txt; the file name must stay the same as
                // sFilesFrom set in cont_MTO.
                objUtil.WriteintoUTF8file(m_GlobalOp.sAppPath + "\\" + m_GlobalOp.sLocalTemp, "MTOFile.txt", sContent,true);

                return true;
            }
            catch (Exception e)
            {
                Write_Trace("WritetoMoveFile:  " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Drops every cache entry marked true and every checked row, so the cache and the view
        /// stay in step after a successful move.
        /// </summary>
        void DeleteListViewItems()
        {
            try
            {
                System.Windows.Forms.ListView.CheckedListViewItemCollection chkcoll = listview_Search.m_ListViewControl.CheckedItems;
                
                // Remove the paths which are moved successfully
                List<string> path_List = listview_Search.Search_Cache.Keys.ToList();
                // The keys are copied to a list first so that entries can be removed from the
                // cache while looping.
                foreach (string path in path_List)
                {
                    if (listview_Search.Search_Cache[path])
                    {
                        listview_Search.Search_Cache.Remove(path);
                    }
                }

                // BeginUpdate and EndUpdate suppress repainting while rows are removed; an
                // exception in between skips EndUpdate and is only traced.
                listview_Search.m_ListViewControl.BeginUpdate();
                // Delete the listview item
                foreach (ListViewItem lvItem in chkcoll)
                {
                    listview_Search.m_ListViewControl.Items.Remove(lvItem);                    
                }
                listview_Search.m_ListViewControl.EndUpdate();
            }
            catch (Exception e)
            {
                Write_Trace("DeleteListViewItems:  " + e.Message);
            }
        }

        /// <summary>
        /// Wraps the form's progress display with the "Moving" caption and traces any failure
        /// instead of throwing it.
        /// </summary>
        void ShowProcessing(bool show)
        {
            try
            {
                m_UIForm.ShowProcessing(show, "Moving");     
            }
            catch (Exception e)
            {
                Write_Trace("ShowProcessing:  " + e.Message);
            }

        }

        /// <summary>
        /// Creates a new GlobalOperation and Util on every call to write the trace, and swallows
        /// all errors so that logging never throws to its callers.
        /// </summary>
        public void Write_Trace(string str)
        {
            try
            {
                GlobalOperation m_GlobalOp = new GlobalOperation();
                obrovex.Util objUtil = new obrovex.Util(m_GlobalOp.sLogPath, m_GlobalOp.sEXEPath);
                objUtil.Write_Trace(str);
            }
            catch { }
        }
    }
}
