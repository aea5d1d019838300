//-----------------------------------------------------------------------
//
// =Description=
//
//  Class file for a standard, single-object NimOS Custom Client Type
//
//      Described in this file:
//
//          SINGLE-OBJECT Custom Type:                   NsCompleteSetupNetconfig
//
//-----------------------------------------------------------------------

//
// namespace is for convenient naming -- tied to schema directory structure
//
namespace PelreRix.WS.V1
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Xml.Serialization;

///Custom type class for the public struct: 'complete_setup_netconfig'
///
///<see cref="NsCompleteSetupNetconfig"/>

    [System.Serializable]
    public class NsCompleteSetupNetconfig : GroupMgmtObject
    {
        /// <summary>
        /// Each backing field pairs with one property and with one key constant at the bottom of
        /// the class. The constant's text is the same as that property's XmlElement name.
        /// </summary>
        protected NsNetConfigName? nameField;
        protected string discovery_ipField;
        protected string discovery_netmaskField;
        protected string mgmt_ipField;
        protected string secondary_mgmt_ipField;
        protected string mgmt_netmaskField;
        /// <summary>
        /// Nullable, so the flag can hold null as well as true or false. appendFields prints null
        /// as STR_null, and Equals boxes it to a null reference before comparing.
        /// </summary>
        protected bool? iscsi_automatic_connection_methodField;
        protected bool? iscsi_connection_rebalancingField;
        /// <summary>
        /// The three lists are kept by reference: the constructor and the setters store the
        /// caller's list object itself. Later changes the caller makes to that list therefore show
        /// through this object.
        /// </summary>
        protected List<NsRoute> route_listField;
        protected List<NsSubnet> subnet_listField;
        protected List<NsArrayNet> array_listField;

    /// <summary>
    /// Leaves all eleven fields at their defaults, which are null for every one of them.
    /// XmlSerializer needs a parameterless constructor to create the object before it sets the
    /// properties.
    /// </summary>
    public NsCompleteSetupNetconfig()
    {
    }

    /// <summary>
    /// Parameter names equal the field names, so each assignment needs this. to reach the field.
    /// The values go straight into the fields, skipping the setters, so no immutability check runs
    /// during construction.
    /// </summary>
    public NsCompleteSetupNetconfig(
    NsNetConfigName? nameField,
    string discovery_ipField,
    string discovery_netmaskField,
    string mgmt_ipField,
    string secondary_mgmt_ipField,
    string mgmt_netmaskField,
    bool? iscsi_automatic_connection_methodField,
    bool? iscsi_connection_rebalancingField,
    List<NsRoute> route_listField,
    List<NsSubnet> subnet_listField,
    List<NsArrayNet> array_listField)
    {
        this.nameField = nameField;
        this.discovery_ipField = discovery_ipField;
        this.discovery_netmaskField = discovery_netmaskField;
        this.mgmt_ipField = mgmt_ipField;
        this.secondary_mgmt_ipField = secondary_mgmt_ipField;
        this.mgmt_netmaskField = mgmt_netmaskField;
        this.iscsi_automatic_connection_methodField = iscsi_automatic_connection_methodField;
        this.iscsi_connection_rebalancingField = iscsi_connection_rebalancingField;
        this.route_listField = route_listField;
        this.subnet_listField = subnet_listField;
        this.array_listField = array_listField;
    }
    /// <summary>
    /// Order 0 to 10 on the eleven properties fixes the XML element sequence to match the field
    /// order. IsNullable=true makes XmlSerializer write a null value as an element marked xsi:nil
    /// instead of leaving the element out.
    /// </summary>
    [XmlElement(
        ElementName="name",
        IsNullable=true,
        Order=0)
    ]
    public NsNetConfigName? Name
    {
        get
        {
            // An unpopulated field throws with the NAME key rather than returning a default. A
            // populated field can still return null, so a caller has to handle both the exception
            // and a null result.
            if (!IsPopulated(NAME))
            {
                throw new MissingFieldException(NAME);
            }

            return this.nameField;
        }

        set
        {
            // Every setter refuses writes once IsImmutable reports true. It uses typeof rather
            // than GetType, so the exception names NsCompleteSetupNetconfig even when the instance
            // is a subclass.
            if (IsImmutable())
            {
                throw new ImmutableObjectException(typeof(NsCompleteSetupNetconfig).Name);
            }

            this.nameField = value;
        }
    }

    [XmlElement(
        ElementName="discovery_ip",
        IsNullable=true,
        Order=1)
    ]
    public string DiscoveryIp
    {
        get
        {
            if (!IsPopulated(DISCOVERY_IP))
            {
                throw new MissingFieldException(DISCOVERY_IP);
            }

            return this.discovery_ipField;
        }

        set
        {
            if (IsImmutable())
            {
                throw new ImmutableObjectException(typeof(NsCompleteSetupNetconfig).Name);
            }

            // The setter makes no check on the address text; any string, empty or null, is stored
            // as given.
            this.discovery_ipField = value;
        }
    }

    [XmlElement(
        ElementName="discovery_netmask",
        IsNullable=true,
        Order=2)
    ]
    public string DiscoveryNetmask
    {
        get
        {
            if (!IsPopulated(DISCOVERY_NETMASK))
            {
                throw new MissingFieldException(DISCOVERY_NETMASK);
            }

            return this.discovery_netmaskField;
        }

        set
        {
            if (IsImmutable())
            {
                throw new ImmutableObjectException(typeof(NsCompleteSetupNetconfig).Name);
            }

            this.discovery_netmaskField = value;
        }
    }

    [XmlElement(
        ElementName="mgmt_ip",
        IsNullable=true,
        Order=3)
    ]
    public string MgmtIp
    {
        get
        {
            if (!IsPopulated(MGMT_IP))
            {
                throw new MissingFieldException(MGMT_IP);
            }

            return this.mgmt_ipField;
        }

        set
        {
            if (IsImmutable())
            {
                throw new ImmutableObjectException(typeof(NsCompleteSetupNetconfig).Name);
            }

            this.mgmt_ipField = value;
        }
    }

    [XmlElement(
        ElementName="secondary_mgmt_ip",
        IsNullable=true,
        Order=4)
    ]
    public string SecondaryMgmtIp
    {
        get
        {
            if (!IsPopulated(SECONDARY_MGMT_IP))
            {
                throw new MissingFieldException(SECONDARY_MGMT_IP);
            }

            return this.secondary_mgmt_ipField;
        }

        set
        {
            if (IsImmutable())
            {
                throw new ImmutableObjectException(typeof(NsCompleteSetupNetconfig).Name);
            }

            this.secondary_mgmt_ipField = value;
        }
    }

    [XmlElement(
        ElementName="mgmt_netmask",
        IsNullable=true,
        Order=5)
    ]
    public string MgmtNetmask
    {
        get
        {
            if (!IsPopulated(MGMT_NETMASK))
            {
                throw new MissingFieldException(MGMT_NETMASK);
            }

            return this.mgmt_netmaskField;
        }

        set
        {
            if (IsImmutable())
            {
                throw new ImmutableObjectException(typeof(NsCompleteSetupNetconfig).Name);
            }

            this.mgmt_netmaskField = value;
        }
    }

    [XmlElement(
        ElementName="iscsi_automatic_connection_method",
        IsNullable=true,
        Order=6)
    ]
    public bool? IscsiAutomaticConnectionMethod
    {
        get
        {
            if (!IsPopulated(ISCSI_AUTOMATIC_CONNECTION_METHOD))
            {
                throw new MissingFieldException(ISCSI_AUTOMATIC_CONNECTION_METHOD);
            }

            // Returns the nullable exactly as stored, so a populated field can yield null, true or
            // false.
            return this.iscsi_automatic_connection_methodField;
        }

        set
        {
            if (IsImmutable())
            {
                throw new ImmutableObjectException(typeof(NsCompleteSetupNetconfig).Name);
            }

            this.iscsi_automatic_connection_methodField = value;
        }
    }

    [XmlElement(
        ElementName="iscsi_connection_rebalancing",
        IsNullable=true,
        Order=7)
    ]
    public bool? IscsiConnectionRebalancing
    {
        get
        {
            if (!IsPopulated(ISCSI_CONNECTION_REBALANCING))
            {
                throw new MissingFieldException(ISCSI_CONNECTION_REBALANCING);
            }

            return this.iscsi_connection_rebalancingField;
        }

        set
        {
            if (IsImmutable())
            {
                throw new ImmutableObjectException(typeof(NsCompleteSetupNetconfig).Name);
            }

            this.iscsi_connection_rebalancingField = value;
        }
    }

    [XmlElement(
        ElementName="route_list",
        IsNullable=true,
        Order=8)
    ]
    public List<NsRoute> RouteList
    {
        get
        {
            if (!IsPopulated(ROUTE_LIST))
            {
                throw new MissingFieldException(ROUTE_LIST);
            }

            // Returns the stored list object itself, not a copy. Editing the returned list's
            // elements edits this object's list directly, with no setter involved.
            return this.route_listField;
        }

        set
        {
            if (IsImmutable())
            {
                throw new ImmutableObjectException(typeof(NsCompleteSetupNetconfig).Name);
            }

            this.route_listField = value;
        }
    }

    [XmlElement(
        ElementName="subnet_list",
        IsNullable=true,
        Order=9)
    ]
    public List<NsSubnet> SubnetList
    {
        get
        {
            if (!IsPopulated(SUBNET_LIST))
            {
                throw new MissingFieldException(SUBNET_LIST);
            }

            return this.subnet_listField;
        }

        set
        {
            if (IsImmutable())
            {
                throw new ImmutableObjectException(typeof(NsCompleteSetupNetconfig).Name);
            }

            this.subnet_listField = value;
        }
    }

    [XmlElement(
        ElementName="array_list",
        IsNullable=true,
        Order=10)
    ]
    public List<NsArrayNet> ArrayList
    {
        get
        {
            if (!IsPopulated(ARRAY_LIST))
            {
                throw new MissingFieldException(ARRAY_LIST);
            }

            return this.array_listField;
        }

        set
        {
            if (IsImmutable())
            {
                throw new ImmutableObjectException(typeof(NsCompleteSetupNetconfig).Name);
            }

            this.array_listField = value;
        }
    }

    ///<summary>
    /// Compares one NsCompleteSetupNetconfig with another
    ///</summary>
    ///<param name="thatobject">
    /// Reference to the object to be compared
    ///</param>
    ///<returns>
    /// True if this object and the specified compare object are Equals,
    /// otherwise False
    ///</returns>

    public override bool Equals(object thatobject)
    {
        // Uses exact GetType equality rather than a type test, so an instance of a subclass never
        // equals a plain instance of this class. A null argument is simply unequal.
        if (thatobject == null || GetType() != thatobject.GetType())
        {
            return false;
        }

        // The cast cannot fail, because the exact runtime type was matched just above.
        NsCompleteSetupNetconfig castobject = (NsCompleteSetupNetconfig)thatobject;
        // Each comparison reads the backing fields, so Equals does not throw if either object lacks
        // any of the eleven fields.
        if (!this.CompareBaseTypes((object)nameField, (object)castobject.nameField))
        {
             // Fields are compared in declaration order, and the first mismatch returns at once,
             // so the later fields are not read.
             return false;
        }
        if (!this.CompareBaseTypes(discovery_ipField, castobject.discovery_ipField))
        {
             return false;
        }
        if (!this.CompareBaseTypes(discovery_netmaskField, castobject.discovery_netmaskField))
        {
             return false;
        }
        if (!this.CompareBaseTypes(mgmt_ipField, castobject.mgmt_ipField))
        {
             return false;
        }
        if (!this.CompareBaseTypes(secondary_mgmt_ipField, castobject.secondary_mgmt_ipField))
        {
             return false;
        }
        if (!this.CompareBaseTypes(mgmt_netmaskField, castobject.mgmt_netmaskField))
        {
             return false;
        }
        // The cast to object boxes the nullable: null becomes a null reference, and a value
        // becomes a boxed bool. CompareBaseTypes therefore sees either null or the plain value.
        if (!this.CompareBaseTypes((object)iscsi_automatic_connection_methodField, (object)castobject.iscsi_automatic_connection_methodField))
        {
             return false;
        }
        if (!this.CompareBaseTypes((object)iscsi_connection_rebalancingField, (object)castobject.iscsi_connection_rebalancingField))
        {
             return false;
        }
        // List fields go through CompareListType instead of CompareBaseTypes; what counts as equal
        // lists is decided there.
        if (!this.CompareListType<NsRoute>(route_listField, castobject.route_listField))
        {
             return false;
        }
        if (!this.CompareListType<NsSubnet>(subnet_listField, castobject.subnet_listField))
        {
             return false;
        }
        if (!this.CompareListType<NsArrayNet>(array_listField, castobject.array_listField))
        {
             return false;
        }
        // Reached only when all eleven field pairs matched.
        return true;
    }

    /// <summary>
    /// Reads the backing fields directly, so hashing never throws on unpopulated fields.
    /// </summary>
    public override int GetHashCode()
    {
        // The anonymous type combines the hash of each member; the three list fields
        // contribute their element counts.
        return (
            new
            {
                nameField,
                discovery_ipField,
                discovery_netmaskField,
                mgmt_ipField,
                secondary_mgmt_ipField,
                mgmt_netmaskField,
                iscsi_automatic_connection_methodField,
                iscsi_connection_rebalancingField,
                route_listField = ListCountHash(route_listField),
                subnet_listField = ListCountHash(subnet_listField),
                array_listField = ListCountHash(array_listField)
            }).GetHashCode();
    }

    ///<summary>
    /// returns a string represenation of the public fields of this object
    ///  (or partial object)
    ///  as a single string of comma separated name:value pairs
    ///</summary>

    public override string ToString()
    {
        StringBuilder buffer = new StringBuilder();
        // appendFields fills the buffer in place, and its return value is ignored here. STR_COMMA
        // is passed as the separator placed after each entry.
        appendFields(buffer, StringConstants.STR_COMMA);
        return buffer.ToString();
    }

    private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
    {
        // Only populated fields are written, so a partly filled object gives a shorter string. For
        // example, with only name and mgmt_ip populated the output is NAME, STR_equal, the name
        // value, the separator, then MGMT_IP, STR_equal, the mgmt_ip text and another separator.
        if (IsPopulated(NAME))
        {
            buffer.Append(NAME);
            buffer.Append(StringConstants.STR_equal);
            // A populated but null value is written as STR_null, so every written key still has
            // value text after it.
            buffer.Append(this.nameField.HasValue ? this.nameField.ToString() : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }
        if (IsPopulated(DISCOVERY_IP))
        {
            buffer.Append(DISCOVERY_IP);
            buffer.Append(StringConstants.STR_equal);
            // A null string also prints as STR_null. A populated null and a stored string equal to
            // that text therefore look the same in the output.
            buffer.Append(this.discovery_ipField != null ? this.discovery_ipField.ToString() : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }
        if (IsPopulated(DISCOVERY_NETMASK))
        {
            buffer.Append(DISCOVERY_NETMASK);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(this.discovery_netmaskField != null ? this.discovery_netmaskField.ToString() : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }
        if (IsPopulated(MGMT_IP))
        {
            buffer.Append(MGMT_IP);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(this.mgmt_ipField != null ? this.mgmt_ipField.ToString() : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }
        if (IsPopulated(SECONDARY_MGMT_IP))
        {
            buffer.Append(SECONDARY_MGMT_IP);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(this.secondary_mgmt_ipField != null ? this.secondary_mgmt_ipField.ToString() : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }
        if (IsPopulated(MGMT_NETMASK))
        {
            buffer.Append(MGMT_NETMASK);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(this.mgmt_netmaskField != null ? this.mgmt_netmaskField.ToString() : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }
        if (IsPopulated(ISCSI_AUTOMATIC_CONNECTION_METHOD))
        {
            buffer.Append(ISCSI_AUTOMATIC_CONNECTION_METHOD);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(this.iscsi_automatic_connection_methodField.HasValue ? this.iscsi_automatic_connection_methodField.ToString() : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }
        if (IsPopulated(ISCSI_CONNECTION_REBALANCING))
        {
            buffer.Append(ISCSI_CONNECTION_REBALANCING);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(this.iscsi_connection_rebalancingField.HasValue ? this.iscsi_connection_rebalancingField.ToString() : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }
        if (IsPopulated(ROUTE_LIST))
        {
            buffer.Append(ROUTE_LIST);
            buffer.Append(StringConstants.STR_equal);
            // List<T>.ToString returns the list's type name, not its contents. route_list
            // therefore prints the same text whether it holds no routes or many.
            buffer.Append(this.route_listField != null ? this.route_listField.ToString() : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }
        if (IsPopulated(SUBNET_LIST))
        {
            buffer.Append(SUBNET_LIST);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(this.subnet_listField != null ? this.subnet_listField.ToString() : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }
        // This last entry adds no separator. When array_list is not populated, the output instead
        // ends with the separator left by the last populated entry, and with no field populated it
        // is empty.
        if (IsPopulated(ARRAY_LIST))
        {
            buffer.Append(ARRAY_LIST);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(this.array_listField != null ? this.array_listField.ToString() : StringConstants.STR_null);
        }
        // Returns the same buffer it was given, now holding the appended entries.
        return buffer;
    }

    /// <summary>
    /// Each key is used three ways: as the argument to IsPopulated, as the MissingFieldException
    /// text, and as the label in ToString. Changing one string changes all three uses, and it
    /// should stay equal to the matching XmlElement name.
    /// </summary>
    public static readonly string NAME = "name";
    public static readonly string DISCOVERY_IP = "discovery_ip";
    public static readonly string DISCOVERY_NETMASK = "discovery_netmask";
    public static readonly string MGMT_IP = "mgmt_ip";
    public static readonly string SECONDARY_MGMT_IP = "secondary_mgmt_ip";
    public static readonly string MGMT_NETMASK = "mgmt_netmask";
    public static readonly string ISCSI_AUTOMATIC_CONNECTION_METHOD = "iscsi_automatic_connection_method";
    public static readonly string ISCSI_CONNECTION_REBALANCING = "iscsi_connection_rebalancing";
    public static readonly string ROUTE_LIST = "route_list";
    public static readonly string SUBNET_LIST = "subnet_list";
    public static readonly string ARRAY_LIST = "array_list";
    }
}
