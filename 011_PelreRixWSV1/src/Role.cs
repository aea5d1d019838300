/*
 * Holds one role record for XML web-service exchange and guards each of its nine fields with
 * per-field checks inherited from GroupMgmtObject. A getter asks IsPopulated with that field's key
 * constant and throws MissingFieldException if it reports false. A setter asks IsImmutable first
 * and throws ImmutableObjectException before assigning, so a refused write leaves the old value in
 * place. Equals, GetHashCode and ToString read the backing fields directly rather than going
 * through the getters, so they work on partly filled roles. ToString lists only the populated
 * fields, each as a key, an equals marker and a value.
 */
using System;
using System.Collections.Generic;
using System.Text; 

using System.ComponentModel;
using System.Xml.Serialization;


namespace PelreRix.WS.V1
{
    /// <summary>
    /// SerializableAttribute marks the type for runtime serialization, while the XmlElement
    /// attributes on the properties control how XmlSerializer names and orders the elements.
    /// </summary>
    [System.SerializableAttribute()]
    public class Role : GroupMgmtObject
    {

        /**
         * * Attributes of a MgmtUserRole
         */

        new public static readonly string ID = "id";

        /// <summary>
        /// Each key constant is used both as the argument to IsPopulated and as the label written
        /// by appendFields, so changing a value changes both lookups and output.
        /// </summary>
        public static readonly string NAME = "name";

        public static readonly string FULL_NAME = "full_name";

        public static readonly string DESCRIPTION = "description";

        public static readonly string PRIVILEGE_LIST = "privilege_list";

        public static readonly string EXTENDED_PRIVILEGE_LIST = "extended_privilege_list";

        public static readonly string CREATION_TIME = "creation_time";

        public static readonly string LAST_MODIFIED = "last_modified";

        public static readonly string HIDDEN = "hidden";

        /// <summary>
        /// The backing fields are protected, so derived classes can read or write them without the
        /// IsPopulated and IsImmutable checks the properties apply.
        /// </summary>
        protected string idField;

        protected string nameField;

        protected string full_nameField;

        protected string descriptionField;

        /// <summary>
        /// Both list fields may be null, and a null list is kept as null rather than replaced with
        /// an empty list.
        /// </summary>
        protected List<NsPrivilege> privilege_listField;

        protected List<NsExtendedPrivilege> extended_privilege_listField;

        protected System.Nullable<long> creation_timeField;

        protected System.Nullable<long> last_modifiedField;

        protected System.Nullable<bool> hiddenField;


        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create the object before it
        /// fills properties while reading XML.
        /// </summary>
        public Role()
        {
        }

        /// <summary>
        /// Stores all nine arguments as given, with no IsImmutable check and no null handling; the
        /// two lists are kept as the caller's instances, so later edits to them show through this
        /// Role.
        /// </summary>
        public Role(string idField, string nameField, string full_nameField, string descriptionField, List<NsPrivilege> privilege_listField, List<NsExtendedPrivilege> extended_privilege_listField, System.Nullable<long> creation_timeField, System.Nullable<long> last_modifiedField, System.Nullable<bool> hiddenField)
        {
            this.idField = idField;
            this.nameField = nameField;
            this.full_nameField = full_nameField;
            this.descriptionField = descriptionField;
            this.privilege_listField = privilege_listField;
            this.extended_privilege_listField = extended_privilege_listField;
            this.creation_timeField = creation_timeField;
            this.last_modifiedField = last_modifiedField;
            this.hiddenField = hiddenField;
        }

        /// <summary>
        /// Order values 0 to 8 fix the element sequence, and IsNullable lets a null value be
        /// written as an explicit nil element instead of being left out; XmlSerializer calls this
        /// getter when writing, so a MissingFieldException can surface during serialization.
        /// </summary>
        [XmlElement(ElementName = "id", IsNullable = true, Order = 0)]
        public string Id
        {
            get
            {
                // The check comes before the read, so a field that holds null but is reported as
                // populated returns null, while an unpopulated one throws.
                if (!IsPopulated(ID))
                    throw new MissingFieldException(ID);
                return this.idField;
            }
            set
            {
                // The class name, not the field key, goes into the exception, so the message does
                // not say which property was being set.
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(Role).Name);
                this.idField = value;
            }
        }

        [XmlElement(ElementName = "name", IsNullable = true, Order = 1)]
        public string Name
        {
            get
            {
                if (!IsPopulated(NAME))
                    throw new MissingFieldException(NAME);
                return this.nameField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(Role).Name);
                this.nameField = value;
            }
        }

        [XmlElement(ElementName = "full_name", IsNullable = true, Order = 2)]
        public string FullName
        {
            get
            {
                if (!IsPopulated(FULL_NAME))
                    throw new MissingFieldException(FULL_NAME);
                return this.full_nameField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(Role).Name);
                this.full_nameField = value;
            }
        }

        [XmlElement(ElementName = "description", IsNullable = true, Order = 3)]
        public string Description
        {
            get
            {
                if (!IsPopulated(DESCRIPTION))
                    throw new MissingFieldException(DESCRIPTION);
                return this.descriptionField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(Role).Name);
                this.descriptionField = value;
            }
        }

        /// <summary>
        /// The getter hands back the stored list instance, not a copy.
        /// </summary>
        [XmlElement(ElementName = "privilege_list", IsNullable = true, Order = 4)]
        public List<NsPrivilege> PrivilegeList
        {
            get
            {
                if (!IsPopulated(PRIVILEGE_LIST))
                    throw new MissingFieldException(PRIVILEGE_LIST);
                return this.privilege_listField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(Role).Name);
                this.privilege_listField = value;
            }
        }

        [XmlElement(ElementName = "extended_privilege_list", IsNullable = true, Order = 5)]
        public List<NsExtendedPrivilege> ExtendedPrivilegeList
        {
            get
            {
                if (!IsPopulated(EXTENDED_PRIVILEGE_LIST))
                    throw new MissingFieldException(EXTENDED_PRIVILEGE_LIST);
                return this.extended_privilege_listField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(Role).Name);
                this.extended_privilege_listField = value;
            }
        }

        /// <summary>
        /// The time value is an opaque nullable long; this class neither converts nor validates it.
        /// </summary>
        [XmlElement(ElementName = "creation_time", IsNullable = true, Order = 6)]
        public System.Nullable<long> CreationTime
        {
            get
            {
                if (!IsPopulated(CREATION_TIME))
                    throw new MissingFieldException(CREATION_TIME);
                return this.creation_timeField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(Role).Name);
                this.creation_timeField = value;
            }
        }

        [XmlElement(ElementName = "last_modified", IsNullable = true, Order = 7)]
        public System.Nullable<long> LastModified
        {
            get
            {
                if (!IsPopulated(LAST_MODIFIED))
                    throw new MissingFieldException(LAST_MODIFIED);
                return this.last_modifiedField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(Role).Name);
                this.last_modifiedField = value;
            }
        }

        /// <summary>
        /// Nullable bool allows three states: true, false or null, and a null is distinct from a
        /// field that is not populated.
        /// </summary>
        [XmlElement(ElementName = "hidden", IsNullable = true, Order = 8)]
        public System.Nullable<bool> Hidden
        {
            get
            {
                if (!IsPopulated(HIDDEN))
                    throw new MissingFieldException(HIDDEN);
                return this.hiddenField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(Role).Name);
                this.hiddenField = value;
            }
        }

        /// <summary>
        /// GetType is compared exactly, so an instance of a class derived from Role never equals a
        /// plain Role, even with identical fields.
        /// </summary>
        public override bool Equals(System.Object thatobject)
        {
            if (thatobject == null || GetType() != thatobject.GetType())
            {
                return false;
            }
            Role other = (Role)thatobject;
            // Each comparison reads the backing fields, so a field missing on either role does not
            // throw.
            if (!CompareBaseTypes(this.idField, other.idField))
                return false;
            if (!CompareBaseTypes(this.nameField, other.nameField))
                return false;
            if (!CompareBaseTypes(this.full_nameField, other.full_nameField))
                return false;
            if (!CompareBaseTypes(this.descriptionField, other.descriptionField))
                return false;
            // Lists go through CompareListType instead of CompareBaseTypes; the two calls share
            // the same pattern, returning false as soon as any pair differs.
            if (!this.CompareListType(this.privilege_listField, other.privilege_listField))
                return false;
            if (!this.CompareListType(this.extended_privilege_listField, other.extended_privilege_listField))
                return false;
            if (!CompareBaseTypes(this.creation_timeField, other.creation_timeField))
                return false;
            if (!CompareBaseTypes(this.last_modifiedField, other.last_modifiedField))
                return false;
            if (!CompareBaseTypes(this.hiddenField, other.hiddenField))
                return false;
            return true;
        }

        /// <summary>
        /// The anonymous type combines the hashes of its members, with each list replaced by the
        /// ListCountHash result instead of the list object's own hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return new {
                idField,
                nameField,
                full_nameField,
                descriptionField,
                privilege_listField = ListCountHash(privilege_listField),
                extended_privilege_listField = ListCountHash(extended_privilege_listField),
                creation_timeField,
                last_modifiedField,
                hiddenField
            }.GetHashCode();
        }


        /// <summary>
        /// Returns the instance in specific format.
        /// </summary>
        /// <returns>Instance in human readable format.</returns>
        public override string ToString()
        {
            // A fresh builder is used on every call, so repeated ToString calls do not accumulate
            // text.
            StringBuilder buffer = new StringBuilder();
            // Passes the comma constant as the separator; appendFields takes the separator as a
            // parameter so other separators can be used.
            this.appendFields(buffer, StringConstants.STR_COMMA);
            return buffer.ToString();
        }


        /// <summary>
        /// Appends fields in the same order as the XmlElement Order values and returns the same
        /// builder it received, allowing chained use.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
        {
            if (IsPopulated(ID))
            {
                buffer.Append(ID);
                buffer.Append(StringConstants.STR_equal);
                // A null value is written as STR_null, which keeps a populated-but-null field
                // visible in the output instead of leaving nothing after the equals marker.
                buffer.Append((this.idField != null) ? this.idField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(NAME))
            {
                buffer.Append(NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append((this.nameField != null) ? this.nameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(FULL_NAME))
            {
                buffer.Append(FULL_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append((this.full_nameField != null) ? this.full_nameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(DESCRIPTION))
            {
                buffer.Append(DESCRIPTION);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append((this.descriptionField != null) ? this.descriptionField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(PRIVILEGE_LIST))
            {
                buffer.Append(PRIVILEGE_LIST);
                buffer.Append(StringConstants.STR_equal);
                // List<T>.ToString is inherited from Object and yields the type name, so the
                // list's items are not printed.
                buffer.Append((this.privilege_listField != null) ? this.privilege_listField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(EXTENDED_PRIVILEGE_LIST))
            {
                buffer.Append(EXTENDED_PRIVILEGE_LIST);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append((this.extended_privilege_listField != null) ? this.extended_privilege_listField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(CREATION_TIME))
            {
                buffer.Append(CREATION_TIME);
                buffer.Append(StringConstants.STR_equal);
                // HasValue is tested instead of a null comparison because the field is a
                // Nullable<long>; without a value, STR_null is written instead of the empty string
                // Nullable.ToString would give.
                buffer.Append(this.creation_timeField.HasValue ? this.creation_timeField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(LAST_MODIFIED))
            {
                buffer.Append(LAST_MODIFIED);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.last_modifiedField.HasValue ? this.last_modifiedField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            // This block, unlike the others, adds no separator after its value, so the text ends
            // with a separator whenever HIDDEN is not populated; with only name populated as
            // admin, the result is name, STR_equal, admin, then the comma.
            if (IsPopulated(HIDDEN))
            {
                buffer.Append(HIDDEN);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.hiddenField.HasValue ? this.hiddenField.ToString() : StringConstants.STR_null);
            }
            // The same builder passed in is returned, so the caller already holds the text without
            // using the return value.
            return buffer;
        }

    }
 
}
