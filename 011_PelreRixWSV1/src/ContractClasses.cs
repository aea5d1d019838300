using System;
using System.Collections.Generic;
using System.Text;


namespace PelreRix.WS.V1
{
	/// <summary>
	/// Definition of UninitializedArray object
	/// </summary>
	[Serializable]
	public class UninitializedArray : GroupMgmtObject
	{


		/// <summary>OBJ_PROPERTY for id field</summary>
		public static readonly string ID = "id";
		/// <summary>OBJ_PROPERTY for serial field</summary>
		public static readonly string SERIAL = "serial";
		/// <summary>OBJ_PROPERTY for array_name field</summary>
		public static readonly string ARRAY_NAME = "array_name";
		/// <summary>OBJ_PROPERTY for model field</summary>
		public static readonly string MODEL = "model";
		/// <summary>OBJ_PROPERTY for model_str field</summary>
		public static readonly string MODEL_STR = "model_str";
		/// <summary>OBJ_PROPERTY for version field</summary>
		public static readonly string VERSION = "version";
		/// <summary>OBJ_PROPERTY for ip_address field</summary>
		public static readonly string IP_ADDRESS = "ip_address";
		/// <summary>OBJ_PROPERTY for zconf_ipaddrs field</summary>
		public static readonly string ZCONF_IPADDRS = "zconf_ipaddrs";
		/// <summary>OBJ_PROPERTY for count_of_fc_ports field</summary>
		public static readonly string COUNT_OF_FC_PORTS = "count_of_fc_ports";
		/// <summary>OBJ_PROPERTY for all_flash field</summary>
		public static readonly string ALL_FLASH = "all_flash";

		// Backing Fields 
		/// <summary>
		/// backing field for Id property
		/// </summary>
		protected string idField;

		/// <summary>
		/// backing field for Serial property
		/// </summary>
		protected string serialField;

		/// <summary>
		/// backing field for ArrayName property
		/// </summary>
		protected string array_nameField;

		/// <summary>
		/// backing field for Model property
		/// </summary>
		protected string modelField;

		/// <summary>
		/// backing field for ModelStr property
		/// </summary>
		protected string model_strField;

		/// <summary>
		/// backing field for Version property
		/// </summary>
		protected string versionField;

		/// <summary>
		/// backing field for IpAddress property
		/// </summary>
		protected string ip_addressField;

		/// <summary>
		/// backing field for ZconfIpaddrs property
		/// </summary>
		protected List<NsIPAddressObject> zconf_ipaddrsField;

		/// <summary>
		/// backing field for CountOfFcPorts property
		/// </summary>
		protected long? count_of_fc_portsField;

		/// <summary>
		/// backing field for AllFlash property
		/// </summary>
		protected bool? all_flashField;



		/// <summary>
		/// Default constructor for UninitializedArray
		/// </summary>
		public UninitializedArray()
		{
		}

		/// <summary>
		///Constructor building the object with backing fields
		/// </summary>
		public UninitializedArray(string idField, string serialField, string array_nameField, string modelField, string model_strField, string versionField, string ip_addressField, List<NsIPAddressObject> zconf_ipaddrsField, long? count_of_fc_portsField, bool? all_flashField)
		{
			// The constructor writes the backing fields directly and skips the immutability check
			// that the setters perform. Whether these values then count as populated depends on
			// IsPopulated, not on this assignment.
			this.idField = idField;
			this.serialField = serialField;
			this.array_nameField = array_nameField;
			this.modelField = modelField;
			this.model_strField = model_strField;
			this.versionField = versionField;
			this.ip_addressField = ip_addressField;
			this.zconf_ipaddrsField = zconf_ipaddrsField;
			this.count_of_fc_portsField = count_of_fc_portsField;
			this.all_flashField = all_flashField;
		}


		// Public Properties
		/// <summary>
		/// public Id property
		/// </summary>		
		[System.Xml.Serialization.XmlElement(ElementName = "id", IsNullable = true, Order = 0)]
		public string Id {
			get {
				// Validate Non-Creator property
				if (!IsPopulated(ID)) {
					// Reading a field that the service response did not populate throws here
					// rather than returning null. A populated field can still return null.
					throw new MissingFieldException(ID);
				}
				return this.idField;
			}
			set {
				// Blocking Client from Editing immutable object.
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(UninitializedArray).Name);
				this.idField = value;
			}
		}

		/// <summary>
		/// public Serial property
		/// </summary>		
		[System.Xml.Serialization.XmlElement(ElementName = "serial", IsNullable = true, Order = 1)]
		public string Serial {
			get {
				// Validate Non-Creator property
				if (!IsPopulated(SERIAL)) {
					throw new MissingFieldException(SERIAL);
				}
				return this.serialField;
			}
			set {
				// Blocking Client from Editing immutable object.
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(UninitializedArray).Name);
				this.serialField = value;
			}
		}

		/// <summary>
		/// public ArrayName property
		/// </summary>		
		[System.Xml.Serialization.XmlElement(ElementName = "array_name", IsNullable = true, Order = 2)]
		public string ArrayName {
			get {
				// Validate Non-Creator property
				if (!IsPopulated(ARRAY_NAME)) {
					throw new MissingFieldException(ARRAY_NAME);
				}
				return this.array_nameField;
			}
			set {
				// Blocking Client from Editing immutable object.
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(UninitializedArray).Name);
				this.array_nameField = value;
			}
		}

		/// <summary>
		/// public Model property
		/// </summary>		
		[System.Xml.Serialization.XmlElement(ElementName = "model", IsNullable = true, Order = 3)]
		public string Model {
			get {
				// Validate Non-Creator property
				if (!IsPopulated(MODEL)) {
					throw new MissingFieldException(MODEL);
				}
				return this.modelField;
			}
			set {
				// Blocking Client from Editing immutable object.
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(UninitializedArray).Name);
				this.modelField = value;
			}
		}

		/// <summary>
		/// public ModelStr property
		/// </summary>		
		[System.Xml.Serialization.XmlElement(ElementName = "model_str", IsNullable = true, Order = 4)]
		public string ModelStr {
			get {
				// Validate Non-Creator property
				if (!IsPopulated(MODEL_STR)) {
					throw new MissingFieldException(MODEL_STR);
				}
				return this.model_strField;
			}
			set {
				// Blocking Client from Editing immutable object.
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(UninitializedArray).Name);
				this.model_strField = value;
			}
		}

		/// <summary>
		/// public Version property
		/// </summary>		
		[System.Xml.Serialization.XmlElement(ElementName = "version", IsNullable = true, Order = 5)]
		public string Version {
			get {
				// Validate Non-Creator property
				if (!IsPopulated(VERSION)) {
					throw new MissingFieldException(VERSION);
				}
				return this.versionField;
			}
			set {
				// Blocking Client from Editing immutable object.
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(UninitializedArray).Name);
				this.versionField = value;
			}
		}

		/// <summary>
		/// public IpAddress property
		/// </summary>		
		[System.Xml.Serialization.XmlElement(ElementName = "ip_address", IsNullable = true, Order = 6)]
		public string IpAddress {
			get {
				// Validate Non-Creator property
				if (!IsPopulated(IP_ADDRESS)) {
					throw new MissingFieldException(IP_ADDRESS);
				}
				return this.ip_addressField;
			}
			set {
				// Blocking Client from Editing immutable object.
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(UninitializedArray).Name);
				this.ip_addressField = value;
			}
		}

		/// <summary>
		/// public ZconfIpaddrs property
		/// </summary>		
		[System.Xml.Serialization.XmlElement(ElementName = "zconf_ipaddrs", IsNullable = true, Order = 7)]
		public List<NsIPAddressObject> ZconfIpaddrs {
			get {
				// Validate Non-Creator property
				if (!IsPopulated(ZCONF_IPADDRS)) {
					throw new MissingFieldException(ZCONF_IPADDRS);
				}
				// The stored list itself is returned, so callers can change its contents even
				// after the object has been made immutable.
				return this.zconf_ipaddrsField;
			}
			set {
				// Blocking Client from Editing immutable object.
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(UninitializedArray).Name);
				this.zconf_ipaddrsField = value;
			}
		}

		/// <summary>
		/// public CountOfFcPorts property
		/// </summary>		
		[System.Xml.Serialization.XmlElement(ElementName = "count_of_fc_ports", IsNullable = true, Order = 8)]
		public long? CountOfFcPorts {
			get {
				// Validate Non-Creator property
				if (!IsPopulated(COUNT_OF_FC_PORTS)) {
					throw new MissingFieldException(COUNT_OF_FC_PORTS);
				}
				return this.count_of_fc_portsField;
			}
			set {
				// Blocking Client from Editing immutable object.
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(UninitializedArray).Name);
				this.count_of_fc_portsField = value;
			}
		}

		/// <summary>
		/// public AllFlash property
		/// </summary>		
		[System.Xml.Serialization.XmlElement(ElementName = "all_flash", IsNullable = true, Order = 9)]
		public bool? AllFlash {
			get {
				// Validate Non-Creator property
				if (!IsPopulated(ALL_FLASH)) {
					throw new MissingFieldException(ALL_FLASH);
				}
				return this.all_flashField;
			}
			set {
				// Blocking Client from Editing immutable object.
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(UninitializedArray).Name);
				this.all_flashField = value;
			}
		}



		/// <summary>
		/// Overriden Equals() to compare UninitializedArray objects
		/// </summary>
		public override bool Equals(object thatobject) {
			// Two objects of different runtime types, including a subclass and its base, never
			// compare equal, even when every shared field matches.
			if (thatobject == null || GetType() != thatobject.GetType()) {
				return false;
			}
			UninitializedArray tobj = (UninitializedArray)thatobject;

			// Comparing PropertyType Object idField
			if (!CompareBaseTypes(this.idField, tobj.idField))
			{
				return false;
			}
			// Comparing PropertyType Object serialField
			if (!CompareBaseTypes(this.serialField, tobj.serialField))
			{
				return false;
			}
			// Comparing PropertyType Object array_nameField
			if (!CompareBaseTypes(this.array_nameField, tobj.array_nameField))
			{
				return false;
			}
			// Comparing PropertyType Object modelField
			if (!CompareBaseTypes(this.modelField, tobj.modelField))
			{
				return false;
			}
			// Comparing PropertyType Object model_strField
			if (!CompareBaseTypes(this.model_strField, tobj.model_strField))
			{
				return false;
			}
			// Comparing PropertyType Object versionField
			if (!CompareBaseTypes(this.versionField, tobj.versionField))
			{
				return false;
			}
			// Comparing PropertyType Object ip_addressField
			if (!CompareBaseTypes(this.ip_addressField, tobj.ip_addressField))
			{
				return false;
			}
			// Comparing PropertyType Object zconf_ipaddrsField
			if (!CompareListType(this.zconf_ipaddrsField, tobj.zconf_ipaddrsField))
			{
				return false;
			}
			// Comparing PropertyType Object count_of_fc_portsField
			if (!CompareBaseTypes(this.count_of_fc_portsField, tobj.count_of_fc_portsField))
			{
				return false;
			}
			// Comparing PropertyType Object all_flashField
			if (!CompareBaseTypes(this.all_flashField, tobj.all_flashField))
			{
				return false;
			}

			// Reached only when all ten fields passed, checked in the same order as their
			// XmlElement Order values.
			return true;
		}


		/// <summary>
		/// Overriden GetHashCode() to return hashcode of UninitializedArray object
		/// since two equal objects return same hashcode
		/// </summary>
		public override int GetHashCode()
		{
			// The hash reads the backing fields directly, so like Equals it never checks
			// IsPopulated and never throws for unset fields. Any field added to Equals must also
			// be added here, or equal objects could hash differently. The address list is left
			// out, as Equals compares it by its contents.
			return new{idField, serialField, array_nameField, modelField, model_strField, versionField, ip_addressField, count_of_fc_portsField, all_flashField }.GetHashCode();
		}

		/// <summary>
		/// Override toString() to provide populated fields with delimiter.
		/// </summary>
		public override string ToString() {
			StringBuilder sb = new StringBuilder();
			// STR_COMMA is passed as the separator, so the output takes the form key, STR_equal,
			// value, separator, repeated for each populated field.
			appendFields(sb, StringConstants.STR_COMMA);
			return sb.ToString();
		}


		/// <summary>
		/// Private method to support toString() listing
		/// all fields populated by service response json/xml data.
		/// </summary>
		private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator) {
			// Append all the populated field with comma separation
			if (IsPopulated(ID)) {
				// A field that is populated but holds null is still listed, with STR_null as its
				// value. This makes it distinguishable from a field that was never populated,
				// which is left out entirely.
				buffer.Append(ID);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.idField != null ? this.idField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SERIAL)) {
				buffer.Append(SERIAL);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.serialField != null ? this.serialField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(ARRAY_NAME)) {
				buffer.Append(ARRAY_NAME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.array_nameField != null ? this.array_nameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(MODEL)) {
				buffer.Append(MODEL);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.modelField != null ? this.modelField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(MODEL_STR)) {
				buffer.Append(MODEL_STR);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.model_strField != null ? this.model_strField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VERSION)) {
				buffer.Append(VERSION);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.versionField != null ? this.versionField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(IP_ADDRESS)) {
				buffer.Append(IP_ADDRESS);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.ip_addressField != null ? this.ip_addressField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			// This prints the list's own ToString result, not the individual addresses it
			// contains.
			if (IsPopulated(ZCONF_IPADDRS)) {
				buffer.Append(ZCONF_IPADDRS);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.zconf_ipaddrsField != null ? this.zconf_ipaddrsField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(COUNT_OF_FC_PORTS)) {
				buffer.Append(COUNT_OF_FC_PORTS);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.count_of_fc_portsField != null ? this.count_of_fc_portsField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(ALL_FLASH)) {
				// The last field is written without a separator. With only SERIAL set to S1 and
				// ALL_FLASH set to true, the output is serial, STR_equal, S1, STR_COMMA,
				// all_flash, STR_equal, True.
				buffer.Append(ALL_FLASH);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.all_flashField != null ? this.all_flashField.ToString() : StringConstants.STR_null);
			}
			return buffer;
		}
	}




	/// <summary>
	/// Definition of Token object
	/// </summary>
	[Serializable]
	public class Token : GroupMgmtObject
	{


		/// <summary>OBJ_PROPERTY for id field</summary>
		public static readonly string ID = "id";
		/// <summary>OBJ_PROPERTY for session_token field</summary>
		public static readonly string SESSION_TOKEN = "session_token";
		/// <summary>OBJ_PROPERTY for username field</summary>
		public static readonly string USERNAME = "username";
		/// <summary>OBJ_PROPERTY for password field</summary>
		public static readonly string PASSWORD = "password";
		/// <summary>OBJ_PROPERTY for app_name field</summary>
		public static readonly string APP_NAME = "app_name";
		/// <summary>OBJ_PROPERTY for sdk_name field</summary>
		public static readonly string SDK_NAME = "sdk_name";
		/// <summary>OBJ_PROPERTY for source_ip field</summary>
		public static readonly string SOURCE_IP = "source_ip";
		/// <summary>OBJ_PROPERTY for creation_time field</summary>
		public static readonly string CREATION_TIME = "creation_time";
		/// <summary>OBJ_PROPERTY for last_modified field</summary>
		public static readonly string LAST_MODIFIED = "last_modified";
		/// <summary>OBJ_PROPERTY for expiry_time field</summary>
		public static readonly string EXPIRY_TIME = "expiry_time";
		/// <summary>OBJ_PROPERTY for server_uuid field</summary>
		public static readonly string SERVER_UUID = "server_uuid";

		// Backing Fields 
		/// <summary>
		/// backing field for Id property
		/// </summary>
		protected string idField;

		/// <summary>
		/// backing field for SessionToken property
		/// </summary>
		protected string session_tokenField;

		/// <summary>
		/// backing field for Username property
		/// </summary>
		protected string usernameField;

		/// <summary>
		/// backing field for Password property
		/// </summary>
		protected string passwordField;

		/// <summary>
		/// backing field for AppName property
		/// </summary>
		protected string app_nameField;

		/// <summary>
		/// backing field for SdkName property
		/// </summary>
		protected string sdk_nameField;

		/// <summary>
		/// backing field for SourceIp property
		/// </summary>
		protected string source_ipField;

		/// <summary>
		/// backing field for CreationTime property
		/// </summary>
		protected long? creation_timeField;

		/// <summary>
		/// backing field for LastModified property
		/// </summary>
		protected long? last_modifiedField;

		/// <summary>
		/// backing field for ExpiryTime property
		/// </summary>
		protected long? expiry_timeField;

		/// <summary>
		/// backing field for ServerUuid property
		/// </summary>
		protected string server_uuidField;



		/// <summary>
		/// Default constructor for Token
		/// </summary>
		public Token()
		{
		}

		/// <summary>
		///Constructor building the object with backing fields
		/// </summary>
		public Token(string idField, string session_tokenField, string usernameField, string passwordField, string app_nameField, string sdk_nameField, string source_ipField, long? creation_timeField, long? last_modifiedField, long? expiry_timeField, string server_uuidField)
		{
			// The constructor stores the values without going through the setters, so it works
			// even where a setter would throw.
			this.idField = idField;
			this.session_tokenField = session_tokenField;
			this.usernameField = usernameField;
			this.passwordField = passwordField;
			this.app_nameField = app_nameField;
			this.sdk_nameField = sdk_nameField;
			this.source_ipField = source_ipField;
			this.creation_timeField = creation_timeField;
			this.last_modifiedField = last_modifiedField;
			this.expiry_timeField = expiry_timeField;
			this.server_uuidField = server_uuidField;
		}


		// Public Properties
		/// <summary>
		/// public Id property
		/// </summary>		
		[System.Xml.Serialization.XmlElement(ElementName = "id", IsNullable = true, Order = 0)]
		public string Id {
			get {
				// Validate Non-Creator property
				if (!IsPopulated(ID)) {
					// Unset fields throw MissingFieldException, named after the field's key,
					// instead of returning null.
					throw new MissingFieldException(ID);
				}
				return this.idField;
			}
			set {
				// Blocking Client from Editing immutable object.
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Token).Name);
				this.idField = value;
			}
		}

		/// <summary>
		/// public SessionToken property
		/// </summary>		
		[System.Xml.Serialization.XmlElement(ElementName = "session_token", IsNullable = true, Order = 1)]
		public string SessionToken {
			get {
				// Validate Non-Creator property
				if (!IsPopulated(SESSION_TOKEN)) {
					throw new MissingFieldException(SESSION_TOKEN);
				}
				return this.session_tokenField;
			}
			set {
				// Blocking Client from Editing immutable object.
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Token).Name);
				this.session_tokenField = value;
			}
		}

		/// <summary>
		/// public Username property
		/// </summary>		
		[System.Xml.Serialization.XmlElement(ElementName = "username", IsNullable = true, Order = 2)]
		public string Username {
			get {
				// Validate Non-Creator property
				if (!IsPopulated(USERNAME)) {
					throw new MissingFieldException(USERNAME);
				}
				return this.usernameField;
			}
			set {
				// Blocking Client from Editing immutable object.
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Token).Name);
				this.usernameField = value;
			}
		}

		/// <summary>
		/// public Password property
		/// </summary>		
		[System.Xml.Serialization.XmlElement(ElementName = "password", IsNullable = true, Order = 3)]
		public string Password {
			get {
				// Validate Non-Creator property
				if (!IsPopulated(PASSWORD)) {
					throw new MissingFieldException(PASSWORD);
				}
				return this.passwordField;
			}
			set {
				// Blocking Client from Editing immutable object.
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Token).Name);
				this.passwordField = value;
			}
		}

		/// <summary>
		/// public AppName property
		/// </summary>		
		[System.Xml.Serialization.XmlElement(ElementName = "app_name", IsNullable = true, Order = 4)]
		public string AppName {
			get {
				// Validate Non-Creator property
				if (!IsPopulated(APP_NAME)) {
					throw new MissingFieldException(APP_NAME);
				}
				return this.app_nameField;
			}
			set {
				// Blocking Client from Editing immutable object.
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Token).Name);
				this.app_nameField = value;
			}
		}

		/// <summary>
		/// public SdkName property
		/// </summary>		
		[System.Xml.Serialization.XmlElement(ElementName = "sdk_name", IsNullable = true, Order = 5)]
		public string SdkName {
			get {
				// Validate Non-Creator property
				if (!IsPopulated(SDK_NAME)) {
					throw new MissingFieldException(SDK_NAME);
				}
				return this.sdk_nameField;
			}
			set {
				// Blocking Client from Editing immutable object.
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Token).Name);
				this.sdk_nameField = value;
			}
		}

		/// <summary>
		/// public SourceIp property
		/// </summary>		
		[System.Xml.Serialization.XmlElement(ElementName = "source_ip", IsNullable = true, Order = 6)]
		public string SourceIp {
			get {
				// Validate Non-Creator property
				if (!IsPopulated(SOURCE_IP)) {
					throw new MissingFieldException(SOURCE_IP);
				}
				return this.source_ipField;
			}
			set {
				// Blocking Client from Editing immutable object.
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Token).Name);
				this.source_ipField = value;
			}
		}

		/// <summary>
		/// public CreationTime property
		/// </summary>		
		[System.Xml.Serialization.XmlElement(ElementName = "creation_time", IsNullable = true, Order = 7)]
		public long? CreationTime {
			get {
				// Validate Non-Creator property
				if (!IsPopulated(CREATION_TIME)) {
					throw new MissingFieldException(CREATION_TIME);
				}
				// The time values are kept as nullable longs. A populated time can still be null,
				// and this getter returns it unchanged.
				return this.creation_timeField;
			}
			set {
				// Blocking Client from Editing immutable object.
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Token).Name);
				this.creation_timeField = value;
			}
		}

		/// <summary>
		/// public LastModified property
		/// </summary>		
		[System.Xml.Serialization.XmlElement(ElementName = "last_modified", IsNullable = true, Order = 8)]
		public long? LastModified {
			get {
				// Validate Non-Creator property
				if (!IsPopulated(LAST_MODIFIED)) {
					throw new MissingFieldException(LAST_MODIFIED);
				}
				return this.last_modifiedField;
			}
			set {
				// Blocking Client from Editing immutable object.
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Token).Name);
				this.last_modifiedField = value;
			}
		}

		/// <summary>
		/// public ExpiryTime property
		/// </summary>		
		[System.Xml.Serialization.XmlElement(ElementName = "expiry_time", IsNullable = true, Order = 9)]
		public long? ExpiryTime {
			get {
				// Validate Non-Creator property
				if (!IsPopulated(EXPIRY_TIME)) {
					throw new MissingFieldException(EXPIRY_TIME);
				}
				return this.expiry_timeField;
			}
			set {
				// Blocking Client from Editing immutable object.
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Token).Name);
				this.expiry_timeField = value;
			}
		}

		/// <summary>
		/// public ServerUuid property
		/// </summary>		
		[System.Xml.Serialization.XmlElement(ElementName = "server_uuid", IsNullable = true, Order = 10)]
		public string ServerUuid {
			get {
				// Validate Non-Creator property
				if (!IsPopulated(SERVER_UUID)) {
					throw new MissingFieldException(SERVER_UUID);
				}
				return this.server_uuidField;
			}
			set {
				// Blocking Client from Editing immutable object.
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Token).Name);
				this.server_uuidField = value;
			}
		}



		/// <summary>
		/// Overriden Equals() to compare Token objects
		/// </summary>
		public override bool Equals(object thatobject) {
			// Two objects of different runtime types never compare equal, even if all the fields
			// they share match.
			if (thatobject == null || GetType() != thatobject.GetType()) {
				return false;
			}
			Token tobj = (Token)thatobject;

			// Comparing PropertyType Object idField
			if (!CompareBaseTypes(this.idField, tobj.idField))
			{
				return false;
			}
			// Comparing PropertyType Object session_tokenField
			if (!CompareBaseTypes(this.session_tokenField, tobj.session_tokenField))
			{
				return false;
			}
			// Comparing PropertyType Object usernameField
			if (!CompareBaseTypes(this.usernameField, tobj.usernameField))
			{
				return false;
			}
			// Comparing PropertyType Object passwordField
			if (!CompareBaseTypes(this.passwordField, tobj.passwordField))
			{
				return false;
			}
			// Comparing PropertyType Object app_nameField
			if (!CompareBaseTypes(this.app_nameField, tobj.app_nameField))
			{
				return false;
			}
			// Comparing PropertyType Object sdk_nameField
			if (!CompareBaseTypes(this.sdk_nameField, tobj.sdk_nameField))
			{
				return false;
			}
			// Comparing PropertyType Object source_ipField
			if (!CompareBaseTypes(this.source_ipField, tobj.source_ipField))
			{
				return false;
			}
			// Comparing PropertyType Object creation_timeField
			if (!CompareBaseTypes(this.creation_timeField, tobj.creation_timeField))
			{
				return false;
			}
			// Comparing PropertyType Object last_modifiedField
			if (!CompareBaseTypes(this.last_modifiedField, tobj.last_modifiedField))
			{
				return false;
			}
			// Comparing PropertyType Object expiry_timeField
			if (!CompareBaseTypes(this.expiry_timeField, tobj.expiry_timeField))
			{
				return false;
			}
			// Comparing PropertyType Object server_uuidField
			if (!CompareBaseTypes(this.server_uuidField, tobj.server_uuidField))
			{
				return false;
			}

			// Reached only when all eleven fields matched, checked in XmlElement Order sequence.
			return true;
		}


		/// <summary>
		/// Overriden GetHashCode() to return hashcode of Token object
		/// since two equal objects return same hashcode
		/// </summary>
		public override int GetHashCode()
		{
			// The hash reads the backing fields directly and never checks IsPopulated. Keep this
			// field set identical to the one compared in Equals, so that equal Tokens yield the
			// same hash.
			return new{idField, session_tokenField, usernameField, passwordField, app_nameField, sdk_nameField, source_ipField, creation_timeField, last_modifiedField, expiry_timeField, server_uuidField }.GetHashCode();
		}

		/// <summary>
		/// Override toString() to provide populated fields with delimiter.
		/// </summary>
		public override string ToString() {
			StringBuilder sb = new StringBuilder();
			// Every populated field is listed in declaration order, joined by STR_COMMA.
			appendFields(sb, StringConstants.STR_COMMA);
			return sb.ToString();
		}


		/// <summary>
		/// Private method to support toString() listing
		/// all fields populated by service response json/xml data.
		/// </summary>
		private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator) {
			// Append all the populated field with comma separation
			if (IsPopulated(ID)) {
				// A populated field whose value is null is printed as STR_null, while an
				// unpopulated field is omitted entirely.
				buffer.Append(ID);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.idField != null ? this.idField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SESSION_TOKEN)) {
				buffer.Append(SESSION_TOKEN);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.session_tokenField != null ? this.session_tokenField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(USERNAME)) {
				buffer.Append(USERNAME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.usernameField != null ? this.usernameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(PASSWORD)) {
				buffer.Append(PASSWORD);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.passwordField != null ? "****" : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(APP_NAME)) {
				buffer.Append(APP_NAME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.app_nameField != null ? this.app_nameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SDK_NAME)) {
				buffer.Append(SDK_NAME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.sdk_nameField != null ? this.sdk_nameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SOURCE_IP)) {
				buffer.Append(SOURCE_IP);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.source_ipField != null ? this.source_ipField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			// CreationTime, LastModified and ExpiryTime are printed as plain long numbers, with no
			// date formatting applied.
			if (IsPopulated(CREATION_TIME)) {
				buffer.Append(CREATION_TIME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.creation_timeField != null ? this.creation_timeField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(LAST_MODIFIED)) {
				buffer.Append(LAST_MODIFIED);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.last_modifiedField != null ? this.last_modifiedField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(EXPIRY_TIME)) {
				buffer.Append(EXPIRY_TIME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.expiry_timeField != null ? this.expiry_timeField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SERVER_UUID)) {
				// SERVER_UUID is written last and without a separator. With only EXPIRY_TIME set
				// to 5 and SERVER_UUID set to u, the output is expiry_time, STR_equal, 5,
				// STR_COMMA, server_uuid, STR_equal, u.
				buffer.Append(SERVER_UUID);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.server_uuidField != null ? this.server_uuidField.ToString() : StringConstants.STR_null);
			}
			return buffer;
		}
	}
}
