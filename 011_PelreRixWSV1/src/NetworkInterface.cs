/*
 * Holds one network interface record as a set of nullable values, each paired with a string key
 * and exposed through a property that XmlSerializer maps to an element of the same name. Each
 * getter first asks the inherited IsPopulated check about its key and throws MissingFieldException
 * when that fails. Each setter first asks IsImmutable and throws ImmutableObjectException when it
 * holds. The constructors skip both checks and assign fields directly. Equals, GetHashCode and
 * ToString read the fields rather than the properties, so they run on partly populated instances,
 * and ToString lists only populated keys, in the same order as the XML elements.
 */
namespace PelreRix.WS.V1
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    
    
    /// <summary>
    /// Runtime serialization driven by this attribute writes and restores the protected fields
    /// directly, so it passes by the populated and immutable checks the properties make.
    /// </summary>
    [Serializable]
    public class NetworkInterface : GroupMgmtObject
    {
        
        /// <summary>
        /// The properties guard these backing fields with IsPopulated and IsImmutable. Code in this
        /// class or a subclass that touches a field directly, as the constructors, Equals,
        /// GetHashCode and ToString do, sidesteps both checks.
        /// </summary>
        protected string idField;
        
        protected string array_name_or_serialField;
        
        /// <summary>
        /// Being a nullable bool, this holds three states: true, false, or null for no value.
        /// </summary>
        protected bool? partial_response_okField;
        
        protected string array_idField;
        
        protected string controller_nameField;
        
        protected string controller_idField;
        
        protected string nameField;
        
        protected string macField;
        
        protected bool? is_presentField;
        
        /// <summary>
        /// This and max_link_speedField share the NsPlatLinkSpeed enum type, so each holds one
        /// member of that enum or null.
        /// </summary>
        protected NsPlatLinkSpeed? link_speedField;
        
        protected NsPlatLinkStatus? link_statusField;
        
        /// <summary>
        /// These three long values are nullable, so a null stands for no value instead of zero.
        /// </summary>
        protected long? mtuField;
        
        protected long? portField;
        
        protected long? slotField;
        
        protected NsPlatLinkSpeed? max_link_speedField;
        
        protected NsPlatNicType? nic_typeField;
        
        /// <summary>
        /// The constructor and the setter store the list reference as given, with no copy. Later
        /// additions or removals made through that same reference therefore show up in this object.
        /// </summary>
        protected System.Collections.Generic.List<NsAssignedIP> ip_listField;
        
        /// <summary>
        /// Each key constant equals the ElementName on its property's XML attribute. The same
        /// string is passed to IsPopulated, carried as the MissingFieldException message and
        /// printed as the label in ToString, so renaming one changes all three uses.
        /// </summary>
        public static readonly string ID = "id";
        
        public static readonly string ARRAY_NAME_OR_SERIAL = "array_name_or_serial";
        
        public static readonly string PARTIAL_RESPONSE_OK = "partial_response_ok";
        
        public static readonly string ARRAY_ID = "array_id";
        
        public static readonly string CONTROLLER_NAME = "controller_name";
        
        public static readonly string CONTROLLER_ID = "controller_id";
        
        public static readonly string NAME = "name";
        
        public static readonly string MAC = "mac";
        
        public static readonly string IS_PRESENT = "is_present";
        
        public static readonly string LINK_SPEED = "link_speed";
        
        public static readonly string LINK_STATUS = "link_status";
        
        public static readonly string MTU = "mtu";
        
        public static readonly string PORT = "port";
        
        public static readonly string SLOT = "slot";
        
        public static readonly string MAX_LINK_SPEED = "max_link_speed";
        
        public static readonly string NIC_TYPE = "nic_type";
        
        public static readonly string IP_LIST = "ip_list";
        
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to build an instance before
        /// filling it from XML. Every field starts as null here.
        /// </summary>
        public NetworkInterface()
        {
        }
        
        /// <summary>
        /// Assigns all seventeen fields in declaration order straight from the arguments. This body
        /// neither checks IsImmutable nor records anything about which keys are populated; nullable
        /// parameters let a caller pass null for any value.
        /// </summary>
        public NetworkInterface(string idField, string array_name_or_serialField, System.Nullable<bool> partial_response_okField, string array_idField, string controller_nameField, string controller_idField, string nameField, string macField, System.Nullable<bool> is_presentField, System.Nullable<NsPlatLinkSpeed> link_speedField, System.Nullable<NsPlatLinkStatus> link_statusField, System.Nullable<long> mtuField, System.Nullable<long> portField, System.Nullable<long> slotField, System.Nullable<NsPlatLinkSpeed> max_link_speedField, System.Nullable<NsPlatNicType> nic_typeField, System.Collections.Generic.List<NsAssignedIP> ip_listField)
        {
            this.idField = idField;
            this.array_name_or_serialField = array_name_or_serialField;
            this.partial_response_okField = partial_response_okField;
            this.array_idField = array_idField;
            this.controller_nameField = controller_nameField;
            this.controller_idField = controller_idField;
            this.nameField = nameField;
            this.macField = macField;
            this.is_presentField = is_presentField;
            this.link_speedField = link_speedField;
            this.link_statusField = link_statusField;
            this.mtuField = mtuField;
            this.portField = portField;
            this.slotField = slotField;
            this.max_link_speedField = max_link_speedField;
            this.nic_typeField = nic_typeField;
            this.ip_listField = ip_listField;
        }
        
        /// <summary>
        /// Order values run from 0 to 16 in field order and fix the element sequence XmlSerializer
        /// writes and expects. IsNullable=true makes a null value serialize as an empty element
        /// marked xsi:nil instead of being left out.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="id", IsNullable=true, Order=0)]
        public string Id
        {
            // XmlSerializer reads values through this getter when writing XML, so serializing an
            // instance whose id key fails IsPopulated throws from here as well.
            get
            {
                // Only the populated check can throw. A populated key whose field holds null
                // returns null normally.
                if (!IsPopulated(ID))
                {
                    throw new MissingFieldException(ID);
                }
                return this.idField;
            }
            // The immutable check comes before the assignment, so a rejected write leaves the old
            // value in place.
            set
            {
                // The same guard appears in every setter, and each one names NetworkInterface in
                // the exception.
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NetworkInterface).Name);
                }
                this.idField = value;
            }
        }
        
        /// <summary>
        /// Element 1. It follows the same read and write rules as Id, keyed on
        /// ARRAY_NAME_OR_SERIAL.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="array_name_or_serial", IsNullable=true, Order=1)]
        public string ArrayNameOrSerial
        {
            get
            {
                if (!IsPopulated(ARRAY_NAME_OR_SERIAL))
                {
                    throw new MissingFieldException(ARRAY_NAME_OR_SERIAL);
                }
                return this.array_name_or_serialField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NetworkInterface).Name);
                }
                this.array_name_or_serialField = value;
            }
        }
        
        /// <summary>
        /// For this nullable bool a populated key can still yield null, which callers must tell
        /// apart from false.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="partial_response_ok", IsNullable=true, Order=2)]
        public System.Nullable<bool> PartialResponseOk
        {
            // Throws MissingFieldException carrying the key text when PARTIAL_RESPONSE_OK fails
            // IsPopulated.
            get
            {
                if (!IsPopulated(PARTIAL_RESPONSE_OK))
                {
                    throw new MissingFieldException(PARTIAL_RESPONSE_OK);
                }
                return this.partial_response_okField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NetworkInterface).Name);
                }
                this.partial_response_okField = value;
            }
        }
        
        /// <summary>
        /// Element 3, keyed on ARRAY_ID. Its reads and writes are guarded exactly as for Id.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="array_id", IsNullable=true, Order=3)]
        public string ArrayId
        {
            get
            {
                if (!IsPopulated(ARRAY_ID))
                {
                    throw new MissingFieldException(ARRAY_ID);
                }
                return this.array_idField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NetworkInterface).Name);
                }
                this.array_idField = value;
            }
        }
        
        /// <summary>
        /// Element 4. The getter checks CONTROLLER_NAME and the setter checks IsImmutable before
        /// writing.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="controller_name", IsNullable=true, Order=4)]
        public string ControllerName
        {
            get
            {
                if (!IsPopulated(CONTROLLER_NAME))
                {
                    throw new MissingFieldException(CONTROLLER_NAME);
                }
                return this.controller_nameField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NetworkInterface).Name);
                }
                this.controller_nameField = value;
            }
        }
        
        /// <summary>
        /// Element 5. It is guarded the same way and keyed on CONTROLLER_ID.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="controller_id", IsNullable=true, Order=5)]
        public string ControllerId
        {
            get
            {
                if (!IsPopulated(CONTROLLER_ID))
                {
                    throw new MissingFieldException(CONTROLLER_ID);
                }
                return this.controller_idField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NetworkInterface).Name);
                }
                this.controller_idField = value;
            }
        }
        
        /// <summary>
        /// Element 6, keyed on NAME. This Name property is separate from the type name used in the
        /// setters' exception messages.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="name", IsNullable=true, Order=6)]
        public string Name
        {
            get
            {
                if (!IsPopulated(NAME))
                {
                    throw new MissingFieldException(NAME);
                }
                return this.nameField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NetworkInterface).Name);
                }
                this.nameField = value;
            }
        }
        
        /// <summary>
        /// Element 7, holding a string stored and returned as given, with no format check here.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="mac", IsNullable=true, Order=7)]
        public string Mac
        {
            get
            {
                if (!IsPopulated(MAC))
                {
                    throw new MissingFieldException(MAC);
                }
                return this.macField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NetworkInterface).Name);
                }
                this.macField = value;
            }
        }
        
        /// <summary>
        /// Nullable bool element 8. Null, true and false each come back as stored once IS_PRESENT
        /// counts as populated.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="is_present", IsNullable=true, Order=8)]
        public System.Nullable<bool> IsPresent
        {
            get
            {
                if (!IsPopulated(IS_PRESENT))
                {
                    throw new MissingFieldException(IS_PRESENT);
                }
                return this.is_presentField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NetworkInterface).Name);
                }
                this.is_presentField = value;
            }
        }
        
        /// <summary>
        /// Enum element 9. The value is stored as given, and this property performs no range check.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="link_speed", IsNullable=true, Order=9)]
        public System.Nullable<NsPlatLinkSpeed> LinkSpeed
        {
            get
            {
                if (!IsPopulated(LINK_SPEED))
                {
                    throw new MissingFieldException(LINK_SPEED);
                }
                return this.link_speedField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NetworkInterface).Name);
                }
                this.link_speedField = value;
            }
        }
        
        /// <summary>
        /// Enum element 10, guarded by IsPopulated on LINK_STATUS and by IsImmutable.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="link_status", IsNullable=true, Order=10)]
        public System.Nullable<NsPlatLinkStatus> LinkStatus
        {
            get
            {
                if (!IsPopulated(LINK_STATUS))
                {
                    throw new MissingFieldException(LINK_STATUS);
                }
                return this.link_statusField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NetworkInterface).Name);
                }
                this.link_statusField = value;
            }
        }
        
        /// <summary>
        /// Nullable long element 11. Any long, including zero or a negative number, is accepted by
        /// the setter, since no range check is made.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="mtu", IsNullable=true, Order=11)]
        public System.Nullable<long> Mtu
        {
            get
            {
                if (!IsPopulated(MTU))
                {
                    throw new MissingFieldException(MTU);
                }
                return this.mtuField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NetworkInterface).Name);
                }
                this.mtuField = value;
            }
        }
        
        /// <summary>
        /// Nullable long element 12, guarded like the others and keyed on PORT.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="port", IsNullable=true, Order=12)]
        public System.Nullable<long> Port
        {
            get
            {
                if (!IsPopulated(PORT))
                {
                    throw new MissingFieldException(PORT);
                }
                return this.portField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NetworkInterface).Name);
                }
                this.portField = value;
            }
        }
        
        /// <summary>
        /// Nullable long element 13, keyed on SLOT, with no range check.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="slot", IsNullable=true, Order=13)]
        public System.Nullable<long> Slot
        {
            get
            {
                if (!IsPopulated(SLOT))
                {
                    throw new MissingFieldException(SLOT);
                }
                return this.slotField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NetworkInterface).Name);
                }
                this.slotField = value;
            }
        }
        
        /// <summary>
        /// Element 14 reuses the NsPlatLinkSpeed type of LinkSpeed, but this class stores and
        /// checks the two independently.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="max_link_speed", IsNullable=true, Order=14)]
        public System.Nullable<NsPlatLinkSpeed> MaxLinkSpeed
        {
            get
            {
                if (!IsPopulated(MAX_LINK_SPEED))
                {
                    throw new MissingFieldException(MAX_LINK_SPEED);
                }
                return this.max_link_speedField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NetworkInterface).Name);
                }
                this.max_link_speedField = value;
            }
        }
        
        /// <summary>
        /// Enum element 15, keyed on NIC_TYPE.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="nic_type", IsNullable=true, Order=15)]
        public System.Nullable<NsPlatNicType> NicType
        {
            get
            {
                if (!IsPopulated(NIC_TYPE))
                {
                    throw new MissingFieldException(NIC_TYPE);
                }
                return this.nic_typeField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NetworkInterface).Name);
                }
                this.nic_typeField = value;
            }
        }
        
        /// <summary>
        /// Element 16. The IsNullable setting lets a null list serialize as a nil element, while a
        /// non-null list produces one entry per item.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="ip_list", IsNullable=true, Order=16)]
        public System.Collections.Generic.List<NsAssignedIP> IpList
        {
            // The getter hands back the stored list itself, so edits a caller makes to it change
            // this object. IsImmutable is checked only when the whole list is replaced through the
            // setter.
            get
            {
                if (!IsPopulated(IP_LIST))
                {
                    throw new MissingFieldException(IP_LIST);
                }
                return this.ip_listField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NetworkInterface).Name);
                }
                this.ip_listField = value;
            }
        }
        
        /// <summary>
        /// Equals reads every value from its backing field, not the property getter, so a field
        /// that was never populated on either object does not make the comparison throw.
        /// </summary>
        public override bool Equals(object thatobject)
        {
            // Comparing exact runtime types means an instance of a subclass never equals a plain
            // NetworkInterface, in either direction, which keeps the result symmetric.
            if (thatobject == null || this.GetType() != thatobject.GetType())
            {
                return false;
            }
            // The cast cannot fail here because the type check above has already matched.
            NetworkInterface thatObj = (NetworkInterface)(thatobject);
            // Fields are compared in declaration order, and the first mismatch returns false
            // without looking at the rest.
            if (!this.CompareBaseTypes(idField, thatObj.idField))
            {
                return false;
            }
            if (!this.CompareBaseTypes(array_name_or_serialField, thatObj.array_name_or_serialField))
            {
                return false;
            }
            if (!this.CompareBaseTypes(partial_response_okField, thatObj.partial_response_okField))
            {
                return false;
            }
            if (!this.CompareBaseTypes(array_idField, thatObj.array_idField))
            {
                return false;
            }
            if (!this.CompareBaseTypes(controller_nameField, thatObj.controller_nameField))
            {
                return false;
            }
            if (!this.CompareBaseTypes(controller_idField, thatObj.controller_idField))
            {
                return false;
            }
            if (!this.CompareBaseTypes(nameField, thatObj.nameField))
            {
                return false;
            }
            if (!this.CompareBaseTypes(macField, thatObj.macField))
            {
                return false;
            }
            if (!this.CompareBaseTypes(is_presentField, thatObj.is_presentField))
            {
                return false;
            }
            if (!this.CompareBaseTypes(link_speedField, thatObj.link_speedField))
            {
                return false;
            }
            if (!this.CompareBaseTypes(link_statusField, thatObj.link_statusField))
            {
                return false;
            }
            if (!this.CompareBaseTypes(mtuField, thatObj.mtuField))
            {
                return false;
            }
            if (!this.CompareBaseTypes(portField, thatObj.portField))
            {
                return false;
            }
            if (!this.CompareBaseTypes(slotField, thatObj.slotField))
            {
                return false;
            }
            if (!this.CompareBaseTypes(max_link_speedField, thatObj.max_link_speedField))
            {
                return false;
            }
            if (!this.CompareBaseTypes(nic_typeField, thatObj.nic_typeField))
            {
                return false;
            }
            // The address list goes through CompareListType with its element type rather than
            // through CompareBaseTypes, the call used for every scalar field.
            if (!this.CompareListType<NsAssignedIP>(ip_listField, thatObj.ip_listField))
            {
                return false;
            }
            // Reached only when all seventeen fields matched.
            return true;
        }
        
        /// <summary>
        /// Reads the same seventeen fields that Equals compares, again through the fields and not
        /// the getters, so unpopulated keys do not throw here.
        /// </summary>
        public override int GetHashCode()
        {
            // The anonymous type combines each member's own hash. The address list contributes a
            // hash built from its items, so two distinct lists with the same items hash alike.
            return new {
                idField,
                array_name_or_serialField,
                partial_response_okField,
                array_idField,
                controller_nameField,
                controller_idField,
                nameField,
                macField,
                is_presentField,
                link_speedField,
                link_statusField,
                mtuField,
                portField,
                slotField,
                max_link_speedField,
                nic_typeField,
                ip_listHash = ItemsHash(ip_listField)
                }.GetHashCode();
        }
        
        /// <summary>
        /// Sums the item hashes, which makes the result ignore item order. For example, items
        /// hashing to 5 and 7 give 12 whether the list holds them as [5, 7] or as [7, 5].
        /// </summary>
        private static int ItemsHash(System.Collections.Generic.List<NsAssignedIP> list)
        {
            // A null list and an empty list both return 0, so they hash alike.
            int hash = 0;
            if (list == null)
            {
                return hash;
            }
            foreach (NsAssignedIP item in list)
            {
                // The unchecked context lets the sum wrap instead of throwing, even in a checked
                // build. For example, int.MaxValue plus 1 becomes int.MinValue. A null item adds
                // 0.
                hash = unchecked(hash + (item != null ? item.GetHashCode() : 0));
            }
            return hash;
        }
        
        /// <summary>
        /// Joins the populated entries with the comma constant as separator, producing text shaped
        /// like key=value followed by the separator.
        /// </summary>
        public override string ToString()
        {
            StringBuilder buffer = new StringBuilder();
            // The returned builder is ignored here because appendFields writes into the same
            // buffer it receives.
            appendFields(buffer, StringConstants.STR_COMMA);
            return buffer.ToString();
        }
        
        /// <summary>
        /// Walks the keys in XML element order and appends key, equals sign and value for each one
        /// that passes IsPopulated. Unpopulated keys are skipped entirely rather than printed as
        /// null.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
        {
            if (IsPopulated(ID))
            {
                buffer.Append(ID);
                buffer.Append(StringConstants.STR_equal);
                // A populated key whose field is null prints the STR_null constant, so
                // populated-but-empty stays visible in the output.
                buffer.Append(idField != null ? idField.ToString() : StringConstants.STR_null);
                // Every entry except ip_list adds the separator after itself, so the text ends
                // with a separator whenever ip_list is not populated.
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(ARRAY_NAME_OR_SERIAL))
            {
                buffer.Append(ARRAY_NAME_OR_SERIAL);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(array_name_or_serialField != null ? array_name_or_serialField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(PARTIAL_RESPONSE_OK))
            {
                buffer.Append(PARTIAL_RESPONSE_OK);
                buffer.Append(StringConstants.STR_equal);
                // HasValue is checked for nullable types, and Nullable ToString then prints the
                // inner value, True or False for a bool.
                buffer.Append(partial_response_okField.HasValue ? partial_response_okField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(ARRAY_ID))
            {
                buffer.Append(ARRAY_ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(array_idField != null ? array_idField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(CONTROLLER_NAME))
            {
                buffer.Append(CONTROLLER_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(controller_nameField != null ? controller_nameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(CONTROLLER_ID))
            {
                buffer.Append(CONTROLLER_ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(controller_idField != null ? controller_idField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(NAME))
            {
                buffer.Append(NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(nameField != null ? nameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(MAC))
            {
                buffer.Append(MAC);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(macField != null ? macField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(IS_PRESENT))
            {
                buffer.Append(IS_PRESENT);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(is_presentField.HasValue ? is_presentField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(LINK_SPEED))
            {
                buffer.Append(LINK_SPEED);
                buffer.Append(StringConstants.STR_equal);
                // For an enum value this prints the member name given by the enum's own ToString.
                buffer.Append(link_speedField.HasValue ? link_speedField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(LINK_STATUS))
            {
                buffer.Append(LINK_STATUS);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(link_statusField.HasValue ? link_statusField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(MTU))
            {
                buffer.Append(MTU);
                buffer.Append(StringConstants.STR_equal);
                // A long prints as its decimal digits, for example 9000 for a value of 9000.
                buffer.Append(mtuField.HasValue ? mtuField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(PORT))
            {
                buffer.Append(PORT);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(portField.HasValue ? portField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(SLOT))
            {
                buffer.Append(SLOT);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(slotField.HasValue ? slotField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(MAX_LINK_SPEED))
            {
                buffer.Append(MAX_LINK_SPEED);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(max_link_speedField.HasValue ? max_link_speedField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(NIC_TYPE))
            {
                buffer.Append(NIC_TYPE);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(nic_typeField.HasValue ? nic_typeField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(IP_LIST))
            {
                buffer.Append(IP_LIST);
                buffer.Append(StringConstants.STR_equal);
                // No separator follows this entry, since it is always the last key written.
                buffer.Append(ip_listField != null ? ip_listField.ToString() : StringConstants.STR_null);
            }
            // Returning the buffer lets a caller chain further appends; ToString ignores it.
            return buffer;
        }
    }
}
