/*
 * Shows the account's used and total storage quota in the main window's progress bar and label.
 * cont_GetQuota chooses between a live quota query ("getquota") and a file-based one
 * ("getquotafrom"), using a per-user timestamp kept in a profile entry. It runs the chosen
 * operation through ExecuteThread, reads the output file and passes the text to XMLParsing.
 * XMLParsing extracts byte counts and overlays values cached in the user's profile;
 * CalculateandDisplayQuota then draws the bar, and WriteQuotaToINI stores bytes and megabytes
 * back. The static IsGetQuatoComplete flag on Main_UI acts as a busy guard, and cont_GetQuota must
 * set m_MainUI before the display helpers run.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using obrovex;

namespace BriveDor
{
    class EVSGetQuota 
    {
        /// <summary>
        /// Main window, looked up in cont_GetQuota; DisplayQuato, DisplayCalculating and
        /// CalculateandDisplayQuota dereference it, so they work only after that lookup.
        /// </summary>
        Main_UI m_MainUI;
        /// <summary>
        /// Set to true only when XMLParsing finds its success markers; nothing here sets it back to
        /// false, so it stays true for the rest of this instance's life. CalculateandDisplayQuota
        /// requires it before offering the upgrade confirmation.
        /// </summary>
        bool bQuotaSuccess;
        /// <summary>
        /// Filled by ExecuteThread.ThreadInterface through ref; a non-empty value after a failed
        /// run is logged and checked for the encryption-verification message.
        /// </summary>
        string sVerificationCheck = "";
        /// <summary>
        /// Resource strings that make up the profile paths, file names and section names used by
        /// every ReadUserProfile and WriteUserProfile call below.
        /// </summary>
        string IBWINSERVERINI = "", IBWINIDRIVEINI = "", IBACKUPIDRIVE = "", IBCOMMON = "";

        /// <summary>
        /// Resolves the resource strings once, so every later profile access in this instance uses
        /// the same names.
        /// </summary>
        public EVSGetQuota()
        {
            IBWINSERVERINI = ResourceDictionary.Resources.GetResource("IBWINSERVERINI");
            IBWINIDRIVEINI = ResourceDictionary.Resources.GetResource("IBWINIDRIVEINI");
            IBACKUPIDRIVE = ResourceDictionary.Resources.GetResource("IBACKUPIDRIVE");
            IBCOMMON = ResourceDictionary.Resources.GetResource("IBCOMMON");
        }

        /// <summary>
        /// bQuotaFrom true asks for the file-based quota unless the last file-based run was within
        /// the past five minutes; false always runs the live query.
        /// </summary>
        public void cont_GetQuota(bool bQuotaFrom)
        {
            obrovex.GlobalType.SearchMethods m_SearchMethods= new obrovex.GlobalType.SearchMethods();
            obrovex.GlobalType.RenameDetail m_RenameDetail = new obrovex.GlobalType.RenameDetail();
            GlobalOperation m_GlobalOp = new GlobalOperation();
            Parser m_Parser = new Parser();
            obrovex.Util ObjUtil = new obrovex.Util(m_GlobalOp.sLogPath, m_GlobalOp.sEXEPath);
            
            m_MainUI = (Main_UI)Application.OpenForms["Main_UI"];

            ExecuteThread m_ExecThread = new ExecuteThread();
            // Keeps the caller's choice because bQuotaFrom may be switched to false below; a
            // caller that asked for the file-based quota still triggers Execute_Cont_Login after a
            // successful read, even if the live query ran instead.
            bool bQuotaPresent = bQuotaFrom;

            double percent = -1;

            if (bQuotaFrom == false)
            {
                m_GlobalOp.OpType = "getquota";
            }
            else
            {
                percent = -1;
                // Minutes since the stored "_QuotaFrom" stamp; 0 when the stamp was missing,
                // malformed or unreadable, in which case a fresh stamp has been written.
                percent = GetQutoafromTimeDifferent(m_GlobalOp.sUsername, ObjUtil, m_GlobalOp);

                // Example: a stamp at 10:00:00 with the time now 10:03:30 gives 3.5, so the live
                // query runs and the stamp is left as is. At 10:07:00 (7 minutes), or with 0, the
                // file-based query runs and the stamp is rewritten, so the live query is picked
                // only within five minutes after a file-based run. A negative difference also
                // lands here.
                if (percent < 5 && percent != 0)
                {
                    bQuotaFrom = false;
                    m_GlobalOp.OpType = "getquota";
                    Write_Trace("--get-quota will be executed");
                }
                else
                {
                    m_GlobalOp.OpType = "getquotafrom";
                    Write_Trace("--quota-fromfile will be executed");

                    // The stamp format is month/day/year/hour/minute/second, with only month, day
                    // and year zero-padded; GetQutoafromTimeDifferent splits it on '/' in this
                    // order.
                    ObjUtil.WriteUserProfile(m_GlobalOp.sAppPath + IBCOMMON + "\\", IBWINIDRIVEINI, IBACKUPIDRIVE, m_GlobalOp.sUsername + "_QuotaFrom",
                        DateTime.Now.Month.ToString("00") + "/" + DateTime.Now.Day.ToString("00") + "/" + DateTime.Now.Year.ToString("0000") + "/" +
                        DateTime.Now.Hour + "/" + DateTime.Now.Minute + "/" + DateTime.Now.Second);
                }
            }
            

            // Argument, terminate and log file names plus the temp folder that ExecuteThread uses
            // for this operation; the output is read back from sAppPath\IDTEMP\.
            m_GlobalOp.sArgsFile = "Quota_Args.txt";
            m_GlobalOp.nTotRetryCount = 2;
            m_GlobalOp.pWinProcess = Process.GetCurrentProcess();
            m_GlobalOp.sTerminateFile = "GetQuota_term.txt";
            m_GlobalOp.sLocalTemp = "IDTEMP";
            m_GlobalOp.sOutputLog = "OutputFile_GetQuota.txt";
            m_GlobalOp.sErrorLog = "ErrorFile_GetQuota.txt";

            try 
            {
                // For IDRIVEAPPLICATION values 2 and 3, the value is copied to nPortable and
                // sPortablePath becomes GetPortablePath() plus the user name and a backslash.
                if (UserDetails.IDRIVEAPPLICATION == 2 || UserDetails.IDRIVEAPPLICATION == 3)
                {
                    m_GlobalOp.nPortable = UserDetails.IDRIVEAPPLICATION;
                    m_GlobalOp.sPortablePath = m_MainUI.GetPortablePath()+m_GlobalOp.sUsername+"\\";
                }

                // IsGetQuatoComplete false means a quota run is already in progress, so this call
                // does nothing. A call that passes clears the flag, and both the normal and the
                // exception path set it back to true.
                if (Main_UI.m_OperComplete.IsGetQuatoComplete == false)
                    return ;

                Main_UI.m_OperComplete.IsGetQuatoComplete = false;
            
                // Switches the quota bar and label to the wait cursor; DisplayQuato later restores
                // the hand cursor.
                DisplayCalculating(ObjUtil, m_GlobalOp);

                // ThreadInterface runs the operation and reports success; on success, sOutData
                // names the output file inside the temp folder.
                if (m_ExecThread.ThreadInterface(m_GlobalOp, m_SearchMethods, m_RenameDetail, ref sVerificationCheck, false) == true)
                {
                    string str = "";
                    AttributeDetails m_XMLAttribs = new AttributeDetails();
                    bool bRead =  ObjUtil.ReadUTF8file(m_GlobalOp.sAppPath + "\\" + m_GlobalOp.sLocalTemp + "\\",
                                                        m_ExecThread.sOutData, ref str, 0);
                    // An unreadable or empty output leaves the display showing the wait cursor and
                    // no new values.
                    if((bRead == true) && (str != ""))
                    {
                        if (bQuotaPresent == true)
                            m_MainUI.Execute_Cont_Login(m_GlobalOp.sUsername, m_GlobalOp.sPassword);

                        // Passes the possibly switched bQuotaFrom, so the parser matches the
                        // operation that actually ran.
                        XMLParsing(m_GlobalOp, ObjUtil, str, ref m_XMLAttribs, bQuotaFrom);
                    }
                }
                else
                {
                    string sStatusKey = "";
                    Login m_Login = new Login();
                    // Only a non-empty verification text gets a response; a failure without one
                    // just resets the busy flag.
                    if (sVerificationCheck != "")
                    {
                        Write_Trace(sVerificationCheck);

                        // The comparison ignores case. The StatusKey entry then picks the key
                        // screen variant: "1", empty or null pass true, "0" passes false, and any
                        // other value shows no screen.
                        if (sVerificationCheck.ToLower() == "encryption verification failed")
                        {                            
                            MessageBoxForm msgbox = new MessageBoxForm();
                            msgbox.SetMessage("Unable to continue the operation as the private encryption key verification has failed.", "OK");
                            msgbox.ShowDialog();

                            ObjUtil.ReadUserProfile(m_GlobalOp.sLogPath + IBCOMMON + "\\", IBWINIDRIVEINI, IBACKUPIDRIVE, "StatusKey", ref sStatusKey);
                            if (sStatusKey == "1" || sStatusKey == "" || sStatusKey == null)
                            {
                                m_MainUI.ShowPrivateKeyScreen(m_MainUI, m_Login, m_GlobalOp.sUsername, m_GlobalOp.sPassword, true);
                            }
                            else if (sStatusKey == "0")
                            {
                                m_MainUI.ShowPrivateKeyScreen(m_MainUI, m_Login, m_GlobalOp.sUsername, m_GlobalOp.sPassword, false);
                            }
                        }

                        // Resets the bar to 0% with the prompt text after any reported
                        // verification problem.
                        DisplayQuato(0, "Click to calculate used quota");
                    }
                }
                Main_UI.m_OperComplete.IsGetQuatoComplete = true;
            }
            catch (Exception ex)
            {
                Write_Trace("cont_GetQuota: "+ex.Message);
                Main_UI.m_OperComplete.IsGetQuatoComplete = true;
            }
        }

        /// <summary>
        /// Extracts quota values from the operation output, then updates the display and the
        /// profile. Output without the expected markers falls back to the cached values through
        /// QuatoFromFile, and exceptions are only logged.
        /// </summary>
        void XMLParsing(GlobalOperation m_GlobalOp, obrovex.Util objUtil, string str, ref AttributeDetails attribs, bool bQuotafrom)
        {
            string strTQ = "";

            int found = 0;
            try
            {
                if (bQuotafrom == false)
                {
                    // IndexOf must be greater than 0, so the marker has to appear after the first
                    // character; output that starts with "SUCCESS" takes the fallback.
                    if (str.IndexOf("SUCCESS") > 0)
                    {
                        bQuotaSuccess = true;

                        // Reads a quoted attribute value: for totalquota="1073741824" the start
                        // moves past totalquota=" and the next quote ends the value, giving
                        // "1073741824". An empty value leaves the field unchanged.
                        found = str.IndexOf("totalquota=\"");
                        if (found >= 0)
                        {
                            found = found + "totalquota=\"".Length;
                            int end = str.IndexOf("\"", found);
                            string tQ = str.Substring(found, end - found);
                            if (tQ != "")
                            {
                                attribs.fTotalQuota = tQ;
                            }
                        }

                        found = 0;
                        found = str.IndexOf("usedquota=\"");
                        if (found >= 0)
                        {
                            found = found + "usedquota=\"".Length;
                            int end = str.IndexOf("\"", found);
                            string uQ = str.Substring(found, end - found);
                            if (uQ != "")
                            {
                                attribs.fUsedQuota = uQ;
                            }
                        }

                        // A cached EVSUSEDQUOTA entry other than empty or "0" replaces the used
                        // quota just parsed.
                        objUtil.ReadUserProfile(m_GlobalOp.sLogPath + IBCOMMON + "\\" + m_GlobalOp.sUsername, IBWINSERVERINI, IBACKUPIDRIVE, "EVSUSEDQUOTA", ref strTQ);
                        if (strTQ != "" && strTQ != "0")
                        {
                            attribs.fUsedQuota = strTQ;
                        }

                        CalculateandDisplayQuota(attribs, objUtil, m_GlobalOp);
                        WriteQuotaToINI(attribs.fUsedQuota, objUtil, m_GlobalOp);
                    }
                    else
                    {
                        QuatoFromFile(objUtil, m_GlobalOp);
                    }
                }
                else 
                {
                    // Both markers must appear past position 0; otherwise the cached values are
                    // shown instead.
                    if (str.IndexOf("quota_used") > 0 && str.IndexOf("files_count") > 0)
                    {
                        bQuotaSuccess = true;
                        found = str.IndexOf("quota_used=\"");
                        if (found >= 0)
                        {
                            found = found + "quota_used=\"".Length;
                            int end = str.IndexOf("\"", found);
                            string tQ = str.Substring(found, end - found);
                            // Drops the last space-separated token and the surrounding spaces, so
                            // a value "2048 X" becomes "2048". A value without a space makes
                            // LastIndexOf return -1 and Substring throw, which the catch logs.
                            tQ = tQ.Substring(0, tQ.LastIndexOf(" "));
                            tQ = tQ.Trim();
                            if (tQ != "")
                            {
                                attribs.fUsedQuota = tQ;
                            }
                        }

                        string sTotQuota = "";
                        // This output supplies only the used amount, so the total comes from the
                        // cached TQUOTA entry; an empty entry leaves whatever total attribs
                        // already holds.
                        objUtil.ReadUserProfile(m_GlobalOp.sLogPath + IBCOMMON + "\\" + m_GlobalOp.sUsername, IBWINSERVERINI, IBACKUPIDRIVE, "TQUOTA", ref sTotQuota);
                        
                        objUtil.ReadUserProfile(m_GlobalOp.sLogPath + IBCOMMON + "\\" + m_GlobalOp.sUsername, IBWINSERVERINI, IBACKUPIDRIVE, "EVSUSEDQUOTA", ref strTQ);
                        if (sTotQuota != "")
                        {
                            attribs.fTotalQuota = sTotQuota;
                        }
                        if (strTQ != "" && strTQ !="0")
                        {
                            attribs.fUsedQuota = strTQ;
                        }

                        CalculateandDisplayQuota(attribs, objUtil, m_GlobalOp);
                        WriteQuotaToINI(attribs.fUsedQuota, objUtil, m_GlobalOp);
                    }
                    else
                    {
                        QuatoFromFile(objUtil, m_GlobalOp);
                    }
                }
            }
            catch (Exception eX)
            {
                Write_Trace("XMLParsing: "+eX.Message);
            }
        }

        /// <summary>
        /// Stores usedQuota in bytes as USPACEBYTES, then writes used and total in whole megabytes
        /// as UsedSpace and TotalSpace. A parse failure is logged and also sets IsGetQuatoComplete
        /// to true.
        /// </summary>
        void WriteQuotaToINI(string usedQuota, obrovex.Util ObjUtil, GlobalOperation GlobalOp)
        {
            string sTg = "";
            try
            {
                //Convert usedquota from bytes to MB
                ObjUtil.WriteUserProfile(GlobalOp.sLogPath + IBCOMMON + "\\" + GlobalOp.sUsername, IBWINSERVERINI, IBACKUPIDRIVE, "USPACEBYTES", usedQuota);

                Int64 us_Q = 0;
                us_Q = Int64.Parse(ObjUtil.ConvertToType("int64", usedQuota));

                // Integer division truncates: 5242880 bytes gives 5 MB, and 1572864 bytes gives 1
                // MB.
                if(us_Q != 0)
                   us_Q = us_Q / 1024 / 1024;

                ObjUtil.WriteUserProfile(GlobalOp.sLogPath + IBCOMMON + "\\" + GlobalOp.sUsername, IBWINSERVERINI, IBACKUPIDRIVE, "UsedSpace", us_Q.ToString());

                //Convert totalquota from bytes to MB
                ObjUtil.ReadUserProfile(GlobalOp.sLogPath + IBCOMMON + "\\" + GlobalOp.sUsername, IBWINSERVERINI, IBACKUPIDRIVE, "TQUOTA", ref sTg);

                // The total comes from the cached TQUOTA entry, not from the parsed attributes.
                Int64 tot_Q = Int64.Parse(ObjUtil.ConvertToType("int64", sTg));

                if (tot_Q != 0)
                    tot_Q = tot_Q / 1024 / 1024;

                ObjUtil.WriteUserProfile(GlobalOp.sLogPath + IBCOMMON + "\\" + GlobalOp.sUsername, IBWINSERVERINI, IBACKUPIDRIVE, "TotalSpace", tot_Q.ToString());
            }
            catch (Exception eX)
            {
                Write_Trace("WriteQuotaToINI: " + eX.Message);
                Main_UI.m_OperComplete.IsGetQuatoComplete = true;
            }
        }

        /// <summary>
        /// Shows the quota from cached profile entries when no usable output was parsed: TQUOTA
        /// gives the total, and USPACEBYTES gives the used bytes written by an earlier
        /// WriteQuotaToINI. If either entry is empty, the bar resets to 0% with the prompt text.
        /// </summary>
        void QuatoFromFile(obrovex.Util objUtil, GlobalOperation GlobalOp)
        {
            string strTU = "";
            string LimitQ = "";
            string TQ = "";
            AttributeDetails m_Attribs = new AttributeDetails();
            try
            {
                objUtil.ReadUserProfile(GlobalOp.sLogPath + IBCOMMON + "\\" + GlobalOp.sUsername, IBWINSERVERINI, IBACKUPIDRIVE, "TQUOTA", ref TQ);
                objUtil.ReadUserProfile(GlobalOp.sLogPath + IBCOMMON + "\\" + GlobalOp.sUsername, IBWINSERVERINI, IBACKUPIDRIVE, "QUOTALIMIT", ref LimitQ);
                objUtil.ReadUserProfile(GlobalOp.sLogPath + IBCOMMON + "\\" + GlobalOp.sUsername, IBWINSERVERINI, IBACKUPIDRIVE, "USPACEBYTES", ref strTU);

                if (strTU != "" && TQ != "")
                {
                    m_Attribs.fTotalQuota = TQ;
                    m_Attribs.fUsedQuota = strTU;
                    CalculateandDisplayQuota(m_Attribs, objUtil, GlobalOp);
                }
                else
                {
                    DisplayQuato(0, "Click to calculate used quota");
                }
            }
            catch (Exception eX)
            {
                Write_Trace("QuatoFromFile: " + eX.Message);
            }
        }

        /// <summary>
        /// Turns the used and total byte strings into a rounded percentage and a text of the form
        /// "&lt;used&gt; out of &lt;total&gt;", shows them, and records QUOTALIMIT as "1" at 100%
        /// or more and "0" otherwise.
        /// </summary>
        void CalculateandDisplayQuota(AttributeDetails sAttribs, obrovex.Util ObjUtil, GlobalOperation GlobalOp)
        {
            string tOQuota = "";
            string tUQuota = "";
            int progressbarValue = 0;
            string siDriveQuota = "";

            try
            {
                tOQuota = sAttribs.fTotalQuota;
                tUQuota = sAttribs.fUsedQuota;

                // If either value is empty or "0", the display shows 0% and "0 KB out of" the
                // formatted total, which avoids a division by zero.
                if (tUQuota != "" && tUQuota != "0" && tOQuota != "" && tOQuota != "0")
                {
                    double Used_Quota = 0;
                    double Original_Quota = 0;
                    double Percentage = 0;

                    Used_Quota = Convert.ToDouble(tUQuota);
                    Original_Quota = Convert.ToDouble(tOQuota);

                    // Example: 750 used of 1000 gives 75. Math.Round rounds halves to even by
                    // default, so 2.5 becomes 2 and 3.5 becomes 4.
                    Percentage = (Used_Quota / Original_Quota) * 100;

                    progressbarValue = (int) Math.Round(Percentage);
                    siDriveQuota = m_MainUI.FormatSize(tUQuota) + " out of " + m_MainUI.FormatSize(tOQuota);
                }
                else
                {
                    progressbarValue = 0;
                    siDriveQuota = "0 KB out of " + m_MainUI.FormatSize(tOQuota);
                }

                DisplayQuato(progressbarValue, siDriveQuota);
                // The percentage here is not yet clamped, so 120 also counts as over the limit
                // even though the bar shows 100.
                if (progressbarValue >= 100)
                    ObjUtil.WriteUserProfile(GlobalOp.sLogPath + IBCOMMON + "\\" + GlobalOp.sUsername, IBWINSERVERINI, IBACKUPIDRIVE, "QUOTALIMIT", "1");
                else
                    ObjUtil.WriteUserProfile(GlobalOp.sLogPath + IBCOMMON + "\\" + GlobalOp.sUsername, IBWINSERVERINI, IBACKUPIDRIVE, "QUOTALIMIT", "0");

                // The upgrade confirmation needs a successful parse and a pending request in
                // Main_UI.bShowQuotaExceed; it runs on the UI thread through Invoke when called
                // from another thread.
                if (bQuotaSuccess == true && Main_UI.bShowQuotaExceed == true)
                {
                    if (progressbarValue >= 100)
                    {
                        ObjUtil.WriteUserProfile(GlobalOp.sLogPath + IBCOMMON + "\\" + GlobalOp.sUsername, IBWINSERVERINI, IBACKUPIDRIVE, "QUOTALIMIT", "1");
                        if (m_MainUI.InvokeRequired)
                            m_MainUI.Invoke(new MethodInvoker(m_MainUI.DisplayQuaotaUpgradeConfirmation));
                        else
                            m_MainUI.DisplayQuaotaUpgradeConfirmation();
                    }
                    else
                    {
                        ObjUtil.WriteUserProfile(GlobalOp.sLogPath + IBCOMMON + "\\" + GlobalOp.sUsername, IBWINSERVERINI, IBACKUPIDRIVE, "QUOTALIMIT", "0");
                    }
                }

                // Clearing the request means the confirmation appears at most once each time
                // Main_UI sets bShowQuotaExceed.
                Main_UI.bShowQuotaExceed = false;
            }
            catch (Exception eX)
            {
                Write_Trace("CalculateandDisplayQuota: " + eX.Message);
            }
        }

        /// <summary>
        /// Writes the percentage and text to the main window's quota controls, and re-invokes
        /// itself on the UI thread when any of the three controls needs it.
        /// </summary>
        void DisplayQuato(int percentage, string displaystring)
        {
            try
            {
                if (m_MainUI.InvokeRequired || m_MainUI.prgs_Quota.InvokeRequired || m_MainUI.lbl_Quota.InvokeRequired)
                {
                    m_MainUI.Invoke(new valueDelegate(() =>
                                        DisplayQuato(percentage, displaystring)));
                }
                else
                {
                    // Clamps the value to 0–100 before it reaches the progress bar; for example,
                    // 120 shows as 100%.
                    if (percentage >= 100)
                        percentage = 100;
                    else if (percentage < 0)
                        percentage = 0;

                    m_MainUI.prgs_Quota.Value = percentage;
                    m_MainUI.prgs_Quota.ProgressText = percentage.ToString()+"%";

                    // An empty text keeps the label's current text and updates only the bar.
                    if (displaystring != "")
                        m_MainUI.lbl_Quota.Text = displaystring;

                    // Restores the hand cursor that DisplayCalculating replaced with the wait
                    // cursor.
                    m_MainUI.prgs_Quota.Cursor = Cursors.Hand;
                    m_MainUI.lbl_Quota.Cursor = Cursors.Hand;
                }
            }
            catch (Exception e)
            { Write_Trace("DisplayQuato: "+e.Message); }
        }

        /// <summary>
        /// Marks the quota controls as busy with the wait cursor. When called off the UI thread it
        /// re-runs itself through Invoke, so the TQUOTA read happens again there.
        /// </summary>
        void DisplayCalculating(obrovex.Util objUtil, GlobalOperation GlobalOp)
        {
            string sQuota = "";
            try
            {
               objUtil.ReadUserProfile(GlobalOp.sLogPath + IBCOMMON + "\\" + GlobalOp.sUsername, IBWINSERVERINI, IBACKUPIDRIVE, "TQUOTA", ref sQuota);

                if (m_MainUI.InvokeRequired)
                {
                    m_MainUI.Invoke(new changeLabel(() =>
                       DisplayCalculating(objUtil, GlobalOp)));
                }
                else
                {
                    m_MainUI.prgs_Quota.Cursor = Cursors.WaitCursor;
                    m_MainUI.lbl_Quota.Cursor = Cursors.WaitCursor;
                }
            }
            catch (Exception e)
            {
                Write_Trace("DisplayCalculating: " + e.Message);
            }
        }
       
        /// <summary>
        /// Builds a new GlobalOperation and Util for each message and swallows any exception, so
        /// logging never interrupts the caller.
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

        /// <summary>
        /// Returns the minutes elapsed since the stored "&lt;user&gt;_QuotaFrom" stamp. A missing
        /// entry, or one that splits into fewer than five parts, is replaced by the current time
        /// and gives 0; any parse or date error is logged and also gives 0.
        /// </summary>
        public Double GetQutoafromTimeDifferent(string sUserName, obrovex.Util objUtil, GlobalOperation GlobalOp)
        {
            TimeSpan ts;
            string getQutoFrom = "";

            DateTime qStartTime, qEndTime;
            string[] splitDate;

            double min;
            try
            {
                objUtil.ReadUserProfile(GlobalOp.sAppPath + IBCOMMON + "\\", IBWINIDRIVEINI, IBACKUPIDRIVE, sUserName + "_QuotaFrom", ref getQutoFrom);

                if (getQutoFrom != "")
                {
                    splitDate = getQutoFrom.Split("/".ToCharArray());

                    if (splitDate.Length >= 5)
                    {
                        // The parts are in month/day/year/hour/minute/second order, so index 2 is
                        // the year, index 0 the month and index 1 the day.
                        qStartTime = new DateTime(Int32.Parse(objUtil.ConvertToType("Int32", splitDate[2])), Int32.Parse(objUtil.ConvertToType("Int32", splitDate[0])),
                            Int32.Parse(objUtil.ConvertToType("Int32", splitDate[1])), Int32.Parse(objUtil.ConvertToType("Int32", splitDate[3])), Int32.Parse(objUtil.ConvertToType("Int32", splitDate[4])),
                            Int32.Parse(objUtil.ConvertToType("Int32", splitDate[5])));

                        // Rebuilding the current time from its components drops the sub-second
                        // part, so the difference is in whole seconds; for a stamp at 10:00:00 and
                        // a time of 10:03:30, TotalMinutes is 3.5.
                        qEndTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
                        ts = qEndTime - qStartTime;

                        min = ts.TotalMinutes;

                    }
                    else
                    {
                        objUtil.WriteUserProfile(GlobalOp.sAppPath + IBCOMMON + "\\", IBWINIDRIVEINI, IBACKUPIDRIVE, sUserName + "_QuotaFrom",
                        DateTime.Now.Month.ToString("00") + "/" + DateTime.Now.Day.ToString("00") + "/" + DateTime.Now.Year.ToString("0000") + "/" +
                        DateTime.Now.Hour + "/" + DateTime.Now.Minute + "/" + DateTime.Now.Second);
                        min = 0;
                    }
                }
                else
                {
                    objUtil.WriteUserProfile(GlobalOp.sAppPath + IBCOMMON + "\\", IBWINIDRIVEINI, IBACKUPIDRIVE, sUserName + "_QuotaFrom",
                    DateTime.Now.Month.ToString("00") + "/" + DateTime.Now.Day.ToString("00") + "/" + DateTime.Now.Year.ToString("0000") + "/" +
                    DateTime.Now.Hour + "/" + DateTime.Now.Minute + "/" + DateTime.Now.Second);
                    min = 0;
                }
                
            }
            catch (Exception eX)
            {
                Write_Trace("GetQutoafromTimeDifferent: " + eX.Message);
                min = 0;
            }

            return min;
        }

        /// <summary>
        /// Parameterless delegate types that wrap the lambdas passed to Control.Invoke.
        /// </summary>
        private delegate void changeLabel();
        private delegate void valueDelegate();
    }
}
