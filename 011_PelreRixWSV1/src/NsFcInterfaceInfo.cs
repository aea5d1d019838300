/*
 * Carries seven optional values that describe an FC interface: strings for name, WWNN, WWPN and
 * bus location, a nullable bool for online state, and nullable 64-bit integers for slot and port.
 * Each property pairs a protected backing field with a static key. Reads throw
 * MissingFieldException until IsPopulated reports that key, and writes throw
 * ImmutableObjectException while IsImmutable is true. XmlSerializer emits the seven elements in
 * their Order values, from name at 0 to port at 6. Equals, GetHashCode and ToString use the fields
 * directly, and ToString writes only the populated ones, in that same order.
 */
using System;
using System.Text;

namespace PelreRix.WS.V1 {
	[Serializable()]
	public class NsFcInterfaceInfo
    : GroupMgmtObject
    {

		public NsFcInterfaceInfo() { }
		/// <summary>
		/// Takes the seven values in element order, except that slot comes before port as it does
		/// in the Order values, and assigns them to the fields without going through the setters,
		/// so the immutability check does not apply here.
		/// </summary>
		public NsFcInterfaceInfo(String nameField, String wwnnField, String wwpnField, Boolean? onlineField, String bus_locationField, Int64? slotField, Int64? portField) {
			this.nameField = nameField;
			this.wwnnField = wwnnField;
			this.wwpnField = wwpnField;
			this.onlineField = onlineField;
			this.bus_locationField = bus_locationField;
			this.slotField = slotField;
			this.portField = portField;
		}

		protected string nameField;

		/// <summary>
		/// The key is shared by the IsPopulated check, the MissingFieldException and the XmlElement
		/// name, so all three must change together.
		/// </summary>
		public static readonly string NAME = "name";
		/// <summary>
		/// IsNullable=true writes a null name as an xsi:nil element rather than omitting it; the
		/// same holds for every element in this class.
		/// </summary>
		[System.Xml.Serialization.XmlElement(ElementName="name", IsNullable=true, Order=0)]
		public string Name {
			get {
			if(!IsPopulated(NAME)){
				throw new MissingFieldException(NAME);
					}
				return this.nameField;
			}
			set{
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(NsFcInterfaceInfo).Name);
				}
				this.nameField=value;
			}
		}
		protected string wwnnField;

		public static readonly string WWNN = "wwnn";
		[System.Xml.Serialization.XmlElement(ElementName="wwnn", IsNullable=true, Order=1)]
		public string Wwnn {
			get {
			if(!IsPopulated(WWNN)){
				throw new MissingFieldException(WWNN);
					}
				return this.wwnnField;
			}
			set{
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(NsFcInterfaceInfo).Name);
				}
				this.wwnnField=value;
			}
		}
		protected string wwpnField;

		public static readonly string WWPN = "wwpn";
		[System.Xml.Serialization.XmlElement(ElementName="wwpn", IsNullable=true, Order=2)]
		public string Wwpn {
			get {
			if(!IsPopulated(WWPN)){
				throw new MissingFieldException(WWPN);
					}
				return this.wwpnField;
			}
			set{
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(NsFcInterfaceInfo).Name);
				}
				this.wwpnField=value;
			}
		}
		/// <summary>
		/// A bool? has three states, true, false or null, and null is serialized as a nil online
		/// element.
		/// </summary>
		protected bool? onlineField;

		public static readonly string ONLINE = "online";
		[System.Xml.Serialization.XmlElement(ElementName="online", IsNullable=true, Order=3)]
		public bool? Online {
			get {
			if(!IsPopulated(ONLINE)){
				throw new MissingFieldException(ONLINE);
					}
				return this.onlineField;
			}
			set{
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(NsFcInterfaceInfo).Name);
				}
				this.onlineField=value;
			}
		}
		protected string bus_locationField;

		public static readonly string BUS_LOCATION = "bus_location";
		[System.Xml.Serialization.XmlElement(ElementName="bus_location", IsNullable=true, Order=4)]
		public string BusLocation {
			get {
			if(!IsPopulated(BUS_LOCATION)){
				throw new MissingFieldException(BUS_LOCATION);
					}
				return this.bus_locationField;
			}
			set{
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(NsFcInterfaceInfo).Name);
				}
				this.bus_locationField=value;
			}
		}
		/// <summary>
		/// Int64? accepts the full long range plus null; no range check is made here, so the setter
		/// stores whatever slot number it is given.
		/// </summary>
		protected Int64? slotField;

		public static readonly string SLOT = "slot";
		[System.Xml.Serialization.XmlElement(ElementName="slot", IsNullable=true, Order=5)]
		public Int64? Slot {
			get {
			if(!IsPopulated(SLOT)){
				throw new MissingFieldException(SLOT);
					}
				return this.slotField;
			}
			set{
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(NsFcInterfaceInfo).Name);
				}
				this.slotField=value;
			}
		}
		protected Int64? portField;

		public static readonly string PORT = "port";
		[System.Xml.Serialization.XmlElement(ElementName="port", IsNullable=true, Order=6)]
		public Int64? Port {
			get {
			if(!IsPopulated(PORT)){
				throw new MissingFieldException(PORT);
					}
				return this.portField;
			}
			set{
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(NsFcInterfaceInfo).Name);
				}
				this.portField=value;
			}
		}


		/// <summary>
		/// Equality reads the backing fields, so an unpopulated field on either side does not make
		/// this throw.
		/// </summary>
		public override bool Equals(object thatobject) {

			// The exact type check means a subclass instance never compares equal to a plain
			// NsFcInterfaceInfo.
			if ((thatobject == null) || (GetType() != thatobject.GetType())) {
				return false;
			}

			// safe because of the GetType check
			NsFcInterfaceInfo that = (NsFcInterfaceInfo) thatobject;

			// The seven comparisons run in element order, and the first field that differs returns
			// false.
			if(!CompareBaseTypes(this.nameField, that.nameField)){
				return false;
			}

			if(!CompareBaseTypes(this.wwnnField, that.wwnnField)){
				return false;
			}

			if(!CompareBaseTypes(this.wwpnField, that.wwpnField)){
				return false;
			}

			if(!CompareBaseTypes(this.onlineField, that.onlineField)){
				return false;
			}

			if(!CompareBaseTypes(this.bus_locationField, that.bus_locationField)){
				return false;
			}

			if(!CompareBaseTypes(this.slotField, that.slotField)){
				return false;
			}

			if(!CompareBaseTypes(this.portField, that.portField)){
				return false;
			}

			return true;
		}

		public override int GetHashCode() {
			// The anonymous type folds each member's default hash, including the nullable bool and
			// longs, into one value, and null members do not throw.
			return new {
				nameField,
				wwnnField,
				wwpnField,
				onlineField,
				bus_locationField,
				slotField,
				portField,
			}.GetHashCode();
		}

		public override String ToString() {
			StringBuilder result = new StringBuilder();
			this.appendFields(result, StringConstants.STR_COMMA);
			return result.ToString();
		}

		System.Text.StringBuilder appendFields(System.Text.StringBuilder buffer, String FieldSeparator){

			// With only name populated as fc1, the result is name, STR_equal, fc1 and then
			// FieldSeparator.
			if(IsPopulated(NAME)){
				buffer.Append(NAME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.nameField != null ? this.nameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if(IsPopulated(WWNN)){
				buffer.Append(WWNN);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.wwnnField != null ? this.wwnnField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if(IsPopulated(WWPN)){
				buffer.Append(WWPN);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.wwpnField != null ? this.wwpnField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if(IsPopulated(ONLINE)){
				buffer.Append(ONLINE);
				buffer.Append(StringConstants.STR_equal);
				// A bool? prints through bool.ToString, giving True or False with a capital
				// letter.
				buffer.Append(this.onlineField != null ? this.onlineField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if(IsPopulated(BUS_LOCATION)){
				buffer.Append(BUS_LOCATION);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.bus_locationField != null ? this.bus_locationField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if(IsPopulated(SLOT)){
				buffer.Append(SLOT);
				buffer.Append(StringConstants.STR_equal);
				// The long prints in decimal, so slot 3 becomes slot, STR_equal, 3.
				buffer.Append(this.slotField != null ? this.slotField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			// The port block is the only one without a trailing FieldSeparator, so unless port is
			// populated the text ends with a separator.
			if(IsPopulated(PORT)){
				buffer.Append(PORT);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.portField != null ? this.portField.ToString() : StringConstants.STR_null);
			}

			return buffer;
		}
	} 
} 
