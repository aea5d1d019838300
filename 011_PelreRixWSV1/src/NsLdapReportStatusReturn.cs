/*
 * Carries a status report of four nullable values (an enabled flag, good/bad flags for a local and
 * a remote service, and a remote status string) as an XML-serializable GroupMgmtObject. It follows
 * the same scheme as the session record: getters throw MissingFieldException for unpopulated
 * fields, setters are blocked once IsImmutable is true, Equals and GetHashCode work on the raw
 * backing fields, and ToString lists populated fields in XML order.
 */
using System;
using System.Text;
using System.Xml.Serialization;

namespace PelreRix.WS.V1 {
    [Serializable()]
    public class NsLdapReportStatusReturn : GroupMgmtObject {
        /// <summary>
        /// Each flag is bool?, so null is a separate value from false; in the XML output a null
        /// becomes a nil element rather than false.
        /// </summary>
        protected bool? enabledField;
        protected bool? local_service_status_goodField;
        protected bool? remote_service_status_goodField;
        /// <summary>
        /// Free text with no format check; it is stored, compared and printed exactly as given.
        /// </summary>
        protected string remote_service_statusField;

        // The default constructor
        public NsLdapReportStatusReturn() { }

        // Convenience constructor to create an entire object using default constructors
        public NsLdapReportStatusReturn(bool? enabledField, bool? local_service_status_goodField, bool? remote_service_status_goodField, string remote_service_statusField) {
            // Writes the backing fields directly, so IsImmutable is not consulted here.
            this.enabledField = enabledField;
            this.local_service_status_goodField = local_service_status_goodField;
            this.remote_service_status_goodField = remote_service_status_goodField;
            this.remote_service_statusField = remote_service_statusField;
        }

        [XmlElement(ElementName = "enabled", IsNullable = true, Order = 0)]
        public bool? Enabled {
            get {
                // A populated flag can still come back null, so test HasValue before reading
                // Value.
                if (!IsPopulated(ENABLED)) { throw new MissingFieldException(ENABLED); }
                return enabledField;
            }
            set {
                // The exception names the class, not the property that was written.
                if (IsImmutable()) throw new ImmutableObjectException(typeof(NsLdapReportStatusReturn).Name);
                enabledField = value;
            }
        }

        [XmlElement(ElementName = "local_service_status_good", IsNullable = true, Order = 1)]
        public bool? LocalServiceStatusGood {
            get {
                if (!IsPopulated(LOCAL_SERVICE_STATUS_GOOD)) { throw new MissingFieldException(LOCAL_SERVICE_STATUS_GOOD); }
                return local_service_status_goodField;
            }
            set {
                if (IsImmutable()) throw new ImmutableObjectException(typeof(NsLdapReportStatusReturn).Name);
                local_service_status_goodField = value;
            }
        }

        [XmlElement(ElementName = "remote_service_status_good", IsNullable = true, Order = 2)]
        public bool? RemoteServiceStatusGood {
            get {
                if (!IsPopulated(REMOTE_SERVICE_STATUS_GOOD)) { throw new MissingFieldException(REMOTE_SERVICE_STATUS_GOOD); }
                return remote_service_status_goodField;
            }
            set {
                if (IsImmutable()) throw new ImmutableObjectException(typeof(NsLdapReportStatusReturn).Name);
                remote_service_status_goodField = value;
            }
        }

        [XmlElement(ElementName = "remote_service_status", IsNullable = true, Order = 3)]
        public string RemoteServiceStatus {
            get {
                if (!IsPopulated(REMOTE_SERVICE_STATUS)) { throw new MissingFieldException(REMOTE_SERVICE_STATUS); }
                return remote_service_statusField;
            }
            set {
                if (IsImmutable()) throw new ImmutableObjectException(typeof(NsLdapReportStatusReturn).Name);
                remote_service_statusField = value;
            }
        }

        /// <summary>
        /// Every backing field is read, so an unset field on either side does not make Equals
        /// throw.
        /// </summary>
        public override bool Equals(object thatobject) {
            // Test to exit as soon as possible
            if (thatobject == null || GetType() != thatobject.GetType()) return false;

            // Cast to access the object
            NsLdapReportStatusReturn thatNsLdapReportStatusReturn = (NsLdapReportStatusReturn)thatobject;
            // Checking for the object fields
            if (!CompareBaseTypes(enabledField, thatNsLdapReportStatusReturn.enabledField)) { return false; }
            // The checks stop at the first mismatch.
            if (!CompareBaseTypes(local_service_status_goodField, thatNsLdapReportStatusReturn.local_service_status_goodField)) { return false; }
            // The order of these checks does not change the result, only how early a mismatch
            // returns.
            if (!CompareBaseTypes(remote_service_status_goodField, thatNsLdapReportStatusReturn.remote_service_status_goodField)) { return false; }
            if (!CompareBaseTypes(remote_service_statusField, thatNsLdapReportStatusReturn.remote_service_statusField)) { return false; }

            // Populated state is not part of the comparison, only the four stored values and the
            // exact runtime type.
            return true;
        }

        public override int GetHashCode() {
            // The default comparer hashes a null bool? as 0, the same as false. Two reports that
            // differ only by null versus false in one flag therefore get the same hash, which is
            // allowed for a hash but means that difference never spreads the values.
            return new { enabledField, local_service_status_goodField, remote_service_status_goodField, remote_service_statusField }.GetHashCode();
        }

        /// <summary>
        /// Method to provide a string dump of the current object.
        /// </summary>
        /// <returns>String representation of the current object.</returns>
        public override string ToString() {
            StringBuilder builder = new StringBuilder();
            // STR_COMMA is the separator between entries; the builder returned by appendFields is
            // the same one read here.
            appendFields(builder, StringConstants.STR_COMMA);
            return builder.ToString();
        }

        /// <summary>
        /// Appends name, STR_equal and value (or STR_null) for each populated field, in XML order.
        /// For example, with only enabled and local_service_status_good populated, the output ends
        /// with a separator, because only remote_service_status omits one.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator) {
            if (IsPopulated(ENABLED)) {
                buffer.Append(ENABLED);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(enabledField == null ? StringConstants.STR_null : enabledField.ToString());
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(LOCAL_SERVICE_STATUS_GOOD)) {
                buffer.Append(LOCAL_SERVICE_STATUS_GOOD);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(local_service_status_goodField == null ? StringConstants.STR_null : local_service_status_goodField.ToString());
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(REMOTE_SERVICE_STATUS_GOOD)) {
                buffer.Append(REMOTE_SERVICE_STATUS_GOOD);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(remote_service_status_goodField == null ? StringConstants.STR_null : remote_service_status_goodField.ToString());
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(REMOTE_SERVICE_STATUS)) {
                buffer.Append(REMOTE_SERVICE_STATUS);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(remote_service_statusField == null ? StringConstants.STR_null : remote_service_statusField.ToString());
            }

            // Returning the builder allows chaining, though ToString does not use the return
            // value.
            return buffer;
        }


        /// <summary>
        /// Used as IsPopulated keys, exception messages and ToString labels; they are kept
        /// separately from the XmlElement names and must be changed alongside them.
        /// </summary>
        public static readonly string ENABLED = "enabled";
        public static readonly string LOCAL_SERVICE_STATUS_GOOD = "local_service_status_good";
        public static readonly string REMOTE_SERVICE_STATUS_GOOD = "remote_service_status_good";
        public static readonly string REMOTE_SERVICE_STATUS = "remote_service_status";
    }
}
