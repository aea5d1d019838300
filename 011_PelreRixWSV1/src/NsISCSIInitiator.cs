/*
 * Describes an iSCSI initiator with five string fields, id, initiator_id, label, iqn and
 * ip_address, serialized as XML elements in that order. Each getter returns its field only when
 * IsPopulated reports the matching key and throws MissingFieldException otherwise. Each setter
 * throws ImmutableObjectException while IsImmutable is true. Equals and GetHashCode use all five
 * backing fields, and ToString lists only populated ones through appendFields.
 */
namespace PelreRix.WS.V1{
    using System;
    using RestSharp;
    using System.Xml.Serialization;


    /// <Summary>
    /// Type definitino of iscsi_initiator
    /// </Summary>
    [Serializable()]
    public class NsISCSIInitiator  : GroupMgmtObject
    {

        /// <summary>
        /// Serialize/De-serialize variables
        /// @optional
        /// </summary>
        public static readonly String ID = "id";
        /// <summary>
        /// Each constant is both the key given to IsPopulated and the element name in its
        /// XmlElement attribute, so the two must stay in step.
        /// </summary>
        public static readonly String INITIATOR_ID = "initiator_id";
        public static readonly String LABEL = "label";
        public static readonly String IQN = "iqn";
        public static readonly String IP_ADDRESS = "ip_address";

        /// <summary>
        /// Private variables
        /// </summary>
        protected String idField;
        /// <summary>
        /// All five fields are nullable strings, so equality and hashing treat them as single
        /// values and need no list helpers.
        /// </summary>
        protected String initiator_idField;
        protected String labelField;
        protected String iqnField;
        protected String ip_addressField;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public NsISCSIInitiator() {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public NsISCSIInitiator(
                String idField,
                String initiator_idField,
                String labelField,
                String iqnField,
                String ip_addressField) {
            // These assignments bypass IsImmutable, unlike the setters.
            this.idField = idField;
            this.initiator_idField = initiator_idField;
            this.labelField = labelField;
            this.iqnField = iqnField;
            this.ip_addressField = ip_addressField;
        }

        /// <summary>
        /// Name id
        /// </summary>
        [XmlElement(ElementName="id", IsNullable=true, Order=0)]
        public String Id {
            get {
                // The same rule holds for all five getters: an unpopulated key throws, while a
                // populated one may return null, since IsNullable=true maps a nil element to null.
                if(IsPopulated(ID)){
                    return this.idField;
                } else{
                    throw new MissingFieldException(ID);
                }
            }
            set {
                // The immutability check comes first, so a refused write leaves idField unchanged.
                // The other four setters follow the same order.
                if (IsImmutable()) { throw new ImmutableObjectException(typeof(NsISCSIInitiator).Name); }
                this.idField = value;
            }
        }

        /// <summary>
        /// Name initiator_id
        /// </summary>
        [XmlElement(ElementName="initiator_id", IsNullable=true, Order=1)]
        public String InitiatorId {
            get {
                if(IsPopulated(INITIATOR_ID)){
                    return this.initiator_idField;
                } else{
                    throw new MissingFieldException(INITIATOR_ID);
                }
            }
            set {
                if (IsImmutable()) { throw new ImmutableObjectException(typeof(NsISCSIInitiator).Name); }
                this.initiator_idField = value;
            }
        }

        /// <summary>
        /// Name label
        /// </summary>
        [XmlElement(ElementName="label", IsNullable=true, Order=2)]
        public String Label {
            get {
                if(IsPopulated(LABEL)){
                    return this.labelField;
                } else{
                    throw new MissingFieldException(LABEL);
                }
            }
            set {
                if (IsImmutable()) { throw new ImmutableObjectException(typeof(NsISCSIInitiator).Name); }
                this.labelField = value;
            }
        }

        /// <summary>
        /// Name iqn
        /// </summary>
        [XmlElement(ElementName="iqn", IsNullable=true, Order=3)]
        public String Iqn {
            get {
                if(IsPopulated(IQN)){
                    return this.iqnField;
                } else{
                    throw new MissingFieldException(IQN);
                }
            }
            set {
                if (IsImmutable()) { throw new ImmutableObjectException(typeof(NsISCSIInitiator).Name); }
                this.iqnField = value;
            }
        }

        /// <summary>
        /// Name ip_address
        /// </summary>
        [XmlElement(ElementName="ip_address", IsNullable=true, Order=4)]
        public String IpAddress {
            get {
                if(IsPopulated(IP_ADDRESS)){
                    return this.ip_addressField;
                } else{
                    throw new MissingFieldException(IP_ADDRESS);
                }
            }
            set {
                if (IsImmutable()) { throw new ImmutableObjectException(typeof(NsISCSIInitiator).Name); }
                this.ip_addressField = value;
            }
        }

        /// <summary>
        /// Equals
        /// </summary>
        public override bool Equals(object thatobject) {
            // An exact runtime type match is required, so a subclass instance never equals this
            // class, and a null argument returns false.
            if (null == thatobject || GetType() != thatobject.GetType()) {
                return false;
            }

            NsISCSIInitiator that = (NsISCSIInitiator) thatobject;

            // Each of the five fields is read on both objects, so an unpopulated field does not
            // make Equals throw. Comparison stops at the first mismatch, in the order id,
            // initiator_id, label, iqn, ip_address.
            if (!CompareBaseTypes(this.idField, that.idField)) {
                return false;
            }

            if (!CompareBaseTypes(this.initiator_idField, that.initiator_idField)) {
                return false;
            }

            if (!CompareBaseTypes(this.labelField, that.labelField)) {
                return false;
            }

            if (!CompareBaseTypes(this.iqnField, that.iqnField)) {
                return false;
            }

            if (!CompareBaseTypes(this.ip_addressField, that.ip_addressField)) {
                return false;
            }

			return true;
        }

        /// <summary>
        /// HashCode()
        /// </summary>
        public override int GetHashCode() {
            // All five strings are hashed by value through the anonymous type, matching the five
            // fields Equals compares, so equal instances produce equal hashes.
            return new { idField, initiator_idField, labelField, iqnField, ip_addressField }.GetHashCode();
        }

        /// <summary>
        /// ToString()
        /// </summary>
        public override string ToString() {
            System.Text.StringBuilder buffer = new System.Text.StringBuilder();
            // STR_COMMA is passed in as the separator written after every populated field except
            // ip_address.
            appendFields(buffer, StringConstants.STR_COMMA);
            return buffer.ToString();
        }

        /// <summary>
        /// appendFields
        /// </summary>
        private System.Text.StringBuilder appendFields(System.Text.StringBuilder buffer, String FieldSeparator) {
            // Fields are written in XmlElement order. For example, with id and iqn populated, the
            // output is id, STR_equal, the id, the separator, then iqn, STR_equal, the iqn and a
            // trailing separator.
            if (IsPopulated(ID)) {
                buffer.Append(ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append((idField != null) ? idField.ToString(): StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(INITIATOR_ID)) {
                buffer.Append(INITIATOR_ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append((initiator_idField != null) ? initiator_idField.ToString(): StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(LABEL)) {
                buffer.Append(LABEL);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append((labelField != null) ? labelField.ToString(): StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(IQN)) {
                buffer.Append(IQN);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append((iqnField != null) ? iqnField.ToString(): StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            // ip_address is last, so no separator is written after it.
            if (IsPopulated(IP_ADDRESS)) {
                buffer.Append(IP_ADDRESS);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append((ip_addressField != null) ? ip_addressField.ToString(): StringConstants.STR_null);
            }
            return buffer;
        }
    }
}
