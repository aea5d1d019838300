/*
 * Holds the settings of one subnet as optional fields, read and written through XML-serialized
 * properties that check inherited state first. A getter throws MissingFieldException when
 * IsPopulated does not report that field's name constant. A setter throws ImmutableObjectException
 * once IsImmutable returns true. ToString walks the same name constants and prints only the
 * populated fields, and Equals and GetHashCode read all fifteen backing fields directly.
 */
namespace PelreRix.WS.V1
{
  using System;
  using System.Diagnostics.CodeAnalysis;
  using System.Text;
  using System.Web;
  using System.Xml;
  using System.Xml.Serialization;

  /// <summary>
  /// SerializableAttribute serves runtime formatters; the XML shape comes from the XmlElement
  /// attributes on the properties, which XmlSerializer reads and writes through getters and
  /// setters.
  /// </summary>
  [System.SerializableAttribute()]
  public class Subnet : GroupMgmtObject 
  {

    /// <summary>
    /// The fields are protected, so subclasses can set them without the IsImmutable check and read
    /// them without the IsPopulated check that the public properties enforce.
    /// </summary>
    protected
        string idField;

    protected
        string nameField;

    protected
        string networkField;

    protected
        string netmaskField;

    /// <summary>
    /// The enum is wrapped in Nullable, so a populated type can still be empty; ToString prints
    /// STR_null in that case.
    /// </summary>
    protected
        System.Nullable<NsSubnetType> typeField;

    protected
        System.Nullable<bool> allow_iscsiField;

    protected
        System.Nullable<bool> allow_groupField;

    protected
        string discovery_ipField;

    /// <summary>
    /// MTU and VLAN values are stored as long with no range check anywhere in this class, so any
    /// long value the setter is given is kept.
    /// </summary>
    protected
        System.Nullable<long> mtuField;

    protected
        System.Nullable<NsNetZoneType> netzone_typeField;

    protected
        System.Nullable<long> vlan_idField;

    protected
        System.Nullable<long> creation_timeField;

    protected
        System.Nullable<long> last_modifiedField;

    protected
        System.Nullable<bool> failoverField;

    protected
        System.Nullable<long> failover_enable_timeField;

    ///<summary>
    ///For details, see <see cref="Subnet"/>
    ///</summary>
    public Subnet()
    {
    }

    ///<summary>
    ///For details, see <see cref="Subnet"/>
    ///</summary>
    public Subnet(
        string idField,
        string nameField,
        string networkField,
        string netmaskField,
        System.Nullable<NsSubnetType> typeField,
        System.Nullable<bool> allow_iscsiField,
        System.Nullable<bool> allow_groupField,
        string discovery_ipField,
        System.Nullable<long> mtuField,
        System.Nullable<NsNetZoneType> netzone_typeField,
        System.Nullable<long> vlan_idField,
        System.Nullable<long> creation_timeField,
        System.Nullable<long> last_modifiedField,
        System.Nullable<bool> failoverField,
        System.Nullable<long> failover_enable_timeField)
    {
      // Each assignment needs this. because the parameter shares the field's name; without it the
      // parameter is assigned to itself. Fields are written directly, so an immutable state has no
      // effect here.
      this.idField = idField;
      this.nameField = nameField;
      this.networkField = networkField;
      this.netmaskField = netmaskField;
      this.typeField = typeField;
      this.allow_iscsiField = allow_iscsiField;
      this.allow_groupField = allow_groupField;
      this.discovery_ipField = discovery_ipField;
      this.mtuField = mtuField;
      this.netzone_typeField = netzone_typeField;
      this.vlan_idField = vlan_idField;
      this.creation_timeField = creation_timeField;
      this.last_modifiedField = last_modifiedField;
      this.failoverField = failoverField;
      this.failover_enable_timeField = failover_enable_timeField;
    }

    /// <summary>
    /// Orders 0 through 14 fix the element sequence XmlSerializer writes and expects. A new
    /// serialized property needs its own Order, since once Order is used it must be set on every
    /// serialized member.
    /// </summary>
    [XmlElement(ElementName = "id", IsNullable = true, Order = 0)]
    public string Id
    {
      get
      {
        // An unpopulated field throws, whereas a populated field that holds null returns null, so
        // callers can tell an absent id from an explicit null.
        if(!IsPopulated(ID))
        {
          throw new MissingFieldException(ID);
        }
        return this.idField;
		}
      set
      {
        // The check comes before the write, so an immutable Subnet keeps its previous value; the
        // exception names the class, not the property.
        if(IsImmutable())
        {
          throw new ImmutableObjectException(typeof(Subnet).Name);
        }
        this.idField = value;
      }
    }

    [XmlElement(ElementName = "name", IsNullable = true, Order = 1)]
    public string Name
    {
      get
      {
        if(!IsPopulated(NAME))
        {
          throw new MissingFieldException(NAME);
        }
        return this.nameField;
		}
      set
      {
        if(IsImmutable())
        {
          throw new ImmutableObjectException(typeof(Subnet).Name);
        }
        this.nameField = value;
      }
    }

    [XmlElement(ElementName = "network", IsNullable = true, Order = 2)]
    public string Network
    {
      get
      {
        if(!IsPopulated(NETWORK))
        {
          throw new MissingFieldException(NETWORK);
        }
        return this.networkField;
		}
      set
      {
        if(IsImmutable())
        {
          throw new ImmutableObjectException(typeof(Subnet).Name);
        }
        this.networkField = value;
      }
    }

    [XmlElement(ElementName = "netmask", IsNullable = true, Order = 3)]
    public string Netmask
    {
      get
      {
        if(!IsPopulated(NETMASK))
        {
          throw new MissingFieldException(NETMASK);
        }
        return this.netmaskField;
		}
      set
      {
        if(IsImmutable())
        {
          throw new ImmutableObjectException(typeof(Subnet).Name);
        }
        this.netmaskField = value;
      }
    }

    /// <summary>
    /// Declaring a property named Type means that, inside this class, the plain name Type refers to
    /// this property rather than System.Type.
    /// </summary>
    [XmlElement(ElementName = "type", IsNullable = true, Order = 4)]
    public System.Nullable<NsSubnetType> Type
    {
      get
      {
        if(!IsPopulated(TYPE))
        {
          throw new MissingFieldException(TYPE);
        }
        return this.typeField;
		}
      set
      {
        if(IsImmutable())
        {
          throw new ImmutableObjectException(typeof(Subnet).Name);
        }
        this.typeField = value;
      }
    }

    [XmlElement(ElementName = "allow_iscsi", IsNullable = true, Order = 5)]
    public System.Nullable<bool> AllowIscsi
    {
      get
      {
        if(!IsPopulated(ALLOW_ISCSI))
        {
          throw new MissingFieldException(ALLOW_ISCSI);
        }
        return this.allow_iscsiField;
		}
      set
      {
        if(IsImmutable())
        {
          throw new ImmutableObjectException(typeof(Subnet).Name);
        }
        this.allow_iscsiField = value;
      }
    }

    [XmlElement(ElementName = "allow_group", IsNullable = true, Order = 6)]
    public System.Nullable<bool> AllowGroup
    {
      get
      {
        if(!IsPopulated(ALLOW_GROUP))
        {
          throw new MissingFieldException(ALLOW_GROUP);
        }
        return this.allow_groupField;
		}
      set
      {
        if(IsImmutable())
        {
          throw new ImmutableObjectException(typeof(Subnet).Name);
        }
        this.allow_groupField = value;
      }
    }

    [XmlElement(ElementName = "discovery_ip", IsNullable = true, Order = 7)]
    public string DiscoveryIp
    {
      get
      {
        if(!IsPopulated(DISCOVERY_IP))
        {
          throw new MissingFieldException(DISCOVERY_IP);
        }
        return this.discovery_ipField;
		}
      set
      {
        if(IsImmutable())
        {
          throw new ImmutableObjectException(typeof(Subnet).Name);
        }
        this.discovery_ipField = value;
      }
    }

    /// <summary>
    /// Mtu, like every setter here, only checks immutability, so zero or negative values pass
    /// through unchanged.
    /// </summary>
    [XmlElement(ElementName = "mtu", IsNullable = true, Order = 8)]
    public System.Nullable<long> Mtu
    {
      get
      {
        if(!IsPopulated(MTU))
        {
          throw new MissingFieldException(MTU);
        }
        return this.mtuField;
		}
      set
      {
        if(IsImmutable())
        {
          throw new ImmutableObjectException(typeof(Subnet).Name);
        }
        this.mtuField = value;
      }
    }

    [XmlElement(ElementName = "netzone_type", IsNullable = true, Order = 9)]
    public System.Nullable<NsNetZoneType> NetzoneType
    {
      get
      {
        if(!IsPopulated(NETZONE_TYPE))
        {
          throw new MissingFieldException(NETZONE_TYPE);
        }
        return this.netzone_typeField;
		}
      set
      {
        if(IsImmutable())
        {
          throw new ImmutableObjectException(typeof(Subnet).Name);
        }
        this.netzone_typeField = value;
      }
    }

    [XmlElement(ElementName = "vlan_id", IsNullable = true, Order = 10)]
    public System.Nullable<long> VlanId
    {
      get
      {
        if(!IsPopulated(VLAN_ID))
        {
          throw new MissingFieldException(VLAN_ID);
        }
        return this.vlan_idField;
		}
      set
      {
        if(IsImmutable())
        {
          throw new ImmutableObjectException(typeof(Subnet).Name);
        }
        this.vlan_idField = value;
      }
    }

    [XmlElement(ElementName = "creation_time", IsNullable = true, Order = 11)]
    public System.Nullable<long> CreationTime
    {
      get
      {
        if(!IsPopulated(CREATION_TIME))
        {
          throw new MissingFieldException(CREATION_TIME);
        }
        return this.creation_timeField;
		}
      set
      {
        if(IsImmutable())
        {
          throw new ImmutableObjectException(typeof(Subnet).Name);
        }
        this.creation_timeField = value;
      }
    }

    [XmlElement(ElementName = "last_modified", IsNullable = true, Order = 12)]
    public System.Nullable<long> LastModified
    {
      get
      {
        if(!IsPopulated(LAST_MODIFIED))
        {
          throw new MissingFieldException(LAST_MODIFIED);
        }
        return this.last_modifiedField;
		}
      set
      {
        if(IsImmutable())
        {
          throw new ImmutableObjectException(typeof(Subnet).Name);
        }
        this.last_modifiedField = value;
      }
    }

    [XmlElement(ElementName = "failover", IsNullable = true, Order = 13)]
    public System.Nullable<bool> Failover
    {
      get
      {
        if(!IsPopulated(FAILOVER))
        {
          throw new MissingFieldException(FAILOVER);
        }
        return this.failoverField;
		}
      set
      {
        if(IsImmutable())
        {
          throw new ImmutableObjectException(typeof(Subnet).Name);
        }
        this.failoverField = value;
      }
    }

    [XmlElement(ElementName = "failover_enable_time", IsNullable = true, Order = 14)]
    public System.Nullable<long> FailoverEnableTime
    {
      get
      {
        if(!IsPopulated(FAILOVER_ENABLE_TIME))
        {
          throw new MissingFieldException(FAILOVER_ENABLE_TIME);
        }
        return this.failover_enable_timeField;
		}
      set
      {
        if(IsImmutable())
        {
          throw new ImmutableObjectException(typeof(Subnet).Name);
        }
        this.failover_enable_timeField = value;
      }
    }

    /// <summary>
    /// Reads every backing field, so comparing objects with unpopulated fields does not throw.
    /// Because both sides must be exactly the same runtime type, a Subnet never equals a subclass
    /// instance.
    /// </summary>
    public override bool Equals(object thatobject)
    {
      // Comparing GetType() results, not an is test, means both objects must be exactly the same
      // runtime type before any field is read.
      if(thatobject == null || GetType() != thatobject.GetType())
      {
        return false;
      }
      Subnet target = (Subnet)thatobject;
      // Checks run in declaration order and return false at the first field that differs. A field
      // added to the class needs a check here and an entry in GetHashCode.
      if(!CompareBaseTypes(idField,target.idField))
      {
        return false;
      }
      if(!CompareBaseTypes(nameField,target.nameField))
      {
        return false;
      }
      if(!CompareBaseTypes(networkField,target.networkField))
      {
        return false;
      }
      if(!CompareBaseTypes(netmaskField,target.netmaskField))
      {
        return false;
      }
      if(!CompareBaseTypes(typeField,target.typeField))
      {
        return false;
      }
      if(!CompareBaseTypes(allow_iscsiField,target.allow_iscsiField))
      {
        return false;
      }
      if(!CompareBaseTypes(allow_groupField,target.allow_groupField))
      {
        return false;
      }
      if(!CompareBaseTypes(discovery_ipField,target.discovery_ipField))
      {
        return false;
      }
      if(!CompareBaseTypes(mtuField,target.mtuField))
      {
        return false;
      }
      if(!CompareBaseTypes(netzone_typeField,target.netzone_typeField))
      {
        return false;
      }
      if(!CompareBaseTypes(vlan_idField,target.vlan_idField))
      {
        return false;
      }
      if(!CompareBaseTypes(creation_timeField,target.creation_timeField))
      {
        return false;
      }
      if(!CompareBaseTypes(last_modifiedField,target.last_modifiedField))
      {
        return false;
      }
      if(!CompareBaseTypes(failoverField,target.failoverField))
      {
        return false;
      }
      if(!CompareBaseTypes(failover_enable_timeField,target.failover_enable_timeField))
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Uses the fields directly, as Equals does, so this never throws for unpopulated fields. It
    /// must list the same fields that Equals compares.
    /// </summary>
    public override int GetHashCode()
    {
       // The anonymous object hashes from its fifteen member values. Two Subnets whose fields are
       // each equal therefore produce equal hashes. Changing any field through a setter changes
       // the hash, so an instance stored as a hash key should not be modified.
       return new {
            idField, nameField, networkField, netmaskField, typeField, allow_iscsiField, allow_groupField, discovery_ipField, mtuField, netzone_typeField, vlan_idField, creation_timeField, last_modifiedField, failoverField, failover_enable_timeField
        }.GetHashCode();
    }

    public override string ToString()
    {
      StringBuilder buffer = new StringBuilder();
      // STR_COMMA is placed between field entries; a field that is not populated contributes
      // nothing to the text.
      appendFields(buffer, StringConstants.STR_COMMA);
      return buffer.ToString();
    }

    /// <summary>
    /// Appends name, STR_equal and value for each populated field, followed by the separator.
    /// failover_enable_time is last and gets none, so if it is unpopulated the text ends with a
    /// separator. Example: only id populated as "s1" yields id, STR_equal, s1 and the separator.
    /// </summary>
    private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
    {
      if(IsPopulated(ID))
      {
        buffer.Append(ID);
        buffer.Append(StringConstants.STR_equal);
        // A populated but null field prints STR_null, which keeps it visible in the output, unlike
        // an unpopulated field.
        buffer.Append((idField != null) ? idField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
      }
      if(IsPopulated(NAME))
      {
        buffer.Append(NAME);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append((nameField != null) ? nameField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
      }
      if(IsPopulated(NETWORK))
      {
        buffer.Append(NETWORK);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append((networkField != null) ? networkField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
      }
      if(IsPopulated(NETMASK))
      {
        buffer.Append(NETMASK);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append((netmaskField != null) ? netmaskField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
      }
      if(IsPopulated(TYPE))
      {
        buffer.Append(TYPE);
        buffer.Append(StringConstants.STR_equal);
        // For a Nullable enum, comparing with null is the same test as HasValue. A held value
        // prints through the enum's ToString, which is its member name, or the number if the value
        // matches no defined member.
        buffer.Append(typeField != null ? typeField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
      }
      if(IsPopulated(ALLOW_ISCSI))
      {
        buffer.Append(ALLOW_ISCSI);
        buffer.Append(StringConstants.STR_equal);
        // HasValue is checked because ToString on an empty Nullable<bool> yields an empty string;
        // a held value prints as True or False.
        buffer.Append(allow_iscsiField.HasValue ? allow_iscsiField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
      }
      if(IsPopulated(ALLOW_GROUP))
      {
        buffer.Append(ALLOW_GROUP);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append(allow_groupField.HasValue ? allow_groupField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
      }
      if(IsPopulated(DISCOVERY_IP))
      {
        buffer.Append(DISCOVERY_IP);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append((discovery_ipField != null) ? discovery_ipField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
      }
      if(IsPopulated(MTU))
      {
        buffer.Append(MTU);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append(mtuField.HasValue ? mtuField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
      }
      if(IsPopulated(NETZONE_TYPE))
      {
        buffer.Append(NETZONE_TYPE);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append(netzone_typeField != null ? netzone_typeField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
      }
      if(IsPopulated(VLAN_ID))
      {
        buffer.Append(VLAN_ID);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append(vlan_idField.HasValue ? vlan_idField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
      }
      if(IsPopulated(CREATION_TIME))
      {
        buffer.Append(CREATION_TIME);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append(creation_timeField.HasValue ? creation_timeField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
      }
      if(IsPopulated(LAST_MODIFIED))
      {
        buffer.Append(LAST_MODIFIED);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append(last_modifiedField.HasValue ? last_modifiedField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
      }
      if(IsPopulated(FAILOVER))
      {
        buffer.Append(FAILOVER);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append(failoverField.HasValue ? failoverField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
      }
      if(IsPopulated(FAILOVER_ENABLE_TIME))
      {
        // This is the last entry, so no separator is appended after it.
        buffer.Append(FAILOVER_ENABLE_TIME);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append(failover_enable_timeField.HasValue ? failover_enable_timeField.ToString() : StringConstants.STR_null);
      }
      return buffer;
    }


    /// <summary>
    /// These strings equal the ElementName values of the matching XmlElement attributes and are the
    /// keys given to IsPopulated and MissingFieldException. The new modifier hides any inherited
    /// member with the same name.
    /// </summary>
    public new static readonly string ID = "id";

    public new static readonly string NAME = "name";

    public new static readonly string NETWORK = "network";

    public new static readonly string NETMASK = "netmask";

    public new static readonly string TYPE = "type";

    /// <summary>
    /// The same constant is used as the ToString label, so renaming the value changes both the
    /// populated-field key and the printed label.
    /// </summary>
    public new static readonly string ALLOW_ISCSI = "allow_iscsi";

    public new static readonly string ALLOW_GROUP = "allow_group";

    public new static readonly string DISCOVERY_IP = "discovery_ip";

    public new static readonly string MTU = "mtu";

    public new static readonly string NETZONE_TYPE = "netzone_type";

    public new static readonly string VLAN_ID = "vlan_id";

    public new static readonly string CREATION_TIME = "creation_time";

    public new static readonly string LAST_MODIFIED = "last_modified";

    public new static readonly string FAILOVER = "failover";

    public new static readonly string FAILOVER_ENABLE_TIME = "failover_enable_time";

  }
}
