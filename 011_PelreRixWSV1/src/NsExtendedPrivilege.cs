/*
 * Represents one privilege entry as an object type string, an operation string and a nullable
 * allow flag, mapped to XML elements in that order. Every getter throws MissingFieldException
 * until the base class reports that field populated. Every setter throws ImmutableObjectException
 * once the object is immutable. Equals and GetHashCode work on the raw fields, and ToString prints
 * only populated fields through appendFields.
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
    public class NsExtendedPrivilege: GroupMgmtObject{
        /// <summary>
        /// XmlSerializer requires this public parameterless constructor to build the object from
        /// XML.
        /// </summary>
        public NsExtendedPrivilege() {}

        /// <summary>
        /// Writes the three arguments straight to the fields, with no immutability check and no
        /// validation. A null allow stays null rather than defaulting to false.
        /// </summary>
        public NsExtendedPrivilege(String object_typeField, String operationField, Nullable<bool> allowField) {
            this.object_typeField = object_typeField;
            this.operationField = operationField;
            this.allowField = allowField;
        }

        /// <summary>
        /// This constant is the key for IsPopulated, the exception argument and the ToString label;
        /// it is separate from the ElementName literal.
        /// </summary>
        public readonly static string OBJECT_TYPE = "object_type";
        [System.Xml.Serialization.XmlElementAttribute(ElementName="object_type", IsNullable=true, Order=0)]
        public String ObjectType {
            get {
                if (!IsPopulated(OBJECT_TYPE)) {
                    throw new MissingFieldException(OBJECT_TYPE);
                }
                return this.object_typeField;
            }
            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsExtendedPrivilege).Name);
                }
                // Any string, including null or empty, is stored as given.
                this.object_typeField = value;
            }
        }
        protected String object_typeField;

        public readonly static string OPERATION = "operation";
        [System.Xml.Serialization.XmlElementAttribute(ElementName="operation", IsNullable=true, Order=1)]
        public String Operation {
            get {
                if (!IsPopulated(OPERATION)) {
                    throw new MissingFieldException(OPERATION);
                }
                return this.operationField;
            }
            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsExtendedPrivilege).Name);
                }
                this.operationField = value;
            }
        }
        protected String operationField;

        public readonly static string ALLOW = "allow";
        /// <summary>
        /// Allow has three states: true, false or null. Reading a populated null returns null,
        /// while reading an unpopulated field throws.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="allow", IsNullable=true, Order=2)]
        public Nullable<bool> Allow {
            get {
                if (!IsPopulated(ALLOW)) {
                    throw new MissingFieldException(ALLOW);
                }
                return this.allowField;
            }
            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsExtendedPrivilege).Name);
                }
                this.allowField = value;
            }
        }
        protected Nullable<bool> allowField;

        /// <summary>
        /// All three fields are read directly, so an unpopulated field on either side does not
        /// throw.
        /// </summary>
        public override Boolean Equals(object thatobject){
            // GetType() must match exactly, so a subclass instance never equals an
            // NsExtendedPrivilege; a null argument returns false.
            if(thatobject == null || GetType() != thatobject.GetType()) {
                return false;
            }
            NsExtendedPrivilege that = (NsExtendedPrivilege)thatobject;
            // The first mismatching field ends the comparison, so operation and allow are only
            // compared once object_type matches.
            if (!CompareBaseTypes(this.object_typeField, that.object_typeField)){
                return false;
            }
            if (!CompareBaseTypes(this.operationField, that.operationField)){
                return false;
            }
            if (!CompareBaseTypes(this.allowField, that.allowField)){
                return false;
            }
            return true;
        }

        public override int GetHashCode() {
            // The anonymous type hashes its members by position, and it reads the fields rather
            // than the properties, so unpopulated fields do not throw here.
            return new { this.object_typeField, this.operationField, this.allowField}.GetHashCode();
        }

        public override string ToString() {
            StringBuilder buffer = new StringBuilder();
            appendFields(buffer, StringConstants.STR_COMMA);
            return buffer.ToString();
        }

        /// <summary>
        /// For example, if only operation and allow are populated with allow true, the output is
        /// operation, STR_equal, its text, the separator, then allow, STR_equal and True, with
        /// nothing at the end.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, String FieldSeparator) {
            if (IsPopulated(OBJECT_TYPE)) {
                buffer.Append(OBJECT_TYPE);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(object_typeField != null ? object_typeField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(OPERATION)) {
                buffer.Append(OPERATION);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(operationField != null ? operationField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(ALLOW)) {
                buffer.Append(ALLOW);
                buffer.Append(StringConstants.STR_equal);
                // Prints True or False, or STR_null when allow is populated but null.
                buffer.Append(allowField != null ? allowField.ToString() : StringConstants.STR_null);
            }
            return buffer;
        }
    }
}
