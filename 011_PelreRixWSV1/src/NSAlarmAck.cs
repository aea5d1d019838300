/*
 * Carries an alarm ID together with a re-trigger interval and its period unit, as a
 * GroupMgmtObject shaped for XmlSerializer. Getters throw MissingFieldException for a key the base
 * class does not report as populated, and setters throw ImmutableObjectException once the object
 * is immutable. Equals and GetHashCode use the three backing fields directly, while ToString
 * prints only the populated keys.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using System.Text;

namespace PelreRix.WS.V1
{
    [System.SerializableAttribute()]
    public class NsAlarmAck : GroupMgmtObject
    {
        /// <summary>
        /// These keys match the XML element names and serve as IsPopulated lookups and ToString
        /// labels; remind_every and remind_every_unit are separate keys, so one can be populated
        /// without the other.
        /// </summary>
        public static readonly string ID = "id";
        public static readonly string REMIND_EVERY = "remind_every";
        public static readonly string REMIND_EVERY_UNIT = "remind_every_unit";
        protected string idField;
        /// <summary>
        /// id-- The alarm ID
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "id", IsNullable = true, Order = 0)]
        public string Id {
            get {
                if(!IsPopulated(NsAlarmAck.ID)) {
                    throw new MissingFieldException(NsAlarmAck.ID);
                }
                return this.idField;
            }
            set {
                if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(NsAlarmAck).Name); }
                this.idField = value;
            }
        }
        /// <summary>
        /// The interval carries no unit by itself: a value of 2 means two of whichever NsPeriodUnit
        /// member RemindEveryUnit holds, so the two fields have to be read together.
        /// </summary>
        protected Nullable<System.Int64> remind_everyField;
        /// <summary>
        /// remind_every-- The time frequency for alarms being re-triggered. The unit can be specified in
        /// the RemindEveryUnit field
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "remind_every", IsNullable = true, Order = 1)]
        public Nullable<System.Int64> RemindEvery {
            get {
                if(!IsPopulated(NsAlarmAck.REMIND_EVERY)) {
                    throw new MissingFieldException(NsAlarmAck.REMIND_EVERY);
                }
                return this.remind_everyField;
            }
            set {
                if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(NsAlarmAck).Name); }
                this.remind_everyField = value;
            }
        }
        protected Nullable<NsPeriodUnit> remind_every_unitField;
        /// <summary>
        /// Because IsNullable is true, a null unit is written as an xsi:nil element; a set unit is
        /// written as its enum name.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "remind_every_unit", IsNullable = true, Order = 2)]
        public Nullable<NsPeriodUnit> RemindEveryUnit {
            get {
                if(!IsPopulated(NsAlarmAck.REMIND_EVERY_UNIT)) {
                    throw new MissingFieldException(NsAlarmAck.REMIND_EVERY_UNIT);
                }
                return this.remind_every_unitField;
            }
            set {
                if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(NsAlarmAck).Name); }
                this.remind_every_unitField = value;
            }
        }
        public NsAlarmAck() {
        }
        /// <summary>
        /// Writes the three backing fields directly, so the setters' immutability checks do not
        /// apply here.
        /// </summary>
        public NsAlarmAck(
                    string idField, 
                    Nullable<System.Int64> remind_everyField, 
                    Nullable<NsPeriodUnit> remind_every_unitField) {
            this.idField = idField;
            this.remind_everyField = remind_everyField;
            this.remind_every_unitField = remind_every_unitField;
        }
        /// <summary>
        /// Reads the backing fields, so an unpopulated field on either side does not throw.
        /// </summary>
        public override bool Equals(object thatobject) {
            // Because the types must match exactly, an NsAlarmUpdateAttr with identical fields
            // still compares unequal to this class.
            if(thatobject == null || this.GetType() != thatobject.GetType())
                return false;
            NsAlarmAck thatobj = (NsAlarmAck)thatobject;
            {
                if(!CompareBaseTypes(this.idField, thatobj.idField)) return false;
                if(!CompareBaseTypes(this.remind_everyField, thatobj.remind_everyField)) return false;
                if(!CompareBaseTypes(this.remind_every_unitField, thatobj.remind_every_unitField)) return false;
            }
            return true;
        }
        public override int GetHashCode() {
            int hashCode = 0;                        
            // Hashes the same three fields that Equals compares, read from the backing fields, so
            // an unpopulated field does not throw here either.
            hashCode = new {idField, remind_everyField, remind_every_unitField }.GetHashCode();
            return hashCode;
        }
        public override string ToString()
        {
            StringBuilder buffer = new StringBuilder();
            appendFields(buffer,StringConstants.STR_COMMA);
            return buffer.ToString();
        }
        /// <summary>
        /// With id and remind_every_unit populated, the text is id, STR_equal and the ID, then the
        /// separator, then remind_every_unit, STR_equal and the unit name. The unit entry is last
        /// and gets no separator.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
        {
        if (IsPopulated(NsAlarmAck.ID)) {
            buffer.Append(NsAlarmAck.ID);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append((idField != null) ? idField.ToString() : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }
            if (IsPopulated(NsAlarmAck.REMIND_EVERY)) {
            buffer.Append(NsAlarmAck.REMIND_EVERY);
            buffer.Append(StringConstants.STR_equal);
            // Nullable.ToString would give an empty string for null, so the HasValue test selects
            // STR_null instead.
            buffer.Append(remind_everyField.HasValue ? remind_everyField.ToString(): StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }
            if (IsPopulated(NsAlarmAck.REMIND_EVERY_UNIT)) {
            buffer.Append(NsAlarmAck.REMIND_EVERY_UNIT);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(remind_every_unitField.HasValue ? remind_every_unitField.ToString(): StringConstants.STR_null);
        }
            // Hands back the same buffer; ToString reads its own reference to it.
            return buffer;          
        }

    }
}
