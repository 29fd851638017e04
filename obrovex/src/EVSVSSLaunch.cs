namespace obrovex
{
    /// <summary>
    /// Open-file backup through shadow copies. Shadow copies are a Windows service: this machine
    /// has no shadow-copy tool, so VSS_Status reports none and backup runs without them.
    /// </summary>
    public class EVSVSSLaunch
    {
        public EVSVSSLaunch(string sAppPath, string sExePath)
        {
        }

        /// <summary>
        /// Gives the path of the shadow-copy tool, or "" when there is none, which turns VSS off.
        /// </summary>
        public void VSS_Status(EVSGlobals objGlobal, ref string sVSSPath)
        {
            sVSSPath = "";
        }

        /// <summary>
        /// Makes the shadow copy for the open files; without a tool none is made.
        /// </summary>
        public bool LaunchVSSCopy(EVSGlobals objGlobal, string sVSSPath, string sOpType, long hwnd, string sSessionFile)
        {
            return false;
        }

        /// <summary>
        /// Resets the shadow-copy state; with no shadow copy there is no state to write.
        /// </summary>
        public void WriteVssFiles(string sValue, string sPath, bool bSecond)
        {
        }
    }
}
