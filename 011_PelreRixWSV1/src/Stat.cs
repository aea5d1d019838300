/*
 * Holds statistics parameters and results as optional fields, which are read and written through
 * XML-serialized properties. Each property is guarded by two inherited checks. A getter throws
 * MissingFieldException unless IsPopulated reports that field's name constant, and a setter throws
 * ImmutableObjectException once IsImmutable returns true. The same name constants serve as the
 * populated-field keys, the exception messages and the labels that ToString prints for populated
 * fields only. Equals and GetHashCode read the backing fields directly, and handle the two list
 * fields through the inherited helpers CompareListType and ListCountHash.
 */
namespace PelreRix.WS.V1
{
  using System;
  using System.Collections.Generic;
  using System.Diagnostics.CodeAnalysis;
  using System.Text;
  using System.Web;
  using System.Xml;
  using System.Xml.Serialization;

  /// <summary>
  /// SerializableAttribute concerns runtime formatters and is separate from the XmlElement
  /// attributes, which drive XmlSerializer through the public properties rather than these fields.
  /// </summary>
  [System.SerializableAttribute()]
  public class Stat : GroupMgmtObject 
  {

    /// <summary>
    /// Backing fields are protected, so a subclass can read and write them directly and skip both
    /// the populated check and the immutability check the properties apply.
    /// </summary>
    protected
        string scopeField;

    protected
        string domain_idField;

    protected
        string set_idField;

    protected
        string vol_idsField;

    protected
        string sensorsField;

    /// <summary>
    /// The Nullable wrapper lets a populated field still hold no value; ToString prints STR_null
    /// for it instead of an empty string.
    /// </summary>
    protected
        System.Nullable<long> startTimeField;

    protected
        System.Nullable<long> endTimeField;

    protected
        System.Nullable<long> intervalField;

    protected
        System.Nullable<bool> cumulativeField;

    protected
        string pool_idField;

    protected
        string array_nameField;

    /// <summary>
    /// This list and the cumulative list below are the only fields that Equals compares with
    /// CompareListType and GetHashCode reduces through ListCountHash.
    /// </summary>
    protected
        System.Collections.Generic.List<NsSensorData> sensor_dataField;

    protected
        System.Collections.Generic.List<NsSensorCumulativeData> sensor_cumulative_dataField;

    protected
        string vol_idField;

    ///<summary>
    ///For details, see <see cref="Stat"/>
    ///</summary>
    public Stat()
    {
    }

    ///<summary>
    ///For details, see <see cref="Stat"/>
    ///</summary>
    public Stat(
        string scopeField,
        string domain_idField,
        string set_idField,
        string vol_idsField,
        string sensorsField,
        System.Nullable<long> startTimeField,
        System.Nullable<long> endTimeField,
        System.Nullable<long> intervalField,
        System.Nullable<bool> cumulativeField,
        string pool_idField,
        string array_nameField,
        System.Collections.Generic.List<NsSensorData> sensor_dataField,
        System.Collections.Generic.List<NsSensorCumulativeData> sensor_cumulative_dataField,
        string vol_idField)
    {
      // The this. qualifier is required because each parameter has the same name as its field;
      // without it the parameter would be assigned to itself and the field left null. The
      // constructor writes fields directly and so makes no IsImmutable check.
      this.scopeField = scopeField;
      this.domain_idField = domain_idField;
      this.set_idField = set_idField;
      this.vol_idsField = vol_idsField;
      this.sensorsField = sensorsField;
      this.startTimeField = startTimeField;
      this.endTimeField = endTimeField;
      this.intervalField = intervalField;
      this.cumulativeField = cumulativeField;
      this.pool_idField = pool_idField;
      this.array_nameField = array_nameField;
      // The caller's list reference is stored as is, so later changes the caller makes to that
      // list show up in this object.
      this.sensor_dataField = sensor_dataField;
      this.sensor_cumulative_dataField = sensor_cumulative_dataField;
      this.vol_idField = vol_idField;
    }

    /// <summary>
    /// Order 0 through 13 fixes the XML element sequence; once Order is used, XmlSerializer expects
    /// it on every serialized member, so a new property needs its own Order. IsNullable = true
    /// writes a null value as an element marked xsi:nil instead of leaving it out.
    /// </summary>
    [XmlElement(ElementName = "scope", IsNullable = true, Order = 0)]
    public string Scope
    {
      get
      {
        // Populated and non-null are separate conditions. A field that is populated but holds null
        // returns null here, while an unpopulated field throws, so callers can tell the two apart.
        if(!IsPopulated(SCOPE))
        {
          throw new MissingFieldException(SCOPE);
        }
        return this.scopeField;
		}
      set
      {
        // The check runs before assignment, so on an immutable object the field keeps its old
        // value and the exception carries the class name, not the field name.
        if(IsImmutable())
        {
          throw new ImmutableObjectException(typeof(Stat).Name);
        }
        this.scopeField = value;
      }
    }

    [XmlElement(ElementName = "domain_id", IsNullable = true, Order = 1)]
    public string DomainId
    {
      get
      {
        if(!IsPopulated(DOMAIN_ID))
        {
          throw new MissingFieldException(DOMAIN_ID);
        }
        return this.domain_idField;
		}
      set
      {
        if(IsImmutable())
        {
          throw new ImmutableObjectException(typeof(Stat).Name);
        }
        this.domain_idField = value;
      }
    }

    [XmlElement(ElementName = "set_id", IsNullable = true, Order = 2)]
    public string SetId
    {
      get
      {
        if(!IsPopulated(SET_ID))
        {
          throw new MissingFieldException(SET_ID);
        }
        return this.set_idField;
		}
      set
      {
        if(IsImmutable())
        {
          throw new ImmutableObjectException(typeof(Stat).Name);
        }
        this.set_idField = value;
      }
    }

    [XmlElement(ElementName = "vol_ids", IsNullable = true, Order = 3)]
    public string VolIds
    {
      get
      {
        if(!IsPopulated(VOL_IDS))
        {
          throw new MissingFieldException(VOL_IDS);
        }
        return this.vol_idsField;
		}
      set
      {
        if(IsImmutable())
        {
          throw new ImmutableObjectException(typeof(Stat).Name);
        }
        this.vol_idsField = value;
      }
    }

    [XmlElement(ElementName = "sensors", IsNullable = true, Order = 4)]
    public string Sensors
    {
      get
      {
        if(!IsPopulated(SENSORS))
        {
          throw new MissingFieldException(SENSORS);
        }
        return this.sensorsField;
		}
      set
      {
        if(IsImmutable())
        {
          throw new ImmutableObjectException(typeof(Stat).Name);
        }
        this.sensorsField = value;
      }
    }

    /// <summary>
    /// The property is spelled Starttime, but the XML element name comes from the attribute, so it
    /// serializes as startTime.
    /// </summary>
    [XmlElement(ElementName = "startTime", IsNullable = true, Order = 5)]
    public System.Nullable<long> Starttime
    {
      get
      {
        if(!IsPopulated(STARTTIME))
        {
          throw new MissingFieldException(STARTTIME);
        }
        return this.startTimeField;
		}
      set
      {
        if(IsImmutable())
        {
          throw new ImmutableObjectException(typeof(Stat).Name);
        }
        this.startTimeField = value;
      }
    }

    [XmlElement(ElementName = "endTime", IsNullable = true, Order = 6)]
    public System.Nullable<long> Endtime
    {
      get
      {
        if(!IsPopulated(ENDTIME))
        {
          throw new MissingFieldException(ENDTIME);
        }
        return this.endTimeField;
		}
      set
      {
        if(IsImmutable())
        {
          throw new ImmutableObjectException(typeof(Stat).Name);
        }
        this.endTimeField = value;
      }
    }

    [XmlElement(ElementName = "interval", IsNullable = true, Order = 7)]
    public System.Nullable<long> Interval
    {
      get
      {
        if(!IsPopulated(INTERVAL))
        {
          throw new MissingFieldException(INTERVAL);
        }
        return this.intervalField;
		}
      set
      {
        if(IsImmutable())
        {
          throw new ImmutableObjectException(typeof(Stat).Name);
        }
        this.intervalField = value;
      }
    }

    [XmlElement(ElementName = "cumulative", IsNullable = true, Order = 8)]
    public System.Nullable<bool> Cumulative
    {
      get
      {
        if(!IsPopulated(CUMULATIVE))
        {
          throw new MissingFieldException(CUMULATIVE);
        }
        return this.cumulativeField;
		}
      set
      {
        if(IsImmutable())
        {
          throw new ImmutableObjectException(typeof(Stat).Name);
        }
        this.cumulativeField = value;
      }
    }

    [XmlElement(ElementName = "pool_id", IsNullable = true, Order = 9)]
    public string PoolId
    {
      get
      {
        if(!IsPopulated(POOL_ID))
        {
          throw new MissingFieldException(POOL_ID);
        }
        return this.pool_idField;
		}
      set
      {
        if(IsImmutable())
        {
          throw new ImmutableObjectException(typeof(Stat).Name);
        }
        this.pool_idField = value;
      }
    }

    [XmlElement(ElementName = "array_name", IsNullable = true, Order = 10)]
    public string ArrayName
    {
      get
      {
        if(!IsPopulated(ARRAY_NAME))
        {
          throw new MissingFieldException(ARRAY_NAME);
        }
        return this.array_nameField;
		}
      set
      {
        if(IsImmutable())
        {
          throw new ImmutableObjectException(typeof(Stat).Name);
        }
        this.array_nameField = value;
      }
    }

    /// <summary>
    /// XmlElement on a list writes each NsSensorData item as its own sensor_data element directly
    /// under the Stat element, with no wrapping element around them.
    /// </summary>
    [XmlElement(ElementName = "sensor_data", IsNullable = true, Order = 11)]
    public System.Collections.Generic.List<NsSensorData> SensorData
    {
      get
      {
        if(!IsPopulated(SENSOR_DATA))
        {
          throw new MissingFieldException(SENSOR_DATA);
        }
        // Returns the stored list itself, so callers can add or remove items even on an immutable
        // object; only replacing the whole list goes through the setter's check.
        return this.sensor_dataField;
		}
      set
      {
        if(IsImmutable())
        {
          throw new ImmutableObjectException(typeof(Stat).Name);
        }
        this.sensor_dataField = value;
      }
    }

    [XmlElement(ElementName = "sensor_cumulative_data", IsNullable = true, Order = 12)]
    public System.Collections.Generic.List<NsSensorCumulativeData> SensorCumulativeData
    {
      get
      {
        if(!IsPopulated(SENSOR_CUMULATIVE_DATA))
        {
          throw new MissingFieldException(SENSOR_CUMULATIVE_DATA);
        }
        return this.sensor_cumulative_dataField;
		}
      set
      {
        if(IsImmutable())
        {
          throw new ImmutableObjectException(typeof(Stat).Name);
        }
        this.sensor_cumulative_dataField = value;
      }
    }

    [XmlElement(ElementName = "vol_id", IsNullable = true, Order = 13)]
    public string VolId
    {
      get
      {
        if(!IsPopulated(VOL_ID))
        {
          throw new MissingFieldException(VOL_ID);
        }
        return this.vol_idField;
		}
      set
      {
        if(IsImmutable())
        {
          throw new ImmutableObjectException(typeof(Stat).Name);
        }
        this.vol_idField = value;
      }
    }

    /// <summary>
    /// Compares the backing fields, so calling Equals on an instance with any unpopulated field
    /// does not throw. The exact-type check stops a subclass instance from equalling a base
    /// instance.
    /// </summary>
    public override bool Equals(object thatobject)
    {
      if(thatobject == null || GetType() != thatobject.GetType())
      {
        return false;
      }
      Stat target = (Stat)thatobject;
      // Fields are checked in declaration order, and the first mismatch returns false without
      // looking at the rest.
      if(!CompareBaseTypes(scopeField,target.scopeField))
      {
        return false;
      }
      if(!CompareBaseTypes(domain_idField,target.domain_idField))
      {
        return false;
      }
      if(!CompareBaseTypes(set_idField,target.set_idField))
      {
        return false;
      }
      if(!CompareBaseTypes(vol_idsField,target.vol_idsField))
      {
        return false;
      }
      if(!CompareBaseTypes(sensorsField,target.sensorsField))
      {
        return false;
      }
      if(!CompareBaseTypes(startTimeField,target.startTimeField))
      {
        return false;
      }
      if(!CompareBaseTypes(endTimeField,target.endTimeField))
      {
        return false;
      }
      if(!CompareBaseTypes(intervalField,target.intervalField))
      {
        return false;
      }
      if(!CompareBaseTypes(cumulativeField,target.cumulativeField))
      {
        return false;
      }
      if(!CompareBaseTypes(pool_idField,target.pool_idField))
      {
        return false;
      }
      if(!CompareBaseTypes(array_nameField,target.array_nameField))
      {
        return false;
      }
      // A list field added to the class needs this CompareListType treatment here and a matching
      // ListCountHash entry in GetHashCode, so that equal objects keep hashing alike.
      if(!CompareListType(sensor_dataField,target.sensor_dataField))
      {
        return false;
      }
      if(!CompareListType(sensor_cumulative_dataField,target.sensor_cumulative_dataField))
      {
        return false;
      }
      if(!CompareBaseTypes(vol_idField,target.vol_idField))
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Hashes the raw fields rather than the getters, so this does not throw on unpopulated fields.
    /// The list fields contribute their element counts, so two Stat objects that are equal by list
    /// contents hash alike.
    /// </summary>
    public override int GetHashCode()
    {
       // An anonymous type hashes from all of its member values, so every field Equals compares
       // should appear here. A setter call changes the result, so an instance should not be
       // modified while it is a key in a dictionary or hash set.
       return new {
            scopeField, domain_idField, set_idField, vol_idsField, sensorsField, startTimeField, endTimeField, intervalField, cumulativeField, pool_idField, array_nameField, sensor_dataField = ListCountHash(sensor_dataField), sensor_cumulative_dataField = ListCountHash(sensor_cumulative_dataField), vol_idField
        }.GetHashCode();
    }

    public override string ToString()
    {
      StringBuilder buffer = new StringBuilder();
      // STR_COMMA is the separator placed between field entries; unpopulated fields are left out
      // of the text.
      appendFields(buffer, StringConstants.STR_COMMA);
      return buffer.ToString();
    }

    /// <summary>
    /// Writes each populated field as its name constant, STR_equal and the value, then the
    /// separator. vol_id comes last and gets no separator, so when it is unpopulated the text ends
    /// with a separator. Example: with only scope populated as "a", the output is scope, STR_equal,
    /// a and the separator.
    /// </summary>
    private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
    {
      if(IsPopulated(SCOPE))
      {
        buffer.Append(SCOPE);
        buffer.Append(StringConstants.STR_equal);
        // A populated field holding null prints STR_null, which sets it apart from an unpopulated
        // field that does not appear at all.
        buffer.Append((scopeField != null) ? scopeField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
      }
      if(IsPopulated(DOMAIN_ID))
      {
        buffer.Append(DOMAIN_ID);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append((domain_idField != null) ? domain_idField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
      }
      if(IsPopulated(SET_ID))
      {
        buffer.Append(SET_ID);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append((set_idField != null) ? set_idField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
      }
      if(IsPopulated(VOL_IDS))
      {
        buffer.Append(VOL_IDS);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append((vol_idsField != null) ? vol_idsField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
      }
      if(IsPopulated(SENSORS))
      {
        buffer.Append(SENSORS);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append((sensorsField != null) ? sensorsField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
      }
      if(IsPopulated(STARTTIME))
      {
        buffer.Append(STARTTIME);
        buffer.Append(StringConstants.STR_equal);
        // HasValue is tested because ToString on an empty Nullable<long> returns an empty string
        // rather than STR_null.
        buffer.Append(startTimeField.HasValue ? startTimeField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
      }
      if(IsPopulated(ENDTIME))
      {
        buffer.Append(ENDTIME);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append(endTimeField.HasValue ? endTimeField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
      }
      if(IsPopulated(INTERVAL))
      {
        buffer.Append(INTERVAL);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append(intervalField.HasValue ? intervalField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
      }
      if(IsPopulated(CUMULATIVE))
      {
        buffer.Append(CUMULATIVE);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append(cumulativeField.HasValue ? cumulativeField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
      }
      if(IsPopulated(POOL_ID))
      {
        buffer.Append(POOL_ID);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append((pool_idField != null) ? pool_idField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
      }
      if(IsPopulated(ARRAY_NAME))
      {
        buffer.Append(ARRAY_NAME);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append((array_nameField != null) ? array_nameField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
      }
      if(IsPopulated(SENSOR_DATA))
      {
        buffer.Append(SENSOR_DATA);
        buffer.Append(StringConstants.STR_equal);
        // List<T> does not override ToString, so this prints the list's type name rather than its
        // items.
        buffer.Append((sensor_dataField != null) ? sensor_dataField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
      }
      if(IsPopulated(SENSOR_CUMULATIVE_DATA))
      {
        buffer.Append(SENSOR_CUMULATIVE_DATA);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append((sensor_cumulative_dataField != null) ? sensor_cumulative_dataField.ToString() : StringConstants.STR_null);
        buffer.Append(FieldSeparator);
      }
      if(IsPopulated(VOL_ID))
      {
        buffer.Append(VOL_ID);
        buffer.Append(StringConstants.STR_equal);
        buffer.Append((vol_idField != null) ? vol_idField.ToString() : StringConstants.STR_null);
      }
      return buffer;
    }


    /// <summary>
    /// Each value matches the ElementName in the corresponding XmlElement attribute and is also the
    /// key passed to IsPopulated. The new modifier hides any inherited member of the same name, so
    /// code that reaches the constant through the base type gets the base member.
    /// </summary>
    public new static readonly string SCOPE = "scope";

    public new static readonly string DOMAIN_ID = "domain_id";

    public new static readonly string SET_ID = "set_id";

    public new static readonly string VOL_IDS = "vol_ids";

    public new static readonly string SENSORS = "sensors";

    public new static readonly string STARTTIME = "startTime";

    public new static readonly string ENDTIME = "endTime";

    public new static readonly string INTERVAL = "interval";

    public new static readonly string CUMULATIVE = "cumulative";

    public new static readonly string POOL_ID = "pool_id";

    public new static readonly string ARRAY_NAME = "array_name";

    public new static readonly string SENSOR_DATA = "sensor_data";

    public new static readonly string SENSOR_CUMULATIVE_DATA = "sensor_cumulative_data";

    public new static readonly string VOL_ID = "vol_id";

  }
}
