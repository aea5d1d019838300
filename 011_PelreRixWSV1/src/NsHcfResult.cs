/*
 * Holds one result record: an element name, a list of error strings and a list of
 * NsErrorWithArguments messages, mapped to the XML elements element_name, error_list and messages
 * in that order. Each getter returns its backing field only when IsPopulated reports that key, and
 * throws MissingFieldException otherwise. Each setter throws ImmutableObjectException while
 * IsImmutable is true. Equals, GetHashCode and ToString read the backing fields directly, and
 * ToString prints only populated fields through appendFields.
 */
namespace PelreRix.WS.V1{
    using System;
    using RestSharp;
    using System.Xml.Serialization;


    /// <Summary>
    /// Type definitino of hcf_result
    /// </Summary>
    [Serializable()]
    public class NsHcfResult  : GroupMgmtObject
    {

        /// <summary>
        /// Serialize/De-serialize variables
        /// @optional
        /// </summary>
        public static readonly String ELEMENT_NAME = "element_name";
        /// <summary>
        /// These key strings are passed both to IsPopulated and to MissingFieldException, and they
        /// repeat the XmlElement names, so a key and its element name must be renamed together.
        /// </summary>
        public static readonly String ERROR_LIST = "error_list";
        public static readonly String MESSAGES = "messages";

        /// <summary>
        /// Private variables
        /// </summary>
        protected String element_nameField;
        /// <summary>
        /// The parameterised constructor fills these fields without calling IsImmutable, so only
        /// the property setters are guarded.
        /// </summary>
        protected System.Collections.Generic.List<String> error_listField;
        protected System.Collections.Generic.List<NsErrorWithArguments> messagesField;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public NsHcfResult() {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public NsHcfResult(
                String element_nameField,
                System.Collections.Generic.List<String> error_listField,
                System.Collections.Generic.List<NsErrorWithArguments> messagesField) {
            // Reference assignment keeps the caller's own list instances, so later edits to those
            // lists are visible through this object.
            this.element_nameField = element_nameField;
            this.error_listField = error_listField;
            this.messagesField = messagesField;
        }

        /// <summary>
        /// Name element_name
        /// </summary>
        [XmlElement(ElementName="element_name", IsNullable=true, Order=0)]
        public String ElementName {
            get {
                // A populated field may still hold null, because XmlElement IsNullable=true lets a
                // nil element deserialize as null; only an unpopulated key throws here.
                if(IsPopulated(ELEMENT_NAME)){
                    return this.element_nameField;
                } else{
                    throw new MissingFieldException(ELEMENT_NAME);
                }
            }
            set {
                // The immutability check runs before the assignment, so a refused set leaves the
                // old value in place.
                if (IsImmutable()) { throw new ImmutableObjectException(typeof(NsHcfResult).Name); }
                this.element_nameField = value;
            }
        }

        /// <summary>
        /// Name error_list
        /// </summary>
        [XmlElement(ElementName="error_list", IsNullable=true, Order=1)]
        public System.Collections.Generic.List<String> ErrorList {
            get {
                if(IsPopulated(ERROR_LIST)){
                    return this.error_listField;
                } else{
                    throw new MissingFieldException(ERROR_LIST);
                }
            }
            set {
                if (IsImmutable()) { throw new ImmutableObjectException(typeof(NsHcfResult).Name); }
                this.error_listField = value;
            }
        }

        /// <summary>
        /// Name messages
        /// </summary>
        [XmlElement(ElementName="messages", IsNullable=true, Order=2)]
        public System.Collections.Generic.List<NsErrorWithArguments> Messages {
            get {
                if(IsPopulated(MESSAGES)){
                    return this.messagesField;
                } else{
                    throw new MissingFieldException(MESSAGES);
                }
            }
            set {
                if (IsImmutable()) { throw new ImmutableObjectException(typeof(NsHcfResult).Name); }
                this.messagesField = value;
            }
        }

       

        /// <summary>
        /// Equals
        /// </summary>
        public override bool Equals(object thatobject) {
            // GetType() must match exactly, so an instance of a subclass never equals an
            // NsHcfResult even when every field agrees.
            if (null == thatobject || GetType() != thatobject.GetType()) {
                return false;
            }

            NsHcfResult that = (NsHcfResult) thatobject;

            // Equals reads the backing fields, so an unpopulated field on either object does not
            // throw.
            if (!CompareBaseTypes(this.element_nameField, that.element_nameField)) {
                return false;
            }

            // Both list fields go through CompareListType rather than CompareBaseTypes, so lists
            // are compared by that helper instead of by List<T>.Equals.
            if (!CompareListType(this.error_listField, that.error_listField)) {
                return false;
            }

            if (!CompareListType(this.messagesField, that.messagesField)) {
                return false;
            }

			return true;
        }

        /// <summary>
        /// HashCode()
        /// </summary>
        public override int GetHashCode() {
            // The hash is built from the raw fields, so it does not throw for unpopulated fields.
            return new { element_nameField, error_listField = ListCountHash(error_listField), messagesField = ListCountHash(messagesField) }.GetHashCode();
        }

        /// <summary>
        /// ToString()
        /// </summary>
        public override string ToString() {
            System.Text.StringBuilder buffer = new System.Text.StringBuilder();
            // STR_COMMA becomes the separator that appendFields writes after each field except
            // messages.
            appendFields(buffer, StringConstants.STR_COMMA);
            return buffer.ToString();
        }

        /// <summary>
        /// appendFields
        /// </summary>
        private System.Text.StringBuilder appendFields(System.Text.StringBuilder buffer, String FieldSeparator) {
            // Fields are written in the XmlElement order, each as key, STR_equal, then the value
            // or STR_null. For example, with only element_name populated, the text is
            // element_name, STR_equal, the name and one trailing separator.
            if (IsPopulated(ELEMENT_NAME)) {
                buffer.Append(ELEMENT_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append((element_nameField != null) ? element_nameField.ToString(): StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(ERROR_LIST)) {
                buffer.Append(ERROR_LIST);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append((error_listField != null) ? error_listField.ToString(): StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            // No separator follows messages because it is the last field, so the separator appears
            // only between fields when messages is populated.
            if (IsPopulated(MESSAGES)) {
                buffer.Append(MESSAGES);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append((messagesField != null) ? messagesField.ToString(): StringConstants.STR_null);
            }
            return buffer;
        }
    }
}
