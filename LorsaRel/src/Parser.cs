/*
 * Pulls attribute values out of a single self-closing XML-style tag held in a string, without
 * using an XML library. XMLParser checks the tag's shape and then calls GetAttributeValue once per
 * attribute, storing each result in an AttributeDetails the caller supplies. Both methods catch
 * every exception and return a failure value instead (false or an empty string), so callers never
 * see a throw from here.
 */
using System;

namespace LorsaRel
{
    /// <summary>
    /// Holds no state, so one instance can be reused for any number of strings.
    /// </summary>
    public class Parser
    {
		//*********************************************************************************************
		//Module Name    :   Parser constructor                                                       *
		//Purpose        :   Initialization of constructor                                            *
		//Parameters     :   None                                                                     *
		//Return Value   :   object that support that called function                                *
		//*********************************************************************************************

        public Parser()
        {
        }

		//*********************************************************************************************
		//Module Name    :   XMLParser                                                                *
		//Purpose        :   This is used to get the attribute values from an xml notation string     *
		//Parameters     :   strData      -   string with XML notations                               *
		//                   fAttributes  -   Reference for the attribute details structure           *
		//Return Value   :   true      -   Successful during the xml parsing                          *
		//                   false     -   Failure inside try/catch                                   *
		//*********************************************************************************************

        public bool XMLParser(string strData, ref AttributeDetails fAttributes)
        {
            // A null strData makes the Equals call throw, and a null fAttributes throws at the
            // first assignment; both end in the catch and return false.
            try
            {
                if (!strData.Equals(""))
                {
                    // Only a string that opens with < and closes with /> is parsed, for example
                    // <item fname="a.txt" size="10"/>; anything else returns false and leaves
                    // fAttributes untouched.
                    if (strData.StartsWith("<") && strData.EndsWith("/>"))
                    {
                        fAttributes.fDesc = GetAttributeValue("desc=\"", strData);


                        // When a desc value is present, only fDesc is written and the other fields
                        // keep their earlier values; otherwise each listed field is overwritten,
                        // with an empty string for any attribute that is missing.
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

                       // True means the tag had the right shape, not that any attribute was found.
                       return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }
        
		//*********************************************************************************************
		//Module Name    :   GetAttributeValue                                                        *
		//Purpose        :   This is used to separate value from a string by using attribute          *
		//Parameters     :   strAttribName-  Attribute to retrieve the value                          *
		//                   sTemp_str    -  String from which the value to be retrieved               *
		//Return Value   :   Retrieved value from string                                              *
		//*********************************************************************************************

        public string GetAttributeValue(string strAttribName, string sTemp_str)
        {
            int startVal = 0;
            int endVal = 0;
            String Data = "";
            try
            {
                // strAttribName includes the equals sign and the opening quote, so the value
                // starts right after the match and ends at the next quote. For <x size="42"/> and
                // size=", startVal becomes 9, endVal 11, and the result is 42.
                startVal = sTemp_str.IndexOf(strAttribName);
                if (startVal >= 0)
                {
                    startVal = startVal + strAttribName.Length;
                    endVal = sTemp_str.IndexOf("\"", startVal);
                    // An empty value such as size="" makes endVal equal startVal and returns an
                    // empty string; with no closing quote IndexOf gives -1, and the result is also
                    // empty.
                    if ((endVal > 0) && (((endVal - startVal) > 0)))
                    {
                        // Only fname values have the entity references &apos;, &quot;, &amp;, &gt;
                        // and &lt; turned back into characters; every other attribute is returned
                        // exactly as it appears in the string.
                        if (strAttribName == "fname=\"")
                        {
                            Data = sTemp_str.Substring(startVal, (endVal - startVal));
                            Data = Data.Replace("\"/>", "");
                            Data = Data.Replace("&apos;", "'");
                            Data = Data.Replace("&quot;", "\"");
                            Data = Data.Replace("&amp;", "&");
                            Data = Data.Replace("&gt;", ">");
                            Data = Data.Replace("&lt;", "<");
                            return Data;
                        }
                        else
                        {

                            return sTemp_str.Substring(startVal, (endVal - startVal));
                        }
                    }
                    else
                    {
                        return "";
                    }
                   
                }
                else
                {
                    // An absent attribute gives an empty string, the same as an empty value, so
                    // callers cannot tell the two apart.
                    return "";
                }
            }
            catch
            {
                // A null name or source string throws inside IndexOf and ends here as an empty
                // string.
                return "";
            }
        }     
    }
}
