/*
 * Holds one application category as a serializable data object whose five fields map to XML
 * elements in a fixed order. Each property getter asks the inherited IsPopulated check for that
 * field's key constant and throws when it fails, and each setter refuses changes once IsImmutable
 * reports true. Equals, GetHashCode and the text form read the backing fields directly, so they
 * work on partly filled objects. The text form lists only the fields IsPopulated accepts, each as
 * key, equals constant and value, joined by the separator passed in.
 */
using System;
using System.Text;
using System.Xml.Serialization;

namespace PelreRix.WS.V1
{
	[System.Serializable]
	public class ApplicationCategory : GroupMgmtObject
	{
		protected string idField;
		protected string nameField;
		protected bool? dedupe_enabledField;
		protected long? creation_timeField;
		protected long? last_modifiedField;

		/// <summary>
		/// XmlSerializer needs this public parameterless constructor to create the object before it
		/// fills the elements.
		/// </summary>
		public ApplicationCategory()
		{}
		/// <summary>
		/// Assigns the fields directly instead of through the setters, so no IsImmutable check runs
		/// here; nothing in this constructor records which fields are populated.
		/// </summary>
		public ApplicationCategory(string idField,string nameField,bool? dedupe_enabledField,long? creation_timeField,long? last_modifiedField)
		{
			this.idField = idField;
			this.nameField = nameField;
			this.dedupe_enabledField = dedupe_enabledField;
			this.creation_timeField = creation_timeField;
			this.last_modifiedField = last_modifiedField;
		}

		/// <summary>
		/// Unique identity.
		/// </summary>
		[XmlElement(ElementName="id", IsNullable=true, Order=0)]
		public string Id { 
			// Returns the field only when IsPopulated accepts the ID key; otherwise it throws
			// MissingFieldException with that key, so callers must know a field was populated
			// before reading it. A populated field that holds null comes back as null.
			get {
                if (!IsPopulated(ID))
                    throw new MissingFieldException(ID);
				return this.idField;
			}
			set {
                // The immutability check comes before the assignment, so a rejected set leaves the
                // old value in place; the exception carries the class name, not the field key.
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(ApplicationCategory).Name);
				this.idField = value;
			}
		}

		/// <summary>
		/// User defined unique name for this application category.
		/// </summary>
		[XmlElement(ElementName="name", IsNullable=true, Order=1)]
		public string Name { 
			get {
                if (!IsPopulated(NAME))
                    throw new MissingFieldException(NAME);
				return this.nameField;
			}
			set {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(ApplicationCategory).Name);
				this.nameField = value;
			}
		}

		/// <summary>
		/// dedupe enabled
		/// </summary>
		[XmlElement(ElementName="dedupe_enabled", IsNullable=true, Order=2)]
		public bool? DedupeEnabled { 
			get {
                if (!IsPopulated(DEDUPE_ENABLED))
                    throw new MissingFieldException(DEDUPE_ENABLED);
				return this.dedupe_enabledField;
			}
			set {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(ApplicationCategory).Name);
				this.dedupe_enabledField = value;
			}
		}

		/// <summary>
		/// Creation time.
		/// </summary>
		[XmlElement(ElementName="creation_time", IsNullable=true, Order=3)]
		public long? CreationTime { 
			get {
                if (!IsPopulated(CREATION_TIME))
                    throw new MissingFieldException(CREATION_TIME);
				return this.creation_timeField;
			}
			set {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(ApplicationCategory).Name);
				this.creation_timeField = value;
			}
		}

		/// <summary>
		/// Last modification time.
		/// </summary>
		[XmlElement(ElementName="last_modified", IsNullable=true, Order=4)]
		public long? LastModified { 
			get {
                if (!IsPopulated(LAST_MODIFIED))
                    throw new MissingFieldException(LAST_MODIFIED);
				return this.last_modifiedField;
			}
			set {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(ApplicationCategory).Name);
				this.last_modifiedField = value;
			}
		}

		/// <summary>
		/// Key strings equal to the XmlElement names above; the getters pass them to IsPopulated
		/// and MissingFieldException, and appendFields writes them as labels.
		/// </summary>
		public static readonly String ID = "id";
		public static readonly String NAME = "name";
		public static readonly String DEDUPE_ENABLED = "dedupe_enabled";
		public static readonly String CREATION_TIME = "creation_time";
		public static readonly String LAST_MODIFIED = "last_modified"; 

        /// <summary>
        /// Equals reads the backing fields, so a field that is not populated does not throw. The
        /// fields are compared in
        /// declaration order, and the first mismatch returns.
        /// </summary>
        public override bool Equals(Object thatobject)
        {
            // A null argument returns false before any cast, and the exact runtime type test that
            // follows makes this method return false for a derived-class instance, even with
            // identical fields.
            if (thatobject == null) return false;
            // If this and obj do not refer to the same type, then they are not equal.
            if (this.GetType() != thatobject.GetType()) return false;

            // Return true if the fields match:
            ApplicationCategory that = (ApplicationCategory)thatobject;
            if (!CompareBaseTypes(this.idField, that.idField))                      return false;
            if (!CompareBaseTypes(this.nameField, that.nameField))                      return false;
            if (!CompareBaseTypes(this.dedupe_enabledField, that.dedupe_enabledField))                      return false;
            if (!CompareBaseTypes(this.creation_timeField, that.creation_timeField))                      return false;
            if (!CompareBaseTypes(this.last_modifiedField, that.last_modifiedField))                      return false;
            return true;
        }

        public override int GetHashCode()
        {
            // The anonymous type combines each member's default equality hash, so null fields are
            // allowed and two objects with the same five field values get the same hash, whether
            // or not those fields are populated.
            int hash = new {idField, nameField, dedupe_enabledField, creation_timeField, last_modifiedField}.GetHashCode();
            return hash;
        }

        public override string ToString()
        {
            StringBuilder buffer = new StringBuilder();
            // Starts from an empty builder, so an object with nothing populated yields an empty
            // string.
            this.appendFields(buffer, StringConstants.STR_COMMA);
            return buffer.ToString();
        }

        /// <summary>
        /// Writes each populated field as key, the equals constant, then the value or the null
        /// constant, followed by FieldSeparator. For example, with id populated as c1 and name
        /// populated as null, the buffer gets ID, equals, c1, separator, NAME, equals, the null
        /// constant, separator.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
        {
            if (IsPopulated(ID))
            {
                buffer.Append(ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.idField != null ? this.idField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(NAME))
            {
                buffer.Append(NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.nameField != null ? this.nameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(DEDUPE_ENABLED))
            {
                buffer.Append(DEDUPE_ENABLED);
                buffer.Append(StringConstants.STR_equal);
                // Nullable ToString prints the held value, such as True, so HasValue only picks
                // the null constant when no value is held.
                buffer.Append(this.dedupe_enabledField.HasValue ? this.dedupe_enabledField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(CREATION_TIME))
            {
                buffer.Append(CREATION_TIME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.creation_timeField.HasValue ? this.creation_timeField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            // Only this last field appends no separator, so the output ends with FieldSeparator
            // whenever last_modified is not populated but an earlier field is.
            if (IsPopulated(LAST_MODIFIED))
            {
                buffer.Append(LAST_MODIFIED);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.last_modifiedField.HasValue ? this.last_modifiedField.ToString() : StringConstants.STR_null);
            }
            return buffer;
        }
    }  
}
