/*
 * Describes a pinned volume by its id, its name and the size of its pinned cache in bytes,
 * serialized as the XML elements id, name and size_pinned_cache_bytes in that order. Each property
 * getter throws MissingFieldException for a field the base class does not report as populated.
 * Each setter throws ImmutableObjectException once IsImmutable returns true. Equals, GetHashCode
 * and ToString read the backing fields instead, so they work on partly populated objects, and
 * ToString prints only the populated fields through appendFields.
 */
using System;
using System.Text;
namespace PelreRix.WS.V1
{
    ///<summary>
    ///Pinned Volume Information
    ///</summary>
    [System.Serializable]
    public class NsPinnedVolumeInfo : GroupMgmtObject
    {
        //
        // Constants
        //
        ///<summary>
        ///Unique Identifier Constant available named as ID
        ///</summary>
        public static readonly string ID = "id";
        ///<summary>
        ///Name Constant available named as NAME
        ///</summary>
        public static readonly string NAME = "name";
        ///<summary>
        ///Size Constant available named as SIZE_PINNED_CACHE_BYTES
        ///</summary>
        public static readonly string SIZE_PINNED_CACHE_BYTES = "size_pinned_cache_bytes";
        //
        // Fields
        //
        protected string idField;
        protected string nameField;
        /// <summary>
        /// Nullable so the size can be absent. In ToString a null here prints as STR_null, whereas
        /// a size of zero prints as 0.
        /// </summary>
        protected System.Nullable<long> size_pinned_cache_bytesField;
        //
        // Constructors
        //

        public NsPinnedVolumeInfo() { }

        /// <summary>
        /// Copies the three arguments straight into the fields, bypassing the setters and their
        /// immutability check. No range check applies to the size, so a negative value is stored as
        /// given.
        /// </summary>
        public NsPinnedVolumeInfo(string idField, string nameField, System.Nullable<long> size_pinned_cache_bytesField)
        {
            this.idField = idField;
            this.nameField = nameField;
            this.size_pinned_cache_bytesField = size_pinned_cache_bytesField;
        }
        //
        // Properties
        //
        ///<summary>
        ///Unique Identifier
        ///</summary> 
        [System.Xml.Serialization.XmlElement(ElementName = "id", IsNullable = true, Order = 0)]
        public string Id
        {
            get
            {
                if (!IsPopulated(ID))
                {
                    throw new MissingFieldException(ID);
                }
                return this.idField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsPinnedVolumeInfo).Name);
                this.idField = value;
            }
        }
        ///<summary>
        ///Name
        ///</summary> 
        [System.Xml.Serialization.XmlElement(ElementName = "name", IsNullable = true, Order = 1)]
        public string Name
        {
            get
            {
                if (!IsPopulated(NAME))
                {
                    throw new MissingFieldException(NAME);
                }
                return this.nameField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsPinnedVolumeInfo).Name);
                this.nameField = value;
            }
        }
        ///<summary>
        ///Size(bytes)
        ///</summary> 
        [System.Xml.Serialization.XmlElement(ElementName = "size_pinned_cache_bytes", IsNullable = true, Order = 2)]
        public System.Nullable<long> SizePinnedCacheBytes
        {
            get
            {
                // The getter returns the nullable as it is, so a populated field can still yield
                // null, and callers must check HasValue before using it as a number.
                if (!IsPopulated(SIZE_PINNED_CACHE_BYTES))
                {
                    throw new MissingFieldException(SIZE_PINNED_CACHE_BYTES);
                }
                return this.size_pinned_cache_bytesField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsPinnedVolumeInfo).Name);
                this.size_pinned_cache_bytesField = value;
            }
        }
        //
        // Methods
        //

        public override bool Equals(object thatobject)
        {
            // Comparing with GetType rather than an is-check keeps Equals symmetric: a derived
            // instance never equals a base one with the same fields.
            if (thatobject == null || GetType() != thatobject.GetType())
            {
                return false;
            }
            NsPinnedVolumeInfo tp = ((NsPinnedVolumeInfo)thatobject);

            // All three fields are read directly, so an unpopulated field on either side does not
            // make Equals throw.
            if (!CompareBaseTypes(this.idField, tp.idField))
            {
                return false;
            }
            if (!CompareBaseTypes(this.nameField, tp.nameField))
            {
                return false;
            }
            if (!CompareBaseTypes(this.size_pinned_cache_bytesField, tp.size_pinned_cache_bytesField))
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            // The anonymous type combines all three field hashes, and any of them may be null
            // without throwing. A null size and a size of zero contribute the same hash value.
            var hash = new
            {
                idField,
                nameField,
                size_pinned_cache_bytesField 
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
            if (IsPopulated(ID))
            {
                buffer.Append(ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(idField != null ? idField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(NAME))
            {
                buffer.Append(NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(nameField != null ? nameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            // The size entry comes last, so no separator is appended after it. For a size of
            // 1048576 the entry reads size_pinned_cache_bytes, then STR_equal, then 1048576 from
            // long.ToString.
            if (IsPopulated(SIZE_PINNED_CACHE_BYTES))
            {
                buffer.Append(SIZE_PINNED_CACHE_BYTES);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(size_pinned_cache_bytesField != null ? size_pinned_cache_bytesField.ToString() : StringConstants.STR_null);
            }
            return buffer;
        }
    }//end of class
}
