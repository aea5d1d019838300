using System;
using CsharpInterface;
using GarteVo;

namespace CsharpInterfaceExample
{
    /// <summary>
    /// Calls the library the way the host's VSS requestor does around one snapshot:
    /// CsharpInterfaceExample.exe GROUP_IP VOLUME_SERIAL DATABASES [DB_TYPE [SQL_INSTANCE]]
    /// DATABASES is a comma-separated list of database@INSTANCE entries (tab-separated on the wire).
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.Error.WriteLine("usage: CsharpInterfaceExample.exe GROUP_IP VOLUME_SERIAL database@INSTANCE[,...] [DB_TYPE [SQL_INSTANCE]]");
                return 2;
            }
            string dbType = args.Length > 3 ? args[3] : "sql";
            string instance = args.Length > 4 ? args[4] : "MSSQLSERVER";

            using (CsharpWrapper credentials = new CsharpWrapper())
            {
                Console.WriteLine("GetCredential({0})", args[0]);
                credentials.GetCredential(args[0]);
            }

            using (MetadataHelperWrapper metadata = new MetadataHelperWrapper())
            {
                Report(metadata, "IsVolCollAppAware", () => metadata.IsVolCollAppAware(args[1], dbType));
                Report(metadata, "GetDataBaseToQueisce", () => metadata.GetDataBaseToQueisce(args[1]));
                Console.WriteLine("  volume collection '{0}', group {1}", metadata.VolCollName, metadata.MgmtIP);
                Report(metadata, "UpdateAllMetaData", () => metadata.UpdateAllMetaData(args[2].Replace(',', '\t'), dbType, Guid.NewGuid().ToString(), false));
                Console.WriteLine("GetClusterName({0})", instance);
                metadata.GetClusterName(instance);
            }
            return 0;
        }

        /// <summary>
        /// Prints a call's result and the message it left in the error record, if it left one.
        /// </summary>
        private static void Report(MetadataHelperWrapper metadata, string call, Func<bool> method)
        {
            string before = metadata.GetLastErrorMsg[0].errorMsg;
            bool result = method();
            string message = metadata.GetLastErrorMsg[0].errorMsg;
            Console.WriteLine("{0} -> {1}{2}", call, result, message != before ? ": " + message : "");
        }
    }
}
