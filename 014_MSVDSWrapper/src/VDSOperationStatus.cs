namespace MSVDSWrapper
{
    /// <summary>
    /// Exposes whether attempted async operation succeed or failed
    /// </summary>
    public class VDSOperationStatus
    {
        /// <summary>
        /// Number of successfully completed operations
        /// </summary>
        public uint SuccessfulOperations;
    }
}
