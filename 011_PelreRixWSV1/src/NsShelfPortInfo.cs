/*
 * Holds one shelf port's details (index, name, type, status, errors and the remote SAS link) as an
 * XML-serializable record built on GroupMgmtObject. Each property getter first asks the base class
 * through IsPopulated whether that field is present and throws MissingFieldException when it is
 * not. Each setter refuses changes once IsImmutable reports true. The static name constants tie
 * the pieces together: they are the keys passed to IsPopulated, the text of the exceptions and the
 * labels in ToString. Equals and GetHashCode work on the raw backing fields, so they never touch
 * the guarded getters.
 */
namespace PelreRix.WS.V1
{
	using System;
	using System.Linq;
	using System.Text;
	// Complex Type: NsShelfPortInfo
	[System.Serializable]
	public class NsShelfPortInfo : GroupMgmtObject
	{
		/// <summary>
		/// Backing fields for the ten properties below. A null here is an ordinary value. Whether a
		/// getter throws depends only on IsPopulated, not on whether the field is null.
		/// </summary>
		protected Nullable<long> port_idxField;
		protected string port_nameField;
		protected NsShelfPortType? port_typeField;
		protected NsShelfPortStatus? port_statusField;
		protected string port_errorsField;
		protected string remote_sas_addrField;
		protected string remote_sas_phy_idField;
		protected NsShelfCtrlrSide? remote_sas_domainField;
		protected Nullable<long> remote_loc_idField;
		protected Nullable<long> remote_port_idField;

		/// <summary>
		/// XmlSerializer needs a public parameterless constructor to create the object before it
		/// fills the properties.
		/// </summary>
		public NsShelfPortInfo()
		{
		}

		/// <summary>
		/// Writes the backing fields directly rather than through the setters, so the IsImmutable
		/// check is not run here.
		/// </summary>
		public NsShelfPortInfo(Nullable<long> port_idxField, string port_nameField, NsShelfPortType? port_typeField, NsShelfPortStatus? port_statusField, string port_errorsField, string remote_sas_addrField, string remote_sas_phy_idField, NsShelfCtrlrSide? remote_sas_domainField, Nullable<long> remote_loc_idField, Nullable<long> remote_port_idField)
		{
			this.port_idxField = port_idxField;
			this.port_nameField = port_nameField;
			this.port_typeField = port_typeField;
			this.port_statusField = port_statusField;
			this.port_errorsField = port_errorsField;
			this.remote_sas_addrField = remote_sas_addrField;
			this.remote_sas_phy_idField = remote_sas_phy_idField;
			this.remote_sas_domainField = remote_sas_domainField;
			this.remote_loc_idField = remote_loc_idField;
			this.remote_port_idField = remote_port_idField;
		}

				/// <summary>
				/// The Order values 0 to 9 fix the sequence of XML elements. IsNullable=true makes
				/// a null value come out as a nil element rather than being left out.
				/// </summary>
				[System.Xml.Serialization.XmlElement(ElementName="port_idx", IsNullable=true, Order=0)]
		public Nullable<long> PortIdx { get {
				// A field that was never populated makes the getter throw, even when its backing
				// value is null.
				if (!IsPopulated(PORT_IDX))
            {
                throw new MissingFieldException(PORT_IDX);
            }
            return this.port_idxField; 
			} set {
				// The exception always names NsShelfPortInfo, because typeof is fixed at compile
				// time, even when the setter is called on a subclass instance.
				if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsShelfPortInfo).Name);
                }

				this.port_idxField = value; 
			} }

		/// <summary>
		/// This string must stay equal to the ElementName above, since the same text is the
		/// populated key, the exception message and the ToString label.
		/// </summary>
		public static readonly string PORT_IDX = "port_idx";
		[System.Xml.Serialization.XmlElement(ElementName="port_name", IsNullable=true, Order=1)]
		public string PortName { get {
				if (!IsPopulated(PORT_NAME))
            {
                throw new MissingFieldException(PORT_NAME);
            }
            return this.port_nameField; 
			} set {
				if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsShelfPortInfo).Name);
                }

				this.port_nameField = value; 
			} }

		public static readonly string PORT_NAME = "port_name";
		[System.Xml.Serialization.XmlElement(ElementName="port_type", IsNullable=true, Order=2)]
		public NsShelfPortType? PortType { get {
				if (!IsPopulated(PORT_TYPE))
            {
                throw new MissingFieldException(PORT_TYPE);
            }
            return this.port_typeField; 
			} set {
				if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsShelfPortInfo).Name);
                }

				this.port_typeField = value; 
			} }

		public static readonly string PORT_TYPE = "port_type";
		[System.Xml.Serialization.XmlElement(ElementName="port_status", IsNullable=true, Order=3)]
		public NsShelfPortStatus? PortStatus { get {
				if (!IsPopulated(PORT_STATUS))
            {
                throw new MissingFieldException(PORT_STATUS);
            }
            return this.port_statusField; 
			} set {
				if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsShelfPortInfo).Name);
                }

				this.port_statusField = value; 
			} }

		public static readonly string PORT_STATUS = "port_status";
		[System.Xml.Serialization.XmlElement(ElementName="port_errors", IsNullable=true, Order=4)]
		public string PortErrors { get {
				if (!IsPopulated(PORT_ERRORS))
            {
                throw new MissingFieldException(PORT_ERRORS);
            }
            return this.port_errorsField; 
			} set {
				if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsShelfPortInfo).Name);
                }

				this.port_errorsField = value; 
			} }

		public static readonly string PORT_ERRORS = "port_errors";
		/// <summary>
		/// The remote SAS address and phy id are kept as plain strings, with no parsing or
		/// checking.
		/// </summary>
		[System.Xml.Serialization.XmlElement(ElementName="remote_sas_addr", IsNullable=true, Order=5)]
		public string RemoteSasAddr { get {
				if (!IsPopulated(REMOTE_SAS_ADDR))
            {
                throw new MissingFieldException(REMOTE_SAS_ADDR);
            }
            return this.remote_sas_addrField; 
			} set {
				if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsShelfPortInfo).Name);
                }

				this.remote_sas_addrField = value; 
			} }

		public static readonly string REMOTE_SAS_ADDR = "remote_sas_addr";
		[System.Xml.Serialization.XmlElement(ElementName="remote_sas_phy_id", IsNullable=true, Order=6)]
		public string RemoteSasPhyId { get {
				if (!IsPopulated(REMOTE_SAS_PHY_ID))
            {
                throw new MissingFieldException(REMOTE_SAS_PHY_ID);
            }
            return this.remote_sas_phy_idField; 
			} set {
				if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsShelfPortInfo).Name);
                }

				this.remote_sas_phy_idField = value; 
			} }

		public static readonly string REMOTE_SAS_PHY_ID = "remote_sas_phy_id";
		/// <summary>
		/// Uses the same NsShelfCtrlrSide enum as the cid field of NsShelfSensor.
		/// </summary>
		[System.Xml.Serialization.XmlElement(ElementName="remote_sas_domain", IsNullable=true, Order=7)]
		public NsShelfCtrlrSide? RemoteSasDomain { get {
				if (!IsPopulated(REMOTE_SAS_DOMAIN))
            {
                throw new MissingFieldException(REMOTE_SAS_DOMAIN);
            }
            return this.remote_sas_domainField; 
			} set {
				if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsShelfPortInfo).Name);
                }

				this.remote_sas_domainField = value; 
			} }

		public static readonly string REMOTE_SAS_DOMAIN = "remote_sas_domain";
		/// <summary>
		/// The remote location and port ids are nullable longs, so an absent number stays null
		/// rather than becoming 0.
		/// </summary>
		[System.Xml.Serialization.XmlElement(ElementName="remote_loc_id", IsNullable=true, Order=8)]
		public Nullable<long> RemoteLocId { get {
				if (!IsPopulated(REMOTE_LOC_ID))
            {
                throw new MissingFieldException(REMOTE_LOC_ID);
            }
            return this.remote_loc_idField; 
			} set {
				if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsShelfPortInfo).Name);
                }

				this.remote_loc_idField = value; 
			} }

		public static readonly string REMOTE_LOC_ID = "remote_loc_id";
		[System.Xml.Serialization.XmlElement(ElementName="remote_port_id", IsNullable=true, Order=9)]
		public Nullable<long> RemotePortId { get {
				if (!IsPopulated(REMOTE_PORT_ID))
            {
                throw new MissingFieldException(REMOTE_PORT_ID);
            }
            return this.remote_port_idField; 
			} set {
				if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsShelfPortInfo).Name);
                }

				this.remote_port_idField = value; 
			} }

		public static readonly string REMOTE_PORT_ID = "remote_port_id";
		/// <summary>
		/// Equality compares the ten backing fields one by one in declaration order and returns
		/// false at the first field that differs.
		/// </summary>
		public override bool Equals(Object thatobject)
        {
            // The exact runtime types must match, so a subclass instance never equals a plain
            // NsShelfPortInfo, even with identical fields.
            if (thatobject == null || this.GetType() != thatobject.GetType())
            {
                return false;
            }

            NsShelfPortInfo thisobj = this;
            NsShelfPortInfo thatobj = (NsShelfPortInfo)thatobject;

            // Check base types for equality
            if ( !CompareBaseTypes(thisobj.port_idxField, thatobj.port_idxField))
			{
                return false;
			}
            if ( !CompareBaseTypes(thisobj.port_nameField, thatobj.port_nameField))
			{
                return false;
			}
            if ( !CompareBaseTypes(thisobj.port_typeField, thatobj.port_typeField))
			{
                return false;
			}
            if ( !CompareBaseTypes(thisobj.port_statusField, thatobj.port_statusField))
			{
                return false;
			}
            if ( !CompareBaseTypes(thisobj.port_errorsField, thatobj.port_errorsField))
			{
                return false;
			}
            if ( !CompareBaseTypes(thisobj.remote_sas_addrField, thatobj.remote_sas_addrField))
			{
                return false;
			}
            if ( !CompareBaseTypes(thisobj.remote_sas_phy_idField, thatobj.remote_sas_phy_idField))
			{
                return false;
			}
            if ( !CompareBaseTypes(thisobj.remote_sas_domainField, thatobj.remote_sas_domainField))
			{
                return false;
			}
            if ( !CompareBaseTypes(thisobj.remote_loc_idField, thatobj.remote_loc_idField))
			{
                return false;
			}
            if ( !CompareBaseTypes(thisobj.remote_port_idField, thatobj.remote_port_idField))
			{
                return false;
			}

            return true;
        }

        /// <summary>
        /// Builds an anonymous object from the same ten fields Equals uses and returns its combined
        /// hash. Null fields are accepted.
        /// </summary>
        public override int GetHashCode()
        {
            return new
            {
                    port_idxField,
                    port_nameField,
                    port_typeField,
                    port_statusField,
                    port_errorsField,
                    remote_sas_addrField,
                    remote_sas_phy_idField,
                    remote_sas_domainField,
                    remote_loc_idField,
                    remote_port_idField
            }.GetHashCode();
        }

		public override string ToString()
        {
            StringBuilder buf = new StringBuilder();
            // appendFields fills buf in place, so its return value can be ignored.
            appendFields(buf, StringConstants.STR_COMMA);
            return buf.ToString();
        }

        /// <summary>
        /// Writes each populated field as its name constant, the equal constant and the value, in
        /// XML order. Unpopulated fields are skipped entirely. For example, with only port_idx = 7
        /// and remote_port_id = 2 populated, the output is port_idx, equal, 7, separator,
        /// remote_port_id, equal, 2.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
        {
			// The IsPopulated guard is what keeps the PortIdx getter on the next lines from
			// throwing.
			if (IsPopulated(PORT_IDX))
			{
            buffer.Append(PORT_IDX);
			buffer.Append(StringConstants.STR_equal);
			// A populated field holding null is printed with the STR_null constant instead of an
			// empty string.
			buffer.Append(this.PortIdx != null ? this.PortIdx.ToString() : StringConstants.STR_null);
			buffer.Append(FieldSeparator);
			}
			if (IsPopulated(PORT_NAME))
			{
            buffer.Append(PORT_NAME);
			buffer.Append(StringConstants.STR_equal);
			buffer.Append(this.PortName != null ? this.PortName.ToString() : StringConstants.STR_null);
			buffer.Append(FieldSeparator);
			}
			if (IsPopulated(PORT_TYPE))
			{
            buffer.Append(PORT_TYPE);
			buffer.Append(StringConstants.STR_equal);
			buffer.Append(this.PortType != null ? this.PortType.ToString() : StringConstants.STR_null);
			buffer.Append(FieldSeparator);
			}
			if (IsPopulated(PORT_STATUS))
			{
            buffer.Append(PORT_STATUS);
			buffer.Append(StringConstants.STR_equal);
			buffer.Append(this.PortStatus != null ? this.PortStatus.ToString() : StringConstants.STR_null);
			buffer.Append(FieldSeparator);
			}
			if (IsPopulated(PORT_ERRORS))
			{
            buffer.Append(PORT_ERRORS);
			buffer.Append(StringConstants.STR_equal);
			buffer.Append(this.PortErrors != null ? this.PortErrors.ToString() : StringConstants.STR_null);
			buffer.Append(FieldSeparator);
			}
			if (IsPopulated(REMOTE_SAS_ADDR))
			{
            buffer.Append(REMOTE_SAS_ADDR);
			buffer.Append(StringConstants.STR_equal);
			buffer.Append(this.RemoteSasAddr != null ? this.RemoteSasAddr.ToString() : StringConstants.STR_null);
			buffer.Append(FieldSeparator);
			}
			if (IsPopulated(REMOTE_SAS_PHY_ID))
			{
            buffer.Append(REMOTE_SAS_PHY_ID);
			buffer.Append(StringConstants.STR_equal);
			buffer.Append(this.RemoteSasPhyId != null ? this.RemoteSasPhyId.ToString() : StringConstants.STR_null);
			buffer.Append(FieldSeparator);
			}
			if (IsPopulated(REMOTE_SAS_DOMAIN))
			{
            buffer.Append(REMOTE_SAS_DOMAIN);
			buffer.Append(StringConstants.STR_equal);
			buffer.Append(this.RemoteSasDomain != null ? this.RemoteSasDomain.ToString() : StringConstants.STR_null);
			buffer.Append(FieldSeparator);
			}
			if (IsPopulated(REMOTE_LOC_ID))
			{
            buffer.Append(REMOTE_LOC_ID);
			buffer.Append(StringConstants.STR_equal);
			buffer.Append(this.RemoteLocId != null ? this.RemoteLocId.ToString() : StringConstants.STR_null);
			buffer.Append(FieldSeparator);
			}
			// The last field gets no separator after it, unlike the nine before it.
			if (IsPopulated(REMOTE_PORT_ID))
			{
            buffer.Append(REMOTE_PORT_ID);
			buffer.Append(StringConstants.STR_equal);
			buffer.Append(this.RemotePortId != null ? this.RemotePortId.ToString() : StringConstants.STR_null);
			}
            return buffer;
        }
	}
}
