/*
 * Holds a pair of string names, each read only when IsPopulated reports its key and written only
 * while IsImmutable reports false. Equality and hashing use both raw fields, and ToString is
 * limited to populated keys.
 */
using System;
using System.Text;
using System.Xml.Serialization;
namespace PelreRix.WS.V1
{
    [Serializable]
    public class NsVolAndSnapName  :GroupMgmtObject
    {    
        public static readonly string VOL_NAME = "vol_name";   
        public static readonly string SNAP_NAME = "snap_name";
		
        public NsVolAndSnapName()
        {
        }

        /// <summary>
        /// Assigns both fields directly, so the setters' immutability check does not run, and
        /// whether the getters succeed is left to IsPopulated.
        /// </summary>
        public NsVolAndSnapName(string vol_nameField,
            string snap_nameField)
        {
            this.vol_nameField = vol_nameField;
            this.snap_nameField = snap_nameField;
        }
                                	
        protected string vol_nameField;
                        [XmlElement(ElementName = "vol_name", IsNullable = true, Order = 0)]
        public string VolName
        {   get
            {
                // Example: an object whose VOL_NAME key is not populated throws
                // MissingFieldException(VOL_NAME) here, even if vol_nameField holds a string from
                // the constructor.
                if (!IsPopulated(VOL_NAME))
                    throw new MissingFieldException(VOL_NAME);
                return vol_nameField;
            }
            set
            {
                // XmlSerializer writes through this setter when reading XML, so that path is
                // subject to the immutability check, unlike the two-argument constructor.
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsVolAndSnapName).Name);
                this.vol_nameField = value;
            }
        }	
        
        protected string snap_nameField;
                        [XmlElement(ElementName = "snap_name", IsNullable = true, Order = 1)]
        public string SnapName
        {   get
            {
                if (!IsPopulated(SNAP_NAME))
                    throw new MissingFieldException(SNAP_NAME);
                return snap_nameField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsVolAndSnapName).Name);
                this.snap_nameField = value;
            }
        }	
        #region Object.Equals()/Object.GetHashCode/Object.ToString() Overrides

        /// <summary>
        /// Compares the raw fields whether or not they are populated, matching GetHashCode.
        /// </summary>
        public override bool Equals(object thatobject)
        {
            if (thatobject == null || GetType() != thatobject.GetType())
                return false;

            NsVolAndSnapName other = (NsVolAndSnapName)thatobject;
            if (!CompareBaseTypes(vol_nameField, other.vol_nameField))
            {
                return false;
            }
            if (!CompareBaseTypes(snap_nameField, other.snap_nameField))
            {
                return false;
            }
            return true;
        }

        public override int GetHashCode()
        {
            // Hashes exactly the two fields Equals compares, so equal objects get equal hashes;
            // any successful setter call can change the result.
            return new { vol_nameField, snap_nameField }.GetHashCode();
        }

        public override string ToString()
        {
            StringBuilder buffer = new StringBuilder();
            appendFields(buffer, StringConstants.STR_COMMA);
            return buffer.ToString();
        }

        /// <summary>
        /// Example: both keys populated with a and b gives vol_name, STR_equal, a, STR_COMMA,
        /// snap_name, STR_equal, b. With only VOL_NAME populated the text ends with STR_COMMA, and
        /// with neither populated it is empty.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
        {
            if (IsPopulated(VOL_NAME))
            {
                buffer.Append(VOL_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(vol_nameField != null ? vol_nameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(SNAP_NAME))
            {
                buffer.Append(SNAP_NAME);
                buffer.Append(StringConstants.STR_equal);
                // A populated but null snap name prints STR_null.
                buffer.Append(snap_nameField != null ? snap_nameField.ToString() : StringConstants.STR_null);
            }
            return buffer;
        }
        #endregion /Object.Equals()/Object.GetHashCode/Object.ToString() Overrides
    }
}
