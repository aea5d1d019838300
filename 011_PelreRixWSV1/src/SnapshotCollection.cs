/*
 * Defines a snapshot-collection record that keeps each of its 39 values in a protected backing
 * field, paired with a string key constant. That key names the value's XML element, its
 * populated-state lookup and its label in text output. Every public getter first asks the base
 * class whether its key is populated and throws MissingFieldException if not. Every setter first
 * asks whether the object is immutable and throws ImmutableObjectException if so. The full
 * constructor, Equals, GetHashCode and ToString work on the backing fields directly and never pass
 * through those guards; of these four, only ToString consults the populated state, and only to
 * pick which keys to print.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

namespace PelreRix.WS.V1
{
	/// <summary>
	/// Marked Serializable, so runtime serializers that honor the attribute copy the protected
	/// fields, list references included, without going through the guarded properties.
	/// XmlSerializer instead works through the public properties, so writing an instance calls
	/// every getter, and any key not reported as populated surfaces the getter's
	/// MissingFieldException during the write. The public parameterless constructor is what
	/// XmlSerializer needs to create instances.
	/// </summary>
	[Serializable]
	public class SnapshotCollection : GroupMgmtObject
	{

		/* ------------------ GENERATED Properties ------------------ */
		protected String idField; 
		/// <summary>
		/// Reference-typed fields such as this one use null as their unset value, and the
		/// value-typed fields below are declared nullable so they can hold null too. Whether a
		/// field is null is a separate question from whether its key is reported populated.
		/// </summary>
		protected String nameField; 
		protected String descriptionField; 
		protected String volcoll_nameField; 
		protected String volcoll_idField; 
		protected String origin_nameField; 
		protected Boolean? is_replicaField; 
		protected String srep_owner_nameField; 
		protected String srep_owner_idField; 
		protected String peer_snapcoll_idField; 
		protected Int64? num_snapsField; 
		protected Boolean? is_completeField; 
		protected Boolean? is_manualField; 
		protected Boolean? is_external_triggerField; 
		protected Boolean? is_unmanagedField; 
		protected Boolean? is_manually_managedField; 
		/// <summary>
		/// A nullable enum field starts as null rather than the enum's zero member, so an
		/// unassigned status is distinguishable from any defined status.
		/// </summary>
		protected NsSnapReplStatus? repl_statusField; 
		protected Int64? repl_start_timeField; 
		protected Int64? repl_complete_timeField; 
		protected Int64? repl_bytes_transferredField; 
		protected Int64? creation_timeField; 
		protected Int64? last_modifiedField; 
		protected NsOnlineStatus? online_statusField; 
		/// <summary>
		/// The three List fields hold whatever reference the constructor or setter was given;
		/// nothing in this class copies them, so the caller and this object share the same list.
		/// </summary>
		protected List<NsVolumeSnapshotAttribute> vol_snap_attr_listField; 
		protected List<NsSnapshotFromSnapshotCollections> snapshots_listField; 
		protected Boolean? replicateField; 
		protected String replicate_toField; 
		protected Boolean? start_onlineField; 
		protected Boolean? allow_writesField; 
		protected Boolean? disable_appsyncField; 
		protected Boolean? snap_verifyField; 
		protected Boolean? skip_db_consistency_checkField; 
		protected String sched_idField; 
		protected String sched_nameField; 
		protected Boolean? invoke_on_upstream_partnerField; 
		protected NsAgentType? agent_typeField; 
		protected Int64? expiry_afterField; 
		protected List<NsKeyValue> metadataField; 
		protected Boolean? forceField; 
		/// <summary>
		/// Each key string equals the ElementName on the matching property's XmlElement attribute,
		/// and the same string is the IsPopulated lookup key, the MissingFieldException message and
		/// the label appendFields writes. Renaming one constant changes all of those uses together
		/// but leaves the attribute text, so the two must be edited in step.
		/// </summary>
		public static readonly String ID = "id"; 
		public static readonly String NAME = "name"; 
		public static readonly String DESCRIPTION = "description"; 
		public static readonly String VOLCOLL_NAME = "volcoll_name"; 
		public static readonly String VOLCOLL_ID = "volcoll_id"; 
		public static readonly String ORIGIN_NAME = "origin_name"; 
		public static readonly String IS_REPLICA = "is_replica"; 
		public static readonly String SREP_OWNER_NAME = "srep_owner_name"; 
		public static readonly String SREP_OWNER_ID = "srep_owner_id"; 
		public static readonly String PEER_SNAPCOLL_ID = "peer_snapcoll_id"; 
		public static readonly String NUM_SNAPS = "num_snaps"; 
		public static readonly String IS_COMPLETE = "is_complete"; 
		public static readonly String IS_MANUAL = "is_manual"; 
		public static readonly String IS_EXTERNAL_TRIGGER = "is_external_trigger"; 
		public static readonly String IS_UNMANAGED = "is_unmanaged"; 
		public static readonly String IS_MANUALLY_MANAGED = "is_manually_managed"; 
		public static readonly String REPL_STATUS = "repl_status"; 
		public static readonly String REPL_START_TIME = "repl_start_time"; 
		public static readonly String REPL_COMPLETE_TIME = "repl_complete_time"; 
		public static readonly String REPL_BYTES_TRANSFERRED = "repl_bytes_transferred"; 
		public static readonly String CREATION_TIME = "creation_time"; 
		public static readonly String LAST_MODIFIED = "last_modified"; 
		public static readonly String ONLINE_STATUS = "online_status"; 
		public static readonly String VOL_SNAP_ATTR_LIST = "vol_snap_attr_list"; 
		public static readonly String SNAPSHOTS_LIST = "snapshots_list"; 
		public static readonly String REPLICATE = "replicate"; 
		public static readonly String REPLICATE_TO = "replicate_to"; 
		public static readonly String START_ONLINE = "start_online"; 
		public static readonly String ALLOW_WRITES = "allow_writes"; 
		public static readonly String DISABLE_APPSYNC = "disable_appsync"; 
		public static readonly String SNAP_VERIFY = "snap_verify"; 
		public static readonly String SKIP_DB_CONSISTENCY_CHECK = "skip_db_consistency_check"; 
		public static readonly String SCHED_ID = "sched_id"; 
		public static readonly String SCHED_NAME = "sched_name"; 
		public static readonly String INVOKE_ON_UPSTREAM_PARTNER = "invoke_on_upstream_partner"; 
		public static readonly String AGENT_TYPE = "agent_type"; 
		public static readonly String EXPIRY_AFTER = "expiry_after"; 
		public static readonly String METADATA = "metadata"; 
		public static readonly String FORCE = "force"; 
		/// <summary>
		/// Order values run from 0 to 38 without gaps, in declaration order. Once XmlSerializer
		/// sees Order on one element member, it requires Order on each element member of the class,
		/// so a new property needs its own unused value. IsNullable=true writes a null value as an
		/// element marked xsi:nil instead of omitting it.
		/// </summary>
		[XmlElement( ElementName="id", IsNullable=true, Order=0 )]
		public String Id
		{
			get
			{
				// The populated check comes before the field read, so an unpopulated key throws
				// even when the backing field already holds a value, for example one passed to the
				// full constructor.
				if ( !IsPopulated(ID) )
				{
					// The key string becomes the exception message, which tells the caller which
					// field was asked for.
					throw new MissingFieldException(ID);
				}
				// A populated key can still yield null here; the getter does not separate a
				// populated null from a missing value beyond the IsPopulated check above.
				return idField;
			}
			set
			{
				// The immutability check runs before the assignment, so a rejected write leaves
				// the previous value untouched.
				if ( IsImmutable() )
				{
					// The message comes from typeof(SnapshotCollection).Name, so an instance of a
					// subclass still reports SnapshotCollection rather than its own type name.
					throw new ImmutableObjectException(typeof(SnapshotCollection).Name);
				}
				// Apart from the immutability check, this assignment is the setter's only effect;
				// a later get still has to pass IsPopulated(ID) on its own.
				idField = value;
			}
		}
		[XmlElement( ElementName="name", IsNullable=true, Order=1 )]
		public String Name
		{
			get
			{
				if ( !IsPopulated(NAME) )
				{
					throw new MissingFieldException(NAME);
				}
				return nameField;
			}
			set
			{
				if ( IsImmutable() )
				{
					throw new ImmutableObjectException(typeof(SnapshotCollection).Name);
				}
				nameField = value;
			}
		}
		[XmlElement( ElementName="description", IsNullable=true, Order=2 )]
		public String Description
		{
			get
			{
				if ( !IsPopulated(DESCRIPTION) )
				{
					throw new MissingFieldException(DESCRIPTION);
				}
				return descriptionField;
			}
			set
			{
				if ( IsImmutable() )
				{
					throw new ImmutableObjectException(typeof(SnapshotCollection).Name);
				}
				descriptionField = value;
			}
		}
		[XmlElement( ElementName="volcoll_name", IsNullable=true, Order=3 )]
		public String VolcollName
		{
			get
			{
				if ( !IsPopulated(VOLCOLL_NAME) )
				{
					throw new MissingFieldException(VOLCOLL_NAME);
				}
				return volcoll_nameField;
			}
			set
			{
				if ( IsImmutable() )
				{
					throw new ImmutableObjectException(typeof(SnapshotCollection).Name);
				}
				volcoll_nameField = value;
			}
		}
		[XmlElement( ElementName="volcoll_id", IsNullable=true, Order=4 )]
		public String VolcollId
		{
			get
			{
				if ( !IsPopulated(VOLCOLL_ID) )
				{
					throw new MissingFieldException(VOLCOLL_ID);
				}
				return volcoll_idField;
			}
			set
			{
				if ( IsImmutable() )
				{
					throw new ImmutableObjectException(typeof(SnapshotCollection).Name);
				}
				volcoll_idField = value;
			}
		}
		[XmlElement( ElementName="origin_name", IsNullable=true, Order=5 )]
		public String OriginName
		{
			get
			{
				if ( !IsPopulated(ORIGIN_NAME) )
				{
					throw new MissingFieldException(ORIGIN_NAME);
				}
				return origin_nameField;
			}
			set
			{
				if ( IsImmutable() )
				{
					throw new ImmutableObjectException(typeof(SnapshotCollection).Name);
				}
				origin_nameField = value;
			}
		}
		/// <summary>
		/// Once populated, a Boolean? property has three states: true, false or null. A caller that
		/// tests it with == true treats null the same as false.
		/// </summary>
		[XmlElement( ElementName="is_replica", IsNullable=true, Order=6 )]
		public Boolean? IsReplica
		{
			get
			{
				if ( !IsPopulated(IS_REPLICA) )
				{
					throw new MissingFieldException(IS_REPLICA);
				}
				return is_replicaField;
			}
			set
			{
				if ( IsImmutable() )
				{
					throw new ImmutableObjectException(typeof(SnapshotCollection).Name);
				}
				is_replicaField = value;
			}
		}
		[XmlElement( ElementName="srep_owner_name", IsNullable=true, Order=7 )]
		public String SrepOwnerName
		{
			get
			{
				if ( !IsPopulated(SREP_OWNER_NAME) )
				{
					throw new MissingFieldException(SREP_OWNER_NAME);
				}
				return srep_owner_nameField;
			}
			set
			{
				if ( IsImmutable() )
				{
					throw new ImmutableObjectException(typeof(SnapshotCollection).Name);
				}
				srep_owner_nameField = value;
			}
		}
		[XmlElement( ElementName="srep_owner_id", IsNullable=true, Order=8 )]
		public String SrepOwnerId
		{
			get
			{
				if ( !IsPopulated(SREP_OWNER_ID) )
				{
					throw new MissingFieldException(SREP_OWNER_ID);
				}
				return srep_owner_idField;
			}
			set
			{
				if ( IsImmutable() )
				{
					throw new ImmutableObjectException(typeof(SnapshotCollection).Name);
				}
				srep_owner_idField = value;
			}
		}
		[XmlElement( ElementName="peer_snapcoll_id", IsNullable=true, Order=9 )]
		public String PeerSnapcollId
		{
			get
			{
				if ( !IsPopulated(PEER_SNAPCOLL_ID) )
				{
					throw new MissingFieldException(PEER_SNAPCOLL_ID);
				}
				return peer_snapcoll_idField;
			}
			set
			{
				if ( IsImmutable() )
				{
					throw new ImmutableObjectException(typeof(SnapshotCollection).Name);
				}
				peer_snapcoll_idField = value;
			}
		}
		/// <summary>
		/// No range check is applied, so any Int64 value, negative ones included, or null is stored
		/// exactly as given; the other Int64? properties behave the same way.
		/// </summary>
		[XmlElement( ElementName="num_snaps", IsNullable=true, Order=10 )]
		public Int64? NumSnaps
		{
			get
			{
				if ( !IsPopulated(NUM_SNAPS) )
				{
					throw new MissingFieldException(NUM_SNAPS);
				}
				return num_snapsField;
			}
			set
			{
				if ( IsImmutable() )
				{
					throw new ImmutableObjectException(typeof(SnapshotCollection).Name);
				}
				num_snapsField = value;
			}
		}
		[XmlElement( ElementName="is_complete", IsNullable=true, Order=11 )]
		public Boolean? IsComplete
		{
			get
			{
				if ( !IsPopulated(IS_COMPLETE) )
				{
					throw new MissingFieldException(IS_COMPLETE);
				}
				return is_completeField;
			}
			set
			{
				if ( IsImmutable() )
				{
					throw new ImmutableObjectException(typeof(SnapshotCollection).Name);
				}
				is_completeField = value;
			}
		}
		[XmlElement( ElementName="is_manual", IsNullable=true, Order=12 )]
		public Boolean? IsManual
		{
			get
			{
				if ( !IsPopulated(IS_MANUAL) )
				{
					throw new MissingFieldException(IS_MANUAL);
				}
				return is_manualField;
			}
			set
			{
				if ( IsImmutable() )
				{
					throw new ImmutableObjectException(typeof(SnapshotCollection).Name);
				}
				is_manualField = value;
			}
		}
		[XmlElement( ElementName="is_external_trigger", IsNullable=true, Order=13 )]
		public Boolean? IsExternalTrigger
		{
			get
			{
				if ( !IsPopulated(IS_EXTERNAL_TRIGGER) )
				{
					throw new MissingFieldException(IS_EXTERNAL_TRIGGER);
				}
				return is_external_triggerField;
			}
			set
			{
				if ( IsImmutable() )
				{
					throw new ImmutableObjectException(typeof(SnapshotCollection).Name);
				}
				is_external_triggerField = value;
			}
		}
		[XmlElement( ElementName="is_unmanaged", IsNullable=true, Order=14 )]
		public Boolean? IsUnmanaged
		{
			get
			{
				if ( !IsPopulated(IS_UNMANAGED) )
				{
					throw new MissingFieldException(IS_UNMANAGED);
				}
				return is_unmanagedField;
			}
			set
			{
				if ( IsImmutable() )
				{
					throw new ImmutableObjectException(typeof(SnapshotCollection).Name);
				}
				is_unmanagedField = value;
			}
		}
		[XmlElement( ElementName="is_manually_managed", IsNullable=true, Order=15 )]
		public Boolean? IsManuallyManaged
		{
			get
			{
				if ( !IsPopulated(IS_MANUALLY_MANAGED) )
				{
					throw new MissingFieldException(IS_MANUALLY_MANAGED);
				}
				return is_manually_managedField;
			}
			set
			{
				if ( IsImmutable() )
				{
					throw new ImmutableObjectException(typeof(SnapshotCollection).Name);
				}
				is_manually_managedField = value;
			}
		}
		/// <summary>
		/// The setter checks only immutability, so any value of the enum type is accepted,
		/// including a number cast to the enum that matches no defined member.
		/// </summary>
		[XmlElement( ElementName="repl_status", IsNullable=true, Order=16 )]
		public NsSnapReplStatus? ReplStatus
		{
			get
			{
				if ( !IsPopulated(REPL_STATUS) )
				{
					throw new MissingFieldException(REPL_STATUS);
				}
				return repl_statusField;
			}
			set
			{
				if ( IsImmutable() )
				{
					throw new ImmutableObjectException(typeof(SnapshotCollection).Name);
				}
				repl_statusField = value;
			}
		}
		[XmlElement( ElementName="repl_start_time", IsNullable=true, Order=17 )]
		public Int64? ReplStartTime
		{
			get
			{
				if ( !IsPopulated(REPL_START_TIME) )
				{
					throw new MissingFieldException(REPL_START_TIME);
				}
				return repl_start_timeField;
			}
			set
			{
				if ( IsImmutable() )
				{
					throw new ImmutableObjectException(typeof(SnapshotCollection).Name);
				}
				repl_start_timeField = value;
			}
		}
		[XmlElement( ElementName="repl_complete_time", IsNullable=true, Order=18 )]
		public Int64? ReplCompleteTime
		{
			get
			{
				if ( !IsPopulated(REPL_COMPLETE_TIME) )
				{
					throw new MissingFieldException(REPL_COMPLETE_TIME);
				}
				return repl_complete_timeField;
			}
			set
			{
				if ( IsImmutable() )
				{
					throw new ImmutableObjectException(typeof(SnapshotCollection).Name);
				}
				repl_complete_timeField = value;
			}
		}
		[XmlElement( ElementName="repl_bytes_transferred", IsNullable=true, Order=19 )]
		public Int64? ReplBytesTransferred
		{
			get
			{
				if ( !IsPopulated(REPL_BYTES_TRANSFERRED) )
				{
					throw new MissingFieldException(REPL_BYTES_TRANSFERRED);
				}
				return repl_bytes_transferredField;
			}
			set
			{
				if ( IsImmutable() )
				{
					throw new ImmutableObjectException(typeof(SnapshotCollection).Name);
				}
				repl_bytes_transferredField = value;
			}
		}
		[XmlElement( ElementName="creation_time", IsNullable=true, Order=20 )]
		public Int64? CreationTime
		{
			get
			{
				if ( !IsPopulated(CREATION_TIME) )
				{
					throw new MissingFieldException(CREATION_TIME);
				}
				return creation_timeField;
			}
			set
			{
				if ( IsImmutable() )
				{
					throw new ImmutableObjectException(typeof(SnapshotCollection).Name);
				}
				creation_timeField = value;
			}
		}
		[XmlElement( ElementName="last_modified", IsNullable=true, Order=21 )]
		public Int64? LastModified
		{
			get
			{
				if ( !IsPopulated(LAST_MODIFIED) )
				{
					throw new MissingFieldException(LAST_MODIFIED);
				}
				return last_modifiedField;
			}
			set
			{
				if ( IsImmutable() )
				{
					throw new ImmutableObjectException(typeof(SnapshotCollection).Name);
				}
				last_modifiedField = value;
			}
		}
		[XmlElement( ElementName="online_status", IsNullable=true, Order=22 )]
		public NsOnlineStatus? OnlineStatus
		{
			get
			{
				if ( !IsPopulated(ONLINE_STATUS) )
				{
					throw new MissingFieldException(ONLINE_STATUS);
				}
				return online_statusField;
			}
			set
			{
				if ( IsImmutable() )
				{
					throw new ImmutableObjectException(typeof(SnapshotCollection).Name);
				}
				online_statusField = value;
			}
		}
		/// <summary>
		/// The getter hands back the stored list itself, not a copy. Items a caller adds or removes
		/// change what Equals, GetHashCode and ToString see, and those changes never pass through
		/// this setter.
		/// </summary>
		[XmlElement( ElementName="vol_snap_attr_list", IsNullable=true, Order=23 )]
		public List<NsVolumeSnapshotAttribute> VolSnapAttrList
		{
			get
			{
				if ( !IsPopulated(VOL_SNAP_ATTR_LIST) )
				{
					throw new MissingFieldException(VOL_SNAP_ATTR_LIST);
				}
				return vol_snap_attr_listField;
			}
			set
			{
				if ( IsImmutable() )
				{
					throw new ImmutableObjectException(typeof(SnapshotCollection).Name);
				}
				// Assigning null is accepted; ListHash then contributes 0 for this list and
				// appendFields prints the STR_null constant for it.
				vol_snap_attr_listField = value;
			}
		}
		[XmlElement( ElementName="snapshots_list", IsNullable=true, Order=24 )]
		public List<NsSnapshotFromSnapshotCollections> SnapshotsList
		{
			get
			{
				if ( !IsPopulated(SNAPSHOTS_LIST) )
				{
					throw new MissingFieldException(SNAPSHOTS_LIST);
				}
				return snapshots_listField;
			}
			set
			{
				if ( IsImmutable() )
				{
					throw new ImmutableObjectException(typeof(SnapshotCollection).Name);
				}
				snapshots_listField = value;
			}
		}
		[XmlElement( ElementName="replicate", IsNullable=true, Order=25 )]
		public Boolean? Replicate
		{
			get
			{
				if ( !IsPopulated(REPLICATE) )
				{
					throw new MissingFieldException(REPLICATE);
				}
				return replicateField;
			}
			set
			{
				if ( IsImmutable() )
				{
					throw new ImmutableObjectException(typeof(SnapshotCollection).Name);
				}
				replicateField = value;
			}
		}
		[XmlElement( ElementName="replicate_to", IsNullable=true, Order=26 )]
		public String ReplicateTo
		{
			get
			{
				if ( !IsPopulated(REPLICATE_TO) )
				{
					throw new MissingFieldException(REPLICATE_TO);
				}
				return replicate_toField;
			}
			set
			{
				if ( IsImmutable() )
				{
					throw new ImmutableObjectException(typeof(SnapshotCollection).Name);
				}
				replicate_toField = value;
			}
		}
		[XmlElement( ElementName="start_online", IsNullable=true, Order=27 )]
		public Boolean? StartOnline
		{
			get
			{
				if ( !IsPopulated(START_ONLINE) )
				{
					throw new MissingFieldException(START_ONLINE);
				}
				return start_onlineField;
			}
			set
			{
				if ( IsImmutable() )
				{
					throw new ImmutableObjectException(typeof(SnapshotCollection).Name);
				}
				start_onlineField = value;
			}
		}
		[XmlElement( ElementName="allow_writes", IsNullable=true, Order=28 )]
		public Boolean? AllowWrites
		{
			get
			{
				if ( !IsPopulated(ALLOW_WRITES) )
				{
					throw new MissingFieldException(ALLOW_WRITES);
				}
				return allow_writesField;
			}
			set
			{
				if ( IsImmutable() )
				{
					throw new ImmutableObjectException(typeof(SnapshotCollection).Name);
				}
				allow_writesField = value;
			}
		}
		[XmlElement( ElementName="disable_appsync", IsNullable=true, Order=29 )]
		public Boolean? DisableAppsync
		{
			get
			{
				if ( !IsPopulated(DISABLE_APPSYNC) )
				{
					throw new MissingFieldException(DISABLE_APPSYNC);
				}
				return disable_appsyncField;
			}
			set
			{
				if ( IsImmutable() )
				{
					throw new ImmutableObjectException(typeof(SnapshotCollection).Name);
				}
				disable_appsyncField = value;
			}
		}
		[XmlElement( ElementName="snap_verify", IsNullable=true, Order=30 )]
		public Boolean? SnapVerify
		{
			get
			{
				if ( !IsPopulated(SNAP_VERIFY) )
				{
					throw new MissingFieldException(SNAP_VERIFY);
				}
				return snap_verifyField;
			}
			set
			{
				if ( IsImmutable() )
				{
					throw new ImmutableObjectException(typeof(SnapshotCollection).Name);
				}
				snap_verifyField = value;
			}
		}
		[XmlElement( ElementName="skip_db_consistency_check", IsNullable=true, Order=31 )]
		public Boolean? SkipDbConsistencyCheck
		{
			get
			{
				if ( !IsPopulated(SKIP_DB_CONSISTENCY_CHECK) )
				{
					throw new MissingFieldException(SKIP_DB_CONSISTENCY_CHECK);
				}
				return skip_db_consistency_checkField;
			}
			set
			{
				if ( IsImmutable() )
				{
					throw new ImmutableObjectException(typeof(SnapshotCollection).Name);
				}
				skip_db_consistency_checkField = value;
			}
		}
		[XmlElement( ElementName="sched_id", IsNullable=true, Order=32 )]
		public String SchedId
		{
			get
			{
				if ( !IsPopulated(SCHED_ID) )
				{
					throw new MissingFieldException(SCHED_ID);
				}
				return sched_idField;
			}
			set
			{
				if ( IsImmutable() )
				{
					throw new ImmutableObjectException(typeof(SnapshotCollection).Name);
				}
				sched_idField = value;
			}
		}
		[XmlElement( ElementName="sched_name", IsNullable=true, Order=33 )]
		public String SchedName
		{
			get
			{
				if ( !IsPopulated(SCHED_NAME) )
				{
					throw new MissingFieldException(SCHED_NAME);
				}
				return sched_nameField;
			}
			set
			{
				if ( IsImmutable() )
				{
					throw new ImmutableObjectException(typeof(SnapshotCollection).Name);
				}
				sched_nameField = value;
			}
		}
		[XmlElement( ElementName="invoke_on_upstream_partner", IsNullable=true, Order=34 )]
		public Boolean? InvokeOnUpstreamPartner
		{
			get
			{
				if ( !IsPopulated(INVOKE_ON_UPSTREAM_PARTNER) )
				{
					throw new MissingFieldException(INVOKE_ON_UPSTREAM_PARTNER);
				}
				return invoke_on_upstream_partnerField;
			}
			set
			{
				if ( IsImmutable() )
				{
					throw new ImmutableObjectException(typeof(SnapshotCollection).Name);
				}
				invoke_on_upstream_partnerField = value;
			}
		}
		[XmlElement( ElementName="agent_type", IsNullable=true, Order=35 )]
		public NsAgentType? AgentType
		{
			get
			{
				if ( !IsPopulated(AGENT_TYPE) )
				{
					throw new MissingFieldException(AGENT_TYPE);
				}
				return agent_typeField;
			}
			set
			{
				if ( IsImmutable() )
				{
					throw new ImmutableObjectException(typeof(SnapshotCollection).Name);
				}
				agent_typeField = value;
			}
		}
		[XmlElement( ElementName="expiry_after", IsNullable=true, Order=36 )]
		public Int64? ExpiryAfter
		{
			get
			{
				if ( !IsPopulated(EXPIRY_AFTER) )
				{
					throw new MissingFieldException(EXPIRY_AFTER);
				}
				return expiry_afterField;
			}
			set
			{
				if ( IsImmutable() )
				{
					throw new ImmutableObjectException(typeof(SnapshotCollection).Name);
				}
				expiry_afterField = value;
			}
		}
		/// <summary>
		/// Metadata is the third list-valued property. Like the other two, Equals compares it with
		/// CompareListType and GetHashCode hashes it by element count alone.
		/// </summary>
		[XmlElement( ElementName="metadata", IsNullable=true, Order=37 )]
		public List<NsKeyValue> Metadata
		{
			get
			{
				if ( !IsPopulated(METADATA) )
				{
					throw new MissingFieldException(METADATA);
				}
				return metadataField;
			}
			set
			{
				if ( IsImmutable() )
				{
					throw new ImmutableObjectException(typeof(SnapshotCollection).Name);
				}
				metadataField = value;
			}
		}
		/// <summary>
		/// Force is the last element, at Order 38, and its key is the last one appendFields checks.
		/// </summary>
		[XmlElement( ElementName="force", IsNullable=true, Order=38 )]
		public Boolean? Force
		{
			get
			{
				if ( !IsPopulated(FORCE) )
				{
					throw new MissingFieldException(FORCE);
				}
				return forceField;
			}
			set
			{
				if ( IsImmutable() )
				{
					throw new ImmutableObjectException(typeof(SnapshotCollection).Name);
				}
				forceField = value;
			}
		}
		/* ------------------ GENERATED Functions ------------------ */
		public SnapshotCollection() {}
		/// <summary>
		/// Parameters follow the same sequence as Order 0 to 38, and each goes straight into its
		/// backing field. No immutability check runs and no key is passed to IsPopulated, so
		/// supplying a value here does not by itself make its getter succeed. Lists are kept by
		/// reference. Many neighbouring parameters share a type, such as String or Boolean?, so two
		/// swapped arguments still compile; named arguments at call sites guard against that.
		/// </summary>
		public SnapshotCollection(String idField, String nameField, String descriptionField, String volcoll_nameField, String volcoll_idField, String origin_nameField, Boolean? is_replicaField, String srep_owner_nameField, String srep_owner_idField, String peer_snapcoll_idField, Int64? num_snapsField, Boolean? is_completeField, Boolean? is_manualField, Boolean? is_external_triggerField, Boolean? is_unmanagedField, Boolean? is_manually_managedField, NsSnapReplStatus? repl_statusField, Int64? repl_start_timeField, Int64? repl_complete_timeField, Int64? repl_bytes_transferredField, Int64? creation_timeField, Int64? last_modifiedField, NsOnlineStatus? online_statusField, List<NsVolumeSnapshotAttribute> vol_snap_attr_listField, List<NsSnapshotFromSnapshotCollections> snapshots_listField, Boolean? replicateField, String replicate_toField, Boolean? start_onlineField, Boolean? allow_writesField, Boolean? disable_appsyncField, Boolean? snap_verifyField, Boolean? skip_db_consistency_checkField, String sched_idField, String sched_nameField, Boolean? invoke_on_upstream_partnerField, NsAgentType? agent_typeField, Int64? expiry_afterField, List<NsKeyValue> metadataField, Boolean? forceField)
		{
			// The this. prefix is required because each parameter reuses its field's name and
			// would otherwise shadow the field, turning the line into a self-assignment.
			this.idField = idField;
			this.nameField = nameField;
			this.descriptionField = descriptionField;
			this.volcoll_nameField = volcoll_nameField;
			this.volcoll_idField = volcoll_idField;
			this.origin_nameField = origin_nameField;
			this.is_replicaField = is_replicaField;
			this.srep_owner_nameField = srep_owner_nameField;
			this.srep_owner_idField = srep_owner_idField;
			this.peer_snapcoll_idField = peer_snapcoll_idField;
			this.num_snapsField = num_snapsField;
			this.is_completeField = is_completeField;
			this.is_manualField = is_manualField;
			this.is_external_triggerField = is_external_triggerField;
			this.is_unmanagedField = is_unmanagedField;
			this.is_manually_managedField = is_manually_managedField;
			this.repl_statusField = repl_statusField;
			this.repl_start_timeField = repl_start_timeField;
			this.repl_complete_timeField = repl_complete_timeField;
			this.repl_bytes_transferredField = repl_bytes_transferredField;
			this.creation_timeField = creation_timeField;
			this.last_modifiedField = last_modifiedField;
			this.online_statusField = online_statusField;
			this.vol_snap_attr_listField = vol_snap_attr_listField;
			this.snapshots_listField = snapshots_listField;
			this.replicateField = replicateField;
			this.replicate_toField = replicate_toField;
			this.start_onlineField = start_onlineField;
			this.allow_writesField = allow_writesField;
			this.disable_appsyncField = disable_appsyncField;
			this.snap_verifyField = snap_verifyField;
			this.skip_db_consistency_checkField = skip_db_consistency_checkField;
			this.sched_idField = sched_idField;
			this.sched_nameField = sched_nameField;
			this.invoke_on_upstream_partnerField = invoke_on_upstream_partnerField;
			this.agent_typeField = agent_typeField;
			this.expiry_afterField = expiry_afterField;
			this.metadataField = metadataField;
			this.forceField = forceField;
		}
		/// <summary>
		/// Equals reads every backing field, so comparing an object whose field was never populated
		/// does not throw.
		/// </summary>
		public override bool Equals(Object thatobject)
		{
			// The runtime types must match exactly, so a subclass instance never equals a plain
			// SnapshotCollection even when every field agrees. The same test runs from either
			// side, which keeps the comparison symmetric.
			if (thatobject == null || GetType() != thatobject.GetType())
			{
				return false;
			}
			// Fields are compared in declaration order and the first mismatch returns false.
			SnapshotCollection objecttocompare = (SnapshotCollection) thatobject;
			// Strings, nullable scalars and nullable enums go through the base class's
			// CompareBaseTypes. Populated state is never consulted, so two objects with identical
			// fields but different populated keys compare equal.
			if (!CompareBaseTypes(idField, objecttocompare.idField))
			{
				return false;
			}
			if (!CompareBaseTypes(nameField, objecttocompare.nameField))
			{
				return false;
			}
			if (!CompareBaseTypes(descriptionField, objecttocompare.descriptionField))
			{
				return false;
			}
			if (!CompareBaseTypes(volcoll_nameField, objecttocompare.volcoll_nameField))
			{
				return false;
			}
			if (!CompareBaseTypes(volcoll_idField, objecttocompare.volcoll_idField))
			{
				return false;
			}
			if (!CompareBaseTypes(origin_nameField, objecttocompare.origin_nameField))
			{
				return false;
			}
			if (!CompareBaseTypes(is_replicaField, objecttocompare.is_replicaField))
			{
				return false;
			}
			if (!CompareBaseTypes(srep_owner_nameField, objecttocompare.srep_owner_nameField))
			{
				return false;
			}
			if (!CompareBaseTypes(srep_owner_idField, objecttocompare.srep_owner_idField))
			{
				return false;
			}
			if (!CompareBaseTypes(peer_snapcoll_idField, objecttocompare.peer_snapcoll_idField))
			{
				return false;
			}
			if (!CompareBaseTypes(num_snapsField, objecttocompare.num_snapsField))
			{
				return false;
			}
			if (!CompareBaseTypes(is_completeField, objecttocompare.is_completeField))
			{
				return false;
			}
			if (!CompareBaseTypes(is_manualField, objecttocompare.is_manualField))
			{
				return false;
			}
			if (!CompareBaseTypes(is_external_triggerField, objecttocompare.is_external_triggerField))
			{
				return false;
			}
			if (!CompareBaseTypes(is_unmanagedField, objecttocompare.is_unmanagedField))
			{
				return false;
			}
			if (!CompareBaseTypes(is_manually_managedField, objecttocompare.is_manually_managedField))
			{
				return false;
			}
			if (!CompareBaseTypes(repl_statusField, objecttocompare.repl_statusField))
			{
				return false;
			}
			if (!CompareBaseTypes(repl_start_timeField, objecttocompare.repl_start_timeField))
			{
				return false;
			}
			if (!CompareBaseTypes(repl_complete_timeField, objecttocompare.repl_complete_timeField))
			{
				return false;
			}
			if (!CompareBaseTypes(repl_bytes_transferredField, objecttocompare.repl_bytes_transferredField))
			{
				return false;
			}
			if (!CompareBaseTypes(creation_timeField, objecttocompare.creation_timeField))
			{
				return false;
			}
			if (!CompareBaseTypes(last_modifiedField, objecttocompare.last_modifiedField))
			{
				return false;
			}
			if (!CompareBaseTypes(online_statusField, objecttocompare.online_statusField))
			{
				return false;
			}
			// The three list fields use CompareListType<T> instead, typed to each list's element
			// type, rather than CompareBaseTypes.
			if (!CompareListType<NsVolumeSnapshotAttribute>(vol_snap_attr_listField, objecttocompare.vol_snap_attr_listField))
			{
				return false;
			}
			if (!CompareListType<NsSnapshotFromSnapshotCollections>(snapshots_listField, objecttocompare.snapshots_listField))
			{
				return false;
			}
			if (!CompareBaseTypes(replicateField, objecttocompare.replicateField))
			{
				return false;
			}
			if (!CompareBaseTypes(replicate_toField, objecttocompare.replicate_toField))
			{
				return false;
			}
			if (!CompareBaseTypes(start_onlineField, objecttocompare.start_onlineField))
			{
				return false;
			}
			if (!CompareBaseTypes(allow_writesField, objecttocompare.allow_writesField))
			{
				return false;
			}
			if (!CompareBaseTypes(disable_appsyncField, objecttocompare.disable_appsyncField))
			{
				return false;
			}
			if (!CompareBaseTypes(snap_verifyField, objecttocompare.snap_verifyField))
			{
				return false;
			}
			if (!CompareBaseTypes(skip_db_consistency_checkField, objecttocompare.skip_db_consistency_checkField))
			{
				return false;
			}
			if (!CompareBaseTypes(sched_idField, objecttocompare.sched_idField))
			{
				return false;
			}
			if (!CompareBaseTypes(sched_nameField, objecttocompare.sched_nameField))
			{
				return false;
			}
			if (!CompareBaseTypes(invoke_on_upstream_partnerField, objecttocompare.invoke_on_upstream_partnerField))
			{
				return false;
			}
			if (!CompareBaseTypes(agent_typeField, objecttocompare.agent_typeField))
			{
				return false;
			}
			if (!CompareBaseTypes(expiry_afterField, objecttocompare.expiry_afterField))
			{
				return false;
			}
			if (!CompareListType<NsKeyValue>(metadataField, objecttocompare.metadataField))
			{
				return false;
			}
			if (!CompareBaseTypes(forceField, objecttocompare.forceField))
			{
				return false;
			}
			// Reaching this point means all 39 fields matched.
			return true;
		}
		/// <summary>
		/// The anonymous type combines its members' hashes, so changing any field, or changing a
		/// list's Count, changes the result. An instance held as a dictionary key or set member
		/// must not be altered while stored. Lists are replaced by ListHash because List&lt;T&gt;
		/// hashes by reference identity, which would make two separate but matching lists hash
		/// differently.
		/// </summary>
		public override int GetHashCode()
		{
			// Hashes the raw backing fields, as Equals reads them, so hashing never throws on
			// unpopulated fields.
			return ( new {idField,nameField,descriptionField,volcoll_nameField,volcoll_idField,origin_nameField,is_replicaField,srep_owner_nameField,srep_owner_idField,peer_snapcoll_idField,num_snapsField,is_completeField,is_manualField,is_external_triggerField,is_unmanagedField,is_manually_managedField,repl_statusField,repl_start_timeField,repl_complete_timeField,repl_bytes_transferredField,creation_timeField,last_modifiedField,online_statusField,vol_snap_attr_listField = ListHash(vol_snap_attr_listField),snapshots_listField = ListHash(snapshots_listField),replicateField,replicate_toField,start_onlineField,allow_writesField,disable_appsyncField,snap_verifyField,skip_db_consistency_checkField,sched_idField,sched_nameField,invoke_on_upstream_partnerField,agent_typeField,expiry_afterField,metadataField = ListHash(metadataField),forceField }).GetHashCode();
		}

		/// <summary>
		/// Returns Count, or 0 for null. A null list and an empty list therefore contribute the
		/// same value, as do two different lists of equal length, and Equals is left to tell them
		/// apart. Example: lists of three items each contribute 3, whatever those items are.
		/// </summary>
		private static int ListHash<T>(List<T> list)
		{
			return list != null ? list.Count : 0;
		}

		/// <summary>
		/// Uses the STR_COMMA constant as the separator. appendFields returns the same builder it
		/// was given, so its return value is not needed here.
		/// </summary>
		public override String ToString()
		{
			StringBuilder builder = new StringBuilder();
			appendFields(builder, StringConstants.STR_COMMA);
			return builder.ToString();
		}

		/// <summary>
		/// Goes through the keys in property order. For each key the base class reports as
		/// populated, it writes the key, the STR_equal constant, the value text and the separator;
		/// unpopulated keys are skipped rather than throwing as the getters do. Example: with only
		/// ID and NAME populated, the output is ID, STR_equal, the id value, separator, NAME,
		/// STR_equal, the name value, separator. The text ends with a separator whenever FORCE is
		/// not populated.
		/// </summary>
		private StringBuilder appendFields(StringBuilder buffer, String FieldSeparator)
		{
			if (IsPopulated(ID))
			{
				buffer.Append(ID);
				buffer.Append(StringConstants.STR_equal);
				// A null reference prints as the STR_null constant rather than as nothing, so a
				// populated null field is still visible in the output.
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
			if (IsPopulated(DESCRIPTION))
			{
				buffer.Append(DESCRIPTION);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(descriptionField != null ? descriptionField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VOLCOLL_NAME))
			{
				buffer.Append(VOLCOLL_NAME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(volcoll_nameField != null ? volcoll_nameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VOLCOLL_ID))
			{
				buffer.Append(VOLCOLL_ID);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(volcoll_idField != null ? volcoll_idField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(ORIGIN_NAME))
			{
				buffer.Append(ORIGIN_NAME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(origin_nameField != null ? origin_nameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(IS_REPLICA))
			{
				buffer.Append(IS_REPLICA);
				buffer.Append(StringConstants.STR_equal);
				// Nullable value types are tested with HasValue instead of a null comparison. A
				// Boolean? prints through bool's ToString as True or False.
				buffer.Append(is_replicaField.HasValue ? is_replicaField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SREP_OWNER_NAME))
			{
				buffer.Append(SREP_OWNER_NAME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(srep_owner_nameField != null ? srep_owner_nameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SREP_OWNER_ID))
			{
				buffer.Append(SREP_OWNER_ID);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(srep_owner_idField != null ? srep_owner_idField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(PEER_SNAPCOLL_ID))
			{
				buffer.Append(PEER_SNAPCOLL_ID);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(peer_snapcoll_idField != null ? peer_snapcoll_idField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(NUM_SNAPS))
			{
				buffer.Append(NUM_SNAPS);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(num_snapsField.HasValue ? num_snapsField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(IS_COMPLETE))
			{
				buffer.Append(IS_COMPLETE);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(is_completeField.HasValue ? is_completeField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(IS_MANUAL))
			{
				buffer.Append(IS_MANUAL);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(is_manualField.HasValue ? is_manualField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(IS_EXTERNAL_TRIGGER))
			{
				buffer.Append(IS_EXTERNAL_TRIGGER);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(is_external_triggerField.HasValue ? is_external_triggerField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(IS_UNMANAGED))
			{
				buffer.Append(IS_UNMANAGED);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(is_unmanagedField.HasValue ? is_unmanagedField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(IS_MANUALLY_MANAGED))
			{
				buffer.Append(IS_MANUALLY_MANAGED);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(is_manually_managedField.HasValue ? is_manually_managedField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(REPL_STATUS))
			{
				buffer.Append(REPL_STATUS);
				buffer.Append(StringConstants.STR_equal);
				// Enum values print through the enum's ToString, which gives the member name, or
				// the plain number when the value matches no defined member.
				buffer.Append(repl_statusField.HasValue ? repl_statusField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(REPL_START_TIME))
			{
				buffer.Append(REPL_START_TIME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(repl_start_timeField.HasValue ? repl_start_timeField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(REPL_COMPLETE_TIME))
			{
				buffer.Append(REPL_COMPLETE_TIME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(repl_complete_timeField.HasValue ? repl_complete_timeField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(REPL_BYTES_TRANSFERRED))
			{
				buffer.Append(REPL_BYTES_TRANSFERRED);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(repl_bytes_transferredField.HasValue ? repl_bytes_transferredField.ToString() : StringConstants.STR_null);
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
			if (IsPopulated(ONLINE_STATUS))
			{
				buffer.Append(ONLINE_STATUS);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(online_statusField.HasValue ? online_statusField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VOL_SNAP_ATTR_LIST))
			{
				buffer.Append(VOL_SNAP_ATTR_LIST);
				buffer.Append(StringConstants.STR_equal);
				// List<T> does not override ToString, so a non-null list prints as its type name,
				// not its items or its count; the same holds for the other two lists.
				buffer.Append(vol_snap_attr_listField != null ? vol_snap_attr_listField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SNAPSHOTS_LIST))
			{
				buffer.Append(SNAPSHOTS_LIST);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(snapshots_listField != null ? snapshots_listField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(REPLICATE))
			{
				buffer.Append(REPLICATE);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(replicateField.HasValue ? replicateField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(REPLICATE_TO))
			{
				buffer.Append(REPLICATE_TO);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(replicate_toField != null ? replicate_toField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(START_ONLINE))
			{
				buffer.Append(START_ONLINE);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(start_onlineField.HasValue ? start_onlineField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(ALLOW_WRITES))
			{
				buffer.Append(ALLOW_WRITES);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(allow_writesField.HasValue ? allow_writesField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(DISABLE_APPSYNC))
			{
				buffer.Append(DISABLE_APPSYNC);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(disable_appsyncField.HasValue ? disable_appsyncField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SNAP_VERIFY))
			{
				buffer.Append(SNAP_VERIFY);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(snap_verifyField.HasValue ? snap_verifyField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SKIP_DB_CONSISTENCY_CHECK))
			{
				buffer.Append(SKIP_DB_CONSISTENCY_CHECK);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(skip_db_consistency_checkField.HasValue ? skip_db_consistency_checkField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SCHED_ID))
			{
				buffer.Append(SCHED_ID);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(sched_idField != null ? sched_idField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SCHED_NAME))
			{
				buffer.Append(SCHED_NAME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(sched_nameField != null ? sched_nameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(INVOKE_ON_UPSTREAM_PARTNER))
			{
				buffer.Append(INVOKE_ON_UPSTREAM_PARTNER);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(invoke_on_upstream_partnerField.HasValue ? invoke_on_upstream_partnerField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(AGENT_TYPE))
			{
				buffer.Append(AGENT_TYPE);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(agent_typeField.HasValue ? agent_typeField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(EXPIRY_AFTER))
			{
				buffer.Append(EXPIRY_AFTER);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(expiry_afterField.HasValue ? expiry_afterField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(METADATA))
			{
				buffer.Append(METADATA);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(metadataField != null ? metadataField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(FORCE))
			{
				buffer.Append(FORCE);
				buffer.Append(StringConstants.STR_equal);
				// No separator follows FORCE because it is the last key written, so a fully
				// populated object's text has no trailing separator.
				buffer.Append(forceField.HasValue ? forceField.ToString() : StringConstants.STR_null);
			}
			// Returns the builder it was given, so a caller can keep appending after the fields.
			return buffer;
		}
	}
}
