/*
 * Represents one directory user entry as a GroupMgmtObject: a user name, primary group name and
 * identifier, a group count, a list of group names and an NsUserRoles role, all nullable and
 * guarded by the same populated and immutable checks as the other records. The list needs special
 * handling. Equals passes it to CompareListType instead of CompareBaseTypes. GetHashCode replaces
 * it with the order-insensitive sum from GroupsHash, because List<string> on its own hashes by
 * reference.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

namespace PelreRix.WS.V1 {
    [Serializable()]
    public class NsLdapUser : GroupMgmtObject {
        protected string userField;
        protected string primary_group_nameField;
        protected string primary_group_idField;
        /// <summary>
        /// This count is separate from groupsField, and nothing here keeps it equal to the list's
        /// Count, so the two can disagree.
        /// </summary>
        protected long? group_countField;
        /// <summary>
        /// The list is held by reference, so later changes the caller makes to the same list show
        /// up in this object and change its hash.
        /// </summary>
        protected List<string> groupsField;
        /// <summary>
        /// A nullable enum, so an absent role is a distinct state from every enum member and prints
        /// as STR_null in ToString.
        /// </summary>
        protected NsUserRoles? roleField;

        // The default constructor
        public NsLdapUser() { }

        // Convenience constructor to create an entire object using default constructors
        public NsLdapUser(string userField, string primary_group_nameField, string primary_group_idField, long? group_countField, List<string> groupsField, NsUserRoles? roleField) {
            this.userField = userField;
            this.primary_group_nameField = primary_group_nameField;
            this.primary_group_idField = primary_group_idField;
            this.group_countField = group_countField;
            // The caller's list is stored as is, not copied.
            this.groupsField = groupsField;
            this.roleField = roleField;
        }

        [XmlElement(ElementName = "user", IsNullable = true, Order = 0)]
        public string User {
            get {
                if (!IsPopulated(USER)) { throw new MissingFieldException(USER); }
                return userField;
            }
            set {
                if (IsImmutable()) throw new ImmutableObjectException(typeof(NsLdapUser).Name);
                userField = value;
            }
        }

        [XmlElement(ElementName = "primary_group_name", IsNullable = true, Order = 1)]
        public string PrimaryGroupName {
            get {
                if (!IsPopulated(PRIMARY_GROUP_NAME)) { throw new MissingFieldException(PRIMARY_GROUP_NAME); }
                return primary_group_nameField;
            }
            set {
                if (IsImmutable()) throw new ImmutableObjectException(typeof(NsLdapUser).Name);
                primary_group_nameField = value;
            }
        }

        [XmlElement(ElementName = "primary_group_id", IsNullable = true, Order = 2)]
        public string PrimaryGroupId {
            get {
                if (!IsPopulated(PRIMARY_GROUP_ID)) { throw new MissingFieldException(PRIMARY_GROUP_ID); }
                return primary_group_idField;
            }
            set {
                if (IsImmutable()) throw new ImmutableObjectException(typeof(NsLdapUser).Name);
                primary_group_idField = value;
            }
        }

        [XmlElement(ElementName = "group_count", IsNullable = true, Order = 3)]
        public long? GroupCount {
            get {
                if (!IsPopulated(GROUP_COUNT)) { throw new MissingFieldException(GROUP_COUNT); }
                return group_countField;
            }
            set {
                if (IsImmutable()) throw new ImmutableObjectException(typeof(NsLdapUser).Name);
                group_countField = value;
            }
        }

        [XmlElement(ElementName = "groups", IsNullable = true, Order = 4)]
        public List<string> Groups {
            get {
                // Returns the stored list itself; edits made through that reference bypass the
                // setter's IsImmutable check and alter the hash.
                if (!IsPopulated(GROUPS)) { throw new MissingFieldException(GROUPS); }
                return groupsField;
            }
            set {
                if (IsImmutable()) throw new ImmutableObjectException(typeof(NsLdapUser).Name);
                groupsField = value;
            }
        }

        [XmlElement(ElementName = "role", IsNullable = true, Order = 5)]
        public NsUserRoles? Role {
            get {
                if (!IsPopulated(ROLE)) { throw new MissingFieldException(ROLE); }
                return roleField;
            }
            set {
                if (IsImmutable()) throw new ImmutableObjectException(typeof(NsLdapUser).Name);
                roleField = value;
            }
        }

        /// <summary>
        /// Each field is read from its backing field, so an unset field on either object does not
        /// throw.
        /// </summary>
        public override bool Equals(object thatobject) {
            // Test to exit as soon as possible
            if (thatobject == null || GetType() != thatobject.GetType()) return false;

            // Cast to access the object
            NsLdapUser thatNsLdapUser = (NsLdapUser)thatobject;
            // Checking for the object fields
            if (CompareBaseTypes(this.userField, thatNsLdapUser.userField) == false) { return false; }
            if (CompareBaseTypes(primary_group_nameField, thatNsLdapUser.primary_group_nameField) == false) { return false; }
            if (CompareBaseTypes(primary_group_idField, thatNsLdapUser.primary_group_idField) == false) { return false; }
            if (CompareBaseTypes(group_countField, thatNsLdapUser.group_countField) == false) { return false; }
            // The list uses CompareListType<string>, a different base helper from
            // CompareBaseTypes, so rules such as whether entry order or a null list matter are
            // decided there.
            if (CompareListType<string>(groupsField, thatNsLdapUser.groupsField) == false) { return false; }
            if (CompareBaseTypes(this.roleField, thatNsLdapUser.roleField) == false) { return false; }

            // Populated state is not compared; only the six stored values and the exact runtime
            // type decide equality.
            return true;
        }

        /// <summary>
        /// The hash is built from the raw backing fields, with the groups list hashed by its entries, and
        /// it does not throw on unset fields.
        /// </summary>
        public override int GetHashCode() {
            // groupsField is replaced by GroupsHash(groupsField) inside the anonymous type, so the
            // hash follows the list's contents rather than the list instance; the other five
            // fields hash through their default comparers.
            return new { userField, primary_group_nameField, primary_group_idField, group_countField, groupsField = GroupsHash(groupsField), roleField }.GetHashCode();
        }

        /// <summary>
        /// Sums the entry hashes, so order does not matter: ["a","b"] and ["b","a"] give the same
        /// total. A null list, an empty list and a list of only nulls all give 0. Duplicates add
        /// their hash again, so ["a","a"] gives twice the hash of "a", wrapped to 32 bits.
        /// </summary>
        private static int GroupsHash(List<string> groups) {
            int hash = 0;
            if (groups != null) {
                foreach (string group in groups) {
                    // unchecked lets the running sum wrap on overflow instead of throwing
                    // OverflowException when the project compiles with checked arithmetic.
                    unchecked { hash += group == null ? 0 : group.GetHashCode(); }
                }
            }
            return hash;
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
        /// Same layout as the other records: name, STR_equal and value for each populated field,
        /// with a separator after every entry but the role, so an unpopulated role leaves a
        /// trailing separator.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator) {
            if (IsPopulated(USER)) {
                buffer.Append(USER);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(userField == null ? StringConstants.STR_null : userField.ToString());
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(PRIMARY_GROUP_NAME)) {
                buffer.Append(PRIMARY_GROUP_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(primary_group_nameField == null ? StringConstants.STR_null : primary_group_nameField.ToString());
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(PRIMARY_GROUP_ID)) {
                buffer.Append(PRIMARY_GROUP_ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(primary_group_idField == null ? StringConstants.STR_null : primary_group_idField.ToString());
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(GROUP_COUNT)) {
                buffer.Append(GROUP_COUNT);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(group_countField == null ? StringConstants.STR_null : group_countField.ToString());
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(GROUPS)) {
                buffer.Append(GROUPS);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(groupsField == null ? StringConstants.STR_null : groupsField.ToString());
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(ROLE)) {
                buffer.Append(ROLE);
                buffer.Append(StringConstants.STR_equal);
                // A set role prints as its enum member name, or as the number when the value
                // matches no defined member.
                buffer.Append(roleField == null ? StringConstants.STR_null : roleField.ToString());
            }

            return buffer;
        }


        /// <summary>
        /// These strings act as IsPopulated keys, exception messages and ToString labels, written
        /// separately from the XmlElement names, so both must be renamed together.
        /// </summary>
        public static readonly string USER = "user";
        public static readonly string PRIMARY_GROUP_NAME = "primary_group_name";
        public static readonly string PRIMARY_GROUP_ID = "primary_group_id";
        public static readonly string GROUP_COUNT = "group_count";
        public static readonly string GROUPS = "groups";
        public static readonly string ROLE = "role";
    }
}
