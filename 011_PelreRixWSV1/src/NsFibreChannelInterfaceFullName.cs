/*
 * Holds three string values, array_name, ctrlr_name and intf_name, behind properties that check
 * IsPopulated on read and IsImmutable on write. A failed check throws MissingFieldException or
 * ImmutableObjectException respectively. Equals and GetHashCode compare the raw backing fields,
 * ignoring populated state. ToString prints only the populated fields through appendFields, keyed
 * by the name constants at the end.
 */
namespace PelreRix.WS.V1
{
    using System;
    using System.Text;
    [System.SerializableAttribute()]
    public class NsFibreChannelInterfaceFullName : GroupMgmtObject
    {
        protected string array_nameField;

        protected string ctrlr_nameField;

        protected string intf_nameField;

        public NsFibreChannelInterfaceFullName()
        {
        }

        /// <summary>
        /// Assigns all three fields directly, skipping the setters and their IsImmutable check. The
        /// parameters are positional strings in element order, so a swap compiles unnoticed.
        /// </summary>
        public NsFibreChannelInterfaceFullName(string array_nameField, string ctrlr_nameField, string intf_nameField)
        {
            this.array_nameField = array_nameField;
            this.ctrlr_nameField = ctrlr_nameField;
            this.intf_nameField = intf_nameField;
        }


        /// <summary>
        /// The ElementName literals duplicate the name constants, since attribute arguments cannot
        /// reference static readonly fields. Order 0 to 2 fixes the element sequence, and
        /// IsNullable writes a null value as a nil element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "array_name", IsNullable = true, Order = 0)]
        public string ArrayName
        {
            get
            {
                // Throws whenever IsPopulated rejects the name, even if the field holds a value; a
                // populated null is returned as null.
                if (!IsPopulated(ARRAY_NAME))
                    throw new MissingFieldException(ARRAY_NAME);
                return this.array_nameField;
            }
            set
            {
                // The setter checks nothing but IsImmutable, and the exception carries the class
                // name rather than the property name.
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsFibreChannelInterfaceFullName).Name);
                this.array_nameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "ctrlr_name", IsNullable = true, Order = 1)]
        public string CtrlrName
        {
            get
            {
                if (!IsPopulated(CTRLR_NAME))
                    throw new MissingFieldException(CTRLR_NAME);
                return this.ctrlr_nameField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsFibreChannelInterfaceFullName).Name);
                this.ctrlr_nameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "intf_name", IsNullable = true, Order = 2)]
        public string IntfName
        {
            get
            {
                if (!IsPopulated(INTF_NAME))
                    throw new MissingFieldException(INTF_NAME);
                return this.intf_nameField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsFibreChannelInterfaceFullName).Name);
                this.intf_nameField = value;
            }
        }

        /// <summary>
        /// Fields are compared from their backing fields in declaration order; an unpopulated field
        /// does not throw.
        /// </summary>
        public override bool Equals(object thatobject)
        {
            // Because of the exact GetType comparison, a derived-class instance is never equal to
            // a plain NsFibreChannelInterfaceFullName.
            if ((thatobject == null) || (this.GetType() != thatobject.GetType()))
            {
                return false;
            }

            NsFibreChannelInterfaceFullName objNsFibreChannelInterfaceFullName = (NsFibreChannelInterfaceFullName)thatobject;

            // The first mismatching field returns false; objects that differ only in populated
            // state compare equal.
            if (!CompareBaseTypes(this.array_nameField, objNsFibreChannelInterfaceFullName.array_nameField))
            {
                return false;
            }
            if (!CompareBaseTypes(this.ctrlr_nameField, objNsFibreChannelInterfaceFullName.ctrlr_nameField))
            {
                return false;
            }
            if (!CompareBaseTypes(this.intf_nameField, objNsFibreChannelInterfaceFullName.intf_nameField))
            {
                return false;
            }
            return true;
        }

        public override int GetHashCode()
        {
            // The hash covers the same three fields as Equals and, like it, reads them without the
            // populated check.
            return new
            {
                array_nameField,
                ctrlr_nameField,
                intf_nameField
            }.GetHashCode();
        }

        public override string ToString()
        {
            StringBuilder buffer = new StringBuilder();
            appendFields(buffer, StringConstants.STR_COMMA);
            return buffer.ToString();
        }

        /// <summary>
        /// Appends name, the STR_equal constant and value for each populated field in declaration
        /// order, writing the STR_null constant for a populated null. Separators follow array_name
        /// and ctrlr_name only. So with ctrlr_name populated as c and intf_name not, the parts end
        /// with ctrlr_name, STR_equal, c, FieldSeparator.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
        {
            if (IsPopulated(ARRAY_NAME))
            {
                buffer.Append(ARRAY_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(((this.array_nameField != null) ? this.array_nameField.ToString() : StringConstants.STR_null));
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(CTRLR_NAME))
            {
                buffer.Append(CTRLR_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(((this.ctrlr_nameField != null) ? this.ctrlr_nameField.ToString() : StringConstants.STR_null));
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(INTF_NAME))
            {
                buffer.Append(INTF_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(((this.intf_nameField != null) ? this.intf_nameField.ToString() : StringConstants.STR_null));
            }

            return buffer;
        }

        /// <summary>
        /// Used as IsPopulated keys, exception messages and ToString labels; each must match its
        /// ElementName literal.
        /// </summary>
        public static readonly string ARRAY_NAME = "array_name";
        public static readonly string CTRLR_NAME = "ctrlr_name";
        public static readonly string INTF_NAME = "intf_name";
    }
}
