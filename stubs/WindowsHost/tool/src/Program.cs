// Tool of the Windows/WMI stand-in (stubs/WindowsHost). "WindowsHost.exe system32" writes the stand-in
// host's system folder (kernel32.dll and drivers\*.sys carrying the host's file versions) and prints its
// path; programs that read Environment.SystemDirectory (empty under Mono) run with it as working directory.
using System;
using System.Management.Host;

namespace WindowsHost
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length == 1 && string.Equals(args[0], "system32", StringComparison.OrdinalIgnoreCase))
            {
                HostStore.Use(false, state => 0);
                Console.WriteLine(SystemFiles.Folder);
                return 0;
            }
            Console.Error.WriteLine("usage: WindowsHost.exe system32");
            return 1;
        }
    }
}
