/*
 * Holds mutable state shared by the operations that receive this object: cancel and abort flags,
 * sets and a table of paths, running file-count and size totals, an application selector that
 * defaults to 3, and the portable database path.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;


namespace obrovex
{
    public class EVSGlobals
    {
        public bool OPER_CANCEL, OPER_ABORT, VSSACTIVATE, NO_MIRROR_TRF, EVS_LOGIN_RETRY, UPDATE_RETAINED, FILE_FOLDER_EXCLUDE;
        public bool RST_LISTING_MAX_RETRY_FAIL;
        public HashSet<string> HSH_SUC_ERR = new HashSet<string>();
        public HashSet<string> HSH_SYNC_UNIQUE = new HashSet<string>();
        public Hashtable HSH_SRC_NO_MIRROR = new Hashtable();
        public long TotalFileCnt, TotalBkSetSize, TotalTrfSize, TotalFileCnt_Succ, TotalFileCnt_Err, TotalFileCnt_Sync;
        public int IDRIVEAPPLICATION = 3;
        public string sPortablePath = "";
    }
}
