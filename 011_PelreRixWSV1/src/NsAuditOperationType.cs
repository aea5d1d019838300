using System;
using System.Xml.Serialization;

namespace PelreRix.WS.V1 {
    /// <summary>
    /// Type of NsAuditOperationType enumeration
    /// </summary>
    [Serializable]
    public enum NsAuditOperationType {
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("other")]
        OTHER,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("read")]
        READ,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("create")]
        CREATE,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("update")]
        UPDATE,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("delete")]
        DELETE,
    }
}
