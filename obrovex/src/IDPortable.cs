/*
 * Runs a local-database query for a portable setup. It first makes sure a temp folder exists under
 * the app-data path. It then sends the request to EVSLDBOPerations as a listing, a search or a
 * folder-size call, with the result written to an output file in that folder. The method returns
 * true only when that call returns 1, so an operation type that matches none of the branches
 * leaves retval at 0 and gives false.
 */
using System;

namespace obrovex
{
    class IDPortable
    {
        private string APPDATA_PATH = "", EXEPATH = "", PORTABLEPATH = "", m_Optype = "";

        public IDPortable(string sLocalPath, string sFilePathName, string sPortablePath)
        {
            APPDATA_PATH = sLocalPath;
            EXEPATH = sFilePathName;
            PORTABLEPATH = sPortablePath;

        }

        /// <summary>
        /// The password, private key, error file and terminate file are accepted but not passed to
        /// the database call; only the listing, search and folder-size flags of OpType are looked
        /// at.
        /// </summary>
        public bool LDB_GetData(GlobalType.OperationTypes OpType, string sUsername, string sPassword, string sPrivatekey, string sTmpFolder, string outfile, string errfile, string terminateFile, GlobalType.SearchMethods searchType, string sSourcePath, string sDestination)
                
        {
            EVSLDBOPerations ev = null;
            int retval = 0;
                       
            try
            {
                if (ev == null)
                {
                    ev = new EVSLDBOPerations(PORTABLEPATH, EXEPATH);
                }

                // Paths are built by plain concatenation, so APPDATA_PATH must already end with a
                // separator for the temp folder to be created inside it.
                if (!System.IO.Directory.Exists(APPDATA_PATH + sTmpFolder + "\\"))
                {
                    System.IO.Directory.CreateDirectory(APPDATA_PATH + sTmpFolder + "\\");
                }

                if (OpType.authlist)
                {
                    // A listing queries sDestination directly and passes an empty pattern, unlike
                    // the search and size branches, which derive a folder and a pattern from
                    // sSourcePath.
                    retval = ev.DB_PortableOPerations(PORTABLEPATH, sUsername, sDestination, APPDATA_PATH + sTmpFolder + "\\" + outfile, "", "list", sSourcePath, searchType);
                }
                else if (OpType.search || OpType.getfoldersize)
                {
                    string sFirPath="", sSecPath = "";
                    // The path is split at its last '/'. For example, "/docs/a.txt" gives the
                    // folder "/docs/" and the pattern "a.txt". "/docs/" gives an empty name, which
                    // becomes "*". "a.txt", which has no '/', gives an empty folder, which becomes
                    // "/".
                    sFirPath = sSourcePath.Substring(0, sSourcePath.LastIndexOf("/") + 1);
                    sSecPath = sSourcePath.Substring(sSourcePath.LastIndexOf("/") + 1);
                    if (sSecPath == "")
                        sSecPath = "*";

                    if (sFirPath.Trim() == "")
                        sFirPath = "/";

                    if (OpType.search)
                    {
                        retval = ev.DB_PortableOPerations(PORTABLEPATH, sUsername, sFirPath, APPDATA_PATH + sTmpFolder + "\\" + outfile, sSecPath, "search", sSourcePath, searchType);
                    }
                    else
                    {
                        retval = ev.DB_PortableOPerations(PORTABLEPATH, sUsername, sFirPath, APPDATA_PATH + sTmpFolder + "\\" + outfile, sSecPath, "getsize", sSourcePath, searchType);
                    }
                }

                if (retval == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exp)
            {
                return false;
            }  
            
        }
    }
}
