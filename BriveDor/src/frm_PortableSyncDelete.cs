using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using obrovex;

namespace BriveDor
{
    /// <summary>
    /// The archive cleanup of the portable editions: the files kept for this computer in the
    /// portable storage (&lt;portable&gt;\&lt;user&gt;\&lt;computer&gt;\, which mirrors the local paths; the
    /// engine's own .evs folder aside) that lie in the backup set but no longer exist here are
    /// deleted, their records leave the local index and the session is logged under "Archive
    /// Cleanup".
    /// </summary>
    public class frm_PortableSyncDelete : SyncDeleteForm
    {
        protected override List<string> Cleanup()
        {
            List<string> deleted = new List<string>();
            GlobalOperation objGO = new GlobalOperation();
            Util objUtil = new Util(objGO.sAppPath, objGO.sEXEPath);
            string sStart = DateTime.Now.ToString();
            try
            {
                Main_UI objMainUI = (Main_UI)Application.OpenForms["Main_UI"];
                string sComp = objUtil.GetCompName(objGO.sUsername);
                string sStore = objMainUI.GetPortablePath() + objGO.sUsername + "\\" + sComp;
                string sSet = "";
                objUtil.Read_File(objGO.sAppPath + ResourceDictionary.Resources.GetResource("IBCOMMON") + "\\" + objGO.sUsername + "\\", "BackSetData.txt", ref sSet);
                List<string> lstSet = sSet.Split(new char[] { '\b', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Where(s => s.Trim() != "")
                                          .Select(s => objUtil.ConvertToUnixPath(FolderBrowserModel.FolderOf(s.Trim())).TrimEnd('/')).ToList();
                if (!Directory.Exists(sStore))
                    return deleted;
                foreach (string sFile in Directory.GetFiles(sStore, "*", SearchOption.AllDirectories))
                {
                    string sLocal = objUtil.ConvertToUnixPath(sFile.Substring(sStore.Length));
                    if (sLocal.StartsWith("/.evs/") || !lstSet.Any(s => sLocal == s || sLocal.StartsWith(s + "/")) || File.Exists(sLocal))
                        continue;
                    File.Delete(sFile);
                    deleted.Add("/" + sComp + sLocal);
                    if (deleted.Count % 50 == 0)
                        Application.DoEvents();
                    if (Main_UI.STOP_PORTABLE_DELETE)
                        break;
                }
                if (deleted.Count > 0)
                {
                    GlobalOperation objLogOp = new GlobalOperation();
                    objLogOp.OpType = "delete";
                    new WriteLog().WriteDeleteLogForPortable(objUtil, objLogOp, sStart, deleted);
                }
                objMainUI.GetPortableQuato();
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("frm_PortableSyncDelete.Cleanup: " + ex.Message);
            }
            return deleted;
        }
    }
}
