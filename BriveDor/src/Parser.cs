/*
 * Pulls attribute values out of single self-closing XML-like lines by plain string search rather
 * than with an XML reader. XMLParser trims text before the first '<' and checks that the line ends
 * with "/>". It then copies the attributes that matter for GlobalOp.OpType into the caller's
 * AttributeDetails, using GetAttributeValue for each lookup. Only the fields for the current
 * operation are assigned, so fields set by earlier calls on the same AttributeDetails object keep
 * their values. Both methods report failure through their return value instead of throwing.
 */
using System;

namespace BriveDor
{
    public class Parser
    {
        /// <summary>
        /// Returns true for any well-formed line, even when OpType matches no case or no attribute
        /// is found. Returns false for an empty line, a line not starting with '&lt;' or not ending
        /// in "/&gt;", or any exception. The OpType match is case-sensitive: "Backup" matches,
        /// "backup" does not.
        /// </summary>
        public Boolean
        XMLParser(GlobalOperation GlobalOp, string strData, ref AttributeDetails fAttributes)
        {
            try
            {
                // A null line passes this test, then throws on IndexOf, and the catch turns that
                // into false.
                if (strData != "")
                {
                    int nIndex = strData.IndexOf('<');
                    // An index of 0 needs no trimming. An index of -1 means there is no '<', and
                    // the StartsWith check then rejects the line.
                    if (nIndex > 0)
                    {
                        strData = strData.Substring(nIndex);
                    }

                    // A line such as "<r a=\"1\">" fails here because it does not end in "/>", and
                    // false is returned without touching fAttributes.
                    if (strData.StartsWith("<") && strData.EndsWith("/>"))
                    {
                        switch (GlobalOp.OpType)
                        {
                            // A non-empty desc marks a descriptive line. The per-file progress
                            // fields are read only when desc is absent; otherwise they keep what
                            // they held before this call.
                            case "Backup":
                                fAttributes.fDesc = GetAttributeValue("desc=\"", strData);
                                if (fAttributes.fDesc == "")
                                {
                                    fAttributes.fName = GetAttributeValue("fname=\"", strData);
                                    fAttributes.fSize = GetAttributeValue("size=\"", strData);
                                    fAttributes.fVersion = GetAttributeValue("file_ver=\"", strData);
                                    fAttributes.fCumSize = GetAttributeValue("cumsize=\"", strData);
                                    fAttributes.fTotelapse = GetAttributeValue("telapse=\"", strData);
                                    fAttributes.fTotleft = GetAttributeValue("tleft=\"", strData);
                                    fAttributes.fTotpercentage = GetAttributeValue("totpers=\"", strData);
                                    fAttributes.fTottrfrate = GetAttributeValue("totrfsize=\"", strData);
                                    fAttributes.fTrfrate = GetAttributeValue("trfrate=\"", strData);
                                    fAttributes.fBkupstart = GetAttributeValue("bckstart=\"", strData);
                                    fAttributes.fType = GetAttributeValue("type=\"", strData);
                                }
                                break  ;
                            
                            // Restore lines carry the same attribute set as Backup lines and are
                            // read the same way.
                            case "Restore":
                                fAttributes.fDesc = GetAttributeValue("desc=\"", strData);
                                if (fAttributes.fDesc == "")
                                {
                                    fAttributes.fName = GetAttributeValue("fname=\"", strData);
                                    fAttributes.fSize = GetAttributeValue("size=\"", strData);
                                    fAttributes.fVersion = GetAttributeValue("file_ver=\"", strData);
                                    fAttributes.fCumSize = GetAttributeValue("cumsize=\"", strData);
                                    fAttributes.fTotelapse = GetAttributeValue("telapse=\"", strData);
                                    fAttributes.fTotleft = GetAttributeValue("tleft=\"", strData);
                                    fAttributes.fTotpercentage = GetAttributeValue("totpers=\"", strData);
                                    fAttributes.fTottrfrate = GetAttributeValue("totrfsize=\"", strData);
                                    fAttributes.fTrfrate = GetAttributeValue("trfrate=\"", strData);
                                    fAttributes.fBkupstart = GetAttributeValue("bckstart=\"", strData);
                                    fAttributes.fType = GetAttributeValue("type=\"", strData);
                                }
                                break;

                            // Lines from authlist runs add mod_time and restype alongside name,
                            // size and file_ver.
                            case "authlist":
                                    fAttributes.fName = GetAttributeValue("fname=\"", strData);
                                    fAttributes.fSize = GetAttributeValue("size=\"", strData);
                                    fAttributes.fVersion = GetAttributeValue("file_ver=\"", strData);
                                    fAttributes.fMod_Time = GetAttributeValue("mod_time=\"", strData);
                                    fAttributes.frestype = GetAttributeValue("restype=\"", strData);
                                break;

                            case "search":
                                    fAttributes.fName = GetAttributeValue("fname=\"", strData);
                                    fAttributes.fSize = GetAttributeValue("size=\"", strData);
                                    fAttributes.fVersion = GetAttributeValue("file_ver=\"", strData);
                                    fAttributes.fRefId = GetAttributeValue("ref_id=\"", strData);
                                    fAttributes.fMod_Time = GetAttributeValue("mod_time=\"", strData);
                                break;

                            case "versions":
                                    fAttributes.fName = GetAttributeValue("fname=\"", strData);
                                    fAttributes.fSize = GetAttributeValue("size=\"", strData);
                                    // Version listings use the attribute "ver" rather than
                                    // "file_ver".
                                    fAttributes.fVersion = GetAttributeValue("ver=\"", strData);
                                    fAttributes.fMod_Time = GetAttributeValue("mod_time=\"", strData);
                                break;

                            // Used by EVSGetFolderSize. A missing attribute comes back as an empty
                            // string and overwrites any earlier value.
                            case "getsize":
                                    fAttributes.fSize = GetAttributeValue("folder_size=\"", strData);
                                    fAttributes.fCount = GetAttributeValue("files_count=\"", strData);
                                break;

                            // Quota lines fill the error message, desc, both quota figures and the
                            // file count, each as raw text.
                            case "getquota":
                                    fAttributes.fQuatoError = GetAttributeValue("message=\"", strData);
                                    fAttributes.fDesc = GetAttributeValue("desc=\"", strData);
                                    fAttributes.fTotalQuota = GetAttributeValue("totalquota=\"", strData);
                                    fAttributes.fUsedQuota = GetAttributeValue("usedquota=\"", strData);
                                    fAttributes.fCount = GetAttributeValue("files_count=\"", strData);
                                break;

                            // The three cleanup operations share one case. The deleted-item text
                            // goes through ConvertToType before long.Parse. If long.Parse rejects
                            // the result, the exception makes the method return false, and fName
                            // has already been assigned by then.
                            case "delete":
                            case "dft":
                            case "archive cleanup":
                                obrovex.Util objIBUtil1 = new obrovex.Util(GlobalOp.sAppPath, GlobalOp.sEXEPath);
                                    fAttributes.fName = GetAttributeValue("fname=\"", strData);
                                    string strTotalItems = GetAttributeValue("tot_items_deleted=\"", strData);
                                    fAttributes.fTotalItems = long.Parse(objIBUtil1.ConvertToType("int64", strTotalItems));
                                break;

                            // Works like the delete cases, but the count is read from
                            // tot_items_moved.
                            case "mto":
                                obrovex.Util objIBUtil2 = new obrovex.Util(GlobalOp.sAppPath, GlobalOp.sEXEPath);
                                    fAttributes.fName = GetAttributeValue("fname=\"", strData);
                                    string strMoveTotalItems = GetAttributeValue("tot_items_moved=\"", strData);
                                    fAttributes.fTotalItems = long.Parse(objIBUtil2.ConvertToType("int64", strMoveTotalItems));
                                break;

                            // Both bandwidth directions read the single trf_rate attribute into
                            // fTrfrate.
                            case "bandwidth_up":
                            case "bandwidth_dn":
                                fAttributes.fTrfrate = GetAttributeValue("trf_rate=\"", strData);
                                break;
                        }
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                return false;
            }
            catch (Exception exp)
            {
                return false;
            }
        }

        /// <summary>
        /// strAttribName includes the opening quote, e.g. "size=\"". The value is the text after
        /// that quote up to the next '"'. Example: for "&lt;x size=\"42\"/&gt;", the name is found
        /// at 3, the start moves to 9, the closing quote is at 11, and the 2 characters "42" are
        /// returned. Only the first occurrence of the name is used, and every failure gives "".
        /// </summary>
        public string GetAttributeValue(string  strAttribName ,string sTemp_str)
        {
            int iTemp = 0;
            int iTemp1 = 0;
            string sData = "";
            try
            {
                iTemp = sTemp_str.IndexOf(strAttribName);

                if (iTemp >= 0)
                {
                    // The start moves past the name and its opening quote, so it points at the
                    // first character of the value.
                    iTemp = iTemp + strAttribName.Length;
                    iTemp1 = sTemp_str.IndexOf("\"", iTemp);
                    // iTemp is positive here and the search starts at iTemp, so this test fails
                    // only when no closing quote exists (-1).
                    if (iTemp1 > 0)
                    {
                        // A zero length means an empty value such as fname=\"\", which returns ""
                        // like a missing attribute.
                        if ((iTemp1 - iTemp) > 0)
                        {
                            // Only file names have XML entities decoded. &amp; is replaced after
                            // the other entities, so "&amp;lt;" comes out as "&lt;" rather than
                            // "<".
                            if (strAttribName == "fname=\"")
                            {

                                sData = sTemp_str.Substring(iTemp, (iTemp1 - iTemp));
                                sData = sData.Replace("\"/>", "");                            
                                sData = sData.Replace("&apos;", "'");
                                sData = sData.Replace("&quot;", "\"");
                                sData = sData.Replace("&amp;", "&");
                                sData = sData.Replace("&gt;", ">");
                                sData = sData.Replace("&lt;", "<");
                                return sData;
                            }
                            else
                            {
                                return sTemp_str.Substring(iTemp, (iTemp1 - iTemp));
                            }
                        }
                        else
                        {
                            return "";
                        }
                    }
                    else
                    {
                        return "";
                    }
                }
                else
                {
                    return "";
                }
            }
            catch (Exception exp)
            {
                return "";
            }
            
        }
        
    }
}
