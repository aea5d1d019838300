/*
 * Holds one pool record as 47 nullable fields, which XmlSerializer attributes map to XML elements,
 * behind properties that guard every read and write. Each getter passes the field's name constant
 * to IsPopulated and throws MissingFieldException with that name when the check fails. Each setter
 * asks IsImmutable first and throws ImmutableObjectException naming Pool when it is true. The
 * constructors, Equals, GetHashCode and appendFields skip those property guards and work on the
 * backing fields directly. One field order, Order 0 to 46, runs through the constructor
 * parameters, the XmlElement attributes, Equals, the hash, appendFields and the name constants.
 */
using System;using System.Collections;using System.Collections.Generic;using System.Xml;using System.Text;using System.Xml.Serialization;using System.Linq;namespace PelreRix.WS.V1 {
/// <summary>
/// Represents a pool of arrays configured to work together to provide storage protection.
/// </summary>
[System.SerializableAttribute()] public class Pool : GroupMgmtObject {
/// <summary>
/// XmlSerializer needs a public parameterless constructor to create the object before it fills it
/// from XML. This one sets no field, so every backing field starts as null. Whether each field then
/// counts as populated is decided by IsPopulated, which is not part of this class. Like any C#
/// constructor without an explicit initializer, it runs the base class's parameterless constructor
/// first.
/// </summary>
public Pool() { }
/// <summary>
/// Copies each of the 47 arguments straight into its backing field, in the same sequence as the
/// XmlElement Order values, so positional callers must follow that sequence. Most sizes and counts
/// are long? and all flags are bool?, so two swapped arguments of the same type still compile. The
/// constructor writes the fields rather than the properties, so no IsImmutable check runs here and
/// nulls are stored as given. The five lists are kept by reference, not copied, so later edits to a
/// caller's list show through this object.
/// </summary>
public Pool(string idField, string nameField, string full_nameField, string search_nameField, string descriptionField, long? creation_timeField, long? last_modifiedField, long? capacityField, long? usageField, long? savingsField, long? savings_data_reductionField, long? savings_compressionField, long? savings_dedupeField, long? savings_cloneField, long? savings_vol_thin_provisioningField, long? reserveField, long? unused_reserveField, long? free_spaceField, long? cache_capacityField, long? pinnable_cache_capacityField, long? pinned_cache_capacityField, long? dedupe_capacity_bytesField, long? dedupe_usage_bytesField, double? savings_ratioField, double? data_reduction_ratioField, double? compression_ratioField, double? dedupe_ratioField, double? clone_ratioField, double? vol_thin_provisioning_ratioField, long? snapcoll_countField, long? snap_countField, long? array_countField, long? vol_countField, List<NsArrayDetail> array_listField, List<NsArraySummary> unassigned_array_listField, List<NsVolumeSummary> vol_listField, List<NsPinnedVolumeInfo> pinned_vol_listField, List<NsFolderSummary> folder_listField, bool? forceField, bool? usage_validField, long? uncompressed_vol_usage_bytesField, long? uncompressed_snap_usage_bytesField, bool? all_flashField, bool? dedupe_capableField, bool? dedupe_all_volumes_capableField, bool? dedupe_all_volumesField, bool? is_defaultField) {this.idField = idField;this.nameField = nameField;this.full_nameField = full_nameField;this.search_nameField = search_nameField;this.descriptionField = descriptionField;this.creation_timeField = creation_timeField;this.last_modifiedField = last_modifiedField;this.capacityField = capacityField;this.usageField = usageField;this.savingsField = savingsField;this.savings_data_reductionField = savings_data_reductionField;this.savings_compressionField = savings_compressionField;this.savings_dedupeField = savings_dedupeField;this.savings_cloneField = savings_cloneField;this.savings_vol_thin_provisioningField = savings_vol_thin_provisioningField;this.reserveField = reserveField;this.unused_reserveField = unused_reserveField;this.free_spaceField = free_spaceField;this.cache_capacityField = cache_capacityField;this.pinnable_cache_capacityField = pinnable_cache_capacityField;this.pinned_cache_capacityField = pinned_cache_capacityField;this.dedupe_capacity_bytesField = dedupe_capacity_bytesField;this.dedupe_usage_bytesField = dedupe_usage_bytesField;this.savings_ratioField = savings_ratioField;this.data_reduction_ratioField = data_reduction_ratioField;this.compression_ratioField = compression_ratioField;this.dedupe_ratioField = dedupe_ratioField;this.clone_ratioField = clone_ratioField;this.vol_thin_provisioning_ratioField = vol_thin_provisioning_ratioField;this.snapcoll_countField = snapcoll_countField;this.snap_countField = snap_countField;this.array_countField = array_countField;this.vol_countField = vol_countField;this.array_listField = array_listField;this.unassigned_array_listField = unassigned_array_listField;this.vol_listField = vol_listField;this.pinned_vol_listField = pinned_vol_listField;this.folder_listField = folder_listField;this.forceField = forceField;this.usage_validField = usage_validField;this.uncompressed_vol_usage_bytesField = uncompressed_vol_usage_bytesField;this.uncompressed_snap_usage_bytesField = uncompressed_snap_usage_bytesField;this.all_flashField = all_flashField;this.dedupe_capableField = dedupe_capableField;this.dedupe_all_volumes_capableField = dedupe_all_volumes_capableField;this.dedupe_all_volumesField = dedupe_all_volumesField;this.is_defaultField = is_defaultField; }protected string idField;protected string nameField;protected string full_nameField;protected string search_nameField;protected string descriptionField;protected long? creation_timeField;protected long? last_modifiedField;protected long? capacityField;protected long? usageField;protected long? savingsField;protected long? savings_data_reductionField;protected long? savings_compressionField;protected long? savings_dedupeField;protected long? savings_cloneField;protected long? savings_vol_thin_provisioningField;protected long? reserveField;protected long? unused_reserveField;protected long? free_spaceField;protected long? cache_capacityField;protected long? pinnable_cache_capacityField;protected long? pinned_cache_capacityField;protected long? dedupe_capacity_bytesField;protected long? dedupe_usage_bytesField;protected double? savings_ratioField;protected double? data_reduction_ratioField;protected double? compression_ratioField;protected double? dedupe_ratioField;protected double? clone_ratioField;protected double? vol_thin_provisioning_ratioField;protected long? snapcoll_countField;protected long? snap_countField;protected long? array_countField;protected long? vol_countField;protected List<NsArrayDetail> array_listField;protected List<NsArraySummary> unassigned_array_listField;protected List<NsVolumeSummary> vol_listField;protected List<NsPinnedVolumeInfo> pinned_vol_listField;protected List<NsFolderSummary> folder_listField;protected bool? forceField;protected bool? usage_validField;protected long? uncompressed_vol_usage_bytesField;protected long? uncompressed_snap_usage_bytesField;protected bool? all_flashField;protected bool? dedupe_capableField;protected bool? dedupe_all_volumes_capableField;protected bool? dedupe_all_volumesField;protected bool? is_defaultField;
/// <summary>
/// <para locid="StringConstants.ID_DESC">
/// The unique identifier of the pool.</para>
/// </summary>
[System.Xml.Serialization.XmlElement(ElementName= "id", IsNullable= true, Order = 0)] public string Id { get {if(!this.IsPopulated(ID)) { throw new MissingFieldException(ID); }return idField;} set {if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(Pool).Name);}idField = value;} }
/// <summary>
/// <para locid="StringConstants.NAME_DESC">
/// The display name of the pool.</para>
/// </summary>
[System.Xml.Serialization.XmlElement(ElementName= "name", IsNullable= true, Order = 1)] public string Name { get {if(!this.IsPopulated(NAME)) { throw new MissingFieldException(NAME); }return nameField;} set {if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(Pool).Name);}nameField = value;} }
/// <summary>
/// <para locid="StringConstants.FULL_NAME_DESC">
/// The hierarchical name of the pool composed of the names of each level of this object including this object and separated by the '/' character.</para>
/// </summary>
[System.Xml.Serialization.XmlElement(ElementName= "full_name", IsNullable= true, Order = 2)] public string FullName { get {if(!this.IsPopulated(FULL_NAME)) { throw new MissingFieldException(FULL_NAME); }return full_nameField;} set {if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(Pool).Name);}full_nameField = value;} }
/// <summary>
/// <para locid="StringConstants.SEARCH_NAME_DESC">
/// The name combined with the full name of the pool that can be used as a search string.</para>
/// </summary>
[System.Xml.Serialization.XmlElement(ElementName= "search_name", IsNullable= true, Order = 3)] public string SearchName { get {if(!this.IsPopulated(SEARCH_NAME)) { throw new MissingFieldException(SEARCH_NAME); }return search_nameField;} set {if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(Pool).Name);}search_nameField = value;} }
/// <summary>
/// <para locid="StringConstants.DESCRIPTION_DESC">
/// A description of the pool.</para>
/// </summary>
[System.Xml.Serialization.XmlElement(ElementName= "description", IsNullable= true, Order = 4)] public string Description { get {if(!this.IsPopulated(DESCRIPTION)) { throw new MissingFieldException(DESCRIPTION); }return descriptionField;} set {if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(Pool).Name);}descriptionField = value;} }
/// <summary>
/// <para locid="StringConstants.CREATION_TIME_DESC_ARRAYOBJ">
/// Time when this object was created.</para>
/// </summary>
[System.Xml.Serialization.XmlElement(ElementName= "creation_time", IsNullable= true, Order = 5)] public long? CreationTime { get {if(!this.IsPopulated(CREATION_TIME)) { throw new MissingFieldException(CREATION_TIME); }return creation_timeField;} set {if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(Pool).Name);}creation_timeField = value;} }
/// <summary>
/// <para locid="StringConstants.LAST_MODIFIED_DESC_ARRAYOBJ">
/// Time when any values in this object were most recently modified. Can be used in conjunction with query filters to detcet modifications in an object's state.</para>
/// </summary>
[System.Xml.Serialization.XmlElement(ElementName= "last_modified", IsNullable= true, Order = 6)] public long? LastModified { get {if(!this.IsPopulated(LAST_MODIFIED)) { throw new MissingFieldException(LAST_MODIFIED); }return last_modifiedField;} set {if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(Pool).Name);}last_modifiedField = value;} }
/// <summary>
/// <para locid="StringConstants.CAPACITY_DESC">
/// Total capacity in bytes.</para>
/// </summary>
[System.Xml.Serialization.XmlElement(ElementName= "capacity", IsNullable= true, Order = 7)] public long? Capacity { get {if(!this.IsPopulated(CAPACITY)) { throw new MissingFieldException(CAPACITY); }return capacityField;} set {if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(Pool).Name);}capacityField = value;} }
/// <summary>
/// <para locid="StringConstants.USAGE_DESC">
/// Total usage in bytes.</para>
/// </summary>
[System.Xml.Serialization.XmlElement(ElementName= "usage", IsNullable= true, Order = 8)] public long? Usage { get {if(!this.IsPopulated(USAGE)) { throw new MissingFieldException(USAGE); }return usageField;} set {if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(Pool).Name);}usageField = value;} }
/// <summary>
/// <para locid="StringConstants.SAVINGS_DESC">
/// Total savings in bytes.</para>
/// </summary>
[System.Xml.Serialization.XmlElement(ElementName= "savings", IsNullable= true, Order = 9)] public long? Savings { get {if(!this.IsPopulated(SAVINGS)) { throw new MissingFieldException(SAVINGS); }return savingsField;} set {if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(Pool).Name);}savingsField = value;} }
/// <summary>
/// <para locid="StringConstants.SAVINGS_DATA_REDUCTION_DESC">
/// Savings in bytes.</para>
/// </summary>
[System.Xml.Serialization.XmlElement(ElementName= "savings_data_reduction", IsNullable= true, Order = 10)] public long? SavingsDataReduction { get {if(!this.IsPopulated(SAVINGS_DATA_REDUCTION)) { throw new MissingFieldException(SAVINGS_DATA_REDUCTION); }return savings_data_reductionField;} set {if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(Pool).Name);}savings_data_reductionField = value;} }
/// <summary>
/// <para locid="StringConstants.SAVINGS_COMPRESSION_DESC">
/// Savings in bytes due to compression.</para>
/// </summary>
[System.Xml.Serialization.XmlElement(ElementName= "savings_compression", IsNullable= true, Order = 11)] public long? SavingsCompression { get {if(!this.IsPopulated(SAVINGS_COMPRESSION)) { throw new MissingFieldException(SAVINGS_COMPRESSION); }return savings_compressionField;} set {if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(Pool).Name);}savings_compressionField = value;} }
/// <summary>
/// <para locid="StringConstants.SAVINGS_DEDUPE_DESC">
/// Savings in bytes due to deduplication.</para>
/// </summary>
[System.Xml.Serialization.XmlElement(ElementName= "savings_dedupe", IsNullable= true, Order = 12)] public long? SavingsDedupe { get {if(!this.IsPopulated(SAVINGS_DEDUPE)) { throw new MissingFieldException(SAVINGS_DEDUPE); }return savings_dedupeField;} set {if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(Pool).Name);}savings_dedupeField = value;} }
/// <summary>
/// <para locid="StringConstants.SAVINGS_CLONE_DESC">
/// Savings in bytes due to cloning.</para>
/// </summary>
[System.Xml.Serialization.XmlElement(ElementName= "savings_clone", IsNullable= true, Order = 13)] public long? SavingsClone { get {if(!this.IsPopulated(SAVINGS_CLONE)) { throw new MissingFieldException(SAVINGS_CLONE); }return savings_cloneField;} set {if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(Pool).Name);}savings_cloneField = value;} }
/// <summary>
/// <para locid="StringConstants.SAVINGS_VOL_THIN_PROVISIONING_DESC">
/// Savings in bytes due to thin provisioning feature.</para>
/// </summary>
[System.Xml.Serialization.XmlElement(ElementName= "savings_vol_thin_provisioning", IsNullable= true, Order = 14)] public long? SavingsVolThinProvisioning { get {if(!this.IsPopulated(SAVINGS_VOL_THIN_PROVISIONING)) { throw new MissingFieldException(SAVINGS_VOL_THIN_PROVISIONING); }return savings_vol_thin_provisioningField;} set {if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(Pool).Name);}savings_vol_thin_provisioningField = value;} }
/// <summary>
/// <para locid="StringConstants.RESERVE_DESC">
/// Total amount of capacity in bytes reserved for use on volume snapshots.</para>
/// </summary>
[System.Xml.Serialization.XmlElement(ElementName= "reserve", IsNullable= true, Order = 15)] public long? Reserve { get {if(!this.IsPopulated(RESERVE)) { throw new MissingFieldException(RESERVE); }return reserveField;} set {if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(Pool).Name);}reserveField = value;} }
/// <summary>
/// <para locid="StringConstants.UNUSED_RESERVE_DESC">
/// Free space within the reserved capacity set aside for volume snapshots, measured in bytes.</para>
/// </summary>
[System.Xml.Serialization.XmlElement(ElementName= "unused_reserve", IsNullable= true, Order = 16)] public long? UnusedReserve { get {if(!this.IsPopulated(UNUSED_RESERVE)) { throw new MissingFieldException(UNUSED_RESERVE); }return unused_reserveField;} set {if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(Pool).Name);}unused_reserveField = value;} }
/// <summary>
/// <para locid="StringConstants.FREE_SPACE_DESC">
/// Total usable free space remaining in bytes. Used for volumes and volume snapshots.</para>
/// </summary>
[System.Xml.Serialization.XmlElement(ElementName= "free_space", IsNullable= true, Order = 17)] public long? FreeSpace { get {if(!this.IsPopulated(FREE_SPACE)) { throw new MissingFieldException(FREE_SPACE); }return free_spaceField;} set {if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(Pool).Name);}free_spaceField = value;} }
/// <summary>
/// <para locid="StringConstants.CACHE_CAPACITY_DESC">
/// Total usable cache capacity in bytes.</para>
/// </summary>
[System.Xml.Serialization.XmlElement(ElementName= "cache_capacity", IsNullable= true, Order = 18)] public long? CacheCapacity { get {if(!this.IsPopulated(CACHE_CAPACITY)) { throw new MissingFieldException(CACHE_CAPACITY); }return cache_capacityField;} set {if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(Pool).Name);}cache_capacityField = value;} }
/// <summary>
/// <para locid="StringConstants.PINNABLE_CACHE_CAPACITY_DESC">
/// Total cache capacity in bytes that can be used for pinning volumes.</para>
/// </summary>
[System.Xml.Serialization.XmlElement(ElementName= "pinnable_cache_capacity", IsNullable= true, Order = 19)] public long? PinnableCacheCapacity { get {if(!this.IsPopulated(PINNABLE_CACHE_CAPACITY)) { throw new MissingFieldException(PINNABLE_CACHE_CAPACITY); }return pinnable_cache_capacityField;} set {if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(Pool).Name);}pinnable_cache_capacityField = value;} }
/// <summary>
/// <para locid="StringConstants.PINNED_CACHE_CAPACITY_DESC">
/// Total cache capacity in bytes used for pinning volumes.</para>
/// </summary>
[System.Xml.Serialization.XmlElement(ElementName= "pinned_cache_capacity", IsNullable= true, Order = 20)] public long? PinnedCacheCapacity { get {if(!this.IsPopulated(PINNED_CACHE_CAPACITY)) { throw new MissingFieldException(PINNED_CACHE_CAPACITY); }return pinned_cache_capacityField;} set {if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(Pool).Name);}pinned_cache_capacityField = value;} }
/// <summary>
/// <para locid="StringConstants.DEDUPE_CAPACITY_BYTES_DESC">
/// Usable deduplication capacity in bytes.</para>
/// </summary>
[System.Xml.Serialization.XmlElement(ElementName= "dedupe_capacity_bytes", IsNullable= true, Order = 21)] public long? DedupeCapacityBytes { get {if(!this.IsPopulated(DEDUPE_CAPACITY_BYTES)) { throw new MissingFieldException(DEDUPE_CAPACITY_BYTES); }return dedupe_capacity_bytesField;} set {if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(Pool).Name);}dedupe_capacity_bytesField = value;} }
/// <summary>
/// <para locid="StringConstants.DEDUPE_USAGE_BYTES_DESC">
/// Deduplication usage in bytes.</para>
/// </summary>
[System.Xml.Serialization.XmlElement(ElementName= "dedupe_usage_bytes", IsNullable= true, Order = 22)] public long? DedupeUsageBytes { get {if(!this.IsPopulated(DEDUPE_USAGE_BYTES)) { throw new MissingFieldException(DEDUPE_USAGE_BYTES); }return dedupe_usage_bytesField;} set {if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(Pool).Name);}dedupe_usage_bytesField = value;} }
/// <summary>
/// <para locid="StringConstants.SAVINGS_RATIO_DESC">
/// Total savings ratio, calculated as savings / usage.</para>
/// </summary>
[System.Xml.Serialization.XmlElement(ElementName= "savings_ratio", IsNullable= true, Order = 23)] public double? SavingsRatio { get {if(!this.IsPopulated(SAVINGS_RATIO)) { throw new MissingFieldException(SAVINGS_RATIO); }return savings_ratioField;} set {if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(Pool).Name);}savings_ratioField = value;} }
/// <summary>
/// <para locid="StringConstants.DATA_REDUCTION_RATIO_DESC">
/// Data reduction savings ratio, calculated as savings / usage.</para>
/// </summary>
[System.Xml.Serialization.XmlElement(ElementName= "data_reduction_ratio", IsNullable= true, Order = 24)] public double? DataReductionRatio { get {if(!this.IsPopulated(DATA_REDUCTION_RATIO)) { throw new MissingFieldException(DATA_REDUCTION_RATIO); }return data_reduction_ratioField;} set {if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(Pool).Name);}data_reduction_ratioField = value;} }
/// <summary>
/// <para locid="StringConstants.COMPRESSION_RATIO_DESC">
/// Compression savings ratio, calculated as savings / usage.</para>
/// </summary>
[System.Xml.Serialization.XmlElement(ElementName= "compression_ratio", IsNullable= true, Order = 25)] public double? CompressionRatio { get {if(!this.IsPopulated(COMPRESSION_RATIO)) { throw new MissingFieldException(COMPRESSION_RATIO); }return compression_ratioField;} set {if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(Pool).Name);}compression_ratioField = value;} }
/// <summary>
/// <para locid="StringConstants.DEDUPE_RATIO_DESC">
/// Deduplication savings ratio as: (savings due to deduplication + cloning) / capacity consumed by deduplication.</para>
/// </summary>
[System.Xml.Serialization.XmlElement(ElementName= "dedupe_ratio", IsNullable= true, Order = 26)] public double? DedupeRatio { get {if(!this.IsPopulated(DEDUPE_RATIO)) { throw new MissingFieldException(DEDUPE_RATIO); }return dedupe_ratioField;} set {if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(Pool).Name);}dedupe_ratioField = value;} }
/// <summary>
/// <para locid="StringConstants.CLONE_RATIO_DESC">
/// Clone savings ratio calculated as savings / usage.</para>
/// </summary>
[System.Xml.Serialization.XmlElement(ElementName= "clone_ratio", IsNullable= true, Order = 27)] public double? CloneRatio { get {if(!this.IsPopulated(CLONE_RATIO)) { throw new MissingFieldException(CLONE_RATIO); }return clone_ratioField;} set {if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(Pool).Name);}clone_ratioField = value;} }
/// <summary>
/// <para locid="StringConstants.VOL_THIN_PROVISIONING_RATIO_DESC">
/// Percentage representing the amount of storage space that would be saved if the volume was completely filled.</para>
/// </summary>
[System.Xml.Serialization.XmlElement(ElementName= "vol_thin_provisioning_ratio", IsNullable= true, Order = 28)] public double? VolThinProvisioningRatio { get {if(!this.IsPopulated(VOL_THIN_PROVISIONING_RATIO)) { throw new MissingFieldException(VOL_THIN_PROVISIONING_RATIO); }return vol_thin_provisioning_ratioField;} set {if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(Pool).Name);}vol_thin_provisioning_ratioField = value;} }
/// <summary>
/// <para locid="StringConstants.SNAPCOLL_COUNT_DESC">
/// Number of snapshot collections associated with this pool.</para>
/// </summary>
[System.Xml.Serialization.XmlElement(ElementName= "snapcoll_count", IsNullable= true, Order = 29)] public long? SnapcollCount { get {if(!this.IsPopulated(SNAPCOLL_COUNT)) { throw new MissingFieldException(SNAPCOLL_COUNT); }return snapcoll_countField;} set {if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(Pool).Name);}snapcoll_countField = value;} }
/// <summary>
/// <para locid="StringConstants.SNAP_COUNT_DESC">
/// Number of snapshots associated with this pool.</para>
/// </summary>
[System.Xml.Serialization.XmlElement(ElementName= "snap_count", IsNullable= true, Order = 30)] public long? SnapCount { get {if(!this.IsPopulated(SNAP_COUNT)) { throw new MissingFieldException(SNAP_COUNT); }return snap_countField;} set {if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(Pool).Name);}snap_countField = value;} }
/// <summary>
/// <para locid="StringConstants.ARRAY_COUNT_DESC">
/// Number of arrays that are part of this pool</para>
/// </summary>
[System.Xml.Serialization.XmlElement(ElementName= "array_count", IsNullable= true, Order = 31)] public long? ArrayCount { get {if(!this.IsPopulated(ARRAY_COUNT)) { throw new MissingFieldException(ARRAY_COUNT); }return array_countField;} set {if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(Pool).Name);}array_countField = value;} }
/// <summary>
/// <para locid="StringConstants.VOL_COUNT_DESC">
/// Number of volumes that live in this pool</para>
/// </summary>
[System.Xml.Serialization.XmlElement(ElementName= "vol_count", IsNullable= true, Order = 32)] public long? VolCount { get {if(!this.IsPopulated(VOL_COUNT)) { throw new MissingFieldException(VOL_COUNT); }return vol_countField;} set {if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(Pool).Name);}vol_countField = value;} }
/// <summary>
/// <para locid="StringConstants.ARRAY_LIST_DESC_POOLSUMMARY1">
/// List of arrays which are part of this pool. Field is absent if empty list.</para>
/// </summary>
[System.Xml.Serialization.XmlElement(ElementName= "array_list", IsNullable= true, Order = 33)] public List<NsArrayDetail> ArrayList { get {if(!this.IsPopulated(ARRAY_LIST)) { throw new MissingFieldException(ARRAY_LIST); }return array_listField;} set {if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(Pool).Name);}array_listField = value;} }
/// <summary>
/// <para locid="StringConstants.UNASSIGNED_ARRAY_LIST_DESC_POOLSUMMARY1">
/// List of arrays which are not assigned to this pool. Arrays belong to a group but not to any pool. Field is absent if empty list.</para>
/// </summary>
[System.Xml.Serialization.XmlElement(ElementName= "unassigned_array_list", IsNullable= true, Order = 34)] public List<NsArraySummary> UnassignedArrayList { get {if(!this.IsPopulated(UNASSIGNED_ARRAY_LIST)) { throw new MissingFieldException(UNASSIGNED_ARRAY_LIST); }return unassigned_array_listField;} set {if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(Pool).Name);}unassigned_array_listField = value;} }
/// <summary>
/// <para locid="StringConstants.VOL_LIST_DESC_POOLSUMMARY1">
/// List of volumes which are part of this pool. Field is absent if empty list.</para>
/// </summary>
[System.Xml.Serialization.XmlElement(ElementName= "vol_list", IsNullable= true, Order = 35)] public List<NsVolumeSummary> VolList { get {if(!this.IsPopulated(VOL_LIST)) { throw new MissingFieldException(VOL_LIST); }return vol_listField;} set {if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(Pool).Name);}vol_listField = value;} }
/// <summary>
/// <para locid="StringConstants.PINNED_VOL_LIST_DESC_POOLSUMMARY1">
/// List of volumes which are pinned in this pool cache. Field is absent if empty list.</para>
/// </summary>
[System.Xml.Serialization.XmlElement(ElementName= "pinned_vol_list", IsNullable= true, Order = 36)] public List<NsPinnedVolumeInfo> PinnedVolList { get {if(!this.IsPopulated(PINNED_VOL_LIST)) { throw new MissingFieldException(PINNED_VOL_LIST); }return pinned_vol_listField;} set {if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(Pool).Name);}pinned_vol_listField = value;} }
/// <summary>
/// <para locid="StringConstants.FOLDER_LIST_DESC_POOLSUMMARY1">
/// List of folder summary objects. Field is absent if empty list.</para>
/// </summary>
[System.Xml.Serialization.XmlElement(ElementName= "folder_list", IsNullable= true, Order = 37)] public List<NsFolderSummary> FolderList { get {if(!this.IsPopulated(FOLDER_LIST)) { throw new MissingFieldException(FOLDER_LIST); }return folder_listField;} set {if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(Pool).Name);}folder_listField = value;} }
/// <summary>
/// Force has no summary of its own but follows the same pattern as every property in the class. The
/// getter passes FORCE to IsPopulated and throws MissingFieldException with that name when the
/// check fails. The setter throws ImmutableObjectException with the text Pool when IsImmutable is
/// true, and otherwise stores the value. IsNullable = true makes XmlSerializer write a null as an
/// element marked xsi:nil rather than leaving it out. Order = 38 places force between folder_list
/// and usage_valid in the XML.
/// </summary>
[System.Xml.Serialization.XmlElement(ElementName= "force", IsNullable= true, Order = 38)] public bool? Force { get {if(!this.IsPopulated(FORCE)) { throw new MissingFieldException(FORCE); }return forceField;} set {if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(Pool).Name);}forceField = value;} }
/// <summary>
/// <para locid="StringConstants.USAGE_VALID_DESC">
/// Indicates if usage stats are currently valid</para>
/// </summary>
[System.Xml.Serialization.XmlElement(ElementName= "usage_valid", IsNullable= true, Order = 39)] public bool? UsageValid { get {if(!this.IsPopulated(USAGE_VALID)) { throw new MissingFieldException(USAGE_VALID); }return usage_validField;} set {if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(Pool).Name);}usage_validField = value;} }
/// <summary>
/// <para locid="StringConstants.UNCOMPRESSED_VOL_USAGE_BYTES_DESC">
/// Usage of volumes after deduplication but before compression, measured in bytes.</para>
/// </summary>
[System.Xml.Serialization.XmlElement(ElementName= "uncompressed_vol_usage_bytes", IsNullable= true, Order = 40)] public long? UncompressedVolUsageBytes { get {if(!this.IsPopulated(UNCOMPRESSED_VOL_USAGE_BYTES)) { throw new MissingFieldException(UNCOMPRESSED_VOL_USAGE_BYTES); }return uncompressed_vol_usage_bytesField;} set {if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(Pool).Name);}uncompressed_vol_usage_bytesField = value;} }
/// <summary>
/// <para locid="StringConstants.UNCOMPRESSED_SNAP_USAGE_BYTES_DESC">
/// Usage of snapshots after deduplication but before compression, measured in bytes.</para>
/// </summary>
[System.Xml.Serialization.XmlElement(ElementName= "uncompressed_snap_usage_bytes", IsNullable= true, Order = 41)] public long? UncompressedSnapUsageBytes { get {if(!this.IsPopulated(UNCOMPRESSED_SNAP_USAGE_BYTES)) { throw new MissingFieldException(UNCOMPRESSED_SNAP_USAGE_BYTES); }return uncompressed_snap_usage_bytesField;} set {if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(Pool).Name);}uncompressed_snap_usage_bytesField = value;} }
/// <summary>
/// <para locid="StringConstants.ALL_FLASH_DESC">
/// Indicates if pool is composed entirely of flash arrays.</para>
/// </summary>
[System.Xml.Serialization.XmlElement(ElementName= "all_flash", IsNullable= true, Order = 42)] public bool? AllFlash { get {if(!this.IsPopulated(ALL_FLASH)) { throw new MissingFieldException(ALL_FLASH); }return all_flashField;} set {if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(Pool).Name);}all_flashField = value;} }
/// <summary>
/// DedupeCapable sits at Order 43, right after all_flash. Like the other flags it is a bool?, so a
/// read can return true, false or null. A stored null is returned normally, while an unpopulated
/// field throws instead. Nothing in this class ties this flag to DedupeAllVolumes or
/// DedupeAllVolumesCapable; each of the three is stored, compared and printed on its own.
/// </summary>
[System.Xml.Serialization.XmlElement(ElementName= "dedupe_capable", IsNullable= true, Order = 43)] public bool? DedupeCapable { get {if(!this.IsPopulated(DEDUPE_CAPABLE)) { throw new MissingFieldException(DEDUPE_CAPABLE); }return dedupe_capableField;} set {if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(Pool).Name);}dedupe_capableField = value;} }
/// <summary>
/// DedupeAllVolumesCapable, at Order 44, is also stored independently. The class never works it out
/// from the arrays in ArrayList, so it holds whatever the constructor, a setter or XML reading last
/// put there. Its constant DEDUPE_ALL_VOLUMES_CAPABLE is the key for the population check and the
/// label appendFields prints, while the attribute spells the XML element name separately.
/// </summary>
[System.Xml.Serialization.XmlElement(ElementName= "dedupe_all_volumes_capable", IsNullable= true, Order = 44)] public bool? DedupeAllVolumesCapable { get {if(!this.IsPopulated(DEDUPE_ALL_VOLUMES_CAPABLE)) { throw new MissingFieldException(DEDUPE_ALL_VOLUMES_CAPABLE); }return dedupe_all_volumes_capableField;} set {if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(Pool).Name);}dedupe_all_volumes_capableField = value;} }
/// <summary>
/// <para locid="StringConstants.DEDUPE_ALL_VOLUMES_DESC">
/// Whether deduplication is enabled for all volumes in the pool. Note that deduplication can be per volume only if all the arrays in the pool support deduplication.</para>
/// </summary>
[System.Xml.Serialization.XmlElement(ElementName= "dedupe_all_volumes", IsNullable= true, Order = 45)] public bool? DedupeAllVolumes { get {if(!this.IsPopulated(DEDUPE_ALL_VOLUMES)) { throw new MissingFieldException(DEDUPE_ALL_VOLUMES); }return dedupe_all_volumesField;} set {if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(Pool).Name);}dedupe_all_volumesField = value;} }
/// <summary>
/// <para locid="StringConstants.IS_DEFAULT_DESC">
/// Whether the pool is the default pool for the group to which it belongs.</para>
/// </summary>
[System.Xml.Serialization.XmlElement(ElementName= "is_default", IsNullable= true, Order = 46)] public bool? IsDefault { get {if(!this.IsPopulated(IS_DEFAULT)) { throw new MissingFieldException(IS_DEFAULT); }return is_defaultField;} set {if(this.IsImmutable()) { throw new ImmutableObjectException(typeof(Pool).Name);}is_defaultField = value;} }
#region Equality Methods
/// <summary>
/// Determines whether the specified object is equal to the current object.
/// </summary>
/// <param name="thatobject">The object to compare with the current object.</param>
/// <returns>True of the specified object is equal to this current object; false otherwise.</returns>
public override bool Equals(object thatobject)
{
    // Null object is not equal
    // Check for same dynamic type
    if (thatobject == null || GetType() != thatobject.GetType())
    {
        // A null argument, or one whose runtime type is not exactly Pool, gives false. GetType is
        // compared exactly rather than with an is test, so a subclass of Pool never equals a plain
        // Pool, even with identical field values. This also keeps a.Equals(b) and b.Equals(a) in
        // agreement.
        return false;
    }
    // The cast cannot fail, because the exact type check above has already passed. Only the fields
    // declared in Pool are compared below; there is no base.Equals call, so nothing held by
    // GroupMgmtObject affects the result. No check here consults IsPopulated, so a field that
    // holds null but is populated on one record matches a field that is unpopulated and null on
    // the other.
    Pool thatvalue = (Pool)thatobject;


    // Equals reads the backing fields, not the public getters, so a field unpopulated on either
    // record does not throw. Checks stop at the first difference.
    if (!CompareBaseTypes(this.idField, thatvalue.idField))
    {
        // Each check returns false at the first mismatch. If the id values differ, none of the
        // other 46 fields is passed to a comparison helper.
        return false;
    }
    if (!CompareBaseTypes(this.nameField, thatvalue.nameField))
    {
        return false;
    }
    // full_name and search_name are compared as stored strings. The class never rebuilds them from
    // Name, so two records with equal names but different full_name text are unequal.
    if (!CompareBaseTypes(this.full_nameField, thatvalue.full_nameField))
    {
        return false;
    }
    if (!CompareBaseTypes(this.search_nameField, thatvalue.search_nameField))
    {
        return false;
    }
    if (!CompareBaseTypes(this.descriptionField, thatvalue.descriptionField))
    {
        return false;
    }
    // Equality covers the whole record, not just the id. Two Pool objects with the same Id but
    // different creation_time or last_modified values compare unequal, even when every size and
    // flag matches.
    if (!CompareBaseTypes(this.creation_timeField, thatvalue.creation_timeField))
    {
        return false;
    }
    if (!CompareBaseTypes(this.last_modifiedField, thatvalue.last_modifiedField))
    {
        return false;
    }
    // The byte totals from here on are independent long? values. Equals does not check that usage
    // fits within capacity or that free_space agrees with the other totals; it only compares each
    // value with the same field of the other record.
    if (!CompareBaseTypes(this.capacityField, thatvalue.capacityField))
    {
        return false;
    }
    if (!CompareBaseTypes(this.usageField, thatvalue.usageField))
    {
        return false;
    }
    if (!CompareBaseTypes(this.savingsField, thatvalue.savingsField))
    {
        return false;
    }
    if (!CompareBaseTypes(this.savings_data_reductionField, thatvalue.savings_data_reductionField))
    {
        return false;
    }
    if (!CompareBaseTypes(this.savings_compressionField, thatvalue.savings_compressionField))
    {
        return false;
    }
    if (!CompareBaseTypes(this.savings_dedupeField, thatvalue.savings_dedupeField))
    {
        return false;
    }
    if (!CompareBaseTypes(this.savings_cloneField, thatvalue.savings_cloneField))
    {
        return false;
    }
    if (!CompareBaseTypes(this.savings_vol_thin_provisioningField, thatvalue.savings_vol_thin_provisioningField))
    {
        return false;
    }
    if (!CompareBaseTypes(this.reserveField, thatvalue.reserveField))
    {
        return false;
    }
    if (!CompareBaseTypes(this.unused_reserveField, thatvalue.unused_reserveField))
    {
        return false;
    }
    if (!CompareBaseTypes(this.free_spaceField, thatvalue.free_spaceField))
    {
        return false;
    }
    if (!CompareBaseTypes(this.cache_capacityField, thatvalue.cache_capacityField))
    {
        return false;
    }
    if (!CompareBaseTypes(this.pinnable_cache_capacityField, thatvalue.pinnable_cache_capacityField))
    {
        return false;
    }
    if (!CompareBaseTypes(this.pinned_cache_capacityField, thatvalue.pinned_cache_capacityField))
    {
        return false;
    }
    if (!CompareBaseTypes(this.dedupe_capacity_bytesField, thatvalue.dedupe_capacity_bytesField))
    {
        return false;
    }
    if (!CompareBaseTypes(this.dedupe_usage_bytesField, thatvalue.dedupe_usage_bytesField))
    {
        return false;
    }
    // The six ratio fields are double? values passed to CompareBaseTypes like the rest. Reordering
    // any of these checks would not change the result, only which difference ends the scan first.
    if (!CompareBaseTypes(this.savings_ratioField, thatvalue.savings_ratioField))
    {
        return false;
    }
    if (!CompareBaseTypes(this.data_reduction_ratioField, thatvalue.data_reduction_ratioField))
    {
        return false;
    }
    if (!CompareBaseTypes(this.compression_ratioField, thatvalue.compression_ratioField))
    {
        return false;
    }
    if (!CompareBaseTypes(this.dedupe_ratioField, thatvalue.dedupe_ratioField))
    {
        return false;
    }
    if (!CompareBaseTypes(this.clone_ratioField, thatvalue.clone_ratioField))
    {
        return false;
    }
    if (!CompareBaseTypes(this.vol_thin_provisioning_ratioField, thatvalue.vol_thin_provisioning_ratioField))
    {
        return false;
    }
    if (!CompareBaseTypes(this.snapcoll_countField, thatvalue.snapcoll_countField))
    {
        return false;
    }
    if (!CompareBaseTypes(this.snap_countField, thatvalue.snap_countField))
    {
        return false;
    }
    if (!CompareBaseTypes(this.array_countField, thatvalue.array_countField))
    {
        return false;
    }
    if (!CompareBaseTypes(this.vol_countField, thatvalue.vol_countField))
    {
        return false;
    }
    // The five list fields go through CompareListType, with the element type given explicitly,
    // instead of CompareBaseTypes. Whatever that helper decides for two lists, GetHashCode must
    // agree with it, because the hash uses ListCountHash for these same five fields rather than
    // the lists themselves. Two lists that CompareListType calls equal must therefore give equal
    // ListCountHash results.
    if (!CompareListType<NsArrayDetail>(this.array_listField, thatvalue.array_listField))
    {
        return false;
    }
    if (!CompareListType<NsArraySummary>(this.unassigned_array_listField, thatvalue.unassigned_array_listField))
    {
        return false;
    }
    if (!CompareListType<NsVolumeSummary>(this.vol_listField, thatvalue.vol_listField))
    {
        return false;
    }
    if (!CompareListType<NsPinnedVolumeInfo>(this.pinned_vol_listField, thatvalue.pinned_vol_listField))
    {
        return false;
    }
    if (!CompareListType<NsFolderSummary>(this.folder_listField, thatvalue.folder_listField))
    {
        return false;
    }
    // force is compared right after the lists, matching its place at Order 38. It gets the same
    // treatment as the data fields, even though the class gives it no description.
    if (!CompareBaseTypes(this.forceField, thatvalue.forceField))
    {
        return false;
    }
    if (!CompareBaseTypes(this.usage_validField, thatvalue.usage_validField))
    {
        return false;
    }
    if (!CompareBaseTypes(this.uncompressed_vol_usage_bytesField, thatvalue.uncompressed_vol_usage_bytesField))
    {
        return false;
    }
    if (!CompareBaseTypes(this.uncompressed_snap_usage_bytesField, thatvalue.uncompressed_snap_usage_bytesField))
    {
        return false;
    }
    // all_flash is compared as stored and is never recomputed from ArrayList. Two records whose
    // array lists compare equal but whose all_flash values differ are therefore unequal.
    if (!CompareBaseTypes(this.all_flashField, thatvalue.all_flashField))
    {
        return false;
    }
    if (!CompareBaseTypes(this.dedupe_capableField, thatvalue.dedupe_capableField))
    {
        return false;
    }
    if (!CompareBaseTypes(this.dedupe_all_volumes_capableField, thatvalue.dedupe_all_volumes_capableField))
    {
        return false;
    }
    if (!CompareBaseTypes(this.dedupe_all_volumesField, thatvalue.dedupe_all_volumesField))
    {
        return false;
    }
    // is_default is the last check, as it is the last member of the hash. A field added to the
    // hash but not checked here would let records that Equals calls equal produce different hash
    // codes. Every setter changes a field the hash reads, so a Pool used as a dictionary key or
    // held in a HashSet must not be changed while stored there, or later lookups will miss it.
    if (!CompareBaseTypes(this.is_defaultField, thatvalue.is_defaultField))
    {
        return false;
    }
    // Every one of the 47 fields matched.
    return true;
}

/// <summary>
/// Hash function
/// </summary>
/// <returns>Hash code</returns>
public override int GetHashCode()
{
    // The hash reads the backing fields directly, so it never checks population and never throws.
    // Each list field adds its element count, not its reference.
    return new { idField, nameField, full_nameField, search_nameField, descriptionField, creation_timeField, last_modifiedField, capacityField, usageField, savingsField, savings_data_reductionField, savings_compressionField, savings_dedupeField, savings_cloneField, savings_vol_thin_provisioningField, reserveField, unused_reserveField, free_spaceField, cache_capacityField, pinnable_cache_capacityField, pinned_cache_capacityField, dedupe_capacity_bytesField, dedupe_usage_bytesField, savings_ratioField, data_reduction_ratioField, compression_ratioField, dedupe_ratioField, clone_ratioField, vol_thin_provisioning_ratioField, snapcoll_countField, snap_countField, array_countField, vol_countField, array_listField = ListCountHash(array_listField), unassigned_array_listField = ListCountHash(unassigned_array_listField), vol_listField = ListCountHash(vol_listField), pinned_vol_listField = ListCountHash(pinned_vol_listField), folder_listField = ListCountHash(folder_listField), forceField, usage_validField, uncompressed_vol_usage_bytesField, uncompressed_snap_usage_bytesField, all_flashField, dedupe_capableField, dedupe_all_volumes_capableField, dedupe_all_volumesField, is_defaultField }.GetHashCode(); }

#endregion

/// <summary>
/// To string
/// </summary>
/// <returns>This object in string format.</returns>
public override string ToString()
{
    // The buffer starts empty and only appendFields writes to it. A Pool with no populated field
    // therefore prints as an empty string.
    StringBuilder buffer = new StringBuilder();
    // StringConstants.STR_COMMA is passed as the separator, so all populated fields come out on
    // one line rather than one per line. For example, with only id holding p1 and is_default
    // holding true populated, the text is id, STR_equal, p1, STR_COMMA, is_default, STR_equal,
    // True.
    appendFields(buffer, StringConstants.STR_COMMA);
    // Nothing is cached. Each call rebuilds the text from the current field values, so it reflects
    // any setter calls made since the previous call.
    return buffer.ToString();
}

/// <summary>
/// Render display of populated fields within this object, one per line.
/// </summary>
/// <param name="buffer">The existing <see cref="StringBuilder"/> object to which this method will append display lines.</param>
/// <param name="FieldSeparator">The end-of-line string, typically given as <see cref="System.Environment.NewLine"/>.</param>
/// <returns>The provided <see cref="StringBuilder"/> object with appended lines showing the values of populated fields within this object.</returns>
private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
{
    // Each block writes a field only when IsPopulated accepts its name constant. Unpopulated
    // fields are skipped without error, whereas the getters would throw. Values come from the
    // backing fields rather than the properties, and the blocks run in the same sequence as the
    // Order values, so output order follows the XML order.
    if (IsPopulated(ID))
    {
        buffer.Append(ID);
        buffer.Append(StringConstants.STR_equal);
        // A field can be populated and still hold null. In that case StringConstants.STR_null is
        // written in place of the value, so a populated null still produces a name and value pair,
        // while an unpopulated field produces nothing.
        buffer.Append(idField != null ? idField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
    }
    if (IsPopulated(NAME))
    {
        buffer.Append(NAME);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append(nameField != null ? nameField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
    }
    if (IsPopulated(FULL_NAME))
    {
        buffer.Append(FULL_NAME);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append(full_nameField != null ? full_nameField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
    }
    if (IsPopulated(SEARCH_NAME))
    {
        buffer.Append(SEARCH_NAME);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append(search_nameField != null ? search_nameField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
    }
    if (IsPopulated(DESCRIPTION))
    {
        buffer.Append(DESCRIPTION);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append(descriptionField != null ? descriptionField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
    }
    if (IsPopulated(CREATION_TIME))
    {
        buffer.Append(CREATION_TIME);
        buffer.Append(StringConstants.STR_equal);
        // Times print as the stored long number with no date conversion. A creation_time holding
        // 1500 prints as creation_time, STR_equal, 1500.
        buffer.Append(creation_timeField != null ? creation_timeField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
    }
    if (IsPopulated(LAST_MODIFIED))
    {
        buffer.Append(LAST_MODIFIED);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append(last_modifiedField != null ? last_modifiedField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
    }
    // Sizes print as byte counts exactly as stored, with no unit conversion. A capacity of
    // 1099511627776 prints as that full number, with no grouping separators.
    if (IsPopulated(CAPACITY))
    {
        buffer.Append(CAPACITY);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append(capacityField != null ? capacityField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
    }
    if (IsPopulated(USAGE))
    {
        buffer.Append(USAGE);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append(usageField != null ? usageField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
    }
    if (IsPopulated(SAVINGS))
    {
        buffer.Append(SAVINGS);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append(savingsField != null ? savingsField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
    }
    if (IsPopulated(SAVINGS_DATA_REDUCTION))
    {
        buffer.Append(SAVINGS_DATA_REDUCTION);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append(savings_data_reductionField != null ? savings_data_reductionField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
    }
    if (IsPopulated(SAVINGS_COMPRESSION))
    {
        buffer.Append(SAVINGS_COMPRESSION);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append(savings_compressionField != null ? savings_compressionField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
    }
    if (IsPopulated(SAVINGS_DEDUPE))
    {
        buffer.Append(SAVINGS_DEDUPE);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append(savings_dedupeField != null ? savings_dedupeField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
    }
    if (IsPopulated(SAVINGS_CLONE))
    {
        buffer.Append(SAVINGS_CLONE);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append(savings_cloneField != null ? savings_cloneField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
    }
    if (IsPopulated(SAVINGS_VOL_THIN_PROVISIONING))
    {
        buffer.Append(SAVINGS_VOL_THIN_PROVISIONING);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append(savings_vol_thin_provisioningField != null ? savings_vol_thin_provisioningField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
    }
    if (IsPopulated(RESERVE))
    {
        buffer.Append(RESERVE);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append(reserveField != null ? reserveField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
    }
    if (IsPopulated(UNUSED_RESERVE))
    {
        buffer.Append(UNUSED_RESERVE);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append(unused_reserveField != null ? unused_reserveField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
    }
    if (IsPopulated(FREE_SPACE))
    {
        buffer.Append(FREE_SPACE);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append(free_spaceField != null ? free_spaceField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
    }
    if (IsPopulated(CACHE_CAPACITY))
    {
        buffer.Append(CACHE_CAPACITY);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append(cache_capacityField != null ? cache_capacityField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
    }
    if (IsPopulated(PINNABLE_CACHE_CAPACITY))
    {
        buffer.Append(PINNABLE_CACHE_CAPACITY);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append(pinnable_cache_capacityField != null ? pinnable_cache_capacityField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
    }
    if (IsPopulated(PINNED_CACHE_CAPACITY))
    {
        buffer.Append(PINNED_CACHE_CAPACITY);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append(pinned_cache_capacityField != null ? pinned_cache_capacityField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
    }
    if (IsPopulated(DEDUPE_CAPACITY_BYTES))
    {
        buffer.Append(DEDUPE_CAPACITY_BYTES);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append(dedupe_capacity_bytesField != null ? dedupe_capacity_bytesField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
    }
    if (IsPopulated(DEDUPE_USAGE_BYTES))
    {
        buffer.Append(DEDUPE_USAGE_BYTES);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append(dedupe_usage_bytesField != null ? dedupe_usage_bytesField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
    }
    if (IsPopulated(SAVINGS_RATIO))
    {
        buffer.Append(SAVINGS_RATIO);
        buffer.Append(StringConstants.STR_equal);
        // Ratios are formatted by Nullable<double>.ToString, which uses the current culture. A
        // ratio of 1.5 can print as 1,5 under a culture whose decimal separator is a comma, and
        // the result can change from machine to machine.
        buffer.Append(savings_ratioField != null ? savings_ratioField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
    }
    if (IsPopulated(DATA_REDUCTION_RATIO))
    {
        buffer.Append(DATA_REDUCTION_RATIO);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append(data_reduction_ratioField != null ? data_reduction_ratioField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
    }
    if (IsPopulated(COMPRESSION_RATIO))
    {
        buffer.Append(COMPRESSION_RATIO);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append(compression_ratioField != null ? compression_ratioField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
    }
    if (IsPopulated(DEDUPE_RATIO))
    {
        buffer.Append(DEDUPE_RATIO);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append(dedupe_ratioField != null ? dedupe_ratioField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
    }
    if (IsPopulated(CLONE_RATIO))
    {
        buffer.Append(CLONE_RATIO);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append(clone_ratioField != null ? clone_ratioField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
    }
    if (IsPopulated(VOL_THIN_PROVISIONING_RATIO))
    {
        buffer.Append(VOL_THIN_PROVISIONING_RATIO);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append(vol_thin_provisioning_ratioField != null ? vol_thin_provisioning_ratioField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
    }
    if (IsPopulated(SNAPCOLL_COUNT))
    {
        buffer.Append(SNAPCOLL_COUNT);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append(snapcoll_countField != null ? snapcoll_countField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
    }
    if (IsPopulated(SNAP_COUNT))
    {
        buffer.Append(SNAP_COUNT);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append(snap_countField != null ? snap_countField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
    }
    if (IsPopulated(ARRAY_COUNT))
    {
        buffer.Append(ARRAY_COUNT);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append(array_countField != null ? array_countField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
    }
    if (IsPopulated(VOL_COUNT))
    {
        buffer.Append(VOL_COUNT);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append(vol_countField != null ? vol_countField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
    }
    if (IsPopulated(ARRAY_LIST))
    {
        buffer.Append(ARRAY_LIST);
        buffer.Append(StringConstants.STR_equal);
        // List<T> does not override ToString, so a populated list prints its type name,
        // System.Collections.Generic.List`1 followed by the element type's full name in brackets.
        // The elements and the count never appear in the text.
        buffer.Append(array_listField != null ? array_listField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
    }
    if (IsPopulated(UNASSIGNED_ARRAY_LIST))
    {
        buffer.Append(UNASSIGNED_ARRAY_LIST);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append(unassigned_array_listField != null ? unassigned_array_listField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
    }
    if (IsPopulated(VOL_LIST))
    {
        buffer.Append(VOL_LIST);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append(vol_listField != null ? vol_listField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
    }
    if (IsPopulated(PINNED_VOL_LIST))
    {
        buffer.Append(PINNED_VOL_LIST);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append(pinned_vol_listField != null ? pinned_vol_listField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
    }
    if (IsPopulated(FOLDER_LIST))
    {
        buffer.Append(FOLDER_LIST);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append(folder_listField != null ? folder_listField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
    }
    if (IsPopulated(FORCE))
    {
        buffer.Append(FORCE);
        buffer.Append(StringConstants.STR_equal);
        // Flags print through Nullable<bool>.ToString, giving True or False, or STR_null from the
        // branch above when the field holds null.
        buffer.Append(forceField != null ? forceField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
    }
    if (IsPopulated(USAGE_VALID))
    {
        buffer.Append(USAGE_VALID);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append(usage_validField != null ? usage_validField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
    }
    if (IsPopulated(UNCOMPRESSED_VOL_USAGE_BYTES))
    {
        buffer.Append(UNCOMPRESSED_VOL_USAGE_BYTES);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append(uncompressed_vol_usage_bytesField != null ? uncompressed_vol_usage_bytesField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
    }
    if (IsPopulated(UNCOMPRESSED_SNAP_USAGE_BYTES))
    {
        buffer.Append(UNCOMPRESSED_SNAP_USAGE_BYTES);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append(uncompressed_snap_usage_bytesField != null ? uncompressed_snap_usage_bytesField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
    }
    if (IsPopulated(ALL_FLASH))
    {
        buffer.Append(ALL_FLASH);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append(all_flashField != null ? all_flashField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
    }
    if (IsPopulated(DEDUPE_CAPABLE))
    {
        buffer.Append(DEDUPE_CAPABLE);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append(dedupe_capableField != null ? dedupe_capableField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
    }
    if (IsPopulated(DEDUPE_ALL_VOLUMES_CAPABLE))
    {
        buffer.Append(DEDUPE_ALL_VOLUMES_CAPABLE);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append(dedupe_all_volumes_capableField != null ? dedupe_all_volumes_capableField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
    }
    if (IsPopulated(DEDUPE_ALL_VOLUMES))
    {
        buffer.Append(DEDUPE_ALL_VOLUMES);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append(dedupe_all_volumesField != null ? dedupe_all_volumesField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
    }
    // is_default is the only block that adds no separator after its value. When is_default is
    // populated the text ends with its value. When it is not, the text ends with the STR_COMMA
    // left by whichever populated field came before it.
    if (IsPopulated(IS_DEFAULT))
    {
        buffer.Append(IS_DEFAULT);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append(is_defaultField != null ? is_defaultField.ToString() : StringConstants.STR_null);
    }
    // The same builder that was passed in is returned, with the new text added after anything it
    // already held. appendFields is private and the class is not partial, so ToString is the only
    // caller and simply converts the result.
    return buffer;
}

/// <summary>
/// These name constants are the keys for the population checks, the text of each
/// MissingFieldException and the labels appendFields prints. Each one matches its property's
/// XmlElement ElementName, but the attributes spell the names out again because attribute arguments
/// must be compile-time constants and static readonly fields are not. Renaming only one side would
/// separate the XML element name from the population key.
/// </summary>
public static readonly string ID = "id";
/// <summary>
/// As static readonly fields rather than const, the strings are read at run time by other
/// assemblies instead of being copied into them at compile time.
/// </summary>
public static readonly string NAME = "name";
public static readonly string FULL_NAME = "full_name";
public static readonly string SEARCH_NAME = "search_name";
public static readonly string DESCRIPTION = "description";
public static readonly string CREATION_TIME = "creation_time";
public static readonly string LAST_MODIFIED = "last_modified";
public static readonly string CAPACITY = "capacity";
public static readonly string USAGE = "usage";
public static readonly string SAVINGS = "savings";
public static readonly string SAVINGS_DATA_REDUCTION = "savings_data_reduction";
public static readonly string SAVINGS_COMPRESSION = "savings_compression";
public static readonly string SAVINGS_DEDUPE = "savings_dedupe";
public static readonly string SAVINGS_CLONE = "savings_clone";
public static readonly string SAVINGS_VOL_THIN_PROVISIONING = "savings_vol_thin_provisioning";
public static readonly string RESERVE = "reserve";
public static readonly string UNUSED_RESERVE = "unused_reserve";
public static readonly string FREE_SPACE = "free_space";
public static readonly string CACHE_CAPACITY = "cache_capacity";
public static readonly string PINNABLE_CACHE_CAPACITY = "pinnable_cache_capacity";
public static readonly string PINNED_CACHE_CAPACITY = "pinned_cache_capacity";
public static readonly string DEDUPE_CAPACITY_BYTES = "dedupe_capacity_bytes";
public static readonly string DEDUPE_USAGE_BYTES = "dedupe_usage_bytes";
/// <summary>
/// These are the six ratio names. The class stores each ratio as given and never recomputes it from
/// the byte totals, so setting Savings or Usage leaves SavingsRatio unchanged. A record built with
/// savings 300, usage 100 and savings_ratio 2.5 keeps 2.5.
/// </summary>
public static readonly string SAVINGS_RATIO = "savings_ratio";
public static readonly string DATA_REDUCTION_RATIO = "data_reduction_ratio";
public static readonly string COMPRESSION_RATIO = "compression_ratio";
public static readonly string DEDUPE_RATIO = "dedupe_ratio";
public static readonly string CLONE_RATIO = "clone_ratio";
public static readonly string VOL_THIN_PROVISIONING_RATIO = "vol_thin_provisioning_ratio";
/// <summary>
/// These are the count names. ArrayCount and VolCount are separate from ArrayList and VolList, and
/// the class does not keep them in step. array_count can read 3 while array_list holds two entries
/// or is null.
/// </summary>
public static readonly string SNAPCOLL_COUNT = "snapcoll_count";
public static readonly string SNAP_COUNT = "snap_count";
public static readonly string ARRAY_COUNT = "array_count";
public static readonly string VOL_COUNT = "vol_count";
/// <summary>
/// These are the five list names. XmlElement on a List property makes XmlSerializer write each item
/// as its own repeated element under that name, with no wrapping element. No code in Pool reads an
/// element directly; it stores the lists, passes them to CompareListType and ListCountHash, and
/// prints their type names.
/// </summary>
public static readonly string ARRAY_LIST = "array_list";
public static readonly string UNASSIGNED_ARRAY_LIST = "unassigned_array_list";
public static readonly string VOL_LIST = "vol_list";
public static readonly string PINNED_VOL_LIST = "pinned_vol_list";
public static readonly string FOLDER_LIST = "folder_list";
/// <summary>
/// force passes through every path like the data fields: it is a constructor parameter, an Equals
/// check, a hash member and an appendFields block.
/// </summary>
public static readonly string FORCE = "force";
public static readonly string USAGE_VALID = "usage_valid";
public static readonly string UNCOMPRESSED_VOL_USAGE_BYTES = "uncompressed_vol_usage_bytes";
public static readonly string UNCOMPRESSED_SNAP_USAGE_BYTES = "uncompressed_snap_usage_bytes";
public static readonly string ALL_FLASH = "all_flash";
public static readonly string DEDUPE_CAPABLE = "dedupe_capable";
public static readonly string DEDUPE_ALL_VOLUMES_CAPABLE = "dedupe_all_volumes_capable";
public static readonly string DEDUPE_ALL_VOLUMES = "dedupe_all_volumes";
/// <summary>
/// is_default is the last name here and the last element by Order, 46. A new field would need its
/// own constant, the next Order value and matching entries in the constructor, Equals, the hash and
/// appendFields to stay consistent with the rest.
/// </summary>
public static readonly string IS_DEFAULT = "is_default";}}
