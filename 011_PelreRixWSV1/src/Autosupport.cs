/*
 * Models a serializable record that pairs a group, by id and name, with a list of
 * NsArrayAsupDetail entries and a separate count. Each property guards a protected field: the
 * getter throws MissingFieldException unless the inherited IsPopulated accepts the field's key,
 * and the setter throws ImmutableObjectException while IsImmutable is true. Equals checks the list
 * through CompareListType and the other four fields through CompareBaseTypes, GetHashCode folds
 * the list in only by its element count, and ToString prints populated fields through
 * appendFields.
 */
using System;
using System.Text;


namespace PelreRix.WS.V1
{
    [System.Serializable]
    public class Autosupport : GroupMgmtObject
    {
        /// <summary>
        /// Field information generated.
        /// </summary>
        public static readonly String ID = "id";
        /// <summary>
        /// Each key is passed to IsPopulated by its getter, printed by appendFields and matches the
        /// property's XML ElementName.
        /// </summary>
        public static readonly String ARRAY_LIST = "array_list";
        public static readonly String ARRAY_COUNT = "array_count";
        public static readonly String GROUP_ID = "group_id";
        public static readonly String GROUP_NAME = "group_name";

        /// <summary>
        /// Field information generated.
        /// </summary>
        public Autosupport() : base()
        {
        }

        /// <summary>
        /// Field information generated.
        /// </summary>
        public Autosupport(
            String idField, 
            System.Collections.Generic.List<NsArrayAsupDetail> array_listField, 
            Nullable<Int64> array_countField, 
            String group_idField, 
            String group_nameField) : base()
        {
            // The constructor keeps the caller's list reference rather than a copy, so later
            // changes to that list show through ArrayList; it also skips the setters and their
            // IsImmutable check.
            this.idField = idField;
            this.array_listField = array_listField;
            this.array_countField = array_countField;
            this.group_idField = group_idField;
            this.group_nameField = group_nameField;
        }

        /// <summary>
        /// Field information generated.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="id", IsNullable=true, Order=0)]
        public String Id
        {
            get
            {
                if(!IsPopulated(ID))
                    throw new MissingFieldException(ID);
                return this.idField;
            }
            set
            {
                if(IsImmutable())
                    throw new ImmutableObjectException(typeof(Autosupport).Name);
                this.idField = value;
            }
        }
        /// <summary>
        /// Every backing field is a reference or Nullable type, so after the parameterless
        /// constructor each holds null until assigned.
        /// </summary>
        protected String idField;

        /// <summary>
        /// Field information generated.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="array_list", IsNullable=true, Order=1)]
        public System.Collections.Generic.List<NsArrayAsupDetail> ArrayList
        {
            // Returns the stored list itself; adding or removing entries through it changes this
            // object without going through the setter's IsImmutable check.
            get
            {
                if(!IsPopulated(ARRAY_LIST))
                    throw new MissingFieldException(ARRAY_LIST);
                return this.array_listField;
            }
            set
            {
                if(IsImmutable())
                    throw new ImmutableObjectException(typeof(Autosupport).Name);
                // The setter stores the given list reference, null included, without copying it.
                this.array_listField = value;
            }
        }
        protected System.Collections.Generic.List<NsArrayAsupDetail> array_listField;

        /// <summary>
        /// Field information generated.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="array_count", IsNullable=true, Order=2)]
        public Nullable<Int64> ArrayCount
        {
            get
            {
                if(!IsPopulated(ARRAY_COUNT))
                    throw new MissingFieldException(ARRAY_COUNT);
                // Nothing here keeps ArrayCount in step with the list's Count; both are stored and
                // compared independently.
                return this.array_countField;
            }
            set
            {
                if(IsImmutable())
                    throw new ImmutableObjectException(typeof(Autosupport).Name);
                this.array_countField = value;
            }
        }
        protected Nullable<Int64> array_countField;

        /// <summary>
        /// Field information generated.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="group_id", IsNullable=true, Order=3)]
        public String GroupId
        {
            get
            {
                if(!IsPopulated(GROUP_ID))
                    throw new MissingFieldException(GROUP_ID);
                return this.group_idField;
            }
            set
            {
                if(IsImmutable())
                    throw new ImmutableObjectException(typeof(Autosupport).Name);
                this.group_idField = value;
            }
        }
        protected String group_idField;

        /// <summary>
        /// Field information generated.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="group_name", IsNullable=true, Order=4)]
        public String GroupName
        {
            get
            {
                if(!IsPopulated(GROUP_NAME))
                    throw new MissingFieldException(GROUP_NAME);
                return this.group_nameField;
            }
            set
            {
                if(IsImmutable())
                    throw new ImmutableObjectException(typeof(Autosupport).Name);
                this.group_nameField = value;
            }
        }
        protected String group_nameField;

        /// <summary>
        /// Field information generated.
        /// </summary>
        public override bool Equals(object thatobject)
        {
            if(thatobject == null || (GetType() != thatobject.GetType()))
                return false;

            Autosupport thisObject = this;

            // The exact GetType test above rejects null and subclasses, so this cast cannot fail.
            Autosupport thatObject = (Autosupport)thatobject;

            if (!CompareBaseTypes(thisObject.idField, thatObject.idField))
                return false;

            // The list is compared with CompareListType and not by reference.
            if (!CompareListType<NsArrayAsupDetail>(thisObject.array_listField, thatObject.array_listField))
                return false;

            // Remaining fields compare in order and stop at the first mismatch.
            if (!CompareBaseTypes(thisObject.array_countField, thatObject.array_countField))
                return false;

            if (!CompareBaseTypes(thisObject.group_idField, thatObject.group_idField))
                return false;

            if (!CompareBaseTypes(thisObject.group_nameField, thatObject.group_nameField))
                return false;

            // Reached only when all five fields matched; population state is not compared. In
            // GetHashCode a null list and an empty list both contribute a count of 0.
            return true;
        }

        /// <summary>
        /// Field information generated.
        /// </summary>
        public override int GetHashCode()
        {
            // The anonymous type hashes the list by its element count, so lists that compare
            // equal give the same hash.
            return new
            {
                idField,
                array_listCount = this.array_listField != null ? this.array_listField.Count : 0,
                array_countField,
                group_idField,
                group_nameField
            }.GetHashCode();
        }

        /// <summary>
        /// Field information generated.
        /// </summary>
        public override String ToString()
        {
            StringBuilder buf = new StringBuilder();
            // Worked example: with GROUP_ID and GROUP_NAME populated as g1 and n1, the output is
            // group_id, STR_equal, g1, STR_COMMA, group_name, STR_equal, n1, with no trailing
            // separator because GROUP_NAME is last.
            appendFields(buf, StringConstants.STR_COMMA);
            return buf.ToString();
        }

        /// <summary>
        /// Field information generated.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
        {
            // Only populated keys are printed, so ToString never throws MissingFieldException for
            // unset fields.
            if (IsPopulated(ID))
            {
                buffer.Append(ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.idField != null ? this.idField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(ARRAY_LIST))
            {
                buffer.Append(ARRAY_LIST);
                buffer.Append(StringConstants.STR_equal);
                // List<T> does not override ToString, so this prints the list's type name, not its
                // entries or their count; STR_null appears only for a null list.
                buffer.Append(this.array_listField != null ? this.array_listField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(ARRAY_COUNT))
            {
                buffer.Append(ARRAY_COUNT);
                buffer.Append(StringConstants.STR_equal);
                // ArrayCount prints its Int64 digits, or STR_null when the populated value is
                // empty.
                buffer.Append(this.array_countField.HasValue ? this.array_countField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(GROUP_ID))
            {
                buffer.Append(GROUP_ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.group_idField != null ? this.group_idField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(GROUP_NAME))
            {
                buffer.Append(GROUP_NAME);
                buffer.Append(StringConstants.STR_equal);
                // GROUP_NAME is the last block, so no separator follows it.
                buffer.Append(this.group_nameField != null ? this.group_nameField.ToString() : StringConstants.STR_null);
            }

            // Returns the buffer it was given, extended in place.
            return buffer;
       }
    }
}
