/*
 * Starts a private REST array service and points the module, its host emulation and this test
 * process at per-run folders through environment variables. Cmdlets run in a separate PowerShell
 * host process, and the array's REST API is also called directly. Field initializers run first,
 * then the constructor exports them and launches start.sh; Dispose runs stop.sh and removes the
 * run folder. Tests seed array objects with Array, CreateVolume and CreateHostInitiatorGroup, and
 * edit host.json through HostState, FormatArrayDisk and SaveHostState. They then call Ps, whose
 * child process inherits the exported environment.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using Xunit;

namespace AlviviaPowershell.Tests
{
    /// <summary>
    /// A private array stand-in (own port, state folder and iSCSI discovery IP), a private host stand-in
    /// state and registry, and the PowerShell host that runs the module's cmdlets with them.
    /// </summary>
    public sealed class StandIns : IDisposable
    {
        /// <summary>
        /// Found by walking up from the test binary's folder; the build outputs and the array
        /// scripts are located relative to it.
        /// </summary>
        public readonly string Root = FindRoot();
        /// <summary>
        /// A GUID in the name gives each fixture its own temp folder, which holds the registry,
        /// host and array state.
        /// </summary>
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "alvivia-ps-tests-" + Guid.NewGuid().ToString("N"));
        public readonly int Port = FreePort();
        /// <summary>
        /// Random.Next's upper bound is exclusive, so the last octet falls between 20 and 249.
        /// </summary>
        public readonly string DiscoveryIp = "127.0.0." + new Random().Next(20, 250);

        public StandIns()
        {
            Directory.CreateDirectory(Dir);
            // This process reads and writes the same registry and host state as the cmdlets it starts.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Dir, "registry"));
            // Processes started by Run inherit these variables, since UseShellExecute is false and
            // no environment is replaced.
            Environment.SetEnvironmentVariable("ALVIVIA_HOST_DIR", Path.Combine(Dir, "host"));
            Environment.SetEnvironmentVariable("ALVIVIA_ARRAY_DIR", Path.Combine(Dir, "array"));
            // The port and URL both come from Port, so Send here and the cmdlets in the child
            // process reach the same listener.
            Environment.SetEnvironmentVariable("ALVIVIA_ARRAY_PORT", Port.ToString());
            Environment.SetEnvironmentVariable("ALVIVIA_ARRAY_ADDRESS", "127.0.0.1");
            Environment.SetEnvironmentVariable("ALVIVIA_ARRAY_URL", "https://127.0.0.1:" + Port);
            Environment.SetEnvironmentVariable("ALVIVIA_ARRAY_DISCOVERY_IP", DiscoveryIp);
            // MONO_IOMAP=all has Mono translate backslashes and ignore case in file paths, which
            // the cmdlets' Windows paths need.
            Environment.SetEnvironmentVariable("MONO_IOMAP", "all");

            // Run returns the exit code, which is not looked at here; a start that takes over 60
            // seconds throws TimeoutException out of the constructor.
            Run("sh", Quote(Path.Combine(Root, "stubs", "array", "start.sh")), 60000);

            // What the installer writes: the REST port of the group and the log folder.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\PelreRix\Configuration"))
            {
                // Stored as a DWORD so the port reads back as an integer.
                key.SetValue("GmdRestPort", Port, RegistryValueKind.DWord);
                key.SetValue("Logs", @"C:\ProgramData\PelreRix\Logs\", RegistryValueKind.String);
            }
        }

        public void Dispose()
        {
            // The array is stopped before the folder goes, because its state folder lies inside
            // Dir.
            Run("sh", Quote(Path.Combine(Root, "stubs", "array", "stop.sh")), 30000);
            try
            {
                // Only an IOException while deleting is swallowed; any other exception still
                // propagates out of Dispose.
                Directory.Delete(Dir, true);
            }
            catch (IOException)
            {
            }
        }

        /// <summary>Runs a cmdlet line in the PowerShell host; returns its exit code and what it printed.</summary>
        public Result Ps(string commandLine, string input = null)
        {
            // Both paths are Debug build outputs below the solution root, so those projects must
            // be built in Debug before the tests run.
            string host = Path.Combine(Root, "stubs", "PowerShell", "host", "bin", "Debug", "PowerShellHost.exe");
            string module = Path.Combine(Root, "007_AlviviaPowershell", "bin", "Debug", "AlviviaPowershell.dll");
            // Mono splits the argument string as a shell does, so a Windows path's backslashes are doubled.
            return Run("mono", Quote(host) + " -Module " + Quote(module) + " " + commandLine.Replace("\\", "\\\\"), 600000, input, Dir);
        }

        /// <summary>Calls the array stand-in's REST API as an administrator would.</summary>
        public JToken Array(string method, string path, object data = null)
        {
            // Each call logs in afresh with fixed admin credentials and takes the session token
            // from the reply; no token is kept between calls.
            string token = (string)Send("POST", "v1/tokens", null, new { data = new { username = "admin", password = "admin" } })["data"]["session_token"];
            // The payload is wrapped as {"data": ...}; a null payload sends no body at all.
            return Send(method, path, token, data == null ? null : new { data });
        }

        private JToken Send(string method, string path, string token, object body)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create("https://127.0.0.1:" + Port + "/" + path);
            request.Method = method;
            if (token != null)
            {
                request.Headers["X-Auth-Token"] = token;
            }
            if (body != null)
            {
                byte[] bytes = Encoding.UTF8.GetBytes(JObject.FromObject(body).ToString());
                request.ContentType = "application/json";
                using (Stream s = request.GetRequestStream())
                {
                    s.Write(bytes, 0, bytes.Length);
                }
            }
            // GetResponse throws WebException for an error status, so a refused call surfaces as
            // an exception rather than as a JToken.
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                string text = reader.ReadToEnd();
                // An empty reply becomes an empty JObject instead of a parse error.
                return string.IsNullOrWhiteSpace(text) ? new JObject() : JToken.Parse(text);
            }
        }

        public string CreateVolume(string name, int sizeMiB)
        {
            // The serial number is returned because FormatArrayDisk uses it to tie a host disk to
            // this array volume.
            return (string)Array("POST", "v1/volumes", new { name = name, size = sizeMiB })["data"]["serial_number"];
        }

        /// <summary>An initiator group holding this host's iSCSI initiator.</summary>
        public void CreateHostInitiatorGroup(string name)
        {
            // The host's iSCSI node address is read from host.json, so the new group admits this
            // host's initiator.
            string iqn = (string)HostState()["Initiator"]["NodeAddress"];
            string id = (string)Array("POST", "v1/initiator_groups", new { name = name, access_protocol = "iscsi" })["data"]["id"];
            Array("POST", "v1/initiators", new { initiator_group_id = id, access_protocol = "iscsi", iqn = iqn, label = "host" });
        }

        /// <summary>
        /// Lays out an array volume's disk as a formatted volume before its first login (GPT: the
        /// reserved partition and one NTFS data partition), as the host state file allows.
        /// </summary>
        public void FormatArrayDisk(string serial, ulong size, string label)
        {
            // Reads, extends and rewrites host.json. The new disk is numbered 100 plus the disks
            // already listed, e.g. 103 after three, and it starts detached and offline.
            JObject state = HostState();
            // 135266304 is where the first partition ends (offset 1048576 plus size 134217728), so
            // the data partition starts right after it. For 512 MiB, 536870912 − 135266304 −
            // 1048576 leaves 400556032 bytes and 1 MiB spare at the end. The size must exceed
            // 136314880, or the unsigned subtraction wraps.
            ulong dataOffset = 135266304;
            ((JArray)state["Disks"]).Add(JObject.FromObject(new
            {
                Number = 100 + ((JArray)state["Disks"]).Count, Attached = false, Enabled = true, SerialNumber = serial, Size = size,
                Vendor = (string)state["ArrayDiskVendor"], Product = (string)state["ArrayDiskProduct"], Revision = "1.0", BusType = 9,
                InstanceSuffix = "1&7F6AC24&0&" + serial.ToUpperInvariant(), IsOffline = true, PartitionStyle = 2, Guid = "{" + Guid.NewGuid() + "}",
                Partitions = new object[]
                {
                    new { PartitionNumber = 1, Offset = 1048576, Size = 134217728, GptType = "{e3c9e316-0b5c-4db8-817d-f92df00215ae}", Guid = "{" + Guid.NewGuid() + "}",
                          IsHidden = true, IsOffline = true, NoDefaultDriveLetter = true, AccessPaths = new string[0] },
                    new { PartitionNumber = 2, Offset = dataOffset, Size = size - dataOffset - 1048576, GptType = "{ebd0a0a2-b9e5-4433-87c0-68b6b72699c7}",
                          Guid = "{" + Guid.NewGuid() + "}", IsOffline = true, AccessPaths = new string[0],
                          Volume = new { VolumeGuid = "{" + Guid.NewGuid() + "}", FileSystem = "NTFS", Label = label, SizeRemaining = size / 2, SerialNumber = 4711 } },
                },
            }));
            // The whole state is written back, so changes made to host.json after HostState read
            // it are overwritten.
            SaveHostState(state);
        }

        /// <summary>The host stand-in's state (made by a first WMI call when there is none).</summary>
        public JObject HostState()
        {
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(@"root\cimv2", "SELECT Name FROM Win32_ComputerSystem"))
            {
                // Only the query's side effect matters; ToList enumerates the results and they are
                // then discarded.
                searcher.Get().Cast<ManagementBaseObject>().ToList();
            }
            return JObject.Parse(File.ReadAllText(Path.Combine(Dir, "host", "host.json")));
        }

        public void SaveHostState(JObject state)
        {
            // Replaces the file wholesale; callers pass a state read through HostState and then
            // modified.
            File.WriteAllText(Path.Combine(Dir, "host", "host.json"), state.ToString());
        }

        public sealed class Result
        {
            public int ExitCode;
            public string Output;

            public override string ToString()
            {
                return "exit " + ExitCode + ": " + Output;
            }
        }

        /// <summary>
        /// Runs a process to completion with stdout and stderr merged into one text in arrival
        /// order, optionally feeding it one line of input.
        /// </summary>
        private static Result Run(string file, string arguments, int timeoutMs, string input = null, string workingDirectory = null)
        {
            // The cmdlets' Windows paths (C:\ProgramData\..., mount folders) land below the working directory.
            ProcessStartInfo start = new ProcessStartInfo(file, arguments)
            {
                UseShellExecute = false, WorkingDirectory = workingDirectory ?? string.Empty, RedirectStandardOutput = true, RedirectStandardError = true, RedirectStandardInput = true,
            };
            using (Process process = Process.Start(start))
            {
                StringBuilder output = new StringBuilder();
                // The handlers run on pool threads, so both lock the builder; a null Data marks
                // the end of a stream and is skipped.
                process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (output) output.AppendLine(e.Data); };
                process.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (output) output.AppendLine(e.Data); };
                process.BeginOutputReadLine();
                process.BeginErrorReadLine();
                if (input != null)
                {
                    process.StandardInput.WriteLine(input);
                }
                // Closing stdin gives the child end of input, so a command that reads from it does
                // not wait forever.
                process.StandardInput.Close();
                // On timeout the process is killed, and the TimeoutException carries the command
                // line.
                if (!process.WaitForExit(timeoutMs))
                {
                    process.Kill();
                    throw new TimeoutException(file + " " + arguments);
                }
                // The parameterless WaitForExit also waits until the redirected output handlers
                // have drained, so late lines are not lost.
                process.WaitForExit();
                lock (output)
                {
                    return new Result { ExitCode = process.ExitCode, Output = output.ToString() };
                }
            }
        }

        private static string Quote(string s)
        {
            // Values must not contain a double quote, since none is escaped.
            return "\"" + s + "\"";
        }

        private static int FreePort()
        {
            // Port 0 lets the OS pick a free loopback port; the listener is stopped at once so the
            // array service can bind that port.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        private static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // With no Alvivia.sln up to the file system root, GetDirectoryName returns null and
            // Path.Combine throws.
            while (!File.Exists(Path.Combine(dir, "Alvivia.sln")))
            {
                // BaseDirectory ends with a separator; without TrimEnd, GetDirectoryName would
                // return the same folder and the loop would not climb.
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            }
            return dir;
        }
    }

    /// <summary>
    /// xUnit creates one StandIns for all classes in this collection and disposes it after the last
    /// of them finishes.
    /// </summary>
    [CollectionDefinition("stand-ins")]
    public class StandInsCollection : ICollectionFixture<StandIns>
    {
    }
}
