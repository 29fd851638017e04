/*
 * Resolves two folders for the program: the executable's startup folder and a local data folder.
 * GetLocalandAppDataPath reads an override path from a text file beside the executable through
 * File_ReadLineAll, falls back to GetAppDataPath when that yields nothing, and ends both results
 * with a backslash.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Resources;


namespace LorsaRel
{
    public class FileReadWrite
    {


        /// <summary>
        /// Returns true whenever the file exists and opens, even if it is empty; sFileData keeps
        /// its prior value for an empty file or on failure.
        /// </summary>
        public bool File_ReadLineAll(string sAppPath, string sFilePath, bool bReadLine, Encoding EncMode, ref string sFileData)
        {
            StreamReader srFile = null;

            try
            {
                // The path is plain concatenation, so the separator must come from one of the two
                // parts; trimming happens only when opening.
                if (sAppPath + sFilePath != "" && File.Exists(sAppPath + sFilePath))
                {
                    srFile = new StreamReader((sAppPath + sFilePath).Trim(), EncMode);
                    if (srFile.EndOfStream == false)
                    {
                        if (bReadLine)
                        {
                            sFileData = srFile.ReadLine();
                        }
                        else
                        {
                            sFileData = srFile.ReadToEnd();
                        }
                    }
                    srFile.Close();
                    srFile.Dispose();
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                if (srFile != null)
                {
                    srFile.Close();
                    srFile.Dispose();
                }
                return false;
            }
        }
        private string GetAppDataPath()
        {
            string sAppDatapath = "";
            try
            {
                // A major OS version above 5 selects local application data plus a resource-named
                // subfolder; otherwise the startup folder is used.
                if (Environment.OSVersion.Version.Major > 5)
                {
                    sAppDatapath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)
                       + "\\" + obrovex.ResourceDictionary.Resources.GetResource("StrPortablePath") + "\\";
                }
                else
                {
                    sAppDatapath = Application.StartupPath + "\\";
                }
                return sAppDatapath;
            }
            catch
            {
                return Application.StartupPath + "\\";
            }
        }

        public void GetLocalandAppDataPath(ref string strLocalPath, ref string strExePath)
        {
            string strDataLocalPath = "";
            try
            {
                strExePath = Application.StartupPath;
                // The result is ignored: a missing file leaves strDataLocalPath empty, which
                // selects the fallback below.
                File_ReadLineAll(strExePath, @"\IBLocalAppPath.txt", false, Encoding.Unicode, ref strDataLocalPath);
                if (strDataLocalPath.Trim() != "")
                {
                    strLocalPath = strDataLocalPath.Trim(new char[] { '\n', '\r' });
                }
                else
                {
                    strLocalPath = GetAppDataPath();
                    if (strLocalPath.Trim() == "")
                        strLocalPath = strExePath;
                }
                if (strLocalPath.EndsWith(@"\") == false) strLocalPath = strLocalPath + @"\";
                if (strExePath.EndsWith(@"\") == false) strExePath = strExePath + @"\";
            }
            catch
            {
                // On error, both paths get the startup folder without a trailing backslash.
                strExePath = Application.StartupPath;
                strLocalPath = strExePath;
            }
        }
    }
}
