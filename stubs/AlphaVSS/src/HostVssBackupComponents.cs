// Stand-in for AlphaVSS 1.x (Alphaleonis.Win32.Vss): the backup components of the host stand-in. The
// writer metadata comes from the host state: the SQL Server writer ("SqlServerWriter") reports one
// component per database of each SQL Server instance the host holds (host.json "SqlInstances"), with
// the logical path "HOST" (default instance) or "HOST\INSTANCE" and the database's files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace Alphaleonis.Win32.Vss
{
    internal sealed class HostVssBackupComponents : IVssBackupComponents
    {
        public const string SqlWriterName = "SqlServerWriter";
        private const string DefaultInstanceName = "MSSQLSERVER";

        private bool m_initialized;
        private bool m_disposed;
        private IList<IVssExamineWriterMetadata> m_writers;

        public void InitializeForBackup(string bcdDocument)
        {
            CheckState(false);
            m_initialized = true;
        }

        /// <summary>
        /// Both Initialize methods ignore bcdDocument and only set the initialized flag, whereas
        /// the VSS call behind InitializeForRestore requires the saved backup components document.
        /// </summary>
        public void InitializeForRestore(string bcdDocument)
        {
            CheckState(false);
            m_initialized = true;
        }

        /// <summary>
        /// The context is neither checked nor stored and only the state check runs; the library
        /// passes it on to VSS for the snapshots that follow.
        /// </summary>
        public void SetContext(VssVolumeSnapshotAttributes context)
        {
            CheckState(true);
        }

        /// <summary>
        /// All four arguments are ignored here, while the library hands them to VSS to shape the
        /// backup.
        /// </summary>
        public void SetBackupState(bool selectComponents, bool backupBootableSystemState, VssBackupType backupType, bool partialFileSupport)
        {
            CheckState(true);
        }

        /// <summary>
        /// The gather finishes before this returns: the writers are read from the host state at
        /// once and the callback runs on the calling thread, while in the library writers answer
        /// asynchronously.
        /// </summary>
        public IVssAsyncResult BeginGatherWriterMetadata(AsyncCallback userCallback, object stateObject)
        {
            CheckState(true);
            m_writers = ReadWriters();
            CompletedVssAsyncResult result = new CompletedVssAsyncResult(stateObject);
            if (userCallback != null)
            {
                userCallback(result);
            }
            return result;
        }

        public IList<IVssExamineWriterMetadata> WriterMetadata
        {
            get
            {
                if (m_writers == null)
                {
                    throw new InvalidOperationException("The writer metadata has not been gathered.");
                }
                return m_writers;
            }
        }

        /// <summary>
        /// Only marks the object disposed and releases nothing, and WriterMetadata stays readable
        /// afterwards; the library's Dispose releases the underlying VSS object.
        /// </summary>
        public void Dispose()
        {
            m_disposed = true;
        }

        private void CheckState(bool mustBeInitialized)
        {
            if (m_disposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
            if (m_initialized != mustBeInitialized)
            {
                throw new InvalidOperationException(mustBeInitialized ? "The backup components are not initialized." : "The backup components are already initialized.");
            }
        }

        /// <summary>The writers of the host: the SQL Server writer while the host holds an instance.</summary>
        private static IList<IVssExamineWriterMetadata> ReadWriters()
        {
            List<IVssExamineWriterMetadata> writers = new List<IVssExamineWriterMetadata>();
            string computerName = ComputerName();
            JArray instances = ReadState()["SqlInstances"] as JArray;
            if (instances == null || instances.Count == 0)
            {
                return writers;
            }

            List<IVssWMComponent> components = new List<IVssWMComponent>();
            foreach (JObject instance in instances.OfType<JObject>())
            {
                string name = (string)instance["Name"];
                string logicalPath = string.IsNullOrEmpty(name) || string.Equals(name, DefaultInstanceName, StringComparison.OrdinalIgnoreCase)
                    ? computerName : computerName + "\\" + name;
                foreach (JObject database in (instance["Databases"] as JArray ?? new JArray()).OfType<JObject>())
                {
                    List<VssWMFileDescriptor> files = new List<VssWMFileDescriptor>();
                    foreach (string file in (database["Files"] as JArray ?? new JArray()).Select(f => (string)f).Where(f => !string.IsNullOrEmpty(f)))
                    {
                        int slash = file.LastIndexOf('\\');
                        files.Add(slash < 0 ? new VssWMFileDescriptor(string.Empty, file) : new VssWMFileDescriptor(file.Substring(0, slash), file.Substring(slash + 1)));
                    }
                    components.Add(new HostWMComponent(logicalPath, (string)database["Name"], files));
                }
            }
            writers.Add(new HostExamineWriterMetadata(SqlWriterName, components));
            return writers;
        }

        /// <summary>The host's name (Win32_ComputerSystem); the query also creates a fresh host state.</summary>
        private static string ComputerName()
        {
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(@"root\cimv2", "SELECT Name FROM Win32_ComputerSystem"))
            {
                return (string)searcher.Get().Cast<ManagementBaseObject>().First()["Name"];
            }
        }

        /// <summary>The host stand-in's state file, read only (the stand-in may be writing it: read again then).</summary>
        private static JObject ReadState()
        {
            string dir = Environment.GetEnvironmentVariable("ALVIVIA_HOST_DIR");
            if (string.IsNullOrEmpty(dir))
            {
                dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".alvivia-host");
            }
            string file = Path.Combine(dir, "host.json");
            for (int attempt = 0; ; attempt++)
            {
                try
                {
                    using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        return JObject.Parse(reader.ReadToEnd());
                    }
                }
                catch (Exception) when (attempt < 10)
                {
                    Thread.Sleep(100);
                }
            }
        }
    }

    internal sealed class HostExamineWriterMetadata : IVssExamineWriterMetadata
    {
        public HostExamineWriterMetadata(string writerName, IList<IVssWMComponent> components)
        {
            WriterName = writerName;
            Components = components;
        }

        public string WriterName { get; private set; }
        public IList<IVssWMComponent> Components { get; private set; }

        public void Dispose()
        {
        }
    }

    internal sealed class HostWMComponent : IVssWMComponent
    {
        public HostWMComponent(string logicalPath, string componentName, IList<VssWMFileDescriptor> files)
        {
            LogicalPath = logicalPath;
            ComponentName = componentName;
            Files = files;
        }

        public string LogicalPath { get; private set; }
        public string ComponentName { get; private set; }
        public IList<VssWMFileDescriptor> Files { get; private set; }
    }

    /// <summary>The host answers at once, so every gather is complete when it is returned.</summary>
    internal sealed class CompletedVssAsyncResult : IVssAsyncResult
    {
        private readonly ManualResetEvent m_event = new ManualResetEvent(true);

        public CompletedVssAsyncResult(object asyncState)
        {
            AsyncState = asyncState;
        }

        public object AsyncState { get; private set; }
        public WaitHandle AsyncWaitHandle { get { return m_event; } }
        public bool CompletedSynchronously { get { return true; } }
        public bool IsCompleted { get { return true; } }

        public void Dispose()
        {
            m_event.Close();
        }
    }
}
