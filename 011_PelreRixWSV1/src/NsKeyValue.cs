using System;
using System.Text;
using System.Xml.Serialization;

namespace PelreRix.WS.V1 {
    /// <summary>
    /// Key and value pair record. It follows the same populated and immutable rules: getters throw
    /// on unset fields and setters throw once locked.
    /// </summary>
    [Serializable()]
    public class NsKeyValue : GroupMgmtObject {
        protected string keyField;
        protected string valueField;

        // The default constructor
        public NsKeyValue() { }

        // Convenience constructor to create an entire object using default constructors
        public NsKeyValue(string keyField, string valueField) {
            // The constructor assigns the fields directly and skips the immutability check.
            this.keyField = keyField;
            this.valueField = valueField;
        }

        [XmlElement(ElementName = "key", IsNullable = true, Order = 0)]
        public string Key {
            get {
                if (!IsPopulated(KEY)) { throw new MissingFieldException(KEY); }
                return keyField;
            }
            set {
                if (IsImmutable()) throw new ImmutableObjectException(typeof(NsKeyValue).Name);
                keyField = value;
            }
        }

        /// <summary>
        /// The XML element is named "value", matching the VALUE constant used by IsPopulated.
        /// </summary>
        [XmlElement(ElementName = "value", IsNullable = true, Order = 1)]
        public string Value {
            get {
                if (!IsPopulated(VALUE)) { throw new MissingFieldException(VALUE); }
                return valueField;
            }
            set {
                if (IsImmutable()) throw new ImmutableObjectException(typeof(NsKeyValue).Name);
                valueField = value;
            }
        }

        /// <summary>
        /// Comparison reads the backing fields, so it does not throw if either object has Key or
        /// Value unset.
        /// </summary>
        public override bool Equals(object thatobject) {
            // Test to exit as soon as possible
            if (thatobject == null || GetType() != thatobject.GetType()) return false;

            // Cast to access the object
            NsKeyValue thatNsKeyValue = (NsKeyValue)thatobject;
            // Checking for the object fields
            if (!CompareBaseTypes(keyField, thatNsKeyValue.keyField)) { return false; }
            if (!CompareBaseTypes(valueField, thatNsKeyValue.valueField)) { return false; }

            return true;
        }

        public override int GetHashCode() {
            // The hash is built from the raw fields, so it does not throw on unset fields.
            return new { keyField, valueField }.GetHashCode();
        }

        /// <summary>
        /// Method to provide a string dump of the current object.
        /// </summary>
        /// <returns>String representation of the current object.</returns>
        public override string ToString() {
            StringBuilder builder = new StringBuilder();
            appendFields(builder, StringConstants.STR_COMMA);
            return builder.ToString();
        }

        /// <summary>
        /// When only key is populated, the output ends in the separator, for example "key=k,". When
        /// only value is populated, it prints "value=v".
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator) {
            if (IsPopulated(KEY)) {
                buffer.Append(KEY);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(keyField == null ? StringConstants.STR_null : keyField.ToString());
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(VALUE)) {
                buffer.Append(VALUE);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(valueField == null ? StringConstants.STR_null : valueField.ToString());
            }

            return buffer;
        }


        public static readonly string KEY = "key";
        public static readonly string VALUE = "value";
    }
}
