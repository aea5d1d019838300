/*
 * Holds one initiator group record as nineteen optional fields, read and written through guarded
 * properties and mapped to XML elements. Each public property asks the base class before touching
 * its backing field. Reading a field that IsPopulated does not report throws
 * MissingFieldException, and assigning while IsImmutable is true throws ImmutableObjectException.
 * The string constants are the keys for those checks and the labels in ToString output. Equals,
 * GetHashCode and ToString read the backing fields directly, and ToString includes only the fields
 * that IsPopulated reports.
 */
using RestSharp;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace PelreRix.WS.V1
{
    /// <summary>
    /// The population and immutability checks used by every property, and the CompareBaseTypes and
    /// CompareListType helpers used by Equals, come from GroupMgmtObject. This class adds only the
    /// field set and its per-field wiring.
    /// </summary>
    [Serializable]
    public class InitiatorGroup : GroupMgmtObject
    {
        /// <summary>
        /// Each constant has the same text as the XmlElement ElementName of its property. It is the
        /// key passed to IsPopulated and to MissingFieldException, and the label written by
        /// appendFields. A new field needs a constant, an attributed property, a backing field, a
        /// constructor parameter, and entries in Equals, GetHashCode and appendFields, all using
        /// the same key.
        /// </summary>
        public static readonly String ID = "id";
        public static readonly String NAME = "name";
        public static readonly String FULL_NAME = "full_name";
        public static readonly String SEARCH_NAME = "search_name";
        public static readonly String DESCRIPTION = "description";
        public static readonly String ACCESS_PROTOCOL = "access_protocol";
        public static readonly String HOST_TYPE = "host_type";
        public static readonly String FC_TDZ_PORTS = "fc_tdz_ports";
        public static readonly String TARGET_SUBNETS = "target_subnets";
        public static readonly String ISCSI_INITIATORS = "iscsi_initiators";
        public static readonly String FC_INITIATORS = "fc_initiators";
        public static readonly String CREATION_TIME = "creation_time";
        public static readonly String LAST_MODIFIED = "last_modified";
        public static readonly String VP_OVERRIDE = "vp_override";
        public static readonly String APP_UUID = "app_uuid";
        public static readonly String VOLUME_COUNT = "volume_count";
        public static readonly String VOLUME_LIST = "volume_list";
        public static readonly String NUM_CONNECTIONS = "num_connections";
        public static readonly String METADATA = "metadata";
        /// <summary>
        /// Every property follows the same pattern. The getter throws MissingFieldException naming
        /// the key when IsPopulated(key) is false; otherwise it returns the backing field, which
        /// may still be null. The setter throws ImmutableObjectException with the class name when
        /// IsImmutable() is true; otherwise it stores the value. XmlSerializer reads public
        /// properties, so serializing an instance runs these getters and stops at the first
        /// unpopulated field.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "id", IsNullable = true, Order = 0)]
        public String Id { get { if (!IsPopulated(ID)) { throw new MissingFieldException(ID); } else { return idField; } } set { if (IsImmutable()) { throw new ImmutableObjectException(typeof(InitiatorGroup).Name); } else { this.idField = value; } } }
        /// <summary>
        /// Backing fields are protected, so subclasses can read and write them without the
        /// population and immutability checks. XmlSerializer ignores them because it handles only
        /// public members.
        /// </summary>
        protected String idField;
        /// <summary>
        /// IsNullable = true makes XmlSerializer write a null value as an empty element marked
        /// xsi:nil instead of leaving the element out.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "name", IsNullable = true, Order = 1)]
        public String Name { get { if (!IsPopulated(NAME)) { throw new MissingFieldException(NAME); } else { return nameField; } } set { if (IsImmutable()) { throw new ImmutableObjectException(typeof(InitiatorGroup).Name); } else { this.nameField = value; } } }
        protected String nameField;
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "full_name", IsNullable = true, Order = 2)]
        public String FullName { get { if (!IsPopulated(FULL_NAME)) { throw new MissingFieldException(FULL_NAME); } else { return full_nameField; } } set { if (IsImmutable()) { throw new ImmutableObjectException(typeof(InitiatorGroup).Name); } else { this.full_nameField = value; } } }
        protected String full_nameField;
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "search_name", IsNullable = true, Order = 3)]
        public String SearchName { get { if (!IsPopulated(SEARCH_NAME)) { throw new MissingFieldException(SEARCH_NAME); } else { return search_nameField; } } set { if (IsImmutable()) { throw new ImmutableObjectException(typeof(InitiatorGroup).Name); } else { this.search_nameField = value; } } }
        protected String search_nameField;
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "description", IsNullable = true, Order = 4)]
        public String Description { get { if (!IsPopulated(DESCRIPTION)) { throw new MissingFieldException(DESCRIPTION); } else { return descriptionField; } } set { if (IsImmutable()) { throw new ImmutableObjectException(typeof(InitiatorGroup).Name); } else { this.descriptionField = value; } } }
        protected String descriptionField;
        /// <summary>
        /// The field is a nullable enum, so a populated field can still hold null. appendFields
        /// prints that case as StringConstants.STR_null rather than an enum name.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "access_protocol", IsNullable = true, Order = 5)]
        public NsAccessProtocol? AccessProtocol { get { if (!IsPopulated(ACCESS_PROTOCOL)) { throw new MissingFieldException(ACCESS_PROTOCOL); } else { return access_protocolField; } } set { if (IsImmutable()) { throw new ImmutableObjectException(typeof(InitiatorGroup).Name); } else { this.access_protocolField = value; } } }
        protected NsAccessProtocol? access_protocolField;
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "host_type", IsNullable = true, Order = 6)]
        public String HostType { get { if (!IsPopulated(HOST_TYPE)) { throw new MissingFieldException(HOST_TYPE); } else { return host_typeField; } } set { if (IsImmutable()) { throw new ImmutableObjectException(typeof(InitiatorGroup).Name); } else { this.host_typeField = value; } } }
        protected String host_typeField;
        /// <summary>
        /// The getter returns the stored list instance itself. The immutability check guards only
        /// assignment to the property, not calls such as Add on the list the getter returned.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "fc_tdz_ports", IsNullable = true, Order = 7)]
        public List<NsFcTdzPort> FcTdzPorts { get { if (!IsPopulated(FC_TDZ_PORTS)) { throw new MissingFieldException(FC_TDZ_PORTS); } else { return fc_tdz_portsField; } } set { if (IsImmutable()) { throw new ImmutableObjectException(typeof(InitiatorGroup).Name); } else { this.fc_tdz_portsField = value; } } }
        protected List<NsFcTdzPort> fc_tdz_portsField;
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "target_subnets", IsNullable = true, Order = 8)]
        public List<NsTargetSubnet> TargetSubnets { get { if (!IsPopulated(TARGET_SUBNETS)) { throw new MissingFieldException(TARGET_SUBNETS); } else { return target_subnetsField; } } set { if (IsImmutable()) { throw new ImmutableObjectException(typeof(InitiatorGroup).Name); } else { this.target_subnetsField = value; } } }
        protected List<NsTargetSubnet> target_subnetsField;
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "iscsi_initiators", IsNullable = true, Order = 9)]
        public List<NsISCSIInitiator> IscsiInitiators { get { if (!IsPopulated(ISCSI_INITIATORS)) { throw new MissingFieldException(ISCSI_INITIATORS); } else { return iscsi_initiatorsField; } } set { if (IsImmutable()) { throw new ImmutableObjectException(typeof(InitiatorGroup).Name); } else { this.iscsi_initiatorsField = value; } } }
        protected List<NsISCSIInitiator> iscsi_initiatorsField;
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "fc_initiators", IsNullable = true, Order = 10)]
        public List<NsFCInitiator> FcInitiators { get { if (!IsPopulated(FC_INITIATORS)) { throw new MissingFieldException(FC_INITIATORS); } else { return fc_initiatorsField; } } set { if (IsImmutable()) { throw new ImmutableObjectException(typeof(InitiatorGroup).Name); } else { this.fc_initiatorsField = value; } } }
        protected List<NsFCInitiator> fc_initiatorsField;
        /// <summary>
        /// Timestamps are kept as nullable 64-bit integers exactly as assigned. Nothing here
        /// converts them to dates or checks their range.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "creation_time", IsNullable = true, Order = 11)]
        public Int64? CreationTime { get { if (!IsPopulated(CREATION_TIME)) { throw new MissingFieldException(CREATION_TIME); } else { return creation_timeField; } } set { if (IsImmutable()) { throw new ImmutableObjectException(typeof(InitiatorGroup).Name); } else { this.creation_timeField = value; } } }
        protected Int64? creation_timeField;
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "last_modified", IsNullable = true, Order = 12)]
        public Int64? LastModified { get { if (!IsPopulated(LAST_MODIFIED)) { throw new MissingFieldException(LAST_MODIFIED); } else { return last_modifiedField; } } set { if (IsImmutable()) { throw new ImmutableObjectException(typeof(InitiatorGroup).Name); } else { this.last_modifiedField = value; } } }
        protected Int64? last_modifiedField;
        /// <summary>
        /// Three states: true, false, or null. A populated field holding null prints as STR_null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "vp_override", IsNullable = true, Order = 13)]
        public Boolean? VpOverride { get { if (!IsPopulated(VP_OVERRIDE)) { throw new MissingFieldException(VP_OVERRIDE); } else { return vp_overrideField; } } set { if (IsImmutable()) { throw new ImmutableObjectException(typeof(InitiatorGroup).Name); } else { this.vp_overrideField = value; } } }
        protected Boolean? vp_overrideField;
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "app_uuid", IsNullable = true, Order = 14)]
        public String AppUuid { get { if (!IsPopulated(APP_UUID)) { throw new MissingFieldException(APP_UUID); } else { return app_uuidField; } } set { if (IsImmutable()) { throw new ImmutableObjectException(typeof(InitiatorGroup).Name); } else { this.app_uuidField = value; } } }
        protected String app_uuidField;
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "volume_count", IsNullable = true, Order = 15)]
        public Int64? VolumeCount { get { if (!IsPopulated(VOLUME_COUNT)) { throw new MissingFieldException(VOLUME_COUNT); } else { return volume_countField; } } set { if (IsImmutable()) { throw new ImmutableObjectException(typeof(InitiatorGroup).Name); } else { this.volume_countField = value; } } }
        protected Int64? volume_countField;
        /// <summary>
        /// The list holds whole element objects. Equals compares it with CompareListType, and
        /// GetHashCode folds it through ListHash like the other lists.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "volume_list", IsNullable = true, Order = 16)]
        public List<NsVolumeSummaryWithAppCategory> VolumeList { get { if (!IsPopulated(VOLUME_LIST)) { throw new MissingFieldException(VOLUME_LIST); } else { return volume_listField; } } set { if (IsImmutable()) { throw new ImmutableObjectException(typeof(InitiatorGroup).Name); } else { this.volume_listField = value; } } }
        protected List<NsVolumeSummaryWithAppCategory> volume_listField;
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "num_connections", IsNullable = true, Order = 17)]
        public Int64? NumConnections { get { if (!IsPopulated(NUM_CONNECTIONS)) { throw new MissingFieldException(NUM_CONNECTIONS); } else { return num_connectionsField; } } set { if (IsImmutable()) { throw new ImmutableObjectException(typeof(InitiatorGroup).Name); } else { this.num_connectionsField = value; } } }
        protected Int64? num_connectionsField;
        /// <summary>
        /// Order values run from 0 to 18 in declaration order. XmlSerializer requires an Order on
        /// every element member once any member has one, so a new member needs an Order too.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "metadata", IsNullable = true, Order = 18)]
        public List<NsKeyValue> Metadata { get { if (!IsPopulated(METADATA)) { throw new MissingFieldException(METADATA); } else { return metadataField; } } set { if (IsImmutable()) { throw new ImmutableObjectException(typeof(InitiatorGroup).Name); } else { this.metadataField = value; } } }
        protected List<NsKeyValue> metadataField;


        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create instances while
        /// deserializing. All fields start at their defaults: null for references and nullable
        /// values.
        /// </summary>
        public InitiatorGroup() { }
        /// <summary>
        /// Writes each backing field directly, so the setters' IsImmutable check does not run
        /// during construction. Each argument goes to the field of the same name. Lists are stored
        /// as the given instances, so later changes to a caller's list show through this object.
        /// </summary>
        public InitiatorGroup(String idField, String nameField, String full_nameField, String search_nameField, String descriptionField, NsAccessProtocol? access_protocolField, String host_typeField, List<NsFcTdzPort> fc_tdz_portsField, List<NsTargetSubnet> target_subnetsField, List<NsISCSIInitiator> iscsi_initiatorsField, List<NsFCInitiator> fc_initiatorsField, Int64? creation_timeField, Int64? last_modifiedField, Boolean? vp_overrideField, String app_uuidField, Int64? volume_countField, List<NsVolumeSummaryWithAppCategory> volume_listField, Int64? num_connectionsField, List<NsKeyValue> metadataField)
        {
            this.idField = idField;
            this.nameField = nameField;
            this.full_nameField = full_nameField;
            this.search_nameField = search_nameField;
            this.descriptionField = descriptionField;
            this.access_protocolField = access_protocolField;
            this.host_typeField = host_typeField;
            this.fc_tdz_portsField = fc_tdz_portsField;
            this.target_subnetsField = target_subnetsField;
            this.iscsi_initiatorsField = iscsi_initiatorsField;
            this.fc_initiatorsField = fc_initiatorsField;
            this.creation_timeField = creation_timeField;
            this.last_modifiedField = last_modifiedField;
            this.vp_overrideField = vp_overrideField;
            this.app_uuidField = app_uuidField;
            this.volume_countField = volume_countField;
            this.volume_listField = volume_listField;
            this.num_connectionsField = num_connectionsField;
            this.metadataField = metadataField;
        }



        /// <summary>
        /// Equality is field by field and stops at the first mismatch. Scalar and nullable fields
        /// go through CompareBaseTypes, and list fields through CompareListType.
        /// </summary>
        public override Boolean Equals(object thatobject)
        {
            // GetType() must match exactly, so an instance of a subclass is never equal to an
            // InitiatorGroup, even when every field is the same.
            if (thatobject == null || GetType() != thatobject.GetType()) return false;
            // The cast cannot fail here because the exact-type check above has already passed.
            InitiatorGroup that = (InitiatorGroup)thatobject;
            // Equals reads the backing fields, not the public properties, so partly loaded
            // objects can be compared.
            if (!this.CompareBaseTypes(idField, that.idField))
                return false;

            if (!this.CompareBaseTypes(nameField, that.nameField))
                return false;

            if (!this.CompareBaseTypes(full_nameField, that.full_nameField))
                return false;

            if (!this.CompareBaseTypes(search_nameField, that.search_nameField))
                return false;

            if (!this.CompareBaseTypes(descriptionField, that.descriptionField))
                return false;

            if (!this.CompareBaseTypes(access_protocolField, that.access_protocolField))
                return false;

            if (!this.CompareBaseTypes(host_typeField, that.host_typeField))
                return false;

            // List fields go through CompareListType, not CompareBaseTypes, so two distinct list
            // instances can be compared by their contents.
            if (!this.CompareListType(fc_tdz_portsField, that.fc_tdz_portsField))
                return false;

            if (!this.CompareListType(target_subnetsField, that.target_subnetsField))
                return false;

            if (!this.CompareListType(iscsi_initiatorsField, that.iscsi_initiatorsField))
                return false;

            if (!this.CompareListType(fc_initiatorsField, that.fc_initiatorsField))
                return false;

            if (!this.CompareBaseTypes(creation_timeField, that.creation_timeField))
                return false;

            if (!this.CompareBaseTypes(last_modifiedField, that.last_modifiedField))
                return false;

            if (!this.CompareBaseTypes(vp_overrideField, that.vp_overrideField))
                return false;

            if (!this.CompareBaseTypes(app_uuidField, that.app_uuidField))
                return false;

            if (!this.CompareBaseTypes(volume_countField, that.volume_countField))
                return false;

            if (!this.CompareListType(volume_listField, that.volume_listField))
                return false;

            if (!this.CompareBaseTypes(num_connectionsField, that.num_connectionsField))
                return false;

            if (!this.CompareListType(metadataField, that.metadataField))
                return false;

            // Reaching this line means all nineteen fields matched.
            return true;
        }
        /// <summary>
        /// Any field added to Equals must also be added here, so that equal objects keep equal
        /// hashes.
        /// </summary>
        public override int GetHashCode()
        {
            // The hash is built from the backing fields directly. Like Equals, it never calls
            // IsPopulated and never throws on a partially loaded object. The anonymous type
            // combines the values in declaration order. List members contribute a hash built from
            // their elements, so equal lists in distinct instances hash alike.
            return new { idField, nameField, full_nameField, search_nameField, descriptionField, access_protocolField, host_typeField, fc_tdz_portsField = ListHash(fc_tdz_portsField), target_subnetsField = ListHash(target_subnetsField), iscsi_initiatorsField = ListHash(iscsi_initiatorsField), fc_initiatorsField = ListHash(fc_initiatorsField), creation_timeField, last_modifiedField, vp_overrideField, app_uuidField, volume_countField, volume_listField = ListHash(volume_listField), num_connectionsField, metadataField = ListHash(metadataField) }.GetHashCode();
        }
        /// <summary>
        /// Sums the element hashes, so the result does not depend on element order. For example,
        /// items hashing to 3 and 5 give 8 in either order.
        /// </summary>
        private static int ListHash<T>(List<T> list)
        {
            int hash = 0;
            // A null list returns 0, the same value as an empty list. Both therefore contribute
            // identically to GetHashCode.
            if (list == null) return hash;
            foreach (T item in list)
            {
                // unchecked lets the sum wrap on overflow instead of throwing. For example,
                // int.MaxValue plus 1 becomes int.MinValue. Null elements add 0.
                unchecked { hash += item == null ? 0 : item.GetHashCode(); }
            }
            return hash;
        }
        /// <summary>
        /// Builds the text from populated fields only, separated by StringConstants.STR_COMMA. An
        /// object with nothing populated gives an empty string.
        /// </summary>
        public override String ToString()
        {
            StringBuilder sb = new StringBuilder();
            // appendFields appends into the builder it is given and returns that same builder. Its
            // return value is not needed here.
            this.appendFields(sb, StringConstants.STR_COMMA);
            return sb.ToString();
        }

        /// <summary>
        /// Appends each populated field as key, then STR_equal, then value, followed by the
        /// separator, in the same order as the properties. Because it checks IsPopulated first and
        /// reads the backing fields, it never triggers the getters' MissingFieldException.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, String FieldSeparator)
        {
            // A field that is not populated is skipped entirely, label included. A populated field
            // holding null is written with StringConstants.STR_null as its value.
            if (IsPopulated(ID))
            {
                buffer.Append(ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(idField != null ? idField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(NAME))
            {
                buffer.Append(NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(nameField != null ? nameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(FULL_NAME))
            {
                buffer.Append(FULL_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(full_nameField != null ? full_nameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(SEARCH_NAME))
            {
                buffer.Append(SEARCH_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(search_nameField != null ? search_nameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(DESCRIPTION))
            {
                buffer.Append(DESCRIPTION);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(descriptionField != null ? descriptionField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(ACCESS_PROTOCOL))
            {
                buffer.Append(ACCESS_PROTOCOL);
                buffer.Append(StringConstants.STR_equal);
                // For Nullable<T>, the null comparison and HasValue test the same thing. When a
                // value is present, ToString yields the enum member name.
                buffer.Append(access_protocolField != null && access_protocolField.HasValue ? access_protocolField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(HOST_TYPE))
            {
                buffer.Append(HOST_TYPE);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(host_typeField != null ? host_typeField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(FC_TDZ_PORTS))
            {
                buffer.Append(FC_TDZ_PORTS);
                buffer.Append(StringConstants.STR_equal);
                // List<T>.ToString does not list the elements. It returns the list's type name, so
                // list fields appear in this output by type only.
                buffer.Append(fc_tdz_portsField != null ? fc_tdz_portsField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(TARGET_SUBNETS))
            {
                buffer.Append(TARGET_SUBNETS);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(target_subnetsField != null ? target_subnetsField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(ISCSI_INITIATORS))
            {
                buffer.Append(ISCSI_INITIATORS);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(iscsi_initiatorsField != null ? iscsi_initiatorsField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(FC_INITIATORS))
            {
                buffer.Append(FC_INITIATORS);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(fc_initiatorsField != null ? fc_initiatorsField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(CREATION_TIME))
            {
                buffer.Append(CREATION_TIME);
                buffer.Append(StringConstants.STR_equal);
                // The nullable Int64 prints in its default numeric form. An unset value prints as
                // STR_null.
                buffer.Append(creation_timeField != null && creation_timeField.HasValue ? creation_timeField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(LAST_MODIFIED))
            {
                buffer.Append(LAST_MODIFIED);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(last_modifiedField != null && last_modifiedField.HasValue ? last_modifiedField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(VP_OVERRIDE))
            {
                buffer.Append(VP_OVERRIDE);
                buffer.Append(StringConstants.STR_equal);
                // A bool prints as True or False, the default Boolean.ToString form.
                buffer.Append(vp_overrideField != null && vp_overrideField.HasValue ? vp_overrideField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(APP_UUID))
            {
                buffer.Append(APP_UUID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(app_uuidField != null ? app_uuidField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(VOLUME_COUNT))
            {
                buffer.Append(VOLUME_COUNT);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(volume_countField != null && volume_countField.HasValue ? volume_countField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(VOLUME_LIST))
            {
                buffer.Append(VOLUME_LIST);
                buffer.Append(StringConstants.STR_equal);
                // The volume list, like the other lists, prints its type name when present and
                // STR_null when the field holds null.
                buffer.Append(volume_listField != null ? volume_listField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(NUM_CONNECTIONS))
            {
                buffer.Append(NUM_CONNECTIONS);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(num_connectionsField != null && num_connectionsField.HasValue ? num_connectionsField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            // Metadata is the last block and appends no separator after its value. If metadata is
            // populated, the text ends with its value; if it is not, the text ends with the
            // separator after the previous populated field.
            if (IsPopulated(METADATA))
            {
                buffer.Append(METADATA);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(metadataField != null ? metadataField.ToString() : StringConstants.STR_null);
            }

            // The caller's builder is returned so further text can be appended to it.
            return buffer;
        }


    }
}
