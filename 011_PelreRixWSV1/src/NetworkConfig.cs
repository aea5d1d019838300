/*
 * Holds one network configuration record as sixteen nullable backing fields. Each field is exposed
 * through a property whose getter throws unless IsPopulated reports that field's key, and whose
 * setter throws once IsImmutable reports true. The static string keys at the end tie the pieces
 * together: the same key names the XML element, is passed to IsPopulated, becomes the
 * MissingFieldException message and labels the field in ToString. Equals, GetHashCode and ToString
 * read the backing fields rather than the properties, so they never throw MissingFieldException;
 * ToString instead asks IsPopulated which fields to print. The route, subnet and array lists are
 * compared through CompareListType and hashed through ListCountHash, while every other field goes
 * through CompareBaseTypes.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Xml.Serialization;
using System.Xml;
using PelreRix.WS.V1;
using System.Text;
using RestSharp;
using System.Collections;

namespace PelreRix.WS.V1
{
    /// <summary>
    /// The populated and immutable bookkeeping comes from GroupMgmtObject. [Serializable] lets
    /// runtime serializers copy the protected backing fields. XmlSerializer only sees the public
    /// properties, so its reads and writes go through the same populated and immutable checks as
    /// any other caller.
    /// </summary>
    [Serializable]
    public class NetworkConfig : GroupMgmtObject
    {
        /// <summary>
        /// Backing field for Id. Like every field below it, it is protected, so a derived class can
        /// read or write it directly without passing the populated or immutable checks.
        /// </summary>
        protected string idField;

        /// <summary>
        /// A nullable enum. Null here is distinct from every NsNetConfigName member and prints as
        /// StringConstants.STR_null in ToString.
        /// </summary>
        protected Nullable<NsNetConfigName> nameField;

        /// <summary>
        /// Stored exactly as given. Neither the constructor nor the setter parses or checks the
        /// address, so an empty or malformed string is kept as is.
        /// </summary>
        protected string mgmt_ipField;

        /// <summary>
        /// Kept and checked independently of mgmt_ipField: one may be populated while the other is
        /// not.
        /// </summary>
        protected string secondary_mgmt_ipField;

        /// <summary>
        /// A nullable enum, like nameField. It stays null until a caller or deserializer assigns a
        /// role.
        /// </summary>
        protected Nullable<NsNetConfigRole> roleField;

        /// <summary>
        /// A three-state flag: true, false, or null when no value has been supplied.
        /// </summary>
        protected Nullable<bool> iscsi_automatic_connection_methodField;

        /// <summary>
        /// Same three states as the flag above. Null is not treated as false anywhere in this
        /// class.
        /// </summary>
        protected Nullable<bool> iscsi_connection_rebalancingField;

        /// <summary>
        /// Holds the caller's list reference, not a copy. The constructor and setter both assign
        /// the reference, so later changes the caller makes to that list show up in this object.
        /// </summary>
        protected List<NsRoute> route_listField;

        /// <summary>
        /// Shares the by-reference rule of route_listField. Null and an empty list are stored as
        /// two different values.
        /// </summary>
        protected List<NsSubnet> subnet_listField;

        /// <summary>
        /// Shares the by-reference rule of route_listField.
        /// </summary>
        protected List<NsArrayNet> array_listField;

        /// <summary>
        /// A plain string identifier, with no lookup or validation against array_listField.
        /// </summary>
        protected string group_leader_arrayField;

        /// <summary>
        /// A count of seconds held as a long. Null means no time was supplied.
        /// </summary>
        protected Nullable<long> creation_timeField;

        /// <summary>
        /// Same unit and null meaning as creation_timeField.
        /// </summary>
        protected Nullable<long> last_modifiedField;

        /// <summary>
        /// Same unit and null meaning as creation_timeField.
        /// </summary>
        protected Nullable<long> active_sinceField;

        /// <summary>
        /// Same unit and null meaning as creation_timeField.
        /// </summary>
        protected Nullable<long> last_activeField;

        /// <summary>
        /// Held as a long and treated only as a number here: it is compared, hashed and printed,
        /// but never decoded bit by bit.
        /// </summary>
        protected Nullable<long> ignore_validation_maskField;

        /// <summary>
        /// Leaves every field null. XmlSerializer needs this public parameterless constructor to
        /// create the object before it fills in properties during deserialization.
        /// </summary>
        public NetworkConfig() { }
        /// <summary>
        /// Assigns all sixteen backing fields directly rather than through the properties, so it
        /// never consults IsImmutable and cannot throw ImmutableObjectException. Each parameter
        /// shares its field's name, which is why every assignment needs the this. prefix to reach
        /// the field.
        /// </summary>
        public NetworkConfig(string idField, Nullable<NsNetConfigName> nameField, string mgmt_ipField, string secondary_mgmt_ipField, Nullable<NsNetConfigRole> roleField, Nullable<bool> iscsi_automatic_connection_methodField, Nullable<bool> iscsi_connection_rebalancingField, List<NsRoute> route_listField, List<NsSubnet> subnet_listField, List<NsArrayNet> array_listField, string group_leader_arrayField, Nullable<long> creation_timeField, Nullable<long> last_modifiedField, Nullable<long> active_sinceField, Nullable<long> last_activeField, Nullable<long> ignore_validation_maskField)
        {
            this.idField = idField;
            this.nameField = nameField;
            this.mgmt_ipField = mgmt_ipField;
            this.secondary_mgmt_ipField = secondary_mgmt_ipField;
            this.roleField = roleField;
            this.iscsi_automatic_connection_methodField = iscsi_automatic_connection_methodField;
            this.iscsi_connection_rebalancingField = iscsi_connection_rebalancingField;
            this.route_listField = route_listField;
            this.subnet_listField = subnet_listField;
            this.array_listField = array_listField;
            this.group_leader_arrayField = group_leader_arrayField;
            this.creation_timeField = creation_timeField;
            this.last_modifiedField = last_modifiedField;
            this.active_sinceField = active_sinceField;
            this.last_activeField = last_activeField;
            this.ignore_validation_maskField = ignore_validation_maskField;
        }

        /// <summary>
        /// ID for network configuration
        /// </summary>
        [XmlElement(ElementName = "id", IsNullable = true, Order = 0)]
        public string Id
        {
            // Throws MissingFieldException with the key "id" instead of returning null. A caller
            // can therefore tell a field that was never populated from one that was populated with
            // null, which returns null normally.
            get
            {
                if (!IsPopulated(ID))
                {
                    throw new MissingFieldException(ID);
                }
                return this.idField;
            }
            set
            {
                // Checked before the write, so on an immutable object the field keeps its old
                // value when the exception is thrown.
                if (IsImmutable())
                {
                    // typeof(NetworkConfig).Name is fixed at compile time, so the exception names
                    // NetworkConfig even when the instance is a subclass. GetType() would report
                    // the subclass instead.
                    throw new ImmutableObjectException(typeof(NetworkConfig).Name);
                }
                this.idField = value;
            }
        }

        /// <summary>
        /// Name of network config
        /// </summary>
        [XmlElement(ElementName = "name", IsNullable = true, Order = 1)]
        public Nullable<NsNetConfigName> Name
        {
            get
            {
                if (!IsPopulated(NAME))
                {
                    throw new MissingFieldException(NAME);
                }
                // Returns the nullable enum as stored. A populated field may still hold null, so
                // the caller must check HasValue before reading Value.
                return this.nameField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NetworkConfig).Name);
                }
                this.nameField = value;
            }
        }

        /// <summary>
        /// Management IP address of the active controller
        /// </summary>
        [XmlElement(ElementName = "mgmt_ip", IsNullable = true, Order = 2)]
        public string MgmtIp
        {
            get
            {
                // Same populated check as Id, keyed by MGMT_IP. Each property checks only its own
                // key.
                if (!IsPopulated(MGMT_IP))
                {
                    throw new MissingFieldException(MGMT_IP);
                }
                return this.mgmt_ipField;
            }
            set
            {
                // Same immutable guard as every other setter. The value is stored without any
                // address validation.
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NetworkConfig).Name);
                }
                this.mgmt_ipField = value;
            }
        }

        /// <summary>
        /// Second management IP address of the active controller
        /// </summary>
        [XmlElement(ElementName = "secondary_mgmt_ip", IsNullable = true, Order = 3)]
        public string SecondaryMgmtIp
        {
            get
            {
                // Populated state is tracked per key, so this getter can throw even when MgmtIp
                // returns a value, and the reverse can also happen.
                if (!IsPopulated(SECONDARY_MGMT_IP))
                {
                    throw new MissingFieldException(SECONDARY_MGMT_IP);
                }
                return this.secondary_mgmt_ipField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NetworkConfig).Name);
                }
                this.secondary_mgmt_ipField = value;
            }
        }

        /// <summary>
        /// The role of the settings. Running applies immediately to the active controller. Pending is stored persistently and is activated during failover to the standby.  Backup is stored persistently to serve as a known good configuration.
        /// </summary>
        [XmlElement(ElementName = "role", IsNullable = true, Order = 4)]
        public Nullable<NsNetConfigRole> Role
        {
            get
            {
                // Keyed by ROLE, so an unpopulated role throws even if the other fields are
                // readable.
                if (!IsPopulated(ROLE))
                {
                    throw new MissingFieldException(ROLE);
                }
                return this.roleField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NetworkConfig).Name);
                }
                // Any NsNetConfigRole value or null is accepted; nothing here restricts which
                // roles may follow which.
                this.roleField = value;
            }
        }

        /// <summary>
        /// If true, can use any address that the target offers – in the correct subnet – to establish connections. If false, must specify an address when connecting.
        /// </summary>
        [XmlElement(ElementName = "iscsi_automatic_connection_method", IsNullable = true, Order = 5)]
        public Nullable<bool> IscsiAutomaticConnectionMethod
        {
            get
            {
                // A populated null comes back as a Nullable<bool> without a value, which is
                // neither true nor false. A test written as == true treats that null as false.
                if (!IsPopulated(ISCSI_AUTOMATIC_CONNECTION_METHOD))
                {
                    throw new MissingFieldException(ISCSI_AUTOMATIC_CONNECTION_METHOD);
                }
                return this.iscsi_automatic_connection_methodField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NetworkConfig).Name);
                }
                this.iscsi_automatic_connection_methodField = value;
            }
        }

        /// <summary>
        /// If true, attempt to rebalance iSCSI connections between the active and standby controllers when connecting to a target.
        /// </summary>
        [XmlElement(ElementName = "iscsi_connection_rebalancing", IsNullable = true, Order = 6)]
        public Nullable<bool> IscsiConnectionRebalancing
        {
            get
            {
                // Same three-state result as IscsiAutomaticConnectionMethod, under its own key.
                if (!IsPopulated(ISCSI_CONNECTION_REBALANCING))
                {
                    throw new MissingFieldException(ISCSI_CONNECTION_REBALANCING);
                }
                return this.iscsi_connection_rebalancingField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NetworkConfig).Name);
                }
                this.iscsi_connection_rebalancingField = value;
            }
        }

        /// <summary>
        /// All the routes advertised by the iSCSI data IP interfaces.
        /// </summary>
        [XmlElement(ElementName = "route_list", IsNullable = true, Order = 7)]
        public List<NsRoute> RouteList
        {
            get
            {
                if (!IsPopulated(ROUTE_LIST))
                {
                    throw new MissingFieldException(ROUTE_LIST);
                }
                // Returns the stored list itself. A caller that adds or removes routes changes
                // this object's contents without going through the setter's IsImmutable check.
                return this.route_listField;
            }
            set
            {
                // Only replacing the whole list is guarded here. Null is accepted and stored.
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NetworkConfig).Name);
                }
                this.route_listField = value;
            }
        }

        /// <summary>
        /// All the network subnets in the system. Subnets are logical groupings of array network interfaces (iSCSI data IP addresses, etc.) that are on the same physical network.
        /// </summary>
        [XmlElement(ElementName = "subnet_list", IsNullable = true, Order = 8)]
        public List<NsSubnet> SubnetList
        {
            get
            {
                if (!IsPopulated(SUBNET_LIST))
                {
                    throw new MissingFieldException(SUBNET_LIST);
                }
                // Returns the stored list reference, as RouteList does, so element changes are
                // shared with the caller.
                return this.subnet_listField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NetworkConfig).Name);
                }
                this.subnet_listField = value;
            }
        }

        /// <summary>
        /// All the configured arrays in the group.
        /// </summary>
        [XmlElement(ElementName = "array_list", IsNullable = true, Order = 9)]
        public List<NsArrayNet> ArrayList
        {
            get
            {
                if (!IsPopulated(ARRAY_LIST))
                {
                    throw new MissingFieldException(ARRAY_LIST);
                }
                // Returns the stored list reference; the IsImmutable guard covers only
                // reassignment through the setter below.
                return this.array_listField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NetworkConfig).Name);
                }
                // Stores the given reference, including null, with no check of its elements.
                this.array_listField = value;
            }
        }

        /// <summary>
        /// Network config’s selection of who is the group leader or the local array’s ID.
        /// </summary>
        [XmlElement(ElementName = "group_leader_array", IsNullable = true, Order = 10)]
        public string GroupLeaderArray
        {
            get
            {
                if (!IsPopulated(GROUP_LEADER_ARRAY))
                {
                    throw new MissingFieldException(GROUP_LEADER_ARRAY);
                }
                // Returns the raw string. It is not cross-checked against the entries in
                // ArrayList.
                return this.group_leader_arrayField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NetworkConfig).Name);
                }
                this.group_leader_arrayField = value;
            }
        }

        /// <summary>
        /// The time this network configuration was created. Times are represented in standard Unix epoch date format, the number of seconds that have elapsed since January 1, 1970 (midnight UTC/GMT), not counting leap seconds.
        /// </summary>
        [XmlElement(ElementName = "creation_time", IsNullable = true, Order = 11)]
        public Nullable<long> CreationTime
        {
            get
            {
                // The value is a raw count of seconds and is not converted to a DateTime here. For
                // example, 86400 stands for one day after the epoch and is returned as the long
                // 86400.
                if (!IsPopulated(CREATION_TIME))
                {
                    throw new MissingFieldException(CREATION_TIME);
                }
                return this.creation_timeField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NetworkConfig).Name);
                }
                // Any long or null is accepted, including negative numbers; there is no range
                // check.
                this.creation_timeField = value;
            }
        }

        /// <summary>
        /// The time this network configuration was last modified. Times are represented in standard Unix epoch date format, the number of seconds that have elapsed since January 1, 1970 (midnight UTC/GMT), not counting leap seconds.
        /// </summary>
        [XmlElement(ElementName = "last_modified", IsNullable = true, Order = 12)]
        public Nullable<long> LastModified
        {
            get
            {
                if (!IsPopulated(LAST_MODIFIED))
                {
                    throw new MissingFieldException(LAST_MODIFIED);
                }
                // Same unit as CreationTime. This class does not enforce that it be no earlier
                // than CreationTime.
                return this.last_modifiedField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NetworkConfig).Name);
                }
                this.last_modifiedField = value;
            }
        }

        /// <summary>
        /// The time this network configuration became active (if applicable).
        /// Times are represented in standard Unix epoch date format, the number of seconds that have elapsed since January 1, 1970 (midnight UTC/GMT), not counting leap seconds.
        /// </summary>
        [XmlElement(ElementName = "active_since", IsNullable = true, Order = 13)]
        public Nullable<long> ActiveSince
        {
            get
            {
                if (!IsPopulated(ACTIVE_SINCE))
                {
                    throw new MissingFieldException(ACTIVE_SINCE);
                }
                // Same unit as CreationTime, under its own populated key.
                return this.active_sinceField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NetworkConfig).Name);
                }
                this.active_sinceField = value;
            }
        }

        /// <summary>
        /// The most recent time this network configuration became active.
        /// Times are represented in standard Unix epoch date format, the number of seconds that have elapsed since January 1, 1970 (midnight UTC/GMT), not counting leap seconds.
        /// </summary>
        [XmlElement(ElementName = "last_active", IsNullable = true, Order = 14)]
        public Nullable<long> LastActive
        {
            get
            {
                if (!IsPopulated(LAST_ACTIVE))
                {
                    throw new MissingFieldException(LAST_ACTIVE);
                }
                // Same unit as CreationTime. No ordering against ActiveSince is enforced.
                return this.last_activeField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NetworkConfig).Name);
                }
                this.last_activeField = value;
            }
        }

        /// <summary>
        /// ignore_validation_mask extra validation.
        /// </summary>
        [XmlElement(ElementName = "ignore_validation_mask", IsNullable = true, Order = 15)]
        public Nullable<long> IgnoreValidationMask
        {
            get
            {
                if (!IsPopulated(IGNORE_VALIDATION_MASK))
                {
                    throw new MissingFieldException(IGNORE_VALIDATION_MASK);
                }
                // Returns the stored long unchanged, under its own populated key.
                return this.ignore_validation_maskField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NetworkConfig).Name);
                }
                // Any long value or null is stored as given.
                this.ignore_validation_maskField = value;
            }
        }

        /// <summary>
        /// Compares the backing fields, not the public getters, so a field that is not populated on
        /// either object does not throw. The checks stop at the first mismatch.
        /// </summary>
        public override bool Equals(object thatobject)
        {
            // Comparing GetType() values, rather than using is, keeps Equals symmetric: a
            // NetworkConfig never equals a subclass instance, and the subclass never equals it.
            if (thatobject == null || this.GetType() != thatobject.GetType())
            {
                return false;
            }

            // The cast cannot fail here, because the type check above already proved the runtime
            // types match.
            NetworkConfig that = (NetworkConfig)thatobject;

            // CompareBaseTypes handles the strings, nullable enums, nullable bools and nullable
            // longs alike. The list fields further down take a separate path.
            if (!CompareBaseTypes(this.idField, that.idField))
            {
                return false;
            }

            if (!CompareBaseTypes(this.nameField, that.nameField))
            {
                return false;
            }

            if (!CompareBaseTypes(this.mgmt_ipField, that.mgmt_ipField))
            {
                return false;
            }

            if (!CompareBaseTypes(this.secondary_mgmt_ipField, that.secondary_mgmt_ipField))
            {
                return false;
            }

            if (!CompareBaseTypes(this.roleField, that.roleField))
            {
                return false;
            }

            if (!CompareBaseTypes(this.iscsi_automatic_connection_methodField, that.iscsi_automatic_connection_methodField))
            {
                return false;
            }

            if (!CompareBaseTypes(this.iscsi_connection_rebalancingField, that.iscsi_connection_rebalancingField))
            {
                return false;
            }

            // Lists go through CompareListType with the element type given. List<T> does not
            // override Equals, so a plain Equals call would treat two separately built lists as
            // different even with matching contents.
            if (!CompareListType<NsRoute>(this.route_listField, that.route_listField))
            {
                return false;
            }

            if (!CompareListType<NsSubnet>(this.subnet_listField, that.subnet_listField))
            {
                return false;
            }

            if (!CompareListType<NsArrayNet>(this.array_listField, that.array_listField))
            {
                return false;
            }

            if (!CompareBaseTypes(this.group_leader_arrayField, that.group_leader_arrayField))
            {
                return false;
            }

            if (!CompareBaseTypes(this.creation_timeField, that.creation_timeField))
            {
                return false;
            }

            if (!CompareBaseTypes(this.last_modifiedField, that.last_modifiedField))
            {
                return false;
            }

            if (!CompareBaseTypes(this.active_sinceField, that.active_sinceField))
            {
                return false;
            }

            if (!CompareBaseTypes(this.last_activeField, that.last_activeField))
            {
                return false;
            }

            if (!CompareBaseTypes(this.ignore_validation_maskField, that.ignore_validation_maskField))
            {
                return false;
            }

            // Reached only when all sixteen comparisons match. Populated state is never compared,
            // so two objects holding equal field values are equal however their fields were
            // populated.
            return true;
        }
        /// <summary>
        /// Reads the backing fields directly, not the getters, so hashing never throws on
        /// unpopulated fields. The hash lists the fields in the same order as Equals. Keep the two
        /// in step when a field is added.
        /// </summary>
        public override int GetHashCode()
        {
            // The anonymous type's GetHashCode combines every member's hash, so changing any field
            // through a setter changes the result. Do not modify an instance while it is stored as
            // a dictionary key or HashSet entry. The lists go through ListCountHash because
            // List<T> hashes by reference, and a member built from a method call must be given an
            // explicit name.
            return new { this.idField, this.nameField, this.mgmt_ipField, this.secondary_mgmt_ipField, this.roleField, this.iscsi_automatic_connection_methodField, this.iscsi_connection_rebalancingField, route_listField = ListCountHash(this.route_listField), subnet_listField = ListCountHash(this.subnet_listField), array_listField = ListCountHash(this.array_listField), this.group_leader_arrayField, this.creation_timeField, this.last_modifiedField, this.active_sinceField, this.last_activeField, this.ignore_validation_maskField }.GetHashCode();
        }
        /// <summary>
        /// Produces key and value pairs for populated fields only, joined by
        /// StringConstants.STR_COMMA. An object with nothing populated yields an empty string.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // appendFields returns the same builder it receives, so its return value can be
            // ignored here.
            this.appendFields(sb, StringConstants.STR_COMMA);
            return sb.ToString();
        }

        /// <summary>
        /// Walks the fields in the same order as their XmlElement Order values. For each populated
        /// field it appends the key, STR_equal, then the value or STR_null when the field holds
        /// null. For example, with only id populated as "a1", the buffer receives "id", STR_equal,
        /// "a1" and then the separator.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
        {
            if (IsPopulated(ID))
            {
                buffer.Append(ID);
                buffer.Append(StringConstants.STR_equal);
                // The null check matters for strings, because ToString cannot be called on a null
                // reference. For the Nullable fields, != null tests HasValue, so an empty Nullable
                // also prints STR_null.
                buffer.Append(this.idField != null ? this.idField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(NAME))
            {
                buffer.Append(NAME);
                buffer.Append(StringConstants.STR_equal);
                // A non-null enum prints as its member name, because Nullable<T>.ToString forwards
                // to the enum's own ToString.
                buffer.Append(this.nameField != null ? this.nameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(MGMT_IP))
            {
                buffer.Append(MGMT_IP);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.mgmt_ipField != null ? this.mgmt_ipField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(SECONDARY_MGMT_IP))
            {
                buffer.Append(SECONDARY_MGMT_IP);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.secondary_mgmt_ipField != null ? this.secondary_mgmt_ipField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(ROLE))
            {
                buffer.Append(ROLE);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.roleField != null ? this.roleField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(ISCSI_AUTOMATIC_CONNECTION_METHOD))
            {
                buffer.Append(ISCSI_AUTOMATIC_CONNECTION_METHOD);
                buffer.Append(StringConstants.STR_equal);
                // A bool with a value prints as True or False, following Boolean.ToString.
                buffer.Append(this.iscsi_automatic_connection_methodField != null ? this.iscsi_automatic_connection_methodField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(ISCSI_CONNECTION_REBALANCING))
            {
                buffer.Append(ISCSI_CONNECTION_REBALANCING);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.iscsi_connection_rebalancingField != null ? this.iscsi_connection_rebalancingField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(ROUTE_LIST))
            {
                buffer.Append(ROUTE_LIST);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.route_listField != null ? this.route_listField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(SUBNET_LIST))
            {
                buffer.Append(SUBNET_LIST);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.subnet_listField != null ? this.subnet_listField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(ARRAY_LIST))
            {
                buffer.Append(ARRAY_LIST);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.array_listField != null ? this.array_listField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(GROUP_LEADER_ARRAY))
            {
                buffer.Append(GROUP_LEADER_ARRAY);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.group_leader_arrayField != null ? this.group_leader_arrayField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(CREATION_TIME))
            {
                buffer.Append(CREATION_TIME);
                buffer.Append(StringConstants.STR_equal);
                // Prints the raw number of seconds; no date formatting is applied.
                buffer.Append(this.creation_timeField != null ? this.creation_timeField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(LAST_MODIFIED))
            {
                buffer.Append(LAST_MODIFIED);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.last_modifiedField != null ? this.last_modifiedField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(ACTIVE_SINCE))
            {
                buffer.Append(ACTIVE_SINCE);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.active_sinceField != null ? this.active_sinceField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(LAST_ACTIVE))
            {
                buffer.Append(LAST_ACTIVE);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.last_activeField != null ? this.last_activeField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            // This last block appends no separator after its value, unlike every block above it.
            if (IsPopulated(IGNORE_VALIDATION_MASK))
            {
                buffer.Append(IGNORE_VALIDATION_MASK);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.ignore_validation_maskField != null ? this.ignore_validation_maskField.ToString() : StringConstants.STR_null);
            }

            // Returns the buffer it was given, so a caller may chain further appends onto it.
            return buffer;
        }
        /// <summary>
        /// Each key matches the ElementName on its property's XmlElement attribute. The same key is
        /// passed to IsPopulated, MissingFieldException and appendFields for that field, so
        /// renaming one use means renaming them all.
        /// </summary>
        public static readonly string ID = "id";
        public static readonly string NAME = "name";
        public static readonly string MGMT_IP = "mgmt_ip";
        public static readonly string SECONDARY_MGMT_IP = "secondary_mgmt_ip";
        public static readonly string ROLE = "role";
        public static readonly string ISCSI_AUTOMATIC_CONNECTION_METHOD = "iscsi_automatic_connection_method";
        public static readonly string ISCSI_CONNECTION_REBALANCING = "iscsi_connection_rebalancing";
        /// <summary>
        /// The three list keys are used the same way as the scalar keys, even though their fields
        /// are compared and hashed differently.
        /// </summary>
        public static readonly string ROUTE_LIST = "route_list";
        public static readonly string SUBNET_LIST = "subnet_list";
        public static readonly string ARRAY_LIST = "array_list";
        public static readonly string GROUP_LEADER_ARRAY = "group_leader_array";
        public static readonly string CREATION_TIME = "creation_time";
        public static readonly string LAST_MODIFIED = "last_modified";
        public static readonly string ACTIVE_SINCE = "active_since";
        public static readonly string LAST_ACTIVE = "last_active";
        /// <summary>
        /// Last key, matching the property whose XmlElement attribute has Order 15 and the block
        /// appendFields writes last.
        /// </summary>
        public static readonly string IGNORE_VALIDATION_MASK = "ignore_validation_mask";
    }
}
