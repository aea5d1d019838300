/*
 * Wraps a single string identifier as a serializable record carried in the XML element id. The Id
 * property throws MissingFieldException when the base class does not report id as populated, and
 * it refuses writes once IsImmutable returns true. Equals, GetHashCode and ToString read idField
 * directly, so they work on an object whose id was never populated.
 */
using System;
using System.Text;
namespace PelreRix.WS.V1
{
    ///<summary>
    ///Object With Unique Identifier
    ///</summary>
    [System.Serializable]
    public class NsObjectWithID : GroupMgmtObject
    {
        //
        // Constants
        //
        ///<summary>
        ///Unique Identifier of the Object Constant available named as ID
        ///</summary>
        public static readonly string ID = "id";
        //
        // Fields
        //
        protected string idField;
        //
        // Constructors
        //

        public NsObjectWithID() { }

        /// <summary>
        /// Stores the argument straight into idField and skips the immutability check that the
        /// setter makes.
        /// </summary>
        public NsObjectWithID(string idField)
        {
            this.idField = idField;
        }
        //
        // Properties
        //
        ///<summary>
        ///Unique Identifier of the Object
        ///</summary> 
        [System.Xml.Serialization.XmlElement(ElementName = "id", IsNullable = true, Order = 0)]
        public string Id
        {
            get
            {
                if (!IsPopulated(ID))
                {
                    throw new MissingFieldException(ID);
                }
                return this.idField;
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(NsObjectWithID).Name);
                this.idField = value;
            }
        }
        //
        // Methods
        //

        public override bool Equals(object thatobject)
        {
            if (thatobject == null || GetType() != thatobject.GetType())
            {
                return false;
            }
            NsObjectWithID tp = ((NsObjectWithID)thatobject);

            // Reads the field, so it does not throw if either id is unpopulated.
            if (!CompareBaseTypes(this.idField, tp.idField))
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            // Wrapping the single field in an anonymous type gives a hash that does not throw when
            // idField is null.
            var hash = new
            {
                idField 
            };
            return hash.GetHashCode();
        }

        public override string ToString()
        {
            StringBuilder rc = new StringBuilder();
            appendFields(rc, StringConstants.STR_COMMA);
            return rc.ToString();
        }

        /// <summary>
        /// Produces id, then STR_equal, then the value, or leaves the buffer empty when id is not
        /// populated. With only one field there is nothing to separate, so FieldSeparator goes
        /// unused.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
        {
            if (IsPopulated(ID))
            {
                buffer.Append(ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(idField != null ? idField.ToString() : StringConstants.STR_null);
            }
            return buffer;
        }
    }//end of class
}
