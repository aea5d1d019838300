/*
 * Holds one Fibre Channel interface record as a set of optional named fields that map onto XML
 * elements. Each property getter refuses to return a field whose key the inherited IsPopulated
 * check reports as absent, and each setter refuses to write once the inherited IsImmutable check
 * reports true. The key strings declared at the top are the arguments to those checks and also the
 * labels written by ToString. Equality, hashing and text output read the backing fields directly,
 * so none of them throws on an unpopulated field, while ToString still lists only the populated
 * ones.
 */
using System;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Net.Security;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;

namespace PelreRix.WS.V1 {
	/// <summary>
	/// [Serializable] together with the public parameterless constructor lets XmlSerializer create
	/// instances. The sequence of XML elements follows the Order given on each property, from 0 for
	/// id to 18 for fabric_info.
	/// </summary>
	[Serializable]
	public class FibreChannelInterface : GroupMgmtObject {


		/// <summary>
		/// Each key equals the ElementName in the matching property's XmlElement attribute. One
		/// string therefore names the field in IsPopulated, in MissingFieldException and in the
		/// ToString label, and changing one of them without the others splits these uses apart.
		/// </summary>
		public static readonly string ID = "id";
		public static readonly string ARRAY_NAME_OR_SERIAL = "array_name_or_serial";
		public static readonly string PARTIAL_RESPONSE_OK = "partial_response_ok";
		public static readonly string CONTROLLER_NAME = "controller_name";
		public static readonly string FC_PORT_ID = "fc_port_id";
		public static readonly string NAME = "name";
		public static readonly string WWNN = "wwnn";
		public static readonly string WWPN = "wwpn";
		public static readonly string PEERZONE = "peerzone";
		public static readonly string ONLINE = "online";
		public static readonly string FIRMWARE_VERSION = "firmware_version";
		public static readonly string LOGICAL_PORT_NUMBER = "logical_port_number";
		public static readonly string FC_PORT_NAME = "fc_port_name";
		public static readonly string BUS_LOCATION = "bus_location";
		public static readonly string SLOT = "slot";
		public static readonly string ORIENTATION = "orientation";
		public static readonly string PORT = "port";
		public static readonly string LINK_INFO = "link_info";
		public static readonly string FABRIC_INFO = "fabric_info";

		/// <summary>
		/// Default constructor
		/// </summary>
		public FibreChannelInterface() : base() {}


		/// <summary>
		/// Copies every argument straight into its backing field without going through the property
		/// setters, so the IsImmutable check is not applied here and a null argument is stored as
		/// given. The argument order matches the XmlElement Order values of the properties.
		/// </summary>
		public FibreChannelInterface(string idField,string array_name_or_serialField,
		 System.Nullable<bool> partial_response_okField,string controller_nameField,
		 string fc_port_idField,string nameField,string wwnnField,string wwpnField,
		 string peerzoneField,System.Nullable<bool> onlineField,string firmware_versionField,
		 System.Nullable<long> logical_port_numberField,string fc_port_nameField,
		 string bus_locationField,System.Nullable<long> slotField,
		 System.Nullable<NsPlatOrientation> orientationField,System.Nullable<long> portField,
		 NsFcLinkInfo link_infoField,NsFcFabricInfo fabric_infoField) {

			this.idField = idField;
			this.array_name_or_serialField = array_name_or_serialField;
			this.partial_response_okField = partial_response_okField;
			this.controller_nameField = controller_nameField;
			this.fc_port_idField = fc_port_idField;
			this.nameField = nameField;
			this.wwnnField = wwnnField;
			this.wwpnField = wwpnField;
			this.peerzoneField = peerzoneField;
			this.onlineField = onlineField;
			this.firmware_versionField = firmware_versionField;
			this.logical_port_numberField = logical_port_numberField;
			this.fc_port_nameField = fc_port_nameField;
			this.bus_locationField = bus_locationField;
			this.slotField = slotField;
			this.orientationField = orientationField;
			this.portField = portField;
			this.link_infoField = link_infoField;
			this.fabric_infoField = fabric_infoField;
		}


		/// <summary>
		/// Backing fields are protected, so derived types can reach them without the populated and
		/// immutable checks that the public properties apply.
		/// </summary>
		protected string idField;

		/// <summary>
		/// IsNullable = true makes a null value serialize as an element marked xsi:nil instead of
		/// being left out, and such an element reads back as null.
		/// </summary>
		[XmlElement(ElementName = "id", IsNullable = true, Order = 0)]
		public string Id{
			// A populated field that holds null is returned as null, while an unpopulated one
			// throws, so callers can tell an absent field from one that is present but null.
			get{
				if (!IsPopulated(FibreChannelInterface.ID)) {
					// The exception message is the key string, for example "id", so the caller can
					// see which field was missing.
					throw new MissingFieldException(FibreChannelInterface.ID);
				}
				return this.idField;
			}
			// The immutability check runs before the assignment, so a rejected write leaves the
			// old value in place.
			set{
				if (this.IsImmutable()) {
					// The name comes from typeof, not GetType, so even a derived instance reports
					// FibreChannelInterface in the exception.
					throw new ImmutableObjectException(typeof(FibreChannelInterface).Name);
				}
				this.idField = value;
			}
		}

		protected string array_name_or_serialField;

		[XmlElement(ElementName = "array_name_or_serial", IsNullable = true, Order = 1)]
		public string ArrayNameOrSerial{
			get{
				if (!IsPopulated(FibreChannelInterface.ARRAY_NAME_OR_SERIAL)) {
					throw new MissingFieldException(FibreChannelInterface.ARRAY_NAME_OR_SERIAL);
				}
				return this.array_name_or_serialField;
			}
			set{
				if (this.IsImmutable()) {
					throw new ImmutableObjectException(typeof(FibreChannelInterface).Name);
				}
				this.array_name_or_serialField = value;
			}
		}

		/// <summary>
		/// A Nullable field has three states: unpopulated, where the getter throws; populated with
		/// null; and populated with true or false.
		/// </summary>
		protected System.Nullable<bool> partial_response_okField;

		[XmlElement(ElementName = "partial_response_ok", IsNullable = true, Order = 2)]
		public System.Nullable<bool> PartialResponseOk{
			get{
				if (!IsPopulated(FibreChannelInterface.PARTIAL_RESPONSE_OK)) {
					throw new MissingFieldException(FibreChannelInterface.PARTIAL_RESPONSE_OK);
				}
				return this.partial_response_okField;
			}
			set{
				if (this.IsImmutable()) {
					throw new ImmutableObjectException(typeof(FibreChannelInterface).Name);
				}
				this.partial_response_okField = value;
			}
		}

		protected string controller_nameField;

		[XmlElement(ElementName = "controller_name", IsNullable = true, Order = 3)]
		public string ControllerName{
			get{
				if (!IsPopulated(FibreChannelInterface.CONTROLLER_NAME)) {
					throw new MissingFieldException(FibreChannelInterface.CONTROLLER_NAME);
				}
				return this.controller_nameField;
			}
			set{
				if (this.IsImmutable()) {
					throw new ImmutableObjectException(typeof(FibreChannelInterface).Name);
				}
				this.controller_nameField = value;
			}
		}

		protected string fc_port_idField;

		[XmlElement(ElementName = "fc_port_id", IsNullable = true, Order = 4)]
		public string FcPortId{
			get{
				if (!IsPopulated(FibreChannelInterface.FC_PORT_ID)) {
					throw new MissingFieldException(FibreChannelInterface.FC_PORT_ID);
				}
				return this.fc_port_idField;
			}
			set{
				if (this.IsImmutable()) {
					throw new ImmutableObjectException(typeof(FibreChannelInterface).Name);
				}
				this.fc_port_idField = value;
			}
		}

		protected string nameField;

		[XmlElement(ElementName = "name", IsNullable = true, Order = 5)]
		public string Name{
			get{
				if (!IsPopulated(FibreChannelInterface.NAME)) {
					throw new MissingFieldException(FibreChannelInterface.NAME);
				}
				return this.nameField;
			}
			set{
				if (this.IsImmutable()) {
					throw new ImmutableObjectException(typeof(FibreChannelInterface).Name);
				}
				this.nameField = value;
			}
		}

		protected string wwnnField;

		[XmlElement(ElementName = "wwnn", IsNullable = true, Order = 6)]
		public string Wwnn{
			get{
				if (!IsPopulated(FibreChannelInterface.WWNN)) {
					throw new MissingFieldException(FibreChannelInterface.WWNN);
				}
				return this.wwnnField;
			}
			set{
				if (this.IsImmutable()) {
					throw new ImmutableObjectException(typeof(FibreChannelInterface).Name);
				}
				this.wwnnField = value;
			}
		}

		protected string wwpnField;

		[XmlElement(ElementName = "wwpn", IsNullable = true, Order = 7)]
		public string Wwpn{
			get{
				if (!IsPopulated(FibreChannelInterface.WWPN)) {
					throw new MissingFieldException(FibreChannelInterface.WWPN);
				}
				return this.wwpnField;
			}
			set{
				if (this.IsImmutable()) {
					throw new ImmutableObjectException(typeof(FibreChannelInterface).Name);
				}
				this.wwpnField = value;
			}
		}

		protected string peerzoneField;

		[XmlElement(ElementName = "peerzone", IsNullable = true, Order = 8)]
		public string Peerzone{
			get{
				if (!IsPopulated(FibreChannelInterface.PEERZONE)) {
					throw new MissingFieldException(FibreChannelInterface.PEERZONE);
				}
				return this.peerzoneField;
			}
			set{
				if (this.IsImmutable()) {
					throw new ImmutableObjectException(typeof(FibreChannelInterface).Name);
				}
				this.peerzoneField = value;
			}
		}

		protected System.Nullable<bool> onlineField;

		[XmlElement(ElementName = "online", IsNullable = true, Order = 9)]
		public System.Nullable<bool> Online{
			get{
				if (!IsPopulated(FibreChannelInterface.ONLINE)) {
					throw new MissingFieldException(FibreChannelInterface.ONLINE);
				}
				return this.onlineField;
			}
			set{
				if (this.IsImmutable()) {
					throw new ImmutableObjectException(typeof(FibreChannelInterface).Name);
				}
				this.onlineField = value;
			}
		}

		protected string firmware_versionField;

		[XmlElement(ElementName = "firmware_version", IsNullable = true, Order = 10)]
		public string FirmwareVersion{
			get{
				if (!IsPopulated(FibreChannelInterface.FIRMWARE_VERSION)) {
					throw new MissingFieldException(FibreChannelInterface.FIRMWARE_VERSION);
				}
				return this.firmware_versionField;
			}
			set{
				if (this.IsImmutable()) {
					throw new ImmutableObjectException(typeof(FibreChannelInterface).Name);
				}
				this.firmware_versionField = value;
			}
		}

		protected System.Nullable<long> logical_port_numberField;

		[XmlElement(ElementName = "logical_port_number", IsNullable = true, Order = 11)]
		public System.Nullable<long> LogicalPortNumber{
			get{
				if (!IsPopulated(FibreChannelInterface.LOGICAL_PORT_NUMBER)) {
					throw new MissingFieldException(FibreChannelInterface.LOGICAL_PORT_NUMBER);
				}
				return this.logical_port_numberField;
			}
			set{
				if (this.IsImmutable()) {
					throw new ImmutableObjectException(typeof(FibreChannelInterface).Name);
				}
				this.logical_port_numberField = value;
			}
		}

		protected string fc_port_nameField;

		[XmlElement(ElementName = "fc_port_name", IsNullable = true, Order = 12)]
		public string FcPortName{
			get{
				if (!IsPopulated(FibreChannelInterface.FC_PORT_NAME)) {
					throw new MissingFieldException(FibreChannelInterface.FC_PORT_NAME);
				}
				return this.fc_port_nameField;
			}
			set{
				if (this.IsImmutable()) {
					throw new ImmutableObjectException(typeof(FibreChannelInterface).Name);
				}
				this.fc_port_nameField = value;
			}
		}

		protected string bus_locationField;

		[XmlElement(ElementName = "bus_location", IsNullable = true, Order = 13)]
		public string BusLocation{
			get{
				if (!IsPopulated(FibreChannelInterface.BUS_LOCATION)) {
					throw new MissingFieldException(FibreChannelInterface.BUS_LOCATION);
				}
				return this.bus_locationField;
			}
			set{
				if (this.IsImmutable()) {
					throw new ImmutableObjectException(typeof(FibreChannelInterface).Name);
				}
				this.bus_locationField = value;
			}
		}

		protected System.Nullable<long> slotField;

		[XmlElement(ElementName = "slot", IsNullable = true, Order = 14)]
		public System.Nullable<long> Slot{
			get{
				if (!IsPopulated(FibreChannelInterface.SLOT)) {
					throw new MissingFieldException(FibreChannelInterface.SLOT);
				}
				return this.slotField;
			}
			set{
				if (this.IsImmutable()) {
					throw new ImmutableObjectException(typeof(FibreChannelInterface).Name);
				}
				this.slotField = value;
			}
		}

		/// <summary>
		/// Wrapping the enum in Nullable lets the element be nil in XML and lets ToString fall back
		/// to StringConstants.STR_null.
		/// </summary>
		protected System.Nullable<NsPlatOrientation> orientationField;

		[XmlElement(ElementName = "orientation", IsNullable = true, Order = 15)]
		public System.Nullable<NsPlatOrientation> Orientation{
			get{
				if (!IsPopulated(FibreChannelInterface.ORIENTATION)) {
					throw new MissingFieldException(FibreChannelInterface.ORIENTATION);
				}
				return this.orientationField;
			}
			set{
				if (this.IsImmutable()) {
					throw new ImmutableObjectException(typeof(FibreChannelInterface).Name);
				}
				this.orientationField = value;
			}
		}

		protected System.Nullable<long> portField;

		[XmlElement(ElementName = "port", IsNullable = true, Order = 16)]
		public System.Nullable<long> Port{
			get{
				if (!IsPopulated(FibreChannelInterface.PORT)) {
					throw new MissingFieldException(FibreChannelInterface.PORT);
				}
				return this.portField;
			}
			set{
				if (this.IsImmutable()) {
					throw new ImmutableObjectException(typeof(FibreChannelInterface).Name);
				}
				this.portField = value;
			}
		}

		/// <summary>
		/// Reference-typed sub-records: the getter hands back the stored instance itself, so
		/// changes made through that reference show up in this record.
		/// </summary>
		protected NsFcLinkInfo link_infoField;

		[XmlElement(ElementName = "link_info", IsNullable = true, Order = 17)]
		public NsFcLinkInfo LinkInfo{
			get{
				if (!IsPopulated(FibreChannelInterface.LINK_INFO)) {
					throw new MissingFieldException(FibreChannelInterface.LINK_INFO);
				}
				return this.link_infoField;
			}
			set{
				if (this.IsImmutable()) {
					throw new ImmutableObjectException(typeof(FibreChannelInterface).Name);
				}
				this.link_infoField = value;
			}
		}

		protected NsFcFabricInfo fabric_infoField;

		[XmlElement(ElementName = "fabric_info", IsNullable = true, Order = 18)]
		public NsFcFabricInfo FabricInfo{
			get{
				if (!IsPopulated(FibreChannelInterface.FABRIC_INFO)) {
					throw new MissingFieldException(FibreChannelInterface.FABRIC_INFO);
				}
				return this.fabric_infoField;
			}
			set{
				if (this.IsImmutable()) {
					throw new ImmutableObjectException(typeof(FibreChannelInterface).Name);
				}
				this.fabric_infoField = value;
			}
		}

		/// <summary>
		/// Reads the backing fields, so comparing records where either lacks a field does not
		/// throw.
		/// </summary>
		public override bool Equals(object thatobject) {
			// Comparing with GetType instead of a type test means an instance of a derived type
			// never equals a plain FibreChannelInterface, even with identical fields, which keeps
			// the comparison symmetric.
			if (thatobject == null || this.GetType() != thatobject.GetType()) {
				return false;
			}
			// The cast cannot fail because the exact runtime types matched above.
			FibreChannelInterface obj = (FibreChannelInterface)thatobject;
			// Fields are compared in the same order as their XmlElement Order values. The first
			// mismatch returns false and skips the remaining fields.
			if (!this.CompareBaseTypes(this.idField, obj.idField)){
				return false;
			}
			if (!this.CompareBaseTypes(this.array_name_or_serialField, obj.array_name_or_serialField)){
				return false;
			}
			if (!this.CompareBaseTypes(this.partial_response_okField, obj.partial_response_okField)){
				return false;
			}
			if (!this.CompareBaseTypes(this.controller_nameField, obj.controller_nameField)){
				return false;
			}
			if (!this.CompareBaseTypes(this.fc_port_idField, obj.fc_port_idField)){
				return false;
			}
			if (!this.CompareBaseTypes(this.nameField, obj.nameField)){
				return false;
			}
			if (!this.CompareBaseTypes(this.wwnnField, obj.wwnnField)){
				return false;
			}
			if (!this.CompareBaseTypes(this.wwpnField, obj.wwpnField)){
				return false;
			}
			if (!this.CompareBaseTypes(this.peerzoneField, obj.peerzoneField)){
				return false;
			}
			if (!this.CompareBaseTypes(this.onlineField, obj.onlineField)){
				return false;
			}
			if (!this.CompareBaseTypes(this.firmware_versionField, obj.firmware_versionField)){
				return false;
			}
			if (!this.CompareBaseTypes(this.logical_port_numberField, obj.logical_port_numberField)){
				return false;
			}
			if (!this.CompareBaseTypes(this.fc_port_nameField, obj.fc_port_nameField)){
				return false;
			}
			if (!this.CompareBaseTypes(this.bus_locationField, obj.bus_locationField)){
				return false;
			}
			if (!this.CompareBaseTypes(this.slotField, obj.slotField)){
				return false;
			}
			if (!this.CompareBaseTypes(this.orientationField, obj.orientationField)){
				return false;
			}
			if (!this.CompareBaseTypes(this.portField, obj.portField)){
				return false;
			}
			if (!this.CompareBaseTypes(this.link_infoField, obj.link_infoField)){
				return false;
			}
			if (!this.CompareBaseTypes(this.fabric_infoField, obj.fabric_infoField)){
				return false;
			}
			// Reached only when all 19 field pairs have passed CompareBaseTypes.
			return true;
		}

		public override int GetHashCode(){
			// Builds an anonymous object from all 19 backing fields and uses its
			// compiler-generated hash, which combines each member's default hash and handles null
			// members without throwing. Unpopulated fields are therefore hashed by their stored
			// value. Equal records hash alike only as long as CompareBaseTypes agrees with each
			// field type's default equality.
			return new {
				idField,
				array_name_or_serialField,
				partial_response_okField,
				controller_nameField,
				fc_port_idField,
				nameField,
				wwnnField,
				wwpnField,
				peerzoneField,
				onlineField,
				firmware_versionField,
				logical_port_numberField,
				fc_port_nameField,
				bus_locationField,
				slotField,
				orientationField,
				portField,
				link_infoField,
				fabric_infoField
			}.GetHashCode();
		}
		
		/// <summary>
		/// Lists each populated field as its key, StringConstants.STR_equal and the value, followed
		/// by StringConstants.STR_COMMA. For example, with only id "a1" and online true populated,
		/// the output is "id", STR_equal, "a1", STR_COMMA, "online", STR_equal, "True", STR_COMMA
		/// in that sequence. With nothing populated it returns an empty string.
		/// </summary>
		public override String ToString(){
			StringBuilder strBuilder = new StringBuilder();
			this.appendFields(strBuilder,StringConstants.STR_COMMA);
			// A fresh builder is made per call, so ToString keeps no state between calls and
			// concurrent calls never share a buffer.
			return strBuilder.ToString();
		}

		/// <summary>
		/// Appends into the caller's buffer and returns that same buffer, with fields in their
		/// XmlElement Order. Each block is guarded by IsPopulated and reads the backing field
		/// directly, so unpopulated fields are skipped instead of throwing as the property getters
		/// would.
		/// </summary>
		private StringBuilder appendFields(StringBuilder buffer,string FieldSeparator) {
			if (IsPopulated(FibreChannelInterface.ID)) {
				buffer.Append(FibreChannelInterface.ID);
				buffer.Append(StringConstants.STR_equal); 
				// A populated field holding null is written as StringConstants.STR_null, which
				// keeps it distinct from an absent field, since an absent field produces no entry
				// at all.
				buffer.Append((idField != null) ? idField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if (IsPopulated(FibreChannelInterface.ARRAY_NAME_OR_SERIAL)) {
				buffer.Append(FibreChannelInterface.ARRAY_NAME_OR_SERIAL);
				buffer.Append(StringConstants.STR_equal); 
				buffer.Append((array_name_or_serialField != null) ? array_name_or_serialField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if (IsPopulated(FibreChannelInterface.PARTIAL_RESPONSE_OK)) {
				buffer.Append(FibreChannelInterface.PARTIAL_RESPONSE_OK);
				buffer.Append(StringConstants.STR_equal); 
				// Nullable fields are tested with HasValue, and calling ToString on a Nullable
				// that has a value yields the value's own text, for example True or False for a
				// bool.
				buffer.Append((partial_response_okField.HasValue) ? partial_response_okField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if (IsPopulated(FibreChannelInterface.CONTROLLER_NAME)) {
				buffer.Append(FibreChannelInterface.CONTROLLER_NAME);
				buffer.Append(StringConstants.STR_equal); 
				buffer.Append((controller_nameField != null) ? controller_nameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if (IsPopulated(FibreChannelInterface.FC_PORT_ID)) {
				buffer.Append(FibreChannelInterface.FC_PORT_ID);
				buffer.Append(StringConstants.STR_equal); 
				buffer.Append((fc_port_idField != null) ? fc_port_idField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if (IsPopulated(FibreChannelInterface.NAME)) {
				buffer.Append(FibreChannelInterface.NAME);
				buffer.Append(StringConstants.STR_equal); 
				buffer.Append((nameField != null) ? nameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if (IsPopulated(FibreChannelInterface.WWNN)) {
				buffer.Append(FibreChannelInterface.WWNN);
				buffer.Append(StringConstants.STR_equal); 
				buffer.Append((wwnnField != null) ? wwnnField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if (IsPopulated(FibreChannelInterface.WWPN)) {
				buffer.Append(FibreChannelInterface.WWPN);
				buffer.Append(StringConstants.STR_equal); 
				buffer.Append((wwpnField != null) ? wwpnField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if (IsPopulated(FibreChannelInterface.PEERZONE)) {
				buffer.Append(FibreChannelInterface.PEERZONE);
				buffer.Append(StringConstants.STR_equal); 
				buffer.Append((peerzoneField != null) ? peerzoneField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if (IsPopulated(FibreChannelInterface.ONLINE)) {
				buffer.Append(FibreChannelInterface.ONLINE);
				buffer.Append(StringConstants.STR_equal); 
				buffer.Append((onlineField.HasValue) ? onlineField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if (IsPopulated(FibreChannelInterface.FIRMWARE_VERSION)) {
				buffer.Append(FibreChannelInterface.FIRMWARE_VERSION);
				buffer.Append(StringConstants.STR_equal); 
				buffer.Append((firmware_versionField != null) ? firmware_versionField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if (IsPopulated(FibreChannelInterface.LOGICAL_PORT_NUMBER)) {
				buffer.Append(FibreChannelInterface.LOGICAL_PORT_NUMBER);
				buffer.Append(StringConstants.STR_equal); 
				buffer.Append((logical_port_numberField.HasValue) ? logical_port_numberField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if (IsPopulated(FibreChannelInterface.FC_PORT_NAME)) {
				buffer.Append(FibreChannelInterface.FC_PORT_NAME);
				buffer.Append(StringConstants.STR_equal); 
				buffer.Append((fc_port_nameField != null) ? fc_port_nameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if (IsPopulated(FibreChannelInterface.BUS_LOCATION)) {
				buffer.Append(FibreChannelInterface.BUS_LOCATION);
				buffer.Append(StringConstants.STR_equal); 
				buffer.Append((bus_locationField != null) ? bus_locationField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if (IsPopulated(FibreChannelInterface.SLOT)) {
				buffer.Append(FibreChannelInterface.SLOT);
				buffer.Append(StringConstants.STR_equal); 
				buffer.Append((slotField.HasValue) ? slotField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if (IsPopulated(FibreChannelInterface.ORIENTATION)) {
				buffer.Append(FibreChannelInterface.ORIENTATION);
				buffer.Append(StringConstants.STR_equal); 
				// When set, the enum prints as its member name if the value is a defined member,
				// otherwise as its number.
				buffer.Append((orientationField.HasValue) ? orientationField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if (IsPopulated(FibreChannelInterface.PORT)) {
				buffer.Append(FibreChannelInterface.PORT);
				buffer.Append(StringConstants.STR_equal); 
				buffer.Append((portField.HasValue) ? portField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if (IsPopulated(FibreChannelInterface.LINK_INFO)) {
				buffer.Append(FibreChannelInterface.LINK_INFO);
				buffer.Append(StringConstants.STR_equal); 
				// A sub-record contributes whatever its own ToString returns, written inline
				// between this record's separators.
				buffer.Append((link_infoField != null) ? link_infoField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			// This last block appends no separator after its value, unlike every block above it.
			if (IsPopulated(FibreChannelInterface.FABRIC_INFO)) {
				buffer.Append(FibreChannelInterface.FABRIC_INFO);
				buffer.Append(StringConstants.STR_equal); 
				buffer.Append((fabric_infoField != null) ? fabric_infoField.ToString() : StringConstants.STR_null);
			}

			// Returning the buffer lets a caller chain further appends; ToString only reads its
			// contents.
			return buffer;
		}
	}
}
