using System;
using System.Xml.Serialization;

namespace PelreRix.WS.V1 {
    /// <summary>
    /// Type of NsAppSyncType enumeration
    /// </summary>
    [Serializable]
    public enum NsAppSyncType {
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("vss")]
        VSS,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("vmware")]
        VMWARE,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("none")]
        NONE,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("generic")]
        GENERIC,
    }
}
