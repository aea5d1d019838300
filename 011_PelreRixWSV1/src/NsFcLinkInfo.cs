/*
 * Describes an FC link through four nullable enum values: current and maximum link speed of type
 * NsPlatFcLinkSpeed, link status, and operational status. Each property reads through an
 * IsPopulated check that throws MissingFieldException and writes through an IsImmutable check that
 * throws ImmutableObjectException. XmlSerializer writes the elements in the order link_speed,
 * max_link_speed, link_status, operational_status. Equality, hashing and ToString all work from
 * the backing fields rather than the guarded getters.
 */
using System;
using System.Text;

namespace PelreRix.WS.V1 {
	[Serializable()]
	public class NsFcLinkInfo
    : GroupMgmtObject
    {

		public NsFcLinkInfo() { }
		/// <summary>
		/// Link speed and maximum link speed share the NsPlatFcLinkSpeed? type, so swapping those
		/// two arguments at a call site still compiles.
		/// </summary>
		public NsFcLinkInfo(NsPlatFcLinkSpeed? link_speedField, NsPlatFcLinkSpeed? max_link_speedField, NsPlatFcLinkStatus? link_statusField, NsPlatFcOperationalStatus? operational_statusField) {
			this.link_speedField = link_speedField;
			this.max_link_speedField = max_link_speedField;
			this.link_statusField = link_statusField;
			this.operational_statusField = operational_statusField;
		}

		protected NsPlatFcLinkSpeed? link_speedField;

		/// <summary>
		/// The key string drives IsPopulated, the MissingFieldException and the XML element name,
		/// so the three must stay identical.
		/// </summary>
		public static readonly string LINK_SPEED = "link_speed";
		[System.Xml.Serialization.XmlElement(ElementName="link_speed", IsNullable=true, Order=0)]
		public NsPlatFcLinkSpeed? LinkSpeed {
			get {
			if(!IsPopulated(LINK_SPEED)){
				throw new MissingFieldException(LINK_SPEED);
					}
				return this.link_speedField;
			}
			set{
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(NsFcLinkInfo).Name);
				}
				this.link_speedField=value;
			}
		}
		/// <summary>
		/// Holds a value of the same enum as link_speedField, and nothing here relates the two
		/// speeds or requires the current one to be no higher than this maximum.
		/// </summary>
		protected NsPlatFcLinkSpeed? max_link_speedField;

		public static readonly string MAX_LINK_SPEED = "max_link_speed";
		[System.Xml.Serialization.XmlElement(ElementName="max_link_speed", IsNullable=true, Order=1)]
		public NsPlatFcLinkSpeed? MaxLinkSpeed {
			get {
			if(!IsPopulated(MAX_LINK_SPEED)){
				throw new MissingFieldException(MAX_LINK_SPEED);
					}
				return this.max_link_speedField;
			}
			set{
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(NsFcLinkInfo).Name);
				}
				this.max_link_speedField=value;
			}
		}
		/// <summary>
		/// The status uses its own enum type, NsPlatFcLinkStatus, which is separate from the
		/// operational status type below.
		/// </summary>
		protected NsPlatFcLinkStatus? link_statusField;

		public static readonly string LINK_STATUS = "link_status";
		[System.Xml.Serialization.XmlElement(ElementName="link_status", IsNullable=true, Order=2)]
		public NsPlatFcLinkStatus? LinkStatus {
			get {
			if(!IsPopulated(LINK_STATUS)){
				throw new MissingFieldException(LINK_STATUS);
					}
				return this.link_statusField;
			}
			set{
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(NsFcLinkInfo).Name);
				}
				this.link_statusField=value;
			}
		}
		protected NsPlatFcOperationalStatus? operational_statusField;

		public static readonly string OPERATIONAL_STATUS = "operational_status";
		[System.Xml.Serialization.XmlElement(ElementName="operational_status", IsNullable=true, Order=3)]
		public NsPlatFcOperationalStatus? OperationalStatus {
			get {
			if(!IsPopulated(OPERATIONAL_STATUS)){
				throw new MissingFieldException(OPERATIONAL_STATUS);
					}
				return this.operational_statusField;
			}
			set{
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(NsFcLinkInfo).Name);
				}
				this.operational_statusField=value;
			}
		}


		/// <summary>
		/// Equality reads every backing field, so a single unpopulated field on either object does
		/// not make this throw.
		/// </summary>
		public override bool Equals(object thatobject) {

			// Requiring the exact same runtime type keeps subclass instances from ever comparing
			// equal to this class.
			if ((thatobject == null) || (GetType() != thatobject.GetType())) {
				return false;
			}

			// safe because of the GetType check
			NsFcLinkInfo that = (NsFcLinkInfo) thatobject;

			// The four fields are compared in order, and the first difference returns false.
			if(!CompareBaseTypes(this.link_speedField, that.link_speedField)){
				return false;
			}

			if(!CompareBaseTypes(this.max_link_speedField, that.max_link_speedField)){
				return false;
			}

			if(!CompareBaseTypes(this.link_statusField, that.link_statusField)){
				return false;
			}

			if(!CompareBaseTypes(this.operational_statusField, that.operational_statusField)){
				return false;
			}

			return true;
		}

		/// <summary>
		/// Hashing reads the nullable enum fields directly with no populated checks, so it cannot
		/// throw.
		/// </summary>
		public override int GetHashCode() {
			return new {
				link_speedField,
				max_link_speedField,
				link_statusField,
				operational_statusField,
			}.GetHashCode();
		}

		public override String ToString() {
			StringBuilder result = new StringBuilder();
			this.appendFields(result, StringConstants.STR_COMMA);
			return result.ToString();
		}

		System.Text.StringBuilder appendFields(System.Text.StringBuilder buffer, String FieldSeparator){

			if(IsPopulated(LINK_SPEED)){
				buffer.Append(LINK_SPEED);
				buffer.Append(StringConstants.STR_equal);
				// An enum's ToString gives the member name, or the underlying number when the
				// value matches no defined member, and a null field prints as STR_null.
				buffer.Append(this.link_speedField != null ? this.link_speedField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if(IsPopulated(MAX_LINK_SPEED)){
				buffer.Append(MAX_LINK_SPEED);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.max_link_speedField != null ? this.max_link_speedField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if(IsPopulated(LINK_STATUS)){
				buffer.Append(LINK_STATUS);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.link_statusField != null ? this.link_statusField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			// This last block adds no FieldSeparator. If only operational_status is populated, the
			// text is operational_status, STR_equal, the value, with nothing after it.
			if(IsPopulated(OPERATIONAL_STATUS)){
				buffer.Append(OPERATIONAL_STATUS);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.operational_statusField != null ? this.operational_statusField.ToString() : StringConstants.STR_null);
			}

			return buffer;
		}
	} 
} 
