/*
 * Pairs an event category with critical and warning alarm counts, as a GroupMgmtObject that
 * XmlSerializer maps to category, critical and warning elements in that order. Reads go through
 * the populated check and writes go through the immutability check, while Equals, GetHashCode and
 * ToString use the backing fields. NsAlarmCountSummaryReturn holds a list of these as its only
 * field.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using System.ComponentModel;
using System.Text;

namespace PelreRix.WS.V1
{
    [System.SerializableAttribute()]
    public class NsAlarmCount : GroupMgmtObject
    {
        /// <summary>
        /// Each key doubles as an element name, an IsPopulated lookup and a ToString label,
        /// following the element order 0 to 2 used below.
        /// </summary>
        public static readonly string CATEGORY = "category";
        public static readonly string CRITICAL = "critical";
        public static readonly string WARNING = "warning";
        protected Nullable<NsEventCategory> categoryField;
        /// <summary>
        /// A nullable enum with IsNullable = true lets a missing category be written as xsi:nil
        /// rather than as the enum's default member.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "category", IsNullable = true, Order = 0)]
        public Nullable<NsEventCategory> Category {
            get {
                if(!IsPopulated(NsAlarmCount.CATEGORY)) {
                    throw new MissingFieldException(NsAlarmCount.CATEGORY);
                }
                return this.categoryField;
            }
            set {
                if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(NsAlarmCount).Name); }
                this.categoryField = value;
            }
        }
        /// <summary>
        /// Counts are Nullable&lt;long&gt;, so a null count and a count of zero stay distinct:
        /// ToString prints STR_null for one and 0 for the other.
        /// </summary>
        protected Nullable<System.Int64> criticalField;
        /// <summary>
        /// critical-- Critical alarm count
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "critical", IsNullable = true, Order = 1)]
        public Nullable<System.Int64> Critical {
            get {
                if(!IsPopulated(NsAlarmCount.CRITICAL)) {
                    throw new MissingFieldException(NsAlarmCount.CRITICAL);
                }
                return this.criticalField;
            }
            set {
                if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(NsAlarmCount).Name); }
                this.criticalField = value;
            }
        }
        protected Nullable<System.Int64> warningField;
        /// <summary>
        /// warning-- warning alarm count
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "warning", IsNullable = true, Order = 2)]
        public Nullable<System.Int64> Warning {
            get {
                if(!IsPopulated(NsAlarmCount.WARNING)) {
                    throw new MissingFieldException(NsAlarmCount.WARNING);
                }
                return this.warningField;
            }
            set {
                if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(NsAlarmCount).Name); }
                this.warningField = value;
            }
        }
        /// <summary>
        /// XmlSerializer uses this constructor and then fills the three elements through the
        /// setters.
        /// </summary>
        public NsAlarmCount() {
        }
        /// <summary>
        /// Assigns the fields directly; no immutability check runs and IsPopulated is not
        /// consulted.
        /// </summary>
        public NsAlarmCount(
                    Nullable<NsEventCategory> categoryField, 
                    Nullable<System.Int64> criticalField, 
                    Nullable<System.Int64> warningField) {
            this.categoryField = categoryField;
            this.criticalField = criticalField;
            this.warningField = warningField;
        }
        /// <summary>
        /// Reads the backing fields, so a field that was never populated does not throw.
        /// </summary>
        public override bool Equals(object thatobject) {
            // The exact runtime type is required, so subclass instances never compare equal to
            // this class.
            if(thatobject == null || this.GetType() != thatobject.GetType())
                return false;
            NsAlarmCount thatobj = (NsAlarmCount)thatobject;
            {
                if(!CompareBaseTypes(this.categoryField, thatobj.categoryField)) return false;
                if(!CompareBaseTypes(this.criticalField, thatobj.criticalField)) return false;
                if(!CompareBaseTypes(this.warningField, thatobj.warningField)) return false;
            }
            return true;
        }
        public override int GetHashCode() {
            int hashCode = 0;                        
            // All three backing fields feed the anonymous-type hash, matching the fields that
            // Equals compares.
            hashCode = new {categoryField, criticalField, warningField }.GetHashCode();
            return hashCode;
        }
        public override string ToString()
        {
            StringBuilder buffer = new StringBuilder();
            appendFields(buffer,StringConstants.STR_COMMA);
            return buffer.ToString();
        }
        /// <summary>
        /// With category and warning populated and warning null, the output is category, STR_equal,
        /// the category name and the separator, then warning, STR_equal and STR_null; critical is
        /// left out entirely.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
        {
        if (IsPopulated(NsAlarmCount.CATEGORY)) {
            buffer.Append(NsAlarmCount.CATEGORY);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(categoryField.HasValue ? categoryField.ToString(): StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }
            if (IsPopulated(NsAlarmCount.CRITICAL)) {
            buffer.Append(NsAlarmCount.CRITICAL);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(criticalField.HasValue ? criticalField.ToString(): StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }
            if (IsPopulated(NsAlarmCount.WARNING)) {
            buffer.Append(NsAlarmCount.WARNING);
            buffer.Append(StringConstants.STR_equal);
            // Warning is last, so nothing is appended after its value.
            buffer.Append(warningField.HasValue ? warningField.ToString(): StringConstants.STR_null);
        }
            return buffer;          
        }

    }
}
