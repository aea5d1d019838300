/*
 * Wraps a single error string from an array software update. The getter throws
 * MissingFieldException unless IsPopulated reports the ERROR key, and the setter throws
 * ImmutableObjectException while IsImmutable is true. Equality, hashing and ToString read the
 * field directly.
 */
using System;
using System.Text;
using System.Xml.Serialization;

namespace PelreRix.WS.V1
{
    [System.Serializable]
    public class NsArraySoftwareUpdateError : GroupMgmtObject
    {
        protected string errorField;

        public NsArraySoftwareUpdateError()
        {
        }

        /// <summary>
        /// Sets the field directly, bypassing the immutability check that the setter makes.
        /// </summary>
        public NsArraySoftwareUpdateError(string errorField)
        {
            this.errorField = errorField;
        }

        [XmlElement(ElementName = "error", IsNullable = true, Order = 0)]
        public string Error
        {
            get
            {
                if (!IsPopulated(ERROR))
                {
                    throw new MissingFieldException(ERROR);
                }
                return errorField;
            }
            set
            {
                if (IsImmutable())
                {
                    // typeof reports NsArraySoftwareUpdateError even when the instance is of a
                    // subclass.
                    throw new ImmutableObjectException(typeof(NsArraySoftwareUpdateError).Name);
                }
                errorField = value;
            }
        }

        public override bool Equals(object thatobject)
        {
            if (thatobject == null || GetType() != thatobject.GetType())
            {
                return false;
            }
            NsArraySoftwareUpdateError other = (NsArraySoftwareUpdateError)thatobject;
            // Reads the field, so an unpopulated error on either side does not throw.
            if (!CompareBaseTypes(errorField, other.errorField))
            {
                return false;
            }
            return true;
        }

        public override int GetHashCode()
        {
            // Hashes only errorField, the one field that Equals compares, so equal objects hash
            // alike.
            return new { errorField }.GetHashCode();
        }

        public override string ToString()
        {
            StringBuilder buffer = new StringBuilder();
            appendFields(buffer, StringConstants.STR_COMMA);
            return buffer.ToString();
        }

        /// <summary>
        /// If ERROR is populated as "x", this gives "error=x" with no trailing separator. A
        /// populated null prints STR_null, and an unpopulated field leaves the buffer unchanged.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
        {
            if (IsPopulated(ERROR))
            {
                buffer.Append(ERROR);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(errorField != null ? errorField.ToString() : StringConstants.STR_null);
            }
            return buffer;
        }

        public static readonly string ERROR = "error";
    }
}
