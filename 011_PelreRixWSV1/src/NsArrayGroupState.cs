using System;
using System.Xml.Serialization;

namespace PelreRix.WS.V1 {
    /// <summary>
    /// Type of NsArrayGroupState enumeration
    /// </summary>
    [Serializable]
    public enum NsArrayGroupState {
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("invalid")]
        INVALID,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("initialized")]
        INITIALIZED,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("unused")]
        UNUSED,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("removing")]
        REMOVING,
    }
}
