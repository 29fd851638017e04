using System;

namespace BriveDor
{
    /// <summary>
    /// Holds one progress line's attributes as raw strings. Parser.XMLParser fills them by
    /// reference, and an absent or empty attribute becomes "". When the line carries a desc value,
    /// only fDesc is written, so the other fields keep earlier values.
    /// </summary>
    public class AttributeDetails
    {
        public AttributeDetails()
        {
        }
        
        public string fName;                //Name 
        public string fSize;                //Size 
        public string frestype;             //Resolution type
        public string fMod_Time;            //File modified time
        public string fVersion;             //File version 
        public string fRefId;               //Reference Id 
        public string fType;                //Type 
        public string fCumSize;             //Cumulative size 
        public string fTottrfrate;          //Total Transfer Rate 
        public string fTrfrate;             //Transfer Rate (This is not used)
        public string fTotpercentage;       //Percentage completed 
        public string fTotelapse;           //Amount of time elapsed 
        public string fTotleft;             //Amount of time left
        public string fBkupstart;           //Backup Start, Date & Time 
        public string fDesc;                //Description 
        public string fCount;               // Restore & Backup File Count
        public string fTotalQuota;          // Total Quota 
        public string fUsedQuota;           // Used Quota 
        public string fQuatoError;          //    Message on GetAccountInfo
        public long fTotalItems;            // Items deleted or moved (delete, archive cleanup, put back)

    }
}
