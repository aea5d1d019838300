using System;
using System.Text;
using System.Xml.Serialization;

namespace PelreRix.WS.V1 {
    /// <summary>
    /// The auto generated (DTO class)
    /// 
    /// <para>Pair holding the friendly-name and ID for a given NS object.</para>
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
    public class NsObjectIDKV : GroupMgmtObject {
        ///<summary>Cannot be null unless previously checked using FieldBitmask.</summary>
        public static readonly string KEY = "key";
        ///<summary>Cannot be null unless previously checked using FieldBitmask.</summary>
        public static readonly string ID = "id";

        
        protected string keyField;
        
        protected string idField;

        
        /// <summary>
        /// Both key and id start unset.
        /// </summary>
        public NsObjectIDKV () {
        }

        /// <summary>
        /// Assigns key and id directly, bypassing the immutability check on the setters.
        /// </summary>
        public NsObjectIDKV(string keyField, string idField) {
            this.keyField = keyField;
            this.idField = idField;
        }

        /// <summary>
        /// "the friendly-name associated with the NS object"
        /// Key holding 'friendly-name' of the NS object
        /// </summary>
        [XmlElement(ElementName="key", IsNullable=true, Order=0)]
        public string Key {
            get {
                // Throws MissingFieldException if the key is not populated. Key holds the friendly
                // name and Id holds the identifier.
                if (!this.IsPopulated(KEY))
                {
                    throw new MissingFieldException(KEY);
                }
                return this.keyField;
            }

            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsObjectIDKV).Name);
                }
                this.keyField = value;
            }
        }

        /// <summary>
        /// "the ID associated with the NS object "
        /// ID associated with the NS object
        /// </summary>
        [XmlElement(ElementName="id", IsNullable=true, Order=1)]
        public string Id {
            get {
                if (!this.IsPopulated(ID))
                {
                    throw new MissingFieldException(ID);
                }
                return this.idField;
            }

            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsObjectIDKV).Name);
                }
                this.idField = value;
            }
        }

        /// <summary>
        /// <seealso cref="GroupMgmtObject.CompareBaseTypes"/>
        /// </summary>
        /// <returns>'true' if equal, else 'false'</returns>
        public override bool Equals(object thatobject) {
            // Exact type match, then Key and Id from their backing fields, so an unpopulated side
            // does not throw.
            if ((thatobject == null) || (GetType() != thatobject.GetType()))
                return false;

            NsObjectIDKV that = (NsObjectIDKV)thatobject;
            if (!CompareBaseTypes(keyField, that.keyField))
                return false;

            if (!CompareBaseTypes(idField, that.idField))
                return false;


            return true;
        }

        /// <summary>
        /// Hashes the raw key and id fields without consulting IsPopulated.
        /// </summary>
        public override int GetHashCode() {
            return new {
                            this.keyField, 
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
        /// Writes key then id when populated. The separator follows key only, so if id is unset the
        /// output ends with the separator.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator) {
            if (this.IsPopulated(KEY)) {
                buffer.Append(KEY);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(  this.keyField!=null? this.keyField.ToString(): StringConstants.STR_null    );
                buffer.Append(FieldSeparator);
            }

            if (this.IsPopulated(ID)) {
                buffer.Append(ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(  this.idField!=null? this.idField.ToString(): StringConstants.STR_null    );
            }


            return buffer;
        }
    } // end of class definition NsObjectIDKV
} //end of namespace 
