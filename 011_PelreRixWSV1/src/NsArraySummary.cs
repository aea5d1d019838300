/*
 * Identifies an array by two id strings and two name strings, each behind a property that
 * GroupMgmtObject guards. A read throws MissingFieldException unless IsPopulated reports the
 * field's key, and a write throws ImmutableObjectException while IsImmutable is true. Equals
 * compares all four backing fields in order, GetHashCode hashes the same four, and ToString prints
 * only the populated fields as key=value pairs.
 */
using System;
using System.Text;
using System.Xml.Serialization;

namespace PelreRix.WS.V1
{
    [System.Serializable]
    public class NsArraySummary : GroupMgmtObject
    {
        protected string idField;
        protected string array_idField;
        protected string nameField;
        protected string array_nameField;

        public NsArraySummary()
        {
        }

        /// <summary>
        /// All four parameters are strings in the order id, array_id, name, array_name, so swapping
        /// two arguments still compiles. Fields are assigned directly, skipping the setters'
        /// immutability check.
        /// </summary>
        public NsArraySummary(string idField, string array_idField, string nameField, string array_nameField)
        {
            this.idField = idField;
            this.array_idField = array_idField;
            this.nameField = nameField;
            this.array_nameField = array_nameField;
        }

        /// <summary>
        /// Order fixes the XML sequence as id, array_id, name, array_name. IsNullable makes a null
        /// id serialize as an xsi:nil element.
        /// </summary>
        [XmlElement(ElementName = "id", IsNullable = true, Order = 0)]
        public string Id
        {
            get
            {
                // Population is tracked under the ID key, apart from the value, so a populated
                // null id returns null instead of throwing.
                if (!IsPopulated(ID))
                {
                    throw new MissingFieldException(ID);
                }
                return idField;
            }
            set
            {
                if (IsImmutable())
                {
                    // typeof keeps the reported name as NsArraySummary even for an instance of a
                    // subclass.
                    throw new ImmutableObjectException(typeof(NsArraySummary).Name);
                }
                idField = value;
            }
        }

        [XmlElement(ElementName = "array_id", IsNullable = true, Order = 1)]
        public string ArrayId
        {
            get
            {
                if (!IsPopulated(ARRAY_ID))
                {
                    throw new MissingFieldException(ARRAY_ID);
                }
                return array_idField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsArraySummary).Name);
                }
                array_idField = value;
            }
        }

        [XmlElement(ElementName = "name", IsNullable = true, Order = 2)]
        public string Name
        {
            get
            {
                if (!IsPopulated(NAME))
                {
                    throw new MissingFieldException(NAME);
                }
                return nameField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsArraySummary).Name);
                }
                nameField = value;
            }
        }

        [XmlElement(ElementName = "array_name", IsNullable = true, Order = 3)]
        public string ArrayName
        {
            get
            {
                if (!IsPopulated(ARRAY_NAME))
                {
                    throw new MissingFieldException(ARRAY_NAME);
                }
                return array_nameField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsArraySummary).Name);
                }
                array_nameField = value;
            }
        }

        public override bool Equals(object thatobject)
        {
            // The exact type match means a subclass instance never compares equal to a plain
            // NsArraySummary.
            if (thatobject == null || GetType() != thatobject.GetType())
            {
                return false;
            }
            NsArraySummary other = (NsArraySummary)thatobject;
            // Reads the backing fields, so comparing partially populated summaries does not throw.
            if (!CompareBaseTypes(idField, other.idField))
            {
                return false;
            }
            if (!CompareBaseTypes(array_idField, other.array_idField))
            {
                return false;
            }
            if (!CompareBaseTypes(nameField, other.nameField))
            {
                return false;
            }
            if (!CompareBaseTypes(array_nameField, other.array_nameField))
            {
                return false;
            }
            return true;
        }

        public override int GetHashCode()
        {
            // The anonymous type hashes the four strings by value and in field order, so summaries
            // that Equals treats as equal get the same hash.
            return new { idField, array_idField, nameField, array_nameField }.GetHashCode();
        }

        public override string ToString()
        {
            StringBuilder buffer = new StringBuilder();
            appendFields(buffer, StringConstants.STR_COMMA);
            return buffer.ToString();
        }

        /// <summary>
        /// For example, if ID is populated as "7" and NAME as "a", the output is "id=7", separator,
        /// "name=a", separator. The separator follows every entry except array_name's.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
        {
            if (IsPopulated(ID))
            {
                buffer.Append(ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(idField != null ? idField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(ARRAY_ID))
            {
                buffer.Append(ARRAY_ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(array_idField != null ? array_idField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(NAME))
            {
                buffer.Append(NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(nameField != null ? nameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(ARRAY_NAME))
            {
                buffer.Append(ARRAY_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(array_nameField != null ? array_nameField.ToString() : StringConstants.STR_null);
            }
            return buffer;
        }

        /// <summary>
        /// Each key is used for the IsPopulated check and as the printed label, and it matches its
        /// XmlElement name.
        /// </summary>
        public static readonly string ID = "id";
        public static readonly string ARRAY_ID = "array_id";
        public static readonly string NAME = "name";
        public static readonly string ARRAY_NAME = "array_name";
    }
}
