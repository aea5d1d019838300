//-----------------------------------------------------------------------
//
// Design comments : Encapsulates the alvivia snapshot collection object with application aware snapshot
//                  datastructures
//
//         
//-----------------------------------------------------------------------
using System;

namespace Alvivia.Powershell.DataObjects
{
    using System.Collections.Generic;

    /// <summary>
    /// PowerShell output object for an application-aware snapshot collection. Name, host, database,
    /// IP and application fields start as the placeholder string rather than null.
    /// </summary>
    public class NimDatabaseSnapshot
    {
        //This is mainly for pipelining when NimDatabaseSnapshot is used.
        //Its a hack to some extent.
        public static string INITIAL_STRING_VALUE = "Unknown";

        /// <summary>
        /// Gets or sets Snapshot collection identifier.
        /// </summary>
        public string SnapShotCollectionName { get; set; }

        /// <summary>
        /// Gets or sets Snapshot Collection unique ID .
        /// </summary>
        public string SnapShotCollectionID { get; set; }

        /// <summary>
        /// Gets or sets Volume Collection for which the snapshot collection belongs.
        /// </summary>
        public string VolumeCollectionName { get; set; }

        /// <summary>
        /// Gets or sets application type.
        /// </summary>
        public string Application { get; set; }

        /// <summary>
        /// Gets or sets true/false for app awareness for the specific application.
        /// </summary>
        public bool AppAware { get; set; }

        /// <summary>
        /// Gets or sets database instance name.
        /// </summary>
        public string DbInstanceName { get; set; }

        /// <summary>
        /// Gets or sets database name.
        /// </summary>
        public string DbName { get; set; }

        /// <summary>
        /// Gets or sets database host name.
        /// </summary>
        public string DbHostName { get; set; }

        /// <summary>
        /// Gets or sets a group management IP address.
        /// </summary>
        public string ArrayMgmtIP { get; set; }

        /// <summary>
        /// Gets or sets database snapshot collection creation time.
        /// </summary>
        public DateTime CreationTime { get; set; }

        /// <summary>
        /// Gets or sets true/false for whether the snapshot was taken through VSS.
        /// </summary>
        public bool VSS { get; set; }

        /// <summary>
        /// Gets or sets true/false for snap info on whether to verify the backup.
        /// </summary>
        public bool VerifiyBackup { get; set; }

        /// <summary>
        /// Gets or sets true/false for snap info on whether to skip DB verification.
        /// </summary>
        public bool SkipDatabaseVerification { get; set; }

        /// <summary>
        /// Gets or sets the list of app consistent snapshot objects that were protected
        /// </summary>
        public List<string> AppConsistentObjects { get; set; }

        /// <summary>
        /// Gets or sets number of snapshots contained in the collection.
        /// </summary>
        public long SnapshotCount { get; set; }

        //SPZ- These are added for SPZ replica output
        /// <summary>
        /// Gets or sets true/false by checking replica property.
        /// </summary>
        public bool IsReplica { get; set; }

        /// <summary>
        /// Gets or sets the name of peer Pool in upstream Group - for SPZ.
        /// </summary>
        public string SyncRepl_PoolName { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="NimDatabaseSnapshot"/> class.
        /// </summary>
        public NimDatabaseSnapshot()
        {
            // CreationTime, the boolean flags, SnapshotCount and SnapShotCollectionID keep their
            // default values. Only the string fields listed here get the placeholder.
            this.SnapShotCollectionName = Alvivia.Powershell.DataObjects.NimDatabaseSnapshot.INITIAL_STRING_VALUE;
            this.VolumeCollectionName = Alvivia.Powershell.DataObjects.NimDatabaseSnapshot.INITIAL_STRING_VALUE;
            this.DbHostName = Alvivia.Powershell.DataObjects.NimDatabaseSnapshot.INITIAL_STRING_VALUE;
            this.DbName = Alvivia.Powershell.DataObjects.NimDatabaseSnapshot.INITIAL_STRING_VALUE;
            this.ArrayMgmtIP = Alvivia.Powershell.DataObjects.NimDatabaseSnapshot.INITIAL_STRING_VALUE;
            this.Application = Alvivia.Powershell.DataObjects.NimDatabaseSnapshot.INITIAL_STRING_VALUE;
            // Starts as an empty list rather than null, so callers can add to it straight away.
            this.AppConsistentObjects = new List<string>();
        }



    }
}
