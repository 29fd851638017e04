using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using obrovex;
using Xunit;

namespace BriveDor.Tests
{
    /// <summary>
    /// Restoring an older version, as the window runs it: the window built
    /// as Program.Main builds it, alice signed in, a drive of the test's chosen, and the engine
    /// stand-in beside the program. Dialogs are answered Yes as they show, their text kept.
    /// </summary>
    public class VersionTests : SignedInWindow
    {
        public VersionTests() : base(DialogResult.Yes)
        {
        }

        [Fact]
        public void AnOlderVersionCheckedInTheVersionListRestoresUnderTheFilesName()
        {
            // A file stored twice, as the engine keeps it: the current copy and version 1.
            string comp = util.GetCompName("alice"), remote = "/" + comp + "/data/v.txt";
            string storage = form.GetPortablePath().Replace('\\', '/') + "alice";
            Directory.CreateDirectory(storage + "/" + comp + "/.evs/versions/data/v.txt");
            File.WriteAllText(storage + "/" + comp + "/.evs/versions/data/v.txt/1", "version one");
            Directory.CreateDirectory(storage + "/" + comp + "/data");
            File.WriteAllText(storage + remote, "version two, longer");
            string dest = Path.Combine(root, "restored");
            Directory.CreateDirectory(dest);
            form.txtbox_RestoreDestination.Text = dest;
            Call("UpdateSearchWindow");
            Get<ListViewControl.ListViewControl>(form, "listView_Search").m_ListViewControl.Items.Add(remote).Selected = true;
            Call("mnuSearchVersion_Click", this, EventArgs.Empty);
            ListView versions = Get<ListViewControl.ListViewControl>(form, "listview_VersionHistory").m_ListViewControl;
            versions.Items.Cast<ListViewItem>().Single(r => r.Text == "1").Checked = true;

            Call("Restore_Search_Click", this, EventArgs.Empty);

            Assert.Equal(new[] { "v.txt" }, Directory.GetFiles(dest).Select(Path.GetFileName).ToArray());
            Assert.Equal("version one", File.ReadAllText(Path.Combine(dest, "v.txt")));
            Assert.Equal("version two, longer", File.ReadAllText(storage + remote));
        }
    }
}
