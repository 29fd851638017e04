#region

using System;
using System.IO;
using System.Net;
using System.Text;

#endregion

namespace obrovex
{
    /// <summary>
    /// Sends one request to the account, update or report server and returns the reply text.
    /// </summary>
    public class Http
    {
        #region "Data Member Decalaration"

        /// <summary>
        /// Declare APP data path file name
        /// </summary>
        private string APPDATA_PATH = "";

        /// <summary>
        /// Declare EXE path file name
        /// </summary>
        private string EXEPATH = "";

        #endregion

        #region "Constructor Declaration"

        /// <summary>
        /// Constructor to get the system local app data path and current executable path
        /// </summary>
        public Http(string sLocalPath, string sFilePathName)
        {
            APPDATA_PATH = sLocalPath;
            EXEPATH = sFilePathName;
        }

        #endregion

        /// <summary>
        /// Requests http://sServer + sPath. A GET appends sParams to that URL; a POST sends them as
        /// a form body. With bProxy the proxy of the [Proxy] settings is used (with its user and
        /// password when a user is set), otherwise the default proxy. True when the server answers
        /// with success, and sReply then holds its reply; false when it can't be reached or answers
        /// with an error status.
        /// </summary>
        public bool ExecutePost(string sServer, string sPath, string sParams, bool bProxy, string sMethod, out string sReply)
        {
            Util objUtil = new Util(APPDATA_PATH, EXEPATH);
            sReply = "";
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://" + sServer + sPath + (sMethod == "GET" ? sParams : ""));
                request.Method = sMethod;
                if (bProxy)
                {
                    request.Proxy = GetProxy(objUtil);
                }
                if (sMethod == "POST")
                {
                    byte[] body = Encoding.UTF8.GetBytes(sParams);
                    request.ContentType = "application/x-www-form-urlencoded";
                    request.ContentLength = body.Length;
                    using (Stream stream = request.GetRequestStream())
                    {
                        stream.Write(body, 0, body.Length);
                    }
                }
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    sReply = reader.ReadToEnd();
                }
                return true;
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in Http.ExecutePost: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// The proxy the user set in Preferences: [Proxy] ProxyName, ProxyPort and ProxyUser of the
        /// common settings file, and the password kept encrypted in ibpwtemptxt.
        /// </summary>
        private WebProxy GetProxy(Util objUtil)
        {
            string sFolder = APPDATA_PATH + ResourceDictionary.Resources.GetResource("IBCOMMON") + "\\";
            string sIni = ResourceDictionary.Resources.GetResource("IBWINIDRIVEINI");
            string sPxyName = "";
            string sPort = "";
            string sPxyUsr = "";
            string sEncPasswd = "";

            objUtil.ReadUserProfile(sFolder, sIni, "Proxy", "ProxyName", ref sPxyName);
            objUtil.ReadUserProfile(sFolder, sIni, "Proxy", "ProxyPort", ref sPort);
            objUtil.ReadUserProfile(sFolder, sIni, "Proxy", "ProxyUser", ref sPxyUsr);
            WebProxy proxy = new WebProxy(sPxyName, int.Parse(sPort));
            if (sPxyUsr != "")
            {
                objUtil.Read_File(sFolder, "ibpwtemptxt", ref sEncPasswd);
                proxy.Credentials = new NetworkCredential(sPxyUsr, objUtil.DecryptPwd(sEncPasswd));
            }
            return proxy;
        }
    }
}
