namespace PelreRix.WS.V1
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using RestSharp.Deserializers;
    
    /// <summary>
    /// Snapshot Creation Attributes
    /// </summary>
    [Serializable()]
    public class NsSnapshotCreateAttr : GroupMgmtObject
    { 
        /// <summary>
        /// ID of the volume
        /// </summary>
        public static readonly string VOL_ID = "vol_id";
        
        /// <summary>
        /// Name of the new snapshot
        /// </summary>
        public static readonly string NAME = "name";
        
        /// <summary>
        /// Description of the new snapshot
        /// </summary>
        public static readonly string DESCRIPTION = "description";
        
        /// <summary>
        /// Online in case of iSCSI/FC client
        /// use cases
        /// </summary>
        public static readonly string ONLINE = "online";
        
        /// <summary>
        /// Declare the new snapshot read only
        /// or read/write
        /// </summary>
        public static readonly string WRITABLE = "writable";
        
        /// <summary>
        /// Client access protocol agent type
        /// </summary>
        public static readonly string AGENT_TYPE = "agent_type";
        
        /// <summary>
        /// User defined attributes
        /// </summary>
        public static readonly string METADATA = "metadata";
        
        /// <summary>
        /// ID of the volume
        /// </summary>
        protected string vol_idField;
        
        /// <summary>
        /// Name of the new snapshot
        /// </summary>
        protected string nameField;
        
        /// <summary>
        /// Description of the new snapshot
        /// </summary>
        protected string descriptionField;
        
        /// <summary>
        /// Online in case of iSCSI/FC client
        /// use cases
        /// </summary>
        protected System.Nullable<bool> onlineField;
        
        /// <summary>
        /// Declare the new snapshot read only
        /// or read/write
        /// </summary>
        protected System.Nullable<bool> writableField;
        
        /// <summary>
        /// Client access protocol agent type
        /// </summary>
        protected System.Nullable<NsAgentType> agent_typeField;
        
        /// <summary>
        /// User defined attributes
        /// </summary>
        protected List<NsKeyValue> metadataField;
        
        /// <summary>
        /// Default constructor.
        /// </summary>
        public NsSnapshotCreateAttr()
        {
        }

        /// <summary>
        /// Snapshot create attributes.
        /// </summary>
        /// <param name="vol_idField"> ID of the volume</param>
        /// <param name="nameField"> Name of the new snapshot</param>
        /// <param name="descriptionField"> Description of the new snapshot</param>
        /// <param name="onlineField"> Online in case of iSCSI/FC client
        /// use cases</param>
        /// <param name="writableField"> Declare the new snapshot read only
        /// or read/write</param>
        /// <param name="agent_typeField"> Client access protocol agent type</param>
        /// <param name="metadataField"> User defined attributes</param>
        public NsSnapshotCreateAttr(string vol_idField, string nameField, string descriptionField, System.Nullable<bool> onlineField, System.Nullable<bool> writableField, System.Nullable<NsAgentType> agent_typeField, List<NsKeyValue> metadataField)
        {
            // Fields are assigned directly, which skips the immutability checks in the setters.
            this.vol_idField = vol_idField;
            this.nameField = nameField;
            this.descriptionField = descriptionField;
            this.onlineField = onlineField;
            this.writableField = writableField;
            this.agent_typeField = agent_typeField;
            // The caller's list is kept as given, so later changes the caller makes to that list
            // show up in this object.
            this.metadataField = metadataField;
        }

        /// <summary>
        /// ID of the volume
        /// </summary>
        [XmlElement(ElementName = "vol_id", IsNullable = true, Order = 0)]
        public string VolId
        {
            get
            {
                // Each getter throws when its field was not received, so optional create
                // attributes can only be read after they have been set or received.
                if (!IsPopulated(VOL_ID))
                {
					throw new MissingFieldException("vol_id");
                }
                
                // A populated field may still hold null, because every element is declared
                // nullable.
                return this.vol_idField;
            }
            set
            {
                // Every setter checks immutability before it assigns, so a frozen object keeps its
                // values.
                if (this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsSnapshotCreateAttr).Name);
                }
                
                this.vol_idField = value;
            }
        }

        /// <summary>
        /// Name of the new snapshot
        /// </summary>
        [XmlElement(ElementName = "name", IsNullable = true, Order = 1)]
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
                    throw new ImmutableObjectException(typeof(NsSnapshotCreateAttr).Name);
                }
                
                this.nameField = value;
            }
        }

        /// <summary>
        /// Description of the new snapshot
        /// </summary>
        [XmlElement(ElementName = "description", IsNullable = true, Order = 2)]
        public string Description
        {
            get
            {
                if (!IsPopulated(DESCRIPTION))
                {
					throw new MissingFieldException("description");
                }
                
                return this.descriptionField;
            }
            set
            {
                if (this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsSnapshotCreateAttr).Name);
                }
                
                this.descriptionField = value;
            }
        }

        /// <summary>
        /// Online in case of iSCSI/FC client
        /// use cases
        /// </summary>
        [XmlElement(ElementName = "online", IsNullable = true, Order = 3)]
        public System.Nullable<bool> Online
        {
            get
            {
                if (!IsPopulated(ONLINE))
                {
					throw new MissingFieldException("online");
                }
                
                // A null here means the value was received as null and says nothing about the
                // snapshot's online state.
                return this.onlineField;
            }
            set
            {
                if (this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsSnapshotCreateAttr).Name);
                }
                
                this.onlineField = value;
            }
        }

        /// <summary>
        /// Declare the new snapshot read only
        /// or read/write
        /// </summary>
        [XmlElement(ElementName = "writable", IsNullable = true, Order = 4)]
        public System.Nullable<bool> Writable
        {
            get
            {
                if (!IsPopulated(WRITABLE))
                {
					throw new MissingFieldException("writable");
                }
                
                // Null, true and false are three separate states, and the null check in
                // appendFields prints the first one as the null marker.
                return this.writableField;
            }
            set
            {
                if (this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsSnapshotCreateAttr).Name);
                }
                
                this.writableField = value;
            }
        }

        /// <summary>
        /// Client access protocol agent type
        /// </summary>
        [XmlElement(ElementName = "agent_type", IsNullable = true, Order = 5)]
        public System.Nullable<NsAgentType> AgentType
        {
            get
            {
                if (!IsPopulated(AGENT_TYPE))
                {
					throw new MissingFieldException("agent_type");
                }
                
                return this.agent_typeField;
            }
            set
            {
                if (this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsSnapshotCreateAttr).Name);
                }
                
                this.agent_typeField = value;
            }
        }

        /// <summary>
        /// User defined attributes
        /// </summary>
        [XmlElement(ElementName = "metadata", IsNullable = true, Order = 6)]
        public List<NsKeyValue> Metadata
        {
            get
            {
                if (!IsPopulated(METADATA))
                {
					throw new MissingFieldException("metadata");
                }
                
                // The returned list is the stored instance itself, so changes made to it bypass
                // the immutability check in the setter.
                return this.metadataField;
            }
            set
            {
                if (this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsSnapshotCreateAttr).Name);
                }
                
                // The whole list reference is replaced, and an immutable object refuses this even
                // when the new list has the same contents.
                this.metadataField = value;
            }
        }

        /// <summary>
        /// Compares current object to the object passed in
        /// </summary>
        /// <param name="thatobject">objects to be compared</param>
        /// <returns>true if objects are equal</returns>
        public override bool Equals(System.Object thatobject)
        {
            // Objects of different runtime types never compare equal, even when they share the
            // same fields.
            if (thatobject == null || (this.GetType() != thatobject.GetType()))
            {
                return false;
            }

            NsSnapshotCreateAttr thisobject = (NsSnapshotCreateAttr)thatobject;
            
            // Each comparison reads a backing field, so Equals does not throw when either object
            // lacks a populated field.
            if (!CompareBaseTypes(this.vol_idField, thisobject.vol_idField))
            {
                return false;   
            }
            
            if (!CompareBaseTypes(this.nameField, thisobject.nameField))
            {
                return false;   
            }
            
            if (!CompareBaseTypes(this.descriptionField, thisobject.descriptionField))
            {
                return false;   
            }
            
            if (!CompareBaseTypes(this.onlineField, thisobject.onlineField))
            {
                return false;   
            }
            
            if (!CompareBaseTypes(this.writableField, thisobject.writableField))
            {
                return false;   
            }
            
            if (!CompareBaseTypes(this.agent_typeField, thisobject.agent_typeField))
            {
                return false;   
            }
            
            // Metadata is compared through the list helper, while the other fields go through the
            // base-type helper.
            if (!CompareListType(this.metadataField, thisobject.metadataField))
            {
                return false;   
            }
            
            // Equal only when all seven fields matched.
            return true;
        }

        /// <summary>
        /// Retrieve an integer value that is used to store objects of this type in a hash table.
        /// </summary>
        public override int GetHashCode()
        {    
            // The hash uses the raw fields and ignores populated state, and the anonymous type
            // hashes the metadata list by its element count.
            var hashObj = new {vol_idField, nameField, descriptionField, onlineField, writableField, agent_typeField, metadataField = ListCountHash(metadataField)}; 
            return hashObj.GetHashCode();
        }

        /// <summary>
        /// Convert to String.
        /// </summary>
        /// <returns>String that represents a NsSnapshotCreateAttr.</returns>
        public override System.String ToString()
        {
            System.Text.StringBuilder buf = new System.Text.StringBuilder();
            // The base separator goes between fields, and unpopulated fields are skipped entirely.
            appendFields(buf, StringConstants.STR_COMMA);
            return buf.ToString();
        }
        
        /// <summary>
        /// Helper method to collect NsSnapshotCreateAttr fields.
        /// </summary>
        /// <param name="buffer">String Buffer that contains the result of this call </param>
        /// <param name="FieldSeparator">The separator between common object fields</param>
        /// <returns>String Buffer that contains the result of this call </returns>   
        private System.Text.StringBuilder appendFields(System.Text.StringBuilder buffer, string FieldSeparator)
        {                         
            
            // Only fields marked as populated are printed, so a field that was never received
            // differs in the output from one that holds null.
            if (IsPopulated(VOL_ID))
            {
                buffer.Append(NsSnapshotCreateAttr.VOL_ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(vol_idField==null ? StringConstants.STR_null : vol_idField.ToString());
                buffer.Append(FieldSeparator);
            }
            
            if (IsPopulated(NAME))
            {
                buffer.Append(NsSnapshotCreateAttr.NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(nameField==null ? StringConstants.STR_null : nameField.ToString());
                buffer.Append(FieldSeparator);
            }
            
            if (IsPopulated(DESCRIPTION))
            {
                buffer.Append(NsSnapshotCreateAttr.DESCRIPTION);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(descriptionField==null ? StringConstants.STR_null : descriptionField.ToString());
                buffer.Append(FieldSeparator);
            }
            
            if (IsPopulated(ONLINE))
            {
                buffer.Append(NsSnapshotCreateAttr.ONLINE);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(onlineField==null ? StringConstants.STR_null : onlineField.ToString());
                buffer.Append(FieldSeparator);
            }
            
            if (IsPopulated(WRITABLE))
            {
                buffer.Append(NsSnapshotCreateAttr.WRITABLE);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(writableField==null ? StringConstants.STR_null : writableField.ToString());
                buffer.Append(FieldSeparator);
            }
            
            if (IsPopulated(AGENT_TYPE))
            {
                buffer.Append(NsSnapshotCreateAttr.AGENT_TYPE);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(agent_typeField==null ? StringConstants.STR_null : agent_typeField.ToString());
                buffer.Append(FieldSeparator);
            }
            
            if (IsPopulated(METADATA))
            {
                buffer.Append(NsSnapshotCreateAttr.METADATA);
                buffer.Append(StringConstants.STR_equal);
                // The list is printed through its own ToString, so its elements are not listed one
                // by one, and no separator follows because this is the last field.
                buffer.Append(metadataField==null ? StringConstants.STR_null : metadataField.ToString());
            }
            
            // When the last field is not populated, the text ends with the separator left by the
            // previous field.
            return buffer;
        }
    }
}
