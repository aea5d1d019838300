/*
 * Describes a change of host type for an initiator: an initiator name, source and destination
 * initiator group lists, and source and destination host type strings, serialized as five XML
 * elements in that order. Getters return a field only when IsPopulated reports its key and throw
 * MissingFieldException otherwise, and setters throw ImmutableObjectException while IsImmutable is
 * true. Equals and GetHashCode work on all five backing fields. ToString delegates to
 * appendFields, which lists only the populated ones.
 */
namespace PelreRix.WS.V1{
    using System;
    using RestSharp;
    using System.Xml.Serialization;


    /// <Summary>
    /// Type definitino of host_type
    /// </Summary>
    [Serializable()]
    public class NsHostType  : GroupMgmtObject
    {

        /// <summary>
        /// Serialize/De-serialize variables
        /// @optional
        /// </summary>
        public static readonly String INITIATOR_NAME = "initiator_name";
        /// <summary>
        /// Each key constant serves as both the IsPopulated lookup key and the
        /// MissingFieldException message, and equals the matching XmlElement name.
        /// </summary>
        public static readonly String SOURCE_INITIATOR_GROUP = "source_initiator_group";
        public static readonly String SOURCE_HOST_TYPE = "source_host_type";
        public static readonly String DESTINATION_INITIATOR_GROUP = "destination_initiator_group";
        public static readonly String DESTINATION_HOST_TYPE = "destination_host_type";

        /// <summary>
        /// Private variables
        /// </summary>
        protected String initiator_nameField;
        /// <summary>
        /// The two group fields are lists of strings and the other three are single strings. Equals
        /// and GetHashCode treat the two kinds differently.
        /// </summary>
        protected System.Collections.Generic.List<String> source_initiator_groupField;
        protected String source_host_typeField;
        protected System.Collections.Generic.List<String> destination_initiator_groupField;
        protected String destination_host_typeField;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public NsHostType() {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public NsHostType(
                String initiator_nameField,
                System.Collections.Generic.List<String> source_initiator_groupField,
                String source_host_typeField,
                System.Collections.Generic.List<String> destination_initiator_groupField,
                String destination_host_typeField) {
            // The five arguments are stored exactly as passed, with no IsImmutable check. The two
            // lists are shared by reference with the caller.
            this.initiator_nameField = initiator_nameField;
            this.source_initiator_groupField = source_initiator_groupField;
            this.source_host_typeField = source_host_typeField;
            this.destination_initiator_groupField = destination_initiator_groupField;
            this.destination_host_typeField = destination_host_typeField;
        }

        /// <summary>
        /// Name initiator_name
        /// </summary>
        [XmlElement(ElementName="initiator_name", IsNullable=true, Order=0)]
        public String InitiatorName {
            get {
                // When the key is not populated, reading throws instead of returning null, so
                // callers that only need a value if present must check population first.
                if(IsPopulated(INITIATOR_NAME)){
                    return this.initiator_nameField;
                } else{
                    throw new MissingFieldException(INITIATOR_NAME);
                }
            }
            set {
                // The check comes before the assignment, so an immutable instance keeps its
                // previous initiator name.
                if (IsImmutable()) { throw new ImmutableObjectException(typeof(NsHostType).Name); }
                this.initiator_nameField = value;
            }
        }

        /// <summary>
        /// Name source_initiator_group
        /// </summary>
        [XmlElement(ElementName="source_initiator_group", IsNullable=true, Order=1)]
        public System.Collections.Generic.List<String> SourceInitiatorGroup {
            get {
                // The returned list is the stored instance, so a caller can add or remove group
                // names without going through the setter or its immutability check.
                if(IsPopulated(SOURCE_INITIATOR_GROUP)){
                    return this.source_initiator_groupField;
                } else{
                    throw new MissingFieldException(SOURCE_INITIATOR_GROUP);
                }
            }
            set {
                // The whole list reference is replaced here; this guard does not apply to edits
                // made to the list's contents.
                if (IsImmutable()) { throw new ImmutableObjectException(typeof(NsHostType).Name); }
                this.source_initiator_groupField = value;
            }
        }

        /// <summary>
        /// Name source_host_type
        /// </summary>
        [XmlElement(ElementName="source_host_type", IsNullable=true, Order=2)]
        public String SourceHostType {
            get {
                // The same populated-or-throw rule holds for both host type strings. A populated
                // value may be null, since IsNullable=true allows a nil element.
                if(IsPopulated(SOURCE_HOST_TYPE)){
                    return this.source_host_typeField;
                } else{
                    throw new MissingFieldException(SOURCE_HOST_TYPE);
                }
            }
            set {
                if (IsImmutable()) { throw new ImmutableObjectException(typeof(NsHostType).Name); }
                this.source_host_typeField = value;
            }
        }

        /// <summary>
        /// Name destination_initiator_group
        /// </summary>
        [XmlElement(ElementName="destination_initiator_group", IsNullable=true, Order=3)]
        public System.Collections.Generic.List<String> DestinationInitiatorGroup {
            get {
                // The destination group list behaves like the source list: a populated key returns
                // the stored instance, which may be null.
                if(IsPopulated(DESTINATION_INITIATOR_GROUP)){
                    return this.destination_initiator_groupField;
                } else{
                    throw new MissingFieldException(DESTINATION_INITIATOR_GROUP);
                }
            }
            set {
                if (IsImmutable()) { throw new ImmutableObjectException(typeof(NsHostType).Name); }
                this.destination_initiator_groupField = value;
            }
        }

        /// <summary>
        /// Name destination_host_type
        /// </summary>
        [XmlElement(ElementName="destination_host_type", IsNullable=true, Order=4)]
        public String DestinationHostType {
            get {
                if(IsPopulated(DESTINATION_HOST_TYPE)){
                    return this.destination_host_typeField;
                } else{
                    throw new MissingFieldException(DESTINATION_HOST_TYPE);
                }
            }
            set {
                // This is the last of the five setters and follows the same guard order as the
                // others: immutability check first, then assignment.
                if (IsImmutable()) { throw new ImmutableObjectException(typeof(NsHostType).Name); }
                this.destination_host_typeField = value;
            }
        }

        /// <summary>
        /// Equals
        /// </summary>
        public override bool Equals(object thatobject) {
            // An exact runtime type match is required, so a subclass instance is never equal to an
            // NsHostType, and Equals(null) is false.
            if (null == thatobject || GetType() != thatobject.GetType()) {
                return false;
            }

            NsHostType that = (NsHostType) thatobject;

            // All five backing fields are read here, so an unpopulated field on either side does
            // not make Equals throw. The source and destination group lists use CompareListType.
            // The names and host types use CompareBaseTypes.
            if (!CompareBaseTypes(this.initiator_nameField, that.initiator_nameField)) {
                return false;
            }

            if (!CompareListType(this.source_initiator_groupField, that.source_initiator_groupField)) {
                return false;
            }

            if (!CompareBaseTypes(this.source_host_typeField, that.source_host_typeField)) {
                return false;
            }

            if (!CompareListType(this.destination_initiator_groupField, that.destination_initiator_groupField)) {
                return false;
            }

            if (!CompareBaseTypes(this.destination_host_typeField, that.destination_host_typeField)) {
                return false;
            }

			return true;
        }

        /// <summary>
        /// HashCode()
        /// </summary>
        public override int GetHashCode() {
            // Each list is replaced by ListCountHash of it, because List<T> does not override
            // GetHashCode and hashing the list itself would depend on the instance. The three
            // strings are hashed by value through the anonymous type.
            return new { initiator_nameField, source_initiator_groupField = ListCountHash(source_initiator_groupField), source_host_typeField, destination_initiator_groupField = ListCountHash(destination_initiator_groupField), destination_host_typeField }.GetHashCode();
        }

        /// <summary>
        /// ToString()
        /// </summary>
        public override string ToString() {
            System.Text.StringBuilder buffer = new System.Text.StringBuilder();
            // STR_COMMA is the separator written between populated fields.
            appendFields(buffer, StringConstants.STR_COMMA);
            return buffer.ToString();
        }

        /// <summary>
        /// appendFields
        /// </summary>
        private System.Text.StringBuilder appendFields(System.Text.StringBuilder buffer, String FieldSeparator) {
            // Fields appear in XmlElement order. For example, with only initiator_name and
            // destination_host_type populated, the output is initiator_name, STR_equal, the name,
            // the separator, then destination_host_type, STR_equal and its value.
            if (IsPopulated(INITIATOR_NAME)) {
                buffer.Append(INITIATOR_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append((initiator_nameField != null) ? initiator_nameField.ToString(): StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            // The list's own ToString result is appended here, not a joined listing of its items.
            if (IsPopulated(SOURCE_INITIATOR_GROUP)) {
                buffer.Append(SOURCE_INITIATOR_GROUP);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append((source_initiator_groupField != null) ? source_initiator_groupField.ToString(): StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(SOURCE_HOST_TYPE)) {
                buffer.Append(SOURCE_HOST_TYPE);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append((source_host_typeField != null) ? source_host_typeField.ToString(): StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(DESTINATION_INITIATOR_GROUP)) {
                buffer.Append(DESTINATION_INITIATOR_GROUP);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append((destination_initiator_groupField != null) ? destination_initiator_groupField.ToString(): StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            // The final field appends no separator, so the output ends with a separator only when
            // destination_host_type is unpopulated and an earlier field is populated.
            if (IsPopulated(DESTINATION_HOST_TYPE)) {
                buffer.Append(DESTINATION_HOST_TYPE);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append((destination_host_typeField != null) ? destination_host_typeField.ToString(): StringConstants.STR_null);
            }
            return buffer;
        }
    }
}
