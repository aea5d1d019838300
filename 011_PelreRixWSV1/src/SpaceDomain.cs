/*
 * Represents one record of 27 values (identifiers, names, two summary lists, counts, flags, byte
 * usages and ratios), mapped by XmlSerializer attributes onto XML elements of the same names. Each
 * value sits in a protected backing field. Its public property guards reads with the inherited
 * IsPopulated check, keyed by a string constant, and guards writes with the inherited IsImmutable
 * check. The full constructor fills every backing field at once and bypasses both guards. Equals
 * and GetHashCode work on the backing fields alone, while ToString walks the fields in declaration
 * order and prints only those whose key reports as populated.
 */
namespace PelreRix.WS.V1 {
    using System;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.Collections.Generic;
    using System.Text;
    
    
    /// <summary>
    /// Serializable marks the type for field-based runtime serialization. The XML shape comes
    /// separately, from the XmlElement attributes on the properties below.
    /// </summary>
    [Serializable()]
    public class SpaceDomain : GroupMgmtObject {
        
        /// <summary>
        /// Backing field for Id. Every backing field is protected, so a subclass can read or write
        /// it directly, which skips both the populated check and the immutability check the public
        /// properties apply.
        /// </summary>
        protected string idField;
        
        /// <summary>
        /// Backing field for PoolId. A null stored here is a legal value and is returned by the
        /// getter; it is not the same as the POOL_ID key being unpopulated, which makes the getter
        /// throw instead.
        /// </summary>
        protected string pool_idField;
        
        protected string pool_nameField;
        
        /// <summary>
        /// Backing fields for the category identifier and name. They are stored independently, and
        /// nothing here checks that the name belongs to the identifier.
        /// </summary>
        protected string app_category_idField;
        
        protected string app_category_nameField;
        
        /// <summary>
        /// Holds NsPerfPolicySummary items by reference. The constructor and the setter keep the
        /// caller's list object and do not copy it, so later changes the caller makes to that list
        /// show through this record.
        /// </summary>
        protected List<NsPerfPolicySummary> perf_policy_namesField;
        
        /// <summary>
        /// Nullable long, so a missing number can be told apart from zero. The same holds for every
        /// long? and bool? field that follows.
        /// </summary>
        protected System.Nullable<long> sample_rateField;
        
        /// <summary>
        /// Count of volumes, stored as given. Nothing in this class checks it against the length of
        /// volumesField.
        /// </summary>
        protected System.Nullable<long> volume_countField;
        
        protected System.Nullable<long> deduped_volume_countField;
        
        /// <summary>
        /// Same by-reference ownership as perf_policy_namesField, with NsVolumeSummary items.
        /// </summary>
        protected List<NsVolumeSummary> volumesField;
        
        protected System.Nullable<long> block_sizeField;
        
        /// <summary>
        /// Nullable bool with three states: true, false, or no value. ToString prints STR_null for
        /// the third state when the key is populated.
        /// </summary>
        protected System.Nullable<bool> dedupedField;
        
        protected System.Nullable<bool> encryptedField;
        
        /// <summary>
        /// First of eleven consecutive long? fields (usage through uncompressed_usage_bytes) that
        /// the constructor takes in this same order.
        /// </summary>
        protected System.Nullable<long> usageField;
        
        protected System.Nullable<long> vol_logical_usageField;
        
        protected System.Nullable<long> snap_logical_usageField;
        
        protected System.Nullable<long> vol_mapped_usageField;
        
        protected System.Nullable<long> logical_dedupe_usageField;
        
        protected System.Nullable<long> physical_dedupe_usageField;
        
        /// <summary>
        /// The three savings fields are stored as given. Nothing in this class derives them from
        /// the usage fields above.
        /// </summary>
        protected System.Nullable<long> savings_compressionField;
        
        protected System.Nullable<long> savings_dedupeField;
        
        protected System.Nullable<long> savings_cloneField;
        
        protected System.Nullable<long> compressed_usage_bytesField;
        
        protected System.Nullable<long> uncompressed_usage_bytesField;
        
        /// <summary>
        /// The three ratios are the only double? fields. They are not computed from
        /// compressed_usage_bytesField and uncompressed_usage_bytesField; whatever value is
        /// assigned or deserialized is what the getter returns.
        /// </summary>
        protected System.Nullable<double> compression_ratioField;
        
        protected System.Nullable<double> dedupe_ratioField;
        
        protected System.Nullable<double> clone_ratioField;
        
        /// <summary>
        /// Key strings, one per field. Each serves as the key passed to IsPopulated, the message of
        /// the MissingFieldException a getter throws, and the label ToString prints. Each equals
        /// the ElementName on the matching property, so renaming one in only some of those places
        /// splits the XML name from the populated key.
        /// </summary>
        public static readonly String ID = "id";
        /// <summary>
        /// These are static readonly rather than const, so they cannot be used as attribute
        /// arguments. That is why the XmlElement attributes repeat the literal element names
        /// instead of referring to these keys.
        /// </summary>
        public static readonly String POOL_ID = "pool_id";
        public static readonly String POOL_NAME = "pool_name";
        public static readonly String APP_CATEGORY_ID = "app_category_id";
        public static readonly String APP_CATEGORY_NAME = "app_category_name";
        /// <summary>
        /// The key reads "names", but the stored elements are NsPerfPolicySummary objects, not
        /// strings.
        /// </summary>
        public static readonly String PERF_POLICY_NAMES = "perf_policy_names";
        public static readonly String SAMPLE_RATE = "sample_rate";
        public static readonly String VOLUME_COUNT = "volume_count";
        public static readonly String DEDUPED_VOLUME_COUNT = "deduped_volume_count";
        public static readonly String VOLUMES = "volumes";
        public static readonly String BLOCK_SIZE = "block_size";
        public static readonly String DEDUPED = "deduped";
        public static readonly String ENCRYPTED = "encrypted";
        public static readonly String USAGE = "usage";
        public static readonly String VOL_LOGICAL_USAGE = "vol_logical_usage";
        public static readonly String SNAP_LOGICAL_USAGE = "snap_logical_usage";
        public static readonly String VOL_MAPPED_USAGE = "vol_mapped_usage";
        public static readonly String LOGICAL_DEDUPE_USAGE = "logical_dedupe_usage";
        public static readonly String PHYSICAL_DEDUPE_USAGE = "physical_dedupe_usage";
        public static readonly String SAVINGS_COMPRESSION = "savings_compression";
        public static readonly String SAVINGS_DEDUPE = "savings_dedupe";
        public static readonly String SAVINGS_CLONE = "savings_clone";
        public static readonly String COMPRESSED_USAGE_BYTES = "compressed_usage_bytes";
        public static readonly String UNCOMPRESSED_USAGE_BYTES = "uncompressed_usage_bytes";
        public static readonly String COMPRESSION_RATIO = "compression_ratio";
        public static readonly String DEDUPE_RATIO = "dedupe_ratio";
        /// <summary>
        /// CLONE_RATIO is the last key appendFields handles, and the only one printed without a
        /// trailing separator.
        /// </summary>
        public static readonly String CLONE_RATIO = "clone_ratio";
        
        /// <summary>
        /// Leaves every field at its default: null for strings, lists and all Nullable values.
        /// XmlSerializer needs a public parameterless constructor to create instances, and this one
        /// provides it.
        /// </summary>
        public SpaceDomain() {
        }
        
        /// <summary>
        /// Takes all 27 values in declaration order and stores them straight into the backing
        /// fields, with no IsImmutable check and with both lists kept by reference. Arguments are
        /// positional, with long runs of the same type (eleven long? values from usageField to
        /// uncompressed_usage_bytesField), so swapping two neighbours still compiles and silently
        /// stores each value in the wrong field.
        /// </summary>
        public SpaceDomain(string idField, string pool_idField, string pool_nameField, string app_category_idField, string app_category_nameField, List<NsPerfPolicySummary> perf_policy_namesField, System.Nullable<long> sample_rateField, System.Nullable<long> volume_countField, System.Nullable<long> deduped_volume_countField, List<NsVolumeSummary> volumesField, System.Nullable<long> block_sizeField, System.Nullable<bool> dedupedField, System.Nullable<bool> encryptedField, System.Nullable<long> usageField, System.Nullable<long> vol_logical_usageField, System.Nullable<long> snap_logical_usageField, System.Nullable<long> vol_mapped_usageField, System.Nullable<long> logical_dedupe_usageField, System.Nullable<long> physical_dedupe_usageField, System.Nullable<long> savings_compressionField, System.Nullable<long> savings_dedupeField, System.Nullable<long> savings_cloneField, System.Nullable<long> compressed_usage_bytesField, System.Nullable<long> uncompressed_usage_bytesField, System.Nullable<double> compression_ratioField, System.Nullable<double> dedupe_ratioField, System.Nullable<double> clone_ratioField) {
            // Parameter names equal the field names. The this. qualifier is what selects the
            // field; without it each line would assign a parameter to itself and leave the field
            // at its default.
            this.idField = idField;
            this.pool_idField = pool_idField;
            this.pool_nameField = pool_nameField;
            this.app_category_idField = app_category_idField;
            this.app_category_nameField = app_category_nameField;
            // The list argument is kept as the same object, not copied.
            this.perf_policy_namesField = perf_policy_namesField;
            this.sample_rateField = sample_rateField;
            this.volume_countField = volume_countField;
            this.deduped_volume_countField = deduped_volume_countField;
            this.volumesField = volumesField;
            this.block_sizeField = block_sizeField;
            this.dedupedField = dedupedField;
            this.encryptedField = encryptedField;
            this.usageField = usageField;
            this.vol_logical_usageField = vol_logical_usageField;
            this.snap_logical_usageField = snap_logical_usageField;
            this.vol_mapped_usageField = vol_mapped_usageField;
            this.logical_dedupe_usageField = logical_dedupe_usageField;
            this.physical_dedupe_usageField = physical_dedupe_usageField;
            this.savings_compressionField = savings_compressionField;
            this.savings_dedupeField = savings_dedupeField;
            this.savings_cloneField = savings_cloneField;
            this.compressed_usage_bytesField = compressed_usage_bytesField;
            this.uncompressed_usage_bytesField = uncompressed_usage_bytesField;
            this.compression_ratioField = compression_ratioField;
            this.dedupe_ratioField = dedupe_ratioField;
            this.clone_ratioField = clone_ratioField;
        }

        /// <summary>
        /// IsNullable=true makes XmlSerializer write a null value as an element marked xsi:nil
        /// rather than omitting it. Order fixes the element position; the properties carry Order 0
        /// through 26 in field declaration order.
        /// </summary>
        [XmlElement(ElementName="id", IsNullable=true, Order=0)]
        public string Id {
            // Throws MissingFieldException with ID as its message when the key is not populated.
            // When it is populated, the stored value comes back even if it is null, so a missing
            // value and a null value reach the caller differently.
            get {
                if (!this.IsPopulated(ID)){
                    throw new MissingFieldException(ID);
                }
                return this.idField;
            }
            // Refuses the write once IsImmutable reports true. typeof(SpaceDomain).Name is fixed,
            // so an instance of a subclass still reports SpaceDomain in the exception.
            set {
                if (IsImmutable()){
                    throw new ImmutableObjectException(typeof(SpaceDomain).Name);
                }
                // Stores the value as given, including null. This setter makes no call of its own
                // that changes what IsPopulated(ID) returns.
                this.idField = value;
            }
        }
        
        /// <summary>
        /// Same read and write guards as Id, keyed by POOL_ID, element order 1.
        /// </summary>
        [XmlElement(ElementName="pool_id", IsNullable=true, Order=1)]
        public string PoolId {
            get {
                if (!this.IsPopulated(POOL_ID)){
                    throw new MissingFieldException(POOL_ID);
                }
                return this.pool_idField;
            }
            set {
                if (IsImmutable()){
                    throw new ImmutableObjectException(typeof(SpaceDomain).Name);
                }
                this.pool_idField = value;
            }
        }
        
        /// <summary>
        /// Element order 2. The getter's exception message is POOL_NAME, which tells a caller
        /// exactly which key was absent.
        /// </summary>
        [XmlElement(ElementName="pool_name", IsNullable=true, Order=2)]
        public string PoolName {
            get {
                if (!this.IsPopulated(POOL_NAME)){
                    throw new MissingFieldException(POOL_NAME);
                }
                return this.pool_nameField;
            }
            set {
                if (IsImmutable()){
                    throw new ImmutableObjectException(typeof(SpaceDomain).Name);
                }
                this.pool_nameField = value;
            }
        }
        
        /// <summary>
        /// Keyed by APP_CATEGORY_ID, element order 3. The read and write guards are unchanged from
        /// Id.
        /// </summary>
        [XmlElement(ElementName="app_category_id", IsNullable=true, Order=3)]
        public string AppCategoryId {
            get {
                if (!this.IsPopulated(APP_CATEGORY_ID)){
                    throw new MissingFieldException(APP_CATEGORY_ID);
                }
                return this.app_category_idField;
            }
            set {
                if (IsImmutable()){
                    throw new ImmutableObjectException(typeof(SpaceDomain).Name);
                }
                this.app_category_idField = value;
            }
        }
        
        /// <summary>
        /// Element order 4. A populated but null name is returned as null and printed by ToString
        /// as STR_null.
        /// </summary>
        [XmlElement(ElementName="app_category_name", IsNullable=true, Order=4)]
        public string AppCategoryName {
            get {
                if (!this.IsPopulated(APP_CATEGORY_NAME)){
                    throw new MissingFieldException(APP_CATEGORY_NAME);
                }
                return this.app_category_nameField;
            }
            set {
                if (IsImmutable()){
                    throw new ImmutableObjectException(typeof(SpaceDomain).Name);
                }
                this.app_category_nameField = value;
            }
        }
        
        /// <summary>
        /// XmlElement on a list makes XmlSerializer write one perf_policy_names element per item,
        /// with no wrapper element. The getter returns the stored list itself, so items added or
        /// removed through it change this record without going through the setter's IsImmutable
        /// check.
        /// </summary>
        [XmlElement(ElementName="perf_policy_names", IsNullable=true, Order=5)]
        public List<NsPerfPolicySummary> PerfPolicyNames {
            get {
                if (!this.IsPopulated(PERF_POLICY_NAMES)){
                    throw new MissingFieldException(PERF_POLICY_NAMES);
                }
                return this.perf_policy_namesField;
            }
            // Replaces the whole list reference. Individual items are not touched by this setter.
            set {
                if (IsImmutable()){
                    throw new ImmutableObjectException(typeof(SpaceDomain).Name);
                }
                this.perf_policy_namesField = value;
            }
        }
        
        /// <summary>
        /// Element order 6. A populated key with no value returns null rather than throwing, so
        /// callers still need to check HasValue.
        /// </summary>
        [XmlElement(ElementName="sample_rate", IsNullable=true, Order=6)]
        public System.Nullable<long> SampleRate {
            get {
                if (!this.IsPopulated(SAMPLE_RATE)){
                    throw new MissingFieldException(SAMPLE_RATE);
                }
                return this.sample_rateField;
            }
            set {
                if (IsImmutable()){
                    throw new ImmutableObjectException(typeof(SpaceDomain).Name);
                }
                this.sample_rateField = value;
            }
        }
        
        /// <summary>
        /// Element order 7. It is independent of Volumes; neither property reads the other.
        /// </summary>
        [XmlElement(ElementName="volume_count", IsNullable=true, Order=7)]
        public System.Nullable<long> VolumeCount {
            get {
                if (!this.IsPopulated(VOLUME_COUNT)){
                    throw new MissingFieldException(VOLUME_COUNT);
                }
                return this.volume_countField;
            }
            set {
                if (IsImmutable()){
                    throw new ImmutableObjectException(typeof(SpaceDomain).Name);
                }
                this.volume_countField = value;
            }
        }
        
        /// <summary>
        /// Element order 8, stored independently of the Deduped flag.
        /// </summary>
        [XmlElement(ElementName="deduped_volume_count", IsNullable=true, Order=8)]
        public System.Nullable<long> DedupedVolumeCount {
            get {
                if (!this.IsPopulated(DEDUPED_VOLUME_COUNT)){
                    throw new MissingFieldException(DEDUPED_VOLUME_COUNT);
                }
                return this.deduped_volume_countField;
            }
            set {
                if (IsImmutable()){
                    throw new ImmutableObjectException(typeof(SpaceDomain).Name);
                }
                this.deduped_volume_countField = value;
            }
        }
        
        /// <summary>
        /// Element order 9, with the same per-item XML layout and by-reference ownership as
        /// PerfPolicyNames.
        /// </summary>
        [XmlElement(ElementName="volumes", IsNullable=true, Order=9)]
        public List<NsVolumeSummary> Volumes {
            get {
                if (!this.IsPopulated(VOLUMES)){
                    throw new MissingFieldException(VOLUMES);
                }
                return this.volumesField;
            }
            set {
                if (IsImmutable()){
                    throw new ImmutableObjectException(typeof(SpaceDomain).Name);
                }
                this.volumesField = value;
            }
        }
        
        /// <summary>
        /// Element order 10, keyed by BLOCK_SIZE.
        /// </summary>
        [XmlElement(ElementName="block_size", IsNullable=true, Order=10)]
        public System.Nullable<long> BlockSize {
            get {
                if (!this.IsPopulated(BLOCK_SIZE)){
                    throw new MissingFieldException(BLOCK_SIZE);
                }
                return this.block_sizeField;
            }
            set {
                if (IsImmutable()){
                    throw new ImmutableObjectException(typeof(SpaceDomain).Name);
                }
                this.block_sizeField = value;
            }
        }
        
        /// <summary>
        /// Element order 11. The bool? can be populated yet hold no value, in which case the getter
        /// returns null.
        /// </summary>
        [XmlElement(ElementName="deduped", IsNullable=true, Order=11)]
        public System.Nullable<bool> Deduped {
            get {
                if (!this.IsPopulated(DEDUPED)){
                    throw new MissingFieldException(DEDUPED);
                }
                return this.dedupedField;
            }
            set {
                if (IsImmutable()){
                    throw new ImmutableObjectException(typeof(SpaceDomain).Name);
                }
                this.dedupedField = value;
            }
        }
        
        /// <summary>
        /// Element order 12, same three-state bool? behaviour as Deduped.
        /// </summary>
        [XmlElement(ElementName="encrypted", IsNullable=true, Order=12)]
        public System.Nullable<bool> Encrypted {
            get {
                if (!this.IsPopulated(ENCRYPTED)){
                    throw new MissingFieldException(ENCRYPTED);
                }
                return this.encryptedField;
            }
            set {
                if (IsImmutable()){
                    throw new ImmutableObjectException(typeof(SpaceDomain).Name);
                }
                this.encryptedField = value;
            }
        }
        
        /// <summary>
        /// Element order 13. It begins the run of eleven long? properties that ends with
        /// UncompressedUsageBytes at order 23.
        /// </summary>
        [XmlElement(ElementName="usage", IsNullable=true, Order=13)]
        public System.Nullable<long> Usage {
            get {
                if (!this.IsPopulated(USAGE)){
                    throw new MissingFieldException(USAGE);
                }
                return this.usageField;
            }
            set {
                if (IsImmutable()){
                    throw new ImmutableObjectException(typeof(SpaceDomain).Name);
                }
                this.usageField = value;
            }
        }
        
        /// <summary>
        /// Element orders 14 through 18 cover the volume, snapshot, mapped and dedupe usage values.
        /// Each uses the same guard pattern with its own key.
        /// </summary>
        [XmlElement(ElementName="vol_logical_usage", IsNullable=true, Order=14)]
        public System.Nullable<long> VolLogicalUsage {
            get {
                if (!this.IsPopulated(VOL_LOGICAL_USAGE)){
                    throw new MissingFieldException(VOL_LOGICAL_USAGE);
                }
                return this.vol_logical_usageField;
            }
            set {
                if (IsImmutable()){
                    throw new ImmutableObjectException(typeof(SpaceDomain).Name);
                }
                this.vol_logical_usageField = value;
            }
        }
        
        [XmlElement(ElementName="snap_logical_usage", IsNullable=true, Order=15)]
        public System.Nullable<long> SnapLogicalUsage {
            get {
                if (!this.IsPopulated(SNAP_LOGICAL_USAGE)){
                    throw new MissingFieldException(SNAP_LOGICAL_USAGE);
                }
                return this.snap_logical_usageField;
            }
            set {
                if (IsImmutable()){
                    throw new ImmutableObjectException(typeof(SpaceDomain).Name);
                }
                this.snap_logical_usageField = value;
            }
        }
        
        [XmlElement(ElementName="vol_mapped_usage", IsNullable=true, Order=16)]
        public System.Nullable<long> VolMappedUsage {
            get {
                if (!this.IsPopulated(VOL_MAPPED_USAGE)){
                    throw new MissingFieldException(VOL_MAPPED_USAGE);
                }
                return this.vol_mapped_usageField;
            }
            set {
                if (IsImmutable()){
                    throw new ImmutableObjectException(typeof(SpaceDomain).Name);
                }
                this.vol_mapped_usageField = value;
            }
        }
        
        [XmlElement(ElementName="logical_dedupe_usage", IsNullable=true, Order=17)]
        public System.Nullable<long> LogicalDedupeUsage {
            get {
                if (!this.IsPopulated(LOGICAL_DEDUPE_USAGE)){
                    throw new MissingFieldException(LOGICAL_DEDUPE_USAGE);
                }
                return this.logical_dedupe_usageField;
            }
            set {
                if (IsImmutable()){
                    throw new ImmutableObjectException(typeof(SpaceDomain).Name);
                }
                this.logical_dedupe_usageField = value;
            }
        }
        
        [XmlElement(ElementName="physical_dedupe_usage", IsNullable=true, Order=18)]
        public System.Nullable<long> PhysicalDedupeUsage {
            get {
                if (!this.IsPopulated(PHYSICAL_DEDUPE_USAGE)){
                    throw new MissingFieldException(PHYSICAL_DEDUPE_USAGE);
                }
                return this.physical_dedupe_usageField;
            }
            set {
                if (IsImmutable()){
                    throw new ImmutableObjectException(typeof(SpaceDomain).Name);
                }
                this.physical_dedupe_usageField = value;
            }
        }
        
        /// <summary>
        /// Element order 19. Like the other savings values, it is returned exactly as stored, with
        /// no arithmetic applied.
        /// </summary>
        [XmlElement(ElementName="savings_compression", IsNullable=true, Order=19)]
        public System.Nullable<long> SavingsCompression {
            get {
                if (!this.IsPopulated(SAVINGS_COMPRESSION)){
                    throw new MissingFieldException(SAVINGS_COMPRESSION);
                }
                return this.savings_compressionField;
            }
            set {
                if (IsImmutable()){
                    throw new ImmutableObjectException(typeof(SpaceDomain).Name);
                }
                this.savings_compressionField = value;
            }
        }
        
        [XmlElement(ElementName="savings_dedupe", IsNullable=true, Order=20)]
        public System.Nullable<long> SavingsDedupe {
            get {
                if (!this.IsPopulated(SAVINGS_DEDUPE)){
                    throw new MissingFieldException(SAVINGS_DEDUPE);
                }
                return this.savings_dedupeField;
            }
            set {
                if (IsImmutable()){
                    throw new ImmutableObjectException(typeof(SpaceDomain).Name);
                }
                this.savings_dedupeField = value;
            }
        }
        
        /// <summary>
        /// Element order 21, the last of the three savings properties.
        /// </summary>
        [XmlElement(ElementName="savings_clone", IsNullable=true, Order=21)]
        public System.Nullable<long> SavingsClone {
            get {
                if (!this.IsPopulated(SAVINGS_CLONE)){
                    throw new MissingFieldException(SAVINGS_CLONE);
                }
                return this.savings_cloneField;
            }
            set {
                if (IsImmutable()){
                    throw new ImmutableObjectException(typeof(SpaceDomain).Name);
                }
                this.savings_cloneField = value;
            }
        }
        
        /// <summary>
        /// Element orders 22 and 23 hold the compressed and uncompressed byte counts. Setting
        /// either one does not update CompressionRatio.
        /// </summary>
        [XmlElement(ElementName="compressed_usage_bytes", IsNullable=true, Order=22)]
        public System.Nullable<long> CompressedUsageBytes {
            get {
                if (!this.IsPopulated(COMPRESSED_USAGE_BYTES)){
                    throw new MissingFieldException(COMPRESSED_USAGE_BYTES);
                }
                return this.compressed_usage_bytesField;
            }
            set {
                if (IsImmutable()){
                    throw new ImmutableObjectException(typeof(SpaceDomain).Name);
                }
                this.compressed_usage_bytesField = value;
            }
        }
        
        [XmlElement(ElementName="uncompressed_usage_bytes", IsNullable=true, Order=23)]
        public System.Nullable<long> UncompressedUsageBytes {
            get {
                if (!this.IsPopulated(UNCOMPRESSED_USAGE_BYTES)){
                    throw new MissingFieldException(UNCOMPRESSED_USAGE_BYTES);
                }
                return this.uncompressed_usage_bytesField;
            }
            set {
                if (IsImmutable()){
                    throw new ImmutableObjectException(typeof(SpaceDomain).Name);
                }
                this.uncompressed_usage_bytesField = value;
            }
        }
        
        /// <summary>
        /// Element order 24. The double? comes back exactly as assigned or deserialized; nothing
        /// recomputes it from the byte counts.
        /// </summary>
        [XmlElement(ElementName="compression_ratio", IsNullable=true, Order=24)]
        public System.Nullable<double> CompressionRatio {
            get {
                if (!this.IsPopulated(COMPRESSION_RATIO)){
                    throw new MissingFieldException(COMPRESSION_RATIO);
                }
                return this.compression_ratioField;
            }
            set {
                if (IsImmutable()){
                    throw new ImmutableObjectException(typeof(SpaceDomain).Name);
                }
                this.compression_ratioField = value;
            }
        }
        
        /// <summary>
        /// Element order 25, keyed by DEDUPE_RATIO.
        /// </summary>
        [XmlElement(ElementName="dedupe_ratio", IsNullable=true, Order=25)]
        public System.Nullable<double> DedupeRatio {
            get {
                if (!this.IsPopulated(DEDUPE_RATIO)){
                    throw new MissingFieldException(DEDUPE_RATIO);
                }
                return this.dedupe_ratioField;
            }
            set {
                if (IsImmutable()){
                    throw new ImmutableObjectException(typeof(SpaceDomain).Name);
                }
                this.dedupe_ratioField = value;
            }
        }
        
        /// <summary>
        /// Element order 26, the final element in the serialized order.
        /// </summary>
        [XmlElement(ElementName="clone_ratio", IsNullable=true, Order=26)]
        public System.Nullable<double> CloneRatio {
            get {
                if (!this.IsPopulated(CLONE_RATIO)){
                    throw new MissingFieldException(CLONE_RATIO);
                }
                return this.clone_ratioField;
            }
            set {
                if (IsImmutable()){
                    throw new ImmutableObjectException(typeof(SpaceDomain).Name);
                }
                this.clone_ratioField = value;
            }
        }
        
		/// <summary>
		/// Returns false for null and for any object whose runtime type differs, so a subclass
		/// instance never equals a plain SpaceDomain even when the fields match. Otherwise it
		/// compares the 27 fields in declaration order and stops at the first mismatch. Populated
		/// state plays no part, so a field left unpopulated with a null value matches one that is
		/// populated and null.
		/// </summary>
		public override Boolean Equals(Object thatobject) {
			  // Comparing GetType on both sides, rather than using an is test, is what enforces
			  // the exact-type rule.
			  if (thatobject == null || this.GetType() != thatobject.GetType()) {
				  return false;
			  }

            // The cast cannot throw, because the runtime types were just found equal.
            SpaceDomain that = (SpaceDomain)thatobject;
			  // Comparison reads the backing fields, so a field that is not populated on this
			  // record or on the other one does not raise MissingFieldException.
			  if(!this.CompareBaseTypes(this.idField, that.idField)) {
				  return false;
			  }
			  if(!this.CompareBaseTypes(this.pool_idField, that.pool_idField)) {
				  return false;
			  }
			  if(!this.CompareBaseTypes(this.pool_nameField, that.pool_nameField)) {
				  return false;
			  }
			  if(!this.CompareBaseTypes(this.app_category_idField, that.app_category_idField)) {
				  return false;
			  }
			  if(!this.CompareBaseTypes(this.app_category_nameField, that.app_category_nameField)) {
				  return false;
			  }
			  // The two list fields go through the inherited CompareListType with their element
			  // type; every other field goes through CompareBaseTypes.
			  if(!this.CompareListType<NsPerfPolicySummary>(this.perf_policy_namesField, that.perf_policy_namesField)) {
				  return false;
			  }
			  if(!this.CompareBaseTypes(this.sample_rateField, that.sample_rateField)) {
				  return false;
			  }
			  if(!this.CompareBaseTypes(this.volume_countField, that.volume_countField)) {
				  return false;
			  }
			  if(!this.CompareBaseTypes(this.deduped_volume_countField, that.deduped_volume_countField)) {
				  return false;
			  }
			  // Same list comparison as perf_policy_namesField, for the NsVolumeSummary items.
			  if(!this.CompareListType<NsVolumeSummary>(this.volumesField, that.volumesField)) {
				  return false;
			  }
			  if(!this.CompareBaseTypes(this.block_sizeField, that.block_sizeField)) {
				  return false;
			  }
			  if(!this.CompareBaseTypes(this.dedupedField, that.dedupedField)) {
				  return false;
			  }
			  if(!this.CompareBaseTypes(this.encryptedField, that.encryptedField)) {
				  return false;
			  }
			  if(!this.CompareBaseTypes(this.usageField, that.usageField)) {
				  return false;
			  }
			  if(!this.CompareBaseTypes(this.vol_logical_usageField, that.vol_logical_usageField)) {
				  return false;
			  }
			  if(!this.CompareBaseTypes(this.snap_logical_usageField, that.snap_logical_usageField)) {
				  return false;
			  }
			  if(!this.CompareBaseTypes(this.vol_mapped_usageField, that.vol_mapped_usageField)) {
				  return false;
			  }
			  if(!this.CompareBaseTypes(this.logical_dedupe_usageField, that.logical_dedupe_usageField)) {
				  return false;
			  }
			  if(!this.CompareBaseTypes(this.physical_dedupe_usageField, that.physical_dedupe_usageField)) {
				  return false;
			  }
			  if(!this.CompareBaseTypes(this.savings_compressionField, that.savings_compressionField)) {
				  return false;
			  }
			  if(!this.CompareBaseTypes(this.savings_dedupeField, that.savings_dedupeField)) {
				  return false;
			  }
			  if(!this.CompareBaseTypes(this.savings_cloneField, that.savings_cloneField)) {
				  return false;
			  }
			  if(!this.CompareBaseTypes(this.compressed_usage_bytesField, that.compressed_usage_bytesField)) {
				  return false;
			  }
			  if(!this.CompareBaseTypes(this.uncompressed_usage_bytesField, that.uncompressed_usage_bytesField)) {
				  return false;
			  }
			  // The three ratios are compared as double? through CompareBaseTypes like the other
			  // scalars.
			  if(!this.CompareBaseTypes(this.compression_ratioField, that.compression_ratioField)) {
				  return false;
			  }
			  if(!this.CompareBaseTypes(this.dedupe_ratioField, that.dedupe_ratioField)) {
				  return false;
			  }
			  if(!this.CompareBaseTypes(this.clone_ratioField, that.clone_ratioField)) {
				  return false;
			  }
			// Reached only when all 27 comparisons matched.
			return true;
		}
		
		/// <summary>
		/// Hashes all 27 fields in declaration order.
		/// </summary>
		public override int GetHashCode() {
			// The hash reads the backing fields directly, not the properties, as Equals does, so it
			// never throws for unset fields.
			return new { idField, pool_idField, pool_nameField, app_category_idField, app_category_nameField, perf_policy_namesField = ListCountHash(perf_policy_namesField), sample_rateField, volume_countField, deduped_volume_countField, volumesField = ListCountHash(volumesField), block_sizeField, dedupedField, encryptedField, usageField, vol_logical_usageField, snap_logical_usageField, vol_mapped_usageField, logical_dedupe_usageField, physical_dedupe_usageField, savings_compressionField, savings_dedupeField, savings_cloneField, compressed_usage_bytesField, uncompressed_usage_bytesField, compression_ratioField, dedupe_ratioField, clone_ratioField }.GetHashCode();
		}

		/// <summary>
		/// Produces text from appendFields with STR_COMMA between entries. Fields whose key is not
		/// populated are left out entirely rather than shown as null.
		/// </summary>
		public override string ToString() {
					  StringBuilder buffer = new System.Text.StringBuilder();
					  // The returned StringBuilder is ignored here because appendFields fills the
					  // buffer passed in.
					  this.appendFields(buffer, StringConstants.STR_COMMA);
					return buffer.ToString();
		}

		/// <summary>
		/// For each key in declaration order, if IsPopulated reports it, appends the key,
		/// STR_equal, the value text and then the separator. A populated null shows as STR_null.
		/// Example: with only ID populated as a1 and VOLUME_COUNT populated as 3, the buffer
		/// receives id, STR_equal, a1, separator, volume_count, STR_equal, 3, separator. Returns
		/// the same buffer so calls can be chained.
		/// </summary>
		private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator) {
			if (this.IsPopulated(ID)) {
				buffer.Append(ID);
				buffer.Append(StringConstants.STR_equal);
				// Reference-type fields are tested against null; calling ToString on a null field
				// would throw NullReferenceException, so the test picks STR_null instead.
				buffer.Append(this.idField != null ? this.idField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (this.IsPopulated(POOL_ID)) {
				buffer.Append(POOL_ID);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.pool_idField != null ? this.pool_idField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (this.IsPopulated(POOL_NAME)) {
				buffer.Append(POOL_NAME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.pool_nameField != null ? this.pool_nameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (this.IsPopulated(APP_CATEGORY_ID)) {
				buffer.Append(APP_CATEGORY_ID);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.app_category_idField != null ? this.app_category_idField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (this.IsPopulated(APP_CATEGORY_NAME)) {
				buffer.Append(APP_CATEGORY_NAME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.app_category_nameField != null ? this.app_category_nameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (this.IsPopulated(PERF_POLICY_NAMES)) {
				buffer.Append(PERF_POLICY_NAMES);
				buffer.Append(StringConstants.STR_equal);
				// List<T> does not override ToString, so this appends the list's type name, not
				// its items.
				buffer.Append(this.perf_policy_namesField != null ? this.perf_policy_namesField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (this.IsPopulated(SAMPLE_RATE)) {
				buffer.Append(SAMPLE_RATE);
				buffer.Append(StringConstants.STR_equal);
				// Nullable values are tested with HasValue rather than against null. When a value
				// is present, ToString gives the underlying number's text, for example 4096 for a
				// stored 4096.
				buffer.Append(this.sample_rateField.HasValue ? this.sample_rateField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (this.IsPopulated(VOLUME_COUNT)) {
				buffer.Append(VOLUME_COUNT);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.volume_countField.HasValue ? this.volume_countField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (this.IsPopulated(DEDUPED_VOLUME_COUNT)) {
				buffer.Append(DEDUPED_VOLUME_COUNT);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.deduped_volume_countField.HasValue ? this.deduped_volume_countField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (this.IsPopulated(VOLUMES)) {
				buffer.Append(VOLUMES);
				buffer.Append(StringConstants.STR_equal);
				// As with perf_policy_namesField, this prints the list's type name rather than the
				// NsVolumeSummary items.
				buffer.Append(this.volumesField != null ? this.volumesField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (this.IsPopulated(BLOCK_SIZE)) {
				buffer.Append(BLOCK_SIZE);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.block_sizeField.HasValue ? this.block_sizeField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (this.IsPopulated(DEDUPED)) {
				buffer.Append(DEDUPED);
				buffer.Append(StringConstants.STR_equal);
				// Boolean.ToString gives True or False, so a populated flag prints as deduped,
				// STR_equal, True.
				buffer.Append(this.dedupedField.HasValue ? this.dedupedField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (this.IsPopulated(ENCRYPTED)) {
				buffer.Append(ENCRYPTED);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.encryptedField.HasValue ? this.encryptedField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (this.IsPopulated(USAGE)) {
				buffer.Append(USAGE);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.usageField.HasValue ? this.usageField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (this.IsPopulated(VOL_LOGICAL_USAGE)) {
				buffer.Append(VOL_LOGICAL_USAGE);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.vol_logical_usageField.HasValue ? this.vol_logical_usageField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (this.IsPopulated(SNAP_LOGICAL_USAGE)) {
				buffer.Append(SNAP_LOGICAL_USAGE);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.snap_logical_usageField.HasValue ? this.snap_logical_usageField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (this.IsPopulated(VOL_MAPPED_USAGE)) {
				buffer.Append(VOL_MAPPED_USAGE);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.vol_mapped_usageField.HasValue ? this.vol_mapped_usageField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (this.IsPopulated(LOGICAL_DEDUPE_USAGE)) {
				buffer.Append(LOGICAL_DEDUPE_USAGE);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.logical_dedupe_usageField.HasValue ? this.logical_dedupe_usageField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (this.IsPopulated(PHYSICAL_DEDUPE_USAGE)) {
				buffer.Append(PHYSICAL_DEDUPE_USAGE);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.physical_dedupe_usageField.HasValue ? this.physical_dedupe_usageField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (this.IsPopulated(SAVINGS_COMPRESSION)) {
				buffer.Append(SAVINGS_COMPRESSION);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.savings_compressionField.HasValue ? this.savings_compressionField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (this.IsPopulated(SAVINGS_DEDUPE)) {
				buffer.Append(SAVINGS_DEDUPE);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.savings_dedupeField.HasValue ? this.savings_dedupeField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (this.IsPopulated(SAVINGS_CLONE)) {
				buffer.Append(SAVINGS_CLONE);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.savings_cloneField.HasValue ? this.savings_cloneField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (this.IsPopulated(COMPRESSED_USAGE_BYTES)) {
				buffer.Append(COMPRESSED_USAGE_BYTES);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.compressed_usage_bytesField.HasValue ? this.compressed_usage_bytesField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (this.IsPopulated(UNCOMPRESSED_USAGE_BYTES)) {
				buffer.Append(UNCOMPRESSED_USAGE_BYTES);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.uncompressed_usage_bytesField.HasValue ? this.uncompressed_usage_bytesField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (this.IsPopulated(COMPRESSION_RATIO)) {
				buffer.Append(COMPRESSION_RATIO);
				buffer.Append(StringConstants.STR_equal);
				// Double.ToString uses the current culture's number format, so the decimal mark in
				// the printed ratio depends on the running thread's culture.
				buffer.Append(this.compression_ratioField.HasValue ? this.compression_ratioField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (this.IsPopulated(DEDUPE_RATIO)) {
				buffer.Append(DEDUPE_RATIO);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.dedupe_ratioField.HasValue ? this.dedupe_ratioField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			// Unlike every earlier entry, clone_ratio gets no separator after it. The text
			// therefore ends without a separator only when this key is populated; otherwise it
			// ends with the separator left by the last populated field before it.
			if (this.IsPopulated(CLONE_RATIO)) {
				buffer.Append(CLONE_RATIO);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.clone_ratioField.HasValue ? this.clone_ratioField.ToString() : StringConstants.STR_null);
			}
			// Returns the same buffer that was passed in, now extended.
			return buffer;
		}

	}
}
