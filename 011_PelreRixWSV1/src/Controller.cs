/*
 * Holds one controller record as typed fields and exposes each field through a property that is
 * also mapped to an XML element, adding value equality, hashing and a text dump. Each getter first
 * calls the inherited IsPopulated with the field's key constant and throws MissingFieldException
 * when it answers false. Each setter calls IsImmutable and throws ImmutableObjectException when it
 * answers true. Equals, GetHashCode and appendFields read the protected fields directly, so none
 * of them hits the getter checks; of the three, only appendFields consults IsPopulated, to choose
 * which keys to print. The static key strings at the end link the parts: each is both a property's
 * XML element name and its IsPopulated and MissingFieldException argument.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

namespace PelreRix.WS.V1
{
	/**
	 * Controller
	 */
    [System.Serializable()]
     public class Controller : PelreRix.WS.GroupMgmtObject
     {
		/// <summary>
		/// The backing fields are protected, so derived types can read and write them without the
		/// populated and immutable checks the properties apply. After the parameterless
		/// constructor, every reference and Nullable field starts out null.
		/// </summary>
		protected String idField;
		protected String nameField;
		protected String array_nameField;
		protected String array_idField;
		/// <summary>
		/// A Nullable&lt;bool&gt; has three states, so null here is distinct from false;
		/// appendFields prints StringConstants.STR_null for null and True or False otherwise.
		/// </summary>
		protected System.Nullable<bool> partial_response_okField;
		protected String serialField;
		protected String modelField;
		protected String hostnameField;
		protected String support_addressField;
		protected String support_netmaskField;
		protected String support_nicField;
		/// <summary>
		/// The three status enums are wrapped in Nullable, so a status that is populated may still
		/// hold no value.
		/// </summary>
		protected System.Nullable<NsPowerSupplyStatus> power_statusField;
		protected System.Nullable<NsFanStatus> fan_statusField;
		protected System.Nullable<NsTemperatureStatus> temperature_statusField;
		/// <summary>
		/// Three list fields share the NsCtrlrHwSensorInfo element type. They are compared by
		/// CompareListType in Equals but left out of GetHashCode.
		/// </summary>
		protected List<NsCtrlrHwSensorInfo> power_suppliesField;
		protected List<NsCtrlrHwSensorInfo> fansField;
		protected List<NsCtrlrHwSensorInfo> temperature_sensorsField;
		protected List<NsCtrlrRaidInfo> partition_statusField;
		protected System.Nullable<NsControllerSide> ctrlr_sideField;
		protected System.Nullable<NsControllerState> stateField;
		/// <summary>
		/// Stored as Nullable&lt;long&gt;, so an absent value is null rather than zero.
		/// appendFields prints STR_null for null, and 0 for zero.
		/// </summary>
		protected System.Nullable<long> nvme_cards_enabledField;
		protected List<NsCtrlrNvmeCard> nvme_cardsField;
		/// <summary>
		/// This is the last declared field, and appendFields prints its key last with no separator
		/// after it.
		/// </summary>
		protected System.Nullable<long> asup_timeField;

		/**
		 * Controller
		 */
        public Controller()
        {
        }	

		/**
		 * Controller
		 */
        public Controller(String idField, String nameField, String array_nameField, String array_idField, 
            System.Nullable<bool> partial_response_okField, String serialField, String modelField, String hostnameField, String support_addressField, 
            String support_netmaskField, String support_nicField, System.Nullable<NsPowerSupplyStatus> power_statusField, 
            System.Nullable<NsFanStatus> fan_statusField, System.Nullable<NsTemperatureStatus> temperature_statusField, List<NsCtrlrHwSensorInfo> power_suppliesField, 
            List<NsCtrlrHwSensorInfo> fansField, List<NsCtrlrHwSensorInfo> temperature_sensorsField, 
            List<NsCtrlrRaidInfo> partition_statusField, System.Nullable<NsControllerSide> ctrlr_sideField, System.Nullable<NsControllerState> stateField, System.Nullable<long> nvme_cards_enabledField, 
            List<NsCtrlrNvmeCard> nvme_cardsField, System.Nullable<long> asup_timeField)
        {
            // Every argument is assigned straight to its backing field, bypassing the setters, so
            // the IsImmutable check is not applied during construction. Lists are stored by
            // reference, so later changes to a caller's list appear in this object.
            this.idField = idField;
            this.nameField = nameField;
            this.array_nameField = array_nameField;
            this.array_idField = array_idField;
            this.partial_response_okField = partial_response_okField;
            this.serialField = serialField;
            this.modelField = modelField;
            this.hostnameField = hostnameField;
            this.support_addressField = support_addressField;
            this.support_netmaskField = support_netmaskField;
            this.support_nicField = support_nicField;
            this.power_statusField = power_statusField;
            this.fan_statusField = fan_statusField;
            this.temperature_statusField = temperature_statusField;
            this.power_suppliesField = power_suppliesField;
            this.fansField = fansField;
            this.temperature_sensorsField = temperature_sensorsField;
            this.partition_statusField = partition_statusField;
            this.ctrlr_sideField = ctrlr_sideField;
            this.stateField = stateField;
            this.nvme_cards_enabledField = nvme_cards_enabledField;
            this.nvme_cardsField = nvme_cardsField;
            this.asup_timeField = asup_timeField;
        }

		/**
		 * Id
		 */
		[XmlElement(ElementName="id", IsNullable=true, Order=0)]
        public String Id
        {
            // The guard depends only on IsPopulated(ID), not on the value. A populated id that is
            // null returns null, while an unpopulated id throws. Callers that can't rule out a
            // missing value should test IsPopulated(ID) first.
            get
            {
                if (!((IsPopulated(ID))))
                {
                    // The key string, not a property name, is passed to the exception, so the
                    // caller sees "id", the same text as the XML element name.
                    throw new MissingFieldException(ID);
                }
                return this.idField;
            }
            // Only the backing field is written, and only after the immutability check. On an
            // immutable object the old value stays in place.
            set
            {
                if (((IsImmutable() == true)))
                {
                    // typeof(Controller) is used rather than GetType(), so an instance of a
                    // derived type still reports the name Controller.
                    throw new ImmutableObjectException(typeof(Controller).Name);
                }
                this.idField = value;
            }
    }

		/**
		 * Name
		 */
		[XmlElement(ElementName="name", IsNullable=true, Order=1)]
        public String Name
        {
            // This is the same guard as Id, keyed by NAME, whose text matches the ElementName in
            // the attribute above.
            get
            {
                if (!((IsPopulated(NAME))))
                {
                    throw new MissingFieldException(NAME);
                }
                return this.nameField;
            }
            set
            {
                if (((IsImmutable() == true)))
                {
                    throw new ImmutableObjectException(typeof(Controller).Name);
                }
                this.nameField = value;
            }
    }

		/**
		 * ArrayName
		 */
		[XmlElement(ElementName="array_name", IsNullable=true, Order=2)]
        public String ArrayName
        {
            get
            {
                if (!((IsPopulated(ARRAY_NAME))))
                {
                    throw new MissingFieldException(ARRAY_NAME);
                }
                return this.array_nameField;
            }
            set
            {
                if (((IsImmutable() == true)))
                {
                    throw new ImmutableObjectException(typeof(Controller).Name);
                }
                this.array_nameField = value;
            }
    }

		/**
		 * ArrayId
		 */
		[XmlElement(ElementName="array_id", IsNullable=true, Order=3)]
        public String ArrayId
        {
            // If ArrayId is unpopulated, the getter throws even when array_idField holds a string
            // set earlier through the constructor.
            get
            {
                if (!((IsPopulated(ARRAY_ID))))
                {
                    throw new MissingFieldException(ARRAY_ID);
                }
                return this.array_idField;
            }
            set
            {
                if (((IsImmutable() == true)))
                {
                    throw new ImmutableObjectException(typeof(Controller).Name);
                }
                this.array_idField = value;
            }
    }

		/**
		 * PartialResponseOk
		 */
		[XmlElement(ElementName="partial_response_ok", IsNullable=true, Order=4)]
        public System.Nullable<bool> PartialResponseOk
        {
            // Returns the Nullable<bool> itself, so a populated field can still yield null, and
            // callers must check HasValue before reading Value.
            get
            {
                if (!((IsPopulated(PARTIAL_RESPONSE_OK))))
                {
                    throw new MissingFieldException(PARTIAL_RESPONSE_OK);
                }
                return this.partial_response_okField;
            }
            set
            {
                if (((IsImmutable() == true)))
                {
                    throw new ImmutableObjectException(typeof(Controller).Name);
                }
                this.partial_response_okField = value;
            }
    }

		/**
		 * Serial
		 */
		[XmlElement(ElementName="serial", IsNullable=true, Order=5)]
        public String Serial
        {
            // Serial, Model and Hostname follow the same pattern: IsPopulated with their own key,
            // then the raw field.
            get
            {
                if (!((IsPopulated(SERIAL))))
                {
                    throw new MissingFieldException(SERIAL);
                }
                return this.serialField;
            }
            set
            {
                if (((IsImmutable() == true)))
                {
                    throw new ImmutableObjectException(typeof(Controller).Name);
                }
                this.serialField = value;
            }
    }

		/**
		 * Model
		 */
		[XmlElement(ElementName="model", IsNullable=true, Order=6)]
        public String Model
        {
            get
            {
                if (!((IsPopulated(MODEL))))
                {
                    throw new MissingFieldException(MODEL);
                }
                return this.modelField;
            }
            set
            {
                if (((IsImmutable() == true)))
                {
                    throw new ImmutableObjectException(typeof(Controller).Name);
                }
                this.modelField = value;
            }
        }

		/**
		 * Hostname
		 */
		[XmlElement(ElementName="hostname", IsNullable=true, Order=7)]
        public String Hostname
        {
            get
            {
                if (!((IsPopulated(HOSTNAME))))
                {
                    throw new MissingFieldException(HOSTNAME);
                }
                return this.hostnameField;
            }
            set
            {
                if (((IsImmutable() == true)))
                {
                    throw new ImmutableObjectException(typeof(Controller).Name);
                }
                this.hostnameField = value;
            }
        }

		/**
		 * SupportAddress
		 */
		[XmlElement(ElementName="support_address", IsNullable=true, Order=8)]
        public String SupportAddress
        {
            // SupportAddress, SupportNetmask and SupportNic are plain strings with no format
            // checks, so any text, including an empty string, is stored and returned unchanged.
            get
            {
                if (!((IsPopulated(SUPPORT_ADDRESS))))
                {
                    throw new MissingFieldException(SUPPORT_ADDRESS);
                }
                return this.support_addressField;
            }
            set
            {
                if (((IsImmutable() == true)))
                {
                    throw new ImmutableObjectException(typeof(Controller).Name);
                }
                this.support_addressField = value;
            }
        }

		/**
		 * SupportNetmask
		 */
		[XmlElement(ElementName="support_netmask", IsNullable=true, Order=9)]
        public String SupportNetmask
        {
            get
            {
                if (!((IsPopulated(SUPPORT_NETMASK))))
                {
                    throw new MissingFieldException(SUPPORT_NETMASK);
                }
                return this.support_netmaskField;
            }
            set
            {
                if (((IsImmutable() == true)))
                {
                    throw new ImmutableObjectException(typeof(Controller).Name);
                }
                this.support_netmaskField = value;
            }
        }

		/**
		 * SupportNic
		 */
		[XmlElement(ElementName="support_nic", IsNullable=true, Order=10)]
        public String SupportNic
        {
            get
            {
                if (!((IsPopulated(SUPPORT_NIC))))
                {
                    throw new MissingFieldException(SUPPORT_NIC);
                }
                return this.support_nicField;
            }
            set
            {
                if (((IsImmutable() == true)))
                {
                    throw new ImmutableObjectException(typeof(Controller).Name);
                }
                this.support_nicField = value;
            }
        }

		/**
		 * PowerStatus
		 */
		[XmlElement(ElementName="power_status", IsNullable=true, Order=11)]
        public System.Nullable<NsPowerSupplyStatus> PowerStatus
        {
            // A populated status may still be null, because the enum is wrapped in Nullable.
            get
            {
                if (!((IsPopulated(POWER_STATUS))))
                {
                    throw new MissingFieldException(POWER_STATUS);
                }
                return this.power_statusField;
            }
            set
            {
                if (((IsImmutable() == true)))
                {
                    throw new ImmutableObjectException(typeof(Controller).Name);
                }
                this.power_statusField = value;
            }
        }

		/**
		 * FanStatus
		 */
		[XmlElement(ElementName="fan_status", IsNullable=true, Order=12)]
        public System.Nullable<NsFanStatus> FanStatus
        {
            get
            {
                if (!((IsPopulated(FAN_STATUS))))
                {
                    throw new MissingFieldException(FAN_STATUS);
                }
                return this.fan_statusField;
            }
            set
            {
                if (((IsImmutable() == true)))
                {
                    throw new ImmutableObjectException(typeof(Controller).Name);
                }
                this.fan_statusField = value;
            }
        }

		/**
		 * TemperatureStatus
		 */
		[XmlElement(ElementName="temperature_status", IsNullable=true, Order=13)]
        public System.Nullable<NsTemperatureStatus> TemperatureStatus
        {
            get
            {
                if (!((IsPopulated(TEMPERATURE_STATUS))))
                {
                    throw new MissingFieldException(TEMPERATURE_STATUS);
                }
                return this.temperature_statusField;
            }
            set
            {
                if (((IsImmutable() == true)))
                {
                    throw new ImmutableObjectException(typeof(Controller).Name);
                }
                this.temperature_statusField = value;
            }
        }

		/**
		 * PowerSupplies
		 */
		[XmlElement(ElementName="power_supplies", IsNullable=true, Order=14)]
        public List<NsCtrlrHwSensorInfo> PowerSupplies
        {
            // Returns the stored list reference, not a copy, so adding to or removing from the
            // result changes this object without going through the setter's immutability check.
            get
            {
                if (!((IsPopulated(POWER_SUPPLIES))))
                {
                    throw new MissingFieldException(POWER_SUPPLIES);
                }
                return this.power_suppliesField;
            }
            // Replaces the whole list reference without copying or merging entries, and the caller
            // keeps sharing the list passed in.
            set
            {
                if (((IsImmutable() == true)))
                {
                    throw new ImmutableObjectException(typeof(Controller).Name);
                }
                this.power_suppliesField = value;
            }
        }

		/**
		 * Fans
		 */
		[XmlElement(ElementName="fans", IsNullable=true, Order=15)]
        public List<NsCtrlrHwSensorInfo> Fans
        {
            // Fans uses the same sensor element type as PowerSupplies but has its own key and
            // backing list.
            get
            {
                if (!((IsPopulated(FANS))))
                {
                    throw new MissingFieldException(FANS);
                }
                return this.fansField;
            }
            set
            {
                if (((IsImmutable() == true)))
                {
                    throw new ImmutableObjectException(typeof(Controller).Name);
                }
                this.fansField = value;
            }
        }

		/**
		 * TemperatureSensors
		 */
		[XmlElement(ElementName="temperature_sensors", IsNullable=true, Order=16)]
        public List<NsCtrlrHwSensorInfo> TemperatureSensors
        {
            get
            {
                if (!((IsPopulated(TEMPERATURE_SENSORS))))
                {
                    throw new MissingFieldException(TEMPERATURE_SENSORS);
                }
                return this.temperature_sensorsField;
            }
            set
            {
                if (((IsImmutable() == true)))
                {
                    throw new ImmutableObjectException(typeof(Controller).Name);
                }
                this.temperature_sensorsField = value;
            }
        }

		/**
		 * PartitionStatus
		 */
		[XmlElement(ElementName="partition_status", IsNullable=true, Order=17)]
        public List<NsCtrlrRaidInfo> PartitionStatus
        {
            // PartitionStatus holds NsCtrlrRaidInfo entries, unlike the three sensor lists above.
            get
            {
                if (!((IsPopulated(PARTITION_STATUS))))
                {
                    throw new MissingFieldException(PARTITION_STATUS);
                }
                return this.partition_statusField;
            }
            set
            {
                if (((IsImmutable() == true)))
                {
                    throw new ImmutableObjectException(typeof(Controller).Name);
                }
                this.partition_statusField = value;
            }
        }

		/**
		 * CtrlrSide
		 */
		[XmlElement(ElementName="ctrlr_side", IsNullable=true, Order=18)]
        public System.Nullable<NsControllerSide> CtrlrSide
        {
            get
            {
                if (!((IsPopulated(CTRLR_SIDE))))
                {
                    throw new MissingFieldException(CTRLR_SIDE);
                }
                return this.ctrlr_sideField;
            }
            set
            {
                if (((IsImmutable() == true)))
                {
                    throw new ImmutableObjectException(typeof(Controller).Name);
                }
                this.ctrlr_sideField = value;
            }
        }

		/**
		 * State
		 */
		[XmlElement(ElementName="state", IsNullable=true, Order=19)]
        public System.Nullable<NsControllerState> State
        {
            // The NsControllerState value returned here is the one Equals compares and
            // appendFields prints, for the same key STATE.
            get
            {
                if (!((IsPopulated(STATE))))
                {
                    throw new MissingFieldException(STATE);
                }
                return this.stateField;
            }
            set
            {
                if (((IsImmutable() == true)))
                {
                    throw new ImmutableObjectException(typeof(Controller).Name);
                }
                this.stateField = value;
            }
        }

		/**
		 * NvmeCardsEnabled
		 */
		[XmlElement(ElementName="nvme_cards_enabled", IsNullable=true, Order=20)]
        public System.Nullable<long> NvmeCardsEnabled
        {
            // NvmeCardsEnabled is a number held separately from the NvmeCards list, and nothing in
            // this class checks one against the other.
            get
            {
                if (!((IsPopulated(NVME_CARDS_ENABLED))))
                {
                    throw new MissingFieldException(NVME_CARDS_ENABLED);
                }
                return this.nvme_cards_enabledField;
            }
            set
            {
                if (((IsImmutable() == true)))
                {
                    throw new ImmutableObjectException(typeof(Controller).Name);
                }
                this.nvme_cards_enabledField = value;
            }
        }

		/**
		 * NvmeCards
		 */
		[XmlElement(ElementName="nvme_cards", IsNullable=true, Order=21)]
        public List<NsCtrlrNvmeCard> NvmeCards
        {
            // Returns the shared list reference, as PowerSupplies does, so changes through the
            // result are not guarded by IsImmutable.
            get
            {
                if (!((IsPopulated(NVME_CARDS))))
                {
                    throw new MissingFieldException(NVME_CARDS);
                }
                return this.nvme_cardsField;
            }
            set
            {
                if (((IsImmutable() == true)))
                {
                    throw new ImmutableObjectException(typeof(Controller).Name);
                }
                this.nvme_cardsField = value;
            }
        }

		/**
		 * AsupTime
		 */
		[XmlElement(ElementName="asup_time", IsNullable=true, Order=22)]
        public System.Nullable<long> AsupTime
        {
            // Order=22 in the attribute above makes asup_time the last element. XmlSerializer
            // requires Order on every member once any member uses it, so a new property needs
            // Order=23, along with matching lines in Equals, GetHashCode and appendFields.
            get
            {
                if (!((IsPopulated(ASUP_TIME))))
                {
                    throw new MissingFieldException(ASUP_TIME);
                }
                return this.asup_timeField;
            }
            set
            {
                if (((IsImmutable() == true)))
                {
                    throw new ImmutableObjectException(typeof(Controller).Name);
                }
                this.asup_timeField = value;
            }
        }

		/// <summary>
		/// Equality reads every value from its backing field, so a field not reported as populated
		/// does not make Equals throw.
		/// </summary>
		public override bool Equals(Object thatobject)
		{
			// A null argument is never equal, which also keeps the GetType call below from running
			// on null.
			if ((thatobject == null))
			{
				return false;
			}
			// Requires the exact runtime type, so an instance of a derived type never equals a
			// plain Controller even with identical fields, and the cast below cannot fail.
			if ((this.GetType() != thatobject.GetType()))
			{
				return false;
			}
			Controller thatPojo = ((Controller)(thatobject));
			// Scalar, string and nullable fields are compared with CompareBaseTypes, and the list
			// fields further down with CompareListType. The first mismatch returns false.
			if ((CompareBaseTypes(this.idField, thatPojo.idField) == false))
			{
				return false;
			}
			if ((CompareBaseTypes(this.nameField, thatPojo.nameField) == false))
			{
				return false;
			}
			if ((CompareBaseTypes(this.array_nameField, thatPojo.array_nameField) == false))
			{
				return false;
			}
			if ((CompareBaseTypes(this.array_idField, thatPojo.array_idField) == false))
			{
				return false;
			}
			// Nullable fields such as partial_response_ok go to CompareBaseTypes as they are, null
			// included, so the check does not depend on whether the key is populated.
			if ((CompareBaseTypes(this.partial_response_okField, thatPojo.partial_response_okField) == false))
			{
				return false;
			}
			if ((CompareBaseTypes(this.serialField, thatPojo.serialField) == false))
			{
				return false;
			}
			if ((CompareBaseTypes(this.modelField, thatPojo.modelField) == false))
			{
				return false;
			}
			if ((CompareBaseTypes(this.hostnameField, thatPojo.hostnameField) == false))
			{
				return false;
			}
			if ((CompareBaseTypes(this.support_addressField, thatPojo.support_addressField) == false))
			{
				return false;
			}
			if ((CompareBaseTypes(this.support_netmaskField, thatPojo.support_netmaskField) == false))
			{
				return false;
			}
			if ((CompareBaseTypes(this.support_nicField, thatPojo.support_nicField) == false))
			{
				return false;
			}
			if ((CompareBaseTypes(this.power_statusField, thatPojo.power_statusField) == false))
			{
				return false;
			}
			if ((CompareBaseTypes(this.fan_statusField, thatPojo.fan_statusField) == false))
			{
				return false;
			}
			if ((CompareBaseTypes(this.temperature_statusField, thatPojo.temperature_statusField) == false))
			{
				return false;
			}
			// Two controllers that differ only in a list field are unequal here but may produce
			// the same hash, because GetHashCode covers only the 18 non-list fields.
			if ((this.CompareListType(this.power_suppliesField, thatPojo.power_suppliesField) == false))
			{
				return false;
			}
			if ((this.CompareListType(this.fansField, thatPojo.fansField) == false))
			{
				return false;
			}
			if ((this.CompareListType(this.temperature_sensorsField, thatPojo.temperature_sensorsField) == false))
			{
				return false;
			}
			if ((this.CompareListType(this.partition_statusField, thatPojo.partition_statusField) == false))
			{
				return false;
			}
			if ((CompareBaseTypes(this.ctrlr_sideField, thatPojo.ctrlr_sideField) == false))
			{
				return false;
			}
			if ((CompareBaseTypes(this.stateField, thatPojo.stateField) == false))
			{
				return false;
			}
			// nvme_cards_enabled is compared before the nvme_cards list, following declaration
			// order.
			if ((CompareBaseTypes(this.nvme_cards_enabledField, thatPojo.nvme_cards_enabledField) == false))
			{
				return false;
			}
			if ((this.CompareListType(this.nvme_cardsField, thatPojo.nvme_cardsField) == false))
			{
				return false;
			}
			if ((CompareBaseTypes(this.asup_timeField, thatPojo.asup_timeField) == false))
			{
				return false;
			}
			// Reached only when all 23 fields matched: 18 through CompareBaseTypes and 5 through
			// CompareListType.
			return true;
		}

		/// <summary>
		/// The hash reads the backing fields directly, not the properties. Hashing therefore never
		/// throws for unpopulated fields.
		/// </summary>
		public override int GetHashCode()
		{
			// The anonymous type combines the hashes of the 18 non-list fields in declaration order.
			// Null members are allowed. The List fields are left out, as Equals compares them by
			// their contents.
			return new {
							idField, nameField, array_nameField, array_idField, partial_response_okField, serialField, modelField, hostnameField, support_addressField, support_netmaskField, support_nicField, power_statusField, fan_statusField, temperature_statusField, ctrlr_sideField, stateField, nvme_cards_enabledField, asup_timeField}.GetHashCode();
		}

		/// <summary>
		/// Builds the text with StringConstants.STR_COMMA as the separator. Only populated keys
		/// appear, each as key, STR_equal, value.
		/// </summary>
		public override System.String ToString()
		{
			StringBuilder buffer = new StringBuilder();
			// appendFields returns the same builder it was given, so its return value can be
			// ignored here.
			appendFields(buffer, StringConstants.STR_COMMA);
			return buffer.ToString();
		}		

		/// <summary>
		/// For each key that IsPopulated accepts, in declaration order, appends the key,
		/// StringConstants.STR_equal and the value, then FieldSeparator after every key but
		/// asup_time. For example, with only id and name populated the text is id, STR_equal, the
		/// id, separator, name, STR_equal, the name, separator.
		/// </summary>
		private StringBuilder appendFields(StringBuilder buffer, System.String FieldSeparator)
		{
			if (IsPopulated(ID))
			{
				buffer.Append(ID);
				buffer.Append(StringConstants.STR_equal);
				// A null reference prints as StringConstants.STR_null, and a string's ToString
				// returns its own text.
				buffer.Append(((idField != null) ? idField.ToString() : StringConstants.STR_null));
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(NAME))
			{
				buffer.Append(NAME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(((nameField != null) ? nameField.ToString() : StringConstants.STR_null));
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(ARRAY_NAME))
			{
				buffer.Append(ARRAY_NAME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(((array_nameField != null) ? array_nameField.ToString() : StringConstants.STR_null));
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(ARRAY_ID))
			{
				buffer.Append(ARRAY_ID);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(((array_idField != null) ? array_idField.ToString() : StringConstants.STR_null));
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(PARTIAL_RESPONSE_OK))
			{
				buffer.Append(PARTIAL_RESPONSE_OK);
				buffer.Append(StringConstants.STR_equal);
				// Nullable fields are tested with HasValue instead of a null comparison, and a
				// bool value prints as True or False.
				buffer.Append(((partial_response_okField.HasValue) ? partial_response_okField.ToString() : StringConstants.STR_null));
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SERIAL))
			{
				buffer.Append(SERIAL);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(((serialField != null) ? serialField.ToString() : StringConstants.STR_null));
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(MODEL))
			{
				buffer.Append(MODEL);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(((modelField != null) ? modelField.ToString() : StringConstants.STR_null));
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(HOSTNAME))
			{
				buffer.Append(HOSTNAME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(((hostnameField != null) ? hostnameField.ToString() : StringConstants.STR_null));
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SUPPORT_ADDRESS))
			{
				buffer.Append(SUPPORT_ADDRESS);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(((support_addressField != null) ? support_addressField.ToString() : StringConstants.STR_null));
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SUPPORT_NETMASK))
			{
				buffer.Append(SUPPORT_NETMASK);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(((support_netmaskField != null) ? support_netmaskField.ToString() : StringConstants.STR_null));
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(SUPPORT_NIC))
			{
				buffer.Append(SUPPORT_NIC);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(((support_nicField != null) ? support_nicField.ToString() : StringConstants.STR_null));
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(POWER_STATUS))
			{
				buffer.Append(POWER_STATUS);
				buffer.Append(StringConstants.STR_equal);
				// An enum value prints by its member name, or by its number if it has no defined
				// name.
				buffer.Append(((power_statusField.HasValue) ? power_statusField.ToString() : StringConstants.STR_null));
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(FAN_STATUS))
			{
				buffer.Append(FAN_STATUS);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(((fan_statusField.HasValue) ? fan_statusField.ToString() : StringConstants.STR_null));
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(TEMPERATURE_STATUS))
			{
				buffer.Append(TEMPERATURE_STATUS);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(((temperature_statusField.HasValue) ? temperature_statusField.ToString() : StringConstants.STR_null));
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(POWER_SUPPLIES))
			{
				buffer.Append(POWER_SUPPLIES);
				buffer.Append(StringConstants.STR_equal);
				// The list check is for null only, so an empty list passes it and its ToString
				// result is appended.
				buffer.Append(((power_suppliesField != null) ? power_suppliesField.ToString() : StringConstants.STR_null));
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(FANS))
			{
				buffer.Append(FANS);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(((fansField != null) ? fansField.ToString() : StringConstants.STR_null));
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(TEMPERATURE_SENSORS))
			{
				buffer.Append(TEMPERATURE_SENSORS);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(((temperature_sensorsField != null) ? temperature_sensorsField.ToString() : StringConstants.STR_null));
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(PARTITION_STATUS))
			{
				buffer.Append(PARTITION_STATUS);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(((partition_statusField != null) ? partition_statusField.ToString() : StringConstants.STR_null));
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(CTRLR_SIDE))
			{
				buffer.Append(CTRLR_SIDE);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(((ctrlr_sideField.HasValue) ? ctrlr_sideField.ToString() : StringConstants.STR_null));
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(STATE))
			{
				buffer.Append(STATE);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(((stateField.HasValue) ? stateField.ToString() : StringConstants.STR_null));
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(NVME_CARDS_ENABLED))
			{
				buffer.Append(NVME_CARDS_ENABLED);
				buffer.Append(StringConstants.STR_equal);
				// A Nullable<long> with a value prints its number through long.ToString, for
				// example 42.
				buffer.Append(((nvme_cards_enabledField.HasValue) ? nvme_cards_enabledField.ToString() : StringConstants.STR_null));
				buffer.Append(FieldSeparator);
			}
			if (IsPopulated(NVME_CARDS))
			{
				buffer.Append(NVME_CARDS);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(((nvme_cardsField != null) ? nvme_cardsField.ToString() : StringConstants.STR_null));
				buffer.Append(FieldSeparator);
			}
			// asup_time is the last key, so no FieldSeparator follows it. When it is unpopulated,
			// the text ends with the separator of the last populated key.
			if (IsPopulated(ASUP_TIME))
			{
				buffer.Append(ASUP_TIME);
				buffer.Append(StringConstants.STR_equal);
				buffer.Append(((asup_timeField.HasValue) ? asup_timeField.ToString() : StringConstants.STR_null));
			}
			// Returns the builder it was given, so a caller can chain further appends.
			return buffer;
		}

		// BeginDataMemberForJson
        public static readonly String ID = "id";

        /// <summary>
        /// The keys are static readonly rather than const, so other assemblies read them at run
        /// time instead of copying the text in at compile time.
        /// </summary>
        public static readonly String NAME = "name";

        public static readonly String ARRAY_NAME = "array_name";

        public static readonly String ARRAY_ID = "array_id";

        /// <summary>
        /// Each key matches its property's XmlElement ElementName character for character. Renaming
        /// one without the other separates the XML name from the IsPopulated and exception key.
        /// </summary>
        public static readonly String PARTIAL_RESPONSE_OK = "partial_response_ok";

        public static readonly String SERIAL = "serial";

        public static readonly String MODEL = "model";

        public static readonly String HOSTNAME = "hostname";

        public static readonly String SUPPORT_ADDRESS = "support_address";

        public static readonly String SUPPORT_NETMASK = "support_netmask";

        public static readonly String SUPPORT_NIC = "support_nic";

        public static readonly String POWER_STATUS = "power_status";

        public static readonly String FAN_STATUS = "fan_status";

        public static readonly String TEMPERATURE_STATUS = "temperature_status";

        public static readonly String POWER_SUPPLIES = "power_supplies";

        public static readonly String FANS = "fans";

        public static readonly String TEMPERATURE_SENSORS = "temperature_sensors";

        public static readonly String PARTITION_STATUS = "partition_status";

        /// <summary>
        /// Matches the ElementName of CtrlrSide, ctrlr_side.
        /// </summary>
        public static readonly String CTRLR_SIDE = "ctrlr_side";
     
        public static readonly String STATE = "state";

        public static readonly String NVME_CARDS_ENABLED = "nvme_cards_enabled";
     
        public static readonly String NVME_CARDS = "nvme_cards";

        /// <summary>
        /// This is the last key, and appendFields writes it without a trailing separator.
        /// </summary>
        public static readonly String ASUP_TIME = "asup_time";
    }
}
