/*
 * Carries three string fields, a NIC and a local and a remote IP address, each written as a
 * nullable XML element in the order nic, local_ipaddr, remote_ipaddr. Reads go through the base
 * class's populated check and throw MissingFieldException with the field's key when it fails.
 * Writes throw ImmutableObjectException with the class name once IsImmutable reports true.
 * Equality, hashing and the text form all use the same three backing fields, and the text form
 * shows only populated ones.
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
    public class NsZeroConfIPAddr : GroupMgmtObject
    {
        
        /// <summary>
        /// Each key matches its property's ElementName and is also the key handed to IsPopulated,
        /// so both must change together.
        /// </summary>
        public static readonly string NIC = "nic";
        public static readonly string LOCAL_IPADDR = "local_ipaddr";
        public static readonly string REMOTE_IPADDR = "remote_ipaddr";
        
		/// <summary>
		/// List of properties valid for this class.
		/// Keep the string values same as the scma field values.
		/// </summary>
        protected System.String nicField;
        protected System.String local_ipaddrField;
        protected System.String remote_ipaddrField;
		#region Constructors
        public NsZeroConfIPAddr() {}
        /// <summary>
        /// Stores the three values directly, with no IsImmutable check and nothing here that marks
        /// them populated.
        /// </summary>
        public NsZeroConfIPAddr(System.String nicField,System.String local_ipaddrField,System.String remote_ipaddrField)
        {
            this.nicField = nicField;
            this.local_ipaddrField = local_ipaddrField;
            this.remote_ipaddrField = remote_ipaddrField;
        }
		#endregion
		#region Properties
        /// <summary>
        /// The nic
		/// 
        /// </summary>
        [XmlElement(ElementName="nic", IsNullable=true , Order=0)]
		public System.String Nic
        {
            // A populated field that holds null returns null; only a field IsPopulated rejects
            // throws.
            get{if(!IsPopulated(NIC))
                {
                    throw new MissingFieldException(NIC);
                }
                return nicField;}
            // Stores any string as given, including null; nothing here checks that the text is an
            // IP address.
            set{if(IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsZeroConfIPAddr).Name);
                }
                nicField = value;}
        }
        /// <summary>
        /// The local_ipaddr
		/// 
        /// </summary>
        [XmlElement(ElementName="local_ipaddr", IsNullable=true , Order=1)]
		public System.String LocalIpaddr
        {
            get{if(!IsPopulated(LOCAL_IPADDR))
                {
                    throw new MissingFieldException(LOCAL_IPADDR);
                }
                return local_ipaddrField;}
            set{if(IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsZeroConfIPAddr).Name);
                }
                local_ipaddrField = value;}
        }
        /// <summary>
        /// The remote_ipaddr
		/// 
        /// </summary>
        [XmlElement(ElementName="remote_ipaddr", IsNullable=true , Order=2)]
		public System.String RemoteIpaddr
        {
            get{if(!IsPopulated(REMOTE_IPADDR))
                {
                    throw new MissingFieldException(REMOTE_IPADDR);
                }
                return remote_ipaddrField;}
            set{if(IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsZeroConfIPAddr).Name);
                }
                remote_ipaddrField = value;}
        }
		#endregion
		#region Format Methods
		#endregion
		#region Parsing Methods
		#endregion
		#region Override Methods
        /// <summary>
        /// All three fields are read directly, so an unpopulated field on either object does not
        /// make Equals throw.
        /// </summary>
        public override bool Equals(object thatobject)
        {
            // Requires the exact same runtime type, so a derived-class instance with equal fields
            // still compares unequal.
            if(thatobject == null || GetType() != thatobject.GetType())
            {
                return false;
            }
            // Cast thatobject to its type.
            NsZeroConfIPAddr _that = (NsZeroConfIPAddr)thatobject;
            // Compare all fields
            if(!CompareBaseTypes(nicField,_that.nicField))
            {
                return false;
            }
            if(!CompareBaseTypes(local_ipaddrField,_that.local_ipaddrField))
            {
                return false;
            }
            if(!CompareBaseTypes(remote_ipaddrField,_that.remote_ipaddrField))
            {
                return false;
            }
            return true;
        }
		/// <summary>
		/// Hashes an anonymous object built from the three fields Equals compares; null members are
		/// allowed in anonymous-type hashing.
		/// </summary>
		public override int GetHashCode()
		{
            return new{nicField, local_ipaddrField, remote_ipaddrField}.GetHashCode();
		}
		public override string ToString()
		{
            StringBuilder buffer = new StringBuilder();
            // With all three fields populated the text is nic, STR_equal, the NIC, STR_COMMA,
            // local_ipaddr, STR_equal, the local address, STR_COMMA, remote_ipaddr, STR_equal, the
            // remote address; the last field adds no separator.
            appendFields(buffer,StringConstants.STR_COMMA);
            return buffer.ToString();
		}
        
        /// <summary>
        /// Append only set fields to the buffer with the fieldSeparator
        /// </summary>
        /// <returns>reference to the StringBuilder buffer </returns>
        private StringBuilder appendFields(StringBuilder buffer,string FieldSeparator)
        {
            // check if nic is populated
            if(IsPopulated(NIC))
            {
                buffer.Append(NIC);
                buffer.Append(StringConstants.STR_equal);
            // A populated field holding null is printed as StringConstants.STR_null rather than
            // being skipped.
            buffer.Append((nicField != null ? nicField.ToString() : StringConstants.STR_null));            	
                buffer.Append(FieldSeparator);
            }
            // check if local_ipaddr is populated
            if(IsPopulated(LOCAL_IPADDR))
            {
                buffer.Append(LOCAL_IPADDR);
                buffer.Append(StringConstants.STR_equal);
            buffer.Append((local_ipaddrField != null ? local_ipaddrField.ToString() : StringConstants.STR_null));            	
                buffer.Append(FieldSeparator);
            }
            // check if remote_ipaddr is populated
            if(IsPopulated(REMOTE_IPADDR))
            {
                buffer.Append(REMOTE_IPADDR);
                buffer.Append(StringConstants.STR_equal);
            buffer.Append((remote_ipaddrField != null ? remote_ipaddrField.ToString() : StringConstants.STR_null));            	
            }
            // Returns the caller's buffer so further appends can follow.
            return buffer;
        }
		#endregion
    }
}
