using System;
using System.Collections.Generic;
using System.Text;
namespace PelreRix.WS.V1
{
    ///<summary>
    ///Object Name List With Type
    ///</summary>
    [System.Serializable]
    public class NsObjectNameListWithType : GroupMgmtObject
    {
        //
        // Constants
        //
        ///<summary>
        ///Type of the object from where to query the identifiers. This should not be set to the value SPACE. Constant available named as OBJ_TYPE
        ///</summary>
        public static readonly string OBJ_TYPE = "obj_type";
        ///<summary>
        ///List of the object names. Constant available named as OBJ_NAME_LIST
        ///</summary>
        public static readonly string OBJ_NAME_LIST = "obj_name_list";
        //
        // Fields
        //
        protected System.Nullable<NsObjectType> obj_typeField;
        protected List<string> obj_name_listField;
        //
        // Constructors
        //

        public NsObjectNameListWithType() { }

        public NsObjectNameListWithType(System.Nullable<NsObjectType> obj_typeField, List<string> obj_name_listField)
        {
            // Stores the caller's list reference as is, so later changes to that list show through
            // this object.
            this.obj_typeField = obj_typeField;
            this.obj_name_listField = obj_name_listField;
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
                // Unpopulated fields throw on read instead of returning null.
                if (!IsPopulated(OBJ_TYPE))
                {
                    throw new MissingFieldException(OBJ_TYPE);
                }
                return this.obj_typeField;
            }
            set
            {
                // Setters throw once the object is read-only.
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsObjectNameListWithType).Name);
                this.obj_typeField = value;
            }
        }
        ///<summary>
        ///List of the object names.
        ///</summary> 
        [System.Xml.Serialization.XmlElement(ElementName = "obj_name_list", IsNullable = true, Order = 1)]
        public List<string> ObjNameList
        {
            get
            {
                if (!IsPopulated(OBJ_NAME_LIST))
                {
                    throw new MissingFieldException(OBJ_NAME_LIST);
                }
                // Returns the stored list itself, so a caller can change its contents even while
                // the object is read-only, because only reassignment is guarded.
                return this.obj_name_listField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsObjectNameListWithType).Name);
                this.obj_name_listField = value;
            }
        }
        //
        // Methods
        //

        public override bool Equals(object thatobject)
        {
            // Requires the exact same runtime type, so derived types never compare equal.
            if (thatobject == null || GetType() != thatobject.GetType())
            {
                return false;
            }
            NsObjectNameListWithType tp = ((NsObjectNameListWithType)thatobject);

            if (!CompareBaseTypes(this.obj_typeField, tp.obj_typeField))
            {
                return false;
            }
            // The list is compared through its field, so Equals does not throw if either side lacks
            // obj_name_list. List content is compared by the base helper, not by reference.
            if (!CompareListType<string>(this.obj_name_listField, tp.obj_name_listField))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// List&lt;T&gt; does not override GetHashCode and hashes by reference, so the list is left
        /// out of the hash. Objects that compare equal therefore hash the same.
        /// </summary>
        public override int GetHashCode()
        {
            var hash = new
            {
                obj_typeField
            };
            return hash.GetHashCode();
        }

        public override string ToString()
        {
            StringBuilder rc = new StringBuilder();
            appendFields(rc, StringConstants.STR_COMMA);
            return rc.ToString();
        }

        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
        {
            // Only populated fields appear in the output. The separator follows obj_type only.
            if (IsPopulated(OBJ_TYPE))
            {
                buffer.Append(OBJ_TYPE);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(obj_typeField != null ? obj_typeField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(OBJ_NAME_LIST))
            {
                buffer.Append(OBJ_NAME_LIST);
                buffer.Append(StringConstants.STR_equal);
                // List<T>.ToString yields the type name, so the names themselves are not listed in
                // the output.
                buffer.Append(obj_name_listField != null ? obj_name_listField.ToString() : StringConstants.STR_null);
            }
            return buffer;
        }
    }//end of class
}
