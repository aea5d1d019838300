//-----------------------------------------------------------------------
//
// =Description=
//
//  Class file for a standard, single-object NimOS Custom Client Type
//
//      Described in this file:
//
//          SINGLE-OBJECT Custom Type:                   NsCtrlrHwSensorInfo
//
//-----------------------------------------------------------------------

//
// namespace is for convenient naming -- tied to schema directory structure
//
namespace PelreRix.WS.V1
{
    using System;
    using System.Text;
    using System.Xml.Serialization;

///Custom type class for the public struct: 'ctrlr_hw_sensor_info'
///
///<see cref="NsCtrlrHwSensorInfo"/>

    [System.Serializable]
    public class NsCtrlrHwSensorInfo : GroupMgmtObject
    {
        /// <summary>
        /// Six backing fields, each matched by one property and one key constant. The three string
        /// fields can hold null directly, and the other three are nullable value types.
        /// </summary>
        protected string nameField;
        protected string display_nameField;
        protected string locationField;
        protected NsControllerId? ctrlr_ownerField;
        protected NsSensorState? stateField;
        /// <summary>
        /// Nullable, so an absent reading is null rather than zero; appendFields prints it as
        /// STR_null.
        /// </summary>
        protected long? current_readingField;

    /// <summary>
    /// Leaves all six fields null, giving XmlSerializer an empty object to fill through the
    /// setters.
    /// </summary>
    public NsCtrlrHwSensorInfo()
    {
    }

    /// <summary>
    /// Writes the fields directly without calling the setters, so no ImmutableObjectException can
    /// come from construction.
    /// </summary>
    public NsCtrlrHwSensorInfo(
    string nameField,
    string display_nameField,
    string locationField,
    NsControllerId? ctrlr_ownerField,
    NsSensorState? stateField,
    long? current_readingField)
    {
        this.nameField = nameField;
        this.display_nameField = display_nameField;
        this.locationField = locationField;
        this.ctrlr_ownerField = ctrlr_ownerField;
        this.stateField = stateField;
        this.current_readingField = current_readingField;
    }
    /// <summary>
    /// Order 0 to 5 fixes the XML element sequence. IsNullable=true writes a null value as an
    /// xsi:nil element instead of omitting it.
    /// </summary>
    [XmlElement(
        ElementName="name",
        IsNullable=true,
        Order=0)
    ]
    public string Name
    {
        get
        {
            // An unpopulated name throws with the NAME key; a populated name may still be null.
            if (!IsPopulated(NAME))
            {
                throw new MissingFieldException(NAME);
            }

            return this.nameField;
        }

        set
        {
            if (IsImmutable())
            {
                // typeof keeps the exception text as NsCtrlrHwSensorInfo even when the instance is
                // a subclass.
                throw new ImmutableObjectException(typeof(NsCtrlrHwSensorInfo).Name);
            }

            this.nameField = value;
        }
    }

    [XmlElement(
        ElementName="display_name",
        IsNullable=true,
        Order=1)
    ]
    public string DisplayName
    {
        get
        {
            if (!IsPopulated(DISPLAY_NAME))
            {
                throw new MissingFieldException(DISPLAY_NAME);
            }

            return this.display_nameField;
        }

        set
        {
            if (IsImmutable())
            {
                throw new ImmutableObjectException(typeof(NsCtrlrHwSensorInfo).Name);
            }

            this.display_nameField = value;
        }
    }

    [XmlElement(
        ElementName="location",
        IsNullable=true,
        Order=2)
    ]
    public string Location
    {
        get
        {
            if (!IsPopulated(LOCATION))
            {
                throw new MissingFieldException(LOCATION);
            }

            return this.locationField;
        }

        set
        {
            if (IsImmutable())
            {
                throw new ImmutableObjectException(typeof(NsCtrlrHwSensorInfo).Name);
            }

            this.locationField = value;
        }
    }

    [XmlElement(
        ElementName="ctrlr_owner",
        IsNullable=true,
        Order=3)
    ]
    public NsControllerId? CtrlrOwner
    {
        get
        {
            if (!IsPopulated(CTRLR_OWNER))
            {
                throw new MissingFieldException(CTRLR_OWNER);
            }

            return this.ctrlr_ownerField;
        }

        set
        {
            if (IsImmutable())
            {
                throw new ImmutableObjectException(typeof(NsCtrlrHwSensorInfo).Name);
            }

            this.ctrlr_ownerField = value;
        }
    }

    [XmlElement(
        ElementName="state",
        IsNullable=true,
        Order=4)
    ]
    public NsSensorState? State
    {
        get
        {
            if (!IsPopulated(STATE))
            {
                throw new MissingFieldException(STATE);
            }

            return this.stateField;
        }

        set
        {
            if (IsImmutable())
            {
                throw new ImmutableObjectException(typeof(NsCtrlrHwSensorInfo).Name);
            }

            this.stateField = value;
        }
    }

    [XmlElement(
        ElementName="current_reading",
        IsNullable=true,
        Order=5)
    ]
    public long? CurrentReading
    {
        get
        {
            if (!IsPopulated(CURRENT_READING))
            {
                throw new MissingFieldException(CURRENT_READING);
            }

            return this.current_readingField;
        }

        set
        {
            if (IsImmutable())
            {
                throw new ImmutableObjectException(typeof(NsCtrlrHwSensorInfo).Name);
            }

            this.current_readingField = value;
        }
    }

    ///<summary>
    /// Compares one NsCtrlrHwSensorInfo with another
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
        // Exact type match is required, so a subclass instance is never equal to a base instance,
        // and a null argument returns false.
        if (thatobject == null || GetType() != thatobject.GetType())
        {
            return false;
        }

        NsCtrlrHwSensorInfo castobject = (NsCtrlrHwSensorInfo)thatobject;
        // Reading the backing fields means Equals does not throw if either object lacks any of the
        // six fields.
        if (!this.CompareBaseTypes(nameField, castobject.nameField))
        {
             return false;
        }
        if (!this.CompareBaseTypes(display_nameField, castobject.display_nameField))
        {
             return false;
        }
        if (!this.CompareBaseTypes(locationField, castobject.locationField))
        {
             return false;
        }
        // Boxing the nullable enum gives a null reference for null and the boxed enum value
        // otherwise, which is what CompareBaseTypes receives.
        if (!this.CompareBaseTypes((object)ctrlr_ownerField, (object)castobject.ctrlr_ownerField))
        {
             return false;
        }
        if (!this.CompareBaseTypes((object)stateField, (object)castobject.stateField))
        {
             return false;
        }
        // The reading is compared last, and only when the five earlier fields all matched.
        if (!this.CompareBaseTypes((object)current_readingField, (object)castobject.current_readingField))
        {
             return false;
        }
        return true;
    }

    /// <summary>
    /// Hashes the backing fields rather than the properties, so unpopulated fields never throw
    /// here.
    /// </summary>
    public override int GetHashCode()
    {
        // The anonymous type's hash combines all six members. Two sensors whose six fields hold
        // equal values therefore get the same hash, and null members are hashed too.
        return (
            new
            {
                nameField,
                display_nameField,
                locationField,
                ctrlr_ownerField,
                stateField,
                current_readingField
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
        // The buffer is filled in place by appendFields, with STR_COMMA placed after each entry
        // except the last.
        appendFields(buffer, StringConstants.STR_COMMA);
        return buffer.ToString();
    }

    private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
    {
        // Only populated fields appear. For example, with only name and state populated the output
        // is NAME, STR_equal, the name, the separator, then STATE, STR_equal and the state value.
        if (IsPopulated(NAME))
        {
            buffer.Append(NAME);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(this.nameField != null ? this.nameField.ToString() : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }
        if (IsPopulated(DISPLAY_NAME))
        {
            buffer.Append(DISPLAY_NAME);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(this.display_nameField != null ? this.display_nameField.ToString() : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }
        if (IsPopulated(LOCATION))
        {
            buffer.Append(LOCATION);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(this.locationField != null ? this.locationField.ToString() : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }
        if (IsPopulated(CTRLR_OWNER))
        {
            buffer.Append(CTRLR_OWNER);
            buffer.Append(StringConstants.STR_equal);
            // HasValue picks between the enum value's own text and STR_null for a populated but
            // null owner.
            buffer.Append(this.ctrlr_ownerField.HasValue ? this.ctrlr_ownerField.ToString() : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }
        if (IsPopulated(STATE))
        {
            buffer.Append(STATE);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(this.stateField.HasValue ? this.stateField.ToString() : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }
        if (IsPopulated(CURRENT_READING))
        {
            buffer.Append(CURRENT_READING);
            buffer.Append(StringConstants.STR_equal);
            // No separator follows this entry. If current_reading is not populated, the string
            // ends with the separator left by the previous populated entry.
            buffer.Append(this.current_readingField.HasValue ? this.current_readingField.ToString() : StringConstants.STR_null);
        }
        return buffer;
    }

    /// <summary>
    /// Each key matches its XmlElement name and serves as the IsPopulated argument, the
    /// MissingFieldException text and the ToString label.
    /// </summary>
    public static readonly string NAME = "name";
    public static readonly string DISPLAY_NAME = "display_name";
    public static readonly string LOCATION = "location";
    public static readonly string CTRLR_OWNER = "ctrlr_owner";
    public static readonly string STATE = "state";
    public static readonly string CURRENT_READING = "current_reading";
    }
}
