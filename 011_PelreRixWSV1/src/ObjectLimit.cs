/*
 * Describes a limit on a kind of object within a scope. It holds numeric and named object and
 * scope types, a warning threshold, a maximum, and a list of NsObjectCount entries, each mapped to
 * a nullable XML element in that order. Every getter checks IsPopulated with the field's key and
 * throws MissingFieldException if the check fails, and every setter throws
 * ImmutableObjectException once IsImmutable is true. Equals compares the seven scalar fields with
 * CompareBaseTypes and the list with CompareListType. GetHashCode hashes the list through
 * ListCountHash, and ToString writes only populated fields, joined by STR_COMMA.
 */
namespace PelreRix.WS.V1
{
    using System.Linq;

    using System;
    using System.Collections.Generic;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Text;
    using System.Web;
    
    [Serializable()]
    public class ObjectLimit : GroupMgmtObject
    {
        
        /// <summary>
        /// Each constant has the same text as its property's ElementName and is the key passed to
        /// IsPopulated, both in the getter and in appendFields, so a rename must touch both places.
        /// </summary>
        public static readonly string ID = "id";
        public static readonly string OBJECT_TYPE = "object_type";
        public static readonly string OBJECT_TYPE_NAME = "object_type_name";
        public static readonly string SCOPE_TYPE = "scope_type";
        public static readonly string SCOPE_TYPE_NAME = "scope_type_name";
        public static readonly string WARNING_THRESHOLD = "warning_threshold";
        public static readonly string MAX_LIMIT = "max_limit";
        public static readonly string OBJECT_COUNTS = "object_counts";
        
		/// <summary>
		/// List of properties valid for this class.
		/// Keep the string values same as the scma field values.
		/// </summary>
        protected System.String idField;
        /// <summary>
        /// Numeric codes and their names sit in separate fields, and nothing in this class ties
        /// them together, so object_type and object_type_name can be set independently.
        /// </summary>
        protected Nullable<System.Int64> object_typeField;
        protected System.String object_type_nameField;
        protected Nullable<System.Int64> scope_typeField;
        protected System.String scope_type_nameField;
        /// <summary>
        /// Both limits are stored as given; this class does not compare warning_threshold with
        /// max_limit or with the object counts.
        /// </summary>
        protected Nullable<System.Int64> warning_thresholdField;
        protected Nullable<System.Int64> max_limitField;
        /// <summary>
        /// Held by reference: the constructor and setter store the caller's list, and the getter
        /// returns that same list, so later changes to its items are seen here without passing
        /// through the setter's IsImmutable check.
        /// </summary>
        protected List<NsObjectCount> object_countsField;
		#region Constructors
        public ObjectLimit() {}
        /// <summary>
        /// Assigns all eight fields directly, with no IsImmutable check and nothing here that marks
        /// them populated.
        /// </summary>
        public ObjectLimit(System.String idField,Nullable<System.Int64> object_typeField,System.String object_type_nameField,Nullable<System.Int64> scope_typeField,System.String scope_type_nameField,Nullable<System.Int64> warning_thresholdField,Nullable<System.Int64> max_limitField,List<NsObjectCount> object_countsField)
        {
            this.idField = idField;
            this.object_typeField = object_typeField;
            this.object_type_nameField = object_type_nameField;
            this.scope_typeField = scope_typeField;
            this.scope_type_nameField = scope_type_nameField;
            this.warning_thresholdField = warning_thresholdField;
            this.max_limitField = max_limitField;
            this.object_countsField = object_countsField;
        }
		#endregion
		#region Properties
        /// <summary>
        /// The id
		/// 
        /// </summary>
        [XmlElement(ElementName="id", IsNullable=true , Order=0)]
		public System.String Id
        {
            // The populated check comes first, so a populated field that holds null returns null,
            // while a field IsPopulated rejects throws.
            get{if(!IsPopulated(ID))
                {
                    throw new MissingFieldException(ID);
                }
                return idField;}
            set{if(IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(ObjectLimit).Name);
                }
                idField = value;}
        }
        /// <summary>
        /// The object_type
		/// 
        /// </summary>
        [XmlElement(ElementName="object_type", IsNullable=true , Order=1)]
        public Nullable<System.Int64> ObjectType
        {
            // Returns the Nullable itself, so a populated object_type may still have no value.
            get{if(!IsPopulated(OBJECT_TYPE))
                {
                    throw new MissingFieldException(OBJECT_TYPE);
                }
                return object_typeField;}
            set{if(IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(ObjectLimit).Name);
                }
                object_typeField = value;}
        }
        /// <summary>
        /// The object_type_name
		/// 
        /// </summary>
        [XmlElement(ElementName="object_type_name", IsNullable=true , Order=2)]
		public System.String ObjectTypeName
        {
            get{if(!IsPopulated(OBJECT_TYPE_NAME))
                {
                    throw new MissingFieldException(OBJECT_TYPE_NAME);
                }
                return object_type_nameField;}
            set{if(IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(ObjectLimit).Name);
                }
                object_type_nameField = value;}
        }
        /// <summary>
        /// The scope_type
		/// 
        /// </summary>
        [XmlElement(ElementName="scope_type", IsNullable=true , Order=3)]
        public Nullable<System.Int64> ScopeType
        {
            get{if(!IsPopulated(SCOPE_TYPE))
                {
                    throw new MissingFieldException(SCOPE_TYPE);
                }
                return scope_typeField;}
            set{if(IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(ObjectLimit).Name);
                }
                scope_typeField = value;}
        }
        /// <summary>
        /// The scope_type_name
		/// 
        /// </summary>
        [XmlElement(ElementName="scope_type_name", IsNullable=true , Order=4)]
		public System.String ScopeTypeName
        {
            get{if(!IsPopulated(SCOPE_TYPE_NAME))
                {
                    throw new MissingFieldException(SCOPE_TYPE_NAME);
                }
                return scope_type_nameField;}
            set{if(IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(ObjectLimit).Name);
                }
                scope_type_nameField = value;}
        }
        /// <summary>
        /// The warning_threshold
		/// 
        /// </summary>
        [XmlElement(ElementName="warning_threshold", IsNullable=true , Order=5)]
        public Nullable<System.Int64> WarningThreshold
        {
            get{if(!IsPopulated(WARNING_THRESHOLD))
                {
                    throw new MissingFieldException(WARNING_THRESHOLD);
                }
                return warning_thresholdField;}
            set{if(IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(ObjectLimit).Name);
                }
                warning_thresholdField = value;}
        }
        /// <summary>
        /// The max_limit
		/// 
        /// </summary>
        [XmlElement(ElementName="max_limit", IsNullable=true , Order=6)]
        public Nullable<System.Int64> MaxLimit
        {
            get{if(!IsPopulated(MAX_LIMIT))
                {
                    throw new MissingFieldException(MAX_LIMIT);
                }
                return max_limitField;}
            set{if(IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(ObjectLimit).Name);
                }
                max_limitField = value;}
        }
        /// <summary>
        /// The object_counts
		/// 
        /// </summary>
        [XmlElement(ElementName="object_counts", IsNullable=true , Order=7)]
		public List<NsObjectCount> ObjectCounts
        {
            // Returns the stored list itself, which can be null or empty even when the field is
            // populated.
            get{if(!IsPopulated(OBJECT_COUNTS))
                {
                    throw new MissingFieldException(OBJECT_COUNTS);
                }
                return object_countsField;}
            set{if(IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(ObjectLimit).Name);
                }
                object_countsField = value;}
        }
		#endregion
		#region Format Methods
		#endregion
		#region Parsing Methods
		#endregion
		#region Override Methods
        /// <summary>
        /// Every comparison reads a backing field, so an unpopulated field on either object does
        /// not throw.
        /// </summary>
        public override bool Equals(object thatobject)
        {
            // Requires the exact same runtime type, so a derived-class instance never equals an
            // ObjectLimit.
            if(thatobject == null || GetType() != thatobject.GetType())
            {
                return false;
            }
            // Cast thatobject to its type.
            ObjectLimit _that = (ObjectLimit)thatobject;
            // Compare all fields
            if(!CompareBaseTypes(idField,_that.idField))
            {
                return false;
            }
            // Fields are compared in declaration order, and the first mismatch returns false
            // without checking the rest.
            if(!CompareBaseTypes(this.object_typeField,_that.object_typeField))
            {
                return false;
            }
            if(!CompareBaseTypes(object_type_nameField,_that.object_type_nameField))
            {
                return false;
            }
            if(!CompareBaseTypes(this.scope_typeField,_that.scope_typeField))
            {
                return false;
            }
            if(!CompareBaseTypes(scope_type_nameField,_that.scope_type_nameField))
            {
                return false;
            }
            if(!CompareBaseTypes(this.warning_thresholdField,_that.warning_thresholdField))
            {
                return false;
            }
            if(!CompareBaseTypes(this.max_limitField,_that.max_limitField))
            {
                return false;
            }
            // The list goes through CompareListType<NsObjectCount> instead of CompareBaseTypes,
            // and it is compared last, so it is only reached when all seven scalar fields match.
            if(!CompareListType<NsObjectCount>(object_countsField,_that.object_countsField))
            {
                return false;
            }
            return true;
        }
		/// <summary>
		/// List&lt;T&gt; does not override GetHashCode, so hashing the list itself would use its
		/// reference; the value from ListCountHash takes its place in the anonymous object
		/// alongside the seven scalar fields.
		/// </summary>
		public override int GetHashCode()
		{
            return new{idField, object_typeField, object_type_nameField, scope_typeField, scope_type_nameField, warning_thresholdField, max_limitField, object_countsField = ListCountHash(object_countsField)}.GetHashCode();
		}
		/// <summary>
		/// For example, with only id and object_counts populated, the text is id, STR_equal, the
		/// id, STR_COMMA, object_counts, STR_equal, then the list's text.
		/// </summary>
		public override string ToString()
		{
            StringBuilder buffer = new StringBuilder();
            appendFields(buffer,StringConstants.STR_COMMA);
            return buffer.ToString();
		}
        
        /// <summary>
        /// Append only set fields to the buffer with the fieldSeparator
        /// </summary>
        /// <returns>reference to the StringBuilder buffer </returns>
        private StringBuilder appendFields(StringBuilder buffer,string FieldSeparator)
        {
            // check if id is populated
            if(IsPopulated(ID))
            {
                buffer.Append(ID);
                buffer.Append(StringConstants.STR_equal);
            buffer.Append((idField != null ? idField.ToString() : StringConstants.STR_null));            	
                buffer.Append(FieldSeparator);
            }
            // check if object_type is populated
            if(IsPopulated(OBJECT_TYPE))
            {
                buffer.Append(OBJECT_TYPE);
                buffer.Append(StringConstants.STR_equal);
            // Nullable<long>.ToString gives the number's digits; for example, an object_type of
            // 500 prints as 500.
            buffer.Append((object_typeField.HasValue ? object_typeField.ToString() : StringConstants.STR_null));            	
                buffer.Append(FieldSeparator);
            }
            // check if object_type_name is populated
            if(IsPopulated(OBJECT_TYPE_NAME))
            {
                buffer.Append(OBJECT_TYPE_NAME);
                buffer.Append(StringConstants.STR_equal);
            buffer.Append((object_type_nameField != null ? object_type_nameField.ToString() : StringConstants.STR_null));            	
                buffer.Append(FieldSeparator);
            }
            // check if scope_type is populated
            if(IsPopulated(SCOPE_TYPE))
            {
                buffer.Append(SCOPE_TYPE);
                buffer.Append(StringConstants.STR_equal);
            // A scope_type with no value prints StringConstants.STR_null, the same as a null
            // string field.
            buffer.Append((scope_typeField.HasValue ? scope_typeField.ToString() : StringConstants.STR_null));            	
                buffer.Append(FieldSeparator);
            }
            // check if scope_type_name is populated
            if(IsPopulated(SCOPE_TYPE_NAME))
            {
                buffer.Append(SCOPE_TYPE_NAME);
                buffer.Append(StringConstants.STR_equal);
            buffer.Append((scope_type_nameField != null ? scope_type_nameField.ToString() : StringConstants.STR_null));            	
                buffer.Append(FieldSeparator);
            }
            // check if warning_threshold is populated
            if(IsPopulated(WARNING_THRESHOLD))
            {
                buffer.Append(WARNING_THRESHOLD);
                buffer.Append(StringConstants.STR_equal);
            buffer.Append((warning_thresholdField.HasValue ? warning_thresholdField.ToString() : StringConstants.STR_null));            	
                buffer.Append(FieldSeparator);
            }
            // check if max_limit is populated
            if(IsPopulated(MAX_LIMIT))
            {
                buffer.Append(MAX_LIMIT);
                buffer.Append(StringConstants.STR_equal);
            buffer.Append((max_limitField.HasValue ? max_limitField.ToString() : StringConstants.STR_null));            	
                buffer.Append(FieldSeparator);
            }
            // check if object_counts is populated
            if(IsPopulated(OBJECT_COUNTS))
            {
                buffer.Append(OBJECT_COUNTS);
                buffer.Append(StringConstants.STR_equal);
            // List<T> does not override ToString, so a populated non-null list prints its type
            // name, not its items.
            buffer.Append((object_countsField != null ? object_countsField.ToString() : StringConstants.STR_null));            	
            }
            // Returns the caller's buffer, so more text can be appended to it.
            return buffer;
        }
		#endregion
    }
}
