/*
 * Starts a single-instance Windows Forms app: it loads resources for appId, reads a font name from
 * Util, and quits if that name is blank. The first argument is an optional file path. A named
 * global mutex blocks a second copy, and the Preferences form gets both the path and the mutex.
 * Any exception sets exit code 1 and shows its message.
 */
using obrovex;
using System;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

namespace  LorsaRel
{
    static class Program
    {
        static string appGuid = "85442807-2DE6-436b-A0D8-BD55377BD004";
        /// <summary>
        /// Passed to LoadResources to choose which resource set to load.
        /// </summary>
        public static int appId = 3;

        public static Mutex mutex;
        public static string strFontName = "Arial";
        public static bool bLoadResource = false;
        [STAThread]
        static void Main(string[] args)
        {
                try
                {
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    ResourceDictionary.Resources.LoadResources(appId);
                    Util cUtil = new Util("", "");
                    strFontName = cUtil.GetSysFont();
                    // A blank or all-space name ends the program before any window opens.
                    if (strFontName.Trim() == "")
                        return;
                    string strFilePath="";
                     if(args.Length>0)
                     {
                     strFilePath=args[0].Trim();
                     }
                    // The "Global\\" prefix makes the mutex name shared across all user sessions,
                    // not just this one.
                    using (mutex = new Mutex(false, "Global\\" + appGuid))
                    {
                        // A zero timeout returns at once; false means another process holds the
                        // mutex, so this copy exits.
                        if (!mutex.WaitOne(0, false))
                            {
                            return;
                         }

                        GC.Collect();
                       Application.Run(new Preferences(strFilePath, mutex));
                    }
                }
                catch (Exception ex)
                {
                    // A nonzero exit code marks the failure to the caller.
                    Environment.ExitCode = 1;
                    MessageBox.Show(ex.Message);
                }
        }
    }
}
