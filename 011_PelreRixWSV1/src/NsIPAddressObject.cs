/*
 * Wraps a single IP address string, serialized as the element ip_addr. The getter returns it only
 * when IsPopulated reports the key and throws MissingFieldException otherwise, and the setter is
 * refused while IsImmutable is true. Equals, GetHashCode and ToString read the field directly, and
 * ToString shows it only when populated.
 */
namespace PelreRix.WS.V1{
    using System;
    using RestSharp;
    using System.Xml.Serialization;


    /// <Summary>
    /// Type definitino of ip_address_object
    /// </Summary>
    [Serializable()]
    public class NsIPAddressObject  : GroupMgmtObject
    {

        /// <summary>
        /// Serialize/De-serialize variables
        /// @optional
        /// </summary>
        public static readonly String IP_ADDR = "ip_addr";

        /// <summary>
        /// Private variables
        /// </summary>
        protected String ip_addrField;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public NsIPAddressObject() {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public NsIPAddressObject(
                String ip_addrField) {
            // This constructor sets the field without an IsImmutable check.
            this.ip_addrField = ip_addrField;
        }

        /// <summary>
        /// Name ip_addr
        /// </summary>
        [XmlElement(ElementName="ip_addr", IsNullable=true, Order=0)]
        public String IpAddr {
            get {
                // A populated ip_addr can still be null, because IsNullable=true lets a nil
                // element deserialize to null.
                if(IsPopulated(IP_ADDR)){
                    return this.ip_addrField;
                } else{
                    throw new MissingFieldException(IP_ADDR);
                }
            }
            set {
                // When the object is immutable, the exception is raised before any change, so the
                // address stays as it was.
                if (IsImmutable()) { throw new ImmutableObjectException(typeof(NsIPAddressObject).Name); }
                this.ip_addrField = value;
            }
        }

        /// <summary>
        /// Equals
        /// </summary>
        public override bool Equals(object thatobject) {
            // An exact runtime type match is needed, so subclasses never compare equal to this
            // type.
            if (null == thatobject || GetType() != thatobject.GetType()) {
                return false;
            }

            NsIPAddressObject that = (NsIPAddressObject) thatobject;

            // The field is read for both objects, so an unpopulated ip_addr does not make Equals
            // throw.
            if (!CompareBaseTypes(this.ip_addrField, that.ip_addrField)) {
                return false;
            }

			return true;
        }

        /// <summary>
        /// HashCode()
        /// </summary>
        public override int GetHashCode() {
            // The anonymous type hashes the string by value, and a null address still yields a
            // hash without throwing.
            return new { ip_addrField }.GetHashCode();
        }

        /// <summary>
        /// ToString()
        /// </summary>
        public override string ToString() {
            System.Text.StringBuilder buffer = new System.Text.StringBuilder();
            appendFields(buffer, StringConstants.STR_COMMA);
            return buffer.ToString();
        }

        /// <summary>
        /// appendFields
        /// </summary>
        private System.Text.StringBuilder appendFields(System.Text.StringBuilder buffer, String FieldSeparator) {
            // With ip_addr unpopulated, ToString returns an empty string. When populated, it
            // writes ip_addr, STR_equal, then the address or STR_null, with no separator.
            if (IsPopulated(IP_ADDR)) {
                buffer.Append(IP_ADDR);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append((ip_addrField != null) ? ip_addrField.ToString(): StringConstants.STR_null);
            }
            return buffer;
        }
    }
}
