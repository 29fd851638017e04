/*
 * Writes session logs for delete, move and cleanup operations and calls DB_DeleteRecordDB for the
 * affected names. OperationWriteLog reads the operation's output file and parses each line with
 * Parser. It appends each file name to a session log under IBCOMMON\\Session\\<folder> and to a
 * status log under the user's computer log folder, then writes a summary through WriteToXMLFile.
 * WriteDeleteLogForPortable does the same from a supplied list of paths against a new portable
 * database file, then merges it. Both set the shared foldername field before CreateHeader reads
 * it. DBRecreation writes a terminate file and starts a portable database rebuild.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using BriveDor;

namespace BriveDor
{
    public class WriteLog
    {
        /// <summary>
        /// Session subfolder name, shared with CreateHeader. Each log method sets it before calling
        /// CreateHeader. An instance keeps its last choice, so an operation type OperationWriteLog
        /// does not match reuses it; a new instance starts at "Others".
        /// </summary>
        private String foldername = "Others";

        /// <summary>
        /// Returns true only when the output file was read with content, the timestamp file was
        /// created, and the text split into more than two parts. Each return of false first
        /// uninitialises the database. strSartTime is passed through as the start time of the
        /// summary.
        /// </summary>
        public Boolean OperationWriteLog(obrovex.Util objUtil, GlobalOperation m_GlobalOp, String strSartTime)
        {
            string Tempdata = "";
            AttributeDetails fAttributes = new AttributeDetails();
            string[] strData = null;
            string vData = "";
            Parser objParser = new Parser();
            string sXMLFILENAME = "";

            obrovex.EVSLDBOPerations objDBOPer = null;
            // Records handled since the last mode-2 call. In delete mode it is reset to 0 after
            // each batch of 1000.
            long iDB_count = 0;
            string sCompName = "";
            string sXMLFileName = "";
            // Total item count reported in the summary. It stays 0 if no line carries a non-zero
            // tot_items_deleted or tot_items_moved.
            long lTotalItems = 0;
            try
            {
                // For delete and dft, the folder depends on the static sync flag: while sync has
                // not completed the log goes to "Archive Cleanup", otherwise to "Delete".
                if ((m_GlobalOp.OpType.ToLower() == "delete")||(m_GlobalOp.OpType.ToLower()=="dft"))
                {
                    if(!Main_UI.m_OperComplete.IsSyncComplete)
                        foldername = "Archive Cleanup";
                    else
                        foldername = "Delete";
                }
                else if (m_GlobalOp.OpType.ToLower() == "mto")
                    foldername = "PutBack";
                else if (m_GlobalOp.OpType.ToLower() == "archive cleanup")
                    foldername = "Archive Cleanup";

                // The output file is read from sAppPath + sLocalTemp. The result is checked only
                // after the timestamp files and the database are set up, so those are created even
                // when nothing will be logged.
                Boolean bData = objUtil.ReadUTF8file(m_GlobalOp.sAppPath + m_GlobalOp.sLocalTemp + "\\", m_GlobalOp.sOutputLog, ref Tempdata, 0);
                // CreateTimeStampFile yields the session log name, and CreateXMLTimeStampFile
                // derives the status log name from it. Every append below uses these two names.
                Boolean bCreateTimeStamp = objUtil.CreateTimeStampFile(ref sXMLFILENAME);
                objUtil.CreateXMLTimeStampFile(sXMLFILENAME, ref sXMLFileName);
                // Opened before the content checks, which is why each early return below must
                // uninitialise it.
                objDBOPer = new obrovex.EVSLDBOPerations(m_GlobalOp.sAppPath, m_GlobalOp.sEXEPath);
                objDBOPer.DB_InitializeLocalDB(m_GlobalOp.sAppPath, m_GlobalOp.sUsername, 0);

                if (bData == true && Tempdata != "")
                {
                    if (bCreateTimeStamp == true)
                    {
                        strData = Tempdata.Split('\n', '\r');
                        // More than two parts are required. With CRLF line ends, one line "a\r\n"
                        // splits into "a", "", "" (three parts), so a single output line is
                        // enough; text with no line break gives one part and is rejected.
                        if (strData.Length > 2)
                        {
                            CreateHeader(m_GlobalOp, objUtil, sXMLFILENAME, sXMLFileName);
                            sCompName = objUtil.GetCompName(m_GlobalOp.sUsername.Trim());
                            String vResult = "[SUCCESS]" + Environment.NewLine;

                            for (long lLoop = 0; (lLoop < strData.Length); lLoop++)
                            {
                                if (strData[lLoop] != "")
                                {
                                    vData = strData[lLoop];
                                    int nIndex = vData.IndexOf('<');
                                    if (nIndex > 0)
                                    {
                                        vData = vData.Substring(nIndex);
                                    }

                                    if (vData.StartsWith("<") && vData.EndsWith("/>"))
                                    {
                                        // fAttributes is reused for every line. For delete, dft,
                                        // archive cleanup and mto, each parse that gets far enough
                                        // overwrites fName, and a successful count parse
                                        // overwrites fTotalItems.
                                        objParser.XMLParser(m_GlobalOp, vData, ref fAttributes);
                                        if (fAttributes.fName != "")
                                        {
                                            if (!String.IsNullOrEmpty(vResult))
                                            {
                                                vResult = String.Empty;
                                            }
                                            // Each name goes to both the session log and the
                                            // status log, in that order.
                                            objUtil.File_WriteAppend(m_GlobalOp.sAppPath + "\\IBCOMMON\\Session\\" + foldername + "\\", sXMLFILENAME, fAttributes.fName, true, true, 1, Encoding.Unicode);
                                            // write filename to status log
                                            objUtil.File_WriteAppend(m_GlobalOp.sAppPath + "\\IBCOMMON\\logs\\" + m_GlobalOp.sUsername + "\\" + sCompName + "\\log\\", sXMLFileName, fAttributes.fName, true, true, 1, Encoding.Unicode);
                                        }

                                        // Only delete and archive cleanup touch the database; dft
                                        // and mto lines are just logged.
                                        if ((m_GlobalOp.OpType.ToLower() == "delete") || (m_GlobalOp.OpType.ToLower() == "archive cleanup"))
                                        {
                                            // Every 1000 records a call with "NA" and mode 2 is
                                            // made and the counter reset, e.g. just before the
                                            // 1001st record. For archive cleanup the inner test
                                            // fails, so the counter keeps growing and only the
                                            // call after the loop is made.
                                            if (iDB_count % 1000 == 0 && iDB_count != 0)
                                            {
                                                if (objDBOPer != null && m_GlobalOp.OpType.ToLower() == "delete")
                                                {
                                                    objDBOPer.DB_DeleteRecordDB("NA", false, 2);
                                                    iDB_count = 0;
                                                }
                                            }
                                            
                                            if ((m_GlobalOp.OpType.ToLower() == "delete") || (m_GlobalOp.OpType.ToLower() == "archive cleanup"))
                                            {
                                                if (objDBOPer != null)
                                                {
                                                    if (fAttributes.fName != "")
                                                    {
                                                        // Names ending in '/' are passed with true, others
                                                        // with false, e.g. "/Docs/" gives true and
                                                        // "/Docs/a.txt" gives false.
                                                        if (fAttributes.fName.EndsWith("/"))
                                                        {
                                                            objDBOPer.DB_DeleteRecordDB(fAttributes.fName, true, 1);
                                                        }
                                                        else
                                                        {
                                                            objDBOPer.DB_DeleteRecordDB(fAttributes.fName, false, 1);
                                                        }
                                                    }
                                                    // Counted even when fName is empty, so the counter
                                                    // tracks parsed lines in these modes rather than
                                                    // calls made.
                                                    iDB_count = iDB_count + 1;
                                                }
                                            }
                                        }
                                    }

                                    // The last non-zero item total seen wins and becomes the count
                                    // in the summary.
                                    if (fAttributes.fTotalItems != 0)
                                    {
                                        lTotalItems = fAttributes.fTotalItems;
                                    }
                                }
                            }//for loop
                            // Makes the closing mode-2 call for records handled since the last
                            // batch call.
                            if (iDB_count > 0)
                            {
                                if (objDBOPer != null)
                                {
                                    objDBOPer.DB_DeleteRecordDB("NA", false, 2);
                                }
                            }
                            
                            if (objDBOPer != null)
                            {
                                // Application value 1 also calls SetRestLdbIniUploadListing before
                                // the database is uninitialised; the catch block repeats the same
                                // step.
                                if (UserDetails.IDRIVEAPPLICATION == 1)
                                {
                                    objDBOPer.SetRestLdbIniUploadListing("BgdLdb", m_GlobalOp.sUsername);
                                }
                                objDBOPer.DB_UnInitializeLocalDB();
                            }
                            // The summary is labelled with the lowercase operation type, whereas
                            // WriteDeleteLogForPortable labels it with the folder name.
                            objUtil.WriteToXMLFile(strSartTime, System.DateTime.Now.ToString(), m_GlobalOp.sUsername, sXMLFILENAME, 1, lTotalItems, 0, 0, 0, m_GlobalOp.OpType.ToLower(), "string");                            
                            
                            return true;
                        }//if(strData.Length>2)
                        else
                        {
                            // Reached for text with fewer than three parts, such as a single line
                            // without a line break.
                            objDBOPer.DB_UnInitializeLocalDB();
                            return false;
                        }
                    }//if(bCreateTimeStamp==true)
                    else
                    {
                        objDBOPer.DB_UnInitializeLocalDB();
                        return false;
                    }
                }//bdata==true && Tempdata!=""
                else
                {
                    objDBOPer.DB_UnInitializeLocalDB();
                    return false;
                }
            }//try
            catch
            {
                // On any exception the database is closed if it was created. Log lines already
                // appended stay in place.
                if (objDBOPer != null)
                {
                    if (UserDetails.IDRIVEAPPLICATION == 1)
                    {
                        objDBOPer.SetRestLdbIniUploadListing("BgdLdb", m_GlobalOp.sUsername);
                    }
                    objDBOPer.DB_UnInitializeLocalDB();
                }
                return false;
            }
        }

        /// <summary>
        /// Builds a header holding the user name and the current time, plus an operation line for
        /// delete, dft and mto. It appends the header to both log files in the folder named by
        /// foldername. Returns false on any exception; both callers in this class ignore the
        /// result.
        /// </summary>
        private Boolean CreateHeader(GlobalOperation GlobalOp, obrovex.Util objUtil, String filename, String sXMLFileName)
        {
            String vHeader = String.Empty;
            String sCompName = String.Empty;
            try
            {
                vHeader = "[HEADER:]" + Environment.NewLine + "[Username: " + GlobalOp.sUsername + " ]" + Environment.NewLine
                    + "[Start Time: " + System.DateTime.Now.ToString() + " ]" + Environment.NewLine;
                if ((GlobalOp.OpType.ToLower() == "delete") || (GlobalOp.OpType.ToLower() == "dft"))
                {
                    // Other operation types, such as archive cleanup, get only the user and time
                    // lines.
                    vHeader = vHeader + "[Delete Operation]" + Environment.NewLine + "[Deleted Content]";
                }
                else if (GlobalOp.OpType.ToLower() == "mto")
                {
                    vHeader = vHeader + "[PutBack Operation]" + Environment.NewLine + "[Moved Content]";
                }

                objUtil.File_WriteAppend(GlobalOp.sAppPath + "\\IBCOMMON\\Session\\" + foldername + "\\", filename, vHeader, true, true, 0, Encoding.Unicode);
                // add header to status log
                sCompName = objUtil.GetCompName(GlobalOp.sUsername.Trim());
                objUtil.File_WriteAppend(GlobalOp.sAppPath + "\\IBCOMMON\\logs\\" + GlobalOp.sUsername + "\\" + sCompName + "\\log\\", sXMLFileName, vHeader, true, true, 0, Encoding.Unicode);
                
                
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Signature used by ShowReindexComleted to pass itself to Invoke on the form's thread.
        /// </summary>
        private delegate void Delegatefunc(MessageBoxForm msgFormbox);

        /// <summary>
        /// Logs the paths in deleteditems and calls DB_DeleteRecordDB for each against a portable
        /// database file created for this run, then cleans up and merges it for the user. It reads
        /// the output file and creates timestamp files like OperationWriteLog, but takes the names
        /// from the list. Returns true unless an exception occurs.
        /// </summary>
        public Boolean WriteDeleteLogForPortable(obrovex.Util objUtil, GlobalOperation m_GlobalOp, String strSartTime, List<String> deleteditems)
        {
            string Tempdata = "";
            AttributeDetails fAttributes = new AttributeDetails();
            string vData = "";
            Parser objParser = new Parser();
            
            long iDB_count = 0;
            obrovex.EVSLDBOPerations objDBOPer = null;
            string sCompName = "";
            string sXMLFileName = "";
            string sXMLFILENAME = "";
            string sDBFileName = "";
            Main_UI m_MainUI;

            try
            {
                // Unlike OperationWriteLog, the folder is chosen from the sync flag alone, without
                // looking at OpType.
                if (!Main_UI.m_OperComplete.IsSyncComplete)
                    foldername = "Archive Cleanup";
                else
                    foldername = "Delete";

                m_MainUI = (Main_UI)Application.OpenForms["Main_UI"];

                Boolean bData = objUtil.ReadUTF8file(m_GlobalOp.sAppPath + m_GlobalOp.sLocalTemp + "\\", m_GlobalOp.sOutputLog, ref Tempdata, 0);
                Boolean bCreateTimeStamp = objUtil.CreateTimeStampFile(ref sXMLFILENAME);
                objUtil.CreateXMLTimeStampFile(sXMLFILENAME, ref sXMLFileName);

                objUtil.Write_Trace("Entered in WriteLog");
                // The database object and the new database file both live in the user's folder
                // under GetPortablePath, so the main form must be open.
                objDBOPer = new obrovex.EVSLDBOPerations(m_MainUI.GetPortablePath() + m_GlobalOp.sUsername + "\\", m_GlobalOp.sEXEPath);

                // A third timestamp name, with spaces turned into underscores, names the new
                // database file with an ".ibt" suffix.
                Boolean bCreateTimeStampFile = objUtil.CreateTimeStampFile(ref sDBFileName);
                sDBFileName = sDBFileName.Replace(" ", "_");
                objDBOPer.DB_InitializePortableDB(m_MainUI.GetPortablePath() + m_GlobalOp.sUsername + "\\", m_GlobalOp.sUsername, 0, sDBFileName + ".ibt");
                objUtil.Write_Trace("obj Created");
                
                CreateHeader(m_GlobalOp, objUtil, sXMLFILENAME, sXMLFileName);
                sCompName = objUtil.GetCompName(m_GlobalOp.sUsername.Trim());
                for (int iLoop = 0; (iLoop < deleteditems.Count); iLoop++)
                {
                    if (deleteditems[iLoop] != "")
                    {
                        // Backslashes become forward slashes, e.g. "Docs\\" becomes "Docs/", so
                        // the trailing '/' test below also catches entries written with a
                        // backslash.
                        string filepath = deleteditems[iLoop].Replace('\\', '/');
                        if (filepath != "")
                        {
                            objUtil.File_WriteAppend(m_GlobalOp.sAppPath + "\\IBCOMMON\\Session\\" + foldername + "\\", sXMLFILENAME, filepath, true, true, 1, Encoding.Unicode);
                            // write filename to status log
                            objUtil.File_WriteAppend(m_GlobalOp.sAppPath + "\\IBCOMMON\\logs\\" + m_GlobalOp.sUsername + "\\" + sCompName + "\\log\\", sXMLFileName, filepath, true, true, 1, Encoding.Unicode);
                        }

                        // Only OpType "delete" touches the database here; the batch call every
                        // 1000 records works as in OperationWriteLog.
                        if (m_GlobalOp.OpType.ToLower() == "delete")
                        {
                            if (iDB_count % 1000 == 0 && iDB_count != 0)
                            {
                                if (objDBOPer != null && m_GlobalOp.OpType.ToLower() == "delete")
                                {
                                    objDBOPer.DB_DeleteRecordDB("NA", false, 2);
                                    iDB_count = 0;
                                }
                            }
                            
                            if ((m_GlobalOp.OpType.ToLower() == "delete"))
                            {
                                if (objDBOPer != null)
                                {
                                    if (filepath != "")
                                    {
                                        objUtil.Write_Trace("Delete Record");
                                        if (filepath.EndsWith("/"))
                                        {
                                            objDBOPer.DB_DeleteRecordDB(filepath, true, 1);
                                        }
                                        else
                                        {
                                            objDBOPer.DB_DeleteRecordDB(filepath, false, 1);
                                        }
                                    }
                                    iDB_count = iDB_count + 1;
                                }
                            }
                        }
                    }
                }//for loop

                // Appends a total line such as "Total Number of Items : 3" to the session log. The
                // count includes empty list entries that the loop skipped.
                if (deleteditems.Count != 0)
                {
                    objUtil.File_WriteAppend(m_GlobalOp.sAppPath + "\\IBCOMMON\\Session\\" + foldername + "\\", sXMLFILENAME, "Total Number of Items : " + deleteditems.Count, true, true, 0, Encoding.Unicode);
                    objUtil.File_WriteAppend(m_GlobalOp.sAppPath + "\\IBCOMMON\\logs\\" + m_GlobalOp.sUsername + "\\" + sCompName + "\\log\\", sXMLFileName, fAttributes.fName, true, true, 0, Encoding.Unicode);
                }
                
                if (iDB_count > 0)
                {
                    if (objDBOPer != null)
                    {
                        objDBOPer.DB_DeleteRecordDB("NA", false, 2);
                    }
                }

                if (objDBOPer != null)
                {
                    if (UserDetails.IDRIVEAPPLICATION == 1)
                    {
                        objDBOPer.SetRestLdbIniUploadListing("BgdLdb", m_GlobalOp.sUsername);
                    }
                    objDBOPer.DB_UnInitializeLocalDB();
                    objDBOPer.DB_CleanupDB(m_GlobalOp.sUsername);
                    objDBOPer.DB_PortabledbMerge(m_GlobalOp.sUsername);
                    objDBOPer.DB_UnInitializeLocalDB();
                }
                // The summary counts all list entries, including empty ones, and is labelled with
                // foldername rather than the operation type.
                objUtil.WriteToXMLFile(strSartTime, System.DateTime.Now.ToString(), m_GlobalOp.sUsername, sXMLFILENAME, 1, deleteditems.Count, 0, 0, 0, foldername, "string");

                return true;
            }
            catch (Exception exp)
            {
                // As in OperationWriteLog, the database is closed if it was created, and the
                // message is traced with the method name.
                if (objDBOPer != null)
                {
                    if (UserDetails.IDRIVEAPPLICATION == 1)
                    {
                        objDBOPer.SetRestLdbIniUploadListing("BgdLdb", m_GlobalOp.sUsername);
                    }
                    objDBOPer.DB_UnInitializeLocalDB();
                }
                objUtil.Write_Trace("WriteDeleteLogForPortable: " + exp.Message);
                return false;
            }
        }

        /// <summary>
        /// Hides a visible msgForm and shows a modal completion message in its place. When called
        /// from another thread, Invoke runs the method on the thread that owns msgForm.
        /// </summary>
        private static void ShowReindexComleted(MessageBoxForm msgForm)
        {
            if (msgForm.InvokeRequired)
            {
                Delegatefunc reindexComleted = new Delegatefunc(ShowReindexComleted);
                msgForm.Invoke(reindexComleted, new object[] { msgForm });
            }
            if (msgForm.Visible == true)
            {
                msgForm.Visible = false;
                MessageBoxForm objMessageBox = new MessageBoxForm();
                objMessageBox.SetMessage("Reindexing portable data completed.", "ok");
                objMessageBox.ShowDialog();
            }
        }

        /// <summary>
        /// Writes "1" to terminate_reindex.txt in the temp folder and passes that file's path to
        /// DB_RecreateDatabase, with the user's portable folder as both database paths. It then
        /// hides the re-indexing indicator. After an exception only a trace line is written, and
        /// the indicator is left as it was.
        /// </summary>
        public void DBRecreation(MessageBoxForm msgForm)
        {
            GlobalOperation GlobalOp = new GlobalOperation();
            obrovex.Util objIBUtil = new obrovex.Util(GlobalOp.sAppPath, GlobalOp.sEXEPath);
            try
            {
                String sTempPath = GlobalOp.sAppPath + "IDTEMP\\terminate_reindex.txt";
                objIBUtil.WriteFile(GlobalOp.sAppPath + "IDTEMP\\", "terminate_reindex.txt", "1", Encoding.Unicode);

                Main_UI m_MainUI = (Main_UI)Application.OpenForms["Main_UI"];
                obrovex.EVSLDBOPerations objDBOPer = new obrovex.EVSLDBOPerations(m_MainUI.GetPortablePath() + GlobalOp.sUsername + "\\", GlobalOp.sEXEPath);
                objDBOPer.DB_RecreateDatabase(GlobalOp.sUsername, m_MainUI.GetPortablePath() + GlobalOp.sUsername + "\\", m_MainUI.GetPortablePath() + GlobalOp.sUsername + "\\", sTempPath);
                m_MainUI.ShowProcessing(false, "Re-Indexing Database");
            }
            catch (Exception exp)
            {
                objIBUtil.Write_Trace("DBRecreation: " + exp.Message);
            }
        }

    }//class
}//namespace
