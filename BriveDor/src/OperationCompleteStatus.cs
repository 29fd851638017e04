/*
 * Holds one idle flag per kind of operation; cont_BWTest sets IsBWTestComplete false while its
 * test runs and true again when it ends.
 */
namespace BriveDor
{
    public class OperationCompleteStatus
    {
        /// <summary>
        /// All flags start true, meaning idle.
        /// </summary>
        public bool IsRenameComplete = true;
        public bool IsSearchComplete = true;
        public bool IsAuthlistComplete = true;
        public bool IsDeleteComplete = true;
        public bool IsMTOComplete = true;
        public bool IsGetFldSizeComplete = true;
        public bool IsVersionHistryComplete = true;
        public bool IsGetQuatoComplete = true;
        public bool IsBWTestComplete = true;
        public bool IsSyncComplete = true;
        public bool IsReindexingComplete = true;
    }
}
