using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BriveDor
{
    /// <summary>
    /// The archive cleanup screen: "syncmessage" asks whether to remove from the backup what is no
    /// longer on this computer; Yes runs the cleanup and reports how many items it removed. The
    /// online edition's cleanup is the engine's, which this code does not reach, so this form
    /// removes nothing itself; frm_PortableSyncDelete does the portable editions' cleanup. Closing
    /// the screen marks the sync complete.
    /// </summary>
    public class SyncDeleteForm : Form
    {
        protected Label lblMessage = new Label();
        protected Button btnYes = new Button();
        protected Button btnNo = new Button();

        public SyncDeleteForm()
        {
            Text = "Archive Cleanup";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(420, 150);
            Font = new Font(Program.strFontName, 9F);
            lblMessage.SetBounds(15, 15, 390, 80);
            btnYes.SetBounds(230, 110, 80, 26);
            btnNo.SetBounds(320, 110, 80, 26);
            btnYes.Text = "Yes";
            btnNo.Text = "No";
            btnYes.Click += new EventHandler(btnYes_Click);
            btnNo.Click += delegate { Main_UI.STOP_PORTABLE_DELETE = true; Close(); };
            FormClosed += delegate { Main_UI.m_OperComplete.IsSyncComplete = true; };
            Controls.AddRange(new Control[] { lblMessage, btnYes, btnNo });
        }

        public void ShowSyncScreen(string sScreen)
        {
            if (sScreen == "syncmessage")
            {
                lblMessage.Text = "Archive cleanup removes from your backup the files of your backup set that no longer exist on this computer. Do you want to continue?";
                btnYes.Show();
                btnNo.Text = "No";
            }
        }

        private void btnYes_Click(object sender, EventArgs e)
        {
            btnYes.Hide();
            btnNo.Text = "Stop";
            lblMessage.Text = "Archive cleanup is in progress...";
            Main_UI.STOP_PORTABLE_DELETE = false;
            List<string> deleted = Cleanup();
            lblMessage.Text = obrovex.Util.GetMsg("Archive cleanup completed. Items removed: {0}", deleted.Count.ToString());
            btnNo.Text = "Close";
        }

        /// <summary>
        /// Removes the files and returns the paths removed.
        /// </summary>
        protected virtual List<string> Cleanup()
        {
            return new List<string>();
        }
    }
}
