// Stand-in for AlphaVSS 1.x (Alphaleonis.Win32.Vss): loading the VSS implementation and the OS
// version check, answered by the host stand-in (System.Management) instead of the Windows VSS service.
using System;
using System.Linq;
using System.Management;

namespace Alphaleonis.Win32.Vss
{
    /// <summary>Entry point of the library: the implementation for this host.</summary>
    public static class VssUtils
    {
        public static IVssImplementation LoadImplementation()
        {
            return new HostVssImplementation();
        }
    }

    /// <summary>Windows versions the library can test for, oldest first.</summary>
    public enum OSVersionName
    {
        WindowsServer2003,
    }

    /// <summary>The host's Windows version (Win32_OperatingSystem).</summary>
    public static class OperatingSystemInfo
    {
        public static bool IsAtLeast(OSVersionName version)
        {
            Version required;
            switch (version)
            {
                case OSVersionName.WindowsServer2003:
                    required = new Version(5, 2);
                    break;
                default:
                    throw new ArgumentOutOfRangeException("version");
            }
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(@"root\cimv2", "SELECT Version FROM Win32_OperatingSystem"))
            {
                ManagementBaseObject os = searcher.Get().Cast<ManagementBaseObject>().First();
                return new Version((string)os["Version"]) >= required;
            }
        }
    }

    internal sealed class HostVssImplementation : IVssImplementation
    {
        public IVssBackupComponents CreateVssBackupComponents()
        {
            return new HostVssBackupComponents();
        }
    }
}
