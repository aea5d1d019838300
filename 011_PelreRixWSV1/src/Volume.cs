/*
 * Holds one volume record as 100 backing fields, which are filled by the all-arguments
 * constructor, by XmlSerializer through the public properties, or directly by subclasses, since
 * the fields are protected. Every property getter first asks the inherited IsPopulated about the
 * field's key constant and throws MissingFieldException carrying that key when the answer is no.
 * Every setter throws ImmutableObjectException once the inherited IsImmutable answers yes. Equals,
 * GetHashCode and ToString skip those guards and work on the backing fields, visiting them in one
 * fixed order that matches the XML Order values 0 to 99, and ToString prints only the keys that
 * IsPopulated accepts.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Text;
using PelreRix.WS.V1;
namespace PelreRix.WS.V1 
{
	/// <summary>
	/// Serializable marks the type for runtime serialization of its fields; the XML shape comes
	/// from the XmlElement attributes on the properties instead, which XmlSerializer reads. Volume
	/// declares none of IsPopulated, IsImmutable, CompareBaseTypes, CompareListType or
	/// ListCountHash, yet calls them unqualified, so they are members of GroupMgmtObject or one of
	/// its ancestors.
	/// </summary>
	[Serializable]
	public class Volume:GroupMgmtObject
	{	
	
		/// <summary>
		/// Key strings, one per field. Each property passes its key to IsPopulated and to
		/// MissingFieldException, and appendFields prints it as the label before the value. Each
		/// value also equals the ElementName written as a literal on the matching property. The
		/// attributes do not read these constants, so a changed value here must be changed in the
		/// attribute too, or XML element names and populated keys stop matching.
		/// </summary>
		public static readonly string ID = "id" ;

		/// <summary>
		/// These are static readonly rather than const, so other assemblies read the value at run
		/// time instead of embedding a copy in their own code, and a changed key reaches them
		/// without rebuilding them.
		/// </summary>
		public static readonly string NAME = "name" ;

		public static readonly string FULL_NAME = "full_name" ;

		public static readonly string SEARCH_NAME = "search_name" ;

		public static readonly string SIZE = "size" ;

		public static readonly string DESCRIPTION = "description" ;

		public static readonly string PERFPOLICY_NAME = "perfpolicy_name" ;

		public static readonly string PERFPOLICY_ID = "perfpolicy_id" ;

		public static readonly string RESERVE = "reserve" ;

		public static readonly string WARN_LEVEL = "warn_level" ;

		public static readonly string LIMIT = "limit" ;

		public static readonly string SNAP_RESERVE = "snap_reserve" ;

		public static readonly string SNAP_WARN_LEVEL = "snap_warn_level" ;

		public static readonly string SNAP_LIMIT = "snap_limit" ;

		public static readonly string SNAP_LIMIT_PERCENT = "snap_limit_percent" ;

		public static readonly string NUM_SNAPS = "num_snaps" ;

		public static readonly string PROJECTED_NUM_SNAPS = "projected_num_snaps" ;

		public static readonly string ONLINE = "online" ;

		public static readonly string OWNED_BY_GROUP = "owned_by_group" ;

		public static readonly string OWNED_BY_GROUP_ID = "owned_by_group_id" ;

		public static readonly string MULTI_INITIATOR = "multi_initiator" ;

		public static readonly string ISCSI_TARGET_SCOPE = "iscsi_target_scope" ;

		public static readonly string POOL_NAME = "pool_name" ;

		public static readonly string POOL_ID = "pool_id" ;

		public static readonly string READ_ONLY = "read_only" ;

		public static readonly string SERIAL_NUMBER = "serial_number" ;

		public static readonly string SECONDARY_SERIAL_NUMBER = "secondary_serial_number" ;

		public static readonly string TARGET_NAME = "target_name" ;

		public static readonly string BLOCK_SIZE = "block_size" ;

		public static readonly string OFFLINE_REASON = "offline_reason" ;

		public static readonly string CLONE = "clone" ;

		public static readonly string PARENT_VOL_NAME = "parent_vol_name" ;

		public static readonly string PARENT_VOL_ID = "parent_vol_id" ;

		public static readonly string BASE_SNAP_NAME = "base_snap_name" ;

		public static readonly string BASE_SNAP_ID = "base_snap_id" ;

		public static readonly string REPLICATION_ROLE = "replication_role" ;

		public static readonly string VOLCOLL_NAME = "volcoll_name" ;

		public static readonly string VOLCOLL_ID = "volcoll_id" ;

		public static readonly string AGENT_TYPE = "agent_type" ;

		public static readonly string FORCE = "force" ;

		public static readonly string CREATION_TIME = "creation_time" ;

		public static readonly string LAST_MODIFIED = "last_modified" ;

		public static readonly string PROTECTION_TYPE = "protection_type" ;

		public static readonly string LAST_SNAP = "last_snap" ;

		public static readonly string LAST_REPLICATED_SNAP = "last_replicated_snap" ;

		public static readonly string DEST_POOL_NAME = "dest_pool_name" ;

		public static readonly string DEST_POOL_ID = "dest_pool_id" ;

		public static readonly string MOVE_START_TIME = "move_start_time" ;

		public static readonly string MOVE_ABORTING = "move_aborting" ;

		public static readonly string MOVE_BYTES_MIGRATED = "move_bytes_migrated" ;

		public static readonly string MOVE_BYTES_REMAINING = "move_bytes_remaining" ;

		public static readonly string MOVE_EST_COMPL_TIME = "move_est_compl_time" ;

		public static readonly string USAGE_VALID = "usage_valid" ;

		public static readonly string SPACE_USAGE_LEVEL = "space_usage_level" ;

		public static readonly string TOTAL_USAGE_BYTES = "total_usage_bytes" ;

		public static readonly string VOL_USAGE_COMPRESSED_BYTES = "vol_usage_compressed_bytes" ;

		public static readonly string VOL_USAGE_UNCOMPRESSED_BYTES = "vol_usage_uncompressed_bytes" ;

		public static readonly string VOL_USAGE_MAPPED_BYTES = "vol_usage_mapped_bytes" ;

		public static readonly string SNAP_USAGE_COMPRESSED_BYTES = "snap_usage_compressed_bytes" ;

		public static readonly string SNAP_USAGE_UNCOMPRESSED_BYTES = "snap_usage_uncompressed_bytes" ;

		public static readonly string SNAP_USAGE_POPULATED_BYTES = "snap_usage_populated_bytes" ;

		public static readonly string CACHE_PINNED = "cache_pinned" ;

		public static readonly string PINNED_CACHE_SIZE = "pinned_cache_size" ;

		public static readonly string CACHE_NEEDED_FOR_PIN = "cache_needed_for_pin" ;

		public static readonly string UPSTREAM_CACHE_PINNED = "upstream_cache_pinned" ;

		public static readonly string CACHE_POLICY = "cache_policy" ;

		public static readonly string THINLY_PROVISIONED = "thinly_provisioned" ;

		public static readonly string VOL_STATE = "vol_state" ;

		public static readonly string ONLINE_SNAPS = "online_snaps" ;

		public static readonly string NUM_CONNECTIONS = "num_connections" ;

		public static readonly string NUM_ISCSI_CONNECTIONS = "num_iscsi_connections" ;

		public static readonly string NUM_FC_CONNECTIONS = "num_fc_connections" ;

		public static readonly string ACCESS_CONTROL_RECORDS = "access_control_records" ;

		public static readonly string INHERIT_ACL = "inherit_acl" ;

		public static readonly string ENCRYPTION_CIPHER = "encryption_cipher" ;

		public static readonly string APP_UUID = "app_uuid" ;

		public static readonly string FOLDER_ID = "folder_id" ;

		public static readonly string FOLDER_NAME = "folder_name" ;

		public static readonly string METADATA = "metadata" ;

		public static readonly string ISCSI_SESSIONS = "iscsi_sessions" ;

		public static readonly string FC_SESSIONS = "fc_sessions" ;

		public static readonly string CACHING_ENABLED = "caching_enabled" ;

		public static readonly string PREVIOUSLY_DEDUPED = "previously_deduped" ;

		public static readonly string DEDUPE_ENABLED = "dedupe_enabled" ;

		public static readonly string VPD_T10 = "vpd_t10" ;

		public static readonly string VPD_IEEE0 = "vpd_ieee0" ;

		public static readonly string VPD_IEEE1 = "vpd_ieee1" ;

		public static readonly string APP_CATEGORY = "app_category" ;

		public static readonly string LIMIT_IOPS = "limit_iops" ;

		public static readonly string LIMIT_MBPS = "limit_mbps" ;

		public static readonly string NEEDS_CONTENT_REPL = "needs_content_repl" ;

		public static readonly string CONTENT_REPL_ERRORS_FOUND = "content_repl_errors_found" ;

		public static readonly string LAST_CONTENT_SNAP_BR_CG_UID = "last_content_snap_br_cg_uid" ;

		public static readonly string LAST_CONTENT_SNAP_BR_GID = "last_content_snap_br_gid" ;

		public static readonly string LAST_CONTENT_SNAP_ID = "last_content_snap_id" ;

		public static readonly string CKSUM_LAST_VERIFIED = "cksum_last_verified" ;

		public static readonly string PRE_FILTER = "pre_filter" ;

		public static readonly string AVG_STATS_LAST_5MINS = "avg_stats_last_5mins" ;

		public static readonly string SREP_LAST_SYNC = "srep_last_sync" ;

		/// <summary>
		/// Last key in the sequence. appendFields treats it differently from all earlier keys: it
		/// writes no separator after this key's value.
		/// </summary>
		public static readonly string SREP_RESYNC_PERCENT = "srep_resync_percent" ;

		/// <summary>
		/// Backing fields. Equals, GetHashCode and appendFields read these fields directly, not the
		/// public properties.
		/// </summary>
		protected String idField ;

		/// <summary>
		/// The fields are protected, so a subclass can assign them directly and bypass both the
		/// IsImmutable check in the setters and the IsPopulated check in the getters.
		/// </summary>
		protected String nameField ;

		protected String full_nameField ;

		protected String search_nameField ;

		/// <summary>
		/// Every Int64 value is held as Nullable&lt;Int64&gt;, so an absent value (null) stays
		/// distinct from 0. The largest value that can be stored is 9,223,372,036,854,775,807, and
		/// negative values are accepted as well.
		/// </summary>
		protected Nullable<Int64> sizeField ;

		protected String descriptionField ;

		protected String perfpolicy_nameField ;

		protected String perfpolicy_idField ;

		protected Nullable<Int64> reserveField ;

		protected Nullable<Int64> warn_levelField ;

		protected Nullable<Int64> limitField ;

		protected Nullable<Int64> snap_reserveField ;

		protected Nullable<Int64> snap_warn_levelField ;

		protected Nullable<Int64> snap_limitField ;

		protected Nullable<Int64> snap_limit_percentField ;

		protected Nullable<Int64> num_snapsField ;

		protected Nullable<Int64> projected_num_snapsField ;

		/// <summary>
		/// Nullable&lt;Boolean&gt; has three states: true, false and null. appendFields prints
		/// STR_null for null and "True" or "False" otherwise, because Boolean.ToString capitalises
		/// its result.
		/// </summary>
		protected Nullable<Boolean> onlineField ;

		protected String owned_by_groupField ;

		protected String owned_by_group_idField ;

		protected Nullable<Boolean> multi_initiatorField ;

		/// <summary>
		/// Enum-typed fields are nullable as well. appendFields prints them through Enum.ToString,
		/// which gives the member name, or the plain number when the stored value matches no named
		/// member.
		/// </summary>
		protected Nullable<NsTargetScope> iscsi_target_scopeField ;

		protected String pool_nameField ;

		protected String pool_idField ;

		protected Nullable<Boolean> read_onlyField ;

		protected String serial_numberField ;

		protected String secondary_serial_numberField ;

		protected String target_nameField ;

		protected Nullable<Int64> block_sizeField ;

		protected Nullable<NsOfflineReason> offline_reasonField ;

		protected Nullable<Boolean> cloneField ;

		protected String parent_vol_nameField ;

		protected String parent_vol_idField ;

		protected String base_snap_nameField ;

		protected String base_snap_idField ;

		protected Nullable<NsVolumeReplicationRole> replication_roleField ;

		protected String volcoll_nameField ;

		protected String volcoll_idField ;

		protected Nullable<NsAgentType> agent_typeField ;

		protected Nullable<Boolean> forceField ;

		protected Nullable<Int64> creation_timeField ;

		protected Nullable<Int64> last_modifiedField ;

		protected Nullable<NsProtectionType> protection_typeField ;

		/// <summary>
		/// appendFields tests this nested summary with != null and prints whatever its own ToString
		/// returns. Equals passes it to CompareBaseTypes rather than CompareListType, so it is
		/// treated as one value, not as a sequence.
		/// </summary>
		protected NsSnapSummary last_snapField ;

		protected NsSnapSummary last_replicated_snapField ;

		protected String dest_pool_nameField ;

		protected String dest_pool_idField ;

		protected Nullable<Int64> move_start_timeField ;

		protected Nullable<Boolean> move_abortingField ;

		protected Nullable<Int64> move_bytes_migratedField ;

		protected Nullable<Int64> move_bytes_remainingField ;

		protected Nullable<Int64> move_est_compl_timeField ;

		protected Nullable<Boolean> usage_validField ;

		protected Nullable<NsSpaceUsageLevel> space_usage_levelField ;

		protected Nullable<Int64> total_usage_bytesField ;

		protected Nullable<Int64> vol_usage_compressed_bytesField ;

		protected Nullable<Int64> vol_usage_uncompressed_bytesField ;

		protected Nullable<Int64> vol_usage_mapped_bytesField ;

		protected Nullable<Int64> snap_usage_compressed_bytesField ;

		protected Nullable<Int64> snap_usage_uncompressed_bytesField ;

		protected Nullable<Int64> snap_usage_populated_bytesField ;

		protected Nullable<Boolean> cache_pinnedField ;

		protected Nullable<Int64> pinned_cache_sizeField ;

		protected Nullable<Int64> cache_needed_for_pinField ;

		protected Nullable<Boolean> upstream_cache_pinnedField ;

		protected Nullable<NsCachePolicy> cache_policyField ;

		protected Nullable<Boolean> thinly_provisionedField ;

		protected Nullable<NsVolStatus> vol_stateField ;

		/// <summary>
		/// The five List fields are the only ones Equals hands to CompareListType and the only ones
		/// GetHashCode passes through ListCountHash. A null list and an empty list are different
		/// states: appendFields prints STR_null only for null.
		/// </summary>
		protected List<NsSnapshotFromVolumes> online_snapsField ;

		protected Nullable<Int64> num_connectionsField ;

		protected Nullable<Int64> num_iscsi_connectionsField ;

		protected Nullable<Int64> num_fc_connectionsField ;

		protected List<NsAccessControlRecord> access_control_recordsField ;

		protected Nullable<Boolean> inherit_aclField ;

		protected Nullable<NsEncryptionCipher> encryption_cipherField ;

		protected String app_uuidField ;

		protected String folder_idField ;

		protected String folder_nameField ;

		protected List<NsKeyValue> metadataField ;

		protected List<NsISCSISession> iscsi_sessionsField ;

		protected List<NsFCSession> fc_sessionsField ;

		protected Nullable<Boolean> caching_enabledField ;

		protected Nullable<Boolean> previously_dedupedField ;

		protected Nullable<Boolean> dedupe_enabledField ;

		protected String vpd_t10Field ;

		protected String vpd_ieee0Field ;

		protected String vpd_ieee1Field ;

		protected String app_categoryField ;

		protected Nullable<Int64> limit_iopsField ;

		protected Nullable<Int64> limit_mbpsField ;

		protected Nullable<Boolean> needs_content_replField ;

		protected Nullable<Boolean> content_repl_errors_foundField ;

		protected Nullable<Int64> last_content_snap_br_cg_uidField ;

		protected Nullable<Int64> last_content_snap_br_gidField ;

		protected Nullable<Int64> last_content_snap_idField ;

		protected Nullable<Int64> cksum_last_verifiedField ;

		protected String pre_filterField ;

		/// <summary>
		/// Like the two snapshot summaries, this is a single nested object rather than a list.
		/// Equals therefore gives it to CompareBaseTypes, and GetHashCode uses it as it stands.
		/// </summary>
		protected NsAverageStats avg_stats_last_5minsField ;

		protected Nullable<Int64> srep_last_syncField ;

		/// <summary>
		/// Field declaration order matches the key constants, the property Order values, the Equals
		/// checks and the appendFields blocks. Keeping all five aligned keeps ToString and XML
		/// output in the same sequence.
		/// </summary>
		protected Nullable<Int64> srep_resync_percentField ;

		/// <summary>
		/// XmlSerializer needs a public parameterless constructor to create instances while reading
		/// XML. This one assigns nothing, so every field starts as null.
		/// </summary>
		public Volume ()
		{			
		}

		
		/// <summary>
		/// Takes all 100 values by position, in the same order as the fields, and assigns them
		/// straight to the fields, so neither IsImmutable nor IsPopulated is consulted on the way
		/// in. Many neighbouring parameters share a type; for example reserve, warn_level and limit
		/// are all Nullable&lt;Int64&gt;. Swapped arguments therefore still compile, and named
		/// arguments make such a swap visible at the call site.
		/// </summary>
		public Volume (string idField, string nameField, string full_nameField, string search_nameField, Nullable<Int64> sizeField, string descriptionField, string perfpolicy_nameField, string perfpolicy_idField, Nullable<Int64> reserveField, Nullable<Int64> warn_levelField, Nullable<Int64> limitField, Nullable<Int64> snap_reserveField, Nullable<Int64> snap_warn_levelField, Nullable<Int64> snap_limitField, Nullable<Int64> snap_limit_percentField, Nullable<Int64> num_snapsField, Nullable<Int64> projected_num_snapsField, Nullable<Boolean> onlineField, string owned_by_groupField, string owned_by_group_idField, Nullable<Boolean> multi_initiatorField, Nullable<NsTargetScope> iscsi_target_scopeField, string pool_nameField, string pool_idField, Nullable<Boolean> read_onlyField, string serial_numberField, string secondary_serial_numberField, string target_nameField, Nullable<Int64> block_sizeField, Nullable<NsOfflineReason> offline_reasonField, Nullable<Boolean> cloneField, string parent_vol_nameField, string parent_vol_idField, string base_snap_nameField, string base_snap_idField, Nullable<NsVolumeReplicationRole> replication_roleField, string volcoll_nameField, string volcoll_idField, Nullable<NsAgentType> agent_typeField, Nullable<Boolean> forceField, Nullable<Int64> creation_timeField, Nullable<Int64> last_modifiedField, Nullable<NsProtectionType> protection_typeField, NsSnapSummary last_snapField, NsSnapSummary last_replicated_snapField, string dest_pool_nameField, string dest_pool_idField, Nullable<Int64> move_start_timeField, Nullable<Boolean> move_abortingField, Nullable<Int64> move_bytes_migratedField, Nullable<Int64> move_bytes_remainingField, Nullable<Int64> move_est_compl_timeField, Nullable<Boolean> usage_validField, Nullable<NsSpaceUsageLevel> space_usage_levelField, Nullable<Int64> total_usage_bytesField, Nullable<Int64> vol_usage_compressed_bytesField, Nullable<Int64> vol_usage_uncompressed_bytesField, Nullable<Int64> vol_usage_mapped_bytesField, Nullable<Int64> snap_usage_compressed_bytesField, Nullable<Int64> snap_usage_uncompressed_bytesField, Nullable<Int64> snap_usage_populated_bytesField, Nullable<Boolean> cache_pinnedField, Nullable<Int64> pinned_cache_sizeField, Nullable<Int64> cache_needed_for_pinField, Nullable<Boolean> upstream_cache_pinnedField, Nullable<NsCachePolicy> cache_policyField, Nullable<Boolean> thinly_provisionedField, Nullable<NsVolStatus> vol_stateField, List<NsSnapshotFromVolumes> online_snapsField, Nullable<Int64> num_connectionsField, Nullable<Int64> num_iscsi_connectionsField, Nullable<Int64> num_fc_connectionsField, List<NsAccessControlRecord> access_control_recordsField, Nullable<Boolean> inherit_aclField, Nullable<NsEncryptionCipher> encryption_cipherField, string app_uuidField, string folder_idField, string folder_nameField, List<NsKeyValue> metadataField, List<NsISCSISession> iscsi_sessionsField, List<NsFCSession> fc_sessionsField, Nullable<Boolean> caching_enabledField, Nullable<Boolean> previously_dedupedField, Nullable<Boolean> dedupe_enabledField, string vpd_t10Field, string vpd_ieee0Field, string vpd_ieee1Field, string app_categoryField, Nullable<Int64> limit_iopsField, Nullable<Int64> limit_mbpsField, Nullable<Boolean> needs_content_replField, Nullable<Boolean> content_repl_errors_foundField, Nullable<Int64> last_content_snap_br_cg_uidField, Nullable<Int64> last_content_snap_br_gidField, Nullable<Int64> last_content_snap_idField, Nullable<Int64> cksum_last_verifiedField, string pre_filterField, NsAverageStats avg_stats_last_5minsField, Nullable<Int64> srep_last_syncField, Nullable<Int64> srep_resync_percentField)
		{
			// Each parameter has the same name as its field, so the this. prefix is what selects
			// the field. Without it, idField = idField would assign the parameter to itself and
			// leave the field null.
			this.idField = idField;
			this.nameField = nameField;
			this.full_nameField = full_nameField;
			this.search_nameField = search_nameField;
			this.sizeField = sizeField;
			this.descriptionField = descriptionField;
			this.perfpolicy_nameField = perfpolicy_nameField;
			this.perfpolicy_idField = perfpolicy_idField;
			this.reserveField = reserveField;
			this.warn_levelField = warn_levelField;
			this.limitField = limitField;
			this.snap_reserveField = snap_reserveField;
			this.snap_warn_levelField = snap_warn_levelField;
			this.snap_limitField = snap_limitField;
			this.snap_limit_percentField = snap_limit_percentField;
			this.num_snapsField = num_snapsField;
			this.projected_num_snapsField = projected_num_snapsField;
			this.onlineField = onlineField;
			this.owned_by_groupField = owned_by_groupField;
			this.owned_by_group_idField = owned_by_group_idField;
			this.multi_initiatorField = multi_initiatorField;
			this.iscsi_target_scopeField = iscsi_target_scopeField;
			this.pool_nameField = pool_nameField;
			this.pool_idField = pool_idField;
			this.read_onlyField = read_onlyField;
			this.serial_numberField = serial_numberField;
			this.secondary_serial_numberField = secondary_serial_numberField;
			this.target_nameField = target_nameField;
			this.block_sizeField = block_sizeField;
			this.offline_reasonField = offline_reasonField;
			this.cloneField = cloneField;
			this.parent_vol_nameField = parent_vol_nameField;
			this.parent_vol_idField = parent_vol_idField;
			this.base_snap_nameField = base_snap_nameField;
			this.base_snap_idField = base_snap_idField;
			this.replication_roleField = replication_roleField;
			this.volcoll_nameField = volcoll_nameField;
			this.volcoll_idField = volcoll_idField;
			this.agent_typeField = agent_typeField;
			this.forceField = forceField;
			this.creation_timeField = creation_timeField;
			this.last_modifiedField = last_modifiedField;
			this.protection_typeField = protection_typeField;
			// The snapshot summaries are stored exactly as passed; no copy is made here.
			this.last_snapField = last_snapField;
			this.last_replicated_snapField = last_replicated_snapField;
			this.dest_pool_nameField = dest_pool_nameField;
			this.dest_pool_idField = dest_pool_idField;
			this.move_start_timeField = move_start_timeField;
			this.move_abortingField = move_abortingField;
			this.move_bytes_migratedField = move_bytes_migratedField;
			this.move_bytes_remainingField = move_bytes_remainingField;
			this.move_est_compl_timeField = move_est_compl_timeField;
			this.usage_validField = usage_validField;
			this.space_usage_levelField = space_usage_levelField;
			this.total_usage_bytesField = total_usage_bytesField;
			this.vol_usage_compressed_bytesField = vol_usage_compressed_bytesField;
			this.vol_usage_uncompressed_bytesField = vol_usage_uncompressed_bytesField;
			this.vol_usage_mapped_bytesField = vol_usage_mapped_bytesField;
			this.snap_usage_compressed_bytesField = snap_usage_compressed_bytesField;
			this.snap_usage_uncompressed_bytesField = snap_usage_uncompressed_bytesField;
			this.snap_usage_populated_bytesField = snap_usage_populated_bytesField;
			this.cache_pinnedField = cache_pinnedField;
			this.pinned_cache_sizeField = pinned_cache_sizeField;
			this.cache_needed_for_pinField = cache_needed_for_pinField;
			this.upstream_cache_pinnedField = upstream_cache_pinnedField;
			this.cache_policyField = cache_policyField;
			this.thinly_provisionedField = thinly_provisionedField;
			this.vol_stateField = vol_stateField;
			// List arguments are stored by reference. Items the caller later adds to or removes
			// from that list therefore also appear through OnlineSnaps and in this object's Equals
			// and ToString results.
			this.online_snapsField = online_snapsField;
			this.num_connectionsField = num_connectionsField;
			this.num_iscsi_connectionsField = num_iscsi_connectionsField;
			this.num_fc_connectionsField = num_fc_connectionsField;
			this.access_control_recordsField = access_control_recordsField;
			this.inherit_aclField = inherit_aclField;
			this.encryption_cipherField = encryption_cipherField;
			this.app_uuidField = app_uuidField;
			this.folder_idField = folder_idField;
			this.folder_nameField = folder_nameField;
			this.metadataField = metadataField;
			this.iscsi_sessionsField = iscsi_sessionsField;
			this.fc_sessionsField = fc_sessionsField;
			this.caching_enabledField = caching_enabledField;
			this.previously_dedupedField = previously_dedupedField;
			this.dedupe_enabledField = dedupe_enabledField;
			this.vpd_t10Field = vpd_t10Field;
			this.vpd_ieee0Field = vpd_ieee0Field;
			this.vpd_ieee1Field = vpd_ieee1Field;
			this.app_categoryField = app_categoryField;
			this.limit_iopsField = limit_iopsField;
			this.limit_mbpsField = limit_mbpsField;
			this.needs_content_replField = needs_content_replField;
			this.content_repl_errors_foundField = content_repl_errors_foundField;
			this.last_content_snap_br_cg_uidField = last_content_snap_br_cg_uidField;
			this.last_content_snap_br_gidField = last_content_snap_br_gidField;
			this.last_content_snap_idField = last_content_snap_idField;
			this.cksum_last_verifiedField = cksum_last_verifiedField;
			this.pre_filterField = pre_filterField;
			this.avg_stats_last_5minsField = avg_stats_last_5minsField;
			this.srep_last_syncField = srep_last_syncField;
			// Adding a field means adding a parameter, an assignment, a key, a property with the
			// next Order value, an Equals check, a GetHashCode member and an appendFields block,
			// each placed at the same position in its sequence.
			this.srep_resync_percentField = srep_resync_percentField;
		}
		
		/// <summary>
		/// ElementName repeats the key's value. IsNullable=true makes XmlSerializer write a null
		/// value as an element marked xsi:nil="true" instead of leaving the element out. Once any
		/// member carries Order, XmlSerializer requires it on every element member, and it writes
		/// elements in ascending Order, here 0 to 99.
		/// </summary>
		[XmlElement(ElementName="id", IsNullable=true, Order=0)]
		public  String Id 
		{ 
			// The populated check runs before the read. An id that was never marked populated
			// throws MissingFieldException with the message "id", while a populated id that holds
			// null simply returns null.
			get { 
				if (!IsPopulated(ID)) throw new MissingFieldException(ID); 
				return this.idField ; 
			}
			// Any write is refused once IsImmutable reports true. The exception is built from
			// typeof(Volume).Name, so its text says Volume even when the object is an instance of
			// a subclass. The setter itself only assigns the field; reading the value back still
			// depends on the getter's IsPopulated check.
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.idField = value ;
			} 
		}
		
		/// <summary>
		/// XmlSerializer calls these getters when writing XML and these setters when reading it.
		/// The populated and immutable checks therefore also apply during serialization, not only
		/// to direct callers.
		/// </summary>
		[XmlElement(ElementName="name", IsNullable=true, Order=1)]
		public  String Name 
		{ 
			get { 
				if (!IsPopulated(NAME)) throw new MissingFieldException(NAME); 
				return this.nameField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.nameField = value ;
			} 
		}
		
		/// <summary>
		/// A getter failure always names the key of the property being read, here "full_name". That
		/// key makes it possible to tell which field was missing when several are read in sequence.
		/// </summary>
		[XmlElement(ElementName="full_name", IsNullable=true, Order=2)]
		public  String FullName 
		{ 
			get { 
				if (!IsPopulated(FULL_NAME)) throw new MissingFieldException(FULL_NAME); 
				return this.full_nameField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.full_nameField = value ;
			} 
		}
		
		/// <summary>
		/// An empty string and null are different values here. ToString prints an empty search name
		/// as nothing after STR_equal and a null one as STR_null, and in XML only null gets the
		/// xsi:nil marker.
		/// </summary>
		[XmlElement(ElementName="search_name", IsNullable=true, Order=3)]
		public  String SearchName 
		{ 
			get { 
				if (!IsPopulated(SEARCH_NAME)) throw new MissingFieldException(SEARCH_NAME); 
				return this.search_nameField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.search_nameField = value ;
			} 
		}
		
		/// <summary>
		/// Example: with size populated and holding 1073741824, appendFields writes "size", then
		/// STR_equal, then "1073741824", then the separator. With size populated but null, it
		/// writes STR_null in place of the digits.
		/// </summary>
		[XmlElement(ElementName="size", IsNullable=true, Order=4)]
		public  Nullable<Int64> Size 
		{ 
			get { 
				// The getter returns the Nullable itself. A caller that reads .Value on a
				// populated size holding null gets InvalidOperationException from Nullable, which
				// is a different exception from the MissingFieldException thrown for an
				// unpopulated size.
				if (!IsPopulated(SIZE)) throw new MissingFieldException(SIZE); 
				return this.sizeField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.sizeField = value ;
			} 
		}
		
		/// <summary>
		/// Strings are stored exactly as given: no trimming, length limit or character check
		/// happens in this class.
		/// </summary>
		[XmlElement(ElementName="description", IsNullable=true, Order=5)]
		public  String Description 
		{ 
			get { 
				if (!IsPopulated(DESCRIPTION)) throw new MissingFieldException(DESCRIPTION); 
				return this.descriptionField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.descriptionField = value ;
			} 
		}
		
		[XmlElement(ElementName="perfpolicy_name", IsNullable=true, Order=6)]
		public  String PerfpolicyName 
		{ 
			get { 
				if (!IsPopulated(PERFPOLICY_NAME)) throw new MissingFieldException(PERFPOLICY_NAME); 
				return this.perfpolicy_nameField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.perfpolicy_nameField = value ;
			} 
		}
		
		[XmlElement(ElementName="perfpolicy_id", IsNullable=true, Order=7)]
		public  String PerfpolicyId 
		{ 
			get { 
				if (!IsPopulated(PERFPOLICY_ID)) throw new MissingFieldException(PERFPOLICY_ID); 
				return this.perfpolicy_idField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.perfpolicy_idField = value ;
			} 
		}
		
		/// <summary>
		/// No range check is made here; the setter accepts any Int64, negatives included, and
		/// Equals and ToString handle whatever was stored.
		/// </summary>
		[XmlElement(ElementName="reserve", IsNullable=true, Order=8)]
		public  Nullable<Int64> Reserve 
		{ 
			get { 
				if (!IsPopulated(RESERVE)) throw new MissingFieldException(RESERVE); 
				return this.reserveField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.reserveField = value ;
			} 
		}
		
		/// <summary>
		/// Each Int64 property is independent of the others. Nothing in this class relates reserve,
		/// warn_level and limit to one another or requires them to be set together.
		/// </summary>
		[XmlElement(ElementName="warn_level", IsNullable=true, Order=9)]
		public  Nullable<Int64> WarnLevel 
		{ 
			get { 
				if (!IsPopulated(WARN_LEVEL)) throw new MissingFieldException(WARN_LEVEL); 
				return this.warn_levelField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.warn_levelField = value ;
			} 
		}
		
		[XmlElement(ElementName="limit", IsNullable=true, Order=10)]
		public  Nullable<Int64> Limit 
		{ 
			get { 
				if (!IsPopulated(LIMIT)) throw new MissingFieldException(LIMIT); 
				return this.limitField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.limitField = value ;
			} 
		}
		
		[XmlElement(ElementName="snap_reserve", IsNullable=true, Order=11)]
		public  Nullable<Int64> SnapReserve 
		{ 
			get { 
				if (!IsPopulated(SNAP_RESERVE)) throw new MissingFieldException(SNAP_RESERVE); 
				return this.snap_reserveField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.snap_reserveField = value ;
			} 
		}
		
		[XmlElement(ElementName="snap_warn_level", IsNullable=true, Order=12)]
		public  Nullable<Int64> SnapWarnLevel 
		{ 
			get { 
				if (!IsPopulated(SNAP_WARN_LEVEL)) throw new MissingFieldException(SNAP_WARN_LEVEL); 
				return this.snap_warn_levelField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.snap_warn_levelField = value ;
			} 
		}
		
		/// <summary>
		/// SnapLimit follows the same guard pattern. Its element sits at Order 13, between
		/// snap_warn_level and snap_limit_percent, matching the order of the fields and of the
		/// appendFields blocks.
		/// </summary>
		[XmlElement(ElementName="snap_limit", IsNullable=true, Order=13)]
		public  Nullable<Int64> SnapLimit 
		{ 
			get { 
				if (!IsPopulated(SNAP_LIMIT)) throw new MissingFieldException(SNAP_LIMIT); 
				return this.snap_limitField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.snap_limitField = value ;
			} 
		}
		
		[XmlElement(ElementName="snap_limit_percent", IsNullable=true, Order=14)]
		public  Nullable<Int64> SnapLimitPercent 
		{ 
			get { 
				if (!IsPopulated(SNAP_LIMIT_PERCENT)) throw new MissingFieldException(SNAP_LIMIT_PERCENT); 
				return this.snap_limit_percentField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.snap_limit_percentField = value ;
			} 
		}
		
		/// <summary>
		/// Counts such as num_snaps are held as Nullable&lt;Int64&gt;, so an unknown count (null)
		/// stays distinct from a count of 0 in Equals, in ToString and in XML.
		/// </summary>
		[XmlElement(ElementName="num_snaps", IsNullable=true, Order=15)]
		public  Nullable<Int64> NumSnaps 
		{ 
			get { 
				if (!IsPopulated(NUM_SNAPS)) throw new MissingFieldException(NUM_SNAPS); 
				return this.num_snapsField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.num_snapsField = value ;
			} 
		}
		
		[XmlElement(ElementName="projected_num_snaps", IsNullable=true, Order=16)]
		public  Nullable<Int64> ProjectedNumSnaps 
		{ 
			get { 
				if (!IsPopulated(PROJECTED_NUM_SNAPS)) throw new MissingFieldException(PROJECTED_NUM_SNAPS); 
				return this.projected_num_snapsField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.projected_num_snapsField = value ;
			} 
		}
		
		/// <summary>
		/// Callers that test Online == true get false for null as well as for false;
		/// GetValueOrDefault() also returns false for null, so code that must tell the two apart
		/// has to check HasValue.
		/// </summary>
		[XmlElement(ElementName="online", IsNullable=true, Order=17)]
		public  Nullable<Boolean> Online 
		{ 
			get { 
				if (!IsPopulated(ONLINE)) throw new MissingFieldException(ONLINE); 
				return this.onlineField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.onlineField = value ;
			} 
		}
		
		/// <summary>
		/// OwnedByGroup and OwnedByGroupId are separate strings. Nothing here keeps one consistent
		/// with the other, and each is compared and printed on its own.
		/// </summary>
		[XmlElement(ElementName="owned_by_group", IsNullable=true, Order=18)]
		public  String OwnedByGroup 
		{ 
			get { 
				if (!IsPopulated(OWNED_BY_GROUP)) throw new MissingFieldException(OWNED_BY_GROUP); 
				return this.owned_by_groupField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.owned_by_groupField = value ;
			} 
		}
		
		[XmlElement(ElementName="owned_by_group_id", IsNullable=true, Order=19)]
		public  String OwnedByGroupId 
		{ 
			get { 
				if (!IsPopulated(OWNED_BY_GROUP_ID)) throw new MissingFieldException(OWNED_BY_GROUP_ID); 
				return this.owned_by_group_idField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.owned_by_group_idField = value ;
			} 
		}
		
		[XmlElement(ElementName="multi_initiator", IsNullable=true, Order=20)]
		public  Nullable<Boolean> MultiInitiator 
		{ 
			get { 
				if (!IsPopulated(MULTI_INITIATOR)) throw new MissingFieldException(MULTI_INITIATOR); 
				return this.multi_initiatorField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.multi_initiatorField = value ;
			} 
		}
		
		/// <summary>
		/// XmlSerializer writes an enum value as the member's name, or as its XmlEnum name if one
		/// is declared, in the element text. Reading text that matches no member makes
		/// deserialization fail with an InvalidOperationException.
		/// </summary>
		[XmlElement(ElementName="iscsi_target_scope", IsNullable=true, Order=21)]
		public  Nullable<NsTargetScope> IscsiTargetScope 
		{ 
			get { 
				if (!IsPopulated(ISCSI_TARGET_SCOPE)) throw new MissingFieldException(ISCSI_TARGET_SCOPE); 
				return this.iscsi_target_scopeField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.iscsi_target_scopeField = value ;
			} 
		}
		
		[XmlElement(ElementName="pool_name", IsNullable=true, Order=22)]
		public  String PoolName 
		{ 
			get { 
				if (!IsPopulated(POOL_NAME)) throw new MissingFieldException(POOL_NAME); 
				return this.pool_nameField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.pool_nameField = value ;
			} 
		}
		
		/// <summary>
		/// The getter and setter work the same way as for every other field: the populated check on
		/// read, the immutable check on write.
		/// </summary>
		[XmlElement(ElementName="pool_id", IsNullable=true, Order=23)]
		public  String PoolId 
		{ 
			get { 
				if (!IsPopulated(POOL_ID)) throw new MissingFieldException(POOL_ID); 
				return this.pool_idField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.pool_idField = value ;
			} 
		}
		
		/// <summary>
		/// This bool? is plain data. Setters throughout the class are governed only by IsImmutable,
		/// and never by the value stored here.
		/// </summary>
		[XmlElement(ElementName="read_only", IsNullable=true, Order=24)]
		public  Nullable<Boolean> ReadOnly 
		{ 
			get { 
				if (!IsPopulated(READ_ONLY)) throw new MissingFieldException(READ_ONLY); 
				return this.read_onlyField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.read_onlyField = value ;
			} 
		}
		
		[XmlElement(ElementName="serial_number", IsNullable=true, Order=25)]
		public  String SerialNumber 
		{ 
			get { 
				if (!IsPopulated(SERIAL_NUMBER)) throw new MissingFieldException(SERIAL_NUMBER); 
				return this.serial_numberField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.serial_numberField = value ;
			} 
		}
		
		[XmlElement(ElementName="secondary_serial_number", IsNullable=true, Order=26)]
		public  String SecondarySerialNumber 
		{ 
			get { 
				if (!IsPopulated(SECONDARY_SERIAL_NUMBER)) throw new MissingFieldException(SECONDARY_SERIAL_NUMBER); 
				return this.secondary_serial_numberField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.secondary_serial_numberField = value ;
			} 
		}
		
		[XmlElement(ElementName="target_name", IsNullable=true, Order=27)]
		public  String TargetName 
		{ 
			get { 
				if (!IsPopulated(TARGET_NAME)) throw new MissingFieldException(TARGET_NAME); 
				return this.target_nameField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.target_nameField = value ;
			} 
		}
		
		/// <summary>
		/// BlockSize is an Int64 like the size and limit fields. No alignment or power-of-two check
		/// happens here, so any value including 0 is stored as given.
		/// </summary>
		[XmlElement(ElementName="block_size", IsNullable=true, Order=28)]
		public  Nullable<Int64> BlockSize 
		{ 
			get { 
				if (!IsPopulated(BLOCK_SIZE)) throw new MissingFieldException(BLOCK_SIZE); 
				return this.block_sizeField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.block_sizeField = value ;
			} 
		}
		
		/// <summary>
		/// A nullable enum. A null value prints STR_null, and a defined value prints its member
		/// name, for example in ToString output after the "offline_reason" key.
		/// </summary>
		[XmlElement(ElementName="offline_reason", IsNullable=true, Order=29)]
		public  Nullable<NsOfflineReason> OfflineReason 
		{ 
			get { 
				if (!IsPopulated(OFFLINE_REASON)) throw new MissingFieldException(OFFLINE_REASON); 
				return this.offline_reasonField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.offline_reasonField = value ;
			} 
		}
		
		/// <summary>
		/// Clone here is an ordinary bool? data property. It has no link to object copying, and
		/// Volume takes no copy of itself anywhere in this class.
		/// </summary>
		[XmlElement(ElementName="clone", IsNullable=true, Order=30)]
		public  Nullable<Boolean> Clone 
		{ 
			get { 
				if (!IsPopulated(CLONE)) throw new MissingFieldException(CLONE); 
				return this.cloneField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.cloneField = value ;
			} 
		}
		
		[XmlElement(ElementName="parent_vol_name", IsNullable=true, Order=31)]
		public  String ParentVolName 
		{ 
			get { 
				if (!IsPopulated(PARENT_VOL_NAME)) throw new MissingFieldException(PARENT_VOL_NAME); 
				return this.parent_vol_nameField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.parent_vol_nameField = value ;
			} 
		}
		
		/// <summary>
		/// ParentVolId and ParentVolName are stored independently; this class neither derives one
		/// from the other nor checks that both are present.
		/// </summary>
		[XmlElement(ElementName="parent_vol_id", IsNullable=true, Order=32)]
		public  String ParentVolId 
		{ 
			get { 
				if (!IsPopulated(PARENT_VOL_ID)) throw new MissingFieldException(PARENT_VOL_ID); 
				return this.parent_vol_idField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.parent_vol_idField = value ;
			} 
		}
		
		[XmlElement(ElementName="base_snap_name", IsNullable=true, Order=33)]
		public  String BaseSnapName 
		{ 
			get { 
				if (!IsPopulated(BASE_SNAP_NAME)) throw new MissingFieldException(BASE_SNAP_NAME); 
				return this.base_snap_nameField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.base_snap_nameField = value ;
			} 
		}
		
		[XmlElement(ElementName="base_snap_id", IsNullable=true, Order=34)]
		public  String BaseSnapId 
		{ 
			get { 
				if (!IsPopulated(BASE_SNAP_ID)) throw new MissingFieldException(BASE_SNAP_ID); 
				return this.base_snap_idField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.base_snap_idField = value ;
			} 
		}
		
		/// <summary>
		/// Another nullable enum. It is stored, compared with CompareBaseTypes and printed by name,
		/// the same way as the other enum fields.
		/// </summary>
		[XmlElement(ElementName="replication_role", IsNullable=true, Order=35)]
		public  Nullable<NsVolumeReplicationRole> ReplicationRole 
		{ 
			get { 
				if (!IsPopulated(REPLICATION_ROLE)) throw new MissingFieldException(REPLICATION_ROLE); 
				return this.replication_roleField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.replication_roleField = value ;
			} 
		}
		
		[XmlElement(ElementName="volcoll_name", IsNullable=true, Order=36)]
		public  String VolcollName 
		{ 
			get { 
				if (!IsPopulated(VOLCOLL_NAME)) throw new MissingFieldException(VOLCOLL_NAME); 
				return this.volcoll_nameField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.volcoll_nameField = value ;
			} 
		}
		
		[XmlElement(ElementName="volcoll_id", IsNullable=true, Order=37)]
		public  String VolcollId 
		{ 
			get { 
				if (!IsPopulated(VOLCOLL_ID)) throw new MissingFieldException(VOLCOLL_ID); 
				return this.volcoll_idField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.volcoll_idField = value ;
			} 
		}
		
		/// <summary>
		/// AgentType is handled like the other enum fields. Serialization writes the member name,
		/// so renaming an enum member changes the XML text this property produces and accepts.
		/// </summary>
		[XmlElement(ElementName="agent_type", IsNullable=true, Order=38)]
		public  Nullable<NsAgentType> AgentType 
		{ 
			get { 
				if (!IsPopulated(AGENT_TYPE)) throw new MissingFieldException(AGENT_TYPE); 
				return this.agent_typeField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.agent_typeField = value ;
			} 
		}
		
		/// <summary>
		/// Within this class Force is only stored, compared and printed. No method here reads it to
		/// change behaviour.
		/// </summary>
		[XmlElement(ElementName="force", IsNullable=true, Order=39)]
		public  Nullable<Boolean> Force 
		{ 
			get { 
				if (!IsPopulated(FORCE)) throw new MissingFieldException(FORCE); 
				return this.forceField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.forceField = value ;
			} 
		}
		
		/// <summary>
		/// The time is kept as a raw Int64. No conversion to or from DateTime happens in this
		/// class, so how the number encodes a moment is decided by whoever fills it.
		/// </summary>
		[XmlElement(ElementName="creation_time", IsNullable=true, Order=40)]
		public  Nullable<Int64> CreationTime 
		{ 
			get { 
				if (!IsPopulated(CREATION_TIME)) throw new MissingFieldException(CREATION_TIME); 
				return this.creation_timeField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.creation_timeField = value ;
			} 
		}
		
		/// <summary>
		/// LastModified is compared in Equals like any other field. Two Volumes that differ only in
		/// this value are therefore unequal.
		/// </summary>
		[XmlElement(ElementName="last_modified", IsNullable=true, Order=41)]
		public  Nullable<Int64> LastModified 
		{ 
			get { 
				if (!IsPopulated(LAST_MODIFIED)) throw new MissingFieldException(LAST_MODIFIED); 
				return this.last_modifiedField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.last_modifiedField = value ;
			} 
		}
		
		[XmlElement(ElementName="protection_type", IsNullable=true, Order=42)]
		public  Nullable<NsProtectionType> ProtectionType 
		{ 
			get { 
				if (!IsPopulated(PROTECTION_TYPE)) throw new MissingFieldException(PROTECTION_TYPE); 
				return this.protection_typeField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.protection_typeField = value ;
			} 
		}
		
		/// <summary>
		/// A nested element. When last_snap is null, IsNullable writes it as an xsi:nil element;
		/// otherwise XmlSerializer writes the summary's own members inside a last_snap element. The
		/// getter hands out the stored value without copying it.
		/// </summary>
		[XmlElement(ElementName="last_snap", IsNullable=true, Order=43)]
		public  NsSnapSummary LastSnap 
		{ 
			get { 
				if (!IsPopulated(LAST_SNAP)) throw new MissingFieldException(LAST_SNAP); 
				return this.last_snapField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.last_snapField = value ;
			} 
		}
		
		/// <summary>
		/// This second summary field has the same type as LastSnap but its own key, its own element
		/// name and Order 44.
		/// </summary>
		[XmlElement(ElementName="last_replicated_snap", IsNullable=true, Order=44)]
		public  NsSnapSummary LastReplicatedSnap 
		{ 
			get { 
				if (!IsPopulated(LAST_REPLICATED_SNAP)) throw new MissingFieldException(LAST_REPLICATED_SNAP); 
				return this.last_replicated_snapField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.last_replicated_snapField = value ;
			} 
		}
		
		[XmlElement(ElementName="dest_pool_name", IsNullable=true, Order=45)]
		public  String DestPoolName 
		{ 
			get { 
				if (!IsPopulated(DEST_POOL_NAME)) throw new MissingFieldException(DEST_POOL_NAME); 
				return this.dest_pool_nameField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.dest_pool_nameField = value ;
			} 
		}
		
		[XmlElement(ElementName="dest_pool_id", IsNullable=true, Order=46)]
		public  String DestPoolId 
		{ 
			get { 
				if (!IsPopulated(DEST_POOL_ID)) throw new MissingFieldException(DEST_POOL_ID); 
				return this.dest_pool_idField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.dest_pool_idField = value ;
			} 
		}
		
		/// <summary>
		/// The move-related fields at Order 47 to 51 are independent nullable values. This class
		/// does not check that they are set together or that they agree with each other.
		/// </summary>
		[XmlElement(ElementName="move_start_time", IsNullable=true, Order=47)]
		public  Nullable<Int64> MoveStartTime 
		{ 
			get { 
				if (!IsPopulated(MOVE_START_TIME)) throw new MissingFieldException(MOVE_START_TIME); 
				return this.move_start_timeField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.move_start_timeField = value ;
			} 
		}
		
		/// <summary>
		/// A bool? compared and printed like the other flags. Null, false and true are three
		/// distinct states in Equals.
		/// </summary>
		[XmlElement(ElementName="move_aborting", IsNullable=true, Order=48)]
		public  Nullable<Boolean> MoveAborting 
		{ 
			get { 
				if (!IsPopulated(MOVE_ABORTING)) throw new MissingFieldException(MOVE_ABORTING); 
				return this.move_abortingField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.move_abortingField = value ;
			} 
		}
		
		[XmlElement(ElementName="move_bytes_migrated", IsNullable=true, Order=49)]
		public  Nullable<Int64> MoveBytesMigrated 
		{ 
			get { 
				if (!IsPopulated(MOVE_BYTES_MIGRATED)) throw new MissingFieldException(MOVE_BYTES_MIGRATED); 
				return this.move_bytes_migratedField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.move_bytes_migratedField = value ;
			} 
		}
		
		/// <summary>
		/// MoveBytesRemaining is an Int64 like MoveBytesMigrated. No sum or difference between the
		/// two is computed or enforced in this class.
		/// </summary>
		[XmlElement(ElementName="move_bytes_remaining", IsNullable=true, Order=50)]
		public  Nullable<Int64> MoveBytesRemaining 
		{ 
			get { 
				if (!IsPopulated(MOVE_BYTES_REMAINING)) throw new MissingFieldException(MOVE_BYTES_REMAINING); 
				return this.move_bytes_remainingField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.move_bytes_remainingField = value ;
			} 
		}
		
		[XmlElement(ElementName="move_est_compl_time", IsNullable=true, Order=51)]
		public  Nullable<Int64> MoveEstComplTime 
		{ 
			get { 
				if (!IsPopulated(MOVE_EST_COMPL_TIME)) throw new MissingFieldException(MOVE_EST_COMPL_TIME); 
				return this.move_est_compl_timeField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.move_est_compl_timeField = value ;
			} 
		}
		
		/// <summary>
		/// UsageValid is a stored flag only. The usage byte counts that follow are returned
		/// whatever its value, and no getter here consults it.
		/// </summary>
		[XmlElement(ElementName="usage_valid", IsNullable=true, Order=52)]
		public  Nullable<Boolean> UsageValid 
		{ 
			get { 
				if (!IsPopulated(USAGE_VALID)) throw new MissingFieldException(USAGE_VALID); 
				return this.usage_validField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.usage_validField = value ;
			} 
		}
		
		[XmlElement(ElementName="space_usage_level", IsNullable=true, Order=53)]
		public  Nullable<NsSpaceUsageLevel> SpaceUsageLevel 
		{ 
			get { 
				if (!IsPopulated(SPACE_USAGE_LEVEL)) throw new MissingFieldException(SPACE_USAGE_LEVEL); 
				return this.space_usage_levelField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.space_usage_levelField = value ;
			} 
		}
		
		/// <summary>
		/// Each usage byte count is stored independently. TotalUsageBytes is not computed from the
		/// volume and snapshot counts here; it holds only what was assigned.
		/// </summary>
		[XmlElement(ElementName="total_usage_bytes", IsNullable=true, Order=54)]
		public  Nullable<Int64> TotalUsageBytes 
		{ 
			get { 
				if (!IsPopulated(TOTAL_USAGE_BYTES)) throw new MissingFieldException(TOTAL_USAGE_BYTES); 
				return this.total_usage_bytesField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.total_usage_bytesField = value ;
			} 
		}
		
		[XmlElement(ElementName="vol_usage_compressed_bytes", IsNullable=true, Order=55)]
		public  Nullable<Int64> VolUsageCompressedBytes 
		{ 
			get { 
				if (!IsPopulated(VOL_USAGE_COMPRESSED_BYTES)) throw new MissingFieldException(VOL_USAGE_COMPRESSED_BYTES); 
				return this.vol_usage_compressed_bytesField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.vol_usage_compressed_bytesField = value ;
			} 
		}
		
		[XmlElement(ElementName="vol_usage_uncompressed_bytes", IsNullable=true, Order=56)]
		public  Nullable<Int64> VolUsageUncompressedBytes 
		{ 
			get { 
				if (!IsPopulated(VOL_USAGE_UNCOMPRESSED_BYTES)) throw new MissingFieldException(VOL_USAGE_UNCOMPRESSED_BYTES); 
				return this.vol_usage_uncompressed_bytesField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.vol_usage_uncompressed_bytesField = value ;
			} 
		}
		
		[XmlElement(ElementName="vol_usage_mapped_bytes", IsNullable=true, Order=57)]
		public  Nullable<Int64> VolUsageMappedBytes 
		{ 
			get { 
				if (!IsPopulated(VOL_USAGE_MAPPED_BYTES)) throw new MissingFieldException(VOL_USAGE_MAPPED_BYTES); 
				return this.vol_usage_mapped_bytesField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.vol_usage_mapped_bytesField = value ;
			} 
		}
		
		/// <summary>
		/// Snapshot usage counts, like the volume ones, are Nullable&lt;Int64&gt;. appendFields
		/// prints each one as its digits or as STR_null.
		/// </summary>
		[XmlElement(ElementName="snap_usage_compressed_bytes", IsNullable=true, Order=58)]
		public  Nullable<Int64> SnapUsageCompressedBytes 
		{ 
			get { 
				if (!IsPopulated(SNAP_USAGE_COMPRESSED_BYTES)) throw new MissingFieldException(SNAP_USAGE_COMPRESSED_BYTES); 
				return this.snap_usage_compressed_bytesField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.snap_usage_compressed_bytesField = value ;
			} 
		}
		
		[XmlElement(ElementName="snap_usage_uncompressed_bytes", IsNullable=true, Order=59)]
		public  Nullable<Int64> SnapUsageUncompressedBytes 
		{ 
			get { 
				if (!IsPopulated(SNAP_USAGE_UNCOMPRESSED_BYTES)) throw new MissingFieldException(SNAP_USAGE_UNCOMPRESSED_BYTES); 
				return this.snap_usage_uncompressed_bytesField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.snap_usage_uncompressed_bytesField = value ;
			} 
		}
		
		[XmlElement(ElementName="snap_usage_populated_bytes", IsNullable=true, Order=60)]
		public  Nullable<Int64> SnapUsagePopulatedBytes 
		{ 
			get { 
				if (!IsPopulated(SNAP_USAGE_POPULATED_BYTES)) throw new MissingFieldException(SNAP_USAGE_POPULATED_BYTES); 
				return this.snap_usage_populated_bytesField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.snap_usage_populated_bytesField = value ;
			} 
		}
		
		/// <summary>
		/// CachePinned, PinnedCacheSize and CacheNeededForPin are separate fields. None of them is
		/// derived from another here.
		/// </summary>
		[XmlElement(ElementName="cache_pinned", IsNullable=true, Order=61)]
		public  Nullable<Boolean> CachePinned 
		{ 
			get { 
				if (!IsPopulated(CACHE_PINNED)) throw new MissingFieldException(CACHE_PINNED); 
				return this.cache_pinnedField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.cache_pinnedField = value ;
			} 
		}
		
		[XmlElement(ElementName="pinned_cache_size", IsNullable=true, Order=62)]
		public  Nullable<Int64> PinnedCacheSize 
		{ 
			get { 
				if (!IsPopulated(PINNED_CACHE_SIZE)) throw new MissingFieldException(PINNED_CACHE_SIZE); 
				return this.pinned_cache_sizeField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.pinned_cache_sizeField = value ;
			} 
		}
		
		[XmlElement(ElementName="cache_needed_for_pin", IsNullable=true, Order=63)]
		public  Nullable<Int64> CacheNeededForPin 
		{ 
			get { 
				if (!IsPopulated(CACHE_NEEDED_FOR_PIN)) throw new MissingFieldException(CACHE_NEEDED_FOR_PIN); 
				return this.cache_needed_for_pinField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.cache_needed_for_pinField = value ;
			} 
		}
		
		[XmlElement(ElementName="upstream_cache_pinned", IsNullable=true, Order=64)]
		public  Nullable<Boolean> UpstreamCachePinned 
		{ 
			get { 
				if (!IsPopulated(UPSTREAM_CACHE_PINNED)) throw new MissingFieldException(UPSTREAM_CACHE_PINNED); 
				return this.upstream_cache_pinnedField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.upstream_cache_pinnedField = value ;
			} 
		}
		
		/// <summary>
		/// An enum-typed policy value. Like every enum here, it prints its member name and writes
		/// that name into XML.
		/// </summary>
		[XmlElement(ElementName="cache_policy", IsNullable=true, Order=65)]
		public  Nullable<NsCachePolicy> CachePolicy 
		{ 
			get { 
				if (!IsPopulated(CACHE_POLICY)) throw new MissingFieldException(CACHE_POLICY); 
				return this.cache_policyField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.cache_policyField = value ;
			} 
		}
		
		[XmlElement(ElementName="thinly_provisioned", IsNullable=true, Order=66)]
		public  Nullable<Boolean> ThinlyProvisioned 
		{ 
			get { 
				if (!IsPopulated(THINLY_PROVISIONED)) throw new MissingFieldException(THINLY_PROVISIONED); 
				return this.thinly_provisionedField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.thinly_provisionedField = value ;
			} 
		}
		
		/// <summary>
		/// VolState holds an NsVolStatus enum value even though its key says state. The key string,
		/// not the enum type's name, is what appears in XML and in ToString.
		/// </summary>
		[XmlElement(ElementName="vol_state", IsNullable=true, Order=67)]
		public  Nullable<NsVolStatus> VolState 
		{ 
			get { 
				if (!IsPopulated(VOL_STATE)) throw new MissingFieldException(VOL_STATE); 
				return this.vol_stateField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.vol_stateField = value ;
			} 
		}
		
		/// <summary>
		/// XmlElement on a List makes XmlSerializer write each item as its own repeated
		/// online_snaps element, with no wrapping parent element around the items.
		/// </summary>
		[XmlElement(ElementName="online_snaps", IsNullable=true, Order=68)]
		public  List<NsSnapshotFromVolumes> OnlineSnaps 
		{ 
			get { 
				// The getter returns the stored List itself. Add or Remove on that list therefore
				// changes this Volume without going through the setter and its IsImmutable check.
				if (!IsPopulated(ONLINE_SNAPS)) throw new MissingFieldException(ONLINE_SNAPS); 
				return this.online_snapsField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.online_snapsField = value ;
			} 
		}
		
		/// <summary>
		/// NumConnections is stored independently of NumIscsiConnections and NumFcConnections. This
		/// class does not require it to equal their sum.
		/// </summary>
		[XmlElement(ElementName="num_connections", IsNullable=true, Order=69)]
		public  Nullable<Int64> NumConnections 
		{ 
			get { 
				if (!IsPopulated(NUM_CONNECTIONS)) throw new MissingFieldException(NUM_CONNECTIONS); 
				return this.num_connectionsField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.num_connectionsField = value ;
			} 
		}
		
		[XmlElement(ElementName="num_iscsi_connections", IsNullable=true, Order=70)]
		public  Nullable<Int64> NumIscsiConnections 
		{ 
			get { 
				if (!IsPopulated(NUM_ISCSI_CONNECTIONS)) throw new MissingFieldException(NUM_ISCSI_CONNECTIONS); 
				return this.num_iscsi_connectionsField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.num_iscsi_connectionsField = value ;
			} 
		}
		
		[XmlElement(ElementName="num_fc_connections", IsNullable=true, Order=71)]
		public  Nullable<Int64> NumFcConnections 
		{ 
			get { 
				if (!IsPopulated(NUM_FC_CONNECTIONS)) throw new MissingFieldException(NUM_FC_CONNECTIONS); 
				return this.num_fc_connectionsField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.num_fc_connectionsField = value ;
			} 
		}
		
		/// <summary>
		/// A list of records, handled like OnlineSnaps: repeated elements in XML, compared through
		/// CompareListType, and hashed through ListCountHash.
		/// </summary>
		[XmlElement(ElementName="access_control_records", IsNullable=true, Order=72)]
		public  List<NsAccessControlRecord> AccessControlRecords 
		{ 
			get { 
				if (!IsPopulated(ACCESS_CONTROL_RECORDS)) throw new MissingFieldException(ACCESS_CONTROL_RECORDS); 
				return this.access_control_recordsField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.access_control_recordsField = value ;
			} 
		}
		
		[XmlElement(ElementName="inherit_acl", IsNullable=true, Order=73)]
		public  Nullable<Boolean> InheritAcl 
		{ 
			get { 
				if (!IsPopulated(INHERIT_ACL)) throw new MissingFieldException(INHERIT_ACL); 
				return this.inherit_aclField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.inherit_aclField = value ;
			} 
		}
		
		/// <summary>
		/// An enum value like the other nullable enums, printed by member name and compared with
		/// CompareBaseTypes.
		/// </summary>
		[XmlElement(ElementName="encryption_cipher", IsNullable=true, Order=74)]
		public  Nullable<NsEncryptionCipher> EncryptionCipher 
		{ 
			get { 
				if (!IsPopulated(ENCRYPTION_CIPHER)) throw new MissingFieldException(ENCRYPTION_CIPHER); 
				return this.encryption_cipherField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.encryption_cipherField = value ;
			} 
		}
		
		[XmlElement(ElementName="app_uuid", IsNullable=true, Order=75)]
		public  String AppUuid 
		{ 
			get { 
				if (!IsPopulated(APP_UUID)) throw new MissingFieldException(APP_UUID); 
				return this.app_uuidField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.app_uuidField = value ;
			} 
		}
		
		[XmlElement(ElementName="folder_id", IsNullable=true, Order=76)]
		public  String FolderId 
		{ 
			get { 
				if (!IsPopulated(FOLDER_ID)) throw new MissingFieldException(FOLDER_ID); 
				return this.folder_idField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.folder_idField = value ;
			} 
		}
		
		[XmlElement(ElementName="folder_name", IsNullable=true, Order=77)]
		public  String FolderName 
		{ 
			get { 
				if (!IsPopulated(FOLDER_NAME)) throw new MissingFieldException(FOLDER_NAME); 
				return this.folder_nameField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.folder_nameField = value ;
			} 
		}
		
		/// <summary>
		/// A List permits repeated entries, so two NsKeyValue items with the same key can both be
		/// stored. Nothing in this class merges or rejects duplicates.
		/// </summary>
		[XmlElement(ElementName="metadata", IsNullable=true, Order=78)]
		public  List<NsKeyValue> Metadata 
		{ 
			get { 
				if (!IsPopulated(METADATA)) throw new MissingFieldException(METADATA); 
				return this.metadataField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.metadataField = value ;
			} 
		}
		
		/// <summary>
		/// The session lists are the last two List fields. Like the others, the getter returns the
		/// live list rather than a copy.
		/// </summary>
		[XmlElement(ElementName="iscsi_sessions", IsNullable=true, Order=79)]
		public  List<NsISCSISession> IscsiSessions 
		{ 
			get { 
				if (!IsPopulated(ISCSI_SESSIONS)) throw new MissingFieldException(ISCSI_SESSIONS); 
				return this.iscsi_sessionsField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.iscsi_sessionsField = value ;
			} 
		}
		
		/// <summary>
		/// Same treatment as IscsiSessions: repeated fc_sessions elements in XML, CompareListType
		/// in Equals and ListCountHash in GetHashCode.
		/// </summary>
		[XmlElement(ElementName="fc_sessions", IsNullable=true, Order=80)]
		public  List<NsFCSession> FcSessions 
		{ 
			get { 
				if (!IsPopulated(FC_SESSIONS)) throw new MissingFieldException(FC_SESSIONS); 
				return this.fc_sessionsField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.fc_sessionsField = value ;
			} 
		}
		
		[XmlElement(ElementName="caching_enabled", IsNullable=true, Order=81)]
		public  Nullable<Boolean> CachingEnabled 
		{ 
			get { 
				if (!IsPopulated(CACHING_ENABLED)) throw new MissingFieldException(CACHING_ENABLED); 
				return this.caching_enabledField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.caching_enabledField = value ;
			} 
		}
		
		/// <summary>
		/// PreviouslyDeduped and DedupeEnabled are separate flags. Setting one does not change the
		/// other anywhere in this class.
		/// </summary>
		[XmlElement(ElementName="previously_deduped", IsNullable=true, Order=82)]
		public  Nullable<Boolean> PreviouslyDeduped 
		{ 
			get { 
				if (!IsPopulated(PREVIOUSLY_DEDUPED)) throw new MissingFieldException(PREVIOUSLY_DEDUPED); 
				return this.previously_dedupedField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.previously_dedupedField = value ;
			} 
		}
		
		[XmlElement(ElementName="dedupe_enabled", IsNullable=true, Order=83)]
		public  Nullable<Boolean> DedupeEnabled 
		{ 
			get { 
				if (!IsPopulated(DEDUPE_ENABLED)) throw new MissingFieldException(DEDUPE_ENABLED); 
				return this.dedupe_enabledField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.dedupe_enabledField = value ;
			} 
		}
		
		/// <summary>
		/// The three vpd strings are kept as opaque text; no length, format or character check
		/// happens here.
		/// </summary>
		[XmlElement(ElementName="vpd_t10", IsNullable=true, Order=84)]
		public  String VpdT10 
		{ 
			get { 
				if (!IsPopulated(VPD_T10)) throw new MissingFieldException(VPD_T10); 
				return this.vpd_t10Field ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.vpd_t10Field = value ;
			} 
		}
		
		[XmlElement(ElementName="vpd_ieee0", IsNullable=true, Order=85)]
		public  String VpdIeee0 
		{ 
			get { 
				if (!IsPopulated(VPD_IEEE0)) throw new MissingFieldException(VPD_IEEE0); 
				return this.vpd_ieee0Field ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.vpd_ieee0Field = value ;
			} 
		}
		
		[XmlElement(ElementName="vpd_ieee1", IsNullable=true, Order=86)]
		public  String VpdIeee1 
		{ 
			get { 
				if (!IsPopulated(VPD_IEEE1)) throw new MissingFieldException(VPD_IEEE1); 
				return this.vpd_ieee1Field ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.vpd_ieee1Field = value ;
			} 
		}
		
		[XmlElement(ElementName="app_category", IsNullable=true, Order=87)]
		public  String AppCategory 
		{ 
			get { 
				if (!IsPopulated(APP_CATEGORY)) throw new MissingFieldException(APP_CATEGORY); 
				return this.app_categoryField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.app_categoryField = value ;
			} 
		}
		
		/// <summary>
		/// The two limits at Order 88 and 89 are independent Nullable&lt;Int64&gt; values. A null
		/// value prints as STR_null, and 0 prints as "0".
		/// </summary>
		[XmlElement(ElementName="limit_iops", IsNullable=true, Order=88)]
		public  Nullable<Int64> LimitIops 
		{ 
			get { 
				if (!IsPopulated(LIMIT_IOPS)) throw new MissingFieldException(LIMIT_IOPS); 
				return this.limit_iopsField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.limit_iopsField = value ;
			} 
		}
		
		[XmlElement(ElementName="limit_mbps", IsNullable=true, Order=89)]
		public  Nullable<Int64> LimitMbps 
		{ 
			get { 
				if (!IsPopulated(LIMIT_MBPS)) throw new MissingFieldException(LIMIT_MBPS); 
				return this.limit_mbpsField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.limit_mbpsField = value ;
			} 
		}
		
		/// <summary>
		/// A bool? flag with the same three-state handling as the other flags in Equals and
		/// ToString.
		/// </summary>
		[XmlElement(ElementName="needs_content_repl", IsNullable=true, Order=90)]
		public  Nullable<Boolean> NeedsContentRepl 
		{ 
			get { 
				if (!IsPopulated(NEEDS_CONTENT_REPL)) throw new MissingFieldException(NEEDS_CONTENT_REPL); 
				return this.needs_content_replField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.needs_content_replField = value ;
			} 
		}
		
		[XmlElement(ElementName="content_repl_errors_found", IsNullable=true, Order=91)]
		public  Nullable<Boolean> ContentReplErrorsFound 
		{ 
			get { 
				if (!IsPopulated(CONTENT_REPL_ERRORS_FOUND)) throw new MissingFieldException(CONTENT_REPL_ERRORS_FOUND); 
				return this.content_repl_errors_foundField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.content_repl_errors_foundField = value ;
			} 
		}
		
		/// <summary>
		/// The three last_content_snap values are Int64 numbers, not strings, so they print as
		/// digits and XmlSerializer writes them in numeric form.
		/// </summary>
		[XmlElement(ElementName="last_content_snap_br_cg_uid", IsNullable=true, Order=92)]
		public  Nullable<Int64> LastContentSnapBrCgUid 
		{ 
			get { 
				if (!IsPopulated(LAST_CONTENT_SNAP_BR_CG_UID)) throw new MissingFieldException(LAST_CONTENT_SNAP_BR_CG_UID); 
				return this.last_content_snap_br_cg_uidField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.last_content_snap_br_cg_uidField = value ;
			} 
		}
		
		[XmlElement(ElementName="last_content_snap_br_gid", IsNullable=true, Order=93)]
		public  Nullable<Int64> LastContentSnapBrGid 
		{ 
			get { 
				if (!IsPopulated(LAST_CONTENT_SNAP_BR_GID)) throw new MissingFieldException(LAST_CONTENT_SNAP_BR_GID); 
				return this.last_content_snap_br_gidField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.last_content_snap_br_gidField = value ;
			} 
		}
		
		[XmlElement(ElementName="last_content_snap_id", IsNullable=true, Order=94)]
		public  Nullable<Int64> LastContentSnapId 
		{ 
			get { 
				if (!IsPopulated(LAST_CONTENT_SNAP_ID)) throw new MissingFieldException(LAST_CONTENT_SNAP_ID); 
				return this.last_content_snap_idField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.last_content_snap_idField = value ;
			} 
		}
		
		/// <summary>
		/// CksumLastVerified is a raw Int64 like the time fields. Nothing here converts it or ties
		/// it to the content snapshot fields.
		/// </summary>
		[XmlElement(ElementName="cksum_last_verified", IsNullable=true, Order=95)]
		public  Nullable<Int64> CksumLastVerified 
		{ 
			get { 
				if (!IsPopulated(CKSUM_LAST_VERIFIED)) throw new MissingFieldException(CKSUM_LAST_VERIFIED); 
				return this.cksum_last_verifiedField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.cksum_last_verifiedField = value ;
			} 
		}
		
		/// <summary>
		/// PreFilter is a plain string. Like all string fields it is compared with CompareBaseTypes
		/// and printed as is.
		/// </summary>
		[XmlElement(ElementName="pre_filter", IsNullable=true, Order=96)]
		public  String PreFilter 
		{ 
			get { 
				if (!IsPopulated(PRE_FILTER)) throw new MissingFieldException(PRE_FILTER); 
				return this.pre_filterField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.pre_filterField = value ;
			} 
		}
		
		/// <summary>
		/// A nested averages object. It is written as a nested element, compared with
		/// CompareBaseTypes, and printed through its own ToString.
		/// </summary>
		[XmlElement(ElementName="avg_stats_last_5mins", IsNullable=true, Order=97)]
		public  NsAverageStats AvgStatsLast5mins 
		{ 
			get { 
				if (!IsPopulated(AVG_STATS_LAST_5MINS)) throw new MissingFieldException(AVG_STATS_LAST_5MINS); 
				return this.avg_stats_last_5minsField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.avg_stats_last_5minsField = value ;
			} 
		}
		
		/// <summary>
		/// SrepLastSync is stored as a raw Int64 with no conversion, like the other time-like
		/// values in this class.
		/// </summary>
		[XmlElement(ElementName="srep_last_sync", IsNullable=true, Order=98)]
		public  Nullable<Int64> SrepLastSync 
		{ 
			get { 
				if (!IsPopulated(SREP_LAST_SYNC)) throw new MissingFieldException(SREP_LAST_SYNC); 
				return this.srep_last_syncField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.srep_last_syncField = value ;
			} 
		}
		
		/// <summary>
		/// This property holds the highest Order, 99. A new element added after it needs 100 or
		/// more, and a new key placed before it has to shift the Order values that follow so the
		/// sequence stays unique.
		/// </summary>
		[XmlElement(ElementName="srep_resync_percent", IsNullable=true, Order=99)]
		public  Nullable<Int64> SrepResyncPercent 
		{ 
			get { 
				if (!IsPopulated(SREP_RESYNC_PERCENT)) throw new MissingFieldException(SREP_RESYNC_PERCENT); 
				return this.srep_resync_percentField ; 
			}
			set { 
				if (IsImmutable())
					throw new ImmutableObjectException(typeof(Volume).Name);
				this.srep_resync_percentField = value ;
			} 
		}
		
		/// <summary>
		/// Equals reads the backing fields, so comparing partially filled objects does not throw.
		/// </summary>
		public override bool Equals (object thatobject) 
		{			
			// Returns false for a null argument or for any object whose runtime type differs.
			// Because GetType is compared exactly, a Volume and an instance of a Volume subclass
			// are never equal even with identical fields, which keeps a.Equals(b) and b.Equals(a)
			// in agreement.
			if (thatobject == null || this.GetType() != thatobject.GetType())
			{
				return false;
			}

			// The cast cannot fail here: the check above guarantees that thatobject has the same
			// runtime type as this object, which is Volume or a subclass of it.
			Volume thatVolume = ( Volume )thatobject;

			// Comparisons stop at the first mismatch.
			if (!CompareBaseTypes(this.idField, thatVolume.idField)) {
				return false;
			}
			// Equals never calls IsPopulated, so a field that holds a value but is not marked
			// populated still takes part in the comparison, and two unpopulated fields are
			// compared by their stored values.
			if (!CompareBaseTypes(this.nameField, thatVolume.nameField)) {
				return false;
			}
			if (!CompareBaseTypes(this.full_nameField, thatVolume.full_nameField)) {
				return false;
			}
			if (!CompareBaseTypes(this.search_nameField, thatVolume.search_nameField)) {
				return false;
			}
			if (!CompareBaseTypes(this.sizeField, thatVolume.sizeField)) {
				return false;
			}
			if (!CompareBaseTypes(this.descriptionField, thatVolume.descriptionField)) {
				return false;
			}
			if (!CompareBaseTypes(this.perfpolicy_nameField, thatVolume.perfpolicy_nameField)) {
				return false;
			}
			if (!CompareBaseTypes(this.perfpolicy_idField, thatVolume.perfpolicy_idField)) {
				return false;
			}
			if (!CompareBaseTypes(this.reserveField, thatVolume.reserveField)) {
				return false;
			}
			if (!CompareBaseTypes(this.warn_levelField, thatVolume.warn_levelField)) {
				return false;
			}
			if (!CompareBaseTypes(this.limitField, thatVolume.limitField)) {
				return false;
			}
			if (!CompareBaseTypes(this.snap_reserveField, thatVolume.snap_reserveField)) {
				return false;
			}
			if (!CompareBaseTypes(this.snap_warn_levelField, thatVolume.snap_warn_levelField)) {
				return false;
			}
			if (!CompareBaseTypes(this.snap_limitField, thatVolume.snap_limitField)) {
				return false;
			}
			if (!CompareBaseTypes(this.snap_limit_percentField, thatVolume.snap_limit_percentField)) {
				return false;
			}
			if (!CompareBaseTypes(this.num_snapsField, thatVolume.num_snapsField)) {
				return false;
			}
			if (!CompareBaseTypes(this.projected_num_snapsField, thatVolume.projected_num_snapsField)) {
				return false;
			}
			if (!CompareBaseTypes(this.onlineField, thatVolume.onlineField)) {
				return false;
			}
			if (!CompareBaseTypes(this.owned_by_groupField, thatVolume.owned_by_groupField)) {
				return false;
			}
			if (!CompareBaseTypes(this.owned_by_group_idField, thatVolume.owned_by_group_idField)) {
				return false;
			}
			if (!CompareBaseTypes(this.multi_initiatorField, thatVolume.multi_initiatorField)) {
				return false;
			}
			// Enum, Int64, Boolean and string fields all go to the same CompareBaseTypes helper.
			// Its rules for two nulls and for mixed null and value decide the outcome for every
			// scalar field.
			if (!CompareBaseTypes(this.iscsi_target_scopeField, thatVolume.iscsi_target_scopeField)) {
				return false;
			}
			if (!CompareBaseTypes(this.pool_nameField, thatVolume.pool_nameField)) {
				return false;
			}
			if (!CompareBaseTypes(this.pool_idField, thatVolume.pool_idField)) {
				return false;
			}
			if (!CompareBaseTypes(this.read_onlyField, thatVolume.read_onlyField)) {
				return false;
			}
			if (!CompareBaseTypes(this.serial_numberField, thatVolume.serial_numberField)) {
				return false;
			}
			if (!CompareBaseTypes(this.secondary_serial_numberField, thatVolume.secondary_serial_numberField)) {
				return false;
			}
			if (!CompareBaseTypes(this.target_nameField, thatVolume.target_nameField)) {
				return false;
			}
			if (!CompareBaseTypes(this.block_sizeField, thatVolume.block_sizeField)) {
				return false;
			}
			if (!CompareBaseTypes(this.offline_reasonField, thatVolume.offline_reasonField)) {
				return false;
			}
			if (!CompareBaseTypes(this.cloneField, thatVolume.cloneField)) {
				return false;
			}
			if (!CompareBaseTypes(this.parent_vol_nameField, thatVolume.parent_vol_nameField)) {
				return false;
			}
			if (!CompareBaseTypes(this.parent_vol_idField, thatVolume.parent_vol_idField)) {
				return false;
			}
			if (!CompareBaseTypes(this.base_snap_nameField, thatVolume.base_snap_nameField)) {
				return false;
			}
			if (!CompareBaseTypes(this.base_snap_idField, thatVolume.base_snap_idField)) {
				return false;
			}
			if (!CompareBaseTypes(this.replication_roleField, thatVolume.replication_roleField)) {
				return false;
			}
			if (!CompareBaseTypes(this.volcoll_nameField, thatVolume.volcoll_nameField)) {
				return false;
			}
			if (!CompareBaseTypes(this.volcoll_idField, thatVolume.volcoll_idField)) {
				return false;
			}
			if (!CompareBaseTypes(this.agent_typeField, thatVolume.agent_typeField)) {
				return false;
			}
			if (!CompareBaseTypes(this.forceField, thatVolume.forceField)) {
				return false;
			}
			if (!CompareBaseTypes(this.creation_timeField, thatVolume.creation_timeField)) {
				return false;
			}
			if (!CompareBaseTypes(this.last_modifiedField, thatVolume.last_modifiedField)) {
				return false;
			}
			if (!CompareBaseTypes(this.protection_typeField, thatVolume.protection_typeField)) {
				return false;
			}
			// The nested summary objects also go to CompareBaseTypes, so their equality is
			// whatever that helper decides for two NsSnapSummary values.
			if (!CompareBaseTypes(this.last_snapField, thatVolume.last_snapField)) {
				return false;
			}
			if (!CompareBaseTypes(this.last_replicated_snapField, thatVolume.last_replicated_snapField)) {
				return false;
			}
			if (!CompareBaseTypes(this.dest_pool_nameField, thatVolume.dest_pool_nameField)) {
				return false;
			}
			if (!CompareBaseTypes(this.dest_pool_idField, thatVolume.dest_pool_idField)) {
				return false;
			}
			if (!CompareBaseTypes(this.move_start_timeField, thatVolume.move_start_timeField)) {
				return false;
			}
			if (!CompareBaseTypes(this.move_abortingField, thatVolume.move_abortingField)) {
				return false;
			}
			if (!CompareBaseTypes(this.move_bytes_migratedField, thatVolume.move_bytes_migratedField)) {
				return false;
			}
			if (!CompareBaseTypes(this.move_bytes_remainingField, thatVolume.move_bytes_remainingField)) {
				return false;
			}
			if (!CompareBaseTypes(this.move_est_compl_timeField, thatVolume.move_est_compl_timeField)) {
				return false;
			}
			if (!CompareBaseTypes(this.usage_validField, thatVolume.usage_validField)) {
				return false;
			}
			if (!CompareBaseTypes(this.space_usage_levelField, thatVolume.space_usage_levelField)) {
				return false;
			}
			if (!CompareBaseTypes(this.total_usage_bytesField, thatVolume.total_usage_bytesField)) {
				return false;
			}
			if (!CompareBaseTypes(this.vol_usage_compressed_bytesField, thatVolume.vol_usage_compressed_bytesField)) {
				return false;
			}
			if (!CompareBaseTypes(this.vol_usage_uncompressed_bytesField, thatVolume.vol_usage_uncompressed_bytesField)) {
				return false;
			}
			if (!CompareBaseTypes(this.vol_usage_mapped_bytesField, thatVolume.vol_usage_mapped_bytesField)) {
				return false;
			}
			if (!CompareBaseTypes(this.snap_usage_compressed_bytesField, thatVolume.snap_usage_compressed_bytesField)) {
				return false;
			}
			if (!CompareBaseTypes(this.snap_usage_uncompressed_bytesField, thatVolume.snap_usage_uncompressed_bytesField)) {
				return false;
			}
			if (!CompareBaseTypes(this.snap_usage_populated_bytesField, thatVolume.snap_usage_populated_bytesField)) {
				return false;
			}
			if (!CompareBaseTypes(this.cache_pinnedField, thatVolume.cache_pinnedField)) {
				return false;
			}
			if (!CompareBaseTypes(this.pinned_cache_sizeField, thatVolume.pinned_cache_sizeField)) {
				return false;
			}
			if (!CompareBaseTypes(this.cache_needed_for_pinField, thatVolume.cache_needed_for_pinField)) {
				return false;
			}
			if (!CompareBaseTypes(this.upstream_cache_pinnedField, thatVolume.upstream_cache_pinnedField)) {
				return false;
			}
			if (!CompareBaseTypes(this.cache_policyField, thatVolume.cache_policyField)) {
				return false;
			}
			if (!CompareBaseTypes(this.thinly_provisionedField, thatVolume.thinly_provisionedField)) {
				return false;
			}
			if (!CompareBaseTypes(this.vol_stateField, thatVolume.vol_stateField)) {
				return false;
			}
			// The list fields switch to CompareListType. Between them the scalar checks continue
			// in field order, so the position of the first differing field sets how many
			// comparisons run before false is returned.
			if (!CompareListType(this.online_snapsField, thatVolume.online_snapsField)) {
				return false;
			}
			if (!CompareBaseTypes(this.num_connectionsField, thatVolume.num_connectionsField)) {
				return false;
			}
			if (!CompareBaseTypes(this.num_iscsi_connectionsField, thatVolume.num_iscsi_connectionsField)) {
				return false;
			}
			if (!CompareBaseTypes(this.num_fc_connectionsField, thatVolume.num_fc_connectionsField)) {
				return false;
			}
			if (!CompareListType(this.access_control_recordsField, thatVolume.access_control_recordsField)) {
				return false;
			}
			if (!CompareBaseTypes(this.inherit_aclField, thatVolume.inherit_aclField)) {
				return false;
			}
			if (!CompareBaseTypes(this.encryption_cipherField, thatVolume.encryption_cipherField)) {
				return false;
			}
			if (!CompareBaseTypes(this.app_uuidField, thatVolume.app_uuidField)) {
				return false;
			}
			if (!CompareBaseTypes(this.folder_idField, thatVolume.folder_idField)) {
				return false;
			}
			if (!CompareBaseTypes(this.folder_nameField, thatVolume.folder_nameField)) {
				return false;
			}
			if (!CompareListType(this.metadataField, thatVolume.metadataField)) {
				return false;
			}
			if (!CompareListType(this.iscsi_sessionsField, thatVolume.iscsi_sessionsField)) {
				return false;
			}
			if (!CompareListType(this.fc_sessionsField, thatVolume.fc_sessionsField)) {
				return false;
			}
			if (!CompareBaseTypes(this.caching_enabledField, thatVolume.caching_enabledField)) {
				return false;
			}
			if (!CompareBaseTypes(this.previously_dedupedField, thatVolume.previously_dedupedField)) {
				return false;
			}
			if (!CompareBaseTypes(this.dedupe_enabledField, thatVolume.dedupe_enabledField)) {
				return false;
			}
			if (!CompareBaseTypes(this.vpd_t10Field, thatVolume.vpd_t10Field)) {
				return false;
			}
			if (!CompareBaseTypes(this.vpd_ieee0Field, thatVolume.vpd_ieee0Field)) {
				return false;
			}
			if (!CompareBaseTypes(this.vpd_ieee1Field, thatVolume.vpd_ieee1Field)) {
				return false;
			}
			if (!CompareBaseTypes(this.app_categoryField, thatVolume.app_categoryField)) {
				return false;
			}
			if (!CompareBaseTypes(this.limit_iopsField, thatVolume.limit_iopsField)) {
				return false;
			}
			if (!CompareBaseTypes(this.limit_mbpsField, thatVolume.limit_mbpsField)) {
				return false;
			}
			if (!CompareBaseTypes(this.needs_content_replField, thatVolume.needs_content_replField)) {
				return false;
			}
			if (!CompareBaseTypes(this.content_repl_errors_foundField, thatVolume.content_repl_errors_foundField)) {
				return false;
			}
			if (!CompareBaseTypes(this.last_content_snap_br_cg_uidField, thatVolume.last_content_snap_br_cg_uidField)) {
				return false;
			}
			if (!CompareBaseTypes(this.last_content_snap_br_gidField, thatVolume.last_content_snap_br_gidField)) {
				return false;
			}
			if (!CompareBaseTypes(this.last_content_snap_idField, thatVolume.last_content_snap_idField)) {
				return false;
			}
			if (!CompareBaseTypes(this.cksum_last_verifiedField, thatVolume.cksum_last_verifiedField)) {
				return false;
			}
			if (!CompareBaseTypes(this.pre_filterField, thatVolume.pre_filterField)) {
				return false;
			}
			// The nested averages object is compared as one value through CompareBaseTypes, not
			// field by field here.
			if (!CompareBaseTypes(this.avg_stats_last_5minsField, thatVolume.avg_stats_last_5minsField)) {
				return false;
			}
			if (!CompareBaseTypes(this.srep_last_syncField, thatVolume.srep_last_syncField)) {
				return false;
			}
			if (!CompareBaseTypes(this.srep_resync_percentField, thatVolume.srep_resync_percentField)) {
				return false;
			}

			// Reached only after all 100 comparisons succeed. Equals calls no base-class Equals,
			// so only these Volume fields decide the result.
			return true;
		}
	
		/// <summary>
		/// Overridden together with Equals so that Volumes that Equals treats as equal produce the
		/// same hash. Because every setter changes a hashed field, a Volume should not be modified
		/// while it is a key in a dictionary or an entry in a hash set. An anonymous type's
		/// GetHashCode combines the hashes of all its members, and string members hash by content.
		/// </summary>
		public override int GetHashCode ()
		{			
			// Hashes the raw fields through an anonymous type, so it never throws for unpopulated
			// fields. The list fields contribute their element counts, so two Volumes that Equals
			// judges equal through CompareListType hash alike.
			return new {idField, nameField, full_nameField, search_nameField, sizeField, descriptionField, perfpolicy_nameField, perfpolicy_idField, reserveField, warn_levelField, limitField, snap_reserveField, snap_warn_levelField, snap_limitField, snap_limit_percentField, num_snapsField, projected_num_snapsField, onlineField, owned_by_groupField, owned_by_group_idField, multi_initiatorField, iscsi_target_scopeField, pool_nameField, pool_idField, read_onlyField, serial_numberField, secondary_serial_numberField, target_nameField, block_sizeField, offline_reasonField, cloneField, parent_vol_nameField, parent_vol_idField, base_snap_nameField, base_snap_idField, replication_roleField, volcoll_nameField, volcoll_idField, agent_typeField, forceField, creation_timeField, last_modifiedField, protection_typeField, last_snapField, last_replicated_snapField, dest_pool_nameField, dest_pool_idField, move_start_timeField, move_abortingField, move_bytes_migratedField, move_bytes_remainingField, move_est_compl_timeField, usage_validField, space_usage_levelField, total_usage_bytesField, vol_usage_compressed_bytesField, vol_usage_uncompressed_bytesField, vol_usage_mapped_bytesField, snap_usage_compressed_bytesField, snap_usage_uncompressed_bytesField, snap_usage_populated_bytesField, cache_pinnedField, pinned_cache_sizeField, cache_needed_for_pinField, upstream_cache_pinnedField, cache_policyField, thinly_provisionedField, vol_stateField, online_snapsField = ListCountHash(online_snapsField), num_connectionsField, num_iscsi_connectionsField, num_fc_connectionsField, access_control_recordsField = ListCountHash(access_control_recordsField), inherit_aclField, encryption_cipherField, app_uuidField, folder_idField, folder_nameField, metadataField = ListCountHash(metadataField), iscsi_sessionsField = ListCountHash(iscsi_sessionsField), fc_sessionsField = ListCountHash(fc_sessionsField), caching_enabledField, previously_dedupedField, dedupe_enabledField, vpd_t10Field, vpd_ieee0Field, vpd_ieee1Field, app_categoryField, limit_iopsField, limit_mbpsField, needs_content_replField, content_repl_errors_foundField, last_content_snap_br_cg_uidField, last_content_snap_br_gidField, last_content_snap_idField, cksum_last_verifiedField, pre_filterField, avg_stats_last_5minsField, srep_last_syncField, srep_resync_percentField}.GetHashCode();		
		}
		
		/// <summary>
		/// Uses STR_COMMA as the separator. The result contains only populated keys, in field
		/// order, so a Volume with nothing populated yields an empty string, and no unpopulated
		/// field makes ToString throw.
		/// </summary>
		public override String ToString () 
		{			
			   StringBuilder buffer = new StringBuilder();

			// appendFields fills the buffer it is given and returns that same buffer, so the
			// return value is not needed here.
			appendFields(buffer, StringConstants.STR_COMMA);

		    return buffer.ToString();
		}

		/// <summary>
		/// Private, so ToString is its only caller. It takes the separator as a parameter, writes
		/// into the caller's buffer and returns it. Each block checks IsPopulated first, which
		/// keeps unpopulated fields out of the text.
		/// </summary>
		private StringBuilder appendFields ( StringBuilder buffer , string FieldSeparator)
		{
			// Each block appends the key, STR_equal, the value and then the separator. Example:
			// with only id and name populated, holding v1 and null, the output is id, STR_equal,
			// v1, the separator, name, STR_equal, STR_null, the separator.
			if (IsPopulated(ID))
			{
				buffer.Append(ID);
				buffer.Append(StringConstants.STR_equal);
				// String fields are tested with != null. String.ToString returns the same string,
				// so the value is appended unchanged, including an empty string, which adds
				// nothing after STR_equal.
				buffer.Append(idField !=null ? idField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(NAME))
			{
				buffer.Append(NAME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(nameField !=null ? nameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(FULL_NAME))
			{
				buffer.Append(FULL_NAME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(full_nameField !=null ? full_nameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SEARCH_NAME))
			{
				buffer.Append(SEARCH_NAME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(search_nameField !=null ? search_nameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SIZE))
			{
				buffer.Append(SIZE);
				buffer.Append(StringConstants.STR_equal);
				// Nullable fields are tested with HasValue. Nullable.ToString on an empty value
				// returns an empty string, so without this test a null size would print as nothing
				// instead of the STR_null text.
				buffer.Append(sizeField.HasValue ? sizeField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(DESCRIPTION))
			{
				buffer.Append(DESCRIPTION);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(descriptionField !=null ? descriptionField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(PERFPOLICY_NAME))
			{
				buffer.Append(PERFPOLICY_NAME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(perfpolicy_nameField !=null ? perfpolicy_nameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(PERFPOLICY_ID))
			{
				buffer.Append(PERFPOLICY_ID);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(perfpolicy_idField !=null ? perfpolicy_idField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(RESERVE))
			{
				buffer.Append(RESERVE);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(reserveField.HasValue ? reserveField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(WARN_LEVEL))
			{
				buffer.Append(WARN_LEVEL);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(warn_levelField.HasValue ? warn_levelField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(LIMIT))
			{
				buffer.Append(LIMIT);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(limitField.HasValue ? limitField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SNAP_RESERVE))
			{
				buffer.Append(SNAP_RESERVE);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(snap_reserveField.HasValue ? snap_reserveField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SNAP_WARN_LEVEL))
			{
				buffer.Append(SNAP_WARN_LEVEL);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(snap_warn_levelField.HasValue ? snap_warn_levelField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SNAP_LIMIT))
			{
				buffer.Append(SNAP_LIMIT);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(snap_limitField.HasValue ? snap_limitField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SNAP_LIMIT_PERCENT))
			{
				buffer.Append(SNAP_LIMIT_PERCENT);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(snap_limit_percentField.HasValue ? snap_limit_percentField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(NUM_SNAPS))
			{
				buffer.Append(NUM_SNAPS);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(num_snapsField.HasValue ? num_snapsField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(PROJECTED_NUM_SNAPS))
			{
				buffer.Append(PROJECTED_NUM_SNAPS);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(projected_num_snapsField.HasValue ? projected_num_snapsField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(ONLINE))
			{
				buffer.Append(ONLINE);
				buffer.Append(StringConstants.STR_equal);
				// Boolean.ToString yields "True" or "False". Example: a populated online holding
				// false appends "online", STR_equal, "False".
				buffer.Append(onlineField.HasValue ? onlineField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(OWNED_BY_GROUP))
			{
				buffer.Append(OWNED_BY_GROUP);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(owned_by_groupField !=null ? owned_by_groupField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(OWNED_BY_GROUP_ID))
			{
				buffer.Append(OWNED_BY_GROUP_ID);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(owned_by_group_idField !=null ? owned_by_group_idField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(MULTI_INITIATOR))
			{
				buffer.Append(MULTI_INITIATOR);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(multi_initiatorField.HasValue ? multi_initiatorField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(ISCSI_TARGET_SCOPE))
			{
				buffer.Append(ISCSI_TARGET_SCOPE);
				buffer.Append(StringConstants.STR_equal);
				// Enum values print through Enum.ToString: the member name for a defined value, or
				// the underlying number for a value outside the declared members.
				buffer.Append(iscsi_target_scopeField.HasValue ? iscsi_target_scopeField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(POOL_NAME))
			{
				buffer.Append(POOL_NAME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(pool_nameField !=null ? pool_nameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(POOL_ID))
			{
				buffer.Append(POOL_ID);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(pool_idField !=null ? pool_idField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(READ_ONLY))
			{
				buffer.Append(READ_ONLY);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(read_onlyField.HasValue ? read_onlyField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SERIAL_NUMBER))
			{
				buffer.Append(SERIAL_NUMBER);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(serial_numberField !=null ? serial_numberField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SECONDARY_SERIAL_NUMBER))
			{
				buffer.Append(SECONDARY_SERIAL_NUMBER);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(secondary_serial_numberField !=null ? secondary_serial_numberField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(TARGET_NAME))
			{
				buffer.Append(TARGET_NAME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(target_nameField !=null ? target_nameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(BLOCK_SIZE))
			{
				buffer.Append(BLOCK_SIZE);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(block_sizeField.HasValue ? block_sizeField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(OFFLINE_REASON))
			{
				buffer.Append(OFFLINE_REASON);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(offline_reasonField.HasValue ? offline_reasonField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(CLONE))
			{
				buffer.Append(CLONE);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(cloneField.HasValue ? cloneField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(PARENT_VOL_NAME))
			{
				buffer.Append(PARENT_VOL_NAME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(parent_vol_nameField !=null ? parent_vol_nameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(PARENT_VOL_ID))
			{
				buffer.Append(PARENT_VOL_ID);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(parent_vol_idField !=null ? parent_vol_idField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(BASE_SNAP_NAME))
			{
				buffer.Append(BASE_SNAP_NAME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(base_snap_nameField !=null ? base_snap_nameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(BASE_SNAP_ID))
			{
				buffer.Append(BASE_SNAP_ID);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(base_snap_idField !=null ? base_snap_idField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(REPLICATION_ROLE))
			{
				buffer.Append(REPLICATION_ROLE);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(replication_roleField.HasValue ? replication_roleField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VOLCOLL_NAME))
			{
				buffer.Append(VOLCOLL_NAME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(volcoll_nameField !=null ? volcoll_nameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VOLCOLL_ID))
			{
				buffer.Append(VOLCOLL_ID);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(volcoll_idField !=null ? volcoll_idField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(AGENT_TYPE))
			{
				buffer.Append(AGENT_TYPE);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(agent_typeField.HasValue ? agent_typeField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(FORCE))
			{
				buffer.Append(FORCE);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(forceField.HasValue ? forceField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(CREATION_TIME))
			{
				buffer.Append(CREATION_TIME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(creation_timeField.HasValue ? creation_timeField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(LAST_MODIFIED))
			{
				buffer.Append(LAST_MODIFIED);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(last_modifiedField.HasValue ? last_modifiedField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(PROTECTION_TYPE))
			{
				buffer.Append(PROTECTION_TYPE);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(protection_typeField.HasValue ? protection_typeField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(LAST_SNAP))
			{
				buffer.Append(LAST_SNAP);
				buffer.Append(StringConstants.STR_equal);
				// The summary prints through its own ToString, which decides how much of the
				// nested object appears. appendFields adds nothing around it beyond the key,
				// STR_equal and the separator.
				buffer.Append(last_snapField !=null ? last_snapField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(LAST_REPLICATED_SNAP))
			{
				buffer.Append(LAST_REPLICATED_SNAP);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(last_replicated_snapField !=null ? last_replicated_snapField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(DEST_POOL_NAME))
			{
				buffer.Append(DEST_POOL_NAME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(dest_pool_nameField !=null ? dest_pool_nameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(DEST_POOL_ID))
			{
				buffer.Append(DEST_POOL_ID);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(dest_pool_idField !=null ? dest_pool_idField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(MOVE_START_TIME))
			{
				buffer.Append(MOVE_START_TIME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(move_start_timeField.HasValue ? move_start_timeField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(MOVE_ABORTING))
			{
				buffer.Append(MOVE_ABORTING);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(move_abortingField.HasValue ? move_abortingField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(MOVE_BYTES_MIGRATED))
			{
				buffer.Append(MOVE_BYTES_MIGRATED);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(move_bytes_migratedField.HasValue ? move_bytes_migratedField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(MOVE_BYTES_REMAINING))
			{
				buffer.Append(MOVE_BYTES_REMAINING);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(move_bytes_remainingField.HasValue ? move_bytes_remainingField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(MOVE_EST_COMPL_TIME))
			{
				buffer.Append(MOVE_EST_COMPL_TIME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(move_est_compl_timeField.HasValue ? move_est_compl_timeField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(USAGE_VALID))
			{
				buffer.Append(USAGE_VALID);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(usage_validField.HasValue ? usage_validField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SPACE_USAGE_LEVEL))
			{
				buffer.Append(SPACE_USAGE_LEVEL);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(space_usage_levelField.HasValue ? space_usage_levelField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(TOTAL_USAGE_BYTES))
			{
				buffer.Append(TOTAL_USAGE_BYTES);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(total_usage_bytesField.HasValue ? total_usage_bytesField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VOL_USAGE_COMPRESSED_BYTES))
			{
				buffer.Append(VOL_USAGE_COMPRESSED_BYTES);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(vol_usage_compressed_bytesField.HasValue ? vol_usage_compressed_bytesField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VOL_USAGE_UNCOMPRESSED_BYTES))
			{
				buffer.Append(VOL_USAGE_UNCOMPRESSED_BYTES);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(vol_usage_uncompressed_bytesField.HasValue ? vol_usage_uncompressed_bytesField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VOL_USAGE_MAPPED_BYTES))
			{
				buffer.Append(VOL_USAGE_MAPPED_BYTES);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(vol_usage_mapped_bytesField.HasValue ? vol_usage_mapped_bytesField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SNAP_USAGE_COMPRESSED_BYTES))
			{
				buffer.Append(SNAP_USAGE_COMPRESSED_BYTES);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(snap_usage_compressed_bytesField.HasValue ? snap_usage_compressed_bytesField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SNAP_USAGE_UNCOMPRESSED_BYTES))
			{
				buffer.Append(SNAP_USAGE_UNCOMPRESSED_BYTES);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(snap_usage_uncompressed_bytesField.HasValue ? snap_usage_uncompressed_bytesField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SNAP_USAGE_POPULATED_BYTES))
			{
				buffer.Append(SNAP_USAGE_POPULATED_BYTES);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(snap_usage_populated_bytesField.HasValue ? snap_usage_populated_bytesField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(CACHE_PINNED))
			{
				buffer.Append(CACHE_PINNED);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(cache_pinnedField.HasValue ? cache_pinnedField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(PINNED_CACHE_SIZE))
			{
				buffer.Append(PINNED_CACHE_SIZE);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(pinned_cache_sizeField.HasValue ? pinned_cache_sizeField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(CACHE_NEEDED_FOR_PIN))
			{
				buffer.Append(CACHE_NEEDED_FOR_PIN);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(cache_needed_for_pinField.HasValue ? cache_needed_for_pinField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(UPSTREAM_CACHE_PINNED))
			{
				buffer.Append(UPSTREAM_CACHE_PINNED);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(upstream_cache_pinnedField.HasValue ? upstream_cache_pinnedField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(CACHE_POLICY))
			{
				buffer.Append(CACHE_POLICY);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(cache_policyField.HasValue ? cache_policyField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(THINLY_PROVISIONED))
			{
				buffer.Append(THINLY_PROVISIONED);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(thinly_provisionedField.HasValue ? thinly_provisionedField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VOL_STATE))
			{
				buffer.Append(VOL_STATE);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(vol_stateField.HasValue ? vol_stateField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(ONLINE_SNAPS))
			{
				buffer.Append(ONLINE_SNAPS);
				buffer.Append(StringConstants.STR_equal);
				// List<T> does not override ToString, so this appends the list's type name, not
				// its items or its count, whatever the list contains.
				buffer.Append(online_snapsField !=null ? online_snapsField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(NUM_CONNECTIONS))
			{
				buffer.Append(NUM_CONNECTIONS);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(num_connectionsField.HasValue ? num_connectionsField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(NUM_ISCSI_CONNECTIONS))
			{
				buffer.Append(NUM_ISCSI_CONNECTIONS);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(num_iscsi_connectionsField.HasValue ? num_iscsi_connectionsField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(NUM_FC_CONNECTIONS))
			{
				buffer.Append(NUM_FC_CONNECTIONS);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(num_fc_connectionsField.HasValue ? num_fc_connectionsField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(ACCESS_CONTROL_RECORDS))
			{
				buffer.Append(ACCESS_CONTROL_RECORDS);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(access_control_recordsField !=null ? access_control_recordsField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(INHERIT_ACL))
			{
				buffer.Append(INHERIT_ACL);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(inherit_aclField.HasValue ? inherit_aclField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(ENCRYPTION_CIPHER))
			{
				buffer.Append(ENCRYPTION_CIPHER);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(encryption_cipherField.HasValue ? encryption_cipherField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(APP_UUID))
			{
				buffer.Append(APP_UUID);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(app_uuidField !=null ? app_uuidField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(FOLDER_ID))
			{
				buffer.Append(FOLDER_ID);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(folder_idField !=null ? folder_idField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(FOLDER_NAME))
			{
				buffer.Append(FOLDER_NAME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(folder_nameField !=null ? folder_nameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(METADATA))
			{
				buffer.Append(METADATA);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(metadataField !=null ? metadataField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(ISCSI_SESSIONS))
			{
				buffer.Append(ISCSI_SESSIONS);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(iscsi_sessionsField !=null ? iscsi_sessionsField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(FC_SESSIONS))
			{
				buffer.Append(FC_SESSIONS);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(fc_sessionsField !=null ? fc_sessionsField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(CACHING_ENABLED))
			{
				buffer.Append(CACHING_ENABLED);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(caching_enabledField.HasValue ? caching_enabledField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(PREVIOUSLY_DEDUPED))
			{
				buffer.Append(PREVIOUSLY_DEDUPED);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(previously_dedupedField.HasValue ? previously_dedupedField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(DEDUPE_ENABLED))
			{
				buffer.Append(DEDUPE_ENABLED);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(dedupe_enabledField.HasValue ? dedupe_enabledField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VPD_T10))
			{
				buffer.Append(VPD_T10);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(vpd_t10Field !=null ? vpd_t10Field.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VPD_IEEE0))
			{
				buffer.Append(VPD_IEEE0);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(vpd_ieee0Field !=null ? vpd_ieee0Field.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VPD_IEEE1))
			{
				buffer.Append(VPD_IEEE1);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(vpd_ieee1Field !=null ? vpd_ieee1Field.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(APP_CATEGORY))
			{
				buffer.Append(APP_CATEGORY);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(app_categoryField !=null ? app_categoryField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(LIMIT_IOPS))
			{
				buffer.Append(LIMIT_IOPS);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(limit_iopsField.HasValue ? limit_iopsField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(LIMIT_MBPS))
			{
				buffer.Append(LIMIT_MBPS);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(limit_mbpsField.HasValue ? limit_mbpsField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(NEEDS_CONTENT_REPL))
			{
				buffer.Append(NEEDS_CONTENT_REPL);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(needs_content_replField.HasValue ? needs_content_replField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(CONTENT_REPL_ERRORS_FOUND))
			{
				buffer.Append(CONTENT_REPL_ERRORS_FOUND);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(content_repl_errors_foundField.HasValue ? content_repl_errors_foundField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(LAST_CONTENT_SNAP_BR_CG_UID))
			{
				buffer.Append(LAST_CONTENT_SNAP_BR_CG_UID);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(last_content_snap_br_cg_uidField.HasValue ? last_content_snap_br_cg_uidField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(LAST_CONTENT_SNAP_BR_GID))
			{
				buffer.Append(LAST_CONTENT_SNAP_BR_GID);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(last_content_snap_br_gidField.HasValue ? last_content_snap_br_gidField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(LAST_CONTENT_SNAP_ID))
			{
				buffer.Append(LAST_CONTENT_SNAP_ID);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(last_content_snap_idField.HasValue ? last_content_snap_idField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(CKSUM_LAST_VERIFIED))
			{
				buffer.Append(CKSUM_LAST_VERIFIED);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(cksum_last_verifiedField.HasValue ? cksum_last_verifiedField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(PRE_FILTER))
			{
				buffer.Append(PRE_FILTER);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(pre_filterField !=null ? pre_filterField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(AVG_STATS_LAST_5MINS))
			{
				buffer.Append(AVG_STATS_LAST_5MINS);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(avg_stats_last_5minsField !=null ? avg_stats_last_5minsField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SREP_LAST_SYNC))
			{
				buffer.Append(SREP_LAST_SYNC);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(srep_last_syncField.HasValue ? srep_last_syncField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			// This block alone writes no separator. Example: with only id and srep_resync_percent
			// populated, holding v1 and 40, the text ends with srep_resync_percent, STR_equal, 40.
			// If this key is not populated, the text ends with the separator written after the
			// last populated key.
			if (IsPopulated(SREP_RESYNC_PERCENT))
			{
				buffer.Append(SREP_RESYNC_PERCENT);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(srep_resync_percentField.HasValue ? srep_resync_percentField.ToString() : StringConstants.STR_null);
			}
					// Returns the same buffer that was passed in, which now holds the appended
					// text.
					return buffer;
		}
	}
}
