/*
 * Holds a session record made of an id and two nested values for initiator and target, mapped to
 * XML elements with Order 0 to 2. It follows the pattern of the port record: getters throw
 * MissingFieldException unless IsPopulated reports the field's name constant, and setters throw
 * ImmutableObjectException when IsImmutable is true. ToString lists the populated fields through
 * appendFields.
 */
using System;
using System.Text;
using System.Xml.Serialization;

namespace PelreRix.WS.V1
{
    [System.Serializable]
    public class FibreChannelSession : GroupMgmtObject
    {
        #region Public constants

        #region Properties

        /// <summary>
        /// Each constant is both the XML element name and the key passed to IsPopulated and
        /// MissingFieldException.
        /// </summary>
        public static readonly string ID = "id";

        public static readonly string INITIATOR_INFO = "initiator_info";

        public static readonly string TARGET_INFO = "target_info";
        #endregion

        #endregion

        #region Protected variables

        #region Properties

        /// <summary>
        /// Protected fields can be read by subclasses without the populated check that the
        /// properties apply. Null is a legal stored value.
        /// </summary>
        protected string idField;

        protected NsFcSessionInitiator initiator_infoField;

        protected NsFcSessionTarget target_infoField;
        #endregion

        #endregion

        #region Constructors

        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create an instance before setting
        /// its properties.
        /// </summary>
        public FibreChannelSession()
        {
        }

        /// <summary>
        /// Sets the fields directly, without the IsImmutable check and without changing what
        /// IsPopulated reports.
        /// </summary>
        public FibreChannelSession(string idField, NsFcSessionInitiator initiator_infoField, NsFcSessionTarget target_infoField)

        {
            this.idField = idField;
            this.initiator_infoField = initiator_infoField;
            this.target_infoField = target_infoField;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Order 0 to 2 fixes the element sequence, and every serialized member needs an Order once
        /// any member has one.
        /// </summary>
        [XmlElement(ElementName = "id", IsNullable = true, Order = 0)]
        public string Id
        {
            get
            {
                // A populated field may still return null. An unpopulated one throws whatever
                // idField holds.
                if (IsPopulated(ID))
                {
                    return idField;
                }
                else
                {
                    throw new MissingFieldException(FibreChannelSession.ID);
                }
            }
            set
            {
                // The check comes first, so a rejected write leaves the field unchanged.
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(FibreChannelSession).Name);
                idField = value;
            }
        }

        [XmlElement(ElementName = "initiator_info", IsNullable = true, Order = 1)]
        public NsFcSessionInitiator InitiatorInfo
        {
            get
            {
                if (IsPopulated(INITIATOR_INFO))
                {
                    return initiator_infoField;
                }
                else
                {
                    throw new MissingFieldException(FibreChannelSession.INITIATOR_INFO);
                }
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(FibreChannelSession).Name);
                initiator_infoField = value;
            }
        }

        [XmlElement(ElementName = "target_info", IsNullable = true, Order = 2)]
        public NsFcSessionTarget TargetInfo
        {
            get
            {
                if (IsPopulated(TARGET_INFO))
                {
                    return target_infoField;
                }
                else
                {
                    throw new MissingFieldException(FibreChannelSession.TARGET_INFO);
                }
            }
            set
            {
                if (IsImmutable())
                    throw new ImmutableObjectException(typeof(FibreChannelSession).Name);
                target_infoField = value;
            }
        }
        #endregion

        /// <summary>
        /// Reads the fields, so an unpopulated field on either side does not throw. Runtime types
        /// must match exactly.
        /// </summary>
        public override bool Equals(Object thatobject)
        {
            if (null == thatobject || GetType() != thatobject.GetType())
            {
                return false;
            }
            else
            {
                FibreChannelSession that = (FibreChannelSession)thatobject;
                // Fields are compared in declaration order, and the method returns on the first
                // mismatch.
                if (!CompareBaseTypes(this.idField, that.idField))
                {
                    return false;
                }

                if (!CompareBaseTypes(this.initiator_infoField, that.initiator_infoField))
                {
                    return false;
                }

                if (!CompareBaseTypes(this.target_infoField, that.target_infoField))
                {
                    return false;
                }

                // Populated state is not compared, only the stored values.
                return true;
            }
        }

        public override int GetHashCode()
        {
            // Tuple accepts null items and combines the hashes of all three fields, so a field
            // added to Equals must be added here as well.
            return new Tuple<string, NsFcSessionInitiator, NsFcSessionTarget>(idField, initiator_infoField, target_infoField).GetHashCode();
        }

        public override string ToString()
        {
            StringBuilder buffer = new StringBuilder();
            // The builder returned by appendFields is the same instance as buffer, so its return
            // value is not needed.
            appendFields(buffer, StringConstants.STR_COMMA);
            return buffer.ToString();
        }

        /// <summary>
        /// Appends the name, STR_equal, the value and FieldSeparator for each populated field, with
        /// no separator after target_info. Example: with only id "s1" populated, the result is id,
        /// STR_equal, s1, separator, so the text ends in a separator unless target_info is
        /// populated.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
        {
            if (IsPopulated(ID))
            {
                buffer.Append(FibreChannelSession.ID);
                buffer.Append(StringConstants.STR_equal);
                // A null value prints as STR_null, so a field that is populated but null is still
                // listed.
                buffer.Append(idField == null ? StringConstants.STR_null : idField.ToString());
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(INITIATOR_INFO))
            {
                buffer.Append(FibreChannelSession.INITIATOR_INFO);
                buffer.Append(StringConstants.STR_equal);
                // Nested objects are written through their own ToString, so their format depends
                // on those types.
                buffer.Append(initiator_infoField == null ? StringConstants.STR_null : initiator_infoField.ToString());
                buffer.Append(FieldSeparator);
            }

            if (IsPopulated(TARGET_INFO))
            {
                buffer.Append(FibreChannelSession.TARGET_INFO);
                buffer.Append(StringConstants.STR_equal);
                // Last field, so no FieldSeparator follows it.
                buffer.Append(target_infoField == null ? StringConstants.STR_null : target_infoField.ToString());
            }

            return buffer;
        }
    }
}
