/*
 * Holds the twelve settings of a subnet in protected nullable fields, each paired with a public
 * static key string. The properties guard the fields: a setter throws ImmutableObjectException
 * while IsImmutable returns true, and a getter throws MissingFieldException unless IsPopulated
 * reports that field's key. Equals, GetHashCode and ToString read the backing fields directly, so
 * they also work on partly filled objects. ToString lists only the populated fields. XmlElement
 * attributes give each property an element name and a position for XML serialization.
 */
namespace PelreRix.WS.V1
{
	using System;
	using System.Xml.Schema;
	using System.Xml.Serialization;
	using System.Text;
	using System.Web;
	using PelreRix.WS;
	using PelreRix.WS.V1;

	/// <summary>A subnet used to route traffic to an array</summary>

    [Serializable()]
    public class NsSubnet : GroupMgmtObject
    {
        /// <summary>
        /// Each key string has the same text as its property's XML element name. The getter and
        /// appendFields pass it to IsPopulated, and ToString prints it as the field's label.
        /// </summary>
        public static readonly string LABEL = "label";
        /// <summary>
        /// Every backing field starts as null, and value types are wrapped in Nullable so that "no
        /// value" can be held beside a real value.
        /// </summary>
        protected  string labelField = default(string);
        public static readonly string NETWORK = "network";
        protected  string networkField = default(string);
        public static readonly string NETMASK = "netmask";
        protected  string netmaskField = default(string);
        public static readonly string NETZONE_TYPE = "netzone_type";
        /// <summary>
        /// NsNetZoneType and NsSubnetType must be value types to sit in Nullable, which is why
        /// ToString tests HasValue for them rather than comparing with null.
        /// </summary>
        protected  Nullable<NsNetZoneType> netzone_typeField = default(Nullable<NsNetZoneType>);
        public static readonly string TYPE = "type";
        protected  Nullable<NsSubnetType> typeField = default(Nullable<NsSubnetType>);
        public static readonly string ALLOW_ISCSI = "allow_iscsi";
        protected  Nullable<bool> allow_iscsiField = default(Nullable<bool>);
        public static readonly string ALLOW_GROUP = "allow_group";
        protected  Nullable<bool> allow_groupField = default(Nullable<bool>);
        public static readonly string DISCOVERY_IP = "discovery_ip";
        protected  string discovery_ipField = default(string);
        public static readonly string MTU = "mtu";
        /// <summary>
        /// No range is checked for mtu or vlan_id anywhere in this class; the constructor and
        /// setters accept any long, negative values included, or null.
        /// </summary>
        protected  Nullable<long> mtuField = default(Nullable<long>);
        public static readonly string VLAN_ID = "vlan_id";
        protected  Nullable<long> vlan_idField = default(Nullable<long>);
        public static readonly string FAILOVER = "failover";
        protected  Nullable<bool> failoverField = default(Nullable<bool>);
        public static readonly string FAILOVER_ENABLE_TIME = "failover_enable_time";
        protected  Nullable<long> failover_enable_timeField = default(Nullable<long>);


        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create instances while
        /// deserializing; this one leaves all twelve fields null.
        /// </summary>
        public NsSubnet() {}

        /// <param name="labelField">A human-readable label</param>
        /// <param name="vlan_idField">VLAN Identifier</param>
        public NsSubnet(string labelField, string networkField, string netmaskField, Nullable<NsNetZoneType> netzone_typeField, Nullable<NsSubnetType> typeField, Nullable<bool> allow_iscsiField, Nullable<bool> allow_groupField, string discovery_ipField, Nullable<long> mtuField, Nullable<long> vlan_idField, Nullable<bool> failoverField, Nullable<long> failover_enable_timeField) {
            // Assigns the fields directly rather than through the properties, so no immutability
            // check runs here and null arguments are stored as given. The parameters follow the
            // same order as the XML Order values 0 to 11.
            this.labelField = labelField;
            this.networkField = networkField;
            this.netmaskField = netmaskField;
            this.netzone_typeField = netzone_typeField;
            this.typeField = typeField;
            this.allow_iscsiField = allow_iscsiField;
            this.allow_groupField = allow_groupField;
            this.discovery_ipField = discovery_ipField;
            this.mtuField = mtuField;
            this.vlan_idField = vlan_idField;
            this.failoverField = failoverField;
            this.failover_enable_timeField = failover_enable_timeField;
        }

#region "instance accessor methods"
        /// <summary>A human-readable label</summary>
        [XmlElementAttribute(ElementName="label", IsNullable=true, Order=0)]
        public string Label {
            // The immutability check comes before the assignment, so a rejected set leaves the
            // previous value in place. XmlSerializer writes through these setters when
            // deserializing and reads through the getters when serializing, so both checks apply
            // there too.
            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsSubnet).Name);
                }

                labelField = value;
            }
            // Returns the field only when IsPopulated reports LABEL. Otherwise it throws, so
            // callers must either know the field was populated or catch MissingFieldException.
            get {
                if (!IsPopulated(LABEL)) {
                    throw new MissingFieldException(LABEL);
                }
                return labelField;
            }
        }


        /// <summary>
        /// The Order values fix the sequence in which XmlSerializer writes and expects the
        /// elements. IsNullable=true writes a null value as an element marked xsi:nil instead of
        /// leaving it out.
        /// </summary>
        [XmlElementAttribute(ElementName="network", IsNullable=true, Order=1)]
        public string Network {
            set {
                if (IsImmutable()) {
                    // The name in the exception comes from typeof(NsSubnet), so a subclass
                    // instance still reports NsSubnet.
                    throw new ImmutableObjectException(typeof(NsSubnet).Name);
                }

                networkField = value;
            }
            get {
                if (!IsPopulated(NETWORK)) {
                    throw new MissingFieldException(NETWORK);
                }
                return networkField;
            }
        }


        [XmlElementAttribute(ElementName="netmask", IsNullable=true, Order=2)]
        public string Netmask {
            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsSubnet).Name);
                }

                netmaskField = value;
            }
            get {
                if (!IsPopulated(NETMASK)) {
                    throw new MissingFieldException(NETMASK);
                }
                return netmaskField;
            }
        }


        [XmlElementAttribute(ElementName="netzone_type", IsNullable=true, Order=3)]
        public Nullable<NsNetZoneType> NetzoneType {
            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsSubnet).Name);
                }

                netzone_typeField = value;
            }
            get {
                if (!IsPopulated(NETZONE_TYPE)) {
                    throw new MissingFieldException(NETZONE_TYPE);
                }
                return netzone_typeField;
            }
        }


        [XmlElementAttribute(ElementName="type", IsNullable=true, Order=4)]
        public Nullable<NsSubnetType> Type {
            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsSubnet).Name);
                }

                typeField = value;
            }
            get {
                if (!IsPopulated(TYPE)) {
                    throw new MissingFieldException(TYPE);
                }
                return typeField;
            }
        }


        [XmlElementAttribute(ElementName="allow_iscsi", IsNullable=true, Order=5)]
        public Nullable<bool> AllowIscsi {
            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsSubnet).Name);
                }

                allow_iscsiField = value;
            }
            get {
                if (!IsPopulated(ALLOW_ISCSI)) {
                    throw new MissingFieldException(ALLOW_ISCSI);
                }
                return allow_iscsiField;
            }
        }


        [XmlElementAttribute(ElementName="allow_group", IsNullable=true, Order=6)]
        public Nullable<bool> AllowGroup {
            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsSubnet).Name);
                }

                allow_groupField = value;
            }
            get {
                if (!IsPopulated(ALLOW_GROUP)) {
                    throw new MissingFieldException(ALLOW_GROUP);
                }
                return allow_groupField;
            }
        }


        [XmlElementAttribute(ElementName="discovery_ip", IsNullable=true, Order=7)]
        public string DiscoveryIp {
            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsSubnet).Name);
                }

                discovery_ipField = value;
            }
            get {
                if (!IsPopulated(DISCOVERY_IP)) {
                    throw new MissingFieldException(DISCOVERY_IP);
                }
                return discovery_ipField;
            }
        }


        /// <summary>
        /// Any long passes; for example 9000 and -1 are both stored unchanged.
        /// </summary>
        [XmlElementAttribute(ElementName="mtu", IsNullable=true, Order=8)]
        public Nullable<long> Mtu {
            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsSubnet).Name);
                }

                mtuField = value;
            }
            get {
                if (!IsPopulated(MTU)) {
                    throw new MissingFieldException(MTU);
                }
                return mtuField;
            }
        }


        /// <summary>VLAN Identifier</summary>
        [XmlElementAttribute(ElementName="vlan_id", IsNullable=true, Order=9)]
        public Nullable<long> VlanId {
            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsSubnet).Name);
                }

                vlan_idField = value;
            }
            get {
                if (!IsPopulated(VLAN_ID)) {
                    throw new MissingFieldException(VLAN_ID);
                }
                return vlan_idField;
            }
        }


        [XmlElementAttribute(ElementName="failover", IsNullable=true, Order=10)]
        public Nullable<bool> Failover {
            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsSubnet).Name);
                }

                failoverField = value;
            }
            get {
                if (!IsPopulated(FAILOVER)) {
                    throw new MissingFieldException(FAILOVER);
                }
                return failoverField;
            }
        }


        [XmlElementAttribute(ElementName="failover_enable_time", IsNullable=true, Order=11)]
        public Nullable<long> FailoverEnableTime {
            set {
                if (IsImmutable()) {
                    throw new ImmutableObjectException(typeof(NsSubnet).Name);
                }

                failover_enable_timeField = value;
            }
            get {
                if (!IsPopulated(FAILOVER_ENABLE_TIME)) {
                    throw new MissingFieldException(FAILOVER_ENABLE_TIME);
                }
                return failover_enable_timeField;
            }
        }

#endregion

#region "object parser method"
#endregion


#region "equals override"
        /// <summary>
        /// Equal only for the same runtime type, so a subclass instance never equals an NsSubnet.
        /// All twelve fields are read from their backing fields, so an unpopulated field on either
        /// side does not throw.
        /// </summary>
        public override bool Equals(object thatobject) {
            // A null argument or any other runtime type returns false before the cast below, so
            // the cast cannot throw.
            if (thatobject == null || !this.GetType().Equals(thatobject.GetType()))
                return false;

            NsSubnet that = (NsSubnet) thatobject;

            // Fields are compared in declaration order and the first mismatch returns false. How a
            // null on one side compares with a value on the other is left to CompareBaseTypes.
            if (!CompareBaseTypes(this.labelField, that.labelField)) {
                return false;
            }
            if (!CompareBaseTypes(this.networkField, that.networkField)) {
                return false;
            }
            if (!CompareBaseTypes(this.netmaskField, that.netmaskField)) {
                return false;
            }
            if (!CompareBaseTypes(this.netzone_typeField, that.netzone_typeField)) {
                return false;
            }
            if (!CompareBaseTypes(this.typeField, that.typeField)) {
                return false;
            }
            if (!CompareBaseTypes(this.allow_iscsiField, that.allow_iscsiField)) {
                return false;
            }
            if (!CompareBaseTypes(this.allow_groupField, that.allow_groupField)) {
                return false;
            }
            if (!CompareBaseTypes(this.discovery_ipField, that.discovery_ipField)) {
                return false;
            }
            if (!CompareBaseTypes(this.mtuField, that.mtuField)) {
                return false;
            }
            if (!CompareBaseTypes(this.vlan_idField, that.vlan_idField)) {
                return false;
            }
            if (!CompareBaseTypes(this.failoverField, that.failoverField)) {
                return false;
            }
            if (!CompareBaseTypes(this.failover_enable_timeField, that.failover_enable_timeField)) {
                return false;
            }
            // Reached only after all twelve comparisons have passed.
            return true;
        }
#endregion
#region "hashCode override"
        public override int GetHashCode() {
            // The anonymous object's hash combines the default hash of each of its twelve members,
            // and null members are allowed. Changing any field therefore usually changes the hash,
            // so an instance should not be mutated while it is used as a dictionary key.
            return new { this.labelField, this.networkField, this.netmaskField, this.netzone_typeField, this.typeField, this.allow_iscsiField, this.allow_groupField, this.discovery_ipField, this.mtuField, this.vlan_idField, this.failoverField, this.failover_enable_timeField }.GetHashCode();
        }
#endregion

#region "toString override"
        public override string ToString() {
            StringBuilder buffer = new StringBuilder();
            // appendFields fills the same builder it was given, so its return value is not needed
            // here.
            appendFields(buffer, StringConstants.STR_COMMA);
            return buffer.ToString();
        }

        /// <summary>
        /// For each populated field in declaration order, appends the key, STR_equal, the value and
        /// the separator. Unpopulated fields are skipped entirely, while a populated field that
        /// holds null prints STR_null. For example, with only label "a" and mtu 1500 populated, the
        /// output is label, STR_equal, a, separator, mtu, STR_equal, 1500, separator. The trailing
        /// separator appears because the separator is appended after every field except
        /// failover_enable_time.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator) {
            if (IsPopulated(LABEL)) {
                buffer.Append(LABEL);
                buffer.Append(StringConstants.STR_equal);
                // labelField is already a string, so ToString returns it unchanged; the null test
                // only avoids calling a method on null.
                buffer.Append(labelField != null? labelField.ToString():StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(NETWORK)) {
                buffer.Append(NETWORK);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(networkField != null? networkField.ToString():StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(NETMASK)) {
                buffer.Append(NETMASK);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(netmaskField != null? netmaskField.ToString():StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(NETZONE_TYPE)) {
                buffer.Append(NETZONE_TYPE);
                buffer.Append(StringConstants.STR_equal);
                // For Nullable fields, HasValue takes the place of the null test, and Nullable's
                // ToString prints the underlying value, such as an enum member name.
                buffer.Append(netzone_typeField.HasValue? netzone_typeField.ToString():StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(TYPE)) {
                buffer.Append(TYPE);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(typeField.HasValue? typeField.ToString():StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(ALLOW_ISCSI)) {
                buffer.Append(ALLOW_ISCSI);
                buffer.Append(StringConstants.STR_equal);
                // A bool value prints as True or False.
                buffer.Append(allow_iscsiField.HasValue? allow_iscsiField.ToString():StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(ALLOW_GROUP)) {
                buffer.Append(ALLOW_GROUP);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(allow_groupField.HasValue? allow_groupField.ToString():StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(DISCOVERY_IP)) {
                buffer.Append(DISCOVERY_IP);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(discovery_ipField != null? discovery_ipField.ToString():StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(MTU)) {
                buffer.Append(MTU);
                buffer.Append(StringConstants.STR_equal);
                // A long value prints in the current culture's number format without group
                // separators, for example 1500.
                buffer.Append(mtuField.HasValue? mtuField.ToString():StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(VLAN_ID)) {
                buffer.Append(VLAN_ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(vlan_idField.HasValue? vlan_idField.ToString():StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(FAILOVER)) {
                buffer.Append(FAILOVER);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(failoverField.HasValue? failoverField.ToString():StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(FAILOVER_ENABLE_TIME)) {
                buffer.Append(FAILOVER_ENABLE_TIME);
                buffer.Append(StringConstants.STR_equal);
                // The last field gets no separator after it.
                buffer.Append(failover_enable_timeField.HasValue? failover_enable_timeField.ToString():StringConstants.STR_null);
            }
            return buffer;
        }
#endregion

    }

}
