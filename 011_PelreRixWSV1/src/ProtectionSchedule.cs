/*
 * Holds one protection schedule record as 41 nullable backing fields, each exposed through a
 * property that XmlSerializer maps to the XML element named by the matching static string, in a
 * fixed element order. Every getter first asks the inherited IsPopulated whether its field was
 * loaded, keyed by that same string, and throws MissingFieldException if not. Every setter first
 * asks the inherited IsImmutable and throws ImmutableObjectException if it returns true. Equals,
 * GetHashCode and ToString read the backing fields directly, so they work on partly loaded
 * records, and ToString prints only the fields IsPopulated reports. The static name strings tie
 * these parts together, serving as populated-state keys, exception messages and text labels.
 */
using System;
using System.Xml;
using System.Web.Script.Serialization;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.ComponentModel;


namespace PelreRix.WS.V1 {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// Serializable lets runtime formatters copy the protected backing fields themselves, so that
    /// path bypasses the IsPopulated and IsImmutable checks in the properties. Such formatters also
    /// require every base type in the hierarchy, GroupMgmtObject included, to carry the same
    /// attribute.
    /// </summary>
    [System.SerializableAttribute()]
    public class ProtectionSchedule : GroupMgmtObject {

        /// <summary>
        /// The backing fields are protected, so subclasses can read and write them without the
        /// populated and immutability checks that the public properties apply. Every value-type
        /// field is nullable, so a getter can return null for a field that IsPopulated reports as
        /// loaded.
        /// </summary>
        protected string idField;
        
        protected string nameField;
        
        protected string descriptionField;
        
        /// <summary>
        /// Holds an NsProtectionPolicyType value or null. appendFields prints a present value
        /// through the enum's ToString, which gives the member name for a defined value rather than
        /// its number.
        /// </summary>
        protected NsProtectionPolicyType? volcoll_or_prottmpl_typeField;
        
        protected string volcoll_or_prottmpl_idField;
        
        /// <summary>
        /// periodField and period_unitField are stored, compared, hashed and printed separately. No
        /// arithmetic in this class combines them.
        /// </summary>
        protected long? periodField;
        
        protected NsPeriodUnit? period_unitField;
        
        /// <summary>
        /// at_timeField and until_timeField are raw long values with no unit, range or ordering
        /// rule applied here, so an until value below the at value is stored as given.
        /// </summary>
        protected long? at_timeField;
        
        protected long? until_timeField;
        
        /// <summary>
        /// The days value is kept as one string that this class neither parses nor validates.
        /// </summary>
        protected string daysField;
        
        /// <summary>
        /// Any long is accepted, zero and negative numbers included, because no setter or
        /// constructor bounds the retention counts.
        /// </summary>
        protected long? num_retainField;
        
        protected string downstream_partnerField;
        
        protected string downstream_partner_nameField;
        
        protected string downstream_partner_idField;
        
        protected string upstream_partner_nameField;
        
        protected string upstream_partner_idField;
        
        protected long? replicate_everyField;
        
        protected long? num_retain_replicaField;
        
        protected long? repl_alert_thresField;
        
        protected bool? snap_verifyField;
        
        protected bool? skip_db_consistency_checkField;
        
        protected bool? disable_appsyncField;
        
        protected NsScheduleType? schedule_typeField;
        
        protected bool? activeField;
        
        protected long? creation_timeField;
        
        protected long? last_modifiedField;
        
        protected long? last_mod_sched_timeField;
        
        protected string last_replicated_snapcoll_nameField;
        
        protected string last_replicated_snapcoll_idField;
        
        protected long? last_replicated_at_timeField;
        
        protected long? last_snap_timeField;
        
        protected long? next_snap_timeField;
        
        protected long? next_repl_snap_timeField;
        
        protected long? snap_counterField;
        
        protected string sched_owner_idField;
        
        protected string sched_owner_nameField;
        
        protected long? last_config_change_timeField;
        
        protected string currently_replicating_snapcoll_nameField;
        
        /// <summary>
        /// Both list fields hold whatever List instance was passed in, by reference. A caller who
        /// keeps that list and changes it later also changes this record and what Equals sees.
        /// </summary>
        protected System.Collections.Generic.List<NsReplVolStatus> vol_status_listField;
        
        protected System.Collections.Generic.List<NsSyncReplVolStatus> sync_repl_vol_status_listField;
        
        /// <summary>
        /// The field keeps the upper-case DR of its element name use_downstream_for_DR, while the
        /// property is named UseDownstreamForDr. The XML element and the IsPopulated key follow the
        /// string, not the property name.
        /// </summary>
        protected bool? use_downstream_for_DRField;

    
		/// <summary>
		/// XmlSerializer needs a public parameterless constructor to create instances while reading
		/// XML, so removing this one breaks deserialization. It leaves every field at null.
		/// </summary>
		public ProtectionSchedule() { }

		/// <summary>
		/// Takes one argument per backing field, in the same order as the fields and the Order
		/// values 0 to 40, and copies each argument straight into its field. It skips the
		/// IsImmutable check that the setters make. It does not itself call anything that records a
		/// field as populated, so whether the getters then return these values rests on
		/// IsPopulated. Many adjacent parameters share a type, so swapping two long? or string
		/// arguments still compiles and stores the values in the wrong fields.
		/// </summary>
		public ProtectionSchedule(string idField
                , string nameField
                , string descriptionField
                , NsProtectionPolicyType? volcoll_or_prottmpl_typeField
                , string volcoll_or_prottmpl_idField
                , long? periodField
                , NsPeriodUnit? period_unitField
                , long? at_timeField
                , long? until_timeField
                , string daysField
                , long? num_retainField
                , string downstream_partnerField
                , string downstream_partner_nameField
                , string downstream_partner_idField
                , string upstream_partner_nameField
                , string upstream_partner_idField
                , long? replicate_everyField
                , long? num_retain_replicaField
                , long? repl_alert_thresField
                , bool? snap_verifyField
                , bool? skip_db_consistency_checkField
                , bool? disable_appsyncField
                , NsScheduleType? schedule_typeField
                , bool? activeField
                , long? creation_timeField
                , long? last_modifiedField
                , long? last_mod_sched_timeField
                , string last_replicated_snapcoll_nameField
                , string last_replicated_snapcoll_idField
                , long? last_replicated_at_timeField
                , long? last_snap_timeField
                , long? next_snap_timeField
                , long? next_repl_snap_timeField
                , long? snap_counterField
                , string sched_owner_idField
                , string sched_owner_nameField
                , long? last_config_change_timeField
                , string currently_replicating_snapcoll_nameField
                , List<NsReplVolStatus> vol_status_listField
                , List<NsSyncReplVolStatus> sync_repl_vol_status_listField
                , bool? use_downstream_for_DRField
         ) {
			// The this. prefix is required because each parameter has the same name as its field.
			// Without it, the statement would assign the parameter to itself and the field would
			// stay null.
			this.idField = idField;
			this.nameField = nameField;
			this.descriptionField = descriptionField;
			this.volcoll_or_prottmpl_typeField = volcoll_or_prottmpl_typeField;
			this.volcoll_or_prottmpl_idField = volcoll_or_prottmpl_idField;
			this.periodField = periodField;
			this.period_unitField = period_unitField;
			this.at_timeField = at_timeField;
			this.until_timeField = until_timeField;
			this.daysField = daysField;
			this.num_retainField = num_retainField;
			this.downstream_partnerField = downstream_partnerField;
			this.downstream_partner_nameField = downstream_partner_nameField;
			this.downstream_partner_idField = downstream_partner_idField;
			this.upstream_partner_nameField = upstream_partner_nameField;
			this.upstream_partner_idField = upstream_partner_idField;
			this.replicate_everyField = replicate_everyField;
			this.num_retain_replicaField = num_retain_replicaField;
			this.repl_alert_thresField = repl_alert_thresField;
			this.snap_verifyField = snap_verifyField;
			this.skip_db_consistency_checkField = skip_db_consistency_checkField;
			this.disable_appsyncField = disable_appsyncField;
			this.schedule_typeField = schedule_typeField;
			this.activeField = activeField;
			this.creation_timeField = creation_timeField;
			this.last_modifiedField = last_modifiedField;
			this.last_mod_sched_timeField = last_mod_sched_timeField;
			this.last_replicated_snapcoll_nameField = last_replicated_snapcoll_nameField;
			this.last_replicated_snapcoll_idField = last_replicated_snapcoll_idField;
			this.last_replicated_at_timeField = last_replicated_at_timeField;
			this.last_snap_timeField = last_snap_timeField;
			this.next_snap_timeField = next_snap_timeField;
			this.next_repl_snap_timeField = next_repl_snap_timeField;
			this.snap_counterField = snap_counterField;
			this.sched_owner_idField = sched_owner_idField;
			this.sched_owner_nameField = sched_owner_nameField;
			this.last_config_change_timeField = last_config_change_timeField;
			this.currently_replicating_snapcoll_nameField = currently_replicating_snapcoll_nameField;
			// The two lists are stored as given, not copied, so this record shares them with
			// whoever built it.
			this.vol_status_listField = vol_status_listField;
			this.sync_repl_vol_status_listField = sync_repl_vol_status_listField;
			this.use_downstream_for_DRField = use_downstream_for_DRField;
		}

        /// <summary>
        /// ElementName sets the XML element name. IsNullable=true makes XmlSerializer write a null
        /// value as an empty element marked xsi:nil="true" instead of omitting it. Order=0 puts
        /// this element first in the sequence. Once any member of a class uses Order, XmlSerializer
        /// requires it on all of them, so a new property needs its own Order value, after 40.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="id", IsNullable=true, Order=0)]
        public string Id {

            // The getter reads the populated state by the ID string. A record loaded without the
            // id element throws here even if idField holds a value, such as one passed to the
            // constructor. Code that reads through the property rather than the field therefore
            // has to handle MissingFieldException.
            get {
				if (!IsPopulated(ID)) {
					throw new MissingFieldException(ID);
				}
                return this.idField;
            }
            // IsImmutable is checked before the assignment, so a rejected write leaves idField as
            // it was. The exception carries the class name from typeof(ProtectionSchedule).Name,
            // not the name of the property being written.
            set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(ProtectionSchedule).Name);
				}
                this.idField = value;
            }
        }
        
        /// <summary>
        /// Order=1 puts name second, right after id. The getter returns the field exactly as
        /// stored, so a populated but null name comes back as null instead of throwing.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="name", IsNullable=true, Order=1)]
        public string Name {

            get {
				if (!IsPopulated(NAME)) {
					throw new MissingFieldException(NAME);
				}
                return this.nameField;
            }
            set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(ProtectionSchedule).Name);
				}
                this.nameField = value;
            }
        }
        
        /// <summary>
        /// The description is a free string with no length or content check here. XmlSerializer
        /// escapes markup characters such as &lt; and &amp; when writing it and restores them when
        /// reading.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="description", IsNullable=true, Order=2)]
        public string Description {

            get {
				if (!IsPopulated(DESCRIPTION)) {
					throw new MissingFieldException(DESCRIPTION);
				}
                return this.descriptionField;
            }
            set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(ProtectionSchedule).Name);
				}
                this.descriptionField = value;
            }
        }
        
        /// <summary>
        /// XmlSerializer writes the enum member by name, or by an XmlEnum name if the enum declares
        /// one. Reading element text that matches no member makes deserialization fail rather than
        /// leaving the field null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="volcoll_or_prottmpl_type", IsNullable=true, Order=3)]
        public NsProtectionPolicyType? VolcollOrProttmplType {

            get {
				if (!IsPopulated(VOLCOLL_OR_PROTTMPL_TYPE)) {
					throw new MissingFieldException(VOLCOLL_OR_PROTTMPL_TYPE);
				}
                return this.volcoll_or_prottmpl_typeField;
            }
            set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(ProtectionSchedule).Name);
				}
                this.volcoll_or_prottmpl_typeField = value;
            }
        }
        
        /// <summary>
        /// Sits beside VolcollOrProttmplType at Order 4. The class keeps the two independently, so
        /// setting one never clears or checks the other.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="volcoll_or_prottmpl_id", IsNullable=true, Order=4)]
        public string VolcollOrProttmplId {

            get {
				if (!IsPopulated(VOLCOLL_OR_PROTTMPL_ID)) {
					throw new MissingFieldException(VOLCOLL_OR_PROTTMPL_ID);
				}
                return this.volcoll_or_prottmpl_idField;
            }
            set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(ProtectionSchedule).Name);
				}
                this.volcoll_or_prottmpl_idField = value;
            }
        }
        
        /// <summary>
        /// XmlSerializer writes a long as plain decimal digits, so a Period of 15 becomes
        /// &lt;period&gt;15&lt;/period&gt;. Element text that does not parse as a 64-bit integer
        /// fails deserialization.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="period", IsNullable=true, Order=5)]
        public long? Period {

            get {
				if (!IsPopulated(PERIOD)) {
					throw new MissingFieldException(PERIOD);
				}
                return this.periodField;
            }
            set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(ProtectionSchedule).Name);
				}
                this.periodField = value;
            }
        }
        
        /// <summary>
        /// PeriodUnit is read, set, compared and printed on its own. Changing it leaves Period
        /// untouched.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="period_unit", IsNullable=true, Order=6)]
        public NsPeriodUnit? PeriodUnit {

            get {
				if (!IsPopulated(PERIOD_UNIT)) {
					throw new MissingFieldException(PERIOD_UNIT);
				}
                return this.period_unitField;
            }
            set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(ProtectionSchedule).Name);
				}
                this.period_unitField = value;
            }
        }
        
        /// <summary>
        /// AtTime is stored as the raw number received. No conversion to a date or time type
        /// happens anywhere in this class.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="at_time", IsNullable=true, Order=7)]
        public long? AtTime {

            get {
				if (!IsPopulated(AT_TIME)) {
					throw new MissingFieldException(AT_TIME);
				}
                return this.at_timeField;
            }
            set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(ProtectionSchedule).Name);
				}
                this.at_timeField = value;
            }
        }
        
        /// <summary>
        /// UntilTime is not checked against AtTime by the setter or the constructor.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="until_time", IsNullable=true, Order=8)]
        public long? UntilTime {

            get {
				if (!IsPopulated(UNTIL_TIME)) {
					throw new MissingFieldException(UNTIL_TIME);
				}
                return this.until_timeField;
            }
            set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(ProtectionSchedule).Name);
				}
                this.until_timeField = value;
            }
        }
        
        /// <summary>
        /// Days passes through unchanged between XML and this field. Any format rules for its text
        /// are enforced outside this class, if at all.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="days", IsNullable=true, Order=9)]
        public string Days {

            get {
				if (!IsPopulated(DAYS)) {
					throw new MissingFieldException(DAYS);
				}
                return this.daysField;
            }
            set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(ProtectionSchedule).Name);
				}
                this.daysField = value;
            }
        }
        
        /// <summary>
        /// NumRetain accepts zero and negative values, because no bound is enforced on set or
        /// during deserialization here.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="num_retain", IsNullable=true, Order=10)]
        public long? NumRetain {

            get {
				if (!IsPopulated(NUM_RETAIN)) {
					throw new MissingFieldException(NUM_RETAIN);
				}
                return this.num_retainField;
            }
            set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(ProtectionSchedule).Name);
				}
                this.num_retainField = value;
            }
        }
        
        /// <summary>
        /// DownstreamPartner, DownstreamPartnerName and DownstreamPartnerId are three separate
        /// strings at Orders 11 to 13. The class neither keeps them consistent nor derives one from
        /// another.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="downstream_partner", IsNullable=true, Order=11)]
        public string DownstreamPartner {

            get {
				if (!IsPopulated(DOWNSTREAM_PARTNER)) {
					throw new MissingFieldException(DOWNSTREAM_PARTNER);
				}
                return this.downstream_partnerField;
            }
            set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(ProtectionSchedule).Name);
				}
                this.downstream_partnerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName="downstream_partner_name", IsNullable=true, Order=12)]
        public string DownstreamPartnerName {

            get {
				if (!IsPopulated(DOWNSTREAM_PARTNER_NAME)) {
					throw new MissingFieldException(DOWNSTREAM_PARTNER_NAME);
				}
                return this.downstream_partner_nameField;
            }
            set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(ProtectionSchedule).Name);
				}
                this.downstream_partner_nameField = value;
            }
        }
        
        /// <summary>
        /// Setting DownstreamPartnerId leaves DownstreamPartner and DownstreamPartnerName as they
        /// were.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="downstream_partner_id", IsNullable=true, Order=13)]
        public string DownstreamPartnerId {

            get {
				if (!IsPopulated(DOWNSTREAM_PARTNER_ID)) {
					throw new MissingFieldException(DOWNSTREAM_PARTNER_ID);
				}
                return this.downstream_partner_idField;
            }
            set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(ProtectionSchedule).Name);
				}
                this.downstream_partner_idField = value;
            }
        }
        
        /// <summary>
        /// UpstreamPartnerName and UpstreamPartnerId, at Orders 14 and 15, are likewise independent
        /// strings with no link enforced between them.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="upstream_partner_name", IsNullable=true, Order=14)]
        public string UpstreamPartnerName {

            get {
				if (!IsPopulated(UPSTREAM_PARTNER_NAME)) {
					throw new MissingFieldException(UPSTREAM_PARTNER_NAME);
				}
                return this.upstream_partner_nameField;
            }
            set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(ProtectionSchedule).Name);
				}
                this.upstream_partner_nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName="upstream_partner_id", IsNullable=true, Order=15)]
        public string UpstreamPartnerId {

            get {
				if (!IsPopulated(UPSTREAM_PARTNER_ID)) {
					throw new MissingFieldException(UPSTREAM_PARTNER_ID);
				}
                return this.upstream_partner_idField;
            }
            set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(ProtectionSchedule).Name);
				}
                this.upstream_partner_idField = value;
            }
        }
        
        /// <summary>
        /// ReplicateEvery takes any long value, zero included. Nothing in this class divides by it
        /// or checks it.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="replicate_every", IsNullable=true, Order=16)]
        public long? ReplicateEvery {

            get {
				if (!IsPopulated(REPLICATE_EVERY)) {
					throw new MissingFieldException(REPLICATE_EVERY);
				}
                return this.replicate_everyField;
            }
            set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(ProtectionSchedule).Name);
				}
                this.replicate_everyField = value;
            }
        }
        
        /// <summary>
        /// NumRetainReplica is a distinct field from NumRetain at Order 10. Equals and GetHashCode
        /// treat the two separately, so two records that differ only by swapping these values are
        /// not equal.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="num_retain_replica", IsNullable=true, Order=17)]
        public long? NumRetainReplica {

            get {
				if (!IsPopulated(NUM_RETAIN_REPLICA)) {
					throw new MissingFieldException(NUM_RETAIN_REPLICA);
				}
                return this.num_retain_replicaField;
            }
            set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(ProtectionSchedule).Name);
				}
                this.num_retain_replicaField = value;
            }
        }
        
        /// <summary>
        /// ReplAlertThres is stored at Order 18. Nothing in this class compares it with any other
        /// value.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="repl_alert_thres", IsNullable=true, Order=18)]
        public long? ReplAlertThres {

            get {
				if (!IsPopulated(REPL_ALERT_THRES)) {
					throw new MissingFieldException(REPL_ALERT_THRES);
				}
                return this.repl_alert_thresField;
            }
            set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(ProtectionSchedule).Name);
				}
                this.repl_alert_thresField = value;
            }
        }
        
        /// <summary>
        /// XmlSerializer writes a bool as lowercase true or false, and on reading it also accepts 1
        /// and 0. Because of IsNullable, a null SnapVerify is written as an empty element marked
        /// xsi:nil.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="snap_verify", IsNullable=true, Order=19)]
        public bool? SnapVerify {

            get {
				if (!IsPopulated(SNAP_VERIFY)) {
					throw new MissingFieldException(SNAP_VERIFY);
				}
                return this.snap_verifyField;
            }
            set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(ProtectionSchedule).Name);
				}
                this.snap_verifyField = value;
            }
        }
        
        /// <summary>
        /// A null here is distinct from false for Equals, GetHashCode and ToString, which prints
        /// STR_null for it.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="skip_db_consistency_check", IsNullable=true, Order=20)]
        public bool? SkipDbConsistencyCheck {

            get {
				if (!IsPopulated(SKIP_DB_CONSISTENCY_CHECK)) {
					throw new MissingFieldException(SKIP_DB_CONSISTENCY_CHECK);
				}
                return this.skip_db_consistency_checkField;
            }
            set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(ProtectionSchedule).Name);
				}
                this.skip_db_consistency_checkField = value;
            }
        }
        
        /// <summary>
        /// Like the other bool? properties, DisableAppsync keeps three states: true, false and
        /// null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="disable_appsync", IsNullable=true, Order=21)]
        public bool? DisableAppsync {

            get {
				if (!IsPopulated(DISABLE_APPSYNC)) {
					throw new MissingFieldException(DISABLE_APPSYNC);
				}
                return this.disable_appsyncField;
            }
            set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(ProtectionSchedule).Name);
				}
                this.disable_appsyncField = value;
            }
        }
        
        /// <summary>
        /// The NsScheduleType value is serialized by member name at Order 22. An unknown name in
        /// the input fails deserialization, as with the other enum property.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="schedule_type", IsNullable=true, Order=22)]
        public NsScheduleType? ScheduleType {

            get {
				if (!IsPopulated(SCHEDULE_TYPE)) {
					throw new MissingFieldException(SCHEDULE_TYPE);
				}
                return this.schedule_typeField;
            }
            set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(ProtectionSchedule).Name);
				}
                this.schedule_typeField = value;
            }
        }
        
        /// <summary>
        /// Active is only a stored flag. Setting it to false changes no other field of this record.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="active", IsNullable=true, Order=23)]
        public bool? Active {

            get {
				if (!IsPopulated(ACTIVE)) {
					throw new MissingFieldException(ACTIVE);
				}
                return this.activeField;
            }
            set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(ProtectionSchedule).Name);
				}
                this.activeField = value;
            }
        }
        
        /// <summary>
        /// The time fields from CreationTime at Order 24 onward are stored as received. No setter
        /// here updates LastModified or LastConfigChangeTime when it runs.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="creation_time", IsNullable=true, Order=24)]
        public long? CreationTime {

            get {
				if (!IsPopulated(CREATION_TIME)) {
					throw new MissingFieldException(CREATION_TIME);
				}
                return this.creation_timeField;
            }
            set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(ProtectionSchedule).Name);
				}
                this.creation_timeField = value;
            }
        }
        
        /// <summary>
        /// LastModified changes only through its own setter, the constructor or deserialization.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="last_modified", IsNullable=true, Order=25)]
        public long? LastModified {

            get {
				if (!IsPopulated(LAST_MODIFIED)) {
					throw new MissingFieldException(LAST_MODIFIED);
				}
                return this.last_modifiedField;
            }
            set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(ProtectionSchedule).Name);
				}
                this.last_modifiedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName="last_mod_sched_time", IsNullable=true, Order=26)]
        public long? LastModSchedTime {

            get {
				if (!IsPopulated(LAST_MOD_SCHED_TIME)) {
					throw new MissingFieldException(LAST_MOD_SCHED_TIME);
				}
                return this.last_mod_sched_timeField;
            }
            set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(ProtectionSchedule).Name);
				}
                this.last_mod_sched_timeField = value;
            }
        }
        
        /// <summary>
        /// LastReplicatedSnapcollName and LastReplicatedSnapcollId, at Orders 27 and 28, are
        /// separate strings. Setting one does not clear the other.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="last_replicated_snapcoll_name", IsNullable=true, Order=27)]
        public string LastReplicatedSnapcollName {

            get {
				if (!IsPopulated(LAST_REPLICATED_SNAPCOLL_NAME)) {
					throw new MissingFieldException(LAST_REPLICATED_SNAPCOLL_NAME);
				}
                return this.last_replicated_snapcoll_nameField;
            }
            set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(ProtectionSchedule).Name);
				}
                this.last_replicated_snapcoll_nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName="last_replicated_snapcoll_id", IsNullable=true, Order=28)]
        public string LastReplicatedSnapcollId {

            get {
				if (!IsPopulated(LAST_REPLICATED_SNAPCOLL_ID)) {
					throw new MissingFieldException(LAST_REPLICATED_SNAPCOLL_ID);
				}
                return this.last_replicated_snapcoll_idField;
            }
            set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(ProtectionSchedule).Name);
				}
                this.last_replicated_snapcoll_idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName="last_replicated_at_time", IsNullable=true, Order=29)]
        public long? LastReplicatedAtTime {

            get {
				if (!IsPopulated(LAST_REPLICATED_AT_TIME)) {
					throw new MissingFieldException(LAST_REPLICATED_AT_TIME);
				}
                return this.last_replicated_at_timeField;
            }
            set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(ProtectionSchedule).Name);
				}
                this.last_replicated_at_timeField = value;
            }
        }
        
        /// <summary>
        /// LastSnapTime, NextSnapTime and NextReplSnapTime are independent stored values. No method
        /// in this class computes one from another or from the period fields.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="last_snap_time", IsNullable=true, Order=30)]
        public long? LastSnapTime {

            get {
				if (!IsPopulated(LAST_SNAP_TIME)) {
					throw new MissingFieldException(LAST_SNAP_TIME);
				}
                return this.last_snap_timeField;
            }
            set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(ProtectionSchedule).Name);
				}
                this.last_snap_timeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName="next_snap_time", IsNullable=true, Order=31)]
        public long? NextSnapTime {

            get {
				if (!IsPopulated(NEXT_SNAP_TIME)) {
					throw new MissingFieldException(NEXT_SNAP_TIME);
				}
                return this.next_snap_timeField;
            }
            set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(ProtectionSchedule).Name);
				}
                this.next_snap_timeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName="next_repl_snap_time", IsNullable=true, Order=32)]
        public long? NextReplSnapTime {

            get {
				if (!IsPopulated(NEXT_REPL_SNAP_TIME)) {
					throw new MissingFieldException(NEXT_REPL_SNAP_TIME);
				}
                return this.next_repl_snap_timeField;
            }
            set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(ProtectionSchedule).Name);
				}
                this.next_repl_snap_timeField = value;
            }
        }
        
        /// <summary>
        /// SnapCounter is a plain stored value. No other setter here increments it.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="snap_counter", IsNullable=true, Order=33)]
        public long? SnapCounter {

            get {
				if (!IsPopulated(SNAP_COUNTER)) {
					throw new MissingFieldException(SNAP_COUNTER);
				}
                return this.snap_counterField;
            }
            set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(ProtectionSchedule).Name);
				}
                this.snap_counterField = value;
            }
        }
        
        /// <summary>
        /// SchedOwnerId and SchedOwnerName, at Orders 34 and 35, are kept independently, like the
        /// partner id and name pairs.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="sched_owner_id", IsNullable=true, Order=34)]
        public string SchedOwnerId {

            get {
				if (!IsPopulated(SCHED_OWNER_ID)) {
					throw new MissingFieldException(SCHED_OWNER_ID);
				}
                return this.sched_owner_idField;
            }
            set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(ProtectionSchedule).Name);
				}
                this.sched_owner_idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName="sched_owner_name", IsNullable=true, Order=35)]
        public string SchedOwnerName {

            get {
				if (!IsPopulated(SCHED_OWNER_NAME)) {
					throw new MissingFieldException(SCHED_OWNER_NAME);
				}
                return this.sched_owner_nameField;
            }
            set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(ProtectionSchedule).Name);
				}
                this.sched_owner_nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName="last_config_change_time", IsNullable=true, Order=36)]
        public long? LastConfigChangeTime {

            get {
				if (!IsPopulated(LAST_CONFIG_CHANGE_TIME)) {
					throw new MissingFieldException(LAST_CONFIG_CHANGE_TIME);
				}
                return this.last_config_change_timeField;
            }
            set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(ProtectionSchedule).Name);
				}
                this.last_config_change_timeField = value;
            }
        }
        
        /// <summary>
        /// CurrentlyReplicatingSnapcollName is a string at Order 37 with no id counterpart in this
        /// class.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="currently_replicating_snapcoll_name", IsNullable=true, Order=37)]
        public string CurrentlyReplicatingSnapcollName {

            get {
				if (!IsPopulated(CURRENTLY_REPLICATING_SNAPCOLL_NAME)) {
					throw new MissingFieldException(CURRENTLY_REPLICATING_SNAPCOLL_NAME);
				}
                return this.currently_replicating_snapcoll_nameField;
            }
            set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(ProtectionSchedule).Name);
				}
                this.currently_replicating_snapcoll_nameField = value;
            }
        }
        
        /// <summary>
        /// XmlElementAttribute on a List makes XmlSerializer write each item as its own
        /// vol_status_list element directly under the parent, with no wrapping element around the
        /// collection.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="vol_status_list", IsNullable=true, Order=38)]
        public System.Collections.Generic.List<NsReplVolStatus> VolStatusList {

            get {
				if (!IsPopulated(VOL_STATUS_LIST)) {
					throw new MissingFieldException(VOL_STATUS_LIST);
				}
                return this.vol_status_listField;
            }
            set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(ProtectionSchedule).Name);
				}
                this.vol_status_listField = value;
            }
        }
        
        /// <summary>
        /// Serialized in the same flattened form as VolStatusList, at Order 39, with one
        /// sync_repl_vol_status_list element per item.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="sync_repl_vol_status_list", IsNullable=true, Order=39)]
        public System.Collections.Generic.List<NsSyncReplVolStatus> SyncReplVolStatusList {

            get {
				if (!IsPopulated(SYNC_REPL_VOL_STATUS_LIST)) {
					throw new MissingFieldException(SYNC_REPL_VOL_STATUS_LIST);
				}
                return this.sync_repl_vol_status_listField;
            }
            set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(ProtectionSchedule).Name);
				}
                this.sync_repl_vol_status_listField = value;
            }
        }
        
        /// <summary>
        /// The last element, at Order 40. Its ElementName keeps the upper-case DR, matching
        /// USE_DOWNSTREAM_FOR_DR.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="use_downstream_for_DR", IsNullable=true, Order=40)]
        public bool? UseDownstreamForDr {

            get {
				if (!IsPopulated(USE_DOWNSTREAM_FOR_DR)) {
					throw new MissingFieldException(USE_DOWNSTREAM_FOR_DR);
				}
                return this.use_downstream_for_DRField;
            }
            set {
				if (IsImmutable()) {
					throw new ImmutableObjectException(typeof(ProtectionSchedule).Name);
				}
                this.use_downstream_for_DRField = value;
            }
        }

        /// <summary>
        /// Two records are equal only when their runtime types are identical and all 41 backing
        /// fields match pairwise. The GetType test means a subclass instance never equals a plain
        /// ProtectionSchedule, even with identical fields, and because that test reads the same way
        /// from either side, the relation stays symmetric. Populated state is not compared, so two
        /// records with the same values but different loaded sets are equal.
        /// </summary>
        public override bool Equals(object thatobject) {
			// A null argument returns false before any field is read.
			if (thatobject == null || this.GetType() != thatobject.GetType()) {
				return false;
			}
			// The cast cannot fail, because the exact runtime types were matched just above.
			ProtectionSchedule that = (ProtectionSchedule)thatobject;
			// The comparisons read the backing fields, not the public properties, so a field that
			// IsPopulated reports as not loaded does not make Equals throw when either record was
			// only partly loaded.
			if (!CompareBaseTypes(this.idField, that.idField)) { return false; }
			// Comparison stops at the first mismatch. For two records that share an id but differ
			// in name, this line returns false, and description and everything after it are never
			// read.
			if (!CompareBaseTypes(this.nameField, that.nameField)) { return false; }
			if (!CompareBaseTypes(this.descriptionField, that.descriptionField)) { return false; }
			if (!CompareBaseTypes(this.volcoll_or_prottmpl_typeField, that.volcoll_or_prottmpl_typeField)) { return false; }
			if (!CompareBaseTypes(this.volcoll_or_prottmpl_idField, that.volcoll_or_prottmpl_idField)) { return false; }
			if (!CompareBaseTypes(this.periodField, that.periodField)) { return false; }
			if (!CompareBaseTypes(this.period_unitField, that.period_unitField)) { return false; }
			if (!CompareBaseTypes(this.at_timeField, that.at_timeField)) { return false; }
			if (!CompareBaseTypes(this.until_timeField, that.until_timeField)) { return false; }
			if (!CompareBaseTypes(this.daysField, that.daysField)) { return false; }
			if (!CompareBaseTypes(this.num_retainField, that.num_retainField)) { return false; }
			if (!CompareBaseTypes(this.downstream_partnerField, that.downstream_partnerField)) { return false; }
			if (!CompareBaseTypes(this.downstream_partner_nameField, that.downstream_partner_nameField)) { return false; }
			if (!CompareBaseTypes(this.downstream_partner_idField, that.downstream_partner_idField)) { return false; }
			if (!CompareBaseTypes(this.upstream_partner_nameField, that.upstream_partner_nameField)) { return false; }
			if (!CompareBaseTypes(this.upstream_partner_idField, that.upstream_partner_idField)) { return false; }
			if (!CompareBaseTypes(this.replicate_everyField, that.replicate_everyField)) { return false; }
			if (!CompareBaseTypes(this.num_retain_replicaField, that.num_retain_replicaField)) { return false; }
			if (!CompareBaseTypes(this.repl_alert_thresField, that.repl_alert_thresField)) { return false; }
			if (!CompareBaseTypes(this.snap_verifyField, that.snap_verifyField)) { return false; }
			if (!CompareBaseTypes(this.skip_db_consistency_checkField, that.skip_db_consistency_checkField)) { return false; }
			if (!CompareBaseTypes(this.disable_appsyncField, that.disable_appsyncField)) { return false; }
			if (!CompareBaseTypes(this.schedule_typeField, that.schedule_typeField)) { return false; }
			if (!CompareBaseTypes(this.activeField, that.activeField)) { return false; }
			if (!CompareBaseTypes(this.creation_timeField, that.creation_timeField)) { return false; }
			if (!CompareBaseTypes(this.last_modifiedField, that.last_modifiedField)) { return false; }
			if (!CompareBaseTypes(this.last_mod_sched_timeField, that.last_mod_sched_timeField)) { return false; }
			if (!CompareBaseTypes(this.last_replicated_snapcoll_nameField, that.last_replicated_snapcoll_nameField)) { return false; }
			if (!CompareBaseTypes(this.last_replicated_snapcoll_idField, that.last_replicated_snapcoll_idField)) { return false; }
			if (!CompareBaseTypes(this.last_replicated_at_timeField, that.last_replicated_at_timeField)) { return false; }
			if (!CompareBaseTypes(this.last_snap_timeField, that.last_snap_timeField)) { return false; }
			if (!CompareBaseTypes(this.next_snap_timeField, that.next_snap_timeField)) { return false; }
			if (!CompareBaseTypes(this.next_repl_snap_timeField, that.next_repl_snap_timeField)) { return false; }
			if (!CompareBaseTypes(this.snap_counterField, that.snap_counterField)) { return false; }
			if (!CompareBaseTypes(this.sched_owner_idField, that.sched_owner_idField)) { return false; }
			if (!CompareBaseTypes(this.sched_owner_nameField, that.sched_owner_nameField)) { return false; }
			if (!CompareBaseTypes(this.last_config_change_timeField, that.last_config_change_timeField)) { return false; }
			if (!CompareBaseTypes(this.currently_replicating_snapcoll_nameField, that.currently_replicating_snapcoll_nameField)) { return false; }
			// The two list fields are the only ones passed to CompareListType. Every other field,
			// the enums and nullables included, goes through CompareBaseTypes.
			if (!CompareListType(this.vol_status_listField, that.vol_status_listField)) { return false; }
			if (!CompareListType(this.sync_repl_vol_status_listField, that.sync_repl_vol_status_listField)) { return false; }
			if (!CompareBaseTypes(this.use_downstream_for_DRField, that.use_downstream_for_DRField)) { return false; }
			// Reached only after all 41 comparisons passed. A field that is not compared above has
			// no effect on equality.
			return true;
        }

        /// <summary>
        /// The hash reads the backing fields directly, not the properties. Like Equals, it never
        /// checks IsPopulated and never throws MissingFieldException, so a partly loaded record
        /// still hashes.
        /// </summary>
        public override int GetHashCode() {
			// The hash takes the 41 fields in the same order as the fields and the Order values
			// 0 to 40. A field added to the class must be added here, in Equals, in appendFields
			// and in the constructor, or equal records may stop agreeing with their hashes.
			return new { this.idField, this.nameField, this.descriptionField, this.volcoll_or_prottmpl_typeField, this.volcoll_or_prottmpl_idField,
				this.periodField, this.period_unitField, this.at_timeField, this.until_timeField, this.daysField,
				this.num_retainField, this.downstream_partnerField, this.downstream_partner_nameField, this.downstream_partner_idField, this.upstream_partner_nameField,
				this.upstream_partner_idField, this.replicate_everyField, this.num_retain_replicaField, this.repl_alert_thresField, this.snap_verifyField,
				this.skip_db_consistency_checkField, this.disable_appsyncField, this.schedule_typeField, this.activeField, this.creation_timeField,
				this.last_modifiedField, this.last_mod_sched_timeField, this.last_replicated_snapcoll_nameField, this.last_replicated_snapcoll_idField, this.last_replicated_at_timeField,
				this.last_snap_timeField, this.next_snap_timeField, this.next_repl_snap_timeField, this.snap_counterField, this.sched_owner_idField,
				this.sched_owner_nameField, this.last_config_change_timeField, this.currently_replicating_snapcoll_nameField, vol_status_listField = ListCountHash(this.vol_status_listField), sync_repl_vol_status_listField = ListCountHash(this.sync_repl_vol_status_listField),
				this.use_downstream_for_DRField }.GetHashCode();
        }

        /// <summary>
        /// Builds the text from appendFields with StringConstants.STR_COMMA between fields. Only
        /// the fields IsPopulated reports appear, so a record with none populated yields an empty
        /// string.
        /// </summary>
        public override string ToString() {
			System.Text.StringBuilder text = new System.Text.StringBuilder();
			// appendFields returns the same builder it was given, so its return value is not
			// needed here.
			appendFields(text, StringConstants.STR_COMMA);
			return text.ToString();
        }

        /// <summary>
        /// For each populated field, in Order sequence, appends the field's name string, STR_equal,
        /// the value and the separator. It reads backing fields, so no getter can throw. Example:
        /// with only id and name populated, id holding a1 and name null, the buffer receives id,
        /// STR_equal, a1, the separator, name, STR_equal, STR_null and one more separator. The text
        /// ends with a separator unless use_downstream_for_DR is populated.
        /// </summary>
        private System.Text.StringBuilder appendFields(System.Text.StringBuilder buffer, string FieldSeparator) {
			if (IsPopulated(ID)) {
				buffer.Append(ID).Append(StringConstants.STR_equal);
				// A null string prints as STR_null. The explicit test is needed because calling
				// ToString on a null reference would throw NullReferenceException.
				buffer.Append(this.idField != null ? this.idField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(NAME)) {
				buffer.Append(NAME).Append(StringConstants.STR_equal);
				buffer.Append(this.nameField != null ? this.nameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(DESCRIPTION)) {
				buffer.Append(DESCRIPTION).Append(StringConstants.STR_equal);
				buffer.Append(this.descriptionField != null ? this.descriptionField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VOLCOLL_OR_PROTTMPL_TYPE)) {
				buffer.Append(VOLCOLL_OR_PROTTMPL_TYPE).Append(StringConstants.STR_equal);
				// For nullable fields, HasValue picks STR_null for a missing value, so an absent
				// enum, number or bool reads the same way as a null string.
				buffer.Append(this.volcoll_or_prottmpl_typeField.HasValue ? this.volcoll_or_prottmpl_typeField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VOLCOLL_OR_PROTTMPL_ID)) {
				buffer.Append(VOLCOLL_OR_PROTTMPL_ID).Append(StringConstants.STR_equal);
				buffer.Append(this.volcoll_or_prottmpl_idField != null ? this.volcoll_or_prottmpl_idField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(PERIOD)) {
				buffer.Append(PERIOD).Append(StringConstants.STR_equal);
				// A present long prints as its decimal digits, so a period of 15 appends 15 after
				// the label and STR_equal.
				buffer.Append(this.periodField.HasValue ? this.periodField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(PERIOD_UNIT)) {
				buffer.Append(PERIOD_UNIT).Append(StringConstants.STR_equal);
				buffer.Append(this.period_unitField.HasValue ? this.period_unitField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(AT_TIME)) {
				buffer.Append(AT_TIME).Append(StringConstants.STR_equal);
				buffer.Append(this.at_timeField.HasValue ? this.at_timeField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(UNTIL_TIME)) {
				buffer.Append(UNTIL_TIME).Append(StringConstants.STR_equal);
				buffer.Append(this.until_timeField.HasValue ? this.until_timeField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(DAYS)) {
				buffer.Append(DAYS).Append(StringConstants.STR_equal);
				buffer.Append(this.daysField != null ? this.daysField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(NUM_RETAIN)) {
				buffer.Append(NUM_RETAIN).Append(StringConstants.STR_equal);
				buffer.Append(this.num_retainField.HasValue ? this.num_retainField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(DOWNSTREAM_PARTNER)) {
				buffer.Append(DOWNSTREAM_PARTNER).Append(StringConstants.STR_equal);
				buffer.Append(this.downstream_partnerField != null ? this.downstream_partnerField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(DOWNSTREAM_PARTNER_NAME)) {
				buffer.Append(DOWNSTREAM_PARTNER_NAME).Append(StringConstants.STR_equal);
				buffer.Append(this.downstream_partner_nameField != null ? this.downstream_partner_nameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(DOWNSTREAM_PARTNER_ID)) {
				buffer.Append(DOWNSTREAM_PARTNER_ID).Append(StringConstants.STR_equal);
				buffer.Append(this.downstream_partner_idField != null ? this.downstream_partner_idField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(UPSTREAM_PARTNER_NAME)) {
				buffer.Append(UPSTREAM_PARTNER_NAME).Append(StringConstants.STR_equal);
				buffer.Append(this.upstream_partner_nameField != null ? this.upstream_partner_nameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(UPSTREAM_PARTNER_ID)) {
				buffer.Append(UPSTREAM_PARTNER_ID).Append(StringConstants.STR_equal);
				buffer.Append(this.upstream_partner_idField != null ? this.upstream_partner_idField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(REPLICATE_EVERY)) {
				buffer.Append(REPLICATE_EVERY).Append(StringConstants.STR_equal);
				buffer.Append(this.replicate_everyField.HasValue ? this.replicate_everyField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(NUM_RETAIN_REPLICA)) {
				buffer.Append(NUM_RETAIN_REPLICA).Append(StringConstants.STR_equal);
				buffer.Append(this.num_retain_replicaField.HasValue ? this.num_retain_replicaField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(REPL_ALERT_THRES)) {
				buffer.Append(REPL_ALERT_THRES).Append(StringConstants.STR_equal);
				buffer.Append(this.repl_alert_thresField.HasValue ? this.repl_alert_thresField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SNAP_VERIFY)) {
				buffer.Append(SNAP_VERIFY).Append(StringConstants.STR_equal);
				// A present bool prints as True or False, capitalised by Boolean.ToString, unlike
				// the lowercase true and false that XmlSerializer writes.
				buffer.Append(this.snap_verifyField.HasValue ? this.snap_verifyField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SKIP_DB_CONSISTENCY_CHECK)) {
				buffer.Append(SKIP_DB_CONSISTENCY_CHECK).Append(StringConstants.STR_equal);
				buffer.Append(this.skip_db_consistency_checkField.HasValue ? this.skip_db_consistency_checkField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(DISABLE_APPSYNC)) {
				buffer.Append(DISABLE_APPSYNC).Append(StringConstants.STR_equal);
				buffer.Append(this.disable_appsyncField.HasValue ? this.disable_appsyncField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SCHEDULE_TYPE)) {
				buffer.Append(SCHEDULE_TYPE).Append(StringConstants.STR_equal);
				buffer.Append(this.schedule_typeField.HasValue ? this.schedule_typeField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(ACTIVE)) {
				buffer.Append(ACTIVE).Append(StringConstants.STR_equal);
				buffer.Append(this.activeField.HasValue ? this.activeField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(CREATION_TIME)) {
				buffer.Append(CREATION_TIME).Append(StringConstants.STR_equal);
				buffer.Append(this.creation_timeField.HasValue ? this.creation_timeField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(LAST_MODIFIED)) {
				buffer.Append(LAST_MODIFIED).Append(StringConstants.STR_equal);
				buffer.Append(this.last_modifiedField.HasValue ? this.last_modifiedField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(LAST_MOD_SCHED_TIME)) {
				buffer.Append(LAST_MOD_SCHED_TIME).Append(StringConstants.STR_equal);
				buffer.Append(this.last_mod_sched_timeField.HasValue ? this.last_mod_sched_timeField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(LAST_REPLICATED_SNAPCOLL_NAME)) {
				buffer.Append(LAST_REPLICATED_SNAPCOLL_NAME).Append(StringConstants.STR_equal);
				buffer.Append(this.last_replicated_snapcoll_nameField != null ? this.last_replicated_snapcoll_nameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(LAST_REPLICATED_SNAPCOLL_ID)) {
				buffer.Append(LAST_REPLICATED_SNAPCOLL_ID).Append(StringConstants.STR_equal);
				buffer.Append(this.last_replicated_snapcoll_idField != null ? this.last_replicated_snapcoll_idField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(LAST_REPLICATED_AT_TIME)) {
				buffer.Append(LAST_REPLICATED_AT_TIME).Append(StringConstants.STR_equal);
				buffer.Append(this.last_replicated_at_timeField.HasValue ? this.last_replicated_at_timeField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(LAST_SNAP_TIME)) {
				buffer.Append(LAST_SNAP_TIME).Append(StringConstants.STR_equal);
				buffer.Append(this.last_snap_timeField.HasValue ? this.last_snap_timeField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(NEXT_SNAP_TIME)) {
				buffer.Append(NEXT_SNAP_TIME).Append(StringConstants.STR_equal);
				buffer.Append(this.next_snap_timeField.HasValue ? this.next_snap_timeField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(NEXT_REPL_SNAP_TIME)) {
				buffer.Append(NEXT_REPL_SNAP_TIME).Append(StringConstants.STR_equal);
				buffer.Append(this.next_repl_snap_timeField.HasValue ? this.next_repl_snap_timeField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SNAP_COUNTER)) {
				buffer.Append(SNAP_COUNTER).Append(StringConstants.STR_equal);
				buffer.Append(this.snap_counterField.HasValue ? this.snap_counterField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SCHED_OWNER_ID)) {
				buffer.Append(SCHED_OWNER_ID).Append(StringConstants.STR_equal);
				buffer.Append(this.sched_owner_idField != null ? this.sched_owner_idField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SCHED_OWNER_NAME)) {
				buffer.Append(SCHED_OWNER_NAME).Append(StringConstants.STR_equal);
				buffer.Append(this.sched_owner_nameField != null ? this.sched_owner_nameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(LAST_CONFIG_CHANGE_TIME)) {
				buffer.Append(LAST_CONFIG_CHANGE_TIME).Append(StringConstants.STR_equal);
				buffer.Append(this.last_config_change_timeField.HasValue ? this.last_config_change_timeField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(CURRENTLY_REPLICATING_SNAPCOLL_NAME)) {
				buffer.Append(CURRENTLY_REPLICATING_SNAPCOLL_NAME).Append(StringConstants.STR_equal);
				buffer.Append(this.currently_replicating_snapcoll_nameField != null ? this.currently_replicating_snapcoll_nameField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(VOL_STATUS_LIST)) {
				buffer.Append(VOL_STATUS_LIST).Append(StringConstants.STR_equal);
				// List<T> does not override ToString, so a populated list prints as its type name
				// rather than its items. An empty list and a full one produce the same text here.
				buffer.Append(this.vol_status_listField != null ? this.vol_status_listField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SYNC_REPL_VOL_STATUS_LIST)) {
				buffer.Append(SYNC_REPL_VOL_STATUS_LIST).Append(StringConstants.STR_equal);
				buffer.Append(this.sync_repl_vol_status_listField != null ? this.sync_repl_vol_status_listField.ToString() : StringConstants.STR_null);
				buffer.Append(FieldSeparator);
			}
			// The last block appends no separator, so the text ends with this value when the field
			// is populated. Every earlier field is followed by the separator.
			if (IsPopulated(USE_DOWNSTREAM_FOR_DR)) {
				buffer.Append(USE_DOWNSTREAM_FOR_DR).Append(StringConstants.STR_equal);
				buffer.Append(this.use_downstream_for_DRField.HasValue ? this.use_downstream_for_DRField.ToString() : StringConstants.STR_null);
			}
			// Returning the buffer lets a caller chain further appends on it.
			return buffer;
        }
        
        /// <summary>
        /// Each name string equals the ElementName of its property and serves three roles: the key
        /// passed to IsPopulated, the MissingFieldException message, and the label appendFields
        /// prints. They are static readonly rather than const, so other assemblies read the value
        /// at run time instead of compiling it in.
        /// </summary>
        public static readonly string ID = "id" ;
        
        public static readonly string NAME = "name" ;
        
        public static readonly string DESCRIPTION = "description" ;
        
        public static readonly string VOLCOLL_OR_PROTTMPL_TYPE = "volcoll_or_prottmpl_type" ;
        
        public static readonly string VOLCOLL_OR_PROTTMPL_ID = "volcoll_or_prottmpl_id" ;
        
        public static readonly string PERIOD = "period" ;
        
        public static readonly string PERIOD_UNIT = "period_unit" ;
        
        public static readonly string AT_TIME = "at_time" ;
        
        public static readonly string UNTIL_TIME = "until_time" ;
        
        public static readonly string DAYS = "days" ;
        
        public static readonly string NUM_RETAIN = "num_retain" ;
        
        public static readonly string DOWNSTREAM_PARTNER = "downstream_partner" ;
        
        public static readonly string DOWNSTREAM_PARTNER_NAME = "downstream_partner_name" ;
        
        public static readonly string DOWNSTREAM_PARTNER_ID = "downstream_partner_id" ;
        
        public static readonly string UPSTREAM_PARTNER_NAME = "upstream_partner_name" ;
        
        public static readonly string UPSTREAM_PARTNER_ID = "upstream_partner_id" ;
        
        public static readonly string REPLICATE_EVERY = "replicate_every" ;
        
        public static readonly string NUM_RETAIN_REPLICA = "num_retain_replica" ;
        
        public static readonly string REPL_ALERT_THRES = "repl_alert_thres" ;
        
        public static readonly string SNAP_VERIFY = "snap_verify" ;
        
        public static readonly string SKIP_DB_CONSISTENCY_CHECK = "skip_db_consistency_check" ;
        
        public static readonly string DISABLE_APPSYNC = "disable_appsync" ;
        
        public static readonly string SCHEDULE_TYPE = "schedule_type" ;
        
        public static readonly string ACTIVE = "active" ;
        
        public static readonly string CREATION_TIME = "creation_time" ;
        
        public static readonly string LAST_MODIFIED = "last_modified" ;
        
        public static readonly string LAST_MOD_SCHED_TIME = "last_mod_sched_time" ;
        
        public static readonly string LAST_REPLICATED_SNAPCOLL_NAME = "last_replicated_snapcoll_name" ;
        
        public static readonly string LAST_REPLICATED_SNAPCOLL_ID = "last_replicated_snapcoll_id" ;
        
        public static readonly string LAST_REPLICATED_AT_TIME = "last_replicated_at_time" ;
        
        public static readonly string LAST_SNAP_TIME = "last_snap_time" ;
        
        public static readonly string NEXT_SNAP_TIME = "next_snap_time" ;
        
        public static readonly string NEXT_REPL_SNAP_TIME = "next_repl_snap_time" ;
        
        public static readonly string SNAP_COUNTER = "snap_counter" ;
        
        public static readonly string SCHED_OWNER_ID = "sched_owner_id" ;
        
        public static readonly string SCHED_OWNER_NAME = "sched_owner_name" ;
        
        public static readonly string LAST_CONFIG_CHANGE_TIME = "last_config_change_time" ;
        
        public static readonly string CURRENTLY_REPLICATING_SNAPCOLL_NAME = "currently_replicating_snapcoll_name" ;
        
        /// <summary>
        /// The same string names each flattened list item element and keys the populated state of
        /// the whole list.
        /// </summary>
        public static readonly string VOL_STATUS_LIST = "vol_status_list" ;
        
        public static readonly string SYNC_REPL_VOL_STATUS_LIST = "sync_repl_vol_status_list" ;
        
        /// <summary>
        /// Keeps the upper-case DR of the element name. The getter, setter and appendFields all use
        /// this string, so changing its case would make it differ from the ElementName on
        /// UseDownstreamForDr.
        /// </summary>
        public static readonly string USE_DOWNSTREAM_FOR_DR = "use_downstream_for_DR" ;
    }
}
