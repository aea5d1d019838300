/*
 * Holds one snapshot record as optional values, each kept in a protected field and tied to a
 * string key, a guarded property, an XML element and a slot in equality, hashing and text output.
 * Getters ask the inherited IsPopulated about the key and throw MissingFieldException when it says
 * no, so an unpopulated key differs from a null value. Setters throw once the inherited
 * IsImmutable reports true. Equals and GetHashCode read the raw fields and skip both guards, while
 * ToString goes through appendFields and prints only populated keys.
 */
using PelreRix.WS.V1;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace PelreRix.WS.V1 {
	/// <summary>
	/// The Serializable attribute concerns runtime formatters that copy fields; XmlSerializer does
	/// not need it and works from the public properties and their XmlElement attributes instead.
	/// </summary>
	[Serializable()]
	public class Snapshot : GroupMgmtObject {
		/// <summary>
		/// Each key serves three roles: the argument to IsPopulated in a getter, the value carried
		/// by MissingFieldException when that check fails, and the label written by appendFields.
		/// The XmlElement attributes repeat the same text as literals, because attribute arguments
		/// must be compile-time constants and a static readonly field is not one. Renaming a key
		/// therefore leaves the XML element name unchanged, so the two must be edited together.
		/// </summary>
		public static readonly String ID = "id";
		public static readonly String NAME = "name";
		public static readonly String DESCRIPTION = "description";
		public static readonly String SIZE = "size";
		public static readonly String VOL_NAME = "vol_name";
		public static readonly String POOL_NAME = "pool_name";
		public static readonly String VOL_ID = "vol_id";
		public static readonly String SNAP_COLLECTION_NAME = "snap_collection_name";
		public static readonly String SNAP_COLLECTION_ID = "snap_collection_id";
		public static readonly String ONLINE = "online";
		public static readonly String WRITABLE = "writable";
		public static readonly String OFFLINE_REASON = "offline_reason";
		public static readonly String EXPIRY_TIME = "expiry_time";
		public static readonly String EXPIRY_AFTER = "expiry_after";
		public static readonly String ORIGIN_NAME = "origin_name";
		public static readonly String IS_REPLICA = "is_replica";
		public static readonly String IS_UNMANAGED = "is_unmanaged";
		public static readonly String IS_MANUALLY_MANAGED = "is_manually_managed";
		public static readonly String REPLICATION_STATUS = "replication_status";
		public static readonly String ACCESS_CONTROL_RECORDS = "access_control_records";
		public static readonly String SERIAL_NUMBER = "serial_number";
		public static readonly String TARGET_NAME = "target_name";
		public static readonly String CREATION_TIME = "creation_time";
		public static readonly String LAST_MODIFIED = "last_modified";
		public static readonly String SCHEDULE_NAME = "schedule_name";
		public static readonly String SCHEDULE_ID = "schedule_id";
		public static readonly String APP_UUID = "app_uuid";
		public static readonly String METADATA = "metadata";
		public static readonly String NEW_DATA_VALID = "new_data_valid";
		public static readonly String NEW_DATA_COMPRESSED_BYTES = "new_data_compressed_bytes";
		public static readonly String NEW_DATA_UNCOMPRESSED_BYTES = "new_data_uncompressed_bytes";
		public static readonly String AGENT_TYPE = "agent_type";
		public static readonly String VPD_T10 = "vpd_t10";
		public static readonly String VPD_IEEE0 = "vpd_ieee0";
		public static readonly String VPD_IEEE1 = "vpd_ieee1";
		/// <summary>
		/// FORCE is the last key, and appendFields writes its value without a trailing separator;
		/// any key added after it has to take over that role.
		/// </summary>
		public static readonly String FORCE = "force";

		/// <summary>
		/// The fields hold the raw values. Reference fields start as null and Nullable fields start
		/// without a value. Only the properties, not the fields, apply the populated and
		/// immutability checks; Equals, GetHashCode and appendFields read these fields directly.
		/// </summary>
		protected String idField;
		protected String nameField;
		protected String descriptionField;
		/// <summary>
		/// Numbers and flags are wrapped in Nullable so that a missing value can be told apart from
		/// 0 or false; in appendFields a size of 0 prints as 0, while no size prints as STR_null.
		/// </summary>
		protected Nullable<long> sizeField;
		protected String vol_nameField;
		protected String pool_nameField;
		protected String vol_idField;
		protected String snap_collection_nameField;
		protected String snap_collection_idField;
		protected Nullable<Boolean> onlineField;
		protected Nullable<Boolean> writableField;
		/// <summary>
		/// The enum-typed fields use Nullable for the same reason: without a value they print as
		/// STR_null instead of as the enum's default member.
		/// </summary>
		protected Nullable<NsOfflineReason> offline_reasonField;
		protected Nullable<long> expiry_timeField;
		protected Nullable<long> expiry_afterField;
		protected String origin_nameField;
		protected Nullable<Boolean> is_replicaField;
		protected Nullable<Boolean> is_unmanagedField;
		protected Nullable<Boolean> is_manually_managedField;
		protected Nullable<NsSnapReplStatus> replication_statusField;
		/// <summary>
		/// The two list fields, this one and metadataField, are the only members compared with
		/// CompareListType and hashed through ListCountHash rather than handled like the single
		/// values.
		/// </summary>
		protected List<NsAccessControlRecord> access_control_recordsField;
		protected String serial_numberField;
		protected String target_nameField;
		protected Nullable<long> creation_timeField;
		protected Nullable<long> last_modifiedField;
		protected String schedule_nameField;
		protected String schedule_idField;
		protected String app_uuidField;
		protected List<NsKeyValue> metadataField;
		protected Nullable<Boolean> new_data_validField;
		protected Nullable<long> new_data_compressed_bytesField;
		protected Nullable<long> new_data_uncompressed_bytesField;
		protected Nullable<NsAgentType> agent_typeField;
		protected String vpd_t10Field;
		protected String vpd_ieee0Field;
		protected String vpd_ieee1Field;
		protected Nullable<Boolean> forceField;

		/// <summary>
		/// Parameterless construction leaves every field null or without a value. XmlSerializer
		/// requires a public parameterless constructor and creates the object through it before
		/// filling in properties through the setters.
		/// </summary>
		public Snapshot() {
		}

		/// <summary>
		/// Copies the 36 arguments straight into the fields in declaration order, without going
		/// through the setters, so IsImmutable is not consulted and no ImmutableObjectException can
		/// come from here. Many neighbouring parameters share a type, such as the run of Strings at
		/// the start and the Nullable&lt;Boolean&gt; flags, so two swapped arguments still compile;
		/// callers must follow the field order exactly. Whether the values then count as populated
		/// is decided by IsPopulated, which this constructor does not call.
		/// </summary>
		public Snapshot(String idField, String nameField, String descriptionField, Nullable<long> sizeField, String vol_nameField, String pool_nameField, String vol_idField, String snap_collection_nameField, String snap_collection_idField, Nullable<Boolean> onlineField, Nullable<Boolean> writableField, Nullable<NsOfflineReason> offline_reasonField, Nullable<long> expiry_timeField, Nullable<long> expiry_afterField, String origin_nameField, Nullable<Boolean> is_replicaField, Nullable<Boolean> is_unmanagedField, Nullable<Boolean> is_manually_managedField, Nullable<NsSnapReplStatus> replication_statusField, List<NsAccessControlRecord> access_control_recordsField, String serial_numberField, String target_nameField, Nullable<long> creation_timeField, Nullable<long> last_modifiedField, String schedule_nameField, String schedule_idField, String app_uuidField, List<NsKeyValue> metadataField, Nullable<Boolean> new_data_validField, Nullable<long> new_data_compressed_bytesField, Nullable<long> new_data_uncompressed_bytesField, Nullable<NsAgentType> agent_typeField, String vpd_t10Field, String vpd_ieee0Field, String vpd_ieee1Field, Nullable<Boolean> forceField) {
			// The assignments mirror the parameter list one to one; a parameter added to the
			// signature needs its own line here, or its field keeps the default.
			this.idField = idField;
			this.nameField = nameField;
			this.descriptionField = descriptionField;
			this.sizeField = sizeField;
			this.vol_nameField = vol_nameField;
			this.pool_nameField = pool_nameField;
			this.vol_idField = vol_idField;
			this.snap_collection_nameField = snap_collection_nameField;
			this.snap_collection_idField = snap_collection_idField;
			this.onlineField = onlineField;
			this.writableField = writableField;
			this.offline_reasonField = offline_reasonField;
			this.expiry_timeField = expiry_timeField;
			this.expiry_afterField = expiry_afterField;
			this.origin_nameField = origin_nameField;
			this.is_replicaField = is_replicaField;
			this.is_unmanagedField = is_unmanagedField;
			this.is_manually_managedField = is_manually_managedField;
			this.replication_statusField = replication_statusField;
			// The list is stored by reference, so the caller and this object share one List
			// instance, and later changes to its items are seen through both.
			this.access_control_recordsField = access_control_recordsField;
			this.serial_numberField = serial_numberField;
			this.target_nameField = target_nameField;
			this.creation_timeField = creation_timeField;
			this.last_modifiedField = last_modifiedField;
			this.schedule_nameField = schedule_nameField;
			this.schedule_idField = schedule_idField;
			this.app_uuidField = app_uuidField;
			this.metadataField = metadataField;
			this.new_data_validField = new_data_validField;
			this.new_data_compressed_bytesField = new_data_compressed_bytesField;
			this.new_data_uncompressed_bytesField = new_data_uncompressed_bytesField;
			this.agent_typeField = agent_typeField;
			this.vpd_t10Field = vpd_t10Field;
			this.vpd_ieee0Field = vpd_ieee0Field;
			this.vpd_ieee1Field = vpd_ieee1Field;
			// forceField is the last assignment; the field list, the parameter list and these
			// lines share one order.
			this.forceField = forceField;
		}

		/// <summary>
		/// ElementName repeats the ID key as a literal. Order values run from 0 here to 35 on
		/// Force, one per property in field order, and fix the sequence in which XmlSerializer
		/// writes the elements; a new property needs the next number. IsNullable = true makes a
		/// null value appear as an element marked xsi:nil rather than being left out.
		/// </summary>
		[XmlElement(ElementName = "id", IsNullable = true, Order = 0)]
		public String Id {
			get {
				// Only the key is checked, never the field: an unpopulated ID throws
				// MissingFieldException carrying ID, while a populated ID whose field is null
				// returns null. Because XmlSerializer reads properties through their getters, an
				// unpopulated key makes this exception surface during serialization, wrapped by
				// the serializer.
				if (!(IsPopulated(ID))) {
					throw new MissingFieldException(ID);
				}
				// The field's current value is returned as is; strings are immutable, so handing
				// out the reference gives the caller nothing to change in this object.
				return this.idField;
			}
			set {
				// The immutability test comes before the assignment, so a refused set leaves the
				// previous value untouched. The exception names typeof(Snapshot).Name, which is
				// always Snapshot, even when the object is an instance of a derived class.
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(Snapshot).Name);
				}
				// Only the field changes here; nothing in this setter records the key, so whether
				// the getter accepts ID afterwards is up to IsPopulated.
				this.idField = value;
			}
		}

		[XmlElement(ElementName = "name", IsNullable = true, Order = 1)]
		public String Name {
			get {
				if (!(IsPopulated(NAME))) {
					throw new MissingFieldException(NAME);
				}
				return this.nameField;
			}
			set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(Snapshot).Name);
				}
				this.nameField = value;
			}
		}

		[XmlElement(ElementName = "description", IsNullable = true, Order = 2)]
		public String Description {
			get {
				if (!(IsPopulated(DESCRIPTION))) {
					throw new MissingFieldException(DESCRIPTION);
				}
				return this.descriptionField;
			}
			set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(Snapshot).Name);
				}
				this.descriptionField = value;
			}
		}

		/// <summary>
		/// Size has three outcomes when read: an exception if SIZE is unpopulated, null if the key
		/// is populated without a value, or the number itself, for example 1048576 when that was
		/// set. Calling .Value on the null result throws InvalidOperationException, so test
		/// HasValue first.
		/// </summary>
		[XmlElement(ElementName = "size", IsNullable = true, Order = 3)]
		public Nullable<long> Size {
			get {
				if (!(IsPopulated(SIZE))) {
					throw new MissingFieldException(SIZE);
				}
				return this.sizeField;
			}
			set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(Snapshot).Name);
				}
				this.sizeField = value;
			}
		}

		[XmlElement(ElementName = "vol_name", IsNullable = true, Order = 4)]
		public String VolName {
			get {
				if (!(IsPopulated(VOL_NAME))) {
					throw new MissingFieldException(VOL_NAME);
				}
				return this.vol_nameField;
			}
			set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(Snapshot).Name);
				}
				this.vol_nameField = value;
			}
		}

		[XmlElement(ElementName = "pool_name", IsNullable = true, Order = 5)]
		public String PoolName {
			get {
				if (!(IsPopulated(POOL_NAME))) {
					throw new MissingFieldException(POOL_NAME);
				}
				return this.pool_nameField;
			}
			set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(Snapshot).Name);
				}
				this.pool_nameField = value;
			}
		}

		[XmlElement(ElementName = "vol_id", IsNullable = true, Order = 6)]
		public String VolId {
			get {
				if (!(IsPopulated(VOL_ID))) {
					throw new MissingFieldException(VOL_ID);
				}
				return this.vol_idField;
			}
			set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(Snapshot).Name);
				}
				this.vol_idField = value;
			}
		}

		[XmlElement(ElementName = "snap_collection_name", IsNullable = true, Order = 7)]
		public String SnapCollectionName {
			get {
				if (!(IsPopulated(SNAP_COLLECTION_NAME))) {
					throw new MissingFieldException(SNAP_COLLECTION_NAME);
				}
				return this.snap_collection_nameField;
			}
			set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(Snapshot).Name);
				}
				this.snap_collection_nameField = value;
			}
		}

		[XmlElement(ElementName = "snap_collection_id", IsNullable = true, Order = 8)]
		public String SnapCollectionId {
			get {
				if (!(IsPopulated(SNAP_COLLECTION_ID))) {
					throw new MissingFieldException(SNAP_COLLECTION_ID);
				}
				return this.snap_collection_idField;
			}
			set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(Snapshot).Name);
				}
				this.snap_collection_idField = value;
			}
		}

		/// <summary>
		/// Online is three-valued: true, false or no value. No value is not the same as false, and
		/// appendFields prints it as STR_null, not as False.
		/// </summary>
		[XmlElement(ElementName = "online", IsNullable = true, Order = 9)]
		public Nullable<Boolean> Online {
			get {
				if (!(IsPopulated(ONLINE))) {
					throw new MissingFieldException(ONLINE);
				}
				return this.onlineField;
			}
			set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(Snapshot).Name);
				}
				this.onlineField = value;
			}
		}

		[XmlElement(ElementName = "writable", IsNullable = true, Order = 10)]
		public Nullable<Boolean> Writable {
			get {
				if (!(IsPopulated(WRITABLE))) {
					throw new MissingFieldException(WRITABLE);
				}
				return this.writableField;
			}
			set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(Snapshot).Name);
				}
				this.writableField = value;
			}
		}

		/// <summary>
		/// XmlSerializer writes this enum value by its member name unless the enum type maps it
		/// otherwise, so renaming an enum member changes the XML text.
		/// </summary>
		[XmlElement(ElementName = "offline_reason", IsNullable = true, Order = 11)]
		public Nullable<NsOfflineReason> OfflineReason {
			get {
				if (!(IsPopulated(OFFLINE_REASON))) {
					throw new MissingFieldException(OFFLINE_REASON);
				}
				return this.offline_reasonField;
			}
			set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(Snapshot).Name);
				}
				this.offline_reasonField = value;
			}
		}

		/// <summary>
		/// The expiry value is a plain long, stored and returned as given; no unit or time-zone
		/// conversion happens in this class.
		/// </summary>
		[XmlElement(ElementName = "expiry_time", IsNullable = true, Order = 12)]
		public Nullable<long> ExpiryTime {
			get {
				if (!(IsPopulated(EXPIRY_TIME))) {
					throw new MissingFieldException(EXPIRY_TIME);
				}
				return this.expiry_timeField;
			}
			set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(Snapshot).Name);
				}
				this.expiry_timeField = value;
			}
		}

		/// <summary>
		/// ExpiryAfter and ExpiryTime are independent fields; setting one does not change the other
		/// here.
		/// </summary>
		[XmlElement(ElementName = "expiry_after", IsNullable = true, Order = 13)]
		public Nullable<long> ExpiryAfter {
			get {
				if (!(IsPopulated(EXPIRY_AFTER))) {
					throw new MissingFieldException(EXPIRY_AFTER);
				}
				return this.expiry_afterField;
			}
			set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(Snapshot).Name);
				}
				this.expiry_afterField = value;
			}
		}

		[XmlElement(ElementName = "origin_name", IsNullable = true, Order = 14)]
		public String OriginName {
			get {
				if (!(IsPopulated(ORIGIN_NAME))) {
					throw new MissingFieldException(ORIGIN_NAME);
				}
				return this.origin_nameField;
			}
			set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(Snapshot).Name);
				}
				this.origin_nameField = value;
			}
		}

		[XmlElement(ElementName = "is_replica", IsNullable = true, Order = 15)]
		public Nullable<Boolean> IsReplica {
			get {
				if (!(IsPopulated(IS_REPLICA))) {
					throw new MissingFieldException(IS_REPLICA);
				}
				return this.is_replicaField;
			}
			set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(Snapshot).Name);
				}
				this.is_replicaField = value;
			}
		}

		[XmlElement(ElementName = "is_unmanaged", IsNullable = true, Order = 16)]
		public Nullable<Boolean> IsUnmanaged {
			get {
				if (!(IsPopulated(IS_UNMANAGED))) {
					throw new MissingFieldException(IS_UNMANAGED);
				}
				return this.is_unmanagedField;
			}
			set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(Snapshot).Name);
				}
				this.is_unmanagedField = value;
			}
		}

		[XmlElement(ElementName = "is_manually_managed", IsNullable = true, Order = 17)]
		public Nullable<Boolean> IsManuallyManaged {
			get {
				if (!(IsPopulated(IS_MANUALLY_MANAGED))) {
					throw new MissingFieldException(IS_MANUALLY_MANAGED);
				}
				return this.is_manually_managedField;
			}
			set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(Snapshot).Name);
				}
				this.is_manually_managedField = value;
			}
		}

		/// <summary>
		/// Like OfflineReason and AgentType, this enum property prints by member name in
		/// appendFields and is compared with CompareBaseTypes in Equals.
		/// </summary>
		[XmlElement(ElementName = "replication_status", IsNullable = true, Order = 18)]
		public Nullable<NsSnapReplStatus> ReplicationStatus {
			get {
				if (!(IsPopulated(REPLICATION_STATUS))) {
					throw new MissingFieldException(REPLICATION_STATUS);
				}
				return this.replication_statusField;
			}
			set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(Snapshot).Name);
				}
				this.replication_statusField = value;
			}
		}

		/// <summary>
		/// XmlElement on a List makes XmlSerializer write each record as its own
		/// access_control_records element with no wrapping element. The getter hands out the stored
		/// List itself, so adding or removing items changes this object without passing through the
		/// setter; the IsImmutable check guards only replacing the whole list.
		/// </summary>
		[XmlElement(ElementName = "access_control_records", IsNullable = true, Order = 19)]
		public List<NsAccessControlRecord> AccessControlRecords {
			get {
				if (!(IsPopulated(ACCESS_CONTROL_RECORDS))) {
					throw new MissingFieldException(ACCESS_CONTROL_RECORDS);
				}
				return this.access_control_recordsField;
			}
			set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(Snapshot).Name);
				}
				this.access_control_recordsField = value;
			}
		}

		/// <summary>
		/// The serial number is kept as opaque text; this class does not parse or check its format.
		/// </summary>
		[XmlElement(ElementName = "serial_number", IsNullable = true, Order = 20)]
		public String SerialNumber {
			get {
				if (!(IsPopulated(SERIAL_NUMBER))) {
					throw new MissingFieldException(SERIAL_NUMBER);
				}
				return this.serial_numberField;
			}
			set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(Snapshot).Name);
				}
				this.serial_numberField = value;
			}
		}

		[XmlElement(ElementName = "target_name", IsNullable = true, Order = 21)]
		public String TargetName {
			get {
				if (!(IsPopulated(TARGET_NAME))) {
					throw new MissingFieldException(TARGET_NAME);
				}
				return this.target_nameField;
			}
			set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(Snapshot).Name);
				}
				this.target_nameField = value;
			}
		}

		[XmlElement(ElementName = "creation_time", IsNullable = true, Order = 22)]
		public Nullable<long> CreationTime {
			get {
				if (!(IsPopulated(CREATION_TIME))) {
					throw new MissingFieldException(CREATION_TIME);
				}
				return this.creation_timeField;
			}
			set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(Snapshot).Name);
				}
				this.creation_timeField = value;
			}
		}

		/// <summary>
		/// LastModified is set only by the full constructor or by this setter; nothing in this
		/// class updates it when other properties change.
		/// </summary>
		[XmlElement(ElementName = "last_modified", IsNullable = true, Order = 23)]
		public Nullable<long> LastModified {
			get {
				if (!(IsPopulated(LAST_MODIFIED))) {
					throw new MissingFieldException(LAST_MODIFIED);
				}
				return this.last_modifiedField;
			}
			set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(Snapshot).Name);
				}
				this.last_modifiedField = value;
			}
		}

		[XmlElement(ElementName = "schedule_name", IsNullable = true, Order = 24)]
		public String ScheduleName {
			get {
				if (!(IsPopulated(SCHEDULE_NAME))) {
					throw new MissingFieldException(SCHEDULE_NAME);
				}
				return this.schedule_nameField;
			}
			set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(Snapshot).Name);
				}
				this.schedule_nameField = value;
			}
		}

		[XmlElement(ElementName = "schedule_id", IsNullable = true, Order = 25)]
		public String ScheduleId {
			get {
				if (!(IsPopulated(SCHEDULE_ID))) {
					throw new MissingFieldException(SCHEDULE_ID);
				}
				return this.schedule_idField;
			}
			set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(Snapshot).Name);
				}
				this.schedule_idField = value;
			}
		}

		/// <summary>
		/// AppUuid is held as a String, not a Guid, so no format check happens when it is set.
		/// </summary>
		[XmlElement(ElementName = "app_uuid", IsNullable = true, Order = 26)]
		public String AppUuid {
			get {
				if (!(IsPopulated(APP_UUID))) {
					throw new MissingFieldException(APP_UUID);
				}
				return this.app_uuidField;
			}
			set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(Snapshot).Name);
				}
				this.app_uuidField = value;
			}
		}

		/// <summary>
		/// Metadata follows the same rules as AccessControlRecords: one metadata element per
		/// NsKeyValue, and the getter returns the stored List instance.
		/// </summary>
		[XmlElement(ElementName = "metadata", IsNullable = true, Order = 27)]
		public List<NsKeyValue> Metadata {
			get {
				if (!(IsPopulated(METADATA))) {
					throw new MissingFieldException(METADATA);
				}
				return this.metadataField;
			}
			set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(Snapshot).Name);
				}
				this.metadataField = value;
			}
		}

		[XmlElement(ElementName = "new_data_valid", IsNullable = true, Order = 28)]
		public Nullable<Boolean> NewDataValid {
			get {
				if (!(IsPopulated(NEW_DATA_VALID))) {
					throw new MissingFieldException(NEW_DATA_VALID);
				}
				return this.new_data_validField;
			}
			set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(Snapshot).Name);
				}
				this.new_data_validField = value;
			}
		}

		/// <summary>
		/// The compressed and uncompressed byte counts are stored independently; neither is
		/// computed from the other in this class.
		/// </summary>
		[XmlElement(ElementName = "new_data_compressed_bytes", IsNullable = true, Order = 29)]
		public Nullable<long> NewDataCompressedBytes {
			get {
				if (!(IsPopulated(NEW_DATA_COMPRESSED_BYTES))) {
					throw new MissingFieldException(NEW_DATA_COMPRESSED_BYTES);
				}
				return this.new_data_compressed_bytesField;
			}
			set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(Snapshot).Name);
				}
				this.new_data_compressed_bytesField = value;
			}
		}

		[XmlElement(ElementName = "new_data_uncompressed_bytes", IsNullable = true, Order = 30)]
		public Nullable<long> NewDataUncompressedBytes {
			get {
				if (!(IsPopulated(NEW_DATA_UNCOMPRESSED_BYTES))) {
					throw new MissingFieldException(NEW_DATA_UNCOMPRESSED_BYTES);
				}
				return this.new_data_uncompressed_bytesField;
			}
			set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(Snapshot).Name);
				}
				this.new_data_uncompressed_bytesField = value;
			}
		}

		[XmlElement(ElementName = "agent_type", IsNullable = true, Order = 31)]
		public Nullable<NsAgentType> AgentType {
			get {
				if (!(IsPopulated(AGENT_TYPE))) {
					throw new MissingFieldException(AGENT_TYPE);
				}
				return this.agent_typeField;
			}
			set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(Snapshot).Name);
				}
				this.agent_typeField = value;
			}
		}

		/// <summary>
		/// The three vpd strings are kept as opaque text; they are stored and printed as given,
		/// with no parsing.
		/// </summary>
		[XmlElement(ElementName = "vpd_t10", IsNullable = true, Order = 32)]
		public String VpdT10 {
			get {
				if (!(IsPopulated(VPD_T10))) {
					throw new MissingFieldException(VPD_T10);
				}
				return this.vpd_t10Field;
			}
			set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(Snapshot).Name);
				}
				this.vpd_t10Field = value;
			}
		}

		[XmlElement(ElementName = "vpd_ieee0", IsNullable = true, Order = 33)]
		public String VpdIeee0 {
			get {
				if (!(IsPopulated(VPD_IEEE0))) {
					throw new MissingFieldException(VPD_IEEE0);
				}
				return this.vpd_ieee0Field;
			}
			set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(Snapshot).Name);
				}
				this.vpd_ieee0Field = value;
			}
		}

		[XmlElement(ElementName = "vpd_ieee1", IsNullable = true, Order = 34)]
		public String VpdIeee1 {
			get {
				if (!(IsPopulated(VPD_IEEE1))) {
					throw new MissingFieldException(VPD_IEEE1);
				}
				return this.vpd_ieee1Field;
			}
			set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(Snapshot).Name);
				}
				this.vpd_ieee1Field = value;
			}
		}

		/// <summary>
		/// Force carries the last Order, 35, and the last key. A new property goes after it with
		/// Order 36 and also takes over Force's place at the end of appendFields.
		/// </summary>
		[XmlElement(ElementName = "force", IsNullable = true, Order = 35)]
		public Nullable<Boolean> Force {
			get {
				if (!(IsPopulated(FORCE))) {
					throw new MissingFieldException(FORCE);
				}
				return this.forceField;
			}
			set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(Snapshot).Name);
				}
				this.forceField = value;
			}
		}

		/* Equals(object thatobject)
		 *
		 * Description: returns true if this and thatObject are both the same class type and all the properties match.
		 *
		 * Parameters: thatObject;
		 *
		 * Return: Boolean;
		 */
		public override Boolean Equals(Object thatobject) {
			// The exact runtime types must match, so a Snapshot and an instance of a class derived
			// from it are never equal in either direction, and null gives false rather than an
			// exception.
			if (thatobject == null || GetType() != thatobject.GetType()) {
				return false;
			}
			// The cast cannot fail, since the type test above has already matched.
			Snapshot that = (Snapshot)thatobject;
			// Each comparison reads the fields rather than the public getters, so a key unpopulated
			// on either object does not make Equals throw.
			if (!CompareBaseTypes(idField, that.idField)) {
				return false;
			}
			if (!CompareBaseTypes(nameField, that.nameField)) {
				return false;
			}
			if (!CompareBaseTypes(descriptionField, that.descriptionField)) {
				return false;
			}
			// Nullable values are passed to CompareBaseTypes as they are, so whether no value
			// matches no value is decided by that helper.
			if (!CompareBaseTypes(sizeField, that.sizeField)) {
				return false;
			}
			if (!CompareBaseTypes(vol_nameField, that.vol_nameField)) {
				return false;
			}
			if (!CompareBaseTypes(pool_nameField, that.pool_nameField)) {
				return false;
			}
			if (!CompareBaseTypes(vol_idField, that.vol_idField)) {
				return false;
			}
			if (!CompareBaseTypes(snap_collection_nameField, that.snap_collection_nameField)) {
				return false;
			}
			if (!CompareBaseTypes(snap_collection_idField, that.snap_collection_idField)) {
				return false;
			}
			if (!CompareBaseTypes(onlineField, that.onlineField)) {
				return false;
			}
			if (!CompareBaseTypes(writableField, that.writableField)) {
				return false;
			}
			if (!CompareBaseTypes(offline_reasonField, that.offline_reasonField)) {
				return false;
			}
			if (!CompareBaseTypes(expiry_timeField, that.expiry_timeField)) {
				return false;
			}
			if (!CompareBaseTypes(expiry_afterField, that.expiry_afterField)) {
				return false;
			}
			if (!CompareBaseTypes(origin_nameField, that.origin_nameField)) {
				return false;
			}
			if (!CompareBaseTypes(is_replicaField, that.is_replicaField)) {
				return false;
			}
			if (!CompareBaseTypes(is_unmanagedField, that.is_unmanagedField)) {
				return false;
			}
			if (!CompareBaseTypes(is_manually_managedField, that.is_manually_managedField)) {
				return false;
			}
			if (!CompareBaseTypes(replication_statusField, that.replication_statusField)) {
				return false;
			}
			// The list fields go to CompareListType instead of CompareBaseTypes, a separate helper
			// for List values.
			if (!CompareListType(access_control_recordsField, that.access_control_recordsField)) {
				return false;
			}
			if (!CompareBaseTypes(serial_numberField, that.serial_numberField)) {
				return false;
			}
			if (!CompareBaseTypes(target_nameField, that.target_nameField)) {
				return false;
			}
			if (!CompareBaseTypes(creation_timeField, that.creation_timeField)) {
				return false;
			}
			if (!CompareBaseTypes(last_modifiedField, that.last_modifiedField)) {
				return false;
			}
			if (!CompareBaseTypes(schedule_nameField, that.schedule_nameField)) {
				return false;
			}
			if (!CompareBaseTypes(schedule_idField, that.schedule_idField)) {
				return false;
			}
			if (!CompareBaseTypes(app_uuidField, that.app_uuidField)) {
				return false;
			}
			// Metadata, the second list, also uses CompareListType.
			if (!CompareListType(metadataField, that.metadataField)) {
				return false;
			}
			if (!CompareBaseTypes(new_data_validField, that.new_data_validField)) {
				return false;
			}
			if (!CompareBaseTypes(new_data_compressed_bytesField, that.new_data_compressed_bytesField)) {
				return false;
			}
			if (!CompareBaseTypes(new_data_uncompressed_bytesField, that.new_data_uncompressed_bytesField)) {
				return false;
			}
			if (!CompareBaseTypes(agent_typeField, that.agent_typeField)) {
				return false;
			}
			if (!CompareBaseTypes(vpd_t10Field, that.vpd_t10Field)) {
				return false;
			}
			if (!CompareBaseTypes(vpd_ieee0Field, that.vpd_ieee0Field)) {
				return false;
			}
			if (!CompareBaseTypes(vpd_ieee1Field, that.vpd_ieee1Field)) {
				return false;
			}
			// Each new field needs a check here, before the final return: CompareListType for a
			// list type and CompareBaseTypes otherwise, matching the member added to GetHashCode.
			if (!CompareBaseTypes(forceField, that.forceField)) {
				return false;
			}
			// Reached only when all 36 checks have passed.
			return true;
		}

		/* GetHashCode()
		 *
		 * Description: returns a hash code built from all fields.
		 *
		 * Parameters: none;
		 *
		 * Return:Int32;
		 */
		public override int GetHashCode() {
			// The hash is built from the raw fields through an anonymous type, so it never throws
			// for unpopulated keys. The anonymous type combines its members in declaration order. A
			// new field must be added here as well as to Equals, or objects that compare equal
			// could hash differently.
			return new { idField, nameField, descriptionField, sizeField, vol_nameField, pool_nameField, vol_idField, snap_collection_nameField, snap_collection_idField, onlineField, writableField, offline_reasonField, expiry_timeField, expiry_afterField, origin_nameField, is_replicaField, is_unmanagedField, is_manually_managedField, replication_statusField, access_control_recordsField = ListCountHash(access_control_recordsField), serial_numberField, target_nameField, creation_timeField, last_modifiedField, schedule_nameField, schedule_idField, app_uuidField, metadataField = ListCountHash(metadataField), new_data_validField, new_data_compressed_bytesField, new_data_uncompressed_bytesField, agent_typeField, vpd_t10Field, vpd_ieee0Field, vpd_ieee1Field, forceField }.GetHashCode();
		}

		/* ToString()
		 *
		 * Description: returns a String based representation of this object.
		 *
		 * Parameters: none;
		 *
		 * Return: String;
		 */
		public override String ToString() {
			// ToString builds the text with STR_COMMA as the separator and hands the buffer to
			// appendFields, which fills it in place.
			System.Text.StringBuilder buffer = new System.Text.StringBuilder();
			// The value appendFields returns is this same buffer, so ignoring it loses nothing.
			appendFields(buffer, StringConstants.STR_COMMA);
			return buffer.ToString();
		}

		/* appendFields(System.Text.StringBuilder buffer, String FieldSeparator)
		 *
		 * Description: appends each populated field as name=value to the buffer.
		 *
		 * Parameters: buffer, FieldSeparator;
		 *
		 * Return: System.Text.StringBuilder;
		 */
		private System.Text.StringBuilder appendFields(System.Text.StringBuilder buffer, String FieldSeparator) {
			// Each block runs only when IsPopulated reports its key, and appends the key,
			// STR_equal, the value text and the separator. For example, with only ID and SIZE
			// populated, holding "a" and 5, the buffer receives id, STR_equal, a, separator, size,
			// STR_equal, 5, separator. Unpopulated keys add nothing at all.
			if (IsPopulated(ID)) {
				buffer.Append(ID);
				buffer.Append(StringConstants.STR_equal);
				// A populated key whose reference field is null prints STR_null. Calling ToString
				// on a String returns that same string.
				buffer.Append(this.idField != null ? this.idField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(NAME)) {
				buffer.Append(NAME);
				buffer.Append(StringConstants.STR_equal);
				// Values are appended as stored, without quoting or escaping.
				buffer.Append(this.nameField != null ? this.nameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(DESCRIPTION)) {
				buffer.Append(DESCRIPTION);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.descriptionField != null ? this.descriptionField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SIZE)) {
				buffer.Append(SIZE);
				buffer.Append(StringConstants.STR_equal);
				// Nullable fields test HasValue rather than comparing with null; without this
				// check, Nullable<long>.ToString would give empty text for no value instead of
				// STR_null.
				buffer.Append(this.sizeField.HasValue ? this.sizeField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VOL_NAME)) {
				buffer.Append(VOL_NAME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.vol_nameField != null ? this.vol_nameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(POOL_NAME)) {
				buffer.Append(POOL_NAME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.pool_nameField != null ? this.pool_nameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VOL_ID)) {
				buffer.Append(VOL_ID);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.vol_idField != null ? this.vol_idField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SNAP_COLLECTION_NAME)) {
				buffer.Append(SNAP_COLLECTION_NAME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.snap_collection_nameField != null ? this.snap_collection_nameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SNAP_COLLECTION_ID)) {
				buffer.Append(SNAP_COLLECTION_ID);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.snap_collection_idField != null ? this.snap_collection_idField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(ONLINE)) {
				buffer.Append(ONLINE);
				buffer.Append(StringConstants.STR_equal);
				// Boolean values print through Boolean.ToString, giving True or False.
				buffer.Append(this.onlineField.HasValue ? this.onlineField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(WRITABLE)) {
				buffer.Append(WRITABLE);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.writableField.HasValue ? this.writableField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(OFFLINE_REASON)) {
				buffer.Append(OFFLINE_REASON);
				buffer.Append(StringConstants.STR_equal);
				// Enum values print by member name; a value with no matching member prints as its
				// number.
				buffer.Append(this.offline_reasonField.HasValue ? this.offline_reasonField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(EXPIRY_TIME)) {
				buffer.Append(EXPIRY_TIME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.expiry_timeField.HasValue ? this.expiry_timeField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(EXPIRY_AFTER)) {
				buffer.Append(EXPIRY_AFTER);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.expiry_afterField.HasValue ? this.expiry_afterField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(ORIGIN_NAME)) {
				buffer.Append(ORIGIN_NAME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.origin_nameField != null ? this.origin_nameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(IS_REPLICA)) {
				buffer.Append(IS_REPLICA);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.is_replicaField.HasValue ? this.is_replicaField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(IS_UNMANAGED)) {
				buffer.Append(IS_UNMANAGED);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.is_unmanagedField.HasValue ? this.is_unmanagedField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(IS_MANUALLY_MANAGED)) {
				buffer.Append(IS_MANUALLY_MANAGED);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.is_manually_managedField.HasValue ? this.is_manually_managedField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(REPLICATION_STATUS)) {
				buffer.Append(REPLICATION_STATUS);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.replication_statusField.HasValue ? this.replication_statusField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(ACCESS_CONTROL_RECORDS)) {
				buffer.Append(ACCESS_CONTROL_RECORDS);
				buffer.Append(StringConstants.STR_equal);
				// The List's own ToString is appended here; the records inside are not enumerated,
				// so their contents do not appear in the output.
				buffer.Append(this.access_control_recordsField != null ? this.access_control_recordsField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SERIAL_NUMBER)) {
				buffer.Append(SERIAL_NUMBER);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.serial_numberField != null ? this.serial_numberField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(TARGET_NAME)) {
				buffer.Append(TARGET_NAME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.target_nameField != null ? this.target_nameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(CREATION_TIME)) {
				buffer.Append(CREATION_TIME);
				buffer.Append(StringConstants.STR_equal);
				// The time value prints as the raw long, without any date formatting.
				buffer.Append(this.creation_timeField.HasValue ? this.creation_timeField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(LAST_MODIFIED)) {
				buffer.Append(LAST_MODIFIED);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.last_modifiedField.HasValue ? this.last_modifiedField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SCHEDULE_NAME)) {
				buffer.Append(SCHEDULE_NAME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.schedule_nameField != null ? this.schedule_nameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SCHEDULE_ID)) {
				buffer.Append(SCHEDULE_ID);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.schedule_idField != null ? this.schedule_idField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(APP_UUID)) {
				buffer.Append(APP_UUID);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.app_uuidField != null ? this.app_uuidField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(METADATA)) {
				buffer.Append(METADATA);
				buffer.Append(StringConstants.STR_equal);
				// Metadata is printed the same way as the access control list, through the List's
				// own ToString.
				buffer.Append(this.metadataField != null ? this.metadataField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(NEW_DATA_VALID)) {
				buffer.Append(NEW_DATA_VALID);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.new_data_validField.HasValue ? this.new_data_validField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(NEW_DATA_COMPRESSED_BYTES)) {
				buffer.Append(NEW_DATA_COMPRESSED_BYTES);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.new_data_compressed_bytesField.HasValue ? this.new_data_compressed_bytesField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(NEW_DATA_UNCOMPRESSED_BYTES)) {
				buffer.Append(NEW_DATA_UNCOMPRESSED_BYTES);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.new_data_uncompressed_bytesField.HasValue ? this.new_data_uncompressed_bytesField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(AGENT_TYPE)) {
				buffer.Append(AGENT_TYPE);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.agent_typeField.HasValue ? this.agent_typeField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VPD_T10)) {
				buffer.Append(VPD_T10);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.vpd_t10Field != null ? this.vpd_t10Field.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VPD_IEEE0)) {
				buffer.Append(VPD_IEEE0);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.vpd_ieee0Field != null ? this.vpd_ieee0Field.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VPD_IEEE1)) {
				buffer.Append(VPD_IEEE1);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.vpd_ieee1Field != null ? this.vpd_ieee1Field.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			// FORCE leaves out the trailing separator, so the text ends on its value when FORCE is
			// populated. When it is not, the output ends with the separator written after the last
			// populated key, as in id, STR_equal, a, STR_COMMA.
			if (IsPopulated(FORCE)) {
				buffer.Append(FORCE);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.forceField.HasValue ? this.forceField.ToString() : StringConstants.STR_null);
			}
			// Returns the buffer it was given, now extended, which allows chained use; ToString
			// reads the buffer instead.
			return buffer;
		}
	}
}
