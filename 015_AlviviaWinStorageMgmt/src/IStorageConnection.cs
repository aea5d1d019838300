/*
 * Declares the connect, disconnect and disk-rescan operations, each taking one volume parameter
 * object.
 */
namespace Alvivia.WinStorageMgmt
{
    public interface IStorageConnection
    {
        void Connect(StorageConnectionVolParamsBase vol);
        void DisConnect(StorageConnectionVolParamsBase vol);
        void RescanDisks(StorageConnectionVolParamsBase vol);       
    }
}
