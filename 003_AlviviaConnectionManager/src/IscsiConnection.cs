/*
 * Holds the display strings for one iSCSI connection: initiator and target IP, state,
 * reconnect-on-reboot, and header and data digest. One constructor builds a placeholder from a
 * TargetSession, marked Reconnecting with Unknown addresses. The other copies the addresses from a
 * Connection. Update later refreshes the addresses, marks the connection Active and decides
 * reconnect-on-reboot by matching it against a list of persistent logins owned by the caller. A
 * login matched by port and portal is removed from that list, so later connections cannot claim
 * it. Instances sort by initiator IP.
 */
using Alvivia.Common.iSCSI;
using static Alvivia.Common.iSCSI.WindowsBridge;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Windows;

namespace Alvivia.ConnectionManager
{
    public class IscsiConnection : IComparable<IscsiConnection>
    {
        private PERSISTENT_ISCSI_LOGIN_INFO _persistentLogin;

        private string _initiatorIp;
        private string _targetIp;
        /// <summary>
        /// "Reconnecting" from the session constructor, "Active" after Update, and null when built
        /// from a Connection until Update runs.
        /// </summary>
        private string _state;
        /// <summary>
        /// "Yes", "No", or null before any set and after ClearReconnectOnReboot.
        /// </summary>
        private string _reconnectOnReboot;
        private string _headerDigest;
        private string _dataDigest;

        public string InitiatorIp
        {
            get { return _initiatorIp; }
        }

        public string TargetIp
        {
            get { return _targetIp; }
        }

        public string State
        {
            get { return _state; }
        }

        public string ReconnectOnReboot
        {
            get { return _reconnectOnReboot; }
        }

        public string HeaderDigest
        {
            get { return _headerDigest; }
        }

        public string DataDigest
        {
            get { return _dataDigest; }
        }

        /// <summary>
        /// A CRC32C digest is shown as "CRC32", and any digest type other than none or CRC32C
        /// becomes "Unknown".
        /// </summary>
        public IscsiConnection(TargetSession session)
        {
            _initiatorIp = "Unknown";
            _targetIp = "Unknown";
            _state = "Reconnecting";
            switch (session.DataDigest)
            {
                case ISCSI_DIGEST_TYPES.ISCSI_DIGEST_TYPE_NONE:
                    {
                        _dataDigest = "None";
                    }
                    break;
                case ISCSI_DIGEST_TYPES.ISCSI_DIGEST_TYPE_CRC32C:
                    {
                        _dataDigest = "CRC32";
                    }
                    break;
                default:
                    {
                        _dataDigest = "Unknown";
                    }
                    break;
            }
            switch (session.HeaderDigest)
            {
                case ISCSI_DIGEST_TYPES.ISCSI_DIGEST_TYPE_NONE:
                    {
                        _headerDigest = "None";
                    }
                    break;
                case ISCSI_DIGEST_TYPES.ISCSI_DIGEST_TYPE_CRC32C:
                    {
                        _headerDigest = "CRC32";
                    }
                    break;
                default:
                    {
                        _headerDigest = "Unknown";
                    }
                    break;
            }
        }

        /// <summary>
        /// State and reconnect-on-reboot stay null here until Update or SetReconnectOnReboot fills
        /// them.
        /// </summary>
        public IscsiConnection(Connection connection, IscsiTarget tgt)
        {
            _initiatorIp = connection.InitiatorAddr;
            _targetIp = connection.TargetAddr;
            _headerDigest = "Unknown";
            _dataDigest = "Unknown";
        }

        internal void Update(Connection connection, IscsiTarget tgt, Dictionary<string, InitiatorPort> itorPorts, 
            ref List<PERSISTENT_ISCSI_LOGIN_INFO> persistentLogins)
        {
            _initiatorIp = connection.InitiatorAddr;
            _targetIp = connection.TargetAddr;
            _state = "Active";
            if (tgt.ConnectedTgt != null)
            {
                // The persistentLogins list is passed by ref and shared across calls, so a login
                // this connection matches is gone for the next connection updated with the same
                // list.
                SetReconnectOnReboot(FindPersistentLoginForConnection(ref persistentLogins, itorPorts));
            }
        }

        public void SetReconnectOnReboot(bool ReconnectOnReboot)
        {
            _reconnectOnReboot = ReconnectOnReboot ? "Yes" : "No";

        }

        public void ClearReconnectOnReboot()
        {
            _reconnectOnReboot = null;
        }

        /// <summary>
        /// Returns true on the first matching login. The ref list is mutated only for a
        /// port-and-portal match.
        /// </summary>
        private bool FindPersistentLoginForConnection(ref List<PERSISTENT_ISCSI_LOGIN_INFO> persistentLogins,
            Dictionary<string, InitiatorPort> itorPorts)
        {
            bool found = false;
            for (int i = 0; i < persistentLogins.Count; i++)
            {
                PERSISTENT_ISCSI_LOGIN_INFO persistentLogin = persistentLogins[i];
                if (string.Compare(_initiatorIp, "0.0.0.0") == 0)
                {
                    if (persistentLogin.InitiatorPortNumber == UInt32.MaxValue)
                    {
                        found = true;
                        break; // Break from the loop
                    }
                }

                InitiatorPort port;
                // Otherwise the initiator IP must be a key in itorPorts. The login must then carry
                // that port number and have a portal address equal to _targetIp under a
                // case-sensitive compare.
                if (itorPorts.TryGetValue(_initiatorIp, out port))
                {
                    if (persistentLogin.InitiatorPortNumber == port.Port &&
                        string.Compare(_targetIp, persistentLogin.TgtPortal.Address) == 0)
                    {
                        found = true;
                        _persistentLogin = persistentLogin;
                        // Removing while iterating is followed at once by break, so the loop never
                        // steps over the shifted list.
                        persistentLogins.Remove(persistentLogin);
                        break; // Break from the loop
                    }
                }
            }
            return found;
        }

        /// <summary>
        /// Culture-sensitive, case-sensitive order on initiator IP. A null IP sorts before any
        /// string.
        /// </summary>
        public int CompareTo(IscsiConnection other)
        {
            return string.Compare(this.InitiatorIp, other.InitiatorIp);
        }
    }
}
