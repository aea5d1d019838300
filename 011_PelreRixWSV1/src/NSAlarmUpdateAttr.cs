/*
 * Carries the same three values as NsAlarmAck, an alarm ID, a re-trigger interval and its
 * NsPeriodUnit, under the same keys and element order but as a separate GroupMgmtObject type.
 * Getters throw MissingFieldException for keys the base class does not report as populated, and
 * setters throw ImmutableObjectException when the object is immutable. Equals, GetHashCode and
 * ToString run on the backing fields. Because Equals checks the exact runtime type, an
 * NsAlarmUpdateAttr never equals an NsAlarmAck, even with identical values.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using System.Text;

namespace PelreRix.WS.V1
{
    [System.SerializableAttribute()]
    public class NsAlarmUpdateAttr : GroupMgmtObject
    {
        /// <summary>
        /// These are the same key strings as NsAlarmAck; each is the element name, the IsPopulated
        /// key and the ToString label.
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
            // Only an unpopulated key throws; a populated null ID is returned as null.
            get {
                if(!IsPopulated(NsAlarmUpdateAttr.ID)) {
                    throw new MissingFieldException(NsAlarmUpdateAttr.ID);
                }
                return this.idField;
            }
            set {
                if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(NsAlarmUpdateAttr).Name); }
                this.idField = value;
            }
        }
        /// <summary>
        /// Interval and unit are separate keys, so populating one does not populate the other; a
        /// value of 3 still needs RemindEveryUnit to say 3 of what.
        /// </summary>
        protected Nullable<System.Int64> remind_everyField;
        /// <summary>
        /// remind_every-- The time frequency for alarms being re-triggered. The unit can be specified in
        /// the RemindEveryUnit field
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "remind_every", IsNullable = true, Order = 1)]
        public Nullable<System.Int64> RemindEvery {
            get {
                if(!IsPopulated(NsAlarmUpdateAttr.REMIND_EVERY)) {
                    throw new MissingFieldException(NsAlarmUpdateAttr.REMIND_EVERY);
                }
                return this.remind_everyField;
            }
            set {
                if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(NsAlarmUpdateAttr).Name); }
                this.remind_everyField = value;
            }
        }
        protected Nullable<NsPeriodUnit> remind_every_unitField;
        /// <summary>
        /// IsNullable = true writes a null unit as xsi:nil, and Order = 2 places it after
        /// remind_every.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "remind_every_unit", IsNullable = true, Order = 2)]
        public Nullable<NsPeriodUnit> RemindEveryUnit {
            get {
                if(!IsPopulated(NsAlarmUpdateAttr.REMIND_EVERY_UNIT)) {
                    throw new MissingFieldException(NsAlarmUpdateAttr.REMIND_EVERY_UNIT);
                }
                return this.remind_every_unitField;
            }
            set {
                if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(NsAlarmUpdateAttr).Name); }
                this.remind_every_unitField = value;
            }
        }
        public NsAlarmUpdateAttr() {
        }
        /// <summary>
        /// Assigns the backing fields directly, skipping the immutability checks in the setters.
        /// </summary>
        public NsAlarmUpdateAttr(
                    string idField, 
                    Nullable<System.Int64> remind_everyField, 
                    Nullable<NsPeriodUnit> remind_every_unitField) {
            this.idField = idField;
            this.remind_everyField = remind_everyField;
            this.remind_every_unitField = remind_every_unitField;
        }
        /// <summary>
        /// All three fields are read directly, so an unpopulated field on either object does not
        /// throw.
        /// </summary>
        public override bool Equals(object thatobject) {
            // The GetType comparison excludes subclasses and other classes with the same fields.
            if(thatobject == null || this.GetType() != thatobject.GetType())
                return false;
            NsAlarmUpdateAttr thatobj = (NsAlarmUpdateAttr)thatobject;
            {
                if(!CompareBaseTypes(this.idField, thatobj.idField)) return false;
                if(!CompareBaseTypes(this.remind_everyField, thatobj.remind_everyField)) return false;
                if(!CompareBaseTypes(this.remind_every_unitField, thatobj.remind_every_unitField)) return false;
            }
            return true;
        }
        public override int GetHashCode() {
            int hashCode = 0;                        
            // Reads raw fields, so the hash can be computed for unpopulated fields.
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
        /// With all three keys populated, the output is the id entry, a separator, the remind_every
        /// entry, a separator and the remind_every_unit entry. A remind_every of 5 and a null unit
        /// print 5 and STR_null.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
        {
        if (IsPopulated(NsAlarmUpdateAttr.ID)) {
            buffer.Append(NsAlarmUpdateAttr.ID);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append((idField != null) ? idField.ToString() : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }
            if (IsPopulated(NsAlarmUpdateAttr.REMIND_EVERY)) {
            buffer.Append(NsAlarmUpdateAttr.REMIND_EVERY);
            buffer.Append(StringConstants.STR_equal);
            // The HasValue test avoids Nullable.ToString's empty string for a null interval.
            buffer.Append(remind_everyField.HasValue ? remind_everyField.ToString(): StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }
            if (IsPopulated(NsAlarmUpdateAttr.REMIND_EVERY_UNIT)) {
            buffer.Append(NsAlarmUpdateAttr.REMIND_EVERY_UNIT);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(remind_every_unitField.HasValue ? remind_every_unitField.ToString(): StringConstants.STR_null);
        }
            // Returns the passed-in buffer; ToString discards this value and reads its own
            // reference.
            return buffer;          
        }

    }
}
