/*
 * Declares the advapi32 entry points, Win32 constants and structures needed to open the service
 * control manager and a service, and to read and change the service's failure actions. The enum
 * values are the Win32 numbers passed straight to these calls.
 */
using System;
using System.Runtime.InteropServices;

namespace Alvivia.Common.WindowsServices
{
    /// <summary>
    /// The advapi32 service control manager calls ServiceControlManager makes to read and set a
    /// service's failure actions.
    /// </summary>
    internal static class Interop
    {
        /// <summary>
        /// The Win32 code QueryServiceConfig2 sets when the buffer is too small; bytesNeeded then
        /// gives the size to allocate.
        /// </summary>
        public const int ERROR_INSUFFICIENT_BUFFER = 122;

        [Flags]
        public enum ServiceControlAccessRights : int
        {
            SC_MANAGER_CONNECT = 0x0001,
        }

        [Flags]
        public enum ServiceAccessRights : int
        {
            SERVICE_QUERY_CONFIG = 0x0001,
            SERVICE_CHANGE_CONFIG = 0x0002,
            SERVICE_START = 0x0010,
        }

        public enum ServiceConfig2InfoLevel : int
        {
            SERVICE_CONFIG_FAILURE_ACTIONS = 2,
        }

        public enum SC_ACTION_TYPE : int
        {
            SC_ACTION_NONE = 0,
            SC_ACTION_RESTART = 1,
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct SC_ACTION
        {
            public SC_ACTION_TYPE Type;
            public uint Delay;
        }

        /// <summary>
        /// Sequential layout mirrors the native struct. lpsaActions points at cActions SC_ACTION
        /// entries laid out one after another in unmanaged memory.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct SERVICE_FAILURE_ACTIONS
        {
            public int dwResetPeriod;
            public IntPtr lpRebootMsg;
            public IntPtr lpCommand;
            public int cActions;
            public IntPtr lpsaActions;
        }

        /// <summary>
        /// With CharSet.Unicode the runtime binds the W entry points and marshals strings as
        /// UTF-16.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        public static extern IntPtr OpenSCManager(string machineName, string databaseName, ServiceControlAccessRights desiredAccess);

        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        public static extern IntPtr OpenService(IntPtr hSCManager, string serviceName, ServiceAccessRights desiredAccess);

        /// <summary>
        /// Returns nonzero on success, as a Win32 BOOL; every handle from OpenSCManager or
        /// OpenService needs this call.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern int CloseServiceHandle(IntPtr hSCObject);

        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        public static extern int QueryServiceConfig2(IntPtr hService, ServiceConfig2InfoLevel infoLevel, IntPtr buffer, int bufferSize, out int bytesNeeded);

        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        public static extern int ChangeServiceConfig2(IntPtr hService, ServiceConfig2InfoLevel infoLevel, IntPtr info);
    }
}
