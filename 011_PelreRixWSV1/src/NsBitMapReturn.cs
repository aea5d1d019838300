/*
 * Wraps one optional string behind the inherited populated and immutable checks. The getter throws
 * MissingFieldException unless BITMAP is populated, the setter throws ImmutableObjectException
 * once IsImmutable is true, and XmlSerializer writes the value as a single bitmap element, marked
 * nil when null.
 */
using System;
using System.Text;
using System.Xml.Serialization;
namespace PelreRix.WS.V1
{
    [Serializable]
    public class NsBitMapReturn:GroupMgmtObject
    {
        public static readonly string BITMAP = "bitmap";
        protected string bitmapField;

        public NsBitMapReturn() { }
        /// <summary>
        /// Stores the string directly, so it bypasses the setter's immutability check.
        /// </summary>
        public NsBitMapReturn(string bitmapField)
        {
            this.bitmapField = bitmapField;
        }
        [XmlElement(ElementName = "bitmap", IsNullable = true, Order = 0)]
         public  string Bitmap
        {
            get
            {
                if (!IsPopulated(BITMAP))
                {
                    throw new MissingFieldException(BITMAP);
                }
                return bitmapField ;
            }
            
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsBitMapReturn).Name);
                }
                this.bitmapField = value;
            }
        }


        public override bool Equals(Object thatobject)
        {
            if (thatobject == null ||
                this.GetType() != thatobject.GetType())
            {
                return false;
            }
            NsBitMapReturn that = (NsBitMapReturn) thatobject;
            // The raw fields are compared, so an unpopulated bitmap does not throw.
            if (!(CompareBaseTypes( (Object) this.bitmapField , (Object) that.bitmapField))) 
            { 
                return false;
            }
            return true;
        }
        
        public override int GetHashCode()
        {
            // Hashes a one-member anonymous object, which follows the string's value hash and
            // gives a fixed result for null instead of throwing.
            return new { bitmapField }.GetHashCode();
        }
        
        public override String ToString()
        {
            StringBuilder sb = new StringBuilder();
            appendFields(sb, StringConstants.STR_COMMA);
            return sb.ToString();
        }
        
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
        {
            
            // With one field there is no separator to append, so ToString returns either an empty
            // string or a single bitmap entry.
            if (IsPopulated(BITMAP))
            {
                buffer.Append(BITMAP);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(bitmapField != null ? bitmapField.ToString() : StringConstants.STR_null);
            }
            
            return buffer;
        }
    }
}
