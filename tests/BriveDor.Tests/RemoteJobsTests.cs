using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using obrovex;
using TreeView.Controls.Tree;
using Xunit;

namespace BriveDor.Tests
{
    /// <summary>
    /// The jobs on what is stored (search, versions, delete, quota, size), each started where the
    /// window starts it: the window built as Program.Main builds it, alice signed in, a drive of
    /// the test's chosen, and files already stored on it with the drive's index rebuilt from them
    /// by the window's Re-index.
    /// The engine stand-in beside the program answers versions and quota. Dialogs are answered
    /// Yes as soon as they show, their text kept.
    /// </summary>
    public class RemoteJobsTests : SignedInWindow
    {
        private readonly string storage, comp;
        private readonly ListView list;

        public RemoteJobsTests() : base(DialogResult.Yes)
        {
            // Slashes are normalised so stored and expected paths compare as strings.
            storage = Native(form.GetPortablePath() + "alice/");
            // Every test writes under the test root only.
            Assert.StartsWith(root, storage);
            comp = util.GetCompName("alice");
            list = Get<ListViewControl.ListViewControl>(form, "listView_Search").m_ListViewControl;
        }

        private static string Native(string path)
        {
            return path.Replace('\\', '/');
        }

        /// <summary>
        /// Stores a file as a backup leaves it and returns its remote path, e.g. "/PC/data/a.txt".
        /// </summary>
        private string Store(string name, string text)
        {
            // E.g. "/PC/data/a.txt"; written under the drive's store for alice.
            string remote = "/" + comp + "/data/" + name;
            Directory.CreateDirectory(Path.GetDirectoryName(storage + remote));
            File.WriteAllText(storage + remote, text);
            return remote;
        }

        /// <summary>
        /// The drive's index rebuilt from what is stored, by the remote menu's Re-index.
        /// </summary>
        private void Index()
        {
            Call("mnu_Reindex_Click", this, EventArgs.Empty);
        }

        /// <summary>
        /// The drive's index rebuilt, the remote tree read as the window reads it, and the stored
        /// data folder expanded in it.
        /// </summary>
        private TreeNodeAdv IndexedDataFolder(out TreeViewAdv tree)
        {
            Index();
            Call("InitializeRemoteTree");
            tree = Get<TreeViewAdv>(form, "_treeView_Remote");
            // The first child of the remote root is the computer's folder; its first child is
            // data.
            TreeNodeAdv pc = tree.Root.Children[0].Children[0];
            pc.Expand();
            TreeNodeAdv data = pc.Children[0];
            data.Expand();
            return data;
        }

        private string IndexText()
        {
            return File.ReadAllText(storage + EVSLDBOPerations.LDB_NAME);
        }

        /// <summary>
        /// An older version as the engine keeps it, under the computer's folder.
        /// </summary>
        private void StoreOlderVersion(string remote, string text)
        {
            // The computer's folder is cut from the remote path: comp "PC" and "/PC/data/a.txt"
            // give ".../PC/.evs/versions/data/a.txt/1".
            string dir = storage + "/" + comp + "/.evs/versions" + remote.Substring(comp.Length + 1);
            Directory.CreateDirectory(dir);
            File.WriteAllText(dir + "/1", text);
        }

        /// <summary>
        /// A row of the search results, shown as a search shows them.
        /// </summary>
        private ListViewItem Row(string remote, bool check)
        {
            // The search window is shown once; rows are then added directly, with no search run.
            if (!list.Visible)
                Call("UpdateSearchWindow");
            ListViewItem row = list.Items.Add(remote);
            row.Checked = check;
            return row;
        }

        [Fact]
        public void SearchFromTheBarPagesForwardAndBack()
        {
            // Four-digit names keep name order equal to number order.
            for (int i = 1; i <= 1003; i++)
                Store("many/f" + i.ToString("0000") + ".txt", "x");
            Store("many/other.doc", "y");
            Store("report_alpha.pdf", "r");
            Store("notes_report.md", "n");
            Index();
            // A text without wildcards finds the names that contain it.
            form.SearchBar.m_RoundTextbox.Text = "report";
            Call("SearchBar_txt_KeyPress", form.SearchBar, new KeyPressEventArgs('\r'));
            Assert.Equal(new[] { "/" + comp + "/data/notes_report.md", "/" + comp + "/data/report_alpha.pdf" },
                         list.Items.Cast<ListViewItem>().Select(r => r.Text).OrderBy(t => t).ToArray());

            form.SearchBar.m_RoundTextbox.Text = "*.txt";

            Call("SearchBar_txt_KeyPress", form.SearchBar, new KeyPressEventArgs('\r'));
            // A page holds 1000 results; the total reads "many" while further pages exist.
            Assert.Equal(1000, list.Items.Count);
            Assert.Equal(new[] { "1", "1000", "of  many" }, new[] { form.SearchStartCount, form.SearchEndCount, form.SearchTotalCount });

            Call("pictSearchNext_Click", this, EventArgs.Empty);
            Assert.Equal(new[] { "/" + comp + "/data/many/f1001.txt", "/" + comp + "/data/many/f1002.txt", "/" + comp + "/data/many/f1003.txt" },
                         list.Items.Cast<ListViewItem>().Select(r => r.Text).ToArray());
            Assert.Equal(new[] { "1001", "1003", "of   1003" }, new[] { form.SearchStartCount, form.SearchEndCount, form.SearchTotalCount });

            Call("pictSearchPrev_Click", this, EventArgs.Empty);
            Assert.Equal(1000, list.Items.Count);
            Assert.Equal(new[] { "1", "1000" }, new[] { form.SearchStartCount, form.SearchEndCount });
        }

        [Fact]
        public void VersionHistoryListsTheStoredVersionsNewestFirst()
        {
            string remote = Store("docs/v.txt", "version two, longer");
            StoreOlderVersion(remote, "version one");
            Index();
            // 19 is the byte length of "version two, longer"; 2 is the count of versions.
            Assert.Contains(remote + "\t19\t2\t", IndexText());
            Row(remote, false).Selected = true;

            Call("mnuSearchVersion_Click", this, EventArgs.Empty);

            ListView versions = Get<ListViewControl.ListViewControl>(form, "listview_VersionHistory").m_ListViewControl;
            // "version one" is 11 bytes.
            Assert.Equal(new[] { "2 19.00 B", "1 11.00 B" },
                         versions.Items.Cast<ListViewItem>().Select(r => r.Text + " " + r.SubItems[1].Text).ToArray());
            Assert.True(Get<Panel>(form, "pnl_VersionHistory").Visible);
            Assert.Equal("v.txt", Get<Label>(form, "lblVersionFileName").Text);
        }

        [Fact]
        public void DeleteInTheRemoteTreeTakesTheFolderOffTheDriveAndTheIndex()
        {
            string gone = Store("docs/a.txt", "a");
            Store("docs/sub/b.txt", "b");
            string kept = Store("keep.txt", "k");
            TreeNodeAdv data = IndexedDataFolder(out _);
            TreeNodeAdv docs = data.Children.First(n => n.ToString().EndsWith("docs"));
            ((BaseItem)docs.Tag).IsChecked = CheckState.Checked;
            Get<TreeViewControl>(form, "TVControl").ParentCheck(docs);

            Call("pictureBox12_Click", this, EventArgs.Empty);

            // The delete confirmation was shown, and answered Yes.
            Assert.Contains("delete", message);
            Assert.False(Directory.Exists(storage + "/" + comp + "/data/docs"));
            Assert.True(File.Exists(storage + kept));
            Assert.DoesNotContain("/docs/", IndexText());
            Assert.Contains(kept, IndexText());
            Assert.Equal(new[] { "keep.txt" }, data.Children.Select(n => ((BaseItem)n.Tag).Name).ToArray());
            Assert.Contains(Directory.GetFiles(UserDetails.GetUserDetailsObj().sLogPath + "IBCOMMON/Session/Delete"),
                            log => File.ReadAllText(log).Contains("[" + Path.GetDirectoryName(gone) + "/]"));
        }

        [Fact]
        public void RenameInTheRemoteTreeMovesTheItemOnTheDriveAndInTheIndex()
        {
            string old = Store("docs/a.txt", "a");
            Store("docs/sub/b.txt", "b");
            string kept = Store("keep.txt", "k");
            TreeViewAdv tree;
            TreeNodeAdv data = IndexedDataFolder(out tree);
            Action<string, string> rename = (name, to) =>
            {
                TreeNodeAdv parent = name.Contains("/") ? data.Children.First(n => n.ToString().EndsWith("docs")) : data;
                parent.Expand();
                tree.SelectedNode = parent.Children.First(n => n.ToString().EndsWith(name.Split('/').Last()));
                Get<ToolStripTextBox>(form, "mnu_RenameTextbox").Text = to;
                Call("mnu_RenameTextbox_KeyPress", this, new KeyPressEventArgs('\r'));
            };

            rename("docs/a.txt", "c.txt");
            Assert.False(File.Exists(storage + old));
            Assert.Equal("a", File.ReadAllText(storage + "/" + comp + "/data/docs/c.txt"));
            Assert.DoesNotContain(old, IndexText());
            // c.txt keeps a's one byte.
            Assert.Contains("/" + comp + "/data/docs/c.txt\t1\t", IndexText());

            rename("docs", "papers");
            Assert.Equal("b", File.ReadAllText(storage + "/" + comp + "/data/papers/sub/b.txt"));
            Assert.DoesNotContain("/docs/", IndexText());
            Assert.Contains("/" + comp + "/data/papers/sub/b.txt\t", IndexText());
            Assert.Equal(new[] { "keep.txt", "papers" }, data.Children.Select(n => ((BaseItem)n.Tag).Name).OrderBy(n => n).ToArray());

            // A name already taken is refused with the reason.
            rename("keep.txt", "papers");
            Assert.Contains("Unable to rename '" + kept + "'. Reason: new path already exists", message);
            Assert.True(File.Exists(storage + kept));
            Assert.Contains(kept, IndexText());
        }

        [Fact]
        public void DeleteInTheSearchResultsTakesTheCheckedFilesAndCountsThemOff()
        {
            string a = Store("a.txt", "a"), b = Store("b.txt", "b");
            Index();
            Row(a, true);
            Row(b, false);
            // Counts as a search of two results would leave them.
            form.SearchEndCount = "2";
            form.SearchTotalCount = "of   2";

            Call("pictureBox15_Click", this, EventArgs.Empty);

            Assert.False(File.Exists(storage + a));
            Assert.DoesNotContain(a, IndexText());
            Assert.Equal(new[] { b }, list.Items.Cast<ListViewItem>().Select(r => r.Text).ToArray());
            Assert.Equal(new[] { "1", "of   1" }, new[] { form.SearchEndCount, form.SearchTotalCount });
        }

        [Fact]
        public void AChangeOfDriveAsksOnlyWhenTheOldOneHoldsStoredFiles()
        {
            GlobalOperation op = new GlobalOperation();
            MethodInfo check = typeof(Main_UI).GetMethod("CheckforfilesinDrive", BindingFlags.Instance | BindingFlags.NonPublic);
            // An empty folder alone does not count as stored files.
            Directory.CreateDirectory(storage + "empty");

            Assert.False((bool)check.Invoke(form, new object[] { Path.Combine(root, "drive"), op, util }));
            string remote = Store("a.txt", "a");
            Assert.True((bool)check.Invoke(form, new object[] { Path.Combine(root, "drive"), op, util }));
            // Checking the drive leaves stored files in place.
            Assert.True(File.Exists(storage + remote));
        }

        [Fact]
        public void QuotaAndSpaceUsedComeFromTheStorage()
        {
            string remote = Store("docs/v.txt", "version two, longer");
            StoreOlderVersion(remote, "version one");
            Store("docs/n.txt", "notes");
            Index();
            // A version list read, like a backup, tells the engine where the storage is.
            Row(remote, false).Selected = true;
            Call("mnuSearchVersion_Click", this, EventArgs.Empty);

            Call("CalculateQuota");
            form.GetPortableQuato();

            // 35 bytes is 19 + 11 + 5: both versions of v.txt and n.txt.
            Assert.Equal("35.00 B out of 10.00 GB", form.lbl_Quota.Text);
            // 24 bytes is 19 + 5: only the latest versions.
            Assert.Equal("Space used on your device: 24.00 B", form.lblStorageSpace.Text);
        }
    }
}
