/*
 * Holds four optional string values for an FC initiator record, which XmlSerializer maps to the
 * elements id, initiator_id, wwpn and alias in that order. Each property is guarded by the base
 * class: the getter throws MissingFieldException unless IsPopulated reports the property's key,
 * and the setter throws ImmutableObjectException while IsImmutable returns true. Equals,
 * GetHashCode and ToString read the protected backing fields rather than the getters, and ToString
 * lists only the populated fields through appendFields.
 */
using System;
using System.Text;

namespace PelreRix.WS.V1 {
	[Serializable()]
	public class NsFCInitiator
    : GroupMgmtObject
    {

		public NsFCInitiator() { }
		/// <summary>
		/// Stores the four arguments straight into the backing fields, so the setters' IsImmutable
		/// check is not run during construction; any argument may be null.
		/// </summary>
		public NsFCInitiator(String idField, String initiator_idField, String wwpnField, String aliasField) {
			this.idField = idField;
			this.initiator_idField = initiator_idField;
			this.wwpnField = wwpnField;
			this.aliasField = aliasField;
		}

		protected string idField;

		/// <summary>
		/// One key string serves as the IsPopulated lookup and the exception message, and it
		/// matches the XmlElement name below, so renaming one without the others separates the
		/// populated check from the wire name.
		/// </summary>
		public static readonly string ID = "id";
		/// <summary>
		/// IsNullable=true makes a null value serialize as an element marked xsi:nil instead of
		/// being left out, and Order=0 places it first; once any member uses Order, XmlSerializer
		/// requires it on every serialized member.
		/// </summary>
		[System.Xml.Serialization.XmlElement(ElementName="id", IsNullable=true, Order=0)]
		public string Id {
			get {
			if(!IsPopulated(ID)){
				throw new MissingFieldException(ID);
					}
				return this.idField;
			}
			set{
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(NsFCInitiator).Name);
				}
				this.idField=value;
			}
		}
		protected string initiator_idField;

		public static readonly string INITIATOR_ID = "initiator_id";
		[System.Xml.Serialization.XmlElement(ElementName="initiator_id", IsNullable=true, Order=1)]
		public string InitiatorId {
			get {
			if(!IsPopulated(INITIATOR_ID)){
				throw new MissingFieldException(INITIATOR_ID);
					}
				return this.initiator_idField;
			}
			set{
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(NsFCInitiator).Name);
				}
				this.initiator_idField=value;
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
					throw new ImmutableObjectException(typeof(NsFCInitiator).Name);
				}
				this.wwpnField=value;
			}
		}
		protected string aliasField;

		public static readonly string ALIAS = "alias";
		[System.Xml.Serialization.XmlElement(ElementName="alias", IsNullable=true, Order=3)]
		public string Alias {
			get {
			if(!IsPopulated(ALIAS)){
				throw new MissingFieldException(ALIAS);
					}
				return this.aliasField;
			}
			set{
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(NsFCInitiator).Name);
				}
				this.aliasField=value;
			}
		}


		/// <summary>
		/// Equality reads the backing fields, so comparing objects with an unpopulated field does
		/// not throw.
		/// </summary>
		public override bool Equals(object thatobject) {

			// Comparing exact runtime types means an instance of a subclass never equals an
			// NsFCInitiator, even when all four values match.
			if ((thatobject == null) || (GetType() != thatobject.GetType())) {
				return false;
			}

			// safe because of the GetType check
			NsFCInitiator that = (NsFCInitiator) thatobject;

			// Fields are compared in declaration order, and the first mismatch returns false
			// without checking the rest.
			if(!CompareBaseTypes(this.idField, that.idField)){
				return false;
			}

			if(!CompareBaseTypes(this.initiator_idField, that.initiator_idField)){
				return false;
			}

			if(!CompareBaseTypes(this.wwpnField, that.wwpnField)){
				return false;
			}

			if(!CompareBaseTypes(this.aliasField, that.aliasField)){
				return false;
			}

			return true;
		}

		/// <summary>
		/// Hashes the raw fields without checking whether they are populated, which keeps hashing
		/// from throwing.
		/// </summary>
		public override int GetHashCode() {
			// The anonymous type combines the default hash of each field, so objects whose fields
			// hold equal values hash alike, and a null field does not throw.
			return new {
				idField,
				initiator_idField,
				wwpnField,
				aliasField,
			}.GetHashCode();
		}

		public override String ToString() {
			StringBuilder result = new StringBuilder();
			this.appendFields(result, StringConstants.STR_COMMA);
			return result.ToString();
		}

		System.Text.StringBuilder appendFields(System.Text.StringBuilder buffer, String FieldSeparator){

			// Each block writes the key, STR_equal, and then either the value or STR_null when the
			// field holds null. For example, with only id and wwpn populated, the text is id,
			// STR_equal, the id, FieldSeparator, wwpn, STR_equal, the wwpn, FieldSeparator.
			if(IsPopulated(ID)){
				buffer.Append(ID);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.idField != null ? this.idField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if(IsPopulated(INITIATOR_ID)){
				buffer.Append(INITIATOR_ID);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.initiator_idField != null ? this.initiator_idField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if(IsPopulated(WWPN)){
				buffer.Append(WWPN);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.wwpnField != null ? this.wwpnField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			// Only this last block omits FieldSeparator, so the text ends without a separator only
			// when alias is populated.
			if(IsPopulated(ALIAS)){
				buffer.Append(ALIAS);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.aliasField != null ? this.aliasField.ToString() : StringConstants.STR_null);
			}

			return buffer;
		}
	} 
} 
