using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using obrovex;

namespace BriveDor.Tests
{
    /// <summary>
    /// The main window as Program.Main builds it, with fresh settings, alice signed in and a
    /// portable drive of the test's own chosen, so that the engine stand-in beside the program
    /// stores into the test's folder. The restore goes to the destination in its box without
    /// asking. Each dialog is answered as soon as it shows, its text kept in message.
    /// </summary>
    public abstract class SignedInWindow : IDisposable
    {
        protected readonly string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        protected readonly Main_UI form;
        protected readonly Util util;
        protected readonly string common;
        protected string message = "";
        private readonly System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 };

        static SignedInWindow()
        {
            ResourceDictionary.Resources.LoadResources(2);
        }

        protected SignedInWindow(DialogResult answer)
        {
            UserDetails user = UserDetails.GetUserDetailsObj();
            user.sUsername = "alice";
            user.sPassword = "alice123";
            user.bLogedin = false;
            util = new Util(user.sLogPath, user.sEXEPath);
            common = user.sLogPath + "IBCOMMON\\";
            if (Directory.Exists(common))
                Directory.Delete(common, true);
            Directory.CreateDirectory(common);
            util.WriteUserProfile(common, ResourceDictionary.Resources.GetResource("IBWINIDRIVEINI"),
                                  ResourceDictionary.Resources.GetResource("IBACKUPIDRIVE"), "RESTORELOC", "0");
            form = new Main_UI("", new Mutex());
            form.Show();
            Application.DoEvents();
            ComboBox drive = Get<ComboBox>(form, "cmbbox_PortableDrive");
            drive.SelectedIndex = drive.Items.Add(Path.Combine(root, "drive"));
            user.bLogedin = true;
            closer.Tick += delegate { message += Answer(answer); };
            closer.Start();
        }

        public void Dispose()
        {
            closer.Dispose();
            form.Dispose();
            if (Directory.Exists(root))
                Directory.Delete(root, true);
        }

        /// <summary>Answers each message box on show; returns their texts.</summary>
        private static string Answer(DialogResult answer)
        {
            string seen = "";
            foreach (MessageBoxForm box in Application.OpenForms.OfType<MessageBoxForm>().Where(f => f.Visible).ToList())
            {
                seen += Get<Label>(box, "lblMessageText").Text;
                box.DialogResult = answer;
            }
            return seen;
        }

        /// <summary>Runs work with each message box it shows answered OK; returns their texts.</summary>
        internal static string AnsweringOK(Action work)
        {
            string seen = "";
            System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 };
            closer.Tick += delegate { seen += Answer(DialogResult.OK); };
            closer.Start();
            work();
            closer.Dispose();
            return seen;
        }

        protected static T Get<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        protected void Call(string name, params object[] args)
        {
            typeof(Main_UI).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null,
                                      args.Select(a => a.GetType()).ToArray(), null).Invoke(form, args);
        }
    }
}
