/*
 * Locates an FC port by name, bus location, port number and slot, with port serialized before slot
 * as elements 2 and 3. Getters throw MissingFieldException when IsPopulated is false for the key,
 * and setters throw ImmutableObjectException when IsImmutable is true. Equals and GetHashCode
 * compare and hash the four fields directly, and ToString lists the populated ones in element
 * order.
 */
using System;
using System.Text;

namespace PelreRix.WS.V1 {
	[Serializable()]
	public class NsFcPortInfo
    : GroupMgmtObject
    {

		public NsFcPortInfo() { }
		/// <summary>
		/// The parameters take port before slot, the reverse of NsFcInterfaceInfo's constructor.
		/// Both are Int64?, so swapped arguments compile without error.
		/// </summary>
		public NsFcPortInfo(String nameField, String bus_locationField, Int64? portField, Int64? slotField) {
			this.nameField = nameField;
			this.bus_locationField = bus_locationField;
			this.portField = portField;
			this.slotField = slotField;
		}

		protected string nameField;

		/// <summary>
		/// The key is reused for the populated check, the exception message and the element name.
		/// </summary>
		public static readonly string NAME = "name";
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
					throw new ImmutableObjectException(typeof(NsFcPortInfo).Name);
				}
				this.nameField=value;
			}
		}
		protected string bus_locationField;

		public static readonly string BUS_LOCATION = "bus_location";
		[System.Xml.Serialization.XmlElement(ElementName="bus_location", IsNullable=true, Order=1)]
		public string BusLocation {
			get {
			if(!IsPopulated(BUS_LOCATION)){
				throw new MissingFieldException(BUS_LOCATION);
					}
				return this.bus_locationField;
			}
			set{
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(NsFcPortInfo).Name);
				}
				this.bus_locationField=value;
			}
		}
		protected Int64? portField;

		/// <summary>
		/// Order=2 puts port ahead of slot at 3, matching the field order in this class.
		/// </summary>
		public static readonly string PORT = "port";
		[System.Xml.Serialization.XmlElement(ElementName="port", IsNullable=true, Order=2)]
		public Int64? Port {
			get {
			if(!IsPopulated(PORT)){
				throw new MissingFieldException(PORT);
					}
				return this.portField;
			}
			set{
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(NsFcPortInfo).Name);
				}
				this.portField=value;
			}
		}
		protected Int64? slotField;

		public static readonly string SLOT = "slot";
		[System.Xml.Serialization.XmlElement(ElementName="slot", IsNullable=true, Order=3)]
		public Int64? Slot {
			get {
			if(!IsPopulated(SLOT)){
				throw new MissingFieldException(SLOT);
					}
				return this.slotField;
			}
			set{
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(NsFcPortInfo).Name);
				}
				this.slotField=value;
			}
		}


		/// <summary>
		/// Uses the backing fields, so unpopulated fields do not throw.
		/// </summary>
		public override bool Equals(object thatobject) {

			// A subclass instance never equals an NsFcPortInfo, because the runtime types must
			// match exactly.
			if ((thatobject == null) || (GetType() != thatobject.GetType())) {
				return false;
			}

			// safe because of the GetType check
			NsFcPortInfo that = (NsFcPortInfo) thatobject;

			// Comparison stops at the first field that differs, checking name, bus location, port
			// and slot in that order.
			if(!CompareBaseTypes(this.nameField, that.nameField)){
				return false;
			}

			if(!CompareBaseTypes(this.bus_locationField, that.bus_locationField)){
				return false;
			}

			if(!CompareBaseTypes(this.portField, that.portField)){
				return false;
			}

			if(!CompareBaseTypes(this.slotField, that.slotField)){
				return false;
			}

			return true;
		}

		public override int GetHashCode() {
			// Combines the default hash of each field through an anonymous type, so equal field
			// values give equal hashes and null fields do not throw.
			return new {
				nameField,
				bus_locationField,
				portField,
				slotField,
			}.GetHashCode();
		}

		public override String ToString() {
			StringBuilder result = new StringBuilder();
			this.appendFields(result, StringConstants.STR_COMMA);
			return result.ToString();
		}

		System.Text.StringBuilder appendFields(System.Text.StringBuilder buffer, String FieldSeparator){

			if(IsPopulated(NAME)){
				buffer.Append(NAME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.nameField != null ? this.nameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if(IsPopulated(BUS_LOCATION)){
				buffer.Append(BUS_LOCATION);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.bus_locationField != null ? this.bus_locationField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			// With port 1 and slot 4 both populated, this part prints port, STR_equal, 1,
			// FieldSeparator, slot, STR_equal, 4.
			if(IsPopulated(PORT)){
				buffer.Append(PORT);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.portField != null ? this.portField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			// Slot is the only block without a trailing FieldSeparator, so the text ends with a
			// separator whenever slot is unpopulated but an earlier field is populated.
			if(IsPopulated(SLOT)){
				buffer.Append(SLOT);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.slotField != null ? this.slotField.ToString() : StringConstants.STR_null);
			}

			return buffer;
		}
	} 
} 
