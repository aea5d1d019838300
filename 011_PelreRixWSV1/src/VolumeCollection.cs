/*
 * Holds one volume collection record as 45 nullable values, each tied to a string key constant
 * that also appears as its XML element name. Reads and writes go through properties guarded by the
 * inherited checks: a getter throws MissingFieldException when IsPopulated reports its key absent,
 * and a setter throws ImmutableObjectException when IsImmutable reports true. Equals and
 * GetHashCode work on the backing fields directly, sending the seven list fields through
 * CompareListType and ListCountHash. ToString prints only populated keys, in declaration order, as
 * key, STR_equal, value and separator, and masks the two password values. An instance is built
 * either empty, then filled by XmlSerializer or by setters, or in one step through the constructor
 * that takes every field.
 */
namespace PelreRix.WS.V1
{
	using System;
	using System.Collections.Generic;
	using System.Text;
	using System.Xml.Serialization;

	/// <summary>
	/// Serializable lets runtime serializers copy every protected field, the two password fields
	/// included, whatever the XmlElement attributes say; those attributes are read only by
	/// XmlSerializer.
	/// </summary>
	[System.Serializable()]
	public class VolumeCollection : GroupMgmtObject {
		
		/// <summary>
		/// Each key constant does three jobs: it is the argument to IsPopulated in its property's
		/// getter and in appendFields, it is the MissingFieldException message, and it is the key
		/// printed by ToString. Its text matches the property's ElementName, but that attribute
		/// holds a separate literal, so renaming a constant leaves the XML element unchanged.
		/// </summary>
		public static readonly string ID = "id";
		
		public static readonly string PROTTMPL_ID = "prottmpl_id";
		
		public static readonly string NAME = "name";
		
		public static readonly string FULL_NAME = "full_name";
		
		public static readonly string SEARCH_NAME = "search_name";
		
		public static readonly string DESCRIPTION = "description";
		
		/// <summary>
		/// First of the keys whose value is a nullable enum. For these keys appendFields tests
		/// HasValue rather than comparing with null.
		/// </summary>
		public static readonly string REPL_PRIORITY = "repl_priority";
		
		public static readonly string POL_OWNER_NAME = "pol_owner_name";
		
		public static readonly string REPLICATION_TYPE = "replication_type";
		
		public static readonly string SYNCHRONOUS_REPLICATION_TYPE = "synchronous_replication_type";
		
		public static readonly string SYNCHRONOUS_REPLICATION_STATE = "synchronous_replication_state";
		
		public static readonly string APP_SYNC = "app_sync";
		
		public static readonly string APP_SERVER = "app_server";
		
		public static readonly string APP_ID = "app_id";
		
		public static readonly string APP_CLUSTER_NAME = "app_cluster_name";
		
		public static readonly string APP_SERVICE_NAME = "app_service_name";
		
		public static readonly string VCENTER_HOSTNAME = "vcenter_hostname";
		
		public static readonly string VCENTER_USERNAME = "vcenter_username";
		
		/// <summary>
		/// Key for a password value. appendFields prints it as four asterisks when the key is
		/// populated and the field is non-null.
		/// </summary>
		public static readonly string VCENTER_PASSWORD = "vcenter_password";
		
		public static readonly string AGENT_HOSTNAME = "agent_hostname";
		
		public static readonly string AGENT_USERNAME = "agent_username";
		
		/// <summary>
		/// The second and last masked key. Every other string key, usernames and hostnames
		/// included, prints in full.
		/// </summary>
		public static readonly string AGENT_PASSWORD = "agent_password";
		
		/// <summary>
		/// First of the Nullable&lt;long&gt; keys. For these a populated key with no value prints
		/// STR_null, and one with a value prints its decimal digits.
		/// </summary>
		public static readonly string CREATION_TIME = "creation_time";
		
		public static readonly string LAST_MODIFIED_TIME = "last_modified_time";
		
		/// <summary>
		/// First list-valued key. Lists are compared with CompareListType and hashed through
		/// ListCountHash instead of through List&lt;T&gt; itself.
		/// </summary>
		public static readonly string VOLUME_LIST = "volume_list";
		
		public static readonly string DOWNSTREAM_VOLUME_LIST = "downstream_volume_list";
		
		public static readonly string UPSTREAM_VOLUME_LIST = "upstream_volume_list";
		
		public static readonly string VOLUME_COUNT = "volume_count";
		
		public static readonly string CACHE_PINNED_VOLUME_LIST = "cache_pinned_volume_list";
		
		public static readonly string LAST_SNAPCOLL = "last_snapcoll";
		
		public static readonly string SNAPCOLL_COUNT = "snapcoll_count";
		
		public static readonly string SCHEDULE_LIST = "schedule_list";
		
		public static readonly string REPLICATION_PARTNER = "replication_partner";
		
		public static readonly string LAST_REPLICATED_SNAPCOLL = "last_replicated_snapcoll";
		
		public static readonly string LAST_REPLICATED_SNAPCOLL_LIST = "last_replicated_snapcoll_list";
		
		public static readonly string PROTECTION_TYPE = "protection_type";
		
		public static readonly string LAG_TIME = "lag_time";
		
		public static readonly string IS_STANDALONE_VOLCOLL = "is_standalone_volcoll";
		
		public static readonly string TOTAL_REPL_BYTES = "total_repl_bytes";
		
		public static readonly string REPL_BYTES_TRANSFERRED = "repl_bytes_transferred";
		
		public static readonly string IS_HANDING_OVER = "is_handing_over";
		
		public static readonly string HANDOVER_REPLICATION_PARTNER = "handover_replication_partner";
		
		public static readonly string METADATA = "metadata";
		
		public static readonly string SREP_LAST_SYNC = "srep_last_sync";
		
		/// <summary>
		/// Last key in every ordering this class uses: it has Order 44, it is the final Equals
		/// comparison, and it is the only appendFields entry written without a trailing separator.
		/// </summary>
		public static readonly string SREP_RESYNC_PERCENT = "srep_resync_percent";
		
		/// <summary>
		/// The backing fields are protected, so a subclass can read or write them without going
		/// through IsPopulated or IsImmutable. Equals, GetHashCode and appendFields also read these
		/// fields directly.
		/// </summary>
		protected string idField;
		
		protected string prottmpl_idField;

		protected string nameField;
		
		protected string full_nameField;
		
		protected string search_nameField;
		
		protected string descriptionField;
		
		/// <summary>
		/// Enum values are wrapped in Nullable so that an absent value is null rather than the
		/// enum's zero member. Nullable&lt;T&gt;.ToString then prints the member name.
		/// </summary>
		protected System.Nullable<NsReplPriorityType> repl_priorityField;
		
		protected string pol_owner_nameField;
		
		protected System.Nullable<NsReplicationType> replication_typeField;
		
		protected System.Nullable<NsSynchronousReplicationType> synchronous_replication_typeField;
		
		protected System.Nullable<NsSynchronousReplicationState> synchronous_replication_stateField;
		
		protected System.Nullable<NsAppSyncType> app_syncField;
		
		protected string app_serverField;
		
		protected System.Nullable<NsAppIdType> app_idField;
		
		protected string app_cluster_nameField;
		
		protected string app_service_nameField;
		
		protected string vcenter_hostnameField;
		
		protected string vcenter_usernameField;
		
		/// <summary>
		/// Held as plain text. ToString masks it, but Equals, GetHashCode and the XML element all
		/// use the real value.
		/// </summary>
		protected string vcenter_passwordField;
		
		protected string agent_hostnameField;
		
		protected string agent_usernameField;
		
		protected string agent_passwordField;
		
		/// <summary>
		/// Nullable&lt;long&gt;, so a missing value stays distinct from 0. Nothing in this class
		/// converts or range-checks it.
		/// </summary>
		protected System.Nullable<long> creation_timeField;
		
		protected System.Nullable<long> last_modified_timeField;
		
		/// <summary>
		/// Lists are held by reference. The constructor and setter store the caller's instance
		/// itself, so later changes the caller makes to that list show up here.
		/// </summary>
		protected  System.Collections.Generic.List<NsVolumeSummary> volume_listField;
		
		protected  System.Collections.Generic.List<NsVolumePoolInfo> downstream_volume_listField;
		
		protected  System.Collections.Generic.List<NsVolumePoolInfo> upstream_volume_listField;
		
		protected System.Nullable<long> volume_countField;
		
		protected  System.Collections.Generic.List<NsVolumeSummary> cache_pinned_volume_listField;
		
		/// <summary>
		/// A nested summary object. Equals passes it to CompareBaseTypes, and GetHashCode uses the
		/// object's own hash.
		/// </summary>
		protected NsSnapcollSummary last_snapcollField;
		
		protected System.Nullable<long> snapcoll_countField;
		
		protected  System.Collections.Generic.List<NsSchedule> schedule_listField;
		
		protected string replication_partnerField;
		
		protected NsSnapcollSummary last_replicated_snapcollField;
		
		protected  System.Collections.Generic.List<NsReplicatedSnapcollSummary> last_replicated_snapcoll_listField;
		
		protected System.Nullable<NsProtectionType> protection_typeField;
		
		protected System.Nullable<long> lag_timeField;
		
		/// <summary>
		/// Nullable&lt;bool&gt; has three states: true, false and null. appendFields prints True or
		/// False when a value is present.
		/// </summary>
		protected System.Nullable<bool> is_standalone_volcollField;
		
		protected System.Nullable<long> total_repl_bytesField;
		
		protected System.Nullable<long> repl_bytes_transferredField;
		
		protected System.Nullable<bool> is_handing_overField;
		
		protected string handover_replication_partnerField;
		
		/// <summary>
		/// A list of key/value entries. List&lt;T&gt; accepts duplicate entries, and nothing here
		/// checks for them.
		/// </summary>
		protected  System.Collections.Generic.List<NsKeyValue> metadataField;
		
		protected System.Nullable<long> srep_last_syncField;
		
		protected System.Nullable<long> srep_resync_percentField;
		
		
		/// <summary>
		/// Leaves every field null. XmlSerializer needs a public parameterless constructor so it
		/// can create the object before assigning values through the setters.
		/// </summary>
		public VolumeCollection() {
		}
		
		/// <summary>
		/// Takes all 45 values in the same order as Order 0 to 44 and writes the fields directly.
		/// The setters' IsImmutable check therefore never runs here, and list and summary arguments
		/// are kept by reference, not copied.
		/// </summary>
		public VolumeCollection(string idField, string prottmpl_idField, string nameField, string full_nameField, string search_nameField, string descriptionField, System.Nullable<NsReplPriorityType> repl_priorityField, string pol_owner_nameField, System.Nullable<NsReplicationType> replication_typeField, System.Nullable<NsSynchronousReplicationType> synchronous_replication_typeField, System.Nullable<NsSynchronousReplicationState> synchronous_replication_stateField, System.Nullable<NsAppSyncType> app_syncField, string app_serverField, System.Nullable<NsAppIdType> app_idField, string app_cluster_nameField, string app_service_nameField, string vcenter_hostnameField, string vcenter_usernameField, string vcenter_passwordField, string agent_hostnameField, string agent_usernameField, string agent_passwordField, System.Nullable<long> creation_timeField, System.Nullable<long> last_modified_timeField, System.Collections.Generic.List<NsVolumeSummary> volume_listField, System.Collections.Generic.List<NsVolumePoolInfo> downstream_volume_listField, System.Collections.Generic.List<NsVolumePoolInfo> upstream_volume_listField, System.Nullable<long> volume_countField, System.Collections.Generic.List<NsVolumeSummary> cache_pinned_volume_listField, NsSnapcollSummary last_snapcollField, System.Nullable<long> snapcoll_countField, System.Collections.Generic.List<NsSchedule> schedule_listField, string replication_partnerField, NsSnapcollSummary last_replicated_snapcollField, System.Collections.Generic.List<NsReplicatedSnapcollSummary> last_replicated_snapcoll_listField, System.Nullable<NsProtectionType> protection_typeField, System.Nullable<long> lag_timeField, System.Nullable<bool> is_standalone_volcollField, System.Nullable<long> total_repl_bytesField, System.Nullable<long> repl_bytes_transferredField, System.Nullable<bool> is_handing_overField, string handover_replication_partnerField, System.Collections.Generic.List<NsKeyValue> metadataField, System.Nullable<long> srep_last_syncField, System.Nullable<long> srep_resync_percentField) {
			// The this. prefix is required because each parameter has the same name as its field;
			// without it, the assignment would write the parameter to itself and leave the field
			// null.
			this.idField = idField;
			this.prottmpl_idField = prottmpl_idField;
			this.nameField = nameField;
			this.full_nameField = full_nameField;
			this.search_nameField = search_nameField;
			this.descriptionField = descriptionField;
			// Nullable arguments are stored as given, so passing null here is the same as never
			// setting the value.
			this.repl_priorityField = repl_priorityField;
			this.pol_owner_nameField = pol_owner_nameField;
			this.replication_typeField = replication_typeField;
			this.synchronous_replication_typeField = synchronous_replication_typeField;
			this.synchronous_replication_stateField = synchronous_replication_stateField;
			this.app_syncField = app_syncField;
			this.app_serverField = app_serverField;
			this.app_idField = app_idField;
			this.app_cluster_nameField = app_cluster_nameField;
			this.app_service_nameField = app_service_nameField;
			this.vcenter_hostnameField = vcenter_hostnameField;
			this.vcenter_usernameField = vcenter_usernameField;
			this.vcenter_passwordField = vcenter_passwordField;
			this.agent_hostnameField = agent_hostnameField;
			this.agent_usernameField = agent_usernameField;
			this.agent_passwordField = agent_passwordField;
			// Several arguments in a row share a type (string, Nullable<long>). Swapping two of
			// them, for example creation_timeField and last_modified_timeField, still compiles and
			// silently exchanges their values.
			this.creation_timeField = creation_timeField;
			this.last_modified_timeField = last_modified_timeField;
			// volume_listField and cache_pinned_volume_listField share an element type, as do the
			// downstream and upstream lists. Mixing up either pair is not caught at compile time.
			this.volume_listField = volume_listField;
			this.downstream_volume_listField = downstream_volume_listField;
			this.upstream_volume_listField = upstream_volume_listField;
			this.volume_countField = volume_countField;
			this.cache_pinned_volume_listField = cache_pinned_volume_listField;
			// last_snapcollField and last_replicated_snapcollField are both NsSnapcollSummary, so
			// their positions must be kept apart by hand.
			this.last_snapcollField = last_snapcollField;
			this.snapcoll_countField = snapcoll_countField;
			this.schedule_listField = schedule_listField;
			this.replication_partnerField = replication_partnerField;
			this.last_replicated_snapcollField = last_replicated_snapcollField;
			this.last_replicated_snapcoll_listField = last_replicated_snapcoll_listField;
			this.protection_typeField = protection_typeField;
			this.lag_timeField = lag_timeField;
			this.is_standalone_volcollField = is_standalone_volcollField;
			this.total_repl_bytesField = total_repl_bytesField;
			this.repl_bytes_transferredField = repl_bytes_transferredField;
			this.is_handing_overField = is_handing_overField;
			this.handover_replication_partnerField = handover_replication_partnerField;
			this.metadataField = metadataField;
			this.srep_last_syncField = srep_last_syncField;
			this.srep_resync_percentField = srep_resync_percentField;
		}
		

        /// <summary>
        /// Order 0 starts a sequence from 0 to 44 that follows the field declaration order.
        /// XmlSerializer requires Order on every serialized member once one member uses it, so a
        /// new property needs the next number. IsNullable = true writes a null value as an element
        /// marked xsi:nil instead of leaving it out.
        /// </summary>
        [XmlElementAttribute(ElementName = "id", IsNullable = true, Order = 0)]
		public string Id {
			// The getter checks the key first: when IsPopulated(ID) reports false, it throws
			// MissingFieldException with the key text instead of returning the field. A null
			// result therefore means the key was reported populated but holds no value.
			get {
				if (!IsPopulated(ID)) {
					throw new MissingFieldException(ID);
				}
				return this.idField;
			}
			// Once IsImmutable reports true, every write is refused, even one that stores the
			// value already held.
			set {
				if(IsImmutable()) {
					// typeof(VolumeCollection).Name is fixed at compile time, so a subclass
					// instance still names this class in the exception.
					throw new ImmutableObjectException(typeof(VolumeCollection).Name);
				}
				this.idField = value;
			}
		}
		
        /// <summary>
        /// Order 1. A string value, printed as-is by appendFields, or as STR_null when the key is
        /// populated and the field is null.
        /// </summary>
        [XmlElementAttribute(ElementName = "prottmpl_id", IsNullable = true, Order = 1)]
		public string ProttmplId {
			get {
				if (!IsPopulated(PROTTMPL_ID)) {
					throw new MissingFieldException(PROTTMPL_ID);
				}
				return this.prottmpl_idField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(VolumeCollection).Name);
				}
				this.prottmpl_idField = value;
			}
		}
		
        /// <summary>
        /// Order 2. Compared by CompareBaseTypes in Equals and hashed as a plain string member of
        /// the anonymous object in GetHashCode.
        /// </summary>
        [XmlElementAttribute(ElementName = "name", IsNullable = true, Order = 2)]
		public string Name {
			get {
				if (!IsPopulated(NAME)) {
					throw new MissingFieldException(NAME);
				}
				return this.nameField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(VolumeCollection).Name);
				}
				this.nameField = value;
			}
		}
		
        /// <summary>
        /// Order 3. Stored independently of Name; nothing in this class derives one from the other.
        /// </summary>
        [XmlElementAttribute(ElementName = "full_name", IsNullable = true, Order = 3)]
		public string FullName {
			get {
				if (!IsPopulated(FULL_NAME)) {
					throw new MissingFieldException(FULL_NAME);
				}
				return this.full_nameField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(VolumeCollection).Name);
				}
				this.full_nameField = value;
			}
		}
		
        /// <summary>
        /// Order 4. Also stored independently of Name and FullName, with the same populated and
        /// immutable checks.
        /// </summary>
        [XmlElementAttribute(ElementName = "search_name", IsNullable = true, Order = 4)]
		public string SearchName {
			get {
				if (!IsPopulated(SEARCH_NAME)) {
					throw new MissingFieldException(SEARCH_NAME);
				}
				return this.search_nameField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(VolumeCollection).Name);
				}
				this.search_nameField = value;
			}
		}
		
        /// <summary>
        /// Order 5. Any string, empty included, is stored unchanged; only null prints as STR_null.
        /// </summary>
        [XmlElementAttribute(ElementName = "description", IsNullable = true, Order = 5)]
		public string Description {
			get {
				if (!IsPopulated(DESCRIPTION)) {
					throw new MissingFieldException(DESCRIPTION);
				}
				return this.descriptionField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(VolumeCollection).Name);
				}
				this.descriptionField = value;
			}
		}
		
        /// <summary>
        /// Order 6. A nullable enum, so a null result means the key is populated with no value,
        /// which differs from the MissingFieldException thrown for an unpopulated key.
        /// </summary>
        [XmlElementAttribute(ElementName = "repl_priority", IsNullable = true, Order = 6)]
		public System.Nullable<NsReplPriorityType>  ReplPriority {
			get {
				if (!IsPopulated(REPL_PRIORITY)) {
					throw new MissingFieldException(REPL_PRIORITY);
				}
				return this.repl_priorityField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(VolumeCollection).Name);
				}
				this.repl_priorityField = value;
			}
		}
		
        /// <summary>
        /// Order 7. A plain string, compared and hashed like the other string values.
        /// </summary>
        [XmlElementAttribute(ElementName = "pol_owner_name", IsNullable = true, Order = 7)]
		public string PolOwnerName {
			get {
				if (!IsPopulated(POL_OWNER_NAME)) {
					throw new MissingFieldException(POL_OWNER_NAME);
				}
				return this.pol_owner_nameField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(VolumeCollection).Name);
				}
				this.pol_owner_nameField = value;
			}
		}
		
        /// <summary>
        /// Order 8. appendFields tests HasValue and prints the enum member name, or the number when
        /// the value matches no defined member.
        /// </summary>
        [XmlElementAttribute(ElementName = "replication_type", IsNullable = true, Order = 8)]
		public System.Nullable<NsReplicationType>  ReplicationType {
			get {
				if (!IsPopulated(REPLICATION_TYPE)) {
					throw new MissingFieldException(REPLICATION_TYPE);
				}
				return this.replication_typeField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(VolumeCollection).Name);
				}
				this.replication_typeField = value;
			}
		}
		
        /// <summary>
        /// Order 9. A nullable enum of its own type, so it cannot be assigned from ReplicationType
        /// without a conversion.
        /// </summary>
        [XmlElementAttribute(ElementName = "synchronous_replication_type", IsNullable = true, Order = 9)]
		public System.Nullable<NsSynchronousReplicationType>  SynchronousReplicationType {
			get {
				if (!IsPopulated(SYNCHRONOUS_REPLICATION_TYPE)) {
					throw new MissingFieldException(SYNCHRONOUS_REPLICATION_TYPE);
				}
				return this.synchronous_replication_typeField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(VolumeCollection).Name);
				}
				this.synchronous_replication_typeField = value;
			}
		}
		
        /// <summary>
        /// Order 10. Same nullable-enum handling as the keys above, in the getter, setter, Equals
        /// and ToString.
        /// </summary>
        [XmlElementAttribute(ElementName = "synchronous_replication_state", IsNullable = true, Order = 10)]
		public System.Nullable<NsSynchronousReplicationState>  SynchronousReplicationState {
			get {
				if (!IsPopulated(SYNCHRONOUS_REPLICATION_STATE)) {
					throw new MissingFieldException(SYNCHRONOUS_REPLICATION_STATE);
				}
				return this.synchronous_replication_stateField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(VolumeCollection).Name);
				}
				this.synchronous_replication_stateField = value;
			}
		}
		
        /// <summary>
        /// Order 11. A nullable enum; a null value is written to XML as a nil element.
        /// </summary>
        [XmlElementAttribute(ElementName = "app_sync", IsNullable = true, Order = 11)]
		public System.Nullable<NsAppSyncType>  AppSync {
			get {
				if (!IsPopulated(APP_SYNC)) {
					throw new MissingFieldException(APP_SYNC);
				}
				return this.app_syncField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(VolumeCollection).Name);
				}
				this.app_syncField = value;
			}
		}
		
        /// <summary>
        /// Order 12. A plain string, stored and printed without any check on its content.
        /// </summary>
        [XmlElementAttribute(ElementName = "app_server", IsNullable = true, Order = 12)]
		public string AppServer {
			get {
				if (!IsPopulated(APP_SERVER)) {
					throw new MissingFieldException(APP_SERVER);
				}
				return this.app_serverField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(VolumeCollection).Name);
				}
				this.app_serverField = value;
			}
		}
		
        /// <summary>
        /// Order 13. Unlike the neighbouring app values, this is a nullable enum, not a string, so
        /// appendFields tests it with HasValue.
        /// </summary>
        [XmlElementAttribute(ElementName = "app_id", IsNullable = true, Order = 13)]
		public System.Nullable<NsAppIdType>  AppId {
			get {
				if (!IsPopulated(APP_ID)) {
					throw new MissingFieldException(APP_ID);
				}
				return this.app_idField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(VolumeCollection).Name);
				}
				this.app_idField = value;
			}
		}
		
        /// <summary>
        /// Order 14. A plain string, compared by CompareBaseTypes.
        /// </summary>
        [XmlElementAttribute(ElementName = "app_cluster_name", IsNullable = true, Order = 14)]
		public string AppClusterName {
			get {
				if (!IsPopulated(APP_CLUSTER_NAME)) {
					throw new MissingFieldException(APP_CLUSTER_NAME);
				}
				return this.app_cluster_nameField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(VolumeCollection).Name);
				}
				this.app_cluster_nameField = value;
			}
		}
		
        /// <summary>
        /// Order 15. A plain string, independent of AppClusterName.
        /// </summary>
        [XmlElementAttribute(ElementName = "app_service_name", IsNullable = true, Order = 15)]
		public string AppServiceName {
			get {
				if (!IsPopulated(APP_SERVICE_NAME)) {
					throw new MissingFieldException(APP_SERVICE_NAME);
				}
				return this.app_service_nameField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(VolumeCollection).Name);
				}
				this.app_service_nameField = value;
			}
		}
		
        /// <summary>
        /// Order 16. A plain string, printed in full by ToString.
        /// </summary>
        [XmlElementAttribute(ElementName = "vcenter_hostname", IsNullable = true, Order = 16)]
		public string VcenterHostname {
			get {
				if (!IsPopulated(VCENTER_HOSTNAME)) {
					throw new MissingFieldException(VCENTER_HOSTNAME);
				}
				return this.vcenter_hostnameField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(VolumeCollection).Name);
				}
				this.vcenter_hostnameField = value;
			}
		}
		
        /// <summary>
        /// Order 17. A plain string, printed in full by ToString; only the matching password is
        /// masked.
        /// </summary>
        [XmlElementAttribute(ElementName = "vcenter_username", IsNullable = true, Order = 17)]
		public string VcenterUsername {
			get {
				if (!IsPopulated(VCENTER_USERNAME)) {
					throw new MissingFieldException(VCENTER_USERNAME);
				}
				return this.vcenter_usernameField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(VolumeCollection).Name);
				}
				this.vcenter_usernameField = value;
			}
		}
		
        /// <summary>
        /// Order 18. The getter returns the stored text unmasked, and XmlSerializer writes the real
        /// value into the element; only appendFields replaces it with asterisks.
        /// </summary>
        [XmlElementAttribute(ElementName = "vcenter_password", IsNullable = true, Order = 18)]
		public string VcenterPassword {
			get {
				if (!IsPopulated(VCENTER_PASSWORD)) {
					throw new MissingFieldException(VCENTER_PASSWORD);
				}
				return this.vcenter_passwordField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(VolumeCollection).Name);
				}
				this.vcenter_passwordField = value;
			}
		}
		
        /// <summary>
        /// Order 19. A plain string, printed in full.
        /// </summary>
        [XmlElementAttribute(ElementName = "agent_hostname", IsNullable = true, Order = 19)]
		public string AgentHostname {
			get {
				if (!IsPopulated(AGENT_HOSTNAME)) {
					throw new MissingFieldException(AGENT_HOSTNAME);
				}
				return this.agent_hostnameField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(VolumeCollection).Name);
				}
				this.agent_hostnameField = value;
			}
		}
		
        /// <summary>
        /// Order 20. A plain string, printed in full.
        /// </summary>
        [XmlElementAttribute(ElementName = "agent_username", IsNullable = true, Order = 20)]
		public string AgentUsername {
			get {
				if (!IsPopulated(AGENT_USERNAME)) {
					throw new MissingFieldException(AGENT_USERNAME);
				}
				return this.agent_usernameField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(VolumeCollection).Name);
				}
				this.agent_usernameField = value;
			}
		}
		
        /// <summary>
        /// Order 21. Handled like VcenterPassword: returned and serialized as stored, masked only
        /// in ToString.
        /// </summary>
        [XmlElementAttribute(ElementName = "agent_password", IsNullable = true, Order = 21)]
		public string AgentPassword {
			get {
				if (!IsPopulated(AGENT_PASSWORD)) {
					throw new MissingFieldException(AGENT_PASSWORD);
				}
				return this.agent_passwordField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(VolumeCollection).Name);
				}
				this.agent_passwordField = value;
			}
		}
		
        /// <summary>
        /// Order 22. Nullable&lt;long&gt;; the setter stores any long, negative values included,
        /// unchanged.
        /// </summary>
        [XmlElementAttribute(ElementName = "creation_time", IsNullable = true, Order = 22)]
		public System.Nullable<long>  CreationTime {
			get {
				if (!IsPopulated(CREATION_TIME)) {
					throw new MissingFieldException(CREATION_TIME);
				}
				return this.creation_timeField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(VolumeCollection).Name);
				}
				this.creation_timeField = value;
			}
		}
		
        /// <summary>
        /// Order 23. Stored independently of CreationTime; nothing here keeps the two in any order.
        /// </summary>
        [XmlElementAttribute(ElementName = "last_modified_time", IsNullable = true, Order = 23)]
		public System.Nullable<long>  LastModifiedTime {
			get {
				if (!IsPopulated(LAST_MODIFIED_TIME)) {
					throw new MissingFieldException(LAST_MODIFIED_TIME);
				}
				return this.last_modified_timeField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(VolumeCollection).Name);
				}
				this.last_modified_timeField = value;
			}
		}
		
        /// <summary>
        /// Order 24. XmlElement on a List property makes XmlSerializer write each entry as its own
        /// volume_list element directly inside the parent, with no wrapping element.
        /// </summary>
        [XmlElementAttribute(ElementName = "volume_list", IsNullable = true, Order = 24)]
		public System.Collections.Generic.List<NsVolumeSummary>  VolumeList {
			get {
				if (!IsPopulated(VOLUME_LIST)) {
					throw new MissingFieldException(VOLUME_LIST);
				}
				return this.volume_listField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(VolumeCollection).Name);
				}
				this.volume_listField = value;
			}
		}
		
        /// <summary>
        /// Order 25. The entries are NsVolumePoolInfo, the same element type as UpstreamVolumeList,
        /// and they are serialized unwrapped in the same way.
        /// </summary>
        [XmlElementAttribute(ElementName = "downstream_volume_list", IsNullable = true, Order = 25)]
		public System.Collections.Generic.List<NsVolumePoolInfo>  DownstreamVolumeList {
			get {
				if (!IsPopulated(DOWNSTREAM_VOLUME_LIST)) {
					throw new MissingFieldException(DOWNSTREAM_VOLUME_LIST);
				}
				return this.downstream_volume_listField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(VolumeCollection).Name);
				}
				this.downstream_volume_listField = value;
			}
		}
		
        /// <summary>
        /// Order 26. Compared in Equals after DownstreamVolumeList, using the same element type.
        /// </summary>
        [XmlElementAttribute(ElementName = "upstream_volume_list", IsNullable = true, Order = 26)]
		public System.Collections.Generic.List<NsVolumePoolInfo>  UpstreamVolumeList {
			get {
				if (!IsPopulated(UPSTREAM_VOLUME_LIST)) {
					throw new MissingFieldException(UPSTREAM_VOLUME_LIST);
				}
				return this.upstream_volume_listField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(VolumeCollection).Name);
				}
				this.upstream_volume_listField = value;
			}
		}
		
        /// <summary>
        /// Order 27. Stored apart from VolumeList, so a list of 3 entries can sit beside any count;
        /// nothing in this class derives one from the other.
        /// </summary>
        [XmlElementAttribute(ElementName = "volume_count", IsNullable = true, Order = 27)]
		public System.Nullable<long>  VolumeCount {
			get {
				if (!IsPopulated(VOLUME_COUNT)) {
					throw new MissingFieldException(VOLUME_COUNT);
				}
				return this.volume_countField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(VolumeCollection).Name);
				}
				this.volume_countField = value;
			}
		}
		
        /// <summary>
        /// Order 28. The same element type as VolumeList, but a separate list with its own key.
        /// </summary>
        [XmlElementAttribute(ElementName = "cache_pinned_volume_list", IsNullable = true, Order = 28)]
		public System.Collections.Generic.List<NsVolumeSummary>  CachePinnedVolumeList {
			get {
				if (!IsPopulated(CACHE_PINNED_VOLUME_LIST)) {
					throw new MissingFieldException(CACHE_PINNED_VOLUME_LIST);
				}
				return this.cache_pinned_volume_listField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(VolumeCollection).Name);
				}
				this.cache_pinned_volume_listField = value;
			}
		}
		
        /// <summary>
        /// Order 29. The getter returns the stored NsSnapcollSummary instance itself, so changes
        /// made through it affect this object without going through the setter.
        /// </summary>
        [XmlElementAttribute(ElementName = "last_snapcoll", IsNullable = true, Order = 29)]
		public NsSnapcollSummary  LastSnapcoll {
			get {
				if (!IsPopulated(LAST_SNAPCOLL)) {
					throw new MissingFieldException(LAST_SNAPCOLL);
				}
				return this.last_snapcollField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(VolumeCollection).Name);
				}
				this.last_snapcollField = value;
			}
		}
		
        /// <summary>
        /// Order 30. A count stored independently of LastSnapcoll.
        /// </summary>
        [XmlElementAttribute(ElementName = "snapcoll_count", IsNullable = true, Order = 30)]
		public System.Nullable<long>  SnapcollCount {
			get {
				if (!IsPopulated(SNAPCOLL_COUNT)) {
					throw new MissingFieldException(SNAPCOLL_COUNT);
				}
				return this.snapcoll_countField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(VolumeCollection).Name);
				}
				this.snapcoll_countField = value;
			}
		}
		
        /// <summary>
        /// Order 31. A list of NsSchedule, compared with CompareListType&lt;NsSchedule&gt; in
        /// Equals.
        /// </summary>
        [XmlElementAttribute(ElementName = "schedule_list", IsNullable = true, Order = 31)]
		public System.Collections.Generic.List<NsSchedule>  ScheduleList {
			get {
				if (!IsPopulated(SCHEDULE_LIST)) {
					throw new MissingFieldException(SCHEDULE_LIST);
				}
				return this.schedule_listField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(VolumeCollection).Name);
				}
				this.schedule_listField = value;
			}
		}
		
        /// <summary>
        /// Order 32. A plain string; HandoverReplicationPartner is stored separately.
        /// </summary>
        [XmlElementAttribute(ElementName = "replication_partner", IsNullable = true, Order = 32)]
		public string ReplicationPartner {
			get {
				if (!IsPopulated(REPLICATION_PARTNER)) {
					throw new MissingFieldException(REPLICATION_PARTNER);
				}
				return this.replication_partnerField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(VolumeCollection).Name);
				}
				this.replication_partnerField = value;
			}
		}
		
        /// <summary>
        /// Order 33. The same type as LastSnapcoll but a separate field and key.
        /// </summary>
        [XmlElementAttribute(ElementName = "last_replicated_snapcoll", IsNullable = true, Order = 33)]
		public NsSnapcollSummary  LastReplicatedSnapcoll {
			get {
				if (!IsPopulated(LAST_REPLICATED_SNAPCOLL)) {
					throw new MissingFieldException(LAST_REPLICATED_SNAPCOLL);
				}
				return this.last_replicated_snapcollField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(VolumeCollection).Name);
				}
				this.last_replicated_snapcollField = value;
			}
		}
		
        /// <summary>
        /// Order 34. The entries are NsReplicatedSnapcollSummary, a different type from the single
        /// LastReplicatedSnapcoll value.
        /// </summary>
        [XmlElementAttribute(ElementName = "last_replicated_snapcoll_list", IsNullable = true, Order = 34)]
		public System.Collections.Generic.List<NsReplicatedSnapcollSummary>  LastReplicatedSnapcollList {
			get {
				if (!IsPopulated(LAST_REPLICATED_SNAPCOLL_LIST)) {
					throw new MissingFieldException(LAST_REPLICATED_SNAPCOLL_LIST);
				}
				return this.last_replicated_snapcoll_listField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(VolumeCollection).Name);
				}
				this.last_replicated_snapcoll_listField = value;
			}
		}
		
        /// <summary>
        /// Order 35. A nullable enum, printed by member name.
        /// </summary>
        [XmlElementAttribute(ElementName = "protection_type", IsNullable = true, Order = 35)]
		public System.Nullable<NsProtectionType>  ProtectionType {
			get {
				if (!IsPopulated(PROTECTION_TYPE)) {
					throw new MissingFieldException(PROTECTION_TYPE);
				}
				return this.protection_typeField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(VolumeCollection).Name);
				}
				this.protection_typeField = value;
			}
		}
		
        /// <summary>
        /// Order 36. Nullable&lt;long&gt;, stored without conversion or range check.
        /// </summary>
        [XmlElementAttribute(ElementName = "lag_time", IsNullable = true, Order = 36)]
		public System.Nullable<long>  LagTime {
			get {
				if (!IsPopulated(LAG_TIME)) {
					throw new MissingFieldException(LAG_TIME);
				}
				return this.lag_timeField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(VolumeCollection).Name);
				}
				this.lag_timeField = value;
			}
		}
		
        /// <summary>
        /// Order 37. Has three values (true, false, null); appendFields prints True or False, or
        /// STR_null.
        /// </summary>
        [XmlElementAttribute(ElementName = "is_standalone_volcoll", IsNullable = true, Order = 37)]
		public System.Nullable<bool>  IsStandaloneVolcoll {
			get {
				if (!IsPopulated(IS_STANDALONE_VOLCOLL)) {
					throw new MissingFieldException(IS_STANDALONE_VOLCOLL);
				}
				return this.is_standalone_volcollField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(VolumeCollection).Name);
				}
				this.is_standalone_volcollField = value;
			}
		}
		
        /// <summary>
        /// Order 38. Stored independently of ReplBytesTransferred; no ratio or remainder is
        /// computed here.
        /// </summary>
        [XmlElementAttribute(ElementName = "total_repl_bytes", IsNullable = true, Order = 38)]
		public System.Nullable<long>  TotalReplBytes {
			get {
				if (!IsPopulated(TOTAL_REPL_BYTES)) {
					throw new MissingFieldException(TOTAL_REPL_BYTES);
				}
				return this.total_repl_bytesField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(VolumeCollection).Name);
				}
				this.total_repl_bytesField = value;
			}
		}
		
        /// <summary>
        /// Order 39. Nothing ties this value to TotalReplBytes; each is set and checked on its own.
        /// </summary>
        [XmlElementAttribute(ElementName = "repl_bytes_transferred", IsNullable = true, Order = 39)]
		public System.Nullable<long>  ReplBytesTransferred {
			get {
				if (!IsPopulated(REPL_BYTES_TRANSFERRED)) {
					throw new MissingFieldException(REPL_BYTES_TRANSFERRED);
				}
				return this.repl_bytes_transferredField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(VolumeCollection).Name);
				}
				this.repl_bytes_transferredField = value;
			}
		}
		
        /// <summary>
        /// Order 40. A nullable bool handled like IsStandaloneVolcoll.
        /// </summary>
        [XmlElementAttribute(ElementName = "is_handing_over", IsNullable = true, Order = 40)]
		public System.Nullable<bool>  IsHandingOver {
			get {
				if (!IsPopulated(IS_HANDING_OVER)) {
					throw new MissingFieldException(IS_HANDING_OVER);
				}
				return this.is_handing_overField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(VolumeCollection).Name);
				}
				this.is_handing_overField = value;
			}
		}
		
        /// <summary>
        /// Order 41. A plain string, separate from ReplicationPartner.
        /// </summary>
        [XmlElementAttribute(ElementName = "handover_replication_partner", IsNullable = true, Order = 41)]
		public string HandoverReplicationPartner {
			get {
				if (!IsPopulated(HANDOVER_REPLICATION_PARTNER)) {
					throw new MissingFieldException(HANDOVER_REPLICATION_PARTNER);
				}
				return this.handover_replication_partnerField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(VolumeCollection).Name);
				}
				this.handover_replication_partnerField = value;
			}
		}
		
        /// <summary>
        /// Order 42. A list of NsKeyValue entries; duplicate keys are not checked for anywhere in
        /// this class.
        /// </summary>
        [XmlElementAttribute(ElementName = "metadata", IsNullable = true, Order = 42)]
		public System.Collections.Generic.List<NsKeyValue>  Metadata {
			get {
				if (!IsPopulated(METADATA)) {
					throw new MissingFieldException(METADATA);
				}
				return this.metadataField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(VolumeCollection).Name);
				}
				this.metadataField = value;
			}
		}
		
        /// <summary>
        /// Order 43. Nullable&lt;long&gt;, printed as decimal digits.
        /// </summary>
        [XmlElementAttribute(ElementName = "srep_last_sync", IsNullable = true, Order = 43)]
		public System.Nullable<long>  SrepLastSync {
			get {
				if (!IsPopulated(SREP_LAST_SYNC)) {
					throw new MissingFieldException(SREP_LAST_SYNC);
				}
				return this.srep_last_syncField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(VolumeCollection).Name);
				}
				this.srep_last_syncField = value;
			}
		}
		
        /// <summary>
        /// Order 44, the last in the sequence. The setter stores any long, for example -5 or 250,
        /// with no range check.
        /// </summary>
        [XmlElementAttribute(ElementName = "srep_resync_percent", IsNullable = true, Order = 44)]
		public System.Nullable<long>  SrepResyncPercent {
			get {
				if (!IsPopulated(SREP_RESYNC_PERCENT)) {
					throw new MissingFieldException(SREP_RESYNC_PERCENT);
				}
				return this.srep_resync_percentField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(VolumeCollection).Name);
				}
				this.srep_resync_percentField = value;
			}
		}

		/// <summary>
		/// Field-by-field equality in declaration order, stopping at the first pair that differs.
		/// </summary>
		public override bool  Equals(object thatobject) 
		{
			// The exact runtime type must match, so a subclass instance never equals a plain
			// VolumeCollection, whichever side Equals is called on.
			if (thatobject == null || GetType() != thatobject.GetType()) {
				return  false;
			}
			VolumeCollection that = (VolumeCollection)  thatobject;
			// Each comparison reads the backing field, so a key not populated on either object does
			// not throw.
			if (!this.CompareBaseTypes(this.idField, that.idField)) {
				return  false;
			}
			// Equals never calls IsPopulated, so two objects with the same field values but
			// different populated keys compare equal.
			if (!this.CompareBaseTypes(this.prottmpl_idField, that.prottmpl_idField)) {
				return  false;
			}
			if (!this.CompareBaseTypes(this.nameField, that.nameField)) {
				return  false;
			}
			if (!this.CompareBaseTypes(this.full_nameField, that.full_nameField)) {
				return  false;
			}
			if (!this.CompareBaseTypes(this.search_nameField, that.search_nameField)) {
				return  false;
			}
			if (!this.CompareBaseTypes(this.descriptionField, that.descriptionField)) {
				return  false;
			}
			if (!this.CompareBaseTypes(this.repl_priorityField, that.repl_priorityField)) {
				return  false;
			}
			if (!this.CompareBaseTypes(this.pol_owner_nameField, that.pol_owner_nameField)) {
				return  false;
			}
			if (!this.CompareBaseTypes(this.replication_typeField, that.replication_typeField)) {
				return  false;
			}
			if (!this.CompareBaseTypes(this.synchronous_replication_typeField, that.synchronous_replication_typeField)) {
				return  false;
			}
			if (!this.CompareBaseTypes(this.synchronous_replication_stateField, that.synchronous_replication_stateField)) {
				return  false;
			}
			if (!this.CompareBaseTypes(this.app_syncField, that.app_syncField)) {
				return  false;
			}
			if (!this.CompareBaseTypes(this.app_serverField, that.app_serverField)) {
				return  false;
			}
			if (!this.CompareBaseTypes(this.app_idField, that.app_idField)) {
				return  false;
			}
			if (!this.CompareBaseTypes(this.app_cluster_nameField, that.app_cluster_nameField)) {
				return  false;
			}
			if (!this.CompareBaseTypes(this.app_service_nameField, that.app_service_nameField)) {
				return  false;
			}
			if (!this.CompareBaseTypes(this.vcenter_hostnameField, that.vcenter_hostnameField)) {
				return  false;
			}
			if (!this.CompareBaseTypes(this.vcenter_usernameField, that.vcenter_usernameField)) {
				return  false;
			}
			// Passwords are compared by their real values, unlike ToString, which masks them.
			if (!this.CompareBaseTypes(this.vcenter_passwordField, that.vcenter_passwordField)) {
				return  false;
			}
			if (!this.CompareBaseTypes(this.agent_hostnameField, that.agent_hostnameField)) {
				return  false;
			}
			if (!this.CompareBaseTypes(this.agent_usernameField, that.agent_usernameField)) {
				return  false;
			}
			if (!this.CompareBaseTypes(this.agent_passwordField, that.agent_passwordField)) {
				return  false;
			}
			if (!this.CompareBaseTypes(this.creation_timeField, that.creation_timeField)) {
				return  false;
			}
			if (!this.CompareBaseTypes(this.last_modified_timeField, that.last_modified_timeField)) {
				return  false;
			}
			// Lists go through CompareListType with their element type because List<T> itself
			// offers only reference equality.
			if (!this.CompareListType<NsVolumeSummary>(this.volume_listField, that.volume_listField)) {
				return  false;
			}
			if (!this.CompareListType<NsVolumePoolInfo>(this.downstream_volume_listField, that.downstream_volume_listField)) {
				return  false;
			}
			if (!this.CompareListType<NsVolumePoolInfo>(this.upstream_volume_listField, that.upstream_volume_listField)) {
				return  false;
			}
			if (!this.CompareBaseTypes(this.volume_countField, that.volume_countField)) {
				return  false;
			}
			if (!this.CompareListType<NsVolumeSummary>(this.cache_pinned_volume_listField, that.cache_pinned_volume_listField)) {
				return  false;
			}
			// A nested summary goes through CompareBaseTypes like a scalar, not through the list
			// comparer.
			if (!this.CompareBaseTypes(this.last_snapcollField, that.last_snapcollField)) {
				return  false;
			}
			if (!this.CompareBaseTypes(this.snapcoll_countField, that.snapcoll_countField)) {
				return  false;
			}
			if (!this.CompareListType<NsSchedule>(this.schedule_listField, that.schedule_listField)) {
				return  false;
			}
			if (!this.CompareBaseTypes(this.replication_partnerField, that.replication_partnerField)) {
				return  false;
			}
			if (!this.CompareBaseTypes(this.last_replicated_snapcollField, that.last_replicated_snapcollField)) {
				return  false;
			}
			if (!this.CompareListType<NsReplicatedSnapcollSummary>(this.last_replicated_snapcoll_listField, that.last_replicated_snapcoll_listField)) {
				return  false;
			}
			if (!this.CompareBaseTypes(this.protection_typeField, that.protection_typeField)) {
				return  false;
			}
			if (!this.CompareBaseTypes(this.lag_timeField, that.lag_timeField)) {
				return  false;
			}
			if (!this.CompareBaseTypes(this.is_standalone_volcollField, that.is_standalone_volcollField)) {
				return  false;
			}
			if (!this.CompareBaseTypes(this.total_repl_bytesField, that.total_repl_bytesField)) {
				return  false;
			}
			if (!this.CompareBaseTypes(this.repl_bytes_transferredField, that.repl_bytes_transferredField)) {
				return  false;
			}
			if (!this.CompareBaseTypes(this.is_handing_overField, that.is_handing_overField)) {
				return  false;
			}
			if (!this.CompareBaseTypes(this.handover_replication_partnerField, that.handover_replication_partnerField)) {
				return  false;
			}
			if (!this.CompareListType<NsKeyValue>(this.metadataField, that.metadataField)) {
				return  false;
			}
			if (!this.CompareBaseTypes(this.srep_last_syncField, that.srep_last_syncField)) {
				return  false;
			}
			if (!this.CompareBaseTypes(this.srep_resync_percentField, that.srep_resync_percentField)) {
				return  false;
			}
			// Reached only when all 45 comparisons succeed.
			return  true;
		}

		/// <summary>
		/// Returns the hash of an anonymous object built from all 45 fields. C# anonymous types
		/// combine each member's EqualityComparer&lt;T&gt;.Default hash, and null members add a
		/// fixed value. Setters change these fields, so while IsImmutable reports false, an
		/// instance used as a dictionary key must not be modified.
		/// </summary>
		public override int GetHashCode() {
			// The seven lists are replaced by ListCountHash results because List<T> inherits a
			// reference-based hash, which would tie the result to the list instance held. These
			// members are named explicitly because C# cannot infer a member name from a method
			// call.
			return new { idField, prottmpl_idField, nameField, full_nameField, search_nameField, descriptionField, repl_priorityField, pol_owner_nameField, replication_typeField, synchronous_replication_typeField, synchronous_replication_stateField, app_syncField, app_serverField, app_idField, app_cluster_nameField, app_service_nameField, vcenter_hostnameField, vcenter_usernameField, vcenter_passwordField, agent_hostnameField, agent_usernameField, agent_passwordField, creation_timeField, last_modified_timeField, volume_listField = ListCountHash(volume_listField), downstream_volume_listField = ListCountHash(downstream_volume_listField), upstream_volume_listField = ListCountHash(upstream_volume_listField), volume_countField, cache_pinned_volume_listField = ListCountHash(cache_pinned_volume_listField), last_snapcollField, snapcoll_countField, schedule_listField = ListCountHash(schedule_listField), replication_partnerField, last_replicated_snapcollField, last_replicated_snapcoll_listField = ListCountHash(last_replicated_snapcoll_listField), protection_typeField, lag_timeField, is_standalone_volcollField, total_repl_bytesField, repl_bytes_transferredField, is_handing_overField, handover_replication_partnerField, metadataField = ListCountHash(metadataField), srep_last_syncField, srep_resync_percentField}.GetHashCode();
		}

		/// <summary>
		/// Builds the text in a fresh StringBuilder. For example, with only NAME populated as vol1
		/// and DESCRIPTION populated but null, the output is name, STR_equal, vol1, separator,
		/// description, STR_equal, STR_null, separator.
		/// </summary>
		public override string ToString() {
			System.Text.StringBuilder   buffer = new System.Text.StringBuilder();
			// The return value of appendFields is ignored because it appends into the same buffer
			// passed in.
			this.appendFields(buffer, StringConstants.STR_COMMA);
			return  buffer.ToString();
		}

		/// <summary>
		/// Appends one entry per populated key, in the fixed order ID through SREP_RESYNC_PERCENT,
		/// and returns the buffer it was given. An unpopulated key adds nothing, not even a
		/// separator.
		/// </summary>
		private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator) 
		{
			// Strings, lists and summaries are tested against null, and nullable value types with
			// HasValue. Either way, an empty value prints STR_null, so a key that is populated but
			// empty still appears.
			if (IsPopulated(VolumeCollection.ID)) {
				buffer.Append(VolumeCollection.ID);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.idField != null) ? this.idField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VolumeCollection.PROTTMPL_ID)) {
				buffer.Append(VolumeCollection.PROTTMPL_ID);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.prottmpl_idField != null) ? this.prottmpl_idField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VolumeCollection.NAME)) {
				buffer.Append(VolumeCollection.NAME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.nameField != null) ? this.nameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VolumeCollection.FULL_NAME)) {
				buffer.Append(VolumeCollection.FULL_NAME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.full_nameField != null) ? this.full_nameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VolumeCollection.SEARCH_NAME)) {
				buffer.Append(VolumeCollection.SEARCH_NAME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.search_nameField != null) ? this.search_nameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VolumeCollection.DESCRIPTION)) {
				buffer.Append(VolumeCollection.DESCRIPTION);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.descriptionField != null) ? this.descriptionField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VolumeCollection.REPL_PRIORITY)) {
				buffer.Append(VolumeCollection.REPL_PRIORITY);
				buffer.Append(StringConstants.STR_equal);
				// Nullable<T>.ToString prints the underlying enum value's ToString, which gives
				// the member name for defined values.
				buffer.Append(this.repl_priorityField.HasValue ? this.repl_priorityField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VolumeCollection.POL_OWNER_NAME)) {
				buffer.Append(VolumeCollection.POL_OWNER_NAME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.pol_owner_nameField != null) ? this.pol_owner_nameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VolumeCollection.REPLICATION_TYPE)) {
				buffer.Append(VolumeCollection.REPLICATION_TYPE);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.replication_typeField.HasValue ? this.replication_typeField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VolumeCollection.SYNCHRONOUS_REPLICATION_TYPE)) {
				buffer.Append(VolumeCollection.SYNCHRONOUS_REPLICATION_TYPE);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.synchronous_replication_typeField.HasValue ? this.synchronous_replication_typeField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VolumeCollection.SYNCHRONOUS_REPLICATION_STATE)) {
				buffer.Append(VolumeCollection.SYNCHRONOUS_REPLICATION_STATE);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.synchronous_replication_stateField.HasValue ? this.synchronous_replication_stateField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VolumeCollection.APP_SYNC)) {
				buffer.Append(VolumeCollection.APP_SYNC);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.app_syncField.HasValue ? this.app_syncField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VolumeCollection.APP_SERVER)) {
				buffer.Append(VolumeCollection.APP_SERVER);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.app_serverField != null) ? this.app_serverField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VolumeCollection.APP_ID)) {
				buffer.Append(VolumeCollection.APP_ID);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.app_idField.HasValue ? this.app_idField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VolumeCollection.APP_CLUSTER_NAME)) {
				buffer.Append(VolumeCollection.APP_CLUSTER_NAME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.app_cluster_nameField != null) ? this.app_cluster_nameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VolumeCollection.APP_SERVICE_NAME)) {
				buffer.Append(VolumeCollection.APP_SERVICE_NAME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.app_service_nameField != null) ? this.app_service_nameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VolumeCollection.VCENTER_HOSTNAME)) {
				buffer.Append(VolumeCollection.VCENTER_HOSTNAME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.vcenter_hostnameField != null) ? this.vcenter_hostnameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VolumeCollection.VCENTER_USERNAME)) {
				buffer.Append(VolumeCollection.VCENTER_USERNAME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.vcenter_usernameField != null) ? this.vcenter_usernameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VolumeCollection.VCENTER_PASSWORD)) {
				buffer.Append(VolumeCollection.VCENTER_PASSWORD);
				buffer.Append(StringConstants.STR_equal);
				// Any non-null password prints as four asterisks whatever its length, an empty
				// string included, so the output shows only whether a value is stored.
				buffer.Append((this.vcenter_passwordField != null) ? "****" : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VolumeCollection.AGENT_HOSTNAME)) {
				buffer.Append(VolumeCollection.AGENT_HOSTNAME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.agent_hostnameField != null) ? this.agent_hostnameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VolumeCollection.AGENT_USERNAME)) {
				buffer.Append(VolumeCollection.AGENT_USERNAME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.agent_usernameField != null) ? this.agent_usernameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VolumeCollection.AGENT_PASSWORD)) {
				buffer.Append(VolumeCollection.AGENT_PASSWORD);
				buffer.Append(StringConstants.STR_equal);
				// The second masked value; nothing else in this method is masked.
				buffer.Append((this.agent_passwordField != null) ? "****" : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VolumeCollection.CREATION_TIME)) {
				buffer.Append(VolumeCollection.CREATION_TIME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.creation_timeField.HasValue ? this.creation_timeField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VolumeCollection.LAST_MODIFIED_TIME)) {
				buffer.Append(VolumeCollection.LAST_MODIFIED_TIME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.last_modified_timeField.HasValue ? this.last_modified_timeField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VolumeCollection.VOLUME_LIST)) {
				buffer.Append(VolumeCollection.VOLUME_LIST);
				buffer.Append(StringConstants.STR_equal);
				// List<T> does not override ToString, so this prints the list's type name rather
				// than its entries; the other list keys below behave the same way.
				buffer.Append((this.volume_listField != null) ? this.volume_listField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VolumeCollection.DOWNSTREAM_VOLUME_LIST)) {
				buffer.Append(VolumeCollection.DOWNSTREAM_VOLUME_LIST);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.downstream_volume_listField != null) ? this.downstream_volume_listField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VolumeCollection.UPSTREAM_VOLUME_LIST)) {
				buffer.Append(VolumeCollection.UPSTREAM_VOLUME_LIST);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.upstream_volume_listField != null) ? this.upstream_volume_listField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VolumeCollection.VOLUME_COUNT)) {
				buffer.Append(VolumeCollection.VOLUME_COUNT);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.volume_countField.HasValue ? this.volume_countField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VolumeCollection.CACHE_PINNED_VOLUME_LIST)) {
				buffer.Append(VolumeCollection.CACHE_PINNED_VOLUME_LIST);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.cache_pinned_volume_listField != null) ? this.cache_pinned_volume_listField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VolumeCollection.LAST_SNAPCOLL)) {
				buffer.Append(VolumeCollection.LAST_SNAPCOLL);
				buffer.Append(StringConstants.STR_equal);
				// Prints whatever NsSnapcollSummary's own ToString returns.
				buffer.Append((this.last_snapcollField != null) ? this.last_snapcollField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VolumeCollection.SNAPCOLL_COUNT)) {
				buffer.Append(VolumeCollection.SNAPCOLL_COUNT);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.snapcoll_countField.HasValue ? this.snapcoll_countField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VolumeCollection.SCHEDULE_LIST)) {
				buffer.Append(VolumeCollection.SCHEDULE_LIST);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.schedule_listField != null) ? this.schedule_listField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VolumeCollection.REPLICATION_PARTNER)) {
				buffer.Append(VolumeCollection.REPLICATION_PARTNER);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.replication_partnerField != null) ? this.replication_partnerField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VolumeCollection.LAST_REPLICATED_SNAPCOLL)) {
				buffer.Append(VolumeCollection.LAST_REPLICATED_SNAPCOLL);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.last_replicated_snapcollField != null) ? this.last_replicated_snapcollField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VolumeCollection.LAST_REPLICATED_SNAPCOLL_LIST)) {
				buffer.Append(VolumeCollection.LAST_REPLICATED_SNAPCOLL_LIST);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.last_replicated_snapcoll_listField != null) ? this.last_replicated_snapcoll_listField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VolumeCollection.PROTECTION_TYPE)) {
				buffer.Append(VolumeCollection.PROTECTION_TYPE);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.protection_typeField.HasValue ? this.protection_typeField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VolumeCollection.LAG_TIME)) {
				buffer.Append(VolumeCollection.LAG_TIME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.lag_timeField.HasValue ? this.lag_timeField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VolumeCollection.IS_STANDALONE_VOLCOLL)) {
				buffer.Append(VolumeCollection.IS_STANDALONE_VOLCOLL);
				buffer.Append(StringConstants.STR_equal);
				// Nullable<bool> prints True or False.
				buffer.Append(this.is_standalone_volcollField.HasValue ? this.is_standalone_volcollField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VolumeCollection.TOTAL_REPL_BYTES)) {
				buffer.Append(VolumeCollection.TOTAL_REPL_BYTES);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.total_repl_bytesField.HasValue ? this.total_repl_bytesField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VolumeCollection.REPL_BYTES_TRANSFERRED)) {
				buffer.Append(VolumeCollection.REPL_BYTES_TRANSFERRED);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.repl_bytes_transferredField.HasValue ? this.repl_bytes_transferredField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VolumeCollection.IS_HANDING_OVER)) {
				buffer.Append(VolumeCollection.IS_HANDING_OVER);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.is_handing_overField.HasValue ? this.is_handing_overField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VolumeCollection.HANDOVER_REPLICATION_PARTNER)) {
				buffer.Append(VolumeCollection.HANDOVER_REPLICATION_PARTNER);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.handover_replication_partnerField != null) ? this.handover_replication_partnerField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VolumeCollection.METADATA)) {
				buffer.Append(VolumeCollection.METADATA);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append((this.metadataField != null) ? this.metadataField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VolumeCollection.SREP_LAST_SYNC)) {
				buffer.Append(VolumeCollection.SREP_LAST_SYNC);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.srep_last_syncField.HasValue ? this.srep_last_syncField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			// The final key appends no separator, so the text ends with a separator only when this
			// key is not populated. For example, with only ID set to a, the result is id,
			// STR_equal, a, separator.
			if (IsPopulated(VolumeCollection.SREP_RESYNC_PERCENT)) {
				buffer.Append(VolumeCollection.SREP_RESYNC_PERCENT);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(this.srep_resync_percentField.HasValue ? this.srep_resync_percentField.ToString() : StringConstants.STR_null);
			}
			// The same buffer that was passed in, now holding all appended entries.
			return buffer;
		}
	}
}
