/*
 * Pairs a nullable Int64 vlan_id with an ip string in a GroupMgmtObject. Each getter requires the
 * field's key to be populated, and each setter refuses changes while the object reports itself
 * immutable. Equals and GetHashCode compare the raw fields, and ToString prints only populated
 * keys.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Text;
using RestSharp;
using RestSharp.Deserializers;


namespace PelreRix.WS.V1 {
	[Serializable]
	public class NsAssignedIP : GroupMgmtObject  {
		public static readonly String VLAN_ID = "vlan_id";
		public static readonly String IP = "ip";

		protected System.Nullable<System.Int64> vlan_idField;
		/// <summary>
		/// The ip is a plain string, and no format check is done here.
		/// </summary>
		protected System.String ipField;

		public NsAssignedIP() {}

		/// <summary>
		/// Writes both fields directly, skipping the setters' immutability check.
		/// </summary>
		public NsAssignedIP(System.Nullable<System.Int64> vlan_idField, System.String ipField) {
			this.vlan_idField = vlan_idField;
			this.ipField = ipField;
		}

		[XmlElement(ElementName="vlan_id", IsNullable=true, Order = 0)]
		public System.Nullable<System.Int64> VlanId {
			get {
				// Throws MissingFieldException with the key when vlan_id is not populated, even if
				// the field holds a value.
				if (!IsPopulated(VLAN_ID)) {
					throw new MissingFieldException(VLAN_ID);
				} else {
					return this.vlan_idField;
				}
			}
			set { if (IsImmutable()) throw new ImmutableObjectException(typeof(NsAssignedIP).Name); else this.vlan_idField = value; }
		}

		[XmlElement(ElementName="ip", IsNullable=true, Order = 1)]
		public System.String Ip {
			get {
				if (!IsPopulated(IP)) {
					throw new MissingFieldException(IP);
				} else {
					return this.ipField;
				}
			}
			set { if (IsImmutable()) throw new ImmutableObjectException(typeof(NsAssignedIP).Name); else this.ipField = value; }
		}

		/// <summary>
		/// Both fields are read directly, so equality does not throw if either object lacks a
		/// populated vlan_id or ip.
		/// </summary>
		public override bool Equals(Object thatobject) {
			if (thatobject == null || this.GetType() != thatobject.GetType()) {
				return false;
			}

			NsAssignedIP that = (NsAssignedIP)thatobject;

			if(!this.CompareBaseTypes(this.vlan_idField, that.vlan_idField))
				return false;

			if(!this.CompareBaseTypes(this.ipField, that.ipField))
				return false;

			return true;
		}

		public override int GetHashCode() {
			// Uses raw fields and ignores populated state, like Equals.
			return new {vlan_idField, ipField}.GetHashCode();
		}

		public override System.String ToString() {
			StringBuilder buffer = new StringBuilder();
			this.appendFields(buffer, StringConstants.STR_COMMA);
			return buffer.ToString();
		}

		private StringBuilder appendFields(StringBuilder buffer, String FieldSeparator) {
			// With only IP populated, the output is the ip key, the equals constant and the value,
			// with no separator. With only VLAN_ID populated, it ends in the separator.
			if(IsPopulated(VLAN_ID)) {
				buffer.Append(VLAN_ID);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.vlan_idField.HasValue ? this.vlan_idField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if(IsPopulated(IP)) {
				buffer.Append(IP);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.ipField != null ? this.ipField.ToString() : StringConstants.STR_null);
			}

			return buffer;
		}
	}
}
