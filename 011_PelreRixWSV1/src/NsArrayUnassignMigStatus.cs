/*
 * Holds progress figures (bytes migrated and remaining, a start time and an estimated completion
 * time) together with an id, a name and a list of destination NsArraySummary entries. The object
 * is built on GroupMgmtObject. Each public property reads its backing field only after IsPopulated
 * confirms the matching key constant, and writes it only while IsImmutable is false. Equals and
 * GetHashCode work on the raw backing fields instead of the properties, so they can run on partly
 * filled objects. ToString goes through appendFields and prints only populated keys. The key
 * constants serve as XML element names, exception messages and ToString labels at once.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Text;
using RestSharp;
using RestSharp.Deserializers;


namespace PelreRix.WS.V1 {
	[Serializable]
	public class NsArrayUnassignMigStatus : GroupMgmtObject  {
		/// <summary>
		/// Each key string is the same text as the matching XmlElement name. It is passed to
		/// IsPopulated, to MissingFieldException and to appendFields as the label, so changing one
		/// copy without the others splits these uses.
		/// </summary>
		public static readonly String ID = "id";
		public static readonly String NAME = "name";
		public static readonly String DESTINATION_ARRAYS = "destination_arrays";
		public static readonly String BYTES_MIGRATED = "bytes_migrated";
		public static readonly String BYTES_REMAINING = "bytes_remaining";
		public static readonly String START_TIME = "start_time";
		public static readonly String ESTIMATED_COMPLETION_TIME = "estimated_completion_time";

		/// <summary>
		/// Backing fields hold null until assigned, and null can mean either never set or set to
		/// null. That is why the getters ask IsPopulated by key instead of testing the field for
		/// null.
		/// </summary>
		protected System.String idField;
		protected System.String nameField;
		protected System.Collections.Generic.List<NsArraySummary> destination_arraysField;
		/// <summary>
		/// The counts are nullable Int64, so a populated field can still hold no value;
		/// appendFields prints the null constant in that case.
		/// </summary>
		protected System.Nullable<System.Int64> bytes_migratedField;
		protected System.Nullable<System.Int64> bytes_remainingField;
		protected System.Nullable<System.Int64> start_timeField;
		protected System.Nullable<System.Int64> estimated_completion_timeField;

		/// <summary>
		/// XmlSerializer requires a public parameterless constructor; this one leaves every field
		/// null.
		/// </summary>
		public NsArrayUnassignMigStatus() {}

		/// <summary>
		/// Assigns the backing fields directly, so the IsImmutable check in the setters is not
		/// applied here. The passed list is stored by reference, not copied.
		/// </summary>
		public NsArrayUnassignMigStatus(System.String idField, System.String nameField, System.Collections.Generic.List<NsArraySummary> destination_arraysField, System.Nullable<System.Int64> bytes_migratedField, System.Nullable<System.Int64> bytes_remainingField, System.Nullable<System.Int64> start_timeField, System.Nullable<System.Int64> estimated_completion_timeField) {
			this.idField = idField;
			this.nameField = nameField;
			this.destination_arraysField = destination_arraysField;
			this.bytes_migratedField = bytes_migratedField;
			this.bytes_remainingField = bytes_remainingField;
			this.start_timeField = start_timeField;
			this.estimated_completion_timeField = estimated_completion_timeField;
		}

		/// <summary>
		/// Order values 0 to 6 across the seven properties fix the element sequence XmlSerializer
		/// writes and expects. IsNullable=true writes a null value as an element marked xsi:nil
		/// rather than leaving it out.
		/// </summary>
		[XmlElement(ElementName="id", IsNullable=true, Order = 0)]
		public System.String Id {
			get {
				// An unpopulated key throws instead of returning null, so callers can tell an
				// absent value from a populated null. Check IsPopulated(ID) first when the field
				// may be missing.
				if (!IsPopulated(ID)) {
					throw new MissingFieldException(ID);
				} else {
					return this.idField;
				}
			}
			// The setter writes only the backing field. It throws ImmutableObjectException
			// carrying the class name when IsImmutable() reports true, and the old value stays in
			// place.
			set { if (IsImmutable()) throw new ImmutableObjectException(typeof(NsArrayUnassignMigStatus).Name); else this.idField = value; }
		}

		[XmlElement(ElementName="name", IsNullable=true, Order = 1)]
		public System.String Name {
			get {
				if (!IsPopulated(NAME)) {
					throw new MissingFieldException(NAME);
				} else {
					return this.nameField;
				}
			}
			set { if (IsImmutable()) throw new ImmutableObjectException(typeof(NsArrayUnassignMigStatus).Name); else this.nameField = value; }
		}

		[XmlElement(ElementName="destination_arrays", IsNullable=true, Order = 2)]
		public System.Collections.Generic.List<NsArraySummary> DestinationArrays {
			get {
				if (!IsPopulated(DESTINATION_ARRAYS)) {
					throw new MissingFieldException(DESTINATION_ARRAYS);
				} else {
					return this.destination_arraysField;
				}
			}
			set { if (IsImmutable()) throw new ImmutableObjectException(typeof(NsArrayUnassignMigStatus).Name); else this.destination_arraysField = value; }
		}

		[XmlElement(ElementName="bytes_migrated", IsNullable=true, Order = 3)]
		public System.Nullable<System.Int64> BytesMigrated {
			get {
				if (!IsPopulated(BYTES_MIGRATED)) {
					throw new MissingFieldException(BYTES_MIGRATED);
				} else {
					return this.bytes_migratedField;
				}
			}
			set { if (IsImmutable()) throw new ImmutableObjectException(typeof(NsArrayUnassignMigStatus).Name); else this.bytes_migratedField = value; }
		}

		[XmlElement(ElementName="bytes_remaining", IsNullable=true, Order = 4)]
		public System.Nullable<System.Int64> BytesRemaining {
			get {
				if (!IsPopulated(BYTES_REMAINING)) {
					throw new MissingFieldException(BYTES_REMAINING);
				} else {
					return this.bytes_remainingField;
				}
			}
			set { if (IsImmutable()) throw new ImmutableObjectException(typeof(NsArrayUnassignMigStatus).Name); else this.bytes_remainingField = value; }
		}

		[XmlElement(ElementName="start_time", IsNullable=true, Order = 5)]
		public System.Nullable<System.Int64> StartTime {
			get {
				if (!IsPopulated(START_TIME)) {
					throw new MissingFieldException(START_TIME);
				} else {
					return this.start_timeField;
				}
			}
			set { if (IsImmutable()) throw new ImmutableObjectException(typeof(NsArrayUnassignMigStatus).Name); else this.start_timeField = value; }
		}

		[XmlElement(ElementName="estimated_completion_time", IsNullable=true, Order = 6)]
		public System.Nullable<System.Int64> EstimatedCompletionTime {
			get {
				if (!IsPopulated(ESTIMATED_COMPLETION_TIME)) {
					throw new MissingFieldException(ESTIMATED_COMPLETION_TIME);
				} else {
					return this.estimated_completion_timeField;
				}
			}
			set { if (IsImmutable()) throw new ImmutableObjectException(typeof(NsArrayUnassignMigStatus).Name); else this.estimated_completion_timeField = value; }
		}

		/// <summary>
		/// Equality reads the backing fields, so comparing two objects where either lacks a
		/// populated field does not throw.
		/// </summary>
		public override bool Equals(Object thatobject) {
			// The exact runtime type must match, so an instance of a subclass never equals an
			// instance of this class, even with the same field values.
			if (thatobject == null || this.GetType() != thatobject.GetType()) {
				return false;
			}

			NsArrayUnassignMigStatus that = (NsArrayUnassignMigStatus)thatobject;

			// Fields are checked in declaration order, and the first mismatch returns false
			// without looking at the rest.
			if(!this.CompareBaseTypes(this.idField, that.idField))
				return false;

			if(!this.CompareBaseTypes(this.nameField, that.nameField))
				return false;

			// The list is compared by CompareListType rather than by reference.
			if(!this.CompareListType<NsArraySummary>(this.destination_arraysField, that.destination_arraysField))
				return false;

			if(!this.CompareBaseTypes(this.bytes_migratedField, that.bytes_migratedField))
				return false;

			if(!this.CompareBaseTypes(this.bytes_remainingField, that.bytes_remainingField))
				return false;

			if(!this.CompareBaseTypes(this.start_timeField, that.start_timeField))
				return false;

			if(!this.CompareBaseTypes(this.estimated_completion_timeField, that.estimated_completion_timeField))
				return false;

			return true;
		}

		public override int GetHashCode() {
			// The hash reads raw fields and ignores populated state, as Equals does; the list
			// contributes its element count, so two equal objects holding different list instances
			// hash alike.
			return new {idField, nameField, destination_arraysField = ListCountHash(destination_arraysField), bytes_migratedField, bytes_remainingField, start_timeField, estimated_completion_timeField}.GetHashCode();
		}

		/// <summary>
		/// Passes the comma constant as the separator; appendFields decides which keys appear.
		/// </summary>
		public override System.String ToString() {
			StringBuilder buffer = new StringBuilder();
			this.appendFields(buffer, StringConstants.STR_COMMA);
			return buffer.ToString();
		}

		private StringBuilder appendFields(StringBuilder buffer, String FieldSeparator) {
			// Only populated keys are written, each as the key, the equals constant, the value and
			// then the separator.
			if(IsPopulated(ID)) {
				buffer.Append(ID);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.idField != null ? this.idField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if(IsPopulated(NAME)) {
				buffer.Append(NAME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.nameField != null ? this.nameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if(IsPopulated(DESTINATION_ARRAYS)) {
				buffer.Append(DESTINATION_ARRAYS);
				buffer.Append(StringConstants.STR_equal);
				// A non-null list is printed with List<T>.ToString, which gives the list's type
				// name rather than its elements.
				buffer.Append(this.destination_arraysField != null ? this.destination_arraysField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if(IsPopulated(BYTES_MIGRATED)) {
				buffer.Append(BYTES_MIGRATED);
				buffer.Append(StringConstants.STR_equal);
				// HasValue picks between the number's text and the null constant, so a populated
				// field set to null still shows as the key followed by the null constant.
				buffer.Append(this.bytes_migratedField.HasValue ? this.bytes_migratedField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if(IsPopulated(BYTES_REMAINING)) {
				buffer.Append(BYTES_REMAINING);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.bytes_remainingField.HasValue ? this.bytes_remainingField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			if(IsPopulated(START_TIME)) {
				buffer.Append(START_TIME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.start_timeField.HasValue ? this.start_timeField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}

			// The last key gets no trailing separator, but if it is unpopulated, the previous
			// entry's separator ends the string. For example, with only ID and NAME populated, the
			// text ends with the separator after the name.
			if(IsPopulated(ESTIMATED_COMPLETION_TIME)) {
				buffer.Append(ESTIMATED_COMPLETION_TIME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.estimated_completion_timeField.HasValue ? this.estimated_completion_timeField.ToString() : StringConstants.STR_null);
			}

			// Returns the same buffer it was given; ToString ignores this return and reads the
			// buffer directly.
			return buffer;
		}
	}
}
