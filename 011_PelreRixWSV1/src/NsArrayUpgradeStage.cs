using System;
using System.Xml.Serialization;

namespace PelreRix.WS.V1 {
    /// <summary>
    /// Type of NsArrayUpgradeStage enumeration
    /// </summary>
    [Serializable]
    public enum NsArrayUpgradeStage {
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("prepare")]
        PREPARE,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("mixed_generation")]
        MIXED_GENERATION,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("final_upgrade")]
        FINAL_UPGRADE,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("disable_mirror")]
        DISABLE_MIRROR,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("drive_migration")]
        DRIVE_MIGRATION,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("enable_mirror")]
        ENABLE_MIRROR,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("finish")]
        FINISH,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("none")]
        NONE,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("new_generation")]
        NEW_GENERATION,
    }
}
