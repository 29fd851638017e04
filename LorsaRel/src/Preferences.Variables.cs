/*
 * Part of the Preferences form: declares state and data layouts shared by the form's other parts,
 * and handles a few of its small controls. The help picture swaps between normal, hover and
 * pressed images as the mouse moves. The two checkboxes store their state as "1" or "0" through
 * objUtil.WriteUserProfile, and leaving the backup location box saves it through
 * SaveBackupLocation.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using obrovex;
using System.ServiceProcess;
using ProgressBarControl;
using Microsoft.Win32;
using System.Management;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Runtime.ConstrainedExecution;
using System.Runtime.CompilerServices;



namespace LorsaRel
{
    public partial class Preferences : System.Windows.Forms.Form
    {
        #region "Public Variables"

       /// <summary>
       /// Static, so one value is shared by every Preferences instance and by any other code that
       /// reads Preferences.strData.
       /// </summary>
       public static string strData = "";
       
       #endregion

        #region "Private Variables"

       private static bool m_MainUILoadComplete = true;

       #endregion

        #region "Structures"

       /// <summary>
       /// Fields follow the Win32 COPYDATASTRUCT layout used with WM_COPYDATA, so their order and
       /// types must not change: dwData is a value defined by the sender, and cbData is the byte
       /// count of the block at lpData.
       /// </summary>
       public struct COPYDATASTRUCT
       {
           public IntPtr dwData;
           public int cbData;
           public IntPtr lpData;
       }

       private struct ExclItems
       {
           public string strItemName;
           public bool bIsFile;
           public bool bIsChecked;
       }

       /// <summary>
       /// Groups the values for one drive mapping: the drive letter, the share path, credentials
       /// and an authentication setting.
       /// </summary>
       public struct MapDetails
       {
           public string driveletter;
           public string sharepath;
           public string username;
           public string Password;
           public int authenticate;
       }

       private delegate void RemoteLoadDelegate();

       private delegate int Win32WndProc(int hWnd, int msg, IntPtr Wparam, IntPtr lparam);

       #endregion

   #region "Events"

       /// <summary>
       /// MouseDown shows the pressed image, MouseUp and MouseLeave restore the normal one, and
       /// MouseHover shows the hover image; errors while setting the image are ignored, so the
       /// picture keeps its last image.
       /// </summary>
       private void pictHelp_MouseDown_1(object sender, System.Windows.Forms.MouseEventArgs e)
       {
           try
           {
               this.pictHelp.Image = Properties.Resources.ide_ico_helpsm_clk;
           }
           catch { }
       }

       private void pictHelp_MouseUp_1(object sender, System.Windows.Forms.MouseEventArgs e)
       {
           try
           {
               this.pictHelp.Image = Properties.Resources.ide_ico_helpsm_nor;
           }
           catch { }
       }

       private void pictHelp_MouseHover_1(object sender, EventArgs e)
       {
           try
           {
               this.pictHelp.Image = Properties.Resources.ide_ico_helpsm_ovr;
           }
           catch { } 
       }

       private void pictHelp_MouseLeave_1(object sender, EventArgs e)
       {
           try
           {
               this.pictHelp.Image = Properties.Resources.ide_ico_helpsm_nor;
           }
           catch { }
       }

       private void chkVer_Click(object sender, EventArgs e)
       {
           try
           {
               // The value is written on each click, reading Checked after the click has toggled
               // it; any failure is written to the trace log.
               if (chkVer.Checked)
               {
                   objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "VERSIONS", "1");
               }
               else
               {
                   objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "VERSIONS", "0");
               }
           }
           catch (Exception exc) { objUtil.Write_Trace("Error in Preferences.chkVer_Click: " + exc.Message); }
       }
       
       private void pictVerHelp_Click(object sender, EventArgs e)
       {
         // The tooltip text is attached on click, so it appears when the pointer next rests on the
         // icon; the text is looked up by the key Preferences.pictVerHelp.
         toolTip1.SetToolTip(this.pictVerHelp, TextMessages.ToolTipMessage("Preferences.pictVerHelp"));
       }

       private void chkRestoreDest_Click(object sender, EventArgs e)
       {

           try
           {
               if (chkRestoreDest.Checked)
               {
                   objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "RESTORELOC", "1");
               }
               else
               {
                   objUtil.WriteUserProfile(LOCALPATH + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "RESTORELOC",  "0");
               }
           }
           catch (Exception exc) { objUtil.Write_Trace("Error in Preferences.chkRestoreDest_Click: " + exc.Message); }
       }

       private void pictRestoreHelp_Click(object sender, EventArgs e)
       {
           try
           {
                toolTip1.SetToolTip(this.pictRestoreHelp, TextMessages.ToolTipMessage("Preferences.pictRestoreHelp"));
           }
		   catch { }
       }

		private void textBox_MPC_Leave(object sender, EventArgs e)
		{
			// Saves when focus leaves the box, not on every keystroke.
			SaveBackupLocation();
		}

		#endregion
	}
}
