namespace Alvivia.WinStorageMgmt
{
    /// <summary>
    /// Fibre Channel side of the storage connection.
    /// </summary>
    public interface IFCStorageConnection : IStorageConnection
    {
    }
}
