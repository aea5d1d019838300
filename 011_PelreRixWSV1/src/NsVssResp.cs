namespace PelreRix.WS.V1
{
    using System.Linq;

    using System;
    using System.Collections.Generic;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Text;
    using System.Web;
    
    /// <summary>
    /// Reply from the snapshot service carrying an error code and its message. Each property getter
    /// throws until its field is populated, and each setter throws once the object is immutable.
    /// </summary>
    [Serializable()]
    public class NsVssResp : GroupMgmtObject
    {
        
        /// <summary>
        /// These names match the XML element names and are also the keys passed to IsPopulated, so
        /// changing one breaks both lookup and serialization.
        /// </summary>
        public static readonly string VSS_ERROR = "vss_error";
        public static readonly string VSS_ERROR_MESSAGE = "vss_error_message";
        
		/// <summary>
		/// List of properties valid for this class.
		/// Keep the string values same as the scma field values.
		/// </summary>
        protected System.String vss_errorField;
        protected System.String vss_error_messageField;
		#region Constructors
        public NsVssResp() {}
        /// <summary>
        /// Assigns the backing fields directly, so the immutability check in the setters is not
        /// applied here.
        /// </summary>
        public NsVssResp(System.String vss_errorField,System.String vss_error_messageField)
        {
            this.vss_errorField = vss_errorField;
            this.vss_error_messageField = vss_error_messageField;
        }
		#endregion
		#region Properties
        /// <summary>
        /// The vss_error
		/// 
        /// </summary>
        [XmlElement(ElementName="vss_error", IsNullable=true , Order=0)]
		public System.String VssError
        {
            // Reading an unpopulated field raises MissingFieldException rather than returning
            // null, so callers must not read fields the reply did not carry.
            get{if(!IsPopulated(VSS_ERROR))
                {
                    throw new MissingFieldException(VSS_ERROR);
                }
                return vss_errorField;}
            // The check runs before assignment, so a rejected write leaves the old value in place.
            set{if(IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsVssResp).Name);
                }
                vss_errorField = value;}
        }
        /// <summary>
        /// The vss_error_message
		/// 
        /// </summary>
        [XmlElement(ElementName="vss_error_message", IsNullable=true , Order=1)]
		public System.String VssErrorMessage
        {
            get{if(!IsPopulated(VSS_ERROR_MESSAGE))
                {
                    throw new MissingFieldException(VSS_ERROR_MESSAGE);
                }
                return vss_error_messageField;}
            set{if(IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsVssResp).Name);
                }
                vss_error_messageField = value;}
        }
		#endregion
		#region Format Methods
		#endregion
		#region Parsing Methods
		#endregion
		#region Override Methods
        /// <summary>
        /// Reads the backing fields, so comparing objects where either side lacks a populated field
        /// does not throw.
        /// </summary>
        public override bool Equals(object thatobject)
        {
            // An exact type match is required, so a subclass instance never equals a base instance
            // even with equal fields.
            if(thatobject == null || GetType() != thatobject.GetType())
            {
                return false;
            }
            // Cast thatobject to its type.
            NsVssResp _that = (NsVssResp)thatobject;
            // Compare all fields
            if(!CompareBaseTypes(vss_errorField,_that.vss_errorField))
            {
                return false;
            }
            if(!CompareBaseTypes(vss_error_messageField,_that.vss_error_messageField))
            {
                return false;
            }
            return true;
        }
		public override int GetHashCode()
		{
            // Hashes the raw fields without the populated check, so hashing never throws.
            return new{vss_errorField, vss_error_messageField}.GetHashCode();
		}
		public override string ToString()
		{
            StringBuilder buffer = new StringBuilder();
            // Output lists only populated fields in declaration order, joined by commas, for
            // example "vss_error=E1,vss_error_message=Failed".
            appendFields(buffer,StringConstants.STR_COMMA);
            return buffer.ToString();
		}
        
        /// <summary>
        /// Append only set fields to the buffer with the fieldSeparator
        /// </summary>
        /// <returns>reference to the StringBuilder buffer </returns>
        private StringBuilder appendFields(StringBuilder buffer,string FieldSeparator)
        {
            // check if vss_error is populated
            if(IsPopulated(VSS_ERROR))
            {
                buffer.Append(VSS_ERROR);
                buffer.Append(StringConstants.STR_equal);
            // A populated but null value prints as StringConstants.STR_null, so it can be told
            // apart from a field that was never supplied.
            buffer.Append((vss_errorField != null ? vss_errorField.ToString() : StringConstants.STR_null));            	
                buffer.Append(FieldSeparator);
            }
            // check if vss_error_message is populated
            if(IsPopulated(VSS_ERROR_MESSAGE))
            {
                buffer.Append(VSS_ERROR_MESSAGE);
                buffer.Append(StringConstants.STR_equal);
            buffer.Append((vss_error_messageField != null ? vss_error_messageField.ToString() : StringConstants.STR_null));            	
            }
            return buffer;
        }
		#endregion
    }
}
