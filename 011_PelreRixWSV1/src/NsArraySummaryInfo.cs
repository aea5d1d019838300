/*
 * Summarizes one array with eight nullable fields: a name, a version, a serial, a model, a list of
 * NsZeroConfIPAddr entries, an NsArrayStatus, a count of FC ports and an all-flash flag. Every
 * getter throws MissingFieldException unless IsPopulated reports its key, and every setter throws
 * ImmutableObjectException while IsImmutable is true. A caller must therefore know a field was
 * populated before reading it. Equals and GetHashCode work from the backing fields alone, while
 * ToString also filters by IsPopulated. Two objects that print differently can therefore still be
 * equal when an unpopulated field holds matching values.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

namespace PelreRix.WS.V1
{
    [System.Serializable]
    public class NsArraySummaryInfo : GroupMgmtObject
    {
        protected string nameField;
        protected string versionField;
        protected string serialField;
        protected string modelField;
        /// <summary>
        /// The list holds NsZeroConfIPAddr elements. It is compared with CompareListType and hashed
        /// through ListCountHash rather than by its reference.
        /// </summary>
        protected List<NsZeroConfIPAddr> zconf_ipaddrsField;
        /// <summary>
        /// NsArrayStatus? is a nullable value type, so an absent status is null rather than the
        /// type's default value.
        /// </summary>
        protected NsArrayStatus? statusField;
        protected long? count_of_fc_portsField;
        /// <summary>
        /// The bool? has three states: true, false and null. ToString prints null as STR_null.
        /// </summary>
        protected bool? all_flashField;

        public NsArraySummaryInfo()
        {
        }

        /// <summary>
        /// Takes eight positional arguments, and the first four are consecutive strings (name,
        /// version, serial, model), so swapping two of them still compiles. Fields are set directly
        /// with no immutability check.
        /// </summary>
        public NsArraySummaryInfo(string nameField, string versionField, string serialField, string modelField, List<NsZeroConfIPAddr> zconf_ipaddrsField, NsArrayStatus? statusField, long? count_of_fc_portsField, bool? all_flashField)
        {
            this.nameField = nameField;
            this.versionField = versionField;
            this.serialField = serialField;
            this.modelField = modelField;
            this.zconf_ipaddrsField = zconf_ipaddrsField;
            this.statusField = statusField;
            this.count_of_fc_portsField = count_of_fc_portsField;
            this.all_flashField = all_flashField;
        }

        /// <summary>
        /// Elements run from name at 0 to all_flash at 7, the same order that Equals and
        /// appendFields follow.
        /// </summary>
        [XmlElement(ElementName = "name", IsNullable = true, Order = 0)]
        public string Name
        {
            get
            {
                if (!IsPopulated(NAME))
                {
                    throw new MissingFieldException(NAME);
                }
                return nameField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsArraySummaryInfo).Name);
                }
                nameField = value;
            }
        }

        [XmlElement(ElementName = "version", IsNullable = true, Order = 1)]
        public string Version
        {
            get
            {
                if (!IsPopulated(VERSION))
                {
                    throw new MissingFieldException(VERSION);
                }
                return versionField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsArraySummaryInfo).Name);
                }
                versionField = value;
            }
        }

        [XmlElement(ElementName = "serial", IsNullable = true, Order = 2)]
        public string Serial
        {
            get
            {
                if (!IsPopulated(SERIAL))
                {
                    throw new MissingFieldException(SERIAL);
                }
                return serialField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsArraySummaryInfo).Name);
                }
                serialField = value;
            }
        }

        [XmlElement(ElementName = "model", IsNullable = true, Order = 3)]
        public string Model
        {
            get
            {
                if (!IsPopulated(MODEL))
                {
                    throw new MissingFieldException(MODEL);
                }
                return modelField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsArraySummaryInfo).Name);
                }
                modelField = value;
            }
        }

        /// <summary>
        /// The getter returns the list reference itself, so changes made through it happen outside
        /// the setter's IsImmutable guard.
        /// </summary>
        [XmlElement(ElementName = "zconf_ipaddrs", IsNullable = true, Order = 4)]
        public List<NsZeroConfIPAddr> ZconfIpaddrs
        {
            get
            {
                if (!IsPopulated(ZCONF_IPADDRS))
                {
                    throw new MissingFieldException(ZCONF_IPADDRS);
                }
                return zconf_ipaddrsField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsArraySummaryInfo).Name);
                }
                zconf_ipaddrsField = value;
            }
        }

        /// <summary>
        /// With IsNullable=true, a null status is written as an xsi:nil element instead of being
        /// omitted.
        /// </summary>
        [XmlElement(ElementName = "status", IsNullable = true, Order = 5)]
        public NsArrayStatus? Status
        {
            get
            {
                // Status is checked under the STATUS key, so a populated null status returns null
                // instead of throwing.
                if (!IsPopulated(STATUS))
                {
                    throw new MissingFieldException(STATUS);
                }
                return statusField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsArraySummaryInfo).Name);
                }
                statusField = value;
            }
        }

        /// <summary>
        /// The setter stores any long value or null as given, and the getter hands it back
        /// unchanged once COUNT_OF_FC_PORTS is populated.
        /// </summary>
        [XmlElement(ElementName = "count_of_fc_ports", IsNullable = true, Order = 6)]
        public long? CountOfFcPorts
        {
            get
            {
                if (!IsPopulated(COUNT_OF_FC_PORTS))
                {
                    throw new MissingFieldException(COUNT_OF_FC_PORTS);
                }
                return count_of_fc_portsField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsArraySummaryInfo).Name);
                }
                count_of_fc_portsField = value;
            }
        }

        [XmlElement(ElementName = "all_flash", IsNullable = true, Order = 7)]
        public bool? AllFlash
        {
            get
            {
                if (!IsPopulated(ALL_FLASH))
                {
                    throw new MissingFieldException(ALL_FLASH);
                }
                return all_flashField;
            }
            set
            {
                if (IsImmutable())
                {
                    // typeof reports NsArraySummaryInfo in the exception even for an instance of a
                    // subclass.
                    throw new ImmutableObjectException(typeof(NsArraySummaryInfo).Name);
                }
                all_flashField = value;
            }
        }

        /// <summary>
        /// Compares eight fields in property order from their backing fields, so an unpopulated
        /// field on either side does not throw.
        /// </summary>
        public override bool Equals(object thatobject)
        {
            // The exact GetType() match means an instance of a subclass never equals a plain
            // NsArraySummaryInfo.
            if (thatobject == null || GetType() != thatobject.GetType())
            {
                return false;
            }
            NsArraySummaryInfo other = (NsArraySummaryInfo)thatobject;
            if (!CompareBaseTypes(nameField, other.nameField))
            {
                return false;
            }
            if (!CompareBaseTypes(versionField, other.versionField))
            {
                return false;
            }
            if (!CompareBaseTypes(serialField, other.serialField))
            {
                return false;
            }
            if (!CompareBaseTypes(modelField, other.modelField))
            {
                return false;
            }
            // Only this list field goes through CompareListType, while the other seven use
            // CompareBaseTypes, so each comparison matches its field's kind.
            if (!CompareListType<NsZeroConfIPAddr>(zconf_ipaddrsField, other.zconf_ipaddrsField))
            {
                return false;
            }
            // The nullable enum, the long and the bool pass through CompareBaseTypes in the same
            // way as the four strings.
            if (!CompareBaseTypes(statusField, other.statusField))
            {
                return false;
            }
            if (!CompareBaseTypes(count_of_fc_portsField, other.count_of_fc_portsField))
            {
                return false;
            }
            if (!CompareBaseTypes(all_flashField, other.all_flashField))
            {
                return false;
            }
            return true;
        }

        public override int GetHashCode()
        {
            // The eight fields follow the field order. Changing field order here
            // changes hash values but not equality.
            return new { nameField, versionField, serialField, modelField, zconf_ipaddrsField = ListCountHash(zconf_ipaddrsField), statusField, count_of_fc_portsField, all_flashField }.GetHashCode();
        }

        public override string ToString()
        {
            StringBuilder buffer = new StringBuilder();
            appendFields(buffer, StringConstants.STR_COMMA);
            return buffer.ToString();
        }

        /// <summary>
        /// Populated fields print in property order. For example, count_of_fc_ports holding 4
        /// prints "count_of_fc_ports=4", and all_flash holding true prints "all_flash=True",
        /// because bool.ToString capitalizes. A status holding a value prints that enum member's
        /// name.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
        {
            if (IsPopulated(NAME))
            {
                buffer.Append(NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(nameField != null ? nameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(VERSION))
            {
                buffer.Append(VERSION);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(versionField != null ? versionField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(SERIAL))
            {
                buffer.Append(SERIAL);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(serialField != null ? serialField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(MODEL))
            {
                buffer.Append(MODEL);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(modelField != null ? modelField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(ZCONF_IPADDRS))
            {
                buffer.Append(ZCONF_IPADDRS);
                buffer.Append(StringConstants.STR_equal);
                // List<T>.ToString gives the list's type name, so the zero-conf addresses
                // themselves are not printed.
                buffer.Append(zconf_ipaddrsField != null ? zconf_ipaddrsField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(STATUS))
            {
                buffer.Append(STATUS);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(statusField.HasValue ? statusField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(COUNT_OF_FC_PORTS))
            {
                buffer.Append(COUNT_OF_FC_PORTS);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(count_of_fc_portsField.HasValue ? count_of_fc_portsField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(ALL_FLASH))
            {
                buffer.Append(ALL_FLASH);
                buffer.Append(StringConstants.STR_equal);
                // all_flash is the only entry written without a trailing separator, so a separator
                // ends the text whenever ALL_FLASH is unpopulated but an earlier field is
                // populated.
                buffer.Append(all_flashField.HasValue ? all_flashField.ToString() : StringConstants.STR_null);
            }
            return buffer;
        }

        /// <summary>
        /// Each key is used both by IsPopulated and as a ToString label, and each matches its
        /// XmlElement name.
        /// </summary>
        public static readonly string NAME = "name";
        public static readonly string VERSION = "version";
        public static readonly string SERIAL = "serial";
        public static readonly string MODEL = "model";
        public static readonly string ZCONF_IPADDRS = "zconf_ipaddrs";
        public static readonly string STATUS = "status";
        public static readonly string COUNT_OF_FC_PORTS = "count_of_fc_ports";
        public static readonly string ALL_FLASH = "all_flash";
    }
}
