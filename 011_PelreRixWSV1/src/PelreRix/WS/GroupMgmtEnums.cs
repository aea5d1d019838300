using System;
using System.Xml.Serialization;

namespace PelreRix.WS
{
    /// <summary>Type of log to use</summary>
    public enum GroupMgmtClientLogType
    {
        /// <summary>Debug log type (voluminous)</summary>
        Debug, 

        /// <summary>Trace log type (moderately voluminous)</summary>
        Trace
    }

    #region Search enums

    /// <summary>
    /// Logical operators supported by filters.
    /// The values must match those on the server side.
    /// </summary>
    [Serializable]
    public enum LogicalOperator
    {
        /// <summary>Logical AND</summary>
        [XmlEnum("and")]
        AND,

        /// <summary>Logical OR</summary>
        [XmlEnum("or")]
        OR
    }

    /// <summary>
    /// Single (or comparison) operators supported by filters.
    /// The values must match those on the server side.
    /// </summary>
    [Serializable]
    public enum SingleOperator
    {
        // Used primarily for strings
        /// <summary>Case insensitive contains</summary>
        [XmlEnum("iContains")]
        ICONTAINS,

        /// <summary>Case sensitive contains</summary>
        [XmlEnum("contains")]
        CONTAINS,

        /// <summary>In set</summary>
        [XmlEnum("inSet")]
        IN_SET,

        /// <summary>Not in set</summary>
        [XmlEnum("notInSet")]
        NOT_IN_SET,

        // Used for strings and Numbers
        /// <summary>Case insensitive equals</summary>
        [XmlEnum("iEquals")]
        IEQUALS,

        /// <summary>Also used for string and number</summary>
        [XmlEnum("equals")]
        EQUALS,

        /// <summary>Also used for string and number</summary>
        [XmlEnum("notEqual")]
        NOT_EQUAL,

        /// <summary>Case insensitive not equal</summary>
        [XmlEnum("iNotEqual")]
        INOT_EQUAL,

        /// <summary>Between inclusive</summary>
        [XmlEnum("betweenInclusive")]
        BETWEEN_INCLUSIVE,

        /// <summary>Between</summary>
        [XmlEnum("between")]
        BETWEEN,
 
        // Used primarily for numbers
        /// <summary>Greater than or equals</summary>
        [XmlEnum("greaterOrEqual")]
        GREATER_OR_EQUAL,
        
        /// <summary>Greater than</summary>
        [XmlEnum("greaterThan")]
        GREATER_THAN,

        /// <summary>Less than or equals</summary>
        [XmlEnum("lessOrEqual")]
        LESS_OR_EQUAL,

        /// <summary>Less than</summary>
        [XmlEnum("lessThan")]
        LESS_THAN,

        /// <summary>Regular expression</summary>
        [XmlEnum("regexp")]
        REGEXP,

        /// <summary>Starts with</summary>
        [XmlEnum("startsWith")]
        objectStartsWith
    }

    #endregion Search enums
}
