/*
 * Holds upgrade details: nullable enum type, state and stage values, two strings ctrlr_a_port_list
 * and ctrlr_b_port_list, a list of NsErrorWithArguments messages and a list of NsKeyValue
 * metadata. The object is built on GroupMgmtObject. Each getter throws MissingFieldException
 * unless IsPopulated reports its key, and each setter throws ImmutableObjectException while
 * IsImmutable is true. Equals and GetHashCode read the backing fields directly, so they work on
 * partly populated objects. ToString builds key and value text from populated keys only, through
 * appendFields.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Text;
using RestSharp;
using RestSharp.Deserializers;


namespace PelreRix.WS.V1 {
	[Serializable]
	public class NsArrayUpgrade : GroupMgmtObject  {
		/// <summary>
		/// Keys match the XmlElement names and serve as the argument to IsPopulated, the
		/// MissingFieldException message and the ToString label.
		/// </summary>
		public static readonly String TYPE = "type";
		public static readonly String STATE = "state";
		public static readonly String STAGE = "stage";
		public static readonly String CTRLR_A_PORT_LIST = "ctrlr_a_port_list";
		public static readonly String CTRLR_B_PORT_LIST = "ctrlr_b_port_list";
		public static readonly String MESSAGES = "messages";
		public static readonly String METADATA = "metadata";

		/// <summary>
		/// The three enum fields are nullable so that null can stand for no value. ToString then
		/// prints the null constant, and otherwise the enum member name.
		/// </summary>
		protected System.Nullable<NsArrayUpgradeType> typeField;
		protected System.Nullable<NsArrayUpgradeState> stateField;
		protected System.Nullable<NsArrayUpgradeStage> stageField;
		/// <summary>
		/// The port lists are kept as single strings; nothing here splits or checks their contents.
		/// </summary>
		protected System.String ctrlr_a_port_listField;
		protected System.String ctrlr_b_port_listField;
		/// <summary>
		/// Both list fields are held by reference and may be null.
		/// </summary>
		protected System.Collections.Generic.List<NsErrorWithArguments> messagesField;
		protected System.Collections.Generic.List<NsKeyValue> metadataField;

		public NsArrayUpgrade() {}

		/// <summary>
		/// Stores every argument as it is, without the immutability check the setters make. The
		/// lists are kept by reference, so later changes by the caller show through this object.
		/// </summary>
		public NsArrayUpgrade(System.Nullable<NsArrayUpgradeType> typeField, System.Nullable<NsArrayUpgradeState> stateField, System.Nullable<NsArrayUpgradeStage> stageField, System.String ctrlr_a_port_listField, System.String ctrlr_b_port_listField, System.Collections.Generic.List<NsErrorWithArguments> messagesField, System.Collections.Generic.List<NsKeyValue> metadataField) {
			this.typeField = typeField;
			this.stateField = stateField;
			this.stageField = stageField;
			this.ctrlr_a_port_listField = ctrlr_a_port_listField;
			this.ctrlr_b_port_listField = ctrlr_b_port_listField;
			this.messagesField = messagesField;
			this.metadataField = metadataField;
		}

		/// <summary>
		/// Order values 0 through 6 fix the XML element sequence, and IsNullable=true lets a null
		/// be written as an xsi:nil element.
		/// </summary>
		[XmlElement(ElementName="type", IsNullable=true, Order = 0)]
		public System.Nullable<NsArrayUpgradeType> Type {
			get {
				// Throws rather than returning null, so an unset key can be told apart from a
				// populated null. Callers that may see partial objects should test
				// IsPopulated(TYPE) first.
				if (!IsPopulated(TYPE)) {
					throw new MissingFieldException(TYPE);
				} else {
					return this.typeField;
				}
			}
			// Writes only the backing field. When IsImmutable() is true, it throws with the class
			// name and leaves the old value.
			set { if (IsImmutable()) throw new ImmutableObjectException(typeof(NsArrayUpgrade).Name); else this.typeField = value; }
		}

		[XmlElement(ElementName="state", IsNullable=true, Order = 1)]
		public System.Nullable<NsArrayUpgradeState> State {
			get {
				if (!IsPopulated(STATE)) {
					throw new MissingFieldException(STATE);
				} else {
					return this.stateField;
				}
			}
			set { if (IsImmutable()) throw new ImmutableObjectException(typeof(NsArrayUpgrade).Name); else this.stateField = value; }
		}

		[XmlElement(ElementName="stage", IsNullable=true, Order = 2)]
		public System.Nullable<NsArrayUpgradeStage> Stage {
			get {
				if (!IsPopulated(STAGE)) {
					throw new MissingFieldException(STAGE);
				} else {
					return this.stageField;
				}
			}
			set { if (IsImmutable()) throw new ImmutableObjectException(typeof(NsArrayUpgrade).Name); else this.stageField = value; }
		}

		[XmlElement(ElementName="ctrlr_a_port_list", IsNullable=true, Order = 3)]
		public System.String CtrlrAPortList {
			get {
				if (!IsPopulated(CTRLR_A_PORT_LIST)) {
					throw new MissingFieldException(CTRLR_A_PORT_LIST);
				} else {
					return this.ctrlr_a_port_listField;
				}
			}
			set { if (IsImmutable()) throw new ImmutableObjectException(typeof(NsArrayUpgrade).Name); else this.ctrlr_a_port_listField = value; }
		}

		[XmlElement(ElementName="ctrlr_b_port_list", IsNullable=true, Order = 4)]
		public System.String CtrlrBPortList {
			get {
				if (!IsPopulated(CTRLR_B_PORT_LIST)) {
					throw new MissingFieldException(CTRLR_B_PORT_LIST);
				} else {
					return this.ctrlr_b_port_listField;
				}
			}
			set { if (IsImmutable()) throw new ImmutableObjectException(typeof(NsArrayUpgrade).Name); else this.ctrlr_b_port_listField = value; }
		}

		[XmlElement(ElementName="messages", IsNullable=true, Order = 5)]
		public System.Collections.Generic.List<NsErrorWithArguments> Messages {
			get {
				if (!IsPopulated(MESSAGES)) {
					throw new MissingFieldException(MESSAGES);
				} else {
					return this.messagesField;
				}
			}
			set { if (IsImmutable()) throw new ImmutableObjectException(typeof(NsArrayUpgrade).Name); else this.messagesField = value; }
		}

		[XmlElement(ElementName="metadata", IsNullable=true, Order = 6)]
		public System.Collections.Generic.List<NsKeyValue> Metadata {
			get {
				if (!IsPopulated(METADATA)) {
					throw new MissingFieldException(METADATA);
				} else {
					return this.metadataField;
				}
			}
			set { if (IsImmutable()) throw new ImmutableObjectException(typeof(NsArrayUpgrade).Name); else this.metadataField = value; }
		}

		/// <summary>
		/// Reads the backing fields, so an unpopulated field on either side does not throw.
		/// </summary>
		public override bool Equals(Object thatobject) {
			// Requires the exact same runtime type, so subclass instances never compare equal to
			// this class.
			if (thatobject == null || this.GetType() != thatobject.GetType()) {
				return false;
			}

			NsArrayUpgrade that = (NsArrayUpgrade)thatobject;

			if(!this.CompareBaseTypes(this.typeField, that.typeField))
				return false;

			if(!this.CompareBaseTypes(this.stateField, that.stateField))
				return false;

			if(!this.CompareBaseTypes(this.stageField, that.stageField))
				return false;

			if(!this.CompareBaseTypes(this.ctrlr_a_port_listField, that.ctrlr_a_port_listField))
				return false;

			if(!this.CompareBaseTypes(this.ctrlr_b_port_listField, that.ctrlr_b_port_listField))
				return false;

			// The two list fields go through CompareListType, while the scalar and enum fields use
			// CompareBaseTypes.
			if(!this.CompareListType<NsErrorWithArguments>(this.messagesField, that.messagesField))
				return false;

			if(!this.CompareListType<NsKeyValue>(this.metadataField, that.metadataField))
				return false;

			return true;
		}

		public override int GetHashCode() {
			// Built from raw fields regardless of populated state; list fields add their element
			// count, so equal objects with separate list instances hash alike.
			return new {typeField, stateField, stageField, ctrlr_a_port_listField, ctrlr_b_port_listField, messagesField = ListCountHash(messagesField), metadataField = ListCountHash(metadataField)}.GetHashCode();
		}

		/// <summary>
		/// Hands the comma constant to appendFields as the separator.
		/// </summary>
		public override System.String ToString() {
			StringBuilder buffer = new StringBuilder();
			this.appendFields(buffer, StringConstants.STR_COMMA);
			return buffer.ToString();
		}

		private StringBuilder appendFields(StringBuilder buffer, String FieldSeparator) {
			// Each populated key adds the key, the equals constant, the value and the separator;
			// unpopulated keys add nothing.
			if(IsPopulated(TYPE)) {
				buffer.Append(TYPE);
				buffer.Append(StringConstants.STR_equal);
				// When HasValue is true, a nullable enum's ToString gives the member name.
				buffer.Append(this.typeField.HasValue ? this.typeField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if(IsPopulated(STATE)) {
				buffer.Append(STATE);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.stateField.HasValue ? this.stateField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if(IsPopulated(STAGE)) {
				buffer.Append(STAGE);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.stageField.HasValue ? this.stageField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if(IsPopulated(CTRLR_A_PORT_LIST)) {
				buffer.Append(CTRLR_A_PORT_LIST);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.ctrlr_a_port_listField != null ? this.ctrlr_a_port_listField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if(IsPopulated(CTRLR_B_PORT_LIST)) {
				buffer.Append(CTRLR_B_PORT_LIST);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.ctrlr_b_port_listField != null ? this.ctrlr_b_port_listField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if(IsPopulated(MESSAGES)) {
				buffer.Append(MESSAGES);
				buffer.Append(StringConstants.STR_equal);
				// A non-null list prints through List<T>.ToString, which yields the type name, not
				// the messages.
				buffer.Append(this.messagesField != null ? this.messagesField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			// METADATA comes last and gets no separator. If it is unpopulated, the text ends with
			// the separator from the last populated key, for example after the ctrlr_b_port_list
			// entry.
			if(IsPopulated(METADATA)) {
				buffer.Append(METADATA);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.metadataField != null ? this.metadataField.ToString() : StringConstants.STR_null);
			}

			// Returns the buffer that was passed in.
			return buffer;
		}
	}
}
