/*
 * Holds two string values behind the same guarded properties as the other records. Getters throw
 * MissingFieldException unless IsPopulated accepts the name constant, and setters throw
 * ImmutableObjectException while IsImmutable is true. Equals and GetHashCode use the raw fields,
 * and ToString lists only the populated fields.
 */
namespace PelreRix.WS.V1
{
    using System;
    using System.Text;
    [System.SerializableAttribute()]
    public class NsFcTdzPort : GroupMgmtObject
    {
        protected string array_nameField;

        protected string fc_nameField;

        public NsFcTdzPort()
        {
        }

        /// <summary>
        /// Assigns both fields directly, bypassing the setters and their IsImmutable check; the two
        /// string parameters are positional, so swapping them still compiles.
        /// </summary>
        public NsFcTdzPort(string array_nameField, string fc_nameField)
        {
            this.array_nameField = array_nameField;
            this.fc_nameField = fc_nameField;
        }


        /// <summary>
        /// ElementName repeats the ARRAY_NAME and FC_NAME constants as literals because attributes
        /// accept only compile-time constants; Order 0 and 1 fix the element sequence.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "array_name", IsNullable = true, Order = 0)]
        public string ArrayName
        {
            get
            {
                if (!IsPopulated(ARRAY_NAME))
                    throw new MissingFieldException(ARRAY_NAME);
                return this.array_nameField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsFcTdzPort).Name);
                this.array_nameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "fc_name", IsNullable = true, Order = 1)]
        public string FcName
        {
            get
            {
                if (!IsPopulated(FC_NAME))
                    throw new MissingFieldException(FC_NAME);
                return this.fc_nameField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsFcTdzPort).Name);
                this.fc_nameField = value;
            }
        }

        /// <summary>
        /// Does not throw if either side has an unpopulated field, because the backing fields are
        /// used.
        /// </summary>
        public override bool Equals(object thatobject)
        {
            if ((thatobject == null) || (this.GetType() != thatobject.GetType()))
            {
                return false;
            }

            NsFcTdzPort objNsFcTdzPort = (NsFcTdzPort)thatobject;

            // Compares array_nameField first and returns false on the first mismatch. Populated
            // state is ignored, so objects differing only in which fields are populated are equal.
            if (!CompareBaseTypes(this.array_nameField, objNsFcTdzPort.array_nameField))
            {
                return false;
            }
            if (!CompareBaseTypes(this.fc_nameField, objNsFcTdzPort.fc_nameField))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Uses the raw fields, so it never throws.
        /// </summary>
        public override int GetHashCode()
        {
            return new
            {
                array_nameField,
                fc_nameField
            }.GetHashCode();
        }

        public override string ToString()
        {
            StringBuilder buffer = new StringBuilder();
            appendFields(buffer, StringConstants.STR_COMMA);
            return buffer.ToString();
        }

        /// <summary>
        /// Writes name, the STR_equal constant and value for each populated field, with the
        /// STR_null constant for a populated null. Only ARRAY_NAME is followed by the separator, so
        /// with array_name populated and fc_name not, the text ends with a separator.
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

            if (IsPopulated(FC_NAME))
            {
                buffer.Append(FC_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(((this.fc_nameField != null) ? this.fc_nameField.ToString() : StringConstants.STR_null));
            }

            return buffer;
        }

        /// <summary>
        /// Keys for IsPopulated, exception messages and ToString labels; keep them equal to the
        /// ElementName literals.
        /// </summary>
        public static readonly string ARRAY_NAME = "array_name";
        public static readonly string FC_NAME = "fc_name";
    }
}
