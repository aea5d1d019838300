using System;
using System.Collections.Generic;
using System.Text;
namespace PelreRix.WS.V1
{
    ///<summary>
    ///Object Owner Pair With Type
    ///</summary>
    [System.Serializable]
    public class NsObjectOwnerPairWithType : GroupMgmtObject
    {
        //
        // Constants
        //
        ///<summary>
        ///Type of the object from where to query the identifiers. This should not be set to the value SPACE. Constant available named as OBJ_TYPE
        ///</summary>
        public static readonly string OBJ_TYPE = "obj_type";
        ///<summary>
        ///list of object Owner pairs with respect to the obj_type Constant available named as OBJ_OWNER_PAIR_LIST
        ///</summary>
        public static readonly string OBJ_OWNER_PAIR_LIST = "obj_owner_pair_list";
        //
        // Fields
        //
        protected System.Nullable<NsObjectType> obj_typeField;
        protected List<NsObjectOwnerPair> obj_owner_pair_listField;
        //
        // Constructors
        //

        public NsObjectOwnerPairWithType() { }

        /// <summary>
        /// Keeps the caller's list reference. The pairs are not copied.
        /// </summary>
        public NsObjectOwnerPairWithType(System.Nullable<NsObjectType> obj_typeField, List<NsObjectOwnerPair> obj_owner_pair_listField)
        {
            this.obj_typeField = obj_typeField;
            this.obj_owner_pair_listField = obj_owner_pair_listField;
        }
        //
        // Properties
        //
        ///<summary>
        ///Type of the object from where to query the identifiers. This should not be set to the value SPACE.
        ///</summary> 
        [System.Xml.Serialization.XmlElement(ElementName = "obj_type", IsNullable = true, Order = 0)]
        public System.Nullable<NsObjectType> ObjType
        {
            get
            {
                // Throws if obj_type was never populated.
                if (!IsPopulated(OBJ_TYPE))
                {
                    throw new MissingFieldException(OBJ_TYPE);
                }
                return this.obj_typeField;
            }
            set
            {
                // Setters throw after the object becomes read-only.
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsObjectOwnerPairWithType).Name);
                this.obj_typeField = value;
            }
        }
        ///<summary>
        ///list of object Owner pairs with respect to the obj_type
        ///</summary> 
        [System.Xml.Serialization.XmlElement(ElementName = "obj_owner_pair_list", IsNullable = true, Order = 1)]
        public List<NsObjectOwnerPair> ObjOwnerPairList
        {
            get
            {
                if (!IsPopulated(OBJ_OWNER_PAIR_LIST))
                {
                    throw new MissingFieldException(OBJ_OWNER_PAIR_LIST);
                }
                // Hands out the live list, so its elements can still be changed on a read-only
                // object.
                return this.obj_owner_pair_listField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsObjectOwnerPairWithType).Name);
                this.obj_owner_pair_listField = value;
            }
        }
        //
        // Methods
        //

        public override bool Equals(object thatobject)
        {
            // Only objects of the exact same runtime type can be equal.
            if (thatobject == null || GetType() != thatobject.GetType())
            {
                return false;
            }
            NsObjectOwnerPairWithType tp = ((NsObjectOwnerPairWithType)thatobject);

            if (!CompareBaseTypes(this.obj_typeField, tp.obj_typeField))
            {
                return false;
            }
            // The list comparison uses each pair's own Equals, which reads the pair fields and does
            // not throw on unpopulated ones.
            if (!CompareListType<NsObjectOwnerPair>(this.obj_owner_pair_listField, tp.obj_owner_pair_listField))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The list part of the hash is its element count, so equal lists hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            var hash = new
            {
                obj_typeField,
                obj_owner_pair_listField = ListCountHash(obj_owner_pair_listField) 
            };
            return hash.GetHashCode();
        }

        public override string ToString()
        {
            StringBuilder rc = new StringBuilder();
            appendFields(rc, StringConstants.STR_COMMA);
            return rc.ToString();
        }

        /// <summary>
        /// Only populated fields are written. The separator is placed after obj_type only.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
        {
            if (IsPopulated(OBJ_TYPE))
            {
                buffer.Append(OBJ_TYPE);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(obj_typeField != null ? obj_typeField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(OBJ_OWNER_PAIR_LIST))
            {
                buffer.Append(OBJ_OWNER_PAIR_LIST);
                buffer.Append(StringConstants.STR_equal);
                // List<T>.ToString gives the type name, not the pairs.
                buffer.Append(obj_owner_pair_listField != null ? obj_owner_pair_listField.ToString() : StringConstants.STR_null);
            }
            return buffer;
        }
    }//end of class
}
