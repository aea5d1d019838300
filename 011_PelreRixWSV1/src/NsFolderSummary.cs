/*
 * Holds two string values, id and fqn, with getters guarded by IsPopulated and setters guarded by
 * IsImmutable. Equals and GetHashCode read the raw fields regardless of populated state. ToString
 * prints only the populated fields through appendFields.
 */
namespace PelreRix.WS.V1
{
    using System;
    using System.Text;
    [System.SerializableAttribute()]
    public class NsFolderSummary : GroupMgmtObject
    {
        protected string idField;

        protected string fqnField;

        public NsFolderSummary()
        {
        }

        /// <summary>
        /// Writes both fields directly, skipping the setters and their IsImmutable check; swapping
        /// the two string arguments still compiles.
        /// </summary>
        public NsFolderSummary(string idField, string fqnField)
        {
            this.idField = idField;
            this.fqnField = fqnField;
        }


        /// <summary>
        /// The ElementName literals must match ID and FQN, which cannot be used here because
        /// attribute arguments must be constants; Order 0 and 1 fix the element sequence.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "id", IsNullable = true, Order = 0)]
        public string Id
        {
            get
            {
                if (!IsPopulated(ID))
                    throw new MissingFieldException(ID);
                return this.idField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsFolderSummary).Name);
                this.idField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "fqn", IsNullable = true, Order = 1)]
        public string Fqn
        {
            get
            {
                if (!IsPopulated(FQN))
                    throw new MissingFieldException(FQN);
                return this.fqnField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsFolderSummary).Name);
                this.fqnField = value;
            }
        }

        /// <summary>
        /// Reads the backing fields, so an unpopulated Id or Fqn on either object does not throw.
        /// </summary>
        public override bool Equals(object thatobject)
        {
            // The exact GetType test makes a derived-class instance unequal to a plain
            // NsFolderSummary, even with the same fields.
            if ((thatobject == null) || (this.GetType() != thatobject.GetType()))
            {
                return false;
            }

            NsFolderSummary objNsFolderSummary = (NsFolderSummary)thatobject;

            if (!CompareBaseTypes(this.idField, objNsFolderSummary.idField))
            {
                return false;
            }
            if (!CompareBaseTypes(this.fqnField, objNsFolderSummary.fqnField))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Combines the same two fields Equals compares. The hash changes when a setter changes
        /// either field, so an instance must not be modified while it is a hash key.
        /// </summary>
        public override int GetHashCode()
        {
            return new
            {
                idField,
                fqnField
            }.GetHashCode();
        }

        public override string ToString()
        {
            StringBuilder buffer = new StringBuilder();
            appendFields(buffer, StringConstants.STR_COMMA);
            return buffer.ToString();
        }

        /// <summary>
        /// For each populated field, writes name, the STR_equal constant and value, or the STR_null
        /// constant for a populated null. Only ID is followed by the separator, so with id
        /// populated as i and fqn not, the parts are id, STR_equal, i, FieldSeparator.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
        {
            if (IsPopulated(ID))
            {
                buffer.Append(ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(((this.idField != null) ? this.idField.ToString() : StringConstants.STR_null));
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(FQN))
            {
                buffer.Append(FQN);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(((this.fqnField != null) ? this.fqnField.ToString() : StringConstants.STR_null));
            }

            return buffer;
        }

        /// <summary>
        /// Keys for IsPopulated, exception messages and ToString labels, equal to the ElementName
        /// literals.
        /// </summary>
        public static readonly string ID = "id";
        public static readonly string FQN = "fqn";
    }
}
