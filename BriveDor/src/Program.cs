extern alias idata;

using System;
using System.Threading;
using System.Windows.Forms;
using obrovex;

namespace BriveDor
{
    static class Program
    {
        public static string strFontName = "Arial";

        /// <summary>
        /// The edition's settings are loaded before anything else, because the static fields of
        /// UserDetails read them once. The mutex is this window's own, so the Preferences program
        /// can run beside it. An argument of "1" marks an installation run.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            ResourceDictionary.Resources.LoadResources((int)idata::ApplicationId.BRIVEDOR);
            strFontName = new Util("", "").GetSysFont();

            using (Mutex mutex = new Mutex(false, "Global\\BriveDor.Main_UI"))
            {
                // A zero timeout tests ownership without waiting; false means another copy holds it.
                if (!mutex.WaitOne(0, false))
                    return;

                Application.Run(new Main_UI(args.Length > 0 ? args[0] : "", mutex));
            }
        }
    }
}
