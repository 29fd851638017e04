/*
 * Runs a bandwidth test as a background operation and turns its result into a message for the
 * user. The constructor pumps pending UI messages and loads four resource strings. cont_BWTest
 * marks the shared completion flag busy, fills a GlobalOperation with the test's file names and
 * hands it to ExecuteThread.ThreadInterface. It then reads the output file that ThreadInterface
 * names and parses the first XML-style line that carries a transfer rate. Write_Trace sends
 * messages to the log through obrovex.Util, and each failure path of cont_BWTest logs where it can
 * and answers with an empty string.
 */
using System;

using System.Windows.Forms;
using System.Security.Cryptography;
using System.Diagnostics;
using System.Globalization;
using obrovex;

namespace BriveDor
{
    class EVSBWTest
    {
        /// <summary>
        /// Filled by ThreadInterface through ref. An empty value after a successful call means the
        /// output can be read, and a non-empty one is logged when the call fails.
        /// </summary>
        string sVerificationCheck = "";
        private string IBWINSERVERINI = "";
        private string IBWINIDRIVEINI = "";
        private string ELMERAIDRIVE = "";
        private string IBCOMMON = "";
        public EVSBWTest()
        {
            Application.DoEvents();
            
            IBWINSERVERINI = obrovex.ResourceDictionary.Resources.GetResource("IBWINSERVERINI");
            IBWINIDRIVEINI = obrovex.ResourceDictionary.Resources.GetResource("IBWINIDRIVEINI");
            ELMERAIDRIVE = obrovex.ResourceDictionary.Resources.GetResource("ELMERAIDRIVE");
            IBCOMMON = obrovex.ResourceDictionary.Resources.GetResource("IBCOMMON");
        }

        /// <summary>
        /// Returns the speed message, "BW in Progress" when a test is already running, an error
        /// sentence when encryption verification fails, or an empty string in every other case. Any
        /// value other than "upload" (after trimming, in any case) runs the download test.
        /// </summary>
        public string cont_BWTest(string strUpDnType)
        {
            string[] session = null;
            string sData = "";
            string dataline = "";
            string sbandwidth = "";
            string strBWTestSpeed = "";
            decimal bwdt = 0; 
            GlobalType.SearchMethods tmpSearch = new GlobalType.SearchMethods();
            GlobalType.RenameDetail tmprename = new GlobalType.RenameDetail();
            Parser myParser = new Parser();
            ExecuteThread objBWTestThread = new ExecuteThread();
            GlobalOperation objOp = new GlobalOperation();
            obrovex.Util objUtil = new obrovex.Util(objOp.sLogPath, objOp.sEXEPath);
            try
            {                
                // The flag reads false only while a test runs. Every return after the next line
                // sets it back to true, so a second call made meanwhile is turned away without
                // touching the flag.
                if (Main_UI.m_OperComplete.IsBWTestComplete == false)
                    return "BW in Progress";

                Main_UI.m_OperComplete.IsBWTestComplete = false;

                if (strUpDnType.Trim().ToLower() == "upload")
                {
                    objOp.OpType = "bandwidth_up";
                    strBWTestSpeed = "Your current upload speed: ";
                }
                else
                {
                    objOp.OpType = "bandwidth_dn";
                    strBWTestSpeed = "Your current download speed: ";
                }

                objOp.sArgsFile = "BWTest_Args.txt";
                objOp.sSourcePath = "";
                objOp.nTotRetryCount = 2;
                objOp.frmHandle = 0;
                objOp.pWinProcess = Process.GetCurrentProcess();
                objOp.sTerminateFile = "BWTest_term.txt";
                objOp.sLocalTemp = "IDTEMP";
                objOp.sOutputLog = "OutputFile_BWTest.txt";
                objOp.sErrorLog = "ErrorFile_BWTest.txt";

                bool IsDataRead;

                // ThreadInterface gets the prepared operation and empty search and rename details.
                // Only a true result with an empty verification text leads to parsing; true with a
                // non-empty text falls through to the final empty return.
                if (objBWTestThread.ThreadInterface(objOp, tmpSearch, tmprename, ref sVerificationCheck, false))
                {
                    if (sVerificationCheck == "")
                    { 
                        sData = "";

                        AttributeDetails tmpAttribute = new AttributeDetails();
                        // The output file is looked up in the IDTEMP folder under sAppPath, under
                        // the name ThreadInterface left in sOutData.
                        IsDataRead = objUtil.ReadUTF8file(objOp.sAppPath +"\\"+ objOp.sLocalTemp + "\\", objBWTestThread.sOutData, ref sData, 0);

                        if (IsDataRead && sData != "")
                        {
                            // Splitting on both characters turns each CRLF into an empty entry,
                            // for example "a\r\nb" gives "a", "", "b". The empty entries are
                            // skipped below, and output that yields a single entry is not parsed
                            // at all.
                            session = sData.Split('\n', '\r');

                            if (session.Length > 1)
                            {
                                for (long i = 0; i < session.Length; i++)
                                {
                                    if (session[i] != "")
                                    {
                                        dataline = session[i];
                                        // Text before the first '<' is dropped so a prefixed line
                                        // can still match. A line without '<' keeps its text and
                                        // fails the tag check.
                                        int st = dataline.IndexOf('<');
                                        if (st > 0)
                                            dataline = dataline.Substring(st);

                                        if (dataline.StartsWith("<") && dataline.EndsWith("/>"))
                                        {
                                            if (myParser.XMLParser(objOp, dataline, ref tmpAttribute))
                                            {
                                               Application.DoEvents();
                                               
                                               // The first parsed line with a non-empty rate ends
                                               // the loop with a result, and later lines are not
                                               // examined.
                                               if (tmpAttribute.fTrfrate != "")
                                               {
                                                    // The unit is removed case-sensitively and the
                                                    // number is parsed with invariant culture, so
                                                    // "512.5kB/s" becomes 512.5. Text that does not
                                                    // parse throws and is caught below.
                                                    sData = tmpAttribute.fTrfrate.Trim().Replace("kB/s", "");
                                                    decimal tmp = decimal.Parse(sData, CultureInfo.InvariantCulture);
                                                    sData = tmp + "kB/s";
                                                    strBWTestSpeed = strBWTestSpeed + sData + '\n';
                                                    sbandwidth = tmpAttribute.fTrfrate.Trim().ToLower();
                                                    sbandwidth = sbandwidth.Replace("kb/s", "");
                                                    bwdt = tmp;
                                                    // This gives hours for 1 GB, taken as 1024 × 1024
                                                    // kB. At 512 kB/s, 1024 / 512 × 1024 = 2048 seconds,
                                                    // and 2048 / 3600 gives 0.57 hours after rounding to
                                                    // two places. A rate of zero throws
                                                    // DivideByZeroException, which the catch turns into
                                                    // an empty string.
                                                    bwdt = 1024 / tmp * 1024; //in secs
                                                    bwdt = (bwdt / 60) / 60; //in Hrs
                                                    bwdt = Math.Round(bwdt, 2);

                                                    if (strUpDnType.Trim().ToLower() == "upload")
                                                        strBWTestSpeed = strBWTestSpeed + "\nIt will take " + Convert.ToString(bwdt)+ " hours to upload 1GB of data";
                                                    else
                                                        strBWTestSpeed = strBWTestSpeed + "\nIt will take " + Convert.ToString(bwdt) + " hours to download 1GB of data";

                                                    Main_UI.m_OperComplete.IsBWTestComplete = true;
                                                    return strBWTestSpeed;
                                                }
                                            }                   
                                        }
                                    }//End of if (session[i] != "") 
                                }//End of for loop
                            }
                        }
                    }
                }
                else
                {
                    //If any Error occurs
                    new Login();
                    if (sVerificationCheck != "")
                    {
                        Write_Trace(sVerificationCheck);
                        // Only this exact verification text, compared without case, produces a
                        // message for the user; other texts are only logged.
                        if (sVerificationCheck.ToLower() == "encryption verification failed")
                        {
                            Main_UI.m_OperComplete.IsBWTestComplete = true;
                            return ("Unable to continue the operation as the private encryption key verification has failed.");
                        }
                    }
                    Main_UI.m_OperComplete.IsBWTestComplete = true;
                    return "";
                }
                Main_UI.m_OperComplete.IsBWTestComplete = true;
                return "";
            }
            catch (Exception ex)
            {
                // Parse and division errors land here too. The flag is reset so that later tests
                // are not blocked.
                Write_Trace("cont_BWTest: " + ex.Message);
                Main_UI.m_OperComplete.IsBWTestComplete = true;
                return "";
            }
        }
        /// <summary>
        /// Builds a fresh GlobalOperation on each call to get the log and program paths, and
        /// swallows any exception so logging cannot break the caller.
        /// </summary>
        public void Write_Trace(String str)
        {
            try
            {
                GlobalOperation GlblOperObj = new GlobalOperation();
                obrovex.Util objUtil = new obrovex.Util(GlblOperObj.sLogPath, GlblOperObj.sEXEPath);
                objUtil.Write_Trace(str);
            }
            catch (Exception)
            {
            }
        }
    }
}
