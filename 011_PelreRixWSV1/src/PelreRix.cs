using System;
using System.Web;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Xml.Schema;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;


namespace PelreRix.WS.V1
{
    /// <remarks/>
    [System.Serializable]
    public enum NsEulaFormat {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("html")]
        HTML,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("text")]
        TEXT,
    }

    /// <remarks/>
    [System.Serializable]
    public enum NsEulaLocale {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("en")]
        EN,
    }

    /// <remarks/>
    [System.Serializable]
    public enum NsEulaPhase {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("software")]
        SOFTWARE,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("setup")]
        SETUP,
    }

    /// <remarks/>
    [System.Serializable]
    public enum NsEventCategory {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("replication")]
        REPLICATION,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("volume")]
        VOLUME,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("security")]
        SECURITY,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("test")]
        TEST,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("configuration")]
        CONFIGURATION,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("service")]
        SERVICE,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("update")]
        UPDATE,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("array_upgrade")]
        ARRAY_UPGRADE,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("unknown")]
        UNKNOWN,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("hardware")]
        HARDWARE,
    }

    /// <remarks/>
    [System.Serializable]
    public enum NsEventTargetType {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("anon")]
        ANON,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("controller")]
        CONTROLLER,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("test")]
        TEST,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("protection_set")]
        PROTECTION_SET,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("pool")]
        POOL,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("nic")]
        NIC,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("shelf")]
        SHELF,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("volume")]
        VOLUME,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("disk")]
        DISK,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("fan")]
        FAN,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("iscsi")]
        ISCSI,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("nvram")]
        NVRAM,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("power_supply")]
        POWER_SUPPLY,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("partner")]
        PARTNER,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("array")]
        ARRAY,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("service")]
        SERVICE,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("temperature")]
        TEMPERATURE,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ntb")]
        NTB,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("fc")]
        FC,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("initiator_group")]
        INITIATOR_GROUP,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("raid")]
        RAID,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("group")]
        GROUP,
    }

    /// <remarks/>
    [System.Serializable]
    public enum NsEventTargetTypeOrAll {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("all")]
        ALL,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("anon")]
        ANON,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("controller")]
        CONTROLLER,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("test")]
        TEST,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("protection_set")]
        PROTECTION_SET,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("pool")]
        POOL,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("nic")]
        NIC,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("shelf")]
        SHELF,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("volume")]
        VOLUME,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("disk")]
        DISK,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("fan")]
        FAN,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("iscsi")]
        ISCSI,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("nvram")]
        NVRAM,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("power_supply")]
        POWER_SUPPLY,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("partner")]
        PARTNER,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("array")]
        ARRAY,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("service")]
        SERVICE,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("temperature")]
        TEMPERATURE,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ntb")]
        NTB,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("fc")]
        FC,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("initiator_group")]
        INITIATOR_GROUP,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("raid")]
        RAID,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("group")]
        GROUP,
    }

    /// <remarks/>
    [System.Serializable]
    public enum NsFanStatus {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("fan_failed")]
        FAN_FAILED,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("fan_okay")]
        FAN_OKAY,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("fan_alerted")]
        FAN_ALERTED,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("fan_unknown")]
        FAN_UNKNOWN,
    }

    /// <remarks/>
    [System.Serializable]
    public enum NsFolderAgentType {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("smis")]
        SMIS,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("vvol")]
        VVOL,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("openstack")]
        OPENSTACK,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("none")]
        NONE,
    }

    /// <remarks/>
    [System.Serializable]
    public enum NsGroupFailoverMode {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Manual")]
        MANUAL,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Automatic")]
        AUTOMATIC,
    }

    /// <remarks/>
    [System.Serializable]
    public enum NsGroupHAStatus {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("in_sync")]
        IN_SYNC,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("remove_in_progress")]
        REMOVE_IN_PROGRESS,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("yet_to_setup")]
        YET_TO_SETUP,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("unsetup_in_progress")]
        UNSETUP_IN_PROGRESS,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("setup_in_progress")]
        SETUP_IN_PROGRESS,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("out_of_sync")]
        OUT_OF_SYNC,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("add_in_progress")]
        ADD_IN_PROGRESS,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("setup_failed")]
        SETUP_FAILED,
    }

    /// <remarks/>
    [System.Serializable]
    public enum NsHCIConfigType {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("cluster")]
        CLUSTER,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("node")]
        NODE,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("block")]
        BLOCK,
    }

    /// <remarks/>
    [System.Serializable]
    public enum NsHcfContext {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("all")]
        ALL,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("failover")]
        FAILOVER,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("sw_update")]
        SW_UPDATE,
    }

    /// <remarks/>
    [System.Serializable]
    public enum NsHcfScope {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("controller")]
        CONTROLLER,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("array")]
        ARRAY,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("group")]
        GROUP,
    }

    /// <remarks/>
    [System.Serializable]
    public enum NsJobResult {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("failed")]
        FAILED,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("partial")]
        PARTIAL,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("unknown")]
        UNKNOWN,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("succeeded")]
        SUCCEEDED,
    }

    /// <remarks/>
    [System.Serializable]
    public enum NsJobStatus {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("canceled")]
        CANCELED,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("pending")]
        PENDING,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("inprogress")]
        INPROGRESS,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("done")]
        DONE,
    }

    /// <remarks/>
    [System.Serializable]
    public enum NsJobType {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("bulk_child")]
        BULK_CHILD,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("bulk_parent")]
        BULK_PARENT,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("simple")]
        SIMPLE,
    }

    /// <remarks/>
    [System.Serializable]
    public enum NsKmipProtocol {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("KMIP1_1")]
        KMIP1_1,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("KMIP1_2")]
        KMIP1_2,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("KMIP1_0")]
        KMIP1_0,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("KMIP1_3")]
        KMIP1_3,
    }

    /// <remarks/>
    [System.Serializable]
    public enum NsLdapSchemaType {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("OpenLDAP")]
        OPENLDAP,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AD")]
        AD,
    }

    /// <remarks/>
    [System.Serializable]
    public enum NsMergeState {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("dest_db_done")]
        DEST_DB_DONE,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("dest_db")]
        DEST_DB,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("dest_reassigned")]
        DEST_REASSIGNED,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("src_quiesced")]
        SRC_QUIESCED,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("none")]
        NONE,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("dest_relinquish")]
        DEST_RELINQUISH,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("src_reassigned")]
        SRC_REASSIGNED,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("dest_start")]
        DEST_START,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("src_start")]
        SRC_START,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("src_quiesce_failed")]
        SRC_QUIESCE_FAILED,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("dest_merge_validation")]
        DEST_MERGE_VALIDATION,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("src_reassign_failed")]
        SRC_REASSIGN_FAILED,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("dest_db_failed")]
        DEST_DB_FAILED,
    }

    /// <remarks/>
    [System.Serializable]
    public enum NsNetConfigName {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("backup")]
        BACKUP,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("draft")]
        DRAFT,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("active")]
        ACTIVE,
    }

    /// <remarks/>
    [System.Serializable]
    public enum NsNetConfigRole {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("backup")]
        BACKUP,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("draft")]
        DRAFT,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("active")]
        ACTIVE,
    }

    /// <remarks/>
    [System.Serializable]
    public enum NsNetZoneType {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("single")]
        SINGLE,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("evenodd")]
        EVENODD,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("bisect")]
        BISECT,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("none")]
        NONE,
    }

    /// <remarks/>
    [System.Serializable]
    public enum NsNotificationType {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("alerts")]
        ALERTS,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("auditlogs")]
        AUDITLOGS,
    }

    /// <remarks/>
    [System.Serializable]
    public enum NsObjectType {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("array_netconfig")]
        ARRAY_NETCONFIG,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("user_policy")]
        USER_POLICY,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("subnet")]
        SUBNET,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("encrypt_key")]
        ENCRYPT_KEY,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("initiator")]
        INITIATOR,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("keymanager")]
        KEYMANAGER,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("nic")]
        NIC,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("branch")]
        BRANCH,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("fc_target_port_group")]
        FC_TARGET_PORT_GROUP,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("prottmpl")]
        PROTTMPL,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("protpol")]
        PROTPOL,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("sshkey")]
        SSHKEY,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("fc_interface_collection")]
        FC_INTERFACE_COLLECTION,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("volcoll")]
        VOLCOLL,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("initiatorgrp_subnet")]
        INITIATORGRP_SUBNET,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("pe_acl")]
        PE_ACL,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("vvol_acl")]
        VVOL_ACL,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("chapuser")]
        CHAPUSER,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("events")]
        EVENTS,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("application_server")]
        APPLICATION_SERVER,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("group")]
        GROUP,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("pool")]
        POOL,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("vvol")]
        VVOL,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("active_directory")]
        ACTIVE_DIRECTORY,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("shelf")]
        SHELF,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("disk")]
        DISK,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("route")]
        ROUTE,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("folder")]
        FOLDER,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ip address")]
        IP_ADDRESS,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("fc")]
        FC,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("support")]
        SUPPORT,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("snapshot")]
        SNAPSHOT,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("throttle")]
        THROTTLE,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("role")]
        ROLE,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("snapcoll")]
        SNAPCOLL,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("session")]
        SESSION,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("async_job")]
        ASYNC_JOB,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("initiatorgrp")]
        INITIATORGRP,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("perfpolicy")]
        PERFPOLICY,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("privilege")]
        PRIVILEGE,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("syslog")]
        SYSLOG,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("user group")]
        USER_GROUP,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("protsched")]
        PROTSCHED,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("netconfig")]
        NETCONFIG,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("vol")]
        VOL,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("fc_initiator_alias")]
        FC_INITIATOR_ALIAS,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("array")]
        ARRAY,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("alarm")]
        ALARM,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("fc_port")]
        FC_PORT,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("protocol_endpoint")]
        PROTOCOL_ENDPOINT,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("folset")]
        FOLSET,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("audit_log")]
        AUDIT_LOG,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("hc_cluster_config")]
        HC_CLUSTER_CONFIG,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("encrypt_config")]
        ENCRYPT_CONFIG,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("witness")]
        WITNESS,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("partner")]
        PARTNER,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("snapshot_lun")]
        SNAPSHOT_LUN,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("event_dipatcher")]
        EVENT_DIPATCHER,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("volacl")]
        VOLACL,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("user")]
        USER,
    }

    /// <remarks/>
    [System.Serializable]
    public enum NsOfflineReason {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("replica")]
        REPLICA,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("recovery")]
        RECOVERY,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("nvram_loss_recovery")]
        NVRAM_LOSS_RECOVERY,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("serial_number_collision")]
        SERIAL_NUMBER_COLLISION,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("encryption_key_deleted")]
        ENCRYPTION_KEY_DELETED,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("over_volume_usage_limit")]
        OVER_VOLUME_USAGE_LIMIT,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("over_folder_overdraft_limit")]
        OVER_FOLDER_OVERDRAFT_LIMIT,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("cache_unpin_in_progress")]
        CACHE_UNPIN_IN_PROGRESS,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("vvol_unbind")]
        VVOL_UNBIND,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("over_volume_limit")]
        OVER_VOLUME_LIMIT,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("over_snapshot_limit")]
        OVER_SNAPSHOT_LIMIT,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("encryption_inactive")]
        ENCRYPTION_INACTIVE,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("pool_free_space_exhausted")]
        POOL_FREE_SPACE_EXHAUSTED,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("srep_unconfigured")]
        SREP_UNCONFIGURED,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("user")]
        USER,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("over_volume_reserve")]
        OVER_VOLUME_RESERVE,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("over_snapshot_reserve")]
        OVER_SNAPSHOT_RESERVE,
    }

    /// <remarks/>
    [System.Serializable]
    public enum NsOnlineStatus {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("offline")]
        OFFLINE,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("online")]
        ONLINE,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("partial")]
        PARTIAL,
    }

    /// <remarks/>
    [System.Serializable]
    public enum NsOperationStatus {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("inprogress")]
        INPROGRESS,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("failed")]
        FAILED,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("unknown")]
        UNKNOWN,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("succeeded")]
        SUCCEEDED,
    }

    /// <remarks/>
    [System.Serializable]
    public enum NsOperationType {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("create_initiator_grp")]
        CREATE_INITIATOR_GRP,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("volume_collections_handover")]
        VOLUME_COLLECTIONS_HANDOVER,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("folders_delete")]
        FOLDERS_DELETE,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("snapshots_delete")]
        SNAPSHOTS_DELETE,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("add_vol_acl")]
        ADD_VOL_ACL,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("alarms_update")]
        ALARMS_UPDATE,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("alarms_acknowledge")]
        ALARMS_ACKNOWLEDGE,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("edit_initiator_grp")]
        EDIT_INITIATOR_GRP,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("volume_collections_demote")]
        VOLUME_COLLECTIONS_DEMOTE,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("volumes_bulk_delete")]
        VOLUMES_BULK_DELETE,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("edit_folder")]
        EDIT_FOLDER,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("remove_snapshot")]
        REMOVE_SNAPSHOT,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("volume_collections_bulk_handover")]
        VOLUME_COLLECTIONS_BULK_HANDOVER,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("volumes_delete")]
        VOLUMES_DELETE,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("add_fc_vol_acl")]
        ADD_FC_VOL_ACL,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("snapshot_collections_delete")]
        SNAPSHOT_COLLECTIONS_DELETE,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("add_initiator")]
        ADD_INITIATOR,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("edit_snap")]
        EDIT_SNAP,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("alarms_unacknowledge")]
        ALARMS_UNACKNOWLEDGE,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("alarms_bulk_unacknowledge")]
        ALARMS_BULK_UNACKNOWLEDGE,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("snap_volcoll")]
        SNAP_VOLCOLL,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("edit_vol")]
        EDIT_VOL,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("volume_collections_bulk_demote")]
        VOLUME_COLLECTIONS_BULK_DEMOTE,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("alarms_bulk_acknowledge")]
        ALARMS_BULK_ACKNOWLEDGE,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("snapshots_bulk_delete")]
        SNAPSHOTS_BULK_DELETE,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("folders_bulk_delete")]
        FOLDERS_BULK_DELETE,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("volume_collections_bulk_promote")]
        VOLUME_COLLECTIONS_BULK_PROMOTE,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("volumes_bulk_update")]
        VOLUMES_BULK_UPDATE,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("snap_vol")]
        SNAP_VOL,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("remove_vol_acl")]
        REMOVE_VOL_ACL,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("volumes_update")]
        VOLUMES_UPDATE,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("alarms_bulk_update")]
        ALARMS_BULK_UPDATE,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("delete_initiator_grp")]
        DELETE_INITIATOR_GRP,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("snapshots_bulk_create")]
        SNAPSHOTS_BULK_CREATE,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("snapshot_collections_bulk_delete")]
        SNAPSHOT_COLLECTIONS_BULK_DELETE,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("snapshots_create")]
        SNAPSHOTS_CREATE,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("volume_collections_promote")]
        VOLUME_COLLECTIONS_PROMOTE,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("remove_initiator")]
        REMOVE_INITIATOR,
    }

    /// <remarks/>
    [System.Serializable]
    public enum NsPEOpStateType {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("normal")]
        NORMAL,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("deprecated")]
        DEPRECATED,
    }

    /// <remarks/>
    [System.Serializable]
    public enum NsPartnerCfgSyncStatus {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("N/A")]
        N_A,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("No")]
        NO,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Yes")]
        YES,
    }

    /// <remarks/>
    [System.Serializable]
    public enum NsPartnerType {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("tunnel_endpoint")]
        TUNNEL_ENDPOINT,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("pool")]
        POOL,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("tunnel_initiator")]
        TUNNEL_INITIATOR,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("group")]
        GROUP,
    }

    /// <remarks/>
    [System.Serializable]
    public enum NsPeriodUnit {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("hours")]
        HOURS,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("weeks")]
        WEEKS,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("minutes")]
        MINUTES,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("days")]
        DAYS,
    }

    /// <remarks/>
    [System.Serializable]
    public enum NsPlatFcLinkSpeed {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("plat_fc_link_speed_32G")]
        PLAT_FC_LINK_SPEED_32G,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("plat_fc_link_speed_10G")]
        PLAT_FC_LINK_SPEED_10G,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("plat_fc_link_speed_2G")]
        PLAT_FC_LINK_SPEED_2G,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("plat_fc_link_speed_unknown")]
        PLAT_FC_LINK_SPEED_UNKNOWN,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("plat_fc_link_speed_16G")]
        PLAT_FC_LINK_SPEED_16G,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("plat_fc_link_speed_8G")]
        PLAT_FC_LINK_SPEED_8G,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("plat_fc_link_speed_4G")]
        PLAT_FC_LINK_SPEED_4G,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("plat_fc_link_speed_40G")]
        PLAT_FC_LINK_SPEED_40G,
    }

    /// <remarks/>
    [System.Serializable]
    public enum NsPlatFcLinkStatus {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("plat_fc_link_status_reset")]
        PLAT_FC_LINK_STATUS_RESET,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("plat_fc_link_status_down")]
        PLAT_FC_LINK_STATUS_DOWN,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("plat_fc_link_status_up")]
        PLAT_FC_LINK_STATUS_UP,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("plat_fc_link_status_error")]
        PLAT_FC_LINK_STATUS_ERROR,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("plat_fc_link_status_unknown")]
        PLAT_FC_LINK_STATUS_UNKNOWN,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("plat_fc_link_status_not_connected")]
        PLAT_FC_LINK_STATUS_NOT_CONNECTED,
    }
}
