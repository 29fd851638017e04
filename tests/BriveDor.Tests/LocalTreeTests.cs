using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using BriveDor;
using obrovex;
using TreeView.Controls.Tree;
using Xunit;

namespace BriveDor.Tests
{
    /// <summary>
    /// The local tree, the backup set, the exclusions and the archive cleanup, each through the
    /// main window as Program builds it, for a signed-in user whose documents are the test home.
    /// </summary>
    public class LocalTreeTests
    {
        /// <summary>
        /// Each instance uses a fresh random user, so its settings folder and Docs folder are its
        /// own.
        /// </summary>
        private readonly string Home = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
        private readonly string Docs, User = "u" + Guid.NewGuid().ToString("N").Substring(0, 8);
        private readonly Util util;
        private readonly string UserDir;

        public LocalTreeTests()
        {
            ResourceDictionary.Resources.LoadResources(2);
            UserDetails.GetUserDetailsObj().sUsername = User;
            // Signed out, as the tests here expect, whichever tests signed in before them.
            UserDetails.GetUserDetailsObj().bLogedin = false;
            util = new Util(UserDetails.GetUserDetailsObj().sAppPath, UserDetails.GetUserDetailsObj().sEXEPath);
            UserDir = UserDetails.GetUserDetailsObj().sAppPath + "IBCOMMON\\" + User + "\\";
            // Tree under Docs: skip/c.txt (1 byte), sub/b.txt (2 bytes), a.txt (1 byte).
            Docs = Path.Combine(Home, "Docs" + User);
            Directory.CreateDirectory(Path.Combine(Docs, "sub"));
            Directory.CreateDirectory(Path.Combine(Docs, "skip"));
            File.WriteAllText(Path.Combine(Docs, "a.txt"), "a");
            File.WriteAllText(Path.Combine(Docs, "sub", "b.txt"), "bb");
            File.WriteAllText(Path.Combine(Docs, "skip", "c.txt"), "c");
        }

        private static T Get<T>(object o, string name)
        {
            // Reads a field by name whether public or not; a wrong name gives a null FieldInfo and
            // so a NullReferenceException.
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        private static object Call(object o, string name, params object[] args)
        {
            // A method name with overloads throws AmbiguousMatchException, so only unique names
            // are called this way.
            return o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
        }

        private static TreeNodeAdv Child(TreeNodeAdv node, string path)
        {
            // Expanding first loads the children; nodes are matched by ToString, which here is the
            // full path.
            node.Expand();
            return node.Children.First(n => n.ToString() == path);
        }

        private string Text(string folder, string file)
        {
            string s = "";
            util.Read_File(folder, file, ref s);
            return s;
        }

        /// <summary>Space on the selected node, as the tree raises it.</summary>
        private static void Space(TreeViewAdv tree, TreeNodeAdv node)
        {
            tree.SelectedNode = node;
            // Control's protected key handlers are raised by reflection, down then up, as a real
            // key press would be.
            foreach (string m in new[] { "OnKeyDown", "OnKeyUp" })
                typeof(Control).GetMethod(m, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tree, new object[] { new KeyEventArgs(Keys.Space) });
        }

        [Fact]
        public void LocalTreeListsSpecialFoldersDrivesThenFoldersBeforeFiles()
        {
            TreeViewAdv tree = Get<TreeViewAdv>(new Main_UI("", new Mutex()), "_treeView_Local");
            TreeNodeAdv local = tree.Root.Children[0];
            Assert.Equal("My Local", local.ToString());
            Assert.Equal(new[] { Home, "/" }, local.Children.Select(n => n.ToString()).ToArray());
            TreeNodeAdv docs = Child(local.Children[0], Docs);
            docs.Expand();
            // Folders come before files, each group by name.
            Assert.Equal("skip sub a.txt", string.Join(" ", docs.Children.Select(n => ((BaseItem)n.Tag).Name)));
            Assert.True(docs.Children[2].IsLeaf);
            // a.txt holds one byte.
            Assert.Equal("1.00 B", ((BaseItem)docs.Children[2].Tag).Size);

            // The folder browser model lists folders only, so Docs shows just skip and sub.
            TreeViewAdv browse = new TreeViewAdv { Model = new SortedTreeModel(new FolderBrowserModel("LocalBrowse")) };
            TreeNodeAdv folders = Child(Child(browse.Root.Children[0], Home), Docs);
            folders.Expand();
            Assert.Equal(2, folders.Children.Count);
        }

        [Fact]
        public void TickedFolderIsSavedAsBackupSetAndShownTickedAfterRestart()
        {
            Main_UI ui = new Main_UI("", new Mutex());
            TreeViewAdv tree = Get<TreeViewAdv>(ui, "_treeView_Local");
            TreeNodeAdv home = Child(tree.Root.Children[0], Home), docs = Child(home, Docs);
            docs.Expand();
            Space(tree, docs);

            // The backup set file holds each ticked path prefixed by a backspace character.
            Assert.Equal("\b" + Docs, Text(UserDir, "BackSetData.txt"));
            Assert.Equal(Docs + "\\", Get<ListView>(ui, "Sch_LV_bkset").Items[0].Text);
            Assert.True(docs.Children.All(n => ((BaseItem)n.Tag).IsChecked == CheckState.Checked));
            Assert.Equal(CheckState.Indeterminate, ((BaseItem)home.Tag).IsChecked);

            // Unticking one child keeps its siblings.
            Space(tree, docs.Children[1]);
            // Unticking sub (children are skip, sub, a.txt) replaces Docs with its remaining
            // ticked children.
            Assert.Equal("\b" + Path.Combine(Docs, "skip") + "\b" + Path.Combine(Docs, "a.txt"), Text(UserDir, "BackSetData.txt"));

            // A second window stands for a restart: it reloads the saved set and reapplies the
            // ticks.
            Main_UI again = new Main_UI("", new Mutex());
            Call(again, "LoadBackupSet");
            Call(again, "traverse");
            TreeNodeAdv home2 = Child(Get<TreeViewAdv>(again, "_treeView_Local").Root.Children[0], Home);
            Assert.Equal(CheckState.Indeterminate, ((BaseItem)home2.Tag).IsChecked);
            TreeNodeAdv docs2 = Child(home2, Docs);
            docs2.Expand();
            // Order follows the children: skip, sub, a.txt.
            Assert.Equal("Checked Unchecked Checked", string.Join(" ", docs2.Children.Select(n => ((BaseItem)n.Tag).IsChecked)));
            Assert.Equal(2, Get<ListView>(again, "Sch_LV_bkset").Items.Count);
        }

        [Fact]
        public void TheBackupDestinationCannotBeTickedIntoTheBackupSet()
        {
            Main_UI ui = new Main_UI("", new Mutex());
            ComboBox drives = Get<ComboBox>(ui, "cmbbox_PortableDrive");
            // The destination is Docs, so Docs\BriveDor is the backup path itself.
            drives.SelectedIndex = drives.Items.Add(Docs);
            Directory.CreateDirectory(Path.Combine(Docs, "BriveDor"));
            TreeViewAdv tree = Get<TreeViewAdv>(ui, "_treeView_Local");
            TreeNodeAdv dest = Child(Child(Child(tree.Root.Children[0], Home), Docs), Path.Combine(Docs, "BriveDor"));

            // The refusal dialog is answered OK and its text returned.
            string seen = SignedInWindow.AnsweringOK(() => Space(tree, dest));

            Assert.Contains("Reason: The selected path is same as that of backup path.", seen);
            Assert.Equal(CheckState.Unchecked, ((BaseItem)dest.Tag).IsChecked);
            Assert.DoesNotContain("BriveDor", Text(UserDir, "BackSetData.txt"));
        }

        [Fact]
        public void ExcludedFolderIsLeftOutOfTheBackupListsAndCanBeIncludedAgain()
        {
            Main_UI ui = new Main_UI("", new Mutex());
            TreeViewAdv tree = Get<TreeViewAdv>(ui, "_treeView_Local");
            TreeNodeAdv docs = Child(Child(tree.Root.Children[0], Home), Docs);
            Space(tree, docs);
            TreeNodeAdv skip = Child(docs, Path.Combine(Docs, "skip"));
            tree.SelectedNode = skip;
            // The context menu is opened first, as a right click would, before its item is
            // clicked.
            Call(ui, "Menu_Local_Opening", null, new CancelEventArgs());
            Call(ui, "mnu_ExcludeItem_Click", null, EventArgs.Empty);
            Assert.True(skip.IsExclude);
            string sCommon = UserDetails.GetUserDetailsObj().sAppPath + "IBCOMMON\\";
            // An exclusion is written as the path followed by 1 and a carriage return.
            Assert.Contains(Path.Combine(Docs, "skip") + "1\r", Text(sCommon, "ExcludeOption.txt"));

            GlobalType.ENGINE engine = new GlobalType.ENGINE { sUsername = User, sBksetFile = "BackSetData.txt", sIBTemp = "T" + User, sDumpPath = "Dump" };
            EnumWorker worker = new EnumWorker("Backup", UserDetails.GetUserDetailsObj().sAppPath, "");
            worker.LaunchEnumThread(new EVSGlobals(), new GlobalType.SearchMethods(), new GlobalType.RenameDetail(), new GlobalType.OperationTypes(),
                                    new EVSOperations(UserDetails.GetUserDetailsObj().sAppPath, ""), engine, "*.*", "Backup");
            // Enumeration runs on its own thread; joined before its dump file is read.
            worker.JoinEnumThread();
            string sList = File.ReadAllText(UserDetails.GetUserDetailsObj().sAppPath + engine.sIBTemp + "/Dump/file1");
            Assert.Contains("a.txt", sList);
            Assert.Contains("b.txt", sList);
            Assert.DoesNotContain("c.txt", sList);

            // The same menu item toggles the exclusion back off.
            Call(ui, "Menu_Local_Opening", null, new CancelEventArgs());
            Call(ui, "mnu_ExcludeItem_Click", null, EventArgs.Empty);
            Assert.False(skip.IsExclude);
            Assert.DoesNotContain(Path.Combine(Docs, "skip"), Text(sCommon, "ExcludeOption.txt"));
        }

        [Fact]
        public void ArchiveCleanupRemovesVanishedFilesOfTheSetAndTheLogsTabListsIt()
        {
            Main_UI ui = new Main_UI("", new Mutex());
            ui.Show();
            ComboBox drives = Get<ComboBox>(ui, "cmbbox_PortableDrive");
            string sDrive = Path.Combine(Home, "drive" + User);
            drives.SelectedIndex = drives.Items.Add(sDrive);
            // Files are stored under the store path followed by their full local path.
            string sStore = Path.Combine(sDrive, "BriveDor", User, util.GetCompName(User));
            // gone.txt no longer exists locally, other.txt is outside the backup set; only
            // gone.txt should be removed.
            foreach (string f in new[] { Docs + "/a.txt", Docs + "/gone.txt", Home + "/other.txt" })
            {
                Directory.CreateDirectory(Path.GetDirectoryName(sStore + f));
                File.WriteAllText(sStore + f, "x");
            }
            util.WriteFile(UserDir, "BackSetData.txt", "\b" + Docs, Encoding.Unicode);

            // Reset so the assertion below shows the cleanup set it.
            Main_UI.m_OperComplete.IsSyncComplete = false;
            frm_PortableSyncDelete sync = new frm_PortableSyncDelete();
            sync.ShowSyncScreen("syncmessage");
            sync.Show();
            Get<Button>(sync, "btnYes").PerformClick();
            Assert.False(File.Exists(sStore + Docs + "/gone.txt"));
            Assert.True(File.Exists(sStore + Docs + "/a.txt") && File.Exists(sStore + Home + "/other.txt"));
            sync.Close();
            Assert.True(Main_UI.m_OperComplete.IsSyncComplete);

            LogViewerControl.LogViewer logs = Get<LogViewerControl.LogViewer>(ui, "logViewer");
            logs.AppPath = UserDetails.GetUserDetailsObj().sAppPath;
            logs.UserName = User;
            Call(ui, "FilterLogFiles_SelectedIndexChanged", null, EventArgs.Empty);
            ListView sessions = (ListView)typeof(LogViewerControl.LogViewer).GetField("lvwSessions", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(logs);
            Assert.Equal("Archive Cleanup", sessions.Items[0].SubItems[1].Text);
            ui.Close();
        }
    }
}
