// Stand-in for Windows/WMI: the service control manager of the stand-in host (Win32_Service). A
// service is kept in the host state; a service that runs here under mono-service names its lock file
// (mono-service -l:<file>, the pid inside), and then its state is that process: stopped when the pid
// is gone, paused/continued/stopped by the signals mono-service takes (SIGUSR1, SIGUSR2, SIGTERM),
// started by its StartCommand, else by mono-service on its installed program. Return values are
// Win32_Service's documented codes.
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using Microsoft.Win32;

namespace System.Management.Host
{
    internal static class Services
    {
        private const uint Success = 0;
        private const uint NotSupported = 1;
        private const uint CannotAcceptControl = 5;
        private const uint NotActive = 6;
        private const uint UnknownFailure = 8;
        private const uint AlreadyRunning = 10;
        private const uint Disabled = 14;
        private const uint AlreadyPaused = 24;

        /// <summary>The process id in the service's mono-service lock file, when that process lives.</summary>
        public static int? LiveProcess(ServiceInfo v)
        {
            if (string.IsNullOrEmpty(v.LockFile) || !File.Exists(v.LockFile))
            {
                return null;
            }
            int pid;
            string text;
            try
            {
                text = File.ReadAllText(v.LockFile).Trim();
            }
            catch (IOException)
            {
                return null;
            }
            if (!int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out pid))
            {
                return null;
            }
            return Directory.Exists("/proc/" + pid) ? pid : (int?)null;
        }

        public static string StateOf(ServiceInfo v)
        {
            if (string.IsNullOrEmpty(v.LockFile))
            {
                return v.State;
            }
            if (LiveProcess(v) == null)
            {
                return "Stopped";
            }
            return v.State == "Paused" ? "Paused" : "Running";
        }

        public static uint ProcessIdOf(ServiceInfo v)
        {
            if (!string.IsNullOrEmpty(v.LockFile))
            {
                int? pid = LiveProcess(v);
                return pid.HasValue ? (uint)pid.Value : 0u;
            }
            return StateOf(v) == "Stopped" || v.ServiceType == "Kernel Driver" ? 0u : (uint)(1000 + (Math.Abs(v.Name.GetHashCode()) % 8000));
        }

        public static uint Start(ServiceInfo v)
        {
            string state = StateOf(v);
            if (state != "Stopped")
            {
                return AlreadyRunning;
            }
            if (string.Equals(v.StartMode, "Disabled", StringComparison.OrdinalIgnoreCase))
            {
                return Disabled;
            }
            if (!string.IsNullOrEmpty(v.LockFile))
            {
                string command = string.IsNullOrEmpty(v.StartCommand) ? InstalledStartCommand(v) : v.StartCommand;
                if (command == null)
                {
                    return UnknownFailure;
                }
                Process.Start(new ProcessStartInfo("/bin/sh", "-c \"" + command.Replace("\"", "\\\"") + "\"") { UseShellExecute = false });
                for (int i = 0; i < 300 && LiveProcess(v) == null; i++)
                {
                    Thread.Sleep(100);
                }
                if (LiveProcess(v) == null)
                {
                    return UnknownFailure;
                }
            }
            v.State = "Running";
            return Success;
        }

        /// <summary>mono-service on the service's program: its PathName, below the installed Bin folder
        /// (HKLM\SOFTWARE\PelreRix\Configuration, value Path) when it names no folder; null when nothing is installed.</summary>
        private static string InstalledStartCommand(ServiceInfo v)
        {
            string exe = v.PathName;
            if (!Path.IsPathRooted(exe))
            {
                using (RegistryKey k = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\PelreRix\Configuration"))
                {
                    string installPath = k == null ? null : k.GetValue("Path") as string;
                    if (string.IsNullOrEmpty(installPath))
                    {
                        return null;
                    }
                    exe = Path.Combine(installPath, "Bin", exe);
                }
            }
            return "mono-service -l:'" + v.LockFile + "' -d:'" + Path.GetDirectoryName(exe) + "' '" + exe + "'";
        }

        public static uint Stop(ServiceInfo v)
        {
            return Control(v, state => state == "Stopped" ? NotActive : !v.AcceptStop ? CannotAcceptControl : Success, "TERM", "Stopped");
        }

        public static uint Pause(ServiceInfo v)
        {
            return Control(v, state => state == "Paused" ? AlreadyPaused : state != "Running" ? NotActive : !v.AcceptPause ? NotSupported : Success, "USR1", "Paused");
        }

        public static uint Resume(ServiceInfo v)
        {
            return Control(v, state => state == "Running" ? AlreadyRunning : state != "Paused" ? NotActive : Success, "USR2", "Running");
        }

        /// <summary>Checks the control against the current state, signals the process and records the new state.</summary>
        private static uint Control(ServiceInfo v, Func<string, uint> check, string signal, string newState)
        {
            uint rc = check(StateOf(v));
            if (rc != Success)
            {
                return rc;
            }
            if (!Signal(v, signal))
            {
                return UnknownFailure;
            }
            v.State = newState;
            return Success;
        }

        /// <summary>A custom control code (128-255). mono-service has no channel for one.</summary>
        public static uint UserControl(ServiceInfo v, byte code)
        {
            if (StateOf(v) == "Stopped")
            {
                return NotActive;
            }
            if (code < 128 || !string.IsNullOrEmpty(v.LockFile))
            {
                return NotSupported;
            }
            return Success;
        }

        /// <summary>Sends a signal to the service's process; true for a service with no process here.</summary>
        private static bool Signal(ServiceInfo v, string signal)
        {
            if (string.IsNullOrEmpty(v.LockFile))
            {
                return true;
            }
            int? pid = LiveProcess(v);
            if (pid == null)
            {
                return false;
            }
            using (Process kill = Process.Start(new ProcessStartInfo("kill", "-" + signal + " " + pid.Value) { UseShellExecute = false }))
            {
                kill.WaitForExit();
                return kill.ExitCode == 0;
            }
        }
    }
}
