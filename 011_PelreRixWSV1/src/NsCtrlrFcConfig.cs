//-----------------------------------------------------------------------
//
// =Description=
//
//  Class file for a standard, single-object NimOS Custom Client Type
//
//      Described in this file:
//
//          SINGLE-OBJECT Custom Type:                   NsCtrlrFcConfig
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

///Custom type class for the public struct: 'ctrlr_fc_config'
///
///<see cref="NsCtrlrFcConfig"/>

    [System.Serializable]
    public class NsCtrlrFcConfig : GroupMgmtObject
    {
        /// <summary>
        /// Only two list fields; both share the populated, immutable and equality rules of the
        /// other models in this namespace.
        /// </summary>
        protected List<NsFcPortInfo> fc_port_listField;
        protected List<NsFcInterfaceInfo> fc_interface_listField;

    /// <summary>
    /// Parameterless constructor needed by XmlSerializer, which fills the object through the
    /// property setters.
    /// </summary>
    public NsCtrlrFcConfig()
    {
    }

    /// <summary>
    /// Assigns the lists directly without the immutability check the setters apply; the caller's
    /// list instances are kept, not copied.
    /// </summary>
    public NsCtrlrFcConfig(
    List<NsFcPortInfo> fc_port_listField,
    List<NsFcInterfaceInfo> fc_interface_listField)
    {
        this.fc_port_listField = fc_port_listField;
        this.fc_interface_listField = fc_interface_listField;
    }
    [XmlElement(
        ElementName="fc_port_list",
        IsNullable=true,
        Order=0)
    ]
    public List<NsFcPortInfo> FcPortList
    {
        // Throws MissingFieldException when fc_port_list was not received, so a null return means
        // it arrived as null.
        get
        {
            if (!IsPopulated(FC_PORT_LIST))
            {
                throw new MissingFieldException(FC_PORT_LIST);
            }

            // The list is returned by reference; locking the object stops replacement of the list
            // but not changes to its elements.
            return this.fc_port_listField;
        }

        set
        {
            if (IsImmutable())
            {
                throw new ImmutableObjectException(typeof(NsCtrlrFcConfig).Name);
            }

            this.fc_port_listField = value;
        }
    }

    [XmlElement(
        ElementName="fc_interface_list",
        IsNullable=true,
        Order=1)
    ]
    public List<NsFcInterfaceInfo> FcInterfaceList
    {
        get
        {
            if (!IsPopulated(FC_INTERFACE_LIST))
            {
                throw new MissingFieldException(FC_INTERFACE_LIST);
            }

            return this.fc_interface_listField;
        }

        set
        {
            if (IsImmutable())
            {
                throw new ImmutableObjectException(typeof(NsCtrlrFcConfig).Name);
            }

            this.fc_interface_listField = value;
        }
    }

    ///<summary>
    /// Compares one NsCtrlrFcConfig with another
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
        // Exact type match; subclass instances never compare equal to this type.
        if (thatobject == null || GetType() != thatobject.GetType())
        {
            return false;
        }

        NsCtrlrFcConfig castobject = (NsCtrlrFcConfig)thatobject;
        // The backing fields are read, so Equals does not throw if either object lacks either list.
        if (!this.CompareListType<NsFcPortInfo>(fc_port_listField, castobject.fc_port_listField))
        {
             return false;
        }
        if (!this.CompareListType<NsFcInterfaceInfo>(fc_interface_listField, castobject.fc_interface_listField))
        {
             return false;
        }
        return true;
    }

    /// <summary>
    /// Uses the backing fields, so it never throws on unpopulated lists; each list contributes
    /// its element count.
    /// </summary>
    public override int GetHashCode()
    {
        return (
            new
            {
                fc_port_listField = ListCountHash(fc_port_listField),
                fc_interface_listField = ListCountHash(fc_interface_listField)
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
    /// Writes populated lists as name=value; List&lt;T&gt;.ToString yields the type name rather
    /// than the elements.
    /// </summary>
    private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
    {
        if (IsPopulated(FC_PORT_LIST))
        {
            buffer.Append(FC_PORT_LIST);
            buffer.Append(StringConstants.STR_equal);
            buffer.Append(this.fc_port_listField != null ? this.fc_port_listField.ToString() : StringConstants.STR_null);
            buffer.Append(FieldSeparator);
        }
        if (IsPopulated(FC_INTERFACE_LIST))
        {
            buffer.Append(FC_INTERFACE_LIST);
            buffer.Append(StringConstants.STR_equal);
            // No separator after the last field; when fc_interface_list is absent the output ends
            // with a trailing separator, e.g. "fc_port_list=...,".
            buffer.Append(this.fc_interface_listField != null ? this.fc_interface_listField.ToString() : StringConstants.STR_null);
        }
        return buffer;
    }

    /// <summary>
    /// Keys for IsPopulated, MissingFieldException and ToString output; they must equal the
    /// XmlElement names.
    /// </summary>
    public static readonly string FC_PORT_LIST = "fc_port_list";
    public static readonly string FC_INTERFACE_LIST = "fc_interface_list";
    }
}
