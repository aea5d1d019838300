using System;
using System.Xml.Serialization;

namespace PelreRix.WS.V1 {
    /// <summary>
    /// Type of NsAccessProtocol enumeration
    /// </summary>
    [Serializable]
    public enum NsAccessProtocol {
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("iscsi")]
        ISCSI,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("fc")]
        FC,
    }
}
