/*
 * Holds an SSH key's name, type and key text as three strings in an XML-serializable
 * GroupMgmtObject. Getters throw MissingFieldException unless IsPopulated reports the named field,
 * and setters throw ImmutableObjectException when IsImmutable is true. Equals and GetHashCode use
 * the raw backing fields, and ToString prints each populated field, the key text included, as a
 * name and value pair.
 */
using System;
using System.Xml.Serialization;
using System.Text;

namespace PelreRix.WS.V1 {
    [Serializable]
    public class NsSshKey : GroupMgmtObject {
        protected String key_nameField;
        protected String key_typeField;
        protected String keyField;

         /// <summary>
         /// These constants are the keys given to IsPopulated, the MissingFieldException messages
         /// and the ToString labels. They equal the XmlElement names, so the two must be renamed
         /// together.
         /// </summary>
         public static readonly string KEY_NAME = "key_name";  public static readonly string KEY_TYPE = "key_type";  public static readonly string KEY = "key";

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to build instances while
        /// reading XML.
        /// </summary>
        public NsSshKey() : base() { }
        /// <summary>
        /// Stores the three strings directly, so the setters' IsImmutable check is skipped during
        /// construction.
        /// </summary>
        public NsSshKey(String key_nameField, String key_typeField, String keyField) {
            this.key_nameField = key_nameField;
            this.key_typeField = key_typeField;
            this.keyField = keyField;
        }

        [System.Xml.Serialization.XmlElement(ElementName = "key_name", IsNullable = true, Order = 0)]
        public String KeyName {
            get { if (IsPopulated(KEY_NAME)) return key_nameField; else throw new MissingFieldException(KEY_NAME);  }
            set { if (IsImmutable()) throw new ImmutableObjectException(typeof(NsSshKey).Name);  key_nameField = value; }
        }

        [System.Xml.Serialization.XmlElement(ElementName = "key_type", IsNullable = true, Order = 1)]
        public String KeyType {
            get { if (IsPopulated(KEY_TYPE)) return key_typeField; else throw new MissingFieldException(KEY_TYPE);  }
            set { if (IsImmutable()) throw new ImmutableObjectException(typeof(NsSshKey).Name);  key_typeField = value; }
        }

        /// <summary>
        /// Order 2 makes key the last element written, after key_name and key_type. A null key is
        /// still emitted as a nil element.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "key", IsNullable = true, Order = 2)]
        public String Key {
            get { if (IsPopulated(KEY)) return keyField; else throw new MissingFieldException(KEY);  }
            set { if (IsImmutable()) throw new ImmutableObjectException(typeof(NsSshKey).Name);  keyField = value; }
        }

        /// <summary>
        /// Compares name, type and key in that order through the backing fields; an unpopulated
        /// field on either side does not throw.
        /// </summary>
        public override bool Equals(Object thatobject) {
            if (thatobject == null || this.GetType() != thatobject.GetType()) return false;
            NsSshKey thatinstance = (NsSshKey)thatobject;
            if (!CompareBaseTypes(this.key_nameField, thatinstance.key_nameField)) return false;
            if (!CompareBaseTypes(this.key_typeField, thatinstance.key_typeField)) return false;
            if (!CompareBaseTypes(this.keyField, thatinstance.keyField)) return false;
            return true;
        }

        public override int GetHashCode() {
            // Hashes the three raw strings by value, consistent with Equals.
            return new { key_nameField, key_typeField, keyField }.GetHashCode();
        }
        
        public override string ToString() {
            StringBuilder buffer = new StringBuilder();
            appendFields(buffer, StringConstants.STR_COMMA);
            return buffer.ToString();
        }
			
        private StringBuilder appendFields(StringBuilder buffer, String FieldSeparator) {            
            // Each populated field appears as its name, STR_equal and value, or STR_null when the
            // value is null, and key, being last, is never followed by a separator. For example,
            // name "k1", an unpopulated type and key "abc" give key_name, STR_equal, k1,
            // STR_COMMA, key, STR_equal, abc.
            if (IsPopulated(KEY_NAME)) { buffer.Append(KEY_NAME); buffer.Append(StringConstants.STR_equal); buffer.Append(key_nameField != null ? key_nameField.ToString() : StringConstants.STR_null); buffer.Append(FieldSeparator); }  if (IsPopulated(KEY_TYPE)) { buffer.Append(KEY_TYPE); buffer.Append(StringConstants.STR_equal); buffer.Append(key_typeField != null ? key_typeField.ToString() : StringConstants.STR_null); buffer.Append(FieldSeparator); }  if (IsPopulated(KEY)) { buffer.Append(KEY); buffer.Append(StringConstants.STR_equal); buffer.Append(keyField != null ? keyField.ToString() : StringConstants.STR_null); }
            return buffer;
        }
			
    }
}
