/*
 * Carries one alert notification as a GroupMgmtObject that XmlSerializer maps to eight elements in
 * a fixed order: sequence number, notification type, activity text, event target, category,
 * severity, alert type and timestamp. Each getter throws MissingFieldException unless the base
 * class reports its key as populated. Each setter throws ImmutableObjectException once the object
 * is immutable. Equals, GetHashCode and ToString read the eight backing fields directly, and
 * ToString lists only the populated keys, separated by STR_COMMA, through appendFields.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using System.ComponentModel;
using System.Text;

namespace PelreRix.WS.V1
{
    /// <summary>
    /// SerializableAttribute serves runtime serialization; XmlSerializer works from the
    /// parameterless constructor and the XmlElement attributes instead.
    /// </summary>
    [System.SerializableAttribute()]
    public class NsAlertNotification : GroupMgmtObject
    {
        /// <summary>
        /// There are eight keys, one per property; each equals its element name and is used for
        /// IsPopulated, the exception message and the ToString label.
        /// </summary>
        public static readonly string SEQUENCE_NUMBER = "sequence_number";
        public static readonly string NOTIFICATION_TYPE = "notification_type";
        public static readonly string ACTIVITY = "activity";
        public static readonly string EVENT_TARGET = "event_target";
        public static readonly string CATEGORY = "category";
        public static readonly string SEVERITY = "severity";
        public static readonly string ALERT_TYPE = "alert_type";
        public static readonly string TIMESTAMP = "timestamp";
        /// <summary>
        /// The sequence number is a Nullable&lt;long&gt;, so a null value is written as xsi:nil and
        /// prints as STR_null rather than 0.
        /// </summary>
        protected Nullable<System.Int64> sequence_numberField;
        /// <summary>
        /// sequence_number -- This field indicates the Unique id for the alert
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "sequence_number", IsNullable = true, Order = 0)]
        public Nullable<System.Int64> SequenceNumber {
            get {
                if(!IsPopulated(NsAlertNotification.SEQUENCE_NUMBER)) {
                    throw new MissingFieldException(NsAlertNotification.SEQUENCE_NUMBER);
                }
                return this.sequence_numberField;
            }
            set {
                if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(NsAlertNotification).Name); }
                this.sequence_numberField = value;
            }
        }
        /// <summary>
        /// XmlSerializer writes the NsNotificationType value as its enum member name.
        /// </summary>
        protected Nullable<NsNotificationType> notification_typeField;
        /// <summary>
        /// notification_type -- This field indicates the Type of notification
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "notification_type", IsNullable = true, Order = 1)]
        public Nullable<NsNotificationType> NotificationType {
            get {
                if(!IsPopulated(NsAlertNotification.NOTIFICATION_TYPE)) {
                    throw new MissingFieldException(NsAlertNotification.NOTIFICATION_TYPE);
                }
                return this.notification_typeField;
            }
            set {
                if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(NsAlertNotification).Name); }
                this.notification_typeField = value;
            }
        }
        protected string activityField;
        /// <summary>
        /// Activity is the only string field, so it is the only one whose null test in appendFields
        /// is a reference check rather than HasValue.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "activity", IsNullable = true, Order = 2)]
        public string Activity {
            get {
                if(!IsPopulated(NsAlertNotification.ACTIVITY)) {
                    throw new MissingFieldException(NsAlertNotification.ACTIVITY);
                }
                return this.activityField;
            }
            set {
                if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(NsAlertNotification).Name); }
                this.activityField = value;
            }
        }
        /// <summary>
        /// A null event target is written as an xsi:nil element, because IsNullable is true.
        /// </summary>
        protected Nullable<NsEventTargetTypeOrAll> event_targetField;
        /// <summary>
        /// event_target-- This field indicates the target entity of the event
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "event_target", IsNullable = true, Order = 3)]
        public Nullable<NsEventTargetTypeOrAll> EventTarget {
            get {
                if(!IsPopulated(NsAlertNotification.EVENT_TARGET)) {
                    throw new MissingFieldException(NsAlertNotification.EVENT_TARGET);
                }
                return this.event_targetField;
            }
            set {
                if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(NsAlertNotification).Name); }
                this.event_targetField = value;
            }
        }
        protected Nullable<NsEventCategory> categoryField;
        /// <summary>
        /// category-- Category of the event
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "category", IsNullable = true, Order = 4)]
        public Nullable<NsEventCategory> Category {
            get {
                if(!IsPopulated(NsAlertNotification.CATEGORY)) {
                    throw new MissingFieldException(NsAlertNotification.CATEGORY);
                }
                return this.categoryField;
            }
            set {
                if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(NsAlertNotification).Name); }
                this.categoryField = value;
            }
        }
        protected Nullable<NsSeverityLevel> severityField;
        /// <summary>
        /// An NsSeverityLevel value at element position 5, between category and alert_type.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "severity", IsNullable = true, Order = 5)]
        public Nullable<NsSeverityLevel> Severity {
            get {
                if(!IsPopulated(NsAlertNotification.SEVERITY)) {
                    throw new MissingFieldException(NsAlertNotification.SEVERITY);
                }
                return this.severityField;
            }
            set {
                if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(NsAlertNotification).Name); }
                this.severityField = value;
            }
        }
        /// <summary>
        /// The alert type is a plain Nullable&lt;long&gt;, not an enum, so it is written and
        /// printed as a number.
        /// </summary>
        protected Nullable<System.Int64> alert_typeField;
        /// <summary>
        /// Alert Type
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "alert_type", IsNullable = true, Order = 6)]
        public Nullable<System.Int64> AlertType {
            get {
                if(!IsPopulated(NsAlertNotification.ALERT_TYPE)) {
                    throw new MissingFieldException(NsAlertNotification.ALERT_TYPE);
                }
                return this.alert_typeField;
            }
            set {
                if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(NsAlertNotification).Name); }
                this.alert_typeField = value;
            }
        }
        /// <summary>
        /// The timestamp is stored as a Nullable&lt;long&gt;, and this class applies no conversion
        /// to it; the number is kept and printed exactly as assigned.
        /// </summary>
        protected Nullable<System.Int64> timestampField;
        /// <summary>
        /// timestamp -- This field indicates the time at which the notification was received
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "timestamp", IsNullable = true, Order = 7)]
        public Nullable<System.Int64> Timestamp {
            get {
                if(!IsPopulated(NsAlertNotification.TIMESTAMP)) {
                    throw new MissingFieldException(NsAlertNotification.TIMESTAMP);
                }
                return this.timestampField;
            }
            set {
                // As in every setter, the check comes first, so an immutable object keeps its old
                // timestamp when the write throws.
                if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(NsAlertNotification).Name); }
                this.timestampField = value;
            }
        }
        /// <summary>
        /// XmlSerializer calls this constructor and then sets each element through the property
        /// setters.
        /// </summary>
        public NsAlertNotification() {
        }
        /// <summary>
        /// Takes all eight values in element order and writes the backing fields directly,
        /// bypassing the setters' immutability checks.
        /// </summary>
        public NsAlertNotification(
                    Nullable<System.Int64> sequence_numberField, 
                    Nullable<NsNotificationType> notification_typeField, 
                    string activityField, 
                    Nullable<NsEventTargetTypeOrAll> event_targetField, 
                    Nullable<NsEventCategory> categoryField, 
                    Nullable<NsSeverityLevel> severityField, 
                    Nullable<System.Int64> alert_typeField, 
                    Nullable<System.Int64> timestampField) {
            this.sequence_numberField = sequence_numberField;
            this.notification_typeField = notification_typeField;
            this.activityField = activityField;
            this.event_targetField = event_targetField;
            this.categoryField = categoryField;
            this.severityField = severityField;
            this.alert_typeField = alert_typeField;
            this.timestampField = timestampField;
        }
        /// <summary>
        /// Every field is compared in order from its backing field, so an unpopulated field does
        /// not throw.
        /// </summary>
        public override bool Equals(object thatobject) {
            // The exact runtime type must match, so subclass instances never compare equal.
            if(thatobject == null || this.GetType() != thatobject.GetType())
                return false;
            NsAlertNotification thatobj = (NsAlertNotification)thatobject;
            {
                // Returns false at the first mismatching field, so the remaining fields are
                // skipped once one differs.
                if(!CompareBaseTypes(this.sequence_numberField, thatobj.sequence_numberField)) return false;
                if(!CompareBaseTypes(this.notification_typeField, thatobj.notification_typeField)) return false;
                if(!CompareBaseTypes(this.activityField, thatobj.activityField)) return false;
                if(!CompareBaseTypes(this.event_targetField, thatobj.event_targetField)) return false;
                if(!CompareBaseTypes(this.categoryField, thatobj.categoryField)) return false;
                if(!CompareBaseTypes(this.severityField, thatobj.severityField)) return false;
                if(!CompareBaseTypes(this.alert_typeField, thatobj.alert_typeField)) return false;
                if(!CompareBaseTypes(this.timestampField, thatobj.timestampField)) return false;
            }
            return true;
        }
        public override int GetHashCode() {
            int hashCode = 0;                        
            // The eight backing fields feed one anonymous-type hash, the same set that Equals
            // compares, with nulls allowed.
            hashCode = new {sequence_numberField, notification_typeField, activityField, event_targetField, categoryField, severityField, alert_typeField, timestampField }.GetHashCode();
            return hashCode;
        }
        public override string ToString()
        {
            // With sequence_number 7 and timestamp populated and every other key unpopulated, the
            // output is sequence_number, STR_equal, 7 and the separator, then timestamp, STR_equal
            // and its number.
            StringBuilder buffer = new StringBuilder();
            appendFields(buffer,StringConstants.STR_COMMA);
            return buffer.ToString();
        }
        /// <summary>
        /// Checks the eight keys in element order. Each populated key adds key, STR_equal and
        /// value, and every key except timestamp also adds FieldSeparator.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
        {
        if (IsPopulated(NsAlertNotification.SEQUENCE_NUMBER)) {
            buffer.Append(NsAlertNotification.SEQUENCE_NUMBER);
            buffer.Append(StringConstants.STR_equal);
            // Nullable.ToString yields an empty string for null, so the HasValue test is what
            // produces STR_null.
            buffer.Append(sequence_numberField.HasValue ? sequence_numberField.ToString(): StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }
            if (IsPopulated(NsAlertNotification.NOTIFICATION_TYPE)) {
            buffer.Append(NsAlertNotification.NOTIFICATION_TYPE);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(notification_typeField.HasValue ? notification_typeField.ToString(): StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }
            if (IsPopulated(NsAlertNotification.ACTIVITY)) {
            buffer.Append(NsAlertNotification.ACTIVITY);
            buffer.Append(StringConstants.STR_equal);
            // A null activity prints as STR_null; a non-null one is appended unchanged.
            buffer.Append((activityField != null) ? activityField.ToString() : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }
            if (IsPopulated(NsAlertNotification.EVENT_TARGET)) {
            buffer.Append(NsAlertNotification.EVENT_TARGET);
            buffer.Append(StringConstants.STR_equal);
            // Enum ToString gives the member name, or the underlying number when the value matches
            // no named member.
            buffer.Append(event_targetField.HasValue ? event_targetField.ToString(): StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }
            if (IsPopulated(NsAlertNotification.CATEGORY)) {
            buffer.Append(NsAlertNotification.CATEGORY);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(categoryField.HasValue ? categoryField.ToString(): StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }
            if (IsPopulated(NsAlertNotification.SEVERITY)) {
            buffer.Append(NsAlertNotification.SEVERITY);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(severityField.HasValue ? severityField.ToString(): StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }
            if (IsPopulated(NsAlertNotification.ALERT_TYPE)) {
            buffer.Append(NsAlertNotification.ALERT_TYPE);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(alert_typeField.HasValue ? alert_typeField.ToString(): StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }
            if (IsPopulated(NsAlertNotification.TIMESTAMP)) {
            buffer.Append(NsAlertNotification.TIMESTAMP);
            buffer.Append(StringConstants.STR_equal);
            // Timestamp is last, so its entry ends the text without a separator.
            buffer.Append(timestampField.HasValue ? timestampField.ToString(): StringConstants.STR_null);
        }
            // Returns the same buffer; ToString reads its own reference to it.
            return buffer;          
        }

    }
}
