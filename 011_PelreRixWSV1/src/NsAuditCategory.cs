using System;
using System.Xml.Serialization;

namespace PelreRix.WS.V1 {
    /// <summary>
    /// Type of NsAuditCategory enumeration
    /// </summary>
    [Serializable]
    public enum NsAuditCategory {
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("data_protection")]
        DATA_PROTECTION,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("system_configuration")]
        SYSTEM_CONFIGURATION,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("software_update")]
        SOFTWARE_UPDATE,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("user_access")]
        USER_ACCESS,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("data_access")]
        DATA_ACCESS,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("data_provisioning")]
        DATA_PROVISIONING,
    }
}
