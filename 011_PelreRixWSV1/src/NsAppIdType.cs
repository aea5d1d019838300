using System;
using System.Xml.Serialization;

namespace PelreRix.WS.V1 {
    /// <summary>
    /// Type of NsAppIdType enumeration
    /// </summary>
    [Serializable]
    public enum NsAppIdType {
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("exchange_dag")]
        EXCHANGE_DAG,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("sql2012")]
        SQL2012,

        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("sql2014")]
        SQL2014,

        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("inval")]
        INVAL,

        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("sql2005")]
        SQL2005,

        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("sql2016")]
        SQL2016,

        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("exchange")]
        EXCHANGE,

        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("sql2017")]
        SQL2017,

        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("sql2008")]
        SQL2008,
        
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum("hyperv")]
        HYPERV,
    }
}
