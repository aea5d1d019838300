namespace PelreRix.WS.V1
{
    using System;
    using System.Xml.Serialization;
    using RestSharp.Deserializers;
    
    /// <summary>
    /// Snapshot information for /volumes list detailed.
    /// </summary>
    [Serializable()]
    public class NsSnapshotFromVolumes : GroupMgmtObject
    { 
        /// <summary>
        /// Volume ID
        /// </summary>
        public static readonly string ID = "id";
        
        /// <summary>
        /// Snapshot Id of the component snapshot
        /// </summary>
        public static readonly string SNAP_ID = "snap_id";
        
        /// <summary>
        /// Snapshot name (user specified)
        /// </summary>
        public static readonly string NAME = "name";
        
        /// <summary>
        /// Snapshot name of the component snapshot
        /// </summary>
        public static readonly string SNAP_NAME = "snap_name";
        
        /// <summary>
        /// Volume ID
        /// </summary>
        protected string idField;
        
        /// <summary>
        /// Snapshot Id of the component snapshot
        /// </summary>
        protected string snap_idField;
        
        /// <summary>
        /// Snapshot name (user specified)
        /// </summary>
        protected string nameField;
        
        /// <summary>
        /// Snapshot name of the component snapshot
        /// </summary>
        protected string snap_nameField;
        
        /// <summary>
        /// Default constructor.
        /// </summary>
        public NsSnapshotFromVolumes()
        {
        }

        /// <summary>
        /// Snapshot.
        /// </summary>
        /// <param name="idField"> Volume ID</param>
        /// <param name="snap_idField"> Snapshot Id of the component snapshot</param>
        /// <param name="nameField"> Snapshot name (user specified)</param>
        /// <param name="snap_nameField"> Snapshot name of the component snapshot</param>
        public NsSnapshotFromVolumes(string idField, string snap_idField, string nameField, string snap_nameField)
        {
            // Fields are assigned directly, so the setters' immutability check is skipped.
            this.idField = idField;
            this.snap_idField = snap_idField;
            this.nameField = nameField;
            this.snap_nameField = snap_nameField;
        }

        /// <summary>
        /// Volume ID
        /// </summary>
        [XmlElement(ElementName = "id", IsNullable = true, Order = 0)]
        public string Id
        {
            get
            {
                // The getter throws unless the field was received, so a partial /volumes entry
                // allows reads of its delivered fields only.
                if (!IsPopulated(ID))
                {
					throw new MissingFieldException("id");
                }
                
                // A populated field may still be null, because the element is nullable.
                return this.idField;
            }
            set
            {
                // Every setter refuses writes once the object is immutable, and the stored value
                // stays unchanged.
                if (this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsSnapshotFromVolumes).Name);
                }
                
                this.idField = value;
            }
        }

        /// <summary>
        /// Snapshot Id of the component snapshot
        /// </summary>
        [XmlElement(ElementName = "snap_id", IsNullable = true, Order = 1)]
        public string SnapId
        {
            get
            {
                if (!IsPopulated(SNAP_ID))
                {
					throw new MissingFieldException("snap_id");
                }
                
                // SnapId is separate from Id, and each has its own populated state.
                return this.snap_idField;
            }
            set
            {
                if (this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsSnapshotFromVolumes).Name);
                }
                
                this.snap_idField = value;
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
                    throw new ImmutableObjectException(typeof(NsSnapshotFromVolumes).Name);
                }
                
                this.nameField = value;
            }
        }

        /// <summary>
        /// Snapshot name of the component snapshot
        /// </summary>
        [XmlElement(ElementName = "snap_name", IsNullable = true, Order = 3)]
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
                    throw new ImmutableObjectException(typeof(NsSnapshotFromVolumes).Name);
                }
                
                this.snap_nameField = value;
            }
        }

        /// <summary>
        /// Compares current object to the object passed in
        /// </summary>
        /// <param name="thatobject">objects to be compared</param>
        /// <returns>true if objects are equal</returns>
        public override bool Equals(System.Object thatobject)
        {
            // A different runtime type always compares unequal, even when the fields match.
            if (thatobject == null || (this.GetType() != thatobject.GetType()))
            {
                return false;
            }

            NsSnapshotFromVolumes thisobject = (NsSnapshotFromVolumes)thatobject;
            
            // The backing fields are read here, so a field that is not populated on either object
            // does not make Equals raise MissingFieldException.
            if (!CompareBaseTypes(this.idField, thisobject.idField))
            {
                return false;   
            }
            
            if (!CompareBaseTypes(this.snap_idField, thisobject.snap_idField))
            {
                return false;   
            }
            
            if (!CompareBaseTypes(this.nameField, thisobject.nameField))
            {
                return false;   
            }
            
            if (!CompareBaseTypes(this.snap_nameField, thisobject.snap_nameField))
            {
                return false;   
            }
            
            // Equal only when all four fields matched.
            return true;
        }

        /// <summary>
        /// Retrieve an integer value that is used to store objects of this type in a hash table.
        /// </summary>
        public override int GetHashCode()
        {    
            // The hash reads the raw fields and never throws.
            var hashObj = new {idField, snap_idField, nameField, snap_nameField}; 
            return hashObj.GetHashCode();
        }

        /// <summary>
        /// Convert to String.
        /// </summary>
        /// <returns>String that represents a NsSnapshotFromVolumes.</returns>
        public override System.String ToString()
        {
            System.Text.StringBuilder buf = new System.Text.StringBuilder();
            // The base separator goes between fields, and unpopulated fields are omitted.
            appendFields(buf, StringConstants.STR_COMMA);
            return buf.ToString();
        }
        
        /// <summary>
        /// Helper method to collect NsSnapshotFromVolumes fields.
        /// </summary>
        /// <param name="buffer">String Buffer that contains the result of this call </param>
        /// <param name="FieldSeparator">The separator between common object fields</param>
        /// <returns>String Buffer that contains the result of this call </returns>   
        private System.Text.StringBuilder appendFields(System.Text.StringBuilder buffer, string FieldSeparator)
        {                         
            
            // An unpopulated field is skipped, while a populated null prints as the null marker.
            if (IsPopulated(ID))
            {
                buffer.Append(NsSnapshotFromVolumes.ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(idField==null ? StringConstants.STR_null : idField.ToString());
                buffer.Append(FieldSeparator);
            }
            
            if (IsPopulated(SNAP_ID))
            {
                buffer.Append(NsSnapshotFromVolumes.SNAP_ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(snap_idField==null ? StringConstants.STR_null : snap_idField.ToString());
                buffer.Append(FieldSeparator);
            }
            
            if (IsPopulated(NAME))
            {
                buffer.Append(NsSnapshotFromVolumes.NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(nameField==null ? StringConstants.STR_null : nameField.ToString());
                buffer.Append(FieldSeparator);
            }
            
            if (IsPopulated(SNAP_NAME))
            {
                buffer.Append(NsSnapshotFromVolumes.SNAP_NAME);
                buffer.Append(StringConstants.STR_equal);
                // No separator follows this last field. When it is unpopulated, the text ends with
                // the separator left by the previous field.
                buffer.Append(snap_nameField==null ? StringConstants.STR_null : snap_nameField.ToString());
            }
            
            return buffer;
        }
    }
}
