using System;
using System.Xml.Serialization;

namespace PelreRix.WS.V1 {
    /// <summary>
    /// Type of NsAlarmSeverityLevel enumeration
    /// </summary>
    [Serializable]
    public enum NsAlarmSeverityLevel {
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("critical")]
        CRITICAL,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("warning")]
        WARNING,
    }
}
