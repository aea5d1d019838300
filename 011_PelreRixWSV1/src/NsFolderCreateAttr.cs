/*
 * Holds two string values, name and pool_id, behind guarded properties. Reading an unpopulated
 * field throws MissingFieldException, and writing while IsImmutable is true throws
 * ImmutableObjectException. Equals and GetHashCode use the raw fields, and ToString lists only the
 * populated ones.
 */
namespace PelreRix.WS.V1
{
    using System;
    using System.Text;
    [System.SerializableAttribute()]
    public class NsFolderCreateAttr : GroupMgmtObject
    {
        protected string nameField;

        protected string pool_idField;

        public NsFolderCreateAttr()
        {
        }

        /// <summary>
        /// Assigns both fields directly, without the setters' IsImmutable check; the two positional
        /// string parameters compile even when swapped.
        /// </summary>
        public NsFolderCreateAttr(string nameField, string pool_idField)
        {
            this.nameField = nameField;
            this.pool_idField = pool_idField;
        }


        /// <summary>
        /// The ElementName literals repeat NAME and POOL_ID because attributes accept only
        /// constants; Order 0 and 1 fix the element sequence.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "name", IsNullable = true, Order = 0)]
        public string Name
        {
            get
            {
                if (!IsPopulated(NAME))
                    throw new MissingFieldException(NAME);
                return this.nameField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsFolderCreateAttr).Name);
                this.nameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "pool_id", IsNullable = true, Order = 1)]
        public string PoolId
        {
            get
            {
                if (!IsPopulated(POOL_ID))
                    throw new MissingFieldException(POOL_ID);
                return this.pool_idField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsFolderCreateAttr).Name);
                this.pool_idField = value;
            }
        }

        /// <summary>
        /// Uses the backing fields, so an unpopulated Name or PoolId does not make this throw.
        /// </summary>
        public override bool Equals(object thatobject)
        {
            if ((thatobject == null) || (this.GetType() != thatobject.GetType()))
            {
                return false;
            }

            NsFolderCreateAttr objNsFolderCreateAttr = (NsFolderCreateAttr)thatobject;

            // Returns false at the first differing field; populated state is not compared.
            if (!CompareBaseTypes(this.nameField, objNsFolderCreateAttr.nameField))
            {
                return false;
            }
            if (!CompareBaseTypes(this.pool_idField, objNsFolderCreateAttr.pool_idField))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Hashes the same two fields Equals compares, read from the backing fields, so it never
        /// throws. A setter call changes the hash, so do not modify an instance while it is used as
        /// a hash key.
        /// </summary>
        public override int GetHashCode()
        {
            return new
            {
                nameField,
                pool_idField
            }.GetHashCode();
        }

        public override string ToString()
        {
            StringBuilder buffer = new StringBuilder();
            appendFields(buffer, StringConstants.STR_COMMA);
            return buffer.ToString();
        }

        /// <summary>
        /// Writes name, the STR_equal constant and value for each populated field, using the
        /// STR_null constant for a populated null. Only NAME gets a trailing separator, so with
        /// name populated and pool_id not, the text ends with the separator.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
        {
            if (IsPopulated(NAME))
            {
                buffer.Append(NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(((this.nameField != null) ? this.nameField.ToString() : StringConstants.STR_null));
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(POOL_ID))
            {
                buffer.Append(POOL_ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(((this.pool_idField != null) ? this.pool_idField.ToString() : StringConstants.STR_null));
            }

            return buffer;
        }

        /// <summary>
        /// Keys for IsPopulated, exception messages and ToString labels, matching the ElementName
        /// literals.
        /// </summary>
        public static readonly string NAME = "name";
        public static readonly string POOL_ID = "pool_id";
    }
}
