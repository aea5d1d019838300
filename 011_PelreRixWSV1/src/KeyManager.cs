/*
 * Holds the settings of one key manager connection: identity fields, host, port, protocol,
 * credentials, an active flag, status and vendor. It uses the same pattern as Job. Each property
 * getter throws MissingFieldException unless the inherited IsPopulated check reports its name
 * constant, and each setter throws ImmutableObjectException while IsImmutable holds. Equals and
 * GetHashCode use all backing fields, the password included. ToString lists only populated fields
 * and prints any non-null password as a fixed mask.
 */
using System;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Security.Cryptography;
using PelreRix.WS.V1;

namespace PelreRix
{
  namespace WS
  {
    namespace V1
    {

/// <summary>
/// The Serializable mark covers every backing field. The XML path goes through the properties and
/// their checks instead.
/// </summary>
[System.SerializableAttribute()]

public class KeyManager : GroupMgmtObject {

    protected string idField;

    protected string nameField;

    protected string descriptionField;

    protected string hostnameField;

    /// <summary>
    /// No range check is made, so any long, including a negative value or one above 65535, is
    /// stored as given.
    /// </summary>
    protected System.Nullable<long> portField;

    protected System.Nullable<NsKmipProtocol> protocolField;

    protected string usernameField;

    /// <summary>
    /// The password is held as a plain string. Only ToString masks it; the getter, Equals,
    /// GetHashCode and XML output all use the stored value.
    /// </summary>
    protected string passwordField;

    /// <summary>
    /// A nullable bool gives three states: true, false, or null.
    /// </summary>
    protected System.Nullable<bool> activeField;

    protected string statusField;

    protected string vendorField;

    /// <summary>
    /// These constants are used the same three ways as in Job: XML element name, IsPopulated key
    /// and ToString label. ID, NAME and DESCRIPTION have the same text as Job's constants but are
    /// separate members of this class.
    /// </summary>
    public static readonly string ID = "id";
    public static readonly string NAME = "name";
    public static readonly string DESCRIPTION = "description";
    public static readonly string HOSTNAME = "hostname";
    public static readonly string PORT = "port";
    public static readonly string PROTOCOL = "protocol";
    public static readonly string USERNAME = "username";
    public static readonly string PASSWORD = "password";
    public static readonly string ACTIVE = "active";
    public static readonly string STATUS = "status";
    public static readonly string VENDOR = "vendor";

    /// <summary>
    /// XmlSerializer needs this public parameterless constructor to create an instance while
    /// reading XML. All fields start out null.
    /// </summary>
    public KeyManager() {
    }

    /// <summary>
    /// Username and password arrive as plain strings. Like every assignment in this constructor,
    /// they skip the immutable check in the setters.
    /// </summary>
    public KeyManager(
        string idField, 
        string nameField, 
        string descriptionField, 
        string hostnameField, 
        System.Nullable<long> portField, 
        System.Nullable<NsKmipProtocol> protocolField, 
        string usernameField, 
        string passwordField, 
        System.Nullable<bool> activeField, 
        string statusField, 
        string vendorField) {
        this.idField = idField;
        this.nameField = nameField;
        this.descriptionField = descriptionField;
        this.hostnameField = hostnameField;
        this.portField = portField;
        this.protocolField = protocolField;
        this.usernameField = usernameField;
        this.passwordField = passwordField;
        this.activeField = activeField;
        this.statusField = statusField;
        this.vendorField = vendorField;
    }

    /// <summary>
    /// Order numbers run from 0 to 10 in field order. A new property needs its own Order, 11,
    /// because XmlSerializer requires one on every member once any member has one.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(ElementName="id", IsNullable=true, Order=0)]
    public string Id {
        get {
            // Reading a field that IsPopulated does not report throws MissingFieldException with
            // the field's name. A returned null therefore means a populated field holding null.
            if (this.IsPopulated(ID) == false) {
                throw new MissingFieldException(ID);
            }
            return this.idField;
        }
        set {
            // The immutable check runs before the write, and the exception names the class, not
            // the field.
            if (this.IsImmutable() == true) {
                throw new ImmutableObjectException(typeof(KeyManager).Name);
            }
            this.idField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute(ElementName="name", IsNullable=true, Order=1)]
    public string Name {
        get {
            if (this.IsPopulated(NAME) == false) {
                throw new MissingFieldException(NAME);
            }
            return this.nameField;
        }
        set {
            if (this.IsImmutable() == true) {
                throw new ImmutableObjectException(typeof(KeyManager).Name);
            }
            this.nameField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute(ElementName="description", IsNullable=true, Order=2)]
    public string Description {
        get {
            if (this.IsPopulated(DESCRIPTION) == false) {
                throw new MissingFieldException(DESCRIPTION);
            }
            return this.descriptionField;
        }
        set {
            if (this.IsImmutable() == true) {
                throw new ImmutableObjectException(typeof(KeyManager).Name);
            }
            this.descriptionField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute(ElementName="hostname", IsNullable=true, Order=3)]
    public string Hostname {
        get {
            if (this.IsPopulated(HOSTNAME) == false) {
                throw new MissingFieldException(HOSTNAME);
            }
            return this.hostnameField;
        }
        set {
            if (this.IsImmutable() == true) {
                throw new ImmutableObjectException(typeof(KeyManager).Name);
            }
            this.hostnameField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute(ElementName="port", IsNullable=true, Order=4)]
    public System.Nullable<long> Port {
        get {
            if (this.IsPopulated(PORT) == false) {
                throw new MissingFieldException(PORT);
            }
            return this.portField;
        }
        set {
            if (this.IsImmutable() == true) {
                throw new ImmutableObjectException(typeof(KeyManager).Name);
            }
            this.portField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute(ElementName="protocol", IsNullable=true, Order=5)]
    public System.Nullable<NsKmipProtocol> Protocol {
        get {
            if (this.IsPopulated(PROTOCOL) == false) {
                throw new MissingFieldException(PROTOCOL);
            }
            return this.protocolField;
        }
        set {
            if (this.IsImmutable() == true) {
                throw new ImmutableObjectException(typeof(KeyManager).Name);
            }
            this.protocolField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute(ElementName="username", IsNullable=true, Order=6)]
    public string Username {
        get {
            if (this.IsPopulated(USERNAME) == false) {
                throw new MissingFieldException(USERNAME);
            }
            return this.usernameField;
        }
        set {
            if (this.IsImmutable() == true) {
                throw new ImmutableObjectException(typeof(KeyManager).Name);
            }
            this.usernameField = value;
        }
    }

    /// <summary>
    /// The getter returns the stored password unmasked, and XML serialization reads it through this
    /// getter.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(ElementName="password", IsNullable=true, Order=7)]
    public string Password {
        get {
            if (this.IsPopulated(PASSWORD) == false) {
                throw new MissingFieldException(PASSWORD);
            }
            return this.passwordField;
        }
        set {
            if (this.IsImmutable() == true) {
                throw new ImmutableObjectException(typeof(KeyManager).Name);
            }
            this.passwordField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute(ElementName="active", IsNullable=true, Order=8)]
    public System.Nullable<bool> Active {
        get {
            if (this.IsPopulated(ACTIVE) == false) {
                throw new MissingFieldException(ACTIVE);
            }
            return this.activeField;
        }
        set {
            if (this.IsImmutable() == true) {
                throw new ImmutableObjectException(typeof(KeyManager).Name);
            }
            this.activeField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute(ElementName="status", IsNullable=true, Order=9)]
    public string Status {
        get {
            if (this.IsPopulated(STATUS) == false) {
                throw new MissingFieldException(STATUS);
            }
            return this.statusField;
        }
        set {
            if (this.IsImmutable() == true) {
                throw new ImmutableObjectException(typeof(KeyManager).Name);
            }
            this.statusField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute(ElementName="vendor", IsNullable=true, Order=10)]
    public string Vendor {
        get {
            if (this.IsPopulated(VENDOR) == false) {
                throw new MissingFieldException(VENDOR);
            }
            return this.vendorField;
        }
        set {
            if (this.IsImmutable() == true) {
                throw new ImmutableObjectException(typeof(KeyManager).Name);
            }
            this.vendorField = value;
        }
    }

    /// <summary>
    /// Equality needs the identical runtime type and compares every backing field. An unpopulated
    /// field on either side does not throw.
    /// </summary>
    public override bool Equals(object thatobject) {
       // The exact runtime types must match, so a subclass instance never equals a KeyManager.
       if ((thatobject == null) || (this.GetType() != thatobject.GetType())) {
           return false;
       }

       KeyManager tmp = (KeyManager)thatobject;
       // Fields are compared in declaration order, and the first mismatch returns false at once.
       if (!CompareBaseTypes(this.idField, tmp.idField)) {
          return false;
       }
       if (!CompareBaseTypes(this.nameField, tmp.nameField)) {
          return false;
       }
       if (!CompareBaseTypes(this.descriptionField, tmp.descriptionField)) {
          return false;
       }
       if (!CompareBaseTypes(this.hostnameField, tmp.hostnameField)) {
          return false;
       }
       if (!CompareBaseTypes(this.portField, tmp.portField)) {
          return false;
       }
       if (!CompareBaseTypes(this.protocolField, tmp.protocolField)) {
          return false;
       }
       if (!CompareBaseTypes(this.usernameField, tmp.usernameField)) {
          return false;
       }
       // Because the password takes part in equality, two key managers that differ only in
       // password are unequal.
       if (!CompareBaseTypes(this.passwordField, tmp.passwordField)) {
          return false;
       }
       if (!CompareBaseTypes(this.activeField, tmp.activeField)) {
          return false;
       }
       if (!CompareBaseTypes(this.statusField, tmp.statusField)) {
          return false;
       }
       if (!CompareBaseTypes(this.vendorField, tmp.vendorField)) {
          return false;
       }
       return true;
    }

    public override int GetHashCode() {
       // The hash includes every field, the password among them, so it changes whenever any field
       // is reassigned on a mutable instance.
       return new { idField, nameField, descriptionField, hostnameField, portField, protocolField, usernameField, passwordField, activeField, statusField, vendorField }.GetHashCode();
    }

    public override string ToString() {
        StringBuilder buffer = new StringBuilder();
        // The comma constant is the separator between fields.
        appendFields(buffer, StringConstants.STR_COMMA);
        return buffer.ToString();
    }

    private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator) {
        // Only fields that IsPopulated reports are written, each as its name, the equal constant
        // and its value.
        if (this.IsPopulated(ID)) {
            buffer.Append(ID);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append((this.idField == null) ? StringConstants.STR_null : this.idField.ToString());
            buffer.Append(FieldSeparator);
        }
        if (this.IsPopulated(NAME)) {
            buffer.Append(NAME);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append((this.nameField == null) ? StringConstants.STR_null : this.nameField.ToString());
            buffer.Append(FieldSeparator);
        }
        if (this.IsPopulated(DESCRIPTION)) {
            buffer.Append(DESCRIPTION);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append((this.descriptionField == null) ? StringConstants.STR_null : this.descriptionField.ToString());
            buffer.Append(FieldSeparator);
        }
        if (this.IsPopulated(HOSTNAME)) {
            buffer.Append(HOSTNAME);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append((this.hostnameField == null) ? StringConstants.STR_null : this.hostnameField.ToString());
            buffer.Append(FieldSeparator);
        }
        if (this.IsPopulated(PORT)) {
            buffer.Append(PORT);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append((this.portField == null) ? StringConstants.STR_null : this.portField.ToString());
            buffer.Append(FieldSeparator);
        }
        if (this.IsPopulated(PROTOCOL)) {
            buffer.Append(PROTOCOL);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append((this.protocolField == null) ? StringConstants.STR_null : this.protocolField.ToString());
            buffer.Append(FieldSeparator);
        }
        if (this.IsPopulated(USERNAME)) {
            buffer.Append(USERNAME);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append((this.usernameField == null) ? StringConstants.STR_null : this.usernameField.ToString());
            buffer.Append(FieldSeparator);
        }
        if (this.IsPopulated(PASSWORD)) {
            buffer.Append(PASSWORD);
            buffer.Append(StringConstants.STR_equal);
            // Any non-null password, even an empty one, prints as four asterisks, so the text
            // shows neither its content nor its length. A null password still prints the null
            // constant.
            buffer.Append((this.passwordField == null) ? StringConstants.STR_null : "****");
            buffer.Append(FieldSeparator);
        }
        if (this.IsPopulated(ACTIVE)) {
            buffer.Append(ACTIVE);
            buffer.Append(StringConstants.STR_equal);
            // Boolean.ToString prints True or False.
            buffer.Append((this.activeField == null) ? StringConstants.STR_null : this.activeField.ToString());
            buffer.Append(FieldSeparator);
        }
        if (this.IsPopulated(STATUS)) {
            buffer.Append(STATUS);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append((this.statusField == null) ? StringConstants.STR_null : this.statusField.ToString());
            buffer.Append(FieldSeparator);
        }
        // Vendor is written without a trailing separator. If it is not populated, the text ends
        // with the comma left by the previous populated field.
        if (this.IsPopulated(VENDOR)) {
            buffer.Append(VENDOR);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append((this.vendorField == null) ? StringConstants.STR_null : this.vendorField.ToString());
        }
        return buffer;
    }
}
}
}
}
