using System;
using System.Xml.Serialization;

namespace PelreRix.WS.V1 {
    /// <summary>
    /// Type of NsAppServerType enumeration
    /// </summary>
    [Serializable]
    public enum NsAppServerType {
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("vss")]
        VSS,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("vmware")]
        VMWARE,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("cisco")]
        CISCO,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("container_node")]
        CONTAINER_NODE,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("stack_vision")]
        STACK_VISION,
    }
}
