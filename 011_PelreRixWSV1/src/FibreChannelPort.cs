/*
 * Holds one port record as eleven nullable fields and maps each field to an XML element for
 * XmlSerializer, in the sequence given by each Order value. Reads go through properties that throw
 * MissingFieldException unless the base class's IsPopulated reports the field's name constant.
 * Writes throw ImmutableObjectException once IsImmutable is true. Equals, GetHashCode and ToString
 * read the backing fields directly, and ToString builds its text through appendFields, which lists
 * only populated fields.
 */
using System;
using System.Text;
using System.Xml.Serialization;

namespace PelreRix.WS.V1
{
    /// <summary>
    /// Each property below pairs a name constant with a protected backing field. The constant is
    /// what IsPopulated is asked about, so the two must stay matched when a field is added or
    /// renamed.
    /// </summary>
    [System.Serializable]
    public class FibreChannelPort : GroupMgmtObject
    {
        #region Public constants

        #region Properties

        /// <summary>
        /// Each constant is a field's wire name. It equals the XmlElement ElementName of its
        /// property, is the key passed to IsPopulated, is the message of MissingFieldException, and
        /// is the label written by appendFields.
        /// </summary>
        public static readonly string ID = "id";

        public static readonly string ARRAY_NAME_OR_SERIAL = "array_name_or_serial";

        public static readonly string CONTROLLER_NAME = "controller_name";

        public static readonly string FC_PORT_NAME = "fc_port_name";

        public static readonly string BUS_LOCATION = "bus_location";

        public static readonly string PORT = "port";

        public static readonly string SLOT = "slot";

        public static readonly string ORIENTATION = "orientation";

        public static readonly string LINK_INFO = "link_info";

        public static readonly string RX_POWER = "rx_power";

        public static readonly string TX_POWER = "tx_power";
        #endregion

        #endregion

        #region Protected variables

        #region Properties

        /// <summary>
        /// Backing fields are protected, so subclasses can read them without the IsPopulated check
        /// that the properties apply. A null here is a legal stored value and is separate from the
        /// field being unpopulated.
        /// </summary>
        protected string idField;

        protected String array_name_or_serialField;

        protected String controller_nameField;

        protected String fc_port_nameField;

        protected String bus_locationField;

        /// <summary>
        /// A null in a long? field means no number is stored. ToString prints it as STR_null and
        /// the hash code treats it as an ordinary value.
        /// </summary>
        protected long? portField;

        protected long? slotField;

        protected NsPlatOrientation? orientationField;

        protected NsFcLinkInfo link_infoField;

        protected long? rx_powerField;

        protected long? tx_powerField;
        #endregion

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves every field null. XmlSerializer needs a public parameterless constructor to
        /// create an instance before it fills the instance through the setters.
        /// </summary>
        public FibreChannelPort()
        {
        }

        /// <summary>
        /// Assigns the fields directly, so it skips the IsImmutable check that the setters make.
        /// Nothing here marks a field as populated, so whether a getter later returns these values
        /// depends on IsPopulated in the base class.
        /// </summary>
        public FibreChannelPort(string idField, String array_name_or_serialField, String controller_nameField, String fc_port_nameField, String bus_locationField, long? portField, long? slotField, NsPlatOrientation? orientationField, NsFcLinkInfo link_infoField, long? rx_powerField, long? tx_powerField)

        {
            this.idField = idField;
            this.array_name_or_serialField = array_name_or_serialField;
            this.controller_nameField = controller_nameField;
            this.fc_port_nameField = fc_port_nameField;
            this.bus_locationField = bus_locationField;
            this.portField = portField;
            this.slotField = slotField;
            this.orientationField = orientationField;
            this.link_infoField = link_infoField;
            this.rx_powerField = rx_powerField;
            this.tx_powerField = tx_powerField;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Order values 0 to 10 fix the element sequence. Once any member uses Order, XmlSerializer
        /// requires Order on every serialized member, so a new property needs its own Order value.
        /// IsNullable lets a null value be written as an element marked xsi:nil instead of being
        /// left out.
        /// </summary>
        [XmlElement(ElementName = "id", IsNullable = true, Order = 0)]
        public string Id
        {
            get
            {
                // The getter decides by the name constant, not by null. A populated field may
                // still return null, and an unpopulated one throws even when idField holds a
                // value.
                if (IsPopulated(ID))
                {
                    return idField;
                }
                else
                {
                    throw new MissingFieldException(FibreChannelPort.ID);
                }
            }
            set
            {
                // The immutability check runs before the assignment, so a rejected write leaves
                // the field unchanged. The setter only stores the value and does not itself change
                // what IsPopulated reports.
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(FibreChannelPort).Name);
                idField = value;
            }
        }

        [XmlElement(ElementName = "array_name_or_serial", IsNullable = true, Order = 1)]
        public String ArrayNameOrSerial
        {
            get
            {
                if (IsPopulated(ARRAY_NAME_OR_SERIAL))
                {
                    return array_name_or_serialField;
                }
                else
                {
                    throw new MissingFieldException(FibreChannelPort.ARRAY_NAME_OR_SERIAL);
                }
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(FibreChannelPort).Name);
                array_name_or_serialField = value;
            }
        }

        [XmlElement(ElementName = "controller_name", IsNullable = true, Order = 2)]
        public String ControllerName
        {
            get
            {
                if (IsPopulated(CONTROLLER_NAME))
                {
                    return controller_nameField;
                }
                else
                {
                    throw new MissingFieldException(FibreChannelPort.CONTROLLER_NAME);
                }
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(FibreChannelPort).Name);
                controller_nameField = value;
            }
        }

        [XmlElement(ElementName = "fc_port_name", IsNullable = true, Order = 3)]
        public String FcPortName
        {
            get
            {
                if (IsPopulated(FC_PORT_NAME))
                {
                    return fc_port_nameField;
                }
                else
                {
                    throw new MissingFieldException(FibreChannelPort.FC_PORT_NAME);
                }
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(FibreChannelPort).Name);
                fc_port_nameField = value;
            }
        }

        [XmlElement(ElementName = "bus_location", IsNullable = true, Order = 4)]
        public String BusLocation
        {
            get
            {
                if (IsPopulated(BUS_LOCATION))
                {
                    return bus_locationField;
                }
                else
                {
                    throw new MissingFieldException(FibreChannelPort.BUS_LOCATION);
                }
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(FibreChannelPort).Name);
                bus_locationField = value;
            }
        }

        /// <summary>
        /// Every property from here to TxPower follows the same get and set pattern as Id, so only
        /// the name constant, the field and the Order value differ.
        /// </summary>
        [XmlElement(ElementName = "port", IsNullable = true, Order = 5)]
        public long? Port
        {
            get
            {
                if (IsPopulated(PORT))
                {
                    return portField;
                }
                else
                {
                    throw new MissingFieldException(FibreChannelPort.PORT);
                }
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(FibreChannelPort).Name);
                portField = value;
            }
        }

        [XmlElement(ElementName = "slot", IsNullable = true, Order = 6)]
        public long? Slot
        {
            get
            {
                if (IsPopulated(SLOT))
                {
                    return slotField;
                }
                else
                {
                    throw new MissingFieldException(FibreChannelPort.SLOT);
                }
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(FibreChannelPort).Name);
                slotField = value;
            }
        }

        /// <summary>
        /// The getter returns the stored nullable value, so a populated orientation that holds no
        /// value comes back as null rather than throwing.
        /// </summary>
        [XmlElement(ElementName = "orientation", IsNullable = true, Order = 7)]
        public NsPlatOrientation? Orientation
        {
            get
            {
                if (IsPopulated(ORIENTATION))
                {
                    return orientationField;
                }
                else
                {
                    throw new MissingFieldException(FibreChannelPort.ORIENTATION);
                }
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(FibreChannelPort).Name);
                orientationField = value;
            }
        }

        [XmlElement(ElementName = "link_info", IsNullable = true, Order = 8)]
        public NsFcLinkInfo LinkInfo
        {
            get
            {
                if (IsPopulated(LINK_INFO))
                {
                    return link_infoField;
                }
                else
                {
                    throw new MissingFieldException(FibreChannelPort.LINK_INFO);
                }
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(FibreChannelPort).Name);
                link_infoField = value;
            }
        }

        [XmlElement(ElementName = "rx_power", IsNullable = true, Order = 9)]
        public long? RxPower
        {
            get
            {
                if (IsPopulated(RX_POWER))
                {
                    return rx_powerField;
                }
                else
                {
                    throw new MissingFieldException(FibreChannelPort.RX_POWER);
                }
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(FibreChannelPort).Name);
                rx_powerField = value;
            }
        }

        [XmlElement(ElementName = "tx_power", IsNullable = true, Order = 10)]
        public long? TxPower
        {
            get
            {
                if (IsPopulated(TX_POWER))
                {
                    return tx_powerField;
                }
                else
                {
                    throw new MissingFieldException(FibreChannelPort.TX_POWER);
                }
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(FibreChannelPort).Name);
                tx_powerField = value;
            }
        }
        #endregion

        /// <summary>
        /// Compares every backing field, so a field that is unpopulated on either object does not
        /// make Equals throw.
        /// </summary>
        public override bool Equals(Object thatobject)
        {
            // Comparing GetType rejects other types and also subclasses. A subclass instance
            // therefore never equals a FibreChannelPort, even with identical fields, which keeps
            // Equals symmetric.
            if (null == thatobject || GetType() != thatobject.GetType())
            {
                return false;
            }
            else
            {
                // The cast cannot fail here, because the runtime types were just found equal.
                FibreChannelPort that = (FibreChannelPort)thatobject;
                // Fields are checked in declaration order and the method returns on the first
                // difference.
                if (!CompareBaseTypes(this.idField, that.idField))
                {
                    return false;
                }

                if (!CompareBaseTypes(this.array_name_or_serialField, that.array_name_or_serialField))
                {
                    return false;
                }

                if (!CompareBaseTypes(this.controller_nameField, that.controller_nameField))
                {
                    return false;
                }

                if (!CompareBaseTypes(this.fc_port_nameField, that.fc_port_nameField))
                {
                    return false;
                }

                if (!CompareBaseTypes(this.bus_locationField, that.bus_locationField))
                {
                    return false;
                }

                if (!CompareBaseTypes(this.portField, that.portField))
                {
                    return false;
                }

                if (!CompareBaseTypes(this.slotField, that.slotField))
                {
                    return false;
                }

                if (!CompareBaseTypes(this.orientationField, that.orientationField))
                {
                    return false;
                }

                if (!CompareBaseTypes(this.link_infoField, that.link_infoField))
                {
                    return false;
                }

                if (!CompareBaseTypes(this.rx_powerField, that.rx_powerField))
                {
                    return false;
                }

                if (!CompareBaseTypes(this.tx_powerField, that.tx_powerField))
                {
                    return false;
                }

                // Reached only when all eleven field pairs match. Populated state is not compared,
                // so two objects that hold the same values but report different populated fields
                // are still equal.
                return true;
            }
        }

        /// <summary>
        /// Hashes the raw backing fields, not the properties, so it never throws for unpopulated
        /// fields.
        /// </summary>
        public override int GetHashCode()
        {
            // The anonymous type's GetHashCode combines the hashes of its eleven members and
            // accepts null members. A field added to the class has to be added both here and in
            // Equals so that the two stay in step.
            return new { idField, array_name_or_serialField, controller_nameField, fc_port_nameField, bus_locationField, portField, slotField, orientationField, link_infoField, rx_powerField, tx_powerField }.GetHashCode();
        }

        /// <summary>
        /// Lists only populated fields, in declaration order. An object with no populated field
        /// gives an empty string.
        /// </summary>
        public override string ToString()
        {
            StringBuilder buffer = new StringBuilder();
            // The returned builder is the same instance as buffer, so the return value can be
            // ignored.
            appendFields(buffer, StringConstants.STR_COMMA);
            return buffer.ToString();
        }

        /// <summary>
        /// For each populated field it appends the name constant, STR_equal, the value and then
        /// FieldSeparator, except after tx_power, which comes last and gets no separator. Example:
        /// with only id "p1" and port 3 populated, the buffer receives id, STR_equal, p1,
        /// separator, port, STR_equal, 3, separator. The text therefore ends in a separator
        /// whenever tx_power is unpopulated.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
        {
            if (IsPopulated(ID))
            {
                buffer.Append(FibreChannelPort.ID);
                buffer.Append(StringConstants.STR_equal);
                // A null value prints as STR_null instead of being skipped, so a field that is
                // populated but null still appears in the output.
                buffer.Append(idField == null ? StringConstants.STR_null : idField.ToString());
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(ARRAY_NAME_OR_SERIAL))
            {
                buffer.Append(FibreChannelPort.ARRAY_NAME_OR_SERIAL);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(array_name_or_serialField == null ? StringConstants.STR_null : array_name_or_serialField.ToString());
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(CONTROLLER_NAME))
            {
                buffer.Append(FibreChannelPort.CONTROLLER_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(controller_nameField == null ? StringConstants.STR_null : controller_nameField.ToString());
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(FC_PORT_NAME))
            {
                buffer.Append(FibreChannelPort.FC_PORT_NAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(fc_port_nameField == null ? StringConstants.STR_null : fc_port_nameField.ToString());
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(BUS_LOCATION))
            {
                buffer.Append(FibreChannelPort.BUS_LOCATION);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(bus_locationField == null ? StringConstants.STR_null : bus_locationField.ToString());
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(PORT))
            {
                buffer.Append(FibreChannelPort.PORT);
                buffer.Append(StringConstants.STR_equal);
                // For long? this explicit null test is what produces STR_null. Calling ToString on
                // a nullable with no value would give an empty string instead.
                buffer.Append(portField == null ? StringConstants.STR_null : portField.ToString());
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(SLOT))
            {
                buffer.Append(FibreChannelPort.SLOT);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(slotField == null ? StringConstants.STR_null : slotField.ToString());
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(ORIENTATION))
            {
                buffer.Append(FibreChannelPort.ORIENTATION);
                buffer.Append(StringConstants.STR_equal);
                // A null orientation prints as STR_null. A set value prints through the ToString
                // of its underlying type.
                buffer.Append(orientationField == null ? StringConstants.STR_null : orientationField.ToString());
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(LINK_INFO))
            {
                buffer.Append(FibreChannelPort.LINK_INFO);
                buffer.Append(StringConstants.STR_equal);
                // Nested link info is written through its own ToString, so its format depends on
                // that type.
                buffer.Append(link_infoField == null ? StringConstants.STR_null : link_infoField.ToString());
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(RX_POWER))
            {
                buffer.Append(FibreChannelPort.RX_POWER);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(rx_powerField == null ? StringConstants.STR_null : rx_powerField.ToString());
                buffer.Append(FieldSeparator);
            }

            // Because tx_power is the last field, it gets no trailing FieldSeparator. A field
            // added after it would need a separator appended after tx_power.
            if (IsPopulated(TX_POWER))
            {
                buffer.Append(FibreChannelPort.TX_POWER);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(tx_powerField == null ? StringConstants.STR_null : tx_powerField.ToString());
            }

            // Returns the same builder it was given, which allows chaining. ToString ignores this
            // return value.
            return buffer;
        }
    }
}
