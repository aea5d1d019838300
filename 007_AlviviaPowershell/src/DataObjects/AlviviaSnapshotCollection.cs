/*
 * Data holder for one snapshot collection, grouping AlviviaSnapshot entries under a volume
 * collection name.
 */
using System;

namespace Alvivia.Powershell.DataObjects
{
    public class AlviviaSnapshotCollection
    {
        /// <summary>
        /// A string here, while AlviviaSnapshot holds its group management IP as an IPAddress.
        /// </summary>
        public string GroupMgmtIP { get; set; }
        public string Name { get; set; }
        public string VolumeCollectionName { get; set; }
        public DateTime CreationTime { get; set; }
        public AlviviaSnapshot[] Snapshots { get; set; }
        
        
        /// <summary>
        /// Starts as "NA" until a caller assigns an owner; the setter stores any value, including
        /// null.
        /// </summary>
        private string _syncReplOwner = "NA";
        public string SyncReplOwner 
        {
            get
            {
                return _syncReplOwner;
            }
            set
            {
                _syncReplOwner = value;
            }
        }
        
        public bool IsReplicated { get; set; }
    }
}
