/*
 * Carries a response status made of a generic error, its message, a connection-ok flag and a
 * connection message, built on GroupMgmtObject. Each of the four properties reads its backing
 * field only after the base reports that field populated under its key constant. It writes the
 * field only while the base does not report the object immutable. Equals and GetHashCode skip
 * those checks and use the raw fields. ToString goes through appendFields, which writes name and
 * value pairs for populated fields only. The element order in serialized XML follows the Order
 * values 0 to 3 on the properties.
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
    public class NsGenericResp : GroupMgmtObject
    {
        /// <summary>
        /// Each key is shared by the populated-state lookup, the MissingFieldException message and
        /// the ToString label, so changing one key changes all three.
        /// </summary>
        public static readonly String GENERIC_ERROR = StringConstants.STR_generic_error;
        public static readonly String GENERIC_ERROR_MESSAGE = StringConstants.STR_generic_error_message;
        public static readonly String CONN_STATUS_OK = StringConstants.STR_conn_status_ok;
        public static readonly String CONN_MESSAGE = StringConstants.STR_conn_message;
        protected String generic_errorField;
        protected String generic_error_messageField;
        protected Nullable<bool> conn_status_okField;
        protected String conn_messageField;

        public NsGenericResp()
            : base()
        {
        }
        /// <summary>
        /// Assigns the fields directly in parameter order, which bypasses the setters and their
        /// immutability check.
        /// </summary>
        public NsGenericResp(String generic_errorField, String generic_error_messageField, Nullable<bool> conn_status_okField, String conn_messageField)
            : base()
        {
            this.generic_errorField = generic_errorField;
            this.generic_error_messageField = generic_error_messageField;
            this.conn_status_okField = conn_status_okField;
            this.conn_messageField = conn_messageField;
        }
        [XmlElement(ElementName = StringConstants.STR_generic_error, IsNullable = true, Order = 0)]
        public String GenericError
        {
            get
            {
                // Throws instead of returning null, so a caller can tell an absent error field
                // from one that is populated with null.
                if (!IsPopulated(GENERIC_ERROR))
                    throw new MissingFieldException(GENERIC_ERROR);
                return generic_errorField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsGenericResp).Name);
                this.generic_errorField = value;
            }
        }
        [XmlElement(ElementName = StringConstants.STR_generic_error_message, IsNullable = true, Order = 1)]
        public String GenericErrorMessage
        {
            get
            {
                if (!IsPopulated(GENERIC_ERROR_MESSAGE))
                    throw new MissingFieldException(GENERIC_ERROR_MESSAGE);
                return generic_error_messageField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsGenericResp).Name);
                this.generic_error_messageField = value;
            }
        }
        /// <summary>
        /// A flag that is populated but null differs from false: the getter returns null, and
        /// ToString prints the null marker.
        /// </summary>
        [XmlElement(ElementName = StringConstants.STR_conn_status_ok, IsNullable = true, Order = 2)]
        public Nullable<bool> ConnStatusOk
        {
            get
            {
                if (!IsPopulated(CONN_STATUS_OK))
                    throw new MissingFieldException(CONN_STATUS_OK);
                return conn_status_okField;
            }
            set
            {
                // Once the base reports the object immutable, every setter in this class throws
                // and names this type.
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsGenericResp).Name);
                this.conn_status_okField = value;
            }
        }
        [XmlElement(ElementName = StringConstants.STR_conn_message, IsNullable = true, Order = 3)]
        public String ConnMessage
        {
            get
            {
                if (!IsPopulated(CONN_MESSAGE))
                    throw new MissingFieldException(CONN_MESSAGE);
                return conn_messageField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsGenericResp).Name);
                this.conn_messageField = value;
            }
        }
        /// <summary>
        /// Each comparison reads a backing field, so an unpopulated field on either object does not
        /// make this throw. Fields are checked in declaration order, and the first mismatch returns
        /// false without reading the rest.
        /// </summary>
        public override bool Equals(Object thatobject)
        {
            // The GetType equality check means a subclass instance never equals a plain
            // NsGenericResp.
            if (thatobject == null || this.GetType() != thatobject.GetType())
                return false;
            NsGenericResp thatnsgenericresp = (NsGenericResp)thatobject;
            // Compare string generic_error
            if (!CompareBaseTypes(this.generic_errorField, thatnsgenericresp.generic_errorField))
            {
                return false;
            }
            // Compare string generic_error_message
            if (!CompareBaseTypes(this.generic_error_messageField, thatnsgenericresp.generic_error_messageField))
            {
                return false;
            }
            // Compare bool? conn_status_ok
            if (!CompareBaseTypes(this.conn_status_okField, thatnsgenericresp.conn_status_okField))
            {
                return false;
            }
            // Compare string conn_message
            if (!CompareBaseTypes(this.conn_messageField, thatnsgenericresp.conn_messageField))
            {
                return false;
            }
            return true;
        }
         /// <summary>
         /// Hashes the raw fields without the populated checks, so it never throws.
         /// </summary>
         public override int GetHashCode()
        {
            return new {
                generic_errorField,
                generic_error_messageField,
                conn_status_okField,
                conn_messageField
            }.GetHashCode();
        }
        public override String ToString()
        {
            StringBuilder buffer = new StringBuilder ();
            this.appendFields(buffer, StringConstants.STR_COMMA);
            return buffer.ToString();
        }
        /// <summary>
        /// Appends to the given builder and returns it. Each populated field adds its key, the
        /// equal constant and its value, and every block except the last adds a separator after it.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, String FieldSeparator)
        {
            if (IsPopulated(GENERIC_ERROR)) {
                buffer.Append(GENERIC_ERROR);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append((this.generic_errorField != null) ? this.generic_errorField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(GENERIC_ERROR_MESSAGE)) {
                buffer.Append(GENERIC_ERROR_MESSAGE);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append((this.generic_error_messageField != null) ? this.generic_error_messageField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            // HasValue chooses between the flag's own text, for example True for a true value, and
            // the null marker constant.
            if (IsPopulated(CONN_STATUS_OK)) {
                buffer.Append(CONN_STATUS_OK);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append((this.conn_status_okField.HasValue)  ? conn_status_okField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            // No separator follows this last block. So the output ends with a separator whenever a
            // populated field comes before an unpopulated connection message. For example, with
            // only generic_error populated, the output is its key, the equal constant, its value
            // and the separator.
            if (IsPopulated(CONN_MESSAGE)) {
                buffer.Append(CONN_MESSAGE);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append((this.conn_messageField != null) ? this.conn_messageField.ToString() : StringConstants.STR_null);
            }
            return buffer;
        }
    }
}
