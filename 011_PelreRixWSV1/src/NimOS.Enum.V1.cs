/*
 * Declares the string vocabularies of a web service's XML messages as .NET enums, one per field
 * type. Each member carries an XmlEnum name, and XmlSerializer writes and reads that name instead
 * of the member identifier. On read, the serializer matches the text exactly, case included,
 * against these names; text that matches no name makes deserialization throw. No member sets an
 * explicit value, so each takes its declaration position counting from zero, and that integer is
 * what casts, comparisons and binary formatting see. The enums share no state and need no call
 * order.
 */
using System;
using System.Xml.Serialization;
namespace PelreRix.WS.V1
{
	/// <summary>
	/// A field of this type that is never assigned holds 0, which is ADMIN_OFFLINE here, not
	/// UNKNOWN. By value alone, an unset field looks the same as a real admin-offline report.
	/// </summary>
	[Serializable]
	public enum NsPlatFcOperationalStatus
	{
		[XmlEnum(Name="plat_fc_operational_status_admin_offline")]
		PLAT_FC_OPERATIONAL_STATUS_ADMIN_OFFLINE,
		[XmlEnum(Name="plat_fc_operational_status_direct")]
		PLAT_FC_OPERATIONAL_STATUS_DIRECT,
		[XmlEnum(Name="plat_fc_operational_status_initializing")]
		PLAT_FC_OPERATIONAL_STATUS_INITIALIZING,
		[XmlEnum(Name="plat_fc_operational_status_configured")]
		PLAT_FC_OPERATIONAL_STATUS_CONFIGURED,
		[XmlEnum(Name="plat_fc_operational_status_fault")]
		PLAT_FC_OPERATIONAL_STATUS_FAULT,
		[XmlEnum(Name="plat_fc_operational_status_operational")]
		PLAT_FC_OPERATIONAL_STATUS_OPERATIONAL,
		[XmlEnum(Name="plat_fc_operational_status_unknown")]
		PLAT_FC_OPERATIONAL_STATUS_UNKNOWN,
		[XmlEnum(Name="plat_fc_operational_status_unconfigured")]
		PLAT_FC_OPERATIONAL_STATUS_UNCONFIGURED,
	}

	/// <summary>
	/// Members are not declared in speed order, so the integers don't rank speeds:
	/// LINK_SPEED_100000M is 0, LINK_SPEED_10M is 2 and LINK_SPEED_1000M is 5. A numeric test would
	/// therefore call 100000M smaller than 10M; ranking needs a mapping from member to rate.
	/// </summary>
	[Serializable]
	public enum NsPlatLinkSpeed
	{
		[XmlEnum(Name="link_speed_100000M")]
		LINK_SPEED_100000M,
		[XmlEnum(Name="link_speed_10000M")]
		LINK_SPEED_10000M,
		[XmlEnum(Name="link_speed_10M")]
		LINK_SPEED_10M,
		[XmlEnum(Name="link_speed_25000M")]
		LINK_SPEED_25000M,
		[XmlEnum(Name="link_speed_unknown")]
		LINK_SPEED_UNKNOWN,
		[XmlEnum(Name="link_speed_1000M")]
		LINK_SPEED_1000M,
		[XmlEnum(Name="link_speed_100M")]
		LINK_SPEED_100M,
	}

	/// <summary>
	/// The zero value, and so the default of an unset field, is LINK_STATUS_DOWN rather than
	/// LINK_STATUS_UNKNOWN.
	/// </summary>
	[Serializable]
	public enum NsPlatLinkStatus
	{
		[XmlEnum(Name="link_status_down")]
		LINK_STATUS_DOWN,
		[XmlEnum(Name="link_status_up")]
		LINK_STATUS_UP,
		[XmlEnum(Name="link_status_unknown")]
		LINK_STATUS_UNKNOWN,
	}

	[Serializable]
	public enum NsPlatNicType
	{
		[XmlEnum(Name="nic_type_unknown")]
		NIC_TYPE_UNKNOWN,
		[XmlEnum(Name="nic_type_tp")]
		NIC_TYPE_TP,
		[XmlEnum(Name="nic_type_sfp")]
		NIC_TYPE_SFP,
	}

	/// <summary>
	/// Only two members exist, so any other orientation text fails to deserialize instead of
	/// falling back to a default.
	/// </summary>
	[Serializable]
	public enum NsPlatOrientation
	{
		[XmlEnum(Name="right_to_left")]
		RIGHT_TO_LEFT,
		[XmlEnum(Name="left_to_right")]
		LEFT_TO_RIGHT,
	}

	/// <summary>
	/// The name "none" also appears in NsReplDirection and NsSmtpEncryptType. There is no clash,
	/// because the serializer resolves names only within the enum type of the field being read.
	/// </summary>
	[Serializable]
	public enum NsPoolMigrate
	{
		[XmlEnum(Name="in")]
		IN,
		[XmlEnum(Name="none")]
		NONE,
		[XmlEnum(Name="out")]
		OUT,
	}

	/// <summary>
	/// The zero value is PS_ALERTED, so an unset power-supply field reads as alerted, not unknown.
	/// </summary>
	[Serializable]
	public enum NsPowerSupplyStatus
	{
		[XmlEnum(Name="ps_alerted")]
		PS_ALERTED,
		[XmlEnum(Name="ps_okay")]
		PS_OKAY,
		[XmlEnum(Name="ps_failed")]
		PS_FAILED,
		[XmlEnum(Name="ps_unknown")]
		PS_UNKNOWN,
	}

	[Serializable]
	public enum NsProtectionPolicyType
	{
		[XmlEnum(Name="protection_template")]
		PROTECTION_TEMPLATE,
		[XmlEnum(Name="volume_collection")]
		VOLUME_COLLECTION,
	}


	[Serializable]
	public enum NsProtectionType
	{
		[XmlEnum(Name="unprotected")]
		UNPROTECTED,
		[XmlEnum(Name="remote")]
		REMOTE,
		[XmlEnum(Name="local")]
		LOCAL,
	}

	[Serializable]
	public enum NsReplDirection
	{
		[XmlEnum(Name="upstream")]
		UPSTREAM,
		[XmlEnum(Name="downstream")]
		DOWNSTREAM,
		[XmlEnum(Name="none")]
		NONE,
		[XmlEnum(Name="bi_directional")]
		BI_DIRECTIONAL,
	}

	[Serializable]
	public enum NsReplPriorityType
	{
		[XmlEnum(Name="normal")]
		NORMAL,
		[XmlEnum(Name="high")]
		HIGH,
	}

	/// <summary>
	/// The XML names are whole phrases with spaces and capitals, and matching is exact: "Idle"
	/// reads as IDLE while "idle" fails. Declaration order is not the order of a transfer, so the
	/// integer values say nothing about progress.
	/// </summary>
	[Serializable]
	public enum NsReplVolPartnerStatus
	{
		[XmlEnum(Name="Data transfer terminated")]
		DATA_TRANSFER_TERMINATED,
		[XmlEnum(Name="Initiating content based replication")]
		INITIATING_CONTENT_BASED_REPLICATION,
		[XmlEnum(Name="Content based replication complete")]
		CONTENT_BASED_REPLICATION_COMPLETE,
		[XmlEnum(Name="Data transfer complete")]
		DATA_TRANSFER_COMPLETE,
		[XmlEnum(Name="Creating snapshot on partner")]
		CREATING_SNAPSHOT_ON_PARTNER,
		[XmlEnum(Name="Synchronizing partner configuration")]
		SYNCHRONIZING_PARTNER_CONFIGURATION,
		[XmlEnum(Name="Data transfer in progress")]
		DATA_TRANSFER_IN_PROGRESS,
		[XmlEnum(Name="Idle")]
		IDLE,
		[XmlEnum(Name="Identifying common ancestry on partner")]
		IDENTIFYING_COMMON_ANCESTRY_ON_PARTNER,
		[XmlEnum(Name="Content based replication in progress")]
		CONTENT_BASED_REPLICATION_IN_PROGRESS,
		[XmlEnum(Name="Terminating data transfer")]
		TERMINATING_DATA_TRANSFER,
		[XmlEnum(Name="Paused")]
		PAUSED,
		[XmlEnum(Name="Initiating data transfer")]
		INITIATING_DATA_TRANSFER,
	}

	/// <summary>
	/// SYNCHRONOUS is 0, so it is the value an unset replication-type field carries.
	/// </summary>
	[Serializable]
	public enum NsReplicationType
	{
		[XmlEnum(Name="synchronous")]
		SYNCHRONOUS,
		[XmlEnum(Name="periodic_snapshot")]
		PERIODIC_SNAPSHOT,
	}

	[Serializable]
	public enum NsScheduleType
	{
		[XmlEnum(Name="external_trigger")]
		EXTERNAL_TRIGGER,
		[XmlEnum(Name="regular")]
		REGULAR,
	}

	/// <summary>
	/// These lowercase names differ from the capitalised ones in NsShelfSensorState, so the two
	/// enums cannot read each other's text.
	/// </summary>
	[Serializable]
	public enum NsSensorState
	{
		[XmlEnum(Name="sensor_ok")]
		SENSOR_OK,
		[XmlEnum(Name="sensor_alert_cond")]
		SENSOR_ALERT_COND,
		[XmlEnum(Name="sensor_missing")]
		SENSOR_MISSING,
		[XmlEnum(Name="sensor_reading_unavail")]
		SENSOR_READING_UNAVAIL,
		[XmlEnum(Name="sensor_failed")]
		SENSOR_FAILED,
	}

	/// <summary>
	/// The values are CRITICAL 0, WARNING 1, INFO 2 and NOTICE 3, so a numeric comparison follows
	/// this declaration order.
	/// </summary>
	[Serializable]
	public enum NsSeverityLevel
	{
		[XmlEnum(Name="critical")]
		CRITICAL,
		[XmlEnum(Name="warning")]
		WARNING,
		[XmlEnum(Name="info")]
		INFO,
		[XmlEnum(Name="notice")]
		NOTICE,
	}

	/// <summary>
	/// The zero value is HEAD_X9, not UNKNOWN. Inserting a member anywhere but at the end shifts
	/// the integer of every later member, which changes any stored or cast numbers.
	/// </summary>
	[Serializable]
	public enum NsShelfCtrlrModel
	{
		[XmlEnum(Name="head_x9")]
		HEAD_X9,
		[XmlEnum(Name="head_x8")]
		HEAD_X8,
		[XmlEnum(Name="head_gen5_2u")]
		HEAD_GEN5_2U,
		[XmlEnum(Name="es2_4u")]
		ES2_4U,
		[XmlEnum(Name="head_vmware")]
		HEAD_VMWARE,
		[XmlEnum(Name="es1_3u")]
		ES1_3U,
		[XmlEnum(Name="head_x9_2u")]
		HEAD_X9_2U,
		[XmlEnum(Name="head_x10")]
		HEAD_X10,
		[XmlEnum(Name="head_gen5")]
		HEAD_GEN5,
		[XmlEnum(Name="es3_4u")]
		ES3_4U,
		[XmlEnum(Name="unknown")]
		UNKNOWN,
	}

	[Serializable]
	public enum NsShelfCtrlrSide
	{
		[XmlEnum(Name="A")]
		A,
		[XmlEnum(Name="B")]
		B,
		[XmlEnum(Name="unknown")]
		UNKNOWN,
	}

	/// <summary>
	/// DISCOVERING, DISCONNECTED, VOID and FAULTY have the same names as in NsShelfState but not
	/// all the same integers: FAULTY is 4 here and 5 there. An integer cast between the two enums
	/// changes meaning.
	/// </summary>
	[Serializable]
	public enum NsShelfHwState
	{
		[XmlEnum(Name="discovering")]
		DISCOVERING,
		[XmlEnum(Name="disconnected")]
		DISCONNECTED,
		[XmlEnum(Name="void")]
		VOID,
		[XmlEnum(Name="ready")]
		READY,
		[XmlEnum(Name="faulty")]
		FAULTY,
	}

	[Serializable]
	public enum NsShelfPortStatus
	{
		[XmlEnum(Name="connected")]
		CONNECTED,
		[XmlEnum(Name="disconnected")]
		DISCONNECTED,
		[XmlEnum(Name="disabled")]
		DISABLED,
		[XmlEnum(Name="unknown")]
		UNKNOWN,
	}

	[Serializable]
	public enum NsShelfPortType
	{
		[XmlEnum(Name="upstream")]
		UPSTREAM,
		[XmlEnum(Name="downstream")]
		DOWNSTREAM,
		[XmlEnum(Name="unknown")]
		UNKNOWN,
	}

	/// <summary>
	/// The names are capitalised, so "OK" is accepted and "ok" is rejected.
	/// </summary>
	[Serializable]
	public enum NsShelfSensorState
	{
		[XmlEnum(Name="Missing")]
		MISSING,
		[XmlEnum(Name="Failed")]
		FAILED,
		[XmlEnum(Name="OK")]
		OK,
		[XmlEnum(Name="Alerted")]
		ALERTED,
	}

	/// <summary>
	/// "power supply" contains a space, which must appear in the XML as written.
	/// </summary>
	[Serializable]
	public enum NsShelfSensorType
	{
		[XmlEnum(Name="fan")]
		FAN,
		[XmlEnum(Name="nvram")]
		NVRAM,
		[XmlEnum(Name="temperature")]
		TEMPERATURE,
		[XmlEnum(Name="power supply")]
		POWER_SUPPLY,
	}

	/// <summary>
	/// This enum and NsShelfSesMasterSwState share the texts "not master", "master" and "unknown"
	/// but give them different integers: MASTER is 3 here and 4 there.
	/// </summary>
	[Serializable]
	public enum NsShelfSesMasterHwState
	{
		[XmlEnum(Name="not master")]
		NOT_MASTER,
		[XmlEnum(Name="failed")]
		FAILED,
		[XmlEnum(Name="unknown")]
		UNKNOWN,
		[XmlEnum(Name="master")]
		MASTER,
	}

	[Serializable]
	public enum NsShelfSesMasterSwState
	{
		[XmlEnum(Name="want master")]
		WANT_MASTER,
		[XmlEnum(Name="release master")]
		RELEASE_MASTER,
		[XmlEnum(Name="not master")]
		NOT_MASTER,
		[XmlEnum(Name="unknown")]
		UNKNOWN,
		[XmlEnum(Name="master")]
		MASTER,
	}

	[Serializable]
	public enum NsShelfState
	{
		[XmlEnum(Name="discovering")]
		DISCOVERING,
		[XmlEnum(Name="disconnected")]
		DISCONNECTED,
		[XmlEnum(Name="void")]
		VOID,
		[XmlEnum(Name="available")]
		AVAILABLE,
		[XmlEnum(Name="online")]
		ONLINE,
		[XmlEnum(Name="faulty")]
		FAULTY,
		[XmlEnum(Name="foreign")]
		FOREIGN,
		[XmlEnum(Name="unknown")]
		UNKNOWN,
	}

	[Serializable]
	public enum NsShelfSwState
	{
		[XmlEnum(Name="available")]
		AVAILABLE,
		[XmlEnum(Name="online")]
		ONLINE,
		[XmlEnum(Name="foreign")]
		FOREIGN,
		[XmlEnum(Name="unknown")]
		UNKNOWN,
	}

	/// <summary>
	/// The names mix capitals and spaces, and UNKNOWN_SHELF_SOFTWARE_TYPE is not the zero value;
	/// DISK_SHELF is.
	/// </summary>
	[Serializable]
	public enum NsShelfSwType
	{
		[XmlEnum(Name="Disk Shelf")]
		DISK_SHELF,
		[XmlEnum(Name="unknown shelf software type")]
		UNKNOWN_SHELF_SOFTWARE_TYPE,
		[XmlEnum(Name="All Flash Shelf")]
		ALL_FLASH_SHELF,
		[XmlEnum(Name="Head Shelf")]
		HEAD_SHELF,
	}

	[Serializable]
	public enum NsSmtpEncryptType
	{
		[XmlEnum(Name="starttls")]
		STARTTLS,
		[XmlEnum(Name="none")]
		NONE,
		[XmlEnum(Name="ssl")]
		SSL,
	}

	[Serializable]
	public enum NsSnapReplStatus
	{
		[XmlEnum(Name="fail")]
		FAIL,
		[XmlEnum(Name="in_progress")]
		IN_PROGRESS,
		[XmlEnum(Name="pending")]
		PENDING,
		[XmlEnum(Name="complete")]
		COMPLETE,
	}

	[Serializable]
	public enum NsSnapStatus
	{
		[XmlEnum(Name="okay")]
		OKAY,
		[XmlEnum(Name="deleted")]
		DELETED,
		[XmlEnum(Name="deferred_delete")]
		DEFERRED_DELETE,
		[XmlEnum(Name="failed_delete")]
		FAILED_DELETE,
		[XmlEnum(Name="force_delete")]
		FORCE_DELETE,
		[XmlEnum(Name="create_retry")]
		CREATE_RETRY,
		[XmlEnum(Name="invalid")]
		INVALID,
		[XmlEnum(Name="creating")]
		CREATING,
	}

	/// <summary>
	/// This enum shares its first four members, with the same integers 0 to 3, with NsVolStatus.
	/// Value 4, however, is INVALID here and ONLINE there, so casting one enum to the other turns
	/// an invalid policy into an online volume.
	/// </summary>
	[Serializable]
	public enum NsSpacePolicy
	{
		[XmlEnum(Name="offline")]
		OFFLINE,
		[XmlEnum(Name="login_only")]
		LOGIN_ONLY,
		[XmlEnum(Name="non_writable")]
		NON_WRITABLE,
		[XmlEnum(Name="read_only")]
		READ_ONLY,
		[XmlEnum(Name="invalid")]
		INVALID,
	}

	[Serializable]
	public enum NsSpaceUsageLevel
	{
		[XmlEnum(Name="normal")]
		NORMAL,
		[XmlEnum(Name="critical")]
		CRITICAL,
		[XmlEnum(Name="warning")]
		WARNING,
	}

	[Serializable]
	public enum NsSubnetType
	{
		[XmlEnum(Name="mgmt")]
		MGMT,
		[XmlEnum(Name="unconfigured")]
		UNCONFIGURED,
		[XmlEnum(Name="data")]
		DATA,
		[XmlEnum(Name="mgmt_data")]
		MGMT_DATA,
		[XmlEnum(Name="invalid")]
		INVALID,
	}

	/// <summary>
	/// Only one member exists, so an unset field already equals CIPHERTEXT, and any other mode text
	/// fails to deserialize.
	/// </summary>
	[Serializable]
	public enum NsSupportPasswordMode
	{
		[XmlEnum(Name="ciphertext")]
		CIPHERTEXT,
	}

	[Serializable]
	public enum NsSynchronousReplicationState
	{
		[XmlEnum(Name="in_sync")]
		IN_SYNC,
		[XmlEnum(Name="not_applicable")]
		NOT_APPLICABLE,
		[XmlEnum(Name="out_of_sync")]
		OUT_OF_SYNC,
		[XmlEnum(Name="unknown")]
		UNKNOWN,
	}

	[Serializable]
	public enum NsSynchronousReplicationType
	{
		[XmlEnum(Name="soft_available")]
		SOFT_AVAILABLE,
		[XmlEnum(Name="not_applicable")]
		NOT_APPLICABLE,
	}

	[Serializable]
	public enum NsTargetScope
	{
		[XmlEnum(Name="volume")]
		VOLUME,
		[XmlEnum(Name="group")]
		GROUP,
	}

	[Serializable]
	public enum NsTemperatureStatus
	{
		[XmlEnum(Name="temperature_unknown")]
		TEMPERATURE_UNKNOWN,
		[XmlEnum(Name="temperature_alerted")]
		TEMPERATURE_ALERTED,
		[XmlEnum(Name="temperature_okay")]
		TEMPERATURE_OKAY,
		[XmlEnum(Name="temperature_fail")]
		TEMPERATURE_FAIL,
	}

	/// <summary>
	/// The values are NOTE 0, WARN 1, CRITICAL 2, ERROR 3 and INFO 4, so ERROR is numerically above
	/// CRITICAL and INFO above both.
	/// </summary>
	[Serializable]
	public enum NsTraceLevel
	{
		[XmlEnum(Name="note")]
		NOTE,
		[XmlEnum(Name="warn")]
		WARN,
		[XmlEnum(Name="critical")]
		CRITICAL,
		[XmlEnum(Name="error")]
		ERROR,
		[XmlEnum(Name="info")]
		INFO,
	}

	/// <summary>
	/// The zero value is NORMAL, so an unset update-state field reads as normal, not as invalid or
	/// failed.
	/// </summary>
	[Serializable]
	public enum NsUpdateState
	{
		[XmlEnum(Name="normal")]
		NORMAL,
		[XmlEnum(Name="paused")]
		PAUSED,
		[XmlEnum(Name="updating")]
		UPDATING,
		[XmlEnum(Name="invalid")]
		INVALID,
		[XmlEnum(Name="timed_out")]
		TIMED_OUT,
		[XmlEnum(Name="failed")]
		FAILED,
	}

	[Serializable]
	public enum NsUserRoles
	{
		[XmlEnum(Name="administrator")]
		ADMINISTRATOR,
		[XmlEnum(Name="guest")]
		GUEST,
		[XmlEnum(Name="operator")]
		OPERATOR,
		[XmlEnum(Name="poweruser")]
		POWERUSER,
	}

	[Serializable]
	public enum NsVolStatus
	{
		[XmlEnum(Name="offline")]
		OFFLINE,
		[XmlEnum(Name="login_only")]
		LOGIN_ONLY,
		[XmlEnum(Name="non_writable")]
		NON_WRITABLE,
		[XmlEnum(Name="read_only")]
		READ_ONLY,
		[XmlEnum(Name="online")]
		ONLINE,
	}

	/// <summary>
	/// Each member joins a replication kind and a direction in one name, and the integers do not
	/// group them: upstream synchronous is 1 and upstream periodic is 4.
	/// </summary>
	[Serializable]
	public enum NsVolumeReplicationRole
	{
		[XmlEnum(Name="periodic_snapshot_downstream")]
		PERIODIC_SNAPSHOT_DOWNSTREAM,
		[XmlEnum(Name="synchronous_upstream")]
		SYNCHRONOUS_UPSTREAM,
		[XmlEnum(Name="synchronous_downstream")]
		SYNCHRONOUS_DOWNSTREAM,
		[XmlEnum(Name="no_replication")]
		NO_REPLICATION,
		[XmlEnum(Name="periodic_snapshot_upstream")]
		PERIODIC_SNAPSHOT_UPSTREAM,
	}

	/// <summary>
	/// The zero value is FABRIC, so a missing alias-source value is indistinguishable from a
	/// fabric-supplied one.
	/// </summary>
	[Serializable]
	public enum SmFcInitiatorAliasSource
	{
		[XmlEnum(Name="fabric")]
		FABRIC,
		[XmlEnum(Name="invalid")]
		INVALID,
		[XmlEnum(Name="user")]
		USER,
	}

}
