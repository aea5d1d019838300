/*
 * Holds one software version record with eleven optional fields, serialized as XML elements in a
 * fixed order and built on GroupMgmtObject. Each property getter passes the field's name constant
 * to the base class's IsPopulated and throws MissingFieldException if that check fails. Each
 * setter throws ImmutableObjectException when IsImmutable reports true. Equals and GetHashCode
 * work on the raw backing fields and ignore populated state, whereas ToString lists only populated
 * fields. The string constants are the shared key between the property guards, the exceptions and
 * the text output.
 */
namespace PelreRix.WS.V1
{
    using System;
    using System.Text;
    using System.Xml.Serialization;

    /// <summary>
    /// Serializable covers runtime serialization of the fields, while the XML form goes through the
    /// public properties with their XmlElement attributes.
    /// </summary>
    [Serializable]
    public class SoftwareVersion : GroupMgmtObject
    {
        /// <summary>
        /// Backing fields are protected, so subclasses can read and write them directly, bypassing
        /// both the populated check in the getters and the immutability check in the setters.
        /// </summary>
        protected string versionField;
        protected string signatureField;
        protected string nameField;
        protected String statusField;
        /// <summary>
        /// Nullable types let the byte counts, release date and flags hold null, which ToString
        /// prints as StringConstants.STR_null and the XML form writes as a nil element because
        /// IsNullable is true.
        /// </summary>
        protected System.Nullable<long> total_bytesField;
        protected System.Nullable<long> downloaded_bytesField;
        protected String blacklist_reasonField;
        protected System.Nullable<long> release_dateField;
        protected System.Nullable<Boolean> is_manually_downloadedField;
        protected string release_statusField;
        protected System.Nullable<Boolean> no_partial_responseField;

        /// <summary>
        /// These names are passed to IsPopulated, used as MissingFieldException messages and
        /// printed by ToString, and each matches the ElementName of its XmlElement attribute, so
        /// renaming one means changing both.
        /// </summary>
        public static readonly string VERSION = "version";
        public static readonly string SIGNATURE = "signature";
        public static readonly string NAME = "name";
        public static readonly string STATUS = "status";
        public static readonly string TOTAL_BYTES = "total_bytes";
        public static readonly string DOWNLOADED_BYTES = "downloaded_bytes";
        public static readonly string BLACKLIST_REASON = "blacklist_reason";
        public static readonly string RELEASE_DATE = "release_date";
        public static readonly string IS_MANUALLY_DOWNLOADED = "is_manually_downloaded";
        public static readonly string RELEASE_STATUS = "release_status";
        public static readonly string NO_PARTIAL_RESPONSE = "no_partial_response";

        /// <summary>
        /// XmlSerializer needs this parameterless constructor, because it creates the object first
        /// and then fills it through the property setters.
        /// </summary>
        public SoftwareVersion() { }

        /// <summary>
        /// Assigns all eleven backing fields directly rather than through the setters, so no
        /// IsImmutable check runs here, and null arguments are stored as given.
        /// </summary>
        public SoftwareVersion(string versionField, string signatureField, string nameField, String statusField, System.Nullable<long> total_bytesField, System.Nullable<long> downloaded_bytesField, String blacklist_reasonField, System.Nullable<long> release_dateField, System.Nullable<Boolean> is_manually_downloadedField, string release_statusField, System.Nullable<Boolean> no_partial_responseField)
        {
            this.versionField = versionField;
            this.signatureField = signatureField;
            this.nameField = nameField;
            this.statusField = statusField;
            this.total_bytesField = total_bytesField;
            this.downloaded_bytesField = downloaded_bytesField;
            this.blacklist_reasonField = blacklist_reasonField;
            this.release_dateField = release_dateField;
            this.is_manually_downloadedField = is_manually_downloadedField;
            this.release_statusField = release_statusField;
            this.no_partial_responseField = no_partial_responseField;
        }

        /// <summary>
        /// Order fixes the element sequence from 0 to 10. When writing, XmlSerializer reads each
        /// property through its getter, so a field that IsPopulated rejects makes serialization
        /// fail with that getter's MissingFieldException as the cause.
        /// </summary>
        [XmlElement(ElementName = "version", IsNullable = true, Order = 0)]
        public string Version
        {
            // A populated field that holds null still returns null, because only the populated
            // check throws and a null value does not.
            get { if (!IsPopulated(VERSION)) { throw new MissingFieldException(VERSION); } return this.versionField; }
            // The exception carries the class name rather than the field name, unlike the getter's
            // MissingFieldException.
            set { if (IsImmutable()) { throw new ImmutableObjectException(typeof(SoftwareVersion).Name); } this.versionField = value; }
        }

        [XmlElement(ElementName = "signature", IsNullable = true, Order = 1)]
        public string Signature
        {
            get { if (!IsPopulated(SIGNATURE)) { throw new MissingFieldException(SIGNATURE); } return this.signatureField; }
            set { if (IsImmutable()) { throw new ImmutableObjectException(typeof(SoftwareVersion).Name); } this.signatureField = value; }
        }

        [XmlElement(ElementName = "name", IsNullable = true, Order = 2)]
        public string Name
        {
            get { if (!IsPopulated(NAME)) { throw new MissingFieldException(NAME); } return this.nameField; }
            set { if (IsImmutable()) { throw new ImmutableObjectException(typeof(SoftwareVersion).Name); } this.nameField = value; }
        }

        [XmlElement(ElementName = "status", IsNullable = true, Order = 3)]
        public String Status
        {
            get { if (!IsPopulated(STATUS)) { throw new MissingFieldException(STATUS); } return this.statusField; }
            set { if (IsImmutable()) { throw new ImmutableObjectException(typeof(SoftwareVersion).Name); } this.statusField = value; }
        }

        [XmlElement(ElementName = "total_bytes", IsNullable = true, Order = 4)]
        public System.Nullable<long> TotalBytes
        {
            // The nullable is returned as it is, so callers still have to check HasValue after the
            // populated check passes.
            get { if (!IsPopulated(TOTAL_BYTES)) { throw new MissingFieldException(TOTAL_BYTES); } return this.total_bytesField; }
            set { if (IsImmutable()) { throw new ImmutableObjectException(typeof(SoftwareVersion).Name); } this.total_bytesField = value; }
        }

        [XmlElement(ElementName = "downloaded_bytes", IsNullable = true, Order = 5)]
        public System.Nullable<long> DownloadedBytes
        {
            get { if (!IsPopulated(DOWNLOADED_BYTES)) { throw new MissingFieldException(DOWNLOADED_BYTES); } return this.downloaded_bytesField; }
            set { if (IsImmutable()) { throw new ImmutableObjectException(typeof(SoftwareVersion).Name); } this.downloaded_bytesField = value; }
        }

        [XmlElement(ElementName = "blacklist_reason", IsNullable = true, Order = 6)]
        public String BlacklistReason
        {
            get { if (!IsPopulated(BLACKLIST_REASON)) { throw new MissingFieldException(BLACKLIST_REASON); } return this.blacklist_reasonField; }
            set { if (IsImmutable()) { throw new ImmutableObjectException(typeof(SoftwareVersion).Name); } this.blacklist_reasonField = value; }
        }

        [XmlElement(ElementName = "release_date", IsNullable = true, Order = 7)]
        public System.Nullable<long> ReleaseDate
        {
            get { if (!IsPopulated(RELEASE_DATE)) { throw new MissingFieldException(RELEASE_DATE); } return this.release_dateField; }
            set { if (IsImmutable()) { throw new ImmutableObjectException(typeof(SoftwareVersion).Name); } this.release_dateField = value; }
        }

        [XmlElement(ElementName = "is_manually_downloaded", IsNullable = true, Order = 8)]
        public System.Nullable<Boolean> IsManuallyDownloaded
        {
            get { if (!IsPopulated(IS_MANUALLY_DOWNLOADED)) { throw new MissingFieldException(IS_MANUALLY_DOWNLOADED); } return this.is_manually_downloadedField; }
            set { if (IsImmutable()) { throw new ImmutableObjectException(typeof(SoftwareVersion).Name); } this.is_manually_downloadedField = value; }
        }

        [XmlElement(ElementName = "release_status", IsNullable = true, Order = 9)]
        public string ReleaseStatus
        {
            get { if (!IsPopulated(RELEASE_STATUS)) { throw new MissingFieldException(RELEASE_STATUS); } return this.release_statusField; }
            set { if (IsImmutable()) { throw new ImmutableObjectException(typeof(SoftwareVersion).Name); } this.release_statusField = value; }
        }

        [XmlElement(ElementName = "no_partial_response", IsNullable = true, Order = 10)]
        public System.Nullable<Boolean> NoPartialResponse
        {
            get { if (!IsPopulated(NO_PARTIAL_RESPONSE)) { throw new MissingFieldException(NO_PARTIAL_RESPONSE); } return this.no_partial_responseField; }
            set { if (IsImmutable()) { throw new ImmutableObjectException(typeof(SoftwareVersion).Name); } this.no_partial_responseField = value; }
        }

        public override bool Equals(Object thatobject)
        {
            // The exact runtime types must match, so a subclass instance never equals a
            // SoftwareVersion, even when all fields are identical.
            if( thatobject == null || this.GetType() != thatobject.GetType() ) { return false; }
            SoftwareVersion thatobj = (SoftwareVersion) thatobject;
            // These comparisons read the backing fields directly, so no populated check or
            // exception happens during comparison.
            if(!CompareBaseTypes(this.versionField, thatobj.versionField)) { return false; }
            if(!CompareBaseTypes(this.signatureField, thatobj.signatureField)) { return false; }
            if(!CompareBaseTypes(this.nameField, thatobj.nameField)) { return false; }
            if(!CompareBaseTypes(this.statusField, thatobj.statusField)) { return false; }
            if(!CompareBaseTypes(this.total_bytesField, thatobj.total_bytesField)) { return false; }
            if(!CompareBaseTypes(this.downloaded_bytesField, thatobj.downloaded_bytesField)) { return false; }
            if(!CompareBaseTypes(this.blacklist_reasonField, thatobj.blacklist_reasonField)) { return false; }
            if(!CompareBaseTypes(this.release_dateField, thatobj.release_dateField)) { return false; }
            if(!CompareBaseTypes(this.is_manually_downloadedField, thatobj.is_manually_downloadedField)) { return false; }
            if(!CompareBaseTypes(this.release_statusField, thatobj.release_statusField)) { return false; }
            // Fields are compared in declaration order, and the first mismatch returns false
            // without examining the fields after it.
            if(!CompareBaseTypes(this.no_partial_responseField, thatobj.no_partial_responseField)) { return false; }
            return true;
        }

        public override int GetHashCode()
        {
            // The anonymous type combines the hash codes of all eleven fields in this order, and
            // null fields hash without error. Populated state is left out here, as it is in
            // Equals.
            var hashcalc = new { versionField, signatureField, nameField, statusField, total_bytesField, downloaded_bytesField, blacklist_reasonField, release_dateField, is_manually_downloadedField, release_statusField, no_partial_responseField };
            return hashcalc.GetHashCode();
        }

        public override String ToString()
        {
            StringBuilder buffer = new StringBuilder();
            // appendFields returns the same builder it was given, so its result can be ignored
            // here. For example, if VERSION is populated with "2.1" and NAME is populated with
            // null, the text is version, STR_equal, 2.1, the comma separator, then name,
            // STR_equal, STR_null and the separator again.
            appendFields(buffer, StringConstants.STR_COMMA);
            return buffer.ToString();
        }

        private StringBuilder appendFields(StringBuilder buffer, String FieldSeparator)
        {
            // Each line appends only when IsPopulated reports the field, so unpopulated fields are
            // left out of the text instead of throwing as the getters would.
            if(IsPopulated(VERSION)) { buffer.Append(VERSION); buffer.Append(StringConstants.STR_equal); buffer.Append(( this.versionField != null ) ? this.versionField.ToString(): StringConstants.STR_null); buffer.Append(FieldSeparator); }
            if(IsPopulated(SIGNATURE)) { buffer.Append(SIGNATURE); buffer.Append(StringConstants.STR_equal); buffer.Append(( this.signatureField != null ) ? this.signatureField.ToString(): StringConstants.STR_null); buffer.Append(FieldSeparator); }
            if(IsPopulated(NAME)) { buffer.Append(NAME); buffer.Append(StringConstants.STR_equal); buffer.Append(( this.nameField != null ) ? this.nameField.ToString(): StringConstants.STR_null); buffer.Append(FieldSeparator); }
            if(IsPopulated(STATUS)) { buffer.Append(STATUS); buffer.Append(StringConstants.STR_equal); buffer.Append(( this.statusField != null ) ? this.statusField.ToString(): StringConstants.STR_null); buffer.Append(FieldSeparator); }
            // Nullable value fields are tested with HasValue instead of a null check. When a value
            // is set, Nullable ToString prints the number, and for the boolean flags below it
            // prints True or False.
            if(IsPopulated(TOTAL_BYTES)) { buffer.Append(TOTAL_BYTES); buffer.Append(StringConstants.STR_equal); buffer.Append(( this.total_bytesField.HasValue ) ? this.total_bytesField.ToString(): StringConstants.STR_null); buffer.Append(FieldSeparator); }
            if(IsPopulated(DOWNLOADED_BYTES)) { buffer.Append(DOWNLOADED_BYTES); buffer.Append(StringConstants.STR_equal); buffer.Append(( this.downloaded_bytesField.HasValue ) ? this.downloaded_bytesField.ToString(): StringConstants.STR_null); buffer.Append(FieldSeparator); }
            if(IsPopulated(BLACKLIST_REASON)) { buffer.Append(BLACKLIST_REASON); buffer.Append(StringConstants.STR_equal); buffer.Append(( this.blacklist_reasonField != null ) ? this.blacklist_reasonField.ToString(): StringConstants.STR_null); buffer.Append(FieldSeparator); }
            if(IsPopulated(RELEASE_DATE)) { buffer.Append(RELEASE_DATE); buffer.Append(StringConstants.STR_equal); buffer.Append(( this.release_dateField.HasValue ) ? this.release_dateField.ToString(): StringConstants.STR_null); buffer.Append(FieldSeparator); }
            if(IsPopulated(IS_MANUALLY_DOWNLOADED)) { buffer.Append(IS_MANUALLY_DOWNLOADED); buffer.Append(StringConstants.STR_equal); buffer.Append(( this.is_manually_downloadedField.HasValue ) ? this.is_manually_downloadedField.ToString(): StringConstants.STR_null); buffer.Append(FieldSeparator); }
            if(IsPopulated(RELEASE_STATUS)) { buffer.Append(RELEASE_STATUS); buffer.Append(StringConstants.STR_equal); buffer.Append(( this.release_statusField != null ) ? this.release_statusField.ToString(): StringConstants.STR_null); buffer.Append(FieldSeparator); }
            // No separator follows this last entry, unlike every entry above it.
            if(IsPopulated(NO_PARTIAL_RESPONSE)) { buffer.Append(NO_PARTIAL_RESPONSE); buffer.Append(StringConstants.STR_equal); buffer.Append(( this.no_partial_responseField.HasValue ) ? this.no_partial_responseField.ToString(): StringConstants.STR_null); }
            return buffer;
        }
    }
}
