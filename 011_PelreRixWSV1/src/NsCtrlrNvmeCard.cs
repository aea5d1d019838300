//-----------------------------------------------------------------------
//
// =Description=
//
//  Class file for a standard, single-object NimOS Custom Client Type
//
//      Described in this file:
//
//          SINGLE-OBJECT Custom Type:                   NsCtrlrNvmeCard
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

///Custom type class for the public struct: 'ctrlr_nvme_card'
///
///<see cref="NsCtrlrNvmeCard"/>

    [System.Serializable]
    public class NsCtrlrNvmeCard : GroupMgmtObject
    {
        /// <summary>
        /// Three fields in the Order 0 to 2 sequence used by XmlSerializer.
        /// </summary>
        protected string serial_numberField;
        protected long? sizeField;
        protected NsCtrlrNvmeCardState? stateField;

    /// <summary>
    /// Parameterless constructor needed by XmlSerializer.
    /// </summary>
    public NsCtrlrNvmeCard()
    {
    }

    /// <summary>
    /// Stores values directly, bypassing the immutability check the setters apply.
    /// </summary>
    public NsCtrlrNvmeCard(
    string serial_numberField,
    long? sizeField,
    NsCtrlrNvmeCardState? stateField)
    {
        this.serial_numberField = serial_numberField;
        this.sizeField = sizeField;
        this.stateField = stateField;
    }
    [XmlElement(
        ElementName="serial_number",
        IsNullable=true,
        Order=0)
    ]
    public string SerialNumber
    {
        get
        {
            if (!IsPopulated(SERIAL_NUMBER))
            {
                throw new MissingFieldException(SERIAL_NUMBER);
            }

            return this.serial_numberField;
        }

        set
        {
            if (IsImmutable())
            {
                throw new ImmutableObjectException(typeof(NsCtrlrNvmeCard).Name);
            }

            this.serial_numberField = value;
        }
    }

    [XmlElement(
        ElementName="size",
        IsNullable=true,
        Order=1)
    ]
    public long? Size
    {
        // Throws MissingFieldException when size was not received; a null return means it arrived
        // as null, not zero.
        get
        {
            if (!IsPopulated(SIZE))
            {
                throw new MissingFieldException(SIZE);
            }

            return this.sizeField;
        }

        set
        {
            if (IsImmutable())
            {
                throw new ImmutableObjectException(typeof(NsCtrlrNvmeCard).Name);
            }

            this.sizeField = value;
        }
    }

    [XmlElement(
        ElementName="state",
        IsNullable=true,
        Order=2)
    ]
    public NsCtrlrNvmeCardState? State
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
                throw new ImmutableObjectException(typeof(NsCtrlrNvmeCard).Name);
            }

            this.stateField = value;
        }
    }

    ///<summary>
    /// Compares one NsCtrlrNvmeCard with another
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
        // Exact type match; subclass instances never compare equal.
        if (thatobject == null || GetType() != thatobject.GetType())
        {
            return false;
        }

        NsCtrlrNvmeCard castobject = (NsCtrlrNvmeCard)thatobject;
        // The backing fields are read, so Equals does not throw if either object lacks
        // serial_number, size or state.
        if (!this.CompareBaseTypes(serial_numberField, castobject.serial_numberField))
        {
             return false;
        }
        // Cast to object so an unset size boxes to null and two unset sizes compare as a match.
        if (!this.CompareBaseTypes((object)sizeField, (object)castobject.sizeField))
        {
             return false;
        }
        if (!this.CompareBaseTypes((object)stateField, (object)castobject.stateField))
        {
             return false;
        }
        return true;
    }

    /// <summary>
    /// Hashes the backing fields, so it never throws on unpopulated fields.
    /// </summary>
    public override int GetHashCode()
    {
        return (
            new
            {
                serial_numberField,
                sizeField,
                stateField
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
        appendFields(buffer, StringConstants.STR_COMMA);
        return buffer.ToString();
    }

    /// <summary>
    /// Writes populated fields as name=value, unset nullables as STR_null.
    /// </summary>
    private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
    {
        if (IsPopulated(SERIAL_NUMBER))
        {
            buffer.Append(SERIAL_NUMBER);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(this.serial_numberField != null ? this.serial_numberField.ToString() : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }
        if (IsPopulated(SIZE))
        {
            buffer.Append(SIZE);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(this.sizeField.HasValue ? this.sizeField.ToString() : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }
        if (IsPopulated(STATE))
        {
            buffer.Append(STATE);
            buffer.Append(StringConstants.STR_equal);
            // No separator after state; if state is absent the output ends with a trailing
            // separator, e.g. "serial_number=x,size=5,".
            buffer.Append(this.stateField.HasValue ? this.stateField.ToString() : StringConstants.STR_null);
        }
        return buffer;
    }

    /// <summary>
    /// Keys for IsPopulated, MissingFieldException and ToString; they must equal the XmlElement
    /// names.
    /// </summary>
    public static readonly string SERIAL_NUMBER = "serial_number";
    public static readonly string SIZE = "size";
    public static readonly string STATE = "state";
    }
}
