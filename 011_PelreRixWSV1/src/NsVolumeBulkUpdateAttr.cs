/*
 * Holds an id, a folder id and a nullable online flag, each read through an IsPopulated check and
 * written through an IsImmutable check. Equality and hashing use the raw fields, and ToString
 * shows populated keys only.
 */
using System;
using System.Text;
using System.Xml.Serialization;
namespace PelreRix.WS.V1
{
    [Serializable]
    public class NsVolumeBulkUpdateAttr  :GroupMgmtObject
    {    
        public static readonly string ID = "id";   
        public static readonly string FOLDER_ID = "folder_id";   
        public static readonly string ONLINE = "online";
		
        public NsVolumeBulkUpdateAttr()
        {
        }

        /// <summary>
        /// Stores the three values directly in the fields, bypassing the setters' immutability
        /// check; none of the keys is marked populated here.
        /// </summary>
        public NsVolumeBulkUpdateAttr(string idField,
            string folder_idField,
            bool? onlineField)
        {
            this.idField = idField;
            this.folder_idField = folder_idField;
            this.onlineField = onlineField;
        }
                                	
        protected string idField;
                        [XmlElement(ElementName = "id", IsNullable = true, Order = 0)]
        public string Id
        {   get
            {
                // Throws MissingFieldException(ID) when the key is not populated; a populated id
                // may still be null.
                if (!IsPopulated(ID))
                    throw new MissingFieldException(ID);
                return idField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsVolumeBulkUpdateAttr).Name);
                this.idField = value;
            }
        }	
        
        protected string folder_idField;
                        [XmlElement(ElementName = "folder_id", IsNullable = true, Order = 1)]
        public string FolderId
        {   get
            {
                if (!IsPopulated(FOLDER_ID))
                    throw new MissingFieldException(FOLDER_ID);
                return folder_idField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsVolumeBulkUpdateAttr).Name);
                this.folder_idField = value;
            }
        }	
        
        /// <summary>
        /// A three-state flag: once populated it can read true, false or null, and ToString prints
        /// these as True, False and STR_null.
        /// </summary>
        protected bool? onlineField;
                        [XmlElement(ElementName = "online", IsNullable = true, Order = 2)]
        public bool? Online
        {   get
            {
                if (!IsPopulated(ONLINE))
                    throw new MissingFieldException(ONLINE);
                return onlineField;
            }
            set
            {
                // The check runs before the assignment, so a refused write leaves onlineField
                // unchanged.
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsVolumeBulkUpdateAttr).Name);
                this.onlineField = value;
            }
        }	
        #region Object.Equals()/Object.GetHashCode/Object.ToString() Overrides

        /// <summary>
        /// Reading the backing fields means Equals does not throw if any field is unpopulated on
        /// either side.
        /// </summary>
        public override bool Equals(object thatobject)
        {
            if (thatobject == null || GetType() != thatobject.GetType())
                return false;

            NsVolumeBulkUpdateAttr other = (NsVolumeBulkUpdateAttr)thatobject;
            // Compared in declaration order, stopping at the first field that differs.
            if (!CompareBaseTypes(idField, other.idField))
            {
                return false;
            }
            if (!CompareBaseTypes(folder_idField, other.folder_idField))
            {
                return false;
            }
            if (!CompareBaseTypes(onlineField, other.onlineField))
            {
                return false;
            }
            return true;
        }

        public override int GetHashCode()
        {
            // Hashes the same three fields Equals compares, so equal objects hash alike. Any
            // successful setter call can change the value, so change an instance only while it is
            // not a key in a hashed collection.
            return new { idField, folder_idField, onlineField }.GetHashCode();
        }

        public override string ToString()
        {
            StringBuilder buffer = new StringBuilder();
            appendFields(buffer, StringConstants.STR_COMMA);
            return buffer.ToString();
        }

        /// <summary>
        /// Example: id populated with v1, online populated with false and folder_id not populated
        /// gives id, STR_equal, v1, STR_COMMA, online, STR_equal, False. With only FOLDER_ID
        /// populated the text ends with STR_COMMA.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
        {
            if (IsPopulated(ID))
            {
                buffer.Append(ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(idField != null ? idField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(FOLDER_ID))
            {
                buffer.Append(FOLDER_ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(folder_idField != null ? folder_idField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(ONLINE))
            {
                buffer.Append(ONLINE);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(onlineField != null ? onlineField.ToString() : StringConstants.STR_null);
            }
            return buffer;
        }
        #endregion /Object.Equals()/Object.GetHashCode/Object.ToString() Overrides
    }
}
