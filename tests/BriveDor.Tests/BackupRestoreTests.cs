using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using obrovex;
using Xunit;

namespace BriveDor.Tests
{
    /// <summary>
    /// The main window's backup and restore, as its buttons run them: the window built as
    /// Program.Main builds it, the account alice signed in, the portable drive chosen, and the
    /// engine stand-in beside the program doing the transfer into a storage folder of the test's.
    /// Dialogs that come up (the summaries) are read and closed.
    /// </summary>
    public class BackupRestoreTests : SignedInWindow
    {
        public BackupRestoreTests() : base(DialogResult.Cancel)
        {
            // What the login form's sign-in leaves for the jobs that read the stored credentials.
            util.WriteFile(common + "alice\\", "alice.txt", util.EncryptPwd("alice123"), Encoding.Unicode);
            util.WriteFile(common + "alice\\", "ibwtemptxt", util.EncryptPwd("DEFAULTACCOUNT"), Encoding.Unicode);
            form.LoadUserDetails();
        }

        private string Source(string name)
        {
            return Path.Combine(root, "src", name);
        }

        /// <summary>
        /// Two folders (one nested) and a file, as the backup set holds them, and a row in the
        /// backup set list; then the backup button's work.
        /// </summary>
        private void BackUp()
        {
            Directory.CreateDirectory(Source("docs/sub"));
            Directory.CreateDirectory(Source("photos"));
            File.WriteAllText(Source("docs/a.txt"), "first file");
            File.WriteAllBytes(Source("docs/sub/b.bin"), Enumerable.Range(0, 300000).Select(i => (byte)(i * 7)).ToArray());
            File.WriteAllText(Source("photos/c.jpg"), "not really a picture");
            File.WriteAllText(Source("notes.txt"), "a single file");
            util.WriteFile(common + "alice\\", "BackSetData.txt", "\b" + Source("docs") + "\b" + Source("photos") + "\b" + Source("notes.txt"), Encoding.Unicode);
            Get<ListView>(form, "Sch_LV_bkset").Items.Add("docs");
            Call("pictBackup_Now");
        }

        /// <summary>
        /// The path a backed-up file has in the account's storage, which the search lists.
        /// </summary>
        private string Remote(string file)
        {
            return "/" + util.GetCompName("alice") + Source(file);
        }

        private string Storage(string file)
        {
            return Path.Combine(root, "drive", UserDetails.strPortablePath, "alice") + Remote(file);
        }

        [Fact]
        public void BackupCopiesTheSetIntoTheStorageAndShowsItsSummary()
        {
            BackUp();

            foreach (string file in new[] { "docs/a.txt", "docs/sub/b.bin", "photos/c.jpg", "notes.txt" })
                Assert.Equal(File.ReadAllBytes(Source(file)), File.ReadAllBytes(Storage(file)));
            Application.DoEvents();
            Assert.Equal("100%", Get<Label>(form, "lbl_BkpProgPerc").Text);
            Assert.False(form.bBackupIsRunning);
            Assert.Matches(@"backed up now\s*:\s*4", message);
            Assert.NotEmpty(Directory.GetFiles(common + "Session\\Backup"));
        }

        [Fact]
        public void RestoreOfSearchedItemsBringsThemBackToTheDestination()
        {
            BackUp();
            string dest = Path.Combine(root, "restored");
            Directory.CreateDirectory(dest);
            form.txtbox_RestoreDestination.Text = dest;
            ListView list = Get<ListViewControl.ListViewControl>(form, "listView_Search").m_ListViewControl;
            foreach (string file in new[] { "docs/a.txt", "docs/sub/b.bin" })
            {
                ListViewItem row = list.Items.Add(Remote(file));
                row.SubItems.Add(new FileInfo(Source(file)).Length.ToString());
                row.Checked = true;
            }
            message = "";

            Call("StartRestore", true);

            foreach (string file in new[] { "docs/a.txt", "docs/sub/b.bin" })
                Assert.Equal(File.ReadAllBytes(Source(file)), File.ReadAllBytes(Path.Combine(dest, Path.GetFileName(file))));
            Application.DoEvents();
            Assert.Equal("100%", Get<Label>(form, "lblProgPercRest").Text);
            Assert.False(form.bRestoreIsRunning);
            Assert.Contains("Locate", message);
        }

        [Fact]
        public void BackupOfImagesLeavesTheirThumbnailsBesideThemInTheStorage()
        {
            Directory.CreateDirectory(Source("pics"));
            using (var image = new System.Drawing.Bitmap(400, 300))
            {
                image.Save(Source("pics/one.png"), System.Drawing.Imaging.ImageFormat.Png);
                image.Save(Source("pics/two.jpg"), System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            File.WriteAllText(Source("pics/three.txt"), "not a picture");
            util.WriteFile(common + "alice\\", "BackSetData.txt", "\b" + Source("pics"), Encoding.Unicode);
            Get<ListView>(form, "Sch_LV_bkset").Items.Add("pics");

            Call("pictBackup_Now");

            foreach (string name in new[] { "pics/one.png", "pics/two.jpg" })
                foreach (string size in new[] { "_THINT", "_THSML", "_THTIN" })
                    Assert.True(File.Exists(Storage(name) + size), name + size);
            Assert.Equal(new[] { Storage("pics/three.txt") }, Directory.GetFiles(Path.GetDirectoryName(Storage("pics/three.txt")), "three.txt*"));
        }
    }
}
