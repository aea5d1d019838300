/*
 * Holds one subscriber's settings (id, type, renewal interval and response timeout, connection
 * flag, notification count and a force flag) as an XML-serializable record built on
 * GroupMgmtObject. Each public property guards its backing field. The getter asks the base class,
 * through IsPopulated and the field's name constant, whether the value was supplied, and throws
 * MissingFieldException if it was not. The setter throws ImmutableObjectException once IsImmutable
 * reports true. Equals, GetHashCode and ToString read the backing fields instead of the
 * properties, so they work on partly filled records.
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
    /// Class Subscriber is used to get/set/create the individual subscriber configurations.
    /// </summary>
    [Serializable]
    public class Subscriber :  GroupMgmtObject
    {
        /// <summary>
        /// The backing fields are protected and nullable, so an absent value is held as null. The
        /// full constructor and the setters write them directly, and Equals, GetHashCode and
        /// appendFields read them without the populated check.
        /// </summary>
        protected string idField;
        protected string typeField;
        protected System.Nullable<long> renew_intervalField;
        protected System.Nullable<long> renew_response_timeoutField;
        protected System.Nullable<bool> is_connectedField;
        protected System.Nullable<long> notification_countField;
        protected System.Nullable<bool> forceField;

        /// <summary>
        /// Leaves every field null. XmlSerializer needs a public parameterless constructor so it
        /// can create the object before it fills the properties.
        /// </summary>
        public Subscriber()
        { 
        }

        /// <summary>
        /// Copies each argument straight into its backing field. It does not go through the
        /// setters, so it never consults IsImmutable, and null arguments are stored as null.
        /// </summary>
        public Subscriber(string idField, string typeField, System.Nullable<long> renew_intervalField, System.Nullable<long> renew_response_timeoutField, System.Nullable<bool> is_connectedField, System.Nullable<long> notification_countField, System.Nullable<bool> forceField)
        {
            this.idField = idField;
            this.typeField = typeField;
            this.renew_intervalField = renew_intervalField;
            this.renew_response_timeoutField = renew_response_timeoutField;
            this.is_connectedField = is_connectedField;
            this.notification_countField = notification_countField;
            this.forceField = forceField;
        }

        /// <summary>
        /// Order 0 to 6 fixes the element sequence that XmlSerializer writes and expects.
        /// IsNullable = true makes a null value serialize as an element marked xsi:nil instead of
        /// being left out.
        /// </summary>
        [XmlElement(ElementName = "id", IsNullable = true, Order = 0)]
        public string Id
        {
            get
            {
                // The check is made by name. ID must match the key under which the base class
                // records this field as populated, or the getter throws even when idField holds a
                // value.
                if (!IsPopulated(ID))
                {
                    throw new MissingFieldException(ID);
                }
                return idField;
            }
            set
            {
                // Assignment is refused once the object reports itself immutable, and the
                // exception carries the class name, not the property name. No other check is made,
                // so null or any string is accepted.
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Subscriber).Name);
                }
                idField = value;
            }
        }

        [XmlElement(ElementName = "type", IsNullable = true, Order = 1)]
        public string Type
        {
            get
            {
                if (!IsPopulated(TYPE))
                {
                    throw new MissingFieldException(TYPE);
                }
                return typeField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Subscriber).Name);
                }
                typeField = value;
            }
        }

        [XmlElement(ElementName = "renew_interval", IsNullable = true, Order = 2)]
        public System.Nullable<long> RenewInterval
        {
            // Returns the nullable itself, so a populated field can still yield null and callers
            // must test HasValue.
            get
            {
                if (!IsPopulated(RENEW_INTERVAL))
                {
                    throw new MissingFieldException(RENEW_INTERVAL);
                }
                return renew_intervalField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Subscriber).Name);
                }
                renew_intervalField = value;
            }
        }

        [XmlElement(ElementName = "renew_response_timeout", IsNullable = true, Order = 3)]
        public System.Nullable<long> RenewResponseTimeout
        {
            get
            {
                if (!IsPopulated(RENEW_RESPONSE_TIMEOUT))
                {
                    throw new MissingFieldException(RENEW_RESPONSE_TIMEOUT);
                }
                return renew_response_timeoutField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Subscriber).Name);
                }
                renew_response_timeoutField = value;
            }
        }

        [XmlElement(ElementName = "is_connected", IsNullable = true, Order = 4)]
        public System.Nullable<bool> IsConnected
        {
            // A nullable bool has three states: true, false, or null for a value that was
            // populated but not set.
            get
            {
                if (!IsPopulated(IS_CONNECTED))
                {
                    throw new MissingFieldException(IS_CONNECTED);
                }
                return is_connectedField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Subscriber).Name);
                }
                is_connectedField = value;
            }
        }

        [XmlElement(ElementName = "notification_count", IsNullable = true, Order = 5)]
        public System.Nullable<long> NotificationCount
        {
            get
            {
                if (!IsPopulated(NOTIFICATION_COUNT))
                {
                    throw new MissingFieldException(NOTIFICATION_COUNT);
                }
                return notification_countField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Subscriber).Name);
                }
                notification_countField = value;
            }
        }

        [XmlElement(ElementName = "force", IsNullable = true, Order = 6)]
        public System.Nullable<bool> Force
        {
            get
            {
                if (!IsPopulated(FORCE))
                {
                    throw new MissingFieldException(FORCE);
                }
                return forceField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Subscriber).Name);
                }
                forceField = value;
            }
        }

        /// <summary>
        /// Compares the backing fields, so comparing a record where any field is unpopulated does
        /// not throw.
        /// </summary>
        public override bool Equals(object thatobject)
        {
            // Comparing with GetType() instead of "is" means an instance of a subclass never
            // equals a plain Subscriber, even with identical fields.
            if (thatobject == null || GetType() != thatobject.GetType())
            {
                return false;
            }
            Subscriber that = (Subscriber)thatobject;
            if (!CompareBaseTypes(idField, that.idField))
            {
                return false;
            }
            if (!CompareBaseTypes(typeField, that.typeField))
            {
                return false;
            }
            // Casting a Nullable<long> to object boxes it. An empty value becomes a null reference
            // and a set one becomes a boxed long, so CompareBaseTypes sees either null or the
            // underlying number.
            if (!CompareBaseTypes((object)renew_intervalField, (object)that.renew_intervalField))
            {
                return false;
            }
            if (!CompareBaseTypes((object)renew_response_timeoutField, (object)that.renew_response_timeoutField))
            {
                return false;
            }
            if (!CompareBaseTypes((object)is_connectedField, (object)that.is_connectedField))
            {
                return false;
            }
            if (!CompareBaseTypes((object)notification_countField, (object)that.notification_countField))
            {
                return false;
            }
            if (!CompareBaseTypes((object)forceField, (object)that.forceField))
            {
                return false;
            }
            // Reached only when all seven comparisons passed; the checks stop at the first
            // mismatch.
            return true;
        }

        /// <summary>
        /// Hashes the raw fields through an anonymous type, so it never throws on unpopulated
        /// fields.
        /// </summary>
        public override int GetHashCode()
        {
            // The anonymous type combines the seven field hashes in declaration order. Null
            // strings and empty nullables hash without throwing, so records that differ only in
            // notification_countField, say 3 against 4, will normally get different codes.
            return new { idField, typeField, renew_intervalField, renew_response_timeoutField, is_connectedField, notification_countField, forceField }.GetHashCode();
        }

        public override string ToString()
        {
            StringBuilder buffer = new StringBuilder();
            // appendFields fills buffer in place. Its returned reference is ignored here because
            // it is the same builder.
            appendFields(buffer, StringConstants.STR_COMMA);
            return buffer.ToString();
        }

        /// <summary>
        /// Writes a name, the equals string and the value for each populated field, in declaration
        /// order, and skips unpopulated fields entirely. Every pair but force is followed by the
        /// separator. So with only id "a" and type "b" populated, the text is id, equals, a,
        /// separator, type, equals, b, and it ends with a trailing separator.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
        {
            if (IsPopulated(ID))
            {
                buffer.Append(ID).Append(StringConstants.STR_equal);
                // A populated field whose value is null prints the null marker from
                // StringConstants instead of throwing.
                buffer.Append(idField != null ? idField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(TYPE))
            {
                buffer.Append(TYPE).Append(StringConstants.STR_equal);
                buffer.Append(typeField != null ? typeField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(RENEW_INTERVAL))
            {
                buffer.Append(RENEW_INTERVAL).Append(StringConstants.STR_equal);
                // A set value prints as the plain number, so an interval of 300 appears as 300.
                buffer.Append(renew_intervalField.HasValue ? renew_intervalField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(RENEW_RESPONSE_TIMEOUT))
            {
                buffer.Append(RENEW_RESPONSE_TIMEOUT).Append(StringConstants.STR_equal);
                buffer.Append(renew_response_timeoutField.HasValue ? renew_response_timeoutField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(IS_CONNECTED))
            {
                buffer.Append(IS_CONNECTED).Append(StringConstants.STR_equal);
                // A set bool prints as True or False, capitalised as Boolean.ToString gives them.
                buffer.Append(is_connectedField.HasValue ? is_connectedField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(NOTIFICATION_COUNT))
            {
                buffer.Append(NOTIFICATION_COUNT).Append(StringConstants.STR_equal);
                buffer.Append(notification_countField.HasValue ? notification_countField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(FORCE))
            {
                // No separator follows the last field, so only a record with force populated ends
                // without one.
                buffer.Append(FORCE).Append(StringConstants.STR_equal);
                buffer.Append(forceField.HasValue ? forceField.ToString() : StringConstants.STR_null);
            }
            return buffer;
        }

        /// <summary>
        /// The getters and appendFields look fields up by these strings. They must stay equal to
        /// the keys the base class records populated fields under, and they also serve as the
        /// labels in ToString.
        /// </summary>
        public static readonly string ID = "id";
        public static readonly string TYPE = "type";
        public static readonly string RENEW_INTERVAL = "renew_interval";
        public static readonly string RENEW_RESPONSE_TIMEOUT = "renew_response_timeout";
        public static readonly string IS_CONNECTED = "is_connected";
        public static readonly string NOTIFICATION_COUNT = "notification_count";
        public static readonly string FORCE = "force";
    }
}
