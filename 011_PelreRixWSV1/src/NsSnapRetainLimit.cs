namespace PelreRix.WS.V1
{
    using System;
    using System.Xml.Serialization;
    using RestSharp.Deserializers;
    
    /// <summary>
    /// Snapshot Retain Limit
    /// </summary>
    [Serializable()]
    public class NsSnapRetainLimit : GroupMgmtObject
    { 
        /// <summary>
        /// The type of the object
        /// </summary>
        public static readonly string OBJ_TYPE = "obj_type";
        
        /// <summary>
        /// Retain Limit.
        /// </summary>
        public static readonly string RETAIN_LIMIT = "retain_limit";
        
        /// <summary>
        /// Number of retains.
        /// </summary>
        public static readonly string RETAIN_NUM = "retain_num";
        
        /// <summary>
        /// The type of the object
        /// </summary>
        protected System.Nullable<NsObjectType> obj_typeField;
        
        /// <summary>
        /// Retain Limit.
        /// </summary>
        protected System.Nullable<long> retain_limitField;
        
        /// <summary>
        /// Number of retains.
        /// </summary>
        protected System.Nullable<long> retain_numField;
        
        /// <summary>
        /// Default constructor.
        /// </summary>
        public NsSnapRetainLimit()
        {
        }

        /// <summary>
        /// Retain limit attributes.
        /// </summary>
        /// <param name="obj_typeField"> The type of the object</param>
        /// <param name="retain_limitField"> Retain Limit.</param>
        /// <param name="retain_numField"> Number of retains.</param>
        public NsSnapRetainLimit(System.Nullable<NsObjectType> obj_typeField, System.Nullable<long> retain_limitField, System.Nullable<long> retain_numField)
        {
            // Fields are assigned directly rather than through the setters, so the immutability
            // check does not run here.
            this.obj_typeField = obj_typeField;
            this.retain_limitField = retain_limitField;
            this.retain_numField = retain_numField;
        }

        /// <summary>
        /// The type of the object
        /// </summary>
        [XmlElement(ElementName = "obj_type", IsNullable = true, Order = 0)]
        public System.Nullable<NsObjectType> ObjType
        {
            get
            {
                // Reading a field that was never received fails loudly instead of handing back a
                // null that would look like a real empty value.
                if (!IsPopulated(OBJ_TYPE))
                {
					throw new MissingFieldException("obj_type");
                }
                
                // A populated field can still hold null, because the XML element is declared
                // nullable.
                return this.obj_typeField;
            }
            set
            {
                // Once the object is immutable, every setter refuses the change, so callers must
                // finish assigning before it is made immutable.
                if (this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsSnapRetainLimit).Name);
                }
                
                this.obj_typeField = value;
            }
        }

        /// <summary>
        /// Retain Limit.
        /// </summary>
        [XmlElement(ElementName = "retain_limit", IsNullable = true, Order = 1)]
        public System.Nullable<long> RetainLimit
        {
            get
            {
                // The same populated check applies to every property of this class, so a partial
                // response only allows reads of the fields it carried.
                if (!IsPopulated(RETAIN_LIMIT))
                {
					throw new MissingFieldException("retain_limit");
                }
                
                return this.retain_limitField;
            }
            set
            {
                // A rejected write leaves the earlier value in place, because the exception is
                // thrown before the assignment.
                if (this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsSnapRetainLimit).Name);
                }
                
                this.retain_limitField = value;
            }
        }

        /// <summary>
        /// Number of retains.
        /// </summary>
        [XmlElement(ElementName = "retain_num", IsNullable = true, Order = 2)]
        public System.Nullable<long> RetainNum
        {
            get
            {
                // A null RetainNum after this check means the field was received as null, not that
                // it was left out.
                if (!IsPopulated(RETAIN_NUM))
                {
					throw new MissingFieldException("retain_num");
                }
                
                return this.retain_numField;
            }
            set
            {
                if (this.IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsSnapRetainLimit).Name);
                }
                
                this.retain_numField = value;
            }
        }

        /// <summary>
        /// Compares current object to the object passed in
        /// </summary>
        /// <param name="thatobject">objects to be compared</param>
        /// <returns>true if objects are equal</returns>
        public override bool Equals(System.Object thatobject)
        {
            // Matching runtime types are required, so a subclass instance never equals a base
            // instance even when every field matches.
            if (thatobject == null || (this.GetType() != thatobject.GetType()))
            {
                return false;
            }

            NsSnapRetainLimit thisobject = (NsSnapRetainLimit)thatobject;
            
            // The comparison reads the backing fields, so it does not throw when a field is not
            // populated on either object.
            if (!CompareBaseTypes(this.obj_typeField, thisobject.obj_typeField))
            {
                return false;   
            }
            
            if (!CompareBaseTypes(this.retain_limitField, thisobject.retain_limitField))
            {
                return false;   
            }
            
            if (!CompareBaseTypes(this.retain_numField, thisobject.retain_numField))
            {
                return false;   
            }
            
            // This is reached only when all three fields compared equal.
            return true;
        }

        /// <summary>
        /// Retrieve an integer value that is used to store objects of this type in a hash table.
        /// </summary>
        public override int GetHashCode()
        {    
            // The hash reads the backing fields directly and skips the populated checks, so it
            // works on unpopulated objects.
            var hashObj = new {obj_typeField, retain_limitField, retain_numField}; 
            return hashObj.GetHashCode();
        }

        /// <summary>
        /// Convert to String.
        /// </summary>
        /// <returns>String that represents a NsSnapRetainLimit.</returns>
        public override System.String ToString()
        {
            System.Text.StringBuilder buf = new System.Text.StringBuilder();
            // The shared base separator goes between fields, and only populated fields are
            // written.
            appendFields(buf, StringConstants.STR_COMMA);
            return buf.ToString();
        }
        
        /// <summary>
        /// Helper method to collect NsSnapRetainLimit fields.
        /// </summary>
        /// <param name="buffer">String Buffer that contains the result of this call </param>
        /// <param name="FieldSeparator">The separator between common object fields</param>
        /// <returns>String Buffer that contains the result of this call </returns>   
        private System.Text.StringBuilder appendFields(System.Text.StringBuilder buffer, string FieldSeparator)
        {                         
            
            // Unpopulated fields are left out entirely, while populated nulls are written as the
            // null marker, so the text shows these two cases apart.
            if (IsPopulated(OBJ_TYPE))
            {
                buffer.Append(NsSnapRetainLimit.OBJ_TYPE);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(obj_typeField==null ? StringConstants.STR_null : obj_typeField.ToString());
                buffer.Append(FieldSeparator);
            }
            
            if (IsPopulated(RETAIN_LIMIT))
            {
                buffer.Append(NsSnapRetainLimit.RETAIN_LIMIT);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(retain_limitField==null ? StringConstants.STR_null : retain_limitField.ToString());
                buffer.Append(FieldSeparator);
            }
            
            if (IsPopulated(RETAIN_NUM))
            {
                buffer.Append(NsSnapRetainLimit.RETAIN_NUM);
                buffer.Append(StringConstants.STR_equal);
                // No separator follows this last field, so a fully populated object gives
                // "obj_type=...", then the separator, "retain_limit=...", the separator,
                // "retain_num=..." with nothing after.
                buffer.Append(retain_numField==null ? StringConstants.STR_null : retain_numField.ToString());
            }
            
            return buffer;
        }
    }
}
