/*
 * Defines eight serializable data records, each deriving from GroupMgmtObject and holding a few
 * string, nullable or list fields for volumes and volume collections. Every record follows one
 * pattern: each field has a public static string key, a protected backing field, and a property.
 * The property's getter throws MissingFieldException unless IsPopulated reports its key, and its
 * setter throws ImmutableObjectException once IsImmutable returns true. Equals, GetHashCode and
 * ToString read the backing fields directly rather than the guarded properties. ToString walks the
 * keys in declaration order and writes only those IsPopulated reports. NsVolumeListReturn holds a
 * list of NsVolumeSummary records.
 */
using PelreRix.WS.V1;

using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using RestSharp;


namespace PelreRix.WS.V1 {
    /// <summary>
    /// Record of two strings, an id and a replication partner id. The properties go through the
    /// IsPopulated and IsImmutable checks, while the field constructor and the equality members
    /// skip them.
    /// </summary>
    [System.SerializableAttribute()]
    public class NsVolumeCollectionDemoteAttr : GroupMgmtObject {
        
        /// <summary>
        /// This key is the string handed to IsPopulated, the message of MissingFieldException, and
        /// the label ToString writes. Its text matches the XmlElement name on Id, but the attribute
        /// repeats the literal instead of reading this field, so the two are kept in step by hand.
        /// </summary>
        public static readonly string ID = "id";
        public static readonly string REPLICATION_PARTNER_ID = "replication_partner_id";
        
        /// <summary>
        /// Backing store for Id. Equals, GetHashCode and appendFields read it directly, bypassing
        /// the populated check the property applies.
        /// </summary>
        protected string idField;
        
        protected string replication_partner_idField;
        
        

        /// <summary>
        /// Leaves both fields null; XmlSerializer needs a public parameterless constructor like
        /// this one to create the object while reading XML.
        /// </summary>
        public NsVolumeCollectionDemoteAttr() {
        }
        
        /// <summary>
        /// Assigns both fields directly without consulting IsImmutable, unlike the property
        /// setters. Whether the keys then count as populated is decided by IsPopulated, not by this
        /// constructor.
        /// </summary>
        public NsVolumeCollectionDemoteAttr(string idField, string replication_partner_idField) {
            this.idField = idField;
            this.replication_partner_idField = replication_partner_idField;
        }
        
        /// <summary>
        /// ElementName ties the property to the id element. IsNullable = true makes XmlSerializer
        /// write a null value as an element marked xsi:nil instead of leaving it out, and Order = 0
        /// puts it first among the ordered elements.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "id", IsNullable = true, Order = 0)]
        public string Id {
            get {
                // The gate is on the key, not on the value: a populated field holding null comes
                // back as null, while an unpopulated one throws. A null result therefore never
                // means the field was never set.
                if (!IsPopulated(ID)) {
                    throw new MissingFieldException(ID);
                }
                return this.idField;
            }
            set {
                // Checked before the write, so a rejected assignment leaves the previous value in
                // place. The exception takes the class name from typeof, not GetType, so a derived
                // instance still reports this type's name.
                if (this.IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsVolumeCollectionDemoteAttr).Name);
                }
            this.idField = value;
            }
        }
        
        /// <summary>
        /// Order = 1 places replication_partner_id after id when serialized, under the same
        /// nullable element rules as Id.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "replication_partner_id", IsNullable = true, Order = 1)]
        public string ReplicationPartnerId {
            get {
                // The key is the exception's message text, so a caller can tell which of the two
                // fields was missing.
                if (!IsPopulated(REPLICATION_PARTNER_ID)) {
                    throw new MissingFieldException(REPLICATION_PARTNER_ID);
                }
                return this.replication_partner_idField;
            }
            set {
                if (this.IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsVolumeCollectionDemoteAttr).Name);
                }
            this.replication_partner_idField = value;
            }
        }

        #region equals
        /// <summary>
        /// Equals reads the backing fields, so comparing two records that leave a field
        /// unpopulated does not throw.
        /// </summary>
        override public bool Equals(Object thatobject) {
            // Comparing GetType on both sides demands the exact same runtime type, so a derived
            // instance never equals a base one even with identical fields. The null test runs
            // first, so the cast below cannot fail.
            if (thatobject == null || GetType() != thatobject.GetType()) return false;
            NsVolumeCollectionDemoteAttr castTo = (NsVolumeCollectionDemoteAttr)thatobject;
            // Fields are compared in declaration order, and the method returns false at the first
            // mismatch without reading the rest.
            if (!CompareBaseTypes(idField, castTo.idField)) return false;
            if (!CompareBaseTypes(replication_partner_idField, castTo.replication_partner_idField)) return false;
            return true;
        }

        override public int GetHashCode() {
            // The anonymous type combines both fields' hashes in member order and accepts null
            // members, so an instance with nothing set still hashes.
            return new {
                idField, 
                replication_partner_idField
                }.GetHashCode();
        }

        override public String ToString() {
            StringBuilder buffer = new StringBuilder();
            // Starts from an empty buffer and lets appendFields write the entries, with the comma
            // constant as separator.
            return appendFields(buffer, StringConstants.STR_COMMA).ToString();
        }

        /// <summary>
        /// Writes each populated key as the key, the STR_equal constant and the value. A separator
        /// follows id only, since replication_partner_id is the last key. With both populated and
        /// values a and b, the text is id, equal, a, separator, replication_partner_id, equal, b.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, String FieldSeparator) {
            if (IsPopulated(ID)) {
                buffer.Append(ID);
                buffer.Append(StringConstants.STR_equal);
                // The null test reads the field itself, so a populated field holding null prints
                // as STR_null, while an unpopulated field is skipped entirely.
                buffer.Append((idField != null)? idField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(REPLICATION_PARTNER_ID)) {
                buffer.Append(REPLICATION_PARTNER_ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append((replication_partner_idField != null)? replication_partner_idField.ToString() : StringConstants.STR_null);
            }
            return buffer;
        }
        #endregion        
    }

    
    /// <summary>
    /// Adds a nullable boolean no_reverse to the id and replication partner id pair. The class
    /// places no rule on how the three fields combine.
    /// </summary>
    [System.SerializableAttribute()]
    public class NsVolumeCollectionHandoverAttr : GroupMgmtObject {
        
        public static readonly string ID = "id";
        public static readonly string REPLICATION_PARTNER_ID = "replication_partner_id";
        public static readonly string NO_REVERSE = "no_reverse";
        
        protected string idField;
        
        protected string replication_partner_idField;
        
        /// <summary>
        /// Nullable&lt;bool&gt; gives three states: true, false and no value. The no-value state is
        /// separate from an unpopulated key, which the getter reports by throwing.
        /// </summary>
        protected System.Nullable<bool> no_reverseField;
        
        

        public NsVolumeCollectionHandoverAttr() {
        }
        
        /// <summary>
        /// Parameters follow the element Order values 0, 1, 2. A null argument for no_reverseField
        /// is stored as a Nullable with no value.
        /// </summary>
        public NsVolumeCollectionHandoverAttr(string idField, string replication_partner_idField, System.Nullable<bool> no_reverseField) {
            this.idField = idField;
            this.replication_partner_idField = replication_partner_idField;
            this.no_reverseField = no_reverseField;
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "id", IsNullable = true, Order = 0)]
        public string Id {
            get {
                if (!IsPopulated(ID)) {
                    throw new MissingFieldException(ID);
                }
                return this.idField;
            }
            set {
                if (this.IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsVolumeCollectionHandoverAttr).Name);
                }
            this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "replication_partner_id", IsNullable = true, Order = 1)]
        public string ReplicationPartnerId {
            get {
                if (!IsPopulated(REPLICATION_PARTNER_ID)) {
                    throw new MissingFieldException(REPLICATION_PARTNER_ID);
                }
                return this.replication_partner_idField;
            }
            set {
                if (this.IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsVolumeCollectionHandoverAttr).Name);
                }
            this.replication_partner_idField = value;
            }
        }
        
        /// <summary>
        /// Order = 2 serializes no_reverse after both ids. Because IsNullable is set, a Nullable
        /// holding no value is written as an xsi:nil element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "no_reverse", IsNullable = true, Order = 2)]
        public System.Nullable<bool> NoReverse {
            // Passing the populated check still yields a Nullable, so callers must test HasValue
            // before reading Value.
            get {
                if (!IsPopulated(NO_REVERSE)) {
                    throw new MissingFieldException(NO_REVERSE);
                }
                return this.no_reverseField;
            }
            set {
                if (this.IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsVolumeCollectionHandoverAttr).Name);
                }
            this.no_reverseField = value;
            }
        }

        #region equals
        /// <summary>
        /// Equals reads the fields, so it does not throw when a field was never set.
        /// </summary>
        override public bool Equals(Object thatobject) {
            if (thatobject == null || GetType() != thatobject.GetType()) return false;
            NsVolumeCollectionHandoverAttr castTo = (NsVolumeCollectionHandoverAttr)thatobject;
            if (!CompareBaseTypes(idField, castTo.idField)) return false;
            if (!CompareBaseTypes(replication_partner_idField, castTo.replication_partner_idField)) return false;
            // Each field is listed by hand here, in GetHashCode and in appendFields. A new field
            // left out of any one of them is ignored by that member.
            if (!CompareBaseTypes(no_reverseField, castTo.no_reverseField)) return false;
            return true;
        }

        /// <summary>
        /// Uses the raw fields, so hashing works on an unpopulated field.
        /// </summary>
        override public int GetHashCode() {
            return new {
                idField, 
                replication_partner_idField, 
                no_reverseField
                }.GetHashCode();
        }

        override public String ToString() {
            StringBuilder buffer = new StringBuilder();
            return appendFields(buffer, StringConstants.STR_COMMA).ToString();
        }

        private StringBuilder appendFields(StringBuilder buffer, String FieldSeparator) {
            // Entries print in declaration order, id, replication_partner_id, no_reverse, which
            // matches the XML Order values.
            if (IsPopulated(ID)) {
                buffer.Append(ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append((idField != null)? idField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(REPLICATION_PARTNER_ID)) {
                buffer.Append(REPLICATION_PARTNER_ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append((replication_partner_idField != null)? replication_partner_idField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            // no_reverse is the final key, so unlike the two entries above, no separator is
            // appended after it.
            if (IsPopulated(NO_REVERSE)) {
                buffer.Append(NO_REVERSE);
                buffer.Append(StringConstants.STR_equal);
                // For a Nullable, != null means HasValue. A value prints through bool.ToString as
                // True or False, and no value prints STR_null.
                buffer.Append((no_reverseField != null)? no_reverseField.ToString() : StringConstants.STR_null);
            }
            return buffer;
        }
        #endregion        
    }

    
    /// <summary>
    /// Record of two strings, an id and a name, each guarded by its own key.
    /// </summary>
    [System.SerializableAttribute()]
    public class NsVolumeCollectionSummary : GroupMgmtObject {
        
        public static readonly string ID = "id";
        public static readonly string NAME = "name";
        
        protected string idField;
        
        protected string nameField;
        

        public NsVolumeCollectionSummary() {
        }
        
        /// <summary>
        /// Assigns id, then name, without the IsImmutable check. Both parameters are strings, so
        /// swapped arguments compile silently.
        /// </summary>
        public NsVolumeCollectionSummary(string idField, string nameField) {
            this.idField = idField;
            this.nameField = nameField;
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "id", IsNullable = true, Order = 0)]
        public string Id {
            get {
                if (!IsPopulated(ID)) {
                    throw new MissingFieldException(ID);
                }
                return this.idField;
            }
            set {
                // An immutable instance rejects every write, even one that would store the value
                // it already holds.
                if (this.IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsVolumeCollectionSummary).Name);
                }
            this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "name", IsNullable = true, Order = 1)]
        public string Name {
            get {
                // Each key is checked on its own, so a missing name throws even when id is
                // populated.
                if (!IsPopulated(NAME)) {
                    throw new MissingFieldException(NAME);
                }
                return this.nameField;
            }
            set {
                if (this.IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsVolumeCollectionSummary).Name);
                }
            this.nameField = value;
            }
        }

        #region equals
        /// <summary>
        /// Compares the fields, so an unpopulated id or name on either side does not throw.
        /// </summary>
        override public bool Equals(Object thatobject) {
            if (thatobject == null || GetType() != thatobject.GetType()) return false;
            NsVolumeCollectionSummary castTo = (NsVolumeCollectionSummary)thatobject;
            // Id is compared before name, so a differing id returns false without looking at name.
            if (!CompareBaseTypes(idField, castTo.idField)) return false;
            if (!CompareBaseTypes(nameField, castTo.nameField)) return false;
            return true;
        }

        override public int GetHashCode() {
            // Hashes id and name together; two summaries with the same id but different names
            // usually hash differently.
            return new {
                idField, 
                nameField
                }.GetHashCode();
        }

        override public String ToString() {
            StringBuilder buffer = new StringBuilder();
            return appendFields(buffer, StringConstants.STR_COMMA).ToString();
        }

        private StringBuilder appendFields(StringBuilder buffer, String FieldSeparator) {
            // With only name populated, the text is just name, equal, value, with no leading
            // separator. The separator is written after id, and only when id is populated.
            if (IsPopulated(ID)) {
                buffer.Append(ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append((idField != null)? idField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(NAME)) {
                buffer.Append(NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append((nameField != null)? nameField.ToString() : StringConstants.STR_null);
            }
            return buffer;
        }
        #endregion        
    }

    
    /// <summary>
    /// Holds one list of NsVolumeSummary records under the vol_list key and has no other fields.
    /// </summary>
    [System.SerializableAttribute()]
    public class NsVolumeListReturn : GroupMgmtObject {
        
        public static readonly string VOL_LIST = "vol_list";
        
        /// <summary>
        /// The constructor and setter keep the caller's list reference without copying it, so later
        /// additions or removals on that list show through VolList.
        /// </summary>
        protected System.Collections.Generic.List<NsVolumeSummary> vol_listField;
        
        

        public NsVolumeListReturn() {
        }
        
        public NsVolumeListReturn(System.Collections.Generic.List<NsVolumeSummary> vol_listField) {
            this.vol_listField = vol_listField;
        }
        
        /// <summary>
        /// On a List property, XmlElementAttribute makes XmlSerializer write each item as its own
        /// vol_list element directly inside the parent, with no wrapping array element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "vol_list", IsNullable = true, Order = 0)]
        public System.Collections.Generic.List<NsVolumeSummary> VolList {
            get {
                // The populated check and the setter govern only the list reference; items are
                // added or removed on the returned list itself, outside both checks.
                if (!IsPopulated(VOL_LIST)) {
                    throw new MissingFieldException(VOL_LIST);
                }
                return this.vol_listField;
            }
            set {
                if (this.IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsVolumeListReturn).Name);
                }
            this.vol_listField = value;
            }
        }

        #region equals
        /// <summary>
        /// Compares list contents through CompareListType rather than by reference.
        /// </summary>
        override public bool Equals(Object thatobject) {
            if (thatobject == null || GetType() != thatobject.GetType()) return false;
            NsVolumeListReturn castTo = (NsVolumeListReturn)thatobject;
            // CompareListType receives the raw fields, so how a null list compares with an empty
            // one is decided there, not here.
            if (!this.CompareListType<NsVolumeSummary>(vol_listField, castTo.vol_listField)) return false;
            return true;
        }

        /// <summary>
        /// The anonymous type hashes the list by its item count, so lists that compare equal give
        /// the same hash.
        /// </summary>
        override public int GetHashCode() {
            // For example, two lists that each hold three different summaries both hash from a
            // count of 3, and a null list hashes like an empty one, from 0. Equals decides such
            // collisions.
            return new {
                vol_listCount = vol_listField != null ? vol_listField.Count : 0
                }.GetHashCode();
        }

        override public String ToString() {
            StringBuilder buffer = new StringBuilder();
            return appendFields(buffer, StringConstants.STR_COMMA).ToString();
        }

        private StringBuilder appendFields(StringBuilder buffer, String FieldSeparator) {
            // There is only one key, so no separator is ever appended.
            if (IsPopulated(VOL_LIST)) {
                buffer.Append(VOL_LIST);
                buffer.Append(StringConstants.STR_equal);
                // The list is written through its own ToString; no per-item formatting happens
                // here.
                buffer.Append((vol_listField != null)? vol_listField.ToString() : StringConstants.STR_null);
            }
            return buffer;
        }
        #endregion        
    }

    
    /// <summary>
    /// Record of four strings pairing a volume id and name with a pool id and name. Nothing here
    /// checks that the values belong together.
    /// </summary>
    [System.SerializableAttribute()]
    public class NsVolumePoolInfo : GroupMgmtObject {
        
        public static readonly string VOL_ID = "vol_id";
        public static readonly string VOL_NAME = "vol_name";
        public static readonly string POOL_ID = "pool_id";
        public static readonly string POOL_NAME = "pool_name";
        
        protected string vol_idField;
        
        protected string vol_nameField;
        
        protected string pool_idField;
        
        protected string pool_nameField;
        

        public NsVolumePoolInfo() {
        }
        
        /// <summary>
        /// Parameters follow the XML Order 0 to 3. All four are strings, so passing pool values in
        /// the volume positions compiles without error.
        /// </summary>
        public NsVolumePoolInfo(string vol_idField, string vol_nameField, string pool_idField, string pool_nameField) {
            this.vol_idField = vol_idField;
            this.vol_nameField = vol_nameField;
            this.pool_idField = pool_idField;
            this.pool_nameField = pool_nameField;
        }
        
        /// <summary>
        /// Order values 0 to 3 across the four properties fix the serialized sequence vol_id,
        /// vol_name, pool_id, pool_name.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "vol_id", IsNullable = true, Order = 0)]
        public string VolId {
            get {
                if (!IsPopulated(VOL_ID)) {
                    throw new MissingFieldException(VOL_ID);
                }
                return this.vol_idField;
            }
            set {
                if (this.IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsVolumePoolInfo).Name);
                }
            this.vol_idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "vol_name", IsNullable = true, Order = 1)]
        public string VolName {
            get {
                if (!IsPopulated(VOL_NAME)) {
                    throw new MissingFieldException(VOL_NAME);
                }
                return this.vol_nameField;
            }
            set {
                if (this.IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsVolumePoolInfo).Name);
                }
            this.vol_nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "pool_id", IsNullable = true, Order = 2)]
        public string PoolId {
            get {
                // Each getter checks only its own key, so PoolId can throw while VolId on the same
                // instance succeeds.
                if (!IsPopulated(POOL_ID)) {
                    throw new MissingFieldException(POOL_ID);
                }
                return this.pool_idField;
            }
            set {
                if (this.IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsVolumePoolInfo).Name);
                }
            this.pool_idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "pool_name", IsNullable = true, Order = 3)]
        public string PoolName {
            get {
                if (!IsPopulated(POOL_NAME)) {
                    throw new MissingFieldException(POOL_NAME);
                }
                return this.pool_nameField;
            }
            set {
                if (this.IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsVolumePoolInfo).Name);
                }
            this.pool_nameField = value;
            }
        }

        #region equals
        /// <summary>
        /// All four fields are read directly, so an unpopulated one does not throw.
        /// </summary>
        override public bool Equals(Object thatobject) {
            if (thatobject == null || GetType() != thatobject.GetType()) return false;
            NsVolumePoolInfo castTo = (NsVolumePoolInfo)thatobject;
            // The four comparisons run in field order and stop at the first mismatch, so a
            // differing vol_id decides the result before the pool fields are read.
            if (!CompareBaseTypes(vol_idField, castTo.vol_idField)) return false;
            if (!CompareBaseTypes(vol_nameField, castTo.vol_nameField)) return false;
            if (!CompareBaseTypes(pool_idField, castTo.pool_idField)) return false;
            if (!CompareBaseTypes(pool_nameField, castTo.pool_nameField)) return false;
            return true;
        }

        override public int GetHashCode() {
            // Hashes all four fields, the same set that Equals compares.
            return new {
                vol_idField, 
                vol_nameField, 
                pool_idField, 
                pool_nameField
                }.GetHashCode();
        }

        override public String ToString() {
            StringBuilder buffer = new StringBuilder();
            return appendFields(buffer, StringConstants.STR_COMMA).ToString();
        }

        private StringBuilder appendFields(StringBuilder buffer, String FieldSeparator) {
            // A separator follows each of the first three keys only when that key is populated.
            // With only vol_id and pool_name populated, the text is vol_id, equal, value,
            // separator, pool_name, equal, value.
            if (IsPopulated(VOL_ID)) {
                buffer.Append(VOL_ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append((vol_idField != null)? vol_idField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(VOL_NAME)) {
                buffer.Append(VOL_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append((vol_nameField != null)? vol_nameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(POOL_ID)) {
                buffer.Append(POOL_ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append((pool_idField != null)? pool_idField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(POOL_NAME)) {
                buffer.Append(POOL_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append((pool_nameField != null)? pool_nameField.ToString() : StringConstants.STR_null);
            }
            return buffer;
        }
        #endregion        
    }

    
    /// <summary>
    /// Record of a volume id, a list of NsKeyValue metadata entries and an app_uuid string.
    /// </summary>
    [System.SerializableAttribute()]
    public class NsVolumeSnapshotAttribute : GroupMgmtObject {
        
        public static readonly string VOL_ID = "vol_id";
        public static readonly string METADATA = "metadata";
        public static readonly string APP_UUID = "app_uuid";
        
        protected string vol_idField;
        
        /// <summary>
        /// The list reference arrives through the constructor or setter unchanged, so later edits
        /// to that list appear through Metadata.
        /// </summary>
        protected System.Collections.Generic.List<NsKeyValue> metadataField;
        
        protected string app_uuidField;
        
        

        public NsVolumeSnapshotAttribute() {
        }
        
        /// <summary>
        /// Assigns all three fields directly and stores metadataField as the caller's own list
        /// reference.
        /// </summary>
        public NsVolumeSnapshotAttribute(string vol_idField, System.Collections.Generic.List<NsKeyValue> metadataField, string app_uuidField) {
            this.vol_idField = vol_idField;
            this.metadataField = metadataField;
            this.app_uuidField = app_uuidField;
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "vol_id", IsNullable = true, Order = 0)]
        public string VolId {
            get {
                if (!IsPopulated(VOL_ID)) {
                    throw new MissingFieldException(VOL_ID);
                }
                return this.vol_idField;
            }
            set {
                if (this.IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsVolumeSnapshotAttribute).Name);
                }
            this.vol_idField = value;
            }
        }
        
        /// <summary>
        /// XmlElementAttribute on a List writes each NsKeyValue as its own metadata element inside
        /// the parent, between vol_id and app_uuid.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "metadata", IsNullable = true, Order = 1)]
        public System.Collections.Generic.List<NsKeyValue> Metadata {
            get {
                if (!IsPopulated(METADATA)) {
                    throw new MissingFieldException(METADATA);
                }
                return this.metadataField;
            }
            set {
                if (this.IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsVolumeSnapshotAttribute).Name);
                }
            this.metadataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "app_uuid", IsNullable = true, Order = 2)]
        public string AppUuid {
            get {
                if (!IsPopulated(APP_UUID)) {
                    throw new MissingFieldException(APP_UUID);
                }
                return this.app_uuidField;
            }
            set {
                if (this.IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsVolumeSnapshotAttribute).Name);
                }
            this.app_uuidField = value;
            }
        }

        #region equals
        /// <summary>
        /// Uses CompareBaseTypes for the two strings and CompareListType for the metadata list. The
        /// exact-type check comes first, so comparing against a subclass instance returns false.
        /// </summary>
        override public bool Equals(Object thatobject) {
            if (thatobject == null || GetType() != thatobject.GetType()) return false;
            NsVolumeSnapshotAttribute castTo = (NsVolumeSnapshotAttribute)thatobject;
            if (!CompareBaseTypes(vol_idField, castTo.vol_idField)) return false;
            // Metadata is compared between the two strings, so a differing list ends the
            // comparison before app_uuid is read.
            if (!this.CompareListType<NsKeyValue>(metadataField, castTo.metadataField)) return false;
            if (!CompareBaseTypes(app_uuidField, castTo.app_uuidField)) return false;
            return true;
        }

        /// <summary>
        /// metadataField is left out, as Equals compares it by its contents.
        /// </summary>
        override public int GetHashCode() {
            // Records that differ only in metadata share a hash code, and Equals tells them apart.
            // Changing the list contents after the record is placed in a hash set leaves its code
            // unchanged.
            return new {
                vol_idField, 
                app_uuidField
                }.GetHashCode();
        }

        override public String ToString() {
            StringBuilder buffer = new StringBuilder();
            return appendFields(buffer, StringConstants.STR_COMMA).ToString();
        }

        private StringBuilder appendFields(StringBuilder buffer, String FieldSeparator) {
            if (IsPopulated(VOL_ID)) {
                buffer.Append(VOL_ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append((vol_idField != null)? vol_idField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(METADATA)) {
                buffer.Append(METADATA);
                buffer.Append(StringConstants.STR_equal);
                // Metadata is written through the List's own ToString, not entry by entry.
                buffer.Append((metadataField != null)? metadataField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(APP_UUID)) {
                buffer.Append(APP_UUID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append((app_uuidField != null)? app_uuidField.ToString() : StringConstants.STR_null);
            }
            return buffer;
        }
        #endregion        
    }

    
    /// <summary>
    /// Record of four strings forming two id/name pairs, id/name and vol_id/vol_name. Each is a
    /// separate field with its own key, and nothing here relates one pair to the other.
    /// </summary>
    [System.SerializableAttribute()]
    public class NsVolumeSummary : GroupMgmtObject {
        
        public static readonly string ID = "id";
        /// <summary>
        /// VOL_ID is a separate key from ID, and each getter checks only its own key; the same
        /// holds for NAME and VOL_NAME.
        /// </summary>
        public static readonly string VOL_ID = "vol_id";
        public static readonly string NAME = "name";
        public static readonly string VOL_NAME = "vol_name";
        
        protected string idField;
        
        protected string vol_idField;
        
        protected string nameField;
        
        protected string vol_nameField;
        

        public NsVolumeSummary() {
        }
        
        /// <summary>
        /// Parameters run id, vol_id, name, vol_name, following field order rather than grouping by
        /// pair. All are strings, so the compiler cannot catch a swap.
        /// </summary>
        public NsVolumeSummary(string idField, string vol_idField, string nameField, string vol_nameField) {
            this.idField = idField;
            this.vol_idField = vol_idField;
            this.nameField = nameField;
            this.vol_nameField = vol_nameField;
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "id", IsNullable = true, Order = 0)]
        public string Id {
            get {
                if (!IsPopulated(ID)) {
                    throw new MissingFieldException(ID);
                }
                return this.idField;
            }
            set {
                if (this.IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsVolumeSummary).Name);
                }
            this.idField = value;
            }
        }
        
        /// <summary>
        /// Order = 1 places vol_id between id and name in the XML, which matches the constructor's
        /// parameter order.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "vol_id", IsNullable = true, Order = 1)]
        public string VolId {
            get {
                if (!IsPopulated(VOL_ID)) {
                    throw new MissingFieldException(VOL_ID);
                }
                return this.vol_idField;
            }
            set {
                if (this.IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsVolumeSummary).Name);
                }
            this.vol_idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "name", IsNullable = true, Order = 2)]
        public string Name {
            get {
                if (!IsPopulated(NAME)) {
                    throw new MissingFieldException(NAME);
                }
                return this.nameField;
            }
            set {
                if (this.IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsVolumeSummary).Name);
                }
            this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "vol_name", IsNullable = true, Order = 3)]
        public string VolName {
            get {
                if (!IsPopulated(VOL_NAME)) {
                    throw new MissingFieldException(VOL_NAME);
                }
                return this.vol_nameField;
            }
            set {
                if (this.IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsVolumeSummary).Name);
                }
            this.vol_nameField = value;
            }
        }

        #region equals
        /// <summary>
        /// All four fields are read directly, so an unpopulated field does not make Equals throw.
        /// </summary>
        override public bool Equals(Object thatobject) {
            if (thatobject == null || GetType() != thatobject.GetType()) return false;
            NsVolumeSummary castTo = (NsVolumeSummary)thatobject;
            // Fields are compared in the order id, vol_id, name, vol_name, stopping at the first
            // difference.
            if (!CompareBaseTypes(idField, castTo.idField)) return false;
            if (!CompareBaseTypes(vol_idField, castTo.vol_idField)) return false;
            if (!CompareBaseTypes(nameField, castTo.nameField)) return false;
            if (!CompareBaseTypes(vol_nameField, castTo.vol_nameField)) return false;
            return true;
        }

        override public int GetHashCode() {
            return new {
                idField, 
                vol_idField, 
                nameField, 
                vol_nameField
                }.GetHashCode();
        }

        override public String ToString() {
            StringBuilder buffer = new StringBuilder();
            return appendFields(buffer, StringConstants.STR_COMMA).ToString();
        }

        private StringBuilder appendFields(StringBuilder buffer, String FieldSeparator) {
            // With all four populated, the output runs id, vol_id, name, vol_name, with a
            // separator after each of the first three.
            if (IsPopulated(ID)) {
                buffer.Append(ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append((idField != null)? idField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(VOL_ID)) {
                buffer.Append(VOL_ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append((vol_idField != null)? vol_idField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(NAME)) {
                buffer.Append(NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append((nameField != null)? nameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(VOL_NAME)) {
                buffer.Append(VOL_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append((vol_nameField != null)? vol_nameField.ToString() : StringConstants.STR_null);
            }
            return buffer;
        }
        #endregion        
    }

    
    /// <summary>
    /// Record of four strings, id, name, app_category and full_name, plus a nullable 64-bit lun.
    /// </summary>
    [System.SerializableAttribute()]
    public class NsVolumeSummaryWithAppCategory : GroupMgmtObject {
        
        public static readonly string ID = "id";
        public static readonly string NAME = "name";
        public static readonly string APP_CATEGORY = "app_category";
        public static readonly string FULL_NAME = "full_name";
        public static readonly string LUN = "lun";
        
        protected string idField;
        
        protected string nameField;
        
        protected string app_categoryField;
        
        protected string full_nameField;
        
        /// <summary>
        /// Nullable&lt;long&gt; lets lun hold no value. Any value in the signed 64-bit range is
        /// accepted, since nothing here checks it.
        /// </summary>
        protected System.Nullable<long> lunField;
        

        public NsVolumeSummaryWithAppCategory() {
        }
        
        /// <summary>
        /// Takes five positional parameters, the last a Nullable&lt;long&gt; that also accepts an
        /// int through implicit conversion. The four strings can be swapped without a compiler
        /// error.
        /// </summary>
        public NsVolumeSummaryWithAppCategory(string idField, string nameField, string app_categoryField, string full_nameField, System.Nullable<long> lunField) {
            this.idField = idField;
            this.nameField = nameField;
            this.app_categoryField = app_categoryField;
            this.full_nameField = full_nameField;
            this.lunField = lunField;
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "id", IsNullable = true, Order = 0)]
        public string Id {
            get {
                if (!IsPopulated(ID)) {
                    throw new MissingFieldException(ID);
                }
                return this.idField;
            }
            set {
                if (this.IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsVolumeSummaryWithAppCategory).Name);
                }
            this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "name", IsNullable = true, Order = 1)]
        public string Name {
            get {
                if (!IsPopulated(NAME)) {
                    throw new MissingFieldException(NAME);
                }
                return this.nameField;
            }
            set {
                if (this.IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsVolumeSummaryWithAppCategory).Name);
                }
            this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "app_category", IsNullable = true, Order = 2)]
        public string AppCategory {
            get {
                if (!IsPopulated(APP_CATEGORY)) {
                    throw new MissingFieldException(APP_CATEGORY);
                }
                return this.app_categoryField;
            }
            set {
                if (this.IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsVolumeSummaryWithAppCategory).Name);
                }
            this.app_categoryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "full_name", IsNullable = true, Order = 3)]
        public string FullName {
            get {
                if (!IsPopulated(FULL_NAME)) {
                    throw new MissingFieldException(FULL_NAME);
                }
                return this.full_nameField;
            }
            set {
                if (this.IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsVolumeSummaryWithAppCategory).Name);
                }
            this.full_nameField = value;
            }
        }
        
        /// <summary>
        /// Order = 4 serializes lun last. Because IsNullable is set, a lun with no value is written
        /// as an xsi:nil element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "lun", IsNullable = true, Order = 4)]
        public System.Nullable<long> Lun {
            get {
                // Throws for an unpopulated lun. A populated lun can still hold no value, so
                // callers test HasValue after this returns.
                if (!IsPopulated(LUN)) {
                    throw new MissingFieldException(LUN);
                }
                return this.lunField;
            }
            set {
                if (this.IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsVolumeSummaryWithAppCategory).Name);
                }
            this.lunField = value;
            }
        }

        #region equals
        /// <summary>
        /// Reads all five fields directly, so an unpopulated field on either side does not throw.
        /// </summary>
        override public bool Equals(Object thatobject) {
            if (thatobject == null || GetType() != thatobject.GetType()) return false;
            NsVolumeSummaryWithAppCategory castTo = (NsVolumeSummaryWithAppCategory)thatobject;
            if (!CompareBaseTypes(idField, castTo.idField)) return false;
            if (!CompareBaseTypes(nameField, castTo.nameField)) return false;
            if (!CompareBaseTypes(app_categoryField, castTo.app_categoryField)) return false;
            if (!CompareBaseTypes(full_nameField, castTo.full_nameField)) return false;
            // lun is compared last, and only if all four strings already match.
            if (!CompareBaseTypes(lunField, castTo.lunField)) return false;
            return true;
        }

        override public int GetHashCode() {
            // A lun with no value hashes like a null member of the anonymous type, so records
            // differing only by an absent versus present lun usually hash apart.
            return new {
                idField, 
                nameField, 
                app_categoryField, 
                full_nameField, 
                lunField
                }.GetHashCode();
        }

        override public String ToString() {
            StringBuilder buffer = new StringBuilder();
            return appendFields(buffer, StringConstants.STR_COMMA).ToString();
        }

        private StringBuilder appendFields(StringBuilder buffer, String FieldSeparator) {
            if (IsPopulated(ID)) {
                buffer.Append(ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append((idField != null)? idField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(NAME)) {
                buffer.Append(NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append((nameField != null)? nameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(APP_CATEGORY)) {
                buffer.Append(APP_CATEGORY);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append((app_categoryField != null)? app_categoryField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(FULL_NAME)) {
                buffer.Append(FULL_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append((full_nameField != null)? full_nameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(LUN)) {
                buffer.Append(LUN);
                buffer.Append(StringConstants.STR_equal);
                // For Nullable<long>, != null tests HasValue. A lun of 5 prints through
                // long.ToString as 5, and no value prints STR_null.
                buffer.Append((lunField != null)? lunField.ToString() : StringConstants.STR_null);
            }
            return buffer;
        }
        #endregion        
    }
}
