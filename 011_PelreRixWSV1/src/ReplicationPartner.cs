/*
 * Defines a serializable data object with forty-five fields, each exposed through an XML-mapped
 * property. Each getter throws unless the base class reports that field as populated, and each
 * setter throws once the base class reports the object immutable. A string constant per field is
 * the key for those checks, the text of the missing-field exception and the label in ToString, and
 * it equals the property's XML element name. One constructor leaves every field at its default;
 * the other assigns all forty-five backing fields without going through the setters. Equals,
 * GetHashCode and ToString read backing fields directly, so none of them throws for unpopulated
 * fields.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace PelreRix.WS.V1 {
    /// <summary>
    /// Marks the type for runtime serialization, which works on the backing fields. XmlSerializer
    /// ignores this attribute and uses the XmlElement attributes on the public properties instead.
    /// </summary>
    [Serializable]
    public class ReplicationPartner : GroupMgmtObject {

        /// <summary>
        /// The forty-five keys are static readonly, not const, so callers read them at run time
        /// instead of compiling the text into their own assemblies. Each key is used in three
        /// places: the IsPopulated checks, the MissingFieldException message and the ToString
        /// label.
        /// </summary>
        public static readonly string ID = "id";
        public static readonly string NAME = "name";
        public static readonly string FULL_NAME = "full_name";
        public static readonly string SEARCH_NAME = "search_name";
        public static readonly string DESCRIPTION = "description";
        public static readonly string PARTNER_TYPE = "partner_type";
        public static readonly string ALIAS = "alias";
        public static readonly string SECRET = "secret";
        public static readonly string CREATION_TIME = "creation_time";
        public static readonly string LAST_MODIFIED = "last_modified";
        public static readonly string CONTROL_PORT = "control_port";
        public static readonly string HOSTNAME = "hostname";
        public static readonly string PORT_RANGE_START = "port_range_start";
        public static readonly string PROXY_HOSTNAME = "proxy_hostname";
        public static readonly string PROXY_USER = "proxy_user";
        public static readonly string REPL_HOSTNAME = "repl_hostname";
        public static readonly string DATA_PORT = "data_port";
        public static readonly string IS_ALIVE = "is_alive";
        public static readonly string PARTNER_GROUP_UID = "partner_group_uid";
        public static readonly string LAST_KEEPALIVE_ERROR = "last_keepalive_error";
        public static readonly string CFG_SYNC_STATUS = "cfg_sync_status";
        public static readonly string LAST_SYNC_ERROR = "last_sync_error";
        public static readonly string ARRAY_SERIAL = "array_serial";
        public static readonly string VERSION = "version";
        public static readonly string POOL_ID = "pool_id";
        public static readonly string POOL_NAME = "pool_name";
        public static readonly string FOLDER_ID = "folder_id";
        public static readonly string FOLDER_NAME = "folder_name";
        public static readonly string MATCH_FOLDER = "match_folder";
        public static readonly string PAUSED = "paused";
        public static readonly string UNIQUE_NAME = "unique_name";
        public static readonly string SUBNET_LABEL = "subnet_label";
        public static readonly string SUBNET_TYPE = "subnet_type";
        public static readonly string THROTTLES = "throttles";
        public static readonly string THROTTLED_BANDWIDTH = "throttled_bandwidth";
        public static readonly string THROTTLED_BANDWIDTH_CURRENT = "throttled_bandwidth_current";
        public static readonly string THROTTLED_BANDWIDTH_KBPS = "throttled_bandwidth_kbps";
        public static readonly string THROTTLED_BANDWIDTH_CURRENT_KBPS = "throttled_bandwidth_current_kbps";
        public static readonly string SUBNET_NETWORK = "subnet_network";
        public static readonly string SUBNET_NETMASK = "subnet_netmask";
        public static readonly string VOLUME_COLLECTION_LIST = "volume_collection_list";
        public static readonly string VOLUME_COLLECTION_LIST_COUNT = "volume_collection_list_count";
        public static readonly string VOLUME_LIST = "volume_list";
        public static readonly string VOLUME_LIST_COUNT = "volume_list_count";
        public static readonly string REPLICATION_DIRECTION = "replication_direction";


        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create instances while
        /// reading. Every field starts at null here.
        /// </summary>
        public ReplicationPartner() {}

        /// <summary>
        /// The parameters follow field declaration order, which is also the XML Order from 0 to 44.
        /// Many neighbouring parameters share a type, such as the first five strings or the runs of
        /// long?. Passing two of them in the wrong order still compiles and silently swaps the
        /// values.
        /// </summary>
        public ReplicationPartner(
            string idField,
            string nameField,
            string full_nameField,
            string search_nameField,
            string descriptionField,
            NsPartnerType? partner_typeField,
            string aliasField,
            string secretField,
            long? creation_timeField,
            long? last_modifiedField,
            long? control_portField,
            string hostnameField,
            long? port_range_startField,
            string proxy_hostnameField,
            string proxy_userField,
            string repl_hostnameField,
            long? data_portField,
            bool? is_aliveField,
            long? partner_group_uidField,
            string last_keepalive_errorField,
            NsPartnerCfgSyncStatus? cfg_sync_statusField,
            string last_sync_errorField,
            string array_serialField,
            long? versionField,
            string pool_idField,
            string pool_nameField,
            string folder_idField,
            string folder_nameField,
            bool? match_folderField,
            bool? pausedField,
            bool? unique_nameField,
            string subnet_labelField,
            NsSubnetType? subnet_typeField,
            List<NsThrottle> throttlesField,
            long? throttled_bandwidthField,
            long? throttled_bandwidth_currentField,
            long? throttled_bandwidth_kbpsField,
            long? throttled_bandwidth_current_kbpsField,
            string subnet_networkField,
            string subnet_netmaskField,
            List<NsVolumeCollectionSummary> volume_collection_listField,
            long? volume_collection_list_countField,
            List<NsVolumeSummary> volume_listField,
            long? volume_list_countField,
            NsReplDirection? replication_directionField) {
            // Each assignment writes the backing field directly and bypasses the setters.
            // IsImmutable is therefore never consulted, and nothing in this body can throw. No
            // call here records any field as populated.
            this.idField = idField;
            this.nameField = nameField;
            this.full_nameField = full_nameField;
            this.search_nameField = search_nameField;
            this.descriptionField = descriptionField;
            this.partner_typeField = partner_typeField;
            this.aliasField = aliasField;
            this.secretField = secretField;
            this.creation_timeField = creation_timeField;
            this.last_modifiedField = last_modifiedField;
            this.control_portField = control_portField;
            this.hostnameField = hostnameField;
            this.port_range_startField = port_range_startField;
            this.proxy_hostnameField = proxy_hostnameField;
            this.proxy_userField = proxy_userField;
            this.repl_hostnameField = repl_hostnameField;
            this.data_portField = data_portField;
            this.is_aliveField = is_aliveField;
            this.partner_group_uidField = partner_group_uidField;
            this.last_keepalive_errorField = last_keepalive_errorField;
            this.cfg_sync_statusField = cfg_sync_statusField;
            this.last_sync_errorField = last_sync_errorField;
            this.array_serialField = array_serialField;
            this.versionField = versionField;
            this.pool_idField = pool_idField;
            this.pool_nameField = pool_nameField;
            this.folder_idField = folder_idField;
            this.folder_nameField = folder_nameField;
            this.match_folderField = match_folderField;
            this.pausedField = pausedField;
            this.unique_nameField = unique_nameField;
            this.subnet_labelField = subnet_labelField;
            this.subnet_typeField = subnet_typeField;
            // The three list arguments are stored as the same references that were passed in, not
            // copied. Later changes the caller makes to those lists show through this object.
            this.throttlesField = throttlesField;
            this.throttled_bandwidthField = throttled_bandwidthField;
            this.throttled_bandwidth_currentField = throttled_bandwidth_currentField;
            this.throttled_bandwidth_kbpsField = throttled_bandwidth_kbpsField;
            this.throttled_bandwidth_current_kbpsField = throttled_bandwidth_current_kbpsField;
            this.subnet_networkField = subnet_networkField;
            this.subnet_netmaskField = subnet_netmaskField;
            this.volume_collection_listField = volume_collection_listField;
            this.volume_collection_list_countField = volume_collection_list_countField;
            this.volume_listField = volume_listField;
            this.volume_list_countField = volume_list_countField;
            this.replication_directionField = replication_directionField;
        }

   
        /// <summary>
        /// Backing field for Id; every property below follows the same pattern. The getter checks
        /// IsPopulated with the field's constant and throws MissingFieldException instead of
        /// returning a default, so a populated null and an absent value stay distinct. The setter
        /// checks IsImmutable before assigning, so a rejected write leaves the field untouched.
        /// Order 0 makes this the first element XmlSerializer writes.
        /// </summary>
        protected string idField;
        /// <summary>
        /// IsNullable = true makes XmlSerializer write a null as an element marked xsi:nil rather
        /// than leaving it out. XmlSerializer requires Order on every serialized member once one
        /// member has it. Here all forty-five members carry distinct values from 0 to 44.
        /// </summary>
        [XmlElement(ElementName = "id", IsNullable = true, Order = 0)]
        public string Id {
            // Serialization reads values through this getter. Writing an object to XML therefore
            // throws here for any field that IsPopulated rejects, and the check is repeated on
            // every read.
            get {   if (!IsPopulated(ID)) {
                        throw new MissingFieldException(ID);
                    }
                    return this.idField;
            }
            // The exception names typeof(ReplicationPartner), a compile-time type, so a subclass
            // instance still reports ReplicationPartner. Nothing in this setter records the field
            // as populated.
            set {   if (IsImmutable()) {
                        throw new ImmutableObjectException(typeof(ReplicationPartner).Name);
                    }
                    this.idField = value;
             } 

        }
        /// <summary>
        /// Backing field for Name, Order 1. It is a plain string, so ToString prints it as is, or
        /// prints StringConstants.STR_null when it is null.
        /// </summary>
        protected string nameField;
        [XmlElement(ElementName = "name", IsNullable = true, Order = 1)]
        public string Name {
            get {   if (!IsPopulated(NAME)) {
                        throw new MissingFieldException(NAME);
                    }
                    return this.nameField;
            }
            set {   if (IsImmutable()) {
                        throw new ImmutableObjectException(typeof(ReplicationPartner).Name);
                    }
                    this.nameField = value;
             } 

        }
        /// <summary>
        /// Backing field for FullName, Order 2. Equals compares it third, after id and name.
        /// </summary>
        protected string full_nameField;
        [XmlElement(ElementName = "full_name", IsNullable = true, Order = 2)]
        public string FullName {
            get {   if (!IsPopulated(FULL_NAME)) {
                        throw new MissingFieldException(FULL_NAME);
                    }
                    return this.full_nameField;
            }
            set {   if (IsImmutable()) {
                        throw new ImmutableObjectException(typeof(ReplicationPartner).Name);
                    }
                    this.full_nameField = value;
             } 

        }
        /// <summary>
        /// Backing field for SearchName, Order 3. It receives the constructor's fourth string
        /// parameter.
        /// </summary>
        protected string search_nameField;
        [XmlElement(ElementName = "search_name", IsNullable = true, Order = 3)]
        public string SearchName {
            get {   if (!IsPopulated(SEARCH_NAME)) {
                        throw new MissingFieldException(SEARCH_NAME);
                    }
                    return this.search_nameField;
            }
            set {   if (IsImmutable()) {
                        throw new ImmutableObjectException(typeof(ReplicationPartner).Name);
                    }
                    this.search_nameField = value;
             } 

        }
        /// <summary>
        /// Backing field for Description, Order 4. GetHashCode hashes it with the default string
        /// hash, and that hash treats upper and lower case as different.
        /// </summary>
        protected string descriptionField;
        [XmlElement(ElementName = "description", IsNullable = true, Order = 4)]
        public string Description {
            get {   if (!IsPopulated(DESCRIPTION)) {
                        throw new MissingFieldException(DESCRIPTION);
                    }
                    return this.descriptionField;
            }
            set {   if (IsImmutable()) {
                        throw new ImmutableObjectException(typeof(ReplicationPartner).Name);
                    }
                    this.descriptionField = value;
             } 

        }
        /// <summary>
        /// Nullable enum backing PartnerType, Order 5. When set, ToString prints the enum member's
        /// name, or its number if the value is not a defined member. A null prints as
        /// StringConstants.STR_null.
        /// </summary>
        protected NsPartnerType? partner_typeField;
        [XmlElement(ElementName = "partner_type", IsNullable = true, Order = 5)]
        public NsPartnerType? PartnerType {
            get {   if (!IsPopulated(PARTNER_TYPE)) {
                        throw new MissingFieldException(PARTNER_TYPE);
                    }
                    return this.partner_typeField;
            }
            set {   if (IsImmutable()) {
                        throw new ImmutableObjectException(typeof(ReplicationPartner).Name);
                    }
                    this.partner_typeField = value;
             } 

        }
        /// <summary>
        /// Backing field for Alias, Order 6. Like every string field, it can hold null while
        /// populated, and the getter then returns null rather than throwing.
        /// </summary>
        protected string aliasField;
        [XmlElement(ElementName = "alias", IsNullable = true, Order = 6)]
        public string Alias {
            get {   if (!IsPopulated(ALIAS)) {
                        throw new MissingFieldException(ALIAS);
                    }
                    return this.aliasField;
            }
            set {   if (IsImmutable()) {
                        throw new ImmutableObjectException(typeof(ReplicationPartner).Name);
                    }
                    this.aliasField = value;
             } 

        }
        /// <summary>
        /// Backing field for Secret, Order 7. It is the only field that ToString masks. Equals and
        /// GetHashCode still use the real value, and XmlSerializer writes the value as stored
        /// because it reads through the getter.
        /// </summary>
        protected string secretField;
        [XmlElement(ElementName = "secret", IsNullable = true, Order = 7)]
        public string Secret {
            get {   if (!IsPopulated(SECRET)) {
                        throw new MissingFieldException(SECRET);
                    }
                    // The getter returns the unmasked value. Masking happens only inside
                    // appendFields.
                    return this.secretField;
            }
            set {   if (IsImmutable()) {
                        throw new ImmutableObjectException(typeof(ReplicationPartner).Name);
                    }
                    this.secretField = value;
             } 

        }
        /// <summary>
        /// Nullable long backing CreationTime, Order 8. When set, ToString prints the number's
        /// digits; when null, it prints StringConstants.STR_null. This class does not interpret the
        /// number in any way.
        /// </summary>
        protected long? creation_timeField;
        [XmlElement(ElementName = "creation_time", IsNullable = true, Order = 8)]
        public long? CreationTime {
            get {   if (!IsPopulated(CREATION_TIME)) {
                        throw new MissingFieldException(CREATION_TIME);
                    }
                    return this.creation_timeField;
            }
            set {   if (IsImmutable()) {
                        throw new ImmutableObjectException(typeof(ReplicationPartner).Name);
                    }
                    this.creation_timeField = value;
             } 

        }
        /// <summary>
        /// Nullable long backing LastModified, Order 9. Equals compares it, so two objects that
        /// differ only here are not equal.
        /// </summary>
        protected long? last_modifiedField;
        [XmlElement(ElementName = "last_modified", IsNullable = true, Order = 9)]
        public long? LastModified {
            get {   if (!IsPopulated(LAST_MODIFIED)) {
                        throw new MissingFieldException(LAST_MODIFIED);
                    }
                    return this.last_modifiedField;
            }
            set {   if (IsImmutable()) {
                        throw new ImmutableObjectException(typeof(ReplicationPartner).Name);
                    }
                    this.last_modifiedField = value;
             } 

        }
        /// <summary>
        /// Nullable long backing ControlPort, Order 10. Neither the setter nor the constructor
        /// checks the range, so any long, negatives included, is stored as given.
        /// </summary>
        protected long? control_portField;
        [XmlElement(ElementName = "control_port", IsNullable = true, Order = 10)]
        public long? ControlPort {
            get {   if (!IsPopulated(CONTROL_PORT)) {
                        throw new MissingFieldException(CONTROL_PORT);
                    }
                    return this.control_portField;
            }
            set {   if (IsImmutable()) {
                        throw new ImmutableObjectException(typeof(ReplicationPartner).Name);
                    }
                    this.control_portField = value;
             } 

        }
        /// <summary>
        /// Backing field for Hostname, Order 11. This class stores and compares it as an exact
        /// string, with no trimming or case folding.
        /// </summary>
        protected string hostnameField;
        [XmlElement(ElementName = "hostname", IsNullable = true, Order = 11)]
        public string Hostname {
            get {   if (!IsPopulated(HOSTNAME)) {
                        throw new MissingFieldException(HOSTNAME);
                    }
                    return this.hostnameField;
            }
            set {   if (IsImmutable()) {
                        throw new ImmutableObjectException(typeof(ReplicationPartner).Name);
                    }
                    this.hostnameField = value;
             } 

        }
        /// <summary>
        /// Nullable long backing PortRangeStart, Order 12. A value of 0 counts as set and differs
        /// from null: ToString prints 0, not STR_null, and Equals treats 0 and null as different.
        /// </summary>
        protected long? port_range_startField;
        [XmlElement(ElementName = "port_range_start", IsNullable = true, Order = 12)]
        public long? PortRangeStart {
            get {   if (!IsPopulated(PORT_RANGE_START)) {
                        throw new MissingFieldException(PORT_RANGE_START);
                    }
                    return this.port_range_startField;
            }
            set {   if (IsImmutable()) {
                        throw new ImmutableObjectException(typeof(ReplicationPartner).Name);
                    }
                    this.port_range_startField = value;
             } 

        }
        /// <summary>
        /// Backing field for ProxyHostname, Order 13. It has its own populated check, so it can be
        /// populated while ProxyUser is not.
        /// </summary>
        protected string proxy_hostnameField;
        [XmlElement(ElementName = "proxy_hostname", IsNullable = true, Order = 13)]
        public string ProxyHostname {
            get {   if (!IsPopulated(PROXY_HOSTNAME)) {
                        throw new MissingFieldException(PROXY_HOSTNAME);
                    }
                    return this.proxy_hostnameField;
            }
            set {   if (IsImmutable()) {
                        throw new ImmutableObjectException(typeof(ReplicationPartner).Name);
                    }
                    this.proxy_hostnameField = value;
             } 

        }
        /// <summary>
        /// Backing field for ProxyUser, Order 14. Unlike Secret, ToString prints this string in
        /// full.
        /// </summary>
        protected string proxy_userField;
        [XmlElement(ElementName = "proxy_user", IsNullable = true, Order = 14)]
        public string ProxyUser {
            get {   if (!IsPopulated(PROXY_USER)) {
                        throw new MissingFieldException(PROXY_USER);
                    }
                    return this.proxy_userField;
            }
            set {   if (IsImmutable()) {
                        throw new ImmutableObjectException(typeof(ReplicationPartner).Name);
                    }
                    this.proxy_userField = value;
             } 

        }
        /// <summary>
        /// Backing field for ReplHostname, Order 15. It is separate from Hostname, with its own
        /// populated key and its own equality check.
        /// </summary>
        protected string repl_hostnameField;
        [XmlElement(ElementName = "repl_hostname", IsNullable = true, Order = 15)]
        public string ReplHostname {
            get {   if (!IsPopulated(REPL_HOSTNAME)) {
                        throw new MissingFieldException(REPL_HOSTNAME);
                    }
                    return this.repl_hostnameField;
            }
            set {   if (IsImmutable()) {
                        throw new ImmutableObjectException(typeof(ReplicationPartner).Name);
                    }
                    this.repl_hostnameField = value;
             } 

        }
        /// <summary>
        /// Nullable long backing DataPort, Order 16. It is compared separately from ControlPort and
        /// PortRangeStart, and this class checks no relation among the three.
        /// </summary>
        protected long? data_portField;
        [XmlElement(ElementName = "data_port", IsNullable = true, Order = 16)]
        public long? DataPort {
            get {   if (!IsPopulated(DATA_PORT)) {
                        throw new MissingFieldException(DATA_PORT);
                    }
                    return this.data_portField;
            }
            set {   if (IsImmutable()) {
                        throw new ImmutableObjectException(typeof(ReplicationPartner).Name);
                    }
                    this.data_portField = value;
             } 

        }
        /// <summary>
        /// Nullable bool backing IsAlive, Order 17. The field keeps true, false and null apart, and
        /// an unpopulated field throws on read. When set, ToString prints True or False through
        /// bool.ToString.
        /// </summary>
        protected bool? is_aliveField;
        [XmlElement(ElementName = "is_alive", IsNullable = true, Order = 17)]
        public bool? IsAlive {
            get {   if (!IsPopulated(IS_ALIVE)) {
                        throw new MissingFieldException(IS_ALIVE);
                    }
                    return this.is_aliveField;
            }
            set {   if (IsImmutable()) {
                        throw new ImmutableObjectException(typeof(ReplicationPartner).Name);
                    }
                    this.is_aliveField = value;
             } 

        }
        /// <summary>
        /// Nullable long backing PartnerGroupUid, Order 18. It is compared exactly in Equals and
        /// hashed with its own value.
        /// </summary>
        protected long? partner_group_uidField;
        [XmlElement(ElementName = "partner_group_uid", IsNullable = true, Order = 18)]
        public long? PartnerGroupUid {
            get {   if (!IsPopulated(PARTNER_GROUP_UID)) {
                        throw new MissingFieldException(PARTNER_GROUP_UID);
                    }
                    return this.partner_group_uidField;
            }
            set {   if (IsImmutable()) {
                        throw new ImmutableObjectException(typeof(ReplicationPartner).Name);
                    }
                    this.partner_group_uidField = value;
             } 

        }
        /// <summary>
        /// Backing field for LastKeepaliveError, Order 19. ToString prints it verbatim, with no
        /// escaping of its contents.
        /// </summary>
        protected string last_keepalive_errorField;
        [XmlElement(ElementName = "last_keepalive_error", IsNullable = true, Order = 19)]
        public string LastKeepaliveError {
            get {   if (!IsPopulated(LAST_KEEPALIVE_ERROR)) {
                        throw new MissingFieldException(LAST_KEEPALIVE_ERROR);
                    }
                    return this.last_keepalive_errorField;
            }
            set {   if (IsImmutable()) {
                        throw new ImmutableObjectException(typeof(ReplicationPartner).Name);
                    }
                    this.last_keepalive_errorField = value;
             } 

        }
        /// <summary>
        /// Nullable enum backing CfgSyncStatus, Order 20. Like the other enums, it is compared
        /// through CompareBaseTypes and printed by member name when set.
        /// </summary>
        protected NsPartnerCfgSyncStatus? cfg_sync_statusField;
        [XmlElement(ElementName = "cfg_sync_status", IsNullable = true, Order = 20)]
        public NsPartnerCfgSyncStatus? CfgSyncStatus {
            get {   if (!IsPopulated(CFG_SYNC_STATUS)) {
                        throw new MissingFieldException(CFG_SYNC_STATUS);
                    }
                    return this.cfg_sync_statusField;
            }
            set {   if (IsImmutable()) {
                        throw new ImmutableObjectException(typeof(ReplicationPartner).Name);
                    }
                    this.cfg_sync_statusField = value;
             } 

        }
        /// <summary>
        /// Backing field for LastSyncError, Order 21. It is separate from LastKeepaliveError, and
        /// Equals checks the two independently.
        /// </summary>
        protected string last_sync_errorField;
        [XmlElement(ElementName = "last_sync_error", IsNullable = true, Order = 21)]
        public string LastSyncError {
            get {   if (!IsPopulated(LAST_SYNC_ERROR)) {
                        throw new MissingFieldException(LAST_SYNC_ERROR);
                    }
                    return this.last_sync_errorField;
            }
            set {   if (IsImmutable()) {
                        throw new ImmutableObjectException(typeof(ReplicationPartner).Name);
                    }
                    this.last_sync_errorField = value;
             } 

        }
        /// <summary>
        /// Backing field for ArraySerial, Order 22. It is kept as a string, so values are compared
        /// as text, not as numbers.
        /// </summary>
        protected string array_serialField;
        [XmlElement(ElementName = "array_serial", IsNullable = true, Order = 22)]
        public string ArraySerial {
            get {   if (!IsPopulated(ARRAY_SERIAL)) {
                        throw new MissingFieldException(ARRAY_SERIAL);
                    }
                    return this.array_serialField;
            }
            set {   if (IsImmutable()) {
                        throw new ImmutableObjectException(typeof(ReplicationPartner).Name);
                    }
                    this.array_serialField = value;
             } 

        }
        /// <summary>
        /// Nullable long backing Version, Order 23. Equality is exact: values 5 and 6 make Equals
        /// return false at its twenty-fourth check.
        /// </summary>
        protected long? versionField;
        [XmlElement(ElementName = "version", IsNullable = true, Order = 23)]
        public long? Version {
            get {   if (!IsPopulated(VERSION)) {
                        throw new MissingFieldException(VERSION);
                    }
                    return this.versionField;
            }
            set {   if (IsImmutable()) {
                        throw new ImmutableObjectException(typeof(ReplicationPartner).Name);
                    }
                    this.versionField = value;
             } 

        }
        /// <summary>
        /// Backing field for PoolId, Order 24. Nothing ties it to PoolName, so the two are
        /// populated, set and compared independently.
        /// </summary>
        protected string pool_idField;
        [XmlElement(ElementName = "pool_id", IsNullable = true, Order = 24)]
        public string PoolId {
            get {   if (!IsPopulated(POOL_ID)) {
                        throw new MissingFieldException(POOL_ID);
                    }
                    return this.pool_idField;
            }
            set {   if (IsImmutable()) {
                        throw new ImmutableObjectException(typeof(ReplicationPartner).Name);
                    }
                    this.pool_idField = value;
             } 

        }
        /// <summary>
        /// Backing field for PoolName, Order 25. It is a plain string, printed as is by ToString.
        /// </summary>
        protected string pool_nameField;
        [XmlElement(ElementName = "pool_name", IsNullable = true, Order = 25)]
        public string PoolName {
            get {   if (!IsPopulated(POOL_NAME)) {
                        throw new MissingFieldException(POOL_NAME);
                    }
                    return this.pool_nameField;
            }
            set {   if (IsImmutable()) {
                        throw new ImmutableObjectException(typeof(ReplicationPartner).Name);
                    }
                    this.pool_nameField = value;
             } 

        }
        /// <summary>
        /// Backing field for FolderId, Order 26. This class does not keep it consistent with
        /// FolderName.
        /// </summary>
        protected string folder_idField;
        [XmlElement(ElementName = "folder_id", IsNullable = true, Order = 26)]
        public string FolderId {
            get {   if (!IsPopulated(FOLDER_ID)) {
                        throw new MissingFieldException(FOLDER_ID);
                    }
                    return this.folder_idField;
            }
            set {   if (IsImmutable()) {
                        throw new ImmutableObjectException(typeof(ReplicationPartner).Name);
                    }
                    this.folder_idField = value;
             } 

        }
        /// <summary>
        /// Backing field for FolderName, Order 27. Equals compares it right after FolderId.
        /// </summary>
        protected string folder_nameField;
        [XmlElement(ElementName = "folder_name", IsNullable = true, Order = 27)]
        public string FolderName {
            get {   if (!IsPopulated(FOLDER_NAME)) {
                        throw new MissingFieldException(FOLDER_NAME);
                    }
                    return this.folder_nameField;
            }
            set {   if (IsImmutable()) {
                        throw new ImmutableObjectException(typeof(ReplicationPartner).Name);
                    }
                    this.folder_nameField = value;
             } 

        }
        /// <summary>
        /// Nullable bool backing MatchFolder, Order 28. False and null are different values for
        /// Equals, for the hash and in ToString.
        /// </summary>
        protected bool? match_folderField;
        [XmlElement(ElementName = "match_folder", IsNullable = true, Order = 28)]
        public bool? MatchFolder {
            get {   if (!IsPopulated(MATCH_FOLDER)) {
                        throw new MissingFieldException(MATCH_FOLDER);
                    }
                    return this.match_folderField;
            }
            set {   if (IsImmutable()) {
                        throw new ImmutableObjectException(typeof(ReplicationPartner).Name);
                    }
                    this.match_folderField = value;
             } 

        }
        /// <summary>
        /// Nullable bool backing Paused, Order 29. It prints as True, False or STR_null.
        /// </summary>
        protected bool? pausedField;
        [XmlElement(ElementName = "paused", IsNullable = true, Order = 29)]
        public bool? Paused {
            get {   if (!IsPopulated(PAUSED)) {
                        throw new MissingFieldException(PAUSED);
                    }
                    return this.pausedField;
            }
            set {   if (IsImmutable()) {
                        throw new ImmutableObjectException(typeof(ReplicationPartner).Name);
                    }
                    this.pausedField = value;
             } 

        }
        /// <summary>
        /// Nullable bool backing UniqueName, Order 30. It holds a bool?, not a string.
        /// </summary>
        protected bool? unique_nameField;
        [XmlElement(ElementName = "unique_name", IsNullable = true, Order = 30)]
        public bool? UniqueName {
            get {   if (!IsPopulated(UNIQUE_NAME)) {
                        throw new MissingFieldException(UNIQUE_NAME);
                    }
                    return this.unique_nameField;
            }
            set {   if (IsImmutable()) {
                        throw new ImmutableObjectException(typeof(ReplicationPartner).Name);
                    }
                    this.unique_nameField = value;
             } 

        }
        /// <summary>
        /// Backing field for SubnetLabel, Order 31. It is a plain string compared exactly.
        /// </summary>
        protected string subnet_labelField;
        [XmlElement(ElementName = "subnet_label", IsNullable = true, Order = 31)]
        public string SubnetLabel {
            get {   if (!IsPopulated(SUBNET_LABEL)) {
                        throw new MissingFieldException(SUBNET_LABEL);
                    }
                    return this.subnet_labelField;
            }
            set {   if (IsImmutable()) {
                        throw new ImmutableObjectException(typeof(ReplicationPartner).Name);
                    }
                    this.subnet_labelField = value;
             } 

        }
        /// <summary>
        /// Nullable enum backing SubnetType, Order 32. ToString prints it by member name when set.
        /// </summary>
        protected NsSubnetType? subnet_typeField;
        [XmlElement(ElementName = "subnet_type", IsNullable = true, Order = 32)]
        public NsSubnetType? SubnetType {
            get {   if (!IsPopulated(SUBNET_TYPE)) {
                        throw new MissingFieldException(SUBNET_TYPE);
                    }
                    return this.subnet_typeField;
            }
            set {   if (IsImmutable()) {
                        throw new ImmutableObjectException(typeof(ReplicationPartner).Name);
                    }
                    this.subnet_typeField = value;
             } 

        }
        /// <summary>
        /// List of NsThrottle backing Throttles, Order 33; the explicit null initializer matches
        /// the default. Equals compares it with CompareListType, and GetHashCode hashes its items
        /// through ListContentHash. Because XmlElement sits on a list, XmlSerializer writes one
        /// throttles element per item, with no wrapping element.
        /// </summary>
        protected List<NsThrottle> throttlesField = null;
        [XmlElement(ElementName = "throttles", IsNullable = true, Order = 33)]
        public List<NsThrottle> Throttles {
            // The getter returns the stored list itself. Items added or removed through that
            // reference never pass through the setter, so IsImmutable is not consulted for such
            // changes.
            get {   if (!IsPopulated(THROTTLES)) {
                        throw new MissingFieldException(THROTTLES);
                    }
                    return this.throttlesField;
            }
            set {   if (IsImmutable()) {
                        throw new ImmutableObjectException(typeof(ReplicationPartner).Name);
                    }
                    this.throttlesField = value;
             } 

        }
        /// <summary>
        /// Nullable long backing ThrottledBandwidth, Order 34. It is independent of the throttles
        /// list; nothing in this class derives one from the other.
        /// </summary>
        protected long? throttled_bandwidthField;
        [XmlElement(ElementName = "throttled_bandwidth", IsNullable = true, Order = 34)]
        public long? ThrottledBandwidth {
            get {   if (!IsPopulated(THROTTLED_BANDWIDTH)) {
                        throw new MissingFieldException(THROTTLED_BANDWIDTH);
                    }
                    return this.throttled_bandwidthField;
            }
            set {   if (IsImmutable()) {
                        throw new ImmutableObjectException(typeof(ReplicationPartner).Name);
                    }
                    this.throttled_bandwidthField = value;
             } 

        }
        /// <summary>
        /// Nullable long backing ThrottledBandwidthCurrent, Order 35. It is stored and compared on
        /// its own.
        /// </summary>
        protected long? throttled_bandwidth_currentField;
        [XmlElement(ElementName = "throttled_bandwidth_current", IsNullable = true, Order = 35)]
        public long? ThrottledBandwidthCurrent {
            get {   if (!IsPopulated(THROTTLED_BANDWIDTH_CURRENT)) {
                        throw new MissingFieldException(THROTTLED_BANDWIDTH_CURRENT);
                    }
                    return this.throttled_bandwidth_currentField;
            }
            set {   if (IsImmutable()) {
                        throw new ImmutableObjectException(typeof(ReplicationPartner).Name);
                    }
                    this.throttled_bandwidth_currentField = value;
             } 

        }
        /// <summary>
        /// Nullable long backing ThrottledBandwidthKbps, Order 36. This class makes no conversion
        /// between it and ThrottledBandwidth, so the two may hold unrelated values.
        /// </summary>
        protected long? throttled_bandwidth_kbpsField;
        [XmlElement(ElementName = "throttled_bandwidth_kbps", IsNullable = true, Order = 36)]
        public long? ThrottledBandwidthKbps {
            get {   if (!IsPopulated(THROTTLED_BANDWIDTH_KBPS)) {
                        throw new MissingFieldException(THROTTLED_BANDWIDTH_KBPS);
                    }
                    return this.throttled_bandwidth_kbpsField;
            }
            set {   if (IsImmutable()) {
                        throw new ImmutableObjectException(typeof(ReplicationPartner).Name);
                    }
                    this.throttled_bandwidth_kbpsField = value;
             } 

        }
        /// <summary>
        /// Nullable long backing ThrottledBandwidthCurrentKbps, Order 37. Likewise, it is
        /// independent of ThrottledBandwidthCurrent.
        /// </summary>
        protected long? throttled_bandwidth_current_kbpsField;
        [XmlElement(ElementName = "throttled_bandwidth_current_kbps", IsNullable = true, Order = 37)]
        public long? ThrottledBandwidthCurrentKbps {
            get {   if (!IsPopulated(THROTTLED_BANDWIDTH_CURRENT_KBPS)) {
                        throw new MissingFieldException(THROTTLED_BANDWIDTH_CURRENT_KBPS);
                    }
                    return this.throttled_bandwidth_current_kbpsField;
            }
            set {   if (IsImmutable()) {
                        throw new ImmutableObjectException(typeof(ReplicationPartner).Name);
                    }
                    this.throttled_bandwidth_current_kbpsField = value;
             } 

        }
        /// <summary>
        /// Backing field for SubnetNetwork, Order 38. It is held as text, so setting it does no
        /// address parsing or validation.
        /// </summary>
        protected string subnet_networkField;
        [XmlElement(ElementName = "subnet_network", IsNullable = true, Order = 38)]
        public string SubnetNetwork {
            get {   if (!IsPopulated(SUBNET_NETWORK)) {
                        throw new MissingFieldException(SUBNET_NETWORK);
                    }
                    return this.subnet_networkField;
            }
            set {   if (IsImmutable()) {
                        throw new ImmutableObjectException(typeof(ReplicationPartner).Name);
                    }
                    this.subnet_networkField = value;
             } 

        }
        /// <summary>
        /// Backing field for SubnetNetmask, Order 39. It is plain text and compared as an exact
        /// string.
        /// </summary>
        protected string subnet_netmaskField;
        [XmlElement(ElementName = "subnet_netmask", IsNullable = true, Order = 39)]
        public string SubnetNetmask {
            get {   if (!IsPopulated(SUBNET_NETMASK)) {
                        throw new MissingFieldException(SUBNET_NETMASK);
                    }
                    return this.subnet_netmaskField;
            }
            set {   if (IsImmutable()) {
                        throw new ImmutableObjectException(typeof(ReplicationPartner).Name);
                    }
                    this.subnet_netmaskField = value;
             } 

        }
        /// <summary>
        /// List of NsVolumeCollectionSummary backing VolumeCollectionList, Order 40. It is compared
        /// with CompareListType and hashed by content through ListContentHash.
        /// </summary>
        protected List<NsVolumeCollectionSummary> volume_collection_listField = null;
        [XmlElement(ElementName = "volume_collection_list", IsNullable = true, Order = 40)]
        public List<NsVolumeCollectionSummary> VolumeCollectionList {
            get {   if (!IsPopulated(VOLUME_COLLECTION_LIST)) {
                        throw new MissingFieldException(VOLUME_COLLECTION_LIST);
                    }
                    return this.volume_collection_listField;
            }
            set {   if (IsImmutable()) {
                        throw new ImmutableObjectException(typeof(ReplicationPartner).Name);
                    }
                    this.volume_collection_listField = value;
             } 

        }
        /// <summary>
        /// Nullable long backing VolumeCollectionListCount, Order 41. It is stored and compared
        /// apart from the list, and nothing here sets it from the list's Count. A list of 3 items
        /// beside a count of 5 is kept exactly as given.
        /// </summary>
        protected long? volume_collection_list_countField;
        [XmlElement(ElementName = "volume_collection_list_count", IsNullable = true, Order = 41)]
        public long? VolumeCollectionListCount {
            get {   if (!IsPopulated(VOLUME_COLLECTION_LIST_COUNT)) {
                        throw new MissingFieldException(VOLUME_COLLECTION_LIST_COUNT);
                    }
                    return this.volume_collection_list_countField;
            }
            set {   if (IsImmutable()) {
                        throw new ImmutableObjectException(typeof(ReplicationPartner).Name);
                    }
                    this.volume_collection_list_countField = value;
             } 

        }
        /// <summary>
        /// List of NsVolumeSummary backing VolumeList, Order 42. Equals, GetHashCode and ToString
        /// handle it like the other two lists.
        /// </summary>
        protected List<NsVolumeSummary> volume_listField = null;
        [XmlElement(ElementName = "volume_list", IsNullable = true, Order = 42)]
        public List<NsVolumeSummary> VolumeList {
            get {   if (!IsPopulated(VOLUME_LIST)) {
                        throw new MissingFieldException(VOLUME_LIST);
                    }
                    return this.volume_listField;
            }
            set {   if (IsImmutable()) {
                        throw new ImmutableObjectException(typeof(ReplicationPartner).Name);
                    }
                    this.volume_listField = value;
             } 

        }
        /// <summary>
        /// Nullable long backing VolumeListCount, Order 43. Like the collection count, it is not
        /// kept in step with VolumeList.
        /// </summary>
        protected long? volume_list_countField;
        [XmlElement(ElementName = "volume_list_count", IsNullable = true, Order = 43)]
        public long? VolumeListCount {
            get {   if (!IsPopulated(VOLUME_LIST_COUNT)) {
                        throw new MissingFieldException(VOLUME_LIST_COUNT);
                    }
                    return this.volume_list_countField;
            }
            set {   if (IsImmutable()) {
                        throw new ImmutableObjectException(typeof(ReplicationPartner).Name);
                    }
                    this.volume_list_countField = value;
             } 

        }
        /// <summary>
        /// Nullable enum backing ReplicationDirection, Order 44. It is the last XML element, the
        /// last field Equals checks and the last field ToString prints.
        /// </summary>
        protected NsReplDirection? replication_directionField;
        [XmlElement(ElementName = "replication_direction", IsNullable = true, Order = 44)]
        public NsReplDirection? ReplicationDirection {
            get {   if (!IsPopulated(REPLICATION_DIRECTION)) {
                        throw new MissingFieldException(REPLICATION_DIRECTION);
                    }
                    return this.replication_directionField;
            }
            set {   if (IsImmutable()) {
                        throw new ImmutableObjectException(typeof(ReplicationPartner).Name);
                    }
                    this.replication_directionField = value;
             } 

        }  
        
        /// <summary>
        /// Equality is field-by-field over all forty-five fields, after an exact runtime type
        /// match. Each field is read from its backing field rather than its public property, so the
        /// populated check does not run and an unpopulated field on either object does not throw.
        /// The checks stop at the first field that differs.
        /// </summary>
        public override bool Equals(Object thatobject)
        {
            // A null argument is never equal. This test must come before GetType below, which
            // would throw on null.
            if (thatobject == null)
            {
                return false;
            }
            // An exact runtime type match is required, so a subclass instance never equals a plain
            // ReplicationPartner even when all fields agree. The match also guarantees that the
            // cast below succeeds.
            if (this.GetType() != thatobject.GetType())
            {
                return false;
            }            
            ReplicationPartner that = (ReplicationPartner)thatobject;
            if (!CompareBaseTypes(this.idField, that.idField))
            {
                return false;
            }

            if (!CompareBaseTypes(this.nameField, that.nameField))
            {
                return false;
            }

            if (!CompareBaseTypes(this.full_nameField, that.full_nameField))
            {
                return false;
            }

            if (!CompareBaseTypes(this.search_nameField, that.search_nameField))
            {
                return false;
            }

            if (!CompareBaseTypes(this.descriptionField, that.descriptionField))
            {
                return false;
            }

            // Nullable enums, longs and bools go through the same CompareBaseTypes call as the
            // strings, with the nullable values passed as they are.
            if (!CompareBaseTypes(this.partner_typeField, that.partner_typeField))
            {
                return false;
            }

            if (!CompareBaseTypes(this.aliasField, that.aliasField))
            {
                return false;
            }

            if (!CompareBaseTypes(this.secretField, that.secretField))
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

            if (!CompareBaseTypes(this.control_portField, that.control_portField))
            {
                return false;
            }

            if (!CompareBaseTypes(this.hostnameField, that.hostnameField))
            {
                return false;
            }

            if (!CompareBaseTypes(this.port_range_startField, that.port_range_startField))
            {
                return false;
            }

            if (!CompareBaseTypes(this.proxy_hostnameField, that.proxy_hostnameField))
            {
                return false;
            }

            if (!CompareBaseTypes(this.proxy_userField, that.proxy_userField))
            {
                return false;
            }

            if (!CompareBaseTypes(this.repl_hostnameField, that.repl_hostnameField))
            {
                return false;
            }

            if (!CompareBaseTypes(this.data_portField, that.data_portField))
            {
                return false;
            }

            if (!CompareBaseTypes(this.is_aliveField, that.is_aliveField))
            {
                return false;
            }

            if (!CompareBaseTypes(this.partner_group_uidField, that.partner_group_uidField))
            {
                return false;
            }

            if (!CompareBaseTypes(this.last_keepalive_errorField, that.last_keepalive_errorField))
            {
                return false;
            }

            if (!CompareBaseTypes(this.cfg_sync_statusField, that.cfg_sync_statusField))
            {
                return false;
            }

            if (!CompareBaseTypes(this.last_sync_errorField, that.last_sync_errorField))
            {
                return false;
            }

            if (!CompareBaseTypes(this.array_serialField, that.array_serialField))
            {
                return false;
            }

            if (!CompareBaseTypes(this.versionField, that.versionField))
            {
                return false;
            }

            if (!CompareBaseTypes(this.pool_idField, that.pool_idField))
            {
                return false;
            }

            if (!CompareBaseTypes(this.pool_nameField, that.pool_nameField))
            {
                return false;
            }

            if (!CompareBaseTypes(this.folder_idField, that.folder_idField))
            {
                return false;
            }

            if (!CompareBaseTypes(this.folder_nameField, that.folder_nameField))
            {
                return false;
            }

            if (!CompareBaseTypes(this.match_folderField, that.match_folderField))
            {
                return false;
            }

            if (!CompareBaseTypes(this.pausedField, that.pausedField))
            {
                return false;
            }

            if (!CompareBaseTypes(this.unique_nameField, that.unique_nameField))
            {
                return false;
            }

            if (!CompareBaseTypes(this.subnet_labelField, that.subnet_labelField))
            {
                return false;
            }

            if (!CompareBaseTypes(this.subnet_typeField, that.subnet_typeField))
            {
                return false;
            }

            // The three list fields use CompareListType with an explicit type argument instead of
            // CompareBaseTypes.
            if (!this.CompareListType<NsThrottle>(this.throttlesField, that.throttlesField))
            {
                return false;
            }

            if (!CompareBaseTypes(this.throttled_bandwidthField, that.throttled_bandwidthField))
            {
                return false;
            }

            if (!CompareBaseTypes(this.throttled_bandwidth_currentField, that.throttled_bandwidth_currentField))
            {
                return false;
            }

            if (!CompareBaseTypes(this.throttled_bandwidth_kbpsField, that.throttled_bandwidth_kbpsField))
            {
                return false;
            }

            if (!CompareBaseTypes(this.throttled_bandwidth_current_kbpsField, that.throttled_bandwidth_current_kbpsField))
            {
                return false;
            }

            if (!CompareBaseTypes(this.subnet_networkField, that.subnet_networkField))
            {
                return false;
            }

            if (!CompareBaseTypes(this.subnet_netmaskField, that.subnet_netmaskField))
            {
                return false;
            }

            if (!this.CompareListType<NsVolumeCollectionSummary>(this.volume_collection_listField, that.volume_collection_listField))
            {
                return false;
            }

            // The count is compared on its own after the list, so matching lists with different
            // counts still make the objects unequal.
            if (!CompareBaseTypes(this.volume_collection_list_countField, that.volume_collection_list_countField))
            {
                return false;
            }

            if (!this.CompareListType<NsVolumeSummary>(this.volume_listField, that.volume_listField))
            {
                return false;
            }

            if (!CompareBaseTypes(this.volume_list_countField, that.volume_list_countField))
            {
                return false;
            }

            if (!CompareBaseTypes(this.replication_directionField, that.replication_directionField))
            {
                return false;
            }
            // Reached only when all forty-five checks pass.
            return true;

        }

        /// <summary>
        /// The hash is built from the backing fields directly, so like Equals it never runs the
        /// populated check and never throws. It relies on the anonymous type combining the hash of
        /// each member. For the three list fields that combination uses a hash of the list
        /// contents, not the reference. Any field added to Equals should also be added here so that objects
        /// that are equal still produce equal hashes.
        /// </summary>
        public override int GetHashCode()
        {
            // Each ListContentHash call yields an int, stored in the anonymous type under the
            // list's name. The other forty-two members keep their own values, and the anonymous
            // type hashes them without throwing on null.
            return new {
                    idField,
                    nameField,
                    full_nameField,
                    search_nameField,
                    descriptionField,
                    partner_typeField,
                    aliasField,
                    secretField,
                    creation_timeField,
                    last_modifiedField,
                    control_portField,
                    hostnameField,
                    port_range_startField,
                    proxy_hostnameField,
                    proxy_userField,
                    repl_hostnameField,
                    data_portField,
                    is_aliveField,
                    partner_group_uidField,
                    last_keepalive_errorField,
                    cfg_sync_statusField,
                    last_sync_errorField,
                    array_serialField,
                    versionField,
                    pool_idField,
                    pool_nameField,
                    folder_idField,
                    folder_nameField,
                    match_folderField,
                    pausedField,
                    unique_nameField,
                    subnet_labelField,
                    subnet_typeField,
                    throttlesField = ListContentHash(throttlesField),
                    throttled_bandwidthField,
                    throttled_bandwidth_currentField,
                    throttled_bandwidth_kbpsField,
                    throttled_bandwidth_current_kbpsField,
                    subnet_networkField,
                    subnet_netmaskField,
                    volume_collection_listField = ListContentHash(volume_collection_listField),
                    volume_collection_list_countField,
                    volume_listField = ListContentHash(volume_listField),
                    volume_list_countField,
                    replication_directionField
            }.GetHashCode();
        }

        /// <summary>
        /// Sums the hash of each item and counts a null item as 0, so the result does not depend on
        /// item order. Items hashing to 7, null and -3 give 4 in any order. A null list and an
        /// empty list both give 0.
        /// </summary>
        private static int ListContentHash<T>(List<T> list)
        {
            int hash = 0;
            if (list != null)
            {
                foreach (T item in list)
                {
                    // unchecked lets the sum wrap instead of throwing, even under a build with
                    // overflow checking. For example, int.MaxValue plus an item hash of 1 gives
                    // int.MinValue.
                    hash = unchecked(hash + (item == null ? 0 : item.GetHashCode()));
                }
            }
            return hash;
        }

        /// <summary>
        /// Lists only populated fields, in declaration order, each as its constant, then
        /// StringConstants.STR_equal, then the value. For example, with id populated as a1 and name
        /// populated as null, the output is id, STR_equal, a1, STR_COMMA, name, STR_equal,
        /// STR_null, STR_COMMA.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // appendFields returns the same builder it was given, so its return value can be
            // ignored here.
            appendFields(sb, StringConstants.STR_COMMA);
            return sb.ToString();
        }

        /// <summary>
        /// Reads backing fields directly and uses IsPopulated only to choose which fields to print,
        /// so unlike the getters it never throws MissingFieldException. FieldSeparator follows each
        /// printed field except replication_direction.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
        {
                if (IsPopulated(ID)){
                    buffer.Append(ID);
                    buffer.Append(StringConstants.STR_equal);
                    // For a string, ToString returns the same text, so the value is appended
                    // unchanged.
                    buffer.Append(((this.idField != null) ? this.idField.ToString() : StringConstants.STR_null));
                    buffer.Append(FieldSeparator);
                }    
                if (IsPopulated(NAME)){
                    buffer.Append(NAME);
                    buffer.Append(StringConstants.STR_equal);
                    buffer.Append(((this.nameField != null) ? this.nameField.ToString() : StringConstants.STR_null));
                    buffer.Append(FieldSeparator);
                }    
                if (IsPopulated(FULL_NAME)){
                    buffer.Append(FULL_NAME);
                    buffer.Append(StringConstants.STR_equal);
                    buffer.Append(((this.full_nameField != null) ? this.full_nameField.ToString() : StringConstants.STR_null));
                    buffer.Append(FieldSeparator);
                }    
                if (IsPopulated(SEARCH_NAME)){
                    buffer.Append(SEARCH_NAME);
                    buffer.Append(StringConstants.STR_equal);
                    buffer.Append(((this.search_nameField != null) ? this.search_nameField.ToString() : StringConstants.STR_null));
                    buffer.Append(FieldSeparator);
                }    
                if (IsPopulated(DESCRIPTION)){
                    buffer.Append(DESCRIPTION);
                    buffer.Append(StringConstants.STR_equal);
                    buffer.Append(((this.descriptionField != null) ? this.descriptionField.ToString() : StringConstants.STR_null));
                    buffer.Append(FieldSeparator);
                }    
                if (IsPopulated(PARTNER_TYPE)){
                    buffer.Append(PARTNER_TYPE);
                    buffer.Append(StringConstants.STR_equal);
                    // For a nullable enum, HasValue chooses between the member name and
                    // StringConstants.STR_null.
                    buffer.Append(((this.partner_typeField.HasValue)? this.partner_typeField.ToString() : StringConstants.STR_null));
                    buffer.Append(FieldSeparator);
                }    
                if (IsPopulated(ALIAS)){
                    buffer.Append(ALIAS);
                    buffer.Append(StringConstants.STR_equal);
                    buffer.Append(((this.aliasField != null) ? this.aliasField.ToString() : StringConstants.STR_null));
                    buffer.Append(FieldSeparator);
                }    
                if (IsPopulated(SECRET)){
                    buffer.Append(SECRET);
                    buffer.Append(StringConstants.STR_equal);
                    // Only whether the secret is null shows in the output. Every non-null value
                    // prints as the same fixed mask, whatever its length.
                    buffer.Append(((this.secretField != null) ? "****" : StringConstants.STR_null));
                    buffer.Append(FieldSeparator);
                }    
                if (IsPopulated(CREATION_TIME)){
                    buffer.Append(CREATION_TIME);
                    buffer.Append(StringConstants.STR_equal);
                    // A set long prints as its digits, so 0 prints as 0, not STR_null.
                    buffer.Append(((this.creation_timeField.HasValue)? this.creation_timeField.ToString() : StringConstants.STR_null));
                    buffer.Append(FieldSeparator);
                }    
                if (IsPopulated(LAST_MODIFIED)){
                    buffer.Append(LAST_MODIFIED);
                    buffer.Append(StringConstants.STR_equal);
                    buffer.Append(((this.last_modifiedField.HasValue)? this.last_modifiedField.ToString() : StringConstants.STR_null));
                    buffer.Append(FieldSeparator);
                }    
                if (IsPopulated(CONTROL_PORT)){
                    buffer.Append(CONTROL_PORT);
                    buffer.Append(StringConstants.STR_equal);
                    buffer.Append(((this.control_portField.HasValue)? this.control_portField.ToString() : StringConstants.STR_null));
                    buffer.Append(FieldSeparator);
                }    
                if (IsPopulated(HOSTNAME)){
                    buffer.Append(HOSTNAME);
                    buffer.Append(StringConstants.STR_equal);
                    buffer.Append(((this.hostnameField != null) ? this.hostnameField.ToString() : StringConstants.STR_null));
                    buffer.Append(FieldSeparator);
                }    
                if (IsPopulated(PORT_RANGE_START)){
                    buffer.Append(PORT_RANGE_START);
                    buffer.Append(StringConstants.STR_equal);
                    buffer.Append(((this.port_range_startField.HasValue)? this.port_range_startField.ToString() : StringConstants.STR_null));
                    buffer.Append(FieldSeparator);
                }    
                if (IsPopulated(PROXY_HOSTNAME)){
                    buffer.Append(PROXY_HOSTNAME);
                    buffer.Append(StringConstants.STR_equal);
                    buffer.Append(((this.proxy_hostnameField != null) ? this.proxy_hostnameField.ToString() : StringConstants.STR_null));
                    buffer.Append(FieldSeparator);
                }    
                if (IsPopulated(PROXY_USER)){
                    buffer.Append(PROXY_USER);
                    buffer.Append(StringConstants.STR_equal);
                    buffer.Append(((this.proxy_userField != null) ? this.proxy_userField.ToString() : StringConstants.STR_null));
                    buffer.Append(FieldSeparator);
                }    
                if (IsPopulated(REPL_HOSTNAME)){
                    buffer.Append(REPL_HOSTNAME);
                    buffer.Append(StringConstants.STR_equal);
                    buffer.Append(((this.repl_hostnameField != null) ? this.repl_hostnameField.ToString() : StringConstants.STR_null));
                    buffer.Append(FieldSeparator);
                }    
                if (IsPopulated(DATA_PORT)){
                    buffer.Append(DATA_PORT);
                    buffer.Append(StringConstants.STR_equal);
                    buffer.Append(((this.data_portField.HasValue)? this.data_portField.ToString() : StringConstants.STR_null));
                    buffer.Append(FieldSeparator);
                }    
                if (IsPopulated(IS_ALIVE)){
                    buffer.Append(IS_ALIVE);
                    buffer.Append(StringConstants.STR_equal);
                    // When set, Nullable<bool>.ToString gives True or False.
                    buffer.Append(((this.is_aliveField.HasValue)? this.is_aliveField.ToString() : StringConstants.STR_null));
                    buffer.Append(FieldSeparator);
                }    
                if (IsPopulated(PARTNER_GROUP_UID)){
                    buffer.Append(PARTNER_GROUP_UID);
                    buffer.Append(StringConstants.STR_equal);
                    buffer.Append(((this.partner_group_uidField.HasValue)? this.partner_group_uidField.ToString() : StringConstants.STR_null));
                    buffer.Append(FieldSeparator);
                }    
                if (IsPopulated(LAST_KEEPALIVE_ERROR)){
                    buffer.Append(LAST_KEEPALIVE_ERROR);
                    buffer.Append(StringConstants.STR_equal);
                    buffer.Append(((this.last_keepalive_errorField != null) ? this.last_keepalive_errorField.ToString() : StringConstants.STR_null));
                    buffer.Append(FieldSeparator);
                }    
                if (IsPopulated(CFG_SYNC_STATUS)){
                    buffer.Append(CFG_SYNC_STATUS);
                    buffer.Append(StringConstants.STR_equal);
                    buffer.Append(((this.cfg_sync_statusField.HasValue)? this.cfg_sync_statusField.ToString() : StringConstants.STR_null));
                    buffer.Append(FieldSeparator);
                }    
                if (IsPopulated(LAST_SYNC_ERROR)){
                    buffer.Append(LAST_SYNC_ERROR);
                    buffer.Append(StringConstants.STR_equal);
                    buffer.Append(((this.last_sync_errorField != null) ? this.last_sync_errorField.ToString() : StringConstants.STR_null));
                    buffer.Append(FieldSeparator);
                }    
                if (IsPopulated(ARRAY_SERIAL)){
                    buffer.Append(ARRAY_SERIAL);
                    buffer.Append(StringConstants.STR_equal);
                    buffer.Append(((this.array_serialField != null) ? this.array_serialField.ToString() : StringConstants.STR_null));
                    buffer.Append(FieldSeparator);
                }    
                if (IsPopulated(VERSION)){
                    buffer.Append(VERSION);
                    buffer.Append(StringConstants.STR_equal);
                    buffer.Append(((this.versionField.HasValue)? this.versionField.ToString() : StringConstants.STR_null));
                    buffer.Append(FieldSeparator);
                }    
                if (IsPopulated(POOL_ID)){
                    buffer.Append(POOL_ID);
                    buffer.Append(StringConstants.STR_equal);
                    buffer.Append(((this.pool_idField != null) ? this.pool_idField.ToString() : StringConstants.STR_null));
                    buffer.Append(FieldSeparator);
                }    
                if (IsPopulated(POOL_NAME)){
                    buffer.Append(POOL_NAME);
                    buffer.Append(StringConstants.STR_equal);
                    buffer.Append(((this.pool_nameField != null) ? this.pool_nameField.ToString() : StringConstants.STR_null));
                    buffer.Append(FieldSeparator);
                }    
                if (IsPopulated(FOLDER_ID)){
                    buffer.Append(FOLDER_ID);
                    buffer.Append(StringConstants.STR_equal);
                    buffer.Append(((this.folder_idField != null) ? this.folder_idField.ToString() : StringConstants.STR_null));
                    buffer.Append(FieldSeparator);
                }    
                if (IsPopulated(FOLDER_NAME)){
                    buffer.Append(FOLDER_NAME);
                    buffer.Append(StringConstants.STR_equal);
                    buffer.Append(((this.folder_nameField != null) ? this.folder_nameField.ToString() : StringConstants.STR_null));
                    buffer.Append(FieldSeparator);
                }    
                if (IsPopulated(MATCH_FOLDER)){
                    buffer.Append(MATCH_FOLDER);
                    buffer.Append(StringConstants.STR_equal);
                    buffer.Append(((this.match_folderField.HasValue)? this.match_folderField.ToString() : StringConstants.STR_null));
                    buffer.Append(FieldSeparator);
                }    
                if (IsPopulated(PAUSED)){
                    buffer.Append(PAUSED);
                    buffer.Append(StringConstants.STR_equal);
                    buffer.Append(((this.pausedField.HasValue)? this.pausedField.ToString() : StringConstants.STR_null));
                    buffer.Append(FieldSeparator);
                }    
                if (IsPopulated(UNIQUE_NAME)){
                    buffer.Append(UNIQUE_NAME);
                    buffer.Append(StringConstants.STR_equal);
                    buffer.Append(((this.unique_nameField.HasValue)? this.unique_nameField.ToString() : StringConstants.STR_null));
                    buffer.Append(FieldSeparator);
                }    
                if (IsPopulated(SUBNET_LABEL)){
                    buffer.Append(SUBNET_LABEL);
                    buffer.Append(StringConstants.STR_equal);
                    buffer.Append(((this.subnet_labelField != null) ? this.subnet_labelField.ToString() : StringConstants.STR_null));
                    buffer.Append(FieldSeparator);
                }    
                if (IsPopulated(SUBNET_TYPE)){
                    buffer.Append(SUBNET_TYPE);
                    buffer.Append(StringConstants.STR_equal);
                    buffer.Append(((this.subnet_typeField.HasValue)? this.subnet_typeField.ToString() : StringConstants.STR_null));
                    buffer.Append(FieldSeparator);
                }    
                if (IsPopulated(THROTTLES)){
                    buffer.Append(THROTTLES);
                    buffer.Append(StringConstants.STR_equal);
                    // A non-null list prints through List.ToString, which List does not override.
                    // The output therefore shows the list's type name, not its items or count.
                    buffer.Append(((this.throttlesField != null) ? this.throttlesField.ToString() : StringConstants.STR_null));
                    buffer.Append(FieldSeparator);
                }    
                if (IsPopulated(THROTTLED_BANDWIDTH)){
                    buffer.Append(THROTTLED_BANDWIDTH);
                    buffer.Append(StringConstants.STR_equal);
                    buffer.Append(((this.throttled_bandwidthField.HasValue)? this.throttled_bandwidthField.ToString() : StringConstants.STR_null));
                    buffer.Append(FieldSeparator);
                }    
                if (IsPopulated(THROTTLED_BANDWIDTH_CURRENT)){
                    buffer.Append(THROTTLED_BANDWIDTH_CURRENT);
                    buffer.Append(StringConstants.STR_equal);
                    buffer.Append(((this.throttled_bandwidth_currentField.HasValue)? this.throttled_bandwidth_currentField.ToString() : StringConstants.STR_null));
                    buffer.Append(FieldSeparator);
                }    
                if (IsPopulated(THROTTLED_BANDWIDTH_KBPS)){
                    buffer.Append(THROTTLED_BANDWIDTH_KBPS);
                    buffer.Append(StringConstants.STR_equal);
                    buffer.Append(((this.throttled_bandwidth_kbpsField.HasValue)? this.throttled_bandwidth_kbpsField.ToString() : StringConstants.STR_null));
                    buffer.Append(FieldSeparator);
                }    
                if (IsPopulated(THROTTLED_BANDWIDTH_CURRENT_KBPS)){
                    buffer.Append(THROTTLED_BANDWIDTH_CURRENT_KBPS);
                    buffer.Append(StringConstants.STR_equal);
                    buffer.Append(((this.throttled_bandwidth_current_kbpsField.HasValue)? this.throttled_bandwidth_current_kbpsField.ToString() : StringConstants.STR_null));
                    buffer.Append(FieldSeparator);
                }    
                if (IsPopulated(SUBNET_NETWORK)){
                    buffer.Append(SUBNET_NETWORK);
                    buffer.Append(StringConstants.STR_equal);
                    buffer.Append(((this.subnet_networkField != null) ? this.subnet_networkField.ToString() : StringConstants.STR_null));
                    buffer.Append(FieldSeparator);
                }    
                if (IsPopulated(SUBNET_NETMASK)){
                    buffer.Append(SUBNET_NETMASK);
                    buffer.Append(StringConstants.STR_equal);
                    buffer.Append(((this.subnet_netmaskField != null) ? this.subnet_netmaskField.ToString() : StringConstants.STR_null));
                    buffer.Append(FieldSeparator);
                }    
                if (IsPopulated(VOLUME_COLLECTION_LIST)){
                    buffer.Append(VOLUME_COLLECTION_LIST);
                    buffer.Append(StringConstants.STR_equal);
                    buffer.Append(((this.volume_collection_listField != null) ? this.volume_collection_listField.ToString() : StringConstants.STR_null));
                    buffer.Append(FieldSeparator);
                }    
                if (IsPopulated(VOLUME_COLLECTION_LIST_COUNT)){
                    buffer.Append(VOLUME_COLLECTION_LIST_COUNT);
                    buffer.Append(StringConstants.STR_equal);
                    // The count prints even when the list itself is unpopulated, because each
                    // field has its own IsPopulated test.
                    buffer.Append(((this.volume_collection_list_countField.HasValue)? this.volume_collection_list_countField.ToString() : StringConstants.STR_null));
                    buffer.Append(FieldSeparator);
                }    
                if (IsPopulated(VOLUME_LIST)){
                    buffer.Append(VOLUME_LIST);
                    buffer.Append(StringConstants.STR_equal);
                    buffer.Append(((this.volume_listField != null) ? this.volume_listField.ToString() : StringConstants.STR_null));
                    buffer.Append(FieldSeparator);
                }    
                if (IsPopulated(VOLUME_LIST_COUNT)){
                    buffer.Append(VOLUME_LIST_COUNT);
                    buffer.Append(StringConstants.STR_equal);
                    buffer.Append(((this.volume_list_countField.HasValue)? this.volume_list_countField.ToString() : StringConstants.STR_null));
                    buffer.Append(FieldSeparator);
                }    
                if (IsPopulated(REPLICATION_DIRECTION)){
                    buffer.Append(REPLICATION_DIRECTION);
                    buffer.Append(StringConstants.STR_equal);
                    // No FieldSeparator follows this final field.
                    buffer.Append(((this.replication_directionField.HasValue)? this.replication_directionField.ToString() : StringConstants.STR_null));
                }                
                // Returns the caller's buffer, so calls can be chained on it.
                return buffer;
        } //appendFields
            
}
}
