/*
 * Wraps a list of NsAlarmCount entries as the single alarm_summary field of a GroupMgmtObject. The
 * getter throws MissingFieldException until the key is populated, and the setter is blocked once
 * the object is immutable. Equals, GetHashCode and ToString read the list field directly.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;
using System.Text;

namespace PelreRix.WS.V1
{
    [System.SerializableAttribute()]
    public class NsAlarmCountSummaryReturn : GroupMgmtObject
    {
        /// <summary>
        /// The only key in this class, used as the IsPopulated lookup, the exception message and
        /// the ToString label.
        /// </summary>
        public static readonly string ALARM_SUMMARY = "alarm_summary";
        /// <summary>
        /// Count for all the alarms.
        /// </summary>
        protected List<NsAlarmCount> alarm_summaryField;
        /// <summary>
        /// Count for all the alarms.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "alarm_summary", IsNullable = true, Order = 0)]
        public List<NsAlarmCount> AlarmSummary {
            // Returns the stored list itself, so adding or removing entries on it does not pass
            // through the setter's immutability check.
            get {
                if(!IsPopulated(NsAlarmCountSummaryReturn.ALARM_SUMMARY)) {
                    throw new MissingFieldException(NsAlarmCountSummaryReturn.ALARM_SUMMARY);
                }
                return this.alarm_summaryField;
            }
            set {
                if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(NsAlarmCountSummaryReturn).Name); }
                this.alarm_summaryField = value;
            }
        }
        public NsAlarmCountSummaryReturn() {
        }
        public NsAlarmCountSummaryReturn(
                    List<NsAlarmCount> alarm_summaryField) {
            // Keeps the caller's list instance rather than a copy.
            this.alarm_summaryField = alarm_summaryField;
        }
        public override bool Equals(object thatobject) {
            // The exact type must match before the list comparison runs.
            if(thatobject == null || this.GetType() != thatobject.GetType())
                return false;
            NsAlarmCountSummaryReturn thatobj = (NsAlarmCountSummaryReturn)thatobject;
            {
                // Reads the field, so an unpopulated summary on either side does not throw.
                if(!CompareListType<NsAlarmCount>(this.alarm_summaryField, thatobj.alarm_summaryField)) return false;
            }
            return true;
        }
        public override int GetHashCode() {
            int hashCode = 0;                        
            // Hashes the list's element count, not its reference.
            hashCode = new {alarm_summaryField = ListCountHash(alarm_summaryField) }.GetHashCode();
            return hashCode;
        }
        public override string ToString()
        {
            StringBuilder buffer = new StringBuilder();
            appendFields(buffer,StringConstants.STR_COMMA);
            return buffer.ToString();
        }
        /// <summary>
        /// With a single key no separator is appended. An unpopulated summary yields an empty
        /// string, and a populated null one yields alarm_summary, STR_equal and STR_null.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
        {
        if (IsPopulated(NsAlarmCountSummaryReturn.ALARM_SUMMARY)) {
            buffer.Append(NsAlarmCountSummaryReturn.ALARM_SUMMARY);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append((alarm_summaryField != null) ? alarm_summaryField.ToString() : StringConstants.STR_null);
        }
            return buffer;          
        }

    }
}
