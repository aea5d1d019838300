/*
 * Describes one route entry as three optional strings (target network, target netmask and
 * gateway), serialized as XML elements in that order. Getters throw MissingFieldException for keys
 * that IsPopulated rejects, and setters throw ImmutableObjectException once IsImmutable is true.
 * Equality and hashing work on the raw strings, and ToString lists the populated fields.
 */
using System;
using System.Xml.Serialization;


namespace PelreRix.WS.V1
{
    [Serializable()]
    public class NsRoute : GroupMgmtObject
    {
        #region Constants
        public static readonly String TGT_NETWORK = "tgt_network";
        public static readonly String TGT_NETMASK = "tgt_netmask";
        public static readonly String GATEWAY = "gateway";
        #endregion

        #region Members
        /// <summary>
        /// All three are kept as plain strings; nothing here parses or checks address or mask
        /// format, so any text, whether empty or null, is stored as given.
        /// </summary>
        protected String tgt_networkField;
        protected String tgt_netmaskField;
        protected String gatewayField;
        #endregion

        #region Constructors
        /// <summary>
        /// Required by XmlSerializer, which builds the object through it before assigning the
        /// elements.
        /// </summary>
        public NsRoute()
        {
        }

        /// <summary>
        /// Direct assignment skips the setters, so this constructor never calls IsImmutable.
        /// </summary>
        public NsRoute(
            String tgt_networkField,
            String tgt_netmaskField,
            String gatewayField)
        {
            this.tgt_networkField = tgt_networkField;
            this.tgt_netmaskField = tgt_netmaskField;
            this.gatewayField = gatewayField;
        }
        #endregion

        #region Fields

        /// <summary>
        /// Order values 0 to 2 keep tgt_network, tgt_netmask and gateway in that sequence in the
        /// XML.
        /// </summary>
        [XmlElement(ElementName = "tgt_network", IsNullable = true, Order = 0)]
        public String TgtNetwork
        {
            get
            {
                // A populated field holding null returns null; only an unpopulated one throws.
                if (this.IsPopulated(TGT_NETWORK))
                    return tgt_networkField;
                else
                    throw new MissingFieldException(TGT_NETWORK);
            }
            set
            {

                // Setters check only immutability, not population, so any value, null included, is
                // accepted while the object is mutable.
                if (this.IsImmutable())
                    throw new ImmutableObjectException(typeof(NsRoute).Name);
                tgt_networkField = value;
            }
        }

        [XmlElement(ElementName = "tgt_netmask", IsNullable = true, Order = 1)]
        public String TgtNetmask
        {
            get
            {
                if (this.IsPopulated(TGT_NETMASK))
                    return tgt_netmaskField;
                else
                    throw new MissingFieldException(TGT_NETMASK);
            }
            set
            {

                if (this.IsImmutable())
                    throw new ImmutableObjectException(typeof(NsRoute).Name);
                tgt_netmaskField = value;
            }
        }

        [XmlElement(ElementName = "gateway", IsNullable = true, Order = 2)]
        public String Gateway
        {
            get
            {
                if (this.IsPopulated(GATEWAY))
                    return gatewayField;
                else
                    throw new MissingFieldException(GATEWAY);
            }
            set
            {

                if (this.IsImmutable())
                    throw new ImmutableObjectException(typeof(NsRoute).Name);
                gatewayField = value;
            }
        }
        #endregion
        #region Comparison

        public override bool Equals(Object thatobject)
        {

            if (thatobject == null)
                return false;
            // Comparing GetType results requires the exact runtime type, so a subclass of NsRoute
            // never equals an NsRoute with the same three strings.
            if (this.GetType() == thatobject.GetType())
            {
                NsRoute that = (NsRoute)thatobject;
                // The fields are compared in declaration order, and an unpopulated field does not
                // throw.
                if (!this.CompareBaseTypes(this.tgt_networkField, that.tgt_networkField))
                    return false;
                if (!this.CompareBaseTypes(this.tgt_netmaskField, that.tgt_netmaskField))
                    return false;
                if (!this.CompareBaseTypes(this.gatewayField, that.gatewayField))
                    return false;

                return true;
            }
            else
            {
                return false;
            }
        }

        public override int GetHashCode()
        {
            // The string hashes feed the anonymous type, so the same route text gives the same
            // hash within one process; string hash codes are not guaranteed stable across runs, so
            // the value is not fit for storing.
            return new { tgt_networkField, tgt_netmaskField, gatewayField }.GetHashCode();
        }

        public override String ToString()
        {
            // Only populated fields are written, separated by STR_COMMA.
            return this.appendFields(new System.Text.StringBuilder(), StringConstants.STR_COMMA).ToString();
        }

        #endregion

        /// <sumary> Appends object fields with separator in the provided buffer</sumary>
        private System.Text.StringBuilder appendFields(System.Text.StringBuilder buffer, String FieldSeparator)
        {

            if (this.IsPopulated(TGT_NETWORK))
            {
                buffer.Append(TGT_NETWORK);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.tgt_networkField != null ? this.tgt_networkField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (this.IsPopulated(TGT_NETMASK))
            {
                buffer.Append(TGT_NETMASK);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(this.tgt_netmaskField != null ? this.tgt_netmaskField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if (this.IsPopulated(GATEWAY))
            {
                buffer.Append(GATEWAY);
                buffer.Append(StringConstants.STR_equal);
                // The gateway is last and is written without a trailing separator.
                buffer.Append(this.gatewayField != null ? this.gatewayField.ToString() : StringConstants.STR_null);
            }
            // Returns the same buffer it was given.
            return buffer;
        }

    }
}
