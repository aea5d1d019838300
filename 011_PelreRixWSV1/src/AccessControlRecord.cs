/*
 * Holds one access control record as an XML-serializable data object whose twenty public
 * properties map, in a fixed element order, onto elements named by the string constants at the end
 * of the class. Every property reads through the base class's populated-field set and writes
 * through its immutability flag. A getter throws when the base reports its name unpopulated, and a
 * setter throws once SetImmutable has been called. The constructors fill backing fields directly,
 * while Equals, GetHashCode and the private appendFields helper behind ToString work on those
 * backing fields. Equality and hashing ignore the populated set, but the string form lists only
 * populated fields.
 */
namespace PelreRix.WS.V1
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Xml.Serialization;
    
    /// <summary> Acl Record - Network Location Implicit </summary>
    [System.Serializable()]
    public class AccessControlRecord : GroupMgmtObject
    {
        /// <summary> Identifier. </summary>
        [XmlElement(ElementName="id", IsNullable=true, Order=0)]
        public string Id
        {
            // The getter asks the base populated set about the ID constant, which is the same
            // string as this property's XML element name. IsPopulated answers true whenever that
            // set is null or empty. So on a freshly constructed record, or one whose populated set
            // was never given, this returns the stored value even when it is null.
            get
            {
                if(!IsPopulated(ID))
                {
                    // The exception carries the field's name, here "id", so the caller can see
                    // which field was left out of a non-empty populated set.
                    throw new MissingFieldException(ID);
                }
                return this.idField;
            }
            // Writes are refused only through the immutability flag, and the populated set is not
            // touched. Assigning a value therefore does not make a field readable when a non-empty
            // populated set leaves its name out; the getter still throws after the set.
            set
            {
                if (IsImmutable())
                {
                    // The message is the class name only, so the exception does not say which
                    // property was being assigned.
                    throw new ImmutableObjectException(typeof(AccessControlRecord).Name);
                }
                // null is accepted and stored; with IsNullable set on the XmlElement,
                // XmlSerializer writes a null value as an element marked nil rather than leaving
                // the element out.
                this.idField = value;
            }
        }
        /// <summary>
        /// Backing field read and written directly by the constructors, Equals, GetHashCode and
        /// appendFields, which therefore bypass both the population and immutability checks; being
        /// protected, subclasses can bypass them too.
        /// </summary>
        protected string idField;

        /// <summary> Which access protocol(s) an ACR applies to. </summary>
        [XmlElement(ElementName="apply_to", IsNullable=true, Order=1)]
        public NsAccessApplyTo? ApplyTo
        {
            // Same pattern as Id with a nullable enum: a populated field may still hold no value,
            // and the getter then returns null rather than throwing.
            get
            {
                if(!IsPopulated(APPLY_TO))
                {
                    throw new MissingFieldException(APPLY_TO);
                }
                return this.apply_toField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(AccessControlRecord).Name);
                }
                this.apply_toField = value;
            }
        }
        protected NsAccessApplyTo? apply_toField;

        /// <summary> ID of CHAP user of the ACR. </summary>
        [XmlElement(ElementName="chap_user_id", IsNullable=true, Order=2)]
        public string ChapUserId
        {
            get
            {
                if(!IsPopulated(CHAP_USER_ID))
                {
                    throw new MissingFieldException(CHAP_USER_ID);
                }
                return this.chap_user_idField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(AccessControlRecord).Name);
                }
                this.chap_user_idField = value;
            }
        }
        protected string chap_user_idField;

        /// <summary> Name of CHAP user of the ACR. </summary>
        [XmlElement(ElementName="chap_user_name", IsNullable=true, Order=3)]
        public string ChapUserName
        {
            get
            {
                if(!IsPopulated(CHAP_USER_NAME))
                {
                    throw new MissingFieldException(CHAP_USER_NAME);
                }
                return this.chap_user_nameField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(AccessControlRecord).Name);
                }
                this.chap_user_nameField = value;
            }
        }
        protected string chap_user_nameField;

        /// <summary> ID of initiator group of the ACR. </summary>
        [XmlElement(ElementName="initiator_group_id", IsNullable=true, Order=4)]
        public string InitiatorGroupId
        {
            get
            {
                if(!IsPopulated(INITIATOR_GROUP_ID))
                {
                    throw new MissingFieldException(INITIATOR_GROUP_ID);
                }
                return this.initiator_group_idField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(AccessControlRecord).Name);
                }
                this.initiator_group_idField = value;
            }
        }
        protected string initiator_group_idField;

        /// <summary> Name of initiator group of the ACR. </summary>
        [XmlElement(ElementName="initiator_group_name", IsNullable=true, Order=5)]
        public string InitiatorGroupName
        {
            get
            {
                if(!IsPopulated(INITIATOR_GROUP_NAME))
                {
                    throw new MissingFieldException(INITIATOR_GROUP_NAME);
                }
                return this.initiator_group_nameField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(AccessControlRecord).Name);
                }
                this.initiator_group_nameField = value;
            }
        }
        protected string initiator_group_nameField;

        /// <summary> Volume LUN of the ACR. </summary>
        [XmlElement(ElementName="lun", IsNullable=true, Order=6)]
        public long? Lun
        {
            // A populated record may carry no LUN, so a caller must still check HasValue after
            // this getter succeeds.
            get
            {
                if(!IsPopulated(LUN))
                {
                    throw new MissingFieldException(LUN);
                }
                return this.lunField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(AccessControlRecord).Name);
                }
                this.lunField = value;
            }
        }
        protected long? lunField;

        /// <summary> ID of volume of the ACR. </summary>
        [XmlElement(ElementName="vol_id", IsNullable=true, Order=7)]
        public string VolId
        {
            get
            {
                if(!IsPopulated(VOL_ID))
                {
                    throw new MissingFieldException(VOL_ID);
                }
                return this.vol_idField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(AccessControlRecord).Name);
                }
                this.vol_idField = value;
            }
        }
        protected string vol_idField;

        /// <summary> Name of volume of the ACR. </summary>
        [XmlElement(ElementName="vol_name", IsNullable=true, Order=8)]
        public string VolName
        {
            get
            {
                if(!IsPopulated(VOL_NAME))
                {
                    throw new MissingFieldException(VOL_NAME);
                }
                return this.vol_nameField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(AccessControlRecord).Name);
                }
                this.vol_nameField = value;
            }
        }
        protected string vol_nameField;

        /// <summary> Agent type of volume of the ACR. </summary>
        [XmlElement(ElementName="vol_agent_type", IsNullable=true, Order=9)]
        public NsAgentType? VolAgentType
        {
            // Nullable enum like ApplyTo; appendFields prints the enum member's name when it has a
            // value.
            get
            {
                if(!IsPopulated(VOL_AGENT_TYPE))
                {
                    throw new MissingFieldException(VOL_AGENT_TYPE);
                }
                return this.vol_agent_typeField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(AccessControlRecord).Name);
                }
                this.vol_agent_typeField = value;
            }
        }
        protected NsAgentType? vol_agent_typeField;

        /// <summary> ID of protection elemnt of the ACR. </summary>
        [XmlElement(ElementName="pe_id", IsNullable=true, Order=10)]
        public string PeId
        {
            get
            {
                if(!IsPopulated(PE_ID))
                {
                    throw new MissingFieldException(PE_ID);
                }
                return this.pe_idField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(AccessControlRecord).Name);
                }
                this.pe_idField = value;
            }
        }
        protected string pe_idField;

        /// <summary> Name of protection element of the ACR. </summary>
        [XmlElement(ElementName="pe_name", IsNullable=true, Order=11)]
        public string PeName
        {
            get
            {
                if(!IsPopulated(PE_NAME))
                {
                    throw new MissingFieldException(PE_NAME);
                }
                return this.pe_nameField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(AccessControlRecord).Name);
                }
                this.pe_nameField = value;
            }
        }
        protected string pe_nameField;

        /// <summary> protection element lun of the ACR. </summary>
        [XmlElement(ElementName="pe_lun", IsNullable=true, Order=12)]
        public long? PeLun
        {
            get
            {
                if(!IsPopulated(PE_LUN))
                {
                    throw new MissingFieldException(PE_LUN);
                }
                return this.pe_lunField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(AccessControlRecord).Name);
                }
                this.pe_lunField = value;
            }
        }
        protected long? pe_lunField;

        //information about snapshot
        /// <summary> ID of snapshot of the ACR. </summary>
        [XmlElement(ElementName="snap_id", IsNullable=true, Order=13)]
        public string SnapId
        {
            get
            {
                if(!IsPopulated(SNAP_ID))
                {
                    throw new MissingFieldException(SNAP_ID);
                }
                return this.snap_idField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(AccessControlRecord).Name);
                }
                this.snap_idField = value;
            }
        }
        protected string snap_idField;

        /// <summary> Name of snapshot of the ACR. </summary>
        [XmlElement(ElementName="snap_name", IsNullable=true, Order=14)]
        public string SnapName
        {
            get
            {
                if(!IsPopulated(SNAP_NAME))
                {
                    throw new MissingFieldException(SNAP_NAME);
                }
                return this.snap_nameField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(AccessControlRecord).Name);
                }
                this.snap_nameField = value;
            }
        }
        protected string snap_nameField;

        /// <summary> ID of protection elements for which this record has been created </summary>
        [XmlElement(ElementName="pe_ids", IsNullable=true, Order=15)]
        public List<string> PeIds
        {
            // The getter returns the stored list instance itself, so the immutability check guards
            // only replacing the list, not adding to or removing from it.
            get
            {
                if(!IsPopulated(PE_IDS))
                {
                    throw new MissingFieldException(PE_IDS);
                }
                return this.pe_idsField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(AccessControlRecord).Name);
                }
                // The list is stored by reference, so later changes made through the caller's
                // reference show up in this record, in Equals and in GetHashCode.
                this.pe_idsField = value;
            }
        }
        protected List<string> pe_idsField;

        /// <summary> Snapshot LUN information of this record. </summary>
        [XmlElement(ElementName="snapluns", IsNullable=true, Order=16)]
        public List<NsSnapLunInfo> Snapluns
        {
            // Same list behavior as PeIds; its elements are compared and hashed through their own
            // Equals and GetHashCode.
            get
            {
                if(!IsPopulated(SNAPLUNS))
                {
                    throw new MissingFieldException(SNAPLUNS);
                }
                return this.snaplunsField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(AccessControlRecord).Name);
                }
                this.snaplunsField = value;
            }
        }
        protected List<NsSnapLunInfo> snaplunsField;

        /// <summary> Create time of acr </summary>
        [XmlElement(ElementName="creation_time", IsNullable=true, Order=17)]
        public long? CreationTime
        {
            // Returned exactly as stored; this class does no conversion of the number to a date or
            // time.
            get
            {
                if(!IsPopulated(CREATION_TIME))
                {
                    throw new MissingFieldException(CREATION_TIME);
                }
                return this.creation_timeField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(AccessControlRecord).Name);
                }
                this.creation_timeField = value;
            }
        }
        protected long? creation_timeField;

        /// <summary> Last modified time of acr </summary>
        [XmlElement(ElementName="last_modified", IsNullable=true, Order=18)]
        public long? LastModified
        {
            // No setter of another property updates this value; it changes only when assigned here
            // or through a constructor.
            get
            {
                if(!IsPopulated(LAST_MODIFIED))
                {
                    throw new MissingFieldException(LAST_MODIFIED);
                }
                return this.last_modifiedField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(AccessControlRecord).Name);
                }
                this.last_modifiedField = value;
            }
        }
        protected long? last_modifiedField;

        /// <summary> The access protocol that this ACR is applicable to. </summary>
        [XmlElement(ElementName="access_protocol", IsNullable=true, Order=19)]
        public NsAccessProtocol? AccessProtocol
        {
            get
            {
                if(!IsPopulated(ACCESS_PROTOCOL))
                {
                    throw new MissingFieldException(ACCESS_PROTOCOL);
                }
                return this.access_protocolField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(AccessControlRecord).Name);
                }
                this.access_protocolField = value;
            }
        }
        protected NsAccessProtocol? access_protocolField;

        /// <summary> Constructor. </summary>
        public AccessControlRecord()
        {
        }

        /// <summary> Constructor taking all fields. </summary>
        public AccessControlRecord(string idField, NsAccessApplyTo? apply_toField, string chap_user_idField, string chap_user_nameField, string initiator_group_idField, string initiator_group_nameField, long? lunField, string vol_idField, string vol_nameField, NsAgentType? vol_agent_typeField, string pe_idField, string pe_nameField, long? pe_lunField, string snap_idField, string snap_nameField, List<string> pe_idsField, List<NsSnapLunInfo> snaplunsField, long? creation_timeField, long? last_modifiedField, NsAccessProtocol? access_protocolField)
        {
            // The all-fields constructor assigns backing fields directly, so it runs no
            // immutability check and never touches the populated set; with that set still null,
            // every getter on the new object returns its value.
            this.idField = idField;
            this.apply_toField = apply_toField;
            this.chap_user_idField = chap_user_idField;
            this.chap_user_nameField = chap_user_nameField;
            this.initiator_group_idField = initiator_group_idField;
            this.initiator_group_nameField = initiator_group_nameField;
            this.lunField = lunField;
            this.vol_idField = vol_idField;
            this.vol_nameField = vol_nameField;
            this.vol_agent_typeField = vol_agent_typeField;
            this.pe_idField = pe_idField;
            this.pe_nameField = pe_nameField;
            this.pe_lunField = pe_lunField;
            this.snap_idField = snap_idField;
            this.snap_nameField = snap_nameField;
            // Both lists are kept by reference, not copied, so the caller and the record share
            // them.
            this.pe_idsField = pe_idsField;
            this.snaplunsField = snaplunsField;
            this.creation_timeField = creation_timeField;
            this.last_modifiedField = last_modifiedField;
            this.access_protocolField = access_protocolField;
        }

        /// <summary>
        /// Compares all twenty backing fields of two records, scalars through CompareBaseTypes and
        /// the two lists through CompareListType, and is true only if every one matches.
        /// </summary>
        public override bool Equals(object thatobject)
        {
            bool result = true;
            // Requires the exact same runtime type, so an AccessControlRecord never equals an
            // instance of a subclass, even one with identical fields.
            if (thatobject == null || GetType() != thatobject.GetType())
            {
                return false;
            }

        AccessControlRecord that = (AccessControlRecord) thatobject;
            // Comparison reads the backing fields, so an unpopulated field does not throw.
            result = result && (CompareBaseTypes(idField,that.idField));
            // CompareBaseTypes receives nullable values boxed. Two nulls are equal and a null
            // against a value is not; otherwise the runtime types must match before Equals is
            // called. For example, lunField 5 against 5 is equal, 5 against null is not.
            result = result && (CompareBaseTypes(apply_toField,that.apply_toField));
            result = result && (CompareBaseTypes(chap_user_idField,that.chap_user_idField));
            result = result && (CompareBaseTypes(chap_user_nameField,that.chap_user_nameField));
            result = result && (CompareBaseTypes(initiator_group_idField,that.initiator_group_idField));
            result = result && (CompareBaseTypes(initiator_group_nameField,that.initiator_group_nameField));
            result = result && (CompareBaseTypes(lunField,that.lunField));
            result = result && (CompareBaseTypes(vol_idField,that.vol_idField));
            result = result && (CompareBaseTypes(vol_nameField,that.vol_nameField));
            result = result && (CompareBaseTypes(vol_agent_typeField,that.vol_agent_typeField));
            result = result && (CompareBaseTypes(pe_idField,that.pe_idField));
            result = result && (CompareBaseTypes(pe_nameField,that.pe_nameField));
            result = result && (CompareBaseTypes(pe_lunField,that.pe_lunField));
            result = result && (CompareBaseTypes(snap_idField,that.snap_idField));
            result = result && (CompareBaseTypes(snap_nameField,that.snap_nameField));
            // CompareListType treats two null lists as equal and null against empty as unequal.
            // Otherwise it needs the same count and equal elements in the same order, so a list of
            // "a","b" does not equal "b","a".
            result = result && (CompareListType(pe_idsField,that.pe_idsField));
            result = result && (CompareListType(snaplunsField,that.snaplunsField));
            result = result && (CompareBaseTypes(creation_timeField,that.creation_timeField));
            result = result && (CompareBaseTypes(last_modifiedField,that.last_modifiedField));
            result = result && (CompareBaseTypes(access_protocolField,that.access_protocolField));
            // The && chain stops calling the comparers after the first mismatch. The populated set
            // and the immutability flag take no part, so a frozen and an unfrozen record with the
            // same values are equal.
            return result;
        }

        /// <summary>
        /// Hashes the same twenty backing fields that Equals compares, so equal records get equal
        /// hashes as long as list elements hash consistently with their own Equals.
        /// </summary>
        public override int GetHashCode()
        {
            // The anonymous type hashes the raw fields, not the getters, so this never throws on
            // unpopulated fields. The lists are hashed by their contents, in order.
            return new { 
                idField, apply_toField, chap_user_idField, chap_user_nameField, initiator_group_idField, initiator_group_nameField, lunField, vol_idField, vol_nameField, vol_agent_typeField, pe_idField, pe_nameField, pe_lunField, snap_idField, snap_nameField, pe_idsHash = ListHash(pe_idsField), snaplunsHash = ListHash(snaplunsField), creation_timeField, last_modifiedField, access_protocolField}.GetHashCode();
        }

        /// <summary>
        /// Order-sensitive content hash for a list field, matching the element-by-element, in-order
        /// comparison Equals makes with CompareListType.
        /// </summary>
        private static int ListHash<T>(List<T> list)
        {
            // Folds the elements left to right as h*31 plus each element's hash, counting null
            // elements as 0. For two elements x and y the result is (0*31 + hash(x))*31 + hash(y).
            // unchecked lets the product wrap instead of throwing in a checked build. A null list
            // and an empty list both give 0, which is allowed because unequal objects may share a
            // hash.
            return list == null ? 0 : list.Aggregate(0, (h, x) => unchecked(h * 31 + (x == null ? 0 : x.GetHashCode())));
        }

        /// <summary> Get a string representation of the object. </summary>
        public override string ToString()
        {
            // The text holds only populated fields, so for a record with a non-empty populated set
            // it can omit values that Equals still compares.
            StringBuilder strBuilder = new StringBuilder();
            appendFields(strBuilder,StringConstants.STR_COMMA);
            return strBuilder.ToString();
        }

        /// <summary>
        /// For each populated field, appends its name, the equals constant, its value and then the
        /// separator, in the same order as the XML element Order values. It returns the same buffer
        /// it was given.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
        {
            // Uses IsPopulated rather than the getter, so unpopulated fields are skipped instead
            // of throwing; with no populated set, all twenty fields are written.
            if(IsPopulated(ID))
            {
                buffer.Append(ID);
                buffer.Append(StringConstants.STR_equal);
                // A populated field holding null is written as the null constant after its name,
                // while an unpopulated field is left out entirely, so the two cases read
                // differently.
                buffer.Append(idField != null ? idField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if(IsPopulated(APPLY_TO))
            {
                buffer.Append(APPLY_TO);
                buffer.Append(StringConstants.STR_equal);
                // For nullable values, HasValue chooses between the enum or number's text and the
                // null constant.
                buffer.Append(apply_toField.HasValue ? apply_toField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if(IsPopulated(CHAP_USER_ID))
            {
                buffer.Append(CHAP_USER_ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(chap_user_idField != null ? chap_user_idField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if(IsPopulated(CHAP_USER_NAME))
            {
                buffer.Append(CHAP_USER_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(chap_user_nameField != null ? chap_user_nameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if(IsPopulated(INITIATOR_GROUP_ID))
            {
                buffer.Append(INITIATOR_GROUP_ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(initiator_group_idField != null ? initiator_group_idField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if(IsPopulated(INITIATOR_GROUP_NAME))
            {
                buffer.Append(INITIATOR_GROUP_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(initiator_group_nameField != null ? initiator_group_nameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if(IsPopulated(LUN))
            {
                buffer.Append(LUN);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(lunField.HasValue ? lunField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if(IsPopulated(VOL_ID))
            {
                buffer.Append(VOL_ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(vol_idField != null ? vol_idField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if(IsPopulated(VOL_NAME))
            {
                buffer.Append(VOL_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(vol_nameField != null ? vol_nameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if(IsPopulated(VOL_AGENT_TYPE))
            {
                buffer.Append(VOL_AGENT_TYPE);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(vol_agent_typeField.HasValue ? vol_agent_typeField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if(IsPopulated(PE_ID))
            {
                buffer.Append(PE_ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(pe_idField != null ? pe_idField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if(IsPopulated(PE_NAME))
            {
                buffer.Append(PE_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(pe_nameField != null ? pe_nameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if(IsPopulated(PE_LUN))
            {
                buffer.Append(PE_LUN);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(pe_lunField.HasValue ? pe_lunField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if(IsPopulated(SNAP_ID))
            {
                buffer.Append(SNAP_ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(snap_idField != null ? snap_idField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if(IsPopulated(SNAP_NAME))
            {
                buffer.Append(SNAP_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(snap_nameField != null ? snap_nameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if(IsPopulated(PE_IDS))
            {
                buffer.Append(PE_IDS);
                buffer.Append(StringConstants.STR_equal);
                // List<T> does not override ToString, so this prints the list's type name rather
                // than its elements; the same holds for snapluns below.
                buffer.Append(pe_idsField != null ? pe_idsField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if(IsPopulated(SNAPLUNS))
            {
                buffer.Append(SNAPLUNS);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(snaplunsField != null ? snaplunsField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if(IsPopulated(CREATION_TIME))
            {
                buffer.Append(CREATION_TIME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(creation_timeField.HasValue ? creation_timeField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if(IsPopulated(LAST_MODIFIED))
            {
                buffer.Append(LAST_MODIFIED);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(last_modifiedField.HasValue ? last_modifiedField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            // Only this last field appends no separator. When access_protocol is not populated,
            // the text ends with the separator written after the previous populated field.
            if(IsPopulated(ACCESS_PROTOCOL))
            {
                buffer.Append(ACCESS_PROTOCOL);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(access_protocolField.HasValue ? access_protocolField.ToString() : StringConstants.STR_null);
            }
            // Returning the buffer lets a caller keep appending to it, though ToString only reads
            // the result.
            return buffer;
        }

        /// <summary>
        /// These names key the populated set, label MissingFieldException and the string form, and
        /// are the same strings as the XmlElement ElementName values above. Those attributes repeat
        /// them as literals, so a rename has to be made in both places to keep the getter check and
        /// the element name alike.
        /// </summary>
        public static readonly string ID = "id";
        public static readonly string APPLY_TO = "apply_to";
        public static readonly string CHAP_USER_ID = "chap_user_id";
        public static readonly string CHAP_USER_NAME = "chap_user_name";
        public static readonly string INITIATOR_GROUP_ID = "initiator_group_id";
        public static readonly string INITIATOR_GROUP_NAME = "initiator_group_name";
        public static readonly string LUN = "lun";
        public static readonly string VOL_ID = "vol_id";
        public static readonly string VOL_NAME = "vol_name";
        public static readonly string VOL_AGENT_TYPE = "vol_agent_type";
        public static readonly string PE_ID = "pe_id";
        public static readonly string PE_NAME = "pe_name";
        public static readonly string PE_LUN = "pe_lun";
        public static readonly string SNAP_ID = "snap_id";
        public static readonly string SNAP_NAME = "snap_name";
        public static readonly string PE_IDS = "pe_ids";
        public static readonly string SNAPLUNS = "snapluns";
        public static readonly string CREATION_TIME = "creation_time";
        public static readonly string LAST_MODIFIED = "last_modified";
        public static readonly string ACCESS_PROTOCOL = "access_protocol";
    }
}
