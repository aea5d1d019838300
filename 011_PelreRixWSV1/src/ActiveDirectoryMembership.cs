/*
 * Holds ten directory-membership settings in protected fields and exposes each one through a
 * guarded property. Reading a property throws MissingFieldException unless the inherited
 * IsPopulated accepts that field's key. Writing throws ImmutableObjectException once IsImmutable
 * returns true. The lowercase key strings match the XML element names, label the ToString output
 * and are passed to IsPopulated and to the exceptions. Equals and GetHashCode work on the raw
 * fields, while ToString goes through appendFields, lists only populated fields and masks the
 * password.
 */
using System;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;

namespace PelreRix.WS.V1
{
    /// <summary>
    /// Marks the class for field-based runtime serialization; the XmlElement attributes below
    /// separately govern how XmlSerializer writes the public properties.
    /// </summary>
    [System.Serializable()]
    public class ActiveDirectoryMembership : GroupMgmtObject
    {
	/// <summary>
	/// Each key is passed by its property to IsPopulated and MissingFieldException and used as the
	/// label in appendFields. It matches the ElementName literal of that property's XmlElement,
	/// which the compiler does not tie to this constant, so renaming one means editing both.
	/// </summary>
	public static readonly string ID = "id";
	public static readonly string DESCRIPTION = "description";
	public static readonly string NAME = "name";
	public static readonly string NETBIOS = "netbios";
	public static readonly string SERVER_LIST = "server_list";
	public static readonly string COMPUTER_NAME = "computer_name";
	public static readonly string ORGANIZATIONAL_UNIT = "organizational_unit";
	public static readonly string USER = "user";
	public static readonly string PASSWORD = "password";
	public static readonly string ENABLED = "enabled";



	/// <summary>
	/// The backing fields hold values independently of populated state; Equals, GetHashCode and
	/// appendFields read them directly and so never reach the throwing getters.
	/// </summary>
	protected string idField;


	protected string descriptionField;


	protected string nameField;


	protected string netbiosField;


	protected string server_listField;


	protected string computer_nameField;


	protected string organizational_unitField;


	protected string userField;


	protected string passwordField;


	/// <summary>
	/// Nullable, so an absent flag is distinct from false; appendFields prints STR_null when it has
	/// no value.
	/// </summary>
	protected Nullable<bool> enabledField;






        /// <summary>
        /// Leaves all ten fields at their defaults, which is null for each of them, including the
        /// nullable flag; XmlSerializer needs a public parameterless constructor like this to
        /// create the object.
        /// </summary>
        public ActiveDirectoryMembership()
        {
        }



	/// <summary>
	/// Copies each argument straight into its field without calling the setters, so the IsImmutable
	/// check is not applied. Arguments map by position in field declaration order, and since nine
	/// of them are strings, a transposed pair compiles without error.
	/// </summary>
	public ActiveDirectoryMembership(string idField, string descriptionField, string nameField, string netbiosField, string server_listField, string computer_nameField, string organizational_unitField, string userField, string passwordField, Nullable<bool> enabledField) {
		this.idField = idField;
		this.descriptionField = descriptionField;
		this.nameField = nameField;
		this.netbiosField = netbiosField;
		this.server_listField = server_listField;
		this.computer_nameField = computer_nameField;
		this.organizational_unitField = organizational_unitField;
		this.userField = userField;
		this.passwordField = passwordField;
		this.enabledField = enabledField;
	}





	/// <summary>
	/// Order values 0 through 9 keep the element sequence equal to field declaration order.
	/// IsNullable true makes XmlSerializer write a null value as an element marked xsi:nil instead
	/// of omitting it.
	/// </summary>
	[System.Xml.Serialization.XmlElement(ElementName="id", IsNullable=true, Order = 0)]
	public string Id {
		// Populated state and nullness are separate here: a populated field may still return null,
		// and a field holding a value still throws if IsPopulated rejects the key.
		get {
			if(!IsPopulated(ActiveDirectoryMembership.ID))
				throw new MissingFieldException(ActiveDirectoryMembership.ID);
			else
			   	return this.idField;
		}
		// The immutability check precedes the assignment, so a rejected write leaves the stored
		// value unchanged; the other nine properties repeat this get and set pattern with their
		// own key.
		set {
			if(this.IsImmutable())
				throw new ImmutableObjectException(typeof(ActiveDirectoryMembership).Name);
			this.idField = value;
		}
	}



	[System.Xml.Serialization.XmlElement(ElementName="description", IsNullable=true, Order = 1)]
	public string Description {
		get {
			if(!IsPopulated(ActiveDirectoryMembership.DESCRIPTION))
				throw new MissingFieldException(ActiveDirectoryMembership.DESCRIPTION);
			else
			   	return this.descriptionField;
		}
		set {
			if(this.IsImmutable())
				throw new ImmutableObjectException(typeof(ActiveDirectoryMembership).Name);
			this.descriptionField = value;
		}
	}



	[System.Xml.Serialization.XmlElement(ElementName="name", IsNullable=true, Order = 2)]
	public string Name {
		get {
			if(!IsPopulated(ActiveDirectoryMembership.NAME))
				throw new MissingFieldException(ActiveDirectoryMembership.NAME);
			else
			   	return this.nameField;
		}
		set {
			if(this.IsImmutable())
				throw new ImmutableObjectException(typeof(ActiveDirectoryMembership).Name);
			this.nameField = value;
		}
	}



	[System.Xml.Serialization.XmlElement(ElementName="netbios", IsNullable=true, Order = 3)]
	public string Netbios {
		get {
			if(!IsPopulated(ActiveDirectoryMembership.NETBIOS))
				throw new MissingFieldException(ActiveDirectoryMembership.NETBIOS);
			else
			   	return this.netbiosField;
		}
		set {
			if(this.IsImmutable())
				throw new ImmutableObjectException(typeof(ActiveDirectoryMembership).Name);
			this.netbiosField = value;
		}
	}



	[System.Xml.Serialization.XmlElement(ElementName="server_list", IsNullable=true, Order = 4)]
	public string ServerList {
		get {
			if(!IsPopulated(ActiveDirectoryMembership.SERVER_LIST))
				throw new MissingFieldException(ActiveDirectoryMembership.SERVER_LIST);
			else
			   	return this.server_listField;
		}
		set {
			if(this.IsImmutable())
				throw new ImmutableObjectException(typeof(ActiveDirectoryMembership).Name);
			this.server_listField = value;
		}
	}



	[System.Xml.Serialization.XmlElement(ElementName="computer_name", IsNullable=true, Order = 5)]
	public string ComputerName {
		get {
			if(!IsPopulated(ActiveDirectoryMembership.COMPUTER_NAME))
				throw new MissingFieldException(ActiveDirectoryMembership.COMPUTER_NAME);
			else
			   	return this.computer_nameField;
		}
		set {
			if(this.IsImmutable())
				throw new ImmutableObjectException(typeof(ActiveDirectoryMembership).Name);
			this.computer_nameField = value;
		}
	}



	[System.Xml.Serialization.XmlElement(ElementName="organizational_unit", IsNullable=true, Order = 6)]
	public string OrganizationalUnit {
		get {
			if(!IsPopulated(ActiveDirectoryMembership.ORGANIZATIONAL_UNIT))
				throw new MissingFieldException(ActiveDirectoryMembership.ORGANIZATIONAL_UNIT);
			else
			   	return this.organizational_unitField;
		}
		set {
			if(this.IsImmutable())
				throw new ImmutableObjectException(typeof(ActiveDirectoryMembership).Name);
			this.organizational_unitField = value;
		}
	}



	[System.Xml.Serialization.XmlElement(ElementName="user", IsNullable=true, Order = 7)]
	public string User {
		get {
			if(!IsPopulated(ActiveDirectoryMembership.USER))
				throw new MissingFieldException(ActiveDirectoryMembership.USER);
			else
			   	return this.userField;
		}
		set {
			if(this.IsImmutable())
				throw new ImmutableObjectException(typeof(ActiveDirectoryMembership).Name);
			this.userField = value;
		}
	}



	/// <summary>
	/// Serialized under "password" like every other element. ToString writes a mask in its place
	/// whenever it is populated.
	/// </summary>
	[System.Xml.Serialization.XmlElement(ElementName="password", IsNullable=true, Order = 8)]
	public string Password {
		get {
			if(!IsPopulated(ActiveDirectoryMembership.PASSWORD))
				throw new MissingFieldException(ActiveDirectoryMembership.PASSWORD);
			else
			   	return this.passwordField;
		}
		set {
			if(this.IsImmutable())
				throw new ImmutableObjectException(typeof(ActiveDirectoryMembership).Name);
			this.passwordField = value;
		}
	}



	[System.Xml.Serialization.XmlElement(ElementName="enabled", IsNullable=true, Order = 9)]
	public Nullable<bool> Enabled {
		get {
			if(!IsPopulated(ActiveDirectoryMembership.ENABLED))
				throw new MissingFieldException(ActiveDirectoryMembership.ENABLED);
			else
			   	return this.enabledField;
		}
		set {
			if(this.IsImmutable())
				throw new ImmutableObjectException(typeof(ActiveDirectoryMembership).Name);
			this.enabledField = value;
		}
	}



	/// <summary>
	/// Equality reads the fields, not the property getters, so an unpopulated field does not throw.
	/// Objects of a derived type never equal a base instance, because the runtime types must match exactly.
	/// </summary>
	public override bool Equals(object thatobject) {
		if(thatobject == null || GetType () != thatobject.GetType())
			return false;

		// The cast cannot fail, because the exact runtime type was matched just above.
		ActiveDirectoryMembership thatActiveDirectoryMembership= (ActiveDirectoryMembership) thatobject;
		// Fields are compared in declaration order, and the first mismatch returns false.
		if (!CompareBaseTypes(this.idField,thatActiveDirectoryMembership.idField))
			return false;
		if (!CompareBaseTypes(this.descriptionField,thatActiveDirectoryMembership.descriptionField))
			return false;
		if (!CompareBaseTypes(this.nameField,thatActiveDirectoryMembership.nameField))
			return false;
		if (!CompareBaseTypes(this.netbiosField,thatActiveDirectoryMembership.netbiosField))
			return false;
		if (!CompareBaseTypes(this.server_listField,thatActiveDirectoryMembership.server_listField))
			return false;
		if (!CompareBaseTypes(this.computer_nameField,thatActiveDirectoryMembership.computer_nameField))
			return false;
		if (!CompareBaseTypes(this.organizational_unitField,thatActiveDirectoryMembership.organizational_unitField))
			return false;
		if (!CompareBaseTypes(this.userField,thatActiveDirectoryMembership.userField))
			return false;
		if (!CompareBaseTypes(this.passwordField,thatActiveDirectoryMembership.passwordField))
			return false;
		if (!CompareBaseTypes(this.enabledField,thatActiveDirectoryMembership.enabledField))
			return false;

	        return true;
	}
        
	/// <summary>
	/// Hashes the raw fields, so it never throws for unpopulated fields, like Equals. It does not
	/// consult the populated state, so two objects differing only in which fields are marked
	/// supplied hash alike.
	/// </summary>
	public override int GetHashCode() {
		// The anonymous type combines each field's default hash in member order, password
		// included. A field added to Equals must also be added here, so that equal objects keep
		// equal hashes.
		return new { idField, descriptionField, nameField, netbiosField, server_listField, computer_nameField, organizational_unitField, userField, passwordField, enabledField }.GetHashCode();
	}

	/// <summary>
	/// The only caller of the private appendFields, so in this class its separator parameter always
	/// receives STR_COMMA.
	/// </summary>
	public override string ToString() {
		StringBuilder buffer = new StringBuilder();
		appendFields(buffer, StringConstants.STR_COMMA);
		return buffer.ToString();
	}

	/// <summary>
	/// Appends key, STR_equal, value and separator for each populated field, in declaration order.
	/// Fields that IsPopulated rejects leave no trace, and STR_null is appended only for a
	/// populated field with no value.
	/// </summary>
	private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator) {


	if (IsPopulated(ActiveDirectoryMembership.ID)){
		buffer.Append(ActiveDirectoryMembership.ID);
		buffer.Append(StringConstants.STR_equal);
		// Strings are appended as-is, with no quoting, so a string whose text equals STR_null
		// prints the same as a null field.
		buffer.Append(idField != null ? idField.ToString(): StringConstants.STR_null);
		buffer.Append(FieldSeparator);
	}



	if (IsPopulated(ActiveDirectoryMembership.DESCRIPTION)){
		buffer.Append(ActiveDirectoryMembership.DESCRIPTION);
		buffer.Append(StringConstants.STR_equal);
		buffer.Append(descriptionField != null ? descriptionField.ToString(): StringConstants.STR_null);
		buffer.Append(FieldSeparator);
	}



	if (IsPopulated(ActiveDirectoryMembership.NAME)){
		buffer.Append(ActiveDirectoryMembership.NAME);
		buffer.Append(StringConstants.STR_equal);
		buffer.Append(nameField != null ? nameField.ToString(): StringConstants.STR_null);
		buffer.Append(FieldSeparator);
	}



	if (IsPopulated(ActiveDirectoryMembership.NETBIOS)){
		buffer.Append(ActiveDirectoryMembership.NETBIOS);
		buffer.Append(StringConstants.STR_equal);
		buffer.Append(netbiosField != null ? netbiosField.ToString(): StringConstants.STR_null);
		buffer.Append(FieldSeparator);
	}



	if (IsPopulated(ActiveDirectoryMembership.SERVER_LIST)){
		buffer.Append(ActiveDirectoryMembership.SERVER_LIST);
		buffer.Append(StringConstants.STR_equal);
		buffer.Append(server_listField != null ? server_listField.ToString(): StringConstants.STR_null);
		buffer.Append(FieldSeparator);
	}



	if (IsPopulated(ActiveDirectoryMembership.COMPUTER_NAME)){
		buffer.Append(ActiveDirectoryMembership.COMPUTER_NAME);
		buffer.Append(StringConstants.STR_equal);
		buffer.Append(computer_nameField != null ? computer_nameField.ToString(): StringConstants.STR_null);
		buffer.Append(FieldSeparator);
	}



	if (IsPopulated(ActiveDirectoryMembership.ORGANIZATIONAL_UNIT)){
		buffer.Append(ActiveDirectoryMembership.ORGANIZATIONAL_UNIT);
		buffer.Append(StringConstants.STR_equal);
		buffer.Append(organizational_unitField != null ? organizational_unitField.ToString(): StringConstants.STR_null);
		buffer.Append(FieldSeparator);
	}



	if (IsPopulated(ActiveDirectoryMembership.USER)){
		buffer.Append(ActiveDirectoryMembership.USER);
		buffer.Append(StringConstants.STR_equal);
		buffer.Append(userField != null ? userField.ToString(): StringConstants.STR_null);
		buffer.Append(FieldSeparator);
	}



	if (IsPopulated(ActiveDirectoryMembership.PASSWORD)){
		buffer.Append(ActiveDirectoryMembership.PASSWORD);
		buffer.Append(StringConstants.STR_equal);
		// Only nullness decides the output here, so an empty password still prints the mask.
		buffer.Append(passwordField != null ? "****" : StringConstants.STR_null);
		buffer.Append(FieldSeparator);
	}



	// The last field adds no separator. Example: with only id = x and enabled = true populated,
	// the output is id, STR_equal, x, the separator, enabled, STR_equal, True.
	if (IsPopulated(ActiveDirectoryMembership.ENABLED)){
		buffer.Append(ActiveDirectoryMembership.ENABLED);
		buffer.Append(StringConstants.STR_equal);
		buffer.Append(enabledField.HasValue ? enabledField.ToString(): StringConstants.STR_null);
	}

		// Returns the same builder it was given; ToString ignores this value and reads the buffer
		// it passed in.
		return buffer;
	}


	}
}
