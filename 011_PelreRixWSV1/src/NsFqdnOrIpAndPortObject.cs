/*
 * Holds a syslog server name or address and a port as one value object built on GroupMgmtObject.
 * Each public property guards its backing field. Reading needs the base to report the field
 * populated under its key constant, and writing is refused once the base reports the object
 * immutable. Equals and GetHashCode use the raw fields. ToString lists only the populated fields
 * as name and value pairs through appendFields.
 */
using System;
using System.Text;
using System.Xml.Serialization;

using System.Dynamic;

using RestSharp;

using PelreRix.WS.V1;

namespace PelreRix.WS.V1
{
    [Serializable()]
    public class NsFqdnOrIpAndPortObject : GroupMgmtObject
    {
        /// <summary>
        /// The same key string serves as the populated-state lookup key, the MissingFieldException
        /// message and the label in ToString output.
        /// </summary>
        public static readonly String SYSLOG_SERVER = StringConstants.STR_syslog_server;
        public static readonly String SYSLOG_PORT = StringConstants.STR_syslog_port;
        protected String syslog_serverField;
        protected Nullable<long> syslog_portField;

        public NsFqdnOrIpAndPortObject()
            : base()
        {
        }
        /// <summary>
        /// Assigns the backing fields directly, so the immutability check in the setters is not
        /// applied here.
        /// </summary>
        public NsFqdnOrIpAndPortObject(String syslog_serverField, Nullable<long> syslog_portField)
            : base()
        {
            this.syslog_serverField = syslog_serverField;
            this.syslog_portField = syslog_portField;
        }
        /// <summary>
        /// Order places this element before the port in serialized XML, and IsNullable lets a null
        /// value be written as an explicit nil element instead of being left out.
        /// </summary>
        [XmlElement(ElementName = StringConstants.STR_syslog_server, IsNullable = true, Order = 0)]
        public String SyslogServer
        {
            get
            {
                // A populated server that holds null is returned as null; only an unpopulated
                // field makes this throw.
                if (!IsPopulated(SYSLOG_SERVER))
                    throw new MissingFieldException(SYSLOG_SERVER);
                return syslog_serverField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsFqdnOrIpAndPortObject).Name);
                this.syslog_serverField = value;
            }
        }
        [XmlElement(ElementName = StringConstants.STR_syslog_port, IsNullable = true, Order = 1)]
        public Nullable<long> SyslogPort
        {
            get
            {
                if (!IsPopulated(SYSLOG_PORT))
                    throw new MissingFieldException(SYSLOG_PORT);
                return syslog_portField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsFqdnOrIpAndPortObject).Name);
                this.syslog_portField = value;
            }
        }
        /// <summary>
        /// Reads the backing fields, so comparing objects where either side lacks a populated field
        /// does not throw.
        /// </summary>
        public override bool Equals(Object thatobject)
        {
            // Requires the exact same runtime type, so an instance of a subclass never equals an
            // instance of this class, even when the fields match.
            if (thatobject == null || this.GetType() != thatobject.GetType())
                return false;
            NsFqdnOrIpAndPortObject thatnsfqdnoripandportobject = (NsFqdnOrIpAndPortObject)thatobject;
            // Compare string syslog_server
            if (!CompareBaseTypes(this.syslog_serverField, thatnsfqdnoripandportobject.syslog_serverField))
            {
                return false;
            }
            // Compare long? syslog_port
            if (!CompareBaseTypes(this.syslog_portField, thatnsfqdnoripandportobject.syslog_portField))
            {
                return false;
            }
            return true;
        }
         public override int GetHashCode()
        {
            // The anonymous type combines the hashes of both fields, and null fields hash without
            // throwing.
            return new {
                syslog_serverField,
                syslog_portField
            }.GetHashCode();
        }
        public override String ToString()
        {
            StringBuilder buffer = new StringBuilder ();
            this.appendFields(buffer, StringConstants.STR_COMMA);
            return buffer.ToString();
        }
        private StringBuilder appendFields(StringBuilder buffer, String FieldSeparator)
        {
            // A separator follows only the server pair. So when the server is populated and the
            // port is not, the output ends with the separator.
            if (IsPopulated(SYSLOG_SERVER)) {
                buffer.Append(SYSLOG_SERVER);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append((this.syslog_serverField != null) ? this.syslog_serverField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(SYSLOG_PORT)) {
                buffer.Append(SYSLOG_PORT);
                buffer.Append(StringConstants.STR_equal);
                // A port with no value prints the null marker constant instead of an empty string.
                buffer.Append((this.syslog_portField.HasValue)  ? syslog_portField.ToString() : StringConstants.STR_null);
            }
            return buffer;
        }
    }
}
