namespace PelreRix.WS
{
    /// <summary>
    /// Centralized literal resources for matching (i.e. stuff from that microsoft will not let us have as const strings.
    /// </summary>
    internal static class StringConstants
    {
        /// <summary>
        /// Constant string for comma
        /// </summary>
        public static readonly string STR_COMMA = ",";

        /// <summary>
        /// Constant string for space
        /// </summary>
        public static readonly string STR_SPACE = " ";

        /// <summary>
        /// Constant string for null
        /// </summary>
        public static readonly string STR_null = "null";

        /// <summary>
        /// Constant string for equals sign
        /// </summary>
        public static readonly string STR_equal = "=";

        /// <summary>
        /// Constant string for colon
        /// </summary>
        public static readonly string STR_colon = ":";

        /// <summary>
        /// Constant string for double quote
        /// </summary>
        public static readonly string STR_DQuote = "\"";

        /// <summary>
        /// Wire names used in [XmlElement] attributes, so they must be const.
        /// </summary>
        public const string STR_syslog_server = "syslog_server";
        public const string STR_syslog_port = "syslog_port";
        public const string STR_generic_error = "generic_error";
        public const string STR_generic_error_message = "generic_error_message";
        public const string STR_conn_status_ok = "conn_status_ok";
        public const string STR_conn_message = "conn_message";
    }
}
