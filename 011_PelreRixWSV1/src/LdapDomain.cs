/*
 * Holds one LDAP domain configuration as a web-service data object. It keeps thirteen values, each
 * in a protected field behind a property whose XmlElement name and Order fix its place in the XML.
 * Reading a property first asks the base class whether that field name is populated and throws
 * MissingFieldException if not; writing one throws ImmutableObjectException once the base class
 * reports the object immutable. Equals, GetHashCode and ToString skip the properties and work on
 * the fields directly, and ToString lists only populated fields and masks the bind password. The
 * static name constants at the end tie these parts together as populated-field keys and printed
 * names.
 */
using System;
using System.Collections.Generic;
using System.Text;
using RestSharp;
using Method = RestSharp.Method;
using System.Xml.Serialization;
using System.Xml;

namespace PelreRix.WS.V1
{
    ///////////////////////////////////////////////////////////////
    // LdapDomain
    ///////////////////////////////////////////////////////////////

    [Serializable()]
    public class LdapDomain : GroupMgmtObject

    {
        #region Constructors

        /// <summary>
        /// Leaves every field at its default of null; XmlSerializer needs a public parameterless
        /// constructor to create an instance before filling it through the setters.
        /// </summary>
        public LdapDomain()
        {
        }

        /// <summary>
        /// Assigns all thirteen fields directly, bypassing the property setters and so their
        /// immutability check. The three lists are stored as the caller's references, so later
        /// changes the caller makes to those lists show through this object.
        /// </summary>
        public LdapDomain(
            string idField,
            string domain_nameField,
            string domain_descriptionField,
            System.Nullable<bool> domain_enabledField,
            System.Collections.Generic.List<string> server_uri_listField,
            string bind_userField,
            string bind_passwordField,
            string base_dnField,
            string user_search_filterField,
            System.Collections.Generic.List<string> user_search_base_listField,
            string group_search_filterField,
            System.Collections.Generic.List<string> group_search_base_listField,
            System.Nullable<NsLdapSchemaType> schema_typeField)
        {
            this.idField = idField;
            this.domain_nameField = domain_nameField;
            this.domain_descriptionField = domain_descriptionField;
            this.domain_enabledField = domain_enabledField;
            this.server_uri_listField = server_uri_listField;
            this.bind_userField = bind_userField;
            this.bind_passwordField = bind_passwordField;
            this.base_dnField = base_dnField;
            this.user_search_filterField = user_search_filterField;
            this.user_search_base_listField = user_search_base_listField;
            this.group_search_filterField = group_search_filterField;
            this.group_search_base_listField = group_search_base_listField;
            this.schema_typeField = schema_typeField;
        }

        #endregion

        #region Private Members
        /// <summary>
        /// Protected, so subclasses can reach the raw values without the populated check the
        /// getters apply.
        /// </summary>
        protected string idField;
        protected string domain_nameField;
        protected string domain_descriptionField;
        /// <summary>
        /// Nullable types let null mean "not given", kept apart from false or the first enum value.
        /// </summary>
        protected System.Nullable<bool> domain_enabledField;
        /// <summary>
        /// The three string lists may be null; GetHashCode treats a null list the same as an empty
        /// one.
        /// </summary>
        protected System.Collections.Generic.List<string> server_uri_listField;
        protected string bind_userField;
        protected string bind_passwordField;
        protected string base_dnField;
        protected string user_search_filterField;
        protected System.Collections.Generic.List<string> user_search_base_listField;
        protected string group_search_filterField;
        protected System.Collections.Generic.List<string> group_search_base_listField;
        protected System.Nullable<NsLdapSchemaType> schema_typeField;
        
        #endregion

        #region Public Members

        /// <summary>
        /// Every property below follows this pattern. The getter throws MissingFieldException
        /// naming the field whenever IsPopulated is false for its constant, whatever the field
        /// holds. The setter throws ImmutableObjectException with the class name when IsImmutable
        /// is true. Each ElementName equals the matching field-name constant, and Order 0 to 12
        /// fixes the element sequence.
        /// </summary>
        [XmlElement(ElementName = "id", IsNullable = true, Order = 0)]
        public string Id
        {
            get
            {
                if (!IsPopulated(ID)) { throw new MissingFieldException(ID); }
                return idField;
            }
            set
            {
                if (IsImmutable()) { throw new ImmutableObjectException(typeof(LdapDomain).Name); }
                idField = value;
            }
        }

        [XmlElement(ElementName = "domain_name", IsNullable = true, Order = 1)]
        public string DomainName
        {
            get
            {
                if (!IsPopulated(DOMAIN_NAME)) { throw new MissingFieldException(DOMAIN_NAME); }
                return domain_nameField;
            }
            set
            {
                if (IsImmutable()) { throw new ImmutableObjectException(typeof(LdapDomain).Name); }
                domain_nameField = value;
            }
        }

        [XmlElement(ElementName = "domain_description", IsNullable = true, Order = 2)]
        public string DomainDescription
        {
            get
            {
                if (!IsPopulated(DOMAIN_DESCRIPTION)) { throw new MissingFieldException(DOMAIN_DESCRIPTION); }
                return domain_descriptionField;
            }
            set
            {
                if (IsImmutable()) { throw new ImmutableObjectException(typeof(LdapDomain).Name); }
                domain_descriptionField = value;
            }
        }

        [XmlElement(ElementName = "domain_enabled", IsNullable = true, Order = 3)]
        public System.Nullable<bool> DomainEnabled
        {
            get
            {
                if (!IsPopulated(DOMAIN_ENABLED)) { throw new MissingFieldException(DOMAIN_ENABLED); }
                return domain_enabledField;
            }
            set
            {
                if (IsImmutable()) { throw new ImmutableObjectException(typeof(LdapDomain).Name); }
                domain_enabledField = value;
            }
        }

        /// <summary>
        /// XmlElement on a List makes XmlSerializer write each string as its own repeated
        /// server_uri_list element, with no wrapping element around them.
        /// </summary>
        [XmlElement(ElementName = "server_uri_list", IsNullable = true, Order = 4)]
        public System.Collections.Generic.List<string> ServerUriList
        {
            get
            {
                if (!IsPopulated(SERVER_URI_LIST)) { throw new MissingFieldException(SERVER_URI_LIST); }
                return server_uri_listField;
            }
            set
            {
                if (IsImmutable()) { throw new ImmutableObjectException(typeof(LdapDomain).Name); }
                server_uri_listField = value;
            }
        }

        [XmlElement(ElementName = "bind_user", IsNullable = true, Order = 5)]
        public string BindUser
        {
            get
            {
                if (!IsPopulated(BIND_USER)) { throw new MissingFieldException(BIND_USER); }
                return bind_userField;
            }
            set
            {
                if (IsImmutable()) { throw new ImmutableObjectException(typeof(LdapDomain).Name); }
                bind_userField = value;
            }
        }

        /// <summary>
        /// The getter hands back the password as stored; only ToString masks it.
        /// </summary>
        [XmlElement(ElementName = "bind_password", IsNullable = true, Order = 6)]
        public string BindPassword
        {
            get
            {
                if (!IsPopulated(BIND_PASSWORD)) { throw new MissingFieldException(BIND_PASSWORD); }
                return bind_passwordField;
            }
            set
            {
                if (IsImmutable()) { throw new ImmutableObjectException(typeof(LdapDomain).Name); }
                bind_passwordField = value;
            }
        }

        [XmlElement(ElementName = "base_dn", IsNullable = true, Order = 7)]
        public string BaseDn
        {
            get
            {
                if (!IsPopulated(BASE_DN)) { throw new MissingFieldException(BASE_DN); }
                return base_dnField;
            }
            set
            {
                if (IsImmutable()) { throw new ImmutableObjectException(typeof(LdapDomain).Name); }
                base_dnField = value;
            }
        }

        [XmlElement(ElementName = "user_search_filter", IsNullable = true, Order = 8)]
        public string UserSearchFilter
        {
            get
            {
                if (!IsPopulated(USER_SEARCH_FILTER)) { throw new MissingFieldException(USER_SEARCH_FILTER); }
                return user_search_filterField;
            }
            set
            {
                if (IsImmutable()) { throw new ImmutableObjectException(typeof(LdapDomain).Name); }
                user_search_filterField = value;
            }
        }

        [XmlElement(ElementName = "user_search_base_list", IsNullable = true, Order = 9)]
        public System.Collections.Generic.List<string> UserSearchBaseList
        {
            get
            {
                if (!IsPopulated(USER_SEARCH_BASE_LIST)) { throw new MissingFieldException(USER_SEARCH_BASE_LIST); }
                return user_search_base_listField;
            }
            set
            {
                if (IsImmutable()) { throw new ImmutableObjectException(typeof(LdapDomain).Name); }
                user_search_base_listField = value;
            }
        }

        [XmlElement(ElementName = "group_search_filter", IsNullable = true, Order = 10)]
        public string GroupSearchFilter
        {
            get
            {
                if (!IsPopulated(GROUP_SEARCH_FILTER)) { throw new MissingFieldException(GROUP_SEARCH_FILTER); }
                return group_search_filterField;
            }
            set
            {
                if (IsImmutable()) { throw new ImmutableObjectException(typeof(LdapDomain).Name); }
                group_search_filterField = value;
            }
        }

        [XmlElement(ElementName = "group_search_base_list", IsNullable = true, Order = 11)]
        public System.Collections.Generic.List<string> GroupSearchBaseList
        {
            get
            {
                if (!IsPopulated(GROUP_SEARCH_BASE_LIST)) { throw new MissingFieldException(GROUP_SEARCH_BASE_LIST); }
                return group_search_base_listField;
            }
            set
            {
                if (IsImmutable()) { throw new ImmutableObjectException(typeof(LdapDomain).Name); }
                group_search_base_listField = value;
            }
        }

        /// <summary>
        /// IsNullable = true means a null value is still written, as an element marked xsi:nil,
        /// rather than being left out.
        /// </summary>
        [XmlElement(ElementName = "schema_type", IsNullable = true, Order = 12)]
        public System.Nullable<NsLdapSchemaType> SchemaType
        {
            get
            {
                if (!IsPopulated(SCHEMA_TYPE)) { throw new MissingFieldException(SCHEMA_TYPE); }
                return schema_typeField;
            }
            set
            {
                if (IsImmutable()) { throw new ImmutableObjectException(typeof(LdapDomain).Name); }
                schema_typeField = value;
            }
        }
        #endregion

        #region Operators
             /// <summary>
             /// Returns false for null or any object whose runtime type differs, so an LdapDomain
             /// and an instance of a subclass never compare equal. Otherwise it checks the thirteen
             /// fields in declaration order and returns false at the first mismatch.
             /// </summary>
             public override bool Equals(Object thatobject)
             {
                 if (thatobject == null || this.GetType() != thatobject.GetType()) return false;
                 LdapDomain that = (LdapDomain)thatobject;

                 // Each comparison reads the backing field, so it does not run IsPopulated.
                 if (!CompareBaseTypes(this.idField, that.idField)) return false;
                 if (!CompareBaseTypes(this.domain_nameField, that.domain_nameField)) return false;
                 if (!CompareBaseTypes(this.domain_descriptionField, that.domain_descriptionField)) return false;
                 if (!CompareBaseTypes(this.domain_enabledField, that.domain_enabledField)) return false;
                 // List fields go through the base list comparer rather than CompareBaseTypes,
                 // which the scalar fields use.
                 if (!base.CompareListType<System.String>(this.server_uri_listField, that.server_uri_listField )) return false;
                 if (!CompareBaseTypes(this.bind_userField, that.bind_userField)) return false;
                 if (!CompareBaseTypes(this.bind_passwordField, that.bind_passwordField)) return false;
                 if (!CompareBaseTypes(this.base_dnField, that.base_dnField)) return false;
                 if (!CompareBaseTypes(this.user_search_filterField, that.user_search_filterField)) return false;
                 if (!base.CompareListType<System.String>(this.user_search_base_listField, that.user_search_base_listField )) return false;
                 if (!CompareBaseTypes(this.group_search_filterField, that.group_search_filterField)) return false;
                 if (!base.CompareListType<System.String>(this.group_search_base_listField, that.group_search_base_listField )) return false;
                 if (!CompareBaseTypes(this.schema_typeField, that.schema_typeField)) return false;

                 return true;
             }

             /// <summary>
             /// Combines all thirteen fields through an anonymous type's built-in GetHashCode. Each
             /// list is replaced by its ListContentHash, so two separate lists holding the same
             /// strings contribute the same number. The result tracks current field values, so an
             /// instance must not be changed while it is a key in a hash set or dictionary. String
             /// hashes can differ between processes, so the value should not be stored or sent.
             /// </summary>
             public override int GetHashCode()
             { 
                 return new
                 {
                     idField,
                     domain_nameField,
                     domain_descriptionField,
                     domain_enabledField,
                     server_uri_listField = ListContentHash(server_uri_listField),
                     bind_userField,
                     bind_passwordField,
                     base_dnField,
                     user_search_filterField,
                     user_search_base_listField = ListContentHash(user_search_base_listField),
                     group_search_filterField,
                     group_search_base_listField = ListContentHash(group_search_base_listField),
                     schema_typeField
                 }.GetHashCode();
             }

             /// <summary>
             /// Adds up the item hashes, counting null items as 0, so order does not matter. For
             /// example, ["a","b"] and ["b","a"] both give hash("a") + hash("b"). A null list and
             /// an empty list both yield 0.
             /// </summary>
             private static int ListContentHash(System.Collections.Generic.List<string> list)
             {
                 int hash = 0;
                 if (list == null) return hash;
                 // unchecked lets the running sum wrap past int.MaxValue rather than throw
                 // OverflowException if the build turns on checked arithmetic.
                 unchecked
                 {
                     foreach (string item in list) { hash += item != null ? item.GetHashCode() : 0; }
                 }
                 return hash;
             }

        
             /// <summary>
             /// Passes STR_COMMA as the separator, so the text lists only populated fields, in
             /// declaration order.
             /// </summary>
             public override String ToString()
             {
                 StringBuilder buffer = new StringBuilder();
                 appendFields(buffer,StringConstants.STR_COMMA);
                 return buffer.ToString();
             }

             /// <summary>
             /// For each populated field this appends its name constant, STR_equal, then the value,
             /// or STR_null when the value is null, then the separator. Unpopulated fields are left
             /// out entirely. Reference fields test for null and nullable fields test HasValue. For
             /// example, with only id "7" and domain_enabled true populated, the buffer gets id,
             /// STR_equal, 7, separator, then domain_enabled, STR_equal, True, separator.
             /// </summary>
             private StringBuilder appendFields(StringBuilder buffer, String FieldSeparator)
             {
                 if (this.IsPopulated(ID)) { buffer.Append(ID); buffer.Append(StringConstants.STR_equal); buffer.Append(this.idField != null ? this.idField.ToString() : StringConstants.STR_null); buffer.Append(FieldSeparator); }
                 if (this.IsPopulated(DOMAIN_NAME)) { buffer.Append(DOMAIN_NAME); buffer.Append(StringConstants.STR_equal); buffer.Append(this.domain_nameField != null ? this.domain_nameField.ToString() : StringConstants.STR_null); buffer.Append(FieldSeparator); }
                 if (this.IsPopulated(DOMAIN_DESCRIPTION)) { buffer.Append(DOMAIN_DESCRIPTION); buffer.Append(StringConstants.STR_equal); buffer.Append(this.domain_descriptionField != null ? this.domain_descriptionField.ToString() : StringConstants.STR_null); buffer.Append(FieldSeparator); }
                 if (this.IsPopulated(DOMAIN_ENABLED)) { buffer.Append(DOMAIN_ENABLED); buffer.Append(StringConstants.STR_equal); buffer.Append(this.domain_enabledField.HasValue ? this.domain_enabledField.ToString() : StringConstants.STR_null); buffer.Append(FieldSeparator); }
                 if (this.IsPopulated(SERVER_URI_LIST)) { buffer.Append(SERVER_URI_LIST); buffer.Append(StringConstants.STR_equal); buffer.Append(this.server_uri_listField != null ? this.server_uri_listField.ToString() : StringConstants.STR_null); buffer.Append(FieldSeparator); }
                 if (this.IsPopulated(BIND_USER)) { buffer.Append(BIND_USER); buffer.Append(StringConstants.STR_equal); buffer.Append(this.bind_userField != null ? this.bind_userField.ToString() : StringConstants.STR_null); buffer.Append(FieldSeparator); }

                 // A non-null password is replaced by a fixed "****", so ToString never shows its
                 // text or its length.
                 if (this.IsPopulated(BIND_PASSWORD)) { buffer.Append(BIND_PASSWORD); buffer.Append(StringConstants.STR_equal); buffer.Append(this.bind_passwordField != null ? "****" : StringConstants.STR_null); buffer.Append(FieldSeparator); }


                 if (this.IsPopulated(BASE_DN)) { buffer.Append(BASE_DN); buffer.Append(StringConstants.STR_equal); buffer.Append(this.base_dnField != null ? this.base_dnField.ToString() : StringConstants.STR_null); buffer.Append(FieldSeparator); }
                 if (this.IsPopulated(USER_SEARCH_FILTER)) { buffer.Append(USER_SEARCH_FILTER); buffer.Append(StringConstants.STR_equal); buffer.Append(this.user_search_filterField != null ? this.user_search_filterField.ToString() : StringConstants.STR_null); buffer.Append(FieldSeparator); }
                 if (this.IsPopulated(USER_SEARCH_BASE_LIST)) { buffer.Append(USER_SEARCH_BASE_LIST); buffer.Append(StringConstants.STR_equal); buffer.Append(this.user_search_base_listField != null ? this.user_search_base_listField.ToString() : StringConstants.STR_null); buffer.Append(FieldSeparator); }
                 if (this.IsPopulated(GROUP_SEARCH_FILTER)) { buffer.Append(GROUP_SEARCH_FILTER); buffer.Append(StringConstants.STR_equal); buffer.Append(this.group_search_filterField != null ? this.group_search_filterField.ToString() : StringConstants.STR_null); buffer.Append(FieldSeparator); }
                 if (this.IsPopulated(GROUP_SEARCH_BASE_LIST)) { buffer.Append(GROUP_SEARCH_BASE_LIST); buffer.Append(StringConstants.STR_equal); buffer.Append(this.group_search_base_listField != null ? this.group_search_base_listField.ToString() : StringConstants.STR_null); buffer.Append(FieldSeparator); }
                 // schema_type is the last field, and no separator is appended after it.
                 if (this.IsPopulated(SCHEMA_TYPE)) { buffer.Append(SCHEMA_TYPE); buffer.Append(StringConstants.STR_equal); buffer.Append(this.schema_typeField.HasValue ? this.schema_typeField.ToString() : StringConstants.STR_null); }


                 // Returns the same buffer it was given, holding the appended text.
                 return buffer;
             }
        #endregion

        #region Fieldname Constants

        /// <summary>
        /// These names are the keys passed to IsPopulated and the labels used in
        /// MissingFieldException and ToString. They equal the XmlElement names above. Because they
        /// are static readonly rather than const, attribute arguments cannot refer to them, so the
        /// attributes repeat the text and must be kept in step by hand.
        /// </summary>
        public static readonly string ID = "id";
        public static readonly string DOMAIN_NAME = "domain_name";
        public static readonly string DOMAIN_DESCRIPTION = "domain_description";
        public static readonly string DOMAIN_ENABLED = "domain_enabled";
        public static readonly string SERVER_URI_LIST = "server_uri_list";
        public static readonly string BIND_USER = "bind_user";
        public static readonly string BIND_PASSWORD = "bind_password";
        public static readonly string BASE_DN = "base_dn";
        public static readonly string USER_SEARCH_FILTER = "user_search_filter";
        public static readonly string USER_SEARCH_BASE_LIST = "user_search_base_list";
        public static readonly string GROUP_SEARCH_FILTER = "group_search_filter";
        public static readonly string GROUP_SEARCH_BASE_LIST = "group_search_base_list";
        public static readonly string SCHEMA_TYPE = "schema_type";

        #endregion
    }

}
