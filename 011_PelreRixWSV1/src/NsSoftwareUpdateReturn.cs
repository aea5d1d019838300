/*
 * Holds an error string and a list of per-array software update statuses as an XML-serializable
 * GroupMgmtObject. Each getter throws MissingFieldException for a field IsPopulated reports
 * absent, and each setter throws ImmutableObjectException once IsImmutable is true. Equals
 * compares the error through CompareBaseTypes and the list through CompareListType, GetHashCode
 * hashes the list through ListCountHash, and ToString prints only populated fields.
 */
using System;
using System.Xml.Serialization;
using System.Text;
using System.Collections.Generic;

namespace PelreRix.WS.V1 {
    [Serializable]
    public class NsSoftwareUpdateReturn : GroupMgmtObject {
        protected String errorField;
        protected List<NsArraySoftwareUpdateStatus> array_response_listField;

         public static readonly string ERROR = "error";  public static readonly string ARRAY_RESPONSE_LIST = "array_response_list";

        public NsSoftwareUpdateReturn() : base() { }
        /// <summary>
        /// Assigns both fields directly, bypassing the setters' IsImmutable check, and keeps the
        /// caller's list reference uncopied.
        /// </summary>
        public NsSoftwareUpdateReturn(String errorField, List<NsArraySoftwareUpdateStatus> array_response_listField) {
            this.errorField = errorField;
            this.array_response_listField = array_response_listField;
        }

        /// <summary>
        /// Order 0 puts error ahead of the status list in XML, and a null error still produces a
        /// nil element because IsNullable is set.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "error", IsNullable = true, Order = 0)]
        public String Error {
            get { if (IsPopulated(ERROR)) return errorField; else throw new MissingFieldException(ERROR);  }
            set { if (IsImmutable()) throw new ImmutableObjectException(typeof(NsSoftwareUpdateReturn).Name);  errorField = value; }
        }

        /// <summary>
        /// Each status is written as a repeated array_response_list element under the parent, not
        /// inside a wrapper element.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "array_response_list", IsNullable = true, Order = 1)]
        public List<NsArraySoftwareUpdateStatus> ArrayResponseList {
            get { if (IsPopulated(ARRAY_RESPONSE_LIST)) return array_response_listField; else throw new MissingFieldException(ARRAY_RESPONSE_LIST);  }
            set { if (IsImmutable()) throw new ImmutableObjectException(typeof(NsSoftwareUpdateReturn).Name);  array_response_listField = value; }
        }

        public override bool Equals(Object thatobject) {
            if (thatobject == null || this.GetType() != thatobject.GetType()) return false;
            NsSoftwareUpdateReturn thatinstance = (NsSoftwareUpdateReturn)thatobject;
            if (!CompareBaseTypes(this.errorField, thatinstance.errorField)) return false;
            // Compares the per-array statuses with CompareListType after the error text; neither
            // read throws when unpopulated.
            if (!this.CompareListType<NsArraySoftwareUpdateStatus>(this.array_response_listField, thatinstance.array_response_listField)) return false;
            return true;
        }

        public override int GetHashCode() {
            // Hashes the list by its element count, so instances that Equals calls equal hash alike.
            return new { errorField, array_response_listField = ListCountHash(array_response_listField) }.GetHashCode();
        }
        
        public override string ToString() {
            StringBuilder buffer = new StringBuilder();
            appendFields(buffer, StringConstants.STR_COMMA);
            return buffer.ToString();
        }
			
        private StringBuilder appendFields(StringBuilder buffer, String FieldSeparator) {            
            // The error is followed by the separator only when it is populated, and the list,
            // written last, never is. For example, with both populated and a null error, the
            // output is error, STR_equal, STR_null, STR_COMMA, array_response_list, STR_equal and
            // the list's type name from List<T>.ToString.
            if (IsPopulated(ERROR)) { buffer.Append(ERROR); buffer.Append(StringConstants.STR_equal); buffer.Append(errorField != null ? errorField.ToString() : StringConstants.STR_null); buffer.Append(FieldSeparator); }  if (IsPopulated(ARRAY_RESPONSE_LIST)) { buffer.Append(ARRAY_RESPONSE_LIST); buffer.Append(StringConstants.STR_equal); buffer.Append(array_response_listField != null ? array_response_listField.ToString() : StringConstants.STR_null); }
            return buffer;
        }
			
    }
}
