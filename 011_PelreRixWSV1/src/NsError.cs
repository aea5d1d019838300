/*
 * Maps a fixed set of error-code strings, as they appear in XML, to the members of NsError so that
 * XmlSerializer can read and write them. The XmlEnum attribute on each member gives the exact text
 * exchanged in XML. The C# identifier and the integer that the compiler assigns in declaration
 * order are used only inside the program. Reading matches incoming text against these strings, and
 * writing emits the same string back. The members carry no behaviour and share no state, so when
 * editing, only the text strings and the declaration order matter.
 */
namespace PelreRix.WS.V1
{
	using System.Xml.Serialization;

	/// <summary>
	/// There is no [Flags] attribute and no explicit value, so the compiler numbers the members 0,
	/// 1, 2 and so on in declaration order, and each value stands for one code rather than a set.
	/// [Serializable] does not change the XmlEnum text that XmlSerializer writes or expects.
	/// </summary>
	[System.Serializable()]
	public enum NsError
	{
		/// <summary>
		/// Being first, this member has value 0, which is also default(NsError). A field or array
		/// element of this type that is never assigned therefore reads as SM_REPL_VOLCOLL_DELETION,
		/// not as SM_UNKNOWN (value 75) or SM_ERR_UNKNOWN (value 146). Code that must tell "no code
		/// yet" apart from a real code needs a separate marker, for example a nullable NsError.
		/// </summary>
		[XmlEnum("SM_repl_volcoll_deletion")]
		SM_REPL_VOLCOLL_DELETION,

		/// <summary>
		/// Values rise by one per member, so this one is 1, the next is 2, and the last member
		/// declared is 512, giving 513 members in all. Inserting a member anywhere before the end
		/// shifts every later value by one. For example, a new member placed just above this one
		/// would turn SM_ENCRYPTION_MUST_BE_ENABLED from 1 into 2. The XML text would not change,
		/// but any stored or compared integer would.
		/// </summary>
		[XmlEnum("SM_encryption_must_be_enabled")]
		SM_ENCRYPTION_MUST_BE_ENABLED,

		[XmlEnum("SM_encryption_group_cipher_override")]
		SM_ENCRYPTION_GROUP_CIPHER_OVERRIDE,

		/// <summary>
		/// Because the type is not a flags enum, bitwise OR does not build a combination.
		/// SM_ENCRYPTION_MUST_BE_ENABLED (1) | SM_ENCRYPTION_GROUP_CIPHER_OVERRIDE (2) gives 3,
		/// which is simply this member, SM_EXT_TRIG_SCHED_NOT_PRESENT.
		/// </summary>
		[XmlEnum("SM_ext_trig_sched_not_present")]
		SM_EXT_TRIG_SCHED_NOT_PRESENT,

		[XmlEnum("SM_appserver_not_found")]
		SM_APPSERVER_NOT_FOUND,

		[XmlEnum("SM_folder_repl_partner")]
		SM_FOLDER_REPL_PARTNER,

		/// <summary>
		/// SM_err_invalid_arg (6), SM_invalid_arg_value (111) and SM_invalid_arg (489) are three
		/// separate members, each with its own text. XmlSerializer maps each string only to its own
		/// member, so a check for one of them does not catch the other two.
		/// </summary>
		[XmlEnum("SM_err_invalid_arg")]
		SM_ERR_INVALID_ARG,

		[XmlEnum("SM_array_pool_member")]
		SM_ARRAY_POOL_MEMBER,

		[XmlEnum("SM_err_shelf_create_rfail")]
		SM_ERR_SHELF_CREATE_RFAIL,

		[XmlEnum("SM_starter_vol_create")]
		SM_STARTER_VOL_CREATE,

		[XmlEnum("SM_invalid_netconfig_name")]
		SM_INVALID_NETCONFIG_NAME,

		[XmlEnum("SM_invalid_volacl_scope")]
		SM_INVALID_VOLACL_SCOPE,

		[XmlEnum("SM_err_shelf_no_eloc_id")]
		SM_ERR_SHELF_NO_ELOC_ID,

		[XmlEnum("SM_invalid_netzone_type")]
		SM_INVALID_NETZONE_TYPE,

		[XmlEnum("SM_err_cannot_modify_tdz")]
		SM_ERR_CANNOT_MODIFY_TDZ,

		[XmlEnum("SM_pool_has_volume")]
		SM_POOL_HAS_VOLUME,

		[XmlEnum("SM_controller_active")]
		SM_CONTROLLER_ACTIVE,

		[XmlEnum("SM_ext_trig_sched_attrib")]
		SM_EXT_TRIG_SCHED_ATTRIB,

		/// <summary>
		/// The text keeps a capital N in fieldName, while the identifier is upper case throughout.
		/// XmlSerializer compares enum text case-sensitively, so "SM_missing_criteria_fieldname"
		/// would not map here and reading it would fail. NsError.ToString() returns the identifier,
		/// SM_MISSING_CRITERIA_FIELDNAME, not the XML text. For most members the two differ in
		/// case, so ToString output cannot stand in for the serialized form.
		/// </summary>
		[XmlEnum("SM_missing_criteria_fieldName")]
		SM_MISSING_CRITERIA_FIELDNAME,

		[XmlEnum("SM_netconfig_already_active")]
		SM_NETCONFIG_ALREADY_ACTIVE,

		[XmlEnum("SM_start_row_beyond_end_row")]
		SM_START_ROW_BEYOND_END_ROW,

		[XmlEnum("SM_insufficient_fc_initiator_input")]
		SM_INSUFFICIENT_FC_INITIATOR_INPUT,

		[XmlEnum("SM_second_mgmt_subnet")]
		SM_SECOND_MGMT_SUBNET,

		[XmlEnum("SM_invalid_initiator_wwpn")]
		SM_INVALID_INITIATOR_WWPN,

		[XmlEnum("SM_array_flash_mismatch")]
		SM_ARRAY_FLASH_MISMATCH,

		[XmlEnum("SM_err_shelf_pmd_state")]
		SM_ERR_SHELF_PMD_STATE,

		[XmlEnum("SM_invalid_fc_config")]
		SM_INVALID_FC_CONFIG,

		[XmlEnum("SM_srep_downstream_is_upstream")]
		SM_SREP_DOWNSTREAM_IS_UPSTREAM,

		[XmlEnum("SM_keymgr_leave")]
		SM_KEYMGR_LEAVE,

		[XmlEnum("SM_volmv_vol_einprog")]
		SM_VOLMV_VOL_EINPROG,

		/// <summary>
		/// Singular and plural texts are separate members: SM_srep_name_conflict_vol is 30 and
		/// SM_srep_name_conflict_vols is 50. The same split runs through the
		/// size_mismatch_downstream pair (92 and 141) and several other srep_downstream pairs. Code
		/// that handles one form does not see the other.
		/// </summary>
		[XmlEnum("SM_srep_name_conflict_vol")]
		SM_SREP_NAME_CONFLICT_VOL,

		[XmlEnum("SM_multi_array_without_automatic_connection_method")]
		SM_MULTI_ARRAY_WITHOUT_AUTOMATIC_CONNECTION_METHOD,

		[XmlEnum("SM_folder_usage_limit_over_pool_capacity")]
		SM_FOLDER_USAGE_LIMIT_OVER_POOL_CAPACITY,

		/// <summary>
		/// SM_enomem (33) is one of several short codes of this shape. Others include SM_enospc
		/// (55), SM_eperm (197), SM_eio (379) and SM_eagain (456). They are spread across the list
		/// rather than grouped, so no numeric range selects them together.
		/// </summary>
		[XmlEnum("SM_enomem")]
		SM_ENOMEM,

		/// <summary>
		/// SM_err_shelf_not_inuse (34) and SM_shelf_not_inuse (86) differ only by the err_ prefix
		/// and are distinct members. The same pattern repeats for raid_degraded (39 and 191),
		/// ssd_degraded (437 and 233) and foreign_disk (211 and 364). A switch or lookup written
		/// for one spelling misses the other.
		/// </summary>
		[XmlEnum("SM_err_shelf_not_inuse")]
		SM_ERR_SHELF_NOT_INUSE,

		[XmlEnum("SM_err_ldap_ad_conflict")]
		SM_ERR_LDAP_AD_CONFLICT,

		[XmlEnum("SM_err_shelf_preactivation_mfr_err")]
		SM_ERR_SHELF_PREACTIVATION_MFR_ERR,

		[XmlEnum("SM_update_busy")]
		SM_UPDATE_BUSY,

		[XmlEnum("SM_protpol_invalid_app_sync")]
		SM_PROTPOL_INVALID_APP_SYNC,

		[XmlEnum("SM_err_shelf_raid_degraded")]
		SM_ERR_SHELF_RAID_DEGRADED,

		[XmlEnum("SM_limit_freq_sched_group")]
		SM_LIMIT_FREQ_SCHED_GROUP,

		[XmlEnum("SM_swupdate_einprog")]
		SM_SWUPDATE_EINPROG,

		[XmlEnum("SM_missing_criteria_param")]
		SM_MISSING_CRITERIA_PARAM,

		[XmlEnum("SM_no_path_found")]
		SM_NO_PATH_FOUND,

		[XmlEnum("SM_incompatible_app_category")]
		SM_INCOMPATIBLE_APP_CATEGORY,

		[XmlEnum("SM_limit_snap_retention_volcoll")]
		SM_LIMIT_SNAP_RETENTION_VOLCOLL,

		[XmlEnum("SM_volmv_abort_enomove")]
		SM_VOLMV_ABORT_ENOMOVE,

		[XmlEnum("SM_keymgr_remove")]
		SM_KEYMGR_REMOVE,

		[XmlEnum("SM_array_not_reachable")]
		SM_ARRAY_NOT_REACHABLE,

		[XmlEnum("SM_err_group_merge_events_pending")]
		SM_ERR_GROUP_MERGE_EVENTS_PENDING,

		[XmlEnum("SM_srep_name_conflict_vols")]
		SM_SREP_NAME_CONFLICT_VOLS,

		[XmlEnum("SM_err_ldap_already_exists")]
		SM_ERR_LDAP_ALREADY_EXISTS,

		[XmlEnum("SM_pool_partner_resume_unsup")]
		SM_POOL_PARTNER_RESUME_UNSUP,

		/// <summary>
		/// SM_array_not_found (53), SM_array_not_found_with_args (327) and SM_err_array_not_found
		/// (494) each have their own text. The enum holds only a value, so the _with_args member
		/// carries no arguments of its own; it is just another distinct code.
		/// </summary>
		[XmlEnum("SM_array_not_found")]
		SM_ARRAY_NOT_FOUND,

		[XmlEnum("SM_no_iscsi_hardware")]
		SM_NO_ISCSI_HARDWARE,

		[XmlEnum("SM_enospc")]
		SM_ENOSPC,

		[XmlEnum("SM_reserved_perfpol_name")]
		SM_RESERVED_PERFPOL_NAME,

		[XmlEnum("SM_invalid_route")]
		SM_INVALID_ROUTE,

		[XmlEnum("SM_vol_dedupe_move_invalid")]
		SM_VOL_DEDUPE_MOVE_INVALID,

		[XmlEnum("SM_keymgr_join")]
		SM_KEYMGR_JOIN,

		/// <summary>
		/// SM_err_srv_unreach (60), SM_srv_unreachable (125) and SM_srv_unreach (492) are three
		/// members with three texts. Each incoming string lands on exactly one of them, and their
		/// values lie far apart.
		/// </summary>
		[XmlEnum("SM_err_srv_unreach")]
		SM_ERR_SRV_UNREACH,

		[XmlEnum("SM_err_shelf_disk_sas_link_degraded")]
		SM_ERR_SHELF_DISK_SAS_LINK_DEGRADED,

		[XmlEnum("SM_err_shelf_invalid_eeprom")]
		SM_ERR_SHELF_INVALID_EEPROM,

		[XmlEnum("SM_invalid_key_value")]
		SM_INVALID_KEY_VALUE,

		[XmlEnum("SM_no_iscsi_lun_assignment")]
		SM_NO_ISCSI_LUN_ASSIGNMENT,

		[XmlEnum("SM_snapshot_offline")]
		SM_SNAPSHOT_OFFLINE,

		[XmlEnum("SM_default_gateway_not_in_mgmt_subnet")]
		SM_DEFAULT_GATEWAY_NOT_IN_MGMT_SUBNET,

		[XmlEnum("SM_err_passphrase_auth")]
		SM_ERR_PASSPHRASE_AUTH,

		[XmlEnum("SM_repl_eexist")]
		SM_REPL_EEXIST,

		[XmlEnum("SM_disable_last_protocol")]
		SM_DISABLE_LAST_PROTOCOL,

		[XmlEnum("SM_second_untagged_assignment")]
		SM_SECOND_UNTAGGED_ASSIGNMENT,

		[XmlEnum("SM_pool_has_pe")]
		SM_POOL_HAS_PE,

		[XmlEnum("SM_err_shelf_invalid_count")]
		SM_ERR_SHELF_INVALID_COUNT,

		[XmlEnum("SM_limit_snap_retention_group")]
		SM_LIMIT_SNAP_RETENTION_GROUP,

		[XmlEnum("SM_vol_dedupe_thick_prov_invalid")]
		SM_VOL_DEDUPE_THICK_PROV_INVALID,

		/// <summary>
		/// SM_unknown is an ordinary member with value 75, not a fallback. XmlSerializer does not
		/// map unlisted text to it; reading a string that matches no XmlEnum here throws an
		/// InvalidOperationException. A new code must therefore be added to this enum before XML
		/// containing it can be read. SM_err_unknown (146) is a separate member.
		/// </summary>
		[XmlEnum("SM_unknown")]
		SM_UNKNOWN,

		[XmlEnum("SM_err_shelf_dedupe_impact")]
		SM_ERR_SHELF_DEDUPE_IMPACT,

		[XmlEnum("SM_invalid_initiator_access_protocol")]
		SM_INVALID_INITIATOR_ACCESS_PROTOCOL,

		[XmlEnum("SM_internal")]
		SM_INTERNAL,

		[XmlEnum("SM_asup_ebusy")]
		SM_ASUP_EBUSY,

		[XmlEnum("SM_invalid_vol_mbps_limit")]
		SM_INVALID_VOL_MBPS_LIMIT,

		/// <summary>
		/// SM_info_config_sync_inprogress (81) and SM_config_sync_inprogress (454) are separate
		/// codes, and the info_ prefix is part of the matched text. Nothing in the enum ranks one
		/// as more or less severe than the other.
		/// </summary>
		[XmlEnum("SM_info_config_sync_inprogress")]
		SM_INFO_CONFIG_SYNC_INPROGRESS,

		[XmlEnum("SM_err_pool_still_merging")]
		SM_ERR_POOL_STILL_MERGING,

		[XmlEnum("SM_folder_perfpol_agent_type")]
		SM_FOLDER_PERFPOL_AGENT_TYPE,

		[XmlEnum("SM_einval")]
		SM_EINVAL,

		[XmlEnum("SM_no_assoc_vols")]
		SM_NO_ASSOC_VOLS,

		[XmlEnum("SM_shelf_not_inuse")]
		SM_SHELF_NOT_INUSE,

		[XmlEnum("SM_err_protpol_settings_not_allowed")]
		SM_ERR_PROTPOL_SETTINGS_NOT_ALLOWED,

		[XmlEnum("SM_err_multi_array_group")]
		SM_ERR_MULTI_ARRAY_GROUP,

		[XmlEnum("SM_fc_regenerate")]
		SM_FC_REGENERATE,

		[XmlEnum("SM_repl_remote_no_base_snap")]
		SM_REPL_REMOTE_NO_BASE_SNAP,

		[XmlEnum("SM_unsupported_query_operator")]
		SM_UNSUPPORTED_QUERY_OPERATOR,

		[XmlEnum("SM_srep_size_mismatch_downstream_vol")]
		SM_SREP_SIZE_MISMATCH_DOWNSTREAM_VOL,

		[XmlEnum("SM_no_such_partner")]
		SM_NO_SUCH_PARTNER,

		[XmlEnum("SM_iscsi_all_access_not_available")]
		SM_ISCSI_ALL_ACCESS_NOT_AVAILABLE,

		[XmlEnum("SM_vvol_already_enabled")]
		SM_VVOL_ALREADY_ENABLED,

		/// <summary>
		/// The text here is spelled SM_usage_unavaiable, and a separate member,
		/// SM_usage_unavailable (432), carries the other spelling. Matching is on exact text, so
		/// changing either string would make XML that uses the current spelling fail to read, and
		/// removing either member would leave its spelling unmapped.
		/// </summary>
		[XmlEnum("SM_usage_unavaiable")]
		SM_USAGE_UNAVAIABLE,

		[XmlEnum("SM_econnrefused")]
		SM_ECONNREFUSED,

		[XmlEnum("SM_repl_rename_notsup")]
		SM_REPL_RENAME_NOTSUP,

		/// <summary>
		/// SM_session_create (99) and SM_err_session_create (223) are distinct members with
		/// distinct texts, so a test for one does not match the other.
		/// </summary>
		[XmlEnum("SM_session_create")]
		SM_SESSION_CREATE,

		[XmlEnum("SM_conflicting_acl_vol")]
		SM_CONFLICTING_ACL_VOL,

		[XmlEnum("SM_nospace")]
		SM_NOSPACE,

		[XmlEnum("SM_reserved_volcoll_name")]
		SM_RESERVED_VOLCOLL_NAME,

		[XmlEnum("SM_pool_has_folder")]
		SM_POOL_HAS_FOLDER,

		[XmlEnum("SM_partner_offline")]
		SM_PARTNER_OFFLINE,

		[XmlEnum("SM_conflicting_initiator_alias_with_args")]
		SM_CONFLICTING_INITIATOR_ALIAS_WITH_ARGS,

		[XmlEnum("SM_repl_cmpr_version_unsup")]
		SM_REPL_CMPR_VERSION_UNSUP,

		[XmlEnum("SM_err_shelf_not_ready")]
		SM_ERR_SHELF_NOT_READY,

		[XmlEnum("SM_err_shelf_preactivation_io_err")]
		SM_ERR_SHELF_PREACTIVATION_IO_ERR,

		[XmlEnum("SM_volmv_einprog")]
		SM_VOLMV_EINPROG,

		[XmlEnum("SM_perfpol_incompatible_app_category")]
		SM_PERFPOL_INCOMPATIBLE_APP_CATEGORY,

		[XmlEnum("SM_invalid_arg_value")]
		SM_INVALID_ARG_VALUE,

		[XmlEnum("SM_err_shelf_dedupe_below_fdr")]
		SM_ERR_SHELF_DEDUPE_BELOW_FDR,

		[XmlEnum("SM_err_shelf_invalid_afs_count")]
		SM_ERR_SHELF_INVALID_AFS_COUNT,

		[XmlEnum("SM_serial_not_avail")]
		SM_SERIAL_NOT_AVAIL,

		[XmlEnum("SM_err_shelf_ses_mship_err")]
		SM_ERR_SHELF_SES_MSHIP_ERR,

		[XmlEnum("SM_folder_provisioned_limit_below_current_usage")]
		SM_FOLDER_PROVISIONED_LIMIT_BELOW_CURRENT_USAGE,

		[XmlEnum("SM_pe_multi_protocol_access_not_supported")]
		SM_PE_MULTI_PROTOCOL_ACCESS_NOT_SUPPORTED,

		[XmlEnum("SM_limit_hret_snap_retention_pool")]
		SM_LIMIT_HRET_SNAP_RETENTION_POOL,

		[XmlEnum("SM_pe_conflicting_acl")]
		SM_PE_CONFLICTING_ACL,

		[XmlEnum("SM_folder_over_usage_limit")]
		SM_FOLDER_OVER_USAGE_LIMIT,

		/// <summary>
		/// SM_err_encryption_master_key_missing (121) and SM_encryption_master_key_missing (235)
		/// are two separate members. SM_encryption_master_key_inactive (258) is a third, unrelated
		/// value. Handling the missing-key case for either text requires listing both.
		/// </summary>
		[XmlEnum("SM_err_encryption_master_key_missing")]
		SM_ERR_ENCRYPTION_MASTER_KEY_MISSING,

		[XmlEnum("SM_protpol_invalid_domain_name")]
		SM_PROTPOL_INVALID_DOMAIN_NAME,

		/// <summary>
		/// SM_too_many (123) and SM_err_too_many (506) are independent members. Their texts differ
		/// by the err_ prefix, and their values are far apart.
		/// </summary>
		[XmlEnum("SM_too_many")]
		SM_TOO_MANY,

		[XmlEnum("SM_err_shelf_expr_rev_incompatible")]
		SM_ERR_SHELF_EXPR_REV_INCOMPATIBLE,

		[XmlEnum("SM_srv_unreachable")]
		SM_SRV_UNREACHABLE,

		[XmlEnum("SM_volume_conflict")]
		SM_VOLUME_CONFLICT,

		[XmlEnum("SM_invalid_array_name")]
		SM_INVALID_ARRAY_NAME,

		[XmlEnum("SM_cannot_read_object")]
		SM_CANNOT_READ_OBJECT,

		[XmlEnum("SM_pool_partner_in_use")]
		SM_POOL_PARTNER_IN_USE,

		[XmlEnum("SM_reserved_vol_name")]
		SM_RESERVED_VOL_NAME,

		[XmlEnum("SM_invalid_initiatorgrp_name")]
		SM_INVALID_INITIATORGRP_NAME,

		[XmlEnum("SM_asup_validate_error")]
		SM_ASUP_VALIDATE_ERROR,

		[XmlEnum("SM_version_name")]
		SM_VERSION_NAME,

		[XmlEnum("SM_vvol_already_disabled")]
		SM_VVOL_ALREADY_DISABLED,

		[XmlEnum("SM_unexpected_arg")]
		SM_UNEXPECTED_ARG,

		[XmlEnum("SM_err_shelf_invalid_afs")]
		SM_ERR_SHELF_INVALID_AFS,

		[XmlEnum("SM_unexpected_child")]
		SM_UNEXPECTED_CHILD,

		[XmlEnum("SM_folder_over_provisioned_limit")]
		SM_FOLDER_OVER_PROVISIONED_LIMIT,

		[XmlEnum("SM_pool_flash_mismatch")]
		SM_POOL_FLASH_MISMATCH,

		[XmlEnum("SM_limit_scope")]
		SM_LIMIT_SCOPE,

		[XmlEnum("SM_srep_size_mismatch_downstream_vols")]
		SM_SREP_SIZE_MISMATCH_DOWNSTREAM_VOLS,

		[XmlEnum("SM_folder_appsrvr_inconsistent")]
		SM_FOLDER_APPSRVR_INCONSISTENT,

		[XmlEnum("SM_err_shelf_dedupe_reduction")]
		SM_ERR_SHELF_DEDUPE_REDUCTION,

		[XmlEnum("SM_iscsi_svc_not_available")]
		SM_ISCSI_SVC_NOT_AVAILABLE,

		[XmlEnum("SM_invalid_netconfig_to_delete")]
		SM_INVALID_NETCONFIG_TO_DELETE,

		[XmlEnum("SM_err_unknown")]
		SM_ERR_UNKNOWN,

		[XmlEnum("SM_missing_criteria_operator")]
		SM_MISSING_CRITERIA_OPERATOR,

		[XmlEnum("SM_array_member_orphan_with_args")]
		SM_ARRAY_MEMBER_ORPHAN_WITH_ARGS,

		[XmlEnum("SM_invalid_app_uuid")]
		SM_INVALID_APP_UUID,

		[XmlEnum("SM_empty_vol")]
		SM_EMPTY_VOL,

		[XmlEnum("SM_duplicate_subnet_label")]
		SM_DUPLICATE_SUBNET_LABEL,

		[XmlEnum("SM_zero_vlan_id_for_tagged_assignment")]
		SM_ZERO_VLAN_ID_FOR_TAGGED_ASSIGNMENT,

		[XmlEnum("SM_no_action_found")]
		SM_NO_ACTION_FOUND,

		[XmlEnum("SM_sync_repl_unconfigure_in_progress")]
		SM_SYNC_REPL_UNCONFIGURE_IN_PROGRESS,

		[XmlEnum("SM_err_missing_arg")]
		SM_ERR_MISSING_ARG,

		[XmlEnum("SM_vol_thick_prov_move_invalid")]
		SM_VOL_THICK_PROV_MOVE_INVALID,

		[XmlEnum("SM_missing_advanced_criteria_constructor")]
		SM_MISSING_ADVANCED_CRITERIA_CONSTRUCTOR,

		[XmlEnum("SM_pool_unknown")]
		SM_POOL_UNKNOWN,

		[XmlEnum("SM_halt_gl_with_live_member_array")]
		SM_HALT_GL_WITH_LIVE_MEMBER_ARRAY,

		[XmlEnum("SM_repl_throttle_overlap")]
		SM_REPL_THROTTLE_OVERLAP,

		[XmlEnum("SM_netconfig_update_mismatch")]
		SM_NETCONFIG_UPDATE_MISMATCH,

		[XmlEnum("SM_srep_downstream_vols_acl")]
		SM_SREP_DOWNSTREAM_VOLS_ACL,

		[XmlEnum("SM_stats_frequency_invalid")]
		SM_STATS_FREQUENCY_INVALID,

		[XmlEnum("SM_ddup_folder_merge")]
		SM_DDUP_FOLDER_MERGE,

		[XmlEnum("SM_invalid_subnet")]
		SM_INVALID_SUBNET,

		[XmlEnum("SM_repl_enabled")]
		SM_REPL_ENABLED,

		[XmlEnum("SM_pool_partner_name_conflict")]
		SM_POOL_PARTNER_NAME_CONFLICT,

		[XmlEnum("SM_asup_pingfrom_mgmtip_error")]
		SM_ASUP_PINGFROM_MGMTIP_ERROR,

		[XmlEnum("SM_encryption_group_scope_override")]
		SM_ENCRYPTION_GROUP_SCOPE_OVERRIDE,

		[XmlEnum("SM_err_max_sessions_reached")]
		SM_ERR_MAX_SESSIONS_REACHED,

		[XmlEnum("SM_err_repl_multiple_partners")]
		SM_ERR_REPL_MULTIPLE_PARTNERS,

		[XmlEnum("SM_stats_no_sensors")]
		SM_STATS_NO_SENSORS,

		[XmlEnum("SM_folder_needs_limit")]
		SM_FOLDER_NEEDS_LIMIT,

		[XmlEnum("SM_err_group_merge_inprogress")]
		SM_ERR_GROUP_MERGE_INPROGRESS,

		[XmlEnum("SM_volmv_vvol")]
		SM_VOLMV_VVOL,

		[XmlEnum("SM_folder_not_found")]
		SM_FOLDER_NOT_FOUND,

		[XmlEnum("SM_route_exists")]
		SM_ROUTE_EXISTS,

		[XmlEnum("SM_invalid_discovery_ip")]
		SM_INVALID_DISCOVERY_IP,

		[XmlEnum("SM_err_volmv_cache_pin_dedupe_notsupp")]
		SM_ERR_VOLMV_CACHE_PIN_DEDUPE_NOTSUPP,

		[XmlEnum("SM_missing_criteria")]
		SM_MISSING_CRITERIA,

		[XmlEnum("SM_root_branch_pinned")]
		SM_ROOT_BRANCH_PINNED,

		[XmlEnum("SM_invalid_mtu")]
		SM_INVALID_MTU,

		[XmlEnum("SM_no_fc_hardware")]
		SM_NO_FC_HARDWARE,

		[XmlEnum("SM_pool_not_found")]
		SM_POOL_NOT_FOUND,

		[XmlEnum("SM_duplicate_ip")]
		SM_DUPLICATE_IP,

		[XmlEnum("SM_no_action")]
		SM_NO_ACTION,

		[XmlEnum("SM_protpol_app_sync_oracle_params")]
		SM_PROTPOL_APP_SYNC_ORACLE_PARAMS,

		[XmlEnum("SM_protpol_invalid_vss_settings")]
		SM_PROTPOL_INVALID_VSS_SETTINGS,

		[XmlEnum("SM_limit_snapcoll_volcoll")]
		SM_LIMIT_SNAPCOLL_VOLCOLL,

		[XmlEnum("SM_encryption_invalid_scope")]
		SM_ENCRYPTION_INVALID_SCOPE,

		[XmlEnum("SM_shelf_raid_degraded")]
		SM_SHELF_RAID_DEGRADED,

		[XmlEnum("SM_invalid_non_iscsi_data_subnet_type")]
		SM_INVALID_NON_ISCSI_DATA_SUBNET_TYPE,

		[XmlEnum("SM_volmv_incompatible_agent_type")]
		SM_VOLMV_INCOMPATIBLE_AGENT_TYPE,

		[XmlEnum("SM_asup_nameres_error")]
		SM_ASUP_NAMERES_ERROR,

		[XmlEnum("SM_repl_partner_version_unknown")]
		SM_REPL_PARTNER_VERSION_UNKNOWN,

		[XmlEnum("SM_repl_api_unsup")]
		SM_REPL_API_UNSUP,

		[XmlEnum("SM_eperm")]
		SM_EPERM,

		/// <summary>
		/// The text of this member is the whole string "SM_enoent,ENOENT", comma included, and its
		/// value is 198. It is a different string from the plain "SM_enoent" of SM_ENOENT (414), so
		/// the two texts map to different members. Editing either string can merge or break these
		/// mappings.
		/// </summary>
		[XmlEnum("SM_enoent,ENOENT")]
		SM_ENOENT_ENOENT,

		[XmlEnum("SM_array_group_leader")]
		SM_ARRAY_GROUP_LEADER,

		[XmlEnum("SM_invalid_initiator_iqn")]
		SM_INVALID_INITIATOR_IQN,

		[XmlEnum("SM_repl_intragroup")]
		SM_REPL_INTRAGROUP,

		[XmlEnum("SM_add_noniscsi_to_iscsi_group")]
		SM_ADD_NONISCSI_TO_ISCSI_GROUP,

		[XmlEnum("SM_remove_nonempty_folder")]
		SM_REMOVE_NONEMPTY_FOLDER,

		[XmlEnum("SM_no_vvol_support")]
		SM_NO_VVOL_SUPPORT,

		[XmlEnum("SM_no_initiatorgrp")]
		SM_NO_INITIATORGRP,

		[XmlEnum("SM_pool_dedupe_incapable")]
		SM_POOL_DEDUPE_INCAPABLE,

		[XmlEnum("SM_invalid_netmask")]
		SM_INVALID_NETMASK,

		[XmlEnum("SM_no_discovery_ip_in_manual_mode")]
		SM_NO_DISCOVERY_IP_IN_MANUAL_MODE,

		[XmlEnum("SM_invalid_vol_reserve_values")]
		SM_INVALID_VOL_RESERVE_VALUES,

		[XmlEnum("SM_support_ip_invalid")]
		SM_SUPPORT_IP_INVALID,

		[XmlEnum("SM_err_shelf_foreign_disk")]
		SM_ERR_SHELF_FOREIGN_DISK,

		[XmlEnum("SM_volsnap_already_exported")]
		SM_VOLSNAP_ALREADY_EXPORTED,

		[XmlEnum("SM_fc_initiatorgrp_subnet_not_supported")]
		SM_FC_INITIATORGRP_SUBNET_NOT_SUPPORTED,

		[XmlEnum("SM_incompatible_initiator_access_protocol")]
		SM_INCOMPATIBLE_INITIATOR_ACCESS_PROTOCOL,

		[XmlEnum("SM_invalid_initiatorgrp_access_protocol")]
		SM_INVALID_INITIATORGRP_ACCESS_PROTOCOL,

		[XmlEnum("SM_limit_peacl")]
		SM_LIMIT_PEACL,

		[XmlEnum("SM_etimedout")]
		SM_ETIMEDOUT,

		[XmlEnum("SM_initiatorgrp_subnet_does_not_exist")]
		SM_INITIATORGRP_SUBNET_DOES_NOT_EXIST,

		[XmlEnum("SM_err_srepl_mgmt_op_in_progress")]
		SM_ERR_SREPL_MGMT_OP_IN_PROGRESS,

		[XmlEnum("SM_vol_offline")]
		SM_VOL_OFFLINE,

		[XmlEnum("SM_repl_fanout_maximum_cloud_partners_exceeded")]
		SM_REPL_FANOUT_MAXIMUM_CLOUD_PARTNERS_EXCEEDED,

		[XmlEnum("SM_malformed_url")]
		SM_MALFORMED_URL,

		[XmlEnum("SM_err_session_create")]
		SM_ERR_SESSION_CREATE,

		[XmlEnum("SM_err_shelf_ctrlr_loop")]
		SM_ERR_SHELF_CTRLR_LOOP,

		[XmlEnum("SM_pe_conflicting_acl_lun")]
		SM_PE_CONFLICTING_ACL_LUN,

		[XmlEnum("SM_invalid_ctrlr_name")]
		SM_INVALID_CTRLR_NAME,

		[XmlEnum("SM_backup_netconfig_readonly")]
		SM_BACKUP_NETCONFIG_READONLY,

		[XmlEnum("SM_limit_snap_group")]
		SM_LIMIT_SNAP_GROUP,

		[XmlEnum("SM_encryption_invalid_cipher")]
		SM_ENCRYPTION_INVALID_CIPHER,

		[XmlEnum("SM_perfpol_invalid_app_category")]
		SM_PERFPOL_INVALID_APP_CATEGORY,

		[XmlEnum("SM_array_pool_flash_mismatch")]
		SM_ARRAY_POOL_FLASH_MISMATCH,

		[XmlEnum("SM_folder_limit_inval")]
		SM_FOLDER_LIMIT_INVAL,

		[XmlEnum("SM_shelf_ssd_degraded")]
		SM_SHELF_SSD_DEGRADED,

		[XmlEnum("SM_folder_overdraft_limit_needs_usage_limit")]
		SM_FOLDER_OVERDRAFT_LIMIT_NEEDS_USAGE_LIMIT,

		[XmlEnum("SM_encryption_master_key_missing")]
		SM_ENCRYPTION_MASTER_KEY_MISSING,

		[XmlEnum("SM_srep_agent_type_mismatch_downstream_vols")]
		SM_SREP_AGENT_TYPE_MISMATCH_DOWNSTREAM_VOLS,

		[XmlEnum("SM_err_vol_not_offline_on_restore")]
		SM_ERR_VOL_NOT_OFFLINE_ON_RESTORE,

		[XmlEnum("SM_repl_handover_busy")]
		SM_REPL_HANDOVER_BUSY,

		[XmlEnum("SM_not_owner")]
		SM_NOT_OWNER,

		[XmlEnum("SM_srep_downstream_acl")]
		SM_SREP_DOWNSTREAM_ACL,

		[XmlEnum("SM_no_subnet_with_label")]
		SM_NO_SUBNET_WITH_LABEL,

		[XmlEnum("SM_pool_update_inval_arrays")]
		SM_POOL_UPDATE_INVAL_ARRAYS,

		[XmlEnum("SM_vol_has_online_snap")]
		SM_VOL_HAS_ONLINE_SNAP,

		[XmlEnum("SM_invalid_data_ip")]
		SM_INVALID_DATA_IP,

		[XmlEnum("SM_pool_volmv_einprog")]
		SM_POOL_VOLMV_EINPROG,

		[XmlEnum("SM_err_ldap_bind_password_no_user")]
		SM_ERR_LDAP_BIND_PASSWORD_NO_USER,

		[XmlEnum("SM_no_data_ip_on_mgmt_plus_data")]
		SM_NO_DATA_IP_ON_MGMT_PLUS_DATA,

		[XmlEnum("SM_conflicting_acl_lun")]
		SM_CONFLICTING_ACL_LUN,

		[XmlEnum("SM_vp_created_igrp")]
		SM_VP_CREATED_IGRP,

		[XmlEnum("SM_starter_vol_acl_create")]
		SM_STARTER_VOL_ACL_CREATE,

		[XmlEnum("SM_bad_pkg")]
		SM_BAD_PKG,

		[XmlEnum("SM_snapluns_out_of_sync")]
		SM_SNAPLUNS_OUT_OF_SYNC,

		[XmlEnum("SM_passwd_same_as_current")]
		SM_PASSWD_SAME_AS_CURRENT,

		[XmlEnum("SM_multi_protocol_access_not_supported")]
		SM_MULTI_PROTOCOL_ACCESS_NOT_SUPPORTED,

		[XmlEnum("SM_limit_snap_pool")]
		SM_LIMIT_SNAP_POOL,

		[XmlEnum("SM_vol_has_clone")]
		SM_VOL_HAS_CLONE,

		[XmlEnum("SM_dedupe_single_array")]
		SM_DEDUPE_SINGLE_ARRAY,

		[XmlEnum("SM_encryption_master_key_inactive")]
		SM_ENCRYPTION_MASTER_KEY_INACTIVE,

		[XmlEnum("SM_snap_has_clone")]
		SM_SNAP_HAS_CLONE,

		[XmlEnum("SM_err_encryption_needed")]
		SM_ERR_ENCRYPTION_NEEDED,

		[XmlEnum("SM_mismatching_duplicate_subnet")]
		SM_MISMATCHING_DUPLICATE_SUBNET,

		[XmlEnum("SM_only_vvol_folder_folset")]
		SM_ONLY_VVOL_FOLDER_FOLSET,

		[XmlEnum("SM_srep_not_group_scoped_vol")]
		SM_SREP_NOT_GROUP_SCOPED_VOL,

		[XmlEnum("SM_repl_snapshot_sync")]
		SM_REPL_SNAPSHOT_SYNC,

		[XmlEnum("SM_stats_no_such_object")]
		SM_STATS_NO_SUCH_OBJECT,

		[XmlEnum("SM_default_route_missing")]
		SM_DEFAULT_ROUTE_MISSING,

		[XmlEnum("SM_repl_vasa3_api_unsup")]
		SM_REPL_VASA3_API_UNSUP,

		[XmlEnum("SM_overlapping_subnets")]
		SM_OVERLAPPING_SUBNETS,

		/// <summary>
		/// SM_missing_arg (269) and SM_err_missing_arg (155) are separate members. They sit near
		/// but apart from SM_missing_criteria and its three variants, which are also separate
		/// codes.
		/// </summary>
		[XmlEnum("SM_missing_arg")]
		SM_MISSING_ARG,

		[XmlEnum("SM_err_merge_conflict")]
		SM_ERR_MERGE_CONFLICT,

		[XmlEnum("SM_volmv_cache_pin_dedupe_notsupp")]
		SM_VOLMV_CACHE_PIN_DEDUPE_NOTSUPP,

		[XmlEnum("SM_too_small")]
		SM_TOO_SMALL,

		[XmlEnum("SM_vol_warn_greater_than_limit")]
		SM_VOL_WARN_GREATER_THAN_LIMIT,

		[XmlEnum("SM_keymgr_unreach")]
		SM_KEYMGR_UNREACH,

		[XmlEnum("SM_err_fc_asymmetry_not_supported")]
		SM_ERR_FC_ASYMMETRY_NOT_SUPPORTED,

		[XmlEnum("SM_lun_mismatch")]
		SM_LUN_MISMATCH,

		[XmlEnum("SM_limit_volacl")]
		SM_LIMIT_VOLACL,

		[XmlEnum("SM_err_shelf_invalid_disk_count")]
		SM_ERR_SHELF_INVALID_DISK_COUNT,

		[XmlEnum("SM_repl_no_partner_avail")]
		SM_REPL_NO_PARTNER_AVAIL,

		[XmlEnum("SM_controller_not_active")]
		SM_CONTROLLER_NOT_ACTIVE,

		[XmlEnum("SM_srepl_mgmt_op_disallowed_when_solo")]
		SM_SREPL_MGMT_OP_DISALLOWED_WHEN_SOLO,

		[XmlEnum("SM_no_mgmt_subnet_specified")]
		SM_NO_MGMT_SUBNET_SPECIFIED,

		[XmlEnum("SM_folder_conflict")]
		SM_FOLDER_CONFLICT,

		[XmlEnum("SM_invalid_data_subnet")]
		SM_INVALID_DATA_SUBNET,

		[XmlEnum("SM_vol_usage_unavailable")]
		SM_VOL_USAGE_UNAVAILABLE,

		[XmlEnum("SM_acl_scope_overlap")]
		SM_ACL_SCOPE_OVERLAP,

		[XmlEnum("SM_err_vvol_acl_grp_merge")]
		SM_ERR_VVOL_ACL_GRP_MERGE,

		[XmlEnum("SM_disabled_protocol_artifacts")]
		SM_DISABLED_PROTOCOL_ARTIFACTS,

		[XmlEnum("SM_duplicate_subnet_vlan_id")]
		SM_DUPLICATE_SUBNET_VLAN_ID,

		[XmlEnum("SM_repl_openstack_unsup")]
		SM_REPL_OPENSTACK_UNSUP,

		[XmlEnum("SM_no_available_lun")]
		SM_NO_AVAILABLE_LUN,

		[XmlEnum("SM_group_partner_name_conflict")]
		SM_GROUP_PARTNER_NAME_CONFLICT,

		[XmlEnum("SM_mgmt_ip_not_on_mgmt")]
		SM_MGMT_IP_NOT_ON_MGMT,

		[XmlEnum("SM_in_use_lun")]
		SM_IN_USE_LUN,

		[XmlEnum("SM_not_fc_initiatorgrp")]
		SM_NOT_FC_INITIATORGRP,

		[XmlEnum("SM_err_shelf_invalid_csz")]
		SM_ERR_SHELF_INVALID_CSZ,

		[XmlEnum("SM_vol_dedupe_invalid_perf_policy")]
		SM_VOL_DEDUPE_INVALID_PERF_POLICY,

		[XmlEnum("SM_encryption_invalid_mode")]
		SM_ENCRYPTION_INVALID_MODE,

		[XmlEnum("SM_asup_disabled")]
		SM_ASUP_DISABLED,

		[XmlEnum("SM_err_shelf_connected_only_one_side")]
		SM_ERR_SHELF_CONNECTED_ONLY_ONE_SIDE,

		[XmlEnum("SM_volmv_enospace")]
		SM_VOLMV_ENOSPACE,

		[XmlEnum("SM_incompatible_volumes")]
		SM_INCOMPATIBLE_VOLUMES,

		[XmlEnum("SM_complex_type_query_param")]
		SM_COMPLEX_TYPE_QUERY_PARAM,

		[XmlEnum("SM_asup_error")]
		SM_ASUP_ERROR,

		[XmlEnum("SM_repl_unassigned_appcat")]
		SM_REPL_UNASSIGNED_APPCAT,

		[XmlEnum("SM_err_fc_regenerate_invalid_operation_tdz")]
		SM_ERR_FC_REGENERATE_INVALID_OPERATION_TDZ,

		[XmlEnum("SM_invalid_path_variable")]
		SM_INVALID_PATH_VARIABLE,

		[XmlEnum("SM_err_arg_change_not_allowed")]
		SM_ERR_ARG_CHANGE_NOT_ALLOWED,

		[XmlEnum("SM_specified_snapshot_lun")]
		SM_SPECIFIED_SNAPSHOT_LUN,

		[XmlEnum("SM_srep_downstream_assoced_vol")]
		SM_SREP_DOWNSTREAM_ASSOCED_VOL,

		[XmlEnum("SM_limit_scope_values")]
		SM_LIMIT_SCOPE_VALUES,

		[XmlEnum("SM_err_passphrase_inval")]
		SM_ERR_PASSPHRASE_INVAL,

		[XmlEnum("SM_initiatorgroups_out_of_sync")]
		SM_INITIATORGROUPS_OUT_OF_SYNC,

		[XmlEnum("SM_cache_pinned_notsup")]
		SM_CACHE_PINNED_NOTSUP,

		[XmlEnum("SM_no_operation_found")]
		SM_NO_OPERATION_FOUND,

		[XmlEnum("SM_invalid_data_for_partner_type")]
		SM_INVALID_DATA_FOR_PARTNER_TYPE,

		[XmlEnum("SM_srv_update_precheck")]
		SM_SRV_UPDATE_PRECHECK,

		[XmlEnum("SM_http_conflict")]
		SM_HTTP_CONFLICT,

		[XmlEnum("SM_vol_dedupe_encryption_invalid")]
		SM_VOL_DEDUPE_ENCRYPTION_INVALID,

		[XmlEnum("SM_vvol_folder_no_appsrvr")]
		SM_VVOL_FOLDER_NO_APPSRVR,

		[XmlEnum("SM_array_rename_in_netconfig_failed")]
		SM_ARRAY_RENAME_IN_NETCONFIG_FAILED,

		[XmlEnum("SM_invalid_initiator_ip")]
		SM_INVALID_INITIATOR_IP,

		[XmlEnum("SM_duplicate_vol")]
		SM_DUPLICATE_VOL,

		[XmlEnum("SM_err_shelf_invalid_model")]
		SM_ERR_SHELF_INVALID_MODEL,

		[XmlEnum("SM_repl_protect_last_snap")]
		SM_REPL_PROTECT_LAST_SNAP,

		[XmlEnum("SM_err_group_merge_busy")]
		SM_ERR_GROUP_MERGE_BUSY,

		[XmlEnum("SM_array_not_found_with_args")]
		SM_ARRAY_NOT_FOUND_WITH_ARGS,

		[XmlEnum("SM_err_volmv_pool_merging")]
		SM_ERR_VOLMV_POOL_MERGING,

		[XmlEnum("SM_connection_rebalancing_without_automatic_method")]
		SM_CONNECTION_REBALANCING_WITHOUT_AUTOMATIC_METHOD,

		[XmlEnum("SM_srep_downstream_no_common_snap_vols")]
		SM_SREP_DOWNSTREAM_NO_COMMON_SNAP_VOLS,

		[XmlEnum("SM_err_shelf_wrong_sas_port")]
		SM_ERR_SHELF_WRONG_SAS_PORT,

		[XmlEnum("SM_folder_usage_limit_below_current_usage")]
		SM_FOLDER_USAGE_LIMIT_BELOW_CURRENT_USAGE,

		/// <summary>
		/// SM_limit_snap_retention_pool (333) is distinct from the hret forms
		/// SM_limit_hret_snap_retention_pool (118), its _warn variant (440) and its _max variant
		/// (458). Each has its own text, and none is derived from another.
		/// </summary>
		[XmlEnum("SM_limit_snap_retention_pool")]
		SM_LIMIT_SNAP_RETENTION_POOL,

		[XmlEnum("SM_srep_volcoll_unsup")]
		SM_SREP_VOLCOLL_UNSUP,

		[XmlEnum("SM_err_shelf_expr_fw_ver_inval")]
		SM_ERR_SHELF_EXPR_FW_VER_INVAL,

		[XmlEnum("SM_srep_not_group_scoped_vols")]
		SM_SREP_NOT_GROUP_SCOPED_VOLS,

		[XmlEnum("SM_fc_intf_not_found")]
		SM_FC_INTF_NOT_FOUND,

		[XmlEnum("SM_vol_unknown")]
		SM_VOL_UNKNOWN,

		[XmlEnum("SM_err_shelf_ebusy")]
		SM_ERR_SHELF_EBUSY,

		[XmlEnum("SM_appserver_in_use")]
		SM_APPSERVER_IN_USE,

		[XmlEnum("SM_duplicate_initiator")]
		SM_DUPLICATE_INITIATOR,

		[XmlEnum("SM_pool_does_not_have_folder")]
		SM_POOL_DOES_NOT_HAVE_FOLDER,

		[XmlEnum("SM_perfpol_oob")]
		SM_PERFPOL_OOB,

		[XmlEnum("SM_perfpol_not_found")]
		SM_PERFPOL_NOT_FOUND,

		[XmlEnum("SM_partner_cfg_sync")]
		SM_PARTNER_CFG_SYNC,

		[XmlEnum("SM_in_use_app_uuid")]
		SM_IN_USE_APP_UUID,

		[XmlEnum("SM_not_downloading_sw")]
		SM_NOT_DOWNLOADING_SW,

		[XmlEnum("SM_missing_mgmt_ip")]
		SM_MISSING_MGMT_IP,

		[XmlEnum("SM_srep_downstream_no_common_snap_vol")]
		SM_SREP_DOWNSTREAM_NO_COMMON_SNAP_VOL,

		/// <summary>
		/// SM_ebusy has value 350. Other texts end in ebusy too, such as SM_asup_ebusy (79) and
		/// SM_err_shelf_ebusy (339). Matching is on the full string, so those never arrive as this
		/// member.
		/// </summary>
		[XmlEnum("SM_ebusy")]
		SM_EBUSY,

		[XmlEnum("SM_err_repl_cant_connect")]
		SM_ERR_REPL_CANT_CONNECT,

		[XmlEnum("SM_pe_fail_acl_removal")]
		SM_PE_FAIL_ACL_REMOVAL,

		[XmlEnum("SM_err_shelf_expander_err")]
		SM_ERR_SHELF_EXPANDER_ERR,

		[XmlEnum("SM_support_ip_not_on_mgmt")]
		SM_SUPPORT_IP_NOT_ON_MGMT,

		[XmlEnum("SM_at_least_one_group_subnet")]
		SM_AT_LEAST_ONE_GROUP_SUBNET,

		[XmlEnum("SM_unsupported_access_protocol")]
		SM_UNSUPPORTED_ACCESS_PROTOCOL,

		[XmlEnum("SM_space_info_unavail")]
		SM_SPACE_INFO_UNAVAIL,

		[XmlEnum("SM_limit_volmv_hret_snap_pool")]
		SM_LIMIT_VOLMV_HRET_SNAP_POOL,

		[XmlEnum("SM_repl_remote_paused")]
		SM_REPL_REMOTE_PAUSED,

		[XmlEnum("SM_start_time_beyond_end_time")]
		SM_START_TIME_BEYOND_END_TIME,

		[XmlEnum("SM_data_ip_not_on_subnet")]
		SM_DATA_IP_NOT_ON_SUBNET,

		[XmlEnum("SM_conflicting_initiator_alias")]
		SM_CONFLICTING_INITIATOR_ALIAS,

		[XmlEnum("SM_repl_edit_partner_name_not_paused")]
		SM_REPL_EDIT_PARTNER_NAME_NOT_PAUSED,

		[XmlEnum("SM_shelf_foreign_disk")]
		SM_SHELF_FOREIGN_DISK,

		[XmlEnum("SM_qos_limit_not_in_range")]
		SM_QOS_LIMIT_NOT_IN_RANGE,

		[XmlEnum("SM_err_shelf_no_rserial")]
		SM_ERR_SHELF_NO_RSERIAL,

		[XmlEnum("SM_untagged_mtu_not_largest")]
		SM_UNTAGGED_MTU_NOT_LARGEST,

		[XmlEnum("SM_err_shelf_disconnected")]
		SM_ERR_SHELF_DISCONNECTED,

		[XmlEnum("SM_subnet_already_assigned_on_nic")]
		SM_SUBNET_ALREADY_ASSIGNED_ON_NIC,

		[XmlEnum("SM_fc_session_exist")]
		SM_FC_SESSION_EXIST,

		[XmlEnum("SM_vvol_cannot_offline_bound_snap")]
		SM_VVOL_CANNOT_OFFLINE_BOUND_SNAP,

		[XmlEnum("SM_array_member_orphan")]
		SM_ARRAY_MEMBER_ORPHAN,

		[XmlEnum("SM_array_missing_subnet")]
		SM_ARRAY_MISSING_SUBNET,

		[XmlEnum("SM_disable_vvol_with_pe")]
		SM_DISABLE_VVOL_WITH_PE,

		[XmlEnum("SM_limit_snap_vol")]
		SM_LIMIT_SNAP_VOL,

		[XmlEnum("SM_pool_usage_unavailable")]
		SM_POOL_USAGE_UNAVAILABLE,

		[XmlEnum("SM_invalid_query_param")]
		SM_INVALID_QUERY_PARAM,

		[XmlEnum("SM_err_group_merge_db_load")]
		SM_ERR_GROUP_MERGE_DB_LOAD,

		[XmlEnum("SM_eio")]
		SM_EIO,

		[XmlEnum("SM_srep_downstream_online_vol")]
		SM_SREP_DOWNSTREAM_ONLINE_VOL,

		/// <summary>
		/// SM_invalid_keyvalue (381) and SM_invalid_key_value (63) differ only by one underscore.
		/// Each text is accepted, and each maps to its own member.
		/// </summary>
		[XmlEnum("SM_invalid_keyvalue")]
		SM_INVALID_KEYVALUE,

		[XmlEnum("SM_pool_no_src_array")]
		SM_POOL_NO_SRC_ARRAY,

		[XmlEnum("SM_protpol_max_length")]
		SM_PROTPOL_MAX_LENGTH,

		[XmlEnum("SM_vol_assoc_volcoll")]
		SM_VOL_ASSOC_VOLCOLL,

		[XmlEnum("SM_missing_discovery_ip")]
		SM_MISSING_DISCOVERY_IP,

		[XmlEnum("SM_repl_delete_replica_unsup")]
		SM_REPL_DELETE_REPLICA_UNSUP,

		[XmlEnum("SM_srep_downstream_assoced_vols")]
		SM_SREP_DOWNSTREAM_ASSOCED_VOLS,

		[XmlEnum("SM_vol_size_decreased")]
		SM_VOL_SIZE_DECREASED,

		[XmlEnum("SM_add_nonfc_to_fc_group")]
		SM_ADD_NONFC_TO_FC_GROUP,

		[XmlEnum("SM_netconfig_does_not_exist")]
		SM_NETCONFIG_DOES_NOT_EXIST,

		[XmlEnum("SM_folder_volmv_enospace")]
		SM_FOLDER_VOLMV_ENOSPACE,

		[XmlEnum("SM_netconfig_exist_no_force")]
		SM_NETCONFIG_EXIST_NO_FORCE,

		[XmlEnum("SM_pool_update_inval")]
		SM_POOL_UPDATE_INVAL,

		[XmlEnum("SM_vlan_subnet_in_manual")]
		SM_VLAN_SUBNET_IN_MANUAL,

		[XmlEnum("SM_repl_vvol_unsup")]
		SM_REPL_VVOL_UNSUP,

		[XmlEnum("SM_err_tdz_not_supported")]
		SM_ERR_TDZ_NOT_SUPPORTED,

		[XmlEnum("SM_pool_exists")]
		SM_POOL_EXISTS,

		/// <summary>
		/// SM_auth (398) and SM_err_auth (441) are two separate members. Reading either string
		/// yields only its own value.
		/// </summary>
		[XmlEnum("SM_auth")]
		SM_AUTH,

		[XmlEnum("SM_invalid_object_set_query")]
		SM_INVALID_OBJECT_SET_QUERY,

		[XmlEnum("SM_srep_downstream_online_vols")]
		SM_SREP_DOWNSTREAM_ONLINE_VOLS,

		/// <summary>
		/// The letters URL in this text are upper case while the rest is lower case. Because
		/// XmlSerializer compares case-sensitively, only the exact string
		/// "SM_no_method_for_URL_pattern" maps to this member, which has value 401.
		/// </summary>
		[XmlEnum("SM_no_method_for_URL_pattern")]
		SM_NO_METHOD_FOR_URL_PATTERN,

		[XmlEnum("SM_vol_not_online")]
		SM_VOL_NOT_ONLINE,

		[XmlEnum("SM_vol_dedupe_volfam_appcat")]
		SM_VOL_DEDUPE_VOLFAM_APPCAT,

		[XmlEnum("SM_invalid_nic")]
		SM_INVALID_NIC,

		[XmlEnum("SM_array_not_group_leader")]
		SM_ARRAY_NOT_GROUP_LEADER,

		[XmlEnum("SM_invalid_vlan_id")]
		SM_INVALID_VLAN_ID,

		[XmlEnum("SM_limit_snaplun")]
		SM_LIMIT_SNAPLUN,

		[XmlEnum("SM_incompatible_cache_policy")]
		SM_INCOMPATIBLE_CACHE_POLICY,

		[XmlEnum("SM_limit_hret_snap_group")]
		SM_LIMIT_HRET_SNAP_GROUP,

		[XmlEnum("SM_volmv_abort_enospace")]
		SM_VOLMV_ABORT_ENOSPACE,

		[XmlEnum("SM_volmv_ealready")]
		SM_VOLMV_EALREADY,

		/// <summary>
		/// This text and that of SM_ASUP_PINGFROM_CTRLRA_ERROR (435) differ only in the capital B
		/// or A, which is part of each string. The identifiers fold these into CTRLRB and CTRLRA.
		/// This member has value 412.
		/// </summary>
		[XmlEnum("SM_asup_pingfrom_ctrlrB_error")]
		SM_ASUP_PINGFROM_CTRLRB_ERROR,

		[XmlEnum("SM_vol_dedupe_unassigned_app_category")]
		SM_VOL_DEDUPE_UNASSIGNED_APP_CATEGORY,

		/// <summary>
		/// Exactly "SM_enoent" maps to this member, value 414. It does not map to SM_ENOENT_ENOENT
		/// (198), whose text continues after a comma.
		/// </summary>
		[XmlEnum("SM_enoent")]
		SM_ENOENT,

		[XmlEnum("SM_perfpol_dedupe_unassigned_app_category")]
		SM_PERFPOL_DEDUPE_UNASSIGNED_APP_CATEGORY,

		[XmlEnum("SM_invalid_initiator_label")]
		SM_INVALID_INITIATOR_LABEL,

		[XmlEnum("SM_duplicate_initiator_with_args")]
		SM_DUPLICATE_INITIATOR_WITH_ARGS,

		[XmlEnum("SM_err_shelf_foreign")]
		SM_ERR_SHELF_FOREIGN,

		[XmlEnum("SM_einprogress")]
		SM_EINPROGRESS,

		[XmlEnum("SM_invalid_agent_type")]
		SM_INVALID_AGENT_TYPE,

		[XmlEnum("SM_not_enough_cache")]
		SM_NOT_ENOUGH_CACHE,

		[XmlEnum("SM_eexist")]
		SM_EEXIST,

		[XmlEnum("SM_missing_array_netconfig")]
		SM_MISSING_ARRAY_NETCONFIG,

		[XmlEnum("SM_invalid_initiator_alias")]
		SM_INVALID_INITIATOR_ALIAS,

		[XmlEnum("SM_protpol_app_sync_oracle")]
		SM_PROTPOL_APP_SYNC_ORACLE,

		[XmlEnum("SM_no_support")]
		SM_NO_SUPPORT,

		[XmlEnum("SM_data_ip_missing_subnet")]
		SM_DATA_IP_MISSING_SUBNET,

		[XmlEnum("SM_err_shelf_hdds_in_afs")]
		SM_ERR_SHELF_HDDS_IN_AFS,

		[XmlEnum("SM_start_row_beyond_total_rows")]
		SM_START_ROW_BEYOND_TOTAL_ROWS,

		[XmlEnum("SM_extraneous_array_netconfig")]
		SM_EXTRANEOUS_ARRAY_NETCONFIG,

		[XmlEnum("SM_pool_cache_pin_notsupp")]
		SM_POOL_CACHE_PIN_NOTSUPP,

		[XmlEnum("SM_usage_unavailable")]
		SM_USAGE_UNAVAILABLE,

		[XmlEnum("SM_repl_agent_type_unsup")]
		SM_REPL_AGENT_TYPE_UNSUP,

		[XmlEnum("SM_repl_fanout_maximum_partners_exceeded")]
		SM_REPL_FANOUT_MAXIMUM_PARTNERS_EXCEEDED,

		[XmlEnum("SM_asup_pingfrom_ctrlrA_error")]
		SM_ASUP_PINGFROM_CTRLRA_ERROR,

		[XmlEnum("SM_err_shelf_invalid_loc")]
		SM_ERR_SHELF_INVALID_LOC,

		[XmlEnum("SM_err_shelf_ssd_degraded")]
		SM_ERR_SHELF_SSD_DEGRADED,

		[XmlEnum("SM_sync_repl_configure")]
		SM_SYNC_REPL_CONFIGURE,

		[XmlEnum("SM_asup_heartbeat_error")]
		SM_ASUP_HEARTBEAT_ERROR,

		[XmlEnum("SM_limit_hret_snap_retention_pool_warn")]
		SM_LIMIT_HRET_SNAP_RETENTION_POOL_WARN,

		[XmlEnum("SM_err_auth")]
		SM_ERR_AUTH,

		[XmlEnum("SM_partner_subnet_does_not_exist")]
		SM_PARTNER_SUBNET_DOES_NOT_EXIST,

		[XmlEnum("SM_err_shelf_loc_order")]
		SM_ERR_SHELF_LOC_ORDER,

		[XmlEnum("SM_folder_enospace")]
		SM_FOLDER_ENOSPACE,

		[XmlEnum("SM_err_pool_has_group_partners")]
		SM_ERR_POOL_HAS_GROUP_PARTNERS,

		[XmlEnum("SM_protpol_not_specified")]
		SM_PROTPOL_NOT_SPECIFIED,

		[XmlEnum("SM_unexpected_query_param")]
		SM_UNEXPECTED_QUERY_PARAM,

		[XmlEnum("SM_limit_hret_snap_pool")]
		SM_LIMIT_HRET_SNAP_POOL,

		[XmlEnum("SM_volmv_abort_ealready")]
		SM_VOLMV_ABORT_EALREADY,

		[XmlEnum("SM_fc_intf_already_in_state")]
		SM_FC_INTF_ALREADY_IN_STATE,

		[XmlEnum("SM_ip_update_no_force")]
		SM_IP_UPDATE_NO_FORCE,

		[XmlEnum("SM_srep_agent_type_mismatch_downstream_vol")]
		SM_SREP_AGENT_TYPE_MISMATCH_DOWNSTREAM_VOL,

		[XmlEnum("SM_vss_validation_timedout")]
		SM_VSS_VALIDATION_TIMEDOUT,

		[XmlEnum("SM_config_sync_inprogress")]
		SM_CONFIG_SYNC_INPROGRESS,

		[XmlEnum("SM_async_job_id")]
		SM_ASYNC_JOB_ID,

		[XmlEnum("SM_eagain")]
		SM_EAGAIN,

		[XmlEnum("SM_perfpol_vol_move_app_category")]
		SM_PERFPOL_VOL_MOVE_APP_CATEGORY,

		[XmlEnum("SM_limit_hret_snap_retention_pool_max")]
		SM_LIMIT_HRET_SNAP_RETENTION_POOL_MAX,

		[XmlEnum("SM_vol_has_connections")]
		SM_VOL_HAS_CONNECTIONS,

		[XmlEnum("SM_no_common_lun")]
		SM_NO_COMMON_LUN,

		[XmlEnum("SM_err_shelf_sas_lanes_degraded")]
		SM_ERR_SHELF_SAS_LANES_DEGRADED,

		[XmlEnum("SM_vol_app_category_move_invalid")]
		SM_VOL_APP_CATEGORY_MOVE_INVALID,

		[XmlEnum("SM_ext_trig_sched_already_present")]
		SM_EXT_TRIG_SCHED_ALREADY_PRESENT,

		[XmlEnum("SM_no_data_ip_specified")]
		SM_NO_DATA_IP_SPECIFIED,

		[XmlEnum("SM_repl_object_busy")]
		SM_REPL_OBJECT_BUSY,

		[XmlEnum("SM_invalid_vol_assoc")]
		SM_INVALID_VOL_ASSOC,

		[XmlEnum("SM_volcoll_owner")]
		SM_VOLCOLL_OWNER,

		[XmlEnum("SM_reserved_username")]
		SM_RESERVED_USERNAME,

		[XmlEnum("SM_vvolsnap_online")]
		SM_VVOLSNAP_ONLINE,

		[XmlEnum("SM_folder_volmv_einprog")]
		SM_FOLDER_VOLMV_EINPROG,

		[XmlEnum("SM_unexpected_object_set_query")]
		SM_UNEXPECTED_OBJECT_SET_QUERY,

		[XmlEnum("SM_protpol_invalid_value")]
		SM_PROTPOL_INVALID_VALUE,

		[XmlEnum("SM_folder_incompatible_agent_type")]
		SM_FOLDER_INCOMPATIBLE_AGENT_TYPE,

		[XmlEnum("SM_protpol_vmware_invalid_vcenter_hostname")]
		SM_PROTPOL_VMWARE_INVALID_VCENTER_HOSTNAME,

		[XmlEnum("SM_err_vol_coll_multiple_schedules")]
		SM_ERR_VOL_COLL_MULTIPLE_SCHEDULES,

		[XmlEnum("SM_repl_partner_name_mismatch")]
		SM_REPL_PARTNER_NAME_MISMATCH,

		[XmlEnum("SM_invalid_folder")]
		SM_INVALID_FOLDER,

		[XmlEnum("SM_srv_update_precheck_array")]
		SM_SRV_UPDATE_PRECHECK_ARRAY,

		[XmlEnum("SM_gateway_not_in_subnets")]
		SM_GATEWAY_NOT_IN_SUBNETS,

		[XmlEnum("SM_err_ldap_bind_user_no_password")]
		SM_ERR_LDAP_BIND_USER_NO_PASSWORD,

		[XmlEnum("SM_deprecated_perfpol")]
		SM_DEPRECATED_PERFPOL,

		[XmlEnum("SM_takeover_split_brain")]
		SM_TAKEOVER_SPLIT_BRAIN,

		[XmlEnum("SM_pe_igroup_protocol_mismatched")]
		SM_PE_IGROUP_PROTOCOL_MISMATCHED,

		[XmlEnum("SM_version_mismatch")]
		SM_VERSION_MISMATCH,

		[XmlEnum("SM_only_vvol_folder_appsrvr")]
		SM_ONLY_VVOL_FOLDER_APPSRVR,

		[XmlEnum("SM_pool_last_array")]
		SM_POOL_LAST_ARRAY,

		[XmlEnum("SM_eaccess")]
		SM_EACCESS,

		[XmlEnum("SM_invalid_subnet_label")]
		SM_INVALID_SUBNET_LABEL,

		[XmlEnum("SM_invalid_arg")]
		SM_INVALID_ARG,

		[XmlEnum("SM_dedupe_volfam_appcat")]
		SM_DEDUPE_VOLFAM_APPCAT,

		[XmlEnum("SM_pool_partner_pause_unsup")]
		SM_POOL_PARTNER_PAUSE_UNSUP,

		[XmlEnum("SM_srv_unreach")]
		SM_SRV_UNREACH,

		[XmlEnum("SM_netconfig_create_draft_only")]
		SM_NETCONFIG_CREATE_DRAFT_ONLY,

		[XmlEnum("SM_err_array_not_found")]
		SM_ERR_ARRAY_NOT_FOUND,

		[XmlEnum("SM_folset_in_use")]
		SM_FOLSET_IN_USE,

		[XmlEnum("SM_err_shelf_ses_device_not_ready")]
		SM_ERR_SHELF_SES_DEVICE_NOT_READY,

		[XmlEnum("SM_invalid_ip")]
		SM_INVALID_IP,

		/// <summary>
		/// SM_ealready (498) stands apart from SM_volmv_ealready (411) and SM_volmv_abort_ealready
		/// (449). The shared ending gives no link between them; each string maps to one member
		/// only.
		/// </summary>
		[XmlEnum("SM_ealready")]
		SM_EALREADY,

		[XmlEnum("SM_invalid_non_iscsi_data_subnet")]
		SM_INVALID_NON_ISCSI_DATA_SUBNET,

		[XmlEnum("SM_repl_handover_unsup_ptype")]
		SM_REPL_HANDOVER_UNSUP_PTYPE,

		[XmlEnum("SM_array_not_assigned")]
		SM_ARRAY_NOT_ASSIGNED,

		[XmlEnum("SM_epartial")]
		SM_EPARTIAL,

		[XmlEnum("SM_err_protpol_missing_name")]
		SM_ERR_PROTPOL_MISSING_NAME,

		[XmlEnum("SM_vf_vol_cache_pinned")]
		SM_VF_VOL_CACHE_PINNED,

		[XmlEnum("SM_at_least_one_iscsi_cluster")]
		SM_AT_LEAST_ONE_ISCSI_CLUSTER,

		[XmlEnum("SM_err_too_many")]
		SM_ERR_TOO_MANY,

		[XmlEnum("SM_err_shelf_expr_mfg_ver_inval")]
		SM_ERR_SHELF_EXPR_MFG_VER_INVAL,

		/// <summary>
		/// SM_mgmt_ip_invalid has value 508, and the four members declared after it take 509 to
		/// 512. The first of those four follows the SM_ text style. For the last three, the XML
		/// text is the same as the C# identifier, so for them, unlike for the members above,
		/// ToString() returns the same string that XmlSerializer writes.
		/// </summary>
		[XmlEnum("SM_mgmt_ip_invalid")]
		SM_MGMT_IP_INVALID,

		/// <summary>
		/// Appending new codes after it keeps existing values stable.
		/// </summary>
		[XmlEnum("SM_err_shelf_wrong_ctrlr_side")]
		SM_ERR_SHELF_WRONG_CTRLR_SIDE,

		/// <summary>
		/// A generated name was taken meanwhile; the caller may retry with a new name.
		/// </summary>
		[XmlEnum("E_UNIQUE_NAME_RETRY_NEEDED")]
		E_UNIQUE_NAME_RETRY_NEEDED,

		/// <summary>
		/// The initiator group of an access control record cannot be used for discovery.
		/// </summary>
		[XmlEnum("DiscoveryIgroupInvalidToken")]
		DiscoveryIgroupInvalidToken,

		/// <summary>
		/// The access control record was refused as not safe for the volume's replica.
		/// </summary>
		[XmlEnum("AccessControlRecordNotReplicaSafe")]
		AccessControlRecordNotReplicaSafe
	}
}
