/*
 * Holds a record of fifty-three named attributes that XmlSerializer maps to and from XML elements.
 * Each attribute lives in a protected backing field and is exposed through a property with two
 * checks. Reads call IsPopulated with the attribute's key string and throw MissingFieldException
 * when it returns false. Writes call IsImmutable and throw ImmutableObjectException when it
 * returns true. Equals, GetHashCode and ToString skip the properties and read the backing fields
 * directly, so they work on objects whose keys are only partly populated. ToString walks the keys
 * in declaration order through appendFields and prints only those IsPopulated reports.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace PelreRix.WS.V1
{
    /// <summary>
    /// Inside namespace PelreRix.WS.V1 the name Array binds to this class ahead of System.Array,
    /// which comes in through using System. So Array.ID, the cast in Equals and typeof(Array) all
    /// refer to this type, and code that needs the framework type must write System.Array.
    /// SerializableAttribute lets runtime formatters store the backing fields directly, which runs
    /// none of the property code and so none of its populated or immutability checks.
    /// </summary>
    [System.SerializableAttribute()]
    public class Array : GroupMgmtObject
    {
        /// <summary>
        /// This static field is used to identity strings that represent the attribute names.
        /// </summary>
        public static readonly String ID = "id";

        /// <summary>
        /// Each key string does three jobs in this class: it is the argument to IsPopulated in the
        /// matching getter, the text passed to MissingFieldException when that check fails, and the
        /// label appendFields writes before the value. Each key matches the ElementName literal of
        /// its XmlElementAttribute letter for letter. Static readonly fields are not compile-time
        /// constants, so attribute arguments cannot refer to them, and renaming a key means editing
        /// both places by hand.
        /// </summary>
        public static readonly String NAME = "name";

        public static readonly String FORCE = "force";

        public static readonly String FULL_NAME = "full_name";

        public static readonly String SEARCH_NAME = "search_name";

        public static readonly String STATUS = "status";

        public static readonly String ROLE = "role";

        public static readonly String GROUP_STATE = "group_state";

        public static readonly String POOL_NAME = "pool_name";

        public static readonly String POOL_ID = "pool_id";

        public static readonly String MODEL = "model";

        public static readonly String SERIAL = "serial";

        public static readonly String VERSION = "version";

        public static readonly String IS_SFA = "is_sfa";

        public static readonly String CREATION_TIME = "creation_time";

        public static readonly String LAST_MODIFIED = "last_modified";

        public static readonly String USAGE_VALID = "usage_valid";

        public static readonly String USABLE_CAPACITY_BYTES = "usable_capacity_bytes";

        public static readonly String USABLE_CACHE_CAPACITY_BYTES = "usable_cache_capacity_bytes";

        public static readonly String RAW_CAPACITY_BYTES = "raw_capacity_bytes";

        public static readonly String VOL_USAGE_BYTES = "vol_usage_bytes";

        public static readonly String VOL_USAGE_UNCOMPRESSED_BYTES = "vol_usage_uncompressed_bytes";

        public static readonly String VOL_COMPRESSION = "vol_compression";

        public static readonly String VOL_SAVED_BYTES = "vol_saved_bytes";

        public static readonly String SNAP_USAGE_BYTES = "snap_usage_bytes";

        public static readonly String SNAP_USAGE_UNCOMPRESSED_BYTES = "snap_usage_uncompressed_bytes";

        public static readonly String SNAP_COMPRESSION = "snap_compression";

        public static readonly String SNAP_SPACE_REDUCTION = "snap_space_reduction";

        public static readonly String SNAP_SAVED_BYTES = "snap_saved_bytes";

        public static readonly String PENDING_DELETE_BYTES = "pending_delete_bytes";

        public static readonly String AVAILABLE_BYTES = "available_bytes";

        public static readonly String USAGE = "usage";

        public static readonly String ALL_FLASH = "all_flash";

        public static readonly String DEDUPE_CAPACITY_BYTES = "dedupe_capacity_bytes";

        public static readonly String DEDUPE_USAGE_BYTES = "dedupe_usage_bytes";

        public static readonly String IS_FULLY_DEDUPE_CAPABLE = "is_fully_dedupe_capable";

        public static readonly String EXTENDED_MODEL = "extended_model";

        public static readonly String IS_SUPPORTED_HW_CONFIG = "is_supported_hw_config";

        public static readonly String GIG_NIC_PORT_COUNT = "gig_nic_port_count";

        public static readonly String TEN_GIG_SFP_NIC_PORT_COUNT = "ten_gig_sfp_nic_port_count";

        public static readonly String TEN_GIG_T_NIC_PORT_COUNT = "ten_gig_t_nic_port_count";

        public static readonly String FC_PORT_COUNT = "fc_port_count";

        public static readonly String PUBLIC_KEY = "public_key";

        public static readonly String UPGRADE = "upgrade";

        public static readonly String CREATE_POOL = "create_pool";

        public static readonly String POOL_DESCRIPTION = "pool_description";

        public static readonly String ALLOW_LOWER_LIMITS = "allow_lower_limits";

        public static readonly String CTRLR_A_SUPPORT_IP = "ctrlr_a_support_ip";

        public static readonly String CTRLR_B_SUPPORT_IP = "ctrlr_b_support_ip";

        public static readonly String NIC_LIST = "nic_list";

        public static readonly String MODEL_SUB_TYPE = "model_sub_type";

        public static readonly String ZCONF_IPADDRS = "zconf_ipaddrs";

        public static readonly String SECONDARY_MGMT_IP = "secondary_mgmt_ip";

        /// <summary>
        /// The backing fields are protected, so subclasses can read and write them without the
        /// IsPopulated and IsImmutable checks the public properties apply. On a newly built object
        /// every field holds its default: null for strings, lists and object references, and no
        /// value for each Nullable field.
        /// </summary>
        protected string idField;

        protected string nameField;

        protected Nullable<Boolean> forceField;

        protected string full_nameField;

        protected string search_nameField;

        protected Nullable<NsArrayStatus> statusField;

        protected Nullable<NsArrayRole> roleField;

        protected Nullable<NsArrayGroupState> group_stateField;

        protected string pool_nameField;

        protected string pool_idField;

        protected string modelField;

        protected string serialField;

        protected string versionField;

        protected Nullable<Boolean> is_sfaField;

        /// <summary>
        /// Times are kept as plain long values and nothing in this class converts them. Whatever
        /// unit the source used passes unchanged through the property, Equals, hashing and
        /// ToString.
        /// </summary>
        protected Nullable<long> creation_timeField;

        protected Nullable<long> last_modifiedField;

        protected Nullable<Boolean> usage_validField;

        protected Nullable<long> usable_capacity_bytesField;

        protected Nullable<long> usable_cache_capacity_bytesField;

        protected Nullable<long> raw_capacity_bytesField;

        protected Nullable<long> vol_usage_bytesField;

        protected Nullable<long> vol_usage_uncompressed_bytesField;

        /// <summary>
        /// The compression and space-reduction figures are the only double fields. Every other
        /// numeric field, including the byte counts and port counts, is a Nullable&lt;long&gt;.
        /// </summary>
        protected Nullable<double> vol_compressionField;

        protected Nullable<long> vol_saved_bytesField;

        protected Nullable<long> snap_usage_bytesField;

        protected Nullable<long> snap_usage_uncompressed_bytesField;

        protected Nullable<double> snap_compressionField;

        protected Nullable<double> snap_space_reductionField;

        protected Nullable<long> snap_saved_bytesField;

        protected Nullable<long> pending_delete_bytesField;

        protected Nullable<long> available_bytesField;

        protected Nullable<long> usageField;

        protected Nullable<Boolean> all_flashField;

        protected Nullable<long> dedupe_capacity_bytesField;

        protected Nullable<long> dedupe_usage_bytesField;

        protected Nullable<Boolean> is_fully_dedupe_capableField;

        protected string extended_modelField;

        protected Nullable<Boolean> is_supported_hw_configField;

        protected Nullable<long> gig_nic_port_countField;

        protected Nullable<long> ten_gig_sfp_nic_port_countField;

        protected Nullable<long> ten_gig_t_nic_port_countField;

        protected Nullable<long> fc_port_countField;

        /// <summary>
        /// Equals passes these two object-typed fields to CompareBaseTypes like the scalar fields.
        /// GetHashCode folds in whatever their own GetHashCode returns, so the hash of this object
        /// depends on those two types.
        /// </summary>
        protected NsSshKey public_keyField;

        protected NsArrayUpgrade upgradeField;

        protected Nullable<Boolean> create_poolField;

        protected string pool_descriptionField;

        protected Nullable<Boolean> allow_lower_limitsField;

        protected string ctrlr_a_support_ipField;

        protected string ctrlr_b_support_ipField;

        /// <summary>
        /// nic_listField and zconf_ipaddrsField are the two List fields. Their setters guard only
        /// the replacement of the list reference. Items added to or removed from a list obtained
        /// through the getter therefore change this object even while IsImmutable returns true.
        /// </summary>
        protected List<NsNIC> nic_listField;

        protected string model_sub_typeField;

        protected List<NsIPAddressObject> zconf_ipaddrsField;

        protected string secondary_mgmt_ipField;

        /// <summary>
        /// Leaves every field at its default. XmlSerializer needs a public parameterless
        /// constructor to create an instance before it fills the instance through the property
        /// setters.
        /// </summary>
        public Array()
        {
        }

        /// <summary>
        /// Copies each argument into its backing field, in the same order as the declarations and
        /// the XML Order values. It writes the fields directly, so no IsImmutable check runs and no
        /// ImmutableObjectException can come from here. List and object arguments are stored as the
        /// caller's own references, so later changes the caller makes to those lists show up in
        /// this object. Every parameter accepts null.
        /// </summary>
        public Array(string idField, string nameField, Nullable<Boolean> forceField, string full_nameField, string search_nameField, Nullable<NsArrayStatus> statusField, Nullable<NsArrayRole> roleField, Nullable<NsArrayGroupState> group_stateField, string pool_nameField, string pool_idField, string modelField, string serialField, string versionField, Nullable<Boolean> is_sfaField, Nullable<long> creation_timeField, Nullable<long> last_modifiedField, Nullable<Boolean> usage_validField, Nullable<long> usable_capacity_bytesField, Nullable<long> usable_cache_capacity_bytesField, Nullable<long> raw_capacity_bytesField, Nullable<long> vol_usage_bytesField, Nullable<long> vol_usage_uncompressed_bytesField, Nullable<double> vol_compressionField, Nullable<long> vol_saved_bytesField, Nullable<long> snap_usage_bytesField, Nullable<long> snap_usage_uncompressed_bytesField, Nullable<double> snap_compressionField, Nullable<double> snap_space_reductionField, Nullable<long> snap_saved_bytesField, Nullable<long> pending_delete_bytesField, Nullable<long> available_bytesField, Nullable<long> usageField, Nullable<Boolean> all_flashField, Nullable<long> dedupe_capacity_bytesField, Nullable<long> dedupe_usage_bytesField, Nullable<Boolean> is_fully_dedupe_capableField, string extended_modelField, Nullable<Boolean> is_supported_hw_configField, Nullable<long> gig_nic_port_countField, Nullable<long> ten_gig_sfp_nic_port_countField, Nullable<long> ten_gig_t_nic_port_countField, Nullable<long> fc_port_countField, NsSshKey public_keyField, NsArrayUpgrade upgradeField, Nullable<Boolean> create_poolField, string pool_descriptionField, Nullable<Boolean> allow_lower_limitsField, string ctrlr_a_support_ipField, string ctrlr_b_support_ipField, List<NsNIC> nic_listField, string model_sub_typeField, List<NsIPAddressObject> zconf_ipaddrsField, string secondary_mgmt_ipField)
        {
            // Many adjacent parameters share a type, such as the run of strings from
            // pool_nameField to versionField or the long run of Nullable<long> byte counts. A call
            // that swaps two of them still compiles, so named arguments at call sites make the
            // mapping checkable.
            this.idField = idField;
            this.nameField = nameField;
            this.forceField = forceField;
            this.full_nameField = full_nameField;
            this.search_nameField = search_nameField;
            this.statusField = statusField;
            this.roleField = roleField;
            this.group_stateField = group_stateField;
            this.pool_nameField = pool_nameField;
            this.pool_idField = pool_idField;
            this.modelField = modelField;
            this.serialField = serialField;
            this.versionField = versionField;
            this.is_sfaField = is_sfaField;
            this.creation_timeField = creation_timeField;
            this.last_modifiedField = last_modifiedField;
            this.usage_validField = usage_validField;
            this.usable_capacity_bytesField = usable_capacity_bytesField;
            this.usable_cache_capacity_bytesField = usable_cache_capacity_bytesField;
            this.raw_capacity_bytesField = raw_capacity_bytesField;
            this.vol_usage_bytesField = vol_usage_bytesField;
            this.vol_usage_uncompressed_bytesField = vol_usage_uncompressed_bytesField;
            this.vol_compressionField = vol_compressionField;
            this.vol_saved_bytesField = vol_saved_bytesField;
            this.snap_usage_bytesField = snap_usage_bytesField;
            this.snap_usage_uncompressed_bytesField = snap_usage_uncompressed_bytesField;
            this.snap_compressionField = snap_compressionField;
            this.snap_space_reductionField = snap_space_reductionField;
            this.snap_saved_bytesField = snap_saved_bytesField;
            this.pending_delete_bytesField = pending_delete_bytesField;
            this.available_bytesField = available_bytesField;
            this.usageField = usageField;
            this.all_flashField = all_flashField;
            this.dedupe_capacity_bytesField = dedupe_capacity_bytesField;
            this.dedupe_usage_bytesField = dedupe_usage_bytesField;
            this.is_fully_dedupe_capableField = is_fully_dedupe_capableField;
            this.extended_modelField = extended_modelField;
            this.is_supported_hw_configField = is_supported_hw_configField;
            this.gig_nic_port_countField = gig_nic_port_countField;
            this.ten_gig_sfp_nic_port_countField = ten_gig_sfp_nic_port_countField;
            this.ten_gig_t_nic_port_countField = ten_gig_t_nic_port_countField;
            this.fc_port_countField = fc_port_countField;
            this.public_keyField = public_keyField;
            this.upgradeField = upgradeField;
            this.create_poolField = create_poolField;
            this.pool_descriptionField = pool_descriptionField;
            this.allow_lower_limitsField = allow_lower_limitsField;
            this.ctrlr_a_support_ipField = ctrlr_a_support_ipField;
            this.ctrlr_b_support_ipField = ctrlr_b_support_ipField;
            this.nic_listField = nic_listField;
            this.model_sub_typeField = model_sub_typeField;
            this.zconf_ipaddrsField = zconf_ipaddrsField;
            this.secondary_mgmt_ipField = secondary_mgmt_ipField;
        }

        /// <summary>
        /// Elements are written in the order of their Order values, which run from 0 here to 52 on
        /// SecondaryMgmtIp, in declaration order. Once any member sets Order, XmlSerializer
        /// requires it on every element member, so a new property needs its own Order too. With
        /// IsNullable = true, a null value is written as an empty element marked xsi:nil instead of
        /// being left out.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "id", IsNullable = true, Order = 0)]
        public string Id
        {
            // XmlSerializer reads each property through its getter when it writes an object.
            // Serializing an object with any unpopulated key therefore fails, with an
            // InvalidOperationException whose inner exception is this MissingFieldException. A
            // populated id may still be null, and only this exception tells an unloaded id apart
            // from a null one.
            get
            {
                if (!IsPopulated(ID))
                {
                    throw new MissingFieldException(Array.ID);
                }
                return this.idField;
            }
            // XmlSerializer fills an object through these setters during deserialization. If
            // IsImmutable returns true at that point, the first element read fails, wrapped in an
            // InvalidOperationException.
            set
            {
                // IsImmutable is consulted on every write, even when the new value equals the
                // current one. Assigning an unchanged id to an immutable object still throws.
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Array).Name);
                }
                this.idField = value;
            }
        }

        /// <summary>
        /// Like every setter here, this one throws before it assigns, so on an immutable object the
        /// old name stays in place. The message comes from typeof(Array).Name, which is the fixed
        /// text "Array" even when the instance belongs to a subclass, because typeof names this
        /// class and not the runtime type.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "name", IsNullable = true, Order = 1)]
        public string Name
        {
            // The setter makes no call that records the key. Whether a value written through it
            // can be read back here depends entirely on what IsPopulated reports for NAME.
            get
            {
                if (!IsPopulated(NAME))
                {
                    throw new MissingFieldException(Array.NAME);
                }
                return this.nameField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Array).Name);
                }
                this.nameField = value;
            }
        }

        /// <summary>
        /// Force is a Nullable&lt;bool&gt;, so a populated value can still be null. Callers should
        /// read it with HasValue or GetValueOrDefault, because .Value on an empty instance throws
        /// InvalidOperationException. XmlSerializer writes true and false as the lowercase XML
        /// booleans.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "force", IsNullable = true, Order = 2)]
        public Nullable<bool> Force
        {
            get
            {
                if (!IsPopulated(FORCE))
                {
                    throw new MissingFieldException(Array.FORCE);
                }
                return this.forceField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Array).Name);
                }
                this.forceField = value;
            }
        }

        /// <summary>
        /// FullName and SearchName are separate string fields that this class never links. Setting
        /// one does not update the other, and each has its own populated key.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "full_name", IsNullable = true, Order = 3)]
        public string FullName
        {
            get
            {
                if (!IsPopulated(FULL_NAME))
                {
                    throw new MissingFieldException(Array.FULL_NAME);
                }
                return this.full_nameField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Array).Name);
                }
                this.full_nameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "search_name", IsNullable = true, Order = 4)]
        public string SearchName
        {
            get
            {
                if (!IsPopulated(SEARCH_NAME))
                {
                    throw new MissingFieldException(Array.SEARCH_NAME);
                }
                return this.search_nameField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Array).Name);
                }
                this.search_nameField = value;
            }
        }

        /// <summary>
        /// Status, Role and GroupState hold Nullable enum values. XmlSerializer writes an enum
        /// value by its member name, or by an XmlEnum name if the enum declares one. A null value
        /// with the key populated becomes a nil element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "status", IsNullable = true, Order = 5)]
        public Nullable<NsArrayStatus> Status
        {
            get
            {
                if (!IsPopulated(STATUS))
                {
                    throw new MissingFieldException(Array.STATUS);
                }
                return this.statusField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Array).Name);
                }
                this.statusField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "role", IsNullable = true, Order = 6)]
        public Nullable<NsArrayRole> Role
        {
            get
            {
                // A missing role raises MissingFieldException carrying the key "role", the same
                // text used as the XML element name, so log messages and XML line up.
                if (!IsPopulated(ROLE))
                {
                    throw new MissingFieldException(Array.ROLE);
                }
                return this.roleField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Array).Name);
                }
                this.roleField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "group_state", IsNullable = true, Order = 7)]
        public Nullable<NsArrayGroupState> GroupState
        {
            get
            {
                if (!IsPopulated(GROUP_STATE))
                {
                    throw new MissingFieldException(Array.GROUP_STATE);
                }
                return this.group_stateField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Array).Name);
                }
                this.group_stateField = value;
            }
        }

        /// <summary>
        /// PoolName and PoolId are independent strings. This class does not check that they refer
        /// to the same pool, or that one is set when the other is.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "pool_name", IsNullable = true, Order = 8)]
        public string PoolName
        {
            get
            {
                if (!IsPopulated(POOL_NAME))
                {
                    throw new MissingFieldException(Array.POOL_NAME);
                }
                return this.pool_nameField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Array).Name);
                }
                this.pool_nameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "pool_id", IsNullable = true, Order = 9)]
        public string PoolId
        {
            get
            {
                if (!IsPopulated(POOL_ID))
                {
                    throw new MissingFieldException(Array.POOL_ID);
                }
                return this.pool_idField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Array).Name);
                }
                this.pool_idField = value;
            }
        }

        /// <summary>
        /// Model, Serial and Version are free-form strings with no format check in the setter. Any
        /// value, including null or an empty string, is stored as given. An empty string is written
        /// as an empty element, while null is written as a nil element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "model", IsNullable = true, Order = 10)]
        public string Model
        {
            get
            {
                if (!IsPopulated(MODEL))
                {
                    throw new MissingFieldException(Array.MODEL);
                }
                return this.modelField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Array).Name);
                }
                this.modelField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "serial", IsNullable = true, Order = 11)]
        public string Serial
        {
            get
            {
                if (!IsPopulated(SERIAL))
                {
                    throw new MissingFieldException(Array.SERIAL);
                }
                return this.serialField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Array).Name);
                }
                this.serialField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "version", IsNullable = true, Order = 12)]
        public string Version
        {
            get
            {
                if (!IsPopulated(VERSION))
                {
                    throw new MissingFieldException(Array.VERSION);
                }
                return this.versionField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Array).Name);
                }
                this.versionField = value;
            }
        }

        /// <summary>
        /// Once populated, flag fields such as IsSfa have three states: true, false and null.
        /// ToString prints a null flag as StringConstants.STR_null, not as False.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "is_sfa", IsNullable = true, Order = 13)]
        public Nullable<bool> IsSfa
        {
            get
            {
                if (!IsPopulated(IS_SFA))
                {
                    throw new MissingFieldException(Array.IS_SFA);
                }
                return this.is_sfaField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Array).Name);
                }
                this.is_sfaField = value;
            }
        }

        /// <summary>
        /// CreationTime and LastModified are returned exactly as stored. No setter in this class
        /// refreshes LastModified, so changing another property leaves it untouched.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "creation_time", IsNullable = true, Order = 14)]
        public Nullable<long> CreationTime
        {
            get
            {
                if (!IsPopulated(CREATION_TIME))
                {
                    throw new MissingFieldException(Array.CREATION_TIME);
                }
                return this.creation_timeField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Array).Name);
                }
                this.creation_timeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "last_modified", IsNullable = true, Order = 15)]
        public Nullable<long> LastModified
        {
            get
            {
                if (!IsPopulated(LAST_MODIFIED))
                {
                    throw new MissingFieldException(Array.LAST_MODIFIED);
                }
                return this.last_modifiedField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Array).Name);
                }
                this.last_modifiedField = value;
            }
        }

        /// <summary>
        /// UsageValid is stored beside the usage figures, but the getters for those figures never
        /// consult it. They return their stored values whatever UsageValid holds.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "usage_valid", IsNullable = true, Order = 16)]
        public Nullable<bool> UsageValid
        {
            get
            {
                if (!IsPopulated(USAGE_VALID))
                {
                    throw new MissingFieldException(Array.USAGE_VALID);
                }
                return this.usage_validField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Array).Name);
                }
                this.usage_validField = value;
            }
        }

        /// <summary>
        /// Byte counts use long, whose maximum of 9,223,372,036,854,775,807 is 8 EiB, while an int
        /// would overflow at 2,147,483,647, about 2 GiB. For example, 2 TiB is 2,199,023,255,552
        /// bytes, which fits in a long with room to spare.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "usable_capacity_bytes", IsNullable = true, Order = 17)]
        public Nullable<long> UsableCapacityBytes
        {
            get
            {
                if (!IsPopulated(USABLE_CAPACITY_BYTES))
                {
                    throw new MissingFieldException(Array.USABLE_CAPACITY_BYTES);
                }
                return this.usable_capacity_bytesField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Array).Name);
                }
                this.usable_capacity_bytesField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "usable_cache_capacity_bytes", IsNullable = true, Order = 18)]
        public Nullable<long> UsableCacheCapacityBytes
        {
            get
            {
                if (!IsPopulated(USABLE_CACHE_CAPACITY_BYTES))
                {
                    throw new MissingFieldException(Array.USABLE_CACHE_CAPACITY_BYTES);
                }
                return this.usable_cache_capacity_bytesField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Array).Name);
                }
                this.usable_cache_capacity_bytesField = value;
            }
        }

        /// <summary>
        /// Raw, usable and usable cache capacity are stored independently. Nothing here derives one
        /// from another or enforces any relation between them.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "raw_capacity_bytes", IsNullable = true, Order = 19)]
        public Nullable<long> RawCapacityBytes
        {
            get
            {
                if (!IsPopulated(RAW_CAPACITY_BYTES))
                {
                    throw new MissingFieldException(Array.RAW_CAPACITY_BYTES);
                }
                return this.raw_capacity_bytesField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Array).Name);
                }
                this.raw_capacity_bytesField = value;
            }
        }

        /// <summary>
        /// VolUsageBytes, VolUsageUncompressedBytes, VolCompression and VolSavedBytes are each
        /// stored separately, and none is computed from the others here. A caller that sets one
        /// must set the related ones itself if they are to agree.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "vol_usage_bytes", IsNullable = true, Order = 20)]
        public Nullable<long> VolUsageBytes
        {
            get
            {
                if (!IsPopulated(VOL_USAGE_BYTES))
                {
                    throw new MissingFieldException(Array.VOL_USAGE_BYTES);
                }
                return this.vol_usage_bytesField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Array).Name);
                }
                this.vol_usage_bytesField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "vol_usage_uncompressed_bytes", IsNullable = true, Order = 21)]
        public Nullable<long> VolUsageUncompressedBytes
        {
            get
            {
                if (!IsPopulated(VOL_USAGE_UNCOMPRESSED_BYTES))
                {
                    throw new MissingFieldException(Array.VOL_USAGE_UNCOMPRESSED_BYTES);
                }
                return this.vol_usage_uncompressed_bytesField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Array).Name);
                }
                this.vol_usage_uncompressed_bytesField = value;
            }
        }

        /// <summary>
        /// XmlSerializer writes doubles in invariant form, so 1.5 always appears as 1.5 in the XML,
        /// whatever the current culture.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "vol_compression", IsNullable = true, Order = 22)]
        public Nullable<double> VolCompression
        {
            get
            {
                if (!IsPopulated(VOL_COMPRESSION))
                {
                    throw new MissingFieldException(Array.VOL_COMPRESSION);
                }
                return this.vol_compressionField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Array).Name);
                }
                this.vol_compressionField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "vol_saved_bytes", IsNullable = true, Order = 23)]
        public Nullable<long> VolSavedBytes
        {
            get
            {
                if (!IsPopulated(VOL_SAVED_BYTES))
                {
                    throw new MissingFieldException(Array.VOL_SAVED_BYTES);
                }
                return this.vol_saved_bytesField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Array).Name);
                }
                this.vol_saved_bytesField = value;
            }
        }

        /// <summary>
        /// The snapshot figures mirror the volume figures field for field, with SnapSpaceReduction
        /// as one extra double. The same rule holds here: each is stored on its own and none is
        /// derived.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "snap_usage_bytes", IsNullable = true, Order = 24)]
        public Nullable<long> SnapUsageBytes
        {
            get
            {
                if (!IsPopulated(SNAP_USAGE_BYTES))
                {
                    throw new MissingFieldException(Array.SNAP_USAGE_BYTES);
                }
                return this.snap_usage_bytesField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Array).Name);
                }
                this.snap_usage_bytesField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "snap_usage_uncompressed_bytes", IsNullable = true, Order = 25)]
        public Nullable<long> SnapUsageUncompressedBytes
        {
            get
            {
                if (!IsPopulated(SNAP_USAGE_UNCOMPRESSED_BYTES))
                {
                    throw new MissingFieldException(Array.SNAP_USAGE_UNCOMPRESSED_BYTES);
                }
                return this.snap_usage_uncompressed_bytesField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Array).Name);
                }
                this.snap_usage_uncompressed_bytesField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "snap_compression", IsNullable = true, Order = 26)]
        public Nullable<double> SnapCompression
        {
            get
            {
                if (!IsPopulated(SNAP_COMPRESSION))
                {
                    throw new MissingFieldException(Array.SNAP_COMPRESSION);
                }
                return this.snap_compressionField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Array).Name);
                }
                this.snap_compressionField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "snap_space_reduction", IsNullable = true, Order = 27)]
        public Nullable<double> SnapSpaceReduction
        {
            get
            {
                if (!IsPopulated(SNAP_SPACE_REDUCTION))
                {
                    throw new MissingFieldException(Array.SNAP_SPACE_REDUCTION);
                }
                return this.snap_space_reductionField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Array).Name);
                }
                this.snap_space_reductionField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "snap_saved_bytes", IsNullable = true, Order = 28)]
        public Nullable<long> SnapSavedBytes
        {
            get
            {
                if (!IsPopulated(SNAP_SAVED_BYTES))
                {
                    throw new MissingFieldException(Array.SNAP_SAVED_BYTES);
                }
                return this.snap_saved_bytesField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Array).Name);
                }
                this.snap_saved_bytesField = value;
            }
        }

        /// <summary>
        /// PendingDeleteBytes, AvailableBytes and Usage are three more Nullable&lt;long&gt;
        /// figures. This class does no arithmetic between them and does not compute AvailableBytes
        /// from capacity and usage.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "pending_delete_bytes", IsNullable = true, Order = 29)]
        public Nullable<long> PendingDeleteBytes
        {
            get
            {
                if (!IsPopulated(PENDING_DELETE_BYTES))
                {
                    throw new MissingFieldException(Array.PENDING_DELETE_BYTES);
                }
                return this.pending_delete_bytesField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Array).Name);
                }
                this.pending_delete_bytesField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "available_bytes", IsNullable = true, Order = 30)]
        public Nullable<long> AvailableBytes
        {
            get
            {
                if (!IsPopulated(AVAILABLE_BYTES))
                {
                    throw new MissingFieldException(Array.AVAILABLE_BYTES);
                }
                return this.available_bytesField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Array).Name);
                }
                this.available_bytesField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "usage", IsNullable = true, Order = 31)]
        public Nullable<long> Usage
        {
            get
            {
                if (!IsPopulated(USAGE))
                {
                    throw new MissingFieldException(Array.USAGE);
                }
                return this.usageField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Array).Name);
                }
                this.usageField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "all_flash", IsNullable = true, Order = 32)]
        public Nullable<bool> AllFlash
        {
            get
            {
                if (!IsPopulated(ALL_FLASH))
                {
                    throw new MissingFieldException(Array.ALL_FLASH);
                }
                return this.all_flashField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Array).Name);
                }
                this.all_flashField = value;
            }
        }

        /// <summary>
        /// DedupeCapacityBytes and DedupeUsageBytes sit beside the IsFullyDedupeCapable flag. Their
        /// getters do not check the flag, so the byte figures are returned as stored whether the
        /// flag is true, false or null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "dedupe_capacity_bytes", IsNullable = true, Order = 33)]
        public Nullable<long> DedupeCapacityBytes
        {
            get
            {
                if (!IsPopulated(DEDUPE_CAPACITY_BYTES))
                {
                    throw new MissingFieldException(Array.DEDUPE_CAPACITY_BYTES);
                }
                return this.dedupe_capacity_bytesField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Array).Name);
                }
                this.dedupe_capacity_bytesField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "dedupe_usage_bytes", IsNullable = true, Order = 34)]
        public Nullable<long> DedupeUsageBytes
        {
            get
            {
                if (!IsPopulated(DEDUPE_USAGE_BYTES))
                {
                    throw new MissingFieldException(Array.DEDUPE_USAGE_BYTES);
                }
                return this.dedupe_usage_bytesField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Array).Name);
                }
                this.dedupe_usage_bytesField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "is_fully_dedupe_capable", IsNullable = true, Order = 35)]
        public Nullable<bool> IsFullyDedupeCapable
        {
            get
            {
                if (!IsPopulated(IS_FULLY_DEDUPE_CAPABLE))
                {
                    throw new MissingFieldException(Array.IS_FULLY_DEDUPE_CAPABLE);
                }
                return this.is_fully_dedupe_capableField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Array).Name);
                }
                this.is_fully_dedupe_capableField = value;
            }
        }

        /// <summary>
        /// ExtendedModel is a string separate from Model and ModelSubType. The three are set and
        /// read independently, and none is built from the others.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "extended_model", IsNullable = true, Order = 36)]
        public string ExtendedModel
        {
            get
            {
                if (!IsPopulated(EXTENDED_MODEL))
                {
                    throw new MissingFieldException(Array.EXTENDED_MODEL);
                }
                return this.extended_modelField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Array).Name);
                }
                this.extended_modelField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "is_supported_hw_config", IsNullable = true, Order = 37)]
        public Nullable<bool> IsSupportedHwConfig
        {
            get
            {
                if (!IsPopulated(IS_SUPPORTED_HW_CONFIG))
                {
                    throw new MissingFieldException(Array.IS_SUPPORTED_HW_CONFIG);
                }
                return this.is_supported_hw_configField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Array).Name);
                }
                this.is_supported_hw_configField = value;
            }
        }

        /// <summary>
        /// The four port counts are Nullable&lt;long&gt;. Nothing here checks that they are
        /// non-negative or that they match the number of entries in NicList.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "gig_nic_port_count", IsNullable = true, Order = 38)]
        public Nullable<long> GigNicPortCount
        {
            get
            {
                if (!IsPopulated(GIG_NIC_PORT_COUNT))
                {
                    throw new MissingFieldException(Array.GIG_NIC_PORT_COUNT);
                }
                return this.gig_nic_port_countField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Array).Name);
                }
                this.gig_nic_port_countField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "ten_gig_sfp_nic_port_count", IsNullable = true, Order = 39)]
        public Nullable<long> TenGigSfpNicPortCount
        {
            get
            {
                if (!IsPopulated(TEN_GIG_SFP_NIC_PORT_COUNT))
                {
                    throw new MissingFieldException(Array.TEN_GIG_SFP_NIC_PORT_COUNT);
                }
                return this.ten_gig_sfp_nic_port_countField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Array).Name);
                }
                this.ten_gig_sfp_nic_port_countField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "ten_gig_t_nic_port_count", IsNullable = true, Order = 40)]
        public Nullable<long> TenGigTNicPortCount
        {
            get
            {
                if (!IsPopulated(TEN_GIG_T_NIC_PORT_COUNT))
                {
                    throw new MissingFieldException(Array.TEN_GIG_T_NIC_PORT_COUNT);
                }
                return this.ten_gig_t_nic_port_countField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Array).Name);
                }
                this.ten_gig_t_nic_port_countField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "fc_port_count", IsNullable = true, Order = 41)]
        public Nullable<long> FcPortCount
        {
            get
            {
                if (!IsPopulated(FC_PORT_COUNT))
                {
                    throw new MissingFieldException(Array.FC_PORT_COUNT);
                }
                return this.fc_port_countField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Array).Name);
                }
                this.fc_port_countField = value;
            }
        }

        /// <summary>
        /// XmlSerializer writes the NsSshKey as a nested public_key element built from that type's
        /// own public members. The getter returns the stored reference, so changes made through it
        /// reach this instance without passing the IsImmutable check in the setter.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "public_key", IsNullable = true, Order = 42)]
        public NsSshKey PublicKey
        {
            get
            {
                if (!IsPopulated(PUBLIC_KEY))
                {
                    throw new MissingFieldException(Array.PUBLIC_KEY);
                }
                return this.public_keyField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Array).Name);
                }
                this.public_keyField = value;
            }
        }

        /// <summary>
        /// Upgrade follows the same pattern as PublicKey. A null object with the key populated is
        /// written as a nil element and prints as StringConstants.STR_null in ToString.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "upgrade", IsNullable = true, Order = 43)]
        public NsArrayUpgrade Upgrade
        {
            get
            {
                if (!IsPopulated(UPGRADE))
                {
                    throw new MissingFieldException(Array.UPGRADE);
                }
                return this.upgradeField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Array).Name);
                }
                this.upgradeField = value;
            }
        }

        /// <summary>
        /// CreatePool and PoolDescription are independent here. PoolDescription is accepted and
        /// returned whether CreatePool is true, false or null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "create_pool", IsNullable = true, Order = 44)]
        public Nullable<bool> CreatePool
        {
            get
            {
                if (!IsPopulated(CREATE_POOL))
                {
                    throw new MissingFieldException(Array.CREATE_POOL);
                }
                return this.create_poolField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Array).Name);
                }
                this.create_poolField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "pool_description", IsNullable = true, Order = 45)]
        public string PoolDescription
        {
            get
            {
                if (!IsPopulated(POOL_DESCRIPTION))
                {
                    throw new MissingFieldException(Array.POOL_DESCRIPTION);
                }
                return this.pool_descriptionField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Array).Name);
                }
                this.pool_descriptionField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "allow_lower_limits", IsNullable = true, Order = 46)]
        public Nullable<bool> AllowLowerLimits
        {
            get
            {
                if (!IsPopulated(ALLOW_LOWER_LIMITS))
                {
                    throw new MissingFieldException(Array.ALLOW_LOWER_LIMITS);
                }
                return this.allow_lower_limitsField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Array).Name);
                }
                this.allow_lower_limitsField = value;
            }
        }

        /// <summary>
        /// The two controller support addresses and SecondaryMgmtIp are plain strings. The setters
        /// do not parse them, so a malformed address is stored and serialized as given.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "ctrlr_a_support_ip", IsNullable = true, Order = 47)]
        public string CtrlrASupportIp
        {
            get
            {
                if (!IsPopulated(CTRLR_A_SUPPORT_IP))
                {
                    throw new MissingFieldException(Array.CTRLR_A_SUPPORT_IP);
                }
                return this.ctrlr_a_support_ipField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Array).Name);
                }
                this.ctrlr_a_support_ipField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "ctrlr_b_support_ip", IsNullable = true, Order = 48)]
        public string CtrlrBSupportIp
        {
            get
            {
                if (!IsPopulated(CTRLR_B_SUPPORT_IP))
                {
                    throw new MissingFieldException(Array.CTRLR_B_SUPPORT_IP);
                }
                return this.ctrlr_b_support_ipField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Array).Name);
                }
                this.ctrlr_b_support_ipField = value;
            }
        }

        /// <summary>
        /// With XmlElementAttribute on a List, XmlSerializer writes no wrapper element. Each NsNIC
        /// becomes its own nic_list element in sequence, and on reading, those nic_list elements
        /// are gathered into one list. An empty list produces no elements at all.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "nic_list", IsNullable = true, Order = 49)]
        public List<NsNIC> NicList
        {
            get
            {
                if (!IsPopulated(NIC_LIST))
                {
                    throw new MissingFieldException(Array.NIC_LIST);
                }
                return this.nic_listField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Array).Name);
                }
                this.nic_listField = value;
            }
        }

        /// <summary>
        /// Declared with String rather than string. Both name System.String, so the type is the
        /// same as that of the other text properties.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "model_sub_type", IsNullable = true, Order = 50)]
        public String ModelSubType
        {
            get
            {
                if (!IsPopulated(MODEL_SUB_TYPE))
                {
                    throw new MissingFieldException(Array.MODEL_SUB_TYPE);
                }
                return this.model_sub_typeField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Array).Name);
                }
                this.model_sub_typeField = value;
            }
        }

        /// <summary>
        /// Uses the same flat list mapping as NicList: each NsIPAddressObject becomes a separate
        /// zconf_ipaddrs element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "zconf_ipaddrs", IsNullable = true, Order = 51)]
        public List<NsIPAddressObject> ZconfIpaddrs
        {
            get
            {
                if (!IsPopulated(ZCONF_IPADDRS))
                {
                    throw new MissingFieldException(Array.ZCONF_IPADDRS);
                }
                return this.zconf_ipaddrsField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Array).Name);
                }
                this.zconf_ipaddrsField = value;
            }
        }

        /// <summary>
        /// SecondaryMgmtIp has the highest Order, 52, so it is written last. A property added after
        /// it would take Order 53 and need a key constant, a constructor parameter, and entries in
        /// Equals, GetHashCode and appendFields.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "secondary_mgmt_ip", IsNullable = true, Order = 52)]
        public String SecondaryMgmtIp
        {
            get
            {
                if (!IsPopulated(SECONDARY_MGMT_IP))
                {
                    throw new MissingFieldException(Array.SECONDARY_MGMT_IP);
                }
                return this.secondary_mgmt_ipField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(Array).Name);
                }
                this.secondary_mgmt_ipField = value;
            }
        }

    /// <summary>
    /// Equality reads the backing fields, so comparing objects with unloaded fields does not
    /// throw.
    /// </summary>
    public override bool Equals(object thatobject)
        {
        // Comparing GetType means an instance of a subclass never equals a plain Array, even with
        // identical fields. A null argument returns false.
        if (thatobject == null || this.GetType() != thatobject.GetType())
            {
            return false;
            }

        // The cast cannot throw, because the check above has already proved that thatobject has
        // exactly this runtime type.
        Array that = (Array) thatobject;

        // Fields are compared in declaration order and the first mismatch returns false.
        if(!CompareBaseTypes(this.idField, that.idField))
            {
            return false;
            }

        if(!CompareBaseTypes(this.nameField, that.nameField))
            {
            return false;
            }

        if(!CompareBaseTypes(this.forceField, that.forceField))
            {
            return false;
            }

        if(!CompareBaseTypes(this.full_nameField, that.full_nameField))
            {
            return false;
            }

        if(!CompareBaseTypes(this.search_nameField, that.search_nameField))
            {
            return false;
            }

        if(!CompareBaseTypes(this.statusField, that.statusField))
            {
            return false;
            }

        if(!CompareBaseTypes(this.roleField, that.roleField))
            {
            return false;
            }

        if(!CompareBaseTypes(this.group_stateField, that.group_stateField))
            {
            return false;
            }

        if(!CompareBaseTypes(this.pool_nameField, that.pool_nameField))
            {
            return false;
            }

        if(!CompareBaseTypes(this.pool_idField, that.pool_idField))
            {
            return false;
            }

        if(!CompareBaseTypes(this.modelField, that.modelField))
            {
            return false;
            }

        if(!CompareBaseTypes(this.serialField, that.serialField))
            {
            return false;
            }

        if(!CompareBaseTypes(this.versionField, that.versionField))
            {
            return false;
            }

        if(!CompareBaseTypes(this.is_sfaField, that.is_sfaField))
            {
            return false;
            }

        if(!CompareBaseTypes(this.creation_timeField, that.creation_timeField))
            {
            return false;
            }

        if(!CompareBaseTypes(this.last_modifiedField, that.last_modifiedField))
            {
            return false;
            }

        if(!CompareBaseTypes(this.usage_validField, that.usage_validField))
            {
            return false;
            }

        if(!CompareBaseTypes(this.usable_capacity_bytesField, that.usable_capacity_bytesField))
            {
            return false;
            }

        if(!CompareBaseTypes(this.usable_cache_capacity_bytesField, that.usable_cache_capacity_bytesField))
            {
            return false;
            }

        if(!CompareBaseTypes(this.raw_capacity_bytesField, that.raw_capacity_bytesField))
            {
            return false;
            }

        if(!CompareBaseTypes(this.vol_usage_bytesField, that.vol_usage_bytesField))
            {
            return false;
            }

        if(!CompareBaseTypes(this.vol_usage_uncompressed_bytesField, that.vol_usage_uncompressed_bytesField))
            {
            return false;
            }

        // vol_compressionField is a Nullable<double> but goes to the same CompareBaseTypes helper
        // as the string and long fields. How doubles and nulls compare is therefore decided inside
        // that helper.
        if(!CompareBaseTypes(this.vol_compressionField, that.vol_compressionField))
            {
            return false;
            }

        if(!CompareBaseTypes(this.vol_saved_bytesField, that.vol_saved_bytesField))
            {
            return false;
            }

        if(!CompareBaseTypes(this.snap_usage_bytesField, that.snap_usage_bytesField))
            {
            return false;
            }

        if(!CompareBaseTypes(this.snap_usage_uncompressed_bytesField, that.snap_usage_uncompressed_bytesField))
            {
            return false;
            }

        if(!CompareBaseTypes(this.snap_compressionField, that.snap_compressionField))
            {
            return false;
            }

        if(!CompareBaseTypes(this.snap_space_reductionField, that.snap_space_reductionField))
            {
            return false;
            }

        if(!CompareBaseTypes(this.snap_saved_bytesField, that.snap_saved_bytesField))
            {
            return false;
            }

        if(!CompareBaseTypes(this.pending_delete_bytesField, that.pending_delete_bytesField))
            {
            return false;
            }

        if(!CompareBaseTypes(this.available_bytesField, that.available_bytesField))
            {
            return false;
            }

        if(!CompareBaseTypes(this.usageField, that.usageField))
            {
            return false;
            }

        if(!CompareBaseTypes(this.all_flashField, that.all_flashField))
            {
            return false;
            }

        if(!CompareBaseTypes(this.dedupe_capacity_bytesField, that.dedupe_capacity_bytesField))
            {
            return false;
            }

        if(!CompareBaseTypes(this.dedupe_usage_bytesField, that.dedupe_usage_bytesField))
            {
            return false;
            }

        if(!CompareBaseTypes(this.is_fully_dedupe_capableField, that.is_fully_dedupe_capableField))
            {
            return false;
            }

        if(!CompareBaseTypes(this.extended_modelField, that.extended_modelField))
            {
            return false;
            }

        if(!CompareBaseTypes(this.is_supported_hw_configField, that.is_supported_hw_configField))
            {
            return false;
            }

        if(!CompareBaseTypes(this.gig_nic_port_countField, that.gig_nic_port_countField))
            {
            return false;
            }

        if(!CompareBaseTypes(this.ten_gig_sfp_nic_port_countField, that.ten_gig_sfp_nic_port_countField))
            {
            return false;
            }

        if(!CompareBaseTypes(this.ten_gig_t_nic_port_countField, that.ten_gig_t_nic_port_countField))
            {
            return false;
            }

        if(!CompareBaseTypes(this.fc_port_countField, that.fc_port_countField))
            {
            return false;
            }

        // public_keyField and upgradeField go through CompareBaseTypes even though they hold
        // NsSshKey and NsArrayUpgrade objects. Their outcome depends on what that helper does with
        // such types.
        if(!CompareBaseTypes(this.public_keyField, that.public_keyField))
            {
            return false;
            }

        if(!CompareBaseTypes(this.upgradeField, that.upgradeField))
            {
            return false;
            }

        if(!CompareBaseTypes(this.create_poolField, that.create_poolField))
            {
            return false;
            }

        if(!CompareBaseTypes(this.pool_descriptionField, that.pool_descriptionField))
            {
            return false;
            }

        if(!CompareBaseTypes(this.allow_lower_limitsField, that.allow_lower_limitsField))
            {
            return false;
            }

        if(!CompareBaseTypes(this.ctrlr_a_support_ipField, that.ctrlr_a_support_ipField))
            {
            return false;
            }

        if(!CompareBaseTypes(this.ctrlr_b_support_ipField, that.ctrlr_b_support_ipField))
            {
            return false;
            }

        // List fields switch to CompareListType. This call and the one for zconf_ipaddrsField are
        // its only uses in this class.
        if(!CompareListType(this.nic_listField, that.nic_listField))
            {
            return false;
            }

        if(!CompareBaseTypes(this.model_sub_typeField, that.model_sub_typeField))
            {
            return false;
            }

        if(!CompareListType(this.zconf_ipaddrsField, that.zconf_ipaddrsField))
            {
            return false;
            }

        // Worked case: two objects that differ only in secondary_mgmt_ipField pass all 52 earlier
        // comparisons and return false here, on the 53rd.
        if(!CompareBaseTypes(this.secondary_mgmt_ipField, that.secondary_mgmt_ipField))
            {
            return false;
            }

        // Reached only when every field comparison matched. Equals neither calls base.Equals nor
        // consults IsPopulated. An object whose name key is unpopulated and whose field is null
        // therefore equals one whose name is populated with null.
        return true;
        }

        /// <summary>
        /// Hashes the backing fields through an anonymous type, which combines each field's own
        /// hash. It reads fields directly, so it never throws for unloaded fields.
        /// </summary>
        public override int GetHashCode()
        {
            // Any field added to the class must be added here and to Equals, in the same way, to
            // keep the two consistent. List fields are left out, as Equals compares them by
            // their contents.
            return new
            {
                this.idField, 
                this.nameField, 
                this.forceField, 
                this.full_nameField, 
                this.search_nameField, 
                this.statusField, 
                this.roleField, 
                this.group_stateField, 
                this.pool_nameField, 
                this.pool_idField, 
                this.modelField, 
                this.serialField, 
                this.versionField, 
                this.is_sfaField, 
                this.creation_timeField, 
                this.last_modifiedField, 
                this.usage_validField, 
                this.usable_capacity_bytesField, 
                this.usable_cache_capacity_bytesField, 
                this.raw_capacity_bytesField, 
                this.vol_usage_bytesField, 
                this.vol_usage_uncompressed_bytesField, 
                this.vol_compressionField, 
                this.vol_saved_bytesField, 
                this.snap_usage_bytesField, 
                this.snap_usage_uncompressed_bytesField, 
                this.snap_compressionField, 
                this.snap_space_reductionField, 
                this.snap_saved_bytesField, 
                this.pending_delete_bytesField, 
                this.available_bytesField, 
                this.usageField, 
                this.all_flashField, 
                this.dedupe_capacity_bytesField, 
                this.dedupe_usage_bytesField, 
                this.is_fully_dedupe_capableField, 
                this.extended_modelField, 
                this.is_supported_hw_configField, 
                this.gig_nic_port_countField, 
                this.ten_gig_sfp_nic_port_countField, 
                this.ten_gig_t_nic_port_countField, 
                this.fc_port_countField, 
                this.public_keyField, 
                this.upgradeField, 
                this.create_poolField, 
                this.pool_descriptionField, 
                this.allow_lower_limitsField, 
                this.ctrlr_a_support_ipField, 
                this.ctrlr_b_support_ipField, 
                this.model_sub_typeField, 
                this.secondary_mgmt_ipField
                }.GetHashCode();
        }

        /// <summary>
        /// Builds the text by handing a new StringBuilder and StringConstants.STR_comma to
        /// appendFields. It calls no getters, so it never throws MissingFieldException, and
        /// unpopulated keys simply do not appear.
        /// </summary>
        public override string ToString()
        {
            StringBuilder buffer = new StringBuilder();
            appendFields(buffer, StringConstants.STR_COMMA);
            return buffer.ToString();
        }

        /// <summary>
        /// For each populated key, in declaration order, appends the key,
        /// StringConstants.STR_equal, the value and the separator. Worked trace: if only id is
        /// populated, as "a1", and secondary_mgmt_ip is populated but null, the output is ID,
        /// STR_equal, "a1", the separator, then SECONDARY_MGMT_IP, STR_equal, STR_null.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
        {
            if (IsPopulated(Array.ID))
            {
                buffer.Append(Array.ID);
                buffer.Append(StringConstants.STR_equal);
                // String fields are tested against null. A populated null prints STR_null instead
                // of nothing, which keeps a null value and an empty string apart in the output.
                buffer.Append(this.idField != null ? this.idField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(Array.NAME))
            {
                buffer.Append(Array.NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.nameField != null ? this.nameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(Array.FORCE))
            {
                buffer.Append(Array.FORCE);
                buffer.Append(StringConstants.STR_equal);
                // Nullable fields are tested with HasValue. A present value prints through
                // Nullable<bool>.ToString, so true shows as True with a capital T, unlike the
                // lowercase form in the XML.
                buffer.Append(this.forceField.HasValue ? this.forceField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(Array.FULL_NAME))
            {
                buffer.Append(Array.FULL_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.full_nameField != null ? this.full_nameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(Array.SEARCH_NAME))
            {
                buffer.Append(Array.SEARCH_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.search_nameField != null ? this.search_nameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(Array.STATUS))
            {
                buffer.Append(Array.STATUS);
                buffer.Append(StringConstants.STR_equal);
                // Enum values print by member name, or as a number when the value matches no named
                // member.
                buffer.Append(this.statusField.HasValue ? this.statusField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(Array.ROLE))
            {
                buffer.Append(Array.ROLE);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.roleField.HasValue ? this.roleField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(Array.GROUP_STATE))
            {
                buffer.Append(Array.GROUP_STATE);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.group_stateField.HasValue ? this.group_stateField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(Array.POOL_NAME))
            {
                buffer.Append(Array.POOL_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.pool_nameField != null ? this.pool_nameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(Array.POOL_ID))
            {
                buffer.Append(Array.POOL_ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.pool_idField != null ? this.pool_idField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(Array.MODEL))
            {
                buffer.Append(Array.MODEL);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.modelField != null ? this.modelField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(Array.SERIAL))
            {
                buffer.Append(Array.SERIAL);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.serialField != null ? this.serialField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(Array.VERSION))
            {
                buffer.Append(Array.VERSION);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.versionField != null ? this.versionField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(Array.IS_SFA))
            {
                buffer.Append(Array.IS_SFA);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.is_sfaField.HasValue ? this.is_sfaField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(Array.CREATION_TIME))
            {
                buffer.Append(Array.CREATION_TIME);
                buffer.Append(StringConstants.STR_equal);
                // Long values print as plain digits with no group separators; for example, 2 TiB
                // prints as 2199023255552.
                buffer.Append(this.creation_timeField.HasValue ? this.creation_timeField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(Array.LAST_MODIFIED))
            {
                buffer.Append(Array.LAST_MODIFIED);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.last_modifiedField.HasValue ? this.last_modifiedField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(Array.USAGE_VALID))
            {
                buffer.Append(Array.USAGE_VALID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.usage_validField.HasValue ? this.usage_validField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(Array.USABLE_CAPACITY_BYTES))
            {
                buffer.Append(Array.USABLE_CAPACITY_BYTES);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.usable_capacity_bytesField.HasValue ? this.usable_capacity_bytesField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(Array.USABLE_CACHE_CAPACITY_BYTES))
            {
                buffer.Append(Array.USABLE_CACHE_CAPACITY_BYTES);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.usable_cache_capacity_bytesField.HasValue ? this.usable_cache_capacity_bytesField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(Array.RAW_CAPACITY_BYTES))
            {
                buffer.Append(Array.RAW_CAPACITY_BYTES);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.raw_capacity_bytesField.HasValue ? this.raw_capacity_bytesField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(Array.VOL_USAGE_BYTES))
            {
                buffer.Append(Array.VOL_USAGE_BYTES);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.vol_usage_bytesField.HasValue ? this.vol_usage_bytesField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(Array.VOL_USAGE_UNCOMPRESSED_BYTES))
            {
                buffer.Append(Array.VOL_USAGE_UNCOMPRESSED_BYTES);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.vol_usage_uncompressed_bytesField.HasValue ? this.vol_usage_uncompressed_bytesField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(Array.VOL_COMPRESSION))
            {
                buffer.Append(Array.VOL_COMPRESSION);
                buffer.Append(StringConstants.STR_equal);
                // Double values print through ToString, which uses the current culture. The same
                // 1.5 that the XML always writes as 1.5 can print as 1,5 under a culture with a
                // decimal comma.
                buffer.Append(this.vol_compressionField.HasValue ? this.vol_compressionField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(Array.VOL_SAVED_BYTES))
            {
                buffer.Append(Array.VOL_SAVED_BYTES);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.vol_saved_bytesField.HasValue ? this.vol_saved_bytesField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(Array.SNAP_USAGE_BYTES))
            {
                buffer.Append(Array.SNAP_USAGE_BYTES);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.snap_usage_bytesField.HasValue ? this.snap_usage_bytesField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(Array.SNAP_USAGE_UNCOMPRESSED_BYTES))
            {
                buffer.Append(Array.SNAP_USAGE_UNCOMPRESSED_BYTES);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.snap_usage_uncompressed_bytesField.HasValue ? this.snap_usage_uncompressed_bytesField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(Array.SNAP_COMPRESSION))
            {
                buffer.Append(Array.SNAP_COMPRESSION);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.snap_compressionField.HasValue ? this.snap_compressionField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(Array.SNAP_SPACE_REDUCTION))
            {
                buffer.Append(Array.SNAP_SPACE_REDUCTION);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.snap_space_reductionField.HasValue ? this.snap_space_reductionField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(Array.SNAP_SAVED_BYTES))
            {
                buffer.Append(Array.SNAP_SAVED_BYTES);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.snap_saved_bytesField.HasValue ? this.snap_saved_bytesField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(Array.PENDING_DELETE_BYTES))
            {
                buffer.Append(Array.PENDING_DELETE_BYTES);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.pending_delete_bytesField.HasValue ? this.pending_delete_bytesField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(Array.AVAILABLE_BYTES))
            {
                buffer.Append(Array.AVAILABLE_BYTES);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.available_bytesField.HasValue ? this.available_bytesField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(Array.USAGE))
            {
                buffer.Append(Array.USAGE);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.usageField.HasValue ? this.usageField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(Array.ALL_FLASH))
            {
                buffer.Append(Array.ALL_FLASH);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.all_flashField.HasValue ? this.all_flashField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(Array.DEDUPE_CAPACITY_BYTES))
            {
                buffer.Append(Array.DEDUPE_CAPACITY_BYTES);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.dedupe_capacity_bytesField.HasValue ? this.dedupe_capacity_bytesField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(Array.DEDUPE_USAGE_BYTES))
            {
                buffer.Append(Array.DEDUPE_USAGE_BYTES);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.dedupe_usage_bytesField.HasValue ? this.dedupe_usage_bytesField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(Array.IS_FULLY_DEDUPE_CAPABLE))
            {
                buffer.Append(Array.IS_FULLY_DEDUPE_CAPABLE);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.is_fully_dedupe_capableField.HasValue ? this.is_fully_dedupe_capableField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(Array.EXTENDED_MODEL))
            {
                buffer.Append(Array.EXTENDED_MODEL);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.extended_modelField != null ? this.extended_modelField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(Array.IS_SUPPORTED_HW_CONFIG))
            {
                buffer.Append(Array.IS_SUPPORTED_HW_CONFIG);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.is_supported_hw_configField.HasValue ? this.is_supported_hw_configField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(Array.GIG_NIC_PORT_COUNT))
            {
                buffer.Append(Array.GIG_NIC_PORT_COUNT);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.gig_nic_port_countField.HasValue ? this.gig_nic_port_countField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(Array.TEN_GIG_SFP_NIC_PORT_COUNT))
            {
                buffer.Append(Array.TEN_GIG_SFP_NIC_PORT_COUNT);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.ten_gig_sfp_nic_port_countField.HasValue ? this.ten_gig_sfp_nic_port_countField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(Array.TEN_GIG_T_NIC_PORT_COUNT))
            {
                buffer.Append(Array.TEN_GIG_T_NIC_PORT_COUNT);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.ten_gig_t_nic_port_countField.HasValue ? this.ten_gig_t_nic_port_countField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(Array.FC_PORT_COUNT))
            {
                buffer.Append(Array.FC_PORT_COUNT);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.fc_port_countField.HasValue ? this.fc_port_countField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(Array.PUBLIC_KEY))
            {
                buffer.Append(Array.PUBLIC_KEY);
                buffer.Append(StringConstants.STR_equal);
                // Object fields print through their own ToString, which this class does not
                // control. If NsSshKey or NsArrayUpgrade does not override it, the output is just
                // the type name.
                buffer.Append(this.public_keyField != null ? this.public_keyField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(Array.UPGRADE))
            {
                buffer.Append(Array.UPGRADE);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.upgradeField != null ? this.upgradeField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(Array.CREATE_POOL))
            {
                buffer.Append(Array.CREATE_POOL);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.create_poolField.HasValue ? this.create_poolField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(Array.POOL_DESCRIPTION))
            {
                buffer.Append(Array.POOL_DESCRIPTION);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.pool_descriptionField != null ? this.pool_descriptionField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(Array.ALLOW_LOWER_LIMITS))
            {
                buffer.Append(Array.ALLOW_LOWER_LIMITS);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.allow_lower_limitsField.HasValue ? this.allow_lower_limitsField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(Array.CTRLR_A_SUPPORT_IP))
            {
                buffer.Append(Array.CTRLR_A_SUPPORT_IP);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.ctrlr_a_support_ipField != null ? this.ctrlr_a_support_ipField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(Array.CTRLR_B_SUPPORT_IP))
            {
                buffer.Append(Array.CTRLR_B_SUPPORT_IP);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.ctrlr_b_support_ipField != null ? this.ctrlr_b_support_ipField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(Array.NIC_LIST))
            {
                buffer.Append(Array.NIC_LIST);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.nic_listField != null ? this.nic_listField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(Array.MODEL_SUB_TYPE))
            {
                buffer.Append(Array.MODEL_SUB_TYPE);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.model_sub_typeField != null ? this.model_sub_typeField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(Array.ZCONF_IPADDRS))
            {
                buffer.Append(Array.ZCONF_IPADDRS);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.zconf_ipaddrsField != null ? this.zconf_ipaddrsField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            // Unlike every earlier block, this last block appends no separator after its value.
            if (IsPopulated(Array.SECONDARY_MGMT_IP))
            {
                buffer.Append(Array.SECONDARY_MGMT_IP);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.secondary_mgmt_ipField != null ? this.secondary_mgmt_ipField.ToString() : StringConstants.STR_null);
            }
            // Returns the same buffer it was given, which allows chaining. ToString ignores the
            // return value and reads the buffer it created itself.
            return buffer;
        }
    }
}
