/*
 * Carries the user details from a token report: names and IDs, a group count, a role, an
 * inactivity timeout, a domain type and a list of group IDs. Every getter throws
 * MissingFieldException unless the inherited IsPopulated reports its key, and every setter throws
 * ImmutableObjectException when IsImmutable reports true. Equals compares the scalar fields with
 * CompareBaseTypes and the groups list with CompareListType. GetHashCode turns the list into a
 * content hash through ListContentHash before hashing. ToString walks the same keys, printing only
 * populated fields.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace PelreRix.WS.V1
{
    [Serializable]
    public class NsTokenReportUserDetailsReturn : GroupMgmtObject
    {
        /// <summary>
        /// Each key equals its property's XmlElement ElementName. It is passed to IsPopulated, used
        /// as the MissingFieldException message and printed as the ToString label.
        /// </summary>
        public static readonly string USER_NAME = "user_name";
        public static readonly string PRIMARY_GROUP_ID = "primary_group_id";
        public static readonly string PRIMARY_GROUP_NAME = "primary_group_name";
        public static readonly string GROUP_COUNT = "group_count";
        public static readonly string ROLE = "role";
        public static readonly string INACTIVITY_TIMEOUT = "inactivity_timeout";
        public static readonly string USER_ID = "user_id";
        public static readonly string DOMAIN_TYPE = "domain_type";
        public static readonly string GROUPS = "groups";

        /// <summary>
        /// roleField and domain_typeField are nullable enums, so null is distinct from every
        /// member, including the one whose value is 0. groupsField holds whatever list reference
        /// was assigned, without a copy.
        /// </summary>
        protected String user_nameField;
        protected String primary_group_idField;
        protected String primary_group_nameField;
        protected Int64? group_countField;
        protected NsUserRoles? roleField;
        protected Int64? inactivity_timeoutField;
        protected String user_idField;
        protected NsDomainType? domain_typeField;
        protected List<String> groupsField;

        ///<summary>User name</summary>
        [XmlElement(ElementName = "user_name", IsNullable = true, Order = 0)]
        public String UserName { 
             get { 
                  // The getter decides by IsPopulated(USER_NAME) alone. A populated field can
                  // return null, and an unpopulated one throws whatever user_nameField holds.
                  if (!IsPopulated(USER_NAME)) { 
                    throw new MissingFieldException(USER_NAME); 
                  } 
                 return this.user_nameField; 
                 } 
             set { 
                  // The immutability check comes before the assignment, so a rejected write
                  // changes nothing. The message is "NsTokenReportUserDetailsReturn" even for a
                  // subclass instance.
                  if (IsImmutable()) { 
                    throw new ImmutableObjectException(typeof(NsTokenReportUserDetailsReturn).Name); 
                  } 
                 this.user_nameField = value; 
                 } 
        }
        ///<summary>Primary group ID</summary>
        [XmlElement(ElementName = "primary_group_id", IsNullable = true, Order = 1)]
        public String PrimaryGroupId { 
             get { 
                  if (!IsPopulated(PRIMARY_GROUP_ID)) { 
                    throw new MissingFieldException(PRIMARY_GROUP_ID); 
                  } 
                 return this.primary_group_idField; 
                 } 
             set { 
                  if (IsImmutable()) { 
                    throw new ImmutableObjectException(typeof(NsTokenReportUserDetailsReturn).Name); 
                  } 
                 this.primary_group_idField = value; 
                 } 
        }
        ///<summary>Primary group name</summary>
        [XmlElement(ElementName = "primary_group_name", IsNullable = true, Order = 2)]
        public String PrimaryGroupName { 
             get { 
                  if (!IsPopulated(PRIMARY_GROUP_NAME)) { 
                    throw new MissingFieldException(PRIMARY_GROUP_NAME); 
                  } 
                 return this.primary_group_nameField; 
                 } 
             set { 
                  if (IsImmutable()) { 
                    throw new ImmutableObjectException(typeof(NsTokenReportUserDetailsReturn).Name); 
                  } 
                 this.primary_group_nameField = value; 
                 } 
        }
        ///<summary>Number of groups the user belongs to</summary>
        [XmlElement(ElementName = "group_count", IsNullable = true, Order = 3)]
        public Int64? GroupCount { 
             // GroupCount is stored apart from groupsField. Nothing here checks that it equals the
             // list's Count, so the two can disagree.
             get { 
                  if (!IsPopulated(GROUP_COUNT)) { 
                    throw new MissingFieldException(GROUP_COUNT); 
                  } 
                 return this.group_countField; 
                 } 
             set { 
                  if (IsImmutable()) { 
                    throw new ImmutableObjectException(typeof(NsTokenReportUserDetailsReturn).Name); 
                  } 
                 this.group_countField = value; 
                 } 
        }
        ///<summary>User Role</summary>
        [XmlElement(ElementName = "role", IsNullable = true, Order = 4)]
        public NsUserRoles? Role { 
             get { 
                  if (!IsPopulated(ROLE)) { 
                    throw new MissingFieldException(ROLE); 
                  } 
                 return this.roleField; 
                 } 
             // The setter accepts any NsUserRoles? value, including a number that matches no named
             // member, because C# enums allow any value of their underlying type.
             set { 
                  if (IsImmutable()) { 
                    throw new ImmutableObjectException(typeof(NsTokenReportUserDetailsReturn).Name); 
                  } 
                 this.roleField = value; 
                 } 
        }
        ///<summary>User Inactivity Timeout</summary>
        [XmlElement(ElementName = "inactivity_timeout", IsNullable = true, Order = 5)]
        public Int64? InactivityTimeout { 
             // The timeout is an unchecked Int64?: zero, negative or null values all pass through
             // the setter.
             get { 
                  if (!IsPopulated(INACTIVITY_TIMEOUT)) { 
                    throw new MissingFieldException(INACTIVITY_TIMEOUT); 
                  } 
                 return this.inactivity_timeoutField; 
                 } 
             set { 
                  if (IsImmutable()) { 
                    throw new ImmutableObjectException(typeof(NsTokenReportUserDetailsReturn).Name); 
                  } 
                 this.inactivity_timeoutField = value; 
                 } 
        }
        ///<summary>Unique user ID</summary>
        [XmlElement(ElementName = "user_id", IsNullable = true, Order = 6)]
        public String UserId { 
             get { 
                  if (!IsPopulated(USER_ID)) { 
                    throw new MissingFieldException(USER_ID); 
                  } 
                 return this.user_idField; 
                 } 
             set { 
                  if (IsImmutable()) { 
                    throw new ImmutableObjectException(typeof(NsTokenReportUserDetailsReturn).Name); 
                  } 
                 this.user_idField = value; 
                 } 
        }
        ///<summary>Domain type of user account</summary>
        [XmlElement(ElementName = "domain_type", IsNullable = true, Order = 7)]
        public NsDomainType? DomainType { 
             get { 
                  if (!IsPopulated(DOMAIN_TYPE)) { 
                    throw new MissingFieldException(DOMAIN_TYPE); 
                  } 
                 return this.domain_typeField; 
                 } 
             set { 
                  if (IsImmutable()) { 
                    throw new ImmutableObjectException(typeof(NsTokenReportUserDetailsReturn).Name); 
                  } 
                 this.domain_typeField = value; 
                 } 
        }
        ///<summary>List of group IDs</summary>
        [XmlElement(ElementName = "groups", IsNullable = true, Order = 8)]
        public List<String> Groups { 
             get { 
                  if (!IsPopulated(GROUPS)) { 
                    throw new MissingFieldException(GROUPS); 
                  } 
                 return this.groupsField; 
                 } 
             // Stores the caller's list reference itself, so later Add or Remove calls on that
             // list show through Groups and change what Equals and GetHashCode see.
             set { 
                  if (IsImmutable()) { 
                    throw new ImmutableObjectException(typeof(NsTokenReportUserDetailsReturn).Name); 
                  } 
                 this.groupsField = value; 
                 } 
        }
        /// <summary>
        /// Leaves every backing field null. Which keys IsPopulated reports for a new object is up
        /// to GroupMgmtObject.
        /// </summary>
        public NsTokenReportUserDetailsReturn() {
        }

        /// <summary>
        /// Assigns all nine fields directly, so the setters and their IsImmutable checks do not
        /// run. It makes no call involving the populated keys. Parameters follow XmlElement Order 0
        /// to 8, and the groups list is stored without a copy.
        /// </summary>
        public NsTokenReportUserDetailsReturn( String user_nameField, String primary_group_idField, String primary_group_nameField, Int64? group_countField, NsUserRoles? roleField, Int64? inactivity_timeoutField, String user_idField, NsDomainType? domain_typeField, List<String> groupsField
        ) {
            this.user_nameField = user_nameField;
            this.primary_group_idField = primary_group_idField;
            this.primary_group_nameField = primary_group_nameField;
            this.group_countField = group_countField;
            this.roleField = roleField;
            this.inactivity_timeoutField = inactivity_timeoutField;
            this.user_idField = user_idField;
            this.domain_typeField = domain_typeField;
            this.groupsField = groupsField;
        }

        /// <summary>
        /// The backing fields are compared, so an unset field on either side does not throw.
        /// </summary>
        public override bool Equals(Object thatobject) {
            // Null is never equal, and this test comes before GetType so GetType is never called
            // on null.
            if (thatobject == null) {
                return false;
            }
            // Exact runtime types must match, so a subclass instance never equals this class and
            // the comparison stays symmetric.
            if (GetType() != thatobject.GetType()) {
                return false;
            }

            NsTokenReportUserDetailsReturn thatnstokenreportuserdetailsreturn = (NsTokenReportUserDetailsReturn)thatobject;

            // The fields are compared in declaration order and the first mismatch returns false.
            // All nine must pass for true.
            if (!CompareBaseTypes(user_nameField, thatnstokenreportuserdetailsreturn.user_nameField)) {
                return false;
            }

            if (!CompareBaseTypes(primary_group_idField, thatnstokenreportuserdetailsreturn.primary_group_idField)) {
                return false;
            }

            if (!CompareBaseTypes(primary_group_nameField, thatnstokenreportuserdetailsreturn.primary_group_nameField)) {
                return false;
            }

            if (!CompareBaseTypes(group_countField, thatnstokenreportuserdetailsreturn.group_countField)) {
                return false;
            }

            if (!CompareBaseTypes(this.roleField, thatnstokenreportuserdetailsreturn.roleField)) {
                return false;
            }

            if (!CompareBaseTypes(inactivity_timeoutField, thatnstokenreportuserdetailsreturn.inactivity_timeoutField)) {
                return false;
            }

            if (!CompareBaseTypes(user_idField, thatnstokenreportuserdetailsreturn.user_idField)) {
                return false;
            }

            if (!CompareBaseTypes(domain_typeField, thatnstokenreportuserdetailsreturn.domain_typeField)) {
                return false;
            }

            // The list is the only member compared through CompareListType rather than
            // CompareBaseTypes.
            if (!CompareListType(groupsField, thatnstokenreportuserdetailsreturn.groupsField)) {
                return false;
            }

            return true;
        }

        public override int GetHashCode() {
            // groupsField is replaced by ListContentHash(groupsField). List<T> does not override
            // GetHashCode, so hashing the list itself would depend on the reference rather than on
            // the strings it contains.
            return new {
                user_nameField,
                primary_group_idField,
                primary_group_nameField,
                group_countField,
                roleField,
                inactivity_timeoutField,
                user_idField,
                domain_typeField,
                groupsField = ListContentHash(groupsField)
            }.GetHashCode();
        }

        /// <summary>
        /// Sums the string hashes with unchecked wraparound, so overflow never throws. A null item
        /// adds 0 and a null list returns 0. Order does not matter: ["g1","g2"] and ["g2","g1"]
        /// give the same sum. An empty list and a null list both give 0.
        /// </summary>
        private static int ListContentHash(List<String> list) {
            int hash = 0;
            if (list != null) {
                foreach (String item in list) {
                    hash = unchecked(hash + (item != null ? item.GetHashCode() : 0));
                }
            }
            return hash;
        }

        /// <summary>
        /// Never throws for unpopulated fields, unlike the getters; those fields are simply left
        /// out.
        /// </summary>
        public override String ToString() {
            StringBuilder buffer = new StringBuilder();

            appendFields(buffer, StringConstants.STR_COMMA);

            return buffer.ToString();
        }

        /// <summary>
        /// For each populated field in XmlElement order, appends the key,
        /// StringConstants.STR_equal, the value and FieldSeparator. The groups block at the end
        /// adds no separator.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, String FieldSeparator) {
            if (IsPopulated(USER_NAME)) {
                buffer.Append(USER_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.user_nameField != null ? this.user_nameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(PRIMARY_GROUP_ID)) {
                buffer.Append(PRIMARY_GROUP_ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.primary_group_idField != null ? this.primary_group_idField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(PRIMARY_GROUP_NAME)) {
                buffer.Append(PRIMARY_GROUP_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.primary_group_nameField != null ? this.primary_group_nameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(GROUP_COUNT)) {
                buffer.Append(GROUP_COUNT);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.group_countField.HasValue ? this.group_countField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(ROLE)) {
                buffer.Append(ROLE);
                buffer.Append(StringConstants.STR_equal);
                // A nullable enum with a value prints the member's name, or its number when the
                // value matches no named member; with no value it prints STR_null.
                buffer.Append(this.roleField.HasValue ? this.roleField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(INACTIVITY_TIMEOUT)) {
                buffer.Append(INACTIVITY_TIMEOUT);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.inactivity_timeoutField.HasValue ? this.inactivity_timeoutField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(USER_ID)) {
                buffer.Append(USER_ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.user_idField != null ? this.user_idField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(DOMAIN_TYPE)) {
                buffer.Append(DOMAIN_TYPE);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.domain_typeField.HasValue ? this.domain_typeField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(GROUPS)) {
                buffer.Append(GROUPS);
                buffer.Append(StringConstants.STR_equal);
                // The list is printed through List<T>.ToString, which does not list the elements.
                buffer.Append(this.groupsField != null ? this.groupsField.ToString() : StringConstants.STR_null);
            }

            return buffer;
        }

    }
}
