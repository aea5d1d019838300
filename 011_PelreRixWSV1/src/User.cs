/*
 * Holds one user record as nullable fields and exposes each through a property. Each getter throws
 * MissingFieldException unless the inherited IsPopulated check accepts that field's name. Each
 * setter throws ImmutableObjectException once the inherited IsImmutable check reports true. The
 * public string constants tie three uses of a field together: the key passed to IsPopulated, the
 * XML element name and the label that ToString writes. Equals and GetHashCode read the backing
 * fields directly, so they work on partly populated objects, while ToString lists only populated
 * fields through appendFields and masks both password values.
 */
using System;
using System.Text;
using System.Xml.Serialization;

namespace PelreRix.WS.V1
{
/// <summary>
/// The type is marked Serializable and carries XmlElement attributes on every property, so it goes
/// through both runtime serialization and XmlSerializer. The fields are protected, so a derived
/// class can reach them without the populated and immutable checks.
/// </summary>
[System.Serializable]
public class User : GroupMgmtObject
{
    /// <summary>
    /// Backing fields start as null. A populated null and an unpopulated field are separate states:
    /// ToString prints STR_null for the first and leaves the second out entirely.
    /// </summary>
    protected string idField;

    protected string nameField;

    protected string search_nameField;

    protected string descriptionField;

    protected string role_idField;

    /// <summary>
    /// A nullable enum where null means no role value. When set, its ToString yields the enum
    /// member name, which is what appendFields prints.
    /// </summary>
    protected Nullable<NsUserRoles> roleField;

    /// <summary>
    /// Kept as the plain string that was assigned. GetHashCode folds it into the hash as well as
    /// Equals reading it.
    /// </summary>
    protected string passwordField;

    protected string auth_passwordField;

    /// <summary>
    /// Int64 values are wrapped in Nullable so an absent value can be told apart from zero: zero
    /// prints as 0 and null as STR_null.
    /// </summary>
    protected Nullable<Int64> inactivity_timeoutField;

    protected Nullable<Int64> creation_timeField;

    protected Nullable<Int64> last_modifiedField;

    protected string full_nameField;

    protected string email_addrField;

    /// <summary>
    /// Nullable Boolean flags have three states: null, true and false. When set they print as True
    /// or False through Boolean.ToString.
    /// </summary>
    protected Nullable<Boolean> disabledField;

    protected Nullable<Boolean> auth_lockField;

    protected Nullable<Int64> last_loginField;

    protected Nullable<Int64> last_logoutField;

    protected Nullable<Boolean> logged_inField;

    /// <summary>
    /// Each constant is the IsPopulated key and the ToString label, and by value it matches the
    /// ElementName on its property. Renaming one without the others breaks the link between the
    /// checks and the XML.
    /// </summary>
    public static readonly string ID = "id";

    public static readonly string NAME = "name";

    public static readonly string SEARCH_NAME = "search_name";

    public static readonly string DESCRIPTION = "description";

    public static readonly string ROLE_ID = "role_id";

    public static readonly string ROLE = "role";

    public static readonly string PASSWORD = "password";

    public static readonly string AUTH_PASSWORD = "auth_password";

    public static readonly string INACTIVITY_TIMEOUT = "inactivity_timeout";

    public static readonly string CREATION_TIME = "creation_time";

    public static readonly string LAST_MODIFIED = "last_modified";

    public static readonly string FULL_NAME = "full_name";

    public static readonly string EMAIL_ADDR = "email_addr";

    public static readonly string DISABLED = "disabled";

    public static readonly string AUTH_LOCK = "auth_lock";

    public static readonly string LAST_LOGIN = "last_login";

    public static readonly string LAST_LOGOUT = "last_logout";

    public static readonly string LOGGED_IN = "logged_in";

    /// <summary>
    /// XmlSerializer needs a public parameterless constructor to create instances while reading
    /// XML. Every field stays null here.
    /// </summary>
    public User()
    {
    }

    /// <summary>
    /// Assigns all eighteen fields directly rather than through the property setters. It therefore
    /// never consults IsImmutable and cannot throw ImmutableObjectException.
    /// </summary>
    public User(string idField, string nameField, string search_nameField, string descriptionField, string role_idField, Nullable<NsUserRoles> roleField, string passwordField, string auth_passwordField, Nullable<Int64> inactivity_timeoutField, Nullable<Int64> creation_timeField, Nullable<Int64> last_modifiedField, string full_nameField, string email_addrField, Nullable<Boolean> disabledField, Nullable<Boolean> auth_lockField, Nullable<Int64> last_loginField, Nullable<Int64> last_logoutField, Nullable<Boolean> logged_inField)
    {
        // The parameters share the field names, so the this. prefix is what makes each line write
        // the field. Without it the parameter would be assigned to itself.
        this.idField = idField;
        this.nameField = nameField;
        this.search_nameField = search_nameField;
        this.descriptionField = descriptionField;
        this.role_idField = role_idField;
        this.roleField = roleField;
        this.passwordField = passwordField;
        this.auth_passwordField = auth_passwordField;
        this.inactivity_timeoutField = inactivity_timeoutField;
        this.creation_timeField = creation_timeField;
        this.last_modifiedField = last_modifiedField;
        this.full_nameField = full_nameField;
        this.email_addrField = email_addrField;
        this.disabledField = disabledField;
        this.auth_lockField = auth_lockField;
        this.last_loginField = last_loginField;
        this.last_logoutField = last_logoutField;
        this.logged_inField = logged_inField;
    }

    /// <summary>
    /// Order values run 0 to 17 in field declaration order, fixing the element sequence
    /// XmlSerializer writes and expects. IsNullable true means a null value is written as an
    /// element marked xsi:nil rather than omitted.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "id", IsNullable = true, Order = 0)]
    public string Id
    {
        get
        {
            // The getter refuses a field whose name the base class does not report as populated,
            // so an unset id cannot be mistaken for a null one. The exception message is the field
            // key.
            if (!IsPopulated(ID))
            {
                throw new System.MissingFieldException(ID);
            }
            return this.idField;
        }
        set
        {
            // Every setter checks IsImmutable before writing, for any value including null, and
            // the exception carries the type name User.
            if (IsImmutable())
            {
                throw new ImmutableObjectException(typeof(User).Name);
            }
            this.idField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute(ElementName = "name", IsNullable = true, Order = 1)]
    public string Name
    {
        get
        {
            if (!IsPopulated(NAME))
            {
                throw new System.MissingFieldException(NAME);
            }
            return this.nameField;
        }
        set
        {
            if (IsImmutable())
            {
                throw new ImmutableObjectException(typeof(User).Name);
            }
            this.nameField = value;
        }
    }

    /// <summary>
    /// As with every property here, whether the getter returns or throws is decided only by
    /// IsPopulated(SEARCH_NAME), not by whether the field holds a value.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "search_name", IsNullable = true, Order = 2)]
    public string SearchName
    {
        get
        {
            if (!IsPopulated(SEARCH_NAME))
            {
                throw new System.MissingFieldException(SEARCH_NAME);
            }
            return this.search_nameField;
        }
        set
        {
            if (IsImmutable())
            {
                throw new ImmutableObjectException(typeof(User).Name);
            }
            this.search_nameField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute(ElementName = "description", IsNullable = true, Order = 3)]
    public string Description
    {
        get
        {
            if (!IsPopulated(DESCRIPTION))
            {
                throw new System.MissingFieldException(DESCRIPTION);
            }
            return this.descriptionField;
        }
        set
        {
            if (IsImmutable())
            {
                throw new ImmutableObjectException(typeof(User).Name);
            }
            this.descriptionField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute(ElementName = "role_id", IsNullable = true, Order = 4)]
    public string RoleId
    {
        get
        {
            if (!IsPopulated(ROLE_ID))
            {
                throw new System.MissingFieldException(ROLE_ID);
            }
            return this.role_idField;
        }
        set
        {
            if (IsImmutable())
            {
                throw new ImmutableObjectException(typeof(User).Name);
            }
            this.role_idField = value;
        }
    }

    /// <summary>
    /// The getter returns the Nullable itself, so a populated role can still be null and callers
    /// must check HasValue.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "role", IsNullable = true, Order = 5)]
    public Nullable<NsUserRoles> Role
    {
        get
        {
            if (!IsPopulated(ROLE))
            {
                throw new System.MissingFieldException(ROLE);
            }
            return this.roleField;
        }
        set
        {
            if (IsImmutable())
            {
                throw new ImmutableObjectException(typeof(User).Name);
            }
            this.roleField = value;
        }
    }

    /// <summary>
    /// Password and auth_password are read by Equals, and masked by ToString whenever they are set.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "password", IsNullable = true, Order = 6)]
    public string Password
    {
        get
        {
            if (!IsPopulated(PASSWORD))
            {
                throw new System.MissingFieldException(PASSWORD);
            }
            return this.passwordField;
        }
        set
        {
            if (IsImmutable())
            {
                throw new ImmutableObjectException(typeof(User).Name);
            }
            this.passwordField = value;
        }
    }

    /// <summary>
    /// auth_password sits at element position 7 and follows the same getter and setter rules as
    /// password. Only ToString treats the pair differently from the other strings.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "auth_password", IsNullable = true, Order = 7)]
    public string AuthPassword
    {
        get
        {
            if (!IsPopulated(AUTH_PASSWORD))
            {
                throw new System.MissingFieldException(AUTH_PASSWORD);
            }
            return this.auth_passwordField;
        }
        set
        {
            if (IsImmutable())
            {
                throw new ImmutableObjectException(typeof(User).Name);
            }
            this.auth_passwordField = value;
        }
    }

    /// <summary>
    /// The getter returns the Nullable as is, so a successful read can still yield null.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "inactivity_timeout", IsNullable = true, Order = 8)]
    public Nullable<Int64> InactivityTimeout
    {
        get
        {
            if (!IsPopulated(INACTIVITY_TIMEOUT))
            {
                throw new System.MissingFieldException(INACTIVITY_TIMEOUT);
            }
            return this.inactivity_timeoutField;
        }
        set
        {
            if (IsImmutable())
            {
                throw new ImmutableObjectException(typeof(User).Name);
            }
            this.inactivity_timeoutField = value;
        }
    }

    /// <summary>
    /// creation_time, last_modified, last_login and last_logout are raw Int64 values. This class
    /// stores, compares and prints them without any conversion.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "creation_time", IsNullable = true, Order = 9)]
    public Nullable<Int64> CreationTime
    {
        get
        {
            if (!IsPopulated(CREATION_TIME))
            {
                throw new System.MissingFieldException(CREATION_TIME);
            }
            return this.creation_timeField;
        }
        set
        {
            if (IsImmutable())
            {
                throw new ImmutableObjectException(typeof(User).Name);
            }
            this.creation_timeField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute(ElementName = "last_modified", IsNullable = true, Order = 10)]
    public Nullable<Int64> LastModified
    {
        get
        {
            if (!IsPopulated(LAST_MODIFIED))
            {
                throw new System.MissingFieldException(LAST_MODIFIED);
            }
            return this.last_modifiedField;
        }
        set
        {
            if (IsImmutable())
            {
                throw new ImmutableObjectException(typeof(User).Name);
            }
            this.last_modifiedField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute(ElementName = "full_name", IsNullable = true, Order = 11)]
    public string FullName
    {
        get
        {
            if (!IsPopulated(FULL_NAME))
            {
                throw new System.MissingFieldException(FULL_NAME);
            }
            return this.full_nameField;
        }
        set
        {
            if (IsImmutable())
            {
                throw new ImmutableObjectException(typeof(User).Name);
            }
            this.full_nameField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute(ElementName = "email_addr", IsNullable = true, Order = 12)]
    public string EmailAddr
    {
        get
        {
            if (!IsPopulated(EMAIL_ADDR))
            {
                throw new System.MissingFieldException(EMAIL_ADDR);
            }
            return this.email_addrField;
        }
        set
        {
            if (IsImmutable())
            {
                throw new ImmutableObjectException(typeof(User).Name);
            }
            this.email_addrField = value;
        }
    }

    /// <summary>
    /// disabled, auth_lock and logged_in are tri-state flags. A populated false prints False, while
    /// a populated null prints STR_null.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "disabled", IsNullable = true, Order = 13)]
    public Nullable<Boolean> Disabled
    {
        get
        {
            if (!IsPopulated(DISABLED))
            {
                throw new System.MissingFieldException(DISABLED);
            }
            return this.disabledField;
        }
        set
        {
            if (IsImmutable())
            {
                throw new ImmutableObjectException(typeof(User).Name);
            }
            this.disabledField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute(ElementName = "auth_lock", IsNullable = true, Order = 14)]
    public Nullable<Boolean> AuthLock
    {
        get
        {
            if (!IsPopulated(AUTH_LOCK))
            {
                throw new System.MissingFieldException(AUTH_LOCK);
            }
            return this.auth_lockField;
        }
        set
        {
            if (IsImmutable())
            {
                throw new ImmutableObjectException(typeof(User).Name);
            }
            this.auth_lockField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute(ElementName = "last_login", IsNullable = true, Order = 15)]
    public Nullable<Int64> LastLogin
    {
        get
        {
            if (!IsPopulated(LAST_LOGIN))
            {
                throw new System.MissingFieldException(LAST_LOGIN);
            }
            return this.last_loginField;
        }
        set
        {
            if (IsImmutable())
            {
                throw new ImmutableObjectException(typeof(User).Name);
            }
            this.last_loginField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute(ElementName = "last_logout", IsNullable = true, Order = 16)]
    public Nullable<Int64> LastLogout
    {
        get
        {
            if (!IsPopulated(LAST_LOGOUT))
            {
                throw new System.MissingFieldException(LAST_LOGOUT);
            }
            return this.last_logoutField;
        }
        set
        {
            if (IsImmutable())
            {
                throw new ImmutableObjectException(typeof(User).Name);
            }
            this.last_logoutField = value;
        }
    }

    /// <summary>
    /// logged_in is element 17, the last in the sequence. It is also the field appendFields writes
    /// last, without a trailing separator.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "logged_in", IsNullable = true, Order = 17)]
    public Nullable<Boolean> LoggedIn
    {
        get
        {
            if (!IsPopulated(LOGGED_IN))
            {
                throw new System.MissingFieldException(LOGGED_IN);
            }
            return this.logged_inField;
        }
        set
        {
            if (IsImmutable())
            {
                throw new ImmutableObjectException(typeof(User).Name);
            }
            this.logged_inField = value;
        }
    }

    /// <summary>
    /// Two objects are equal only when their runtime types match exactly and all eighteen backing
    /// fields pass CompareBaseTypes. The fields are checked in declaration order and the method
    /// returns at the first mismatch.
    /// </summary>
    public override bool Equals(Object thatobject)
    {
        // Comparing GetType values rather than using an is test means a User never equals an
        // instance of a derived class, even with identical fields.
        if (thatobject == null || this.GetType() != thatobject.GetType())
        {
            return false;
        }
        // The cast cannot fail here because the exact type was just checked.
        User comparableObject = (User)thatobject;

        // compare fields 
        if (!CompareBaseTypes(this.idField, comparableObject.idField))
        {
            return false;
        }

        if (!CompareBaseTypes(this.nameField, comparableObject.nameField))
        {
            return false;
        }

        if (!CompareBaseTypes(this.search_nameField, comparableObject.search_nameField))
        {
            return false;
        }

        if (!CompareBaseTypes(this.descriptionField, comparableObject.descriptionField))
        {
            return false;
        }

        if (!CompareBaseTypes(this.role_idField, comparableObject.role_idField))
        {
            return false;
        }

        if (!CompareBaseTypes(this.roleField, comparableObject.roleField))
        {
            return false;
        }

        // Passwords take part in equality, so two records with the same id and name but different
        // password values are unequal.
        if (!CompareBaseTypes(this.passwordField, comparableObject.passwordField))
        {
            return false;
        }

        if (!CompareBaseTypes(this.auth_passwordField, comparableObject.auth_passwordField))
        {
            return false;
        }

        if (!CompareBaseTypes(this.inactivity_timeoutField, comparableObject.inactivity_timeoutField))
        {
            return false;
        }

        if (!CompareBaseTypes(this.creation_timeField, comparableObject.creation_timeField))
        {
            return false;
        }

        if (!CompareBaseTypes(this.last_modifiedField, comparableObject.last_modifiedField))
        {
            return false;
        }

        if (!CompareBaseTypes(this.full_nameField, comparableObject.full_nameField))
        {
            return false;
        }

        if (!CompareBaseTypes(this.email_addrField, comparableObject.email_addrField))
        {
            return false;
        }

        if (!CompareBaseTypes(this.disabledField, comparableObject.disabledField))
        {
            return false;
        }

        if (!CompareBaseTypes(this.auth_lockField, comparableObject.auth_lockField))
        {
            return false;
        }

        if (!CompareBaseTypes(this.last_loginField, comparableObject.last_loginField))
        {
            return false;
        }

        if (!CompareBaseTypes(this.last_logoutField, comparableObject.last_logoutField))
        {
            return false;
        }

        if (!CompareBaseTypes(this.logged_inField, comparableObject.logged_inField))
        {
            return false;
        }

        // Reached only when none of the eighteen comparisons failed. Populated status is never
        // compared, so an unpopulated field with a null value matches a populated null.
        return true;
    }

    /// <summary>
    /// Builds an anonymous object over the same eighteen fields that Equals uses and returns its
    /// hash. The anonymous type combines each member's default hash and accepts null members, so
    /// unset fields never throw.
    /// </summary>
    public override int GetHashCode()
    {
        // Two users whose fields are all equal put the same values, in the same order, into the
        // anonymous object and so get the same hash. Dictionary and HashSet rely on this when
        // Equals returns true.
        return (new { idField, nameField, search_nameField, descriptionField, role_idField, roleField, passwordField, auth_passwordField, inactivity_timeoutField, creation_timeField, last_modifiedField, full_nameField, email_addrField, disabledField, auth_lockField, last_loginField, last_logoutField, logged_inField }).GetHashCode();
    }

    /// <summary>
    /// Produces a list of key, STR_equal and value entries for each populated field by filling a
    /// fresh StringBuilder through appendFields.
    /// </summary>
    public override string ToString()
    {
        StringBuilder buf = new StringBuilder();
        // The returned builder is ignored because appendFields appends into buf itself.
        this.appendFields(buf, StringConstants.STR_COMMA);
        return buf.ToString();
    }

    /// <summary>
    /// Walks the fields in the same order as the XML Order values, writing key, STR_equal and value
    /// for each populated one, then FieldSeparator for every field except logged_in. With only id 7
    /// and name bob populated, the output is id, STR_equal, 7, separator, name, STR_equal, bob,
    /// separator. So the text ends with the separator whenever logged_in is not populated.
    /// </summary>
    private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
    {
        if (IsPopulated(ID))
        {
            buffer.Append(ID);
            buffer.Append(StringConstants.STR_equal);
            // A populated but null string prints the STR_null constant instead of calling ToString
            // on null.
            buffer.Append((this.idField != null) ? idField.ToString() : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }

        if (IsPopulated(NAME))
        {
            buffer.Append(NAME);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append((this.nameField != null) ? nameField.ToString() : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }

        if (IsPopulated(SEARCH_NAME))
        {
            buffer.Append(SEARCH_NAME);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append((this.search_nameField != null) ? search_nameField.ToString() : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }

        if (IsPopulated(DESCRIPTION))
        {
            buffer.Append(DESCRIPTION);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append((this.descriptionField != null) ? descriptionField.ToString() : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }

        if (IsPopulated(ROLE_ID))
        {
            buffer.Append(ROLE_ID);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append((this.role_idField != null) ? role_idField.ToString() : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }

        if (IsPopulated(ROLE))
        {
            buffer.Append(ROLE);
            buffer.Append(StringConstants.STR_equal);
            // Nullable value types use HasValue rather than a null test. roleField.ToString then
            // gives the enum member name.
            buffer.Append(this.roleField.HasValue ? roleField.ToString() : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }

        if (IsPopulated(PASSWORD))
        {
            buffer.Append(PASSWORD);
            buffer.Append(StringConstants.STR_equal);
            // Only whether the password is null shows through: a set value prints the fixed mask,
            // null prints STR_null and an unpopulated field prints nothing.
            buffer.Append((this.passwordField != null) ? "****" : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }

        if (IsPopulated(AUTH_PASSWORD))
        {
            buffer.Append(AUTH_PASSWORD);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append((this.auth_passwordField != null) ? "****" : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }

        if (IsPopulated(INACTIVITY_TIMEOUT))
        {
            buffer.Append(INACTIVITY_TIMEOUT);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(this.inactivity_timeoutField.HasValue ? inactivity_timeoutField.ToString() : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }

        if (IsPopulated(CREATION_TIME))
        {
            buffer.Append(CREATION_TIME);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(this.creation_timeField.HasValue ? creation_timeField.ToString() : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }

        if (IsPopulated(LAST_MODIFIED))
        {
            buffer.Append(LAST_MODIFIED);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(this.last_modifiedField.HasValue ? last_modifiedField.ToString() : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }

        if (IsPopulated(FULL_NAME))
        {
            buffer.Append(FULL_NAME);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append((this.full_nameField != null) ? full_nameField.ToString() : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }

        if (IsPopulated(EMAIL_ADDR))
        {
            buffer.Append(EMAIL_ADDR);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append((this.email_addrField != null) ? email_addrField.ToString() : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }

        if (IsPopulated(DISABLED))
        {
            buffer.Append(DISABLED);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(this.disabledField.HasValue ? disabledField.ToString() : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }

        if (IsPopulated(AUTH_LOCK))
        {
            buffer.Append(AUTH_LOCK);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(this.auth_lockField.HasValue ? auth_lockField.ToString() : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }

        if (IsPopulated(LAST_LOGIN))
        {
            buffer.Append(LAST_LOGIN);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(this.last_loginField.HasValue ? last_loginField.ToString() : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }

        if (IsPopulated(LAST_LOGOUT))
        {
            buffer.Append(LAST_LOGOUT);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(this.last_logoutField.HasValue ? last_logoutField.ToString() : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }

        // logged_in is the last field, so no separator follows it.
        if (IsPopulated(LOGGED_IN))
        {
            buffer.Append(LOGGED_IN);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(this.logged_inField.HasValue ? logged_inField.ToString() : StringConstants.STR_null);
        }

        // Returning the same builder lets a caller chain further appends, though ToString does not
        // use the result.
        return buffer;
    }
}
}
