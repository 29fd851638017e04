/*
 * Loads and saves the Preferences form's settings and exclude lists. LoadPreferences reads values
 * through objUtil from the shared IBWINIDRIVEINI file, a per-user IBWINSERVERINI and several text
 * files under LOCALPATH + IBCOMMON, and sets the controls from them. The exclude lists are rebuilt
 * by adding the built-in folder entries first and then merging in entries from four exclude text
 * files. The bandwidth checkbox and both sliders write their values back as soon as they change,
 * and every key release in either exclude list rewrites all four exclude files through
 * SaveExcludes. Each method writes its errors to the trace and swallows them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace LorsaRel
{
    public partial class Preferences : Form
    {
        /// <summary>
        /// Fills every control on the form from stored settings, in a fixed order. The username
        /// must be read first because the later per-user paths are built from it. The whole body
        /// shares one try block, so an exception part way through (for example Convert.ToUInt16 on
        /// a non-numeric or out-of-range value) leaves every later setting unloaded and only writes
        /// a trace line.
        /// </summary>
        private void LoadPreferences()
        {
            // strBandwidth and nBandwidth are reused as scratch values for every numeric setting
            // below, not just bandwidth.
            string strBandwidth = "", strAppUsername = "";
            int nBandwidth = 0;
            // pstrData is reused for each flag read, so each read overwrites the previous value
            // before it is tested.
            String pstrData = "";
            try
            {
                //	Application Username
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "UserName", ref strAppUsername);
                // DoEvents lets the form repaint the username label before the slower reads that
                // follow.
                lblAppUsername.Text = strAppUsername;
                Application.DoEvents();

                // The open-file temp path is kept per user, in a text file inside the user's own
                // folder under IBCOMMON.
                objUtil.Read_File(LOCALPATH + IBCOMMON + @"\" + strAppUsername + @"\", "IBOpenfilepath.txt", ref pstrData);
                txtVSStemppath.Text = objUtil.StripNull(pstrData, false);
                // An empty or missing file falls back to LOCALPATH, so the text box is never left
                // blank.
                if (txtVSStemppath.Text.Trim() == "") txtVSStemppath.Text = LOCALPATH;
                chkMultiPC.Checked = true;
                String cdp_option = "";
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "CDPCHECKED", ref pstrData);
                // Flags are stored as the text "1" for on; any other value, including a missing
                // key, counts as off.
                if (pstrData.Trim() == "1")
                {
                    chkCDP.Checked = true;
                    cdp_option = "";
                    // The frequency is only read when CDP is on; when it is off, the combo shows
                    // "Real-time" and is not enabled here.
                    objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "CDPFREQ", ref cdp_option);
                    cmbCDPFreq.Text = cdp_option;
                    cmbCDPFreq.Enabled = true;
                    lblCDPFreq.Enabled = true;                    
                }
                else
                {
                    chkCDP.Checked = false;
                    cmbCDPFreq.Text = "Real-time";
                }

                //CDP VERSIONING
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "VERSIONS", ref pstrData);
                if (pstrData.Trim() == "1")
                {
                    chkVer.Checked = true;                    
                }
                else
                {
                    chkVer.Checked = false;
                }
                //AUTOSYNCH
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "AUTOSYNC", ref pstrData);

                // When auto-sync is off, the day and percent spinners are disabled and reset to 30
                // and 5, so turning it back on starts from those values.
                if (pstrData.Trim() == "1")
                {
                    ChkAutoSync.Checked = true;
                    UpDnAutoSyncDays.Enabled = true;
                    UpDnAutoSyncPerc.Enabled = true;
                    lblAutosyncDays.Enabled = true;
                    lblAutosyncPerc.Enabled = true;
                }
                else
                {
                    ChkAutoSync.Checked = false;
                    UpDnAutoSyncDays.Enabled = false;
                    UpDnAutoSyncPerc.Enabled = false;
                    lblAutosyncDays.Enabled = false;
                    lblAutosyncPerc.Enabled = false;
                    UpDnAutoSyncDays.Value = 30;
                    UpDnAutoSyncPerc.Value = 5;
                }


                //VSS for Open Files
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "USEVSS", ref pstrData);
                if (pstrData.Trim() == "1")
                {
                    chkVSSforOPenfiles.Checked = true;
                    txtVSStemppath.Enabled = true;
                    pictVSStemppath.Enabled = true;
                }
                else
                {
                    chkVSSforOPenfiles.Checked = true;
                    txtVSStemppath.Enabled = true;
                    pictVSStemppath.Enabled = true;
                }
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "AUTOPAUSECHECK", ref pstrData);//auto pause 

                // Unlike the other flags, this value is compared without Trim, so it must be
                // exactly "1".
                if (pstrData == "1")
                {
                    chkbandwidth.Checked = true;
                    // When auto-pause is on, the throttle value is read from the AUTOPAUSE
                    // section. When it is off, it is read from the ELMERAIDRIVE section. The two
                    // settings are stored separately.
                    objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, "AUTOPAUSE", "BANDWIDTH", ref strBandwidth);
                    // A missing AUTOPAUSE bandwidth falls back to cCaption, whereas the pause
                    // slider and the non-auto-pause throttle both fall back to 100.
                    if (strBandwidth == "")
                        nBandwidth = cCaption;
                    else
                        nBandwidth = Convert.ToUInt16(strBandwidth);
                    sliderBandwidth.Value = nBandwidth;

                    objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, "AUTOPAUSE", "BANDWIDTHPAUSE", ref strBandwidth);
                    if (strBandwidth == "")
                        nBandwidth = 100;
                    else
                        nBandwidth = Convert.ToUInt16(strBandwidth);
                    // nBandwidth already holds a value no greater than 65535, so this second
                    // conversion only changes its type.
                    Sliderpause.Value = Convert.ToUInt16(nBandwidth);
                }
                else
                {
                    // With auto-pause off, the pause slider and its labels are hidden and the
                    // first label is renamed, so a single slider acts as a plain throttle.
                    chkbandwidth.Checked = false;
                    Sliderpause.Visible = false;
                    lblPause.Visible = false;
                    lblBW2.Visible = false;
                    lblBW1.Text = "Throttle Value";
                    objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "BANDWIDTH", ref strBandwidth);
                    if (strBandwidth == "")
                        nBandwidth = 100;
                    else
                        nBandwidth = Convert.ToUInt16(strBandwidth);
                    sliderBandwidth.Value = nBandwidth;
                }
                // Both percentage labels are refreshed after either branch, so they match whatever
                // the sliders ended up holding.
                lablBandWidth.Text = sliderBandwidth.Value + "%";
                lblPause.Text = Convert.ToString(Sliderpause.Value) + "%";
                // The alert settings come from the per-user IBWINSERVERINI, not from the shared
                // IBWINIDRIVEINI.
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\" + strAppUsername.Trim() + @"\", IBWINSERVERINI, ELMERAIDRIVE, "SchAlert", ref pstrData);

                if (pstrData.Trim() == "1")
                    chk7DaysAlert.Checked = true;
                else
                    chk7DaysAlert.Checked = false;

                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\" + strAppUsername.Trim() + @"\", IBWINSERVERINI, ELMERAIDRIVE, "NoofDays", ref strBandwidth);
                // A missing NoofDays is treated as 0, which the branches below turn into 7.
                if (strBandwidth == "")
                    nBandwidth = 0;
                else
                    nBandwidth = Convert.ToUInt16(strBandwidth);
                // Clamps the stored day count for the spinner. For example, 12 is used as is, 45
                // becomes 30, and 0 (or a missing value) becomes 7. Values from 1 to 6 pass the
                // first test and are kept unchanged.
                if (nBandwidth > 0 && nBandwidth <= 30)
                {
                    UpDnNotify.Value = nBandwidth;
                }
                else if (nBandwidth > 30)
                {
                    UpDnNotify.Value = 30;
                }
                else if (nBandwidth < 7)
                {
                    UpDnNotify.Value = 7;
                }
                // The day spinner is only editable while the alert checkbox is ticked; the
                // checkbox's own handler is not shown here.
                if (chk7DaysAlert.Checked)
                    UpDnNotify.Enabled = true;
                else
                    UpDnNotify.Enabled = false;

                //MPC
                String strMPC = "";

                // A name saved in IBMPC.txt takes precedence; otherwise the local machine name is
                // used. Both are upper-cased so they compare the same way.
                objUtil.Read_File(LOCALPATH + IBCOMMON + @"\" + strAppUsername.Trim() + @"\", "IBMPC.txt", ref strMPC);
                if (strMPC.Trim() != "")
                {
                    textBox_MPC.Text = strMPC.Trim().ToUpper();
                }
                else
                {
                    textBox_MPC.Text = Environment.MachineName.ToUpper();
                }
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "SHUTDOWN", ref pstrData);

                if (pstrData.Trim() == "1")
                    chkshutdown.Checked = true;
                else
                    chkshutdown.Checked = false;
                // Both lists are emptied before reloading, because the loaders below only add keys
                // that are not already present. The defaults must load before the non-default
                // files so that nDefaultCount counts only built-in entries and those entries sit
                // at the top of the list.
                lvwExclFullPath.Items.Clear();
                lvwExclPartPath.Items.Clear();
                LoadDefaultExcludes();
                LoadNonDefaultExcludes();
                //	Application Password
                String temppwd = "";

                if (strAppUsername != "")
                {
                    // The password file is named after the user and holds an encrypted value,
                    // which is decrypted before it is tested for emptiness.
                    objUtil.Read_File(LOCALPATH + IBCOMMON + @"\" + strAppUsername.Trim() + @"\", strAppUsername.Trim() + ".txt", ref temppwd);
                    temppwd = objUtil.DecryptPwd(temppwd);
                }
                // With no username or no password, the form opens on tab index 3 and hides the
                // change-password label, since there is nothing to change yet.
                if (strAppUsername == "" || temppwd == "")
                {
                    tab_PrefTabCntrl.SelectedIndex = 3;
                    lblChangePswd.Visible = false;
                }
                else
                {
                    lblChangePswd.Visible = true;
                }
                IsShowUpgrade();
                pstrData = "";
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "RESTORELOC", ref pstrData);
                // A missing RESTORELOC key counts as on, so the restore-destination box starts
                // checked unless the key holds some other value.
                if (pstrData.Trim() == "1" || pstrData.Trim() == "")
                {
                    chkRestoreDest.Checked = true;
                }
                else
                {
                    chkRestoreDest.Checked = false;
                }

            }
            catch (Exception exc)
            {
                objUtil.Write_Trace("Error in Preferences.LoadPreferences: " + exc.Message);
            }
        }
        /// <summary>
        /// Merges one exclude file into a list. Each entry is the path followed by a one-character
        /// flag, "1" for checked and anything else for unchecked. For example, the entry
        /// "C:\Data\Work1" gives the key "C:\Data\Work", checked. A key already in the list, such
        /// as a built-in default, only has its checkbox updated, so files can override the
        /// defaults' state without duplicating them.
        /// </summary>
        private void ReadAndLoadNonDefExData(String sFileName, ref ListView lstExclude, bool bFolder)
        {
            ListViewItem item;
            String[] arrData = null;
            char[] splitcharArray = new char[] { '\r', '\n' };
            String sKey = "", sLongData;
            ListViewItem itemCurrent;

            sKey = "";
            sLongData = "";
            try
            {
                // Read_File's return value gates the whole merge; if it reports false, the list is
                // left as it is.
                if (objUtil.Read_File(LOCALPATH + IBCOMMON + @"\", sFileName, ref sLongData))
                {
                    // Splitting on both CR and LF and dropping empty pieces accepts entries
                    // written with "\r" (as SaveExcludes writes them) or with "\r\n".
                    arrData = sLongData.Split(splitcharArray, StringSplitOptions.RemoveEmptyEntries);
                    foreach (String item1 in arrData)
                    {
                        if (item1 != "" && item1.Length > 0)
                        {
                            // Removing the last character strips the flag; a one-character entry
                            // gives an empty key.
                            sKey = item1.Substring(0, item1.Length - 1);
                            if (!lstExclude.Items.ContainsKey(sKey))
                            {
                                // Image index 1 marks a folder and 0 marks a file. SaveExcludes
                                // uses the same index to choose the file each item is written back
                                // to.
                                if (bFolder)
                                    item = lstExclude.Items.Add(sKey, sKey, 1);
                                else
                                    item = lstExclude.Items.Add(sKey, sKey, 0);
                                if (item1.Substring(item1.Length - 1, 1) == "1")
                                {
                                    item.Checked = true;
                                }
                                else
                                {
                                    item.Checked = false;
                                }
                            }
                            else
                            {
                                itemCurrent = lstExclude.Items[sKey];
                                if (item1.Substring(item1.Length - 1, 1) == "1")
                                {
                                    itemCurrent.Checked = true;
                                }
                                else
                                {
                                    itemCurrent.Checked = false;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                objUtil.Write_Trace("Error in Preferences.ReadAndLoadNonDefExData: " + exc.Message);
            }
        }
        /// <summary>
        /// Loads the user-added exclude entries after the defaults. Full-path folders come from
        /// ExcludeOption.txt and full-path files from ExcludeFileFullpath.txt. Partial-path folders
        /// and files come from ExcludeWldFld.txt and ExcludeWldFile.txt.
        /// </summary>
        private void LoadNonDefaultExcludes()
        {
            try
            {
                // Both lists share one image list, so image indexes 0 and 1 mean the same icons in
                // each.
                lvwExclFullPath.SmallImageList = imageListFilesDir;
                lvwExclPartPath.SmallImageList = imageListFilesDir;
                if (File.Exists(LOCALPATH + IBCOMMON + @"\" + "ExcludeOption.txt"))
                {
                    ReadAndLoadNonDefExData("ExcludeOption.txt", ref lvwExclFullPath, true);
                }
                else
                {
                    // With no ExcludeOption.txt, only the built-in defaults are in the list at
                    // this point, so this ticks them all as the starting state.
                    for (int i = 0; i < lvwExclFullPath.Items.Count; i++)
                    {
                        lvwExclFullPath.Items[i].Checked = true;
                    }
                }
                ReadAndLoadNonDefExData("ExcludeFileFullpath.txt", ref lvwExclFullPath, false);
                ReadAndLoadNonDefExData("ExcludeWldFld.txt", ref lvwExclPartPath, true);
                ReadAndLoadNonDefExData("ExcludeWldFile.txt", ref lvwExclPartPath, false);
            }
            catch (Exception exc)
            {
                objUtil.Write_Trace("Error in Preferences.LoadNonDefaultExcludes: " + exc.Message);
            }
        }


        /// <summary>
        /// Resolves one built-in folder for the key sIniKey and adds it to lvwExclFullPath with the
        /// folder image, unless that path is already listed. An unknown key leaves sKey empty, so
        /// the code adds an item with an empty path the first time. A failure such as a missing
        /// windir variable ends in the catch, and no item is added for that key.
        /// </summary>
        private void ReadAndLoadDefExData(String sFileName, ref ListView lstExclude, String sIniKey, bool bFolder)
        {
            String sKey = "", SUserProfilePath = "";
            object resultFldObj = null;//Vista folder path
            try
            {
                switch (sIniKey)
                {
                    case "WinDir":
                        // The key is lower-cased to "windir" before the environment lookup.
                        sKey = Environment.GetEnvironmentVariable(sIniKey.ToLower()).ToString();
                        break;
                    case "Temp":
                        sKey = Path.GetTempPath().ToString();
                        break;
                    case "IBFLD":
                        sKey = Path.GetDirectoryName(Application.ExecutablePath).ToString();
                        break;
                    case "TempIntDir":
                        sKey = Environment.GetFolderPath(Environment.SpecialFolder.InternetCache).ToString();
                        break;
                    case "Cookies":
                        sKey = Environment.GetFolderPath(Environment.SpecialFolder.Cookies).ToString();
                        break;
                    case "IBFLD_APP":
                        sKey = LOCALPATH;
                        break;
                    case "VistaMusic":
                        // The three media folders are built from the registry "Personal" value
                        // under Explorer's Shell Folders. If that value is absent, the prefix
                        // stays empty and the key becomes just the suffix, for example "\My
                        // Music".
                        resultFldObj = objUtil.ReadFromRegistry("HKEY_CURRENT_USER", "Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders", "Personal");
                        if (resultFldObj != null)
                        {
                            SUserProfilePath = resultFldObj.ToString();
                        }
                        sKey = SUserProfilePath + "\\My Music";
                        break;
                    case "VistaVideos":
                        resultFldObj = objUtil.ReadFromRegistry("HKEY_CURRENT_USER", "Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders", "Personal");
                        if (resultFldObj != null)
                        {
                            SUserProfilePath = resultFldObj.ToString();
                        }
                        sKey = SUserProfilePath + "\\My Videos";
                        break;
                    case "VistaPictures":
                        resultFldObj = objUtil.ReadFromRegistry("HKEY_CURRENT_USER", "Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders", "Personal");
                        if (resultFldObj != null)
                        {
                            SUserProfilePath = resultFldObj.ToString();
                        }
                        sKey = SUserProfilePath + "\\My Pictures";
                        break;
                }
                if (!lvwExclFullPath.Items.ContainsKey(sKey))
                    lvwExclFullPath.Items.Add(sKey, sKey, 1);
            }
            catch (Exception exc)
            {
                objUtil.Write_Trace("Error in Preferences.ReadAndLoadDefExData: " + exc.Message);
            }
        }
        /// <summary>
        /// Adds the built-in folder excludes in a fixed order. The four extra entries are added
        /// only when the OS major version is above 5. nDefaultCount then records how many items are
        /// defaults, which the delete-key handler relies on to protect them. Because existing keys
        /// are skipped, nDefaultCount can be lower than the number of calls made.
        /// </summary>
        private void LoadDefaultExcludes()
        {
            try
            {

                ReadAndLoadDefExData("ExcludeOption.txt", ref lvwExclFullPath, "WinDir", true);
                ReadAndLoadDefExData("ExcludeOption.txt", ref lvwExclFullPath, "Temp", true);
                ReadAndLoadDefExData("ExcludeOption.txt", ref lvwExclFullPath, "IBFLD", true);
                ReadAndLoadDefExData("ExcludeOption.txt", ref lvwExclFullPath, "TempIntDir", true);
                ReadAndLoadDefExData("ExcludeOption.txt", ref lvwExclFullPath, "Cookies", true);
                if (Environment.OSVersion.Version.Major > 5)
                {
                    ReadAndLoadDefExData("ExcludeOption.txt", ref lvwExclFullPath, "IBFLD_APP", true);
                    ReadAndLoadDefExData("ExcludeOption.txt", ref lvwExclFullPath, "VistaMusic", true);
                    ReadAndLoadDefExData("ExcludeOption.txt", ref lvwExclFullPath, "VistaVideos", true);
                    ReadAndLoadDefExData("ExcludeOption.txt", ref lvwExclFullPath, "VistaPictures", true);
                }
                nDefaultCount = lvwExclFullPath.Items.Count;
            }
            catch (Exception exc)
            {
                objUtil.Write_Trace("Error in Preferences.LoadDefaultExcludes: " + exc.Message);
            }
        }
        /// <summary>
        /// Writes "True" or "False" under sIniKey in the ELMERAIDRIVE section, depending on whether
        /// the list item with that key is checked. A key that is not in the list ends in the catch
        /// with a trace line, and nothing is written.
        /// </summary>
        private void SaveDefaultExcludes(ref ListView lstExclude, String sIniKey, bool bFolder)
        {
            try
            {
                ListViewItem tmpItem = lstExclude.Items[sIniKey];
                if (tmpItem.Checked == true)
                {
                    objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, sIniKey, "True");
                }
                else
                {
                    objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, sIniKey, "False");
                }
            }
            catch (Exception exc)
            {
                objUtil.Write_Trace("Error in Preferences.SaveDefaultExcludes: " + exc.Message);
            }
        }
        private void SavePreferences(bool bExcludesave)
        {
        }
        /// <summary>
        /// Rewrites all four exclude files from the current contents of both lists. Each file is
        /// deleted first because WriteFile_Append only adds to the end; without the delete, every
        /// save would duplicate the entries. Each item is written as its text plus "1" or "0" and
        /// "\r", in Unicode, which is the format ReadAndLoadNonDefExData parses. Items with an
        /// image index other than 0 or 1 are not written.
        /// </summary>
        private void SaveExcludes()
        {
            try
            {
                if (File.Exists(LOCALPATH + IBCOMMON + @"\" + "ExcludeFileFullpath.txt"))
                {
                    File.Delete(LOCALPATH + IBCOMMON + @"\" + "ExcludeFileFullpath.txt");
                }
                if (File.Exists(LOCALPATH + IBCOMMON + @"\" + "ExcludeOption.txt"))
                {
                    File.Delete(LOCALPATH + IBCOMMON + @"\" + "ExcludeOption.txt");
                }
                // Built-in default folders are saved to ExcludeOption.txt together with user-added
                // folders, which is how their checked state is restored on the next load.
                foreach (ListViewItem tmpItem in lvwExclFullPath.Items)
                {
                    if (tmpItem.ImageIndex == 0)
                    {
                        if (tmpItem.Checked)
                        {
                            objUtil.WriteFile_Append(LOCALPATH + IBCOMMON + @"\", "ExcludeFileFullpath.txt", tmpItem.Text + "1\r", System.Text.Encoding.Unicode);
                        }
                        else
                        {
                            objUtil.WriteFile_Append(LOCALPATH + IBCOMMON + @"\", "ExcludeFileFullpath.txt", tmpItem.Text + "0\r", System.Text.Encoding.Unicode);
                        }
                    }
                    else if (tmpItem.ImageIndex == 1)
                    {
                        if (tmpItem.Checked)
                        {
                            objUtil.WriteFile_Append(LOCALPATH + IBCOMMON + @"\", "ExcludeOption.txt", tmpItem.Text + "1\r", System.Text.Encoding.Unicode);
                        }
                        else
                        {
                            objUtil.WriteFile_Append(LOCALPATH + IBCOMMON + @"\", "ExcludeOption.txt", tmpItem.Text + "0\r", System.Text.Encoding.Unicode);
                        }
                    }
                }
                if (File.Exists(LOCALPATH + IBCOMMON + @"\" + "ExcludeWldFile.txt"))
                {
                    File.Delete(LOCALPATH + IBCOMMON + @"\" + "ExcludeWldFile.txt");
                }
                if (File.Exists(LOCALPATH + IBCOMMON + @"\" + "ExcludeWldFld.txt"))
                {
                    File.Delete(LOCALPATH + IBCOMMON + @"\" + "ExcludeWldFld.txt");
                }
                foreach (ListViewItem tmpItem in lvwExclPartPath.Items)
                {
                    if (tmpItem.ImageIndex == 0)
                    {
                        if (tmpItem.Checked)
                        {
                            objUtil.WriteFile_Append(LOCALPATH + IBCOMMON + @"\", "ExcludeWldFile.txt", tmpItem.Text + "1\r", System.Text.Encoding.Unicode);
                        }
                        else
                        {
                            objUtil.WriteFile_Append(LOCALPATH + IBCOMMON + @"\", "ExcludeWldFile.txt", tmpItem.Text + "0\r", System.Text.Encoding.Unicode);
                        }
                    }
                    else if (tmpItem.ImageIndex == 1)
                    {
                        if (tmpItem.Checked)
                        {
                            objUtil.WriteFile_Append(LOCALPATH + IBCOMMON + @"\", "ExcludeWldFld.txt", tmpItem.Text + "1\r", System.Text.Encoding.Unicode);
                        }
                        else
                        {
                            objUtil.WriteFile_Append(LOCALPATH + IBCOMMON + @"\", "ExcludeWldFld.txt", tmpItem.Text + "0\r", System.Text.Encoding.Unicode);
                        }
                    }
                }
            }
             catch (Exception exc)
            {
                objUtil.Write_Trace("Error in Preferences.SaveExcludes: " + exc.Message);
            }
        }

        /// <summary>
        /// Switches between auto-pause mode and plain throttle mode. In each mode it reloads the
        /// slider values stored for that mode and then writes AUTOPAUSECHECK and the values back at
        /// once, so the change persists without any separate save. Auto-pause keeps its values in
        /// the AUTOPAUSE section, while plain throttle keeps BANDWIDTH in ELMERAIDRIVE.
        /// </summary>
        private void chkbandwidth_CheckedChanged(object sender, EventArgs e)
        {
            String strBandwidth = "";
            try
            {
                if (chkbandwidth.Checked)
                {
                    Sliderpause.Visible = true;
                    lblPause.Visible = true;
                    lblBW2.Visible = true;
                    lblBW1.Text = "PC in use";
                    objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, "AUTOPAUSE", "BANDWIDTH", ref strBandwidth);
                    if (strBandwidth != "")
                        sliderBandwidth.Value = Convert.ToUInt16(strBandwidth);
                    else
                        sliderBandwidth.Value = cCaption;

                    strBandwidth = "";
                    objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, "AUTOPAUSE", "BANDWIDTHPAUSE", ref strBandwidth);
                    if (strBandwidth == "")
                        Sliderpause.Value = 100;
                    else
                        Sliderpause.Value = Convert.ToUInt16(strBandwidth);

                    objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "AUTOPAUSECHECK", "1");
                    objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, "AUTOPAUSE", "BANDWIDTH", string.Format("{0}", sliderBandwidth.Value));
                    objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, "AUTOPAUSE", "BANDWIDTHPAUSE", string.Format("{0}", Sliderpause.Value));
                }
                else
                {
                    Sliderpause.Visible = false;
                    lblPause.Visible = false;
                    lblBW2.Visible = false;
                    lblBW1.Text = "Throttle Value";
                    objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "BANDWIDTH", ref strBandwidth);
                    if (strBandwidth != "")
                        sliderBandwidth.Value = Convert.ToUInt16(strBandwidth);
                    else
                    {
                        sliderBandwidth.Value = 100;
                        Sliderpause.Value = 100;
                    }
                    strBandwidth = "";
                    // The hidden pause slider is still reloaded so that it holds the stored value
                    // if auto-pause is turned back on, but in this mode only AUTOPAUSECHECK and
                    // BANDWIDTH are written.
                    objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, "AUTOPAUSE", "BANDWIDTHPAUSE", ref strBandwidth);
                    if (strBandwidth == "")
                        Sliderpause.Value = 100;
                    else
                        Sliderpause.Value = Convert.ToUInt16(strBandwidth);
                    objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "AUTOPAUSECHECK", "0");
                    objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "BANDWIDTH", string.Format("{0}", sliderBandwidth.Value));


                }
                lablBandWidth.Text = sliderBandwidth.Value + "%";
                lblPause.Text = Convert.ToString(Sliderpause.Value) + "%";
            }
            catch (Exception exc)
            {
                objUtil.Write_Trace("Error in Preferences.chkbandwidth_CheckedChanged: " + exc.Message);
            }
        }
        /// <summary>
        /// Persists on every scroll step. In auto-pause mode both slider values go to the AUTOPAUSE
        /// section; otherwise only the main slider's value is stored in ELMERAIDRIVE, because the
        /// pause slider is hidden in that mode.
        /// </summary>
        private void Sliderpause_Scroll(object sender, EventArgs e)
        {
            try
            {
                lblPause.Text = string.Format("{0}", Sliderpause.Value) + "%";
                if (chkbandwidth.Checked)
                {
                    objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "AUTOPAUSECHECK", "1");
                    objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, "AUTOPAUSE", "BANDWIDTH", string.Format("{0}", sliderBandwidth.Value));
                    objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, "AUTOPAUSE", "BANDWIDTHPAUSE", string.Format("{0}", Sliderpause.Value));
                }
                else
                {
                    objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "AUTOPAUSECHECK", "0");
                    objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "BANDWIDTH", string.Format("{0}", sliderBandwidth.Value));
                }
            }
            catch (Exception exc)
            {
                objUtil.Write_Trace("Error in Preferences.Sliderpause_Scroll: " + exc.Message);
            }

        }
        /// <summary>
        /// Updates the label and stores the value on every scroll step, using the same section
        /// rules as the pause slider.
        /// </summary>
        private void sliderBandwidth_Scroll(object sender, EventArgs e)
        {
            try
            {
                lablBandWidth.Text = string.Format("{0}", sliderBandwidth.Value) + "%";
                // Outside auto-pause, the hidden pause slider is kept equal to the throttle. For
                // example, dragging to 60 sets both to 60, so switching modes starts from matching
                // values.
                if (!chkbandwidth.Checked)
                {
                    Sliderpause.Value = sliderBandwidth.Value;
                    lblPause.Text = string.Format("{0}", Sliderpause.Value) + "%";
                }
                if (chkbandwidth.Checked)
                {
                    objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "AUTOPAUSECHECK", "1");
                    objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, "AUTOPAUSE", "BANDWIDTH", string.Format("{0}", sliderBandwidth.Value));
                    objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, "AUTOPAUSE", "BANDWIDTHPAUSE", string.Format("{0}", Sliderpause.Value));
                }
                else
                {
                    objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "AUTOPAUSECHECK", "0");
                    objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "BANDWIDTH", string.Format("{0}", sliderBandwidth.Value));
                }
            }
            catch (Exception exc)
            {
                objUtil.Write_Trace("Error in Preferences.sliderBandwidth_Scroll: " + exc.Message);
            }

        }


        /// <summary>
        /// Delete removes the selected entries except the built-in defaults. Defaults occupy
        /// indexes 0 to nDefaultCount - 1 because LoadPreferences loads them first. For example,
        /// with 5 defaults, only items at index 5 and above can be removed. F2 opens the list's
        /// context menu at a position offset from the form. Any key release then rewrites the
        /// exclude files.
        /// </summary>
        private void lvwExclFullPath_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Delete)
                {
                    foreach (ListViewItem item in lvwExclFullPath.SelectedItems)
                    {
                        if (item.Index > nDefaultCount - 1)
                        {
                            item.Remove();
                        }
                    }
                }
                else if (e.KeyCode == Keys.F2)
                {
                    mnu_lvwExclFullPath.Show((Left + 198), Top + splitContainer1.Top + 110);
                }
                SaveExcludes();
            }
            catch (Exception exc)
            {
                objUtil.Write_Trace("Error in Preferences.lvwExclFullPath_KeyUp: " + exc.Message);
            }
        }
        /// <summary>
        /// Delete removes every selected partial-path entry, since this list has no built-in
        /// defaults. F2 opens the context menu when nothing is selected, or starts renaming when
        /// exactly one item is selected.
        /// </summary>
        private void lvwExclPartPath_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Delete)
                {
                    foreach (ListViewItem item in lvwExclPartPath.SelectedItems)
                    {
                        item.Remove();
                    }
                }
                else if (e.KeyCode == Keys.F2)
                {
                    if (lvwExclPartPath.SelectedItems.Count == 0)
                    {
                        mnu_lvwExclPartPath.Show((Left + 198), Top + splitContainer1.Top + splitContainer1.Panel1.Height + 125);
                    }
                    else if (lvwExclPartPath.SelectedItems.Count == 1)
                    {
                        lvwExclPartPath.SelectedItems[0].BeginEdit();
                    }
                }

                // A trailing item with blank text is removed before saving, so an abandoned new
                // entry is not written to the exclude files.
                if (lvwExclPartPath.Items.Count > 0 && lvwExclPartPath.Items[lvwExclPartPath.Items.Count - 1].Text.Trim() == "")
                {
                    lvwExclPartPath.Items[lvwExclPartPath.Items.Count - 1].Remove();
                }
                // After Enter, the last item is compared with each earlier one, and it is removed
                // if one has the same text and the same image index. A file and a folder with the
                // same pattern can therefore both be kept.
                if (e.KeyCode == Keys.Return)
                {
                    for (int n = 0; n < lvwExclPartPath.Items.Count - 1; n++)
                    {
                        if (lvwExclPartPath.Items[n].Text == lvwExclPartPath.Items[lvwExclPartPath.Items.Count - 1].Text
                            && lvwExclPartPath.Items[n].ImageIndex == lvwExclPartPath.Items[lvwExclPartPath.Items.Count - 1].ImageIndex)
                        {
                            lvwExclPartPath.Items[lvwExclPartPath.Items.Count - 1].Remove();
                        }
                    }
                }
                // The files are rewritten after every key release, so the saved lists always match
                // what is shown.
                SaveExcludes();
            }
            catch (Exception exc)
            {
                objUtil.Write_Trace("Error in Preferences.lvwExclPartPath_KeyUp: " + exc.Message);
            }
        }
    }
}
