using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

namespace PelreRix.WS.V1
{
    // The witness is an optional component that allows for automatic failover of your arrays. 
    // A group of arrays is only allowed one witness at a time.

    [Serializable]
    public class Witness : GroupMgmtObject
    {
        /// <summary>
        /// These names key the population checks and the ToString output.
        /// </summary>
        public static readonly string ID = "id";
        public static readonly string USERNAME = "username";
        public static readonly string PASSWORD = "password";
        public static readonly string HOST = "host";
        public static readonly string PORT = "port";
        public static readonly string SECURE_MODE = "secure_mode";
        public static readonly string AUTO_SWITCHOVER_MESSAGES = "auto_switchover_messages";
        protected String idField;
        protected String usernameField;
        protected String passwordField;
        protected String hostField;
        protected Int64? portField;
        protected Boolean? secure_modeField;
        protected List<NsErrorWithArguments> auto_switchover_messagesField;

        /// <summary>
        /// Empty constructor for serializers.
        /// </summary>
        public Witness()
        {
        }

        /// <summary>
        /// Sets every field directly, bypassing the immutability check.
        /// </summary>
        public
            Witness(
            string idField,
            string usernameField,
            string passwordField,
            string hostField,
            Int64? portField,
            Boolean? secure_modeField,
            List<NsErrorWithArguments> auto_switchover_messagesField)
        {
            this.idField = idField;
            this.usernameField = usernameField;
            this.passwordField = passwordField;
            this.hostField = hostField;
            this.portField = portField;
            this.secure_modeField = secure_modeField;
            this.auto_switchover_messagesField = auto_switchover_messagesField;
        }

        // GET-only field (cannot be modified by users)
        [XmlElement(ElementName = "id", IsNullable = true, Order = 0)]
        public string Id
        {
            get
            {
                // Reading an unpopulated field throws MissingFieldException.
                if(!IsPopulated(ID)) throw new MissingFieldException( ID );
                return idField;
            }
            set
            {
                // Setters throw ImmutableObjectException once the object is immutable.
                if(IsImmutable()) throw new ImmutableObjectException( typeof(Witness).Name );
                idField = value;
            }
        }

        // Username for logging into the witness system.

        [XmlElement(ElementName = "username", IsNullable = true, Order = 1)]
        public string Username
        {
            get
            {
                if(!IsPopulated(USERNAME)) throw new MissingFieldException( USERNAME );
                return usernameField;
            }
            set
            {
                if(IsImmutable()) throw new ImmutableObjectException( typeof(Witness).Name );
                usernameField = value;
            }
        }

        // Password for the username.

        [XmlElement(ElementName = "password", IsNullable = true, Order = 2)]
        public string Password
        {
            get
            {
                if(!IsPopulated(PASSWORD)) throw new MissingFieldException( PASSWORD );
                return passwordField;
            }
            set
            {
                if(IsImmutable()) throw new ImmutableObjectException( typeof(Witness).Name );
                passwordField = value;
            }
        }

        // Host can be specified as a hostname, local IP address, or public IP address.

        [XmlElement(ElementName = "host", IsNullable = true, Order = 3)]
        public string Host
        {
            get
            {
                if(!IsPopulated(HOST)) throw new MissingFieldException( HOST );
                return hostField;
            }
            set
            {
                if(IsImmutable()) throw new ImmutableObjectException( typeof(Witness).Name );
                hostField = value;
            }
        }

        // The port that the web management service is listening

        [XmlElement(ElementName = "port", IsNullable = true, Order = 4)]
        public Int64? Port
        {
            get
            {
                if(!IsPopulated(PORT)) throw new MissingFieldException( PORT );
                return portField;
            }
            set
            {
                if(IsImmutable()) throw new ImmutableObjectException( typeof(Witness).Name );
                portField = value;
            }
        }

        // Communicate over a secure connection (HTTPS) 

        [XmlElement(ElementName = "secure_mode", IsNullable = true, Order = 5)]
        public Boolean? SecureMode
        {
            get
            {
                if(!IsPopulated(SECURE_MODE)) throw new MissingFieldException( SECURE_MODE );
                return secure_modeField;
            }
            set
            {
                if(IsImmutable()) throw new ImmutableObjectException( typeof(Witness).Name );
                secure_modeField = value;
            }
        }

        // Array of error/warning messages about automatic failover that might be reported by the witness. 
        // 
        // Errors:
        // e_witness_data_protection_down 
        // e_witness_replica_sync_timeout 
        // e_witness_missing: replica set is no longer monitored by the witness
        // 
        // 
        // Warnings:
        // w_witness_group_not_registered: A group has not yet registered itself with the witness
        // w_witness_not_configured: The group does not have a witness configured
        // w_witness_member_down: The witness is unable to reach one or more members of the replica set
        // w_witness_network_is_partitioned: the group has lost connectivity to the witness but still has connectivity with at least one other member of the replica set

        [XmlElement(ElementName = "auto_switchover_messages", IsNullable = true, Order = 6)]
        public List<NsErrorWithArguments> AutoSwitchoverMessages
        {
            get
            {
                if(!IsPopulated(AUTO_SWITCHOVER_MESSAGES)) throw new MissingFieldException( AUTO_SWITCHOVER_MESSAGES );
                return auto_switchover_messagesField;
            }
            set
            {
                if(IsImmutable()) throw new ImmutableObjectException( typeof(Witness).Name );
                auto_switchover_messagesField = value;
            }
        }

        /// <summary>
        /// Uses the backing fields, so an unpopulated field on either side does not throw. Password
        /// takes part in equality.
        /// </summary>
        public override bool Equals(object thatobject)
        {
            if(null == thatobject) return false;
            if(GetType() != thatobject.GetType()) return false;

            Witness that = (Witness) thatobject;

            if(!CompareBaseTypes(idField, that.idField)) return false;
            if(!CompareBaseTypes(usernameField, that.usernameField)) return false;
            if(!CompareBaseTypes(passwordField, that.passwordField)) return false;
            if(!CompareBaseTypes(hostField, that.hostField)) return false;
            if(!CompareBaseTypes(portField, that.portField)) return false;
            if(!CompareBaseTypes(secure_modeField, that.secure_modeField)) return false;
            if(!CompareListType<NsErrorWithArguments>(auto_switchover_messagesField, that.auto_switchover_messagesField)) return false;

            return true;
        }

        /// <summary>
        /// Hashes the raw fields without population checks. The message list is hashed by its
        /// element count.
        /// </summary>
        public override int GetHashCode()
        {
            return new {idField, usernameField, passwordField, hostField, portField, secure_modeField, auto_switchover_messagesField = ListCountHash(auto_switchover_messagesField)}.GetHashCode();
        }

        public override string ToString()
        {
            StringBuilder buff = new StringBuilder();
            appendFields(buff,StringConstants.STR_COMMA);
            return buff.ToString();
        }

        /// <summary>
        /// Writes each populated field as key=value. The password value is masked when it is
        /// populated.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
        {
            if(IsPopulated(ID))
            {
                buffer.Append(ID);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(null != idField ? idField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if(IsPopulated(USERNAME))
            {
                buffer.Append(USERNAME);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(null != usernameField ? usernameField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if(IsPopulated(PASSWORD))
            {
                buffer.Append(PASSWORD);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(null != passwordField ? "****" : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if(IsPopulated(HOST))
            {
                buffer.Append(HOST);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(null != hostField ? hostField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if(IsPopulated(PORT))
            {
                buffer.Append(PORT);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(null != portField ? portField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            if(IsPopulated(SECURE_MODE))
            {
                buffer.Append(SECURE_MODE);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(null != secure_modeField ? secure_modeField.ToString() : StringConstants.STR_null);
                buffer.Append(FieldSeparator);
            }

            // Last field with no trailing separator; List.ToString prints only the type name.
            if(IsPopulated(AUTO_SWITCHOVER_MESSAGES))
            {
                buffer.Append(AUTO_SWITCHOVER_MESSAGES);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append(null != auto_switchover_messagesField ? auto_switchover_messagesField.ToString() : StringConstants.STR_null);
            }

            return buffer;
        }
    }
}
