/*
 * Holds one schedule record as 21 nullable backing fields, each paired with a key constant, an XML
 * element name and a guarded property. Reads go through the inherited IsPopulated check and throw
 * MissingFieldException naming the key when the key is not reported as populated. Writes go
 * through the inherited IsImmutable check and throw ImmutableObjectException once it reports true.
 * The full constructor, Equals, GetHashCode and appendFields skip those guards and work on the
 * backing fields directly, so they run on partly filled records. ToString lists only the keys that
 * IsPopulated accepts, each as key, equals marker and value.
 */
using System;
using System.Xml.Serialization;
using System.Text;
using PelreRix.WS.V1;
using RestSharp;
using RestSharp.Serializers;
using RestSharp.Deserializers;
using System.Xml;
using System.Linq;
using System.Xml.Schema;



namespace PelreRix.WS.V1
{
    /// <summary>
    /// Runtime serialization works on the fields, while XmlSerializer takes element names and order
    /// from the attributes on each property.
    /// </summary>
    [System.SerializableAttribute()]
    public class NsSchedule : GroupMgmtObject
    {
        /// <summary>
        /// Each constant's text matches the ElementName of its property and is the key handed to
        /// IsPopulated and MissingFieldException. The attributes repeat the literal rather than use
        /// the constant, so changing one does not change the other.
        /// </summary>
        public static readonly string ID = "id";

        /// <summary>
        /// SCHEDULE_ID is a separate key from ID and is checked on its own, so either can be
        /// populated while the other is not.
        /// </summary>
        public static  readonly string SCHEDULE_ID = "schedule_id";

        public static  readonly string NAME = "name";

        /// <summary>
        /// NAME and SCHEDULE_NAME are likewise independent keys with their own fields and checks.
        /// </summary>
        public static  readonly string SCHEDULE_NAME = "schedule_name";

        public static  readonly string PERIOD = "period";

        public static  readonly string PERIOD_UNIT = "period_unit";

        public static  readonly string AT_TIME = "at_time";

        public static  readonly string UNTIL_TIME = "until_time";

        public static  readonly string DAYS = "days";

        public static  readonly string NUM_RETAIN = "num_retain";

        /// <summary>
        /// The three downstream partner keys each guard their own field, and nothing here keeps
        /// them in step.
        /// </summary>
        public static  readonly string DOWNSTREAM_PARTNER = "downstream_partner";

        public static  readonly string DOWNSTREAM_PARTNER_ID = "downstream_partner_id";

        public static  readonly string DOWNSTREAM_PARTNER_NAME = "downstream_partner_name";

        public static  readonly string REPLICATE_EVERY = "replicate_every";

        public static  readonly string NUM_RETAIN_REPLICA = "num_retain_replica";

        public static  readonly string REPL_ALERT_THRES = "repl_alert_thres";

        public static  readonly string SNAP_VERIFY = "snap_verify";

        public static  readonly string SKIP_DB_CONSISTENCY_CHECK = "skip_db_consistency_check";

        public static  readonly string DISABLE_APPSYNC = "disable_appsync";

        public static  readonly string SCHEDULE_TYPE = "schedule_type";

        /// <summary>
        /// ACTIVE is the last key, and appendFields treats it differently from the other 20.
        /// </summary>
        public static  readonly string ACTIVE = "active";

        /// <summary>
        /// The backing fields are protected, so a subclass can read and write them without the
        /// populated and immutable checks that the properties apply.
        /// </summary>
        protected string idField;

        protected string schedule_idField;

        protected string nameField;

        protected string schedule_nameField;

        /// <summary>
        /// Numeric fields are Nullable&lt;long&gt;, so null stays distinct from 0 in the getter, in
        /// Equals and in appendFields, where null prints as STR_null.
        /// </summary>
        protected System.Nullable<long> periodField;

        /// <summary>
        /// Enum fields (this one and schedule_typeField) are nullable as well. A set value prints
        /// through the enum's ToString, which gives the member name for a defined value and the
        /// number otherwise.
        /// </summary>
        protected System.Nullable<NsPeriodUnit> period_unitField;

        protected System.Nullable<long> at_timeField;

        protected System.Nullable<long> until_timeField;

        /// <summary>
        /// Kept as a plain string with no parsing anywhere in this class.
        /// </summary>
        protected string daysField;

        protected System.Nullable<long> num_retainField;

        protected string downstream_partnerField;

        protected string downstream_partner_idField;

        protected string downstream_partner_nameField;

        protected System.Nullable<long> replicate_everyField;

        protected System.Nullable<long> num_retain_replicaField;

        protected System.Nullable<long> repl_alert_thresField;

        /// <summary>
        /// Flag fields are Nullable&lt;bool&gt; and take three states: true, false or null.
        /// </summary>
        protected System.Nullable<bool> snap_verifyField;

        protected System.Nullable<bool> skip_db_consistency_checkField;

        protected System.Nullable<bool> disable_appsyncField;

        protected System.Nullable<NsScheduleType> schedule_typeField;

        protected System.Nullable<bool> activeField;

        /// <summary>
        /// Leaves every field at null. XmlSerializer needs a public parameterless constructor so it
        /// can create the object before it assigns elements through the setters.
        /// </summary>
        public NsSchedule()
        {
        }
          
        /// <summary>
        /// The parameter names shadow the fields, which is why each assignment goes through this.
        /// Arguments are copied straight into the fields without the IsImmutable check that the
        /// setters make, and nothing is recorded here for IsPopulated. Whether the getters later
        /// return these values therefore rests on the inherited logic.
        /// </summary>
        public NsSchedule(System.String idField, System.String schedule_idField, System.String nameField, System.String schedule_nameField, System.Nullable<System.Int64> periodField, System.Nullable<NsPeriodUnit> period_unitField, System.Nullable<System.Int64> at_timeField, System.Nullable<System.Int64> until_timeField, System.String daysField, System.Nullable<System.Int64> num_retainField, System.String downstream_partnerField, System.String downstream_partner_idField, System.String downstream_partner_nameField, System.Nullable<System.Int64> replicate_everyField, System.Nullable<System.Int64> num_retain_replicaField, System.Nullable<System.Int64> repl_alert_thresField, System.Nullable<System.Boolean> snap_verifyField, System.Nullable<System.Boolean> skip_db_consistency_checkField, System.Nullable<System.Boolean> disable_appsyncField, System.Nullable<NsScheduleType> schedule_typeField, System.Nullable<System.Boolean> activeField)
        {
            this.idField = idField;
            this.schedule_idField = schedule_idField;
            this.nameField = nameField;
            this.schedule_nameField = schedule_nameField;
            this.periodField = periodField;
            this.period_unitField = period_unitField;
            this.at_timeField = at_timeField;
            this.until_timeField = until_timeField;
            this.daysField = daysField;
            this.num_retainField = num_retainField;
            this.downstream_partnerField = downstream_partnerField;
            this.downstream_partner_idField = downstream_partner_idField;
            this.downstream_partner_nameField = downstream_partner_nameField;
            this.replicate_everyField = replicate_everyField;
            this.num_retain_replicaField = num_retain_replicaField;
            this.repl_alert_thresField = repl_alert_thresField;
            this.snap_verifyField = snap_verifyField;
            this.skip_db_consistency_checkField = skip_db_consistency_checkField;
            this.disable_appsyncField = disable_appsyncField;
            this.schedule_typeField = schedule_typeField;
            this.activeField = activeField;           
        }
        
        /// <summary>
        /// Every property follows this shape. XmlElement fixes the element name and position, and
        /// IsNullable=true makes XmlSerializer write a null value as an empty element marked
        /// xsi:nil instead of leaving it out. The getter rejects unpopulated keys, and the setter
        /// rejects writes once the object is immutable.
        /// </summary>
        [XmlElement(ElementName = "id", IsNullable = true, Order = 0)]
        public string Id
        {
            get
            {               
                // The key is checked, not the value. A populated key whose field holds null
                // returns null, while an unpopulated key throws even when its field holds a value.
                if (!IsPopulated(ID))
                {
                    // The key text, here "id", becomes the exception message, which tells the
                    // caller which field was missing.
                    throw new MissingFieldException(ID);
                }

                return this.idField;
            }
            set
            {
                // The message uses typeof(NsSchedule).Name, so an instance of a subclass still
                // reports NsSchedule.
                if(IsImmutable())
                    throw new ImmutableObjectException(typeof(NsSchedule).Name);
                // Only the field changes. Nothing here marks ID as populated, so a later Id read
                // still passes or fails on IsPopulated alone.
                this.idField = value;
            }
        }

        /// <summary>
        /// Order 1 puts schedule_id right after id. The Order values 0 to 20 follow the declaration
        /// order of the constants and fields, and appendFields walks them in that same order.
        /// </summary>
        [XmlElement(ElementName = "schedule_id", IsNullable = true, Order = 1)]
        public string ScheduleId
        {
            get
            {               
                if (!IsPopulated(SCHEDULE_ID))
                {
                    throw new MissingFieldException(SCHEDULE_ID);
                }

                return this.schedule_idField;
            }
            set
            {
                if(IsImmutable())
                    throw new ImmutableObjectException(typeof(NsSchedule).Name);
                this.schedule_idField = value;
            }
        }

        /// <summary>
        /// Same guarded pattern as Id, keyed by NAME. A failed read throws with "name" as the
        /// message, so the key constant and the XML name agree.
        /// </summary>
        [XmlElement(ElementName = "name", IsNullable = true, Order = 2)]
        public string Name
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
                if(IsImmutable())
                    throw new ImmutableObjectException(typeof(NsSchedule).Name);
                this.nameField = value;
            }
        }

        /// <summary>
        /// Keyed by SCHEDULE_NAME and independent of Name, so reading one never checks the other.
        /// </summary>
        [XmlElement(ElementName = "schedule_name", IsNullable = true, Order = 3)]
        public string ScheduleName
        {
            get
            {               
                if (!IsPopulated(SCHEDULE_NAME))
                {
                    throw new MissingFieldException(SCHEDULE_NAME);
                }

                return this.schedule_nameField;
            }
            set
            {
                if(IsImmutable())
                    throw new ImmutableObjectException(typeof(NsSchedule).Name);
                this.schedule_nameField = value;
            }
        }

        /// <summary>
        /// Returns Nullable&lt;long&gt;. Callers must still handle null after the populated check
        /// passes, because the guard tests the key and not HasValue.
        /// </summary>
        [XmlElement(ElementName = "period", IsNullable = true, Order = 4)]
        public System.Nullable<System.Int64> Period
        {
            get
            {               
                if (!IsPopulated(PERIOD))
                {
                    throw new MissingFieldException(PERIOD);
                }

                return this.periodField;
            }
            set
            {
                // The same immutability guard as every setter, applied before the nullable value
                // is stored.
                if(IsImmutable())
                    throw new ImmutableObjectException(typeof(NsSchedule).Name);
                this.periodField = value;
            }
        }

        /// <summary>
        /// Nullable NsPeriodUnit. XmlSerializer writes a set value by its enum member name, or by
        /// its XmlEnum name if the enum declares one.
        /// </summary>
        [XmlElement(ElementName = "period_unit", IsNullable = true, Order = 5)]
        public System.Nullable<NsPeriodUnit> PeriodUnit
        {
            get
            {               
                if (!IsPopulated(PERIOD_UNIT))
                {
                    throw new MissingFieldException(PERIOD_UNIT);
                }

                return this.period_unitField;
            }
            set
            {
                if(IsImmutable())
                    throw new ImmutableObjectException(typeof(NsSchedule).Name);
                this.period_unitField = value;
            }
        }

        /// <summary>
        /// Stored as a raw long. The setter applies no range or unit check, so negative values are
        /// accepted too.
        /// </summary>
        [XmlElement(ElementName = "at_time", IsNullable = true, Order = 6)]
        public System.Nullable<System.Int64> AtTime
        {
            get
            {               
                if (!IsPopulated(AT_TIME))
                {
                    throw new MissingFieldException(AT_TIME);
                }

                return this.at_timeField;
            }
            set
            {
                if(IsImmutable())
                    throw new ImmutableObjectException(typeof(NsSchedule).Name);
                this.at_timeField = value;
            }
        }

        /// <summary>
        /// Nothing here relates until_time to at_time. Each is stored, guarded and compared on its
        /// own.
        /// </summary>
        [XmlElement(ElementName = "until_time", IsNullable = true, Order = 7)]
        public System.Nullable<System.Int64> UntilTime
        {
            get
            {               
                if (!IsPopulated(UNTIL_TIME))
                {
                    throw new MissingFieldException(UNTIL_TIME);
                }

                return this.until_timeField;
            }
            set
            {
                if(IsImmutable())
                    throw new ImmutableObjectException(typeof(NsSchedule).Name);
                this.until_timeField = value;
            }
        }

        /// <summary>
        /// Days is a free string. The setter neither parses nor validates it, and Equals compares
        /// it as a whole.
        /// </summary>
        [XmlElement(ElementName = "days", IsNullable = true, Order = 8)]
        public string Days
        {
            get
            {               
                if (!IsPopulated(DAYS))
                {
                    throw new MissingFieldException(DAYS);
                }

                return this.daysField;
            }
            set
            {
                if(IsImmutable())
                    throw new ImmutableObjectException(typeof(NsSchedule).Name);
                this.daysField = value;
            }
        }

        /// <summary>
        /// No lower bound is enforced, so zero or a negative count reaches the field unchanged.
        /// </summary>
        [XmlElement(ElementName = "num_retain", IsNullable = true, Order = 9)]
        public System.Nullable<System.Int64> NumRetain
        {
            get
            {               
                if (!IsPopulated(NUM_RETAIN))
                {
                    throw new MissingFieldException(NUM_RETAIN);
                }

                return this.num_retainField;
            }
            set
            {
                if(IsImmutable())
                    throw new ImmutableObjectException(typeof(NsSchedule).Name);
                this.num_retainField = value;
            }
        }

        /// <summary>
        /// This is the first of three partner properties. Each is guarded by its own key, so one
        /// can be populated while the others throw.
        /// </summary>
        [XmlElement(ElementName = "downstream_partner", IsNullable = true, Order = 10)]
        public string DownstreamPartner
        {
            get
            {               
                if (!IsPopulated(DOWNSTREAM_PARTNER))
                {
                    throw new MissingFieldException(DOWNSTREAM_PARTNER);
                }

                return this.downstream_partnerField;
            }
            set
            {
                if(IsImmutable())
                    throw new ImmutableObjectException(typeof(NsSchedule).Name);
                this.downstream_partnerField = value;
            }
        }

        /// <summary>
        /// This is the partner id key. It is a string like the other two partner fields and is not
        /// checked against them.
        /// </summary>
        [XmlElement(ElementName = "downstream_partner_id", IsNullable = true, Order = 11)]
        public string DownstreamPartnerId
        {
            get
            {               
                if (!IsPopulated(DOWNSTREAM_PARTNER_ID))
                {
                    throw new MissingFieldException(DOWNSTREAM_PARTNER_ID);
                }

                return this.downstream_partner_idField;
            }
            set
            {
                if(IsImmutable())
                    throw new ImmutableObjectException(typeof(NsSchedule).Name);
                this.downstream_partner_idField = value;
            }
        }

        /// <summary>
        /// This is the partner name key, read and written independently of downstream_partner and
        /// downstream_partner_id.
        /// </summary>
        [XmlElement(ElementName = "downstream_partner_name", IsNullable = true, Order = 12)]
        public string DownstreamPartnerName
        {
            get
            {               
                if (!IsPopulated(DOWNSTREAM_PARTNER_NAME))
                {
                    throw new MissingFieldException(DOWNSTREAM_PARTNER_NAME);
                }

                return this.downstream_partner_nameField;
            }
            set
            {
                if(IsImmutable())
                    throw new ImmutableObjectException(typeof(NsSchedule).Name);
                this.downstream_partner_nameField = value;
            }
        }

        /// <summary>
        /// Nullable long like Period. Null and 0 stay distinct through the getter, Equals and
        /// appendFields.
        /// </summary>
        [XmlElement(ElementName = "replicate_every", IsNullable = true, Order = 13)]
        public System.Nullable<System.Int64> ReplicateEvery
        {
            get
            {               
                if (!IsPopulated(REPLICATE_EVERY))
                {
                    throw new MissingFieldException(REPLICATE_EVERY);
                }

                return this.replicate_everyField;
            }
            set
            {
                if(IsImmutable())
                    throw new ImmutableObjectException(typeof(NsSchedule).Name);
                this.replicate_everyField = value;
            }
        }

        /// <summary>
        /// Kept separate from num_retain, with its own key, so the two counts are populated,
        /// compared and printed independently.
        /// </summary>
        [XmlElement(ElementName = "num_retain_replica", IsNullable = true, Order = 14)]
        public System.Nullable<System.Int64> NumRetainReplica
        {
            get
            {               
                if (!IsPopulated(NUM_RETAIN_REPLICA))
                {
                    throw new MissingFieldException(NUM_RETAIN_REPLICA);
                }

                return this.num_retain_replicaField;
            }
            set
            {
                if(IsImmutable())
                    throw new ImmutableObjectException(typeof(NsSchedule).Name);
                this.num_retain_replicaField = value;
            }
        }

        /// <summary>
        /// Nullable long with no bounds check in the setter. Any value, including 0, is stored as
        /// given.
        /// </summary>
        [XmlElement(ElementName = "repl_alert_thres", IsNullable = true, Order = 15)]
        public System.Nullable<System.Int64> ReplAlertThres
        {
            get
            {               
                if (!IsPopulated(REPL_ALERT_THRES))
                {
                    throw new MissingFieldException(REPL_ALERT_THRES);
                }

                return this.repl_alert_thresField;
            }
            set
            {
                if(IsImmutable())
                    throw new ImmutableObjectException(typeof(NsSchedule).Name);
                this.repl_alert_thresField = value;
            }
        }

        /// <summary>
        /// Returns true, false or null. In appendFields a set value prints as True or False through
        /// bool's ToString.
        /// </summary>
        [XmlElement(ElementName = "snap_verify", IsNullable = true, Order = 16)]
        public System.Nullable<System.Boolean> SnapVerify
        {
            get
            {               
                if (!IsPopulated(SNAP_VERIFY))
                {
                    throw new MissingFieldException(SNAP_VERIFY);
                }

                return this.snap_verifyField;
            }
            set
            {
                if(IsImmutable())
                    throw new ImmutableObjectException(typeof(NsSchedule).Name);
                this.snap_verifyField = value;
            }
        }

        /// <summary>
        /// Same three-state flag pattern as SnapVerify, under its own key.
        /// </summary>
        [XmlElement(ElementName = "skip_db_consistency_check", IsNullable = true, Order = 17)]
        public System.Nullable<System.Boolean> SkipDbConsistencyCheck
        {
            get
            {               
                if (!IsPopulated(SKIP_DB_CONSISTENCY_CHECK))
                {
                    throw new MissingFieldException(SKIP_DB_CONSISTENCY_CHECK);
                }

                return this.skip_db_consistency_checkField;
            }
            set
            {
                if(IsImmutable())
                    throw new ImmutableObjectException(typeof(NsSchedule).Name);
                this.skip_db_consistency_checkField = value;
            }
        }

        /// <summary>
        /// Same three-state flag pattern, keyed by DISABLE_APPSYNC.
        /// </summary>
        [XmlElement(ElementName = "disable_appsync", IsNullable = true, Order = 18)]
        public System.Nullable<System.Boolean> DisableAppsync
        {
            get
            {               
                if (!IsPopulated(DISABLE_APPSYNC))
                {
                    throw new MissingFieldException(DISABLE_APPSYNC);
                }

                return this.disable_appsyncField;
            }
            set
            {
                if(IsImmutable())
                    throw new ImmutableObjectException(typeof(NsSchedule).Name);
                this.disable_appsyncField = value;
            }
        }

        /// <summary>
        /// This is the second nullable enum, NsScheduleType. It is handled exactly like PeriodUnit
        /// in the getter, Equals and appendFields.
        /// </summary>
        [XmlElement(ElementName = "schedule_type", IsNullable = true, Order = 19)]
        public System.Nullable<NsScheduleType> ScheduleType
        {
            get
            {               
                if (!IsPopulated(SCHEDULE_TYPE))
                {
                    throw new MissingFieldException(SCHEDULE_TYPE);
                }

                return this.schedule_typeField;
            }
            set
            {
                if(IsImmutable())
                    throw new ImmutableObjectException(typeof(NsSchedule).Name);
                this.schedule_typeField = value;
            }
        }

        /// <summary>
        /// This is the last element, at Order 20. In appendFields it is also the only key printed
        /// without a trailing separator.
        /// </summary>
        [XmlElement(ElementName = "active", IsNullable = true, Order = 20)]
        public System.Nullable<System.Boolean> Active
        {
            get
            {               
                if (!IsPopulated(ACTIVE))
                {
                    throw new MissingFieldException(ACTIVE);
                }

                return this.activeField;
            }
            set
            {
                // The same guard as every setter. On an immutable object even a write of the
                // current value throws.
                if(IsImmutable())
                    throw new ImmutableObjectException(typeof(NsSchedule).Name);
                this.activeField = value;
            }
        }
        
        /// <summary>
        /// Equals compares the backing fields, not the public getters, so a record with any of the
        /// 21 fields unset does not make the comparison throw.
        /// </summary>
        public override bool Equals(object thatobject)
        {
            // A null argument is unequal. The receiver cannot be null inside an instance method,
            // so no further null check is needed.
            if (thatobject == null)
            {
                return false;
            }

            // The runtime types must match exactly. A subclass instance never equals a plain
            // NsSchedule even when every field matches, and this check gives the same answer
            // whichever side Equals is called on.
            if (this.GetType() != thatobject.GetType())
            {
                return false;
            }

            // The checks run in declaration order and return at the first mismatch.
            NsSchedule that = (NsSchedule)thatobject;	
            
            
            // CompareBaseTypes is inherited and decides equality for each pair of fields,
            // including pairs where one or both are null.
            if(!CompareBaseTypes(this.idField, that.idField)) 
            {
                return false;
            }
            
            if(!CompareBaseTypes(this.schedule_idField, that.schedule_idField)) 
            {
                return false;
            }
            
            if(!CompareBaseTypes(this.nameField, that.nameField)) 
            {
                return false;
            }
            
            if(!CompareBaseTypes(this.schedule_nameField, that.schedule_nameField)) 
            {
                return false;
            }
            
            // From here on, several pairs are Nullable<long>, nullable enums or Nullable<bool>.
            // They go through the same CompareBaseTypes call as the strings.
            if(!CompareBaseTypes(this.periodField, that.periodField)) 
            {
                return false;
            }
            
            if(!CompareBaseTypes(this.period_unitField, that.period_unitField)) 
            {
                return false;
            }
            
            if(!CompareBaseTypes(this.at_timeField, that.at_timeField)) 
            {
                return false;
            }
            
            if(!CompareBaseTypes(this.until_timeField, that.until_timeField)) 
            {
                return false;
            }
            
            if(!CompareBaseTypes(this.daysField, that.daysField)) 
            {
                return false;
            }
            
            if(!CompareBaseTypes(this.num_retainField, that.num_retainField)) 
            {
                return false;
            }
            
            if(!CompareBaseTypes(this.downstream_partnerField, that.downstream_partnerField)) 
            {
                return false;
            }
            
            if(!CompareBaseTypes(this.downstream_partner_idField, that.downstream_partner_idField)) 
            {
                return false;
            }
            
            if(!CompareBaseTypes(this.downstream_partner_nameField, that.downstream_partner_nameField)) 
            {
                return false;
            }
            
            if(!CompareBaseTypes(this.replicate_everyField, that.replicate_everyField)) 
            {
                return false;
            }
            
            if(!CompareBaseTypes(this.num_retain_replicaField, that.num_retain_replicaField)) 
            {
                return false;
            }
            
            if(!CompareBaseTypes(this.repl_alert_thresField, that.repl_alert_thresField)) 
            {
                return false;
            }
            
            if(!CompareBaseTypes(this.snap_verifyField, that.snap_verifyField)) 
            {
                return false;
            }
            
            if(!CompareBaseTypes(this.skip_db_consistency_checkField, that.skip_db_consistency_checkField)) 
            {
                return false;
            }
            
            if(!CompareBaseTypes(this.disable_appsyncField, that.disable_appsyncField)) 
            {
                return false;
            }
            
            if(!CompareBaseTypes(this.schedule_typeField, that.schedule_typeField)) 
            {
                return false;
            }
            
            // active is compared last, so a record that differs only in this flag still runs all
            // 20 earlier comparisons.
            if(!CompareBaseTypes(this.activeField, that.activeField)) 
            {
                return false;
            }
            
            // Reached only when all 21 pairs matched.
            return true;
        }

        /// <summary>
        /// The hash is built from the backing fields and not from the getters, so it never throws
        /// for unset fields. The hash changes whenever any field changes. A record must not be
        /// mutated while it is a key in a hash-based collection.
        /// </summary>
        public override int GetHashCode()
		{
			// The anonymous type combines the 21 field values in this order using each type's
			// default equality comparer, which accepts null members. Two records with equal field
			// values therefore produce the same hash.
			return (new {this.idField, this.schedule_idField, this.nameField, this.schedule_nameField, this.periodField, this.period_unitField, this.at_timeField, this.until_timeField, this.daysField, this.num_retainField, this.downstream_partnerField, this.downstream_partner_idField, this.downstream_partner_nameField, this.replicate_everyField, this.num_retain_replicaField, this.repl_alert_thresField, this.snap_verifyField, this.skip_db_consistency_checkField, this.disable_appsyncField, this.schedule_typeField, this.activeField}.GetHashCode());
	    }

        public override string ToString()
        {
            // A fresh builder is made on each call, so an object with no populated keys yields an
            // empty string.
            StringBuilder buffer = new StringBuilder();
            // STR_COMMA is the separator written after each populated entry except active.
            appendFields(buffer, StringConstants.STR_COMMA);
            return buffer.ToString();
        }

        /// <summary>
        /// Walks the keys in XML element order. For each key that IsPopulated accepts, it appends
        /// the key, STR_equal, the value text and the separator. Unpopulated keys leave no trace,
        /// while populated keys holding null print STR_null. Example: with only id holding "a" and
        /// period holding 5 populated, the output is id, STR_equal, a, separator, period,
        /// STR_equal, 5, separator.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
        {
           
                 if(IsPopulated(ID))
                {
                  buffer.Append(ID);  
                  buffer.Append(StringConstants.STR_equal);
                  // Reference-typed fields are tested with != null, and ToString on a string
                  // returns its own text.
                  buffer.Append(idField!=null?idField.ToString():StringConstants.STR_null);
                  buffer.Append(FieldSeparator);
                }     
           
                 if(IsPopulated(SCHEDULE_ID))
                {
                  buffer.Append(SCHEDULE_ID);  
                  buffer.Append(StringConstants.STR_equal);
                  buffer.Append(schedule_idField!=null?schedule_idField.ToString():StringConstants.STR_null);
                  buffer.Append(FieldSeparator);
                }     
           
                 if(IsPopulated(NAME))
                {
                  buffer.Append(NAME);  
                  buffer.Append(StringConstants.STR_equal);
                  buffer.Append(nameField!=null?nameField.ToString():StringConstants.STR_null);
                  buffer.Append(FieldSeparator);
                }     
           
                 if(IsPopulated(SCHEDULE_NAME))
                {
                  buffer.Append(SCHEDULE_NAME);  
                  buffer.Append(StringConstants.STR_equal);
                  buffer.Append(schedule_nameField!=null?schedule_nameField.ToString():StringConstants.STR_null);
                  buffer.Append(FieldSeparator);
                }     
           
                 if(IsPopulated(PERIOD))
                {
                  buffer.Append(PERIOD);  
                  buffer.Append(StringConstants.STR_equal);
                  // Nullable fields are tested with HasValue. Nullable<long>.ToString returns an
                  // empty string for null, so STR_null is used instead to keep an explicit marker
                  // after the key.
                  buffer.Append(periodField.HasValue?periodField.ToString():StringConstants.STR_null);
                  buffer.Append(FieldSeparator);
                }     
           
                 if(IsPopulated(PERIOD_UNIT))
                {
                  buffer.Append(PERIOD_UNIT);  
                  buffer.Append(StringConstants.STR_equal);
                  // A set enum value prints as its member name, or as its number if the value is
                  // not a defined member.
                  buffer.Append(period_unitField.HasValue?period_unitField.ToString():StringConstants.STR_null);
                  buffer.Append(FieldSeparator);
                }     
           
                 if(IsPopulated(AT_TIME))
                {
                  buffer.Append(AT_TIME);  
                  buffer.Append(StringConstants.STR_equal);
                  buffer.Append(at_timeField.HasValue?at_timeField.ToString():StringConstants.STR_null);
                  buffer.Append(FieldSeparator);
                }     
           
                 if(IsPopulated(UNTIL_TIME))
                {
                  buffer.Append(UNTIL_TIME);  
                  buffer.Append(StringConstants.STR_equal);
                  buffer.Append(until_timeField.HasValue?until_timeField.ToString():StringConstants.STR_null);
                  buffer.Append(FieldSeparator);
                }     
           
                 if(IsPopulated(DAYS))
                {
                  buffer.Append(DAYS);  
                  buffer.Append(StringConstants.STR_equal);
                  buffer.Append(daysField!=null?daysField.ToString():StringConstants.STR_null);
                  buffer.Append(FieldSeparator);
                }     
           
                 if(IsPopulated(NUM_RETAIN))
                {
                  buffer.Append(NUM_RETAIN);  
                  buffer.Append(StringConstants.STR_equal);
                  buffer.Append(num_retainField.HasValue?num_retainField.ToString():StringConstants.STR_null);
                  buffer.Append(FieldSeparator);
                }     
           
                 if(IsPopulated(DOWNSTREAM_PARTNER))
                {
                  buffer.Append(DOWNSTREAM_PARTNER);  
                  buffer.Append(StringConstants.STR_equal);
                  buffer.Append(downstream_partnerField!=null?downstream_partnerField.ToString():StringConstants.STR_null);
                  buffer.Append(FieldSeparator);
                }     
           
                 if(IsPopulated(DOWNSTREAM_PARTNER_ID))
                {
                  buffer.Append(DOWNSTREAM_PARTNER_ID);  
                  buffer.Append(StringConstants.STR_equal);
                  buffer.Append(downstream_partner_idField!=null?downstream_partner_idField.ToString():StringConstants.STR_null);
                  buffer.Append(FieldSeparator);
                }     
           
                 if(IsPopulated(DOWNSTREAM_PARTNER_NAME))
                {
                  buffer.Append(DOWNSTREAM_PARTNER_NAME);  
                  buffer.Append(StringConstants.STR_equal);
                  buffer.Append(downstream_partner_nameField!=null?downstream_partner_nameField.ToString():StringConstants.STR_null);
                  buffer.Append(FieldSeparator);
                }     
           
                 if(IsPopulated(REPLICATE_EVERY))
                {
                  buffer.Append(REPLICATE_EVERY);  
                  buffer.Append(StringConstants.STR_equal);
                  buffer.Append(replicate_everyField.HasValue?replicate_everyField.ToString():StringConstants.STR_null);
                  buffer.Append(FieldSeparator);
                }     
           
                 if(IsPopulated(NUM_RETAIN_REPLICA))
                {
                  buffer.Append(NUM_RETAIN_REPLICA);  
                  buffer.Append(StringConstants.STR_equal);
                  buffer.Append(num_retain_replicaField.HasValue?num_retain_replicaField.ToString():StringConstants.STR_null);
                  buffer.Append(FieldSeparator);
                }     
           
                 if(IsPopulated(REPL_ALERT_THRES))
                {
                  buffer.Append(REPL_ALERT_THRES);  
                  buffer.Append(StringConstants.STR_equal);
                  buffer.Append(repl_alert_thresField.HasValue?repl_alert_thresField.ToString():StringConstants.STR_null);
                  buffer.Append(FieldSeparator);
                }     
           
                 if(IsPopulated(SNAP_VERIFY))
                {
                  buffer.Append(SNAP_VERIFY);  
                  buffer.Append(StringConstants.STR_equal);
                  // A set flag prints as True or False, the text bool.ToString returns.
                  buffer.Append(snap_verifyField.HasValue?snap_verifyField.ToString():StringConstants.STR_null);
                  buffer.Append(FieldSeparator);
                }     
           
                 if(IsPopulated(SKIP_DB_CONSISTENCY_CHECK))
                {
                  buffer.Append(SKIP_DB_CONSISTENCY_CHECK);  
                  buffer.Append(StringConstants.STR_equal);
                  buffer.Append(skip_db_consistency_checkField.HasValue?skip_db_consistency_checkField.ToString():StringConstants.STR_null);
                  buffer.Append(FieldSeparator);
                }     
           
                 if(IsPopulated(DISABLE_APPSYNC))
                {
                  buffer.Append(DISABLE_APPSYNC);  
                  buffer.Append(StringConstants.STR_equal);
                  buffer.Append(disable_appsyncField.HasValue?disable_appsyncField.ToString():StringConstants.STR_null);
                  buffer.Append(FieldSeparator);
                }     
           
                 if(IsPopulated(SCHEDULE_TYPE))
                {
                  buffer.Append(SCHEDULE_TYPE);  
                  buffer.Append(StringConstants.STR_equal);
                  // The second enum is rendered exactly like period_unit above.
                  buffer.Append(schedule_typeField.HasValue?schedule_typeField.ToString():StringConstants.STR_null);
                  buffer.Append(FieldSeparator);
                }     
           
                 // No separator is written after active. The text therefore ends without one only
                 // when active is populated; otherwise the last entry written keeps its trailing
                 // separator.
                 if(IsPopulated(ACTIVE))
                {
                  buffer.Append(ACTIVE);  
                  buffer.Append(StringConstants.STR_equal);
                  buffer.Append(activeField.HasValue?activeField.ToString():StringConstants.STR_null);
                }     
           
            // Returns the same builder it was given, and ToString reads its contents directly.
            return buffer;
        }

        
        
    }
}
