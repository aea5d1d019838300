/*
 * Holds one group record as 136 nullable properties that carry XmlSerializer element names and a
 * fixed element order from 0 to 135. Each getter first asks the inherited IsPopulated with that
 * property's key constant and throws MissingFieldException when the key is not populated. Each
 * setter asks IsImmutable and throws ImmutableObjectException before writing anything. Equals,
 * GetHashCode and the ToString path through appendFields read the protected backing fields
 * directly, so none of them goes through those checks. The public key constants are shared by the
 * getters, the exceptions and the printed labels, while the XmlElement attributes repeat the same
 * names as literals.
 */
namespace PelreRix.WS.V1
{
	using System;
	using System.Linq;
	using System.Xml.Serialization;
	using System.Collections.Generic;
	using System.Text;
  using RestSharp;

	/// <summary>
	/// [Serializable] marks the type for runtime formatters; XmlSerializer does not look at it and
	/// relies instead on the public parameterless constructor and the XmlElement attributes on each
	/// property.
	/// </summary>
	[Serializable()]
	public class Group : GroupMgmtObject
	{

		/// <summary>
		/// XmlSerializer can only create the object through a public parameterless constructor, so
		/// this one must stay public even though it leaves every reference and Nullable field at
		/// null.
		/// </summary>
		public Group()
		{
		}

		/// <summary>
		/// Takes one argument per backing field, in the same order as the field declarations, and
		/// writes each straight into its field. Because it never goes through the setters,
		/// IsImmutable is not consulted here. Lists and the encryption settings object are stored
		/// by reference, so later changes the caller makes to those lists show through this object.
		/// </summary>
		public Group(String idField, String nameField, String smtp_serverField, Nullable<Int64> smtp_portField, Nullable<bool> smtp_auth_enabledField, String smtp_auth_usernameField, String smtp_auth_passwordField, Nullable<NsSmtpEncryptType> smtp_encrypt_typeField, Nullable<bool> autosupport_enabledField, Nullable<bool> allow_analytics_guiField, Nullable<bool> allow_support_tunnelField, String proxy_serverField, Nullable<Int64> proxy_portField, String proxy_usernameField, String proxy_passwordField, String alert_to_email_addrsField, Nullable<bool> send_alert_to_supportField, String alert_from_email_addrField, Nullable<NsSeverityLevel> alert_min_levelField, Nullable<bool> isns_enabledField, String isns_serverField, Nullable<Int64> isns_portField, Nullable<bool> snmp_trap_enabledField, String snmp_trap_hostField, Nullable<Int64> snmp_trap_portField, Nullable<bool> snmp_get_enabledField, String snmp_communityField, Nullable<Int64> snmp_get_portField, String snmp_sys_contactField, String snmp_sys_locationField, String domain_nameField, List<NsIPAddressObject> dns_serversField, String ntp_serverField, String timezoneField, Nullable<Int64> user_inactivity_timeoutField, Nullable<bool> syslogd_enabledField, String syslogd_serverField, Nullable<Int64> syslogd_portField, List<NsFqdnOrIpAndPortObject> syslogd_serversField, Nullable<bool> vvol_enabledField, Nullable<bool> iscsi_enabledField, Nullable<bool> fc_enabledField, Nullable<bool> unique_name_enabledField, List<Nullable<NsAccessProtocol>> access_protocol_listField, Nullable<bool> group_target_enabledField, Nullable<NsTargetScope> default_iscsi_target_scopeField, Nullable<bool> tdz_enabledField, String tdz_prefixField, String group_target_nameField, Nullable<Int64> default_volume_reserveField, Nullable<Int64> default_volume_warn_levelField, Nullable<Int64> default_volume_limitField, Nullable<Int64> default_snap_reserveField, Nullable<Int64> default_snap_warn_levelField, Nullable<Int64> default_snap_limitField, Nullable<Int64> default_snap_limit_percentField, Nullable<bool> alarms_enabledField, Nullable<Int64> vss_validation_timeoutField, Nullable<bool> auto_switchover_enabledField, List<NsErrorWithArguments> auto_switchover_messagesField, Nullable<NsMergeState> merge_stateField, String merge_group_nameField, Nullable<bool> tlsv1_enabledField, Nullable<bool> cc_mode_enabledField, Nullable<Int64> group_snapshot_ttlField, Nullable<Int64> autoclean_unmanaged_snapshots_ttl_unitField, Nullable<bool> autoclean_unmanaged_snapshots_enabledField, String leader_array_nameField, String leader_array_serialField, String management_service_backup_array_nameField, Nullable<NsGroupHAStatus> management_service_backup_statusField, Nullable<NsGroupFailoverMode> failover_modeField, List<NsWitnessTestResponse> witness_statusField, List<String> member_listField, Nullable<Int64> compressed_vol_usage_bytesField, Nullable<Int64> compressed_snap_usage_bytesField, Nullable<Int64> uncompressed_vol_usage_bytesField, Nullable<Int64> uncompressed_snap_usage_bytesField, Nullable<Int64> usable_capacity_bytesField, Nullable<Int64> usageField, Nullable<Int64> raw_capacityField, Nullable<Int64> usable_cache_capacityField, Nullable<Int64> raw_cache_capacityField, Nullable<Int64> snap_usage_populatedField, Nullable<Int64> pending_deletesField, Nullable<Int64> num_connectionsField, Nullable<Double> vol_compression_ratioField, Nullable<Double> snap_compression_ratioField, Nullable<Double> compression_ratioField, Nullable<Double> dedupe_ratioField, Nullable<Double> clone_ratioField, Nullable<Double> vol_thin_provisioning_ratioField, Nullable<Double> savings_ratioField, Nullable<Double> data_reduction_ratioField, Nullable<Int64> savings_dedupeField, Nullable<Int64> savings_compressionField, Nullable<Int64> savings_cloneField, Nullable<Int64> savings_vol_thin_provisioningField, Nullable<Int64> savings_data_reductionField, Nullable<Int64> savingsField, Nullable<Int64> free_spaceField, Nullable<Int64> unused_reserve_bytesField, Nullable<bool> usage_validField, Nullable<bool> space_info_validField, String version_currentField, String version_targetField, String version_rollbackField, Nullable<NsUpdateState> update_stateField, Nullable<Int64> update_start_timeField, Nullable<Int64> update_end_timeField, String update_array_namesField, String update_progress_msgField, String update_error_codeField, Nullable<bool> update_downloadingField, String update_download_error_codeField, Nullable<Int64> update_download_start_timeField, Nullable<Int64> update_download_end_timeField, Nullable<bool> iscsi_automatic_connection_methodField, Nullable<bool> iscsi_connection_rebalancingField, Nullable<Int64> repl_throttled_bandwidthField, Nullable<Int64> repl_throttled_bandwidth_kbpsField, List<NsThrottle> repl_throttle_listField, List<NsVolFamMigStatus> volume_migration_statusField, List<NsArrayUnassignMigStatus> array_unassign_migration_statusField, List<NsPoolRebalanceMigStatus> data_rebalance_statusField, String scsi_vendor_idField, NsEncryptionSettings encryption_configField, String last_loginField, Nullable<Int64> num_snapsField, Nullable<Int64> num_snapcollsField, Nullable<Int64> dateField, String login_banner_messageField, Nullable<bool> login_banner_after_authField, Nullable<bool> login_banner_resetField, Nullable<Int64> snap_retn_meter_highField, Nullable<Int64> snap_retn_meter_very_highField)
		{
			// The assignments follow the parameter list one for one; a new field needs a
			// parameter, an assignment here, a property, a key constant, an Equals check, an
			// appendFields block and, unless it is a list, a member in GetHashCode.
			this.idField = idField;
			this.nameField = nameField;
			this.smtp_serverField = smtp_serverField;
			this.smtp_portField = smtp_portField;
			this.smtp_auth_enabledField = smtp_auth_enabledField;
			this.smtp_auth_usernameField = smtp_auth_usernameField;
			this.smtp_auth_passwordField = smtp_auth_passwordField;
			this.smtp_encrypt_typeField = smtp_encrypt_typeField;
			this.autosupport_enabledField = autosupport_enabledField;
			this.allow_analytics_guiField = allow_analytics_guiField;
			this.allow_support_tunnelField = allow_support_tunnelField;
			this.proxy_serverField = proxy_serverField;
			this.proxy_portField = proxy_portField;
			this.proxy_usernameField = proxy_usernameField;
			this.proxy_passwordField = proxy_passwordField;
			this.alert_to_email_addrsField = alert_to_email_addrsField;
			this.send_alert_to_supportField = send_alert_to_supportField;
			this.alert_from_email_addrField = alert_from_email_addrField;
			this.alert_min_levelField = alert_min_levelField;
			this.isns_enabledField = isns_enabledField;
			this.isns_serverField = isns_serverField;
			this.isns_portField = isns_portField;
			this.snmp_trap_enabledField = snmp_trap_enabledField;
			this.snmp_trap_hostField = snmp_trap_hostField;
			this.snmp_trap_portField = snmp_trap_portField;
			this.snmp_get_enabledField = snmp_get_enabledField;
			this.snmp_communityField = snmp_communityField;
			this.snmp_get_portField = snmp_get_portField;
			this.snmp_sys_contactField = snmp_sys_contactField;
			this.snmp_sys_locationField = snmp_sys_locationField;
			this.domain_nameField = domain_nameField;
			this.dns_serversField = dns_serversField;
			this.ntp_serverField = ntp_serverField;
			this.timezoneField = timezoneField;
			this.user_inactivity_timeoutField = user_inactivity_timeoutField;
			this.syslogd_enabledField = syslogd_enabledField;
			this.syslogd_serverField = syslogd_serverField;
			this.syslogd_portField = syslogd_portField;
			this.syslogd_serversField = syslogd_serversField;
			this.vvol_enabledField = vvol_enabledField;
			this.iscsi_enabledField = iscsi_enabledField;
			this.fc_enabledField = fc_enabledField;
			this.unique_name_enabledField = unique_name_enabledField;
			this.access_protocol_listField = access_protocol_listField;
			this.group_target_enabledField = group_target_enabledField;
			this.default_iscsi_target_scopeField = default_iscsi_target_scopeField;
			this.tdz_enabledField = tdz_enabledField;
			this.tdz_prefixField = tdz_prefixField;
			this.group_target_nameField = group_target_nameField;
			this.default_volume_reserveField = default_volume_reserveField;
			this.default_volume_warn_levelField = default_volume_warn_levelField;
			this.default_volume_limitField = default_volume_limitField;
			this.default_snap_reserveField = default_snap_reserveField;
			this.default_snap_warn_levelField = default_snap_warn_levelField;
			this.default_snap_limitField = default_snap_limitField;
			this.default_snap_limit_percentField = default_snap_limit_percentField;
			this.alarms_enabledField = alarms_enabledField;
			this.vss_validation_timeoutField = vss_validation_timeoutField;
			this.auto_switchover_enabledField = auto_switchover_enabledField;
			this.auto_switchover_messagesField = auto_switchover_messagesField;
			this.merge_stateField = merge_stateField;
			this.merge_group_nameField = merge_group_nameField;
			this.tlsv1_enabledField = tlsv1_enabledField;
			this.cc_mode_enabledField = cc_mode_enabledField;
			this.group_snapshot_ttlField = group_snapshot_ttlField;
			this.autoclean_unmanaged_snapshots_ttl_unitField = autoclean_unmanaged_snapshots_ttl_unitField;
			this.autoclean_unmanaged_snapshots_enabledField = autoclean_unmanaged_snapshots_enabledField;
			this.leader_array_nameField = leader_array_nameField;
			this.leader_array_serialField = leader_array_serialField;
			this.management_service_backup_array_nameField = management_service_backup_array_nameField;
			this.management_service_backup_statusField = management_service_backup_statusField;
			this.failover_modeField = failover_modeField;
			this.witness_statusField = witness_statusField;
			this.member_listField = member_listField;
			this.compressed_vol_usage_bytesField = compressed_vol_usage_bytesField;
			this.compressed_snap_usage_bytesField = compressed_snap_usage_bytesField;
			this.uncompressed_vol_usage_bytesField = uncompressed_vol_usage_bytesField;
			this.uncompressed_snap_usage_bytesField = uncompressed_snap_usage_bytesField;
			this.usable_capacity_bytesField = usable_capacity_bytesField;
			this.usageField = usageField;
			this.raw_capacityField = raw_capacityField;
			this.usable_cache_capacityField = usable_cache_capacityField;
			this.raw_cache_capacityField = raw_cache_capacityField;
			this.snap_usage_populatedField = snap_usage_populatedField;
			this.pending_deletesField = pending_deletesField;
			this.num_connectionsField = num_connectionsField;
			this.vol_compression_ratioField = vol_compression_ratioField;
			this.snap_compression_ratioField = snap_compression_ratioField;
			this.compression_ratioField = compression_ratioField;
			this.dedupe_ratioField = dedupe_ratioField;
			this.clone_ratioField = clone_ratioField;
			this.vol_thin_provisioning_ratioField = vol_thin_provisioning_ratioField;
			this.savings_ratioField = savings_ratioField;
			this.data_reduction_ratioField = data_reduction_ratioField;
			this.savings_dedupeField = savings_dedupeField;
			this.savings_compressionField = savings_compressionField;
			this.savings_cloneField = savings_cloneField;
			this.savings_vol_thin_provisioningField = savings_vol_thin_provisioningField;
			this.savings_data_reductionField = savings_data_reductionField;
			this.savingsField = savingsField;
			this.free_spaceField = free_spaceField;
			this.unused_reserve_bytesField = unused_reserve_bytesField;
			this.usage_validField = usage_validField;
			this.space_info_validField = space_info_validField;
			this.version_currentField = version_currentField;
			this.version_targetField = version_targetField;
			this.version_rollbackField = version_rollbackField;
			this.update_stateField = update_stateField;
			this.update_start_timeField = update_start_timeField;
			this.update_end_timeField = update_end_timeField;
			this.update_array_namesField = update_array_namesField;
			this.update_progress_msgField = update_progress_msgField;
			this.update_error_codeField = update_error_codeField;
			this.update_downloadingField = update_downloadingField;
			this.update_download_error_codeField = update_download_error_codeField;
			this.update_download_start_timeField = update_download_start_timeField;
			this.update_download_end_timeField = update_download_end_timeField;
			this.iscsi_automatic_connection_methodField = iscsi_automatic_connection_methodField;
			this.iscsi_connection_rebalancingField = iscsi_connection_rebalancingField;
			this.repl_throttled_bandwidthField = repl_throttled_bandwidthField;
			this.repl_throttled_bandwidth_kbpsField = repl_throttled_bandwidth_kbpsField;
			this.repl_throttle_listField = repl_throttle_listField;
			this.volume_migration_statusField = volume_migration_statusField;
			this.array_unassign_migration_statusField = array_unassign_migration_statusField;
			this.data_rebalance_statusField = data_rebalance_statusField;
			this.scsi_vendor_idField = scsi_vendor_idField;
			this.encryption_configField = encryption_configField;
			this.last_loginField = last_loginField;
			this.num_snapsField = num_snapsField;
			this.num_snapcollsField = num_snapcollsField;
			this.dateField = dateField;
			this.login_banner_messageField = login_banner_messageField;
			this.login_banner_after_authField = login_banner_after_authField;
			this.login_banner_resetField = login_banner_resetField;
			this.snap_retn_meter_highField = snap_retn_meter_highField;
			this.snap_retn_meter_very_highField = snap_retn_meter_very_highField;
		}

		/// <summary>
		/// Order 0 puts this first among the group's XML elements, and appendFields also prints it
		/// first. Equals compares it first too, so two groups with different id values are told
		/// apart after a single comparison.
		/// </summary>
		[XmlElement("id", IsNullable=true, Order=0)]
		public String Id
		{
			get
			{
				// The getter checks the key, not the value: when IsPopulated(ID) is true it
				// returns the field even if it is null, and only an unpopulated key throws. The
				// exception is built from the key text, so it names the field that was missing.
				if (!IsPopulated(ID))
				{
					throw new MissingFieldException(ID);
				}
				return this.idField;
			}
			set
			{
				// The immutability check runs before the write, so a rejected set leaves the old
				// value in place. typeof(Group).Name is the text Group even when this object is an
				// instance of a subclass.
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.idField = value;
			}
		}
		/// <summary>
		/// Order 1. A populated key with a null value is returned as null here, written as xsi:nil
		/// by XmlSerializer because IsNullable is true, and printed as StringConstants.STR_null by
		/// appendFields; only an unpopulated key makes the getter throw.
		/// </summary>
		[XmlElement("name", IsNullable=true, Order=1)]
		public String Name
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
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.nameField = value;
			}
		}
		/// <summary>
		/// The setter stores any string as given, including an empty one; nothing in this class
		/// checks its form or trims it.
		/// </summary>
		[XmlElement("smtp_server", IsNullable=true, Order=2)]
		public String SmtpServer
		{
			get
			{
				if (!IsPopulated(SMTP_SERVER))
				{
					throw new MissingFieldException(SMTP_SERVER);
				}
				return this.smtp_serverField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.smtp_serverField = value;
			}
		}
		/// <summary>
		/// Nullable&lt;Int64&gt; with no range check in the setter, so 0, -1 or 70000 are all
		/// stored as given. When the value is null, appendFields prints StringConstants.STR_null
		/// because the != null test on a Nullable is a HasValue test.
		/// </summary>
		[XmlElement("smtp_port", IsNullable=true, Order=3)]
		public Nullable<Int64> SmtpPort
		{
			get
			{
				if (!IsPopulated(SMTP_PORT))
				{
					throw new MissingFieldException(SMTP_PORT);
				}
				return this.smtp_portField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.smtp_portField = value;
			}
		}
		/// <summary>
		/// A Nullable&lt;bool&gt; has three states here, true, false and null, besides the separate
		/// unpopulated state that makes the getter throw. XmlSerializer writes true or false in
		/// lower case, while appendFields prints bool.ToString(), which gives True or False.
		/// </summary>
		[XmlElement("smtp_auth_enabled", IsNullable=true, Order=4)]
		public Nullable<bool> SmtpAuthEnabled
		{
			get
			{
				if (!IsPopulated(SMTP_AUTH_ENABLED))
				{
					throw new MissingFieldException(SMTP_AUTH_ENABLED);
				}
				return this.smtp_auth_enabledField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.smtp_auth_enabledField = value;
			}
		}
		/// <summary>
		/// Stored and returned as plain text, and unlike the two password fields, appendFields
		/// prints this value in full. Order 5 places it between the auth flag and the password in
		/// the XML.
		/// </summary>
		[XmlElement("smtp_auth_username", IsNullable=true, Order=5)]
		public String SmtpAuthUsername
		{
			get
			{
				if (!IsPopulated(SMTP_AUTH_USERNAME))
				{
					throw new MissingFieldException(SMTP_AUTH_USERNAME);
				}
				return this.smtp_auth_usernameField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.smtp_auth_usernameField = value;
			}
		}
		/// <summary>
		/// The getter hands back the stored text unchanged, and XmlSerializer writes it the same
		/// way; only appendFields replaces a non-null value with four asterisks. Equals and
		/// GetHashCode still use the real value, so two groups that differ only here are not equal.
		/// </summary>
		[XmlElement("smtp_auth_password", IsNullable=true, Order=6)]
		public String SmtpAuthPassword
		{
			get
			{
				if (!IsPopulated(SMTP_AUTH_PASSWORD))
				{
					throw new MissingFieldException(SMTP_AUTH_PASSWORD);
				}
				return this.smtp_auth_passwordField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.smtp_auth_passwordField = value;
			}
		}
		/// <summary>
		/// The enum sits in a Nullable so that null can be told apart from the enum's default
		/// member. appendFields prints the member name, or the plain number when the stored value
		/// has no named member, as Enum.ToString does.
		/// </summary>
		[XmlElement("smtp_encrypt_type", IsNullable=true, Order=7)]
		public Nullable<NsSmtpEncryptType> SmtpEncryptType
		{
			get
			{
				if (!IsPopulated(SMTP_ENCRYPT_TYPE))
				{
					throw new MissingFieldException(SMTP_ENCRYPT_TYPE);
				}
				return this.smtp_encrypt_typeField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.smtp_encrypt_typeField = value;
			}
		}
		/// <summary>
		/// Same pattern as the other flags: the getter throws only for an unpopulated key, and a
		/// populated null comes back as null. Callers who need a plain bool must choose what null
		/// means, for example with GetValueOrDefault(), which turns null into false.
		/// </summary>
		[XmlElement("autosupport_enabled", IsNullable=true, Order=8)]
		public Nullable<bool> AutosupportEnabled
		{
			get
			{
				if (!IsPopulated(AUTOSUPPORT_ENABLED))
				{
					throw new MissingFieldException(AUTOSUPPORT_ENABLED);
				}
				return this.autosupport_enabledField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.autosupport_enabledField = value;
			}
		}
		/// <summary>
		/// Order 9. A test such as g.AllowAnalyticsGui == true treats both false and null as not
		/// set, but the getter's exception still fires first when the key is unpopulated.
		/// </summary>
		[XmlElement("allow_analytics_gui", IsNullable=true, Order=9)]
		public Nullable<bool> AllowAnalyticsGui
		{
			get
			{
				if (!IsPopulated(ALLOW_ANALYTICS_GUI))
				{
					throw new MissingFieldException(ALLOW_ANALYTICS_GUI);
				}
				return this.allow_analytics_guiField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.allow_analytics_guiField = value;
			}
		}
		/// <summary>
		/// Setting this on an immutable instance throws ImmutableObjectException and leaves the
		/// previous value; the argument passed to the exception is the type name Group, not the
		/// property name.
		/// </summary>
		[XmlElement("allow_support_tunnel", IsNullable=true, Order=10)]
		public Nullable<bool> AllowSupportTunnel
		{
			get
			{
				if (!IsPopulated(ALLOW_SUPPORT_TUNNEL))
				{
					throw new MissingFieldException(ALLOW_SUPPORT_TUNNEL);
				}
				return this.allow_support_tunnelField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.allow_support_tunnelField = value;
			}
		}
		/// <summary>
		/// Plain string with no parsing; ProxyPort is a separate property and nothing here derives
		/// one from the other.
		/// </summary>
		[XmlElement("proxy_server", IsNullable=true, Order=11)]
		public String ProxyServer
		{
			get
			{
				if (!IsPopulated(PROXY_SERVER))
				{
					throw new MissingFieldException(PROXY_SERVER);
				}
				return this.proxy_serverField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.proxy_serverField = value;
			}
		}
		/// <summary>
		/// Int64 rather than a port-sized type, so any value from Int64.MinValue to Int64.MaxValue
		/// passes through the setter unchanged; appendFields prints it with Int64.ToString().
		/// </summary>
		[XmlElement("proxy_port", IsNullable=true, Order=12)]
		public Nullable<Int64> ProxyPort
		{
			get
			{
				if (!IsPopulated(PROXY_PORT))
				{
					throw new MissingFieldException(PROXY_PORT);
				}
				return this.proxy_portField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.proxy_portField = value;
			}
		}
		/// <summary>
		/// Printed in full by appendFields, unlike ProxyPassword. A null value is written to XML as
		/// an element carrying xsi:nil rather than left out, because IsNullable is true.
		/// </summary>
		[XmlElement("proxy_username", IsNullable=true, Order=13)]
		public String ProxyUsername
		{
			get
			{
				if (!IsPopulated(PROXY_USERNAME))
				{
					throw new MissingFieldException(PROXY_USERNAME);
				}
				return this.proxy_usernameField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.proxy_usernameField = value;
			}
		}
		/// <summary>
		/// Like SmtpAuthPassword, masked only in appendFields: the getter, Equals and GetHashCode
		/// all see the real text. A null value prints as StringConstants.STR_null, so the printed
		/// form still shows whether a value is stored.
		/// </summary>
		[XmlElement("proxy_password", IsNullable=true, Order=14)]
		public String ProxyPassword
		{
			get
			{
				if (!IsPopulated(PROXY_PASSWORD))
				{
					throw new MissingFieldException(PROXY_PASSWORD);
				}
				return this.proxy_passwordField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.proxy_passwordField = value;
			}
		}
		/// <summary>
		/// Kept as one string; the class does no splitting or address validation, so whatever text
		/// is set is compared, hashed and printed as a single value.
		/// </summary>
		[XmlElement("alert_to_email_addrs", IsNullable=true, Order=15)]
		public String AlertToEmailAddrs
		{
			get
			{
				if (!IsPopulated(ALERT_TO_EMAIL_ADDRS))
				{
					throw new MissingFieldException(ALERT_TO_EMAIL_ADDRS);
				}
				return this.alert_to_email_addrsField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.alert_to_email_addrsField = value;
			}
		}
		/// <summary>
		/// Order 16. Equals passes the two Nullable values to CompareBaseTypes, so how null
		/// compares with false is decided there, not in this class.
		/// </summary>
		[XmlElement("send_alert_to_support", IsNullable=true, Order=16)]
		public Nullable<bool> SendAlertToSupport
		{
			get
			{
				if (!IsPopulated(SEND_ALERT_TO_SUPPORT))
				{
					throw new MissingFieldException(SEND_ALERT_TO_SUPPORT);
				}
				return this.send_alert_to_supportField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.send_alert_to_supportField = value;
			}
		}
		/// <summary>
		/// Single string, unlike AlertToEmailAddrs; both are stored as given, with no address check
		/// in the setter.
		/// </summary>
		[XmlElement("alert_from_email_addr", IsNullable=true, Order=17)]
		public String AlertFromEmailAddr
		{
			get
			{
				if (!IsPopulated(ALERT_FROM_EMAIL_ADDR))
				{
					throw new MissingFieldException(ALERT_FROM_EMAIL_ADDR);
				}
				return this.alert_from_email_addrField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.alert_from_email_addrField = value;
			}
		}
		/// <summary>
		/// Nullable&lt;NsSeverityLevel&gt;. The setter accepts any value cast to the enum,
		/// including numbers with no named member, since C# enums are not range-checked;
		/// appendFields would print such a value as its number.
		/// </summary>
		[XmlElement("alert_min_level", IsNullable=true, Order=18)]
		public Nullable<NsSeverityLevel> AlertMinLevel
		{
			get
			{
				if (!IsPopulated(ALERT_MIN_LEVEL))
				{
					throw new MissingFieldException(ALERT_MIN_LEVEL);
				}
				return this.alert_min_levelField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.alert_min_levelField = value;
			}
		}
		/// <summary>
		/// Order 19. Stored independently of IsnsServer and IsnsPort; nothing in this class
		/// requires the server or port to be set when this flag is true.
		/// </summary>
		[XmlElement("isns_enabled", IsNullable=true, Order=19)]
		public Nullable<bool> IsnsEnabled
		{
			get
			{
				if (!IsPopulated(ISNS_ENABLED))
				{
					throw new MissingFieldException(ISNS_ENABLED);
				}
				return this.isns_enabledField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.isns_enabledField = value;
			}
		}
		/// <summary>
		/// A populated empty string is returned as empty, and appendFields prints the key followed
		/// by StringConstants.STR_equal and nothing after it; only null is replaced by
		/// StringConstants.STR_null.
		/// </summary>
		[XmlElement("isns_server", IsNullable=true, Order=20)]
		public String IsnsServer
		{
			get
			{
				if (!IsPopulated(ISNS_SERVER))
				{
					throw new MissingFieldException(ISNS_SERVER);
				}
				return this.isns_serverField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.isns_serverField = value;
			}
		}
		/// <summary>
		/// The parameterless constructor leaves this null, and the class never substitutes a
		/// default value when reading it.
		/// </summary>
		[XmlElement("isns_port", IsNullable=true, Order=21)]
		public Nullable<Int64> IsnsPort
		{
			get
			{
				if (!IsPopulated(ISNS_PORT))
				{
					throw new MissingFieldException(ISNS_PORT);
				}
				return this.isns_portField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.isns_portField = value;
			}
		}
		/// <summary>
		/// Order 22. As with every flag here, GetHashCode takes the Nullable value itself, so true,
		/// false and null each give the anonymous type a different input.
		/// </summary>
		[XmlElement("snmp_trap_enabled", IsNullable=true, Order=22)]
		public Nullable<bool> SnmpTrapEnabled
		{
			get
			{
				if (!IsPopulated(SNMP_TRAP_ENABLED))
				{
					throw new MissingFieldException(SNMP_TRAP_ENABLED);
				}
				return this.snmp_trap_enabledField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.snmp_trap_enabledField = value;
			}
		}
		/// <summary>
		/// Plain string; Order 23 places it between the trap flag and the trap port in the XML
		/// element sequence.
		/// </summary>
		[XmlElement("snmp_trap_host", IsNullable=true, Order=23)]
		public String SnmpTrapHost
		{
			get
			{
				if (!IsPopulated(SNMP_TRAP_HOST))
				{
					throw new MissingFieldException(SNMP_TRAP_HOST);
				}
				return this.snmp_trap_hostField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.snmp_trap_hostField = value;
			}
		}
		/// <summary>
		/// Nullable&lt;Int64&gt; printed with Int64.ToString() by appendFields; the default format
		/// has no thousands separators, so 5000 prints as 5000.
		/// </summary>
		[XmlElement("snmp_trap_port", IsNullable=true, Order=24)]
		public Nullable<Int64> SnmpTrapPort
		{
			get
			{
				if (!IsPopulated(SNMP_TRAP_PORT))
				{
					throw new MissingFieldException(SNMP_TRAP_PORT);
				}
				return this.snmp_trap_portField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.snmp_trap_portField = value;
			}
		}
		/// <summary>
		/// Independent of SnmpTrapEnabled; each flag has its own key, so one can be populated while
		/// reading the other still throws MissingFieldException.
		/// </summary>
		[XmlElement("snmp_get_enabled", IsNullable=true, Order=25)]
		public Nullable<bool> SnmpGetEnabled
		{
			get
			{
				if (!IsPopulated(SNMP_GET_ENABLED))
				{
					throw new MissingFieldException(SNMP_GET_ENABLED);
				}
				return this.snmp_get_enabledField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.snmp_get_enabledField = value;
			}
		}
		/// <summary>
		/// Stored, compared and hashed as an ordinary string; Order 26 puts it after the get flag
		/// and before the get port.
		/// </summary>
		[XmlElement("snmp_community", IsNullable=true, Order=26)]
		public String SnmpCommunity
		{
			get
			{
				if (!IsPopulated(SNMP_COMMUNITY))
				{
					throw new MissingFieldException(SNMP_COMMUNITY);
				}
				return this.snmp_communityField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.snmp_communityField = value;
			}
		}
		/// <summary>
		/// Separate from SnmpTrapPort; setting one never touches the other, and each has its own
		/// key for IsPopulated.
		/// </summary>
		[XmlElement("snmp_get_port", IsNullable=true, Order=27)]
		public Nullable<Int64> SnmpGetPort
		{
			get
			{
				if (!IsPopulated(SNMP_GET_PORT))
				{
					throw new MissingFieldException(SNMP_GET_PORT);
				}
				return this.snmp_get_portField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.snmp_get_portField = value;
			}
		}
		/// <summary>
		/// Free text with no length limit in this class; whatever string is set is what
		/// XmlSerializer writes and appendFields prints.
		/// </summary>
		[XmlElement("snmp_sys_contact", IsNullable=true, Order=28)]
		public String SnmpSysContact
		{
			get
			{
				if (!IsPopulated(SNMP_SYS_CONTACT))
				{
					throw new MissingFieldException(SNMP_SYS_CONTACT);
				}
				return this.snmp_sys_contactField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.snmp_sys_contactField = value;
			}
		}
		/// <summary>
		/// Order 29. Like the other string fields, calling the setter with null stores null and
		/// does not touch the key, so a later get returns null whenever IsPopulated still reports
		/// the key.
		/// </summary>
		[XmlElement("snmp_sys_location", IsNullable=true, Order=29)]
		public String SnmpSysLocation
		{
			get
			{
				if (!IsPopulated(SNMP_SYS_LOCATION))
				{
					throw new MissingFieldException(SNMP_SYS_LOCATION);
				}
				return this.snmp_sys_locationField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.snmp_sys_locationField = value;
			}
		}
		/// <summary>
		/// Order 30, directly before the dns_servers list; the two are independent and nothing here
		/// checks one against the other.
		/// </summary>
		[XmlElement("domain_name", IsNullable=true, Order=30)]
		public String DomainName
		{
			get
			{
				if (!IsPopulated(DOMAIN_NAME))
				{
					throw new MissingFieldException(DOMAIN_NAME);
				}
				return this.domain_nameField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.domain_nameField = value;
			}
		}
		/// <summary>
		/// With XmlElement on a List, XmlSerializer writes each item as its own dns_servers element
		/// directly inside the group, with no wrapper element. The getter returns the stored list
		/// itself, so adding to it changes this object without going through the IsImmutable check,
		/// which guards only the setter.
		/// </summary>
		[XmlElement("dns_servers", IsNullable=true, Order=31)]
		public List<NsIPAddressObject> DnsServers
		{
			get
			{
				if (!IsPopulated(DNS_SERVERS))
				{
					throw new MissingFieldException(DNS_SERVERS);
				}
				return this.dns_serversField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.dns_serversField = value;
			}
		}
		/// <summary>
		/// Single server string, unlike the list-valued DnsServers; compared by CompareBaseTypes in
		/// Equals and included in the hash.
		/// </summary>
		[XmlElement("ntp_server", IsNullable=true, Order=32)]
		public String NtpServer
		{
			get
			{
				if (!IsPopulated(NTP_SERVER))
				{
					throw new MissingFieldException(NTP_SERVER);
				}
				return this.ntp_serverField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.ntp_serverField = value;
			}
		}
		/// <summary>
		/// Stored as text; the class does not parse it into a TimeZoneInfo or check it against any
		/// list, so an unknown name is kept as given.
		/// </summary>
		[XmlElement("timezone", IsNullable=true, Order=33)]
		public String Timezone
		{
			get
			{
				if (!IsPopulated(TIMEZONE))
				{
					throw new MissingFieldException(TIMEZONE);
				}
				return this.timezoneField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.timezoneField = value;
			}
		}
		/// <summary>
		/// Int64 count with no unit conversion in this class; the number set is the number
		/// compared, hashed, serialized and printed.
		/// </summary>
		[XmlElement("user_inactivity_timeout", IsNullable=true, Order=34)]
		public Nullable<Int64> UserInactivityTimeout
		{
			get
			{
				if (!IsPopulated(USER_INACTIVITY_TIMEOUT))
				{
					throw new MissingFieldException(USER_INACTIVITY_TIMEOUT);
				}
				return this.user_inactivity_timeoutField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.user_inactivity_timeoutField = value;
			}
		}
		/// <summary>
		/// Order 35. Stands apart from the single-server fields and the SyslogdServers list that
		/// follow; none of them is derived from this flag.
		/// </summary>
		[XmlElement("syslogd_enabled", IsNullable=true, Order=35)]
		public Nullable<bool> SyslogdEnabled
		{
			get
			{
				if (!IsPopulated(SYSLOGD_ENABLED))
				{
					throw new MissingFieldException(SYSLOGD_ENABLED);
				}
				return this.syslogd_enabledField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.syslogd_enabledField = value;
			}
		}
		/// <summary>
		/// Single-server form kept alongside the SyslogdServers list; nothing in this class keeps
		/// the two in step, so setting one leaves the other unchanged.
		/// </summary>
		[XmlElement("syslogd_server", IsNullable=true, Order=36)]
		public String SyslogdServer
		{
			get
			{
				if (!IsPopulated(SYSLOGD_SERVER))
				{
					throw new MissingFieldException(SYSLOGD_SERVER);
				}
				return this.syslogd_serverField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.syslogd_serverField = value;
			}
		}
		/// <summary>
		/// Stored separately from SyslogdServer; as an Int64 no value is rejected by the setter.
		/// </summary>
		[XmlElement("syslogd_port", IsNullable=true, Order=37)]
		public Nullable<Int64> SyslogdPort
		{
			get
			{
				if (!IsPopulated(SYSLOGD_PORT))
				{
					throw new MissingFieldException(SYSLOGD_PORT);
				}
				return this.syslogd_portField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.syslogd_portField = value;
			}
		}
		/// <summary>
		/// List of NsFqdnOrIpAndPortObject compared by CompareListType in Equals and left out of
		/// the hash. appendFields prints List&lt;T&gt;.ToString(), which is the list's type name,
		/// not its items.
		/// </summary>
		[XmlElement("syslogd_servers", IsNullable=true, Order=38)]
		public List<NsFqdnOrIpAndPortObject> SyslogdServers
		{
			get
			{
				if (!IsPopulated(SYSLOGD_SERVERS))
				{
					throw new MissingFieldException(SYSLOGD_SERVERS);
				}
				return this.syslogd_serversField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.syslogd_serversField = value;
			}
		}
		/// <summary>
		/// Order 39. The getter consults IsPopulated, not the field's value, to decide whether to
		/// throw.
		/// </summary>
		[XmlElement("vvol_enabled", IsNullable=true, Order=39)]
		public Nullable<bool> VvolEnabled
		{
			get
			{
				if (!IsPopulated(VVOL_ENABLED))
				{
					throw new MissingFieldException(VVOL_ENABLED);
				}
				return this.vvol_enabledField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.vvol_enabledField = value;
			}
		}
		/// <summary>
		/// Kept apart from FcEnabled and AccessProtocolList; the class does not derive
		/// AccessProtocolList from these flags or the other way round.
		/// </summary>
		[XmlElement("iscsi_enabled", IsNullable=true, Order=40)]
		public Nullable<bool> IscsiEnabled
		{
			get
			{
				if (!IsPopulated(ISCSI_ENABLED))
				{
					throw new MissingFieldException(ISCSI_ENABLED);
				}
				return this.iscsi_enabledField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.iscsi_enabledField = value;
			}
		}
		/// <summary>
		/// Order 41. XmlSerializer writes a null value as an empty element with xsi:nil="true"
		/// because IsNullable is true.
		/// </summary>
		[XmlElement("fc_enabled", IsNullable=true, Order=41)]
		public Nullable<bool> FcEnabled
		{
			get
			{
				if (!IsPopulated(FC_ENABLED))
				{
					throw new MissingFieldException(FC_ENABLED);
				}
				return this.fc_enabledField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.fc_enabledField = value;
			}
		}
		/// <summary>
		/// Order 42. A caller can pick its own default for null, such as GetValueOrDefault(true);
		/// the class itself picks none and returns null as stored.
		/// </summary>
		[XmlElement("unique_name_enabled", IsNullable=true, Order=42)]
		public Nullable<bool> UniqueNameEnabled
		{
			get
			{
				if (!IsPopulated(UNIQUE_NAME_ENABLED))
				{
					throw new MissingFieldException(UNIQUE_NAME_ENABLED);
				}
				return this.unique_name_enabledField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.unique_name_enabledField = value;
			}
		}
		/// <summary>
		/// List whose items are themselves Nullable&lt;NsAccessProtocol&gt;, so it can hold null
		/// entries next to named values. CompareListType&lt;Nullable&lt;NsAccessProtocol&gt;&gt;
		/// compares it in Equals; it is absent from GetHashCode.
		/// </summary>
		[XmlElement("access_protocol_list", IsNullable=true, Order=43)]
		public List<Nullable<NsAccessProtocol>> AccessProtocolList
		{
			get
			{
				if (!IsPopulated(ACCESS_PROTOCOL_LIST))
				{
					throw new MissingFieldException(ACCESS_PROTOCOL_LIST);
				}
				return this.access_protocol_listField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.access_protocol_listField = value;
			}
		}
		/// <summary>
		/// Order 44, stored apart from GroupTargetName at Order 48; no code here requires the name
		/// when this flag is true.
		/// </summary>
		[XmlElement("group_target_enabled", IsNullable=true, Order=44)]
		public Nullable<bool> GroupTargetEnabled
		{
			get
			{
				if (!IsPopulated(GROUP_TARGET_ENABLED))
				{
					throw new MissingFieldException(GROUP_TARGET_ENABLED);
				}
				return this.group_target_enabledField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.group_target_enabledField = value;
			}
		}
		/// <summary>
		/// Nullable&lt;NsTargetScope&gt;; null means no value is stored, which is different from
		/// the enum's zero member, and appendFields prints StringConstants.STR_null for it instead
		/// of a member name.
		/// </summary>
		[XmlElement("default_iscsi_target_scope", IsNullable=true, Order=45)]
		public Nullable<NsTargetScope> DefaultIscsiTargetScope
		{
			get
			{
				if (!IsPopulated(DEFAULT_ISCSI_TARGET_SCOPE))
				{
					throw new MissingFieldException(DEFAULT_ISCSI_TARGET_SCOPE);
				}
				return this.default_iscsi_target_scopeField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.default_iscsi_target_scopeField = value;
			}
		}
		/// <summary>
		/// Order 46, immediately before TdzPrefix; the flag and the prefix are set, compared and
		/// printed one at a time.
		/// </summary>
		[XmlElement("tdz_enabled", IsNullable=true, Order=46)]
		public Nullable<bool> TdzEnabled
		{
			get
			{
				if (!IsPopulated(TDZ_ENABLED))
				{
					throw new MissingFieldException(TDZ_ENABLED);
				}
				return this.tdz_enabledField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.tdz_enabledField = value;
			}
		}
		/// <summary>
		/// Plain string with no prefix rules applied; appendFields prints it as stored.
		/// </summary>
		[XmlElement("tdz_prefix", IsNullable=true, Order=47)]
		public String TdzPrefix
		{
			get
			{
				if (!IsPopulated(TDZ_PREFIX))
				{
					throw new MissingFieldException(TDZ_PREFIX);
				}
				return this.tdz_prefixField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.tdz_prefixField = value;
			}
		}
		/// <summary>
		/// Order 48. A null name with a populated key prints as StringConstants.STR_null, while an
		/// unpopulated key is skipped entirely by appendFields.
		/// </summary>
		[XmlElement("group_target_name", IsNullable=true, Order=48)]
		public String GroupTargetName
		{
			get
			{
				if (!IsPopulated(GROUP_TARGET_NAME))
				{
					throw new MissingFieldException(GROUP_TARGET_NAME);
				}
				return this.group_target_nameField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.group_target_nameField = value;
			}
		}
		/// <summary>
		/// First of seven Int64 default fields at Orders 49 to 55; none is checked against another,
		/// so a reserve larger than the limit is stored as given.
		/// </summary>
		[XmlElement("default_volume_reserve", IsNullable=true, Order=49)]
		public Nullable<Int64> DefaultVolumeReserve
		{
			get
			{
				if (!IsPopulated(DEFAULT_VOLUME_RESERVE))
				{
					throw new MissingFieldException(DEFAULT_VOLUME_RESERVE);
				}
				return this.default_volume_reserveField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.default_volume_reserveField = value;
			}
		}
		/// <summary>
		/// Order 50. No ordering rule between this and DefaultVolumeReserve or DefaultVolumeLimit
		/// is applied by the setter.
		/// </summary>
		[XmlElement("default_volume_warn_level", IsNullable=true, Order=50)]
		public Nullable<Int64> DefaultVolumeWarnLevel
		{
			get
			{
				if (!IsPopulated(DEFAULT_VOLUME_WARN_LEVEL))
				{
					throw new MissingFieldException(DEFAULT_VOLUME_WARN_LEVEL);
				}
				return this.default_volume_warn_levelField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.default_volume_warn_levelField = value;
			}
		}
		/// <summary>
		/// Int64 with no bound in the setter; a value of 0 is stored and compared as 0, distinct
		/// from null.
		/// </summary>
		[XmlElement("default_volume_limit", IsNullable=true, Order=51)]
		public Nullable<Int64> DefaultVolumeLimit
		{
			get
			{
				if (!IsPopulated(DEFAULT_VOLUME_LIMIT))
				{
					throw new MissingFieldException(DEFAULT_VOLUME_LIMIT);
				}
				return this.default_volume_limitField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.default_volume_limitField = value;
			}
		}
		/// <summary>
		/// Order 52, first of the snap defaults that sit after the three volume defaults; each has
		/// its own key and field.
		/// </summary>
		[XmlElement("default_snap_reserve", IsNullable=true, Order=52)]
		public Nullable<Int64> DefaultSnapReserve
		{
			get
			{
				if (!IsPopulated(DEFAULT_SNAP_RESERVE))
				{
					throw new MissingFieldException(DEFAULT_SNAP_RESERVE);
				}
				return this.default_snap_reserveField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.default_snap_reserveField = value;
			}
		}
		/// <summary>
		/// Stored as given; the class computes nothing from it and no other field is updated when
		/// it changes.
		/// </summary>
		[XmlElement("default_snap_warn_level", IsNullable=true, Order=53)]
		public Nullable<Int64> DefaultSnapWarnLevel
		{
			get
			{
				if (!IsPopulated(DEFAULT_SNAP_WARN_LEVEL))
				{
					throw new MissingFieldException(DEFAULT_SNAP_WARN_LEVEL);
				}
				return this.default_snap_warn_levelField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.default_snap_warn_levelField = value;
			}
		}
		/// <summary>
		/// Order 54. Kept separately from DefaultSnapLimitPercent; setting one does not recompute
		/// the other.
		/// </summary>
		[XmlElement("default_snap_limit", IsNullable=true, Order=54)]
		public Nullable<Int64> DefaultSnapLimit
		{
			get
			{
				if (!IsPopulated(DEFAULT_SNAP_LIMIT))
				{
					throw new MissingFieldException(DEFAULT_SNAP_LIMIT);
				}
				return this.default_snap_limitField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.default_snap_limitField = value;
			}
		}
		/// <summary>
		/// Held as Int64, so fractional values cannot be stored, and the setter does not restrict
		/// it to 0 through 100; 150 or -5 are kept as given.
		/// </summary>
		[XmlElement("default_snap_limit_percent", IsNullable=true, Order=55)]
		public Nullable<Int64> DefaultSnapLimitPercent
		{
			get
			{
				if (!IsPopulated(DEFAULT_SNAP_LIMIT_PERCENT))
				{
					throw new MissingFieldException(DEFAULT_SNAP_LIMIT_PERCENT);
				}
				return this.default_snap_limit_percentField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.default_snap_limit_percentField = value;
			}
		}
		/// <summary>
		/// Order 56. Three-valued flag; appendFields prints True, False or StringConstants.STR_null
		/// for a populated key.
		/// </summary>
		[XmlElement("alarms_enabled", IsNullable=true, Order=56)]
		public Nullable<bool> AlarmsEnabled
		{
			get
			{
				if (!IsPopulated(ALARMS_ENABLED))
				{
					throw new MissingFieldException(ALARMS_ENABLED);
				}
				return this.alarms_enabledField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.alarms_enabledField = value;
			}
		}
		/// <summary>
		/// Int64 with no unit handling in this class; the stored number passes unchanged to XML,
		/// Equals, the hash and the printed text.
		/// </summary>
		[XmlElement("vss_validation_timeout", IsNullable=true, Order=57)]
		public Nullable<Int64> VssValidationTimeout
		{
			get
			{
				if (!IsPopulated(VSS_VALIDATION_TIMEOUT))
				{
					throw new MissingFieldException(VSS_VALIDATION_TIMEOUT);
				}
				return this.vss_validation_timeoutField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.vss_validation_timeoutField = value;
			}
		}
		/// <summary>
		/// Order 58, followed by the AutoSwitchoverMessages list; the messages are stored
		/// independently and are not cleared when this flag changes.
		/// </summary>
		[XmlElement("auto_switchover_enabled", IsNullable=true, Order=58)]
		public Nullable<bool> AutoSwitchoverEnabled
		{
			get
			{
				if (!IsPopulated(AUTO_SWITCHOVER_ENABLED))
				{
					throw new MissingFieldException(AUTO_SWITCHOVER_ENABLED);
				}
				return this.auto_switchover_enabledField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.auto_switchover_enabledField = value;
			}
		}
		/// <summary>
		/// List of NsErrorWithArguments, so it takes part in Equals through CompareListType but not
		/// in GetHashCode. As with the other list getters, the returned list is the stored
		/// instance, not a copy.
		/// </summary>
		[XmlElement("auto_switchover_messages", IsNullable=true, Order=59)]
		public List<NsErrorWithArguments> AutoSwitchoverMessages
		{
			get
			{
				if (!IsPopulated(AUTO_SWITCHOVER_MESSAGES))
				{
					throw new MissingFieldException(AUTO_SWITCHOVER_MESSAGES);
				}
				return this.auto_switchover_messagesField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.auto_switchover_messagesField = value;
			}
		}
		/// <summary>
		/// Nullable&lt;NsMergeState&gt;; a value cast from an undefined number is accepted and
		/// printed as that number by appendFields, because Enum.ToString falls back to the numeric
		/// value.
		/// </summary>
		[XmlElement("merge_state", IsNullable=true, Order=60)]
		public Nullable<NsMergeState> MergeState
		{
			get
			{
				if (!IsPopulated(MERGE_STATE))
				{
					throw new MissingFieldException(MERGE_STATE);
				}
				return this.merge_stateField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.merge_stateField = value;
			}
		}
		/// <summary>
		/// Order 61. Stored alongside MergeState with no rule linking them; either can be set or
		/// null regardless of the other.
		/// </summary>
		[XmlElement("merge_group_name", IsNullable=true, Order=61)]
		public String MergeGroupName
		{
			get
			{
				if (!IsPopulated(MERGE_GROUP_NAME))
				{
					throw new MissingFieldException(MERGE_GROUP_NAME);
				}
				return this.merge_group_nameField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.merge_group_nameField = value;
			}
		}
		/// <summary>
		/// Order 62. Flag stored as given; appendFields prints it through
		/// Nullable&lt;bool&gt;.ToString, giving True or False.
		/// </summary>
		[XmlElement("tlsv1_enabled", IsNullable=true, Order=62)]
		public Nullable<bool> Tlsv1Enabled
		{
			get
			{
				if (!IsPopulated(TLSV1_ENABLED))
				{
					throw new MissingFieldException(TLSV1_ENABLED);
				}
				return this.tlsv1_enabledField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.tlsv1_enabledField = value;
			}
		}
		/// <summary>
		/// Order 63. Like every setter here, this one throws before writing when IsImmutable() is
		/// true, so an immutable object keeps its earlier value.
		/// </summary>
		[XmlElement("cc_mode_enabled", IsNullable=true, Order=63)]
		public Nullable<bool> CcModeEnabled
		{
			get
			{
				if (!IsPopulated(CC_MODE_ENABLED))
				{
					throw new MissingFieldException(CC_MODE_ENABLED);
				}
				return this.cc_mode_enabledField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.cc_mode_enabledField = value;
			}
		}
		/// <summary>
		/// Int64 with no unit in the type; this and the unit field below are separate values, and
		/// nothing here combines them.
		/// </summary>
		[XmlElement("group_snapshot_ttl", IsNullable=true, Order=64)]
		public Nullable<Int64> GroupSnapshotTtl
		{
			get
			{
				if (!IsPopulated(GROUP_SNAPSHOT_TTL))
				{
					throw new MissingFieldException(GROUP_SNAPSHOT_TTL);
				}
				return this.group_snapshot_ttlField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.group_snapshot_ttlField = value;
			}
		}
		/// <summary>
		/// Held as Nullable&lt;Int64&gt; rather than an enum, so any number is accepted and
		/// appendFields prints the number itself, unlike the enum-typed fields that print member
		/// names.
		/// </summary>
		[XmlElement("autoclean_unmanaged_snapshots_ttl_unit", IsNullable=true, Order=65)]
		public Nullable<Int64> AutocleanUnmanagedSnapshotsTtlUnit
		{
			get
			{
				if (!IsPopulated(AUTOCLEAN_UNMANAGED_SNAPSHOTS_TTL_UNIT))
				{
					throw new MissingFieldException(AUTOCLEAN_UNMANAGED_SNAPSHOTS_TTL_UNIT);
				}
				return this.autoclean_unmanaged_snapshots_ttl_unitField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.autoclean_unmanaged_snapshots_ttl_unitField = value;
			}
		}
		/// <summary>
		/// Order 66, after the TTL unit field; it is stored and compared on its own key.
		/// </summary>
		[XmlElement("autoclean_unmanaged_snapshots_enabled", IsNullable=true, Order=66)]
		public Nullable<bool> AutocleanUnmanagedSnapshotsEnabled
		{
			get
			{
				if (!IsPopulated(AUTOCLEAN_UNMANAGED_SNAPSHOTS_ENABLED))
				{
					throw new MissingFieldException(AUTOCLEAN_UNMANAGED_SNAPSHOTS_ENABLED);
				}
				return this.autoclean_unmanaged_snapshots_enabledField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.autoclean_unmanaged_snapshots_enabledField = value;
			}
		}
		/// <summary>
		/// Order 67. Plain string; the serial is a separate field and neither is looked up from the
		/// other.
		/// </summary>
		[XmlElement("leader_array_name", IsNullable=true, Order=67)]
		public String LeaderArrayName
		{
			get
			{
				if (!IsPopulated(LEADER_ARRAY_NAME))
				{
					throw new MissingFieldException(LEADER_ARRAY_NAME);
				}
				return this.leader_array_nameField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.leader_array_nameField = value;
			}
		}
		/// <summary>
		/// Kept as a string, so leading zeros or letters survive unchanged; Equals and the hash
		/// treat it as text.
		/// </summary>
		[XmlElement("leader_array_serial", IsNullable=true, Order=68)]
		public String LeaderArraySerial
		{
			get
			{
				if (!IsPopulated(LEADER_ARRAY_SERIAL))
				{
					throw new MissingFieldException(LEADER_ARRAY_SERIAL);
				}
				return this.leader_array_serialField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.leader_array_serialField = value;
			}
		}
		/// <summary>
		/// Order 69. Its key constant and its XmlElement name are the same text, which the getter
		/// passes to IsPopulated and to MissingFieldException.
		/// </summary>
		[XmlElement("management_service_backup_array_name", IsNullable=true, Order=69)]
		public String ManagementServiceBackupArrayName
		{
			get
			{
				if (!IsPopulated(MANAGEMENT_SERVICE_BACKUP_ARRAY_NAME))
				{
					throw new MissingFieldException(MANAGEMENT_SERVICE_BACKUP_ARRAY_NAME);
				}
				return this.management_service_backup_array_nameField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.management_service_backup_array_nameField = value;
			}
		}
		/// <summary>
		/// Nullable&lt;NsGroupHAStatus&gt;; appendFields prints the member name, and a stored null
		/// prints as StringConstants.STR_null.
		/// </summary>
		[XmlElement("management_service_backup_status", IsNullable=true, Order=70)]
		public Nullable<NsGroupHAStatus> ManagementServiceBackupStatus
		{
			get
			{
				if (!IsPopulated(MANAGEMENT_SERVICE_BACKUP_STATUS))
				{
					throw new MissingFieldException(MANAGEMENT_SERVICE_BACKUP_STATUS);
				}
				return this.management_service_backup_statusField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.management_service_backup_statusField = value;
			}
		}
		/// <summary>
		/// Order 71. Nullable enum stored as given; the setter checks no transition, so any value
		/// can follow any other.
		/// </summary>
		[XmlElement("failover_mode", IsNullable=true, Order=71)]
		public Nullable<NsGroupFailoverMode> FailoverMode
		{
			get
			{
				if (!IsPopulated(FAILOVER_MODE))
				{
					throw new MissingFieldException(FAILOVER_MODE);
				}
				return this.failover_modeField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.failover_modeField = value;
			}
		}
		/// <summary>
		/// List of NsWitnessTestResponse; printed by appendFields only as the list's type name,
		/// compared by CompareListType, and left out of GetHashCode.
		/// </summary>
		[XmlElement("witness_status", IsNullable=true, Order=72)]
		public List<NsWitnessTestResponse> WitnessStatus
		{
			get
			{
				if (!IsPopulated(WITNESS_STATUS))
				{
					throw new MissingFieldException(WITNESS_STATUS);
				}
				return this.witness_statusField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.witness_statusField = value;
			}
		}
		/// <summary>
		/// List&lt;String&gt; that XmlSerializer writes as repeated member_list elements, one per
		/// string. Equals compares it with CompareListType&lt;String&gt;; two groups that differ
		/// only here share a hash code but are not equal.
		/// </summary>
		[XmlElement("member_list", IsNullable=true, Order=73)]
		public List<String> MemberList
		{
			get
			{
				if (!IsPopulated(MEMBER_LIST))
				{
					throw new MissingFieldException(MEMBER_LIST);
				}
				return this.member_listField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.member_listField = value;
			}
		}
		/// <summary>
		/// First of the Int64 counters from Order 74 onward; each is independent and no total is
		/// computed from them in this class.
		/// </summary>
		[XmlElement("compressed_vol_usage_bytes", IsNullable=true, Order=74)]
		public Nullable<Int64> CompressedVolUsageBytes
		{
			get
			{
				if (!IsPopulated(COMPRESSED_VOL_USAGE_BYTES))
				{
					throw new MissingFieldException(COMPRESSED_VOL_USAGE_BYTES);
				}
				return this.compressed_vol_usage_bytesField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.compressed_vol_usage_bytesField = value;
			}
		}
		/// <summary>
		/// Order 75. Stored as given; it is not checked against CompressedVolUsageBytes or any
		/// capacity value.
		/// </summary>
		[XmlElement("compressed_snap_usage_bytes", IsNullable=true, Order=75)]
		public Nullable<Int64> CompressedSnapUsageBytes
		{
			get
			{
				if (!IsPopulated(COMPRESSED_SNAP_USAGE_BYTES))
				{
					throw new MissingFieldException(COMPRESSED_SNAP_USAGE_BYTES);
				}
				return this.compressed_snap_usage_bytesField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.compressed_snap_usage_bytesField = value;
			}
		}
		/// <summary>
		/// No ratio is derived here from this and CompressedVolUsageBytes; the ratio fields further
		/// down are stored values of their own.
		/// </summary>
		[XmlElement("uncompressed_vol_usage_bytes", IsNullable=true, Order=76)]
		public Nullable<Int64> UncompressedVolUsageBytes
		{
			get
			{
				if (!IsPopulated(UNCOMPRESSED_VOL_USAGE_BYTES))
				{
					throw new MissingFieldException(UNCOMPRESSED_VOL_USAGE_BYTES);
				}
				return this.uncompressed_vol_usage_bytesField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.uncompressed_vol_usage_bytesField = value;
			}
		}
		/// <summary>
		/// Order 77. An Int64 counter with no scaling applied; values that do not fit Int64 cannot
		/// be held.
		/// </summary>
		[XmlElement("uncompressed_snap_usage_bytes", IsNullable=true, Order=77)]
		public Nullable<Int64> UncompressedSnapUsageBytes
		{
			get
			{
				if (!IsPopulated(UNCOMPRESSED_SNAP_USAGE_BYTES))
				{
					throw new MissingFieldException(UNCOMPRESSED_SNAP_USAGE_BYTES);
				}
				return this.uncompressed_snap_usage_bytesField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.uncompressed_snap_usage_bytesField = value;
			}
		}
		/// <summary>
		/// Order 78. Not related by any code here to RawCapacity or FreeSpace; each is set on its
		/// own.
		/// </summary>
		[XmlElement("usable_capacity_bytes", IsNullable=true, Order=78)]
		public Nullable<Int64> UsableCapacityBytes
		{
			get
			{
				if (!IsPopulated(USABLE_CAPACITY_BYTES))
				{
					throw new MissingFieldException(USABLE_CAPACITY_BYTES);
				}
				return this.usable_capacity_bytesField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.usable_capacity_bytesField = value;
			}
		}
		/// <summary>
		/// Usage and UsageValid are guarded by different keys, usage and usage_valid, so a
		/// populated one says nothing about the other.
		/// </summary>
		[XmlElement("usage", IsNullable=true, Order=79)]
		public Nullable<Int64> Usage
		{
			get
			{
				if (!IsPopulated(USAGE))
				{
					throw new MissingFieldException(USAGE);
				}
				return this.usageField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.usageField = value;
			}
		}
		/// <summary>
		/// Order 80. Printed by appendFields with Int64.ToString(), so 1099511627776 prints as
		/// 1099511627776 with no unit added.
		/// </summary>
		[XmlElement("raw_capacity", IsNullable=true, Order=80)]
		public Nullable<Int64> RawCapacity
		{
			get
			{
				if (!IsPopulated(RAW_CAPACITY))
				{
					throw new MissingFieldException(RAW_CAPACITY);
				}
				return this.raw_capacityField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.raw_capacityField = value;
			}
		}
		/// <summary>
		/// Stored apart from RawCacheCapacity with no rule linking the two.
		/// </summary>
		[XmlElement("usable_cache_capacity", IsNullable=true, Order=81)]
		public Nullable<Int64> UsableCacheCapacity
		{
			get
			{
				if (!IsPopulated(USABLE_CACHE_CAPACITY))
				{
					throw new MissingFieldException(USABLE_CACHE_CAPACITY);
				}
				return this.usable_cache_capacityField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.usable_cache_capacityField = value;
			}
		}
		/// <summary>
		/// Order 82. Like every Int64 field here, it is not range-checked in the setter.
		/// </summary>
		[XmlElement("raw_cache_capacity", IsNullable=true, Order=82)]
		public Nullable<Int64> RawCacheCapacity
		{
			get
			{
				if (!IsPopulated(RAW_CACHE_CAPACITY))
				{
					throw new MissingFieldException(RAW_CACHE_CAPACITY);
				}
				return this.raw_cache_capacityField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.raw_cache_capacityField = value;
			}
		}
		/// <summary>
		/// Its key has nothing to do with the IsPopulated mechanism: this is an ordinary Int64
		/// field guarded by its own key SNAP_USAGE_POPULATED like any other.
		/// </summary>
		[XmlElement("snap_usage_populated", IsNullable=true, Order=83)]
		public Nullable<Int64> SnapUsagePopulated
		{
			get
			{
				if (!IsPopulated(SNAP_USAGE_POPULATED))
				{
					throw new MissingFieldException(SNAP_USAGE_POPULATED);
				}
				return this.snap_usage_populatedField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.snap_usage_populatedField = value;
			}
		}
		/// <summary>
		/// Order 84. Int64 count stored as given; zero is a real value and differs from null.
		/// </summary>
		[XmlElement("pending_deletes", IsNullable=true, Order=84)]
		public Nullable<Int64> PendingDeletes
		{
			get
			{
				if (!IsPopulated(PENDING_DELETES))
				{
					throw new MissingFieldException(PENDING_DELETES);
				}
				return this.pending_deletesField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.pending_deletesField = value;
			}
		}
		/// <summary>
		/// Stored count; the class counts nothing itself, so this is whatever value was set or
		/// deserialized.
		/// </summary>
		[XmlElement("num_connections", IsNullable=true, Order=85)]
		public Nullable<Int64> NumConnections
		{
			get
			{
				if (!IsPopulated(NUM_CONNECTIONS))
				{
					throw new MissingFieldException(NUM_CONNECTIONS);
				}
				return this.num_connectionsField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.num_connectionsField = value;
			}
		}
		/// <summary>
		/// First of eight Nullable&lt;Double&gt; ratios. XmlSerializer writes doubles in invariant
		/// form, so 1.5 stays 1.5, but appendFields calls Double.ToString(), which follows the
		/// current culture and can print 1,5.
		/// </summary>
		[XmlElement("vol_compression_ratio", IsNullable=true, Order=86)]
		public Nullable<Double> VolCompressionRatio
		{
			get
			{
				if (!IsPopulated(VOL_COMPRESSION_RATIO))
				{
					throw new MissingFieldException(VOL_COMPRESSION_RATIO);
				}
				return this.vol_compression_ratioField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.vol_compression_ratioField = value;
			}
		}
		/// <summary>
		/// Order 87. Stored ratio, not computed from the snap usage byte fields above.
		/// </summary>
		[XmlElement("snap_compression_ratio", IsNullable=true, Order=87)]
		public Nullable<Double> SnapCompressionRatio
		{
			get
			{
				if (!IsPopulated(SNAP_COMPRESSION_RATIO))
				{
					throw new MissingFieldException(SNAP_COMPRESSION_RATIO);
				}
				return this.snap_compression_ratioField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.snap_compression_ratioField = value;
			}
		}
		/// <summary>
		/// Independent of VolCompressionRatio and SnapCompressionRatio; no averaging or combining
		/// happens in this class.
		/// </summary>
		[XmlElement("compression_ratio", IsNullable=true, Order=88)]
		public Nullable<Double> CompressionRatio
		{
			get
			{
				if (!IsPopulated(COMPRESSION_RATIO))
				{
					throw new MissingFieldException(COMPRESSION_RATIO);
				}
				return this.compression_ratioField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.compression_ratioField = value;
			}
		}
		/// <summary>
		/// Order 89. Double values go to CompareBaseTypes in Equals, so the rule for ratios that
		/// differ only in the last digits, such as 1.0 against 0.9999999, is decided there, not
		/// here.
		/// </summary>
		[XmlElement("dedupe_ratio", IsNullable=true, Order=89)]
		public Nullable<Double> DedupeRatio
		{
			get
			{
				if (!IsPopulated(DEDUPE_RATIO))
				{
					throw new MissingFieldException(DEDUPE_RATIO);
				}
				return this.dedupe_ratioField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.dedupe_ratioField = value;
			}
		}
		/// <summary>
		/// Order 90. Null prints as StringConstants.STR_null and a value prints with the
		/// culture-dependent Double.ToString().
		/// </summary>
		[XmlElement("clone_ratio", IsNullable=true, Order=90)]
		public Nullable<Double> CloneRatio
		{
			get
			{
				if (!IsPopulated(CLONE_RATIO))
				{
					throw new MissingFieldException(CLONE_RATIO);
				}
				return this.clone_ratioField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.clone_ratioField = value;
			}
		}
		/// <summary>
		/// Stored ratio; SavingsVolThinProvisioning below is a separate Int64 field and neither is
		/// computed from the other here.
		/// </summary>
		[XmlElement("vol_thin_provisioning_ratio", IsNullable=true, Order=91)]
		public Nullable<Double> VolThinProvisioningRatio
		{
			get
			{
				if (!IsPopulated(VOL_THIN_PROVISIONING_RATIO))
				{
					throw new MissingFieldException(VOL_THIN_PROVISIONING_RATIO);
				}
				return this.vol_thin_provisioning_ratioField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.vol_thin_provisioning_ratioField = value;
			}
		}
		/// <summary>
		/// Order 92. Not derived from the savings byte fields; a caller can set values that do not
		/// agree with them and the class keeps both.
		/// </summary>
		[XmlElement("savings_ratio", IsNullable=true, Order=92)]
		public Nullable<Double> SavingsRatio
		{
			get
			{
				if (!IsPopulated(SAVINGS_RATIO))
				{
					throw new MissingFieldException(SAVINGS_RATIO);
				}
				return this.savings_ratioField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.savings_ratioField = value;
			}
		}
		/// <summary>
		/// Last of the Double ratios at Order 93; after it the savings fields switch back to
		/// Nullable&lt;Int64&gt;.
		/// </summary>
		[XmlElement("data_reduction_ratio", IsNullable=true, Order=93)]
		public Nullable<Double> DataReductionRatio
		{
			get
			{
				if (!IsPopulated(DATA_REDUCTION_RATIO))
				{
					throw new MissingFieldException(DATA_REDUCTION_RATIO);
				}
				return this.data_reduction_ratioField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.data_reduction_ratioField = value;
			}
		}
		/// <summary>
		/// Order 94, first of six Int64 savings fields. Savings at Order 99 is not computed as
		/// their sum; each is stored as set.
		/// </summary>
		[XmlElement("savings_dedupe", IsNullable=true, Order=94)]
		public Nullable<Int64> SavingsDedupe
		{
			get
			{
				if (!IsPopulated(SAVINGS_DEDUPE))
				{
					throw new MissingFieldException(SAVINGS_DEDUPE);
				}
				return this.savings_dedupeField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.savings_dedupeField = value;
			}
		}
		/// <summary>
		/// Int64 value independent of CompressionRatio; both are stored and neither is derived.
		/// </summary>
		[XmlElement("savings_compression", IsNullable=true, Order=95)]
		public Nullable<Int64> SavingsCompression
		{
			get
			{
				if (!IsPopulated(SAVINGS_COMPRESSION))
				{
					throw new MissingFieldException(SAVINGS_COMPRESSION);
				}
				return this.savings_compressionField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.savings_compressionField = value;
			}
		}
		/// <summary>
		/// Order 96. Linked by no code here to CloneRatio.
		/// </summary>
		[XmlElement("savings_clone", IsNullable=true, Order=96)]
		public Nullable<Int64> SavingsClone
		{
			get
			{
				if (!IsPopulated(SAVINGS_CLONE))
				{
					throw new MissingFieldException(SAVINGS_CLONE);
				}
				return this.savings_cloneField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.savings_cloneField = value;
			}
		}
		/// <summary>
		/// Stored as given; the class keeps no invariant between this and VolThinProvisioningRatio.
		/// </summary>
		[XmlElement("savings_vol_thin_provisioning", IsNullable=true, Order=97)]
		public Nullable<Int64> SavingsVolThinProvisioning
		{
			get
			{
				if (!IsPopulated(SAVINGS_VOL_THIN_PROVISIONING))
				{
					throw new MissingFieldException(SAVINGS_VOL_THIN_PROVISIONING);
				}
				return this.savings_vol_thin_provisioningField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.savings_vol_thin_provisioningField = value;
			}
		}
		/// <summary>
		/// Order 98. Like the other savings fields, it is hashed, compared and printed on its own.
		/// </summary>
		[XmlElement("savings_data_reduction", IsNullable=true, Order=98)]
		public Nullable<Int64> SavingsDataReduction
		{
			get
			{
				if (!IsPopulated(SAVINGS_DATA_REDUCTION))
				{
					throw new MissingFieldException(SAVINGS_DATA_REDUCTION);
				}
				return this.savings_data_reductionField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.savings_data_reductionField = value;
			}
		}
		/// <summary>
		/// This getter passes the constant SAVINGS, the text savings, to IsPopulated; the longer
		/// keys such as savings_dedupe are separate constants for separate fields.
		/// </summary>
		[XmlElement("savings", IsNullable=true, Order=99)]
		public Nullable<Int64> Savings
		{
			get
			{
				if (!IsPopulated(SAVINGS))
				{
					throw new MissingFieldException(SAVINGS);
				}
				return this.savingsField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.savingsField = value;
			}
		}
		/// <summary>
		/// Order 100. Not computed from capacity minus usage; it is a stored value set like the
		/// rest.
		/// </summary>
		[XmlElement("free_space", IsNullable=true, Order=100)]
		public Nullable<Int64> FreeSpace
		{
			get
			{
				if (!IsPopulated(FREE_SPACE))
				{
					throw new MissingFieldException(FREE_SPACE);
				}
				return this.free_spaceField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.free_spaceField = value;
			}
		}
		/// <summary>
		/// Order 101. Int64 stored and printed as given with no unit conversion.
		/// </summary>
		[XmlElement("unused_reserve_bytes", IsNullable=true, Order=101)]
		public Nullable<Int64> UnusedReserveBytes
		{
			get
			{
				if (!IsPopulated(UNUSED_RESERVE_BYTES))
				{
					throw new MissingFieldException(UNUSED_RESERVE_BYTES);
				}
				return this.unused_reserve_bytesField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.unused_reserve_bytesField = value;
			}
		}
		/// <summary>
		/// A stored flag that gates nothing in this class; Usage can still be read whatever this
		/// holds, subject only to its own key.
		/// </summary>
		[XmlElement("usage_valid", IsNullable=true, Order=102)]
		public Nullable<bool> UsageValid
		{
			get
			{
				if (!IsPopulated(USAGE_VALID))
				{
					throw new MissingFieldException(USAGE_VALID);
				}
				return this.usage_validField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.usage_validField = value;
			}
		}
		/// <summary>
		/// Like UsageValid, a stored flag only; no space field is hidden or cleared by this class
		/// when it is false.
		/// </summary>
		[XmlElement("space_info_valid", IsNullable=true, Order=103)]
		public Nullable<bool> SpaceInfoValid
		{
			get
			{
				if (!IsPopulated(SPACE_INFO_VALID))
				{
					throw new MissingFieldException(SPACE_INFO_VALID);
				}
				return this.space_info_validField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.space_info_validField = value;
			}
		}
		/// <summary>
		/// Kept as a string, so no parsing into System.Version happens here and values such as 5.0
		/// and 5.0.0 stay as different strings.
		/// </summary>
		[XmlElement("version_current", IsNullable=true, Order=104)]
		public String VersionCurrent
		{
			get
			{
				if (!IsPopulated(VERSION_CURRENT))
				{
					throw new MissingFieldException(VERSION_CURRENT);
				}
				return this.version_currentField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.version_currentField = value;
			}
		}
		/// <summary>
		/// Order 105. Independent of VersionCurrent and VersionRollback; no rule ties the three
		/// together.
		/// </summary>
		[XmlElement("version_target", IsNullable=true, Order=105)]
		public String VersionTarget
		{
			get
			{
				if (!IsPopulated(VERSION_TARGET))
				{
					throw new MissingFieldException(VERSION_TARGET);
				}
				return this.version_targetField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.version_targetField = value;
			}
		}
		/// <summary>
		/// Order 106. String stored as given; for a populated key, null means no value is stored.
		/// </summary>
		[XmlElement("version_rollback", IsNullable=true, Order=106)]
		public String VersionRollback
		{
			get
			{
				if (!IsPopulated(VERSION_ROLLBACK))
				{
					throw new MissingFieldException(VERSION_ROLLBACK);
				}
				return this.version_rollbackField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.version_rollbackField = value;
			}
		}
		/// <summary>
		/// Nullable&lt;NsUpdateState&gt;. The fields from Order 107 to 116 are each separate;
		/// changing this state does not reset the times, names or error codes that follow.
		/// </summary>
		[XmlElement("update_state", IsNullable=true, Order=107)]
		public Nullable<NsUpdateState> UpdateState
		{
			get
			{
				if (!IsPopulated(UPDATE_STATE))
				{
					throw new MissingFieldException(UPDATE_STATE);
				}
				return this.update_stateField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.update_stateField = value;
			}
		}
		/// <summary>
		/// Held as a bare Int64 with no conversion to DateTime in this class; appendFields prints
		/// the raw number.
		/// </summary>
		[XmlElement("update_start_time", IsNullable=true, Order=108)]
		public Nullable<Int64> UpdateStartTime
		{
			get
			{
				if (!IsPopulated(UPDATE_START_TIME))
				{
					throw new MissingFieldException(UPDATE_START_TIME);
				}
				return this.update_start_timeField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.update_start_timeField = value;
			}
		}
		/// <summary>
		/// Order 109. No check that it is not earlier than UpdateStartTime; both are stored as
		/// given.
		/// </summary>
		[XmlElement("update_end_time", IsNullable=true, Order=109)]
		public Nullable<Int64> UpdateEndTime
		{
			get
			{
				if (!IsPopulated(UPDATE_END_TIME))
				{
					throw new MissingFieldException(UPDATE_END_TIME);
				}
				return this.update_end_timeField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.update_end_timeField = value;
			}
		}
		/// <summary>
		/// One string rather than a list; the class does not split it, so it is stored, compared
		/// and printed whole.
		/// </summary>
		[XmlElement("update_array_names", IsNullable=true, Order=110)]
		public String UpdateArrayNames
		{
			get
			{
				if (!IsPopulated(UPDATE_ARRAY_NAMES))
				{
					throw new MissingFieldException(UPDATE_ARRAY_NAMES);
				}
				return this.update_array_namesField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.update_array_namesField = value;
			}
		}
		/// <summary>
		/// Free text stored as given and printed in full by appendFields.
		/// </summary>
		[XmlElement("update_progress_msg", IsNullable=true, Order=111)]
		public String UpdateProgressMsg
		{
			get
			{
				if (!IsPopulated(UPDATE_PROGRESS_MSG))
				{
					throw new MissingFieldException(UPDATE_PROGRESS_MSG);
				}
				return this.update_progress_msgField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.update_progress_msgField = value;
			}
		}
		/// <summary>
		/// Held as a string, not a number or enum, so the code is stored and printed as text.
		/// </summary>
		[XmlElement("update_error_code", IsNullable=true, Order=112)]
		public String UpdateErrorCode
		{
			get
			{
				if (!IsPopulated(UPDATE_ERROR_CODE))
				{
					throw new MissingFieldException(UPDATE_ERROR_CODE);
				}
				return this.update_error_codeField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.update_error_codeField = value;
			}
		}
		/// <summary>
		/// Order 113. None of the download fields that follow is cleared or set when this flag
		/// changes.
		/// </summary>
		[XmlElement("update_downloading", IsNullable=true, Order=113)]
		public Nullable<bool> UpdateDownloading
		{
			get
			{
				if (!IsPopulated(UPDATE_DOWNLOADING))
				{
					throw new MissingFieldException(UPDATE_DOWNLOADING);
				}
				return this.update_downloadingField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.update_downloadingField = value;
			}
		}
		/// <summary>
		/// Separate from UpdateErrorCode; each has its own key, field and place in the output
		/// order.
		/// </summary>
		[XmlElement("update_download_error_code", IsNullable=true, Order=114)]
		public String UpdateDownloadErrorCode
		{
			get
			{
				if (!IsPopulated(UPDATE_DOWNLOAD_ERROR_CODE))
				{
					throw new MissingFieldException(UPDATE_DOWNLOAD_ERROR_CODE);
				}
				return this.update_download_error_codeField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.update_download_error_codeField = value;
			}
		}
		/// <summary>
		/// Int64 value stored raw like UpdateStartTime, with no conversion.
		/// </summary>
		[XmlElement("update_download_start_time", IsNullable=true, Order=115)]
		public Nullable<Int64> UpdateDownloadStartTime
		{
			get
			{
				if (!IsPopulated(UPDATE_DOWNLOAD_START_TIME))
				{
					throw new MissingFieldException(UPDATE_DOWNLOAD_START_TIME);
				}
				return this.update_download_start_timeField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.update_download_start_timeField = value;
			}
		}
		/// <summary>
		/// Order 116. Stored raw; no duration is computed from the start and end values here.
		/// </summary>
		[XmlElement("update_download_end_time", IsNullable=true, Order=116)]
		public Nullable<Int64> UpdateDownloadEndTime
		{
			get
			{
				if (!IsPopulated(UPDATE_DOWNLOAD_END_TIME))
				{
					throw new MissingFieldException(UPDATE_DOWNLOAD_END_TIME);
				}
				return this.update_download_end_timeField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.update_download_end_timeField = value;
			}
		}
		/// <summary>
		/// Held as Nullable&lt;bool&gt;, so only true, false or null can be stored.
		/// </summary>
		[XmlElement("iscsi_automatic_connection_method", IsNullable=true, Order=117)]
		public Nullable<bool> IscsiAutomaticConnectionMethod
		{
			get
			{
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
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.iscsi_automatic_connection_methodField = value;
			}
		}
		/// <summary>
		/// Order 118. Flag stored on its own key; nothing here ties it to IscsiEnabled.
		/// </summary>
		[XmlElement("iscsi_connection_rebalancing", IsNullable=true, Order=118)]
		public Nullable<bool> IscsiConnectionRebalancing
		{
			get
			{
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
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.iscsi_connection_rebalancingField = value;
			}
		}
		/// <summary>
		/// Stored next to ReplThrottledBandwidthKbps with no conversion between them; setting one
		/// leaves the other as it was.
		/// </summary>
		[XmlElement("repl_throttled_bandwidth", IsNullable=true, Order=119)]
		public Nullable<Int64> ReplThrottledBandwidth
		{
			get
			{
				if (!IsPopulated(REPL_THROTTLED_BANDWIDTH))
				{
					throw new MissingFieldException(REPL_THROTTLED_BANDWIDTH);
				}
				return this.repl_throttled_bandwidthField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.repl_throttled_bandwidthField = value;
			}
		}
		/// <summary>
		/// Order 120. Int64 kept as given; a value of 1000 stays 1000 and is not scaled from or
		/// into ReplThrottledBandwidth.
		/// </summary>
		[XmlElement("repl_throttled_bandwidth_kbps", IsNullable=true, Order=120)]
		public Nullable<Int64> ReplThrottledBandwidthKbps
		{
			get
			{
				if (!IsPopulated(REPL_THROTTLED_BANDWIDTH_KBPS))
				{
					throw new MissingFieldException(REPL_THROTTLED_BANDWIDTH_KBPS);
				}
				return this.repl_throttled_bandwidth_kbpsField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.repl_throttled_bandwidth_kbpsField = value;
			}
		}
		/// <summary>
		/// List&lt;NsThrottle&gt; compared with CompareListType, left out of the hash, and printed
		/// only as the list's type name by appendFields.
		/// </summary>
		[XmlElement("repl_throttle_list", IsNullable=true, Order=121)]
		public List<NsThrottle> ReplThrottleList
		{
			get
			{
				if (!IsPopulated(REPL_THROTTLE_LIST))
				{
					throw new MissingFieldException(REPL_THROTTLE_LIST);
				}
				return this.repl_throttle_listField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.repl_throttle_listField = value;
			}
		}
		/// <summary>
		/// List of NsVolFamMigStatus; an empty list and null are different states here, printed as
		/// the type name and as StringConstants.STR_null respectively.
		/// </summary>
		[XmlElement("volume_migration_status", IsNullable=true, Order=122)]
		public List<NsVolFamMigStatus> VolumeMigrationStatus
		{
			get
			{
				if (!IsPopulated(VOLUME_MIGRATION_STATUS))
				{
					throw new MissingFieldException(VOLUME_MIGRATION_STATUS);
				}
				return this.volume_migration_statusField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.volume_migration_statusField = value;
			}
		}
		/// <summary>
		/// Order 123. Each item becomes its own array_unassign_migration_status element in the XML,
		/// one after another.
		/// </summary>
		[XmlElement("array_unassign_migration_status", IsNullable=true, Order=123)]
		public List<NsArrayUnassignMigStatus> ArrayUnassignMigrationStatus
		{
			get
			{
				if (!IsPopulated(ARRAY_UNASSIGN_MIGRATION_STATUS))
				{
					throw new MissingFieldException(ARRAY_UNASSIGN_MIGRATION_STATUS);
				}
				return this.array_unassign_migration_statusField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.array_unassign_migration_statusField = value;
			}
		}
		/// <summary>
		/// List of NsPoolRebalanceMigStatus and the last list-typed field; Equals compares it after
		/// ReplThrottleList and the other two status lists.
		/// </summary>
		[XmlElement("data_rebalance_status", IsNullable=true, Order=124)]
		public List<NsPoolRebalanceMigStatus> DataRebalanceStatus
		{
			get
			{
				if (!IsPopulated(DATA_REBALANCE_STATUS))
				{
					throw new MissingFieldException(DATA_REBALANCE_STATUS);
				}
				return this.data_rebalance_statusField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.data_rebalance_statusField = value;
			}
		}
		/// <summary>
		/// Order 125. Plain string; no length or character rule is applied in this class.
		/// </summary>
		[XmlElement("scsi_vendor_id", IsNullable=true, Order=125)]
		public String ScsiVendorId
		{
			get
			{
				if (!IsPopulated(SCSI_VENDOR_ID))
				{
					throw new MissingFieldException(SCSI_VENDOR_ID);
				}
				return this.scsi_vendor_idField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.scsi_vendor_idField = value;
			}
		}
		/// <summary>
		/// The one field typed as NsEncryptionSettings, a nested object rather than a primitive or
		/// list. XmlSerializer writes it as a child element built from that type's own members;
		/// Equals passes it to CompareBaseTypes, and GetHashCode and appendFields use its own
		/// GetHashCode and ToString.
		/// </summary>
		[XmlElement("encryption_config", IsNullable=true, Order=126)]
		public NsEncryptionSettings EncryptionConfig
		{
			get
			{
				if (!IsPopulated(ENCRYPTION_CONFIG))
				{
					throw new MissingFieldException(ENCRYPTION_CONFIG);
				}
				return this.encryption_configField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.encryption_configField = value;
			}
		}
		/// <summary>
		/// Held as a string, not a number like the other time-named fields, so it is stored and
		/// printed exactly as text.
		/// </summary>
		[XmlElement("last_login", IsNullable=true, Order=127)]
		public String LastLogin
		{
			get
			{
				if (!IsPopulated(LAST_LOGIN))
				{
					throw new MissingFieldException(LAST_LOGIN);
				}
				return this.last_loginField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.last_loginField = value;
			}
		}
		/// <summary>
		/// Order 128. Count stored as given; the class does not count anything itself.
		/// </summary>
		[XmlElement("num_snaps", IsNullable=true, Order=128)]
		public Nullable<Int64> NumSnaps
		{
			get
			{
				if (!IsPopulated(NUM_SNAPS))
				{
					throw new MissingFieldException(NUM_SNAPS);
				}
				return this.num_snapsField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.num_snapsField = value;
			}
		}
		/// <summary>
		/// Separate counter from NumSnaps; neither is derived from the other.
		/// </summary>
		[XmlElement("num_snapcolls", IsNullable=true, Order=129)]
		public Nullable<Int64> NumSnapcolls
		{
			get
			{
				if (!IsPopulated(NUM_SNAPCOLLS))
				{
					throw new MissingFieldException(NUM_SNAPCOLLS);
				}
				return this.num_snapcollsField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.num_snapcollsField = value;
			}
		}
		/// <summary>
		/// Typed Nullable&lt;Int64&gt;; nothing here converts it to DateTime, and appendFields
		/// prints the raw number.
		/// </summary>
		[XmlElement("date", IsNullable=true, Order=130)]
		public Nullable<Int64> Date
		{
			get
			{
				if (!IsPopulated(DATE))
				{
					throw new MissingFieldException(DATE);
				}
				return this.dateField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.dateField = value;
			}
		}
		/// <summary>
		/// Free text of any length, printed by appendFields exactly as stored with no escaping.
		/// </summary>
		[XmlElement("login_banner_message", IsNullable=true, Order=131)]
		public String LoginBannerMessage
		{
			get
			{
				if (!IsPopulated(LOGIN_BANNER_MESSAGE))
				{
					throw new MissingFieldException(LOGIN_BANNER_MESSAGE);
				}
				return this.login_banner_messageField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.login_banner_messageField = value;
			}
		}
		/// <summary>
		/// Order 132. Three-valued flag stored on its own key, independent of the message text.
		/// </summary>
		[XmlElement("login_banner_after_auth", IsNullable=true, Order=132)]
		public Nullable<bool> LoginBannerAfterAuth
		{
			get
			{
				if (!IsPopulated(LOGIN_BANNER_AFTER_AUTH))
				{
					throw new MissingFieldException(LOGIN_BANNER_AFTER_AUTH);
				}
				return this.login_banner_after_authField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.login_banner_after_authField = value;
			}
		}
		/// <summary>
		/// Order 133. Setting it does not clear LoginBannerMessage in this class.
		/// </summary>
		[XmlElement("login_banner_reset", IsNullable=true, Order=133)]
		public Nullable<bool> LoginBannerReset
		{
			get
			{
				if (!IsPopulated(LOGIN_BANNER_RESET))
				{
					throw new MissingFieldException(LOGIN_BANNER_RESET);
				}
				return this.login_banner_resetField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.login_banner_resetField = value;
			}
		}
		/// <summary>
		/// Order 134. Int64 with no check against SnapRetnMeterVeryHigh; either may be larger.
		/// </summary>
		[XmlElement("snap_retn_meter_high", IsNullable=true, Order=134)]
		public Nullable<Int64> SnapRetnMeterHigh
		{
			get
			{
				if (!IsPopulated(SNAP_RETN_METER_HIGH))
				{
					throw new MissingFieldException(SNAP_RETN_METER_HIGH);
				}
				return this.snap_retn_meter_highField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.snap_retn_meter_highField = value;
			}
		}
		/// <summary>
		/// Last property, at the highest Order value 135; a new element after it needs Order 136,
		/// since XmlSerializer requires Order on every element once any member has it.
		/// </summary>
		[XmlElement("snap_retn_meter_very_high", IsNullable=true, Order=135)]
		public Nullable<Int64> SnapRetnMeterVeryHigh
		{
			get
			{
				if (!IsPopulated(SNAP_RETN_METER_VERY_HIGH))
				{
					throw new MissingFieldException(SNAP_RETN_METER_VERY_HIGH);
				}
				return this.snap_retn_meter_very_highField;
			}
			set
			{
				if (IsImmutable())
				{
					throw new ImmutableObjectException(typeof(Group).Name);
				}
				this.snap_retn_meter_very_highField = value;
			}
		}

		/// <summary>
		/// Backing fields are protected, so subclasses can read and write them directly without the
		/// IsPopulated and IsImmutable checks the properties apply. appendFields also reads these
		/// fields, after its own IsPopulated test, instead of calling the getters.
		/// </summary>
		protected String idField;
		protected String nameField;
		protected String smtp_serverField;
		protected Nullable<Int64> smtp_portField;
		protected Nullable<bool> smtp_auth_enabledField;
		protected String smtp_auth_usernameField;
		protected String smtp_auth_passwordField;
		protected Nullable<NsSmtpEncryptType> smtp_encrypt_typeField;
		protected Nullable<bool> autosupport_enabledField;
		protected Nullable<bool> allow_analytics_guiField;
		protected Nullable<bool> allow_support_tunnelField;
		protected String proxy_serverField;
		protected Nullable<Int64> proxy_portField;
		protected String proxy_usernameField;
		protected String proxy_passwordField;
		protected String alert_to_email_addrsField;
		protected Nullable<bool> send_alert_to_supportField;
		protected String alert_from_email_addrField;
		protected Nullable<NsSeverityLevel> alert_min_levelField;
		protected Nullable<bool> isns_enabledField;
		protected String isns_serverField;
		protected Nullable<Int64> isns_portField;
		protected Nullable<bool> snmp_trap_enabledField;
		protected String snmp_trap_hostField;
		protected Nullable<Int64> snmp_trap_portField;
		protected Nullable<bool> snmp_get_enabledField;
		protected String snmp_communityField;
		protected Nullable<Int64> snmp_get_portField;
		protected String snmp_sys_contactField;
		protected String snmp_sys_locationField;
		protected String domain_nameField;
		/// <summary>
		/// First of the ten List fields; these are compared by CompareListType in Equals and are
		/// the ten values GetHashCode leaves out.
		/// </summary>
		protected List<NsIPAddressObject> dns_serversField;
		protected String ntp_serverField;
		protected String timezoneField;
		protected Nullable<Int64> user_inactivity_timeoutField;
		protected Nullable<bool> syslogd_enabledField;
		protected String syslogd_serverField;
		protected Nullable<Int64> syslogd_portField;
		protected List<NsFqdnOrIpAndPortObject> syslogd_serversField;
		protected Nullable<bool> vvol_enabledField;
		protected Nullable<bool> iscsi_enabledField;
		protected Nullable<bool> fc_enabledField;
		protected Nullable<bool> unique_name_enabledField;
		protected List<Nullable<NsAccessProtocol>> access_protocol_listField;
		protected Nullable<bool> group_target_enabledField;
		protected Nullable<NsTargetScope> default_iscsi_target_scopeField;
		protected Nullable<bool> tdz_enabledField;
		protected String tdz_prefixField;
		protected String group_target_nameField;
		protected Nullable<Int64> default_volume_reserveField;
		protected Nullable<Int64> default_volume_warn_levelField;
		protected Nullable<Int64> default_volume_limitField;
		protected Nullable<Int64> default_snap_reserveField;
		protected Nullable<Int64> default_snap_warn_levelField;
		protected Nullable<Int64> default_snap_limitField;
		protected Nullable<Int64> default_snap_limit_percentField;
		protected Nullable<bool> alarms_enabledField;
		protected Nullable<Int64> vss_validation_timeoutField;
		protected Nullable<bool> auto_switchover_enabledField;
		protected List<NsErrorWithArguments> auto_switchover_messagesField;
		protected Nullable<NsMergeState> merge_stateField;
		protected String merge_group_nameField;
		protected Nullable<bool> tlsv1_enabledField;
		protected Nullable<bool> cc_mode_enabledField;
		protected Nullable<Int64> group_snapshot_ttlField;
		protected Nullable<Int64> autoclean_unmanaged_snapshots_ttl_unitField;
		protected Nullable<bool> autoclean_unmanaged_snapshots_enabledField;
		protected String leader_array_nameField;
		protected String leader_array_serialField;
		protected String management_service_backup_array_nameField;
		protected Nullable<NsGroupHAStatus> management_service_backup_statusField;
		protected Nullable<NsGroupFailoverMode> failover_modeField;
		protected List<NsWitnessTestResponse> witness_statusField;
		protected List<String> member_listField;
		protected Nullable<Int64> compressed_vol_usage_bytesField;
		protected Nullable<Int64> compressed_snap_usage_bytesField;
		protected Nullable<Int64> uncompressed_vol_usage_bytesField;
		protected Nullable<Int64> uncompressed_snap_usage_bytesField;
		protected Nullable<Int64> usable_capacity_bytesField;
		protected Nullable<Int64> usageField;
		protected Nullable<Int64> raw_capacityField;
		protected Nullable<Int64> usable_cache_capacityField;
		protected Nullable<Int64> raw_cache_capacityField;
		protected Nullable<Int64> snap_usage_populatedField;
		protected Nullable<Int64> pending_deletesField;
		protected Nullable<Int64> num_connectionsField;
		protected Nullable<Double> vol_compression_ratioField;
		protected Nullable<Double> snap_compression_ratioField;
		protected Nullable<Double> compression_ratioField;
		protected Nullable<Double> dedupe_ratioField;
		protected Nullable<Double> clone_ratioField;
		protected Nullable<Double> vol_thin_provisioning_ratioField;
		protected Nullable<Double> savings_ratioField;
		protected Nullable<Double> data_reduction_ratioField;
		protected Nullable<Int64> savings_dedupeField;
		protected Nullable<Int64> savings_compressionField;
		protected Nullable<Int64> savings_cloneField;
		protected Nullable<Int64> savings_vol_thin_provisioningField;
		protected Nullable<Int64> savings_data_reductionField;
		protected Nullable<Int64> savingsField;
		protected Nullable<Int64> free_spaceField;
		protected Nullable<Int64> unused_reserve_bytesField;
		protected Nullable<bool> usage_validField;
		protected Nullable<bool> space_info_validField;
		protected String version_currentField;
		protected String version_targetField;
		protected String version_rollbackField;
		protected Nullable<NsUpdateState> update_stateField;
		protected Nullable<Int64> update_start_timeField;
		protected Nullable<Int64> update_end_timeField;
		protected String update_array_namesField;
		protected String update_progress_msgField;
		protected String update_error_codeField;
		protected Nullable<bool> update_downloadingField;
		protected String update_download_error_codeField;
		protected Nullable<Int64> update_download_start_timeField;
		protected Nullable<Int64> update_download_end_timeField;
		protected Nullable<bool> iscsi_automatic_connection_methodField;
		protected Nullable<bool> iscsi_connection_rebalancingField;
		protected Nullable<Int64> repl_throttled_bandwidthField;
		protected Nullable<Int64> repl_throttled_bandwidth_kbpsField;
		protected List<NsThrottle> repl_throttle_listField;
		protected List<NsVolFamMigStatus> volume_migration_statusField;
		protected List<NsArrayUnassignMigStatus> array_unassign_migration_statusField;
		protected List<NsPoolRebalanceMigStatus> data_rebalance_statusField;
		protected String scsi_vendor_idField;
		/// <summary>
		/// The only field of a class type that is neither a string nor a List; it is hashed and
		/// compared as a single value.
		/// </summary>
		protected NsEncryptionSettings encryption_configField;
		protected String last_loginField;
		protected Nullable<Int64> num_snapsField;
		protected Nullable<Int64> num_snapcollsField;
		protected Nullable<Int64> dateField;
		protected String login_banner_messageField;
		protected Nullable<bool> login_banner_after_authField;
		protected Nullable<bool> login_banner_resetField;
		protected Nullable<Int64> snap_retn_meter_highField;
		protected Nullable<Int64> snap_retn_meter_very_highField;

		/// <summary>
		/// Keys are static readonly fields rather than const, so they cannot appear in switch case
		/// labels or attribute arguments; the XmlElement attributes repeat the same names as
		/// literals, so renaming a key means changing both places. Each key's text matches its
		/// property's XmlElement name.
		/// </summary>
		public static readonly String ID    = "id";
		public static readonly String NAME    = "name";
		public static readonly String SMTP_SERVER    = "smtp_server";
		public static readonly String SMTP_PORT    = "smtp_port";
		public static readonly String SMTP_AUTH_ENABLED    = "smtp_auth_enabled";
		public static readonly String SMTP_AUTH_USERNAME    = "smtp_auth_username";
		public static readonly String SMTP_AUTH_PASSWORD    = "smtp_auth_password";
		public static readonly String SMTP_ENCRYPT_TYPE    = "smtp_encrypt_type";
		public static readonly String AUTOSUPPORT_ENABLED    = "autosupport_enabled";
		public static readonly String ALLOW_ANALYTICS_GUI    = "allow_analytics_gui";
		public static readonly String ALLOW_SUPPORT_TUNNEL    = "allow_support_tunnel";
		public static readonly String PROXY_SERVER    = "proxy_server";
		public static readonly String PROXY_PORT    = "proxy_port";
		public static readonly String PROXY_USERNAME    = "proxy_username";
		public static readonly String PROXY_PASSWORD    = "proxy_password";
		public static readonly String ALERT_TO_EMAIL_ADDRS    = "alert_to_email_addrs";
		public static readonly String SEND_ALERT_TO_SUPPORT    = "send_alert_to_support";
		public static readonly String ALERT_FROM_EMAIL_ADDR    = "alert_from_email_addr";
		public static readonly String ALERT_MIN_LEVEL    = "alert_min_level";
		public static readonly String ISNS_ENABLED    = "isns_enabled";
		public static readonly String ISNS_SERVER    = "isns_server";
		public static readonly String ISNS_PORT    = "isns_port";
		public static readonly String SNMP_TRAP_ENABLED    = "snmp_trap_enabled";
		public static readonly String SNMP_TRAP_HOST    = "snmp_trap_host";
		public static readonly String SNMP_TRAP_PORT    = "snmp_trap_port";
		public static readonly String SNMP_GET_ENABLED    = "snmp_get_enabled";
		public static readonly String SNMP_COMMUNITY    = "snmp_community";
		public static readonly String SNMP_GET_PORT    = "snmp_get_port";
		public static readonly String SNMP_SYS_CONTACT    = "snmp_sys_contact";
		public static readonly String SNMP_SYS_LOCATION    = "snmp_sys_location";
		public static readonly String DOMAIN_NAME    = "domain_name";
		public static readonly String DNS_SERVERS    = "dns_servers";
		public static readonly String NTP_SERVER    = "ntp_server";
		public static readonly String TIMEZONE    = "timezone";
		public static readonly String USER_INACTIVITY_TIMEOUT    = "user_inactivity_timeout";
		public static readonly String SYSLOGD_ENABLED    = "syslogd_enabled";
		public static readonly String SYSLOGD_SERVER    = "syslogd_server";
		public static readonly String SYSLOGD_PORT    = "syslogd_port";
		public static readonly String SYSLOGD_SERVERS    = "syslogd_servers";
		public static readonly String VVOL_ENABLED    = "vvol_enabled";
		public static readonly String ISCSI_ENABLED    = "iscsi_enabled";
		public static readonly String FC_ENABLED    = "fc_enabled";
		public static readonly String UNIQUE_NAME_ENABLED    = "unique_name_enabled";
		public static readonly String ACCESS_PROTOCOL_LIST    = "access_protocol_list";
		public static readonly String GROUP_TARGET_ENABLED    = "group_target_enabled";
		public static readonly String DEFAULT_ISCSI_TARGET_SCOPE    = "default_iscsi_target_scope";
		public static readonly String TDZ_ENABLED    = "tdz_enabled";
		public static readonly String TDZ_PREFIX    = "tdz_prefix";
		public static readonly String GROUP_TARGET_NAME    = "group_target_name";
		public static readonly String DEFAULT_VOLUME_RESERVE    = "default_volume_reserve";
		public static readonly String DEFAULT_VOLUME_WARN_LEVEL    = "default_volume_warn_level";
		public static readonly String DEFAULT_VOLUME_LIMIT    = "default_volume_limit";
		public static readonly String DEFAULT_SNAP_RESERVE    = "default_snap_reserve";
		public static readonly String DEFAULT_SNAP_WARN_LEVEL    = "default_snap_warn_level";
		public static readonly String DEFAULT_SNAP_LIMIT    = "default_snap_limit";
		public static readonly String DEFAULT_SNAP_LIMIT_PERCENT    = "default_snap_limit_percent";
		public static readonly String ALARMS_ENABLED    = "alarms_enabled";
		public static readonly String VSS_VALIDATION_TIMEOUT    = "vss_validation_timeout";
		public static readonly String AUTO_SWITCHOVER_ENABLED    = "auto_switchover_enabled";
		public static readonly String AUTO_SWITCHOVER_MESSAGES    = "auto_switchover_messages";
		public static readonly String MERGE_STATE    = "merge_state";
		public static readonly String MERGE_GROUP_NAME    = "merge_group_name";
		public static readonly String TLSV1_ENABLED    = "tlsv1_enabled";
		public static readonly String CC_MODE_ENABLED    = "cc_mode_enabled";
		public static readonly String GROUP_SNAPSHOT_TTL    = "group_snapshot_ttl";
		public static readonly String AUTOCLEAN_UNMANAGED_SNAPSHOTS_TTL_UNIT    = "autoclean_unmanaged_snapshots_ttl_unit";
		public static readonly String AUTOCLEAN_UNMANAGED_SNAPSHOTS_ENABLED    = "autoclean_unmanaged_snapshots_enabled";
		public static readonly String LEADER_ARRAY_NAME    = "leader_array_name";
		public static readonly String LEADER_ARRAY_SERIAL    = "leader_array_serial";
		public static readonly String MANAGEMENT_SERVICE_BACKUP_ARRAY_NAME    = "management_service_backup_array_name";
		public static readonly String MANAGEMENT_SERVICE_BACKUP_STATUS    = "management_service_backup_status";
		public static readonly String FAILOVER_MODE    = "failover_mode";
		public static readonly String WITNESS_STATUS    = "witness_status";
		public static readonly String MEMBER_LIST    = "member_list";
		public static readonly String COMPRESSED_VOL_USAGE_BYTES    = "compressed_vol_usage_bytes";
		public static readonly String COMPRESSED_SNAP_USAGE_BYTES    = "compressed_snap_usage_bytes";
		public static readonly String UNCOMPRESSED_VOL_USAGE_BYTES    = "uncompressed_vol_usage_bytes";
		public static readonly String UNCOMPRESSED_SNAP_USAGE_BYTES    = "uncompressed_snap_usage_bytes";
		public static readonly String USABLE_CAPACITY_BYTES    = "usable_capacity_bytes";
		public static readonly String USAGE    = "usage";
		public static readonly String RAW_CAPACITY    = "raw_capacity";
		public static readonly String USABLE_CACHE_CAPACITY    = "usable_cache_capacity";
		public static readonly String RAW_CACHE_CAPACITY    = "raw_cache_capacity";
		public static readonly String SNAP_USAGE_POPULATED    = "snap_usage_populated";
		public static readonly String PENDING_DELETES    = "pending_deletes";
		public static readonly String NUM_CONNECTIONS    = "num_connections";
		public static readonly String VOL_COMPRESSION_RATIO    = "vol_compression_ratio";
		public static readonly String SNAP_COMPRESSION_RATIO    = "snap_compression_ratio";
		public static readonly String COMPRESSION_RATIO    = "compression_ratio";
		public static readonly String DEDUPE_RATIO    = "dedupe_ratio";
		public static readonly String CLONE_RATIO    = "clone_ratio";
		public static readonly String VOL_THIN_PROVISIONING_RATIO    = "vol_thin_provisioning_ratio";
		public static readonly String SAVINGS_RATIO    = "savings_ratio";
		public static readonly String DATA_REDUCTION_RATIO    = "data_reduction_ratio";
		public static readonly String SAVINGS_DEDUPE    = "savings_dedupe";
		public static readonly String SAVINGS_COMPRESSION    = "savings_compression";
		public static readonly String SAVINGS_CLONE    = "savings_clone";
		public static readonly String SAVINGS_VOL_THIN_PROVISIONING    = "savings_vol_thin_provisioning";
		public static readonly String SAVINGS_DATA_REDUCTION    = "savings_data_reduction";
		public static readonly String SAVINGS    = "savings";
		public static readonly String FREE_SPACE    = "free_space";
		public static readonly String UNUSED_RESERVE_BYTES    = "unused_reserve_bytes";
		public static readonly String USAGE_VALID    = "usage_valid";
		public static readonly String SPACE_INFO_VALID    = "space_info_valid";
		public static readonly String VERSION_CURRENT    = "version_current";
		public static readonly String VERSION_TARGET    = "version_target";
		public static readonly String VERSION_ROLLBACK    = "version_rollback";
		public static readonly String UPDATE_STATE    = "update_state";
		public static readonly String UPDATE_START_TIME    = "update_start_time";
		public static readonly String UPDATE_END_TIME    = "update_end_time";
		public static readonly String UPDATE_ARRAY_NAMES    = "update_array_names";
		public static readonly String UPDATE_PROGRESS_MSG    = "update_progress_msg";
		public static readonly String UPDATE_ERROR_CODE    = "update_error_code";
		public static readonly String UPDATE_DOWNLOADING    = "update_downloading";
		public static readonly String UPDATE_DOWNLOAD_ERROR_CODE    = "update_download_error_code";
		public static readonly String UPDATE_DOWNLOAD_START_TIME    = "update_download_start_time";
		public static readonly String UPDATE_DOWNLOAD_END_TIME    = "update_download_end_time";
		public static readonly String ISCSI_AUTOMATIC_CONNECTION_METHOD    = "iscsi_automatic_connection_method";
		public static readonly String ISCSI_CONNECTION_REBALANCING    = "iscsi_connection_rebalancing";
		public static readonly String REPL_THROTTLED_BANDWIDTH    = "repl_throttled_bandwidth";
		public static readonly String REPL_THROTTLED_BANDWIDTH_KBPS    = "repl_throttled_bandwidth_kbps";
		public static readonly String REPL_THROTTLE_LIST    = "repl_throttle_list";
		public static readonly String VOLUME_MIGRATION_STATUS    = "volume_migration_status";
		public static readonly String ARRAY_UNASSIGN_MIGRATION_STATUS    = "array_unassign_migration_status";
		public static readonly String DATA_REBALANCE_STATUS    = "data_rebalance_status";
		public static readonly String SCSI_VENDOR_ID    = "scsi_vendor_id";
		public static readonly String ENCRYPTION_CONFIG    = "encryption_config";
		public static readonly String LAST_LOGIN    = "last_login";
		public static readonly String NUM_SNAPS    = "num_snaps";
		public static readonly String NUM_SNAPCOLLS    = "num_snapcolls";
		public static readonly String DATE    = "date";
		public static readonly String LOGIN_BANNER_MESSAGE    = "login_banner_message";
		public static readonly String LOGIN_BANNER_AFTER_AUTH    = "login_banner_after_auth";
		public static readonly String LOGIN_BANNER_RESET    = "login_banner_reset";
		public static readonly String SNAP_RETN_METER_HIGH    = "snap_retn_meter_high";
		public static readonly String SNAP_RETN_METER_VERY_HIGH    = "snap_retn_meter_very_high";

		/// <summary>
		/// Returns false for null or for any object whose runtime type is not exactly this one,
		/// then compares all 136 backing fields in declaration order and returns false at the first
		/// mismatch. Scalars and the encryption settings go through the inherited CompareBaseTypes,
		/// the ten lists through CompareListType&lt;T&gt;.
		/// </summary>
		public override bool Equals(Object thatobject)
		{
			// Comparing GetType() rather than using an is test means this method never treats a
			// subclass instance as equal to a plain Group, in either direction.
			if (thatobject == null || GetType() != thatobject.GetType())
			{
				return false;
			}
			// The cast cannot fail because the check above already proved that thatobject has this
			// object's runtime type.
			Group thatField = (Group)thatobject;
			// The comparison reads the backing fields, so an unset field does not throw.
			if (!CompareBaseTypes(this.idField, thatField.idField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.nameField, thatField.nameField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.smtp_serverField, thatField.smtp_serverField))
			{
				return false;
			}
			// Nullable values go to CompareBaseTypes as they are, so whether two nulls count as
			// equal is decided there.
			if (!CompareBaseTypes(this.smtp_portField, thatField.smtp_portField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.smtp_auth_enabledField, thatField.smtp_auth_enabledField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.smtp_auth_usernameField, thatField.smtp_auth_usernameField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.smtp_auth_passwordField, thatField.smtp_auth_passwordField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.smtp_encrypt_typeField, thatField.smtp_encrypt_typeField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.autosupport_enabledField, thatField.autosupport_enabledField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.allow_analytics_guiField, thatField.allow_analytics_guiField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.allow_support_tunnelField, thatField.allow_support_tunnelField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.proxy_serverField, thatField.proxy_serverField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.proxy_portField, thatField.proxy_portField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.proxy_usernameField, thatField.proxy_usernameField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.proxy_passwordField, thatField.proxy_passwordField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.alert_to_email_addrsField, thatField.alert_to_email_addrsField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.send_alert_to_supportField, thatField.send_alert_to_supportField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.alert_from_email_addrField, thatField.alert_from_email_addrField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.alert_min_levelField, thatField.alert_min_levelField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.isns_enabledField, thatField.isns_enabledField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.isns_serverField, thatField.isns_serverField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.isns_portField, thatField.isns_portField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.snmp_trap_enabledField, thatField.snmp_trap_enabledField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.snmp_trap_hostField, thatField.snmp_trap_hostField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.snmp_trap_portField, thatField.snmp_trap_portField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.snmp_get_enabledField, thatField.snmp_get_enabledField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.snmp_communityField, thatField.snmp_communityField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.snmp_get_portField, thatField.snmp_get_portField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.snmp_sys_contactField, thatField.snmp_sys_contactField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.snmp_sys_locationField, thatField.snmp_sys_locationField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.domain_nameField, thatField.domain_nameField))
			{
				return false;
			}
			// List fields use CompareListType<T>, not CompareBaseTypes; the type argument is the
			// list's element type, NsIPAddressObject here.
			if (!CompareListType<NsIPAddressObject>(this.dns_serversField, thatField.dns_serversField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.ntp_serverField, thatField.ntp_serverField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.timezoneField, thatField.timezoneField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.user_inactivity_timeoutField, thatField.user_inactivity_timeoutField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.syslogd_enabledField, thatField.syslogd_enabledField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.syslogd_serverField, thatField.syslogd_serverField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.syslogd_portField, thatField.syslogd_portField))
			{
				return false;
			}
			// SyslogdServers is compared as a list, separately from the single syslogd_server and
			// syslogd_port values checked just above.
			if (!CompareListType<NsFqdnOrIpAndPortObject>(this.syslogd_serversField, thatField.syslogd_serversField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.vvol_enabledField, thatField.vvol_enabledField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.iscsi_enabledField, thatField.iscsi_enabledField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.fc_enabledField, thatField.fc_enabledField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.unique_name_enabledField, thatField.unique_name_enabledField))
			{
				return false;
			}
			// The type argument is Nullable<NsAccessProtocol>, the field's element type exactly.
			if (!CompareListType<Nullable<NsAccessProtocol>>(this.access_protocol_listField, thatField.access_protocol_listField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.group_target_enabledField, thatField.group_target_enabledField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.default_iscsi_target_scopeField, thatField.default_iscsi_target_scopeField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.tdz_enabledField, thatField.tdz_enabledField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.tdz_prefixField, thatField.tdz_prefixField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.group_target_nameField, thatField.group_target_nameField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.default_volume_reserveField, thatField.default_volume_reserveField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.default_volume_warn_levelField, thatField.default_volume_warn_levelField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.default_volume_limitField, thatField.default_volume_limitField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.default_snap_reserveField, thatField.default_snap_reserveField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.default_snap_warn_levelField, thatField.default_snap_warn_levelField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.default_snap_limitField, thatField.default_snap_limitField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.default_snap_limit_percentField, thatField.default_snap_limit_percentField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.alarms_enabledField, thatField.alarms_enabledField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.vss_validation_timeoutField, thatField.vss_validation_timeoutField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.auto_switchover_enabledField, thatField.auto_switchover_enabledField))
			{
				return false;
			}
			// A difference only in auto_switchover_messages still makes Equals false, even though
			// GetHashCode ignores this list.
			if (!CompareListType<NsErrorWithArguments>(this.auto_switchover_messagesField, thatField.auto_switchover_messagesField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.merge_stateField, thatField.merge_stateField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.merge_group_nameField, thatField.merge_group_nameField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.tlsv1_enabledField, thatField.tlsv1_enabledField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.cc_mode_enabledField, thatField.cc_mode_enabledField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.group_snapshot_ttlField, thatField.group_snapshot_ttlField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.autoclean_unmanaged_snapshots_ttl_unitField, thatField.autoclean_unmanaged_snapshots_ttl_unitField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.autoclean_unmanaged_snapshots_enabledField, thatField.autoclean_unmanaged_snapshots_enabledField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.leader_array_nameField, thatField.leader_array_nameField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.leader_array_serialField, thatField.leader_array_serialField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.management_service_backup_array_nameField, thatField.management_service_backup_array_nameField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.management_service_backup_statusField, thatField.management_service_backup_statusField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.failover_modeField, thatField.failover_modeField))
			{
				return false;
			}
			if (!CompareListType<NsWitnessTestResponse>(this.witness_statusField, thatField.witness_statusField))
			{
				return false;
			}
			// member_list is a List<String>, so even plain strings go through CompareListType when
			// they sit in a list.
			if (!CompareListType<String>(this.member_listField, thatField.member_listField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.compressed_vol_usage_bytesField, thatField.compressed_vol_usage_bytesField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.compressed_snap_usage_bytesField, thatField.compressed_snap_usage_bytesField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.uncompressed_vol_usage_bytesField, thatField.uncompressed_vol_usage_bytesField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.uncompressed_snap_usage_bytesField, thatField.uncompressed_snap_usage_bytesField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.usable_capacity_bytesField, thatField.usable_capacity_bytesField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.usageField, thatField.usageField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.raw_capacityField, thatField.raw_capacityField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.usable_cache_capacityField, thatField.usable_cache_capacityField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.raw_cache_capacityField, thatField.raw_cache_capacityField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.snap_usage_populatedField, thatField.snap_usage_populatedField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.pending_deletesField, thatField.pending_deletesField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.num_connectionsField, thatField.num_connectionsField))
			{
				return false;
			}
			// First Double comparison; this method applies no tolerance of its own, so any
			// allowance for floating-point differences would come from CompareBaseTypes.
			if (!CompareBaseTypes(this.vol_compression_ratioField, thatField.vol_compression_ratioField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.snap_compression_ratioField, thatField.snap_compression_ratioField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.compression_ratioField, thatField.compression_ratioField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.dedupe_ratioField, thatField.dedupe_ratioField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.clone_ratioField, thatField.clone_ratioField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.vol_thin_provisioning_ratioField, thatField.vol_thin_provisioning_ratioField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.savings_ratioField, thatField.savings_ratioField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.data_reduction_ratioField, thatField.data_reduction_ratioField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.savings_dedupeField, thatField.savings_dedupeField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.savings_compressionField, thatField.savings_compressionField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.savings_cloneField, thatField.savings_cloneField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.savings_vol_thin_provisioningField, thatField.savings_vol_thin_provisioningField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.savings_data_reductionField, thatField.savings_data_reductionField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.savingsField, thatField.savingsField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.free_spaceField, thatField.free_spaceField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.unused_reserve_bytesField, thatField.unused_reserve_bytesField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.usage_validField, thatField.usage_validField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.space_info_validField, thatField.space_info_validField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.version_currentField, thatField.version_currentField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.version_targetField, thatField.version_targetField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.version_rollbackField, thatField.version_rollbackField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.update_stateField, thatField.update_stateField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.update_start_timeField, thatField.update_start_timeField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.update_end_timeField, thatField.update_end_timeField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.update_array_namesField, thatField.update_array_namesField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.update_progress_msgField, thatField.update_progress_msgField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.update_error_codeField, thatField.update_error_codeField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.update_downloadingField, thatField.update_downloadingField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.update_download_error_codeField, thatField.update_download_error_codeField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.update_download_start_timeField, thatField.update_download_start_timeField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.update_download_end_timeField, thatField.update_download_end_timeField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.iscsi_automatic_connection_methodField, thatField.iscsi_automatic_connection_methodField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.iscsi_connection_rebalancingField, thatField.iscsi_connection_rebalancingField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.repl_throttled_bandwidthField, thatField.repl_throttled_bandwidthField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.repl_throttled_bandwidth_kbpsField, thatField.repl_throttled_bandwidth_kbpsField))
			{
				return false;
			}
			// The last four lists are compared one after another: repl_throttle_list, then the
			// three status lists.
			if (!CompareListType<NsThrottle>(this.repl_throttle_listField, thatField.repl_throttle_listField))
			{
				return false;
			}
			if (!CompareListType<NsVolFamMigStatus>(this.volume_migration_statusField, thatField.volume_migration_statusField))
			{
				return false;
			}
			if (!CompareListType<NsArrayUnassignMigStatus>(this.array_unassign_migration_statusField, thatField.array_unassign_migration_statusField))
			{
				return false;
			}
			if (!CompareListType<NsPoolRebalanceMigStatus>(this.data_rebalance_statusField, thatField.data_rebalance_statusField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.scsi_vendor_idField, thatField.scsi_vendor_idField))
			{
				return false;
			}
			// encryption_configField is an object, yet it goes through CompareBaseTypes like the
			// scalars; how nested settings compare is left to that method and
			// NsEncryptionSettings.
			if (!CompareBaseTypes(this.encryption_configField, thatField.encryption_configField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.last_loginField, thatField.last_loginField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.num_snapsField, thatField.num_snapsField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.num_snapcollsField, thatField.num_snapcollsField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.dateField, thatField.dateField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.login_banner_messageField, thatField.login_banner_messageField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.login_banner_after_authField, thatField.login_banner_after_authField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.login_banner_resetField, thatField.login_banner_resetField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.snap_retn_meter_highField, thatField.snap_retn_meter_highField))
			{
				return false;
			}
			if (!CompareBaseTypes(this.snap_retn_meter_very_highField, thatField.snap_retn_meter_very_highField))
			{
				return false;
			}
			// Reached only when all 136 comparisons succeeded. Example: two groups equal in every
			// field but dateField pass 130 checks and return false at the Date check, the 131st.
			return true;
		}

		/// <summary>
		/// The hash reads the backing fields directly, not the getters, so it never throws on unset
		/// fields. It combines 126 values through an anonymous type's generated GetHashCode.
		/// List fields are left out, as Equals compares them by their contents.
		/// </summary>
		public override int GetHashCode()
		{
			// Because the hash covers mutable fields, changing a property after adding the object
			// to a HashSet or using it as a Dictionary key changes its hash, and the collection
			// will no longer find it. Groups that differ only in a list such as member_list get
			// the same hash, which hash tables allow since Equals still tells them apart.
			return new {this.idField, this.nameField, this.smtp_serverField, this.smtp_portField, this.smtp_auth_enabledField, this.smtp_auth_usernameField, this.smtp_auth_passwordField, this.smtp_encrypt_typeField, this.autosupport_enabledField, this.allow_analytics_guiField, this.allow_support_tunnelField, this.proxy_serverField, this.proxy_portField, this.proxy_usernameField, this.proxy_passwordField, this.alert_to_email_addrsField, this.send_alert_to_supportField, this.alert_from_email_addrField, this.alert_min_levelField, this.isns_enabledField, this.isns_serverField, this.isns_portField, this.snmp_trap_enabledField, this.snmp_trap_hostField, this.snmp_trap_portField, this.snmp_get_enabledField, this.snmp_communityField, this.snmp_get_portField, this.snmp_sys_contactField, this.snmp_sys_locationField, this.domain_nameField, this.ntp_serverField, this.timezoneField, this.user_inactivity_timeoutField, this.syslogd_enabledField, this.syslogd_serverField, this.syslogd_portField, this.vvol_enabledField, this.iscsi_enabledField, this.fc_enabledField, this.unique_name_enabledField, this.group_target_enabledField, this.default_iscsi_target_scopeField, this.tdz_enabledField, this.tdz_prefixField, this.group_target_nameField, this.default_volume_reserveField, this.default_volume_warn_levelField, this.default_volume_limitField, this.default_snap_reserveField, this.default_snap_warn_levelField, this.default_snap_limitField, this.default_snap_limit_percentField, this.alarms_enabledField, this.vss_validation_timeoutField, this.auto_switchover_enabledField, this.merge_stateField, this.merge_group_nameField, this.tlsv1_enabledField, this.cc_mode_enabledField, this.group_snapshot_ttlField, this.autoclean_unmanaged_snapshots_ttl_unitField, this.autoclean_unmanaged_snapshots_enabledField, this.leader_array_nameField, this.leader_array_serialField, this.management_service_backup_array_nameField, this.management_service_backup_statusField, this.failover_modeField, this.compressed_vol_usage_bytesField, this.compressed_snap_usage_bytesField, this.uncompressed_vol_usage_bytesField, this.uncompressed_snap_usage_bytesField, this.usable_capacity_bytesField, this.usageField, this.raw_capacityField, this.usable_cache_capacityField, this.raw_cache_capacityField, this.snap_usage_populatedField, this.pending_deletesField, this.num_connectionsField, this.vol_compression_ratioField, this.snap_compression_ratioField, this.compression_ratioField, this.dedupe_ratioField, this.clone_ratioField, this.vol_thin_provisioning_ratioField, this.savings_ratioField, this.data_reduction_ratioField, this.savings_dedupeField, this.savings_compressionField, this.savings_cloneField, this.savings_vol_thin_provisioningField, this.savings_data_reductionField, this.savingsField, this.free_spaceField, this.unused_reserve_bytesField, this.usage_validField, this.space_info_validField, this.version_currentField, this.version_targetField, this.version_rollbackField, this.update_stateField, this.update_start_timeField, this.update_end_timeField, this.update_array_namesField, this.update_progress_msgField, this.update_error_codeField, this.update_downloadingField, this.update_download_error_codeField, this.update_download_start_timeField, this.update_download_end_timeField, this.iscsi_automatic_connection_methodField, this.iscsi_connection_rebalancingField, this.repl_throttled_bandwidthField, this.repl_throttled_bandwidth_kbpsField, this.scsi_vendor_idField, this.encryption_configField, this.last_loginField, this.num_snapsField, this.num_snapcollsField, this.dateField, this.login_banner_messageField, this.login_banner_after_authField, this.login_banner_resetField, this.snap_retn_meter_highField, this.snap_retn_meter_very_highField}.GetHashCode();
		}

		/// <summary>
		/// Builds a text form from only the populated keys, in declaration order, with
		/// StringConstants.STR_COMMA between entries; unlike the getters it never throws for unset
		/// keys, so it works on partly filled records.
		/// </summary>
		public override String ToString()
		{
			StringBuilder buf = new StringBuilder();
			// appendFields returns the same builder that was passed in, so its return value is not
			// needed here.
			appendFields(buf, StringConstants.STR_COMMA);
			return buf.ToString();
		}

		/// <summary>
		/// Walks all 136 keys in declaration order; for each key that IsPopulated reports, it
		/// appends the key, StringConstants.STR_equal, the value and FieldSeparator. Unpopulated
		/// keys are skipped entirely, while a populated key holding null prints
		/// StringConstants.STR_null. Example: with only id set to 7 and name set to g, both
		/// populated, the output is id, STR_equal, 7, separator, name, STR_equal, g, separator.
		/// </summary>
		private StringBuilder appendFields(StringBuilder buffer, String FieldSeparator)
		{
			// Tests IsPopulated directly instead of calling the Id getter, which would throw for
			// an unpopulated key.
			if (IsPopulated(ID))
			{
				buffer.Append(ID);
				buffer.Append(StringConstants.STR_equal);
				// String.ToString() returns the same string, so this prints the stored id as is;
				// the null test avoids a NullReferenceException on a populated null.
				buffer.Append(this.idField != null ? this.idField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(NAME))
			{
				buffer.Append(NAME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.nameField != null ? this.nameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SMTP_SERVER))
			{
				buffer.Append(SMTP_SERVER);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.smtp_serverField != null ? this.smtp_serverField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SMTP_PORT))
			{
				buffer.Append(SMTP_PORT);
				buffer.Append(StringConstants.STR_equal);
				// For a Nullable<Int64>, != null is a HasValue test; Nullable's own ToString would
				// print an empty string for null, so the explicit STR_null keeps null visible.
				buffer.Append((this.smtp_portField!=null) ? this.smtp_portField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SMTP_AUTH_ENABLED))
			{
				buffer.Append(SMTP_AUTH_ENABLED);
				buffer.Append(StringConstants.STR_equal);
				// bool.ToString() prints True or False with a capital letter, unlike the
				// lower-case XML form.
				buffer.Append((this.smtp_auth_enabledField!=null) ? this.smtp_auth_enabledField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SMTP_AUTH_USERNAME))
			{
				buffer.Append(SMTP_AUTH_USERNAME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.smtp_auth_usernameField != null ? this.smtp_auth_usernameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SMTP_AUTH_PASSWORD))
			{
				buffer.Append(SMTP_AUTH_PASSWORD);
				buffer.Append(StringConstants.STR_equal);
				// A non-null SMTP password is replaced by four asterisks so the real text never
				// reaches this output, while a null value still prints as STR_null, showing
				// whether one is stored.
				buffer.Append(this.smtp_auth_passwordField != null ? "****" : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SMTP_ENCRYPT_TYPE))
			{
				buffer.Append(SMTP_ENCRYPT_TYPE);
				buffer.Append(StringConstants.STR_equal);
				// Enum values print their member name through Enum.ToString.
				buffer.Append((this.smtp_encrypt_typeField!=null) ? this.smtp_encrypt_typeField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(AUTOSUPPORT_ENABLED))
			{
				buffer.Append(AUTOSUPPORT_ENABLED);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.autosupport_enabledField!=null) ? this.autosupport_enabledField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(ALLOW_ANALYTICS_GUI))
			{
				buffer.Append(ALLOW_ANALYTICS_GUI);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.allow_analytics_guiField!=null) ? this.allow_analytics_guiField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(ALLOW_SUPPORT_TUNNEL))
			{
				buffer.Append(ALLOW_SUPPORT_TUNNEL);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.allow_support_tunnelField!=null) ? this.allow_support_tunnelField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(PROXY_SERVER))
			{
				buffer.Append(PROXY_SERVER);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.proxy_serverField != null ? this.proxy_serverField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(PROXY_PORT))
			{
				buffer.Append(PROXY_PORT);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.proxy_portField!=null) ? this.proxy_portField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(PROXY_USERNAME))
			{
				buffer.Append(PROXY_USERNAME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.proxy_usernameField != null ? this.proxy_usernameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(PROXY_PASSWORD))
			{
				buffer.Append(PROXY_PASSWORD);
				buffer.Append(StringConstants.STR_equal);
				// The proxy password is masked the same way as the SMTP password.
				buffer.Append(this.proxy_passwordField != null ? "****" : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(ALERT_TO_EMAIL_ADDRS))
			{
				buffer.Append(ALERT_TO_EMAIL_ADDRS);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.alert_to_email_addrsField != null ? this.alert_to_email_addrsField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SEND_ALERT_TO_SUPPORT))
			{
				buffer.Append(SEND_ALERT_TO_SUPPORT);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.send_alert_to_supportField!=null) ? this.send_alert_to_supportField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(ALERT_FROM_EMAIL_ADDR))
			{
				buffer.Append(ALERT_FROM_EMAIL_ADDR);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.alert_from_email_addrField != null ? this.alert_from_email_addrField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(ALERT_MIN_LEVEL))
			{
				buffer.Append(ALERT_MIN_LEVEL);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.alert_min_levelField!=null) ? this.alert_min_levelField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(ISNS_ENABLED))
			{
				buffer.Append(ISNS_ENABLED);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.isns_enabledField!=null) ? this.isns_enabledField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(ISNS_SERVER))
			{
				buffer.Append(ISNS_SERVER);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.isns_serverField != null ? this.isns_serverField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(ISNS_PORT))
			{
				buffer.Append(ISNS_PORT);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.isns_portField!=null) ? this.isns_portField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SNMP_TRAP_ENABLED))
			{
				buffer.Append(SNMP_TRAP_ENABLED);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.snmp_trap_enabledField!=null) ? this.snmp_trap_enabledField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SNMP_TRAP_HOST))
			{
				buffer.Append(SNMP_TRAP_HOST);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.snmp_trap_hostField != null ? this.snmp_trap_hostField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SNMP_TRAP_PORT))
			{
				buffer.Append(SNMP_TRAP_PORT);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.snmp_trap_portField!=null) ? this.snmp_trap_portField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SNMP_GET_ENABLED))
			{
				buffer.Append(SNMP_GET_ENABLED);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.snmp_get_enabledField!=null) ? this.snmp_get_enabledField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SNMP_COMMUNITY))
			{
				buffer.Append(SNMP_COMMUNITY);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.snmp_communityField != null ? this.snmp_communityField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SNMP_GET_PORT))
			{
				buffer.Append(SNMP_GET_PORT);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.snmp_get_portField!=null) ? this.snmp_get_portField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SNMP_SYS_CONTACT))
			{
				buffer.Append(SNMP_SYS_CONTACT);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.snmp_sys_contactField != null ? this.snmp_sys_contactField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SNMP_SYS_LOCATION))
			{
				buffer.Append(SNMP_SYS_LOCATION);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.snmp_sys_locationField != null ? this.snmp_sys_locationField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(DOMAIN_NAME))
			{
				buffer.Append(DOMAIN_NAME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.domain_nameField != null ? this.domain_nameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(DNS_SERVERS))
			{
				buffer.Append(DNS_SERVERS);
				buffer.Append(StringConstants.STR_equal);
				// List<T> does not override ToString, so this prints the list's generic type name,
				// not its items.
				buffer.Append(this.dns_serversField != null ? this.dns_serversField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(NTP_SERVER))
			{
				buffer.Append(NTP_SERVER);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.ntp_serverField != null ? this.ntp_serverField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(TIMEZONE))
			{
				buffer.Append(TIMEZONE);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.timezoneField != null ? this.timezoneField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(USER_INACTIVITY_TIMEOUT))
			{
				buffer.Append(USER_INACTIVITY_TIMEOUT);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.user_inactivity_timeoutField!=null) ? this.user_inactivity_timeoutField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SYSLOGD_ENABLED))
			{
				buffer.Append(SYSLOGD_ENABLED);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.syslogd_enabledField!=null) ? this.syslogd_enabledField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SYSLOGD_SERVER))
			{
				buffer.Append(SYSLOGD_SERVER);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.syslogd_serverField != null ? this.syslogd_serverField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SYSLOGD_PORT))
			{
				buffer.Append(SYSLOGD_PORT);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.syslogd_portField!=null) ? this.syslogd_portField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SYSLOGD_SERVERS))
			{
				buffer.Append(SYSLOGD_SERVERS);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.syslogd_serversField != null ? this.syslogd_serversField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VVOL_ENABLED))
			{
				buffer.Append(VVOL_ENABLED);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.vvol_enabledField!=null) ? this.vvol_enabledField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(ISCSI_ENABLED))
			{
				buffer.Append(ISCSI_ENABLED);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.iscsi_enabledField!=null) ? this.iscsi_enabledField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(FC_ENABLED))
			{
				buffer.Append(FC_ENABLED);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.fc_enabledField!=null) ? this.fc_enabledField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(UNIQUE_NAME_ENABLED))
			{
				buffer.Append(UNIQUE_NAME_ENABLED);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.unique_name_enabledField!=null) ? this.unique_name_enabledField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(ACCESS_PROTOCOL_LIST))
			{
				buffer.Append(ACCESS_PROTOCOL_LIST);
				buffer.Append(StringConstants.STR_equal);
				// The access protocol list prints as its type name like the other lists, so its
				// entries are not shown.
				buffer.Append(this.access_protocol_listField != null ? this.access_protocol_listField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(GROUP_TARGET_ENABLED))
			{
				buffer.Append(GROUP_TARGET_ENABLED);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.group_target_enabledField!=null) ? this.group_target_enabledField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(DEFAULT_ISCSI_TARGET_SCOPE))
			{
				buffer.Append(DEFAULT_ISCSI_TARGET_SCOPE);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.default_iscsi_target_scopeField!=null) ? this.default_iscsi_target_scopeField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(TDZ_ENABLED))
			{
				buffer.Append(TDZ_ENABLED);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.tdz_enabledField!=null) ? this.tdz_enabledField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(TDZ_PREFIX))
			{
				buffer.Append(TDZ_PREFIX);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.tdz_prefixField != null ? this.tdz_prefixField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(GROUP_TARGET_NAME))
			{
				buffer.Append(GROUP_TARGET_NAME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.group_target_nameField != null ? this.group_target_nameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(DEFAULT_VOLUME_RESERVE))
			{
				buffer.Append(DEFAULT_VOLUME_RESERVE);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.default_volume_reserveField!=null) ? this.default_volume_reserveField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(DEFAULT_VOLUME_WARN_LEVEL))
			{
				buffer.Append(DEFAULT_VOLUME_WARN_LEVEL);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.default_volume_warn_levelField!=null) ? this.default_volume_warn_levelField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(DEFAULT_VOLUME_LIMIT))
			{
				buffer.Append(DEFAULT_VOLUME_LIMIT);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.default_volume_limitField!=null) ? this.default_volume_limitField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(DEFAULT_SNAP_RESERVE))
			{
				buffer.Append(DEFAULT_SNAP_RESERVE);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.default_snap_reserveField!=null) ? this.default_snap_reserveField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(DEFAULT_SNAP_WARN_LEVEL))
			{
				buffer.Append(DEFAULT_SNAP_WARN_LEVEL);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.default_snap_warn_levelField!=null) ? this.default_snap_warn_levelField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(DEFAULT_SNAP_LIMIT))
			{
				buffer.Append(DEFAULT_SNAP_LIMIT);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.default_snap_limitField!=null) ? this.default_snap_limitField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(DEFAULT_SNAP_LIMIT_PERCENT))
			{
				buffer.Append(DEFAULT_SNAP_LIMIT_PERCENT);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.default_snap_limit_percentField!=null) ? this.default_snap_limit_percentField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(ALARMS_ENABLED))
			{
				buffer.Append(ALARMS_ENABLED);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.alarms_enabledField!=null) ? this.alarms_enabledField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VSS_VALIDATION_TIMEOUT))
			{
				buffer.Append(VSS_VALIDATION_TIMEOUT);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.vss_validation_timeoutField!=null) ? this.vss_validation_timeoutField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(AUTO_SWITCHOVER_ENABLED))
			{
				buffer.Append(AUTO_SWITCHOVER_ENABLED);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.auto_switchover_enabledField!=null) ? this.auto_switchover_enabledField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(AUTO_SWITCHOVER_MESSAGES))
			{
				buffer.Append(AUTO_SWITCHOVER_MESSAGES);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.auto_switchover_messagesField != null ? this.auto_switchover_messagesField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(MERGE_STATE))
			{
				buffer.Append(MERGE_STATE);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.merge_stateField!=null) ? this.merge_stateField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(MERGE_GROUP_NAME))
			{
				buffer.Append(MERGE_GROUP_NAME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.merge_group_nameField != null ? this.merge_group_nameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(TLSV1_ENABLED))
			{
				buffer.Append(TLSV1_ENABLED);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.tlsv1_enabledField!=null) ? this.tlsv1_enabledField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(CC_MODE_ENABLED))
			{
				buffer.Append(CC_MODE_ENABLED);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.cc_mode_enabledField!=null) ? this.cc_mode_enabledField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(GROUP_SNAPSHOT_TTL))
			{
				buffer.Append(GROUP_SNAPSHOT_TTL);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.group_snapshot_ttlField!=null) ? this.group_snapshot_ttlField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(AUTOCLEAN_UNMANAGED_SNAPSHOTS_TTL_UNIT))
			{
				buffer.Append(AUTOCLEAN_UNMANAGED_SNAPSHOTS_TTL_UNIT);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.autoclean_unmanaged_snapshots_ttl_unitField!=null) ? this.autoclean_unmanaged_snapshots_ttl_unitField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(AUTOCLEAN_UNMANAGED_SNAPSHOTS_ENABLED))
			{
				buffer.Append(AUTOCLEAN_UNMANAGED_SNAPSHOTS_ENABLED);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.autoclean_unmanaged_snapshots_enabledField!=null) ? this.autoclean_unmanaged_snapshots_enabledField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(LEADER_ARRAY_NAME))
			{
				buffer.Append(LEADER_ARRAY_NAME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.leader_array_nameField != null ? this.leader_array_nameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(LEADER_ARRAY_SERIAL))
			{
				buffer.Append(LEADER_ARRAY_SERIAL);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.leader_array_serialField != null ? this.leader_array_serialField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(MANAGEMENT_SERVICE_BACKUP_ARRAY_NAME))
			{
				buffer.Append(MANAGEMENT_SERVICE_BACKUP_ARRAY_NAME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.management_service_backup_array_nameField != null ? this.management_service_backup_array_nameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(MANAGEMENT_SERVICE_BACKUP_STATUS))
			{
				buffer.Append(MANAGEMENT_SERVICE_BACKUP_STATUS);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.management_service_backup_statusField!=null) ? this.management_service_backup_statusField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(FAILOVER_MODE))
			{
				buffer.Append(FAILOVER_MODE);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.failover_modeField!=null) ? this.failover_modeField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(WITNESS_STATUS))
			{
				buffer.Append(WITNESS_STATUS);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.witness_statusField != null ? this.witness_statusField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(MEMBER_LIST))
			{
				buffer.Append(MEMBER_LIST);
				buffer.Append(StringConstants.STR_equal);
				// member_list also prints as its type name, so the member strings themselves do
				// not appear in this text.
				buffer.Append(this.member_listField != null ? this.member_listField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(COMPRESSED_VOL_USAGE_BYTES))
			{
				buffer.Append(COMPRESSED_VOL_USAGE_BYTES);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.compressed_vol_usage_bytesField!=null) ? this.compressed_vol_usage_bytesField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(COMPRESSED_SNAP_USAGE_BYTES))
			{
				buffer.Append(COMPRESSED_SNAP_USAGE_BYTES);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.compressed_snap_usage_bytesField!=null) ? this.compressed_snap_usage_bytesField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(UNCOMPRESSED_VOL_USAGE_BYTES))
			{
				buffer.Append(UNCOMPRESSED_VOL_USAGE_BYTES);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.uncompressed_vol_usage_bytesField!=null) ? this.uncompressed_vol_usage_bytesField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(UNCOMPRESSED_SNAP_USAGE_BYTES))
			{
				buffer.Append(UNCOMPRESSED_SNAP_USAGE_BYTES);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.uncompressed_snap_usage_bytesField!=null) ? this.uncompressed_snap_usage_bytesField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(USABLE_CAPACITY_BYTES))
			{
				buffer.Append(USABLE_CAPACITY_BYTES);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.usable_capacity_bytesField!=null) ? this.usable_capacity_bytesField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(USAGE))
			{
				buffer.Append(USAGE);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.usageField!=null) ? this.usageField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(RAW_CAPACITY))
			{
				buffer.Append(RAW_CAPACITY);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.raw_capacityField!=null) ? this.raw_capacityField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(USABLE_CACHE_CAPACITY))
			{
				buffer.Append(USABLE_CACHE_CAPACITY);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.usable_cache_capacityField!=null) ? this.usable_cache_capacityField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(RAW_CACHE_CAPACITY))
			{
				buffer.Append(RAW_CACHE_CAPACITY);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.raw_cache_capacityField!=null) ? this.raw_cache_capacityField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SNAP_USAGE_POPULATED))
			{
				buffer.Append(SNAP_USAGE_POPULATED);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.snap_usage_populatedField!=null) ? this.snap_usage_populatedField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(PENDING_DELETES))
			{
				buffer.Append(PENDING_DELETES);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.pending_deletesField!=null) ? this.pending_deletesField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(NUM_CONNECTIONS))
			{
				buffer.Append(NUM_CONNECTIONS);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.num_connectionsField!=null) ? this.num_connectionsField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VOL_COMPRESSION_RATIO))
			{
				buffer.Append(VOL_COMPRESSION_RATIO);
				buffer.Append(StringConstants.STR_equal);
				// Double.ToString() with no format follows the current culture, so 0.5 may print
				// as 0,5.
				buffer.Append((this.vol_compression_ratioField!=null) ? this.vol_compression_ratioField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SNAP_COMPRESSION_RATIO))
			{
				buffer.Append(SNAP_COMPRESSION_RATIO);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.snap_compression_ratioField!=null) ? this.snap_compression_ratioField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(COMPRESSION_RATIO))
			{
				buffer.Append(COMPRESSION_RATIO);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.compression_ratioField!=null) ? this.compression_ratioField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(DEDUPE_RATIO))
			{
				buffer.Append(DEDUPE_RATIO);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.dedupe_ratioField!=null) ? this.dedupe_ratioField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(CLONE_RATIO))
			{
				buffer.Append(CLONE_RATIO);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.clone_ratioField!=null) ? this.clone_ratioField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VOL_THIN_PROVISIONING_RATIO))
			{
				buffer.Append(VOL_THIN_PROVISIONING_RATIO);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.vol_thin_provisioning_ratioField!=null) ? this.vol_thin_provisioning_ratioField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SAVINGS_RATIO))
			{
				buffer.Append(SAVINGS_RATIO);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.savings_ratioField!=null) ? this.savings_ratioField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(DATA_REDUCTION_RATIO))
			{
				buffer.Append(DATA_REDUCTION_RATIO);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.data_reduction_ratioField!=null) ? this.data_reduction_ratioField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SAVINGS_DEDUPE))
			{
				buffer.Append(SAVINGS_DEDUPE);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.savings_dedupeField!=null) ? this.savings_dedupeField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SAVINGS_COMPRESSION))
			{
				buffer.Append(SAVINGS_COMPRESSION);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.savings_compressionField!=null) ? this.savings_compressionField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SAVINGS_CLONE))
			{
				buffer.Append(SAVINGS_CLONE);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.savings_cloneField!=null) ? this.savings_cloneField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SAVINGS_VOL_THIN_PROVISIONING))
			{
				buffer.Append(SAVINGS_VOL_THIN_PROVISIONING);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.savings_vol_thin_provisioningField!=null) ? this.savings_vol_thin_provisioningField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SAVINGS_DATA_REDUCTION))
			{
				buffer.Append(SAVINGS_DATA_REDUCTION);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.savings_data_reductionField!=null) ? this.savings_data_reductionField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SAVINGS))
			{
				buffer.Append(SAVINGS);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.savingsField!=null) ? this.savingsField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(FREE_SPACE))
			{
				buffer.Append(FREE_SPACE);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.free_spaceField!=null) ? this.free_spaceField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(UNUSED_RESERVE_BYTES))
			{
				buffer.Append(UNUSED_RESERVE_BYTES);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.unused_reserve_bytesField!=null) ? this.unused_reserve_bytesField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(USAGE_VALID))
			{
				buffer.Append(USAGE_VALID);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.usage_validField!=null) ? this.usage_validField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SPACE_INFO_VALID))
			{
				buffer.Append(SPACE_INFO_VALID);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.space_info_validField!=null) ? this.space_info_validField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VERSION_CURRENT))
			{
				buffer.Append(VERSION_CURRENT);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.version_currentField != null ? this.version_currentField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VERSION_TARGET))
			{
				buffer.Append(VERSION_TARGET);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.version_targetField != null ? this.version_targetField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VERSION_ROLLBACK))
			{
				buffer.Append(VERSION_ROLLBACK);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.version_rollbackField != null ? this.version_rollbackField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(UPDATE_STATE))
			{
				buffer.Append(UPDATE_STATE);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.update_stateField!=null) ? this.update_stateField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(UPDATE_START_TIME))
			{
				buffer.Append(UPDATE_START_TIME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.update_start_timeField!=null) ? this.update_start_timeField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(UPDATE_END_TIME))
			{
				buffer.Append(UPDATE_END_TIME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.update_end_timeField!=null) ? this.update_end_timeField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(UPDATE_ARRAY_NAMES))
			{
				buffer.Append(UPDATE_ARRAY_NAMES);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.update_array_namesField != null ? this.update_array_namesField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(UPDATE_PROGRESS_MSG))
			{
				buffer.Append(UPDATE_PROGRESS_MSG);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.update_progress_msgField != null ? this.update_progress_msgField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(UPDATE_ERROR_CODE))
			{
				buffer.Append(UPDATE_ERROR_CODE);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.update_error_codeField != null ? this.update_error_codeField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(UPDATE_DOWNLOADING))
			{
				buffer.Append(UPDATE_DOWNLOADING);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.update_downloadingField!=null) ? this.update_downloadingField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(UPDATE_DOWNLOAD_ERROR_CODE))
			{
				buffer.Append(UPDATE_DOWNLOAD_ERROR_CODE);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.update_download_error_codeField != null ? this.update_download_error_codeField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(UPDATE_DOWNLOAD_START_TIME))
			{
				buffer.Append(UPDATE_DOWNLOAD_START_TIME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.update_download_start_timeField!=null) ? this.update_download_start_timeField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(UPDATE_DOWNLOAD_END_TIME))
			{
				buffer.Append(UPDATE_DOWNLOAD_END_TIME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.update_download_end_timeField!=null) ? this.update_download_end_timeField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(ISCSI_AUTOMATIC_CONNECTION_METHOD))
			{
				buffer.Append(ISCSI_AUTOMATIC_CONNECTION_METHOD);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.iscsi_automatic_connection_methodField!=null) ? this.iscsi_automatic_connection_methodField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(ISCSI_CONNECTION_REBALANCING))
			{
				buffer.Append(ISCSI_CONNECTION_REBALANCING);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.iscsi_connection_rebalancingField!=null) ? this.iscsi_connection_rebalancingField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(REPL_THROTTLED_BANDWIDTH))
			{
				buffer.Append(REPL_THROTTLED_BANDWIDTH);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.repl_throttled_bandwidthField!=null) ? this.repl_throttled_bandwidthField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(REPL_THROTTLED_BANDWIDTH_KBPS))
			{
				buffer.Append(REPL_THROTTLED_BANDWIDTH_KBPS);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.repl_throttled_bandwidth_kbpsField!=null) ? this.repl_throttled_bandwidth_kbpsField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(REPL_THROTTLE_LIST))
			{
				buffer.Append(REPL_THROTTLE_LIST);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.repl_throttle_listField != null ? this.repl_throttle_listField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VOLUME_MIGRATION_STATUS))
			{
				buffer.Append(VOLUME_MIGRATION_STATUS);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.volume_migration_statusField != null ? this.volume_migration_statusField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(ARRAY_UNASSIGN_MIGRATION_STATUS))
			{
				buffer.Append(ARRAY_UNASSIGN_MIGRATION_STATUS);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.array_unassign_migration_statusField != null ? this.array_unassign_migration_statusField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(DATA_REBALANCE_STATUS))
			{
				buffer.Append(DATA_REBALANCE_STATUS);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.data_rebalance_statusField != null ? this.data_rebalance_statusField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SCSI_VENDOR_ID))
			{
				buffer.Append(SCSI_VENDOR_ID);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.scsi_vendor_idField != null ? this.scsi_vendor_idField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(ENCRYPTION_CONFIG))
			{
				buffer.Append(ENCRYPTION_CONFIG);
				buffer.Append(StringConstants.STR_equal);
				// The nested settings object prints through NsEncryptionSettings.ToString,
				// whatever that type defines.
				buffer.Append(this.encryption_configField != null ? this.encryption_configField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(LAST_LOGIN))
			{
				buffer.Append(LAST_LOGIN);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.last_loginField != null ? this.last_loginField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(NUM_SNAPS))
			{
				buffer.Append(NUM_SNAPS);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.num_snapsField!=null) ? this.num_snapsField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(NUM_SNAPCOLLS))
			{
				buffer.Append(NUM_SNAPCOLLS);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.num_snapcollsField!=null) ? this.num_snapcollsField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(DATE))
			{
				buffer.Append(DATE);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.dateField!=null) ? this.dateField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(LOGIN_BANNER_MESSAGE))
			{
				buffer.Append(LOGIN_BANNER_MESSAGE);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.login_banner_messageField != null ? this.login_banner_messageField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(LOGIN_BANNER_AFTER_AUTH))
			{
				buffer.Append(LOGIN_BANNER_AFTER_AUTH);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.login_banner_after_authField!=null) ? this.login_banner_after_authField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(LOGIN_BANNER_RESET))
			{
				buffer.Append(LOGIN_BANNER_RESET);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.login_banner_resetField!=null) ? this.login_banner_resetField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SNAP_RETN_METER_HIGH))
			{
				buffer.Append(SNAP_RETN_METER_HIGH);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.snap_retn_meter_highField!=null) ? this.snap_retn_meter_highField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SNAP_RETN_METER_VERY_HIGH))
			{
				buffer.Append(SNAP_RETN_METER_VERY_HIGH);
				buffer.Append(StringConstants.STR_equal);
				// No separator follows this entry, as it is the last one the method appends.
				buffer.Append((this.snap_retn_meter_very_highField!=null) ? this.snap_retn_meter_very_highField.ToString() : StringConstants.STR_null);
			}
			// Returns the same builder it was given, so a caller can chain further appends.
			return buffer;
		}
	}
}
