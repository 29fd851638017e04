using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace LogViewerControl
{
    /// <summary>
    /// Lists the session logs of the last days, newest first, and shows the one picked. The logs
    /// are where the programs write them: <c>AppPath\IBCOMMON\Session\&lt;operation&gt;\&lt;session&gt;</c>
    /// for every operation, and the copies in <c>AppPath\IBCOMMON\logs\&lt;user&gt;\&lt;computer&gt;\log\</c>.
    /// With UserName set, sessions whose header names another user are left out; a copy whose
    /// header matches a session already listed is shown once.
    /// </summary>
    public class LogViewer : System.Windows.Forms.UserControl
    {
        private string m_AppPath = null;
        private System.Windows.Forms.ListView lvwSessions;
        private System.Windows.Forms.TextBox txtLogDetail;

        public LogViewer()
        {
            SplitContainer split = new SplitContainer();
            split.Dock = DockStyle.Fill;
            split.FixedPanel = FixedPanel.Panel1;
            this.lvwSessions = new System.Windows.Forms.ListView();
            this.lvwSessions.Dock = DockStyle.Fill;
            this.lvwSessions.View = View.Details;
            this.lvwSessions.FullRowSelect = true;
            this.lvwSessions.MultiSelect = false;
            this.lvwSessions.HideSelection = false;
            this.lvwSessions.Columns.Add("Date", 125);
            this.lvwSessions.Columns.Add("Operation", 95);
            this.lvwSessions.SelectedIndexChanged += new EventHandler(this.ShowSelectedLog);
            this.txtLogDetail = new System.Windows.Forms.TextBox();
            this.txtLogDetail.Dock = DockStyle.Fill;
            this.txtLogDetail.Multiline = true;
            this.txtLogDetail.ReadOnly = true;
            this.txtLogDetail.BackColor = Color.White;
            this.txtLogDetail.ScrollBars = ScrollBars.Both;
            this.txtLogDetail.WordWrap = false;
            split.Panel1.Controls.Add(this.lvwSessions);
            split.Panel2.Controls.Add(this.txtLogDetail);
            this.Controls.Add(split);
            this.Size = new Size(600, 340);
            split.SplitterDistance = 230;
        }

        /// <summary>
        /// The data folder that holds IBCOMMON. Until it is set LoadLogs does nothing.
        /// </summary>
        public string AppPath
        {
            get { return m_AppPath; }
            set { m_AppPath = value; }
        }

        public string ExePath { get; set; }

        public string UserName { get; set; }

        /// <summary>
        /// Lists the session logs last written within the past <paramref name="days"/> days, newest
        /// first, and shows the newest.
        /// </summary>
        public void LoadLogs(int days)
        {
            if (string.IsNullOrEmpty(m_AppPath))
                return;
            string common = m_AppPath.TrimEnd('\\') + "\\IBCOMMON\\";
            DateTime since = DateTime.Now.AddDays(-days);
            List<KeyValuePair<FileInfo, string>> logs = new List<KeyValuePair<FileInfo, string>>();
            HashSet<string> headers = new HashSet<string>();

            // The session folders come first, so a session that also has a copy under logs is
            // listed under its operation's folder name.
            List<string> folders = new List<string>();
            if (Directory.Exists(common + "Session"))
            {
                foreach (string folder in Directory.GetDirectories(common + "Session"))
                {
                    if (!Path.GetFileName(folder).Equals("LOGXML", StringComparison.OrdinalIgnoreCase))
                        folders.Add(folder);
                }
            }
            int sessionFolders = folders.Count;
            if (!string.IsNullOrEmpty(UserName) && Directory.Exists(common + "logs\\" + UserName))
            {
                foreach (string computer in Directory.GetDirectories(common + "logs\\" + UserName))
                    folders.Add(computer + "\\log");
            }
            for (int i = 0; i < folders.Count; i++)
            {
                if (!Directory.Exists(folders[i]))
                    continue;
                foreach (FileInfo file in new DirectoryInfo(folders[i]).GetFiles())
                {
                    if (file.LastWriteTime < since)
                        continue;
                    string user, operation;
                    string header = ReadHeader(file.FullName, out user, out operation);
                    if (user != "" && !string.IsNullOrEmpty(UserName) && user != UserName)
                        continue;
                    if (header != "" && !headers.Add(header))
                        continue;
                    if (i < sessionFolders)
                        operation = Path.GetFileName(folders[i]);
                    logs.Add(new KeyValuePair<FileInfo, string>(file, operation != "" ? operation : file.Name));
                }
            }
            logs.Sort(delegate(KeyValuePair<FileInfo, string> a, KeyValuePair<FileInfo, string> b) { return b.Key.LastWriteTime.CompareTo(a.Key.LastWriteTime); });

            lvwSessions.BeginUpdate();
            lvwSessions.Items.Clear();
            foreach (KeyValuePair<FileInfo, string> log in logs)
            {
                ListViewItem item = lvwSessions.Items.Add(log.Key.LastWriteTime.ToString("g"));
                item.SubItems.Add(log.Value);
                item.Tag = log.Key.FullName;
            }
            lvwSessions.EndUpdate();
            txtLogDetail.Text = "";
            if (lvwSessions.Items.Count > 0)
                lvwSessions.Items[0].Selected = true;
        }

        /// <summary>
        /// Reads the lines before the first entry of a session log: "HEADER:", the operation,
        /// "Username: ..." and "Start Time: ...", bracketed in the logs of deletes and moves.
        /// Returns them joined, as the session's identity.
        /// </summary>
        private static string ReadHeader(string path, out string user, out string operation)
        {
            user = "";
            operation = "";
            StringBuilder header = new StringBuilder();
            try
            {
                using (StreamReader reader = new StreamReader(path, Encoding.UTF8, true))
                {
                    string line;
                    for (int n = 0; n < 4 && (line = reader.ReadLine()) != null; )
                    {
                        line = line.Trim('\0', ' ', '[', ']');
                        if (line == "")
                            continue;
                        n++;
                        header.Append(line).Append('\n');
                        if (line.StartsWith("Username:"))
                            user = line.Substring(9).Trim();
                        else if (line != "HEADER:" && !line.StartsWith("Start Time:") && operation == "")
                            operation = line;
                    }
                }
            }
            catch (IOException)
            {
            }
            return header.ToString().StartsWith("HEADER:") ? header.ToString() : "";
        }

        private void ShowSelectedLog(object sender, EventArgs e)
        {
            if (lvwSessions.SelectedItems.Count == 0)
                return;
            try
            {
                string text = File.ReadAllText((string)lvwSessions.SelectedItems[0].Tag);
                txtLogDetail.Text = text.Replace("\0", "").Replace("\r\n", "\n").Replace("\n", "\r\n");
            }
            catch (IOException ex)
            {
                txtLogDetail.Text = ex.Message;
            }
        }
    }
}
