using System;
using System.Xml.Serialization;

namespace PelreRix.WS.V1 {
    /// <summary>
    /// Type of NsArrayStatus enumeration
    /// </summary>
    [Serializable]
    public enum NsArrayStatus {
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("unreachable")]
        UNREACHABLE,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("reachable")]
        REACHABLE,
    }
}
