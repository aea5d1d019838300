/*
 * Holds one shelf sensor reading as an XML-serializable GroupMgmtObject: sensor type, names,
 * location, controller side, numeric value and state. Getters throw MissingFieldException unless
 * IsPopulated confirms the field, and setters throw ImmutableObjectException once IsImmutable is
 * true. The static name constants act as both the populated keys and the ToString labels. Equals
 * and GetHashCode read the seven backing fields directly, and ToString lists only the populated
 * fields.
 */
namespace PelreRix.WS.V1
{
	using System;
	using System.Linq;
	using System.Text;
	// Complex Type: NsShelfSensor
	[System.Serializable]
	public class NsShelfSensor : GroupMgmtObject
	{
		/// <summary>
		/// Backing fields. The enum-typed ones are nullable so that an absent type, side or state
		/// can be stored as null.
		/// </summary>
		protected NsShelfSensorType? typeField;
		protected string nameField;
		protected string display_nameField;
		protected string locationField;
		protected NsShelfCtrlrSide? cidField;
		protected Nullable<long> valueField;
		protected NsShelfSensorState? statusField;

		/// <summary>
		/// Parameterless constructor needed by XmlSerializer.
		/// </summary>
		public NsShelfSensor()
		{
		}

		/// <summary>
		/// Assigns the fields directly, so it skips the immutability check that the setters
		/// enforce.
		/// </summary>
		public NsShelfSensor(NsShelfSensorType? typeField, string nameField, string display_nameField, string locationField, NsShelfCtrlrSide? cidField, Nullable<long> valueField, NsShelfSensorState? statusField)
		{
			this.typeField = typeField;
			this.nameField = nameField;
			this.display_nameField = display_nameField;
			this.locationField = locationField;
			this.cidField = cidField;
			this.valueField = valueField;
			this.statusField = statusField;
		}

				/// <summary>
				/// Order 0 to 6 fixes the XML element sequence, and null values are written as nil
				/// elements.
				/// </summary>
				[System.Xml.Serialization.XmlElement(ElementName="type", IsNullable=true, Order=0)]
		public NsShelfSensorType? Type { get {
				// Only the populated flag decides whether this throws. A null typeField that is
				// populated is returned as null.
				if (!IsPopulated(TYPE))
            {
                throw new MissingFieldException(TYPE);
            }
            return this.typeField; 
			} set {
				// Once the object is immutable, every assignment fails, including one that assigns
				// the value already stored.
				if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsShelfSensor).Name);
                }

				this.typeField = value; 
			} }

		/// <summary>
		/// Must match the ElementName type, because the same string is used as the IsPopulated key
		/// and the ToString label.
		/// </summary>
		public static readonly string TYPE = "type";
		[System.Xml.Serialization.XmlElement(ElementName="name", IsNullable=true, Order=1)]
		public string Name { get {
				if (!IsPopulated(NAME))
            {
                throw new MissingFieldException(NAME);
            }
            return this.nameField; 
			} set {
				if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsShelfSensor).Name);
                }

				this.nameField = value; 
			} }

		public static readonly string NAME = "name";
		[System.Xml.Serialization.XmlElement(ElementName="display_name", IsNullable=true, Order=2)]
		public string DisplayName { get {
				if (!IsPopulated(DISPLAY_NAME))
            {
                throw new MissingFieldException(DISPLAY_NAME);
            }
            return this.display_nameField; 
			} set {
				if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsShelfSensor).Name);
                }

				this.display_nameField = value; 
			} }

		public static readonly string DISPLAY_NAME = "display_name";
		[System.Xml.Serialization.XmlElement(ElementName="location", IsNullable=true, Order=3)]
		public string Location { get {
				if (!IsPopulated(LOCATION))
            {
                throw new MissingFieldException(LOCATION);
            }
            return this.locationField; 
			} set {
				if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsShelfSensor).Name);
                }

				this.locationField = value; 
			} }

		public static readonly string LOCATION = "location";
		[System.Xml.Serialization.XmlElement(ElementName="cid", IsNullable=true, Order=4)]
		public NsShelfCtrlrSide? Cid { get {
				if (!IsPopulated(CID))
            {
                throw new MissingFieldException(CID);
            }
            return this.cidField; 
			} set {
				if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsShelfSensor).Name);
                }

				this.cidField = value; 
			} }

		public static readonly string CID = "cid";
		/// <summary>
		/// The reading is a nullable long, so fractional values cannot be held here.
		/// </summary>
		[System.Xml.Serialization.XmlElement(ElementName="value", IsNullable=true, Order=5)]
		public Nullable<long> Value { get {
				if (!IsPopulated(VALUE))
            {
                throw new MissingFieldException(VALUE);
            }
            return this.valueField; 
			} set {
				if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsShelfSensor).Name);
                }

				this.valueField = value; 
			} }

		public static readonly string VALUE = "value";
		[System.Xml.Serialization.XmlElement(ElementName="status", IsNullable=true, Order=6)]
		public NsShelfSensorState? Status { get {
				if (!IsPopulated(STATUS))
            {
                throw new MissingFieldException(STATUS);
            }
            return this.statusField; 
			} set {
				if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsShelfSensor).Name);
                }

				this.statusField = value; 
			} }

		public static readonly string STATUS = "status";
		/// <summary>
		/// Compares fields in declaration order and stops at the first mismatch. Exact runtime
		/// types must match.
		/// </summary>
		public override bool Equals(Object thatobject)
        {
            if (thatobject == null || this.GetType() != thatobject.GetType())
            {
                return false;
            }

            NsShelfSensor thisobj = this;
            NsShelfSensor thatobj = (NsShelfSensor)thatobject;

            // Check base types for equality
            if ( !CompareBaseTypes(thisobj.typeField, thatobj.typeField))
			{
                return false;
			}
            if ( !CompareBaseTypes(thisobj.nameField, thatobj.nameField))
			{
                return false;
			}
            if ( !CompareBaseTypes(thisobj.display_nameField, thatobj.display_nameField))
			{
                return false;
			}
            if ( !CompareBaseTypes(thisobj.locationField, thatobj.locationField))
			{
                return false;
			}
            if ( !CompareBaseTypes(thisobj.cidField, thatobj.cidField))
			{
                return false;
			}
            if ( !CompareBaseTypes(thisobj.valueField, thatobj.valueField))
			{
                return false;
			}
            if ( !CompareBaseTypes(thisobj.statusField, thatobj.statusField))
			{
                return false;
			}

            return true;
        }

        /// <summary>
        /// Hashes the same seven fields Equals checks, combined through an anonymous object.
        /// </summary>
        public override int GetHashCode()
        {
            return new
            {
                    typeField,
                    nameField,
                    display_nameField,
                    locationField,
                    cidField,
                    valueField,
                    statusField
            }.GetHashCode();
        }

		public override string ToString()
        {
            StringBuilder buf = new StringBuilder();
            appendFields(buf, StringConstants.STR_COMMA);
            return buf.ToString();
        }

        /// <summary>
        /// Appends name, equal constant and value for each populated field, with the separator
        /// between them. Fields that are not populated are left out, so the output can be empty.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
        {
			if (IsPopulated(TYPE))
			{
            buffer.Append(TYPE);
			buffer.Append(StringConstants.STR_equal);
			// A populated null prints as the STR_null constant.
			buffer.Append(this.Type != null ? this.Type.ToString() : StringConstants.STR_null);
			buffer.Append(FieldSeparator);
			}
			if (IsPopulated(NAME))
			{
            buffer.Append(NAME);
			buffer.Append(StringConstants.STR_equal);
			buffer.Append(this.Name != null ? this.Name.ToString() : StringConstants.STR_null);
			buffer.Append(FieldSeparator);
			}
			if (IsPopulated(DISPLAY_NAME))
			{
            buffer.Append(DISPLAY_NAME);
			buffer.Append(StringConstants.STR_equal);
			buffer.Append(this.DisplayName != null ? this.DisplayName.ToString() : StringConstants.STR_null);
			buffer.Append(FieldSeparator);
			}
			if (IsPopulated(LOCATION))
			{
            buffer.Append(LOCATION);
			buffer.Append(StringConstants.STR_equal);
			buffer.Append(this.Location != null ? this.Location.ToString() : StringConstants.STR_null);
			buffer.Append(FieldSeparator);
			}
			if (IsPopulated(CID))
			{
            buffer.Append(CID);
			buffer.Append(StringConstants.STR_equal);
			buffer.Append(this.Cid != null ? this.Cid.ToString() : StringConstants.STR_null);
			buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VALUE))
			{
            buffer.Append(VALUE);
			buffer.Append(StringConstants.STR_equal);
			buffer.Append(this.Value != null ? this.Value.ToString() : StringConstants.STR_null);
			buffer.Append(FieldSeparator);
			}
			// Status is last, so no separator is appended after it.
			if (IsPopulated(STATUS))
			{
            buffer.Append(STATUS);
			buffer.Append(StringConstants.STR_equal);
			buffer.Append(this.Status != null ? this.Status.ToString() : StringConstants.STR_null);
			}
            return buffer;
        }
	}
}
