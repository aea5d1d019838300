using System;
using System.Xml.Serialization;

namespace PelreRix.WS.V1 {
    /// <summary>
    /// Type of NsArrayRole enumeration
    /// </summary>
    [Serializable]
    public enum NsArrayRole {
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("leader")]
        LEADER,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("non_member")]
        NON_MEMBER,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("invalid")]
        INVALID,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("backup_leader")]
        BACKUP_LEADER,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("member")]
        MEMBER,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("failed")]
        FAILED,
    }
}
