namespace PelreRix.WS.V1{
    using System;
    using RestSharp;
    using System.Xml.Serialization;


    /// <Summary>
    /// Type definitino of iscsi_iqn
    /// </Summary>
    [Serializable()]
    public class NsISCSIIQN  : GroupMgmtObject
    {

        /// <summary>
        /// Serialize/De-serialize variables
        /// @optional
        /// </summary>
        public static readonly String NAME = "name";

        /// <summary>
        /// Private variables
        /// </summary>
        protected String nameField;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public NsISCSIIQN() {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public NsISCSIIQN(
                String nameField) {
            // Direct assignment here skips the IsImmutable check.
            this.nameField = nameField;
        }

        /// <summary>
        /// Name name
        /// </summary>
        [XmlElement(ElementName="name", IsNullable=true, Order=0)]
        public String Name {
            get {
                // An unpopulated name throws MissingFieldException instead of returning null.
                if(IsPopulated(NAME)){
                    return this.nameField;
                } else{
                    throw new MissingFieldException(NAME);
                }
            }
            set {
                // The setter throws once the object is immutable.
                if (IsImmutable()) { throw new ImmutableObjectException(typeof(NsISCSIIQN).Name); }
                this.nameField = value;
            }
        }

        /// <summary>
        /// Equals
        /// </summary>
        public override bool Equals(object thatobject) {
            // The runtime type must match exactly for equality.
            if (null == thatobject || GetType() != thatobject.GetType()) {
                return false;
            }

            NsISCSIIQN that = (NsISCSIIQN) thatobject;

            // The field is read on both sides, so an unpopulated name does not make Equals throw.
            if (!CompareBaseTypes(this.nameField, that.nameField)) {
                return false;
            }

			return true;
        }

        /// <summary>
        /// HashCode()
        /// </summary>
        public override int GetHashCode() {
            // The hash uses the raw field and ignores the populated state.
            return new { nameField }.GetHashCode();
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
            // The output is empty when name is not populated. Otherwise it is name, STR_equal,
            // then the value or STR_null.
            if (IsPopulated(NAME)) {
                buffer.Append(NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append((nameField != null) ? nameField.ToString(): StringConstants.STR_null);
            }
            return buffer;
        }
    }
}
