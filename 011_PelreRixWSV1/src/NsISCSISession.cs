/*
 * Holds one session record of nine nullable values (identifiers, an initiator name, a connection
 * count, a key, initiator and target address strings and two digest flags) as an XML-serializable
 * object derived from GroupMgmtObject. Each public property guards its backing field: the getter
 * asks the base class whether that field is populated and throws MissingFieldException if not, and
 * the setter refuses writes once the base class reports the object immutable. Equals and
 * GetHashCode skip those guards and read the backing fields directly. ToString goes through
 * appendFields and lists only populated fields, and the static name strings link the guards, the
 * exception messages and that text dump.
 */
using System;
using System.Text;
using System.Xml.Serialization;

namespace PelreRix.WS.V1 {
    /// <summary>
    /// [Serializable] lets runtime formatters copy the protected backing fields; XmlSerializer
    /// ignores this attribute and works from the public read/write properties and their XmlElement
    /// attributes instead.
    /// </summary>
    [Serializable()]
    public class NsISCSISession : GroupMgmtObject {
        /// <summary>
        /// Whether a field counts as present is decided by IsPopulated, which is called with the
        /// matching name constant only and never with the field's value.
        /// </summary>
        protected string idField;
        protected string session_idField;
        protected string initiator_nameField;
        /// <summary>
        /// long? lets the count and the key be absent as well as hold any 64-bit value; no range
        /// check is made on assignment.
        /// </summary>
        protected long? num_connectionsField;
        protected long? pr_keyField;
        protected string initiator_ip_addrField;
        protected string target_ip_addrField;
        /// <summary>
        /// These flags have three states: null, true or false, and ToString writes a set value with
        /// the standard bool text True or False.
        /// </summary>
        protected bool? header_digest_enabledField;
        protected bool? data_digest_enabledField;

        // The default constructor
        public NsISCSISession() { }

        // Convenience constructor to create an entire object using default constructors
        public NsISCSISession(string idField, string session_idField, string initiator_nameField, long? num_connectionsField, long? pr_keyField, string initiator_ip_addrField, string target_ip_addrField, bool? header_digest_enabledField, bool? data_digest_enabledField) {
            // Assigns straight to the backing fields without going through the setters, so the
            // IsImmutable check never runs during construction.
            this.idField = idField;
            this.session_idField = session_idField;
            this.initiator_nameField = initiator_nameField;
            this.num_connectionsField = num_connectionsField;
            this.pr_keyField = pr_keyField;
            this.initiator_ip_addrField = initiator_ip_addrField;
            this.target_ip_addrField = target_ip_addrField;
            this.header_digest_enabledField = header_digest_enabledField;
            this.data_digest_enabledField = data_digest_enabledField;
        }

        /// <summary>
        /// The Order values 0 to 8 fix the element sequence XmlSerializer writes and reads. Once
        /// any member sets Order, every serialized member must set it, so a new property needs the
        /// next number. IsNullable = true makes a null value serialize as an element marked xsi:nil
        /// instead of being left out.
        /// </summary>
        [XmlElement(ElementName = "id", IsNullable = true, Order = 0)]
        public string Id {
            get {
                // Reading an unpopulated field throws instead of returning null, so code that
                // cannot be sure a field was set should call IsPopulated with the same constant
                // first.
                if (!IsPopulated(ID)) { throw new MissingFieldException(ID); }
                return idField;
            }
            set {
                // The exception carries the class name, not the property name, so its message does
                // not say which property was written.
                if (IsImmutable()) throw new ImmutableObjectException(typeof(NsISCSISession).Name);
                idField = value;
            }
        }

        [XmlElement(ElementName = "session_id", IsNullable = true, Order = 1)]
        public string SessionId {
            get {
                if (!IsPopulated(SESSION_ID)) { throw new MissingFieldException(SESSION_ID); }
                return session_idField;
            }
            set {
                if (IsImmutable()) throw new ImmutableObjectException(typeof(NsISCSISession).Name);
                session_idField = value;
            }
        }

        [XmlElement(ElementName = "initiator_name", IsNullable = true, Order = 2)]
        public string InitiatorName {
            get {
                if (!IsPopulated(INITIATOR_NAME)) { throw new MissingFieldException(INITIATOR_NAME); }
                return initiator_nameField;
            }
            set {
                if (IsImmutable()) throw new ImmutableObjectException(typeof(NsISCSISession).Name);
                initiator_nameField = value;
            }
        }

        /// <summary>
        /// ToString allows for a populated field that holds null, so callers should test HasValue
        /// on the returned value as well as relying on the populated check.
        /// </summary>
        [XmlElement(ElementName = "num_connections", IsNullable = true, Order = 3)]
        public long? NumConnections {
            get {
                if (!IsPopulated(NUM_CONNECTIONS)) { throw new MissingFieldException(NUM_CONNECTIONS); }
                return num_connectionsField;
            }
            set {
                if (IsImmutable()) throw new ImmutableObjectException(typeof(NsISCSISession).Name);
                num_connectionsField = value;
            }
        }

        [XmlElement(ElementName = "pr_key", IsNullable = true, Order = 4)]
        public long? PrKey {
            get {
                if (!IsPopulated(PR_KEY)) { throw new MissingFieldException(PR_KEY); }
                return pr_keyField;
            }
            set {
                if (IsImmutable()) throw new ImmutableObjectException(typeof(NsISCSISession).Name);
                pr_keyField = value;
            }
        }

        [XmlElement(ElementName = "initiator_ip_addr", IsNullable = true, Order = 5)]
        public string InitiatorIpAddr {
            get {
                if (!IsPopulated(INITIATOR_IP_ADDR)) { throw new MissingFieldException(INITIATOR_IP_ADDR); }
                return initiator_ip_addrField;
            }
            set {
                if (IsImmutable()) throw new ImmutableObjectException(typeof(NsISCSISession).Name);
                initiator_ip_addrField = value;
            }
        }

        [XmlElement(ElementName = "target_ip_addr", IsNullable = true, Order = 6)]
        public string TargetIpAddr {
            get {
                if (!IsPopulated(TARGET_IP_ADDR)) { throw new MissingFieldException(TARGET_IP_ADDR); }
                return target_ip_addrField;
            }
            set {
                if (IsImmutable()) throw new ImmutableObjectException(typeof(NsISCSISession).Name);
                target_ip_addrField = value;
            }
        }

        [XmlElement(ElementName = "header_digest_enabled", IsNullable = true, Order = 7)]
        public bool? HeaderDigestEnabled {
            get {
                if (!IsPopulated(HEADER_DIGEST_ENABLED)) { throw new MissingFieldException(HEADER_DIGEST_ENABLED); }
                return header_digest_enabledField;
            }
            set {
                if (IsImmutable()) throw new ImmutableObjectException(typeof(NsISCSISession).Name);
                header_digest_enabledField = value;
            }
        }

        [XmlElement(ElementName = "data_digest_enabled", IsNullable = true, Order = 8)]
        public bool? DataDigestEnabled {
            get {
                if (!IsPopulated(DATA_DIGEST_ENABLED)) { throw new MissingFieldException(DATA_DIGEST_ENABLED); }
                return data_digest_enabledField;
            }
            set {
                if (IsImmutable()) throw new ImmutableObjectException(typeof(NsISCSISession).Name);
                data_digest_enabledField = value;
            }
        }

        /// <summary>
        /// Fields are compared through the backing fields, not the public getters, so an unset
        /// field on either side does not make Equals throw. The exact GetType test means a subclass
        /// instance never equals a base instance.
        /// </summary>
        public override bool Equals(object thatobject) {
            // Test to exit as soon as possible
            if (thatobject == null || GetType() != thatobject.GetType()) return false;

            // Cast to access the object
            NsISCSISession thatNsISCSISession = (NsISCSISession)thatobject;
            // Checking for the object fields
            if (!CompareBaseTypes(idField, thatNsISCSISession.idField)) { return false; }
            // The checks run in field order and stop at the first difference.
            if (!CompareBaseTypes(session_idField, thatNsISCSISession.session_idField)) { return false; }
            // String, long? and bool? values all go through the same CompareBaseTypes helper, so
            // the null handling for every field is whatever that helper defines.
            if (!CompareBaseTypes(initiator_nameField, thatNsISCSISession.initiator_nameField)) { return false; }
            if (!CompareBaseTypes(num_connectionsField, thatNsISCSISession.num_connectionsField)) { return false; }
            if (!CompareBaseTypes(pr_keyField, thatNsISCSISession.pr_keyField)) { return false; }
            if (!CompareBaseTypes(initiator_ip_addrField, thatNsISCSISession.initiator_ip_addrField)) { return false; }
            if (!CompareBaseTypes(target_ip_addrField, thatNsISCSISession.target_ip_addrField)) { return false; }
            if (!CompareBaseTypes(header_digest_enabledField, thatNsISCSISession.header_digest_enabledField)) { return false; }
            if (!CompareBaseTypes(data_digest_enabledField, thatNsISCSISession.data_digest_enabledField)) { return false; }

            // Reaching here means all nine pairs matched. Populated state is not compared, so two
            // objects with equal values but different populated fields are equal.
            return true;
        }

        /// <summary>
        /// The hash is built from the raw backing fields, so it never throws for unset fields.
        /// Objects that compare equal have equal field values, so their hashes agree.
        /// </summary>
        public override int GetHashCode() {
            // The anonymous type combines each member's hash through the default equality comparer
            // for its type. A field added to Equals must be added here too, or equal objects could
            // still agree while the hash ignores a field.
            return new { idField, session_idField, initiator_nameField, num_connectionsField, pr_keyField, initiator_ip_addrField, target_ip_addrField, header_digest_enabledField, data_digest_enabledField }.GetHashCode();
        }

        /// <summary>
        /// Method to provide a string dump of the current object.
        /// </summary>
        /// <returns>String representation of the current object.</returns>
        public override string ToString() {
            StringBuilder builder = new StringBuilder();
            // appendFields returns the builder it was given; that return value is ignored because
            // the builder is read directly on the next line. STR_COMMA separates the entries.
            appendFields(builder, StringConstants.STR_COMMA);
            return builder.ToString();
        }

        /// <summary>
        /// For each populated field, in XML Order, this writes the name, STR_equal, and then the
        /// value or STR_null. Every entry except the last is followed by the separator. When
        /// data_digest_enabled is not populated, the text therefore ends with a separator, and with
        /// nothing populated the result is empty. For example, with only id populated and holding
        /// 7, the result is id, STR_equal, 7 and the separator.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator) {
            if (IsPopulated(ID)) {
                buffer.Append(ID);
                buffer.Append(StringConstants.STR_equal);
                // The null test keeps ToString from being called on a null string. For the
                // nullable value types below, it also routes a missing value to STR_null instead
                // of the empty text that Nullable<T>.ToString returns.
                buffer.Append(idField == null ? StringConstants.STR_null : idField.ToString());
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(SESSION_ID)) {
                buffer.Append(SESSION_ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(session_idField == null ? StringConstants.STR_null : session_idField.ToString());
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(INITIATOR_NAME)) {
                buffer.Append(INITIATOR_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(initiator_nameField == null ? StringConstants.STR_null : initiator_nameField.ToString());
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(NUM_CONNECTIONS)) {
                buffer.Append(NUM_CONNECTIONS);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(num_connectionsField == null ? StringConstants.STR_null : num_connectionsField.ToString());
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(PR_KEY)) {
                buffer.Append(PR_KEY);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(pr_keyField == null ? StringConstants.STR_null : pr_keyField.ToString());
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(INITIATOR_IP_ADDR)) {
                buffer.Append(INITIATOR_IP_ADDR);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(initiator_ip_addrField == null ? StringConstants.STR_null : initiator_ip_addrField.ToString());
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(TARGET_IP_ADDR)) {
                buffer.Append(TARGET_IP_ADDR);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(target_ip_addrField == null ? StringConstants.STR_null : target_ip_addrField.ToString());
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(HEADER_DIGEST_ENABLED)) {
                buffer.Append(HEADER_DIGEST_ENABLED);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(header_digest_enabledField == null ? StringConstants.STR_null : header_digest_enabledField.ToString());
                buffer.Append(FieldSeparator);
            }
            // The final entry appends no separator.
            if (IsPopulated(DATA_DIGEST_ENABLED)) {
                buffer.Append(DATA_DIGEST_ENABLED);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(data_digest_enabledField == null ? StringConstants.STR_null : data_digest_enabledField.ToString());
            }

            return buffer;
        }


        /// <summary>
        /// These names act as the IsPopulated keys, the exception messages and the ToString labels.
        /// They are written out separately from the XmlElement names, so a rename has to touch both
        /// places to keep labels and element names alike.
        /// </summary>
        public static readonly string ID = "id";
        public static readonly string SESSION_ID = "session_id";
        public static readonly string INITIATOR_NAME = "initiator_name";
        public static readonly string NUM_CONNECTIONS = "num_connections";
        public static readonly string PR_KEY = "pr_key";
        public static readonly string INITIATOR_IP_ADDR = "initiator_ip_addr";
        public static readonly string TARGET_IP_ADDR = "target_ip_addr";
        public static readonly string HEADER_DIGEST_ENABLED = "header_digest_enabled";
        public static readonly string DATA_DIGEST_ENABLED = "data_digest_enabled";
    }
}
