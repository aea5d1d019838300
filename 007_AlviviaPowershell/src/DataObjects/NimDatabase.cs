/*
 * Describes one database: its name, instance, type, version and files, its host and array volumes,
 * its volume collection and its snapshot options. The constructor sets the volume collection and
 * array names to the shared "Unknown" marker and creates empty lists, so a new object starts with
 * empty lists rather than null ones.
 */
using System.Collections.Generic;

namespace Alvivia.Powershell.DataObjects
{
    public class NimDatabase
    {
        /// <summary>
        /// Public, static and not readonly, so a change made anywhere alters the marker for every
        /// object built after it.
        /// </summary>
        public static string INITIAL_STRING_VALUE = "Unknown";

        IList<NimbleVolume> _volumes;
        IList<PelreRix.WS.V1.NsVolumeSummary> arrayVolumes;
        public string DbName { get; set; }
        public string DbInstanceName { get; set; }
        public string DbType { get; set; }
        public string DbVersion { get; set; }
        public bool DbClusterEnabled { get; set; }
        public long SnapCollCount { get; set; }
        public long DbHostVolumeCount { get; set; }
        public string VolCollName {get; set;}
        public long VolumeCountInVolcoll { get; set; }
        public List<string> DbFiles { get; set; }
        public string DbArrayName { get; set; }
        /// <summary>
        /// Backed by _volumes; the setter replaces the whole list reference instead of copying its
        /// items.
        /// </summary>
        public IList<NimbleVolume> DbHostVolumes
        {
            get { return _volumes; }
            set { _volumes = value; }
        }

        /// <summary>
        /// Backed by arrayVolumes, with the same reference-replacing setter as DbHostVolumes.
        /// </summary>
        public IList<PelreRix.WS.V1.NsVolumeSummary> DbArrayVolumes
        {
            get { return arrayVolumes; }
            set { arrayVolumes = value; }
        }

        public bool AppConsistency { get; set; }
        public bool ReplicationEnable { get; set; }
        public bool Verify { get; set; }

        public NimDatabase()
        {
            VolCollName= INITIAL_STRING_VALUE;
            DbArrayName = INITIAL_STRING_VALUE;
            DbFiles = new List<string>();
            DbHostVolumes = new List<NimbleVolume>();
            DbArrayVolumes = new List<PelreRix.WS.V1.NsVolumeSummary>();
        }
    }
}
