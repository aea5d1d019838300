using System;
using System.Text;
using System.Xml.Serialization;

namespace PelreRix.WS.V1 {
    /// <summary>
    /// The auto generated (DTO class)
    /// 
    /// <para>The data structure that holds returned LUN allocation information,
    /// after attachment and detachment operations on a entry.</para>
    /// <para>This object is always an output and needs to be left blank while passing
    /// it to the Request Methods.</para>
    /// <para>Also, note that while sending this object to the API, there are circumstances
    /// in which readonly fields are not checked or are ignored for your ease of use.
    /// <seealso cref="FieldBitmask"/></para>
    /// </summary>
      
    [Serializable]
    public class NsLunReturn : GroupMgmtObject {
        ///<summary>Cannot be null unless previously checked using FieldBitmask.</summary>
        public static readonly string LUN = "lun";
        ///<summary>Cannot be null unless previously checked using FieldBitmask.</summary>
        public static readonly string LU_NUMBER = "lu_number";

        
        protected long? lunField;
        
        protected long? lu_numberField;

        
        /// <summary>
        /// Both values start unset. The class text says this object is output only and should be
        /// left blank in requests.
        /// </summary>
        public NsLunReturn () {
        }

        /// <summary>
        /// Assigns the fields directly, without the immutability check that the setters apply.
        /// </summary>
        public NsLunReturn(long? lunField, long? lu_numberField) {
            this.lunField = lunField;
            this.lu_numberField = lu_numberField;
        }

        /// <summary>
        /// Mappings #1: "lun(a)"
        /// Lun value returned
        /// </summary>
        [XmlElement(ElementName="lun", IsNullable=true, Order=0)]
        public long? Lun {
            get {
                // Throws MissingFieldException when the lun field is not populated, so check
                // IsPopulated(LUN) before reading it from a partial response.
                if (!this.IsPopulated(LUN))
                {
                    throw new MissingFieldException(LUN);
                }
                return this.lunField;
            }

            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsLunReturn).Name);
                }
                this.lunField = value;
            }
        }

        /// <summary>
        /// Mappings #2: "lun(b)"
        /// Returned parameters of type Long#
        /// </summary>
        [XmlElement(ElementName="lu_number", IsNullable=true, Order=1)]
        public long? LuNumber {
            get {
                if (!this.IsPopulated(LU_NUMBER))
                {
                    throw new MissingFieldException(LU_NUMBER);
                }
                return this.lu_numberField;
            }

            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsLunReturn).Name);
                }
                this.lu_numberField = value;
            }
        }

        /// <summary>
        /// <seealso cref="GroupMgmtObject.CompareBaseTypes"/>
        /// </summary>
        /// <returns>'true' if equal, else 'false'</returns>
        public override bool Equals(object thatobject) {
            // Exact type match is required. The raw lun and lu_number fields are then compared,
            // so unpopulated fields compare as null.
            if ((thatobject == null) || (GetType() != thatobject.GetType()))
                return false;

            NsLunReturn that = (NsLunReturn)thatobject;
            if (!CompareBaseTypes(this.lunField, that.lunField))
                return false;

            if (!CompareBaseTypes(this.lu_numberField, that.lu_numberField))
                return false;


            return true;
        }

        /// <summary>
        /// The hash uses the raw nullable fields, so two objects whose unset fields hold null hash
        /// the same way.
        /// </summary>
        public override int GetHashCode() {
            return new {
                            this.lunField, 
                            this.lu_numberField
                            }.GetHashCode();
        }

        /// <returns>string representation of this class (all fields).</returns>
         public override string ToString() {
            StringBuilder buffer = new StringBuilder();
            appendFields(buffer, StringConstants.STR_COMMA);
            return buffer.ToString();
        }

        /// <summary>
        /// A separator is written only after lun. If lu_number is unpopulated, the output ends with
        /// the separator, for example lun, equal, 5, then the separator.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator) {
            if (this.IsPopulated(LUN)) {
                buffer.Append(LUN);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(  this.lunField.HasValue? this.lunField.ToString(): StringConstants.STR_null    );
                buffer.Append(FieldSeparator);
            }

            if (this.IsPopulated(LU_NUMBER)) {
                buffer.Append(LU_NUMBER);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(  this.lu_numberField.HasValue? this.lu_numberField.ToString(): StringConstants.STR_null    );
            }


            return buffer;
        }
    } // end of class definition NsLunReturn
} //end of namespace 
