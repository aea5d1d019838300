/*
 * Wraps a single string stored under the XML element eula. It can be read only when the base class
 * reports it populated, and written only while the object is not immutable. Equality, hashing and
 * ToString all reduce to that one field.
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
    public class NsEulaReturn: GroupMgmtObject{
        /// <summary>
        /// XmlSerializer uses this parameterless constructor when it reads the object from XML.
        /// </summary>
        public NsEulaReturn() {}

        /// <summary>
        /// Stores the argument directly, bypassing the setter's immutability check.
        /// </summary>
        public NsEulaReturn(String eulaField) {
            this.eulaField = eulaField;
        }

        public readonly static string EULA = "eula";
        [System.Xml.Serialization.XmlElementAttribute(ElementName="eula", IsNullable=true, Order=0)]
        public String Eula {
            get {
                if (!IsPopulated(EULA)) {
                    throw new MissingFieldException(EULA);
                }
                return this.eulaField;
            }
            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsEulaReturn).Name);
                }
                this.eulaField = value;
            }
        }
        protected String eulaField;

        public override Boolean Equals(object thatobject){
            // Requires the same runtime type, so an instance of a subclass is never equal to this
            // class.
            if(thatobject == null || GetType() != thatobject.GetType()) {
                return false;
            }
            NsEulaReturn that = (NsEulaReturn)thatobject;
            if (!CompareBaseTypes(this.eulaField, that.eulaField)){
                return false;
            }
            return true;
        }

        public override int GetHashCode() {
            // A null eula still hashes, since the anonymous type does not call any method on a
            // null member.
            return new { this.eulaField}.GetHashCode();
        }

        public override string ToString() {
            StringBuilder buffer = new StringBuilder();
            appendFields(buffer, StringConstants.STR_COMMA);
            return buffer.ToString();
        }

        /// <summary>
        /// If eula is unpopulated the buffer is returned unchanged, so ToString gives an empty
        /// string. Otherwise the output is eula, STR_equal and the text with nothing after it.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, String FieldSeparator) {
            if (IsPopulated(EULA)) {
                buffer.Append(EULA);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(eulaField != null ? eulaField.ToString() : StringConstants.STR_null);
            }
            return buffer;
        }
    }
}
