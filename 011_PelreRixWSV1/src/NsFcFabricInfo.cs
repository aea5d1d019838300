/*
 * Holds seven values, six strings and a nullable logged_in flag, that map in a fixed order to XML
 * elements named for fabric switch and identifier fields. Each getter asks the base class whether
 * its name constant is populated and throws MissingFieldException if not. Each setter throws
 * ImmutableObjectException once the base class reports the object immutable. The full constructor
 * and the protected fields skip both checks. Equals and GetHashCode read the backing fields
 * directly, while ToString walks the populated fields in declaration order through appendFields
 * and joins them with STR_COMMA.
 */
namespace PelreRix.WS.V1 {
    using System;
    using System.Text;
    using System.Xml;
    using System.Xml.Serialization;
    using Microsoft.CSharp;
    using PelreRix.WS;
    using PelreRix.WS.V1;

    [System.SerializableAttribute()]
    public class NsFcFabricInfo: GroupMgmtObject{
        /// <summary>
        /// XmlSerializer requires this public parameterless constructor; every field starts null
        /// and is filled through the setters as elements are read.
        /// </summary>
        public NsFcFabricInfo() {}

        /// <summary>
        /// The arguments follow the field and Order sequence. All seven are stored as given, with
        /// no immutability check. Because six of them share the String type, passing two of them in
        /// swapped order still compiles.
        /// </summary>
        public NsFcFabricInfo(String fabric_switch_nameField, String fabric_switch_portField, String fabric_switch_wwnnField, String fabric_switch_wwpnField, String fabric_wwnField, String fc_idField, Nullable<bool> logged_inField) {
            this.fabric_switch_nameField = fabric_switch_nameField;
            this.fabric_switch_portField = fabric_switch_portField;
            this.fabric_switch_wwnnField = fabric_switch_wwnnField;
            this.fabric_switch_wwpnField = fabric_switch_wwpnField;
            this.fabric_wwnField = fabric_wwnField;
            this.fc_idField = fc_idField;
            this.logged_inField = logged_inField;
        }

        /// <summary>
        /// This constant is the IsPopulated key, the MissingFieldException argument and the
        /// ToString label; it repeats the ElementName text as a separate literal, so both must
        /// change together.
        /// </summary>
        public readonly static string FABRIC_SWITCH_NAME = "fabric_switch_name";
        /// <summary>
        /// Order=0 through Order=6 fix the sequence in which XmlSerializer writes the elements.
        /// XmlSerializer rejects a mix of ordered and unordered members, so any new member needs
        /// its own Order value.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="fabric_switch_name", IsNullable=true, Order=0)]
        public String FabricSwitchName {
            get {
                // The populated check comes first, so a populated null returns null while an
                // unpopulated field throws.
                if (!IsPopulated(FABRIC_SWITCH_NAME)) {
                    throw new MissingFieldException(FABRIC_SWITCH_NAME);
                }
                return this.fabric_switch_nameField;
            }
            set {
                // Only immutability is checked: the text is stored with no format check, and null
                // or empty is allowed.
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsFcFabricInfo).Name);
                }
                this.fabric_switch_nameField = value;
            }
        }
        /// <summary>
        /// The field is protected, so a subclass can change it without the immutability check.
        /// </summary>
        protected String fabric_switch_nameField;

        public readonly static string FABRIC_SWITCH_PORT = "fabric_switch_port";
        [System.Xml.Serialization.XmlElementAttribute(ElementName="fabric_switch_port", IsNullable=true, Order=1)]
        public String FabricSwitchPort {
            get {
                if (!IsPopulated(FABRIC_SWITCH_PORT)) {
                    throw new MissingFieldException(FABRIC_SWITCH_PORT);
                }
                return this.fabric_switch_portField;
            }
            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsFcFabricInfo).Name);
                }
                this.fabric_switch_portField = value;
            }
        }
        protected String fabric_switch_portField;

        public readonly static string FABRIC_SWITCH_WWNN = "fabric_switch_wwnn";
        /// <summary>
        /// wwnn and wwpn are kept as independent strings; nothing here links one to the other or
        /// checks their format.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="fabric_switch_wwnn", IsNullable=true, Order=2)]
        public String FabricSwitchWwnn {
            get {
                if (!IsPopulated(FABRIC_SWITCH_WWNN)) {
                    throw new MissingFieldException(FABRIC_SWITCH_WWNN);
                }
                return this.fabric_switch_wwnnField;
            }
            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsFcFabricInfo).Name);
                }
                this.fabric_switch_wwnnField = value;
            }
        }
        protected String fabric_switch_wwnnField;

        public readonly static string FABRIC_SWITCH_WWPN = "fabric_switch_wwpn";
        /// <summary>
        /// This property has the same guard pattern as the others, at Order=3; its ElementName and
        /// its constant must stay identical text.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="fabric_switch_wwpn", IsNullable=true, Order=3)]
        public String FabricSwitchWwpn {
            get {
                if (!IsPopulated(FABRIC_SWITCH_WWPN)) {
                    throw new MissingFieldException(FABRIC_SWITCH_WWPN);
                }
                return this.fabric_switch_wwpnField;
            }
            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsFcFabricInfo).Name);
                }
                this.fabric_switch_wwpnField = value;
            }
        }
        protected String fabric_switch_wwpnField;

        public readonly static string FABRIC_WWN = "fabric_wwn";
        [System.Xml.Serialization.XmlElementAttribute(ElementName="fabric_wwn", IsNullable=true, Order=4)]
        public String FabricWwn {
            get {
                if (!IsPopulated(FABRIC_WWN)) {
                    throw new MissingFieldException(FABRIC_WWN);
                }
                return this.fabric_wwnField;
            }
            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsFcFabricInfo).Name);
                }
                this.fabric_wwnField = value;
            }
        }
        protected String fabric_wwnField;

        public readonly static string FC_ID = "fc_id";
        [System.Xml.Serialization.XmlElementAttribute(ElementName="fc_id", IsNullable=true, Order=5)]
        public String FcId {
            get {
                if (!IsPopulated(FC_ID)) {
                    throw new MissingFieldException(FC_ID);
                }
                return this.fc_idField;
            }
            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsFcFabricInfo).Name);
                }
                this.fc_idField = value;
            }
        }
        protected String fc_idField;

        public readonly static string LOGGED_IN = "logged_in";
        /// <summary>
        /// Order=6 makes this the last element. logged_in has three states, and null is distinct
        /// from false.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="logged_in", IsNullable=true, Order=6)]
        public Nullable<bool> LoggedIn {
            get {
                if (!IsPopulated(LOGGED_IN)) {
                    throw new MissingFieldException(LOGGED_IN);
                }
                // A populated null is returned as null, so callers needing a bool must handle that
                // as well as the MissingFieldException.
                return this.logged_inField;
            }
            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsFcFabricInfo).Name);
                }
                this.logged_inField = value;
            }
        }
        protected Nullable<bool> logged_inField;

        /// <summary>
        /// The seven fields are checked in declaration order and the first mismatch returns false.
        /// An unpopulated field on either side does not make this throw.
        /// </summary>
        public override Boolean Equals(object thatobject){
            // GetType() must match exactly, so a subclass instance never equals an NsFcFabricInfo;
            // a null argument returns false before the cast.
            if(thatobject == null || GetType() != thatobject.GetType()) {
                return false;
            }
            NsFcFabricInfo that = (NsFcFabricInfo)thatobject;
            if (!CompareBaseTypes(this.fabric_switch_nameField, that.fabric_switch_nameField)){
                return false;
            }
            if (!CompareBaseTypes(this.fabric_switch_portField, that.fabric_switch_portField)){
                return false;
            }
            if (!CompareBaseTypes(this.fabric_switch_wwnnField, that.fabric_switch_wwnnField)){
                return false;
            }
            if (!CompareBaseTypes(this.fabric_switch_wwpnField, that.fabric_switch_wwpnField)){
                return false;
            }
            if (!CompareBaseTypes(this.fabric_wwnField, that.fabric_wwnField)){
                return false;
            }
            if (!CompareBaseTypes(this.fc_idField, that.fc_idField)){
                return false;
            }
            // logged_in is the only non-string field and is compared last, so it is checked only
            // after all six strings have matched.
            if (!CompareBaseTypes(this.logged_inField, that.logged_inField)){
                return false;
            }
            return true;
        }

        /// <summary>
        /// Hashes the raw fields, ignoring populated state as Equals does, so two records equal
        /// under Equals give equal hashes.
        /// </summary>
        public override int GetHashCode() {
            // The anonymous type hashes the seven members by position. Keep this list aligned with
            // the fields Equals compares, so that equal records keep equal hashes when a field is
            // added.
            return new { this.fabric_switch_nameField, this.fabric_switch_portField, this.fabric_switch_wwnnField, this.fabric_switch_wwpnField, this.fabric_wwnField, this.fc_idField, this.logged_inField}.GetHashCode();
        }

        public override string ToString() {
            StringBuilder buffer = new StringBuilder();
            // STR_COMMA separates the populated fields in the output.
            appendFields(buffer, StringConstants.STR_COMMA);
            return buffer.ToString();
        }

        /// <summary>
        /// For example, suppose fabric_wwn and fc_id are populated and fc_id holds null. The output
        /// is fabric_wwn, STR_equal, its text, the separator, then fc_id, STR_equal, STR_null and a
        /// trailing separator, since every field but logged_in appends one.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, String FieldSeparator) {
            if (IsPopulated(FABRIC_SWITCH_NAME)) {
                buffer.Append(FABRIC_SWITCH_NAME);
                buffer.Append(StringConstants.STR_equal);
                // The null check avoids calling ToString on a null reference; for a non-null
                // string, ToString returns the same text.
                buffer.Append(fabric_switch_nameField != null ? fabric_switch_nameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(FABRIC_SWITCH_PORT)) {
                buffer.Append(FABRIC_SWITCH_PORT);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(fabric_switch_portField != null ? fabric_switch_portField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(FABRIC_SWITCH_WWNN)) {
                buffer.Append(FABRIC_SWITCH_WWNN);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(fabric_switch_wwnnField != null ? fabric_switch_wwnnField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(FABRIC_SWITCH_WWPN)) {
                buffer.Append(FABRIC_SWITCH_WWPN);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(fabric_switch_wwpnField != null ? fabric_switch_wwpnField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(FABRIC_WWN)) {
                buffer.Append(FABRIC_WWN);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(fabric_wwnField != null ? fabric_wwnField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(FC_ID)) {
                buffer.Append(FC_ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(fc_idField != null ? fc_idField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            // logged_in is the only field without a separator after it, so the output ends in a
            // separator whenever logged_in is unpopulated and any earlier field is populated.
            if (IsPopulated(LOGGED_IN)) {
                buffer.Append(LOGGED_IN);
                buffer.Append(StringConstants.STR_equal);
                // Prints True or False, or STR_null when logged_in is populated but holds no
                // value.
                buffer.Append(logged_inField != null ? logged_inField.ToString() : StringConstants.STR_null);
            }
            return buffer;
        }
    }
}
