using System;
using System.Xml.Serialization;

namespace PelreRix.WS.V1 {
    /// <summary>
    /// Type of NsArrayUpgradeType enumeration
    /// </summary>
    [Serializable]
    public enum NsArrayUpgradeType {
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("offline")]
        OFFLINE,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("invalid")]
        INVALID,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("online")]
        ONLINE,
    }
}
