/*
 * Manages the preferences form's mapped network drives, proxy settings and backup exclusions,
 * along with its tray menu and mouse handlers. LoadMapDriveDetails merges the stored drive list
 * with network drives and HKCU\Network mappings named in the backup-set text. It parses each
 * resulting line as an XML item into arrMapDetails and the drive combo. The map-drive handlers
 * edit the selected entry and call SaveMapDriveDetails, which rewrites the whole file.
 * LoadProxyDetails reads the Proxy section of the INI file into the radio buttons and boxes, whose
 * handlers keep enabled and read-only state consistent. mnuPreferences_Click runs LoadPreferences,
 * LoadMapDriveDetails and LoadProxyDetails in that order each time the form is opened from the
 * tray.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Security.Principal;
using System.Text;
using System.Web;
using System.Windows.Forms;
using System.Xml;

namespace LorsaRel
{
    /// <summary>
    /// Summary description for Preferences.
    /// </summary>
    public partial class Preferences : System.Windows.Forms.Form
    {

        #region mapdrive preference

        //---LoadMapDriveDetails()
        // this will load the mapdriveinfo from the local IDMappedDrives.txt technically 
        // @ app load, and will be loaded at every "preference" click..
        //---
        private void LoadMapDriveDetails()
        {
            // strAllMappedDrives is built up as text of <item .../> lines. It starts from
            // IDMappedDrives.txt and gains a line for each network drive or persistent registry
            // mapping that the backup-set text mentions and the text lacks. It is then parsed line
            // by line into arrMapDetails and the drive combo. A drive that is not stored and not
            // in the backup-set text is never added.
            string strMappedDrives = "";
            string strAllMappedDrives = "";
            string strBackedSetMapDriveDetails = "";
            string strBackedupmappedDrives = "";
            FileReadWrite fileMapDriveDetails = new FileReadWrite();

            Preferences.MapDetails tMapDetails;
            string sTempMapPassword = "";
            try
            {
                // clear the mapped drive list and fill it up now
                cmbMapDriveList.Items.Clear();

                // BackSetData.txt sits in a per-user folder under the common path and is only used
                // for substring tests on drive letters such as "Z:". When the file is missing the
                // text stays empty, so neither loop below adds a drive.
                strBackedupmappedDrives = LOCALPATH + IBCOMMON + @"\" + sUserName + @"\BackSetData.txt";
                if (File.Exists(strBackedupmappedDrives))
                {
                    objUtil.Read_File(LOCALPATH + IBCOMMON + @"\" + sUserName + @"\", "BackSetData.txt", ref strBackedSetMapDriveDetails);
                }
                // read the mapdetails from the file.
                strMappedDrives = LOCALPATH + IBCOMMON + @"\IDMappedDrives.txt";
                // When IDMappedDrives.txt is missing, the list starts empty and holds only the
                // drives added below.
                if (File.Exists(strMappedDrives))
                {
                    objUtil.Read_File(LOCALPATH + IBCOMMON + @"\", "IDMappedDrives.txt", ref strAllMappedDrives);
                }


                // Get a list of all network drives
                DriveInfo[] allDrives = DriveInfo.GetDrives();
                string strdriveinfo = "";
                foreach (DriveInfo d in allDrives)
                {
                    // Only network drives are considered. For a drive named "Z:\",
                    // Name.Substring(0, 2) is "Z:", which is matched against the backup-set text
                    // and the stored list.
                    if (d.DriveType == DriveType.Network)
                    {
                        strdriveinfo += d.ToString() + '\n';
                        if (strBackedSetMapDriveDetails.Contains(d.Name.Substring(0, 2)))
                        {
                            if (strAllMappedDrives == null || !strAllMappedDrives.Contains(d.Name.Substring(0, 2)))
                            {
                                // A new entry gets the UNC path resolved now for that letter,
                                // authentication on, the current Windows user name and an empty
                                // password. The leading '\n' keeps it on its own line after the
                                // split below.
                                strAllMappedDrives = strAllMappedDrives + '\n' + "<item drive=\"" + d.Name.Substring(0, 2) + "\" unc=\"" + UNCPath.GetUNCPath(d.Name.Substring(0, 2)) + "\" authunticate=\"1\" machine=\"\" username=\"" + Environment.UserName + "\" password=\"\"/>";
                            }
                        }
                    }
                }

                List<string> lstReg = new List<string>();
                // lstReg receives the names of the subkeys under HKEY_CURRENT_USER\Network, one
                // per persistent mapping.
                objUtil.ReadSubKeysFromRegistry("HKEY_CURRENT_USER", "Network", ref lstReg);
                string strSharePath = "";
                foreach (string s in lstReg)
                {
                    // Each subkey under HKCU\Network is named after the letter of a persistent
                    // mapping, so s[0] is that letter. The tests here match it as a drive ("X:")
                    // in the backup-set text and as a drive attribute in the stored list.
                    if (strBackedSetMapDriveDetails.Contains(s[0] + ":"))
                    {
                        // A drive already present, whether stored in the file or added by the
                        // network-drive loop above, is not added a second time.
                        if (strAllMappedDrives != null && strAllMappedDrives.Contains("drive=\"" + s[0] + ":\""))
                            continue;
                        // RemotePath under the mapping's subkey holds its share path, which
                        // becomes the unc attribute.
                        object objSharePathVal = objUtil.ReadFromRegistry("HKEY_CURRENT_USER", @"Network\" + s[0], "RemotePath");
                        if (objSharePathVal != null)
                            strSharePath = objSharePathVal.ToString();

                        // The verbatim part with doubled quotes yields the same :" unc=" text as
                        // the escaped strings used elsewhere, so every line has one format for the
                        // parser.
                        strAllMappedDrives = strAllMappedDrives + '\n' + "<item drive=\"" + s[0] + @":"" unc=""" + strSharePath + "\" authunticate=\"1\" machine=\"\" username=\"" + Environment.UserName + "\" password=\"\"/>";
                    }
                }
                // Raw '&' and '\'' in share paths or user names would stop XmlReader from parsing
                // the line, so they are escaped here. SaveMapDriveDetails undoes this before
                // writing. For example "\\srv\A&B" becomes "\\srv\A&amp;B" in memory and is stored
                // as "\\srv\A&B" again.
                strAllMappedDrives = strAllMappedDrives.Replace("&", "&amp;");
                strAllMappedDrives = strAllMappedDrives.Replace("'", "&apos;");
                // Splitting on both CR and LF with empty entries removed handles CRLF line ends
                // from the file and the leading '\n' of an entry added to an empty list. No blank
                // element reaches the parser.
                string[] allDriveDetails = strAllMappedDrives.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

                    // arrMapDetails and the combo are filled in the same loop, so entry i of the
                    // list is item i of the combo. The handlers below rely on this by indexing
                    // arrMapDetails with cmbMapDriveList.SelectedIndex.
                    arrMapDetails.Clear();
                    foreach (string temp in allDriveDetails)
                    {
                        // Lines that do not contain the word drive are skipped instead of parsed.
                        if (temp.Contains("drive"))
                        {
                            // Each line is parsed as a one-element XML fragment, and Read moves
                            // onto the item element so GetAttribute can read it. A malformed line
                            // throws and is traced by the catch below. Entries parsed before it
                            // stay in the list, but the controls are not enabled.
                            XmlReader xmlParser = XmlReader.Create(new StringReader(temp));
                            xmlParser.Read();
                            tMapDetails.driveletter = xmlParser.GetAttribute("drive");
                            tMapDetails.sharepath = xmlParser.GetAttribute("unc");
                            // Convert.ToUInt16 turns a missing attribute into 0 and throws on
                            // non-numeric text, which ends the load through the catch.
                            tMapDetails.authenticate = Convert.ToUInt16(xmlParser.GetAttribute("authunticate"));
                            tMapDetails.username = xmlParser.GetAttribute("username");
                            // The stored password is decrypted here, so arrMapDetails and
                            // txtMapPassword hold plain text until SaveMapDriveDetails encrypts it
                            // again for the file.
                            sTempMapPassword = xmlParser.GetAttribute("password");
                            sTempMapPassword = objUtil.DecryptPwd(sTempMapPassword);
                            tMapDetails.Password = sTempMapPassword;

                            arrMapDetails.Add(tMapDetails);
                            cmbMapDriveList.Items.Add(tMapDetails.driveletter);
                            xmlParser.Close();
                            xmlParser = null;
                        }
                    }
                    // The detail controls are enabled only when at least one drive was loaded, and
                    // the combo text is then set to the first drive letter.
                    if (arrMapDetails.Count > 0)
                    {
                        cmbMapDriveList.Enabled = true;
                        txtShareName.Enabled = true;
                        chkAuthentication.Enabled = true;
                        txtMapUsername.Enabled = true;
                        txtMapPassword.Enabled = true;
                        cmbMapDriveList.Text = arrMapDetails[0].driveletter;
                    }
                return;
            }
            catch (Exception exMachineInfo)
            {
                // Errors are only traced, and the form keeps whatever was loaded before the
                // failure.
                objUtil.Write_Trace("Error in Preferences.LoadMapDriveDetails: " + exMachineInfo.Message);
            }
        }

        #endregion

        #region proxy and advanced preferences

        private void chkProxyAuthenticate_Click(object sender, EventArgs e)
        {
            // Checking the box enables the proxy credential fields. Unchecking disables them and
            // clears both boxes so no credentials remain on the form.
            try
            {
                if (chkProxyAuthenticate.Checked == true)
                {
                    lblProxyUsername.Enabled = true;
                    lblProxyPassword.Enabled = true;
                    txtProxyUsername.Enabled = true;
                    txtProxyPassword.Enabled = true;
                }
                else
                {
                    lblProxyUsername.Enabled = false;
                    lblProxyPassword.Enabled = false;
                    txtProxyUsername.Enabled = false;
                    txtProxyPassword.Enabled = false;
                    txtProxyUsername.Text = "";
                    txtProxyPassword.Text = "";
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.chkProxyAuthenticate_Click: " + ex.Message);
            }
        }

        private void rbNoProxy_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Only the change to checked does anything here. Selecting another option also
                // raises this handler with Checked false, which is ignored.
                if (rbNoProxy.Checked)
                {
                    lblServer.Enabled = false;
                    lblPort.Enabled = false;
                    lblProxyUsername.Enabled = false;
                    lblProxyPassword.Enabled = false;
                    chkProxyAuthenticate.Enabled = false;
                    txtProxyServer.Enabled = false;
                    txtProxyPort.Enabled = false;
                    txtProxyUsername.Enabled = false;
                    txtProxyPassword.Enabled = false;
                    // Setting Checked from code raises CheckedChanged but not Click, so
                    // chkProxyAuthenticate_Click does not run. That is why the credential controls
                    // are disabled and cleared here directly.
                    chkProxyAuthenticate.Checked = false;
                    txtProxyServer.Text = "";
                    txtProxyPort.Text = "";
                    txtProxyUsername.Text = "";
                    txtProxyPassword.Text = "";
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.rbNoProxy_CheckedChanged: " + ex.Message);
            }
        }

        private void rbAuto_Click(object sender, EventArgs e)
        {
            string strproxyserver = "";
            string strproxyport = "";
            MessageBoxForm fmmessage;

            try
            {
                // The IE proxy setting is read each time Auto is clicked. On success the server
                // and port are filled in and locked, and authentication starts unchecked with
                // empty credentials.
                if (rbAuto.Checked)
                {
                    if (ClsCommon.GetProxyFromIE(ref strproxyserver, ref strproxyport))
                    {
                        txtProxyServer.Text = strproxyserver;
                        txtProxyPort.Text = strproxyport;

                        lblServer.Enabled = true;
                        lblPort.Enabled = true;
                        txtProxyServer.Enabled = true;
                        txtProxyPort.Enabled = true;
                        chkProxyAuthenticate.Enabled = true;
                        // As in rbNoProxy_CheckedChanged, unchecking from code does not raise
                        // Click, so the following lines reset the credential controls themselves.
                        chkProxyAuthenticate.Checked = false;
                        lblProxyUsername.Enabled = false;
                        lblProxyPassword.Enabled = false;
                        txtProxyUsername.Enabled = false;
                        txtProxyPassword.Enabled = false;
                        txtProxyUsername.Text = "";
                        txtProxyPassword.Text = "";
                        // Read-only keeps the detected values visible but not editable.
                        // rbManual_CheckedChanged clears ReadOnly again when the user switches to
                        // Manual.
                        txtProxyServer.ReadOnly = true;
                        txtProxyPort.ReadOnly = true;
                    }
                    else
                    {
                        // When no IE proxy can be read, message 5 is shown and Manual is selected
                        // instead. Setting rbManual.Checked raises rbManual_CheckedChanged, which
                        // makes the boxes editable.
                        fmmessage = new MessageBoxForm();
                        fmmessage.SetMessage(TextMessages.ShowMessage(5), "OK");
                        fmmessage.ShowDialog();
                        rbManual.Checked = true;
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.rbAuto_Click: " + ex.Message);
            }
        }

        private void rbManual_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Server and port keep their current text, so values found by Auto remain as a
                // starting point the user can now edit.
                if (rbManual.Checked == true)
                {
                    lblServer.Enabled = true;
                    lblPort.Enabled = true;
                    txtProxyServer.Enabled = true;
                    txtProxyPort.Enabled = true;
                    chkProxyAuthenticate.Enabled = true;
                    txtProxyServer.ReadOnly = false;
                    txtProxyPort.ReadOnly = false;
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.rbManual_CheckedChanged: " + ex.Message);
            }
        }

        ///<summary>
        ///Loads the proxy details from IBWIN.ini file
        ///</summary>
        ///<param name="">No Input Parameters</param>
        ///<returns>No output parameters</returns>
        ///<remarks>Loads the proxy details to UI</remarks>
        private void LoadProxyDetails()
        {
            string strBufferTemp = "";
            string strProxyType = "";

            try
            {
                // The type is read and Auto selected before the boxes are filled: their TextChanged
                // handlers store the type of the option checked at that moment.
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, "Proxy", "ProxyType", ref strProxyType);
                // Setting rbAuto.Checked from code does not raise Click, so rbAuto_Click and its
                // IE lookup do not run. The server and port stored in the INI file are shown
                // instead.
                if (strProxyType.Trim() == "Auto")
                    rbAuto.Checked = true;
                //read proxy name and enable that field if value is not empty.
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, "Proxy", "ProxyName", ref strBufferTemp);
                txtProxyServer.Text = strBufferTemp;
                // The shared buffer is emptied before the next read. If a read leaves the ref
                // argument untouched, the port box then gets an empty string instead of the server
                // name.
                strBufferTemp = "";

                //read proxy port and enble that field  if value is not empty.
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, "Proxy", "ProxyPort", ref strBufferTemp);
                txtProxyPort.Text = strBufferTemp;


                // A stored server enables the server, port and authentication controls. With no
                // server, they keep whatever state they already had.
                if (txtProxyServer.Text != "")
                {
                    txtProxyServer.Enabled = true;
                    txtProxyPort.Enabled = true;
                    lblServer.Enabled = true;
                    lblPort.Enabled = true;
                    chkProxyAuthenticate.Enabled = true;
                }
                strBufferTemp = "";
                //read proxy username if empty dont select check box.
                objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, "Proxy", "ProxyUser", ref strBufferTemp);
                txtProxyUsername.Text = strBufferTemp;

                // A stored user name is taken to mean authentication is on. Checking the box from
                // code does not raise Click, so the credential fields are enabled explicitly
                // below.
                if (txtProxyUsername.Text != "")
                {
                    chkProxyAuthenticate.Checked = true;
                    //read proxy encrypted password. pass to decrypt method and display the returned value.
                    strBufferTemp = "";
                    // The proxy password is kept encrypted in the separate file ibpwtemptxt in the
                    // common folder, not in the INI file, and is decrypted only for display.
                    objUtil.Read_File(LOCALPATH + IBCOMMON + @"\", "ibpwtemptxt", ref strBufferTemp);
                    txtProxyPassword.Text = objUtil.DecryptPwd(strBufferTemp);

                    txtProxyUsername.Enabled = true;
                    txtProxyPassword.Enabled = true;
                    lblProxyUsername.Enabled = true;
                    lblProxyPassword.Enabled = true;
                }
                strBufferTemp = "";
                // if the proxy type is "Auto", select the auto radiobutton, else select manual when a server is set.

                if (strProxyType.Trim() == "Auto")
                {
                    rbAuto.Checked = true;
                    txtProxyServer.ReadOnly = true;
                    txtProxyPort.ReadOnly = true;
                }
                else if (txtProxyServer.Text != "")
                {
                    rbManual.Checked = true;
                }


            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.LoadProxyDetails: " + ex.Message);
            }
        }

        private void SaveMapDriveDetails()
        {
            string strbuffer, strdrivelettertemp;
            string strTempPassword = "";
            try
            {
                // IDMappedDrives.txt is rebuilt from arrMapDetails: the file is deleted, then one
                // line per entry is appended in list order. With an empty list the file is removed
                // and not recreated, and an exception part way leaves only the lines written so
                // far. This runs after every edit in the map-drive controls.
                strdrivelettertemp = LOCALPATH + IBCOMMON + @"\IDMappedDrives.txt";
                if (File.Exists(strdrivelettertemp))
                    File.Delete(strdrivelettertemp);
                foreach (MapDetails m in arrMapDetails)
                {
                    string strtemp = m.sharepath;
                    // This takes the machine part of the UNC path. For "\\srv\share",
                    // IndexOf('\\', 2) is 5, so Substring(2, 4) yields "srv\". A path with no
                    // backslash after position 2 gives an empty machine part.
                    int iMachineEnd = (strtemp != null && strtemp.Length > 2) ? strtemp.IndexOf('\\', 2) : -1;
                    strtemp = iMachineEnd >= 2 ? strtemp.Substring(2, iMachineEnd - 1) : "";
                    // The plain-text password held in memory is encrypted only for the file.
                    strTempPassword = m.Password;
                    strTempPassword = objUtil.EncryptPwd(strTempPassword);
                    // Attribute names and quoting must match those read by LoadMapDriveDetails,
                    // including authunticate, or the values will not load again.
                    strbuffer = "<item drive=\"" + m.driveletter + "\" unc=\"" + m.sharepath + "\" " +
                                "authunticate=\"" + String.Format("{0}", m.authenticate) + "\" machine=\"" +
                                strtemp + "\" username=\"" + m.username + "\" password=\"" + strTempPassword + "\"/>" + Environment.NewLine;
                    // This undoes the escaping done on load, so the file stores raw ampersands and
                    // apostrophes.
                    strbuffer = strbuffer.Replace("&amp;", "&");
                    strbuffer = strbuffer.Replace("&apos;", "'");
                    // Each line is appended as UTF-16 text through Encoding.Unicode.
                    objUtil.WriteFile_Append(LOCALPATH + IBCOMMON + @"\", "IDMappedDrives.txt", strbuffer, System.Text.Encoding.Unicode);
                }
            }
            catch (Exception exMachineInfo)
            {
                objUtil.Write_Trace("Error in Preferences.SaveMapDriveDetails: " + exMachineInfo.Message);
            }
        }

        private void cmbMapDriveList_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string strSaveDetails, strUncRemotepath;
                string strSharepath = "";
                // The selected entry is compared with the UNC path its letter resolves to now,
                // after the load escaping is undone on the stored copy. For example, stored \\a\x
                // and current \\b\y differ, so the entry is reset to \\b\y with authentication on,
                // the current Windows user and an empty password. A current value containing ':'
                // leaves the entry as stored.
                MapDetails temp = arrMapDetails[cmbMapDriveList.SelectedIndex];
                strSharepath = arrMapDetails[cmbMapDriveList.SelectedIndex].sharepath;

                strUncRemotepath = UNCPath.GetUNCPath(arrMapDetails[cmbMapDriveList.SelectedIndex].driveletter);
                strSharepath = strSharepath.Replace("&amp;", "&");
                strSharepath = strSharepath.Replace("&apos;", "'");
                if (strSharepath != strUncRemotepath && !strUncRemotepath.Contains(":"))
                {
                    temp.authenticate = 1;
                    temp.Password = "";
                    temp.sharepath = UNCPath.GetUNCPath(arrMapDetails[cmbMapDriveList.SelectedIndex].driveletter);
                    temp.username = Environment.UserName;
                    // The changed copy must be written back at the same index for the reset to
                    // reach the list.
                    arrMapDetails[cmbMapDriveList.SelectedIndex] = temp;
                }

                // Setting the checkbox and text boxes from code raises their change handlers
                // whenever a value changes. Those handlers write the values back into the selected
                // entry and call SaveMapDriveDetails.
                txtShareName.Text = arrMapDetails[cmbMapDriveList.SelectedIndex].sharepath;
                if (arrMapDetails[cmbMapDriveList.SelectedIndex].authenticate == 1)
                {
                    chkAuthentication.Checked = true;
                }
                else
                {
                    chkAuthentication.Checked = false;
                }
                txtMapUsername.Text = arrMapDetails[cmbMapDriveList.SelectedIndex].username;
                txtMapPassword.Text = arrMapDetails[cmbMapDriveList.SelectedIndex].Password;
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.cmbMapDriveList_SelectedIndexChanged: " + ex.Message);
            }
        }

        private void txtMapUsername_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // With no selection, such as an empty drive list, there is no entry to update.
                if (cmbMapDriveList.SelectedIndex < 0)
                    return;
                // Each text change copies the entry, updates the user name, stores the copy back
                // and rewrites the whole file, so typing saves on every keystroke.
                MapDetails temp = arrMapDetails[cmbMapDriveList.SelectedIndex];
                temp.username = txtMapUsername.Text;
                arrMapDetails[cmbMapDriveList.SelectedIndex] = temp;
                SaveMapDriveDetails();
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.txtMapUsername_TextChanged: " + ex.Message);
            }
        }

        private void txtMapPassword_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbMapDriveList.SelectedIndex < 0)
                    return;
                MapDetails temp = arrMapDetails[cmbMapDriveList.SelectedIndex];
                // The password is kept as typed in memory, and SaveMapDriveDetails encrypts it
                // when writing the file.
                temp.Password = txtMapPassword.Text;
                arrMapDetails[cmbMapDriveList.SelectedIndex] = temp;
                SaveMapDriveDetails();
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.txtMapPassword_TextChanged: " + ex.Message);
            }
        }

        private void chkAuthentication_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbMapDriveList.Text == null)
                    chkAuthentication.Checked = false;
                // No entry is updated when nothing is selected.
                if (cmbMapDriveList.SelectedIndex < 0 || cmbMapDriveList.SelectedIndex > arrMapDetails.Count)
                    return;
                MapDetails temp = arrMapDetails[cmbMapDriveList.SelectedIndex];
                // Checked sets authenticate to 1 and enables the credential boxes. Unchecked sets
                // 0, disables them and clears both boxes. If the boxes held text, clearing them
                // raises their TextChanged handlers, which save the file before this handler saves
                // it again.
                if (chkAuthentication.Checked)
                {
                    txtMapUsername.Enabled = true;
                    txtMapPassword.Enabled = true;
                    temp.authenticate = 1;
                }
                else
                {
                    txtMapUsername.Enabled = false;
                    txtMapPassword.Enabled = false;
                    txtMapPassword.Text = "";
                    txtMapUsername.Text = "";
                    temp.authenticate = 0;
                }
                arrMapDetails[cmbMapDriveList.SelectedIndex] = temp;
                SaveMapDriveDetails();
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.chkAuthentication_CheckedChanged: " + ex.Message);
            }
        }

        #endregion

        #region preferences mouseup events

        private void lblBWThrottle_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // Only a right click sets the tooltip, and its text comes from TextMessages keyed
                // by form and control name. The other MouseUp handlers below follow the same
                // pattern.
                if (e.Button == MouseButtons.Right)
                {
                    //using alt text to right-mouse click on picturebox
                    toolTip1.SetToolTip(lblBWThrottle, TextMessages.ToolTipMessage("Preferences.lblBWThrottle"));
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.lblBWThrottle_MouseUp: " + ex.Message);
            }
        }

        private void rbManual_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    //using alt text to right-mouse click on picturebox
                    toolTip1.SetToolTip(rbManual, TextMessages.ToolTipMessage("Preferences.rbManual"));
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.rbManual_MouseUp: " + ex.Message);
            }
        }

        private void rbAuto_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    //using alt text to right-mouse click on picturebox
                    toolTip1.SetToolTip(rbAuto, TextMessages.ToolTipMessage("Preferences.rbAuto"));
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.rbAuto_MouseUp: " + ex.Message);
            }
        }

        private void chkProxyAuthenticate_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    //using alt text to right-mouse click on picturebox
                    toolTip1.SetToolTip(chkProxyAuthenticate, TextMessages.ToolTipMessage("Preferences.chkProxyAuthenticate"));
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.chkProxyAuthenticate_MouseUp: " + ex.Message);
            }
        }

        private void pictVSStemppath_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // The dialog opens on any mouse button, and only OK copies the chosen folder into
                // txtVSStemppath.
                folderBrowserDialog1.Description = "Select open file backup location";
                if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                {
                    txtVSStemppath.Text = folderBrowserDialog1.SelectedPath;
                }

                //Restore the button image to original.
                pictVSStemppath.Image = global::LorsaRel.Properties.Resources.ide_btn_filebrowse_nor;
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.pictVSStemppath_MouseUp: " + ex.Message);
            }
        }

        private void chkshutdown_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    //using alt text to right-mouse click on picturebox
                    toolTip1.SetToolTip(chkshutdown, TextMessages.ToolTipMessage("Preferences.chkshutdown"));
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.chkshutdown_MouseUp: " + ex.Message);
            }
        }

        //Click of Upgrade account menu
        private void mnuUpgradeAccount_Click(object sender, EventArgs e)
        {
            try
            {
                // A logged-in user goes through CallBriveDorWebLinks with "upgrade". Otherwise the
                // UpgradeLink resource, when non-empty, is opened by the shell through
                // Process.Start.
                Boolean bAppLogin = CheckforAppLogin();
                if (bAppLogin == true)
                {
                    CallBriveDorWebLinks("upgrade");
                }
                else if (obrovex.ResourceDictionary.Resources.GetResource("UpgradeLink").Length > 0)
                {
                    System.Diagnostics.Process.Start(obrovex.ResourceDictionary.Resources.GetResource("UpgradeLink"));
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.mnuUpgradeAccount_Click: " + ex.Message);
            }
        }
        #endregion

        #region notifyicon tray events

        private void mnuPreferences_Click(object sender, EventArgs e)
        {
            try
            {
                // The form is restored, and DoEvents lets the restore be processed before the
                // three loaders refill the tabs from the stored files. This replaces whatever the
                // controls showed before.
                this.WindowState = FormWindowState.Normal;
                Application.DoEvents();

                LoadPreferences();
                LoadMapDriveDetails();
                LoadProxyDetails();

                //We have to Activate the window so that the modal will show in front
                ShowWindow(this.Handle.ToInt32(), 1);
                // The window is shown with ShowWindow's value 1 (SW_SHOWNORMAL) and then made the
                // foreground window, so it appears in front even though the tray menu opened it.
                SetForegroundWindow(this.Handle.ToInt32());
                this.Focus();
                this.BringToFront();
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.mnuPreferences_Click: " + ex.Message);
            }
        }

        private void mnuShutdownIndicator_Click(object sender, EventArgs e)
        {
            try
            {
                // Shutdown runs in order: pending messages are processed, the hook is removed, the
                // mutex in m_AppMutex is released, the application exits, and the process is
                // killed so no remaining thread keeps it alive. If any step throws, the later
                // steps are skipped and the process keeps running.
                Application.DoEvents();
                pUnHook();
                if (m_AppMutex != null)
                {
                    m_AppMutex.ReleaseMutex();
                }
                Application.Exit();
                System.Diagnostics.Process.GetCurrentProcess().Kill();
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.mnuShutdownIndicator_Click: " + ex.Message);
            }
        }

        #endregion tray events

        #region exclude sections

        private void mnuExclInsertFullPathFile_Click(object sender, EventArgs e)
        {
            try
            {
                // The chosen file is added as a checked exclusion with image 0, the file index
                // used by the sort handlers. A path already listed, compared as exact text,
                // returns at once without saving. A cancelled dialog still calls SaveExcludes.
                OpenFileDialog sForm = new OpenFileDialog();
                sForm.Title = ELMERAIDRIVE;

                if (sForm.ShowDialog() == DialogResult.OK)
                {
                    foreach (ListViewItem lvwItem in lvwExclFullPath.Items)
                    {
                        if (sForm.FileName == lvwItem.Text)
                        {
                            return;
                        }
                    }

                    lvwExclFullPath.SmallImageList = imageListFilesDir;
                    if (!(lvwExclFullPath.Items.ContainsKey(sForm.FileName)))
                    {
                        // Adding with the path as both key and text lets ContainsKey find it on
                        // later adds.
                        lvwExclFullPath.Items.Add(sForm.FileName, sForm.FileName, 0);
                    }

                    //--- this will check the new checkbox
                    lvwExclFullPath.Items[lvwExclFullPath.Items.Count - 1].Checked = true;
                    lvwExclFullPath.EnsureVisible(lvwExclFullPath.Items.Count - 1);
                }
                SaveExcludes();
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.mnuExclInsertFullPathFile_Click: " + ex.Message);
            }
        }
        //---

        private void mnuExclInsertFullPathDir_Click(object sender, EventArgs e)
        {
            try
            {
                // The chosen folder is added with image 1, the folder index, then checked,
                // scrolled into view and saved. Paths of three characters or fewer, such as C:\,
                // are drive roots and are refused.
                folderBrowserDialog1.Description = "Select folder to exclude from backup";
                if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                {
                    // cant exclude a disk... so bail
                    if (folderBrowserDialog1.SelectedPath.Length <= 3)
                        return;

                    foreach (ListViewItem lvwItem in lvwExclFullPath.Items)
                    {
                        if (folderBrowserDialog1.SelectedPath == lvwItem.Text)
                        {
                            return;
                        }
                    }
                    lvwExclFullPath.SmallImageList = imageListFilesDir;
                    lvwExclFullPath.Items.Add(folderBrowserDialog1.SelectedPath, 1);
                    //--- this is to automatically check this checkbox
                    //--- this would mean the item would be excluded from the backup set
                    //--- if they dont want this item in exclusion, they could uncheck it
                    lvwExclFullPath.Items[lvwExclFullPath.Items.Count - 1].Checked = true;
                    lvwExclFullPath.EnsureVisible(lvwExclFullPath.Items.Count - 1);
                }
                SaveExcludes();
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.mnuExclInsertFullPathDir_Click: " + ex.Message);
            }
        }

        private void mnuExclDeleteFullPath_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (ListViewItem lvwItem in lvwExclFullPath.SelectedItems)
                {
                    // Rows with an index below nDefaultCount are kept. With nDefaultCount 3, only
                    // selected rows at index 3 or above are removed.
                    if (lvwItem.Index > nDefaultCount - 1)
                    {
                        lvwExclFullPath.Items.Remove(lvwItem);
                    }
                }
                SaveExcludes();
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.mnuExclDeleteFullPath_Click: " + ex.Message);
            }
        }

        private void mnuExclInserPartPathFile_Click(object sender, EventArgs e)
        {
            try
            {
                // A checked "New Item" row with the file image is added and put into label edit,
                // which requires LabelEdit to be on for the list view. Nothing is saved here:
                // lvwExclPartPath_MouseUp saves later and drops the row if it ends up blank or
                // duplicated.
                lvwExclPartPath.Items.Add("New Item", 0);
                //--- this will check the new checkbox
                lvwExclPartPath.Items[lvwExclPartPath.Items.Count - 1].Checked = true;
                lvwExclPartPath.Items[lvwExclPartPath.Items.Count - 1].BeginEdit();
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.mnuExclInserPartPathFile_Click: " + ex.Message);
            }
        }

        private void mnuExclInsertPartPathDir_Click(object sender, EventArgs e)
        {
            try
            {
                // This works like the file variant but uses image 1, the folder index.
                lvwExclPartPath.Items.Add("New Item", 1);
                //--- this will check the new checkbox
                lvwExclPartPath.Items[lvwExclPartPath.Items.Count - 1].Checked = true;
                lvwExclPartPath.Items[lvwExclPartPath.Items.Count - 1].BeginEdit();
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.mnuExclInsertPartPathDir_Click: " + ex.Message);
            }
        }

        private void mnuExclDeletePartPath_Click(object sender, EventArgs e)
        {
            try
            {
                // Unlike the full-path list, every selected row can be removed here.
                foreach (ListViewItem lvwItem in lvwExclPartPath.SelectedItems)
                {
                    lvwExclPartPath.Items.Remove(lvwItem);
                }
                SaveExcludes();
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.mnuExclDeletePartPath_Click: " + ex.Message);
            }
        }

        #endregion exclude sections

        #region notify tab events

        private void chk7DaysAlert_CheckedChanged(object sender, EventArgs e)
        {
            // The up-down control is usable only while the alert box is checked.
            try
            {
                //--- enable/disable textbox based on checkbox
                UpDnNotify.Enabled = this.chk7DaysAlert.Checked;
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.chk7DaysAlert_CheckedChanged: " + ex.Message);
            }
        }
        #endregion

        #region exclude lvwsection

        private void pic_Upgrade_Click()
        {
            try
            {
                // Null sender and arguments are passed because the upgrade handler reads neither.
                mnuUpgradeAccount_Click(null, null);


            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.pic_Upgrade_Click: " + ex.Message);
            }
        }

        ///<summary>
        ///This method is used to sort multiple listview's items using columnclick
        ///</summary>
        private void lvwExclFullPath_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Whatever column is clicked, the list is rebuilt with folders (image 1) first and
            // files (image 0) after, each group in its earlier order and with checked states kept.
            // For example, file a, folder b, file c becomes b, a, c.
            List<ExclItems> lstExclItems = new List<ExclItems>();

            try
            {
                ExclItems ExclItemsTemp;
                ExclItemsTemp = new ExclItems();
                foreach (ListViewItem lvwItem in lvwExclFullPath.Items)
                {
                    ExclItemsTemp.strItemName = lvwItem.Text;
                    ExclItemsTemp.bIsChecked = lvwItem.Checked;

                    if (lvwItem.ImageIndex == 0)
                    {
                        ExclItemsTemp.bIsFile = true;
                    }
                    else if (lvwItem.ImageIndex == 1)
                    {
                        ExclItemsTemp.bIsFile = false;
                    }
                    lstExclItems.Add(ExclItemsTemp);
                }

                lvwExclFullPath.Items.Clear();
                lvwExclFullPath.SmallImageList = imageListFilesDir;

                foreach (ExclItems excItem in lstExclItems)
                {
                    if (excItem.bIsFile == false)
                    {
                        lvwExclFullPath.Items.Add(excItem.strItemName, 1);
                        lvwExclFullPath.Items[lvwExclFullPath.Items.Count - 1].Checked = excItem.bIsChecked;
                    }
                }
                foreach (ExclItems excItem in lstExclItems)
                {
                    if (excItem.bIsFile == true)
                    {
                        lvwExclFullPath.Items.Add(excItem.strItemName, 0);
                        lvwExclFullPath.Items[lvwExclFullPath.Items.Count - 1].Checked = excItem.bIsChecked;
                    }
                }
                lstExclItems.Clear();
                lstExclItems = null;
            }
            catch (Exception ex)
            {
                lstExclItems.Clear();
                lstExclItems = null;
                objUtil.Write_Trace("Error in Preferences.lvwExclFullPath_ColumnClick: " + ex.Message);
            }
        }

        ///<summary>
        ///This method is used to sort multiple listview's items using columnclick
        ///</summary>
        private void lvwExclPartPath_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // This applies the same folder-first rebuild as lvwExclFullPath_ColumnClick to the
            // partial-path list.
            List<ExclItems> lstExclItems = new List<ExclItems>();

            try
            {
                ExclItems ExclItemsTemp;
                ExclItemsTemp = new ExclItems();
                foreach (ListViewItem lvwItem in lvwExclPartPath.Items)
                {
                    ExclItemsTemp.strItemName = lvwItem.Text;
                    ExclItemsTemp.bIsChecked = lvwItem.Checked;

                    if (lvwItem.ImageIndex == 0)
                    {
                        ExclItemsTemp.bIsFile = true;
                    }
                    else if (lvwItem.ImageIndex == 1)
                    {
                        ExclItemsTemp.bIsFile = false;
                    }
                    lstExclItems.Add(ExclItemsTemp);
                }

                lvwExclPartPath.Items.Clear();
                lvwExclPartPath.SmallImageList = imageListFilesDir;

                foreach (ExclItems excItem in lstExclItems)
                {
                    if (excItem.bIsFile == false)
                    {
                        lvwExclPartPath.Items.Add(excItem.strItemName, 1);
                        lvwExclPartPath.Items[lvwExclPartPath.Items.Count - 1].Checked = excItem.bIsChecked;
                    }
                }
                foreach (ExclItems excItem in lstExclItems)
                {
                    if (excItem.bIsFile == true)
                    {
                        lvwExclPartPath.Items.Add(excItem.strItemName, 0);
                        lvwExclPartPath.Items[lvwExclPartPath.Items.Count - 1].Checked = excItem.bIsChecked;
                    }
                }
                lstExclItems.Clear();
                lstExclItems = null;
            }
            catch (Exception ex)
            {
                lstExclItems.Clear();
                lstExclItems = null;
                objUtil.Write_Trace("Error in Preferences.lvwExclPartPath_ColumnClick: " + ex.Message);
            }
        }

        private void lvwExclPartPath_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // New rows are added at the end, so the last row is checked against each earlier
                // one. A match on both text and image is a duplicate, and the last row is removed.
                // A last row that is blank after trimming is removed too, then the list is saved.
                // For example, an existing file row "tmp" plus a new file row "tmp" leaves one
                // row.
                if (lvwExclPartPath.Items.Count > 0)
                {
                    mnuExclDeletePartPath.Enabled = true;
                    //Remove duplicates if any
                    for (int iCnt = 0; iCnt < lvwExclPartPath.Items.Count - 1; iCnt++)
                    {
                        if (lvwExclPartPath.Items[iCnt].Text == lvwExclPartPath.Items[lvwExclPartPath.Items.Count - 1].Text
                            && lvwExclPartPath.Items[iCnt].ImageIndex == lvwExclPartPath.Items[lvwExclPartPath.Items.Count - 1].ImageIndex)
                        {
                            lvwExclPartPath.Items[lvwExclPartPath.Items.Count - 1].Remove();
                        }
                    }
                    //Remove blanks 
                    if (lvwExclPartPath.Items[lvwExclPartPath.Items.Count - 1].Text.Trim() == "")
                    {
                        lvwExclPartPath.Items[lvwExclPartPath.Items.Count - 1].Remove();
                    }
                    SaveExcludes();
                }
                else
                {
                    // With no rows there is nothing to delete, so the delete menu item is
                    // disabled.
                    mnuExclDeletePartPath.Enabled = false;
                }
            }
            catch (Exception ex)
            {

                objUtil.Write_Trace("Error in Preferences.lvwExclPartPath_MouseUp: " + ex.Message);
            }
        }
        #endregion

        #region Preferences form's control events
        ///<summary>
        ///Loads the actions for close click. 
        ///</summary>
        ///<param name="object and Mouse events"></param>
        ///<param name=""></param>
        ///<remarks>Frame Details</remarks>
        private void pic_Close_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                //Defined the display message on right mouse click on the imagebox
                if (e.Button == MouseButtons.Right)
                {
                    //using alt text to right-mouse click on picturebox
                    toolTip1.SetToolTip(this.pic_Close, "Minimise to tray");
                }
                else
                {
                    // A click other than right hides the form and shows the tray icon instead of
                    // closing. The form and its state stay alive for mnuPreferences_Click to show
                    // again.
                    notifyIconTray.Visible = true;
                    this.Hide();
                }
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.pic_Close_MouseUp: " + ex.Message);
            }

        }

        ///<summary>
        ///Save the components data to the config file.
        ///</summary>
        ///<param name=""></param>
        ///<param name=""></param>
        private Boolean SaveSettings(Boolean bExcludesave)
        {
            try
            {
                //All excludesave are returned true and which response for save button clicked
                return true;

            }
            catch (Exception ex)
            {

                objUtil.Write_Trace("Error in Preferences.SaveSettings: " + ex.Message);
                return false;
            }

        }

        ///<summary>
        ///don't go to tray just minimize
        ///</summary>
        ///<param name=""></param>
        ///<param name=""></param>
        ///<remarks>No Remarks</remarks>
        private void pic_Minimize_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // Only a left click minimizes. Unlike pic_Close, the form is not hidden and the
                // tray icon is not shown.
                if (e.Button == MouseButtons.Left)
                {
                    this.WindowState = FormWindowState.Minimized;
                }
            }
            catch (Exception ex)
            {

                objUtil.Write_Trace("Error in Preferences.pic_Minimize_MouseUp: " + ex.Message);
            }
        }

        private void pictVSStemppath_MouseDown(object sender, MouseEventArgs e)
        {
            // This shows the pressed image; pictVSStemppath_MouseUp puts the normal image back
            // after the folder dialog closes.
            try
            {
                //Change the button image to clicked state.
                pictVSStemppath.Image = global::LorsaRel.Properties.Resources.ide_btn_filebrowse_clk;
            }
            catch (Exception ex)
            {

                objUtil.Write_Trace("Error in Preferences.pictVSStemppath_MouseDown: " + ex.Message);
            }
        }

        private void lblMPCSettings_MouseMove(object sender, MouseEventArgs e)
        {
            // The cursor is set on the whole form, not just on the label.
            try
            {
                this.Cursor = Cursors.Hand;//Change the cursor image to hand on hover.
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Preferences.lblMPCSettings_MouseMove: " + ex.Message);
            }
        }
        #endregion
    }
}
