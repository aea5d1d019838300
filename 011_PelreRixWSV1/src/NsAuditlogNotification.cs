/*
 * Holds one notification entry: a sequence number, a notification type enum, activity text, an
 * object type enum, an object id and name, and an Int64 timestamp. Every property gates reads on
 * IsPopulated for its key and writes on IsImmutable, both inherited from GroupMgmtObject. Equals
 * and GetHashCode look only at backing fields, so comparing or hashing never throws for a missing
 * key. ToString lists populated keys through appendFields, using a comma separator constant.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Text;
using RestSharp;
using RestSharp.Deserializers;


namespace PelreRix.WS.V1 {
	[Serializable]
	public class NsAuditlogNotification : GroupMgmtObject  {
		/// <summary>
		/// Key strings equal the XmlElement names. They also serve as the MissingFieldException
		/// message and the ToString labels, so all three uses change together.
		/// </summary>
		public static readonly String SEQUENCE_NUMBER = "sequence_number";
		public static readonly String NOTIFICATION_TYPE = "notification_type";
		public static readonly String ACTIVITY = "activity";
		public static readonly String OBJECT_TYPE = "object_type";
		public static readonly String OBJECT_ID = "object_id";
		public static readonly String OBJECT_NAME = "object_name";
		public static readonly String TIMESTAMP = "timestamp";

		/// <summary>
		/// sequence_number and timestamp are nullable Int64, so a populated entry can still carry
		/// no number.
		/// </summary>
		protected System.Nullable<System.Int64> sequence_numberField;
		/// <summary>
		/// Enum fields print as member names in ToString when they hold a value.
		/// </summary>
		protected System.Nullable<NsNotificationType> notification_typeField;
		protected System.String activityField;
		protected System.Nullable<NsObjectType> object_typeField;
		protected System.String object_idField;
		protected System.String object_nameField;
		protected System.Nullable<System.Int64> timestampField;

		public NsAuditlogNotification() {}

		/// <summary>
		/// Assigns all seven arguments to the backing fields without the immutability check the
		/// setters make.
		/// </summary>
		public NsAuditlogNotification(System.Nullable<System.Int64> sequence_numberField, System.Nullable<NsNotificationType> notification_typeField, System.String activityField, System.Nullable<NsObjectType> object_typeField, System.String object_idField, System.String object_nameField, System.Nullable<System.Int64> timestampField) {
			this.sequence_numberField = sequence_numberField;
			this.notification_typeField = notification_typeField;
			this.activityField = activityField;
			this.object_typeField = object_typeField;
			this.object_idField = object_idField;
			this.object_nameField = object_nameField;
			this.timestampField = timestampField;
		}

		/// <summary>
		/// Order values 0 to 6 fix the XML element order, and IsNullable=true writes null as an
		/// xsi:nil element instead of omitting it.
		/// </summary>
		[XmlElement(ElementName="sequence_number", IsNullable=true, Order = 0)]
		public System.Nullable<System.Int64> SequenceNumber {
			get {
				// Reading an unpopulated key throws MissingFieldException with the key, so a
				// missing sequence number can be told apart from one set to null.
				if (!IsPopulated(SEQUENCE_NUMBER)) {
					throw new MissingFieldException(SEQUENCE_NUMBER);
				} else {
					return this.sequence_numberField;
				}
			}
			// Throws ImmutableObjectException naming the class when IsImmutable() is true.
			// Otherwise it overwrites the field without any range or format check.
			set { if (IsImmutable()) throw new ImmutableObjectException(typeof(NsAuditlogNotification).Name); else this.sequence_numberField = value; }
		}

		[XmlElement(ElementName="notification_type", IsNullable=true, Order = 1)]
		public System.Nullable<NsNotificationType> NotificationType {
			get {
				if (!IsPopulated(NOTIFICATION_TYPE)) {
					throw new MissingFieldException(NOTIFICATION_TYPE);
				} else {
					return this.notification_typeField;
				}
			}
			set { if (IsImmutable()) throw new ImmutableObjectException(typeof(NsAuditlogNotification).Name); else this.notification_typeField = value; }
		}

		[XmlElement(ElementName="activity", IsNullable=true, Order = 2)]
		public System.String Activity {
			get {
				if (!IsPopulated(ACTIVITY)) {
					throw new MissingFieldException(ACTIVITY);
				} else {
					return this.activityField;
				}
			}
			set { if (IsImmutable()) throw new ImmutableObjectException(typeof(NsAuditlogNotification).Name); else this.activityField = value; }
		}

		[XmlElement(ElementName="object_type", IsNullable=true, Order = 3)]
		public System.Nullable<NsObjectType> ObjectType {
			get {
				if (!IsPopulated(OBJECT_TYPE)) {
					throw new MissingFieldException(OBJECT_TYPE);
				} else {
					return this.object_typeField;
				}
			}
			set { if (IsImmutable()) throw new ImmutableObjectException(typeof(NsAuditlogNotification).Name); else this.object_typeField = value; }
		}

		[XmlElement(ElementName="object_id", IsNullable=true, Order = 4)]
		public System.String ObjectId {
			get {
				if (!IsPopulated(OBJECT_ID)) {
					throw new MissingFieldException(OBJECT_ID);
				} else {
					return this.object_idField;
				}
			}
			set { if (IsImmutable()) throw new ImmutableObjectException(typeof(NsAuditlogNotification).Name); else this.object_idField = value; }
		}

		[XmlElement(ElementName="object_name", IsNullable=true, Order = 5)]
		public System.String ObjectName {
			get {
				if (!IsPopulated(OBJECT_NAME)) {
					throw new MissingFieldException(OBJECT_NAME);
				} else {
					return this.object_nameField;
				}
			}
			set { if (IsImmutable()) throw new ImmutableObjectException(typeof(NsAuditlogNotification).Name); else this.object_nameField = value; }
		}

		[XmlElement(ElementName="timestamp", IsNullable=true, Order = 6)]
		public System.Nullable<System.Int64> Timestamp {
			get {
				if (!IsPopulated(TIMESTAMP)) {
					throw new MissingFieldException(TIMESTAMP);
				} else {
					return this.timestampField;
				}
			}
			set { if (IsImmutable()) throw new ImmutableObjectException(typeof(NsAuditlogNotification).Name); else this.timestampField = value; }
		}

		/// <summary>
		/// Comparison reads the backing fields in declaration order and stops at the first
		/// mismatch; an unpopulated field does not throw.
		/// </summary>
		public override bool Equals(Object thatobject) {
			// Only the exact same runtime type can compare equal, so a subclass instance is
			// rejected.
			if (thatobject == null || this.GetType() != thatobject.GetType()) {
				return false;
			}

			NsAuditlogNotification that = (NsAuditlogNotification)thatobject;

			if(!this.CompareBaseTypes(this.sequence_numberField, that.sequence_numberField))
				return false;

			if(!this.CompareBaseTypes(this.notification_typeField, that.notification_typeField))
				return false;

			if(!this.CompareBaseTypes(this.activityField, that.activityField))
				return false;

			if(!this.CompareBaseTypes(this.object_typeField, that.object_typeField))
				return false;

			if(!this.CompareBaseTypes(this.object_idField, that.object_idField))
				return false;

			if(!this.CompareBaseTypes(this.object_nameField, that.object_nameField))
				return false;

			// Timestamps take part in equality, so two entries that differ only in timestamp are
			// unequal.
			if(!this.CompareBaseTypes(this.timestampField, that.timestampField))
				return false;

			return true;
		}

		public override int GetHashCode() {
			// Hashes raw field values, including unpopulated ones, as Equals compares them.
			return new {sequence_numberField, notification_typeField, activityField, object_typeField, object_idField, object_nameField, timestampField}.GetHashCode();
		}

		/// <summary>
		/// Hands the comma constant to appendFields and returns whatever it wrote, which is empty
		/// when no key is populated.
		/// </summary>
		public override System.String ToString() {
			StringBuilder buffer = new StringBuilder();
			this.appendFields(buffer, StringConstants.STR_COMMA);
			return buffer.ToString();
		}

		private StringBuilder appendFields(StringBuilder buffer, String FieldSeparator) {
			// In declaration order, each populated key adds the key, the equals constant, the
			// value and the separator.
			if(IsPopulated(SEQUENCE_NUMBER)) {
				buffer.Append(SEQUENCE_NUMBER);
				buffer.Append(StringConstants.STR_equal);
				// HasValue chooses between the number's text and the null constant.
				buffer.Append(this.sequence_numberField.HasValue ? this.sequence_numberField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if(IsPopulated(NOTIFICATION_TYPE)) {
				buffer.Append(NOTIFICATION_TYPE);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.notification_typeField.HasValue ? this.notification_typeField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if(IsPopulated(ACTIVITY)) {
				buffer.Append(ACTIVITY);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.activityField != null ? this.activityField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if(IsPopulated(OBJECT_TYPE)) {
				buffer.Append(OBJECT_TYPE);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.object_typeField.HasValue ? this.object_typeField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if(IsPopulated(OBJECT_ID)) {
				buffer.Append(OBJECT_ID);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.object_idField != null ? this.object_idField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if(IsPopulated(OBJECT_NAME)) {
				buffer.Append(OBJECT_NAME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.object_nameField != null ? this.object_nameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			// TIMESTAMP gets no separator. If it is unpopulated, the string ends with the
			// separator from the last populated key, for example after object_name.
			if(IsPopulated(TIMESTAMP)) {
				buffer.Append(TIMESTAMP);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.timestampField.HasValue ? this.timestampField.ToString() : StringConstants.STR_null);
			}

			// Returns the passed buffer; ToString ignores this return.
			return buffer;
		}
	}
}
