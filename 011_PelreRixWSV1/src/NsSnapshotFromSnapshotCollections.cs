namespace PelreRix.WS.V1
{
    using System;
    using System.Xml.Serialization;
    using RestSharp.Deserializers;
    
    /// <summary>
    /// Snapshot information for /snapshot_collections listing.
    /// </summary>
    [Serializable()]
    public class NsSnapshotFromSnapshotCollections : GroupMgmtObject
    { 
        /// <summary>
        /// Snapshot ID
        /// </summary>
        public static readonly string ID = "id";
        
        /// <summary>
        /// Snapshot Collection Id
        /// </summary>
        public static readonly string SNAPCOLL_ID = "snapcoll_id";
        
        /// <summary>
        /// Snapshot name (user specified)
        /// </summary>
        public static readonly string NAME = "name";
        
        /// <summary>
        /// Snapshot Collection Name
        /// </summary>
        public static readonly string SNAPCOLL_NAME = "snapcoll_name";
        
        /// <summary>
        /// Volume Id that this snapshot was taken from
        /// </summary>
        public static readonly string VOL_ID = "vol_id";
        
        /// <summary>
        /// Volume name that this snapshot was taken from
        /// </summary>
        public static readonly string VOL_NAME = "vol_name";
        
        /// <summary>
        /// Snapshot Id of the component snapshot
        /// </summary>
        public static readonly string SNAP_ID = "snap_id";
        
        /// <summary>
        /// Snapshot name of the component snapshot
        /// </summary>
        public static readonly string SNAP_NAME = "snap_name";
        
        /// <summary>
        /// schedule id that this snapshot was taken in
        /// </summary>
        public static readonly string SCHEDULE_ID = "schedule_id";
        
        /// <summary>
        /// schedule name that this snapshot was taken in
        /// </summary>
        public static readonly string SCHEDULE_NAME = "schedule_name";
        
        /// <summary>
        /// Snapshot time after which the snapshot is eligible for deletion
        /// </summary>
        public static readonly string EXPIRY_TIME = "expiry_time";
        
        /// <summary>
        /// Snapshot ID
        /// </summary>
        protected string idField;
        
        /// <summary>
        /// Snapshot Collection Id
        /// </summary>
        protected string snapcoll_idField;
        
        /// <summary>
        /// Snapshot name (user specified)
        /// </summary>
        protected string nameField;
        
        /// <summary>
        /// Snapshot Collection Name
        /// </summary>
        protected string snapcoll_nameField;
        
        /// <summary>
        /// Volume Id that this snapshot was taken from
        /// </summary>
        protected string vol_idField;
        
        /// <summary>
        /// Volume name that this snapshot was taken from
        /// </summary>
        protected string vol_nameField;
        
        /// <summary>
        /// Snapshot Id of the component snapshot
        /// </summary>
        protected string snap_idField;
        
        /// <summary>
        /// Snapshot name of the component snapshot
        /// </summary>
        protected string snap_nameField;
        
        /// <summary>
        /// schedule id that this snapshot was taken in
        /// </summary>
        protected string schedule_idField;
        
        /// <summary>
        /// schedule name that this snapshot was taken in
        /// </summary>
        protected string schedule_nameField;
        
        /// <summary>
        /// Snapshot time after which the snapshot is eligible for deletion
        /// </summary>
        protected System.Nullable<long> expiry_timeField;
        
        /// <summary>
        /// Default constructor.
        /// </summary>
        public NsSnapshotFromSnapshotCollections()
        {
        }

        /// <summary>
        /// Snapshot.
        /// </summary>
        /// <param name="idField"> Snapshot ID</param>
        /// <param name="snapcoll_idField"> Snapshot Collection Id</param>
        /// <param name="nameField"> Snapshot name (user specified)</param>
        /// <param name="snapcoll_nameField"> Snapshot Collection Name</param>
        /// <param name="vol_idField"> Volume Id that this snapshot was taken from</param>
        /// <param name="vol_nameField"> Volume name that this snapshot was taken from</param>
        /// <param name="snap_idField"> Snapshot Id of the component snapshot</param>
        /// <param name="snap_nameField"> Snapshot name of the component snapshot</param>
        /// <param name="schedule_idField"> schedule id that this snapshot was taken in</param>
        /// <param name="schedule_nameField"> schedule name that this snapshot was taken in</param>
        /// <param name="expiry_timeField"> Snapshot time after which the snapshot is eligible
        /// for deletion</param>
        public NsSnapshotFromSnapshotCollections(string idField, string snapcoll_idField, string nameField, string snapcoll_nameField, string vol_idField, string vol_nameField, string snap_idField, string snap_nameField, string schedule_idField, string schedule_nameField, System.Nullable<long> expiry_timeField)
        {
            // Fields are assigned directly, so the immutability check in the setters does not
            // apply to construction.
            this.idField = idField;
            this.snapcoll_idField = snapcoll_idField;
            this.nameField = nameField;
            this.snapcoll_nameField = snapcoll_nameField;
            this.vol_idField = vol_idField;
            this.vol_nameField = vol_nameField;
            this.snap_idField = snap_idField;
            this.snap_nameField = snap_nameField;
            this.schedule_idField = schedule_idField;
            this.schedule_nameField = schedule_nameField;
            // All eleven values are stored exactly as given, with no validation of ids or of the
            // expiry time.
            this.expiry_timeField = expiry_timeField;
        }

        /// <summary>
        /// Snapshot ID
        /// </summary>
        [XmlElement(ElementName = "id", IsNullable = true, Order = 0)]
        public string Id
        {
            get
            {
                // Throwing here keeps a field that was absent from the listing from being mistaken
                // for a null the service sent.
                if (!IsPopulated(ID))
                {
					throw new MissingFieldException("id");
                }
                
                // A populated id can still be null, because the element is declared nullable.
                return this.idField;
            }
            set
            {
                // Once the object is immutable, all eleven setters reject writes in the same way.
                if (this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsSnapshotFromSnapshotCollections).Name);
                }
                
                // Nothing checks the format or uniqueness of the id, and the value is stored as it
                // arrives.
                this.idField = value;
            }
        }

        /// <summary>
        /// Snapshot Collection Id
        /// </summary>
        [XmlElement(ElementName = "snapcoll_id", IsNullable = true, Order = 1)]
        public string SnapcollId
        {
            get
            {
                // The collection id getter follows the same rule and throws unless the field was
                // received.
                if (!IsPopulated(SNAPCOLL_ID))
                {
					throw new MissingFieldException("snapcoll_id");
                }
                
                return this.snapcoll_idField;
            }
            set
            {
                if (this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsSnapshotFromSnapshotCollections).Name);
                }
                
                this.snapcoll_idField = value;
            }
        }

        /// <summary>
        /// Snapshot name (user specified)
        /// </summary>
        [XmlElement(ElementName = "name", IsNullable = true, Order = 2)]
        public string Name
        {
            get
            {
                if (!IsPopulated(NAME))
                {
					throw new MissingFieldException("name");
                }
                
                return this.nameField;
            }
            set
            {
                if (this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsSnapshotFromSnapshotCollections).Name);
                }
                
                this.nameField = value;
            }
        }

        /// <summary>
        /// Snapshot Collection Name
        /// </summary>
        [XmlElement(ElementName = "snapcoll_name", IsNullable = true, Order = 3)]
        public string SnapcollName
        {
            get
            {
                if (!IsPopulated(SNAPCOLL_NAME))
                {
					throw new MissingFieldException("snapcoll_name");
                }
                
                return this.snapcoll_nameField;
            }
            set
            {
                if (this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsSnapshotFromSnapshotCollections).Name);
                }
                
                this.snapcoll_nameField = value;
            }
        }

        /// <summary>
        /// Volume Id that this snapshot was taken from
        /// </summary>
        [XmlElement(ElementName = "vol_id", IsNullable = true, Order = 4)]
        public string VolId
        {
            get
            {
                if (!IsPopulated(VOL_ID))
                {
					throw new MissingFieldException("vol_id");
                }
                
                // The volume id is stored separately from the snapshot id and is not checked
                // against it.
                return this.vol_idField;
            }
            set
            {
                if (this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsSnapshotFromSnapshotCollections).Name);
                }
                
                this.vol_idField = value;
            }
        }

        /// <summary>
        /// Volume name that this snapshot was taken from
        /// </summary>
        [XmlElement(ElementName = "vol_name", IsNullable = true, Order = 5)]
        public string VolName
        {
            get
            {
                if (!IsPopulated(VOL_NAME))
                {
					throw new MissingFieldException("vol_name");
                }
                
                return this.vol_nameField;
            }
            set
            {
                if (this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsSnapshotFromSnapshotCollections).Name);
                }
                
                this.vol_nameField = value;
            }
        }

        /// <summary>
        /// Snapshot Id of the component snapshot
        /// </summary>
        [XmlElement(ElementName = "snap_id", IsNullable = true, Order = 6)]
        public string SnapId
        {
            get
            {
                if (!IsPopulated(SNAP_ID))
                {
					throw new MissingFieldException("snap_id");
                }
                
                // The component snapshot id is a separate field from Id, and each has its own
                // populated state.
                return this.snap_idField;
            }
            set
            {
                if (this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsSnapshotFromSnapshotCollections).Name);
                }
                
                this.snap_idField = value;
            }
        }

        /// <summary>
        /// Snapshot name of the component snapshot
        /// </summary>
        [XmlElement(ElementName = "snap_name", IsNullable = true, Order = 7)]
        public string SnapName
        {
            get
            {
                if (!IsPopulated(SNAP_NAME))
                {
					throw new MissingFieldException("snap_name");
                }
                
                return this.snap_nameField;
            }
            set
            {
                if (this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsSnapshotFromSnapshotCollections).Name);
                }
                
                this.snap_nameField = value;
            }
        }

        /// <summary>
        /// schedule id that this snapshot was taken in
        /// </summary>
        [XmlElement(ElementName = "schedule_id", IsNullable = true, Order = 8)]
        public string ScheduleId
        {
            get
            {
                if (!IsPopulated(SCHEDULE_ID))
                {
					throw new MissingFieldException("schedule_id");
                }
                
                return this.schedule_idField;
            }
            set
            {
                if (this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsSnapshotFromSnapshotCollections).Name);
                }
                
                this.schedule_idField = value;
            }
        }

        /// <summary>
        /// schedule name that this snapshot was taken in
        /// </summary>
        [XmlElement(ElementName = "schedule_name", IsNullable = true, Order = 9)]
        public string ScheduleName
        {
            get
            {
                if (!IsPopulated(SCHEDULE_NAME))
                {
					throw new MissingFieldException("schedule_name");
                }
                
                return this.schedule_nameField;
            }
            set
            {
                if (this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsSnapshotFromSnapshotCollections).Name);
                }
                
                this.schedule_nameField = value;
            }
        }

        /// <summary>
        /// Snapshot time after which the snapshot is eligible for deletion
        /// </summary>
        [XmlElement(ElementName = "expiry_time", IsNullable = true, Order = 10)]
        public System.Nullable<long> ExpiryTime
        {
            get
            {
                // The expiry time is a plain long, and nothing here converts it, checks its range
                // or compares it with the current time.
                if (!IsPopulated(EXPIRY_TIME))
                {
					throw new MissingFieldException("expiry_time");
                }
                
                // A null expiry time after this check means the service sent the field with no
                // value.
                return this.expiry_timeField;
            }
            set
            {
                if (this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsSnapshotFromSnapshotCollections).Name);
                }
                
                this.expiry_timeField = value;
            }
        }

        /// <summary>
        /// Compares current object to the object passed in
        /// </summary>
        /// <param name="thatobject">objects to be compared</param>
        /// <returns>true if objects are equal</returns>
        public override bool Equals(System.Object thatobject)
        {
            // Objects of different runtime types are never equal, so a derived listing type never
            // equals this one.
            if (thatobject == null || (this.GetType() != thatobject.GetType()))
            {
                return false;
            }

            NsSnapshotFromSnapshotCollections thisobject = (NsSnapshotFromSnapshotCollections)thatobject;
            
            // Comparing the backing fields means Equals does not throw when any of the eleven
            // fields is not populated on either side.
            if (!CompareBaseTypes(this.idField, thisobject.idField))
            {
                return false;   
            }
            
            if (!CompareBaseTypes(this.snapcoll_idField, thisobject.snapcoll_idField))
            {
                return false;   
            }
            
            if (!CompareBaseTypes(this.nameField, thisobject.nameField))
            {
                return false;   
            }
            
            if (!CompareBaseTypes(this.snapcoll_nameField, thisobject.snapcoll_nameField))
            {
                return false;   
            }
            
            if (!CompareBaseTypes(this.vol_idField, thisobject.vol_idField))
            {
                return false;   
            }
            
            if (!CompareBaseTypes(this.vol_nameField, thisobject.vol_nameField))
            {
                return false;   
            }
            
            if (!CompareBaseTypes(this.snap_idField, thisobject.snap_idField))
            {
                return false;   
            }
            
            if (!CompareBaseTypes(this.snap_nameField, thisobject.snap_nameField))
            {
                return false;   
            }
            
            if (!CompareBaseTypes(this.schedule_idField, thisobject.schedule_idField))
            {
                return false;   
            }
            
            if (!CompareBaseTypes(this.schedule_nameField, thisobject.schedule_nameField))
            {
                return false;   
            }
            
            // The expiry time is compared last, after all ten string fields.
            if (!CompareBaseTypes(this.expiry_timeField, thisobject.expiry_timeField))
            {
                return false;   
            }
            
            // Equal only when all eleven fields matched.
            return true;
        }

        /// <summary>
        /// Retrieve an integer value that is used to store objects of this type in a hash table.
        /// </summary>
        public override int GetHashCode()
        {    
            // The hash covers the same eleven fields as Equals and, like it, reads them raw, so it
            // ignores populated state and never throws.
            var hashObj = new {idField, snapcoll_idField, nameField, snapcoll_nameField, vol_idField, vol_nameField, snap_idField, snap_nameField, schedule_idField, schedule_nameField, expiry_timeField}; 
            return hashObj.GetHashCode();
        }

        /// <summary>
        /// Convert to String.
        /// </summary>
        /// <returns>String that represents a NsSnapshotFromSnapshotCollections.</returns>
        public override System.String ToString()
        {
            System.Text.StringBuilder buf = new System.Text.StringBuilder();
            // Only populated fields are written, each as name, the equal marker, then the value.
            appendFields(buf, StringConstants.STR_COMMA);
            return buf.ToString();
        }
        
        /// <summary>
        /// Helper method to collect NsSnapshotFromSnapshotCollections fields.
        /// </summary>
        /// <param name="buffer">String Buffer that contains the result of this call </param>
        /// <param name="FieldSeparator">The separator between common object fields</param>
        /// <returns>String Buffer that contains the result of this call </returns>   
        private System.Text.StringBuilder appendFields(System.Text.StringBuilder buffer, string FieldSeparator)
        {                         
            
            // A field that was never received is left out, while a populated null is written as
            // the null marker.
            if (IsPopulated(ID))
            {
                buffer.Append(NsSnapshotFromSnapshotCollections.ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(idField==null ? StringConstants.STR_null : idField.ToString());
                buffer.Append(FieldSeparator);
            }
            
            if (IsPopulated(SNAPCOLL_ID))
            {
                buffer.Append(NsSnapshotFromSnapshotCollections.SNAPCOLL_ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(snapcoll_idField==null ? StringConstants.STR_null : snapcoll_idField.ToString());
                buffer.Append(FieldSeparator);
            }
            
            if (IsPopulated(NAME))
            {
                buffer.Append(NsSnapshotFromSnapshotCollections.NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(nameField==null ? StringConstants.STR_null : nameField.ToString());
                buffer.Append(FieldSeparator);
            }
            
            if (IsPopulated(SNAPCOLL_NAME))
            {
                buffer.Append(NsSnapshotFromSnapshotCollections.SNAPCOLL_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(snapcoll_nameField==null ? StringConstants.STR_null : snapcoll_nameField.ToString());
                buffer.Append(FieldSeparator);
            }
            
            if (IsPopulated(VOL_ID))
            {
                buffer.Append(NsSnapshotFromSnapshotCollections.VOL_ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(vol_idField==null ? StringConstants.STR_null : vol_idField.ToString());
                buffer.Append(FieldSeparator);
            }
            
            if (IsPopulated(VOL_NAME))
            {
                buffer.Append(NsSnapshotFromSnapshotCollections.VOL_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(vol_nameField==null ? StringConstants.STR_null : vol_nameField.ToString());
                buffer.Append(FieldSeparator);
            }
            
            if (IsPopulated(SNAP_ID))
            {
                buffer.Append(NsSnapshotFromSnapshotCollections.SNAP_ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(snap_idField==null ? StringConstants.STR_null : snap_idField.ToString());
                buffer.Append(FieldSeparator);
            }
            
            if (IsPopulated(SNAP_NAME))
            {
                buffer.Append(NsSnapshotFromSnapshotCollections.SNAP_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(snap_nameField==null ? StringConstants.STR_null : snap_nameField.ToString());
                buffer.Append(FieldSeparator);
            }
            
            if (IsPopulated(SCHEDULE_ID))
            {
                buffer.Append(NsSnapshotFromSnapshotCollections.SCHEDULE_ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(schedule_idField==null ? StringConstants.STR_null : schedule_idField.ToString());
                buffer.Append(FieldSeparator);
            }
            
            if (IsPopulated(SCHEDULE_NAME))
            {
                buffer.Append(NsSnapshotFromSnapshotCollections.SCHEDULE_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(schedule_nameField==null ? StringConstants.STR_null : schedule_nameField.ToString());
                buffer.Append(FieldSeparator);
            }
            
            if (IsPopulated(EXPIRY_TIME))
            {
                buffer.Append(NsSnapshotFromSnapshotCollections.EXPIRY_TIME);
                buffer.Append(StringConstants.STR_equal);
                // The expiry time is printed as its raw number with no date formatting, and no
                // separator follows because this is the last field.
                buffer.Append(expiry_timeField==null ? StringConstants.STR_null : expiry_timeField.ToString());
            }
            
            // When the expiry time is not populated, the text ends with the separator left by the
            // previous field.
            return buffer;
        }
    }
}
