namespace LorsaRel
{
	using System;
	using System.Text;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using obrovex;
	using System.Diagnostics;
	using System.Threading;
	using System.IO;
	using System.Security;
	using System.Security.Permissions;
	using Microsoft.Win32;
	using ProgressBarControl;
	using ListViewControl;
	using SchedulerControl;
	using LogViewerControl;

	/// <summary>
	/// Summary description for Preferences.
	/// </summary>
	public partial class Preferences : System.Windows.Forms.Form
	{
		#region Functions

		#region ShowBackupNotificationScreen

		/// <summary>
		///
		/// Description 	:	Function to Show Notify Screen.
		///  
		/// </summary>
		/// <mehtodname>ShowBackupNotificationScreen</mehtodname>
		/// <retun>None</retun>
		private void ShowBackupNotificationScreen(ref DesktopNotify frmNotify,string strUserName, long nTotCnt,long nTotSyncCnt, long nTotErrCnt, long nTotBkdCnt, string strNextTransferTime, bool bQuotaExceededMessage)
		{
			// Chooses between the error panel and the summary panel. It first looks at the four
			// counters, then at the "ErrMsg" key the backup leaves in the shared profile. Any
			// exception is only traced, so the notice is then never shown.
			try
			{
				frmNotify.SetUserName(strUserName); // Shows UserName in the Notify Screen

				//Shows "Error Notification" or "Desktop Notification" Panel depends on the output of Backup/Sync Operation
				if(nTotCnt == 0 && nTotSyncCnt == 0 && nTotErrCnt == 0 && nTotBkdCnt == 0)
				{
					string sErrorfromVaultMessage = "";
					// An empty value means the backup reported no error. Any other value is
					// matched against the known codes below. Unknown codes fall through to the
					// quota check, like the empty case.
					objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, IBACKUPIDRIVE, "ErrMsg", ref sErrorfromVaultMessage);
					if (sErrorfromVaultMessage != "")
					{
						// This code is checked only when all four counters are zero. The other
						// branch has no match for it, so there it falls through to the quota
						// check.
						if (sErrorfromVaultMessage == "NOBACUPSETDATA")
						{
							frmNotify.SetErrorMessage("Unable to perform the backup operation. Reason : There are no items found in the Backup set. Check the contents of the Backup set."); 
							// The quota flag passed in is kept only while an upgrade may be
							// offered. Sub accounts and plans that hide the upgrade always turn it
							// off, whatever the caller passed.
							if(!IsShowUpgrade(strUserName,false))
							{
								bQuotaExceededMessage = false;
							}					
							// Show Error Notification screen
							frmNotify.InitialPanelSettings("errornotification", nTotCnt, nTotSyncCnt, nTotErrCnt, nTotBkdCnt, strNextTransferTime, bQuotaExceededMessage,false);
						}
						else if (sErrorfromVaultMessage == "PVTKEYMISMATCH")
						{
							frmNotify.SetErrorMessage("Unable to perform the backup operation. Reason : private encryption key verification has failed.");
							if(!IsShowUpgrade(strUserName,false))
							{
								bQuotaExceededMessage = false;
							}					
							// Show Error Notification screen
							frmNotify.InitialPanelSettings("errornotification", nTotCnt, nTotSyncCnt, nTotErrCnt, nTotBkdCnt, strNextTransferTime, bQuotaExceededMessage, false);
						}
						else if (sErrorfromVaultMessage == "OPRCANCEL")
						{
							frmNotify.SetErrorMessage("Unable to perform the backup operation. Reason : Operation has been canceled.");
							if(!IsShowUpgrade(strUserName,false))
							{
								bQuotaExceededMessage = false;
							}						
							// Show Error Notification screen
							frmNotify.InitialPanelSettings("errornotification", nTotCnt, nTotSyncCnt, nTotErrCnt, nTotBkdCnt, strNextTransferTime, bQuotaExceededMessage, false);
						}		
						else if (sErrorfromVaultMessage == "UNAMEPSWMISMATCH")
						{
							frmNotify.SetErrorMessage("Unable to perform the backup operation. Reason : username or password mismatch.");
							if(!IsShowUpgrade(strUserName,false))
							{
								bQuotaExceededMessage = false;
							}						
							// Show Error Notification screen
							frmNotify.InitialPanelSettings("errornotification", nTotCnt, nTotSyncCnt, nTotErrCnt, nTotBkdCnt, strNextTransferTime, bQuotaExceededMessage, false);
						}		

						else
						{
							// This is the same pair of checks as the empty-code branch. An unknown
							// code is treated as no error, and only an exceeded quota turns the
							// notice into an error.
							if (!IsShowUpgrade(strUserName, false))
							{
								bQuotaExceededMessage = false;
							}
							// CheckforQuotaExceed is called here after IsShowUpgrade, which calls
							// it too for accounts that are not sub accounts. The quota state is
							// read twice for one notice.
							if (!CheckforQuotaExceed(strUserName))
							{
								// Show Desktop Notification screen
								frmNotify.InitialPanelSettings("desktopnotification", nTotCnt, nTotSyncCnt, nTotErrCnt, nTotBkdCnt, strNextTransferTime, bQuotaExceededMessage, false);
							}
							else
							{
								// The last argument is true only on the quota-exceeded panels. The
								// known vault errors pass false, even when the quota flag is still
								// set.
								frmNotify.SetErrorMessage("Backup operation has been aborted as you have exceeded the allocated quota (storage) limit. For further backups you have to upgrade your account.");
								frmNotify.InitialPanelSettings("errornotification", nTotCnt, nTotSyncCnt, nTotErrCnt, nTotBkdCnt, strNextTransferTime, bQuotaExceededMessage, true);							
							}
						}
						// Clears the code inside the branch that read it. The write after the
						// branches clears it again for every path, including the empty one.
						objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, IBACKUPIDRIVE, "ErrMsg", "");
					}
					else
					{
						// Upgrade validation for sub account
						if (!IsShowUpgrade(strUserName, false))
						{
							bQuotaExceededMessage = false;
						}
						if (!CheckforQuotaExceed(strUserName))
						{
							// Show Desktop Notification screen
							frmNotify.InitialPanelSettings("desktopnotification", nTotCnt, nTotSyncCnt, nTotErrCnt, nTotBkdCnt, strNextTransferTime, bQuotaExceededMessage, false);
						}
						else
						{
							frmNotify.SetErrorMessage("Backup operation has been aborted as you have exceeded the allocated quota (storage) limit. For further backups you have to upgrade your account.");
							frmNotify.InitialPanelSettings("errornotification", nTotCnt, nTotSyncCnt, nTotErrCnt, nTotBkdCnt, strNextTransferTime, bQuotaExceededMessage, true);													
						}
					}
				}
				else
				{					
					// This is the branch where at least one counter is non-zero. The same key is
					// read and handled, except that "NOBACUPSETDATA" has no case here.
					string sIsErrorFromVault = "";
					objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, IBACKUPIDRIVE, "ErrMsg", ref sIsErrorFromVault);
					if(sIsErrorFromVault != "")
					{
						if (sIsErrorFromVault == "PVTKEYMISMATCH")
						{
							frmNotify.SetErrorMessage("Unable to perform the backup operation. Reason : private encryption key verification has failed.");
							if(!IsShowUpgrade(strUserName,false))
							{
								bQuotaExceededMessage = false;
							}						
							// Show Error Notification screen
							frmNotify.InitialPanelSettings("errornotification", nTotCnt, nTotSyncCnt, nTotErrCnt, nTotBkdCnt, strNextTransferTime, bQuotaExceededMessage, false);
						}
						else if (sIsErrorFromVault == "OPRCANCEL")
						{
							frmNotify.SetErrorMessage("Unable to perform the backup operation. Reason : Operation has been canceled.");
							if(!IsShowUpgrade(strUserName,false))
							{
								bQuotaExceededMessage = false;
							}						
							// Show Error Notification screen
							frmNotify.InitialPanelSettings("errornotification", nTotCnt, nTotSyncCnt, nTotErrCnt, nTotBkdCnt, strNextTransferTime, bQuotaExceededMessage, false);
						}		
						else if (sIsErrorFromVault == "UNAMEPSWMISMATCH")
						{
							frmNotify.SetErrorMessage("Unable to perform the backup operation. Reason : username or password mismatch.");
							if(!IsShowUpgrade(strUserName,false))
							{
								bQuotaExceededMessage = false;
							}						
							// Show Error Notification screen
							frmNotify.InitialPanelSettings("errornotification", nTotCnt, nTotSyncCnt, nTotErrCnt, nTotBkdCnt, strNextTransferTime, bQuotaExceededMessage, false);
						}		
						else
						{
							if (!IsShowUpgrade(strUserName, false))
							{
								bQuotaExceededMessage = false;
							}
							if (!CheckforQuotaExceed(strUserName))
							{
								// Show Desktop Notification screen
								frmNotify.InitialPanelSettings("desktopnotification", nTotCnt, nTotSyncCnt, nTotErrCnt, nTotBkdCnt, strNextTransferTime, bQuotaExceededMessage, false);
							}
							else
							{
								frmNotify.SetErrorMessage("Backup operation has been aborted as you have exceeded the allocated quota (storage) limit. For further backups you have to upgrade your account.");
								frmNotify.InitialPanelSettings("errornotification", nTotCnt, nTotSyncCnt, nTotErrCnt, nTotBkdCnt, strNextTransferTime, bQuotaExceededMessage, true);							
							}
						}
						objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, IBACKUPIDRIVE, "ErrMsg", "");
					}
					else
					{
						// Upgrade validation for sub account
						if (!IsShowUpgrade(strUserName, false))
						{
							bQuotaExceededMessage = false;
						}
						if (!CheckforQuotaExceed(strUserName))
						{
							// Show Desktop Notification screen
							frmNotify.InitialPanelSettings("desktopnotification", nTotCnt, nTotSyncCnt, nTotErrCnt, nTotBkdCnt, strNextTransferTime, bQuotaExceededMessage, false);
						}
						else
						{
							frmNotify.SetErrorMessage("Backup operation has been aborted as you have exceeded the allocated quota (storage) limit. For further backups you have to upgrade your account.");
							frmNotify.InitialPanelSettings("errornotification", nTotCnt, nTotSyncCnt, nTotErrCnt, nTotBkdCnt, strNextTransferTime, bQuotaExceededMessage, true);							
						}
					}
				}
				// Updates the Temp Local File and Reset the checking Values
				objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, IBACKUPIDRIVE, "ErrMsg", "");
				// Show is called only after InitialPanelSettings has picked a panel. Each path
				// above ends in exactly one InitialPanelSettings call.
				frmNotify.Show(); // Show Actual Notify Screen
			}
			catch (System.Exception e)
			{
				objUtil.Write_Trace("Error in ShowBackupNotificationScreen, Reason: " + e.ToString() );
			}
		}
		
		#endregion
		
		#region OpenViewLogs
		
		/// <summary>
		///
		/// Description 	:	This function form for Show View Logs
		///  
		/// </summary>
		/// <mehtodname>OpenViewLogs</mehtodname>
		/// <param name="None">None</param>
		/// <retun>None</retun>
		private void OpenViewLogs()
		{
			try
			{
				// ShowDialog blocks until the log window is closed. Activate and
				// SetForegroundWindow therefore run only after that, on a form that is no longer
				// modal. Failures are swallowed silently.
				frmViewLogs.ShowDialog();
				frmViewLogs.Activate();
				SetForegroundWindow((int) frmViewLogs.Handle);
			}	
			catch (System.Exception)
			{
			}
		}
		
		#endregion

		#endregion

		#region Event Handler

		#region Event Handler For ViewLogs
		
		/// <summary>
		///
		/// Description 	:	This an Event Handled while Click View Logs 
		///  
		/// </summary>
		/// <mehtodname>mnuViewLogs_Click</mehtodname>
		/// <param name="Accepts sender and parameter">object,EventArgs</param>
		/// <retun>None</retun>
		private void mnuViewLogs_Click(object sender, System.EventArgs e)
		{
			// The log form is created once and reused on later clicks. The user name is refreshed
			// on every click, so it follows the account that is current now.
			if(frmViewLogs == null)
			{
				// Lets pending window messages run before the form is built.
				Application.DoEvents();
				frmViewLogs = new ViewLogs();
			}
			frmViewLogs.UserName = sUserName;
			OpenViewLogs(); // Show the Form for ViewLogs
		}
		
		#endregion
		
		#region Event Handler for UpDown Auto Sync Days
		
		private void UpDnAutoSyncDays_KeyUp(object sender,KeyEventArgs e)
		{
			// ConvertToType is expected to turn the typed text into something int.Parse accepts.
			// This handler has no try block, so a parse failure escapes the key event.
			int nValue = int.Parse(objUtil.ConvertToType("int32", UpDnAutoSyncDays.Text));
			
			// Only values above Maximum are clamped while typing. Values below Minimum are left to
			// the control.
			if(nValue > UpDnAutoSyncDays.Maximum)
			{
				UpDnAutoSyncDays.Text = UpDnAutoSyncDays.Maximum.ToString();
				// Setting these flags here has no effect on the key that was already typed,
				// because KeyUp fires after the key is handled. The clamp comes only from the Text
				// assignment.
				e.SuppressKeyPress = true;
				e.Handled = true;
			}
		}
		
		#endregion

		#region Event Handler for UpDown Auto Sync Percentage

		private void UpDnAutoSyncPerc_KeyUp(object sender,KeyEventArgs e)
		{
			try
			{
				// This is the same clamp as for the days box, but wrapped in a try so that bad
				// text is only traced.
				int nValue = int.Parse(objUtil.ConvertToType("int32", UpDnAutoSyncPerc.Text));
				
				if(nValue > UpDnAutoSyncPerc.Maximum)
				{
					UpDnAutoSyncPerc.Text = UpDnAutoSyncPerc.Maximum.ToString();
					e.SuppressKeyPress = true;
					e.Handled = true;
				}
			}
			catch(System.Exception e1)
			{
				objUtil.Write_Trace("Error in UpDnAutoSyncPerc_KeyUp, Reason: "+e1.ToString());
			}

		}
		#endregion		
		#region Event Handling for Pic_CheckUpdate	
			
		/// <summary>
		///
		/// Description 	:	Event handling for picture box Pic_CheckUpdate - Mouse Hover
		///  
		/// </summary>
		/// <mehtodname>pic_CheckUpdate_MouseHover</mehtodname>
		/// <param name="Accepts sender and parameter">System.Object</param>
		/// <param name="Second paramter">System.EventArgs</param>
		/// <retun>None</retun>
		private void pic_CheckUpdate_MouseHover(object sender, System.EventArgs e)
		{
			try
			{
				// Sets the tooltip on every hover, so the product name in strPortable is read
				// again each time.
				toolTips.SetToolTip(pic_CheckUpdate, "Check for latest version of " + strPortable);
				pic_CheckUpdate.Image = Properties.Resources.ide_btn_chkupdate_ovr;
			}
			catch{}
		}
		
		#endregion
		#region  Event Handler for excludehelp message
		private void pictExclHelp_Click(object sender, System.EventArgs e)
		{
			toolTip1.SetToolTip(pictExclHelp,TextMessages.ToolTipMessage("Preferences.pictExclHelp"));
		}
		#endregion
		
		#region Event Handling For Properties Proxy
		
		/// <summary>
		///
		/// Description 	:	Event Handling for Server Name of Proxy Settings
		///  
		/// </summary>
		/// <mehtodname>txtProxyServer_TextChanged</mehtodname>
		/// <param name="None">None</param>
		/// <retun>None</retun>
		private void txtProxyServer_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Every keystroke in the proxy fields writes the field to the shared profile. It
				// also writes the proxy type from the current radio button, so the type on disk
				// follows the last edit.
				objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, "Proxy", "ProxyName", txtProxyServer.Text);
				// The first checked button wins, Auto before Manual. "No Proxy" is written when
				// neither is checked.
				if (rbAuto.Checked)
				{
					objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, "Proxy", "ProxyType", "Auto");
				}
				else if (rbManual.Checked)
				{
					objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, "Proxy", "ProxyType", "Manual");
				}
				else
				{
					objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, "Proxy", "ProxyType", "No Proxy");
				}
			}
			catch(System.Exception )
			{
			}
		}

		/// <summary>
		///
		/// Description 	:	Event Handling for Port Number of Proxy Settings
		///  
		/// </summary>
		/// <mehtodname>txtProxyPort_TextChanged</mehtodname>
		/// <param name="None">None</param>
		/// <retun>None</retun>
		private void txtProxyPort_TextChanged(object sender, System.EventArgs e)
		{
			try 
			{
				// The port is stored as the raw text, with no numeric check here. An empty box
				// writes an empty port.
				objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, "Proxy", "ProxyPort", txtProxyPort.Text);
				if (rbAuto.Checked)
				{
					objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, "Proxy", "ProxyType", "Auto");
				}
				else if (rbManual.Checked)
				{
					objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, "Proxy", "ProxyType", "Manual");
				}
				else
				{
					objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, "Proxy", "ProxyType", "No Proxy");
				}
			}
			catch(System.Exception )
			{
			}
		}

		/// <summary>
		///
		/// Description 	:	Event Handling for Username of Proxy Settings
		///  
		/// </summary>
		/// <mehtodname>txtProxyUsername_TextChanged</mehtodname>
		/// <param name="None">None</param>
		/// <retun>None</retun>
		private void txtProxyUsername_TextChanged(object sender, System.EventArgs e)
		{
			try 
			{
				// Only the user name is written here. The proxy type is not refreshed, unlike the
				// server and port handlers.
				objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, "Proxy", "ProxyUser", txtProxyUsername.Text);
			}
			catch(System.Exception )
			{
			}
		}


		/// <summary>
		///
		/// Description 	:	Event Handling for Password of Proxy Settings
		///  
		/// </summary>
		/// <mehtodname>txtProxyPassword_TextChanged</mehtodname>
		/// <param name="None">None</param>
		/// <retun>None</retun>
		private void txtProxyPassword_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				string sProxyPwd = txtProxyPassword.Text;

				// The proxy password is never written to the profile. Only its encrypted form goes
				// to a separate file, rewritten in full on each keystroke.
				sProxyPwd = objUtil.EncryptPwd(sProxyPwd); // Encrypt Proxy Pwd
				
				// Write Encrypted Pwd in a Temp File
				if (File.Exists(LOCALPATH + IBCOMMON + "\\" + "ibpwtemptxt"))
				{
					// The old file is deleted first, so the file only ever holds the latest value.
					// If WriteFile then fails, no password file is left.
					File.Delete(LOCALPATH + IBCOMMON + "\\" + "ibpwtemptxt");
				}
				// The file is written as UTF-16. Readers of this file must decode it as Unicode.
				objUtil.WriteFile(LOCALPATH + IBCOMMON + "\\", "ibpwtemptxt", sProxyPwd, Encoding.Unicode); // Overwrite the file with current Pwds
			}
			catch(System.Exception )
			{
			}
		}
		#endregion

		#region Event Handling For Mapped Drive

		/// <summary>
		///
		/// Description 	:	Validating Valid Key in Mapped Drive Name
		///  
		/// </summary>
		/// <mehtodname>textBox_MPC_KeyDown</mehtodname>
		/// <param name="None">None</param>
		/// <retun>None</retun>
		private void textBox_MPC_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// The backup location cannot be edited while a scheduled backup runs. Every key is
			// eaten, and a tooltip is placed above the box.
			if(CheckforSchduleBackupStatus())
			{
				e.Handled = true;
				e.SuppressKeyPress = true;
				// Clears old tooltips first so the message does not stack on an earlier one.
				toolTip1.RemoveAll();
				string strToolTip = "You cannot edit the backup \nlocation as the backup \noperation is in progress. Try later.";
				toolTip1.Show(strToolTip,textBox_MPC,textBox_MPC.Width/2-20,-textBox_MPC.Height-50);
			}
			else if(textBox_MPC.Text.Length >= 40 && e.KeyCode != Keys.Delete && e.KeyCode != Keys.Back && e.KeyCode != Keys.Home && e.KeyCode != Keys.End && e.KeyCode != Keys.Shift)
			{
				e.Handled = true;
				e.SuppressKeyPress = true;
			}
		}

		#endregion

		#region Event Handling for Upgrade and Servers tab

		/// <summary>
		///
		/// Description 	:	Event Handling while PictureBox is in Mouse Hover
		///  
		/// </summary>
		/// <mehtodname>pictVSStemppath_MouseHover</mehtodname>
		/// <param name="Accepts sender and parameter">System.Object</param>
		/// <param name="Second paramter">System.EventArgs</param>
		/// <retun>None</retun>
		private void pictVSStemppath_MouseHover(object sender, System.EventArgs e)
		{
			pictVSStemppath.Image = Properties.Resources.ide_btn_filebrowse_ovr;
		}

		/// <summary>
		///
		/// Description 	:	Event Handling while PictureBox is in Mouse Leave
		///  
		/// </summary>
		/// <mehtodname>pictVSStemppath_MouseLeave</mehtodname>
		/// <param name="Accepts sender and parameter">System.Object</param>
		/// <param name="Second paramter">System.EventArgs</param>
		/// <retun>None</retun>
		private void pictVSStemppath_MouseLeave(object sender, System.EventArgs e)
		{
			pictVSStemppath.Image = Properties.Resources.ide_btn_filebrowse_nor;
		}
		
		/// <summary>
		///
		/// Description 	:	Event handling for picture box Pic_CheckUpdate - Mouse Leave
		///  
		/// </summary>
		/// <mehtodname>pic_CheckUpdate_MouseLeave</mehtodname>
		/// <param name="Accepts sender and parameter">System.Object</param>
		/// <param name="Second paramter">System.EventArgs</param>
		/// <retun>None</retun>
		private void pic_CheckUpdate_MouseLeave(object sender, System.EventArgs e)
		{
			pic_CheckUpdate.Image = Properties.Resources.ide_btn_chkupdate_nor;
		}

		/// <summary>
		///
		/// Description 	:	Function to Check Show Upgrade Available or Not
		///  
		/// </summary>
		/// <mehtodname>IsShowUpgrade</mehtodname>
		/// <param name="strUserName">String</param>
		/// <param name="bUpdateMainScreen">bool</param>
		/// <retun>bool</retun>
		private bool IsShowUpgrade(string strUserName, bool bUpdateMainScreen)
		{	
			// Decides whether the upgrade option should be offered for the account. An empty user
			// name, or any exception, answers true, so the option is shown rather than hidden.
			string sPlan = "";
			string sIsSub = "";
			bool bQuotaStatus = false;
			bool bActiveNow = true;
			try
			{
				// An empty name returns before anything is read. The main-screen controls are left
				// as they are in that case.
				if (strUserName == "")
				{
					return true;
				}
				else
				{
					strUserName = strUserName.Trim();
					// The sub-account flag and the plan are read from the per-user server profile,
					// inside the folder named after the trimmed user name.
					objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\" + strUserName + "\\",IBWINSERVERINI, IBACKUPIDRIVE, "SUBACC", ref sIsSub);
					// Sub accounts never get the upgrade offer, and their main-screen controls are
					// not touched.
					if (sIsSub.Trim().ToLower() == "true".ToLower())
					{
						return false;
					}

					objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\" + strUserName + "\\",IBWINSERVERINI, IBACKUPIDRIVE, "PLAN", ref sPlan);
					bQuotaStatus = CheckforQuotaExceed(strUserName);
					// Plan names are compared without regard to case or surrounding spaces. A plan
					// not listed here, or an empty one, keeps the default of true.
					if (sPlan.Trim().ToLower() == "BUSINESS".ToLower())
					{
						bActiveNow = false;
					}
					else if (sPlan.Trim().ToLower() == "Personal".ToLower() && !bQuotaStatus)
					{
						bActiveNow = false;
					}
					else if (sPlan.Trim().ToLower() == "Personal".ToLower() && bQuotaStatus == true)
					{
						// A personal plan offers the upgrade only once its quota is exceeded. A
						// business plan never offers it.
						bActiveNow = true;
					}
					else if (sPlan.Trim().ToLower() == "Unpaid".ToLower())
					{
						bActiveNow = true;
					}
					// Menu and button state change only when the caller asks. The notice code
					// passes false, so showing the notice leaves the main screen alone.
					if(bUpdateMainScreen)
					{
						mnuQuotaUpgrade.Enabled = bActiveNow;
						pic_Upgrade.Enabled = bActiveNow;
					}
						
					return bActiveNow;
				}				
			}
			catch(System.Exception )
			{
				// On failure the controls are enabled even if the caller asked for no screen
				// update.
				mnuQuotaUpgrade.Enabled = true;
				pic_Upgrade.Enabled = true;
				return true;
			}

		}
	
		#endregion

		#region Event Handling for Upgrade and Help tab

		/// <summary>
		///
		/// Description 	:	Event Handling while PictureBox is in Mouse Leave
		///  
		/// </summary>
		/// <mehtodname>pic_Upgrade_MouseLeave</mehtodname>
		/// <param name="Accepts sender and parameter">System.Object</param>
		/// <param name="Second paramter">System.EventArgs</param>
		/// <retun>None</retun>
		private void pic_Upgrade_MouseLeave(object sender, System.EventArgs e)
		{
			pic_Upgrade.Image = Properties.Resources.ide_btn_upgrade_nor;
		}
		
		/// <summary>
		///
		/// Description 	:	Event Handling while PictureBox is in Mouse Hover
		///  
		/// </summary>
		/// <mehtodname>pictHelp_MouseHover</mehtodname>
		/// <param name="Accepts sender and parameter">System.Object</param>
		/// <param name="Second paramter">System.EventArgs</param>
		/// <retun>None</retun>
		private void pictHelp_MouseHover(object sender, System.EventArgs e)
		{
			(sender as PictureBox).Image = Properties.Resources.ide_ico_help_ovr;
		}

		/// <summary>
		///
		/// Description 	:	Event Handling while PictureBox is in Mouse Leave
		///  
		/// </summary>
		/// <mehtodname>pictHelp_MouseLeave</mehtodname>
		/// <param name="Accepts sender and parameter">System.Object</param>
		/// <param name="Second paramter">System.EventArgs</param>
		/// <retun>None</retun>
		private void pictHelp_MouseLeave(object sender, System.EventArgs e)
		{
			(sender as PictureBox).Image = Properties.Resources.ide_ico_help_nor;
		}

		/// <summary>
		///
		/// Description 	:	Event Handling while PictureBox is in Mouse Down
		///  
		/// </summary>
		/// <mehtodname>pictHelp_MouseDown</mehtodname>
		/// <param name="Accepts sender and parameter">System.Object</param>
		/// <param name="Second paramter">System.Windows.Forms.MouseEventArgs</param>
		/// <retun>None</retun>
		private void pictHelp_MouseDown(object sender, MouseEventArgs e)
		{
			(sender as PictureBox).Image = Properties.Resources.ide_ico_help_clk;
        }

		/// <summary>
		///
		/// Description 	:	Event Handling while PictureBox is in Mouse Up
		///  
		/// </summary>
		/// <mehtodname>pictHelp_MouseUp</mehtodname>
		/// <param name="Accepts sender and parameter">System.Object</param>
		/// <param name="Second paramter">System.Windows.Forms.MouseEventArgs</param>
		/// <retun>None</retun>
		private void pictHelp_MouseUp(object sender, MouseEventArgs e)
		{
			(sender as PictureBox).Image = Properties.Resources.ide_ico_help_nor;
		}

		/// <summary>
		///
		/// Description 	:	Event Handling For Context menu strip event of Help.
		///  
		/// </summary>
		/// <mehtodname>mnuHelp_Click</mehtodname>
		/// <param name="Accepts sender and parameter">System.Object</param>
		/// <param name="Second paramter">System.EventArgs</param>
		/// <retun>None</retun>
		private void mnuHelp_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Hides the form and lets the hide finish painting before the help page opens.
				Application.DoEvents();
				this.Hide();
				Application.DoEvents();
				// Opens the help page only when the resource holds a non-empty link.
				if (ResourceDictionary.Resources.GetResource("HelpDefaultLink").Length >  0)
				{
					Process.Start(ResourceDictionary.Resources.GetResource("HelpDefaultLink"));
				}
			}
			catch{}
		}

		/// <summary>
		///
		/// Description 	:	Function to Verify the Current Supportperson or Customer
		///  
		/// </summary>
		/// <mehtodname>ProceedWithOperation</mehtodname>
		/// <param name="Null">None</param>
		/// <retun>bool</retun>
		private bool ProceedWithOperation()
		{
			// Asks for confirmation when a support marker file exists in the install or local
			// folder, directly or under IBCOMMON. Without the file, or on any error, the answer is
			// true.
			MessageBoxForm MsgBox = new MessageBoxForm();
			try
			{
				if (File.Exists(FILEPATHNAME + SUPPORT_FILE) || File.Exists(FILEPATHNAME + IBCOMMON + "\\" + SUPPORT_FILE) ||	File.Exists(LOCALPATH + SUPPORT_FILE) || File.Exists(LOCALPATH + IBCOMMON + "\\" + SUPPORT_FILE) )
				{
					MsgBox.SetMessage("WARNING: This application has been configured for internal support use.\n\nWould you like to enable this feature?","YesNo");
					DialogResult dlgResult = MsgBox.ShowDialog();
					// Any answer other than Yes, including closing the box, counts as no.
					if(dlgResult == DialogResult.Yes)
					{
						return true;
					}
					else
					{
						return false;
					}
				}
				else
				{
					return true;
				}
			}
			catch(System.Exception e)
			{
				objUtil.Write_Trace("Error in CheckforSupportFile, Reason: "+e.ToString());
				return true;
			}
		}
		#endregion
		#region Event Handling For CDP
		/// <summary>
		///
		/// Description 	:	Event Handling While click CDP Checkbox
		///  
		/// </summary>
		/// <mehtodname>chkCDP_Click</mehtodname>
		/// <param name="Accepts sender and parameter">System.Object</param>
		/// <param name="Second paramter">System.EventArgs</param>
		/// <retun>None</retun>
		private void chkCDP_Click(object sender, System.EventArgs e)
		{
			try
			{
				// "CDPCHECKED" is written before any prompt. A refused prompt writes "0" again and
				// clears the frequency.
				if(chkCDP.Checked)
				{
					objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, IBACKUPIDRIVE, "CDPCHECKED", "1");
					// Only when IDRIVEAPPLICATION is 1 are the frequency and its controls managed.
					// Other values reset the watcher status for portable mode.
					if(IDRIVEAPPLICATION == 1)
					{
						objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, IBACKUPIDRIVE, "CDPFREQ", cmbCDPFreq.Text);
						// The support prompt appears only when the form is visible. When the box
						// is set during loading while hidden, it is enabled with no question.
						if(this.Visible)
						{
							if (ProceedWithOperation())
							{
								cmbCDPFreq.Enabled = true;
								lblCDPFreq.Enabled = true;
							}
							else
							{
								// Unchecking the box here raises Click again only for user input,
								// not for code. The profile is reset by hand just below.
								chkCDP.Checked = false;
								cmbCDPFreq.Enabled = false;
								lblCDPFreq.Enabled = false;
								objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, IBACKUPIDRIVE, "CDPCHECKED", "0");
								objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, IBACKUPIDRIVE, "CDPFREQ", "");
							}
						}
						else
						{
							cmbCDPFreq.Enabled = true;
							lblCDPFreq.Enabled = true;
						}
					}
					else // For portable mode the watcher status is reset
					{
						// Resets "dllstat" in WatcherStatus.ini so the watcher state is started
						// fresh.
						objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", "WatcherStatus.ini", "CDP", "dllstat", "0");
					}
				}
				else
				{
					objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, IBACKUPIDRIVE, "CDPCHECKED", "0");
					if(IDRIVEAPPLICATION == 1)
					{
						objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, IBACKUPIDRIVE, "CDPFREQ", "");
						cmbCDPFreq.Enabled = false;
						lblCDPFreq.Enabled = false;
					}
				}
			}
			catch(System.Exception e1) {objUtil.Write_Trace("Error in Preferences.chkCDP_Click: " + e1.Message);}
		}
		#endregion

		#region Event Handling for KeyPress
		
		/// <summary>
		///
		/// Description 	:	Event Handling While KeyPress is Performed
		///  
		/// </summary>
		/// <mehtodname>textBox_MPC_KeyPress</mehtodname>
		/// <param name="Accepts sender and parameter">System.Object</param>
		/// <param name="Second paramter">System.Windows.Forms.KeyPressEventArgs</param>
		/// <retun>None</retun>
		private void textBox_MPC_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// The mapped drive name accepts only letters, digits, underscore and control keys such
			// as Backspace. Everything else is dropped.
			e.Handled = !(Char.IsLetterOrDigit(e.KeyChar)||Char.IsControl(e.KeyChar)||e.KeyChar == '_');
		}
		#endregion

		#region Event Handling for RadioButtons(rbAuto)
		
		/// <summary>
		///
		/// Description 	:	Event Handling While Changing RadioButton in Proxy settings
		///  
		/// </summary>
		/// <mehtodname>rbAuto_CheckedChanged</mehtodname>
		/// <param name="Accepts sender and parameter">System.Object</param>
		/// <param name="Second paramter">System.EventArgs</param>
		/// <retun>None</retun>
		private void rbAuto_CheckedChanged(object sender, System.EventArgs e)
		{
		}

		#endregion
		#region Event Handling for Textbox

		/// <summary>
		///
		/// Description 	:	Event Handling While Text Changed in Textbox
		///  
		/// </summary>
		/// <mehtodname>txtVSStemppath_TextChanged</mehtodname>
		/// <param name="Accepts sender and parameter">System.Object</param>
		/// <param name="Second paramter">System.EventArgs</param>
		/// <retun>None</retun>
		private void txtVSStemppath_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				string strUsername = "";
				objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, IBACKUPIDRIVE, "UserName", ref strUsername);

				// The VSS temp path goes into a per-user file, in the folder named by the
				// "UserName" value from the shared profile. NUL characters are stripped first.
				objUtil.WriteFile(LOCALPATH + IBCOMMON + "\\" + strUsername + "\\", "IBOpenfilepath.txt", objUtil.StripNull(txtVSStemppath.Text, false), Encoding.Unicode);
			}
			catch(System.Exception e1) {objUtil.Write_Trace("Error in Preferences.txtVSStemppath_TextChanged: " + e1.Message);}
		}
		#endregion
		#region Event Handling For Scheduler

		/// <summary>
		///
		/// Description 	:	Event Handling While Shutdown After Backup is Checked
		///  
		/// </summary>
		/// <mehtodname>chkshutdown_Click</mehtodname>
		/// <param name="Accepts sender and parameter">System.Object</param>
		/// <param name="Second paramter">System.EventArgs</param>
		/// <retun>None</retun>
		private void chkshutdown_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(chkshutdown.Checked)
				{
					objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, IBACKUPIDRIVE, "SHUTDOWN", "1");
				}
				else
				{
					objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, IBACKUPIDRIVE, "SHUTDOWN", "0");
				}
			}
			catch(System.Exception e1) {objUtil.Write_Trace("Error in Preferences.chkshutdown_Click: " + e1.Message);}
		}
		#endregion

		#region Event Handling for Value Change in UpDown

		/// <summary>
		///
		/// Description 	:	Event Handling For Changing Value in UpDown
		///  
		/// </summary>
		/// <mehtodname>UpDnNotify_ValueChanged</mehtodname>
		/// <param name="Accepts sender and parameter">System.Object</param>
		/// <param name="Second paramter">System.EventArgs</param>
		/// <retun>None</retun>
		private void UpDnNotify_ValueChanged(object sender, System.EventArgs e)
		{
			try
			{
				string strUsername = "";
				objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, IBACKUPIDRIVE, "UserName", ref strUsername);
				
				// Keeps the stored reminder days between 1 and 30. Values above 30 are saved as
				// 30, and 0 or less falls back to 7.
				if(UpDnNotify.Value > 0 && UpDnNotify.Value <= 30)
				{
					objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\" + strUsername + "\\", IBWINSERVERINI, IBACKUPIDRIVE, "NoofDays", string.Format("{0}",UpDnNotify.Value));
				}
				else if(UpDnNotify.Value > 30)
				{
					objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\" + strUsername + "\\", IBWINSERVERINI, IBACKUPIDRIVE, "NoofDays", "30");
				}
				else
				{
					objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\" + strUsername + "\\", IBWINSERVERINI, IBACKUPIDRIVE, "NoofDays", "7");
				}
			}
			catch(System.Exception e1) {objUtil.Write_Trace("Error in Preferences.UpDnNotify_ValueChanged: " + e1.Message);}
		}
		#endregion

		#region Event Handling for CheckBox
		/// <summary>
		///
		/// Description 	:	Event Handling while 7Days Checkbox is Checked
		///  
		/// </summary>
		/// <mehtodname>chk7DaysAlert_Click</mehtodname>
		/// <param name="Accepts sender and parameter">System.Object</param>
		/// <param name="Second paramter">System.EventArgs</param>
		/// <retun>None</retun>
		private void chk7DaysAlert_Click(object sender, System.EventArgs e)
		{
			try
			{
				string strUsername = "";
				objUtil.ReadUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, IBACKUPIDRIVE, "UserName", ref strUsername);

				if (chk7DaysAlert.Checked)
				{
					// The alert flag is stored per user, unlike the shutdown flag, which is shared
					// across users.
					objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\" + strUsername + "\\", IBWINSERVERINI, IBACKUPIDRIVE, "SchAlert", "1");
				}
				else
				{
					objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\" + strUsername + "\\", IBWINSERVERINI, IBACKUPIDRIVE, "SchAlert", "0");
				}
			}
			catch(System.Exception e1) {objUtil.Write_Trace("Error in Preferences.chk7DaysAlert_Click: " + e1.Message);}
		}
		#endregion
			
		#region Event handling for MenuReferral		
		
		/// <summary>
		/// 
		/// Event handling for MenuReferral
		/// 
		/// </summary>
		/// <mehtodname>mnuReferral_Click</mehtodname>
		/// <param name="Accepts Sender and Eventargs">object,EventArgs</param>
		/// <returns>None</returns>
		private void mnuReferral_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Only a logged-in user gets the referral page. Everyone else gets the default
				// help link.
				bool bValidUser = CheckforAppLogin(); // only for valid users we provide the link
				if(bValidUser)
				{
					CallBriveDorWebLinks("referral");
				}
				else // other users get the default help link
				{
					if (ResourceDictionary.Resources.GetResource("HelpDefaultLink").Length >  0)
					{
						Process.Start(ResourceDictionary.Resources.GetResource("HelpDefaultLink"));
					}
				}
			}
			catch (System.Exception exe) {objUtil.Write_Trace("Error in Preferences.mnuReferral_Click: " + exe.Message);}
		}		
		#endregion		

		#region CheckandStartServices

		/// <summary>
		///
		/// Description 	:	Function to Check and Start the background processes and services.
		///  
		/// </summary>
		/// <mehtodname>CheckandStartServices</mehtodname>
		/// <param name="None">None</param>
		/// <retun>None</retun>
		private void CheckandStartServices()
		{
			// Starts each background piece that is not already running. Each part is checked by
			// its process name on its own, so one running part does not stop the others from
			// starting.
			try
			{
				// Check and Start background process
				if (!objUtil.IsExeRunning("idwbg" + EXE_VERSION_NO + ".exe",false))
				{
					StartProcess(FILEPATHNAME + "idwbg" + EXE_VERSION_NO + ".exe", "");
				}

				// Check and Start web process
				if (!objUtil.IsExeRunning("idw_web.exe", false) && ProceedWithOperation(true))
				{
					StartProcess(FILEPATHNAME + "idw_web.exe", "");
				}
				
				// Check and Start service
				if (!objUtil.IsExeRunning("idwservice" + EXE_VERSION_NO + ".exe",false))
				{
					// Install and start are separate batch files. The short pause gives the
					// install step time before the start call. A missing file is skipped by
					// StartProcess.
					StartProcess(FILEPATHNAME + "installidwservice.bat", "");
					Thread.Sleep(200);
					StartProcess(FILEPATHNAME + "startidwservice.bat", "");
				}

				// Admin service is started only on Vista or later (OS major version above 5)
				if (Environment.OSVersion.Version.Major > 5)
				{
					// Check and Start Admin service
					if (!objUtil.IsExeRunning("idwadminsrv.exe",false))
					{
						StartProcess(FILEPATHNAME + "installidwadminsrv.bat", "");
						Thread.Sleep(200);
						StartProcess(FILEPATHNAME + "startidwadminsrv.bat", "");
					}
				}
			}
			catch(System.Exception e)
			{
				objUtil.Write_Trace("Tray - Error in CheckandStartServices, Reason: " + e.ToString());
			}
		}


		/// <summary>
		///
		/// Description 	:	Function to Start Process with Arguments.
		///  
		/// </summary>
		/// <mehtodname>StartProcess</mehtodname>
		/// <param name="sExePath">Execute Path</param>
		/// <param name="sArg">Arguments</param>
		/// <retun>None</retun>
		private void StartProcess(string sExePath, string sArg)
		{
			// Runs the file hidden and without a shell. A path that does not exist is skipped
			// silently, and start failures are only traced.
			ProcessStartInfo startInfo = new ProcessStartInfo();
			try
			{
				if (File.Exists(sExePath))
				{
					startInfo.FileName = sExePath;
					startInfo.Arguments = sArg;
					startInfo.CreateNoWindow = true;  
					// UseShellExecute must be false for CreateNoWindow to have effect. Batch files
					// are then run directly by file name.
					startInfo.UseShellExecute = false;
					startInfo.WindowStyle = ProcessWindowStyle.Hidden;
					if(File.Exists(startInfo.FileName))
					{
						Process.Start(startInfo);
					}
				}
			}
			catch(System.Exception e)
			{
				objUtil.Write_Trace("Tray - Error in StartProcess, Reason: " + e.ToString());
			}
		}

	
		/// <summary>
		///
		/// Description 	:	Function to Verify the Current Supportperson or Customer without a message
		///  
		/// </summary>
		/// <mehtodname>ProceedWithOperation</mehtodname>
		/// <param name="bNoMessage">bool</param>
		/// <retun>bool</retun>
		private bool ProceedWithOperation(bool bNoMessage)
		{
			// This overload shows no prompt, and every path returns true.
			try
			{
				if (File.Exists(FILEPATHNAME + SUPPORT_FILE) || File.Exists(FILEPATHNAME + IBCOMMON + "\\" + SUPPORT_FILE) ||	File.Exists(LOCALPATH + SUPPORT_FILE) || File.Exists(LOCALPATH + IBCOMMON + "\\" + SUPPORT_FILE) )
				{
					return true;
				}
				else
				{
					return true;
				}
			}
			catch(System.Exception e)
			{
				objUtil.Write_Trace("Error in ProceedWithOperation(bool), Reason: "+e.ToString());
				return true;
			}
		}
		
		#endregion
		
		#region Event Handling For DataGridVies
		
		/// <summary>
		///
		/// Description 	:	DataGridView - Mouse Leave Event
		///  
		/// </summary>
		/// <mehtodname>lvwExclude_MouseLeave</mehtodname>
		/// <param name="Accepts sender and parameter">System.Object</param>
		/// <param name="Second paramter">System.EventArgs</param>
		/// <retun>None</retun>
		private void lvwExclude_MouseLeave(object sender, System.EventArgs e)
		{
			try
			{
				// Pending exclude edits are saved when the pointer leaves the list.
				SaveExcludes(); // save excludes if pending
			}
			catch(System.Exception e1) {objUtil.Write_Trace("Error in Preferences.lvwExclude_MouseLeave: " + e1.ToString());}
		}
		
		#endregion

		#region Event Handling for ComboBox
		
		/// <summary>
		///
		/// Description 	:	Event Handling While SelectedIndexChanged in ComboBox
		///  
		/// </summary>
		/// <mehtodname>cmbCDPFreq_SelectedIndexChanged</mehtodname>
		/// <param name="Accepts sender and parameter">System.Object</param>
		/// <param name="Second paramter">System.EventArgs</param>
		/// <retun>None</retun>
		private void cmbCDPFreq_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// The frequency is stored only while continuous protection is on. Otherwise it
				// stays cleared.
				if(chkCDP.Checked)
				{
					objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + "\\", IBWINIDRIVEINI, IBACKUPIDRIVE, "CDPFREQ", cmbCDPFreq.Text.Trim());
				}
			}
			catch(System.Exception e1) {objUtil.Write_Trace("Error in Preferences.cmbCDPFreq_SelectedIndexChanged: " + e1.Message);}
		}
		#endregion
		#region Event Handling for Help(Maintab)
	
		/// <summary>
		///
		/// Description 	:	Event Handling For Help of the selected tab
		///  
		/// </summary>
		/// <mehtodname>pictHelp_Click</mehtodname>
		/// <param name="Accepts sender and parameter">System.Object</param>
		/// <param name="Second paramter">System.EventArgs</param>
		/// <retun>None</retun>
		private void pictHelp_Click(object sender, System.EventArgs e)
		{
			try
			{
					// Each help link depends on the tab index. Tabs 2 and 3 use fixed pages, and
					// any other index falls back to the preferences link.
					if(tab_PrefTabCntrl.SelectedIndex == 0)
					{
						if (ResourceDictionary.Resources.GetResource("PrefLink").Length >  0)
						{
							Process.Start(ResourceDictionary.Resources.GetResource("PrefLink"));
						}
					}
					else if(tab_PrefTabCntrl.SelectedIndex == 1)
					{
						if (ResourceDictionary.Resources.GetResource("ExcludeLink").Length >  0)
						{
							Process.Start(ResourceDictionary.Resources.GetResource("ExcludeLink"));
						}
					}
					else if(tab_PrefTabCntrl.SelectedIndex == 2)
					{
						Process.Start("https://www.backupvendor.example/help/Windows/mapped_drive_backup.htm");
					}
					else if(tab_PrefTabCntrl.SelectedIndex == 3)
					{
						Process.Start("https://www.backupvendor.example/help/Windows/network_settings.htm");
					}
					else
					{
						if (ResourceDictionary.Resources.GetResource("PrefLink").Length >  0)
						{
							Process.Start(ResourceDictionary.Resources.GetResource("PrefLink"));
						}
					}
			}
			catch(System.Exception e1) {objUtil.Write_Trace("Error in Preferences.pictHelp_Click: " + e1.Message);}
		}
		#endregion
		#endregion
	}
}
