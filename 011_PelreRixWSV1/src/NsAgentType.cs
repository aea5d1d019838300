using System;
using System.Xml.Serialization;

namespace PelreRix.WS.V1 {
    /// <summary>
    /// Type of NsAgentType enumeration
    /// </summary>
    [Serializable]
    public enum NsAgentType {
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("smis")]
        SMIS,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("vvol")]
        VVOL,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("openstack")]
        OPENSTACK,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("openstackv2")]
        OPENSTACKV2,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("none")]
        NONE,
    }
}
