using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

namespace PelreRix.WS.V1
{
    // The volume family is a collection of volumes that are related via snapshot-replica relationships in a 
    // tree. The first volume in the family has a parent id of null. All the other snapshot and volumes have 
    // parents that are also in the same tree/family. In addition to the fields describe in the volume object, 
    // the volume family has the following fields: 
    // 
    // - `volumes`: array of volume summaries denoting all the volumes in a family 
    // - `vol_usage_compressed_bytes`: Sum up the compressed bytes used by all the volumes in the family (i.e. 
    // volume usage) 
    // - `snap_usage_compressed_bytes`: Sum up the compressed bytes used by all the snapshots in the family (i.e. 
    // snapshot usage) 

    [Serializable]
    public class VolumeFamily : GroupMgmtObject
    {
        /// <summary>
        /// These names key the populated-field checks and are the element names written by
        /// ToString.
        /// </summary>
        public static readonly string ID = "id";
        public static readonly string POOL_ID = "pool_id";
        public static readonly string POOL_NAME = "pool_name";
        public static readonly string BLOCKSIZE = "blocksize";
        public static readonly string ROOT_VOL_NAME = "root_vol_name";
        public static readonly string VOLUMES = "volumes";
        public static readonly string VOL_USAGE_COMPRESSED_BYTES = "vol_usage_compressed_bytes";
        public static readonly string SNAP_USAGE_COMPRESSED_BYTES = "snap_usage_compressed_bytes";
        /// <summary>
        /// Backing fields. The getters return them only after IsPopulated reports the key, so a
        /// field that is present but null can be told apart from one that is absent.
        /// </summary>
        protected String idField;
        protected String pool_idField;
        protected String pool_nameField;
        protected Int64? blocksizeField;
        protected String root_vol_nameField;
        protected List<NsVolumeSummary> volumesField;
        protected Int64? vol_usage_compressed_bytesField;
        protected Int64? snap_usage_compressed_bytesField;

        /// <summary>
        /// Empty constructor for serializers.
        /// </summary>
        public VolumeFamily()
        {
        }

        /// <summary>
        /// Fills the backing fields directly, so no immutability check runs here.
        /// </summary>
        public
            VolumeFamily(
            string idField,
            string pool_idField,
            string pool_nameField,
            Int64? blocksizeField,
            string root_vol_nameField,
            List<NsVolumeSummary> volumesField,
            Int64? vol_usage_compressed_bytesField,
            Int64? snap_usage_compressed_bytesField)
        {
            this.idField = idField;
            this.pool_idField = pool_idField;
            this.pool_nameField = pool_nameField;
            this.blocksizeField = blocksizeField;
            this.root_vol_nameField = root_vol_nameField;
            this.volumesField = volumesField;
            this.vol_usage_compressed_bytesField = vol_usage_compressed_bytesField;
            this.snap_usage_compressed_bytesField = snap_usage_compressed_bytesField;
        }

        // random alphanumeric identifier
        [XmlElement(ElementName = "id", IsNullable = true, Order = 0)]
        public string Id
        {
            get
            {
                // Reading a field whose key was not populated throws MissingFieldException instead
                // of returning null.
                if(!IsPopulated(ID)) throw new MissingFieldException( ID );
                return idField;
            }
            set
            {
                // Once the object reports itself immutable, any setter throws
                // ImmutableObjectException.
                if(IsImmutable()) throw new ImmutableObjectException( typeof(VolumeFamily).Name );
                idField = value;
            }
        }

        // id of the pool the volume resides in 
        [XmlElement(ElementName = "pool_id", IsNullable = true, Order = 1)]
        public string PoolId
        {
            get
            {
                if(!IsPopulated(POOL_ID)) throw new MissingFieldException( POOL_ID );
                return pool_idField;
            }
            set
            {
                if(IsImmutable()) throw new ImmutableObjectException( typeof(VolumeFamily).Name );
                pool_idField = value;
            }
        }

        // name of the pool the volume resides in 
        [XmlElement(ElementName = "pool_name", IsNullable = true, Order = 2)]
        public string PoolName
        {
            get
            {
                if(!IsPopulated(POOL_NAME)) throw new MissingFieldException( POOL_NAME );
                return pool_nameField;
            }
            set
            {
                if(IsImmutable()) throw new ImmutableObjectException( typeof(VolumeFamily).Name );
                pool_nameField = value;
            }
        }

        // the logical block size (in bytes)
        [XmlElement(ElementName = "blocksize", IsNullable = true, Order = 3)]
        public Int64? Blocksize
        {
            get
            {
                if(!IsPopulated(BLOCKSIZE)) throw new MissingFieldException( BLOCKSIZE );
                return blocksizeField;
            }
            set
            {
                if(IsImmutable()) throw new ImmutableObjectException( typeof(VolumeFamily).Name );
                blocksizeField = value;
            }
        }

        // volume name 
        [XmlElement(ElementName = "root_vol_name", IsNullable = true, Order = 4)]
        public string RootVolName
        {
            get
            {
                if(!IsPopulated(ROOT_VOL_NAME)) throw new MissingFieldException( ROOT_VOL_NAME );
                return root_vol_nameField;
            }
            set
            {
                if(IsImmutable()) throw new ImmutableObjectException( typeof(VolumeFamily).Name );
                root_vol_nameField = value;
            }
        }

        /// <summary>
        /// Summaries of every volume in the family. A null list is allowed when the element is
        /// present but empty of value.
        /// </summary>
        [XmlElement(ElementName = "volumes", IsNullable = true, Order = 5)]
        public List<NsVolumeSummary> Volumes
        {
            get
            {
                if(!IsPopulated(VOLUMES)) throw new MissingFieldException( VOLUMES );
                return volumesField;
            }
            set
            {
                if(IsImmutable()) throw new ImmutableObjectException( typeof(VolumeFamily).Name );
                volumesField = value;
            }
        }

        // Sum up the compressed bytes used by all the volumes in the family 
        [XmlElement(ElementName = "vol_usage_compressed_bytes", IsNullable = true, Order = 6)]
        public Int64? VolUsageCompressedBytes
        {
            get
            {
                if(!IsPopulated(VOL_USAGE_COMPRESSED_BYTES)) throw new MissingFieldException( VOL_USAGE_COMPRESSED_BYTES );
                return vol_usage_compressed_bytesField;
            }
            set
            {
                if(IsImmutable()) throw new ImmutableObjectException( typeof(VolumeFamily).Name );
                vol_usage_compressed_bytesField = value;
            }
        }

        // Sum up the compressed bytes used by all the snapshots in the family 
        [XmlElement(ElementName = "snap_usage_compressed_bytes", IsNullable = true, Order = 7)]
        public Int64? SnapUsageCompressedBytes
        {
            get
            {
                if(!IsPopulated(SNAP_USAGE_COMPRESSED_BYTES)) throw new MissingFieldException( SNAP_USAGE_COMPRESSED_BYTES );
                return snap_usage_compressed_bytesField;
            }
            set
            {
                if(IsImmutable()) throw new ImmutableObjectException( typeof(VolumeFamily).Name );
                snap_usage_compressed_bytesField = value;
            }
        }

        /// <summary>
        /// Compares the backing fields, so comparing objects with an unpopulated field does not
        /// throw. The exact type check makes a subclass never equal to its base.
        /// </summary>
        public override bool Equals(object thatobject)
        {
            if(null == thatobject) return false;
            if(GetType() != thatobject.GetType()) return false;

            VolumeFamily that = (VolumeFamily) thatobject;

            if(!CompareBaseTypes(idField, that.idField)) return false;
            if(!CompareBaseTypes(pool_idField, that.pool_idField)) return false;
            if(!CompareBaseTypes(pool_nameField, that.pool_nameField)) return false;
            if(!CompareBaseTypes(blocksizeField, that.blocksizeField)) return false;
            if(!CompareBaseTypes(root_vol_nameField, that.root_vol_nameField)) return false;
            // The volumes lists are compared with CompareListType instead of by reference.
            if(!CompareListType<NsVolumeSummary>(volumesField, that.volumesField)) return false;
            if(!CompareBaseTypes(vol_usage_compressed_bytesField, that.vol_usage_compressed_bytesField)) return false;
            if(!CompareBaseTypes(snap_usage_compressed_bytesField, that.snap_usage_compressed_bytesField)) return false;

            return true;
        }

        /// <summary>
        /// Hashes the raw fields, so it does not check population. The list is hashed by its element
        /// count, so two objects that are equal under Equals hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return new {idField, pool_idField, pool_nameField, blocksizeField, root_vol_nameField, volumesField = ListCountHash(volumesField), vol_usage_compressed_bytesField, snap_usage_compressed_bytesField}.GetHashCode();
        }

        public override string ToString()
        {
            StringBuilder buff = new StringBuilder();
            appendFields(buff,StringConstants.STR_COMMA);
            return buff.ToString();
        }

        /// <summary>
        /// Writes only populated fields as key=value pairs separated by FieldSeparator. For
        /// example, with only id "a1" and pool_name "p" populated, the output is
        /// "id=a1,pool_name=p," with the comma constant as separator.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
        {
            if(IsPopulated(ID))
            {
                buffer.Append(ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(null != idField ? idField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if(IsPopulated(POOL_ID))
            {
                buffer.Append(POOL_ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(null != pool_idField ? pool_idField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if(IsPopulated(POOL_NAME))
            {
                buffer.Append(POOL_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(null != pool_nameField ? pool_nameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if(IsPopulated(BLOCKSIZE))
            {
                buffer.Append(BLOCKSIZE);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(null != blocksizeField ? blocksizeField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if(IsPopulated(ROOT_VOL_NAME))
            {
                buffer.Append(ROOT_VOL_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(null != root_vol_nameField ? root_vol_nameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            // List.ToString prints the type name, not the summaries.
            if(IsPopulated(VOLUMES))
            {
                buffer.Append(VOLUMES);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(null != volumesField ? volumesField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if(IsPopulated(VOL_USAGE_COMPRESSED_BYTES))
            {
                buffer.Append(VOL_USAGE_COMPRESSED_BYTES);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(null != vol_usage_compressed_bytesField ? vol_usage_compressed_bytesField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            // The last field has no trailing separator. Earlier fields always have one, so the
            // output ends with a separator when this field is absent.
            if(IsPopulated(SNAP_USAGE_COMPRESSED_BYTES))
            {
                buffer.Append(SNAP_USAGE_COMPRESSED_BYTES);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(null != snap_usage_compressed_bytesField ? snap_usage_compressed_bytesField.ToString() : StringConstants.STR_null);
            }

            return buffer;
        }
    }
}
