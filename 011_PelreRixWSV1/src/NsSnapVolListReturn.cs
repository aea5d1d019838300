/*
 * Wraps one list of NsObjectIDKV entries under the snap_ids element as an XML-serializable
 * GroupMgmtObject. Reads are gated by IsPopulated and writes by IsImmutable, and Equals,
 * GetHashCode and ToString use the backing field directly.
 */
using System;
using System.Xml.Serialization;
using System.Text;
using System.Collections.Generic;

namespace PelreRix.WS.V1 {
    [Serializable]
    public class NsSnapVolListReturn : GroupMgmtObject {
        protected List<NsObjectIDKV> snap_idsField;

         public static readonly string SNAP_IDS = "snap_ids";

        public NsSnapVolListReturn() : base() { }
        /// <summary>
        /// Stores the caller's list reference as is, without copying it and without the setter's
        /// immutability check.
        /// </summary>
        public NsSnapVolListReturn(List<NsObjectIDKV> snap_idsField) {
            this.snap_idsField = snap_idsField;
        }

        /// <summary>
        /// XmlElement on a List writes each entry as its own snap_ids element directly under the
        /// parent.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "snap_ids", IsNullable = true, Order = 0)]
        public List<NsObjectIDKV> SnapIds {
            get { if (IsPopulated(SNAP_IDS)) return snap_idsField; else throw new MissingFieldException(SNAP_IDS);  }
            set { if (IsImmutable()) throw new ImmutableObjectException(typeof(NsSnapVolListReturn).Name);  snap_idsField = value; }
        }

        public override bool Equals(Object thatobject) {
            if (thatobject == null || this.GetType() != thatobject.GetType()) return false;
            NsSnapVolListReturn thatinstance = (NsSnapVolListReturn)thatobject;
            // List equality reads the field and does not throw if either side lacks snap_ids.
            if (!this.CompareListType<NsObjectIDKV>(this.snap_idsField, thatinstance.snap_idsField)) return false;
            return true;
        }

        public override int GetHashCode() {
            // The list is hashed by its element count, so equal instances share a hash code.
            return new { snap_idsField = ListCountHash(snap_idsField) }.GetHashCode();
        }
        
        public override string ToString() {
            StringBuilder buffer = new StringBuilder();
            appendFields(buffer, StringConstants.STR_COMMA);
            return buffer.ToString();
        }
			
        private StringBuilder appendFields(StringBuilder buffer, String FieldSeparator) {            
            // With a single field no separator is needed. The list prints through
            // List<T>.ToString, which yields its type name, and a null list prints STR_null.
            if (IsPopulated(SNAP_IDS)) { buffer.Append(SNAP_IDS); buffer.Append(StringConstants.STR_equal); buffer.Append(snap_idsField != null ? snap_idsField.ToString() : StringConstants.STR_null); }
            return buffer;
        }
			
    }
}
