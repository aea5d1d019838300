using System;
using System.Xml.Serialization;

namespace PelreRix.WS.V1 {
    /// <summary>
    /// Type of NsALUA enumeration
    /// </summary>
    [Serializable]
    public enum NsALUA {
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("logical_block_dependent")]
        LOGICAL_BLOCK_DEPENDENT,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("offline")]
        OFFLINE,

        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("active_optimized")]
        ACTIVE_OPTIMIZED,

        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("standby")]
        STANDBY,

        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("transitioning")]
        TRANSITIONING,

        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("unavailable")]
        UNAVAILABLE,

        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("invalid")]
        INVALID,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("active_non_optimized")]
        ACTIVE_NON_OPTIMIZED,
    }
}
