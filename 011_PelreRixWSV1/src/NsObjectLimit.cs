using System;
using System.Text;
namespace PelreRix.WS.V1
{
    ///<summary>
    ///Object Limit
    ///</summary>
    [System.Serializable]
    public class NsObjectLimit : GroupMgmtObject
    {
        //
        // Constants
        //
        ///<summary>
        ///The name of the object type for whom the object limit is set. Constant available named as OBJ_TYPE
        ///</summary>
        public static readonly string OBJ_TYPE = "obj_type";
        ///<summary>
        ///The limit on a number of objects on the group/space. Constant available named as OBJ_LIMIT
        ///</summary>
        public static readonly string OBJ_LIMIT = "obj_limit";
        ///<summary>
        ///Number of objects on the group/space. Constant available named as OBJ_NUM
        ///</summary>
        public static readonly string OBJ_NUM = "obj_num";
        //
        // Fields
        //
        protected System.Nullable<NsObjectType> obj_typeField;
        protected System.Nullable<long> obj_limitField;
        protected System.Nullable<long> obj_numField;
        //
        // Constructors
        //

        public NsObjectLimit() { }

        /// <summary>
        /// Assigns the backing fields directly, so no immutability check runs here. The field names
        /// double as parameter names, so "this." is required to reach the fields.
        /// </summary>
        public NsObjectLimit(System.Nullable<NsObjectType> obj_typeField, System.Nullable<long> obj_limitField, System.Nullable<long> obj_numField)
        {
            this.obj_typeField = obj_typeField;
            this.obj_limitField = obj_limitField;
            this.obj_numField = obj_numField;
        }
        //
        // Properties
        //
        ///<summary>
        ///Type of the object to which the object limit is applied.
        ///</summary> 
        [System.Xml.Serialization.XmlElement(ElementName = "obj_type", IsNullable = true, Order = 0)]
        public System.Nullable<NsObjectType> ObjType
        {
            get
            {
                // Reading a field that was never marked populated throws, rather than returning
                // null. A populated field may still hold null.
                if (!IsPopulated(OBJ_TYPE))
                {
                    throw new MissingFieldException(OBJ_TYPE);
                }
                return this.obj_typeField;
            }
            set
            {
                // Once the object is made read-only, every setter throws, even when the new value
                // equals the current one.
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsObjectLimit).Name);
                this.obj_typeField = value;
            }
        }
        ///<summary>
        ///Upper bound of the limit for the object type.
        ///</summary> 
        [System.Xml.Serialization.XmlElement(ElementName = "obj_limit", IsNullable = true, Order = 1)]
        public System.Nullable<long> ObjLimit
        {
            get
            {
                if (!IsPopulated(OBJ_LIMIT))
                {
                    throw new MissingFieldException(OBJ_LIMIT);
                }
                return this.obj_limitField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsObjectLimit).Name);
                this.obj_limitField = value;
            }
        }
        ///<summary>
        ///Current number of objects for the object type in its group/space hierarchy.
        ///</summary> 
        [System.Xml.Serialization.XmlElement(ElementName = "obj_num", IsNullable = true, Order = 2)]
        public System.Nullable<long> ObjNum
        {
            get
            {
                if (!IsPopulated(OBJ_NUM))
                {
                    throw new MissingFieldException(OBJ_NUM);
                }
                return this.obj_numField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsObjectLimit).Name);
                this.obj_numField = value;
            }
        }
        //
        // Methods
        //

        public override bool Equals(object thatobject)
        {
            // Exact runtime type match, so an instance of a derived class never equals an instance
            // of this class, even with the same field values.
            if (thatobject == null || GetType() != thatobject.GetType())
            {
                return false;
            }
            NsObjectLimit tp = ((NsObjectLimit)thatobject);

            // Compares the backing fields, so Equals does not throw when either side has an
            // unpopulated field.
            if (!CompareBaseTypes(this.obj_typeField, tp.obj_typeField))
            {
                return false;
            }
            if (!CompareBaseTypes(this.obj_limitField, tp.obj_limitField))
            {
                return false;
            }
            if (!CompareBaseTypes(this.obj_numField, tp.obj_numField))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Hashes the raw fields, not the getters, so it never throws on unpopulated fields. The
        /// anonymous type combines the three field hashes, and a null field contributes a fixed
        /// value.
        /// </summary>
        public override int GetHashCode()
        {
            var hash = new
            {
                obj_typeField,
                obj_limitField ,
                obj_numField 
            };
            return hash.GetHashCode();
        }

        public override string ToString()
        {
            StringBuilder rc = new StringBuilder();
            // Fields are joined with commas in the fixed order obj_type, obj_limit, obj_num. For
            // example: obj_type=volume,obj_limit=100,obj_num=42.
            appendFields(rc, StringConstants.STR_COMMA);
            return rc.ToString();
        }

        /// <summary>
        /// Only populated fields are written. The separator is appended after each field except the
        /// last, so if the last field is unpopulated the text ends with a separator.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
        {
            if (IsPopulated(OBJ_TYPE))
            {
                buffer.Append(OBJ_TYPE);
                buffer.Append(StringConstants.STR_equal);
                // A populated field holding null prints the null marker instead of being skipped.
                buffer.Append(obj_typeField != null ? obj_typeField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(OBJ_LIMIT))
            {
                buffer.Append(OBJ_LIMIT);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(obj_limitField != null ? obj_limitField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(OBJ_NUM))
            {
                buffer.Append(OBJ_NUM);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(obj_numField != null ? obj_numField.ToString() : StringConstants.STR_null);
            }
            return buffer;
        }
    }//end of class
}
