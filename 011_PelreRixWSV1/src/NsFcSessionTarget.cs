/*
 * Holds six string values for one target record behind properties with the same two guards. A
 * getter throws MissingFieldException unless IsPopulated accepts its name constant, and a setter
 * throws ImmutableObjectException while IsImmutable reports true. Equals and GetHashCode read the
 * backing fields directly, so populated state does not affect them, and ToString prints only
 * populated fields by way of appendFields. Each name constant serves as the IsPopulated key, the
 * exception message and the ToString label, and equals the XML element name of its property.
 */
namespace PelreRix.WS.V1
{
    using System;
    using System.Text;
    [System.SerializableAttribute()]
    public class NsFcSessionTarget : GroupMgmtObject
    {
        /// <summary>
        /// Backing field for TargetPortArrayName. Like the five fields after it, Equals,
        /// GetHashCode and appendFields read it directly and the second constructor writes it
        /// directly.
        /// </summary>
        protected string target_port_array_nameField;

        protected string target_port_ctrlr_nameField;

        protected string target_port_interface_nameField;

        protected string target_wwnnField;

        protected string target_wwpnField;

        protected string target_fcidField;

        /// <summary>
        /// Every field stays null; XmlSerializer relies on this public parameterless constructor to
        /// create the object before filling it.
        /// </summary>
        public NsFcSessionTarget()
        {
        }

        /// <summary>
        /// Writes the six fields directly, without the setters, so no IsImmutable check runs and
        /// nothing here calls IsPopulated. The parameters are all strings matched by position, in
        /// the same order as the XML elements, so a swapped pair compiles but stores values in the
        /// wrong fields.
        /// </summary>
        public NsFcSessionTarget(string target_port_array_nameField, string target_port_ctrlr_nameField, string target_port_interface_nameField, string target_wwnnField, string target_wwpnField, string target_fcidField)
        {
            this.target_port_array_nameField = target_port_array_nameField;
            this.target_port_ctrlr_nameField = target_port_ctrlr_nameField;
            this.target_port_interface_nameField = target_port_interface_nameField;
            this.target_wwnnField = target_wwnnField;
            this.target_wwpnField = target_wwpnField;
            this.target_fcidField = target_fcidField;
        }


        /// <summary>
        /// The ElementName literals must stay equal to the name constants at the end of the class;
        /// those constants cannot be used here because attribute arguments must be constants. Order
        /// 0 to 5 fixes the element sequence, and IsNullable lets a null value be written as a nil
        /// element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "target_port_array_name", IsNullable = true, Order = 0)]
        public string TargetPortArrayName
        {
            get
            {
                // Throws if IsPopulated rejects the name, even when the backing field holds a
                // value, and returns null when the field is populated but null.
                if (!IsPopulated(TARGET_PORT_ARRAY_NAME))
                    throw new MissingFieldException(TARGET_PORT_ARRAY_NAME);
                return this.target_port_array_nameField;
            }
            set
            {
                // Only IsImmutable is checked, and the exception names the class, not the
                // property. No other call follows, so IsPopulated alone decides whether the getter
                // shows the new value.
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsFcSessionTarget).Name);
                this.target_port_array_nameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "target_port_ctrlr_name", IsNullable = true, Order = 1)]
        public string TargetPortCtrlrName
        {
            get
            {
                if (!IsPopulated(TARGET_PORT_CTRLR_NAME))
                    throw new MissingFieldException(TARGET_PORT_CTRLR_NAME);
                return this.target_port_ctrlr_nameField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsFcSessionTarget).Name);
                this.target_port_ctrlr_nameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "target_port_interface_name", IsNullable = true, Order = 2)]
        public string TargetPortInterfaceName
        {
            get
            {
                if (!IsPopulated(TARGET_PORT_INTERFACE_NAME))
                    throw new MissingFieldException(TARGET_PORT_INTERFACE_NAME);
                return this.target_port_interface_nameField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsFcSessionTarget).Name);
                this.target_port_interface_nameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "target_wwnn", IsNullable = true, Order = 3)]
        public string TargetWwnn
        {
            get
            {
                if (!IsPopulated(TARGET_WWNN))
                    throw new MissingFieldException(TARGET_WWNN);
                return this.target_wwnnField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsFcSessionTarget).Name);
                this.target_wwnnField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "target_wwpn", IsNullable = true, Order = 4)]
        public string TargetWwpn
        {
            get
            {
                if (!IsPopulated(TARGET_WWPN))
                    throw new MissingFieldException(TARGET_WWPN);
                return this.target_wwpnField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsFcSessionTarget).Name);
                this.target_wwpnField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "target_fcid", IsNullable = true, Order = 5)]
        public string TargetFcid
        {
            get
            {
                if (!IsPopulated(TARGET_FCID))
                    throw new MissingFieldException(TARGET_FCID);
                return this.target_fcidField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsFcSessionTarget).Name);
                this.target_fcidField = value;
            }
        }

        /// <summary>
        /// Each comparison reads a backing field, so an unpopulated field on either side does not
        /// throw.
        /// </summary>
        public override bool Equals(object thatobject)
        {
            // The exact GetType comparison means an instance of a derived class is never equal to
            // a plain NsFcSessionTarget, even with the same field values.
            if ((thatobject == null) || (this.GetType() != thatobject.GetType()))
            {
                return false;
            }

            NsFcSessionTarget objNsFcSessionTarget = (NsFcSessionTarget)thatobject;

            // The six fields are checked in declaration order and the first mismatch returns
            // false. Populated state plays no part, so objects that differ only in which fields
            // are populated compare equal.
            if (!CompareBaseTypes(this.target_port_array_nameField, objNsFcSessionTarget.target_port_array_nameField))
            {
                return false;
            }
            if (!CompareBaseTypes(this.target_port_ctrlr_nameField, objNsFcSessionTarget.target_port_ctrlr_nameField))
            {
                return false;
            }
            if (!CompareBaseTypes(this.target_port_interface_nameField, objNsFcSessionTarget.target_port_interface_nameField))
            {
                return false;
            }
            if (!CompareBaseTypes(this.target_wwnnField, objNsFcSessionTarget.target_wwnnField))
            {
                return false;
            }
            if (!CompareBaseTypes(this.target_wwpnField, objNsFcSessionTarget.target_wwpnField))
            {
                return false;
            }
            if (!CompareBaseTypes(this.target_fcidField, objNsFcSessionTarget.target_fcidField))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Hashes the same six fields that Equals compares by wrapping them in an anonymous type,
        /// reading the backing fields so it never throws. Changing any field through a setter
        /// changes the hash, so the object must not be modified while it is a key in a hash-based
        /// collection.
        /// </summary>
        public override int GetHashCode()
        {
            return new
            {
                target_port_array_nameField,
                target_port_ctrlr_nameField,
                target_port_interface_nameField,
                target_wwnnField,
                target_wwpnField,
                target_fcidField
            }.GetHashCode();
        }

        /// <summary>
        /// Uses the STR_COMMA constant between fields; with nothing populated the result is empty.
        /// </summary>
        public override string ToString()
        {
            StringBuilder buffer = new StringBuilder();
            appendFields(buffer, StringConstants.STR_COMMA);
            return buffer.ToString();
        }

        /// <summary>
        /// Appends the name constant, the STR_equal constant and the value of each populated field,
        /// in declaration order. A populated null prints as the STR_null constant. Every field
        /// except target_fcid is followed by the separator, so if only target_wwnn is populated as
        /// w, the parts are target_wwnn, STR_equal, w, FieldSeparator, ending in the separator.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
        {
            if (IsPopulated(TARGET_PORT_ARRAY_NAME))
            {
                buffer.Append(TARGET_PORT_ARRAY_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(((this.target_port_array_nameField != null) ? this.target_port_array_nameField.ToString() : StringConstants.STR_null));
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(TARGET_PORT_CTRLR_NAME))
            {
                buffer.Append(TARGET_PORT_CTRLR_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(((this.target_port_ctrlr_nameField != null) ? this.target_port_ctrlr_nameField.ToString() : StringConstants.STR_null));
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(TARGET_PORT_INTERFACE_NAME))
            {
                buffer.Append(TARGET_PORT_INTERFACE_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(((this.target_port_interface_nameField != null) ? this.target_port_interface_nameField.ToString() : StringConstants.STR_null));
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(TARGET_WWNN))
            {
                buffer.Append(TARGET_WWNN);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(((this.target_wwnnField != null) ? this.target_wwnnField.ToString() : StringConstants.STR_null));
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(TARGET_WWPN))
            {
                buffer.Append(TARGET_WWPN);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(((this.target_wwpnField != null) ? this.target_wwpnField.ToString() : StringConstants.STR_null));
                buffer.Append(FieldSeparator);
            }

            // No separator follows this last field; the returned buffer is the one passed in.
            if (IsPopulated(TARGET_FCID))
            {
                buffer.Append(TARGET_FCID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(((this.target_fcidField != null) ? this.target_fcidField.ToString() : StringConstants.STR_null));
            }

            return buffer;
        }

        /// <summary>
        /// Static readonly strings used as IsPopulated keys, exception messages and ToString
        /// labels; change one only together with the matching ElementName literal.
        /// </summary>
        public static readonly string TARGET_PORT_ARRAY_NAME = "target_port_array_name";
        public static readonly string TARGET_PORT_CTRLR_NAME = "target_port_ctrlr_name";
        public static readonly string TARGET_PORT_INTERFACE_NAME = "target_port_interface_name";
        public static readonly string TARGET_WWNN = "target_wwnn";
        public static readonly string TARGET_WWPN = "target_wwpn";
        public static readonly string TARGET_FCID = "target_fcid";
    }
}
