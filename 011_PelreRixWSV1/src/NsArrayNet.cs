/*
 * Holds one array's network details in five nullable fields: a name, a member group id, two
 * controller support addresses and a NIC list. Each field sits behind a property that
 * GroupMgmtObject guards. A getter throws MissingFieldException unless IsPopulated reports that
 * field's string key, and a setter throws ImmutableObjectException while IsImmutable returns true.
 * A caller must therefore know a field was populated before reading it, and must write fields only
 * while the object is mutable. Equals, GetHashCode and ToString read the backing fields directly,
 * and the same string keys drive both the population checks and the labels in the text output.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

namespace PelreRix.WS.V1
{
    [System.Serializable]
    public class NsArrayNet : GroupMgmtObject
    {
        /// <summary>
        /// The protected backing fields can be reached from subclasses without passing through the
        /// population and immutability checks that the public properties add.
        /// </summary>
        protected string nameField;
        protected long? member_gidField;
        protected string ctrlr_a_support_ipField;
        protected string ctrlr_b_support_ipField;
        protected List<NsNIC> nic_listField;

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create an instance before it
        /// fills in the properties.
        /// </summary>
        public NsArrayNet()
        {
        }

        /// <summary>
        /// Assigns all five fields directly, which skips the IsImmutable check the setters make.
        /// This body does nothing to mark fields populated, so whether the getters succeed
        /// afterwards depends on IsPopulated in GroupMgmtObject.
        /// </summary>
        public NsArrayNet(string nameField, long? member_gidField, string ctrlr_a_support_ipField, string ctrlr_b_support_ipField, List<NsNIC> nic_listField)
        {
            this.nameField = nameField;
            this.member_gidField = member_gidField;
            this.ctrlr_a_support_ipField = ctrlr_a_support_ipField;
            this.ctrlr_b_support_ipField = ctrlr_b_support_ipField;
            this.nic_listField = nic_listField;
        }

        /// <summary>
        /// Order fixes each element's position in the XML, from name at 0 to nic_list at 4.
        /// IsNullable=true writes a null value as an element marked xsi:nil instead of leaving the
        /// element out.
        /// </summary>
        [XmlElement(ElementName = "name", IsNullable = true, Order = 0)]
        public string Name
        {
            get
            {
                // Population is tracked by the NAME key, separately from the value, so a populated
                // name can still return null here instead of throwing.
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
                    // typeof gives the declared class name, so an instance of a subclass still
                    // reports NsArrayNet in this exception.
                    throw new ImmutableObjectException(typeof(NsArrayNet).Name);
                }
                nameField = value;
            }
        }

        /// <summary>
        /// Because the id is a long?, it can hold null, and appendFields prints that case as
        /// StringConstants.STR_null.
        /// </summary>
        [XmlElement(ElementName = "member_gid", IsNullable = true, Order = 1)]
        public long? MemberGid
        {
            get
            {
                if (!IsPopulated(MEMBER_GID))
                {
                    throw new MissingFieldException(MEMBER_GID);
                }
                return member_gidField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsArrayNet).Name);
                }
                member_gidField = value;
            }
        }

        [XmlElement(ElementName = "ctrlr_a_support_ip", IsNullable = true, Order = 2)]
        public string CtrlrASupportIp
        {
            get
            {
                if (!IsPopulated(CTRLR_A_SUPPORT_IP))
                {
                    throw new MissingFieldException(CTRLR_A_SUPPORT_IP);
                }
                return ctrlr_a_support_ipField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsArrayNet).Name);
                }
                ctrlr_a_support_ipField = value;
            }
        }

        [XmlElement(ElementName = "ctrlr_b_support_ip", IsNullable = true, Order = 3)]
        public string CtrlrBSupportIp
        {
            get
            {
                if (!IsPopulated(CTRLR_B_SUPPORT_IP))
                {
                    throw new MissingFieldException(CTRLR_B_SUPPORT_IP);
                }
                return ctrlr_b_support_ipField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsArrayNet).Name);
                }
                ctrlr_b_support_ipField = value;
            }
        }

        /// <summary>
        /// The getter hands out the stored list itself, not a copy, so a caller can add or remove
        /// NIC entries without meeting the IsImmutable check that the setter applies.
        /// </summary>
        [XmlElement(ElementName = "nic_list", IsNullable = true, Order = 4)]
        public List<NsNIC> NicList
        {
            get
            {
                if (!IsPopulated(NIC_LIST))
                {
                    throw new MissingFieldException(NIC_LIST);
                }
                return nic_listField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(NsArrayNet).Name);
                }
                nic_listField = value;
            }
        }

        /// <summary>
        /// Equality reads the backing fields, so comparing two objects where either one has an
        /// unpopulated field does not throw.
        /// </summary>
        public override bool Equals(object thatobject)
        {
            // The exact GetType() match means an instance of a subclass never equals a plain
            // NsArrayNet, even when every field matches.
            if (thatobject == null || GetType() != thatobject.GetType())
            {
                return false;
            }
            NsArrayNet other = (NsArrayNet)thatobject;
            if (!CompareBaseTypes(nameField, other.nameField))
            {
                return false;
            }
            if (!CompareBaseTypes(member_gidField, other.member_gidField))
            {
                return false;
            }
            if (!CompareBaseTypes(ctrlr_a_support_ipField, other.ctrlr_a_support_ipField))
            {
                return false;
            }
            if (!CompareBaseTypes(ctrlr_b_support_ipField, other.ctrlr_b_support_ipField))
            {
                return false;
            }
            if (!CompareListType<NsNIC>(nic_listField, other.nic_listField))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads the backing fields, so hashing never throws on unpopulated fields.
        /// The list adds its element count, so equal lists hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            // The anonymous type combines its members by position, so swapping the values of the
            // two support-address fields changes the hash.
            return new { nameField, member_gidField, ctrlr_a_support_ipField, ctrlr_b_support_ipField, nic_listField = ListCountHash(nic_listField) }.GetHashCode();
        }

        public override string ToString()
        {
            StringBuilder buffer = new StringBuilder();
            appendFields(buffer, StringConstants.STR_COMMA);
            return buffer.ToString();
        }

        /// <summary>
        /// Writes key=value for each populated field in property order and puts FieldSeparator
        /// after every entry except nic_list. For example, if only name is populated, as "a1", the
        /// result is "name=a1" followed by the separator. If nothing is populated, the buffer stays
        /// unchanged.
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
            if (IsPopulated(MEMBER_GID))
            {
                buffer.Append(MEMBER_GID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(member_gidField.HasValue ? member_gidField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(CTRLR_A_SUPPORT_IP))
            {
                buffer.Append(CTRLR_A_SUPPORT_IP);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(ctrlr_a_support_ipField != null ? ctrlr_a_support_ipField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(CTRLR_B_SUPPORT_IP))
            {
                buffer.Append(CTRLR_B_SUPPORT_IP);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(ctrlr_b_support_ipField != null ? ctrlr_b_support_ipField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }
            if (IsPopulated(NIC_LIST))
            {
                buffer.Append(NIC_LIST);
                buffer.Append(StringConstants.STR_equal);
                // List<T>.ToString returns the list's type name, so the individual NIC entries do
                // not appear in the text.
                buffer.Append(nic_listField != null ? nic_listField.ToString() : StringConstants.STR_null);
            }
            return buffer;
        }

        /// <summary>
        /// Each key is used both as the argument to IsPopulated and as the label that appendFields
        /// writes, and each matches its XmlElement name.
        /// </summary>
        public static readonly string NAME = "name";
        public static readonly string MEMBER_GID = "member_gid";
        public static readonly string CTRLR_A_SUPPORT_IP = "ctrlr_a_support_ip";
        public static readonly string CTRLR_B_SUPPORT_IP = "ctrlr_b_support_ip";
        public static readonly string NIC_LIST = "nic_list";
    }
}
