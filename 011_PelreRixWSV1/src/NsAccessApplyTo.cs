using System;
using System.Xml.Serialization;

namespace PelreRix.WS.V1 {
    /// <summary>
    /// Type of NsAccessApplyTo enumeration
    /// </summary>
    [Serializable]
    public enum NsAccessApplyTo {
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("volume")]
        VOLUME,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("pe")]
        PE,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("vvol_volume")]
        VVOL_VOLUME,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("vvol_snapshot")]
        VVOL_SNAPSHOT,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("snapshot")]
        SNAPSHOT,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("both")]
        BOTH,
    }
}
