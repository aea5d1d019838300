using System;
using System.Text;
using System.Xml.Serialization;

namespace PelreRix.WS.V1 {
    /// <summary>
    /// The auto generated (DTO class)
    /// 
    /// <para>Identifier for a given NS Object.</para>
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
    public class NsObject : GroupMgmtObject {
        ///<summary>Cannot be null unless previously checked using FieldBitmask.</summary>
        public static readonly string ID = "id";

        
        protected string idField;

        
        /// <summary>
        /// Starts with id unset. The class text describes this object as the identifier for a given
        /// NS object.
        /// </summary>
        public NsObject () {
        }

        /// <summary>
        /// Sets the field directly, without the immutability check.
        /// </summary>
        public NsObject(string idField) {
            this.idField = idField;
        }

        /// <summary>
        /// "The identification field for the NS object."
        /// Identifies the NS object being queried
        /// </summary>
        [XmlElement(ElementName="id", IsNullable=true, Order=0)]
        public string Id {
            get {
                // Throws MissingFieldException when id is not populated, so a blank instance
                // cannot be read.
                if (!this.IsPopulated(ID))
                {
                    throw new MissingFieldException(ID);
                }
                return this.idField;
            }

            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsObject).Name);
                }
                this.idField = value;
            }
        }

        /// <summary>
        /// <seealso cref="GroupMgmtObject.CompareBaseTypes"/>
        /// </summary>
        /// <returns>'true' if equal, else 'false'</returns>
        public override bool Equals(object thatobject) {
            // Requires the exact same runtime type. Id is read from the backing field on both
            // sides, so an unpopulated id on either side does not throw.
            if ((thatobject == null) || (GetType() != thatobject.GetType()))
                return false;

            NsObject that = (NsObject)thatobject;
            if (!CompareBaseTypes(idField, that.idField))
                return false;


            return true;
        }

        public override int GetHashCode() {
            return new {
                            this.idField
                            }.GetHashCode();
        }

        /// <returns>string representation of this class (all fields).</returns>
         public override string ToString() {
            StringBuilder buffer = new StringBuilder();
            appendFields(buffer, StringConstants.STR_COMMA);
            return buffer.ToString();
        }

        /// <summary>
        /// With a single field there is never a separator. An unpopulated id yields an empty
        /// string.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator) {
            if (this.IsPopulated(ID)) {
                buffer.Append(ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(  this.idField!=null? this.idField.ToString(): StringConstants.STR_null    );
            }


            return buffer;
        }
    } // end of class definition NsObject
} //end of namespace 
