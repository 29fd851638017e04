#region "NameSpaces used."
using System;
using System.Linq;
#endregion "NameSpaces used."
namespace obrovex
{
    /// <summary>
    /// Only nests the shared record types and holds no state of its own, so every caller owns and
    /// fills its own instances.
    /// </summary>
    public static class GlobalType
    {
        #region "Engine Struct."
        /// <summary>
        /// Structer to hold the engine varibles used in the engine.
        /// </summary>
        public struct ENGINE
        {
            ///<summary>
            /// User Name is declared in this variable.
            ///</summary>
            public string sUsername;

            ///<summary>
            ///Password is declared in this variable
            ///</summary>
            public string sPassword;

            ///<summary>
            ///Private Key is declared in this variable
            ///</summary>
            public string sPvtKey;

            /// <summary>
            /// Folder name is declared and initialized in this variable for holding the full path of the cwrsync.exe
            /// </summary>
            public string sFilesFrom;

            /// <summary>
            /// Closed file path is declared and initialized in this variable to process the closed files.
            /// </summary>
            public string sCLUCloseFile;

            /// <summary>
            /// Arguments file is declared and inializd in this variable to hold the full path.
            /// </summary>
            public string sArgsFile;

            /// <summary>
            /// Source path is declared and initialized in this variable for holding the user source path from UI.
            /// </summary>
            public string sSourcePath;

            /// <summary>
            /// Initializing destination path in this variable.
            /// </summary>
            public string sDestPath;

            /// <summary>
            /// To store the full path of the error log file in this variable.
            /// </summary>
            public string sErrorLog;

            /// <summary>
            /// Used to hold the error.
            /// </summary>
            public string sErrors;

            /// <summary>
            /// Full path of the output log file is stored in this variable.
            /// </summary>
            public string sOutputLog;

            /// <summary>
            /// To hole the temperory directory.
            /// </summary>
            public string sVSSTemp;


            /// <summary>
            /// Retry count loop 0-10
            /// </summary>
            public int iRetrycount;

            /// <summary>
            /// Status of the engine.
            /// </summary>
            public bool iStatus;

            /// <summary>
            /// Reaching end of file.
            /// </summary>
            public bool bEof;

            /// <summary>
            /// Used to count the previoous file length.
            /// </summary>
            public long nLPrevFileLength;

            /// <summary>
            /// Used to count the remaining part of file.
            /// </summary>
            public string sRemainPart;

            /// <summary>
            /// To store temprovary previous file length.
            /// </summary>
            public double dLastCount;


            /// <summary>
            /// To store the total file length processed.
            /// </summary>
            public long dCumSize;

            /// <summary>
            /// Used to calculate total size while sync.
            /// </summary>
            public long dSyncCumSize;

            /// <summary>
            /// 10% size of total size calculation.
            /// </summary>
            public double nTenthBlockTransfer;


            /// <summary>
            /// Usd to set total count while retry.
            /// </summary>
            public int nTotRetryCount;

            /// <summary>
            /// Thread Complete Status.
            /// </summary>
            public bool thread_complete;

            /// <summary>
            /// Operation type is declared and initialized in this variable that is received from the UI.
            /// </summary>
            public string opType;

            /// <summary>
            /// BW File path.
            /// </summary>
            public string sBWFile;

            /// <summary>
            /// Using in EVS Structure.
            /// </summary>
            public bool bProxy;

            /// <summary>
            /// Used to Store session data.
            /// </summary>
            public string sSessionFile;

            /// <summary>
            /// Used to store Dump Path.
            /// </summary>
            public string sDumpPath;

            /// <summary>
            /// Used to store OBROVEX TEmp Path.
            /// </summary>
            public string sIBTemp;

            /// <summary>
            /// Used to set no mirror source path of a file/folder.
            /// </summary>
            public string no_mirror_src;

            /// <summary>
            /// Store Backup retries.
            /// </summary>
            public int BACKUP_MAX_RETRY;

            /// <summary>
            /// Used to store flag for enable of disable EVS.
            /// </summary>
            public bool EVS_PROXY;

            /// <summary>
            /// Used to support multiple backupset.
            /// </summary>
            public string sBksetFile;
        }
        #endregion "Engine Struct."

        #region "Struct for enum Calss"
        /// <summary>
        /// To store operation types in the following struct varibles.
        /// </summary>
        public struct OperationTypes
        {
            /// <summary>
            /// Used to Backup data.
            /// </summary>
            public bool backup;

            /// <summary>
            /// Used to restore data.
            /// </summary>
            public bool restore;

            /// <summary>
            /// Used to browse data.
            /// </summary>
            public bool authlist;

            /// <summary>
            /// Used to search all files and folders.
            /// </summary>
            public bool search;

            /// <summary>
            /// Delete files.
            /// </summary>
            public bool delete;

            /// <summary>
            /// To change the CLU timepicker.
            /// </summary>
            public bool mto;

            /// <summary>
            /// Creating directory varibale in tips supports type of operations.
            /// </summary>
            public bool createdir;

            /// <summary>
            /// Used for rename changes.
            /// </summary>
            public bool rename;

            /// <summary>
            /// Enable or disable to show versions
            /// </summary>
            public bool versions;

            /// <summary>
            /// Used to support database for email certificate.
            /// </summary>
            public bool dft;

            /// <summary>
            /// Used for upload bandwidth throttle calculation.
            /// </summary>
            public bool bandwidth_up;

            /// <summary>
            /// Used for download bandwidth throttle calculation.
            /// </summary>
            public bool bandwidth_dn;

            /// <summary>
            /// Used to get folder size operation.
            /// </summary>
            public bool getfoldersize;

            /// <summary>
            /// Used to get Total used quota size.
            /// </summary>
            public bool getquotasize;

            /// <summary>
            /// Used to get total quota calculation.
            /// </summary>
            public bool getquotasizefrom;

            /// <summary>
            /// Used to set the default path for password.
            /// </summary>
            public bool stringencodepswd;

            /// <summary>
            /// Used to genenrate for status updation.
            /// </summary>
            public bool stringencodekey;
        }
        #endregion "Struct for enum Calss"


        #region "Progress Struct."
        /// <summary>
        /// To hold progress status of file, folder ,error and etc...
        /// </summary>
        public struct Progress
        {
            /// <summary>
            /// Every field here is a string, sizes and counts included. A default Progress holds
            /// null in each one, so readers must allow for null and parse any number themselves.
            /// </summary>
            public string size;
            public string tottrf_sz;
            public string tot_sz;
            public string per;
            public string rate_trf;
            public string fname;
            public string mod_time;
            public string ver;
            public string in_trash;
            public string folder_size;
            public string files_count;
            public string quota_used;
            public string op;
            public string tot_items_deleted;
            public string op_end;
        }
        #endregion "Progress Struct."


        #region "Rename Data Struct"
        //structure used in rename operation
        /// <summary>
        /// Used for renaming files and folder in tips. 
        /// </summary>
        public struct RenameDetail
        {
            /// <summary>
            /// With a default RenameDetail both names are null, so check them before use.
            /// </summary>
            public string sOldName;
            public string sNewName;
        }

        #endregion "Rename Data Struct"


        #region "Struct for Masterlocalaccount."
        /// <summary>
        /// Used to hold the local database in the upper column.
        /// </summary>
        public struct LocalDatabase
        {
            /// <summary>
            /// The database location, name and encryption settings travel together in this value. A
            /// copy taken before they are filled in stays empty even after the source is updated.
            /// </summary>
            public string sMasterDBPath;
            public string sMainDBName;
            public string sEncMethod;
            /// <summary>
            /// Held as a plain string with no transformation in this record; any encoding is up to
            /// the code that fills it.
            /// </summary>
            public string sEncPWD;
            /// <summary>
            /// Full Path of table in Database - mirrorpath
            /// </summary>
            public string sHomeDirPath;
        }
        #endregion "Struct for Masterlocalaccount."


        #region "Scheduler struct"
        /// <summary>
        /// This is a struct, so assigning it or passing it by value copies all twenty fields.
        /// Changes made to a copy never reach the original unless the copy is written back.
        /// </summary>
        public struct Scheduledval
        {
            /// <summary>
            /// The record number is kept as text like the other fields, so sorting or comparing it
            /// as a number needs an explicit parse.
            /// </summary>
            public string recordno;
            public string BackupsetName;
            public string Nexttransfer;
            public string Actualtransfer;
            public string destination;
            public string Frequency;
            public string Type;
            public string AutoZip;
            public string Mailto;
            public string Ccto;
            public string hostname;
            public string Attachlog;
            public string EncOption;
            public string Mirroring;
            public string mailnoti;
            public string username;
            public string Password;
            public string Datesort;
            public string deletefile;
            public string ScheduledForDay;
        }
        #endregion "Scheduler struct"


        #region "Account Deatils struct"
        /// <summary>
        /// Any field left unassigned stays null, because a default struct sets no field to an empty
        /// string.
        /// </summary>
        public struct AccountDetails
        {
            public string strAccType;
            public string strMessage;
            public string strDesc;
            public string strConfigstatus;
            public string strConfigtype;
            public string strAppserver;
            public string strJspserver;
            public string strWebServer;
            public string stmpChkAccount;
            /// <summary>
            /// The five server entries are separate fields rather than an array. Code that walks
            /// them must name each one, and adding a sixth means adding a new field.
            /// </summary>
            public string strServer0;
            public string strServer1;
            public string strServer2;
            public string strServer3;
            public string strServer4;
            public string strReadonly;
            public string strTotQuota;
            public string strAccStatus;
            public string strPlan;

            #region EVS related
            /// <summary>
            /// The EVS values sit alongside the plain account values in the same record. Code that
            /// only fills the plain account fields leaves these null.
            /// </summary>
            public string strEVSServerIP;
            public string strEVSWebServerIP;
            public string strEVSSubAccount;
            public string strEVSMainAccName;
            /// <summary>
            /// The used quota is held as text, so arithmetic against strTotQuota needs both values
            /// parsed first.
            /// </summary>
            public string strEVSUsedQuota;
            #endregion EVS related
        }
        #endregion "Account Deatils struct"


        #region "Search struct"
        /// <summary>
        /// Used to declare the search varibles.
        /// </summary>
        public struct SearchMethods
        {
            /// <summary>
            /// Used to search.
            /// </summary>
            public bool search;

            /// <summary>
            /// Used to set case sensitive for searching.
            /// </summary>
            public bool setcase;

            /// <summary>
            /// Used to support file trascking in trash.
            /// </summary>
            public bool Trash;

            /// <summary>
            /// Enable or disable searching.
            /// </summary>
            public bool Limit;

            /// <summary>
            /// Used to maximize limit for search.
            /// </summary>
            public long nMaxLimit;

            /// <summary>
            /// searching valiabes.
            /// </summary>
            public long nStartVal;
        }

        #endregion "Search struct"

        #region "Params struct."
        //covering up all the input parameters received in the command line. 
        public struct StructParams
        {
            /// <summary>
            /// Unassigned reference fields here start as null, nRetryCnt and nPortable start at 0,
            /// and bProxy and bNoMirrorTrf start as false. Code reading a partly filled
            /// StructParams therefore gets these defaults rather than an error.
            /// </summary>
            public string sOpType;
            public string sUsername;
            public string sPassword;
            public string sPvtKey;
            public string sSourcePath;
            public string sDestination;
            public string sCLUTempPath;
            public string sCLUCloseFile;
            public string sArgsFile;
            public string sFilesFrom;
            public string sOutputFile;
            public string sErrorFile;
            public string sBWFile;
            public string strEVSTemp;
            public string sAppDataPath;
            public string sExePath;
            public string sVSSTemp;
            /// <summary>
            /// Stored as a signed int, so nothing in this record stops a negative value. Any range
            /// check belongs to the code that reads it.
            /// </summary>
            public int nRetryCnt;
            /// <summary>
            /// Corresponds to ENGINE.bProxy. Copying between the two records is a plain field
            /// assignment.
            /// </summary>
            public bool bProxy;
            public string sSessionFile;
            public string sDumpPath;
            public bool bNoMirrorTrf;
            /// <summary>
            /// Has the same name as ENGINE.sBksetFile, so the parsed value can be handed to the
            /// engine record field for field.
            /// </summary>
            public string sBksetFile;
            /// <summary>
            /// Stored as an int, not a bool. Values other than 0 and 1 can be held, so callers
            /// decide how to treat them.
            /// </summary>
            public int nPortable;
            public string sPortablePath;
        }
        #endregion "Params struct."

        #region "Application types"
        /// <summary>
        /// The flavour of a session (StructParams.nPortable, EVSGlobals.IDRIVEAPPLICATION). The
        /// values are int constants, and the value converts to and from int, so it compares and
        /// assigns with those int fields directly.
        /// </summary>
        public struct BRIVEDOR_APPLICATION
        {
            public const int WINDOWS_APPLICATION = 1;
            public const int LINUX_PORTABLE = 2;
            public const int LINUX_DRIVE = 3;
            public const int MAC_APPLICATION = 4;

            private int value;

            public static explicit operator BRIVEDOR_APPLICATION(int n)
            {
                return new BRIVEDOR_APPLICATION { value = n };
            }

            public static implicit operator int(BRIVEDOR_APPLICATION app)
            {
                return app.value;
            }
        }

        /// <summary>
        /// The portable editions, compared with EVSGlobals.IDRIVEAPPLICATION to pick the engine.
        /// </summary>
        public static class BrivedorApp
        {
            public const int BriveDorPortable = 2;
            public const int ElmeRaPortable = 3;
        }

        /// <summary>
        /// Session end states other than success (1), as stored in the session history.
        /// </summary>
        public enum JOBEXIT_STATUS
        {
            abortedbyuser = 2,
            cancelledbyuser = 3
        }
        #endregion "Application types"
    }
}
