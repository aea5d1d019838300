using System;
using System.Xml.Serialization;

namespace PelreRix.WS.V1 {
    /// <summary>
    /// Type of NsArrayUpgradeState enumeration
    /// </summary>
    [Serializable]
    public enum NsArrayUpgradeState {
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("abort_failed")]
        ABORT_FAILED,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("precheck")]
        PRECHECK,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("in_progress")]
        IN_PROGRESS,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("paused")]
        PAUSED,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("aborted")]
        ABORTED,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("aborting")]
        ABORTING,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("started")]
        STARTED,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("none")]
        NONE,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("failed")]
        FAILED,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("awaiting_next_stage")]
        AWAITING_NEXT_STAGE,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("complete")]
        COMPLETE,
    }
}
