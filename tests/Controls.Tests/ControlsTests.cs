using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace Controls.Tests
{
    public class ListViewControlTests
    {
        [Fact]
        public void SearchCacheFollowsItemChecksAndSelectAll()
        {
            var list = new ListViewControl.ListViewControl();
            ListView lv = list.m_ListViewControl;
            lv.Items.Add("/a.txt", 0);
            lv.Items.Add("/b.txt", 0);

            lv.Items[0].Checked = true;
            Assert.True(list.Search_Cache["/a.txt"]);
            lv.Items[0].Checked = false;
            Assert.False(list.Search_Cache["/a.txt"]);

            // A click on the first column's header toggles select-all and checks every row.
            typeof(ListView).GetMethod("OnColumnClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(lv, new object[] { new ColumnClickEventArgs(0) });
            Assert.Equal(2, lv.CheckedItems.Count);
            Assert.True(list.Search_Cache["/a.txt"] && list.Search_Cache["/b.txt"]);
        }
    }

    public class LogViewerTests
    {
        static string Write(string root, string folder, string name, string text, int daysOld)
        {
            string dir = Path.Combine(root, "IBCOMMON", folder);
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, text, Encoding.Unicode);
            File.SetLastWriteTime(path, DateTime.Now.AddDays(-daysOld));
            return path;
        }

        static string[] Listed(LogViewerControl.LogViewer viewer)
        {
            ListView list = (ListView)((SplitContainer)viewer.Controls[0]).Panel1.Controls[0];
            string[] rows = new string[list.Items.Count];
            for (int i = 0; i < rows.Length; i++)
                rows[i] = Path.GetFileName((string)list.Items[i].Tag);
            return rows;
        }

        [Fact]
        public void LoadLogsListsTheUsersSessionsOfTheLastDaysNewestFirst()
        {
            string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Write(root, "Session/Backup", "b2", "HEADER:\r\nBackup\r\nUsername: ann\r\nStart Time: 2\r\n", 2);
            Write(root, "Session/Restore", "r10", "HEADER:\r\nRestore Operation\r\nUsername: ann\r\nStart Time: 10\r\n", 10);
            Write(root, "Session/Delete", "d40", "[HEADER:]\r\n[Username: ann ]\r\n[Start Time: 40 ]\r\n[Delete Operation]\r\n", 40);
            Write(root, "Session/Backup", "other", "HEADER:\r\nBackup\r\nUsername: bob\r\nStart Time: 1\r\n", 1);
            Write(root, "Session/LOGXML", "CurrIntBackup.xml", "<x/>", 0);
            // The per-user copy of b2 is listed once; a log found only there is listed too.
            Write(root, "logs/ann/PC/log", "b2copy", "HEADER:\r\nBackup\r\nUsername: ann\r\nStart Time: 2\r\n", 2);
            Write(root, "logs/ann/PC/log", "only", "HEADER:\r\nBackup\r\nUsername: ann\r\nStart Time: 3\r\n", 3);

            var viewer = new LogViewerControl.LogViewer();
            viewer.UserName = "ann";
            viewer.LoadLogs(7);
            Assert.Empty(Listed(viewer));

            viewer.AppPath = root.Replace('/', '\\') + "\\";
            viewer.LoadLogs(7);
            Assert.Equal(new[] { "b2", "only" }, Listed(viewer));
            viewer.LoadLogs(14);
            Assert.Equal(new[] { "b2", "only", "r10" }, Listed(viewer));
            viewer.LoadLogs(90);
            Assert.Equal(new[] { "b2", "only", "r10", "d40" }, Listed(viewer));
            Directory.Delete(root, true);
        }
    }

    public class SearchBarTests
    {
        [Fact]
        public void HandledKeyPressIsNotTyped()
        {
            var form = new Form();
            var bar = new SearchBarControl.SearchBar();
            form.Controls.Add(bar);
            form.CreateControl();
            bar.CreateControl();
            bool blocked = true;
            bar.txt_KeyPress += delegate(object sender, KeyPressEventArgs e) { e.Handled = blocked; };
            MethodInfo wndProc = typeof(TextBox).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
            Action<char> type = c => wndProc.Invoke(bar.m_RoundTextbox,
                new object[] { Message.Create(bar.m_RoundTextbox.Handle, 0x0102, (IntPtr)c, IntPtr.Zero) });

            type('a');
            Assert.Equal("", bar.SearchText);
            blocked = false;
            type('b');
            Assert.Equal("b", bar.SearchText);
            form.Dispose();
        }
    }
}
