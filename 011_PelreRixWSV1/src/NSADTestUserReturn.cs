/*
 * Carries one user's username, primary group name and ID, group count, group list and role as a
 * GroupMgmtObject that XmlSerializer maps to six elements in a fixed order. Each getter throws
 * MissingFieldException unless the base class reports that property's key constant as populated.
 * Each setter throws ImmutableObjectException once the base class reports the object immutable.
 * Equals, GetHashCode and ToString read the backing fields instead of the getters, so the
 * populated check never applies to them. ToString prints only the populated keys, through
 * appendFields.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;
using System.Text;

namespace PelreRix.WS.V1
{
    /// <summary>
    /// SerializableAttribute opts the class into runtime serialization; XmlSerializer does not need
    /// it and works from the public parameterless constructor, the public properties and their
    /// XmlElement attributes.
    /// </summary>
    [System.SerializableAttribute()]
    public class NsADTestUserReturn : GroupMgmtObject
    {
        /// <summary>
        /// Each key equals the ElementName literal in its property's XmlElement attribute. It is
        /// also the IsPopulated lookup key, the MissingFieldException message and the ToString
        /// label, so changing one string without the matching literal splits these apart.
        /// </summary>
        public static readonly string USERNAME = "username";
        public static readonly string PRIMARY_GROUP_NAME = "primary_group_name";
        public static readonly string PRIMARY_GROUP_ID = "primary_group_id";
        public static readonly string GROUP_COUNT = "group_count";
        public static readonly string GROUPS = "groups";
        public static readonly string ROLE = "role";
        /// <summary>
        /// Backing fields are protected, and Equals, GetHashCode and appendFields read them
        /// directly, so those members never hit the populated check the getters apply.
        /// </summary>
        protected string usernameField;
        /// <summary>
        /// username-- the user's username
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "username", IsNullable = true, Order = 0)]
        public string Username {
            // A populated key whose value is null returns null; only an unpopulated key throws,
            // which keeps "absent" apart from "explicitly null".
            get {
                if(!IsPopulated(NsADTestUserReturn.USERNAME)) {
                    throw new MissingFieldException(NsADTestUserReturn.USERNAME);
                }
                return this.usernameField;
            }
            set {
                // The immutability test runs before the assignment, so a rejected write leaves the
                // previous value in place.
                if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(NsADTestUserReturn).Name); }
                this.usernameField = value;
            }
        }
        protected string primary_group_nameField;
        /// <summary>
        /// primary_group_name-- primary group name
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "primary_group_name", IsNullable = true, Order = 1)]
        public string PrimaryGroupName {
            get {
                if(!IsPopulated(NsADTestUserReturn.PRIMARY_GROUP_NAME)) {
                    throw new MissingFieldException(NsADTestUserReturn.PRIMARY_GROUP_NAME);
                }
                return this.primary_group_nameField;
            }
            set {
                if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(NsADTestUserReturn).Name); }
                this.primary_group_nameField = value;
            }
        }
        protected string primary_group_idField;
        /// <summary>
        /// primary_group_id-- primary group ID
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "primary_group_id", IsNullable = true, Order = 2)]
        public string PrimaryGroupId {
            get {
                if(!IsPopulated(NsADTestUserReturn.PRIMARY_GROUP_ID)) {
                    throw new MissingFieldException(NsADTestUserReturn.PRIMARY_GROUP_ID);
                }
                return this.primary_group_idField;
            }
            set {
                if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(NsADTestUserReturn).Name); }
                this.primary_group_idField = value;
            }
        }
        /// <summary>
        /// Nullable&lt;long&gt; together with IsNullable = true makes XmlSerializer write a null
        /// count as an xsi:nil element instead of writing zero.
        /// </summary>
        protected Nullable<System.Int64> group_countField;
        /// <summary>
        /// group_count-- group count
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "group_count", IsNullable = true, Order = 3)]
        public Nullable<System.Int64> GroupCount {
            get {
                if(!IsPopulated(NsADTestUserReturn.GROUP_COUNT)) {
                    throw new MissingFieldException(NsADTestUserReturn.GROUP_COUNT);
                }
                return this.group_countField;
            }
            set {
                if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(NsADTestUserReturn).Name); }
                this.group_countField = value;
            }
        }
        /// <summary>
        /// XmlElement on a List&lt;string&gt; makes XmlSerializer write one groups element per
        /// entry, in list order, with no wrapper element. The setter and constructor keep the
        /// caller's list instance, so changes to that list's contents never pass through the
        /// immutability check.
        /// </summary>
        protected List<string> groupsField;
        /// <summary>
        /// groups-- the user's groups
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "groups", IsNullable = true, Order = 4)]
        public List<string> Groups {
            get {
                if(!IsPopulated(NsADTestUserReturn.GROUPS)) {
                    throw new MissingFieldException(NsADTestUserReturn.GROUPS);
                }
                return this.groupsField;
            }
            set {
                if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(NsADTestUserReturn).Name); }
                this.groupsField = value;
            }
        }
        protected Nullable<NsUserRoles> roleField;
        /// <summary>
        /// XmlSerializer writes NsUserRoles values as enum names, and Order = 5 makes role the last
        /// element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "role", IsNullable = true, Order = 5)]
        public Nullable<NsUserRoles> Role {
            get {
                if(!IsPopulated(NsADTestUserReturn.ROLE)) {
                    throw new MissingFieldException(NsADTestUserReturn.ROLE);
                }
                return this.roleField;
            }
            set {
                if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(NsADTestUserReturn).Name); }
                this.roleField = value;
            }
        }
        /// <summary>
        /// XmlSerializer needs this public parameterless constructor; it creates the object here
        /// and then assigns each element through the property setters.
        /// </summary>
        public NsADTestUserReturn() {
        }
        /// <summary>
        /// Assigns all six backing fields directly, so none of the setters' immutability checks
        /// run; the getters still depend on IsPopulated, which this constructor does not call.
        /// </summary>
        public NsADTestUserReturn(
                    string usernameField, 
                    string primary_group_nameField, 
                    string primary_group_idField, 
                    Nullable<System.Int64> group_countField, 
                    List<string> groupsField, 
                    Nullable<NsUserRoles> roleField) {
            this.usernameField = usernameField;
            this.primary_group_nameField = primary_group_nameField;
            this.primary_group_idField = primary_group_idField;
            this.group_countField = group_countField;
            this.groupsField = groupsField;
            this.roleField = roleField;
        }
        /// <summary>
        /// Reads the backing fields, so comparing an object with an unpopulated field does not
        /// throw.
        /// </summary>
        public override bool Equals(object thatobject) {
            // Requiring the exact runtime type rather than a cast-compatible one keeps a.Equals(b)
            // and b.Equals(a) in agreement when subclasses exist.
            if(thatobject == null || this.GetType() != thatobject.GetType())
                return false;
            NsADTestUserReturn thatobj = (NsADTestUserReturn)thatobject;
            {
                // Fields are compared in declaration order, and the method returns false at the
                // first mismatch, so later fields are not read once one differs.
                if(!CompareBaseTypes(this.usernameField, thatobj.usernameField)) return false;
                if(!CompareBaseTypes(this.primary_group_nameField, thatobj.primary_group_nameField)) return false;
                if(!CompareBaseTypes(this.primary_group_idField, thatobj.primary_group_idField)) return false;
                if(!CompareBaseTypes(this.group_countField, thatobj.group_countField)) return false;
                if(!CompareListType<string>(this.groupsField, thatobj.groupsField)) return false;
                if(!CompareBaseTypes(this.roleField, thatobj.roleField)) return false;
            }
            return true;
        }
        /// <summary>
        /// Each anonymous-type member is hashed with its default equality comparer, so null members
        /// are accepted and strings hash by content.
        /// </summary>
        public override int GetHashCode() {
            int hashCode = 0;                        
            // The hash reads backing fields rather than getters, so it never throws for
            // unpopulated fields. The groups list adds its element count, so two equal objects
            // with distinct but equal lists hash alike.
            hashCode = new {usernameField, primary_group_nameField, primary_group_idField, group_countField, groupsField = ListCountHash(groupsField), roleField }.GetHashCode();
            return hashCode;
        }
        /// <summary>
        /// With username and role populated and role null, the result is username, STR_equal, the
        /// username and the separator, then role, STR_equal and STR_null; unpopulated keys leave no
        /// trace.
        /// </summary>
        public override string ToString()
        {
            StringBuilder buffer = new StringBuilder();
            appendFields(buffer,StringConstants.STR_COMMA);
            return buffer.ToString();
        }
        /// <summary>
        /// Walks the six keys in declaration order and appends key, STR_equal and value for each
        /// populated one, with FieldSeparator after every entry but role.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
        {
        if (IsPopulated(NsADTestUserReturn.USERNAME)) {
            buffer.Append(NsADTestUserReturn.USERNAME);
            buffer.Append(StringConstants.STR_equal);
            // A populated but null string prints as STR_null, so the key still appears in the
            // output.
            buffer.Append((usernameField != null) ? usernameField.ToString() : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }
            if (IsPopulated(NsADTestUserReturn.PRIMARY_GROUP_NAME)) {
            buffer.Append(NsADTestUserReturn.PRIMARY_GROUP_NAME);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append((primary_group_nameField != null) ? primary_group_nameField.ToString() : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }
            if (IsPopulated(NsADTestUserReturn.PRIMARY_GROUP_ID)) {
            buffer.Append(NsADTestUserReturn.PRIMARY_GROUP_ID);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append((primary_group_idField != null) ? primary_group_idField.ToString() : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }
            if (IsPopulated(NsADTestUserReturn.GROUP_COUNT)) {
            buffer.Append(NsADTestUserReturn.GROUP_COUNT);
            buffer.Append(StringConstants.STR_equal);
            // Nullable<long>.ToString returns an empty string when there is no value, so the
            // HasValue test is what makes a null count print as STR_null; a count of 12 prints as
            // 12.
            buffer.Append(group_countField.HasValue ? group_countField.ToString(): StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }
            if (IsPopulated(NsADTestUserReturn.GROUPS)) {
            buffer.Append(NsADTestUserReturn.GROUPS);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append((groupsField != null) ? groupsField.ToString() : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }
            if (IsPopulated(NsADTestUserReturn.ROLE)) {
            buffer.Append(NsADTestUserReturn.ROLE);
            buffer.Append(StringConstants.STR_equal);
            // Role is the last entry, so no separator follows it.
            buffer.Append(roleField.HasValue ? roleField.ToString(): StringConstants.STR_null);
        }
            // Returns the buffer it was given, so appends can be chained; ToString ignores this
            // return value and reads the buffer it passed in.
            return buffer;          
        }

    }
}
