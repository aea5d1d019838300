/*
 * Holds one subscription record, which links a subscriber id to the conditions a notification must
 * meet: notification type, object type and id, audit operation, event target type and event
 * severity. Most of these are held as nullable enums. Each property reads through IsPopulated with
 * its name constant and throws MissingFieldException for a field that is not reported as
 * populated. It writes only while IsImmutable is false. Equals, GetHashCode and ToString skip
 * those guards and use the eight backing fields, so they work on partial records.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.Xml;
using PelreRix.WS.V1;
using Hashtable = System.Collections.Hashtable;

namespace PelreRix.WS.V1
{
    /// <summary>
    /// Subscription object is used to get / set / create the notification configuration to specify the various conditions which should be satisfied to get notification from the REST agent.
    /// </summary>
    [Serializable]
    public class Subscription :  GroupMgmtObject
    {
        /// <summary>
        /// subscriber_idField holds a subscriber's id as a string, not a Subscriber reference. The
        /// enum fields are nullable so that "absent" stays distinct from every enum value.
        /// </summary>
        protected string idField;
        protected string subscriber_idField;
        protected System.Nullable<NsNotificationType> notification_typeField;
        protected System.Nullable<NsObjectType> object_typeField;
        protected string object_idField;
        protected System.Nullable<NsAuditOperationTypeOrAll> operationField;
        protected System.Nullable<NsEventTargetTypeOrAll> event_target_typeField;
        protected System.Nullable<NsSeverityLevel> event_severityField;

        /// <summary>
        /// Leaves all eight fields null, and gives XmlSerializer the public parameterless
        /// constructor it needs.
        /// </summary>
        public Subscription()
        { 
        }

        /// <summary>
        /// Stores the eight arguments directly, without the immutability check the setters make;
        /// null arguments stay null.
        /// </summary>
        public Subscription(string idField, string subscriber_idField, System.Nullable<NsNotificationType> notification_typeField, System.Nullable<NsObjectType> object_typeField, string object_idField, System.Nullable<NsAuditOperationTypeOrAll> operationField, System.Nullable<NsEventTargetTypeOrAll> event_target_typeField, System.Nullable<NsSeverityLevel> event_severityField)
        {
            this.idField = idField;
            this.subscriber_idField = subscriber_idField;
            this.notification_typeField = notification_typeField;
            this.object_typeField = object_typeField;
            this.object_idField = object_idField;
            this.operationField = operationField;
            this.event_target_typeField = event_target_typeField;
            this.event_severityField = event_severityField;
        }

        /// <summary>
        /// The Order values 0 to 7 fix the element sequence in the XML. IsNullable = true writes a
        /// null as an xsi:nil element instead of leaving the element out.
        /// </summary>
        [XmlElement(ElementName = "id", IsNullable = true, Order = 0)]
        public string Id
        {
            get
            {
                // The getter throws when the base class does not report ID as populated, even if
                // idField happens to hold a value.
                if (!IsPopulated(ID))
                {
                    throw new MissingFieldException(ID);
                }
                return idField;
            }
            set
            {
                // The exception names the class, not the property. No other validation is made, so
                // null or any string is stored.
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Subscription).Name);
                }
                idField = value;
            }
        }

        /// <summary>
        /// The link is by id string only; nothing in this class checks that a subscriber with that
        /// id exists.
        /// </summary>
        [XmlElement(ElementName = "subscriber_id", IsNullable = true, Order = 1)]
        public string SubscriberId
        {
            get
            {
                if (!IsPopulated(SUBSCRIBER_ID))
                {
                    throw new MissingFieldException(SUBSCRIBER_ID);
                }
                return subscriber_idField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Subscription).Name);
                }
                subscriber_idField = value;
            }
        }

        /// <summary>
        /// For a set value, XmlSerializer writes the enum value by its XML name, and it writes a
        /// nil element for null.
        /// </summary>
        [XmlElement(ElementName = "notification_type", IsNullable = true, Order = 2)]
        public System.Nullable<NsNotificationType> NotificationType
        {
            get
            {
                if (!IsPopulated(NOTIFICATION_TYPE))
                {
                    throw new MissingFieldException(NOTIFICATION_TYPE);
                }
                // Returns the nullable as stored, so callers must check HasValue even after the
                // populated check has passed.
                return notification_typeField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Subscription).Name);
                }
                notification_typeField = value;
            }
        }

        [XmlElement(ElementName = "object_type", IsNullable = true, Order = 3)]
        public System.Nullable<NsObjectType> ObjectType
        {
            get
            {
                if (!IsPopulated(OBJECT_TYPE))
                {
                    throw new MissingFieldException(OBJECT_TYPE);
                }
                return object_typeField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Subscription).Name);
                }
                object_typeField = value;
            }
        }

        /// <summary>
        /// object_id is a plain string, unlike its enum-typed neighbours, so it may hold any text,
        /// including an empty string.
        /// </summary>
        [XmlElement(ElementName = "object_id", IsNullable = true, Order = 4)]
        public string ObjectId
        {
            get
            {
                if (!IsPopulated(OBJECT_ID))
                {
                    throw new MissingFieldException(OBJECT_ID);
                }
                return object_idField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Subscription).Name);
                }
                object_idField = value;
            }
        }

        [XmlElement(ElementName = "operation", IsNullable = true, Order = 5)]
        public System.Nullable<NsAuditOperationTypeOrAll> Operation
        {
            get
            {
                if (!IsPopulated(OPERATION))
                {
                    throw new MissingFieldException(OPERATION);
                }
                return operationField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Subscription).Name);
                }
                operationField = value;
            }
        }

        [XmlElement(ElementName = "event_target_type", IsNullable = true, Order = 6)]
        public System.Nullable<NsEventTargetTypeOrAll> EventTargetType
        {
            get
            {
                if (!IsPopulated(EVENT_TARGET_TYPE))
                {
                    throw new MissingFieldException(EVENT_TARGET_TYPE);
                }
                return event_target_typeField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Subscription).Name);
                }
                event_target_typeField = value;
            }
        }

        [XmlElement(ElementName = "event_severity", IsNullable = true, Order = 7)]
        public System.Nullable<NsSeverityLevel> EventSeverity
        {
            get
            {
                if (!IsPopulated(EVENT_SEVERITY))
                {
                    throw new MissingFieldException(EVENT_SEVERITY);
                }
                return event_severityField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Subscription).Name);
                }
                event_severityField = value;
            }
        }

        /// <summary>
        /// All eight fields are read directly, so Equals does not throw if either object lacks any
        /// of them.
        /// </summary>
        public override bool Equals(object thatobject)
        {
            // GetType() equality means a subclass instance never equals a plain Subscription, even
            // with the same field values.
            if (thatobject == null || GetType() != thatobject.GetType())
            {
                return false;
            }
            Subscription that = (Subscription)thatobject;
            // Strings go to CompareBaseTypes as they are. The nullable enum fields below are cast
            // to object, which boxes them either to null or to the enum value.
            if (!CompareBaseTypes(idField, that.idField))
            {
                return false;
            }
            if (!CompareBaseTypes(subscriber_idField, that.subscriber_idField))
            {
                return false;
            }
            if (!CompareBaseTypes((object)notification_typeField, (object)that.notification_typeField))
            {
                return false;
            }
            if (!CompareBaseTypes((object)object_typeField, (object)that.object_typeField))
            {
                return false;
            }
            // object_idField is a string, so unlike the fields around it it needs no cast.
            if (!CompareBaseTypes(object_idField, that.object_idField))
            {
                return false;
            }
            if (!CompareBaseTypes((object)operationField, (object)that.operationField))
            {
                return false;
            }
            if (!CompareBaseTypes((object)event_target_typeField, (object)that.event_target_typeField))
            {
                return false;
            }
            if (!CompareBaseTypes((object)event_severityField, (object)that.event_severityField))
            {
                return false;
            }
            // Reached only when all eight fields compared equal; the first mismatch returns false
            // at once.
            return true;
        }

        /// <summary>
        /// Uses the backing fields, as Equals does, so it works on partly populated objects.
        /// </summary>
        public override int GetHashCode()
        {
            // The anonymous type hashes the eight fields in declaration order. Null strings and
            // empty nullables are accepted, so partial records hash without throwing.
            return new { idField, subscriber_idField, notification_typeField, object_typeField, object_idField, operationField, event_target_typeField, event_severityField }.GetHashCode();
        }

        public override string ToString()
        {
            StringBuilder buffer = new StringBuilder();
            // The builder is filled in place, so the value appendFields returns is not needed
            // here.
            appendFields(buffer, StringConstants.STR_COMMA);
            return buffer.ToString();
        }

        /// <summary>
        /// Appends the name, the equals string and the value for each populated field, in
        /// declaration order. Unpopulated fields are skipped, and a populated field with no value
        /// prints the null marker. Every pair except event_severity is followed by the separator,
        /// so if event_severity is not populated the text ends with a separator.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
        {
            if (IsPopulated(ID))
            {
                buffer.Append(ID).Append(StringConstants.STR_equal);
                buffer.Append(idField != null ? idField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(SUBSCRIBER_ID))
            {
                buffer.Append(SUBSCRIBER_ID).Append(StringConstants.STR_equal);
                buffer.Append(subscriber_idField != null ? subscriber_idField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(NOTIFICATION_TYPE))
            {
                buffer.Append(NOTIFICATION_TYPE).Append(StringConstants.STR_equal);
                // A set enum prints its member name through Enum.ToString, or its number if the
                // value matches no member.
                buffer.Append(notification_typeField.HasValue ? notification_typeField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(OBJECT_TYPE))
            {
                buffer.Append(OBJECT_TYPE).Append(StringConstants.STR_equal);
                buffer.Append(object_typeField.HasValue ? object_typeField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(OBJECT_ID))
            {
                buffer.Append(OBJECT_ID).Append(StringConstants.STR_equal);
                buffer.Append(object_idField != null ? object_idField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(OPERATION))
            {
                buffer.Append(OPERATION).Append(StringConstants.STR_equal);
                buffer.Append(operationField.HasValue ? operationField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(EVENT_TARGET_TYPE))
            {
                buffer.Append(EVENT_TARGET_TYPE).Append(StringConstants.STR_equal);
                buffer.Append(event_target_typeField.HasValue ? event_target_typeField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(EVENT_SEVERITY))
            {
                buffer.Append(EVENT_SEVERITY).Append(StringConstants.STR_equal);
                // The last field gets no trailing separator.
                buffer.Append(event_severityField.HasValue ? event_severityField.ToString() : StringConstants.STR_null);
            }
            return buffer;
        }

        /// <summary>
        /// These strings are the keys passed to IsPopulated and the labels written by ToString.
        /// They must match the keys under which the base class records populated fields.
        /// </summary>
        public static readonly string ID = "id";
        public static readonly string SUBSCRIBER_ID = "subscriber_id";
        public static readonly string NOTIFICATION_TYPE = "notification_type";
        public static readonly string OBJECT_TYPE = "object_type";
        public static readonly string OBJECT_ID = "object_id";
        public static readonly string OPERATION = "operation";
        public static readonly string EVENT_TARGET_TYPE = "event_target_type";
        public static readonly string EVENT_SEVERITY = "event_severity";
    }
}
