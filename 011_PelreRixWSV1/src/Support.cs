/*
 * Holds array-wide support settings: an id, a password mode, an array count and a list of
 * NsSupportPasswordArray entries. As in the other records, a getter throws MissingFieldException
 * unless IsPopulated reports its field by name constant, and a setter throws
 * ImmutableObjectException once IsImmutable is true. Equals hands the list to the generic
 * CompareListType and compares the other three fields with CompareBaseTypes.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.Xml;
using System.Collections.Generic;
using PelreRix.WS.V1;
using Hashtable = System.Collections.Hashtable;

namespace PelreRix.WS.V1
{
    /// <summary>
    /// A Support object is used to get or set various array-wide support parameters.
    /// </summary>
    [Serializable]
    public class Support :  GroupMgmtObject
    {
        protected string idField;
        protected System.Nullable<NsSupportPasswordMode> password_modeField;
        protected System.Nullable<long> array_countField;
        /// <summary>
        /// The list is held by reference. The constructor and the setter store the caller's list,
        /// so later changes to that list show through this object. array_countField is a separate
        /// value that nothing here keeps in step with the list's Count.
        /// </summary>
        protected System.Collections.Generic.List<NsSupportPasswordArray> array_listField;

        public Support()
        { 
        }

        /// <summary>
        /// Assigns the four arguments directly, without the immutability check; a null list stays
        /// null.
        /// </summary>
        public Support(string idField, System.Nullable<NsSupportPasswordMode> password_modeField, System.Nullable<long> array_countField, System.Collections.Generic.List<NsSupportPasswordArray> array_listField)
        {
            this.idField = idField;
            this.password_modeField = password_modeField;
            this.array_countField = array_countField;
            this.array_listField = array_listField;
        }

        [XmlElement(ElementName = "id", IsNullable = true, Order = 0)]
        public string Id
        {
            get
            {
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
                    throw new ImmutableObjectException(typeof(Support).Name);
                }
                idField = value;
            }
        }

        [XmlElement(ElementName = "password_mode", IsNullable = true, Order = 1)]
        public System.Nullable<NsSupportPasswordMode> PasswordMode
        {
            get
            {
                if (!IsPopulated(PASSWORD_MODE))
                {
                    throw new MissingFieldException(PASSWORD_MODE);
                }
                return password_modeField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Support).Name);
                }
                password_modeField = value;
            }
        }

        [XmlElement(ElementName = "array_count", IsNullable = true, Order = 2)]
        public System.Nullable<long> ArrayCount
        {
            get
            {
                if (!IsPopulated(ARRAY_COUNT))
                {
                    throw new MissingFieldException(ARRAY_COUNT);
                }
                return array_countField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Support).Name);
                }
                array_countField = value;
            }
        }

        /// <summary>
        /// The property is named ArrayList but typed List&lt;NsSupportPasswordArray&gt;. Because
        /// the attribute is XmlElement and not XmlArray, XmlSerializer writes each entry as its own
        /// array_list element, with no wrapping element.
        /// </summary>
        [XmlElement(ElementName = "array_list", IsNullable = true, Order = 3)]
        public System.Collections.Generic.List<NsSupportPasswordArray> ArrayList
        {
            get
            {
                if (!IsPopulated(ARRAY_LIST))
                {
                    throw new MissingFieldException(ARRAY_LIST);
                }
                // Returns the stored list itself, so callers can add or remove entries even when
                // the object reports itself immutable.
                return array_listField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Support).Name);
                }
                array_listField = value;
            }
        }

        /// <summary>
        /// Equals reads the backing fields directly, so unpopulated fields do not make it throw.
        /// </summary>
        public override bool Equals(object thatobject)
        {
            if (thatobject == null || GetType() != thatobject.GetType())
            {
                return false;
            }
            Support that = (Support)thatobject;
            if (!CompareBaseTypes(idField, that.idField))
            {
                return false;
            }
            // password_modeField and array_countField are boxed by the cast, either to null or to
            // their value, before CompareBaseTypes sees them.
            if (!CompareBaseTypes((object)password_modeField, (object)that.password_modeField))
            {
                return false;
            }
            if (!CompareBaseTypes((object)array_countField, (object)that.array_countField))
            {
                return false;
            }
            // CompareListType is called with the entry type as its type argument, so the list
            // comparison is typed to NsSupportPasswordArray.
            if (!this.CompareListType<NsSupportPasswordArray>(array_listField, that.array_listField))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The list is left out of the hash, since Equals compares it by contents rather than by
        /// reference.
        /// </summary>
        public override int GetHashCode()
        {
            // Two objects with equal scalar fields but different lists share a hash code. That is
            // allowed, because equal hashes do not have to mean equal objects.
            return new { idField, password_modeField, array_countField }.GetHashCode();
        }

        public override string ToString()
        {
            StringBuilder buffer = new StringBuilder();
            appendFields(buffer, StringConstants.STR_COMMA);
            return buffer.ToString();
        }

        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
        {
            if (IsPopulated(ID))
            {
                buffer.Append(ID).Append(StringConstants.STR_equal);
                buffer.Append(idField != null ? idField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(PASSWORD_MODE))
            {
                buffer.Append(PASSWORD_MODE).Append(StringConstants.STR_equal);
                buffer.Append(password_modeField.HasValue ? password_modeField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(ARRAY_COUNT))
            {
                buffer.Append(ARRAY_COUNT).Append(StringConstants.STR_equal);
                buffer.Append(array_countField.HasValue ? array_countField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(ARRAY_LIST))
            {
                buffer.Append(ARRAY_LIST).Append(StringConstants.STR_equal);
                // List<T> does not override ToString, so this prints the list's type name and not
                // its entries.
                buffer.Append(array_listField != null ? array_listField.ToString() : StringConstants.STR_null);
            }
            return buffer;
        }

        /// <summary>
        /// The keys used by IsPopulated and the labels in ToString; each must stay equal to the key
        /// the base class uses for that field.
        /// </summary>
        public static readonly string ID = "id";
        public static readonly string PASSWORD_MODE = "password_mode";
        public static readonly string ARRAY_COUNT = "array_count";
        public static readonly string ARRAY_LIST = "array_list";
    }
}
