/*
 * Plain data holders for one snapshot: its volume, its collection, its creation time, its pool and
 * its backup and consistency flags, plus two arrays of application objects.
 * AlviviaAppMetadataObject wraps one application object string.
 */
using System;
using System.Net;

namespace Alvivia.Powershell.DataObjects
{
    public class AlviviaSnapshot
    {
        public IPAddress GroupMgmtIP { get; set; }
        public string Name { get; set; }
        public DateTime CreationTime { get; set; }
        public string AlviviaVolumeName { get; set; }
        public string SnapshotCollectionName { get; set; }
        public bool VSS { get; set; }
        public bool VerifyBackup { get; set; }
        public bool SkipDatabaseVerification { get; set; }
        public string Application { get; set; }
        /// <summary>
        /// Application objects are kept in two arrays by consistency type; either array may be left
        /// null, since nothing here sets them.
        /// </summary>
        public AlviviaAppMetadataObject[] AppConsistentObjects { get; set; }
        public AlviviaAppMetadataObject[] CrashConsistentObjects { get; set; }
        public string PoolName { get; set; }
        public bool OnlineSnapshot { get; set; }
        public bool WritableSnapshot { get; set; }
    }

    public class AlviviaAppMetadataObject
    {
        /// <summary>
        /// Only AppObject is set here; Name and Identifier stay null until assigned.
        /// </summary>
        public AlviviaAppMetadataObject(string appObject)
        {
            AppObject = appObject;
        }

        public string Name { get; set; }
        public string Identifier { get; set; }
        public string AppObject { get; set; }
        /// <summary>
        /// Returns the wrapped AppObject string, so an instance prints as that string.
        /// </summary>
        public override string ToString()
        {
            return AppObject;
        }
    }
}
