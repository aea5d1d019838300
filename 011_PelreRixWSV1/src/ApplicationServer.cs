/*
 * Holds one application server record as a serializable data object: identity, name, host, port,
 * credentials, type, a list of key-value metadata and two timestamps, each mapped to an XML
 * element in a fixed order. Getters return a field only after the inherited IsPopulated check
 * accepts its key constant, and setters throw once IsImmutable reports true. Equality, hashing and
 * the text form read the backing fields directly, so they work on partly filled objects. Hashing
 * folds the metadata list into an order-independent sum of entry hashes, and the text form masks
 * the password.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace PelreRix.WS.V1
{
	[System.Serializable]
	public class ApplicationServer : GroupMgmtObject
	{
		/// <summary>
		/// Backing fields read directly by Equals, GetHashCode and appendFields; the value types
		/// are nullable, so an absent value stays distinct from zero or a default enum member.
		/// </summary>
		protected string idField;
		protected string nameField;
		protected string hostnameField;
		protected long? portField;
		protected string usernameField;
		protected string descriptionField;
		protected string passwordField;
		protected NsAppServerType? server_typeField;
		/// <summary>
		/// Holds whatever list reference the constructor or setter received; no copy is made, so
		/// later changes to that list by the caller show up in this object, its hash and its
		/// equality.
		/// </summary>
		protected List<NsKeyValue> metadataField;
		protected long? creation_timeField;
		protected long? last_modifiedField;

		/// <summary>
		/// XmlSerializer needs this public parameterless constructor to create the object before
		/// filling its elements.
		/// </summary>
		public ApplicationServer()
		{}
		/// <summary>
		/// Assigns all eleven fields directly, skipping the setters and their IsImmutable check;
		/// the metadata argument is kept by reference and may be null.
		/// </summary>
		public ApplicationServer(string idField,string nameField,string hostnameField,long? portField,string usernameField,string descriptionField,string passwordField,NsAppServerType? server_typeField,List<NsKeyValue> metadataField,long? creation_timeField,long? last_modifiedField)
		{
			this.idField = idField;
			this.nameField = nameField;
			this.hostnameField = hostnameField;
			this.portField = portField;
			this.usernameField = usernameField;
			this.descriptionField = descriptionField;
			this.passwordField = passwordField;
			this.server_typeField = server_typeField;
			this.metadataField = metadataField;
			this.creation_timeField = creation_timeField;
			this.last_modifiedField = last_modifiedField;
		}

		/// <summary>
		/// Unique identity.
		/// </summary>
		[XmlElement(ElementName="id", IsNullable=true, Order=0)]
		public string Id { 
			get {
                // Throws MissingFieldException with the ID key unless IsPopulated accepts it;
                // every getter in this class repeats this check with its own key before returning
                // the raw field.
                if (!IsPopulated(ID))
                    throw new MissingFieldException(ID);
				return this.idField;
			}
			set {
                // The check runs before assignment, so a rejected set keeps the previous value and
                // reports the class name rather than the field.
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(ApplicationServer).Name);
				this.idField = value;
			}
		}

		/// <summary>
		/// User defined unique name for this application server.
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
                    throw new ImmutableObjectException(typeof(ApplicationServer).Name);
				this.nameField = value;
			}
		}

		/// <summary>
		/// The host name of the application server.
		/// </summary>
		[XmlElement(ElementName="hostname", IsNullable=true, Order=2)]
		public string Hostname { 
			get {
                if (!IsPopulated(HOSTNAME))
                    throw new MissingFieldException(HOSTNAME);
				return this.hostnameField;
			}
			set {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(ApplicationServer).Name);
				this.hostnameField = value;
			}
		}

		/// <summary>
		/// Port number of the application server.
		/// </summary>
		[XmlElement(ElementName="port", IsNullable=true, Order=3)]
		public long? Port { 
			get {
                if (!IsPopulated(PORT))
                    throw new MissingFieldException(PORT);
				return this.portField;
			}
			set {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(ApplicationServer).Name);
				this.portField = value;
			}
		}

        /// <summary>
        /// Username
        /// </summary>
        [XmlElement(ElementName = "username", IsNullable = true, Order = 4)]
		public string Username { 
			get {
                if (!IsPopulated(USERNAME))
                    throw new MissingFieldException(USERNAME);
				return this.usernameField;
			}
			set {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(ApplicationServer).Name);
				this.usernameField = value;
			}
		}

		/// <summary>
		/// Description of the application server
		/// </summary>
		[XmlElement(ElementName="description", IsNullable=true, Order=5)]
		public string Description { 
			get {
                if (!IsPopulated(DESCRIPTION))
                    throw new MissingFieldException(DESCRIPTION);
				return this.descriptionField;
			}
			set {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(ApplicationServer).Name);
				this.descriptionField = value;
			}
		}

        /// <summary>
        /// Password
        /// </summary>
        [XmlElement(ElementName = "password", IsNullable = true, Order = 6)]
		public string Password { 
			// Returns the stored password as is; only appendFields hides it.
			get {
                if (!IsPopulated(PASSWORD))
                    throw new MissingFieldException(PASSWORD);
				return this.passwordField;
			}
			set {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(ApplicationServer).Name);
				this.passwordField = value;
			}
		}

		/// <summary>
		/// Application server type.
		/// </summary>
		[XmlElement(ElementName="server_type", IsNullable=true, Order=7)]
		public NsAppServerType? ServerType { 
			get {
                if (!IsPopulated(SERVER_TYPE))
                    throw new MissingFieldException(SERVER_TYPE);
				return this.server_typeField;
			}
			set {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(ApplicationServer).Name);
				this.server_typeField = value;
			}
		}

        /// <summary>
        /// List of key-value pair.
        /// </summary>
        [XmlElement(ElementName = "metadata", IsNullable = true, Order = 8)]
		public List<NsKeyValue> Metadata { 
			// Returns the stored list itself, so adding or removing entries through it changes
			// this object without passing the setter's IsImmutable check.
			get {
                if (!IsPopulated(METADATA))
                    throw new MissingFieldException(METADATA);
				return this.metadataField;
			}
			set {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(ApplicationServer).Name);
				this.metadataField = value;
			}
		}

		/// <summary>
		/// Creation time.
		/// </summary>
		[XmlElement(ElementName="creation_time", IsNullable=true, Order=9)]
		public long? CreationTime { 
			get {
                if (!IsPopulated(CREATION_TIME))
                    throw new MissingFieldException(CREATION_TIME);
				return this.creation_timeField;
			}
			set {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(ApplicationServer).Name);
				this.creation_timeField = value;
			}
		}

		/// <summary>
		/// Last modification time.
		/// </summary>
		[XmlElement(ElementName="last_modified", IsNullable=true, Order=10)]
		public long? LastModified { 
			get {
                if (!IsPopulated(LAST_MODIFIED))
                    throw new MissingFieldException(LAST_MODIFIED);
				return this.last_modifiedField;
			}
			set {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(ApplicationServer).Name);
				this.last_modifiedField = value;
			}
		}

		/// <summary>
		/// Key strings equal to the XmlElement names above; getters pass them to IsPopulated and
		/// MissingFieldException, and appendFields writes them as labels.
		/// </summary>
		public static readonly String ID = "id";
		public static readonly String NAME = "name";
		public static readonly String HOSTNAME = "hostname";
		public static readonly String PORT = "port";
		public static readonly String USERNAME = "username";
		public static readonly String DESCRIPTION = "description";
		public static readonly String PASSWORD = "password";
		public static readonly String SERVER_TYPE = "server_type";
		public static readonly String METADATA = "metadata";
		public static readonly String CREATION_TIME = "creation_time";
		public static readonly String LAST_MODIFIED = "last_modified"; 

        /// <summary>
        /// Equals reads the backing fields, so a field that is not populated does not throw. The
        /// fields are compared in
        /// declaration order, and the first mismatch returns.
        /// </summary>
        public override bool Equals(Object thatobject)
        {
            // A null argument returns false before the cast, and the exact runtime type test makes
            // this method return false for a derived-class instance compared with a plain
            // ApplicationServer.
            if (thatobject == null) return false;
            // If this and obj do not refer to the same type, then they are not equal.
            if (this.GetType() != thatobject.GetType()) return false;

            // Return true if the fields match:
            ApplicationServer that = (ApplicationServer)thatobject;
            if (!CompareBaseTypes(this.idField, that.idField))                      return false;
            if (!CompareBaseTypes(this.nameField, that.nameField))                      return false;
            if (!CompareBaseTypes(this.hostnameField, that.hostnameField))                      return false;
            if (!CompareBaseTypes(this.portField, that.portField))                      return false;
            if (!CompareBaseTypes(this.usernameField, that.usernameField))                      return false;
            if (!CompareBaseTypes(this.descriptionField, that.descriptionField))                      return false;
            if (!CompareBaseTypes(this.passwordField, that.passwordField))                      return false;
            if (!CompareBaseTypes(this.server_typeField, that.server_typeField))                      return false;
            // The metadata list goes through the inherited CompareListType helper instead of
            // CompareBaseTypes, so how two lists match, including order and null handling, is
            // decided there.
            if (!this.CompareListType<NsKeyValue>(this.metadataField, that.metadataField))                      return false;
            if (!CompareBaseTypes(this.creation_timeField, that.creation_timeField))                      return false;
            if (!CompareBaseTypes(this.last_modifiedField, that.last_modifiedField))                      return false;
            return true;
        }

        /// <summary>
        /// The hash is built from the raw backing fields through an anonymous type, so it never
        /// consults IsPopulated and does not throw for unpopulated fields. The metadata list
        /// contributes through the hash codes of its entries, independent of their order.
        /// </summary>
        public override int GetHashCode()
        {
            // MetadataHash stands in for the list because a List's own GetHashCode is
            // reference-based, which would give two objects holding equal entries in different
            // list instances different hashes. The anonymous type then combines each member's
            // default hash and allows null members.
            int hash = new {idField, nameField, hostnameField, portField, usernameField, descriptionField, passwordField, server_typeField, metadataField = MetadataHash(metadataField), creation_timeField, last_modifiedField}.GetHashCode();
            return hash;
        }

        /// <summary>
        /// Sums the entry hashes, so order does not matter: entries hashing to 3 and 5 give 8
        /// either way. A null list and an empty list both give 0, and a null entry adds 0, so a
        /// list of null and kv hashes like a list of kv alone.
        /// </summary>
        private static int MetadataHash(List<NsKeyValue> list)
        {
            int h = 0;
            if (list != null)
                foreach (NsKeyValue kv in list)
                    h = unchecked(h + (kv != null ? kv.GetHashCode() : 0));
            return h;
        }

        public override string ToString()
        {
            // Starts empty, so an object with no populated fields gives an empty string; the
            // separator passed in is the comma constant.
            StringBuilder buffer = new StringBuilder();
            this.appendFields(buffer, StringConstants.STR_COMMA);
            return buffer.ToString();
        }

        /// <summary>
        /// Walks the fields in declaration order, writing each populated one as key, equals
        /// constant, value or null constant, then FieldSeparator. For example, with only hostname
        /// h1 and port 8080 populated, the buffer gets HOSTNAME, equals, h1, separator, PORT,
        /// equals, 8080, separator.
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
            if (IsPopulated(HOSTNAME))
            {
                buffer.Append(HOSTNAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.hostnameField != null ? this.hostnameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(PORT))
            {
                buffer.Append(PORT);
                buffer.Append(StringConstants.STR_equal);
                // Nullable ToString prints the number, for example 8080; HasValue only chooses the
                // null constant when no value is held.
                buffer.Append(this.portField.HasValue ? this.portField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(USERNAME))
            {
                buffer.Append(USERNAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.usernameField != null ? this.usernameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(DESCRIPTION))
            {
                buffer.Append(DESCRIPTION);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.descriptionField != null ? this.descriptionField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(PASSWORD))
            {
                buffer.Append(PASSWORD);
                buffer.Append(StringConstants.STR_equal);
                // Writes a fixed mask instead of the password when one is set, so the text form
                // never carries the stored value; a null password prints the null constant, which
                // still shows whether one is set.
                buffer.Append(this.passwordField != null ? "****" : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(SERVER_TYPE))
            {
                buffer.Append(SERVER_TYPE);
                buffer.Append(StringConstants.STR_equal);
                // A nullable enum's ToString gives the member name of the held value, or its
                // number if it matches no named member.
                buffer.Append(this.server_typeField.HasValue ? this.server_typeField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(METADATA))
            {
                buffer.Append(METADATA);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.metadataField != null ? this.metadataField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(CREATION_TIME))
            {
                buffer.Append(CREATION_TIME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.creation_timeField.HasValue ? this.creation_timeField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            // Only this last field omits the trailing separator, so the text ends with
            // FieldSeparator whenever last_modified is not populated but an earlier field is.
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
