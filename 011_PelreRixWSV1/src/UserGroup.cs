/*
 * Holds one user group record as nullable fields behind properties. A getter throws
 * MissingFieldException for a name the inherited IsPopulated check rejects, and a setter throws
 * ImmutableObjectException when the inherited IsImmutable check reports true. It has the same
 * layout as the user record but twelve fields, no passwords, and adds external_id, domain_id and
 * domain_name. Each string constant is at once the IsPopulated key, the XML element name and the
 * ToString label. Equals and GetHashCode read backing fields directly, while ToString goes through
 * appendFields and lists only populated fields.
 */
using System;
using System.Text;
using System.Xml.Serialization;

namespace PelreRix.WS.V1
{
/// <summary>
/// Serializable plus XmlElement attributes on the properties let the type go through both runtime
/// serialization and XmlSerializer. Protected fields let derived classes bypass the property
/// checks.
/// </summary>
[System.Serializable]
public class UserGroup : GroupMgmtObject
{
    /// <summary>
    /// All twelve backing fields start null. A populated null prints STR_null in ToString, while an
    /// unpopulated field is left out.
    /// </summary>
    protected string idField;

    protected string nameField;

    protected string descriptionField;

    protected string role_idField;

    /// <summary>
    /// A nullable enum. The Role getter returns the Nullable unchanged, so callers still need
    /// HasValue after a successful read.
    /// </summary>
    protected Nullable<NsUserRoles> roleField;

    protected Nullable<Int64> inactivity_timeoutField;

    protected Nullable<Int64> creation_timeField;

    protected Nullable<Int64> last_modifiedField;

    protected Nullable<Boolean> disabledField;

    /// <summary>
    /// The three trailing fields are strings with no format enforced here. They are compared,
    /// hashed and printed like the other strings.
    /// </summary>
    protected string external_idField;

    protected string domain_idField;

    protected string domain_nameField;

    /// <summary>
    /// The constants double as IsPopulated keys and ToString labels and match each property's
    /// ElementName. Changing one alone breaks the link between the checks and the XML.
    /// </summary>
    public static readonly string ID = "id";

    public static readonly string NAME = "name";

    public static readonly string DESCRIPTION = "description";

    public static readonly string ROLE_ID = "role_id";

    public static readonly string ROLE = "role";

    public static readonly string INACTIVITY_TIMEOUT = "inactivity_timeout";

    public static readonly string CREATION_TIME = "creation_time";

    public static readonly string LAST_MODIFIED = "last_modified";

    public static readonly string DISABLED = "disabled";

    public static readonly string EXTERNAL_ID = "external_id";

    public static readonly string DOMAIN_ID = "domain_id";

    public static readonly string DOMAIN_NAME = "domain_name";

    /// <summary>
    /// XmlSerializer requires a public parameterless constructor to create instances when reading
    /// XML. All fields stay null.
    /// </summary>
    public UserGroup()
    {
    }

    /// <summary>
    /// Assigns the twelve fields in declaration order without going through the setters.
    /// IsImmutable is therefore not consulted, and no ImmutableObjectException can arise here.
    /// </summary>
    public UserGroup(string idField, string nameField, string descriptionField, string role_idField, Nullable<NsUserRoles> roleField, Nullable<Int64> inactivity_timeoutField, Nullable<Int64> creation_timeField, Nullable<Int64> last_modifiedField, Nullable<Boolean> disabledField, string external_idField, string domain_idField, string domain_nameField)
    {
        // this. is required because each parameter shares its field's name. Dropping it would
        // assign the parameter to itself.
        this.idField = idField;
        this.nameField = nameField;
        this.descriptionField = descriptionField;
        this.role_idField = role_idField;
        this.roleField = roleField;
        this.inactivity_timeoutField = inactivity_timeoutField;
        this.creation_timeField = creation_timeField;
        this.last_modifiedField = last_modifiedField;
        this.disabledField = disabledField;
        this.external_idField = external_idField;
        this.domain_idField = domain_idField;
        this.domain_nameField = domain_nameField;
    }

    /// <summary>
    /// Order values 0 to 11 fix the XML element sequence, with domain_name last. IsNullable true
    /// writes a null as an xsi:nil element.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "id", IsNullable = true, Order = 0)]
    public string Id
    {
        get
        {
            // Reading a field whose key IsPopulated rejects throws, with the key as message,
            // instead of returning a null that looks like a real value.
            if (!IsPopulated(ID))
            {
                throw new System.MissingFieldException(ID);
            }
            return this.idField;
        }
        set
        {
            // The setter checks IsImmutable for every value, null included, and names UserGroup in
            // the exception.
            if (IsImmutable())
            {
                throw new ImmutableObjectException(typeof(UserGroup).Name);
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
                throw new ImmutableObjectException(typeof(UserGroup).Name);
            }
            this.nameField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute(ElementName = "description", IsNullable = true, Order = 2)]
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
                throw new ImmutableObjectException(typeof(UserGroup).Name);
            }
            this.descriptionField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute(ElementName = "role_id", IsNullable = true, Order = 3)]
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
                throw new ImmutableObjectException(typeof(UserGroup).Name);
            }
            this.role_idField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute(ElementName = "role", IsNullable = true, Order = 4)]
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
                throw new ImmutableObjectException(typeof(UserGroup).Name);
            }
            this.roleField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute(ElementName = "inactivity_timeout", IsNullable = true, Order = 5)]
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
                throw new ImmutableObjectException(typeof(UserGroup).Name);
            }
            this.inactivity_timeoutField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute(ElementName = "creation_time", IsNullable = true, Order = 6)]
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
                throw new ImmutableObjectException(typeof(UserGroup).Name);
            }
            this.creation_timeField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute(ElementName = "last_modified", IsNullable = true, Order = 7)]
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
                throw new ImmutableObjectException(typeof(UserGroup).Name);
            }
            this.last_modifiedField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute(ElementName = "disabled", IsNullable = true, Order = 8)]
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
                throw new ImmutableObjectException(typeof(UserGroup).Name);
            }
            this.disabledField = value;
        }
    }

    /// <summary>
    /// external_id is element 9. As with the other properties, its getter can throw even when the
    /// field holds a value, because only IsPopulated decides.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "external_id", IsNullable = true, Order = 9)]
    public string ExternalId
    {
        get
        {
            if (!IsPopulated(EXTERNAL_ID))
            {
                throw new System.MissingFieldException(EXTERNAL_ID);
            }
            return this.external_idField;
        }
        set
        {
            if (IsImmutable())
            {
                throw new ImmutableObjectException(typeof(UserGroup).Name);
            }
            this.external_idField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute(ElementName = "domain_id", IsNullable = true, Order = 10)]
    public string DomainId
    {
        get
        {
            if (!IsPopulated(DOMAIN_ID))
            {
                throw new System.MissingFieldException(DOMAIN_ID);
            }
            return this.domain_idField;
        }
        set
        {
            if (IsImmutable())
            {
                throw new ImmutableObjectException(typeof(UserGroup).Name);
            }
            this.domain_idField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute(ElementName = "domain_name", IsNullable = true, Order = 11)]
    public string DomainName
    {
        get
        {
            if (!IsPopulated(DOMAIN_NAME))
            {
                throw new System.MissingFieldException(DOMAIN_NAME);
            }
            return this.domain_nameField;
        }
        set
        {
            if (IsImmutable())
            {
                throw new ImmutableObjectException(typeof(UserGroup).Name);
            }
            this.domain_nameField = value;
        }
    }

    /// <summary>
    /// Equal only when runtime types match exactly and all twelve backing fields pass
    /// CompareBaseTypes. The first mismatch returns false, and populated status plays no part.
    /// </summary>
    public override bool Equals(Object thatobject)
    {
        // Comparing GetType values means an instance of a derived type never equals a UserGroup,
        // which keeps the relation symmetric.
        if (thatobject == null || this.GetType() != thatobject.GetType())
        {
            return false;
        }
        // The cast cannot fail because the exact type was checked just above.
        UserGroup comparableObject = (UserGroup)thatobject;

        // compare fields 
        if (!CompareBaseTypes(this.idField, comparableObject.idField))
        {
            return false;
        }

        if (!CompareBaseTypes(this.nameField, comparableObject.nameField))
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

        if (!CompareBaseTypes(this.disabledField, comparableObject.disabledField))
        {
            return false;
        }

        if (!CompareBaseTypes(this.external_idField, comparableObject.external_idField))
        {
            return false;
        }

        if (!CompareBaseTypes(this.domain_idField, comparableObject.domain_idField))
        {
            return false;
        }

        if (!CompareBaseTypes(this.domain_nameField, comparableObject.domain_nameField))
        {
            return false;
        }

        // Reached only after all twelve comparisons succeed.
        return true;
    }

    /// <summary>
    /// The hash reads backing fields directly, so unset fields do not throw.
    /// </summary>
    public override int GetHashCode()
    {
        // The anonymous object lists the same twelve fields as Equals, in the same order, so
        // groups whose fields all match produce equal hashes. Adding a field to one method without
        // the other would break that pairing for hashed collections.
        return (new { idField, nameField, descriptionField, role_idField, roleField, inactivity_timeoutField, creation_timeField, last_modifiedField, disabledField, external_idField, domain_idField, domain_nameField }).GetHashCode();
    }

    /// <summary>
    /// Returns the populated fields as key, STR_equal and value entries separated by STR_COMMA,
    /// built in a fresh StringBuilder.
    /// </summary>
    public override string ToString()
    {
        StringBuilder buf = new StringBuilder();
        this.appendFields(buf, StringConstants.STR_COMMA);
        return buf.ToString();
    }

    /// <summary>
    /// Fields are written in XML order, and domain_name is last with no separator. With only name
    /// ops and disabled true populated, the output is name, STR_equal, ops, separator, disabled,
    /// STR_equal, True, separator. So the text ends in the separator when domain_name is not
    /// populated.
    /// </summary>
    private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
    {
        if (IsPopulated(ID))
        {
            buffer.Append(ID);
            buffer.Append(StringConstants.STR_equal);
            // A populated null string prints STR_null rather than calling ToString on null.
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
            // Nullable types are tested with HasValue, and a set role prints its enum member name.
            buffer.Append(this.roleField.HasValue ? roleField.ToString() : StringConstants.STR_null);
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

        if (IsPopulated(DISABLED))
        {
            buffer.Append(DISABLED);
            buffer.Append(StringConstants.STR_equal);
            // Boolean.ToString yields True or False when the flag is set.
            buffer.Append(this.disabledField.HasValue ? disabledField.ToString() : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }

        if (IsPopulated(EXTERNAL_ID))
        {
            buffer.Append(EXTERNAL_ID);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append((this.external_idField != null) ? external_idField.ToString() : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }

        if (IsPopulated(DOMAIN_ID))
        {
            buffer.Append(DOMAIN_ID);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append((this.domain_idField != null) ? domain_idField.ToString() : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }

        if (IsPopulated(DOMAIN_NAME))
        {
            buffer.Append(DOMAIN_NAME);
            buffer.Append(StringConstants.STR_equal);
            // No separator follows the final field.
            buffer.Append((this.domain_nameField != null) ? domain_nameField.ToString() : StringConstants.STR_null);
        }

        // The same builder is returned for chaining, but ToString ignores it.
        return buffer;
    }
}
}
