namespace Alvivia.WinStorageMgmt
{
    /// <summary>
    /// Creates the storage connection for a kind of connection parameters.
    /// </summary>
    public static class StorageConnectionFactory
    {
        /// <summary>
        /// Returns an IiSCSIStorageConnection for iSCSIStorageConnectionVolParams; there is no
        /// connection class for any other kind (Fibre Channel), so null is returned for it.
        /// </summary>
        public static object Create<TParams>() where TParams : StorageConnectionVolParamsBase
        {
            if (typeof(TParams) == typeof(iSCSIStorageConnectionVolParams))
            {
                return new iSCSIStorageConnection();
            }
            return null;
        }
    }
}
