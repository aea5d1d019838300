/*
 * Holds one folder record as nullable fields, each paired with a string key, and exposes them as
 * XML-serializable properties. Every getter first asks the inherited IsPopulated whether its key
 * is present and throws MissingFieldException if it is not, so an absent value and a stored null
 * stay distinct. Every setter refuses to write once the inherited IsImmutable reports true. Equals
 * and GetHashCode read the raw fields and skip both checks. ToString goes through appendFields,
 * which lists only populated keys, using the same key constants that name the XML elements and the
 * exception messages.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace PelreRix.WS.V1 {
	/// <summary>
	/// Serializable marks the fields, not the properties, for formatters that walk fields, so the
	/// populated and immutability checks play no part on that path; XML output instead runs through
	/// the properties and their XmlElement attributes.
	/// </summary>
	[Serializable()]
	public class Folder : GroupMgmtObject {
		/// <summary>
		/// Backing fields are protected, so subclasses can read and write them without the checks
		/// the public properties apply; reference fields start null and nullable ones start without
		/// a value until a constructor or setter assigns them.
		/// </summary>
		protected String idField;
		protected String nameField;
		protected String fqnField;
		protected String full_nameField;
		protected String search_nameField;
		protected String descriptionField;
		protected String pool_nameField;
		protected String pool_idField;
		/// <summary>
		/// Boolean? lets a populated key carry null as well as true or false, so a caller who gets
		/// past the getter's exception must still test HasValue.
		/// </summary>
		protected Boolean? limit_bytes_specifiedField;
		/// <summary>
		/// Byte counts and limits are long? rather than long, so zero and no value stay separate;
		/// nothing in this class checks their range, so negative numbers pass through setters
		/// unchanged.
		/// </summary>
		protected long? limit_bytesField;
		protected long? limit_size_bytesField;
		protected long? provisioned_limit_size_bytesField;
		protected long? overdraft_limit_pctField;
		protected long? capacity_bytesField;
		protected long? free_space_bytesField;
		protected long? provisioned_bytesField;
		protected long? usage_bytesField;
		protected long? volume_mapped_bytesField;
		protected Boolean? usage_validField;
		/// <summary>
		/// Enum-typed fields are nullable as well; appendFields prints the member name through
		/// Nullable ToString when a value is present.
		/// </summary>
		protected NsFolderAgentType? agent_typeField;
		protected String inherited_vol_perfpol_idField;
		protected String inherited_vol_perfpol_nameField;
		protected long? unused_reserve_bytesField;
		protected long? unused_snap_reserve_bytesField;
		protected long? compressed_vol_usage_bytesField;
		protected long? compressed_snap_usage_bytesField;
		protected long? uncompressed_vol_usage_bytesField;
		protected long? uncompressed_snap_usage_bytesField;
		/// <summary>
		/// The three ratios are the only floating-point fields; Equals hands them to
		/// CompareBaseTypes like the other scalars, and ToString formats them with the current
		/// culture.
		/// </summary>
		protected Double? vol_compression_ratioField;
		protected Double? snap_compression_ratioField;
		protected Double? compression_ratioField;
		/// <summary>
		/// creation_time and last_modified are plain long? values with no conversion anywhere in
		/// this class; any unit or epoch comes from whoever fills them.
		/// </summary>
		protected long? creation_timeField;
		protected long? last_modifiedField;
		protected long? num_snapsField;
		protected long? num_snapcollsField;
		protected String app_uuidField;
		/// <summary>
		/// The only collection field; the constructor and setter keep the caller's list reference
		/// as given, so later changes made through that reference show up in this object, including
		/// through the reference the getter hands out.
		/// </summary>
		protected List<NsVolumeSummary> volume_listField;
		protected String appserver_idField;
		protected String appserver_nameField;
		protected String folset_idField;
		protected String folset_nameField;
		protected long? limit_iopsField;
		protected long? limit_mbpsField;
		protected NsAccessProtocol? access_protocolField;
		/// <summary>
		/// tenant_id is the last field in every sequence here: constructor parameters, XML Order,
		/// Equals checks and appendFields output.
		/// </summary>
		protected String tenant_idField;

        /// <summary>
        /// Each key string serves as the IsPopulated lookup key, the MissingFieldException message
        /// and the ToString label, and matches its property's ElementName. Renaming one without the
        /// others splits these apart. Because the keys are static readonly rather than const, other
        /// assemblies read the value at run time instead of baking it in.
        /// </summary>
        public static readonly string ID = "id";

        public static readonly string NAME = "name";

        public static readonly string FQN = "fqn";

        public static readonly string FULL_NAME = "full_name";

        public static readonly string SEARCH_NAME = "search_name";

        public static readonly string DESCRIPTION = "description";

        public static readonly string POOL_NAME = "pool_name";

        public static readonly string POOL_ID = "pool_id";

        /// <summary>
        /// LIMIT_BYTES_SPECIFIED is an ordinary key here; nothing in this class ties its populated
        /// state or value to LIMIT_BYTES.
        /// </summary>
        public static readonly string LIMIT_BYTES_SPECIFIED = "limit_bytes_specified";

        public static readonly string LIMIT_BYTES = "limit_bytes";

        public static readonly string LIMIT_SIZE_BYTES = "limit_size_bytes";

        public static readonly string PROVISIONED_LIMIT_SIZE_BYTES = "provisioned_limit_size_bytes";

        public static readonly string OVERDRAFT_LIMIT_PCT = "overdraft_limit_pct";

        public static readonly string CAPACITY_BYTES = "capacity_bytes";

        public static readonly string FREE_SPACE_BYTES = "free_space_bytes";

        public static readonly string PROVISIONED_BYTES = "provisioned_bytes";

        public static readonly string USAGE_BYTES = "usage_bytes";

        public static readonly string VOLUME_MAPPED_BYTES = "volume_mapped_bytes";

        public static readonly string USAGE_VALID = "usage_valid";

        public static readonly string AGENT_TYPE = "agent_type";

        public static readonly string INHERITED_VOL_PERFPOL_ID = "inherited_vol_perfpol_id";

        public static readonly string INHERITED_VOL_PERFPOL_NAME = "inherited_vol_perfpol_name";

        public static readonly string UNUSED_RESERVE_BYTES = "unused_reserve_bytes";

        public static readonly string UNUSED_SNAP_RESERVE_BYTES = "unused_snap_reserve_bytes";

        public static readonly string COMPRESSED_VOL_USAGE_BYTES = "compressed_vol_usage_bytes";

        public static readonly string COMPRESSED_SNAP_USAGE_BYTES = "compressed_snap_usage_bytes";

        public static readonly string UNCOMPRESSED_VOL_USAGE_BYTES = "uncompressed_vol_usage_bytes";

        public static readonly string UNCOMPRESSED_SNAP_USAGE_BYTES = "uncompressed_snap_usage_bytes";

        public static readonly string VOL_COMPRESSION_RATIO = "vol_compression_ratio";

        public static readonly string SNAP_COMPRESSION_RATIO = "snap_compression_ratio";

        public static readonly string COMPRESSION_RATIO = "compression_ratio";

        public static readonly string CREATION_TIME = "creation_time";

        public static readonly string LAST_MODIFIED = "last_modified";

        public static readonly string NUM_SNAPS = "num_snaps";

        public static readonly string NUM_SNAPCOLLS = "num_snapcolls";

        public static readonly string APP_UUID = "app_uuid";

        public static readonly string VOLUME_LIST = "volume_list";

        public static readonly string APPSERVER_ID = "appserver_id";

        public static readonly string APPSERVER_NAME = "appserver_name";

        public static readonly string FOLSET_ID = "folset_id";

        public static readonly string FOLSET_NAME = "folset_name";

        public static readonly string LIMIT_IOPS = "limit_iops";

        public static readonly string LIMIT_MBPS = "limit_mbps";

        public static readonly string ACCESS_PROTOCOL = "access_protocol";

        /// <summary>
        /// TENANT_ID is the last key and the one appendFields writes without a trailing separator.
        /// </summary>
        public static readonly string TENANT_ID = "tenant_id";
		/// <summary>
		/// XmlSerializer needs a public parameterless constructor to create an instance before it
		/// calls the setters; this one assigns nothing, so every field keeps its default until a
		/// setter runs.
		/// </summary>
		public Folder() {
		}

		/// <summary>
		/// Stores all 45 values by direct field assignment, not through the setters, so no
		/// immutability check runs and null arguments are stored as null. Parameters follow the
		/// XmlElement Order numbers 0 to 44. A new field has to be added at the matching spot in
		/// the parameter list, the property attributes, Equals, GetHashCode and appendFields.
		/// Whether the stored values count as populated is decided by the inherited IsPopulated,
		/// not by anything done here.
		/// </summary>
		public Folder(String idField, String nameField, String fqnField, String full_nameField, String search_nameField, String descriptionField, String pool_nameField, String pool_idField, Boolean? limit_bytes_specifiedField, long? limit_bytesField, long? limit_size_bytesField, long? provisioned_limit_size_bytesField, long? overdraft_limit_pctField, long? capacity_bytesField, long? free_space_bytesField, long? provisioned_bytesField, long? usage_bytesField, long? volume_mapped_bytesField, Boolean? usage_validField, NsFolderAgentType? agent_typeField, String inherited_vol_perfpol_idField, String inherited_vol_perfpol_nameField, long? unused_reserve_bytesField, long? unused_snap_reserve_bytesField, long? compressed_vol_usage_bytesField, long? compressed_snap_usage_bytesField, long? uncompressed_vol_usage_bytesField, long? uncompressed_snap_usage_bytesField, Double? vol_compression_ratioField, Double? snap_compression_ratioField, Double? compression_ratioField, long? creation_timeField, long? last_modifiedField, long? num_snapsField, long? num_snapcollsField, String app_uuidField, List<NsVolumeSummary> volume_listField, String appserver_idField, String appserver_nameField, String folset_idField, String folset_nameField, long? limit_iopsField, long? limit_mbpsField, NsAccessProtocol? access_protocolField, String tenant_idField) {
			// Each parameter has the same name as its field, so the this. prefix is what selects
			// the field; without it the parameter would be assigned to itself and the field would
			// stay at its default.
			this.idField = idField;
			this.nameField = nameField;
			this.fqnField = fqnField;
			this.full_nameField = full_nameField;
			this.search_nameField = search_nameField;
			this.descriptionField = descriptionField;
			this.pool_nameField = pool_nameField;
			this.pool_idField = pool_idField;
			this.limit_bytes_specifiedField = limit_bytes_specifiedField;
			this.limit_bytesField = limit_bytesField;
			this.limit_size_bytesField = limit_size_bytesField;
			this.provisioned_limit_size_bytesField = provisioned_limit_size_bytesField;
			this.overdraft_limit_pctField = overdraft_limit_pctField;
			this.capacity_bytesField = capacity_bytesField;
			this.free_space_bytesField = free_space_bytesField;
			this.provisioned_bytesField = provisioned_bytesField;
			this.usage_bytesField = usage_bytesField;
			this.volume_mapped_bytesField = volume_mapped_bytesField;
			this.usage_validField = usage_validField;
			this.agent_typeField = agent_typeField;
			this.inherited_vol_perfpol_idField = inherited_vol_perfpol_idField;
			this.inherited_vol_perfpol_nameField = inherited_vol_perfpol_nameField;
			this.unused_reserve_bytesField = unused_reserve_bytesField;
			this.unused_snap_reserve_bytesField = unused_snap_reserve_bytesField;
			this.compressed_vol_usage_bytesField = compressed_vol_usage_bytesField;
			this.compressed_snap_usage_bytesField = compressed_snap_usage_bytesField;
			this.uncompressed_vol_usage_bytesField = uncompressed_vol_usage_bytesField;
			this.uncompressed_snap_usage_bytesField = uncompressed_snap_usage_bytesField;
			this.vol_compression_ratioField = vol_compression_ratioField;
			this.snap_compression_ratioField = snap_compression_ratioField;
			this.compression_ratioField = compression_ratioField;
			this.creation_timeField = creation_timeField;
			this.last_modifiedField = last_modifiedField;
			this.num_snapsField = num_snapsField;
			this.num_snapcollsField = num_snapcollsField;
			this.app_uuidField = app_uuidField;
			// The list is kept by reference with no copy, so the caller and this object share one
			// list.
			this.volume_listField = volume_listField;
			this.appserver_idField = appserver_idField;
			this.appserver_nameField = appserver_nameField;
			this.folset_idField = folset_idField;
			this.folset_nameField = folset_nameField;
			this.limit_iopsField = limit_iopsField;
			this.limit_mbpsField = limit_mbpsField;
			this.access_protocolField = access_protocolField;
			this.tenant_idField = tenant_idField;
		}

		/// <summary>
		/// Order values 0 through 44 fix the XML element sequence. Once any member carries an
		/// Order, XmlSerializer expects every serialized member to carry a unique one, so a new
		/// property needs the next free number. IsNullable true writes a null value as an element
		/// marked xsi:nil instead of leaving the element out.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "id", IsNullable = true, Order = 0)]
		public String Id {
			// Every property's getter follows this shape: check the key, then return the raw
			// field. A populated key can still yield null, so callers need both the exception path
			// and a null test.
			get {
				// The check goes by the key string, not by the field, so a getter stays correct
				// only while its constant matches the key under which the value was recorded as
				// populated.
				if (!this.IsPopulated(ID)) {
					// The key string is passed as the exception message, so reading Id before id
					// is populated throws with the message id.
					throw new MissingFieldException(ID);
				}
				return idField;
			}
			// Every property's setter follows this shape: refuse when immutable, otherwise
			// overwrite. Nothing here validates the value or records the key as populated.
			set {
				if(IsImmutable()) {
					// typeof(Folder).Name is the fixed class name Folder, so a subclass instance
					// also reports Folder here rather than its own type name.
					throw new ImmutableObjectException(typeof(Folder).Name);
				}
				// The assignment runs only after the immutability check passes, so a rejected
				// write leaves the old value in place.
				idField = value;
			}
		}

		/// <summary>
		/// Order 1 places name right after id in the XML; the getter and setter follow the Id
		/// pattern with NAME as the key.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "name", IsNullable = true, Order = 1)]
		public String Name {
			get {
				if (!this.IsPopulated(NAME)) {
					throw new MissingFieldException(NAME);
				}
				return nameField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(Folder).Name);
				}
				nameField = value;
			}
		}

		/// <summary>
		/// Order 2; Fqn is returned as stored, with no derivation from name or full_name in this
		/// class.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "fqn", IsNullable = true, Order = 2)]
		public String Fqn {
			get {
				if (!this.IsPopulated(FQN)) {
					throw new MissingFieldException(FQN);
				}
				return fqnField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(Folder).Name);
				}
				fqnField = value;
			}
		}

		/// <summary>
		/// Order 3; FullName is an independent field, not computed from fqn or name.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "full_name", IsNullable = true, Order = 3)]
		public String FullName {
			get {
				if (!this.IsPopulated(FULL_NAME)) {
					throw new MissingFieldException(FULL_NAME);
				}
				return full_nameField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(Folder).Name);
				}
				full_nameField = value;
			}
		}

		/// <summary>
		/// Order 4; an empty string and null are kept apart, and neither one triggers the
		/// missing-field exception once the key is populated.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "search_name", IsNullable = true, Order = 4)]
		public String SearchName {
			get {
				if (!this.IsPopulated(SEARCH_NAME)) {
					throw new MissingFieldException(SEARCH_NAME);
				}
				return search_nameField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(Folder).Name);
				}
				search_nameField = value;
			}
		}

		/// <summary>
		/// Order 5; ToString inserts the description text unescaped, so a separator character
		/// inside it cannot be told apart from a real field separator.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "description", IsNullable = true, Order = 5)]
		public String Description {
			get {
				if (!this.IsPopulated(DESCRIPTION)) {
					throw new MissingFieldException(DESCRIPTION);
				}
				return descriptionField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(Folder).Name);
				}
				descriptionField = value;
			}
		}

		/// <summary>
		/// Order 6; pool_name and pool_id are separate fields with no consistency check between
		/// them.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "pool_name", IsNullable = true, Order = 6)]
		public String PoolName {
			get {
				if (!this.IsPopulated(POOL_NAME)) {
					throw new MissingFieldException(POOL_NAME);
				}
				return pool_nameField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(Folder).Name);
				}
				pool_nameField = value;
			}
		}

		/// <summary>
		/// Order 7; Equals compares pool_id through CompareBaseTypes, the same as every other
		/// scalar field.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "pool_id", IsNullable = true, Order = 7)]
		public String PoolId {
			get {
				if (!this.IsPopulated(POOL_ID)) {
					throw new MissingFieldException(POOL_ID);
				}
				return pool_idField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(Folder).Name);
				}
				pool_idField = value;
			}
		}

		/// <summary>
		/// Order 8; once populated the property can read as true, false or null.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "limit_bytes_specified", IsNullable = true, Order = 8)]
		public Boolean? LimitBytesSpecified {
			get {
				if (!this.IsPopulated(LIMIT_BYTES_SPECIFIED)) {
					throw new MissingFieldException(LIMIT_BYTES_SPECIFIED);
				}
				return limit_bytes_specifiedField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(Folder).Name);
				}
				limit_bytes_specifiedField = value;
			}
		}

		/// <summary>
		/// Order 9; the setter stores any long, including zero and negative values, because this
		/// class enforces no range.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "limit_bytes", IsNullable = true, Order = 9)]
		public long? LimitBytes {
			get {
				if (!this.IsPopulated(LIMIT_BYTES)) {
					throw new MissingFieldException(LIMIT_BYTES);
				}
				return limit_bytesField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(Folder).Name);
				}
				limit_bytesField = value;
			}
		}

		/// <summary>
		/// Order 10; independent of limit_bytes, with no relation between the two enforced here.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "limit_size_bytes", IsNullable = true, Order = 10)]
		public long? LimitSizeBytes {
			get {
				if (!this.IsPopulated(LIMIT_SIZE_BYTES)) {
					throw new MissingFieldException(LIMIT_SIZE_BYTES);
				}
				return limit_size_bytesField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(Folder).Name);
				}
				limit_size_bytesField = value;
			}
		}

		/// <summary>
		/// Order 11; stored and returned unchanged, like the other byte values.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "provisioned_limit_size_bytes", IsNullable = true, Order = 11)]
		public long? ProvisionedLimitSizeBytes {
			get {
				if (!this.IsPopulated(PROVISIONED_LIMIT_SIZE_BYTES)) {
					throw new MissingFieldException(PROVISIONED_LIMIT_SIZE_BYTES);
				}
				return provisioned_limit_size_bytesField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(Folder).Name);
				}
				provisioned_limit_size_bytesField = value;
			}
		}

		/// <summary>
		/// Order 12; held as a whole long with no bounds check, so a fractional value cannot be
		/// stored and any long is accepted.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "overdraft_limit_pct", IsNullable = true, Order = 12)]
		public long? OverdraftLimitPct {
			get {
				if (!this.IsPopulated(OVERDRAFT_LIMIT_PCT)) {
					throw new MissingFieldException(OVERDRAFT_LIMIT_PCT);
				}
				return overdraft_limit_pctField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(Folder).Name);
				}
				overdraft_limit_pctField = value;
			}
		}

		/// <summary>
		/// Order 13; the capacity, free space, provisioned and usage byte values are not checked
		/// against each other, so a free_space_bytes larger than capacity_bytes is accepted.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "capacity_bytes", IsNullable = true, Order = 13)]
		public long? CapacityBytes {
			get {
				if (!this.IsPopulated(CAPACITY_BYTES)) {
					throw new MissingFieldException(CAPACITY_BYTES);
				}
				return capacity_bytesField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(Folder).Name);
				}
				capacity_bytesField = value;
			}
		}

		/// <summary>
		/// Order 14; same getter and setter pattern, with FREE_SPACE_BYTES as the key.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "free_space_bytes", IsNullable = true, Order = 14)]
		public long? FreeSpaceBytes {
			get {
				if (!this.IsPopulated(FREE_SPACE_BYTES)) {
					throw new MissingFieldException(FREE_SPACE_BYTES);
				}
				return free_space_bytesField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(Folder).Name);
				}
				free_space_bytesField = value;
			}
		}

		/// <summary>
		/// Order 15; provisioned_bytes is stored as given, with no comparison to capacity.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "provisioned_bytes", IsNullable = true, Order = 15)]
		public long? ProvisionedBytes {
			get {
				if (!this.IsPopulated(PROVISIONED_BYTES)) {
					throw new MissingFieldException(PROVISIONED_BYTES);
				}
				return provisioned_bytesField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(Folder).Name);
				}
				provisioned_bytesField = value;
			}
		}

		/// <summary>
		/// Order 16; usage_bytes is returned whatever usage_valid holds.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "usage_bytes", IsNullable = true, Order = 16)]
		public long? UsageBytes {
			get {
				if (!this.IsPopulated(USAGE_BYTES)) {
					throw new MissingFieldException(USAGE_BYTES);
				}
				return usage_bytesField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(Folder).Name);
				}
				usage_bytesField = value;
			}
		}

		/// <summary>
		/// Order 17; volume_mapped_bytes is not summed from the volume list in this class.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "volume_mapped_bytes", IsNullable = true, Order = 17)]
		public long? VolumeMappedBytes {
			get {
				if (!this.IsPopulated(VOLUME_MAPPED_BYTES)) {
					throw new MissingFieldException(VOLUME_MAPPED_BYTES);
				}
				return volume_mapped_bytesField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(Folder).Name);
				}
				volume_mapped_bytesField = value;
			}
		}

		/// <summary>
		/// Order 18; none of the usage byte getters consult this flag.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "usage_valid", IsNullable = true, Order = 18)]
		public Boolean? UsageValid {
			get {
				if (!this.IsPopulated(USAGE_VALID)) {
					throw new MissingFieldException(USAGE_VALID);
				}
				return usage_validField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(Folder).Name);
				}
				usage_validField = value;
			}
		}

		/// <summary>
		/// Order 19; when XmlSerializer reads this element, the text must match an
		/// NsFolderAgentType member or its XML enum name, otherwise deserialization fails.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "agent_type", IsNullable = true, Order = 19)]
		public NsFolderAgentType? AgentType {
			get {
				if (!this.IsPopulated(AGENT_TYPE)) {
					throw new MissingFieldException(AGENT_TYPE);
				}
				return agent_typeField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(Folder).Name);
				}
				agent_typeField = value;
			}
		}

		/// <summary>
		/// Order 20; stored as given, and nothing here resolves it against
		/// inherited_vol_perfpol_name.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "inherited_vol_perfpol_id", IsNullable = true, Order = 20)]
		public String InheritedVolPerfpolId {
			get {
				if (!this.IsPopulated(INHERITED_VOL_PERFPOL_ID)) {
					throw new MissingFieldException(INHERITED_VOL_PERFPOL_ID);
				}
				return inherited_vol_perfpol_idField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(Folder).Name);
				}
				inherited_vol_perfpol_idField = value;
			}
		}

		/// <summary>
		/// Order 21; the name is kept separately from the id and may be populated when the id is
		/// not.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "inherited_vol_perfpol_name", IsNullable = true, Order = 21)]
		public String InheritedVolPerfpolName {
			get {
				if (!this.IsPopulated(INHERITED_VOL_PERFPOL_NAME)) {
					throw new MissingFieldException(INHERITED_VOL_PERFPOL_NAME);
				}
				return inherited_vol_perfpol_nameField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(Folder).Name);
				}
				inherited_vol_perfpol_nameField = value;
			}
		}

		/// <summary>
		/// Order 22; the unused reserve values are plain stored numbers, not computed from the
		/// other byte fields.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "unused_reserve_bytes", IsNullable = true, Order = 22)]
		public long? UnusedReserveBytes {
			get {
				if (!this.IsPopulated(UNUSED_RESERVE_BYTES)) {
					throw new MissingFieldException(UNUSED_RESERVE_BYTES);
				}
				return unused_reserve_bytesField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(Folder).Name);
				}
				unused_reserve_bytesField = value;
			}
		}

		/// <summary>
		/// Order 23; same pattern as unused_reserve_bytes, under its own key.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "unused_snap_reserve_bytes", IsNullable = true, Order = 23)]
		public long? UnusedSnapReserveBytes {
			get {
				if (!this.IsPopulated(UNUSED_SNAP_RESERVE_BYTES)) {
					throw new MissingFieldException(UNUSED_SNAP_RESERVE_BYTES);
				}
				return unused_snap_reserve_bytesField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(Folder).Name);
				}
				unused_snap_reserve_bytesField = value;
			}
		}

		/// <summary>
		/// Order 24; the compressed and uncompressed byte fields and the ratio fields are all set
		/// independently, and this class computes no ratio from the byte counts.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "compressed_vol_usage_bytes", IsNullable = true, Order = 24)]
		public long? CompressedVolUsageBytes {
			get {
				if (!this.IsPopulated(COMPRESSED_VOL_USAGE_BYTES)) {
					throw new MissingFieldException(COMPRESSED_VOL_USAGE_BYTES);
				}
				return compressed_vol_usage_bytesField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(Folder).Name);
				}
				compressed_vol_usage_bytesField = value;
			}
		}

		/// <summary>
		/// Order 25; compressed snap usage is stored without reference to the uncompressed figure.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "compressed_snap_usage_bytes", IsNullable = true, Order = 25)]
		public long? CompressedSnapUsageBytes {
			get {
				if (!this.IsPopulated(COMPRESSED_SNAP_USAGE_BYTES)) {
					throw new MissingFieldException(COMPRESSED_SNAP_USAGE_BYTES);
				}
				return compressed_snap_usage_bytesField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(Folder).Name);
				}
				compressed_snap_usage_bytesField = value;
			}
		}

		/// <summary>
		/// Order 26; the uncompressed volume usage is held as given.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "uncompressed_vol_usage_bytes", IsNullable = true, Order = 26)]
		public long? UncompressedVolUsageBytes {
			get {
				if (!this.IsPopulated(UNCOMPRESSED_VOL_USAGE_BYTES)) {
					throw new MissingFieldException(UNCOMPRESSED_VOL_USAGE_BYTES);
				}
				return uncompressed_vol_usage_bytesField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(Folder).Name);
				}
				uncompressed_vol_usage_bytesField = value;
			}
		}

		/// <summary>
		/// Order 27; the last of the four compression byte fields.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "uncompressed_snap_usage_bytes", IsNullable = true, Order = 27)]
		public long? UncompressedSnapUsageBytes {
			get {
				if (!this.IsPopulated(UNCOMPRESSED_SNAP_USAGE_BYTES)) {
					throw new MissingFieldException(UNCOMPRESSED_SNAP_USAGE_BYTES);
				}
				return uncompressed_snap_usage_bytesField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(Folder).Name);
				}
				uncompressed_snap_usage_bytesField = value;
			}
		}

		/// <summary>
		/// Order 28; Double? can hold NaN or infinity as well as null, and the setter accepts all
		/// of them.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "vol_compression_ratio", IsNullable = true, Order = 28)]
		public Double? VolCompressionRatio {
			get {
				if (!this.IsPopulated(VOL_COMPRESSION_RATIO)) {
					throw new MissingFieldException(VOL_COMPRESSION_RATIO);
				}
				return vol_compression_ratioField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(Folder).Name);
				}
				vol_compression_ratioField = value;
			}
		}

		/// <summary>
		/// Order 29; same handling as the volume ratio.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "snap_compression_ratio", IsNullable = true, Order = 29)]
		public Double? SnapCompressionRatio {
			get {
				if (!this.IsPopulated(SNAP_COMPRESSION_RATIO)) {
					throw new MissingFieldException(SNAP_COMPRESSION_RATIO);
				}
				return snap_compression_ratioField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(Folder).Name);
				}
				snap_compression_ratioField = value;
			}
		}

		/// <summary>
		/// Order 30; the overall ratio is stored, not derived from the volume and snap ratios.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "compression_ratio", IsNullable = true, Order = 30)]
		public Double? CompressionRatio {
			get {
				if (!this.IsPopulated(COMPRESSION_RATIO)) {
					throw new MissingFieldException(COMPRESSION_RATIO);
				}
				return compression_ratioField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(Folder).Name);
				}
				compression_ratioField = value;
			}
		}

		/// <summary>
		/// Order 31; a raw long with no conversion to a date type.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "creation_time", IsNullable = true, Order = 31)]
		public long? CreationTime {
			get {
				if (!this.IsPopulated(CREATION_TIME)) {
					throw new MissingFieldException(CREATION_TIME);
				}
				return creation_timeField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(Folder).Name);
				}
				creation_timeField = value;
			}
		}

		/// <summary>
		/// Order 32; nothing here checks that last_modified is later than creation_time.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "last_modified", IsNullable = true, Order = 32)]
		public long? LastModified {
			get {
				if (!this.IsPopulated(LAST_MODIFIED)) {
					throw new MissingFieldException(LAST_MODIFIED);
				}
				return last_modifiedField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(Folder).Name);
				}
				last_modifiedField = value;
			}
		}

		/// <summary>
		/// Order 33; a count held as long?, with negative values not rejected.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "num_snaps", IsNullable = true, Order = 33)]
		public long? NumSnaps {
			get {
				if (!this.IsPopulated(NUM_SNAPS)) {
					throw new MissingFieldException(NUM_SNAPS);
				}
				return num_snapsField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(Folder).Name);
				}
				num_snapsField = value;
			}
		}

		/// <summary>
		/// Order 34; counted separately from num_snaps.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "num_snapcolls", IsNullable = true, Order = 34)]
		public long? NumSnapcolls {
			get {
				if (!this.IsPopulated(NUM_SNAPCOLLS)) {
					throw new MissingFieldException(NUM_SNAPCOLLS);
				}
				return num_snapcollsField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(Folder).Name);
				}
				num_snapcollsField = value;
			}
		}

		/// <summary>
		/// Order 35; held as a string and not parsed as a Guid, so any text is accepted.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "app_uuid", IsNullable = true, Order = 35)]
		public String AppUuid {
			get {
				if (!this.IsPopulated(APP_UUID)) {
					throw new MissingFieldException(APP_UUID);
				}
				return app_uuidField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(Folder).Name);
				}
				app_uuidField = value;
			}
		}

		/// <summary>
		/// Order 36. Because the list carries XmlElement rather than XmlArray, XmlSerializer writes
		/// each NsVolumeSummary as its own volume_list element with no wrapping element around
		/// them.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "volume_list", IsNullable = true, Order = 36)]
		public List<NsVolumeSummary> VolumeList {
			get {
				if (!this.IsPopulated(VOLUME_LIST)) {
					throw new MissingFieldException(VOLUME_LIST);
				}
				// Returns the stored reference, so callers can add or remove items even while
				// IsImmutable reports true, since only the setter checks it.
				return volume_listField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(Folder).Name);
				}
				volume_listField = value;
			}
		}

		/// <summary>
		/// Order 37; the appserver id and name are independent fields.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "appserver_id", IsNullable = true, Order = 37)]
		public String AppserverId {
			get {
				if (!this.IsPopulated(APPSERVER_ID)) {
					throw new MissingFieldException(APPSERVER_ID);
				}
				return appserver_idField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(Folder).Name);
				}
				appserver_idField = value;
			}
		}

		/// <summary>
		/// Order 38; same pattern as appserver_id.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "appserver_name", IsNullable = true, Order = 38)]
		public String AppserverName {
			get {
				if (!this.IsPopulated(APPSERVER_NAME)) {
					throw new MissingFieldException(APPSERVER_NAME);
				}
				return appserver_nameField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(Folder).Name);
				}
				appserver_nameField = value;
			}
		}

		/// <summary>
		/// Order 39; folset_id and folset_name follow the same pairing as the pool and appserver
		/// fields.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "folset_id", IsNullable = true, Order = 39)]
		public String FolsetId {
			get {
				if (!this.IsPopulated(FOLSET_ID)) {
					throw new MissingFieldException(FOLSET_ID);
				}
				return folset_idField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(Folder).Name);
				}
				folset_idField = value;
			}
		}

		/// <summary>
		/// Order 40; stored as given.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "folset_name", IsNullable = true, Order = 40)]
		public String FolsetName {
			get {
				if (!this.IsPopulated(FOLSET_NAME)) {
					throw new MissingFieldException(FOLSET_NAME);
				}
				return folset_nameField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(Folder).Name);
				}
				folset_nameField = value;
			}
		}

		/// <summary>
		/// Order 41; a long? limit with no range check.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "limit_iops", IsNullable = true, Order = 41)]
		public long? LimitIops {
			get {
				if (!this.IsPopulated(LIMIT_IOPS)) {
					throw new MissingFieldException(LIMIT_IOPS);
				}
				return limit_iopsField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(Folder).Name);
				}
				limit_iopsField = value;
			}
		}

		/// <summary>
		/// Order 42; same handling as limit_iops.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "limit_mbps", IsNullable = true, Order = 42)]
		public long? LimitMbps {
			get {
				if (!this.IsPopulated(LIMIT_MBPS)) {
					throw new MissingFieldException(LIMIT_MBPS);
				}
				return limit_mbpsField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(Folder).Name);
				}
				limit_mbpsField = value;
			}
		}

		/// <summary>
		/// Order 43; the last enum property, subject to the same member-name rule as AgentType when
		/// deserialized.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "access_protocol", IsNullable = true, Order = 43)]
		public NsAccessProtocol? AccessProtocol {
			get {
				if (!this.IsPopulated(ACCESS_PROTOCOL)) {
					throw new MissingFieldException(ACCESS_PROTOCOL);
				}
				return access_protocolField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(Folder).Name);
				}
				access_protocolField = value;
			}
		}

		/// <summary>
		/// Order 44 is the highest in use, so a property added after this one would take 45.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "tenant_id", IsNullable = true, Order = 44)]
		public String TenantId {
			get {
				if (!this.IsPopulated(TENANT_ID)) {
					throw new MissingFieldException(TENANT_ID);
				}
				return tenant_idField;
			}
			set {
				if(IsImmutable()) {
					throw new ImmutableObjectException(typeof(Folder).Name);
				}
				tenant_idField = value;
			}
		}


		/// <summary>
		/// Compares the fields, not the public getters, so an unpopulated field does not make Equals
		/// throw.
		/// </summary>
		public override Boolean Equals(Object thatobject) {
			// This checks for the exact runtime type instead of using is, so a Folder never equals
			// an instance of a subclass and the result is the same whichever side the call starts
			// from.
			if (thatobject == null || this.GetType() != thatobject.GetType()) {
				return false;
			}

			// The cast cannot fail, because the exact type check above has already passed.
			Folder that = ((Folder)(thatobject));
			// Fields are compared in declaration order and the first mismatch returns false, so
			// the remaining fields are skipped; the order changes only how much work is done, not
			// the result.
			if (!CompareBaseTypes(this.idField, that.idField)) {
				return false;
			}
			if (!CompareBaseTypes(this.nameField, that.nameField)) {
				return false;
			}
			if (!CompareBaseTypes(this.fqnField, that.fqnField)) {
				return false;
			}
			if (!CompareBaseTypes(this.full_nameField, that.full_nameField)) {
				return false;
			}
			if (!CompareBaseTypes(this.search_nameField, that.search_nameField)) {
				return false;
			}
			if (!CompareBaseTypes(this.descriptionField, that.descriptionField)) {
				return false;
			}
			if (!CompareBaseTypes(this.pool_nameField, that.pool_nameField)) {
				return false;
			}
			if (!CompareBaseTypes(this.pool_idField, that.pool_idField)) {
				return false;
			}
			if (!CompareBaseTypes(this.limit_bytes_specifiedField, that.limit_bytes_specifiedField)) {
				return false;
			}
			if (!CompareBaseTypes(this.limit_bytesField, that.limit_bytesField)) {
				return false;
			}
			if (!CompareBaseTypes(this.limit_size_bytesField, that.limit_size_bytesField)) {
				return false;
			}
			if (!CompareBaseTypes(this.provisioned_limit_size_bytesField, that.provisioned_limit_size_bytesField)) {
				return false;
			}
			if (!CompareBaseTypes(this.overdraft_limit_pctField, that.overdraft_limit_pctField)) {
				return false;
			}
			if (!CompareBaseTypes(this.capacity_bytesField, that.capacity_bytesField)) {
				return false;
			}
			if (!CompareBaseTypes(this.free_space_bytesField, that.free_space_bytesField)) {
				return false;
			}
			if (!CompareBaseTypes(this.provisioned_bytesField, that.provisioned_bytesField)) {
				return false;
			}
			if (!CompareBaseTypes(this.usage_bytesField, that.usage_bytesField)) {
				return false;
			}
			if (!CompareBaseTypes(this.volume_mapped_bytesField, that.volume_mapped_bytesField)) {
				return false;
			}
			if (!CompareBaseTypes(this.usage_validField, that.usage_validField)) {
				return false;
			}
			if (!CompareBaseTypes(this.agent_typeField, that.agent_typeField)) {
				return false;
			}
			if (!CompareBaseTypes(this.inherited_vol_perfpol_idField, that.inherited_vol_perfpol_idField)) {
				return false;
			}
			if (!CompareBaseTypes(this.inherited_vol_perfpol_nameField, that.inherited_vol_perfpol_nameField)) {
				return false;
			}
			if (!CompareBaseTypes(this.unused_reserve_bytesField, that.unused_reserve_bytesField)) {
				return false;
			}
			if (!CompareBaseTypes(this.unused_snap_reserve_bytesField, that.unused_snap_reserve_bytesField)) {
				return false;
			}
			if (!CompareBaseTypes(this.compressed_vol_usage_bytesField, that.compressed_vol_usage_bytesField)) {
				return false;
			}
			if (!CompareBaseTypes(this.compressed_snap_usage_bytesField, that.compressed_snap_usage_bytesField)) {
				return false;
			}
			if (!CompareBaseTypes(this.uncompressed_vol_usage_bytesField, that.uncompressed_vol_usage_bytesField)) {
				return false;
			}
			if (!CompareBaseTypes(this.uncompressed_snap_usage_bytesField, that.uncompressed_snap_usage_bytesField)) {
				return false;
			}
			if (!CompareBaseTypes(this.vol_compression_ratioField, that.vol_compression_ratioField)) {
				return false;
			}
			if (!CompareBaseTypes(this.snap_compression_ratioField, that.snap_compression_ratioField)) {
				return false;
			}
			if (!CompareBaseTypes(this.compression_ratioField, that.compression_ratioField)) {
				return false;
			}
			if (!CompareBaseTypes(this.creation_timeField, that.creation_timeField)) {
				return false;
			}
			if (!CompareBaseTypes(this.last_modifiedField, that.last_modifiedField)) {
				return false;
			}
			if (!CompareBaseTypes(this.num_snapsField, that.num_snapsField)) {
				return false;
			}
			if (!CompareBaseTypes(this.num_snapcollsField, that.num_snapcollsField)) {
				return false;
			}
			if (!CompareBaseTypes(this.app_uuidField, that.app_uuidField)) {
				return false;
			}
			// The list field uses the generic CompareListType helper instead of CompareBaseTypes.
			if (!CompareListType<NsVolumeSummary>(this.volume_listField, that.volume_listField)) {
				return false;
			}
			if (!CompareBaseTypes(this.appserver_idField, that.appserver_idField)) {
				return false;
			}
			if (!CompareBaseTypes(this.appserver_nameField, that.appserver_nameField)) {
				return false;
			}
			if (!CompareBaseTypes(this.folset_idField, that.folset_idField)) {
				return false;
			}
			if (!CompareBaseTypes(this.folset_nameField, that.folset_nameField)) {
				return false;
			}
			if (!CompareBaseTypes(this.limit_iopsField, that.limit_iopsField)) {
				return false;
			}
			if (!CompareBaseTypes(this.limit_mbpsField, that.limit_mbpsField)) {
				return false;
			}
			if (!CompareBaseTypes(this.access_protocolField, that.access_protocolField)) {
				return false;
			}
			if (!CompareBaseTypes(this.tenant_idField, that.tenant_idField)) {
				return false;
			}
			// Reached only when all 45 comparisons pass. Populated state is not compared, so two
			// objects whose fields match but whose populated keys differ still compare equal.
			return true;
		}

		/// <summary>
		/// Hashes the raw fields through an anonymous type, which combines each member's own hash.
		/// Like Equals, this never throws for unpopulated fields. The volume list is left out,
		/// as Equals compares it by its contents.
		/// </summary>
		public override int GetHashCode() {
			// An anonymous type combines its member hashes with a fixed formula, so equal field
			// values give equal hashes within one process. String hashes can vary between
			// processes, so the result should not be persisted. Leaving out a field that Equals
			// compares still keeps the hash contract; hashing a field that Equals ignores would
			// break it.
			return new { idField, nameField, fqnField, full_nameField, search_nameField, descriptionField, pool_nameField, pool_idField, limit_bytes_specifiedField, limit_bytesField, limit_size_bytesField, provisioned_limit_size_bytesField, overdraft_limit_pctField, capacity_bytesField, free_space_bytesField, provisioned_bytesField, usage_bytesField, volume_mapped_bytesField, usage_validField, agent_typeField, inherited_vol_perfpol_idField, inherited_vol_perfpol_nameField, unused_reserve_bytesField, unused_snap_reserve_bytesField, compressed_vol_usage_bytesField, compressed_snap_usage_bytesField, uncompressed_vol_usage_bytesField, uncompressed_snap_usage_bytesField, vol_compression_ratioField, snap_compression_ratioField, compression_ratioField, creation_timeField, last_modifiedField, num_snapsField, num_snapcollsField, app_uuidField, appserver_idField, appserver_nameField, folset_idField, folset_nameField, limit_iopsField, limit_mbpsField, access_protocolField, tenant_idField }.GetHashCode();
		}

		/// <summary>
		/// Builds a new buffer on each call and passes it to appendFields with the comma constant
		/// as the separator.
		/// </summary>
		public override String ToString() {
			StringBuilder ret = new StringBuilder();
			// The builder that appendFields returns is ignored, since appendFields appends into
			// the buffer passed in.
			appendFields(ret, StringConstants.STR_COMMA);
			return ret.ToString();
		}

		/// <summary>
		/// Walks the keys in field order. For each populated key it writes the key, the equal-sign
		/// constant, the value and the separator, and it skips unpopulated keys entirely, so it
		/// never throws for them. For example, with only id and name populated as a and b, the
		/// output is id, equal sign, a, separator, name, equal sign, b, separator. It ends with a
		/// separator because tenant_id, the only entry written without one, is absent.
		/// </summary>
		private StringBuilder appendFields(StringBuilder buffer, String FieldSeparator) {if (IsPopulated(ID)) {
			buffer.Append(ID);
			buffer.Append(StringConstants.STR_equal);
			// A populated key that holds null prints the STR_null constant, so ToString is never
			// called on a null reference.
			buffer.Append(idField != null ? idField.ToString() : StringConstants.STR_null);
			buffer.Append(FieldSeparator);
		}
		if (IsPopulated(NAME)) {
			buffer.Append(NAME);
			buffer.Append(StringConstants.STR_equal);
			buffer.Append(nameField != null ? nameField.ToString() : StringConstants.STR_null);
			buffer.Append(FieldSeparator);
		}
		if (IsPopulated(FQN)) {
			buffer.Append(FQN);
			buffer.Append(StringConstants.STR_equal);
			buffer.Append(fqnField != null ? fqnField.ToString() : StringConstants.STR_null);
			buffer.Append(FieldSeparator);
		}
		if (IsPopulated(FULL_NAME)) {
			buffer.Append(FULL_NAME);
			buffer.Append(StringConstants.STR_equal);
			buffer.Append(full_nameField != null ? full_nameField.ToString() : StringConstants.STR_null);
			buffer.Append(FieldSeparator);
		}
		if (IsPopulated(SEARCH_NAME)) {
			buffer.Append(SEARCH_NAME);
			buffer.Append(StringConstants.STR_equal);
			buffer.Append(search_nameField != null ? search_nameField.ToString() : StringConstants.STR_null);
			buffer.Append(FieldSeparator);
		}
		if (IsPopulated(DESCRIPTION)) {
			buffer.Append(DESCRIPTION);
			buffer.Append(StringConstants.STR_equal);
			buffer.Append(descriptionField != null ? descriptionField.ToString() : StringConstants.STR_null);
			buffer.Append(FieldSeparator);
		}
		if (IsPopulated(POOL_NAME)) {
			buffer.Append(POOL_NAME);
			buffer.Append(StringConstants.STR_equal);
			buffer.Append(pool_nameField != null ? pool_nameField.ToString() : StringConstants.STR_null);
			buffer.Append(FieldSeparator);
		}
		if (IsPopulated(POOL_ID)) {
			buffer.Append(POOL_ID);
			buffer.Append(StringConstants.STR_equal);
			buffer.Append(pool_idField != null ? pool_idField.ToString() : StringConstants.STR_null);
			buffer.Append(FieldSeparator);
		}
		if (IsPopulated(LIMIT_BYTES_SPECIFIED)) {
			buffer.Append(LIMIT_BYTES_SPECIFIED);
			buffer.Append(StringConstants.STR_equal);
			// Value-type fields test HasValue instead of comparing with null; Nullable ToString
			// would give an empty string for no value, so this check substitutes the STR_null
			// constant.
			buffer.Append(limit_bytes_specifiedField.HasValue ? limit_bytes_specifiedField.ToString() : StringConstants.STR_null);
			buffer.Append(FieldSeparator);
		}
		if (IsPopulated(LIMIT_BYTES)) {
			buffer.Append(LIMIT_BYTES);
			buffer.Append(StringConstants.STR_equal);
			buffer.Append(limit_bytesField.HasValue ? limit_bytesField.ToString() : StringConstants.STR_null);
			buffer.Append(FieldSeparator);
		}
		if (IsPopulated(LIMIT_SIZE_BYTES)) {
			buffer.Append(LIMIT_SIZE_BYTES);
			buffer.Append(StringConstants.STR_equal);
			buffer.Append(limit_size_bytesField.HasValue ? limit_size_bytesField.ToString() : StringConstants.STR_null);
			buffer.Append(FieldSeparator);
		}
		if (IsPopulated(PROVISIONED_LIMIT_SIZE_BYTES)) {
			buffer.Append(PROVISIONED_LIMIT_SIZE_BYTES);
			buffer.Append(StringConstants.STR_equal);
			buffer.Append(provisioned_limit_size_bytesField.HasValue ? provisioned_limit_size_bytesField.ToString() : StringConstants.STR_null);
			buffer.Append(FieldSeparator);
		}
		if (IsPopulated(OVERDRAFT_LIMIT_PCT)) {
			buffer.Append(OVERDRAFT_LIMIT_PCT);
			buffer.Append(StringConstants.STR_equal);
			buffer.Append(overdraft_limit_pctField.HasValue ? overdraft_limit_pctField.ToString() : StringConstants.STR_null);
			buffer.Append(FieldSeparator);
		}
		if (IsPopulated(CAPACITY_BYTES)) {
			buffer.Append(CAPACITY_BYTES);
			buffer.Append(StringConstants.STR_equal);
			buffer.Append(capacity_bytesField.HasValue ? capacity_bytesField.ToString() : StringConstants.STR_null);
			buffer.Append(FieldSeparator);
		}
		if (IsPopulated(FREE_SPACE_BYTES)) {
			buffer.Append(FREE_SPACE_BYTES);
			buffer.Append(StringConstants.STR_equal);
			buffer.Append(free_space_bytesField.HasValue ? free_space_bytesField.ToString() : StringConstants.STR_null);
			buffer.Append(FieldSeparator);
		}
		if (IsPopulated(PROVISIONED_BYTES)) {
			buffer.Append(PROVISIONED_BYTES);
			buffer.Append(StringConstants.STR_equal);
			buffer.Append(provisioned_bytesField.HasValue ? provisioned_bytesField.ToString() : StringConstants.STR_null);
			buffer.Append(FieldSeparator);
		}
		if (IsPopulated(USAGE_BYTES)) {
			buffer.Append(USAGE_BYTES);
			buffer.Append(StringConstants.STR_equal);
			buffer.Append(usage_bytesField.HasValue ? usage_bytesField.ToString() : StringConstants.STR_null);
			buffer.Append(FieldSeparator);
		}
		if (IsPopulated(VOLUME_MAPPED_BYTES)) {
			buffer.Append(VOLUME_MAPPED_BYTES);
			buffer.Append(StringConstants.STR_equal);
			buffer.Append(volume_mapped_bytesField.HasValue ? volume_mapped_bytesField.ToString() : StringConstants.STR_null);
			buffer.Append(FieldSeparator);
		}
		if (IsPopulated(USAGE_VALID)) {
			buffer.Append(USAGE_VALID);
			buffer.Append(StringConstants.STR_equal);
			buffer.Append(usage_validField.HasValue ? usage_validField.ToString() : StringConstants.STR_null);
			buffer.Append(FieldSeparator);
		}
		if (IsPopulated(AGENT_TYPE)) {
			buffer.Append(AGENT_TYPE);
			buffer.Append(StringConstants.STR_equal);
			// An enum value prints its member name through Nullable ToString; a number outside the
			// defined members prints as digits.
			buffer.Append(agent_typeField.HasValue ? agent_typeField.ToString() : StringConstants.STR_null);
			buffer.Append(FieldSeparator);
		}
		if (IsPopulated(INHERITED_VOL_PERFPOL_ID)) {
			buffer.Append(INHERITED_VOL_PERFPOL_ID);
			buffer.Append(StringConstants.STR_equal);
			buffer.Append(inherited_vol_perfpol_idField != null ? inherited_vol_perfpol_idField.ToString() : StringConstants.STR_null);
			buffer.Append(FieldSeparator);
		}
		if (IsPopulated(INHERITED_VOL_PERFPOL_NAME)) {
			buffer.Append(INHERITED_VOL_PERFPOL_NAME);
			buffer.Append(StringConstants.STR_equal);
			buffer.Append(inherited_vol_perfpol_nameField != null ? inherited_vol_perfpol_nameField.ToString() : StringConstants.STR_null);
			buffer.Append(FieldSeparator);
		}
		if (IsPopulated(UNUSED_RESERVE_BYTES)) {
			buffer.Append(UNUSED_RESERVE_BYTES);
			buffer.Append(StringConstants.STR_equal);
			buffer.Append(unused_reserve_bytesField.HasValue ? unused_reserve_bytesField.ToString() : StringConstants.STR_null);
			buffer.Append(FieldSeparator);
		}
		if (IsPopulated(UNUSED_SNAP_RESERVE_BYTES)) {
			buffer.Append(UNUSED_SNAP_RESERVE_BYTES);
			buffer.Append(StringConstants.STR_equal);
			buffer.Append(unused_snap_reserve_bytesField.HasValue ? unused_snap_reserve_bytesField.ToString() : StringConstants.STR_null);
			buffer.Append(FieldSeparator);
		}
		if (IsPopulated(COMPRESSED_VOL_USAGE_BYTES)) {
			buffer.Append(COMPRESSED_VOL_USAGE_BYTES);
			buffer.Append(StringConstants.STR_equal);
			buffer.Append(compressed_vol_usage_bytesField.HasValue ? compressed_vol_usage_bytesField.ToString() : StringConstants.STR_null);
			buffer.Append(FieldSeparator);
		}
		if (IsPopulated(COMPRESSED_SNAP_USAGE_BYTES)) {
			buffer.Append(COMPRESSED_SNAP_USAGE_BYTES);
			buffer.Append(StringConstants.STR_equal);
			buffer.Append(compressed_snap_usage_bytesField.HasValue ? compressed_snap_usage_bytesField.ToString() : StringConstants.STR_null);
			buffer.Append(FieldSeparator);
		}
		if (IsPopulated(UNCOMPRESSED_VOL_USAGE_BYTES)) {
			buffer.Append(UNCOMPRESSED_VOL_USAGE_BYTES);
			buffer.Append(StringConstants.STR_equal);
			buffer.Append(uncompressed_vol_usage_bytesField.HasValue ? uncompressed_vol_usage_bytesField.ToString() : StringConstants.STR_null);
			buffer.Append(FieldSeparator);
		}
		if (IsPopulated(UNCOMPRESSED_SNAP_USAGE_BYTES)) {
			buffer.Append(UNCOMPRESSED_SNAP_USAGE_BYTES);
			buffer.Append(StringConstants.STR_equal);
			buffer.Append(uncompressed_snap_usage_bytesField.HasValue ? uncompressed_snap_usage_bytesField.ToString() : StringConstants.STR_null);
			buffer.Append(FieldSeparator);
		}
		if (IsPopulated(VOL_COMPRESSION_RATIO)) {
			buffer.Append(VOL_COMPRESSION_RATIO);
			buffer.Append(StringConstants.STR_equal);
			// Double.ToString uses the current culture, so the text can differ between machines,
			// for example a decimal comma instead of a point.
			buffer.Append(vol_compression_ratioField.HasValue ? vol_compression_ratioField.ToString() : StringConstants.STR_null);
			buffer.Append(FieldSeparator);
		}
		if (IsPopulated(SNAP_COMPRESSION_RATIO)) {
			buffer.Append(SNAP_COMPRESSION_RATIO);
			buffer.Append(StringConstants.STR_equal);
			buffer.Append(snap_compression_ratioField.HasValue ? snap_compression_ratioField.ToString() : StringConstants.STR_null);
			buffer.Append(FieldSeparator);
		}
		if (IsPopulated(COMPRESSION_RATIO)) {
			buffer.Append(COMPRESSION_RATIO);
			buffer.Append(StringConstants.STR_equal);
			buffer.Append(compression_ratioField.HasValue ? compression_ratioField.ToString() : StringConstants.STR_null);
			buffer.Append(FieldSeparator);
		}
		if (IsPopulated(CREATION_TIME)) {
			buffer.Append(CREATION_TIME);
			buffer.Append(StringConstants.STR_equal);
			// Printed as the raw long; no date formatting is applied.
			buffer.Append(creation_timeField.HasValue ? creation_timeField.ToString() : StringConstants.STR_null);
			buffer.Append(FieldSeparator);
		}
		if (IsPopulated(LAST_MODIFIED)) {
			buffer.Append(LAST_MODIFIED);
			buffer.Append(StringConstants.STR_equal);
			buffer.Append(last_modifiedField.HasValue ? last_modifiedField.ToString() : StringConstants.STR_null);
			buffer.Append(FieldSeparator);
		}
		if (IsPopulated(NUM_SNAPS)) {
			buffer.Append(NUM_SNAPS);
			buffer.Append(StringConstants.STR_equal);
			buffer.Append(num_snapsField.HasValue ? num_snapsField.ToString() : StringConstants.STR_null);
			buffer.Append(FieldSeparator);
		}
		if (IsPopulated(NUM_SNAPCOLLS)) {
			buffer.Append(NUM_SNAPCOLLS);
			buffer.Append(StringConstants.STR_equal);
			buffer.Append(num_snapcollsField.HasValue ? num_snapcollsField.ToString() : StringConstants.STR_null);
			buffer.Append(FieldSeparator);
		}
		if (IsPopulated(APP_UUID)) {
			buffer.Append(APP_UUID);
			buffer.Append(StringConstants.STR_equal);
			buffer.Append(app_uuidField != null ? app_uuidField.ToString() : StringConstants.STR_null);
			buffer.Append(FieldSeparator);
		}
		if (IsPopulated(VOLUME_LIST)) {
			buffer.Append(VOLUME_LIST);
			buffer.Append(StringConstants.STR_equal);
			// List<T> does not override ToString, so this appends the list's type name rather than
			// its items; an empty list and a full one print the same text.
			buffer.Append(volume_listField != null ? volume_listField.ToString() : StringConstants.STR_null);
			buffer.Append(FieldSeparator);
		}
		if (IsPopulated(APPSERVER_ID)) {
			buffer.Append(APPSERVER_ID);
			buffer.Append(StringConstants.STR_equal);
			buffer.Append(appserver_idField != null ? appserver_idField.ToString() : StringConstants.STR_null);
			buffer.Append(FieldSeparator);
		}
		if (IsPopulated(APPSERVER_NAME)) {
			buffer.Append(APPSERVER_NAME);
			buffer.Append(StringConstants.STR_equal);
			buffer.Append(appserver_nameField != null ? appserver_nameField.ToString() : StringConstants.STR_null);
			buffer.Append(FieldSeparator);
		}
		if (IsPopulated(FOLSET_ID)) {
			buffer.Append(FOLSET_ID);
			buffer.Append(StringConstants.STR_equal);
			buffer.Append(folset_idField != null ? folset_idField.ToString() : StringConstants.STR_null);
			buffer.Append(FieldSeparator);
		}
		if (IsPopulated(FOLSET_NAME)) {
			buffer.Append(FOLSET_NAME);
			buffer.Append(StringConstants.STR_equal);
			buffer.Append(folset_nameField != null ? folset_nameField.ToString() : StringConstants.STR_null);
			buffer.Append(FieldSeparator);
		}
		if (IsPopulated(LIMIT_IOPS)) {
			buffer.Append(LIMIT_IOPS);
			buffer.Append(StringConstants.STR_equal);
			buffer.Append(limit_iopsField.HasValue ? limit_iopsField.ToString() : StringConstants.STR_null);
			buffer.Append(FieldSeparator);
		}
		if (IsPopulated(LIMIT_MBPS)) {
			buffer.Append(LIMIT_MBPS);
			buffer.Append(StringConstants.STR_equal);
			buffer.Append(limit_mbpsField.HasValue ? limit_mbpsField.ToString() : StringConstants.STR_null);
			buffer.Append(FieldSeparator);
		}
		if (IsPopulated(ACCESS_PROTOCOL)) {
			buffer.Append(ACCESS_PROTOCOL);
			buffer.Append(StringConstants.STR_equal);
			buffer.Append(access_protocolField.HasValue ? access_protocolField.ToString() : StringConstants.STR_null);
			buffer.Append(FieldSeparator);
		}
		// No separator follows tenant_id. If tenant_id is unpopulated, the output ends with the
		// separator left by the last populated key, and with no keys populated the result is an
		// empty string.
		if (IsPopulated(TENANT_ID)) {
			buffer.Append(TENANT_ID);
			buffer.Append(StringConstants.STR_equal);
			buffer.Append(tenant_idField != null ? tenant_idField.ToString() : StringConstants.STR_null);
		}
		// Returns the same builder it was given, so a caller can chain further appends.
		return buffer;}
	}
}
