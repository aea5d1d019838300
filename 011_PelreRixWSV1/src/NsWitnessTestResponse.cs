/*
 * Holds the result of a witness test as four nullable XML elements: the array name, the array
 * role, and the witness connectivity state and message. Each getter first asks the base class
 * whether its field is populated and throws MissingFieldException naming the field if not. Each
 * setter refuses writes once the base class reports the object immutable. The public string
 * constants serve both as the XML element names and as the keys passed to IsPopulated. Equals,
 * GetHashCode and ToString all read the backing fields, and ToString lists only the populated
 * ones.
 */
namespace PelreRix.WS.V1
{
    using System.Linq;

    using System;
    using System.Collections.Generic;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Text;
    using System.Web;
    
    [Serializable()]
    public class NsWitnessTestResponse : GroupMgmtObject
    {
        
        /// <summary>
        /// Each key has the same text as the ElementName on its property and is the key the getter
        /// and appendFields pass to IsPopulated, so a rename has to change the constant and the
        /// attribute together.
        /// </summary>
        public static readonly string ARRAY_NAME = "array_name";
        public static readonly string ROLE = "role";
        public static readonly string WITNESS_CONNECTIVITY_STATE = "witness_connectivity_state";
        public static readonly string WITNESS_CONNECTIVITY_MESSAGE = "witness_connectivity_message";
        
		/// <summary>
		/// List of properties valid for this class.
		/// Keep the string values same as the scma field values.
		/// </summary>
        protected System.String array_nameField;
        /// <summary>
        /// Nullable so a role that is absent or nil can be held; appendFields prints the null
        /// marker when it has no value.
        /// </summary>
        protected Nullable<NsArrayRole> roleField;
        protected System.String witness_connectivity_stateField;
        protected System.String witness_connectivity_messageField;
		#region Constructors
        public NsWitnessTestResponse() {}
        /// <summary>
        /// Assigns all four fields directly, without the IsImmutable check the setters make;
        /// whether they then count as populated is decided by IsPopulated, not by anything in this
        /// constructor.
        /// </summary>
        public NsWitnessTestResponse(System.String array_nameField,Nullable<NsArrayRole> roleField,System.String witness_connectivity_stateField,System.String witness_connectivity_messageField)
        {
            this.array_nameField = array_nameField;
            this.roleField = roleField;
            this.witness_connectivity_stateField = witness_connectivity_stateField;
            this.witness_connectivity_messageField = witness_connectivity_messageField;
        }
		#endregion
		#region Properties
        /// <summary>
        /// The array_name
		/// 
        /// </summary>
        [XmlElement(ElementName="array_name", IsNullable=true , Order=0)]
		public System.String ArrayName
        {
            // The populated check runs before the read, so a populated field holding null returns
            // null, while a field IsPopulated rejects throws instead.
            get{if(!IsPopulated(ARRAY_NAME))
                {
                    throw new MissingFieldException(ARRAY_NAME);
                }
                return array_nameField;}
            // The setter only checks IsImmutable and then stores the value, null included; it does
            // nothing else here to mark the field populated.
            set{if(IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsWitnessTestResponse).Name);
                }
                array_nameField = value;}
        }
        /// <summary>
        /// The role
		/// 
        /// </summary>
        [XmlElement(ElementName="role", IsNullable=true , Order=1)]
        public Nullable<NsArrayRole> Role
        {
            // Returns the Nullable itself, so a role that passes the populated check may still
            // come back without a value.
            get{if(!IsPopulated(ROLE))
                {
                    throw new MissingFieldException(ROLE);
                }
                return roleField;}
            set{if(IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsWitnessTestResponse).Name);
                }
                roleField = value;}
        }
        /// <summary>
        /// The witness_connectivity_state
		/// 
        /// </summary>
        [XmlElement(ElementName="witness_connectivity_state", IsNullable=true , Order=2)]
		public System.String WitnessConnectivityState
        {
            get{if(!IsPopulated(WITNESS_CONNECTIVITY_STATE))
                {
                    throw new MissingFieldException(WITNESS_CONNECTIVITY_STATE);
                }
                return witness_connectivity_stateField;}
            set{if(IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsWitnessTestResponse).Name);
                }
                witness_connectivity_stateField = value;}
        }
        /// <summary>
        /// The witness_connectivity_message
		/// 
        /// </summary>
        [XmlElement(ElementName="witness_connectivity_message", IsNullable=true , Order=3)]
		public System.String WitnessConnectivityMessage
        {
            get{if(!IsPopulated(WITNESS_CONNECTIVITY_MESSAGE))
                {
                    throw new MissingFieldException(WITNESS_CONNECTIVITY_MESSAGE);
                }
                return witness_connectivity_messageField;}
            set{if(IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsWitnessTestResponse).Name);
                }
                witness_connectivity_messageField = value;}
        }
		#endregion
		#region Format Methods
		#endregion
		#region Parsing Methods
		#endregion
		#region Override Methods
        /// <summary>
        /// Equals compares the backing fields, so an object with any of the four fields unpopulated
        /// does not make the comparison throw.
        /// </summary>
        public override bool Equals(object thatobject)
        {
            // Compares exact runtime types, so an instance of a derived class never equals an
            // NsWitnessTestResponse, even with identical fields.
            if(thatobject == null || GetType() != thatobject.GetType())
            {
                return false;
            }
            // Cast thatobject to its type.
            NsWitnessTestResponse _that = (NsWitnessTestResponse)thatobject;
            // Compare all fields
            if(!CompareBaseTypes(array_nameField,_that.array_nameField))
            {
                return false;
            }
            // The role is compared through CompareBaseTypes like the strings; fields are checked
            // in declaration order, and the first mismatch returns false without looking at the
            // rest.
            if(!CompareBaseTypes(this.roleField,_that.roleField))
            {
                return false;
            }
            if(!CompareBaseTypes(witness_connectivity_stateField,_that.witness_connectivity_stateField))
            {
                return false;
            }
            if(!CompareBaseTypes(witness_connectivity_messageField,_that.witness_connectivity_messageField))
            {
                return false;
            }
            return true;
        }
		/// <summary>
		/// Builds an anonymous object from the same four fields that Equals compares and returns
		/// its hash; anonymous-type hashing accepts null members.
		/// </summary>
		public override int GetHashCode()
		{
            // The hash reads raw fields and skips the populated check, so an object can be hashed
            // even when fields are unpopulated.
            return new{array_nameField, roleField, witness_connectivity_stateField, witness_connectivity_messageField}.GetHashCode();
		}
		/// <summary>
		/// Uses StringConstants.STR_COMMA as the separator; for example, with only role and
		/// witness_connectivity_message populated, the text is role, STR_equal, the role name,
		/// STR_COMMA, then witness_connectivity_message, STR_equal and the message.
		/// </summary>
		public override string ToString()
		{
            StringBuilder buffer = new StringBuilder();
            appendFields(buffer,StringConstants.STR_COMMA);
            return buffer.ToString();
		}
        
        /// <summary>
        /// Append only set fields to the buffer with the fieldSeparator
        /// </summary>
        /// <returns>reference to the StringBuilder buffer </returns>
        private StringBuilder appendFields(StringBuilder buffer,string FieldSeparator)
        {
            // check if array_name is populated
            if(IsPopulated(ARRAY_NAME))
            {
                buffer.Append(ARRAY_NAME);
                buffer.Append(StringConstants.STR_equal);
            buffer.Append((array_nameField != null ? array_nameField.ToString() : StringConstants.STR_null));            	
                buffer.Append(FieldSeparator);
            }
            // check if role is populated
            if(IsPopulated(ROLE))
            {
                buffer.Append(ROLE);
                buffer.Append(StringConstants.STR_equal);
            // Nullable<T>.ToString returns the enum value's own ToString, which is the member name
            // for a defined role.
            buffer.Append((roleField.HasValue ? roleField.ToString() : StringConstants.STR_null));            	
                buffer.Append(FieldSeparator);
            }
            // check if witness_connectivity_state is populated
            if(IsPopulated(WITNESS_CONNECTIVITY_STATE))
            {
                buffer.Append(WITNESS_CONNECTIVITY_STATE);
                buffer.Append(StringConstants.STR_equal);
            buffer.Append((witness_connectivity_stateField != null ? witness_connectivity_stateField.ToString() : StringConstants.STR_null));            	
                buffer.Append(FieldSeparator);
            }
            // check if witness_connectivity_message is populated
            if(IsPopulated(WITNESS_CONNECTIVITY_MESSAGE))
            {
                // This is the last field, so nothing is appended after its value.
                buffer.Append(WITNESS_CONNECTIVITY_MESSAGE);
                buffer.Append(StringConstants.STR_equal);
            buffer.Append((witness_connectivity_messageField != null ? witness_connectivity_messageField.ToString() : StringConstants.STR_null));            	
            }
            // Returns the buffer it was given, so a caller can keep appending to the same
            // StringBuilder.
            return buffer;
        }
		#endregion
    }
}
