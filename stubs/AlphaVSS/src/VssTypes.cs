// Stand-in for AlphaVSS 1.x (Alphaleonis.Win32.Vss): the enums, interfaces and descriptors of the
// backup-components API that 007's VssClient and SqlHandler use.
using System;
using System.Collections.Generic;

namespace Alphaleonis.Win32.Vss
{
    /// <summary>Snapshot context attributes (IVssBackupComponents.SetContext).</summary>
    [Flags]
    public enum VssVolumeSnapshotAttributes
    {
        None = 0,
    }

    /// <summary>Kind of backup announced by SetBackupState.</summary>
    public enum VssBackupType
    {
        Undefined = 0,
        Full = 1,
    }

    /// <summary>Creates backup components.</summary>
    public interface IVssImplementation
    {
        IVssBackupComponents CreateVssBackupComponents();
    }

    /// <summary>A pending asynchronous VSS operation.</summary>
    public interface IVssAsyncResult : IAsyncResult, IDisposable
    {
    }

    /// <summary>The requestor side of a VSS backup: initialisation and writer metadata.</summary>
    public interface IVssBackupComponents : IDisposable
    {
        void InitializeForBackup(string bcdDocument);
        void InitializeForRestore(string bcdDocument);
        void SetContext(VssVolumeSnapshotAttributes context);
        void SetBackupState(bool selectComponents, bool backupBootableSystemState, VssBackupType backupType, bool partialFileSupport);
        IVssAsyncResult BeginGatherWriterMetadata(AsyncCallback userCallback, object stateObject);

        /// <summary>The metadata of each writer, available after the gather has completed.</summary>
        IList<IVssExamineWriterMetadata> WriterMetadata { get; }
    }

    /// <summary>One writer's metadata.</summary>
    public interface IVssExamineWriterMetadata : IDisposable
    {
        string WriterName { get; }
        IList<IVssWMComponent> Components { get; }
    }

    /// <summary>One component a writer reports.</summary>
    public interface IVssWMComponent
    {
        string LogicalPath { get; }
        string ComponentName { get; }
        IList<VssWMFileDescriptor> Files { get; }
    }

    /// <summary>A file set of a component: a folder and a file name in it.</summary>
    public class VssWMFileDescriptor
    {
        public VssWMFileDescriptor(string path, string fileSpecification)
        {
            Path = path;
            FileSpecification = fileSpecification;
        }

        public string Path { get; private set; }
        public string FileSpecification { get; private set; }

        public override string ToString()
        {
            return Path + "\\" + FileSpecification;
        }
    }
}
