/*
 * Carries one API error as a code string, a nullable severity and a text string, mapped to XML
 * elements in that order. Getters throw MissingFieldException for any name the base class does not
 * report as populated. Setters throw ImmutableObjectException once the object is immutable.
 * Equality and hashing use the raw fields, and ToString lists only populated fields through
 * appendFields.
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
    public class NsErrorWithArguments: GroupMgmtObject{
        /// <summary>
        /// XmlSerializer creates the object through this constructor before filling its fields from
        /// XML.
        /// </summary>
        public NsErrorWithArguments() {}

        /// <summary>
        /// Assigns the fields directly, skipping the setters' immutability check; either string may
        /// be null.
        /// </summary>
        public NsErrorWithArguments(String codeField, Nullable<NsApiSeverityLevel> severityField, String textField) {
            this.codeField = codeField;
            this.severityField = severityField;
            this.textField = textField;
        }

        /// <summary>
        /// Serves as the IsPopulated key, the exception argument and the ToString label, and is
        /// kept as a literal separate from ElementName.
        /// </summary>
        public readonly static string CODE = "code";
        [System.Xml.Serialization.XmlElementAttribute(ElementName="code", IsNullable=true, Order=0)]
        public String Code {
            get {
                if (!IsPopulated(CODE)) {
                    throw new MissingFieldException(CODE);
                }
                return this.codeField;
            }
            set {
                // Only immutability is checked: an empty or null code is stored as given.
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsErrorWithArguments).Name);
                }
                this.codeField = value;
            }
        }
        protected String codeField;

        public readonly static string SEVERITY = "severity";
        [System.Xml.Serialization.XmlElementAttribute(ElementName="severity", IsNullable=true, Order=1)]
        public Nullable<NsApiSeverityLevel> Severity {
            get {
                if (!IsPopulated(SEVERITY)) {
                    throw new MissingFieldException(SEVERITY);
                }
                return this.severityField;
            }
            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsErrorWithArguments).Name);
                }
                this.severityField = value;
            }
        }
        protected Nullable<NsApiSeverityLevel> severityField;

        public readonly static string TEXT = "text";
        [System.Xml.Serialization.XmlElementAttribute(ElementName="text", IsNullable=true, Order=2)]
        public String Text {
            get {
                // A populated text that is null comes back as null; only an unpopulated one
                // throws.
                if (!IsPopulated(TEXT)) {
                    throw new MissingFieldException(TEXT);
                }
                return this.textField;
            }
            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsErrorWithArguments).Name);
                }
                this.textField = value;
            }
        }
        protected String textField;

        /// <summary>
        /// Reading Code, Severity and Text from their backing fields does not throw if either side
        /// has one unpopulated.
        /// </summary>
        public override Boolean Equals(object thatobject){
            // An exact runtime type match is required, so subclass and base instances never
            // compare equal.
            if(thatobject == null || GetType() != thatobject.GetType()) {
                return false;
            }
            NsErrorWithArguments that = (NsErrorWithArguments)thatobject;
            if (!CompareBaseTypes(this.codeField, that.codeField)){
                return false;
            }
            if (!CompareBaseTypes(this.severityField, that.severityField)){
                return false;
            }
            if (!CompareBaseTypes(this.textField, that.textField)){
                return false;
            }
            return true;
        }

        /// <summary>
        /// Built from the raw fields, so it works on records with unpopulated fields.
        /// </summary>
        public override int GetHashCode() {
            // The anonymous type hashes its three members in order and accepts a null string or
            // severity without calling any method on it.
            return new { this.codeField, this.severityField, this.textField}.GetHashCode();
        }

        public override string ToString() {
            StringBuilder buffer = new StringBuilder();
            appendFields(buffer, StringConstants.STR_COMMA);
            return buffer.ToString();
        }

        /// <summary>
        /// Suppose code and text are populated but severity is not. The output is code, STR_equal,
        /// the code, a separator, then text, STR_equal and the text, with no separator at the end.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, String FieldSeparator) {
            if (IsPopulated(CODE)) {
                buffer.Append(CODE);
                buffer.Append(StringConstants.STR_equal);
                // A populated but null code prints StringConstants.STR_null instead of calling
                // ToString on null.
                buffer.Append(codeField != null ? codeField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(SEVERITY)) {
                buffer.Append(SEVERITY);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(severityField != null ? severityField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(TEXT)) {
                buffer.Append(TEXT);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(textField != null ? textField.ToString() : StringConstants.STR_null);
            }
            return buffer;
        }
    }
}
