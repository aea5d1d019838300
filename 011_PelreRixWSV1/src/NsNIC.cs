using System;
using System.Text;
using System.Xml.Serialization;

namespace PelreRix.WS.V1 {
    /// <summary>
    /// The auto generated (DTO class)
    /// 
    /// <para>Data structure holding the properties of a network interface card.</para>
    /// <para>All fields are optional and may be omitted in the object passed to the 
    /// Request Methods of the service.</para>
    /// <para>If a field is not set, the server-side code has to fill in the appropriate
    /// default - for example, if the volume_name (collection) is left out as is, typically,
    /// the server will assume the host's defaults.</para>
    /// <para>Also, note that while sending this object to the API, there are circumstances
    /// in which readonly fields are not checked or are ignored for your ease of use.
    /// <seealso cref="FieldBitmask"/></para>
    /// </summary>
      
    [Serializable]
    public class NsNIC : GroupMgmtObject {
        ///<summary>Cannot be null unless previously checked using FieldBitmask.</summary>
        public static readonly string NAME = "name";
        ///<summary>Cannot be null unless previously checked using FieldBitmask.</summary>
        public static readonly string SUBNET_LABEL = "subnet_label";
        ///<summary>Cannot be null unless previously checked using FieldBitmask.</summary>
        public static readonly string DATA_IP = "data_ip";
        ///<summary>Cannot be null unless previously checked using FieldBitmask.</summary>
        public static readonly string TAGGED = "tagged";

        
        protected string nameField;
        
        protected string subnet_labelField;
        
        protected string data_ipField;
        
        protected bool? taggedField;

        
        /// <summary>
        /// A blank instance. The class text says any field left out is filled in with a default by
        /// the server.
        /// </summary>
        public NsNIC () {
        }

        /// <summary>
        /// Direct field assignment. This path skips the IsImmutable check that every setter
        /// performs.
        /// </summary>
        public NsNIC(string nameField, string subnet_labelField, string data_ipField, bool? taggedField) {
            this.nameField = nameField;
            this.subnet_labelField = subnet_labelField;
            this.data_ipField = data_ipField;
            this.taggedField = taggedField;
        }

        /// <summary>
        /// "<para>Name of the network interface card</para>
        /// <para>Maximum field size: 255 characters</para>
        /// <para>String of alpha-numeric case sensitive characters with symbols '-' '_'</para>"
        /// Mapped from: "Network Interface"
        /// Network interface card
        /// </summary>
        [XmlElement(ElementName="name", IsNullable=true, Order=0)]
        public string Name {
            get {
                // Getters throw MissingFieldException for unpopulated fields, so callers must test
                // IsPopulated(NAME) before reading a name that may be absent.
                if (!this.IsPopulated(NAME))
                {
                    throw new MissingFieldException(NAME);
                }
                return this.nameField;
            }

            set {
                // Writes to an immutable instance throw ImmutableObjectException carrying this
                // class's name.
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsNIC).Name);
                }
                this.nameField = value;
            }
        }

        /// <summary>
        /// "<para>Subnet label for this NIC</para>
        /// <para>Maximum field size: 255 characters</para>
        /// <para>String of alpha-numeric case sensitive characters with symbols '-' '_'</para>"
        /// </summary>
        [XmlElement(ElementName="subnet_label", IsNullable=true, Order=1)]
        public string SubnetLabel {
            get {
                if (!this.IsPopulated(SUBNET_LABEL))
                {
                    throw new MissingFieldException(SUBNET_LABEL);
                }
                return this.subnet_labelField;
            }

            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsNIC).Name);
                }
                this.subnet_labelField = value;
            }
        }

        /// <summary>
        /// "IP (v4 or v6) to be associated with the interface"
        /// Data IP Address
        /// </summary>
        [XmlElement(ElementName="data_ip", IsNullable=true, Order=2)]
        public string DataIp {
            get {
                if (!this.IsPopulated(DATA_IP))
                {
                    throw new MissingFieldException(DATA_IP);
                }
                return this.data_ipField;
            }

            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsNIC).Name);
                }
                this.data_ipField = value;
            }
        }

        /// <summary>
        /// "Boolean Value used to enable and disable tagged network interface card"
        /// Tagged Data Interface
        /// </summary>
        [XmlElement(ElementName="tagged", IsNullable=true, Order=3)]
        public bool? Tagged {
            // Tagged is a nullable bool, so a populated field can still hold no value. ToString
            // shows that case as the null constant.
            get {
                if (!this.IsPopulated(TAGGED))
                {
                    throw new MissingFieldException(TAGGED);
                }
                return this.taggedField;
            }

            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsNIC).Name);
                }
                this.taggedField = value;
            }
        }

        /// <summary>
        /// <seealso cref="GroupMgmtObject.CompareBaseTypes"/>
        /// </summary>
        /// <returns>'true' if equal, else 'false'</returns>
        public override bool Equals(object thatobject) {
            // The exact runtime type must match. The four fields are then compared in declaration
            // order from their backing fields, so an unpopulated field does not throw.
            if ((thatobject == null) || (GetType() != thatobject.GetType()))
                return false;

            NsNIC that = (NsNIC)thatobject;
            if (!CompareBaseTypes(nameField, that.nameField))
                return false;

            if (!CompareBaseTypes(subnet_labelField, that.subnet_labelField))
                return false;

            if (!CompareBaseTypes(data_ipField, that.data_ipField))
                return false;

            if (!CompareBaseTypes(taggedField, that.taggedField))
                return false;


            return true;
        }

        /// <summary>
        /// Reads the fields directly, with no populated check, so hashing never throws
        /// MissingFieldException.
        /// </summary>
        public override int GetHashCode() {
            return new {
                            this.nameField, 
                            this.subnet_labelField, 
                            this.data_ipField, 
                            this.taggedField
                            }.GetHashCode();
        }

        /// <returns>string representation of this class (all fields).</returns>
         public override string ToString() {
            StringBuilder buffer = new StringBuilder();
            appendFields(buffer, StringConstants.STR_COMMA);
            return buffer.ToString();
        }

        /// <summary>
        /// Writes name, subnet_label, data_ip and tagged in that order, skipping unpopulated ones.
        /// A separator follows every written entry except tagged, so output ends with a separator
        /// whenever tagged is unset.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator) {
            if (this.IsPopulated(NAME)) {
                buffer.Append(NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(  this.nameField!=null? this.nameField.ToString(): StringConstants.STR_null    );
                buffer.Append(FieldSeparator);
            }

            if (this.IsPopulated(SUBNET_LABEL)) {
                buffer.Append(SUBNET_LABEL);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(  this.subnet_labelField!=null? this.subnet_labelField.ToString(): StringConstants.STR_null    );
                buffer.Append(FieldSeparator);
            }

            if (this.IsPopulated(DATA_IP)) {
                buffer.Append(DATA_IP);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(  this.data_ipField!=null? this.data_ipField.ToString(): StringConstants.STR_null    );
                buffer.Append(FieldSeparator);
            }

            if (this.IsPopulated(TAGGED)) {
                buffer.Append(TAGGED);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(  this.taggedField.HasValue? this.taggedField.ToString(): StringConstants.STR_null    );
            }


            return buffer;
        }
    } // end of class definition NsNIC
} //end of namespace 
