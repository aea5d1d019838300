/*
 * Carries one optional list of string codes behind the inherited populated and immutable checks.
 * The getter throws MissingFieldException for an unpopulated key, and the setter throws
 * ImmutableObjectException once the object is immutable. XmlSerializer writes each code in the
 * list as its own error_codes element.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
namespace PelreRix.WS.V1
{
    [Serializable]
    public class NsBulkVolSettingReturn:GroupMgmtObject
    {
        public static readonly string ERROR_CODES = "error_codes";
        /// <summary>
        /// The list is held by reference: the constructor, getter and setter store or return this
        /// same object without copying it. Changes a caller makes to the returned list therefore
        /// show up here even while IsImmutable is true, since only the setter checks it.
        /// </summary>
        protected List<string> error_codesField;

        public NsBulkVolSettingReturn() { }
        public NsBulkVolSettingReturn(List<string> error_codesField)
        {
            this.error_codesField = error_codesField;
        }
        /// <summary>
        /// XmlElement on a List makes XmlSerializer write each string as a separate error_codes
        /// element, with no wrapping element around them.
        /// </summary>
        [XmlElement(ElementName = "error_codes", IsNullable = true, Order = 0)]
         public  List<string> ErrorCodes
        {
            get
            {
                if (!IsPopulated(ERROR_CODES))
                {
                    throw new MissingFieldException(ERROR_CODES);
                }
                return error_codesField ;
            }
            
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsBulkVolSettingReturn).Name);
                }
                this.error_codesField = value;
            }
        }


        public override bool Equals(Object thatobject)
        {
            if (thatobject == null ||
                this.GetType() != thatobject.GetType())
            {
                return false;
            }
            NsBulkVolSettingReturn that = (NsBulkVolSettingReturn) thatobject;
            // Lists are compared by CompareListType instead of the base-type comparison used for
            // scalars. Reading the field means an unpopulated list does not throw.
            if (!(CompareListType(this.error_codesField, that.error_codesField))) 
            { 
                return false;
            }
            return true;
        }
        
        public override int GetHashCode()
        {
            // The List adds its element count, not its reference, so two lists holding the same
            // codes hash alike.
            return new { error_codesField = ListCountHash(error_codesField) }.GetHashCode();
        }
        
        public override String ToString()
        {
            StringBuilder sb = new StringBuilder();
            appendFields(sb, StringConstants.STR_COMMA);
            return sb.ToString();
        }
        
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
        {
            
            if (IsPopulated(ERROR_CODES))
            {
                buffer.Append(ERROR_CODES);
                buffer.Append(StringConstants.STR_equal);
                // List<string>.ToString returns the type's name, so this entry shows that name
                // rather than the codes themselves.
                buffer.Append(error_codesField != null ? error_codesField.ToString() : StringConstants.STR_null);
            }
            
            return buffer;
        }
    }
}
