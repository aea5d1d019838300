using System;
using System.Xml.Serialization;

namespace PelreRix.WS.V1 {
    /// <summary>
    /// Type of NsAlarmStatus enumeration
    /// </summary>
    [Serializable]
    public enum NsAlarmStatus {
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("acknowledged")]
        ACKNOWLEDGED,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("open")]
        OPEN,
    }
}
