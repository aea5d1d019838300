/*
 * Holds the attributes of a CHAP user as a data object whose properties serialize to XML elements
 * named after its key constants, in the sequence set by each Order value. Getters throw
 * MissingFieldException when the base IsPopulated reports their key unset, and setters throw
 * ImmutableObjectException once the base IsImmutable is true. Equals compares the raw fields,
 * using the base list comparison for the initiator and volume lists. GetHashCode hashes only the
 * scalar fields. ToString builds comma-separated key and value pairs from the populated keys,
 * masking the password.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Web.Script.Serialization;
using System.Linq;
using System.Text;
using System.Xml;
using PelreRix.WS.V1;

namespace PelreRix.WS.V1
{
    /**
	* ChapUser object encapsulates the attributes of the ChapUser of PelreRix's
	* ChapUser object is exchanged between NS-API clients and the PelreRix API server.
	*/
	[Serializable]
    public class ChapUser : GroupMgmtObject
    {
        /**
        * Attribute key field definitions.
        */
        public static readonly string ID = "id";
        /// <summary>
        /// Each key string is both the IsPopulated key and the ToString label, and matches the
        /// XmlElement name of its property, so the copies must change together.
        /// </summary>
        public static readonly string NAME = "name";
        public static readonly string FULL_NAME = "full_name";
        public static readonly string SEARCH_NAME = "search_name";
        public static readonly string DESCRIPTION = "description";
        public static readonly string PASSWORD = "password";
        public static readonly string INITIATOR_IQNS = "initiator_iqns";
        public static readonly string CREATION_TIME = "creation_time";
        public static readonly string LAST_MODIFIED = "last_modified";
        public static readonly string VOL_LIST = "vol_list";
        public static readonly string VOL_COUNT = "vol_count";




        /// <summary>
        /// Protected backing fields let subclasses bypass the populated and immutable checks of the
        /// properties.
        /// </summary>
        protected string idField;
    
        protected string nameField;
    
        protected string full_nameField;
    
        protected string search_nameField;
    
        protected string descriptionField;
    
        /// <summary>
        /// Held as given; only ToString masks it.
        /// </summary>
        protected string passwordField;
    
        /// <summary>
        /// Both lists are held by reference, so a caller that keeps the list passed in, or the one
        /// a getter returns, can change this object's contents without any setter running.
        /// </summary>
        protected List<NsISCSIIQN> initiator_iqnsField;
    
        /// <summary>
        /// Nullable, so a missing value (null) is kept apart from zero; ToString prints the digits
        /// when a value is set.
        /// </summary>
        protected Nullable<long> creation_timeField;
    
        protected Nullable<long> last_modifiedField;
    
        protected List<NsVolumeSummary> vol_listField;
    
        /// <summary>
        /// Stored separately from vol_list, and nothing in this class ties it to the list's length.
        /// </summary>
        protected Nullable<long> vol_countField;

    
        
        /**
         * Default cstr for deserialization
         */
        public ChapUser() {
        }
        /**
         * All args cstr.
         */
        public ChapUser(string idField, string nameField, string full_nameField, string search_nameField, string descriptionField, string passwordField, List<NsISCSIIQN> initiator_iqnsField, Nullable<long> creation_timeField, Nullable<long> last_modifiedField, List<NsVolumeSummary> vol_listField, Nullable<long> vol_countField) 
		{
            // Assigns the fields directly, so the IsImmutable check in the setters is not applied
            // here.
            this.idField = idField;
            this.nameField = nameField;
            this.full_nameField = full_nameField;
            this.search_nameField = search_nameField;
            this.descriptionField = descriptionField;
            this.passwordField = passwordField;
            // The list arguments are stored by reference, not copied.
            this.initiator_iqnsField = initiator_iqnsField;
            this.creation_timeField = creation_timeField;
            this.last_modifiedField = last_modifiedField;
            this.vol_listField = vol_listField;
            this.vol_countField = vol_countField;
		}
        

		/// <summary>
		/// Order numbers 0 to 10 fix the XML element sequence, and XmlSerializer needs them on
		/// every serialized member once any member has one. IsNullable=true writes a null value as
		/// an xsi:nil element.
		/// </summary>
		[XmlElement(ElementName ="id",IsNullable =true,Order = 0)]
        public string Id
        {
            get
            {
                // No default is returned for an unset key; the MissingFieldException message is
                // the key string.
                if ( !IsPopulated(ChapUser.ID) )
                {
                    throw new MissingFieldException( ChapUser.ID );
                }
                return idField;
            }
            set
            {
                // The exception names the class, not the property being set.
                if (IsImmutable())
                    throw new  ImmutableObjectException(typeof(ChapUser).Name);
                idField = value;
            }
        }

		[XmlElement(ElementName ="name",IsNullable =true,Order = 1)]
        public string Name
        {
            get
            {
                if ( !IsPopulated(ChapUser.NAME) )
                {
                    throw new MissingFieldException( ChapUser.NAME );
                }
                return nameField;
            }
            set
            {
                if (IsImmutable())
                    throw new  ImmutableObjectException(typeof(ChapUser).Name);
                nameField = value;
            }
        }

		/// <summary>
		/// Same populated and immutable pattern as Id, keyed by FULL_NAME.
		/// </summary>
		[XmlElement(ElementName ="full_name",IsNullable =true,Order = 2)]
        public string FullName
        {
            get
            {
                if ( !IsPopulated(ChapUser.FULL_NAME) )
                {
                    throw new MissingFieldException( ChapUser.FULL_NAME );
                }
                return full_nameField;
            }
            set
            {
                if (IsImmutable())
                    throw new  ImmutableObjectException(typeof(ChapUser).Name);
                full_nameField = value;
            }
        }

		[XmlElement(ElementName ="search_name",IsNullable =true,Order = 3)]
        public string SearchName
        {
            get
            {
                if ( !IsPopulated(ChapUser.SEARCH_NAME) )
                {
                    throw new MissingFieldException( ChapUser.SEARCH_NAME );
                }
                return search_nameField;
            }
            set
            {
                if (IsImmutable())
                    throw new  ImmutableObjectException(typeof(ChapUser).Name);
                search_nameField = value;
            }
        }

		[XmlElement(ElementName ="description",IsNullable =true,Order = 4)]
        public string Description
        {
            get
            {
                if ( !IsPopulated(ChapUser.DESCRIPTION) )
                {
                    throw new MissingFieldException( ChapUser.DESCRIPTION );
                }
                return descriptionField;
            }
            set
            {
                if (IsImmutable())
                    throw new  ImmutableObjectException(typeof(ChapUser).Name);
                descriptionField = value;
            }
        }

		/// <summary>
		/// The getter returns the stored password unmasked.
		/// </summary>
		[XmlElement(ElementName ="password",IsNullable =true,Order = 5)]
        public string Password
        {
            get
            {
                if ( !IsPopulated(ChapUser.PASSWORD) )
                {
                    throw new MissingFieldException( ChapUser.PASSWORD );
                }
                return passwordField;
            }
            set
            {
                if (IsImmutable())
                    throw new  ImmutableObjectException(typeof(ChapUser).Name);
                passwordField = value;
            }
        }

		/// <summary>
		/// Returns the stored list itself, so edits to it skip the setter's IsImmutable check.
		/// </summary>
		[XmlElement( ElementName ="initiator_iqns", IsNullable =true, Order = 6)]
        public List<NsISCSIIQN> InitiatorIqns
        {
            get
            {
                if ( !IsPopulated(ChapUser.INITIATOR_IQNS) )
                {
                    throw new MissingFieldException( ChapUser.INITIATOR_IQNS );
                }
                return initiator_iqnsField;
            }
            set
            {
                if (IsImmutable())
                    throw new  ImmutableObjectException(typeof(ChapUser).Name);
                initiator_iqnsField = value;
            }
        }

		/// <summary>
		/// Even with the key populated the value may be null, so test HasValue before reading
		/// Value.
		/// </summary>
		[XmlElement(ElementName ="creation_time",IsNullable =true,Order = 7)]
        public Nullable<long> CreationTime
        {
            get
            {
                if ( !IsPopulated(ChapUser.CREATION_TIME) )
                {
                    throw new MissingFieldException( ChapUser.CREATION_TIME );
                }
                return creation_timeField;
            }
            set
            {
                if (IsImmutable())
                    throw new  ImmutableObjectException(typeof(ChapUser).Name);
                creation_timeField = value;
            }
        }

		[XmlElement(ElementName ="last_modified",IsNullable =true,Order = 8)]
        public Nullable<long> LastModified
        {
            get
            {
                if ( !IsPopulated(ChapUser.LAST_MODIFIED) )
                {
                    throw new MissingFieldException( ChapUser.LAST_MODIFIED );
                }
                return last_modifiedField;
            }
            set
            {
                if (IsImmutable())
                    throw new  ImmutableObjectException(typeof(ChapUser).Name);
                last_modifiedField = value;
            }
        }

		[XmlElement( ElementName ="vol_list", IsNullable =true, Order = 9)]
        public List<NsVolumeSummary> VolList
        {
            get
            {
                if ( !IsPopulated(ChapUser.VOL_LIST) )
                {
                    throw new MissingFieldException( ChapUser.VOL_LIST );
                }
                return vol_listField;
            }
            set
            {
                if (IsImmutable())
                    throw new  ImmutableObjectException(typeof(ChapUser).Name);
                vol_listField = value;
            }
        }

		/// <summary>
		/// Same nullable handling as CreationTime; setting it does not touch VolList.
		/// </summary>
		[XmlElement(ElementName ="vol_count",IsNullable =true,Order = 10)]
        public Nullable<long> VolCount
        {
            get
            {
                if ( !IsPopulated(ChapUser.VOL_COUNT) )
                {
                    throw new MissingFieldException( ChapUser.VOL_COUNT );
                }
                return vol_countField;
            }
            set
            {
                if (IsImmutable())
                    throw new  ImmutableObjectException(typeof(ChapUser).Name);
                vol_countField = value;
            }
        }


        
        /// <summary>
        /// Equality reads every field directly, so an unpopulated key does not throw.
        /// </summary>
        public override bool Equals (object thatobject)
        {
            // Matching exact runtime types means a subclass instance never equals a plain
            // ChapUser.
            if ( thatobject == null || (! this.GetType().Equals(thatobject.GetType()))) return false;
            ChapUser that = (ChapUser)thatobject;

            // The comparison stops at the first mismatch.
            if (! CompareBaseTypes(idField, that.idField) ) return false;
            if (! CompareBaseTypes(nameField, that.nameField) ) return false;
            if (! CompareBaseTypes(full_nameField, that.full_nameField) ) return false;
            if (! CompareBaseTypes(search_nameField, that.search_nameField) ) return false;
            if (! CompareBaseTypes(descriptionField, that.descriptionField) ) return false;
            if (! CompareBaseTypes(passwordField, that.passwordField) ) return false;
            // Lists go through the base CompareListType; how element order and nulls count is
            // decided there.
            if (! CompareListType< NsISCSIIQN >(initiator_iqnsField, that.initiator_iqnsField) )return false;
            if (! CompareBaseTypes(creation_timeField, that.creation_timeField) ) return false;
            if (! CompareBaseTypes(last_modifiedField, that.last_modifiedField) ) return false;
            if (! CompareListType< NsVolumeSummary >(vol_listField, that.vol_listField) )return false;
            if (! CompareBaseTypes(vol_countField, that.vol_countField) ) return false;

            // Population state is not part of equality; only the field values decide it.
            return true;
        }
        
        /// <summary>
        /// The hash reads raw fields and never throws for missing keys. The lists are left out,
        /// as Equals compares them by their contents.
        /// </summary>
        public override int GetHashCode()
        {
            // Includes passwordField, creation_timeField, last_modifiedField and vol_countField,
            // so any change to them changes equality and hash together. Two objects that differ
            // only in their lists share a hash but are unequal.
            return new { idField ,nameField ,full_nameField ,search_nameField ,descriptionField ,passwordField ,creation_timeField ,last_modifiedField ,vol_countField }.GetHashCode();
        }
        
        public override String ToString()
        {
            // For example, with only name and vol_count populated, say name "a" and vol_count 2,
            // the text is name, the equal constant, a, a comma, vol_count, the equal constant and
            // 2, with no trailing comma.
            StringBuilder buffer = new StringBuilder ();
            appendFields(buffer, StringConstants.STR_COMMA);
            return buffer.ToString();
        }

        /// <summary>
        /// Returns the buffer it was given. Every populated key except vol_count appends a
        /// separator after its value, so the text ends with one whenever vol_count is unpopulated
        /// and another key is populated.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
        {
            if ( IsPopulated(ChapUser.ID) )
            {
                buffer.Append(ChapUser.ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(idField != null ? idField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if ( IsPopulated(ChapUser.NAME) )
            {
                buffer.Append(ChapUser.NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(nameField != null ? nameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if ( IsPopulated(ChapUser.FULL_NAME) )
            {
                buffer.Append(ChapUser.FULL_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(full_nameField != null ? full_nameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if ( IsPopulated(ChapUser.SEARCH_NAME) )
            {
                buffer.Append(ChapUser.SEARCH_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(search_nameField != null ? search_nameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if ( IsPopulated(ChapUser.DESCRIPTION) )
            {
                buffer.Append(ChapUser.DESCRIPTION);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(descriptionField != null ? descriptionField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if ( IsPopulated(ChapUser.PASSWORD) )
            {
                buffer.Append(ChapUser.PASSWORD);
                buffer.Append(StringConstants.STR_equal);
                // Any non-null password prints as the same four asterisks, so its length and
                // content never show.
                buffer.Append(passwordField != null ? "****" : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if ( IsPopulated(ChapUser.INITIATOR_IQNS) )
            {
                buffer.Append(ChapUser.INITIATOR_IQNS);
                buffer.Append(StringConstants.STR_equal);
                // List<T> keeps object.ToString, so this appends the list's type name rather than
                // the IQNs.
                buffer.Append(initiator_iqnsField != null ? initiator_iqnsField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if ( IsPopulated(ChapUser.CREATION_TIME) )
            {
                buffer.Append(ChapUser.CREATION_TIME);
                buffer.Append(StringConstants.STR_equal);
                // A set value prints its digits through Nullable.ToString; null prints the
                // STR_null constant.
                buffer.Append(creation_timeField.HasValue ? creation_timeField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if ( IsPopulated(ChapUser.LAST_MODIFIED) )
            {
                buffer.Append(ChapUser.LAST_MODIFIED);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(last_modifiedField.HasValue ? last_modifiedField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if ( IsPopulated(ChapUser.VOL_LIST) )
            {
                buffer.Append(ChapUser.VOL_LIST);
                buffer.Append(StringConstants.STR_equal);
                // Prints the list's type name, as for the initiator list.
                buffer.Append(vol_listField != null ? vol_listField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if ( IsPopulated(ChapUser.VOL_COUNT) )
            {
                buffer.Append(ChapUser.VOL_COUNT);
                buffer.Append(StringConstants.STR_equal);
                // The last key appends no separator.
                buffer.Append(vol_countField.HasValue ? vol_countField.ToString() : StringConstants.STR_null);
            }
            return buffer;
        }
    }
}
