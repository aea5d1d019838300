using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace PelreRix.WS.V1
{
    /// <summary>
    /// Record for the settings and credentials of a linked hyperconverged cluster. Every property
    /// getter requires its field to be reported as populated, and every setter is refused once the
    /// object is immutable.
    /// </summary>
    [Serializable]
    public class HcClusterConfig : GroupMgmtObject
    {
        /* PROPERTIES */


        protected String idField;

        protected String unique_idField;

        protected String nameField;

        protected String descriptionField;

        protected String usernameField;

        protected String passwordField;

        protected NsHCIConfigType? typeField;

        /// <summary>
        /// The list is stored as the reference it was given, both here and in the constructor, so
        /// later changes to the caller's list show through this object.
        /// </summary>
        protected List<NsKeyValue> metadataField;

        protected long? creation_timeField;

        protected long? last_modifiedField;


        /// <summary>
        /// The parameterless constructor leaves every field at its default. XmlSerializer needs it
        /// to build instances.
        /// </summary>
        public HcClusterConfig() { }

        public HcClusterConfig(
             String idField,
             String unique_idField,
             String nameField,
             String descriptionField,
             String usernameField,
             String passwordField,
             NsHCIConfigType? typeField,
             List<NsKeyValue> metadataField,
             long? creation_timeField,
             long? last_modifiedField
        )
        {
            // The constructor writes the backing fields directly, so it skips the immutability
            // check that the property setters apply.
            this.idField = idField;
            this.unique_idField = unique_idField;
            this.nameField = nameField;
            this.descriptionField = descriptionField;
            this.usernameField = usernameField;
            this.passwordField = passwordField;
            this.typeField = typeField;
            this.metadataField = metadataField;
            this.creation_timeField = creation_timeField;
            this.last_modifiedField = last_modifiedField;
        }


        /// <summary>
        ///    Gets and sets the property id. 
        /// </summary>
        [XmlElement(ElementName = "id", IsNullable = true, Order = 0)]
        public String Id
        {
                /// <summary>
            /// Gets the Id. 
            /// </summary>
            get
            {
                // This check runs before the null case is considered, so an unpopulated field
                // throws even when its backing value is null. A populated field whose value is
                // null returns null.
                if (!IsPopulated(ID)) throw new MissingFieldException(ID);
                return idField;
            }

            /// <summary>
            /// Sets the Id. 
            /// </summary>
            /// <param name="value"> Value to set. </param>
            set
            {
                // The setter only stores the value. Nothing shown here marks the field as
                // populated, so the getter's IsPopulated check depends on the base class.
                if (IsImmutable())
                {
                    // Every setter reports the type name rather than the property name, so the
                    // exception does not say which field was written.
                    throw new ImmutableObjectException(typeof(HcClusterConfig).Name);
                }
                else
                {
                    idField = value;
                }
            }
        }

        /// <summary>
        ///    Gets and sets the property unique_id. 
        /// </summary>
        [XmlElement(ElementName = "unique_id", IsNullable = true, Order = 1)]
        public String UniqueId
        {
                /// <summary>
            /// Gets the UniqueId. 
            /// </summary>
            get
            {
                if (!IsPopulated(UNIQUE_ID)) throw new MissingFieldException(UNIQUE_ID);
                return unique_idField;
            }

            /// <summary>
            /// Sets the UniqueId. 
            /// </summary>
            /// <param name="value"> Value to set. </param>
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(HcClusterConfig).Name);
                }
                else
                {
                    unique_idField = value;
                }
            }
        }

        /// <summary>
        ///    Gets and sets the property name. 
        /// </summary>
        [XmlElement(ElementName = "name", IsNullable = true, Order = 2)]
        public String Name
        {
                /// <summary>
            /// Gets the Name. 
            /// </summary>
            get
            {
                if (!IsPopulated(NAME)) throw new MissingFieldException(NAME);
                return nameField;
            }

            /// <summary>
            /// Sets the Name. 
            /// </summary>
            /// <param name="value"> Value to set. </param>
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(HcClusterConfig).Name);
                }
                else
                {
                    nameField = value;
                }
            }
        }

        /// <summary>
        ///    Gets and sets the property description. 
        /// </summary>
        [XmlElement(ElementName = "description", IsNullable = true, Order = 3)]
        public String Description
        {
                /// <summary>
            /// Gets the Description. 
            /// </summary>
            get
            {
                if (!IsPopulated(DESCRIPTION)) throw new MissingFieldException(DESCRIPTION);
                return descriptionField;
            }

            /// <summary>
            /// Sets the Description. 
            /// </summary>
            /// <param name="value"> Value to set. </param>
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(HcClusterConfig).Name);
                }
                else
                {
                    descriptionField = value;
                }
            }
        }

        /// <summary>
        ///    Gets and sets the property username. 
        /// </summary>
        [XmlElement(ElementName = "username", IsNullable = true, Order = 4)]
        public String Username
        {
                /// <summary>
            /// Gets the Username. 
            /// </summary>
            get
            {
                if (!IsPopulated(USERNAME)) throw new MissingFieldException(USERNAME);
                return usernameField;
            }

            /// <summary>
            /// Sets the Username. 
            /// </summary>
            /// <param name="value"> Value to set. </param>
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(HcClusterConfig).Name);
                }
                else
                {
                    usernameField = value;
                }
            }
        }

        /// <summary>
        ///    Gets and sets the property password. 
        /// </summary>
        [XmlElement(ElementName = "password", IsNullable = true, Order = 5)]
        public String Password
        {
                /// <summary>
            /// Gets the Password. 
            /// </summary>
            get
            {
                // The password is held and returned as a plain string. ToString writes a mask in
                // its place whenever PASSWORD is populated.
                if (!IsPopulated(PASSWORD)) throw new MissingFieldException(PASSWORD);
                return passwordField;
            }

            /// <summary>
            /// Sets the Password. 
            /// </summary>
            /// <param name="value"> Value to set. </param>
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(HcClusterConfig).Name);
                }
                else
                {
                    passwordField = value;
                }
            }
        }

        /// <summary>
        ///    Gets and sets the property type. 
        /// </summary>
        [XmlElement(ElementName = "type", IsNullable = true, Order = 6)]
        public NsHCIConfigType? Type
        {
                /// <summary>
            /// Gets the Type. 
            /// </summary>
            get
            {
                if (!IsPopulated(TYPE)) throw new MissingFieldException(TYPE);
                return typeField;
            }

            /// <summary>
            /// Sets the Type. 
            /// </summary>
            /// <param name="value"> Value to set. </param>
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(HcClusterConfig).Name);
                }
                else
                {
                    typeField = value;
                }
            }
        }

        /// <summary>
        ///    Gets and sets the property metadata. 
        /// </summary>
        [XmlElement(ElementName = "metadata", IsNullable = true, Order = 7)]
        public List<NsKeyValue> Metadata
        {
                /// <summary>
            /// Gets the Metadata. 
            /// </summary>
            get
            {
                // This returns the stored list itself, so a caller can change its contents even
                // after the object has become immutable.
                if (!IsPopulated(METADATA)) throw new MissingFieldException(METADATA);
                return metadataField;
            }

            /// <summary>
            /// Sets the Metadata. 
            /// </summary>
            /// <param name="value"> Value to set. </param>
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(HcClusterConfig).Name);
                }
                else
                {
                    metadataField = value;
                }
            }
        }

        /// <summary>
        ///    Gets and sets the property creation_time. 
        /// </summary>
        [XmlElement(ElementName = "creation_time", IsNullable = true, Order = 8)]
        public long? CreationTime
        {
                /// <summary>
            /// Gets the CreationTime. 
            /// </summary>
            get
            {
                if (!IsPopulated(CREATION_TIME)) throw new MissingFieldException(CREATION_TIME);
                return creation_timeField;
            }

            /// <summary>
            /// Sets the CreationTime. 
            /// </summary>
            /// <param name="value"> Value to set. </param>
            set
            {
                // The setter accepts any long value, or null. No range or ordering against
                // LastModified is checked here.
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(HcClusterConfig).Name);
                }
                else
                {
                    creation_timeField = value;
                }
            }
        }

        /// <summary>
        ///    Gets and sets the property last_modified. 
        /// </summary>
        [XmlElement(ElementName = "last_modified", IsNullable = true, Order = 9)]
        public long? LastModified
        {
                /// <summary>
            /// Gets the LastModified. 
            /// </summary>
            get
            {
                if (!IsPopulated(LAST_MODIFIED)) throw new MissingFieldException(LAST_MODIFIED);
                return last_modifiedField;
            }

            /// <summary>
            /// Sets the LastModified. 
            /// </summary>
            /// <param name="value"> Value to set. </param>
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(HcClusterConfig).Name);
                }
                else
                {
                    last_modifiedField = value;
                }
            }
        }

        /// <summary>
        ///    Static String representation value equals("id").
        /// </summary>
        public static readonly String ID = "id";

        /// <summary>
        ///    Static String representation value equals("unique_id").
        /// </summary>
        public static readonly String UNIQUE_ID = "unique_id";

        /// <summary>
        ///    Static String representation value equals("name").
        /// </summary>
        public static readonly String NAME = "name";

        /// <summary>
        ///    Static String representation value equals("description").
        /// </summary>
        public static readonly String DESCRIPTION = "description";

        /// <summary>
        ///    Static String representation value equals("username").
        /// </summary>
        public static readonly String USERNAME = "username";

        /// <summary>
        ///    Static String representation value equals("password").
        /// </summary>
        public static readonly String PASSWORD = "password";

        /// <summary>
        ///    Static String representation value equals("type").
        /// </summary>
        public static readonly String TYPE = "type";

        /// <summary>
        ///    Static String representation value equals("metadata").
        /// </summary>
        public static readonly String METADATA = "metadata";

        /// <summary>
        ///    Static String representation value equals("creation_time").
        /// </summary>
        public static readonly String CREATION_TIME = "creation_time";

        /// <summary>
        ///    Static String representation value equals("last_modified").
        /// </summary>
        public static readonly String LAST_MODIFIED = "last_modified";

        /// <summary>
        ///    Overridden Object.Equals method.
        /// </summary>
        public override bool Equals(Object thatobject)
        {
            // GetType is compared exactly, so a subclass instance never equals a base instance,
            // even when all their fields match.
            if (thatobject == null || GetType() != thatobject.GetType()) return false;
            var thatHcClusterConfig = (HcClusterConfig)thatobject;
            // The comparison reads the backing fields directly and skips the populated checks,
            // so Equals never throws MissingFieldException.
            if (!CompareBaseTypes(idField, thatHcClusterConfig.idField)) return false;
            if (!CompareBaseTypes(unique_idField, thatHcClusterConfig.unique_idField)) return false;
            if (!CompareBaseTypes(nameField, thatHcClusterConfig.nameField)) return false;
            if (!CompareBaseTypes(descriptionField, thatHcClusterConfig.descriptionField)) return false;
            if (!CompareBaseTypes(usernameField, thatHcClusterConfig.usernameField)) return false;
            // The password takes part in equality, so two configs that differ only in credentials
            // are not equal.
            if (!CompareBaseTypes(passwordField, thatHcClusterConfig.passwordField)) return false;
            if (!CompareBaseTypes(typeField, thatHcClusterConfig.typeField)) return false;
            // Metadata is compared with CompareListType rather than CompareBaseTypes, so the lists
            // are compared by their contents rather than by reference.
            if (!CompareListType(metadataField, thatHcClusterConfig.metadataField)) return false;
            if (!CompareBaseTypes(creation_timeField, thatHcClusterConfig.creation_timeField)) return false;
            if (!CompareBaseTypes(last_modifiedField, thatHcClusterConfig.last_modifiedField)) return false;
            return true;
        }

        /// <summary>
        ///    Overridden Object.GetHashCode method.
        /// </summary>
        public override int GetHashCode()
        {
            // The hash reads the backing fields directly and skips the populated checks, so it
            // never throws. The anonymous type combines each field's own hash; the metadata list
            // is left out because Equals compares it by contents.
            return new { idField, unique_idField, nameField, descriptionField, usernameField, passwordField, typeField, creation_timeField, last_modifiedField }.GetHashCode();
        }

        /// <summary>
        ///    Overridden Object.ToString method.
        /// </summary>
        public override String ToString()
        {
            StringBuilder buffer = new StringBuilder();
            // The separator is a comma constant. Only fields that report as populated are written.
            appendFields(buffer, StringConstants.STR_COMMA);
            return buffer.ToString();
        }

        /// <summary>
        ///    appends all populated fields to the provided StringBuilder, 
        ///    separated by the given FieldSeparator String.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, String FieldSeparator)
        {
            // Fields are written in XML Order sequence, as name, equals sign, value. A null value
            // prints as the null constant rather than being skipped.
            if (IsPopulated(ID))
            {
                buffer.Append(ID).Append(StringConstants.STR_equal).Append(idField != null ? idField.ToString() : StringConstants.STR_null).Append(FieldSeparator);
            }
            if (IsPopulated(UNIQUE_ID))
            {
                buffer.Append(UNIQUE_ID).Append(StringConstants.STR_equal).Append(unique_idField != null ? unique_idField.ToString() : StringConstants.STR_null).Append(FieldSeparator);
            }
            if (IsPopulated(NAME))
            {
                buffer.Append(NAME).Append(StringConstants.STR_equal).Append(nameField != null ? nameField.ToString() : StringConstants.STR_null).Append(FieldSeparator);
            }
            if (IsPopulated(DESCRIPTION))
            {
                buffer.Append(DESCRIPTION).Append(StringConstants.STR_equal).Append(descriptionField != null ? descriptionField.ToString() : StringConstants.STR_null).Append(FieldSeparator);
            }
            if (IsPopulated(USERNAME))
            {
                buffer.Append(USERNAME).Append(StringConstants.STR_equal).Append(usernameField != null ? usernameField.ToString() : StringConstants.STR_null).Append(FieldSeparator);
            }
            if (IsPopulated(PASSWORD))
            {
                buffer.Append(PASSWORD).Append(StringConstants.STR_equal).Append(passwordField != null ? "****" : StringConstants.STR_null).Append(FieldSeparator);
            }
            if (IsPopulated(TYPE))
            {
                buffer.Append(TYPE).Append(StringConstants.STR_equal).Append(typeField != null ? typeField.ToString() : StringConstants.STR_null).Append(FieldSeparator);
            }
            if (IsPopulated(METADATA))
            {
                // For the list, List.ToString gives its type name, not its items.
                buffer.Append(METADATA).Append(StringConstants.STR_equal).Append(metadataField != null ? metadataField.ToString() : StringConstants.STR_null).Append(FieldSeparator);
            }
            if (IsPopulated(CREATION_TIME))
            {
                buffer.Append(CREATION_TIME).Append(StringConstants.STR_equal).Append(creation_timeField != null ? creation_timeField.ToString() : StringConstants.STR_null).Append(FieldSeparator);
            }
            if (IsPopulated(LAST_MODIFIED))
            {
                // The last field gets no trailing separator. If LAST_MODIFIED is unpopulated, the
                // text ends with the separator left by the previous field. For example, with only
                // id and name populated, the output is id, equals, value, comma, name, equals,
                // value, comma.
                buffer.Append(LAST_MODIFIED).Append(StringConstants.STR_equal).Append(last_modifiedField != null ? last_modifiedField.ToString() : StringConstants.STR_null);
            }
            return buffer;
        }
    }
}
