/*
 * Records the state of one migration: ids and names for a root volume and for source and
 * destination pools, two byte counters, two time values, and a list of NsArrayMigStatus entries.
 * Reads go through IsPopulated with each property's key and throw MissingFieldException when the
 * key is not populated. Writes throw ImmutableObjectException when IsImmutable reports true.
 * Equals and GetHashCode work on the raw backing fields in declaration order, with the list
 * handled by CompareListType and ListCountHash, while ToString prints only populated keys. The
 * class computes nothing from its values; it only stores, guards, compares and prints them.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Xml.Serialization;
namespace PelreRix.WS.V1
{
    /// <summary>
    /// The population and immutability checks and the comparison helpers used below come from
    /// GroupMgmtObject or above, since none is declared in this class.
    /// </summary>
    [Serializable]
    public class NsVolFamMigStatus  :GroupMgmtObject
    {    
        /// <summary>
        /// There are eleven keys, one per property, each with the same text as that property's
        /// ElementName. The getter, the exception and the ToString label all use the key, while the
        /// XML name is written separately in the attribute.
        /// </summary>
        public static readonly string ROOT_VOL_ID = "root_vol_id";   
        public static readonly string ROOT_VOL_NAME = "root_vol_name";   
        public static readonly string SOURCE_POOL_ID = "source_pool_id";   
        public static readonly string SOURCE_POOL_NAME = "source_pool_name";   
        public static readonly string DEST_POOL_ID = "dest_pool_id";   
        public static readonly string DEST_POOL_NAME = "dest_pool_name";   
        public static readonly string MOVE_BYTES_MIGRATED = "move_bytes_migrated";   
        public static readonly string MOVE_BYTES_REMAINING = "move_bytes_remaining";   
        public static readonly string MOVE_START_TIME = "move_start_time";   
        public static readonly string MOVE_EST_COMPL_TIME = "move_est_compl_time";   
        public static readonly string ARRAY_LIST = "array_list";
		
        /// <summary>
        /// Empty constructor for XmlSerializer, which creates the object this way and then fills
        /// each element through the property setters.
        /// </summary>
        public NsVolFamMigStatus()
        {
        }

        /// <summary>
        /// Takes all eleven values in declaration order and stores them in the backing fields
        /// without using the setters. So immutability is not checked, and no key is marked
        /// populated here.
        /// </summary>
        public NsVolFamMigStatus(string root_vol_idField,
            string root_vol_nameField,
            string source_pool_idField,
            string source_pool_nameField,
            string dest_pool_idField,
            string dest_pool_nameField,
            long? move_bytes_migratedField,
            long? move_bytes_remainingField,
            long? move_start_timeField,
            long? move_est_compl_timeField,
            List<NsArrayMigStatus> array_listField)
        {
            // Each parameter shares its field's name, so this. is what makes the left side the
            // field; dropping it would leave every field null.
            this.root_vol_idField = root_vol_idField;
            this.root_vol_nameField = root_vol_nameField;
            this.source_pool_idField = source_pool_idField;
            this.source_pool_nameField = source_pool_nameField;
            this.dest_pool_idField = dest_pool_idField;
            this.dest_pool_nameField = dest_pool_nameField;
            this.move_bytes_migratedField = move_bytes_migratedField;
            this.move_bytes_remainingField = move_bytes_remainingField;
            this.move_start_timeField = move_start_timeField;
            this.move_est_compl_timeField = move_est_compl_timeField;
            // The list reference is stored as given, so the caller and this object share one list.
            this.array_listField = array_listField;
        }
                                	
        /// <summary>
        /// The id and name of the same volume are kept as independent strings; nothing here keeps
        /// them consistent with each other.
        /// </summary>
        protected string root_vol_idField;
                        /// <summary>
                        /// Order values 0 to 10 follow declaration order and set the element
                        /// sequence XmlSerializer writes. A new property needs an Order of its own
                        /// because ordered and unordered members cannot be mixed.
                        /// </summary>
                        [XmlElement(ElementName = "root_vol_id", IsNullable = true, Order = 0)]
        public string RootVolId
        {   get
            {
                // An unpopulated key makes the read throw MissingFieldException(ROOT_VOL_ID), even
                // if the constructor stored a value. A populated key returns whatever is stored,
                // null included.
                if (!IsPopulated(ROOT_VOL_ID))
                    throw new MissingFieldException(ROOT_VOL_ID);
                return root_vol_idField;
            }
            set
            {
                // A write on an object for which IsImmutable returns true throws with the class
                // name and leaves the old value in place.
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsVolFamMigStatus).Name);
                this.root_vol_idField = value;
            }
        }	
        
        protected string root_vol_nameField;
                        [XmlElement(ElementName = "root_vol_name", IsNullable = true, Order = 1)]
        public string RootVolName
        {   get
            {
                if (!IsPopulated(ROOT_VOL_NAME))
                    throw new MissingFieldException(ROOT_VOL_NAME);
                return root_vol_nameField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsVolFamMigStatus).Name);
                this.root_vol_nameField = value;
            }
        }	
        
        /// <summary>
        /// Source and destination pools each get an id and a name, stored as four separate strings
        /// with no check that the two pools differ.
        /// </summary>
        protected string source_pool_idField;
                        [XmlElement(ElementName = "source_pool_id", IsNullable = true, Order = 2)]
        public string SourcePoolId
        {   get
            {
                if (!IsPopulated(SOURCE_POOL_ID))
                    throw new MissingFieldException(SOURCE_POOL_ID);
                return source_pool_idField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsVolFamMigStatus).Name);
                this.source_pool_idField = value;
            }
        }	
        
        protected string source_pool_nameField;
                        [XmlElement(ElementName = "source_pool_name", IsNullable = true, Order = 3)]
        public string SourcePoolName
        {   get
            {
                if (!IsPopulated(SOURCE_POOL_NAME))
                    throw new MissingFieldException(SOURCE_POOL_NAME);
                return source_pool_nameField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsVolFamMigStatus).Name);
                this.source_pool_nameField = value;
            }
        }	
        
        protected string dest_pool_idField;
                        [XmlElement(ElementName = "dest_pool_id", IsNullable = true, Order = 4)]
        public string DestPoolId
        {   get
            {
                if (!IsPopulated(DEST_POOL_ID))
                    throw new MissingFieldException(DEST_POOL_ID);
                return dest_pool_idField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsVolFamMigStatus).Name);
                this.dest_pool_idField = value;
            }
        }	
        
        protected string dest_pool_nameField;
                        [XmlElement(ElementName = "dest_pool_name", IsNullable = true, Order = 5)]
        public string DestPoolName
        {   get
            {
                if (!IsPopulated(DEST_POOL_NAME))
                    throw new MissingFieldException(DEST_POOL_NAME);
                return dest_pool_nameField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsVolFamMigStatus).Name);
                this.dest_pool_nameField = value;
            }
        }	
        
        /// <summary>
        /// Both byte counters are long?, so a populated value can be null. Nothing here checks that
        /// either is non-negative or derives one from the other.
        /// </summary>
        protected long? move_bytes_migratedField;
                        [XmlElement(ElementName = "move_bytes_migrated", IsNullable = true, Order = 6)]
        public long? MoveBytesMigrated
        {   get
            {
                if (!IsPopulated(MOVE_BYTES_MIGRATED))
                    throw new MissingFieldException(MOVE_BYTES_MIGRATED);
                return move_bytes_migratedField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsVolFamMigStatus).Name);
                this.move_bytes_migratedField = value;
            }
        }	
        
        protected long? move_bytes_remainingField;
                        [XmlElement(ElementName = "move_bytes_remaining", IsNullable = true, Order = 7)]
        public long? MoveBytesRemaining
        {   get
            {
                if (!IsPopulated(MOVE_BYTES_REMAINING))
                    throw new MissingFieldException(MOVE_BYTES_REMAINING);
                return move_bytes_remainingField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsVolFamMigStatus).Name);
                this.move_bytes_remainingField = value;
            }
        }	
        
        /// <summary>
        /// The two time values are plain long? numbers. This class does not convert or compare
        /// them, nor check that the estimated completion comes after the start.
        /// </summary>
        protected long? move_start_timeField;
                        [XmlElement(ElementName = "move_start_time", IsNullable = true, Order = 8)]
        public long? MoveStartTime
        {   get
            {
                if (!IsPopulated(MOVE_START_TIME))
                    throw new MissingFieldException(MOVE_START_TIME);
                return move_start_timeField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsVolFamMigStatus).Name);
                this.move_start_timeField = value;
            }
        }	
        
        protected long? move_est_compl_timeField;
                        [XmlElement(ElementName = "move_est_compl_time", IsNullable = true, Order = 9)]
        public long? MoveEstComplTime
        {   get
            {
                if (!IsPopulated(MOVE_EST_COMPL_TIME))
                    throw new MissingFieldException(MOVE_EST_COMPL_TIME);
                return move_est_compl_timeField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsVolFamMigStatus).Name);
                this.move_est_compl_timeField = value;
            }
        }	
        
        protected List<NsArrayMigStatus> array_listField;
                        /// <summary>
                        /// XmlElement on a list makes XmlSerializer write each entry as its own
                        /// array_list element with no wrapping element.
                        /// </summary>
                        [XmlElement(ElementName = "array_list", IsNullable = true, Order = 10)]
        public List<NsArrayMigStatus> ArrayList
        {   get
            {
                // The getter returns the stored list instance, so items added or removed through
                // it change this object without passing through the setter's check.
                if (!IsPopulated(ARRAY_LIST))
                    throw new MissingFieldException(ARRAY_LIST);
                return array_listField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsVolFamMigStatus).Name);
                this.array_listField = value;
            }
        }	
        #region Object.Equals()/Object.GetHashCode/Object.ToString() Overrides

        /// <summary>
        /// Every backing field is read, so an unpopulated field on either object does not make
        /// Equals throw.
        /// </summary>
        public override bool Equals(object thatobject)
        {
            // Only the exact same runtime type can match, so a subclass instance and an
            // NsVolFamMigStatus are never equal.
            if (thatobject == null || GetType() != thatobject.GetType())
                return false;

            NsVolFamMigStatus other = (NsVolFamMigStatus)thatobject;
            // The ten scalar fields are compared one by one in declaration order, returning false
            // at the first difference.
            if (!CompareBaseTypes(root_vol_idField, other.root_vol_idField))
            {
                return false;
            }
            if (!CompareBaseTypes(root_vol_nameField, other.root_vol_nameField))
            {
                return false;
            }
            if (!CompareBaseTypes(source_pool_idField, other.source_pool_idField))
            {
                return false;
            }
            if (!CompareBaseTypes(source_pool_nameField, other.source_pool_nameField))
            {
                return false;
            }
            if (!CompareBaseTypes(dest_pool_idField, other.dest_pool_idField))
            {
                return false;
            }
            if (!CompareBaseTypes(dest_pool_nameField, other.dest_pool_nameField))
            {
                return false;
            }
            if (!CompareBaseTypes(move_bytes_migratedField, other.move_bytes_migratedField))
            {
                return false;
            }
            if (!CompareBaseTypes(move_bytes_remainingField, other.move_bytes_remainingField))
            {
                return false;
            }
            if (!CompareBaseTypes(move_start_timeField, other.move_start_timeField))
            {
                return false;
            }
            if (!CompareBaseTypes(move_est_compl_timeField, other.move_est_compl_timeField))
            {
                return false;
            }
            // The list is compared last and through CompareListType, so it is only reached once
            // all ten scalars match.
            if (!CompareListType(array_listField, other.array_listField))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Hashes fields regardless of population. For the list it uses the element count, which
        /// agrees with content equality in Equals.
        /// </summary>
        public override int GetHashCode()
        {
            // There are eleven anonymous-type members, one per field, with the list replaced by
            // its ListCountHash value; the anonymous type folds the members' hashes through the
            // default equality comparer and tolerates nulls. Because the inputs are mutable,
            // changing any field through a setter alters the hash, so an instance should not be
            // modified while stored as a dictionary key or set member.
            return new { root_vol_idField, root_vol_nameField, source_pool_idField, source_pool_nameField, dest_pool_idField, dest_pool_nameField, move_bytes_migratedField, move_bytes_remainingField, move_start_timeField, move_est_compl_timeField, array_listField = ListCountHash(array_listField) }.GetHashCode();
        }

        public override string ToString()
        {
            StringBuilder buffer = new StringBuilder();
            // appendFields fills the buffer in place; its return value, the same buffer, is not
            // used.
            appendFields(buffer, StringConstants.STR_COMMA);
            return buffer.ToString();
        }

        /// <summary>
        /// Called only from ToString with STR_COMMA. Each populated key adds key, STR_equal and
        /// value; the first ten blocks then add the separator and the array_list block does not.
        /// Example: only MOVE_BYTES_MIGRATED populated with 1024 and MOVE_BYTES_REMAINING populated
        /// with 0 gives move_bytes_migrated, STR_equal, 1024, STR_COMMA, move_bytes_remaining,
        /// STR_equal, 0, STR_COMMA. It ends in a separator because the later keys are skipped.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
        {
            if (IsPopulated(ROOT_VOL_ID))
            {
                buffer.Append(ROOT_VOL_ID);
                buffer.Append(StringConstants.STR_equal);
                // A populated key whose field is null prints STR_null, so appendFields never calls
                // ToString on a null field.
                buffer.Append(root_vol_idField != null ? root_vol_idField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(ROOT_VOL_NAME))
            {
                buffer.Append(ROOT_VOL_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(root_vol_nameField != null ? root_vol_nameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(SOURCE_POOL_ID))
            {
                buffer.Append(SOURCE_POOL_ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(source_pool_idField != null ? source_pool_idField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(SOURCE_POOL_NAME))
            {
                buffer.Append(SOURCE_POOL_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(source_pool_nameField != null ? source_pool_nameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(DEST_POOL_ID))
            {
                buffer.Append(DEST_POOL_ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(dest_pool_idField != null ? dest_pool_idField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(DEST_POOL_NAME))
            {
                buffer.Append(DEST_POOL_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(dest_pool_nameField != null ? dest_pool_nameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(MOVE_BYTES_MIGRATED))
            {
                buffer.Append(MOVE_BYTES_MIGRATED);
                buffer.Append(StringConstants.STR_equal);
                // A long? with a value prints its plain number, for example 1024, with no size or
                // date formatting.
                buffer.Append(move_bytes_migratedField != null ? move_bytes_migratedField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(MOVE_BYTES_REMAINING))
            {
                buffer.Append(MOVE_BYTES_REMAINING);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(move_bytes_remainingField != null ? move_bytes_remainingField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(MOVE_START_TIME))
            {
                buffer.Append(MOVE_START_TIME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(move_start_timeField != null ? move_start_timeField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(MOVE_EST_COMPL_TIME))
            {
                buffer.Append(MOVE_EST_COMPL_TIME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(move_est_compl_timeField != null ? move_est_compl_timeField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            // The last block appends no separator, so when ARRAY_LIST is populated the text ends
            // with its value.
            if (IsPopulated(ARRAY_LIST))
            {
                buffer.Append(ARRAY_LIST);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(array_listField != null ? array_listField.ToString() : StringConstants.STR_null);
            }
            return buffer;
        }
        #endregion /Object.Equals()/Object.GetHashCode/Object.ToString() Overrides
    }
}
