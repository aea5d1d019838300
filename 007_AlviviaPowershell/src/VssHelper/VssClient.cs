/*
 * Wraps the VSS backup API to find the writer for a database type. The VSS implementation is
 * loaded once per process and cached in a static field. A shared instance is created on first read
 * of VssClientObj. GatherWriterMetadata returns early when a matching writer is already cached.
 * Otherwise it creates and initializes backup components, waits for writer metadata gathering to
 * finish, and stores one descriptor per writer. GetWriter then searches those descriptors by
 * dbType. Dispose releases the backup components, which Initialize creates again on the next
 * gather.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using Alvivia.Common.Logging;
using Alphaleonis.Win32.Vss;
namespace Alvivia.Powershell.VssHelper
{
    public class VssClient : IDisposable
    {
        private static VssClient m_singletonObj = null;
        private IVssBackupComponents m_backupComponents;
        private bool m_duringRestore;
        private VssVolumeSnapshotAttributes m_context;
        private List<VssWriterDescriptor> m_writers;
        private static IVssImplementation s_implementation;

        /// <summary>
        /// The setter can replace or clear the shared instance; after it is set to null, the next
        /// read creates a fresh one.
        /// </summary>
        public static VssClient VssClientObj
        {
            get
            {
                if (m_singletonObj == null)
                {
                    m_singletonObj = new VssClient(null, false);
                }

                return m_singletonObj;
            }
            set
            {
                m_singletonObj = value;
            }
        }

        private VssClient() { }

        /// <summary>
        /// Neither argument is stored. Restore mode comes only from the DuringRestore property,
        /// which Initialize reads through m_duringRestore.
        /// </summary>
        public VssClient(string xmlDoc = null, bool duringRestore = false)
        {
        }
               
        public bool DuringRestore
        {
            get { return m_duringRestore; }
            set
            {
                m_duringRestore = value;
            }
        }

        public List<VssWriterDescriptor> Writers
        {
            get { return m_writers; }
            set { m_writers = value; }
        }

        public static IVssImplementation Implementation
        {
            get
            {
                if (s_implementation == null)
                {
                    // Loaded on first use and reused by every VssClient, since the field is
                    // static.
                    s_implementation = VssUtils.LoadImplementation();
                }
                return s_implementation;
            }
        }

        private void Initialize(VssVolumeSnapshotAttributes context, string xmlDoc = null, bool duringRestore = false)
        {
            // Initialize the VSS backup component.
            m_backupComponents = Implementation.CreateVssBackupComponents();

            if (m_duringRestore)
            {
                Log.Verbose("- Calling IVssBackupComponents.InitializeForRestore() {0} xml doc.", xmlDoc == null ? "without" : "with");
                m_backupComponents.InitializeForRestore(xmlDoc);
            }
            else
            {
                Log.Verbose("- Calling IVssBackupComponents.InitializeForBackup() {0} xml doc.", xmlDoc == null ? "without" : "with");
                m_backupComponents.InitializeForBackup(xmlDoc);

                // A context is applied only when it is not None and the OS is at least Windows
                // Server 2003. GatherWriterMetadata passes None, so that path never calls
                // SetContext.
                if (context != VssVolumeSnapshotAttributes.None && OperatingSystemInfo.IsAtLeast(OSVersionName.WindowsServer2003))
                {
                    Log.Verbose("- Setting the VSS context to: {0}", context.ToString());
                    m_backupComponents.SetContext(context);
                }
            }

            m_context = context;

            // Prepare for backup.
            m_backupComponents.SetBackupState(selectComponents: true, backupBootableSystemState: true, backupType: VssBackupType.Full,
                partialFileSupport: false);
        }

        public void Dispose()
        {
            if (m_backupComponents != null)
            {
                m_backupComponents.Dispose();
                m_backupComponents = null;
            }
        }

        private void InitializeWriterMetadata()
        {
            //Initialize writer metadata information.
            Writers = new List<VssWriterDescriptor>(this.m_backupComponents.WriterMetadata.Select(wm => new VssWriterDescriptor(wm)));
        }

        public void GatherWriterMetadata(string dbType)
        {
            // A cached writer list is reused only if it holds a writer for this dbType. For a
            // dbType other than sql or exchange, GetWriter always returns null, so metadata is
            // gathered again on every call.
            if (Writers != null && Writers.Count > 0)
            {
                if (VssClient.GetWriter(dbType, this) != null)
                {
                    return;
                }
            }

            //If not initialized, Initialize VSS.
            Initialize(VssVolumeSnapshotAttributes.None);

            //Query VSS writer metadata.
            using (IVssAsyncResult result = this.m_backupComponents.BeginGatherWriterMetadata(null, null))
            {
                // Blocks the calling thread until VSS finishes gathering writer metadata.
                result.AsyncWaitHandle.WaitOne();
            }

            this.InitializeWriterMetadata();
        }

        public static VssWriterDescriptor GetWriter(string dbType, VssClient vssclientObj)
        {
            if (vssclientObj == null)
            {
                return null;
            }

            foreach (var writer in vssclientObj.Writers)
            {
                // The dbType check runs for each writer. For example, "SQL" matches sql, so the
                // first writer named sqlserverwriter in any letter case is returned.
                if (dbType.Equals(Constants.SQL_DB, StringComparison.CurrentCultureIgnoreCase))
                {
                    if (writer.WriterMetadata.WriterName.Equals(Constants.SQLWRITER, StringComparison.CurrentCultureIgnoreCase))
                    {
                        return writer;
                    }
                }
                else if (dbType.Equals(Constants.EXCHANGE_DB, StringComparison.CurrentCultureIgnoreCase))
                {
                    if (writer.WriterMetadata.WriterName.Equals(Constants.EXCHANGEWRITER, StringComparison.CurrentCultureIgnoreCase))
                    {
                        return writer;
                    }

                }
            }
            return null;
        }

    }
}
