/*
 * Hands out one lazily built object set per resource type, and every set is bound to the single
 * client passed into the constructor. Each getter checks its own cache field, builds the set with
 * that client on first use, and returns that same instance on every later call to this factory.
 * All 56 getters are marked Synchronized, so they share the lock on this factory instance, and
 * concurrent first calls cannot build two sets of one type. Nothing here clears a cache field, so
 * a set lives as long as the factory that made it.
 */
using System.Runtime.CompilerServices;

namespace PelreRix.WS.V1
{
    /// <summary>
    /// Factory to return the shared object set of each object type
    /// </summary>
    
    public class ObjectSetFactory
    {
        /// <summary>
        /// Shared by every object set this factory builds. It is assigned once in the constructor
        /// and passed unchanged to each set's constructor, so all sets send their requests through
        /// the same client.
        /// </summary>
        private IGroupMgmtClient client;

		/// <summary>
		/// The cache fields start as null, and each one is assigned only inside its matching getter
		/// while the instance lock is held. A non-null value means the set for that type has
		/// already been built for this factory.
		/// </summary>
		private VersionObjectSet versionObjectSet;
		private LdapDomainObjectSet ldapDomainObjectSet;
		private ProtectionTemplateObjectSet protectionTemplateObjectSet;
		private ReplicationPartnerObjectSet replicationPartnerObjectSet;
		private VolumeCollectionObjectSet volumeCollectionObjectSet;
		private UserPolicyObjectSet userPolicyObjectSet;
		private NetworkInterfaceObjectSet networkInterfaceObjectSet;
		private DebugLogObjectSet debugLogObjectSet;
		private AccessControlRecordObjectSet accessControlRecordObjectSet;
		private UninitializedArrayObjectSet uninitializedArrayObjectSet;
		private UserObjectSet userObjectSet;
		private ArrayObjectSet arrayObjectSet;
		private SpaceDomainObjectSet spaceDomainObjectSet;
		private StatObjectSet statObjectSet;
		private FibreChannelInitiatorAliasObjectSet fibreChannelInitiatorAliasObjectSet;
		private ApplicationServerObjectSet applicationServerObjectSet;
		private ActiveDirectoryMembershipObjectSet activeDirectoryMembershipObjectSet;
		private CertificateObjectSet certificateObjectSet;
		private SubscriptionObjectSet subscriptionObjectSet;
		private JobObjectSet jobObjectSet;
		private AutosupportObjectSet autosupportObjectSet;
		private AlarmObjectSet alarmObjectSet;
		private SoftwareVersionObjectSet softwareVersionObjectSet;
		private ShelfObjectSet shelfObjectSet;
		private InitiatorGroupObjectSet initiatorGroupObjectSet;
		private TokenObjectSet tokenObjectSet;
		private EventObjectSet eventObjectSet;
		private PoolObjectSet poolObjectSet;
		private MasterKeyObjectSet masterKeyObjectSet;
		private FolderSetObjectSet folderSetObjectSet;
		private ProtectionScheduleObjectSet protectionScheduleObjectSet;
		private ChapUserObjectSet chapUserObjectSet;
		private VolumeObjectSet volumeObjectSet;
		private ProtocolEndpointObjectSet protocolEndpointObjectSet;
		private FibreChannelPortObjectSet fibreChannelPortObjectSet;
		private KeyManagerObjectSet keyManagerObjectSet;
		private RoleObjectSet roleObjectSet;
		private SubnetObjectSet subnetObjectSet;
		private FibreChannelConfigObjectSet fibreChannelConfigObjectSet;
		private UserGroupObjectSet userGroupObjectSet;
		private FibreChannelInterfaceObjectSet fibreChannelInterfaceObjectSet;
		private ApplicationCategoryObjectSet applicationCategoryObjectSet;
		private SnapshotObjectSet snapshotObjectSet;
		private SnapshotCollectionObjectSet snapshotCollectionObjectSet;
		private FibreChannelSessionObjectSet fibreChannelSessionObjectSet;
		private PerformancePolicyObjectSet performancePolicyObjectSet;
		private ControllerObjectSet controllerObjectSet;
		private ObjectLimitObjectSet objectLimitObjectSet;
		private DiskObjectSet diskObjectSet;
		private AuditLogObjectSet auditLogObjectSet;
		private VolumeFamilyObjectSet volumeFamilyObjectSet;
		private InitiatorObjectSet initiatorObjectSet;
		private SupportObjectSet supportObjectSet;
		private SubscriberObjectSet subscriberObjectSet;
		private FolderObjectSet folderObjectSet;
		private NetworkConfigObjectSet networkConfigObjectSet;

        /// <summary>
        /// The client is not checked for null here. A null client is stored and handed to each set,
        /// and the factory itself never dereferences it.
        /// </summary>
        public ObjectSetFactory(IGroupMgmtClient client)
        {
            this.client = client;
        }
		
		/// <summary>
		/// Synchronized on an instance method locks on this object, which is the same monitor every
		/// other getter here uses. A thread building one set therefore blocks callers of any getter
		/// on this factory until it returns. Outside code that locks on the factory instance also
		/// contends for this monitor.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public VersionObjectSet GetVersionObjectSet()
		{
			// Check-then-create is correct only because the whole method runs under the lock. If
			// threads A and B call at once, A sees null and builds the set while B waits; then B
			// sees the stored instance and returns it, so both get the same object.
			if (versionObjectSet == null)
			{
				// If the constructor throws, the field stays null and the exception reaches the
				// caller. The next call tries construction again rather than returning a
				// half-built set.
				versionObjectSet = new VersionObjectSet(client);
			}
			// Later calls skip construction and return the same reference, so every caller of this
			// factory works with one instance of this type.
			return versionObjectSet;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public LdapDomainObjectSet GetLdapDomainObjectSet()
		{
			if (ldapDomainObjectSet == null)
			{
				ldapDomainObjectSet = new LdapDomainObjectSet(client);
			}
			return ldapDomainObjectSet;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public ProtectionTemplateObjectSet GetProtectionTemplateObjectSet()
		{
			if (protectionTemplateObjectSet == null)
			{
				protectionTemplateObjectSet = new ProtectionTemplateObjectSet(client);
			}
			return protectionTemplateObjectSet;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public ReplicationPartnerObjectSet GetReplicationPartnerObjectSet()
		{
			if (replicationPartnerObjectSet == null)
			{
				replicationPartnerObjectSet = new ReplicationPartnerObjectSet(client);
			}
			return replicationPartnerObjectSet;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public VolumeCollectionObjectSet GetVolumeCollectionObjectSet()
		{
			if (volumeCollectionObjectSet == null)
			{
				volumeCollectionObjectSet = new VolumeCollectionObjectSet(client);
			}
			return volumeCollectionObjectSet;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public UserPolicyObjectSet GetUserPolicyObjectSet()
		{
			if (userPolicyObjectSet == null)
			{
				userPolicyObjectSet = new UserPolicyObjectSet(client);
			}
			return userPolicyObjectSet;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public NetworkInterfaceObjectSet GetNetworkInterfaceObjectSet()
		{
			if (networkInterfaceObjectSet == null)
			{
				networkInterfaceObjectSet = new NetworkInterfaceObjectSet(client);
			}
			return networkInterfaceObjectSet;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public DebugLogObjectSet GetDebugLogObjectSet()
		{
			if (debugLogObjectSet == null)
			{
				debugLogObjectSet = new DebugLogObjectSet(client);
			}
			return debugLogObjectSet;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public AccessControlRecordObjectSet GetAccessControlRecordObjectSet()
		{
			if (accessControlRecordObjectSet == null)
			{
				accessControlRecordObjectSet = new AccessControlRecordObjectSet(client);
			}
			return accessControlRecordObjectSet;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public UninitializedArrayObjectSet GetUninitializedArrayObjectSet()
		{
			if (uninitializedArrayObjectSet == null)
			{
				uninitializedArrayObjectSet = new UninitializedArrayObjectSet(client);
			}
			return uninitializedArrayObjectSet;
		}
		
		/// <summary>
		/// Sets are shared per factory, not per process. Two factories created over the same client
		/// each build their own UserObjectSet on first request.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public UserObjectSet GetUserObjectSet()
		{
			if (userObjectSet == null)
			{
				userObjectSet = new UserObjectSet(client);
			}
			return userObjectSet;
		}
		
		/// <summary>
		/// Only types whose getter is called are ever constructed. A program that asks only for
		/// arrays and volumes leaves the other 54 cache fields null for the factory's lifetime.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public ArrayObjectSet GetArrayObjectSet()
		{
			if (arrayObjectSet == null)
			{
				arrayObjectSet = new ArrayObjectSet(client);
			}
			return arrayObjectSet;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public SpaceDomainObjectSet GetSpaceDomainObjectSet()
		{
			if (spaceDomainObjectSet == null)
			{
				spaceDomainObjectSet = new SpaceDomainObjectSet(client);
			}
			return spaceDomainObjectSet;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public StatObjectSet GetStatObjectSet()
		{
			if (statObjectSet == null)
			{
				statObjectSet = new StatObjectSet(client);
			}
			return statObjectSet;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public FibreChannelInitiatorAliasObjectSet GetFibreChannelInitiatorAliasObjectSet()
		{
			if (fibreChannelInitiatorAliasObjectSet == null)
			{
				fibreChannelInitiatorAliasObjectSet = new FibreChannelInitiatorAliasObjectSet(client);
			}
			return fibreChannelInitiatorAliasObjectSet;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public ApplicationServerObjectSet GetApplicationServerObjectSet()
		{
			if (applicationServerObjectSet == null)
			{
				applicationServerObjectSet = new ApplicationServerObjectSet(client);
			}
			return applicationServerObjectSet;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public ActiveDirectoryMembershipObjectSet GetActiveDirectoryMembershipObjectSet()
		{
			if (activeDirectoryMembershipObjectSet == null)
			{
				activeDirectoryMembershipObjectSet = new ActiveDirectoryMembershipObjectSet(client);
			}
			return activeDirectoryMembershipObjectSet;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public CertificateObjectSet GetCertificateObjectSet()
		{
			if (certificateObjectSet == null)
			{
				certificateObjectSet = new CertificateObjectSet(client);
			}
			return certificateObjectSet;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public SubscriptionObjectSet GetSubscriptionObjectSet()
		{
			if (subscriptionObjectSet == null)
			{
				subscriptionObjectSet = new SubscriptionObjectSet(client);
			}
			return subscriptionObjectSet;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public JobObjectSet GetJobObjectSet()
		{
			if (jobObjectSet == null)
			{
				jobObjectSet = new JobObjectSet(client);
			}
			return jobObjectSet;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public AutosupportObjectSet GetAutosupportObjectSet()
		{
			if (autosupportObjectSet == null)
			{
				autosupportObjectSet = new AutosupportObjectSet(client);
			}
			return autosupportObjectSet;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public AlarmObjectSet GetAlarmObjectSet()
		{
			if (alarmObjectSet == null)
			{
				alarmObjectSet = new AlarmObjectSet(client);
			}
			return alarmObjectSet;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public SoftwareVersionObjectSet GetSoftwareVersionObjectSet()
		{
			if (softwareVersionObjectSet == null)
			{
				softwareVersionObjectSet = new SoftwareVersionObjectSet(client);
			}
			return softwareVersionObjectSet;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public ShelfObjectSet GetShelfObjectSet()
		{
			if (shelfObjectSet == null)
			{
				shelfObjectSet = new ShelfObjectSet(client);
			}
			return shelfObjectSet;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public InitiatorGroupObjectSet GetInitiatorGroupObjectSet()
		{
			if (initiatorGroupObjectSet == null)
			{
				initiatorGroupObjectSet = new InitiatorGroupObjectSet(client);
			}
			return initiatorGroupObjectSet;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TokenObjectSet GetTokenObjectSet()
		{
			if (tokenObjectSet == null)
			{
				tokenObjectSet = new TokenObjectSet(client);
			}
			return tokenObjectSet;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public EventObjectSet GetEventObjectSet()
		{
			if (eventObjectSet == null)
			{
				eventObjectSet = new EventObjectSet(client);
			}
			return eventObjectSet;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public PoolObjectSet GetPoolObjectSet()
		{
			if (poolObjectSet == null)
			{
				poolObjectSet = new PoolObjectSet(client);
			}
			return poolObjectSet;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public MasterKeyObjectSet GetMasterKeyObjectSet()
		{
			if (masterKeyObjectSet == null)
			{
				masterKeyObjectSet = new MasterKeyObjectSet(client);
			}
			return masterKeyObjectSet;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public FolderSetObjectSet GetFolderSetObjectSet()
		{
			if (folderSetObjectSet == null)
			{
				folderSetObjectSet = new FolderSetObjectSet(client);
			}
			return folderSetObjectSet;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public ProtectionScheduleObjectSet GetProtectionScheduleObjectSet()
		{
			if (protectionScheduleObjectSet == null)
			{
				protectionScheduleObjectSet = new ProtectionScheduleObjectSet(client);
			}
			return protectionScheduleObjectSet;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public ChapUserObjectSet GetChapUserObjectSet()
		{
			if (chapUserObjectSet == null)
			{
				chapUserObjectSet = new ChapUserObjectSet(client);
			}
			return chapUserObjectSet;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public VolumeObjectSet GetVolumeObjectSet()
		{
			if (volumeObjectSet == null)
			{
				volumeObjectSet = new VolumeObjectSet(client);
			}
			return volumeObjectSet;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public ProtocolEndpointObjectSet GetProtocolEndpointObjectSet()
		{
			if (protocolEndpointObjectSet == null)
			{
				protocolEndpointObjectSet = new ProtocolEndpointObjectSet(client);
			}
			return protocolEndpointObjectSet;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public FibreChannelPortObjectSet GetFibreChannelPortObjectSet()
		{
			if (fibreChannelPortObjectSet == null)
			{
				fibreChannelPortObjectSet = new FibreChannelPortObjectSet(client);
			}
			return fibreChannelPortObjectSet;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public KeyManagerObjectSet GetKeyManagerObjectSet()
		{
			if (keyManagerObjectSet == null)
			{
				keyManagerObjectSet = new KeyManagerObjectSet(client);
			}
			return keyManagerObjectSet;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public RoleObjectSet GetRoleObjectSet()
		{
			if (roleObjectSet == null)
			{
				roleObjectSet = new RoleObjectSet(client);
			}
			return roleObjectSet;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public SubnetObjectSet GetSubnetObjectSet()
		{
			if (subnetObjectSet == null)
			{
				subnetObjectSet = new SubnetObjectSet(client);
			}
			return subnetObjectSet;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public FibreChannelConfigObjectSet GetFibreChannelConfigObjectSet()
		{
			if (fibreChannelConfigObjectSet == null)
			{
				fibreChannelConfigObjectSet = new FibreChannelConfigObjectSet(client);
			}
			return fibreChannelConfigObjectSet;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public UserGroupObjectSet GetUserGroupObjectSet()
		{
			if (userGroupObjectSet == null)
			{
				userGroupObjectSet = new UserGroupObjectSet(client);
			}
			return userGroupObjectSet;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public FibreChannelInterfaceObjectSet GetFibreChannelInterfaceObjectSet()
		{
			if (fibreChannelInterfaceObjectSet == null)
			{
				fibreChannelInterfaceObjectSet = new FibreChannelInterfaceObjectSet(client);
			}
			return fibreChannelInterfaceObjectSet;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public ApplicationCategoryObjectSet GetApplicationCategoryObjectSet()
		{
			if (applicationCategoryObjectSet == null)
			{
				applicationCategoryObjectSet = new ApplicationCategoryObjectSet(client);
			}
			return applicationCategoryObjectSet;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public SnapshotObjectSet GetSnapshotObjectSet()
		{
			if (snapshotObjectSet == null)
			{
				snapshotObjectSet = new SnapshotObjectSet(client);
			}
			return snapshotObjectSet;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public SnapshotCollectionObjectSet GetSnapshotCollectionObjectSet()
		{
			if (snapshotCollectionObjectSet == null)
			{
				snapshotCollectionObjectSet = new SnapshotCollectionObjectSet(client);
			}
			return snapshotCollectionObjectSet;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public FibreChannelSessionObjectSet GetFibreChannelSessionObjectSet()
		{
			if (fibreChannelSessionObjectSet == null)
			{
				fibreChannelSessionObjectSet = new FibreChannelSessionObjectSet(client);
			}
			return fibreChannelSessionObjectSet;
		}
		
		/// <summary>
		/// The shared lock is held while the set is built. The PerformancePolicyObjectSet
		/// constructor only stores the client, so this step is cheap. That set casts the client to
		/// GroupMgmtClient on each request, so a client of another IGroupMgmtClient type is
		/// accepted here and fails with an invalid cast only when a request method runs.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public PerformancePolicyObjectSet GetPerformancePolicyObjectSet()
		{
			// The null test is the only marker of whether the set exists. Any code that assigned
			// this field directly would bypass the lock and the build-once rule.
			if (performancePolicyObjectSet == null)
			{
				performancePolicyObjectSet = new PerformancePolicyObjectSet(client);
			}
			return performancePolicyObjectSet;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public ControllerObjectSet GetControllerObjectSet()
		{
			if (controllerObjectSet == null)
			{
				controllerObjectSet = new ControllerObjectSet(client);
			}
			return controllerObjectSet;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public ObjectLimitObjectSet GetObjectLimitObjectSet()
		{
			if (objectLimitObjectSet == null)
			{
				objectLimitObjectSet = new ObjectLimitObjectSet(client);
			}
			return objectLimitObjectSet;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public DiskObjectSet GetDiskObjectSet()
		{
			if (diskObjectSet == null)
			{
				diskObjectSet = new DiskObjectSet(client);
			}
			return diskObjectSet;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public AuditLogObjectSet GetAuditLogObjectSet()
		{
			if (auditLogObjectSet == null)
			{
				auditLogObjectSet = new AuditLogObjectSet(client);
			}
			return auditLogObjectSet;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public VolumeFamilyObjectSet GetVolumeFamilyObjectSet()
		{
			if (volumeFamilyObjectSet == null)
			{
				volumeFamilyObjectSet = new VolumeFamilyObjectSet(client);
			}
			return volumeFamilyObjectSet;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public InitiatorObjectSet GetInitiatorObjectSet()
		{
			if (initiatorObjectSet == null)
			{
				initiatorObjectSet = new InitiatorObjectSet(client);
			}
			return initiatorObjectSet;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public SupportObjectSet GetSupportObjectSet()
		{
			if (supportObjectSet == null)
			{
				supportObjectSet = new SupportObjectSet(client);
			}
			return supportObjectSet;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public SubscriberObjectSet GetSubscriberObjectSet()
		{
			if (subscriberObjectSet == null)
			{
				subscriberObjectSet = new SubscriberObjectSet(client);
			}
			return subscriberObjectSet;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public FolderObjectSet GetFolderObjectSet()
		{
			if (folderObjectSet == null)
			{
				folderObjectSet = new FolderObjectSet(client);
			}
			return folderObjectSet;
		}
		
		/// <summary>
		/// A getter added for a new type needs its own cache field and this same attribute. Without
		/// the lock, two threads could both see null and each build a set, and one caller would
		/// keep an instance the field no longer holds.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public NetworkConfigObjectSet GetNetworkConfigObjectSet()
		{
			if (networkConfigObjectSet == null)
			{
				networkConfigObjectSet = new NetworkConfigObjectSet(client);
			}
			return networkConfigObjectSet;
		}
    }
}
