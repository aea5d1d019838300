/*
 * Reports the autosupport and connectivity checks for one array: its name, six yes-or-no results
 * and a list of coded error messages with arguments. Every property getter throws
 * MissingFieldException when the inherited IsPopulated check rejects that field's key, and every
 * setter throws ImmutableObjectException once IsImmutable reports true. Equals compares the seven
 * scalar fields with CompareBaseTypes and the message list with CompareListType. GetHashCode
 * hashes only the scalars. ToString relies on appendFields, which writes the populated fields in
 * XML order separated by commas.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace PelreRix.WS.V1
{
    [Serializable]
    public class NsArrayAsupDetail : GroupMgmtObject
    {
        /// <summary>
        /// The key strings match the XmlElement names exactly, including the capital A and B in the
        /// two controller keys. XML element names are case sensitive, so the keys, the attributes
        /// and any incoming XML must agree letter for letter.
        /// </summary>
        public static readonly string ARRAY_NAME = "array_name";
        public static readonly string ASUP_VALIDATE = "asup_validate";
        public static readonly string NAME_RESOLUTION = "name_resolution";
        public static readonly string PINGFROM_MGMTIP = "pingfrom_mgmtip";
        public static readonly string PINGFROM_CTRLRA = "pingfrom_ctrlrA";
        public static readonly string PINGFROM_CTRLRB = "pingfrom_ctrlrB";
        public static readonly string HEARTBEAT = "heartbeat";
        public static readonly string MESSAGES = "messages";

        /// <summary>
        /// The six Boolean? fields each store one check result, and each may hold null. A populated
        /// null is still distinct from an unpopulated field, because the getters test IsPopulated
        /// rather than the value.
        /// </summary>
        protected String array_nameField;
        protected Boolean? asup_validateField;
        protected Boolean? name_resolutionField;
        protected Boolean? pingfrom_mgmtipField;
        protected Boolean? pingfrom_ctrlrAField;
        protected Boolean? pingfrom_ctrlrBField;
        protected Boolean? heartbeatField;
        /// <summary>
        /// Holds the error entries in order; the list may be null, empty or contain several
        /// entries.
        /// </summary>
        protected List<NsErrorWithArguments> messagesField;

        /// <summary>
        /// XmlSerializer needs this parameterless constructor; the list field starts as null, not
        /// as an empty list.
        /// </summary>
        public NsArrayAsupDetail() {}

        /// <Summary>
        /// Constructs a new NsArrayAsupDetail object.
        /// </Summary>
        /// <param name="array_nameField">Name of array</param>
        /// <param name="asup_validateField">Validation result of the config that affects ASUP</param>
        /// <param name="name_resolutionField">Validation result of whether the FQDN given has valid DNS mapping</param>
        /// <param name="pingfrom_mgmtipField">Validation result of whether group is able to ping mgmtip</param>
        /// <param name="pingfrom_ctrlrAField">Validation result of whether group is able to ping controller A</param>
        /// <param name="pingfrom_ctrlrBField">Validation result of wehter group is able to ping controller B</param>
        /// <param name="heartbeatField">True if valid heartbeat is received from the array</param>
        /// <param name="messagesField">Error message array containing the coded error message and related arguments which are used to compose the actual message when displaued</param>
        public NsArrayAsupDetail(String array_nameField, Boolean? asup_validateField, Boolean? name_resolutionField, Boolean? pingfrom_mgmtipField, Boolean? pingfrom_ctrlrAField, Boolean? pingfrom_ctrlrBField, Boolean? heartbeatField, List<NsErrorWithArguments> messagesField) {
            // Fields are set directly, so IsImmutable is not consulted here.
            this.array_nameField = array_nameField;
            this.asup_validateField = asup_validateField;
            this.name_resolutionField = name_resolutionField;
            this.pingfrom_mgmtipField = pingfrom_mgmtipField;
            this.pingfrom_ctrlrAField = pingfrom_ctrlrAField;
            this.pingfrom_ctrlrBField = pingfrom_ctrlrBField;
            this.heartbeatField = heartbeatField;
            // Stores the caller's list reference rather than a copy, so later changes the caller
            // makes to that list show up in this object.
            this.messagesField = messagesField;
        }

        /// <summary>
        /// Order values 0 to 7 match the declaration order of the fields. IsNullable=true writes a
        /// null as an xsi:nil element instead of leaving it out.
        /// </summary>
        [XmlElement(ElementName = "array_name",IsNullable=true, Order=0)]
        public String ArrayName
        {
            get
            {
                // Throws rather than returning null, so reading a field that was never populated
                // cannot be mistaken for a stored null.
                if (!IsPopulated(ARRAY_NAME))
                {
                    throw new MissingFieldException(ARRAY_NAME);
                }
                return this.array_nameField;
            }
            set
            {
                // The immutability check runs before the assignment, so a refused write leaves the
                // previous value intact.
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsArrayAsupDetail).Name);
                }
                this.array_nameField = value;
            }
        }

        [XmlElement(ElementName = "asup_validate",IsNullable=true, Order=1)]
        public Boolean? AsupValidate
        {
            get
            {
                if (!IsPopulated(ASUP_VALIDATE))
                {
                    throw new MissingFieldException(ASUP_VALIDATE);
                }
                return this.asup_validateField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsArrayAsupDetail).Name);
                }
                this.asup_validateField = value;
            }
        }

        [XmlElement(ElementName = "name_resolution",IsNullable=true, Order=2)]
        public Boolean? NameResolution
        {
            get
            {
                if (!IsPopulated(NAME_RESOLUTION))
                {
                    throw new MissingFieldException(NAME_RESOLUTION);
                }
                return this.name_resolutionField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsArrayAsupDetail).Name);
                }
                this.name_resolutionField = value;
            }
        }

        [XmlElement(ElementName = "pingfrom_mgmtip",IsNullable=true, Order=3)]
        public Boolean? PingfromMgmtip
        {
            get
            {
                if (!IsPopulated(PINGFROM_MGMTIP))
                {
                    throw new MissingFieldException(PINGFROM_MGMTIP);
                }
                return this.pingfrom_mgmtipField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsArrayAsupDetail).Name);
                }
                this.pingfrom_mgmtipField = value;
            }
        }

        /// <summary>
        /// The property name is PingfromCtrlra, but the XmlElement attribute sets the element name,
        /// so XML still uses pingfrom_ctrlrA.
        /// </summary>
        [XmlElement(ElementName = "pingfrom_ctrlrA",IsNullable=true, Order=4)]
        public Boolean? PingfromCtrlra
        {
            get
            {
                if (!IsPopulated(PINGFROM_CTRLRA))
                {
                    throw new MissingFieldException(PINGFROM_CTRLRA);
                }
                return this.pingfrom_ctrlrAField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsArrayAsupDetail).Name);
                }
                this.pingfrom_ctrlrAField = value;
            }
        }

        [XmlElement(ElementName = "pingfrom_ctrlrB",IsNullable=true, Order=5)]
        public Boolean? PingfromCtrlrb
        {
            get
            {
                if (!IsPopulated(PINGFROM_CTRLRB))
                {
                    throw new MissingFieldException(PINGFROM_CTRLRB);
                }
                return this.pingfrom_ctrlrBField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsArrayAsupDetail).Name);
                }
                this.pingfrom_ctrlrBField = value;
            }
        }

        /// <summary>
        /// The heartbeat result follows the same pattern: null is allowed as a value, and only an
        /// unpopulated field makes the getter throw.
        /// </summary>
        [XmlElement(ElementName = "heartbeat",IsNullable=true, Order=6)]
        public Boolean? Heartbeat
        {
            get
            {
                if (!IsPopulated(HEARTBEAT))
                {
                    throw new MissingFieldException(HEARTBEAT);
                }
                return this.heartbeatField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsArrayAsupDetail).Name);
                }
                this.heartbeatField = value;
            }
        }

        /// <summary>
        /// On a List property, XmlElement makes XmlSerializer write each NsErrorWithArguments as
        /// its own repeated messages element, with no wrapping container element.
        /// </summary>
        [XmlElement(ElementName = "messages",IsNullable=true, Order=7)]
        public List<NsErrorWithArguments> Messages
        {
            get
            {
                if (!IsPopulated(MESSAGES))
                {
                    throw new MissingFieldException(MESSAGES);
                }
                // Returns the stored list itself, so callers can change its entries; the
                // IsImmutable check covers only assigning a new list through the setter.
                return this.messagesField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsArrayAsupDetail).Name);
                }
                this.messagesField = value;
            }
        }

        /// <see cref="GroupMgmtObject.Equals"/>
        public override bool Equals(Object thatobject)
        {
            // Exact type matching keeps a derived instance from ever equaling a plain
            // NsArrayAsupDetail, whichever side the call starts from.
            if (thatobject == null || this.GetType() != thatobject.GetType())
            {
                return false;
            }
            NsArrayAsupDetail o = (NsArrayAsupDetail)thatobject;
            // The backing fields are read, so an unpopulated field on either side does not throw.
            if (!CompareBaseTypes(this.array_nameField, o.array_nameField))
            {
                return false;
            }
            if (!CompareBaseTypes(this.asup_validateField, o.asup_validateField))
            {
                return false;
            }
            if (!CompareBaseTypes(this.name_resolutionField, o.name_resolutionField))
            {
                return false;
            }
            if (!CompareBaseTypes(this.pingfrom_mgmtipField, o.pingfrom_mgmtipField))
            {
                return false;
            }
            if (!CompareBaseTypes(this.pingfrom_ctrlrAField, o.pingfrom_ctrlrAField))
            {
                return false;
            }
            if (!CompareBaseTypes(this.pingfrom_ctrlrBField, o.pingfrom_ctrlrBField))
            {
                return false;
            }
            if (!CompareBaseTypes(this.heartbeatField, o.heartbeatField))
            {
                return false;
            }
            // The list goes through the base class's CompareListType rather than CompareBaseTypes.
            // It is checked after all seven scalar fields, so a scalar mismatch returns false
            // before the list is examined.
            if (!this.CompareListType(this.messagesField, o.messagesField))
            {
                return false;
            }
            return true;
        }

        /// <see cref="GroupMgmtObject.GetHashCode"/>
        public override int GetHashCode()
        {
            // List<T> hashes by reference, so the messages list is left out of the hash to keep it
            // consistent with the element-wise comparison in Equals.
            return new Tuple<String, Boolean?, Boolean?, Boolean?, Boolean?, Boolean?, Boolean?>(this.array_nameField, this.asup_validateField, this.name_resolutionField, this.pingfrom_mgmtipField, this.pingfrom_ctrlrAField, this.pingfrom_ctrlrBField, this.heartbeatField).GetHashCode();
        }

        /// <see cref="GroupMgmtObject.ToString"/>
        public override String ToString()
        {
            System.Text.StringBuilder buf = new System.Text.StringBuilder();
            // Uses the comma constant as the separator between field entries.
            appendFields(buf, StringConstants.STR_COMMA);
            return buf.ToString();
        }

        /// <summary>
        /// Visits fields in declaration order, which matches their XmlElement Order values, and
        /// appends key, the STR_equal constant and value for each populated one.
        /// </summary>
        private System.Text.StringBuilder appendFields(System.Text.StringBuilder buffer, String FieldSeparator)
        {
            if (IsPopulated(ARRAY_NAME))
            {
                buffer.Append(ARRAY_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.array_nameField != null ? this.array_nameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(ASUP_VALIDATE))
            {
                buffer.Append(ASUP_VALIDATE);
                buffer.Append(StringConstants.STR_equal);
                // A Boolean? with a value prints as True or False. For example, asup_validate
                // holding false appends asup_validate, the STR_equal constant, False and a comma;
                // without a value it prints the STR_null constant.
                buffer.Append(this.asup_validateField.HasValue ? this.asup_validateField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(NAME_RESOLUTION))
            {
                buffer.Append(NAME_RESOLUTION);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.name_resolutionField.HasValue ? this.name_resolutionField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(PINGFROM_MGMTIP))
            {
                buffer.Append(PINGFROM_MGMTIP);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.pingfrom_mgmtipField.HasValue ? this.pingfrom_mgmtipField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(PINGFROM_CTRLRA))
            {
                buffer.Append(PINGFROM_CTRLRA);
                buffer.Append(StringConstants.STR_equal);
                // The label uses the key constant, so the text shows pingfrom_ctrlrA, not the
                // property name PingfromCtrlra.
                buffer.Append(this.pingfrom_ctrlrAField.HasValue ? this.pingfrom_ctrlrAField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(PINGFROM_CTRLRB))
            {
                buffer.Append(PINGFROM_CTRLRB);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.pingfrom_ctrlrBField.HasValue ? this.pingfrom_ctrlrBField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(HEARTBEAT))
            {
                buffer.Append(HEARTBEAT);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.heartbeatField.HasValue ? this.heartbeatField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            // messages is the last entry and gets no separator, so the text ends with a separator
            // only when messages is unpopulated and an earlier field is populated.
            if (IsPopulated(MESSAGES))
            {
                buffer.Append(MESSAGES);
                buffer.Append(StringConstants.STR_equal);
                // A null list prints as the STR_null constant instead of throwing.
                buffer.Append(this.messagesField != null ? this.messagesField.ToString() : StringConstants.STR_null);
            }
            return buffer;
        }

    }
}
