/*
 * Request object that names an FC interface by id and gives the online value to apply to it,
 * serialized as the elements id then online. Getters throw MissingFieldException when IsPopulated
 * is false for their key, and setters throw ImmutableObjectException once IsImmutable holds.
 * Equals, GetHashCode and ToString work on the raw fields.
 */
using System;
using System.Text;

namespace PelreRix.WS.V1 {
	/// <summary>Structure for requesting updates to FC interface properties.
	/// </summary> 	
	[Serializable()]
	public class NsFcInterfaceUpdateInfo
    : GroupMgmtObject
    {

		public NsFcInterfaceUpdateInfo() { }
		/// <summary>
		/// Either argument may be null, and both go straight into the fields without the setters'
		/// immutability check.
		/// </summary>
		public NsFcInterfaceUpdateInfo(String idField, Boolean? onlineField) {
			this.idField = idField;
			this.onlineField = onlineField;
		}

		protected string idField;

		/// <summary>
		/// Shared by the populated check, the exception message and the XML element name.
		/// </summary>
		public static readonly string ID = "id";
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
					throw new ImmutableObjectException(typeof(NsFcInterfaceUpdateInfo).Name);
				}
				this.idField=value;
			}
		}
		/// <summary>
		/// The value can be true, false or null, and null serializes as a nil online element
		/// because IsNullable is set.
		/// </summary>
		protected bool? onlineField;

		public static readonly string ONLINE = "online";
		[System.Xml.Serialization.XmlElement(ElementName="online", IsNullable=true, Order=1)]
		public bool? Online {
			get {
			if(!IsPopulated(ONLINE)){
				throw new MissingFieldException(ONLINE);
					}
				return this.onlineField;
			}
			set{
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(NsFcInterfaceUpdateInfo).Name);
				}
				this.onlineField=value;
			}
		}


		/// <summary>
		/// Both fields are read directly, so an unpopulated id or online value does not throw.
		/// </summary>
		public override bool Equals(object thatobject) {

			// Only another object of exactly this runtime type can compare equal.
			if ((thatobject == null) || (GetType() != thatobject.GetType())) {
				return false;
			}

			// safe because of the GetType check
			NsFcInterfaceUpdateInfo that = (NsFcInterfaceUpdateInfo) thatobject;

			if(!CompareBaseTypes(this.idField, that.idField)){
				return false;
			}

			if(!CompareBaseTypes(this.onlineField, that.onlineField)){
				return false;
			}

			return true;
		}

		public override int GetHashCode() {
			return new {
				idField,
				onlineField,
			}.GetHashCode();
		}

		public override String ToString() {
			StringBuilder result = new StringBuilder();
			this.appendFields(result, StringConstants.STR_COMMA);
			return result.ToString();
		}

		System.Text.StringBuilder appendFields(System.Text.StringBuilder buffer, String FieldSeparator){

			// With both fields populated and online true, the text is id, STR_equal, the id,
			// FieldSeparator, online, STR_equal, True. If only id is populated, the text ends with
			// FieldSeparator.
			if(IsPopulated(ID)){
				buffer.Append(ID);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.idField != null ? this.idField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if(IsPopulated(ONLINE)){
				buffer.Append(ONLINE);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.onlineField != null ? this.onlineField.ToString() : StringConstants.STR_null);
			}

			return buffer;
		}
	} 
} 
