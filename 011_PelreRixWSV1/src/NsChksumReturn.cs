/*
 * Wraps one optional string behind the inherited populated and immutable checks. The getter throws
 * MissingFieldException unless CKSUM is populated, and the setter throws ImmutableObjectException
 * once IsImmutable is true. XmlSerializer writes the value as a single cksum element.
 */
using System;
using System.Text;
using System.Xml.Serialization;
namespace PelreRix.WS.V1
{
    [Serializable]
    public class NsChksumReturn:GroupMgmtObject
    {
        public static readonly string CKSUM = "cksum";
        protected string cksumField;

        public NsChksumReturn() { }
        /// <summary>
        /// Stores the string directly, skipping the setter's immutability check.
        /// </summary>
        public NsChksumReturn(string cksumField)
        {
            this.cksumField = cksumField;
        }
        /// <summary>
        /// The only element, at Order 0. IsNullable = true writes a null value as an xsi:nil
        /// element.
        /// </summary>
        [XmlElement(ElementName = "cksum", IsNullable = true, Order = 0)]
         public  string Cksum
        {
            get
            {
                if (!IsPopulated(CKSUM))
                {
                    throw new MissingFieldException(CKSUM);
                }
                return cksumField ;
            }
            
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsChksumReturn).Name);
                }
                this.cksumField = value;
            }
        }


        public override bool Equals(Object thatobject)
        {
            if (thatobject == null ||
                this.GetType() != thatobject.GetType())
            {
                return false;
            }
            NsChksumReturn that = (NsChksumReturn) thatobject;
            // The raw field is compared on both sides, so an unpopulated checksum does not make Equals throw.
            if (!(CompareBaseTypes( (Object) this.cksumField , (Object) that.cksumField))) 
            { 
                return false;
            }
            return true;
        }
        
        public override int GetHashCode()
        {
            // Follows the string's value hash, so equal checksum strings hash alike and null does
            // not throw.
            return new { cksumField }.GetHashCode();
        }
        
        public override String ToString()
        {
            StringBuilder sb = new StringBuilder();
            appendFields(sb, StringConstants.STR_COMMA);
            return sb.ToString();
        }
        
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
        {
            
            // A single field means no separator is appended, so ToString gives an empty string or
            // one cksum entry.
            if (IsPopulated(CKSUM))
            {
                buffer.Append(CKSUM);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(cksumField != null ? cksumField.ToString() : StringConstants.STR_null);
            }
            
            return buffer;
        }
    }
}
