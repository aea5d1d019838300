/*
 * Holds an object name together with a source owner and a destination owner as a serializable
 * record whose three string fields travel as the XML elements obj_name, src_owner and dst_owner,
 * in that order. Reads go through properties that throw MissingFieldException unless the base
 * class reports the field as populated. Writes throw ImmutableObjectException once IsImmutable
 * returns true. Equals, GetHashCode and ToString work from the backing fields, so they can run on
 * a partly filled object, and ToString lists only the populated fields through appendFields.
 */
using System;
using System.Text;
namespace PelreRix.WS.V1
{
    ///<summary>
    ///Object Owner Pair
    ///</summary>
    [System.Serializable]
    public class NsObjectOwnerPair : GroupMgmtObject
    {
        //
        // Constants
        //
        ///<summary>
        ///Name of the Object Constant available named as OBJ_NAME
        ///</summary>
        public static readonly string OBJ_NAME = "obj_name";
        ///<summary>
        ///Source Owner of the Object. Constant available named as SRC_OWNER
        ///</summary>
        public static readonly string SRC_OWNER = "src_owner";
        ///<summary>
        ///Destination Owner. Constant available named as DST_OWNER
        ///</summary>
        public static readonly string DST_OWNER = "dst_owner";
        //
        // Fields
        //
        protected string obj_nameField;
        protected string src_ownerField;
        protected string dst_ownerField;
        //
        // Constructors
        //

        public NsObjectOwnerPair() { }

        /// <summary>
        /// Assigns the three fields directly rather than through the setters, so no IsImmutable
        /// check runs here and a null argument is stored as given.
        /// </summary>
        public NsObjectOwnerPair(string obj_nameField, string src_ownerField, string dst_ownerField)
        {
            this.obj_nameField = obj_nameField;
            this.src_ownerField = src_ownerField;
            this.dst_ownerField = dst_ownerField;
        }
        //
        // Properties
        //
        ///<summary>
        ///Name of the Object
        ///</summary> 
        [System.Xml.Serialization.XmlElement(ElementName = "obj_name", IsNullable = true, Order = 0)]
        public string ObjName
        {
            // The key passed to IsPopulated is the same string as the XML element name, obj_name.
            // A field that holds null but counts as populated returns null rather than throwing.
            get
            {
                if (!IsPopulated(OBJ_NAME))
                {
                    throw new MissingFieldException(OBJ_NAME);
                }
                return this.obj_nameField;
            }
            set
            {
                // The exception carries only the class name, not the field name, so all three
                // setters report the same text.
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsObjectOwnerPair).Name);
                this.obj_nameField = value;
            }
        }
        ///<summary>
        ///Source Owner of the Object
        ///</summary> 
        [System.Xml.Serialization.XmlElement(ElementName = "src_owner", IsNullable = true, Order = 1)]
        public string SrcOwner
        {
            get
            {
                if (!IsPopulated(SRC_OWNER))
                {
                    throw new MissingFieldException(SRC_OWNER);
                }
                return this.src_ownerField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsObjectOwnerPair).Name);
                this.src_ownerField = value;
            }
        }
        ///<summary>
        ///Destination Owner.
        ///</summary> 
        [System.Xml.Serialization.XmlElement(ElementName = "dst_owner", IsNullable = true, Order = 2)]
        public string DstOwner
        {
            get
            {
                if (!IsPopulated(DST_OWNER))
                {
                    throw new MissingFieldException(DST_OWNER);
                }
                return this.dst_ownerField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsObjectOwnerPair).Name);
                this.dst_ownerField = value;
            }
        }
        //
        // Methods
        //

        public override bool Equals(object thatobject)
        {
            // Comparing with GetType, not an is-check, means an instance of a derived class never
            // equals an NsObjectOwnerPair, even when the fields match.
            if (thatobject == null || GetType() != thatobject.GetType())
            {
                return false;
            }
            NsObjectOwnerPair tp = ((NsObjectOwnerPair)thatobject);

            // Each field is read directly, so Equals does not throw when a field is not populated
            // on either object.
            if (!CompareBaseTypes(this.obj_nameField, tp.obj_nameField))
            {
                return false;
            }
            if (!CompareBaseTypes(this.src_ownerField, tp.src_ownerField))
            {
                return false;
            }
            if (!CompareBaseTypes(this.dst_ownerField, tp.dst_ownerField))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Uses the raw fields so hashing never throws. Equal strings hash equally, which keeps
        /// this consistent with a value comparison of the fields.
        /// </summary>
        public override int GetHashCode()
        {
            // Anonymous type hashing combines the three values in declaration order and accepts
            // null strings, so a pair with every field null still yields a hash.
            var hash = new
            {
                obj_nameField,
                src_ownerField,
                dst_ownerField 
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
        /// Appends entries in the fixed order obj_name, src_owner, dst_owner, each written as the
        /// key, then STR_equal, then the value, with STR_null for a null value. The separator
        /// follows the first two entries but not dst_owner. With all three populated, the output
        /// ends with the destination owner and no trailing separator.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
        {
            if (IsPopulated(OBJ_NAME))
            {
                buffer.Append(OBJ_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(obj_nameField != null ? obj_nameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(SRC_OWNER))
            {
                buffer.Append(SRC_OWNER);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(src_ownerField != null ? src_ownerField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(DST_OWNER))
            {
                buffer.Append(DST_OWNER);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(dst_ownerField != null ? dst_ownerField.ToString() : StringConstants.STR_null);
            }
            return buffer;
        }
    }//end of class
}
