using System;
using System.Xml.Serialization;

namespace PelreRix.WS.V1 {
    /// <summary>
    /// Type of NsApiSeverityLevel enumeration
    /// </summary>
    [Serializable]
    public enum NsApiSeverityLevel {
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("warn")]
        WARN,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("debug")]
        DEBUG,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("error")]
        ERROR,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("fatal")]
        FATAL,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("info")]
        INFO,
    }
}
