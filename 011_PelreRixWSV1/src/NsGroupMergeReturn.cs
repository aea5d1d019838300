/*
 * Carries 29 values, 24 lists and 5 strings, as an XML-serializable object built on
 * GroupMgmtObject. Each value lives in a protected field, is named by a string key constant, and
 * is exposed through a property. Each getter throws MissingFieldException unless the base class's
 * IsPopulated reports that key, and each setter throws ImmutableObjectException once IsImmutable
 * is true. XmlElement attributes give element names equal to the keys and Order values 0 to 28,
 * and XmlSerializer reads the values through those guarded getters when writing. Equals and
 * GetHashCode work on the raw fields without consulting keys, while ToString goes through
 * appendFields and lists only populated keys.
 */
using System;
using System.Text;
using System.Xml;

namespace PelreRix.WS.V1
{
    [System.SerializableAttribute()]
    public class NsGroupMergeReturn : GroupMgmtObject
    {
        /// <summary>
        /// Each key constant has three uses: it is the argument to IsPopulated, the argument to
        /// MissingFieldException, and the label appendFields prints. Its text equals the matching
        /// ElementName, so a rename has to touch both the constant and the attribute. They are
        /// static readonly rather than const, so callers read the value from this class at run time
        /// instead of having it copied into them at compile time.
        /// </summary>
        public static readonly String ONLINE_VOLS = "online_vols";
        public static readonly String ONLINE_SNAPS = "online_snaps";
        public static readonly String ACTIVE_PARTNERS = "active_partners";
        public static readonly String DST_NAT_PARTNERS = "dst_nat_partners";
        public static readonly String SRC_THROTTLES = "src_throttles";
        public static readonly String DST_THROTTLES = "dst_throttles";
        public static readonly String REPL_OBJS = "repl_objs";
        public static readonly String NAME_CONFLICTS = "name_conflicts";
        public static readonly String NAME_CONFLICTS_MANUAL_RESOLVE = "name_conflicts_manual_resolve";
        public static readonly String SERIAL_CONFLICTS = "serial_conflicts";
        public static readonly String APP_UUID_CONFLICTS = "app_uuid_conflicts";
        public static readonly String NAME_CONFLICTS_AND_OWNERS = "name_conflicts_and_owners";
        public static readonly String LIMIT_VIOLATIONS = "limit_violations";
        public static readonly String SNAP_RETAIN_LIMIT_VIOLATIONS = "snap_retain_limit_violations";
        public static readonly String NETWORK_ERROR_LIST = "network_error_list";
        public static readonly String AUTO_SWITCHOVER_CONFLICTS = "auto_switchover_conflicts";
        public static readonly String ERROR_LIST = "error_list";
        public static readonly String ALIAS_CONFLICTS = "alias_conflicts";
        public static readonly String ONLINE_FC_INTFS = "online_fc_intfs";
        public static readonly String LUN_CONFLICTS = "lun_conflicts";
        /// <summary>
        /// These four keys and VALIDATION_ERROR_MSG name the only String members; every other key
        /// names a list.
        /// </summary>
        public static readonly String SRC_SID = "src_sid";
        public static readonly String SRC_GROUP_NAME = "src_group_name";
        public static readonly String DST_GROUP_NAME = "dst_group_name";
        public static readonly String DST_GROUP_SWVERSION = "dst_group_swversion";
        public static readonly String HTYPE_NAME_CONFLICTS = "htype_name_conflicts";
        public static readonly String HOST_TYPE_CONFLICTS = "host_type_conflicts";
        /// <summary>
        /// VALIDATION_ERROR and VALIDATION_ERROR_MSG share a prefix but are separate keys, so a
        /// populated check on one says nothing about the other.
        /// </summary>
        public static readonly String VALIDATION_ERROR = "validation_error";
        public static readonly String VALIDATION_ERROR_MSG = "validation_error_msg";
        public static readonly String WARNING_LIST = "warning_list";
        
        /// <summary>
        /// Backing storage for the properties, one per key, in the same order as the keys and the
        /// Order values. They are protected, so a subclass can read or write them directly without
        /// going through the IsPopulated check or the IsImmutable check that the properties apply.
        /// </summary>
        protected System.Collections.Generic.List<string> online_volsField;
        protected System.Collections.Generic.List<NsVolAndSnapName> online_snapsField;
        protected System.Collections.Generic.List<string> active_partnersField;
        protected System.Collections.Generic.List<string> dst_nat_partnersField;
        protected System.Collections.Generic.List<string> src_throttlesField;
        protected System.Collections.Generic.List<string> dst_throttlesField;
        protected System.Collections.Generic.List<NsReplPairListWithObjectType> repl_objsField;
        protected System.Collections.Generic.List<NsObjectNameListWithType> name_conflictsField;
        protected System.Collections.Generic.List<NsObjectNameListWithType> name_conflicts_manual_resolveField;
        protected System.Collections.Generic.List<NsObjectNameListWithType> serial_conflictsField;
        protected System.Collections.Generic.List<NsObjectNameListWithType> app_uuid_conflictsField;
        protected System.Collections.Generic.List<NsObjectOwnerPairWithType> name_conflicts_and_ownersField;
        protected System.Collections.Generic.List<NsObjectLimit> limit_violationsField;
        protected System.Collections.Generic.List<NsSnapRetainLimit> snap_retain_limit_violationsField;
        protected System.Collections.Generic.List<NsErrorWithArguments> network_error_listField;
        protected System.Collections.Generic.List<NsErrorWithArguments> auto_switchover_conflictsField;
        protected System.Collections.Generic.List<NsErrorWithArguments> error_listField;
        protected System.Collections.Generic.List<NsAliasConflictPair> alias_conflictsField;
        protected System.Collections.Generic.List<NsFibreChannelInterfaceFullName> online_fc_intfsField;
        protected System.Collections.Generic.List<NsLunConflictPair> lun_conflictsField;
        /// <summary>
        /// The four String fields begin the scalar run; they stay null until the constructor, a
        /// setter or a subclass assigns them.
        /// </summary>
        protected String src_sidField;
        protected String src_group_nameField;
        protected String dst_group_nameField;
        protected String dst_group_swversionField;
        protected System.Collections.Generic.List<string> htype_name_conflictsField;
        protected System.Collections.Generic.List<NsHostType> host_type_conflictsField;
        protected System.Collections.Generic.List<NsErrorWithArguments> validation_errorField;
        protected String validation_error_msgField;
        protected System.Collections.Generic.List<string> warning_listField;
        
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create instances; this one
        /// leaves every field null.
        /// </summary>
        public NsGroupMergeReturn() { }
        
        /// <summary>
        /// Takes one argument per field, in declaration order, and stores each reference as given.
        /// The lists are not copied, so later changes to a list passed in show through this object.
        /// It neither calls IsImmutable nor passes any key to the base class, so the setters'
        /// checks do not apply here.
        /// </summary>
        public NsGroupMergeReturn(
        System.Collections.Generic.List<string> online_volsField,
        System.Collections.Generic.List<NsVolAndSnapName> online_snapsField,
        System.Collections.Generic.List<string> active_partnersField,
        System.Collections.Generic.List<string> dst_nat_partnersField,
        System.Collections.Generic.List<string> src_throttlesField,
        System.Collections.Generic.List<string> dst_throttlesField,
        System.Collections.Generic.List<NsReplPairListWithObjectType> repl_objsField,
        System.Collections.Generic.List<NsObjectNameListWithType> name_conflictsField,
        System.Collections.Generic.List<NsObjectNameListWithType> name_conflicts_manual_resolveField,
        System.Collections.Generic.List<NsObjectNameListWithType> serial_conflictsField,
        System.Collections.Generic.List<NsObjectNameListWithType> app_uuid_conflictsField,
        System.Collections.Generic.List<NsObjectOwnerPairWithType> name_conflicts_and_ownersField,
        System.Collections.Generic.List<NsObjectLimit> limit_violationsField,
        System.Collections.Generic.List<NsSnapRetainLimit> snap_retain_limit_violationsField,
        System.Collections.Generic.List<NsErrorWithArguments> network_error_listField,
        System.Collections.Generic.List<NsErrorWithArguments> auto_switchover_conflictsField,
        System.Collections.Generic.List<NsErrorWithArguments> error_listField,
        System.Collections.Generic.List<NsAliasConflictPair> alias_conflictsField,
        System.Collections.Generic.List<NsFibreChannelInterfaceFullName> online_fc_intfsField,
        System.Collections.Generic.List<NsLunConflictPair> lun_conflictsField,
        String src_sidField,
        String src_group_nameField,
        String dst_group_nameField,
        String dst_group_swversionField,
        System.Collections.Generic.List<string> htype_name_conflictsField,
        System.Collections.Generic.List<NsHostType> host_type_conflictsField,
        System.Collections.Generic.List<NsErrorWithArguments> validation_errorField,
        String validation_error_msgField,
        System.Collections.Generic.List<string> warning_listField)
        {          
            // The this. prefix is required because each parameter has the same name as its field;
            // without it every line would assign the parameter to itself and leave the field null.
            this.online_volsField=online_volsField;
            this.online_snapsField=online_snapsField;
            this.active_partnersField=active_partnersField;
            this.dst_nat_partnersField=dst_nat_partnersField;
            this.src_throttlesField=src_throttlesField;
            this.dst_throttlesField=dst_throttlesField;
            this.repl_objsField=repl_objsField;
            this.name_conflictsField=name_conflictsField;
            this.name_conflicts_manual_resolveField=name_conflicts_manual_resolveField;
            this.serial_conflictsField=serial_conflictsField;
            this.app_uuid_conflictsField=app_uuid_conflictsField;
            this.name_conflicts_and_ownersField=name_conflicts_and_ownersField;
            this.limit_violationsField=limit_violationsField;
            this.snap_retain_limit_violationsField=snap_retain_limit_violationsField;
            this.network_error_listField=network_error_listField;
            this.auto_switchover_conflictsField=auto_switchover_conflictsField;
            this.error_listField=error_listField;
            this.alias_conflictsField=alias_conflictsField;
            this.online_fc_intfsField=online_fc_intfsField;
            this.lun_conflictsField=lun_conflictsField;
            this.src_sidField=src_sidField;
            this.src_group_nameField=src_group_nameField;
            this.dst_group_nameField=dst_group_nameField;
            this.dst_group_swversionField=dst_group_swversionField;
            this.htype_name_conflictsField=htype_name_conflictsField;
            this.host_type_conflictsField=host_type_conflictsField;
            this.validation_errorField=validation_errorField;
            this.validation_error_msgField=validation_error_msgField;
            this.warning_listField=warning_listField;
        }
        
        /// <summary>
        /// Element online_vols, Order 0, holds a list of strings. Because XmlElement rather than
        /// XmlArray sits on a List&lt;T&gt;, XmlSerializer writes each item as its own online_vols
        /// element with no wrapper. When serializing it reads through this getter, so an instance
        /// whose ONLINE_VOLS key is not populated makes serialization fail rather than skip the
        /// member.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="online_vols", IsNullable=true, Order=0)]
        public System.Collections.Generic.List<string> OnlineVols
        {
            get
            {
                // The test is on the key, not the field: a populated key with a null field returns
                // null, while a non-null field whose key is not reported populated still throws.
                if (!IsPopulated(ONLINE_VOLS)) {
                    throw new MissingFieldException(ONLINE_VOLS);
                }
                return this.online_volsField;
            }
            set
            {
                // The check comes before the assignment, so a throw leaves the previous list in
                // place.
                if (this.IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsGroupMergeReturn).Name);
                }
                // This setter passes no key to anything, so it does not by itself mark ONLINE_VOLS
                // as populated.
                this.online_volsField=value;
            }
        }
        
        /// <summary>
        /// Order 1, a list of NsVolAndSnapName, the first member whose elements are a project type
        /// rather than string. Equals hands it to CompareListType&lt;NsVolAndSnapName&gt;, so
        /// element comparison rests on how that helper treats the type.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="online_snaps", IsNullable=true, Order=1)]
        public System.Collections.Generic.List<NsVolAndSnapName> OnlineSnaps
        {
            get
            {
                if (!IsPopulated(ONLINE_SNAPS)) {
                    throw new MissingFieldException(ONLINE_SNAPS);
                }
                return this.online_snapsField;
            }
            set
            {
                if (this.IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsGroupMergeReturn).Name); 
                }
                this.online_snapsField=value;
            }
        }
        
        /// <summary>
        /// Order 2, a string list guarded by ACTIVE_PARTNERS. The getter returns the stored list
        /// itself, so changes made to the returned list show up in this object; the IsImmutable
        /// check guards only the assignment of a new list.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="active_partners", IsNullable=true, Order=2)]
        public System.Collections.Generic.List<string> ActivePartners
        {
            get
            {
                if (!IsPopulated(ACTIVE_PARTNERS)) {
                    throw new MissingFieldException(ACTIVE_PARTNERS);
                }
                return this.active_partnersField;
            }
            set
            {
                if (this.IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsGroupMergeReturn).Name);
                }
                this.active_partnersField=value;
            }
        }
        
        /// <summary>
        /// Order 3, a string list under DST_NAT_PARTNERS. When the key is populated and the field
        /// is null, appendFields writes the key followed by STR_equal and STR_null; when the key is
        /// not populated, the entry is left out of ToString altogether.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="dst_nat_partners", IsNullable=true, Order=3)]
        public System.Collections.Generic.List<string> DstNatPartners
        {
            get
            {
                if (!IsPopulated(DST_NAT_PARTNERS)) {
                    throw new MissingFieldException(DST_NAT_PARTNERS);
                }
                return this.dst_nat_partnersField;
            }
            set
            {
                if (this.IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsGroupMergeReturn).Name);
                }
                this.dst_nat_partnersField=value;
            }
        }
        
        /// <summary>
        /// Order 4, a string list under SRC_THROTTLES, paired in name with DstThrottles at Order 5.
        /// The two have separate keys, so either may be populated while reading the other still
        /// throws.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="src_throttles", IsNullable=true, Order=4)]
        public System.Collections.Generic.List<string> SrcThrottles
        {
            get
            {
                if (!IsPopulated(SRC_THROTTLES)) {
                    throw new MissingFieldException(SRC_THROTTLES);
                }
                return this.src_throttlesField;
            }
            set
            {
                if (this.IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsGroupMergeReturn).Name);
                }
                this.src_throttlesField=value;
            }
        }
        
        /// <summary>
        /// Order 5. Equals checks it with CompareListType&lt;string&gt; and the hash takes it
        /// through ListCountHash; both read dst_throttlesField directly, so neither depends on
        /// whether DST_THROTTLES is populated.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="dst_throttles", IsNullable=true, Order=5)]
        public System.Collections.Generic.List<string> DstThrottles
        {
            get
            {
                if (!IsPopulated(DST_THROTTLES)) {
                    throw new MissingFieldException(DST_THROTTLES);
                }
                return this.dst_throttlesField;
            }
            set
            {
                if (this.IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsGroupMergeReturn).Name);
                }
                this.dst_throttlesField=value;
            }
        }
        
        /// <summary>
        /// Order 6, a list of NsReplPairListWithObjectType. Changing the ElementName here without
        /// changing REPL_OBJS would make the XML and ToString use different names, because
        /// appendFields prints the constant and XmlSerializer uses this attribute.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="repl_objs", IsNullable=true, Order=6)]
        public System.Collections.Generic.List<NsReplPairListWithObjectType> ReplObjs
        {
            get
            {
                if (!IsPopulated(REPL_OBJS)) {
                    throw new MissingFieldException(REPL_OBJS);
                }
                return this.repl_objsField;
            }
            set
            {
                if (this.IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsGroupMergeReturn).Name);
                }
                this.repl_objsField=value;
            }
        }
        
        /// <summary>
        /// Order 7, the first of four members typed List&lt;NsObjectNameListWithType&gt;, along
        /// with Order 8, 9 and 10. Because they share an element type, a list meant for one can be
        /// assigned to another without a compile error; only the distinct keys and element names
        /// keep them apart.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="name_conflicts", IsNullable=true, Order=7)]
        public System.Collections.Generic.List<NsObjectNameListWithType> NameConflicts
        {
            get
            {
                if (!IsPopulated(NAME_CONFLICTS)) {
                    throw new MissingFieldException(NAME_CONFLICTS);
                }
                return this.name_conflictsField;
            }
            set
            {
                if (this.IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsGroupMergeReturn).Name);
                }
                this.name_conflictsField=value;
            }
        }
        
        /// <summary>
        /// Order 8, the same element type as NameConflicts but with its own key, field and XML
        /// element. Assigning NameConflicts' list here makes both members refer to one list object,
        /// so a later change through either shows in both.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="name_conflicts_manual_resolve", IsNullable=true, Order=8)]
        public System.Collections.Generic.List<NsObjectNameListWithType> NameConflictsManualResolve
        {
            get
            {
                if (!IsPopulated(NAME_CONFLICTS_MANUAL_RESOLVE)) {
                    throw new MissingFieldException(NAME_CONFLICTS_MANUAL_RESOLVE);
                }
                return this.name_conflicts_manual_resolveField;
            }
            set
            {
                if (this.IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsGroupMergeReturn).Name);
                }
                this.name_conflicts_manual_resolveField=value;
            }
        }
        
        /// <summary>
        /// Order 9. XML element names are case-sensitive, so incoming XML must spell
        /// serial_conflicts exactly for XmlSerializer to map it to this member.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="serial_conflicts", IsNullable=true, Order=9)]
        public System.Collections.Generic.List<NsObjectNameListWithType> SerialConflicts
        {
            get
            {
                if (!IsPopulated(SERIAL_CONFLICTS)) {
                    throw new MissingFieldException(SERIAL_CONFLICTS);
                }
                return this.serial_conflictsField;
            }
            set
            {
                if (this.IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsGroupMergeReturn).Name);
                }
                this.serial_conflictsField=value;
            }
        }
        
        /// <summary>
        /// Order 10, the last of the NsObjectNameListWithType group. Order values must stay unique,
        /// and every serialized member must carry one, because XmlSerializer rejects a type where
        /// only some members declare Order.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="app_uuid_conflicts", IsNullable=true, Order=10)]
        public System.Collections.Generic.List<NsObjectNameListWithType> AppUuidConflicts
        {
            get
            {
                if (!IsPopulated(APP_UUID_CONFLICTS)) {
                    throw new MissingFieldException(APP_UUID_CONFLICTS);
                }
                return this.app_uuid_conflictsField;
            }
            set
            {
                if (this.IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsGroupMergeReturn).Name);
                }
                this.app_uuid_conflictsField=value;
            }
        }
        
        /// <summary>
        /// Order 11, a list of NsObjectOwnerPairWithType rather than the name-list type used at
        /// Order 7 to 10. It is the twelfth comparison in Equals, so a mismatch here is found only
        /// after the first eleven lists compare equal.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="name_conflicts_and_owners", IsNullable=true, Order=11)]
        public System.Collections.Generic.List<NsObjectOwnerPairWithType> NameConflictsAndOwners
        {
            get
            {
                if (!IsPopulated(NAME_CONFLICTS_AND_OWNERS)) {
                    throw new MissingFieldException(NAME_CONFLICTS_AND_OWNERS);
                }
                return this.name_conflicts_and_ownersField;
            }
            set
            {
                if (this.IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsGroupMergeReturn).Name);
                }
                this.name_conflicts_and_ownersField=value;
            }
        }
        
        /// <summary>
        /// Order 12, a list of NsObjectLimit under LIMIT_VIOLATIONS. A read on an instance where
        /// this key is not reported populated throws MissingFieldException with the key text as its
        /// argument, which names the member to the caller.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="limit_violations", IsNullable=true, Order=12)]
        public System.Collections.Generic.List<NsObjectLimit> LimitViolations
        {
            get
            {
                if (!IsPopulated(LIMIT_VIOLATIONS)) {
                    throw new MissingFieldException(LIMIT_VIOLATIONS);
                }
                return this.limit_violationsField;
            }
            set
            {
                if (this.IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsGroupMergeReturn).Name);
                }
                this.limit_violationsField=value;
            }
        }
        
        /// <summary>
        /// Order 13, with NsSnapRetainLimit elements. It is kept apart from LimitViolations by type
        /// and key, and the two are compared and hashed independently.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="snap_retain_limit_violations", IsNullable=true, Order=13)]
        public System.Collections.Generic.List<NsSnapRetainLimit> SnapRetainLimitViolations
        {
            get
            {
                if (!IsPopulated(SNAP_RETAIN_LIMIT_VIOLATIONS)) {
                    throw new MissingFieldException(SNAP_RETAIN_LIMIT_VIOLATIONS);
                }
                return this.snap_retain_limit_violationsField;
            }
            set
            {
                if (this.IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsGroupMergeReturn).Name);
                }
                this.snap_retain_limit_violationsField=value;
            }
        }
        
        /// <summary>
        /// Order 14, the first of four members holding NsErrorWithArguments lists, the others being
        /// Order 15, 16 and 26. All four go through CompareListType&lt;NsErrorWithArguments&gt; in
        /// Equals, so they follow the same element rule.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="network_error_list", IsNullable=true, Order=14)]
        public System.Collections.Generic.List<NsErrorWithArguments> NetworkErrorList
        {
            get
            {
                if (!IsPopulated(NETWORK_ERROR_LIST)) {
                    throw new MissingFieldException(NETWORK_ERROR_LIST);
                }
                return this.network_error_listField;
            }
            set
            {
                if (this.IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsGroupMergeReturn).Name);
                }
                this.network_error_listField=value;
            }
        }
        
        /// <summary>
        /// Order 15. It carries NsErrorWithArguments elements, the same type as the error lists,
        /// not one of the conflict-pair types used by AliasConflicts or LunConflicts.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="auto_switchover_conflicts", IsNullable=true, Order=15)]
        public System.Collections.Generic.List<NsErrorWithArguments> AutoSwitchoverConflicts
        {
            get
            {
                if (!IsPopulated(AUTO_SWITCHOVER_CONFLICTS)) {
                    throw new MissingFieldException(AUTO_SWITCHOVER_CONFLICTS);
                }
                return this.auto_switchover_conflictsField;
            }
            set
            {
                if (this.IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsGroupMergeReturn).Name);
                }
                this.auto_switchover_conflictsField=value;
            }
        }
        
        /// <summary>
        /// Order 16, a list of NsErrorWithArguments under ERROR_LIST. A caller that only wants to
        /// test for emptiness still has to get past the IsPopulated check, and a populated null
        /// value has to be handled apart from an empty list.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="error_list", IsNullable=true, Order=16)]
        public System.Collections.Generic.List<NsErrorWithArguments> ErrorList
        {
            get
            {
                if (!IsPopulated(ERROR_LIST)) {
                    throw new MissingFieldException(ERROR_LIST);
                }
                return this.error_listField;
            }
            set
            {
                if (this.IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsGroupMergeReturn).Name);
                }
                this.error_listField=value;
            }
        }
        
        /// <summary>
        /// Order 17, with NsAliasConflictPair elements. The setter accepts null, and Equals then
        /// passes that null to CompareListType against the other object's field.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="alias_conflicts", IsNullable=true, Order=17)]
        public System.Collections.Generic.List<NsAliasConflictPair> AliasConflicts
        {
            get
            {
                if (!IsPopulated(ALIAS_CONFLICTS)) {
                    throw new MissingFieldException(ALIAS_CONFLICTS);
                }
                return this.alias_conflictsField;
            }
            set
            {
                if (this.IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsGroupMergeReturn).Name);
                }
                this.alias_conflictsField=value;
            }
        }
        
        /// <summary>
        /// Order 18, a list of NsFibreChannelInterfaceFullName. Its key ONLINE_FC_INTFS is used
        /// three ways: in the getter's check, as the MissingFieldException argument, and as the
        /// label appendFields prints.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="online_fc_intfs", IsNullable=true, Order=18)]
        public System.Collections.Generic.List<NsFibreChannelInterfaceFullName> OnlineFcIntfs
        {
            get
            {
                if (!IsPopulated(ONLINE_FC_INTFS)) {
                    throw new MissingFieldException(ONLINE_FC_INTFS);
                }
                return this.online_fc_intfsField;
            }
            set
            {
                if (this.IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsGroupMergeReturn).Name);
                }
                this.online_fc_intfsField=value;
            }
        }
        
        /// <summary>
        /// Order 19, with NsLunConflictPair elements. It is the last of the twenty lists that come
        /// before the String members in declaration order, Order values and Equals order.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="lun_conflicts", IsNullable=true, Order=19)]
        public System.Collections.Generic.List<NsLunConflictPair> LunConflicts
        {
            get
            {
                if (!IsPopulated(LUN_CONFLICTS)) {
                    throw new MissingFieldException(LUN_CONFLICTS);
                }
                return this.lun_conflictsField;
            }
            set
            {
                if (this.IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsGroupMergeReturn).Name);
                }
                this.lun_conflictsField=value;
            }
        }
        
        /// <summary>
        /// Order 20, the first String member, so IsNullable=true makes XmlSerializer write a null
        /// value as an element marked xsi:nil instead of leaving it out. In Equals, strings go
        /// through CompareBaseTypes.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="src_sid", IsNullable=true, Order=20)]
        public String SrcSid
        {
            get
            {
                if (!IsPopulated(SRC_SID)) {
                    throw new MissingFieldException(SRC_SID);
                }
                return this.src_sidField;
            }
            set
            {
                if (this.IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsGroupMergeReturn).Name);
                }
                this.src_sidField=value;
            }
        }
        
        /// <summary>
        /// Order 21, a String under SRC_GROUP_NAME. In appendFields a null value prints as
        /// STR_null, while an empty string prints nothing after STR_equal, so the two cases remain
        /// distinguishable in ToString output.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="src_group_name", IsNullable=true, Order=21)]
        public String SrcGroupName
        {
            get
            {
                if (!IsPopulated(SRC_GROUP_NAME)) {
                    throw new MissingFieldException(SRC_GROUP_NAME);
                }
                return this.src_group_nameField;
            }
            set
            {
                if (this.IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsGroupMergeReturn).Name);
                }
                this.src_group_nameField=value;
            }
        }
        
        /// <summary>
        /// Order 22. Its String value goes into the anonymous object in GetHashCode directly,
        /// without ListCountHash, so its text feeds the hash.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="dst_group_name", IsNullable=true, Order=22)]
        public String DstGroupName
        {
            get
            {
                if (!IsPopulated(DST_GROUP_NAME)) {
                    throw new MissingFieldException(DST_GROUP_NAME);
                }
                return this.dst_group_nameField;
            }
            set
            {
                if (this.IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsGroupMergeReturn).Name);
                }
                this.dst_group_nameField=value;
            }
        }
        
        /// <summary>
        /// Order 23, stored and compared as plain text. Nothing here parses it, so two values that
        /// differ only in formatting compare unequal in Equals.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="dst_group_swversion", IsNullable=true, Order=23)]
        public String DstGroupSwversion
        {
            get
            {
                if (!IsPopulated(DST_GROUP_SWVERSION)) {
                    throw new MissingFieldException(DST_GROUP_SWVERSION);
                }
                return this.dst_group_swversionField;
            }
            set
            {
                if (this.IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsGroupMergeReturn).Name);
                }
                this.dst_group_swversionField=value;
            }
        }
        
        /// <summary>
        /// Order 24, a string list that follows the four String members, so the XML order runs
        /// lists, strings, lists, string, list. Moving the declarations does not change the XML as
        /// long as the Order values stay the same.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="htype_name_conflicts", IsNullable=true, Order=24)]
        public System.Collections.Generic.List<string> HtypeNameConflicts
        {
            get
            {
                if (!IsPopulated(HTYPE_NAME_CONFLICTS)) {
                    throw new MissingFieldException(HTYPE_NAME_CONFLICTS);
                }
                return this.htype_name_conflictsField;
            }
            set
            {
                if (this.IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsGroupMergeReturn).Name);
                }
                this.htype_name_conflictsField=value;
            }
        }
        
        /// <summary>
        /// Order 25, a list of NsHostType declared right after HtypeNameConflicts. They are
        /// separate members with separate keys, element types and hash entries.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="host_type_conflicts", IsNullable=true, Order=25)]
        public System.Collections.Generic.List<NsHostType> HostTypeConflicts
        {
            get
            {
                if (!IsPopulated(HOST_TYPE_CONFLICTS)) {
                    throw new MissingFieldException(HOST_TYPE_CONFLICTS);
                }
                return this.host_type_conflictsField;
            }
            set
            {
                if (this.IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsGroupMergeReturn).Name);
                }
                this.host_type_conflictsField=value;
            }
        }
        
        /// <summary>
        /// Order 26, the fourth member typed List&lt;NsErrorWithArguments&gt;. Its key
        /// VALIDATION_ERROR is distinct from VALIDATION_ERROR_MSG, so this list and the message at
        /// Order 27 are populated and checked independently.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="validation_error", IsNullable=true, Order=26)]
        public System.Collections.Generic.List<NsErrorWithArguments> ValidationError
        {
            get
            {
                if (!IsPopulated(VALIDATION_ERROR)) {
                    throw new MissingFieldException(VALIDATION_ERROR);
                }
                return this.validation_errorField;
            }
            set
            {
                if (this.IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsGroupMergeReturn).Name);
                }
                this.validation_errorField=value;
            }
        }
        
        /// <summary>
        /// Order 27, the fifth and last String member. Reading it throws when only VALIDATION_ERROR
        /// is populated, and reading ValidationError throws when only this key is populated.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="validation_error_msg", IsNullable=true, Order=27)]
        public String ValidationErrorMsg
        {
            get
            {
                if (!IsPopulated(VALIDATION_ERROR_MSG)) {
                    throw new MissingFieldException(VALIDATION_ERROR_MSG);
                }
                return this.validation_error_msgField;
            }
            set
            {
                if (this.IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsGroupMergeReturn).Name);
                }
                this.validation_error_msgField=value;
            }
        }
        
        /// <summary>
        /// Order 28, the highest value, so XmlSerializer writes it last. It is also the last entry
        /// appendFields can emit, and its block alone appends no separator after the value.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="warning_list", IsNullable=true, Order=28)]
        public System.Collections.Generic.List<string> WarningList
        {
            get
            {
                if (!IsPopulated(WARNING_LIST)) {
                    throw new MissingFieldException(WARNING_LIST);
                }
                return this.warning_listField;
            }
            set
            {
                if (this.IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsGroupMergeReturn).Name);
                }
                this.warning_listField=value;
            }
        }
        
        /// <summary>
        /// Equality compares all 29 members in declaration order. It reads the backing fields, not
        /// the properties, so a member whose key IsPopulated does not report does not make this
        /// method throw.
        /// </summary>
        public override Boolean Equals(Object thatobject)
        {       
            // Comparing with GetType instead of an is-check means an instance of a subclass never
            // equals an NsGroupMergeReturn and the reverse, which keeps the comparison symmetric.
            // A null argument returns false before GetType is called on it.
            if ((thatobject == null) || (GetType() != thatobject.GetType())) {
                return false;
            }
            // The cast cannot fail here because the exact runtime type was just matched.
            NsGroupMergeReturn x_nsgroupmergereturn = (NsGroupMergeReturn)thatobject;
            
            // Lists are compared with CompareListType and scalars with CompareBaseTypes, both from
            // the base class. The first mismatch returns at once.
            if (false == CompareListType<string>(online_volsField, x_nsgroupmergereturn.online_volsField)) return false;
            // Each line follows the same pattern: a false result from the helper ends the method
            // with false, so later members are not examined.
            if (false == CompareListType<NsVolAndSnapName>(online_snapsField, x_nsgroupmergereturn.online_snapsField)) return false;
            if (false == CompareListType<string>(active_partnersField, x_nsgroupmergereturn.active_partnersField)) return false;
            if (false == CompareListType<string>(dst_nat_partnersField, x_nsgroupmergereturn.dst_nat_partnersField)) return false;
            if (false == CompareListType<string>(src_throttlesField, x_nsgroupmergereturn.src_throttlesField)) return false;
            if (false == CompareListType<string>(dst_throttlesField, x_nsgroupmergereturn.dst_throttlesField)) return false;
            if (false == CompareListType<NsReplPairListWithObjectType>(repl_objsField, x_nsgroupmergereturn.repl_objsField)) return false;
            if (false == CompareListType<NsObjectNameListWithType>(name_conflictsField, x_nsgroupmergereturn.name_conflictsField)) return false;
            if (false == CompareListType<NsObjectNameListWithType>(name_conflicts_manual_resolveField, x_nsgroupmergereturn.name_conflicts_manual_resolveField)) return false;
            if (false == CompareListType<NsObjectNameListWithType>(serial_conflictsField, x_nsgroupmergereturn.serial_conflictsField)) return false;
            if (false == CompareListType<NsObjectNameListWithType>(app_uuid_conflictsField, x_nsgroupmergereturn.app_uuid_conflictsField)) return false;
            if (false == CompareListType<NsObjectOwnerPairWithType>(name_conflicts_and_ownersField, x_nsgroupmergereturn.name_conflicts_and_ownersField)) return false;
            if (false == CompareListType<NsObjectLimit>(limit_violationsField, x_nsgroupmergereturn.limit_violationsField)) return false;
            if (false == CompareListType<NsSnapRetainLimit>(snap_retain_limit_violationsField, x_nsgroupmergereturn.snap_retain_limit_violationsField)) return false;
            if (false == CompareListType<NsErrorWithArguments>(network_error_listField, x_nsgroupmergereturn.network_error_listField)) return false;
            if (false == CompareListType<NsErrorWithArguments>(auto_switchover_conflictsField, x_nsgroupmergereturn.auto_switchover_conflictsField)) return false;
            if (false == CompareListType<NsErrorWithArguments>(error_listField, x_nsgroupmergereturn.error_listField)) return false;
            if (false == CompareListType<NsAliasConflictPair>(alias_conflictsField, x_nsgroupmergereturn.alias_conflictsField)) return false;
            if (false == CompareListType<NsFibreChannelInterfaceFullName>(online_fc_intfsField, x_nsgroupmergereturn.online_fc_intfsField)) return false;
            if (false == CompareListType<NsLunConflictPair>(lun_conflictsField, x_nsgroupmergereturn.lun_conflictsField)) return false;
            // From here the four String members go through CompareBaseTypes, in declaration order
            // rather than with all lists grouped first.
            if (false == CompareBaseTypes(src_sidField, x_nsgroupmergereturn.src_sidField)) return false;
            if (false == CompareBaseTypes(src_group_nameField, x_nsgroupmergereturn.src_group_nameField)) return false;
            if (false == CompareBaseTypes(dst_group_nameField, x_nsgroupmergereturn.dst_group_nameField)) return false;
            if (false == CompareBaseTypes(dst_group_swversionField, x_nsgroupmergereturn.dst_group_swversionField)) return false;
            // After the strings, the comparison returns to lists for Order 24 to 26.
            if (false == CompareListType<string>(htype_name_conflictsField, x_nsgroupmergereturn.htype_name_conflictsField)) return false;
            if (false == CompareListType<NsHostType>(host_type_conflictsField, x_nsgroupmergereturn.host_type_conflictsField)) return false;
            if (false == CompareListType<NsErrorWithArguments>(validation_errorField, x_nsgroupmergereturn.validation_errorField)) return false;
            // validation_error_msg is the last String compared.
            if (false == CompareBaseTypes(validation_error_msgField, x_nsgroupmergereturn.validation_error_msgField)) return false;
            // warning_list is checked last, so a difference in only this member is found after all
            // 28 earlier comparisons pass.
            if (false == CompareListType<string>(warning_listField, x_nsgroupmergereturn.warning_listField)) return false;
            
            // Reached only when all 29 comparisons pass. No key is handed to any helper, so which
            // keys are populated is not part of the comparison.
            return true;
        }
        
        /// <summary>
        /// The hash reads the backing fields directly, without IsPopulated checks, so it never
        /// throws MissingFieldException. The anonymous type combines the
        /// per-field hashes. A List&lt;T&gt; adds its element count, not its reference. Any field
        /// added to Equals should also be added here, or the two will disagree on
        /// which members matter.
        /// </summary>
        public override int GetHashCode()
        {
             // The values from ListCountHash and the five String fields become members of one
             // anonymous object. Its GetHashCode combines them with each member type's default
             // equality comparer, so a null String contributes a fixed value instead of throwing.
             // If a field changes after the instance is placed in a hash-based collection, its
             // hash can change and the entry may no longer be found.
             return new {
				online_volsField = ListCountHash(online_volsField),
				online_snapsField = ListCountHash(online_snapsField),
				active_partnersField = ListCountHash(active_partnersField),
				dst_nat_partnersField = ListCountHash(dst_nat_partnersField),
				src_throttlesField = ListCountHash(src_throttlesField),
				dst_throttlesField = ListCountHash(dst_throttlesField),
				repl_objsField = ListCountHash(repl_objsField),
				name_conflictsField = ListCountHash(name_conflictsField),
				name_conflicts_manual_resolveField = ListCountHash(name_conflicts_manual_resolveField),
				serial_conflictsField = ListCountHash(serial_conflictsField),
				app_uuid_conflictsField = ListCountHash(app_uuid_conflictsField),
				name_conflicts_and_ownersField = ListCountHash(name_conflicts_and_ownersField),
				limit_violationsField = ListCountHash(limit_violationsField),
				snap_retain_limit_violationsField = ListCountHash(snap_retain_limit_violationsField),
				network_error_listField = ListCountHash(network_error_listField),
				auto_switchover_conflictsField = ListCountHash(auto_switchover_conflictsField),
				error_listField = ListCountHash(error_listField),
				alias_conflictsField = ListCountHash(alias_conflictsField),
				online_fc_intfsField = ListCountHash(online_fc_intfsField),
				lun_conflictsField = ListCountHash(lun_conflictsField),
				src_sidField,
				src_group_nameField,
				dst_group_nameField,
				dst_group_swversionField,
				htype_name_conflictsField = ListCountHash(htype_name_conflictsField),
				host_type_conflictsField = ListCountHash(host_type_conflictsField),
				validation_errorField = ListCountHash(validation_errorField),
				validation_error_msgField,
				warning_listField = ListCountHash(warning_listField)
            }.GetHashCode();
        }
        
        /// <summary>
        /// Delegates to appendFields with StringConstants.STR_COMMA as the separator and returns
        /// the built text. Only populated keys appear, so an instance with no populated key yields
        /// an empty string.
        /// </summary>
        public override String ToString()
        {
            StringBuilder retValue = new StringBuilder();
            // The returned StringBuilder is not used because it is the same retValue passed in.
            appendFields(retValue, StringConstants.STR_COMMA);
            return retValue.ToString();
        }
    
        /// <summary>
        /// Writes key, STR_equal and value for each populated key in declaration order, separated
        /// by FieldSeparator. Example: with only SRC_SID populated and holding a, and WARNING_LIST
        /// populated and holding null, the output is src_sid, STR_equal, a, the separator,
        /// warning_list, STR_equal, STR_null, with nothing after the last value. It consults
        /// IsPopulated for every key but never calls the throwing getters.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, String FieldSeparator)
        {
            // Each block is guarded by IsPopulated, so an unpopulated key is skipped rather than
            // raising MissingFieldException as the getter would.
            if (IsPopulated(ONLINE_VOLS)) {
                buffer.Append(NsGroupMergeReturn.ONLINE_VOLS);
                buffer.Append(StringConstants.STR_equal);
                // The null test picks StringConstants.STR_null for a populated but null field;
                // calling ToString on a null reference would throw NullReferenceException.
                buffer.Append(this.online_volsField != null ? this.online_volsField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(ONLINE_SNAPS)) {
                buffer.Append(NsGroupMergeReturn.ONLINE_SNAPS);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.online_snapsField != null ? this.online_snapsField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(ACTIVE_PARTNERS)) {
                buffer.Append(NsGroupMergeReturn.ACTIVE_PARTNERS);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.active_partnersField != null ? this.active_partnersField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(DST_NAT_PARTNERS)) {
                buffer.Append(NsGroupMergeReturn.DST_NAT_PARTNERS);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.dst_nat_partnersField != null ? this.dst_nat_partnersField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(SRC_THROTTLES)) {
                buffer.Append(NsGroupMergeReturn.SRC_THROTTLES);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.src_throttlesField != null ? this.src_throttlesField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(DST_THROTTLES)) {
                buffer.Append(NsGroupMergeReturn.DST_THROTTLES);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.dst_throttlesField != null ? this.dst_throttlesField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(REPL_OBJS)) {
                buffer.Append(NsGroupMergeReturn.REPL_OBJS);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.repl_objsField != null ? this.repl_objsField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(NAME_CONFLICTS)) {
                buffer.Append(NsGroupMergeReturn.NAME_CONFLICTS);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.name_conflictsField != null ? this.name_conflictsField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(NAME_CONFLICTS_MANUAL_RESOLVE)) {
                buffer.Append(NsGroupMergeReturn.NAME_CONFLICTS_MANUAL_RESOLVE);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.name_conflicts_manual_resolveField != null ? this.name_conflicts_manual_resolveField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(SERIAL_CONFLICTS)) {
                buffer.Append(NsGroupMergeReturn.SERIAL_CONFLICTS);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.serial_conflictsField != null ? this.serial_conflictsField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(APP_UUID_CONFLICTS)) {
                buffer.Append(NsGroupMergeReturn.APP_UUID_CONFLICTS);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.app_uuid_conflictsField != null ? this.app_uuid_conflictsField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(NAME_CONFLICTS_AND_OWNERS)) {
                buffer.Append(NsGroupMergeReturn.NAME_CONFLICTS_AND_OWNERS);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.name_conflicts_and_ownersField != null ? this.name_conflicts_and_ownersField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(LIMIT_VIOLATIONS)) {
                buffer.Append(NsGroupMergeReturn.LIMIT_VIOLATIONS);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.limit_violationsField != null ? this.limit_violationsField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(SNAP_RETAIN_LIMIT_VIOLATIONS)) {
                buffer.Append(NsGroupMergeReturn.SNAP_RETAIN_LIMIT_VIOLATIONS);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.snap_retain_limit_violationsField != null ? this.snap_retain_limit_violationsField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(NETWORK_ERROR_LIST)) {
                buffer.Append(NsGroupMergeReturn.NETWORK_ERROR_LIST);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.network_error_listField != null ? this.network_error_listField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(AUTO_SWITCHOVER_CONFLICTS)) {
                buffer.Append(NsGroupMergeReturn.AUTO_SWITCHOVER_CONFLICTS);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.auto_switchover_conflictsField != null ? this.auto_switchover_conflictsField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(ERROR_LIST)) {
                buffer.Append(NsGroupMergeReturn.ERROR_LIST);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.error_listField != null ? this.error_listField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(ALIAS_CONFLICTS)) {
                buffer.Append(NsGroupMergeReturn.ALIAS_CONFLICTS);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.alias_conflictsField != null ? this.alias_conflictsField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(ONLINE_FC_INTFS)) {
                buffer.Append(NsGroupMergeReturn.ONLINE_FC_INTFS);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.online_fc_intfsField != null ? this.online_fc_intfsField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(LUN_CONFLICTS)) {
                buffer.Append(NsGroupMergeReturn.LUN_CONFLICTS);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.lun_conflictsField != null ? this.lun_conflictsField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(SRC_SID)) {
                buffer.Append(NsGroupMergeReturn.SRC_SID);
                buffer.Append(StringConstants.STR_equal);
                // For String fields, ToString returns the same string instance, so the text is
                // appended unchanged.
                buffer.Append(this.src_sidField != null ? this.src_sidField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(SRC_GROUP_NAME)) {
                buffer.Append(NsGroupMergeReturn.SRC_GROUP_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.src_group_nameField != null ? this.src_group_nameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(DST_GROUP_NAME)) {
                buffer.Append(NsGroupMergeReturn.DST_GROUP_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.dst_group_nameField != null ? this.dst_group_nameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(DST_GROUP_SWVERSION)) {
                buffer.Append(NsGroupMergeReturn.DST_GROUP_SWVERSION);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.dst_group_swversionField != null ? this.dst_group_swversionField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(HTYPE_NAME_CONFLICTS)) {
                buffer.Append(NsGroupMergeReturn.HTYPE_NAME_CONFLICTS);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.htype_name_conflictsField != null ? this.htype_name_conflictsField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(HOST_TYPE_CONFLICTS)) {
                buffer.Append(NsGroupMergeReturn.HOST_TYPE_CONFLICTS);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.host_type_conflictsField != null ? this.host_type_conflictsField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(VALIDATION_ERROR)) {
                buffer.Append(NsGroupMergeReturn.VALIDATION_ERROR);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.validation_errorField != null ? this.validation_errorField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(VALIDATION_ERROR_MSG)) {
                buffer.Append(NsGroupMergeReturn.VALIDATION_ERROR_MSG);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.validation_error_msgField != null ? this.validation_error_msgField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            // The final block, for the member with the highest Order.
            if (IsPopulated(WARNING_LIST)) {
                buffer.Append(NsGroupMergeReturn.WARNING_LIST);
                buffer.Append(StringConstants.STR_equal);
                // No FieldSeparator follows this value, so this is the only populated entry that
                // ends without one.
                buffer.Append(this.warning_listField != null ? this.warning_listField.ToString() : StringConstants.STR_null);
            }
            // Returns the same buffer it was given, so a caller can chain further Append calls on
            // it.
            return buffer;
        }
    }
}
