namespace obrovex
{
    /// <summary>
    /// Constants shared by the programs.
    /// </summary>
    public static class IStrConstants
    {
        /// <summary>
        /// The editions, by the "Id" of their settings: the Windows application, the BriveDor
        /// portable edition and the ElmeRa portable edition.
        /// </summary>
        public enum Protocol
        {
            BRIVEDOR = 1,
            BRIVEDOR_HIDDRIVE = 2,
            ELMERA = 3
        }
    }
}
