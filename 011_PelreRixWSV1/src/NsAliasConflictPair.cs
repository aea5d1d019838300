/*
 * Holds one conflict entry as three text values (an initiator WWPN, a destination alias name and a
 * source alias name) and carries them through XML serialization, equality, hashing and text
 * output. Each getter asks the inherited IsPopulated check about its key constant and throws
 * MissingFieldException when that fails. Each setter refuses writes once IsImmutable reports true.
 * Equals, GetHashCode and ToString read the backing fields directly, and ToString hands off to
 * appendFields, which lists only populated fields.
 */
using System;
using System.Xml.Serialization;

namespace PelreRix.WS.V1
{
    [Serializable]
    public class NsAliasConflictPair : GroupMgmtObject
    {
        /// <summary>
        /// Each key constant has three uses: the name passed to IsPopulated, the
        /// MissingFieldException message and the label appendFields writes. It holds the same text
        /// as the XmlElement name on its property.
        /// </summary>
        public static readonly string INITIATOR_WWPN = "initiator_wwpn";
        public static readonly string DST_ALIAS_NAME = "dst_alias_name";
        public static readonly string SRC_ALIAS_NAME = "src_alias_name";

        protected String initiator_wwpnField;
        protected String dst_alias_nameField;
        protected String src_alias_nameField;

        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create instances before it assigns
        /// properties; it leaves all three fields null.
        /// </summary>
        public NsAliasConflictPair() {}

        /// <Summary>
        /// Constructs a new NsAliasConflictPair object.
        /// </Summary>
        /// <param name="initiator_wwpnField">Initiator WWPN (Fibre Channel)</param>
        /// <param name="dst_alias_nameField">Alias name on array trying to import</param>
        /// <param name="src_alias_nameField">Alias name on array being imported</param>
        public NsAliasConflictPair(String initiator_wwpnField, String dst_alias_nameField, String src_alias_nameField) {
            // Assigns the fields directly instead of through the setters, so no IsImmutable check
            // runs during construction.
            this.initiator_wwpnField = initiator_wwpnField;
            this.dst_alias_nameField = dst_alias_nameField;
            this.src_alias_nameField = src_alias_nameField;
        }

        /// <summary>
        /// IsNullable=true makes XmlSerializer write a null value as an element marked xsi:nil
        /// instead of omitting it; Order=0 puts this element first.
        /// </summary>
        [XmlElement(ElementName = "initiator_wwpn",IsNullable=true, Order=0)]
        public String InitiatorWwpn
        {
            get
            {
                // A populated field may still hold null and return it; only a field the
                // IsPopulated check rejects throws here.
                if (!IsPopulated(INITIATOR_WWPN))
                {
                    throw new MissingFieldException(INITIATOR_WWPN);
                }
                return this.initiator_wwpnField;
            }
            set
            {
                // The check runs before the assignment, so a rejected write leaves the old value
                // in place.
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsAliasConflictPair).Name);
                }
                this.initiator_wwpnField = value;
            }
        }

        [XmlElement(ElementName = "dst_alias_name",IsNullable=true, Order=1)]
        public String DstAliasName
        {
            get
            {
                if (!IsPopulated(DST_ALIAS_NAME))
                {
                    throw new MissingFieldException(DST_ALIAS_NAME);
                }
                return this.dst_alias_nameField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsAliasConflictPair).Name);
                }
                this.dst_alias_nameField = value;
            }
        }

        [XmlElement(ElementName = "src_alias_name",IsNullable=true, Order=2)]
        public String SrcAliasName
        {
            get
            {
                if (!IsPopulated(SRC_ALIAS_NAME))
                {
                    throw new MissingFieldException(SRC_ALIAS_NAME);
                }
                return this.src_alias_nameField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsAliasConflictPair).Name);
                }
                this.src_alias_nameField = value;
            }
        }

        /// <see cref="GroupMgmtObject.Equals"/>
        public override bool Equals(Object thatobject)
        {
            // Comparing exact runtime types means an instance of a derived class never equals an
            // NsAliasConflictPair, even with identical fields, and the result does not depend on
            // which side Equals is called on.
            if (thatobject == null || this.GetType() != thatobject.GetType())
            {
                return false;
            }
            NsAliasConflictPair o = (NsAliasConflictPair)thatobject;
            // Reads the backing fields, so comparing objects where either side lacks a populated
            // field does not throw.
            if (!CompareBaseTypes(this.initiator_wwpnField, o.initiator_wwpnField))
            {
                return false;
            }
            if (!CompareBaseTypes(this.dst_alias_nameField, o.dst_alias_nameField))
            {
                return false;
            }
            if (!CompareBaseTypes(this.src_alias_nameField, o.src_alias_nameField))
            {
                return false;
            }
            return true;
        }

        /// <see cref="GroupMgmtObject.GetHashCode"/>
        public override int GetHashCode()
        {
            // Tuple combines the three component hashes and accepts null members, so a pair with
            // all fields null still hashes.
            return new Tuple<String, String, String>(this.initiator_wwpnField, this.dst_alias_nameField, this.src_alias_nameField).GetHashCode();
        }

        /// <see cref="GroupMgmtObject.ToString"/>
        public override String ToString()
        {
            System.Text.StringBuilder buf = new System.Text.StringBuilder();
            // For example, with only initiator_wwpn populated the result is the key, the STR_equal
            // constant, the value and one trailing comma.
            appendFields(buf, StringConstants.STR_COMMA);
            return buf.ToString();
        }

        /// <summary>
        /// Appends populated fields in declaration order, which matches their XmlElement Order
        /// values, and returns the same buffer it was given.
        /// </summary>
        private System.Text.StringBuilder appendFields(System.Text.StringBuilder buffer, String FieldSeparator)
        {
            if (IsPopulated(INITIATOR_WWPN))
            {
                buffer.Append(INITIATOR_WWPN);
                buffer.Append(StringConstants.STR_equal);
                // A field that is populated but null prints as the STR_null constant.
                buffer.Append(this.initiator_wwpnField != null ? this.initiator_wwpnField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(DST_ALIAS_NAME))
            {
                buffer.Append(DST_ALIAS_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.dst_alias_nameField != null ? this.dst_alias_nameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(SRC_ALIAS_NAME))
            {
                buffer.Append(SRC_ALIAS_NAME);
                buffer.Append(StringConstants.STR_equal);
                // Only the last field gets no separator, so output ends with a separator whenever
                // this field is unpopulated and an earlier one is populated.
                buffer.Append(this.src_alias_nameField != null ? this.src_alias_nameField.ToString() : StringConstants.STR_null);
            }
            return buffer;
        }

    }
}
