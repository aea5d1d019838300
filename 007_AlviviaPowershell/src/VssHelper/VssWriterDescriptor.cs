using System.Collections.Generic;
using System.Linq;
using Alphaleonis.Win32.Vss;

namespace Alvivia.Powershell.VssHelper
{
    /// <summary>
    /// One VSS writer as gathered by VssClient: its metadata and a descriptor for each of its
    /// components.
    /// </summary>
    public class VssWriterDescriptor
    {
        public VssWriterDescriptor(IVssExamineWriterMetadata writerMetadata)
        {
            WriterMetadata = writerMetadata;
            ComponentDescriptors = writerMetadata.Components.Select(component => new VssComponentDescriptor(component)).ToList();
        }

        public IVssExamineWriterMetadata WriterMetadata { get; private set; }

        public IList<VssComponentDescriptor> ComponentDescriptors { get; private set; }
    }

    /// <summary>
    /// One component of a writer: its logical and full path, its files, and the folders and
    /// volumes those files lie on.
    /// </summary>
    public class VssComponentDescriptor
    {
        public VssComponentDescriptor(IVssWMComponent component)
        {
            LogicalPath = component.LogicalPath;
            FullPath = component.GetFullPath();
            Files = component.Files;
            AffectedPaths = Files.Select(file => file.GetExpandedPath()).Distinct().ToList();
            AffectedVolumes = Files.Select(file => file.GetAffectedVolume()).Distinct().ToList();
        }

        public string LogicalPath { get; private set; }

        /// <summary>"\" + logical path + "\" + component name.</summary>
        public string FullPath { get; private set; }

        public IList<VssWMFileDescriptor> Files { get; private set; }

        public IList<string> AffectedPaths { get; private set; }

        /// <summary>Unique volume names (\\?\Volume{guid}\) of the volumes holding the files.</summary>
        public IList<string> AffectedVolumes { get; private set; }
    }
}
