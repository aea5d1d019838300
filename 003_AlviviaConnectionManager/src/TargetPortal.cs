/*
 * Wraps one iSCSI target portal for display and bindable lists: the portal info record plus an
 * IpAddress carrying the port to connect to. One constructor builds it from a published service
 * found by discovery, the other from portal info that already has an address. Ordering and
 * equality both compare the address text first and then the initiator port number, which lets
 * collection lookups such as Contains find matching portals. NotifyPropertyChanged raises
 * PropertyChanged so bound views can refresh.
 */
using System;
using System.ComponentModel;
using static Alvivia.Common.iSCSI.WindowsBridge;
using Alvivia.Common.Logging;

namespace Alvivia.ConnectionManager
{
    /*
     * Used to wrap a Portal Target.
     * 
    */
    public class TargetPortal : INotifyPropertyChanged, IComparable<TargetPortal>, IEquatable<TargetPortal>
    {
        // private instance variable for automatically generated 'PropertyChangedEventHandler PropertyChanged'
        private PropertyChangedEventHandler _propertyChanged = null;

        /// <summary>
        /// Only partly filled by the service constructor (initiator port and name); the other
        /// constructor copies it whole.
        /// </summary>
        private ISCSI_TARGET_PORTAL_INFO _portalInfo;
        private IpAddress _ipAddress;

        /// <summary>
        /// The published service this portal came from; GroupName reads from it and falls back to
        /// "Unknown" while it is null.
        /// </summary>
        PublishedService _groupLeader;

        /// <summary>
        /// Explicit accessors store handlers in _propertyChanged so that NotifyPropertyChanged can
        /// invoke the delegate directly.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        public ISCSI_TARGET_PORTAL_INFO PortalInfo
        {
            get { return this._portalInfo; }
        }
        public string InitiatorName
        {
            get { return this._portalInfo.InitiatorName; }
        }
        public uint InitiatorPort
        {
            get { return this._portalInfo.InitiatorPortNumber; }
        }
        public ushort Socket
        {
            get { return this._portalInfo.Socket; }
        }
        public string SymbolicName
        {
            get { return this._portalInfo.SymbolicName; }
        }
        public string IPAddress
        {
            get { return this._ipAddress.ToString(); }
        }
        public IpAddress IpAddress
        {
            get { return this._ipAddress; }
        }
        public ushort Port
        {
            // Comes from the wrapped address, not from Socket in the portal info, so the two can
            // differ.
            get { return this.IpAddress.Port; }
        }
        public PublishedService GroupLeader
        {
            get { return _groupLeader; }
            set { _groupLeader = value; }
        }
        public string GroupName
        {
            get
            {
                string groupName = "Unknown";
                if (_groupLeader != null)
                {
                    groupName = _groupLeader.GroupName;
                }

                return groupName;
            }
        }


        /// <summary>
        /// Set by callers only; nothing in this class reads or assigns it.
        /// </summary>
        public string InitiatorAddressAsText
        {
            get;
            set;
        }

        public string TooltipText
        {
            get;
            set;
        }

        /// <summary>
        /// UInt32.MaxValue is the default meaning "no specific initiator port". A null svc is only
        /// logged, leaving the portal with no address and no group leader.
        /// </summary>
        public TargetPortal(PublishedService svc, string PreferredDiscoveryIp = null, uint initiatorPortNumber = (uint)UInt32.MaxValue)
        {
            if (svc != null)
            {
                _groupLeader = svc;

                // The check is on GroupIp, but the address comes from PreferredDiscoveryIp when
                // given, otherwise from svc.DiscoveryIp.
                if (!string.IsNullOrEmpty(svc.GroupIp))
                {
                    _ipAddress = new IpAddress(PreferredDiscoveryIp == null ? svc.DiscoveryIp : PreferredDiscoveryIp, false);
                    // For iSCSI connection to Public, use TargetPortalPort option for non-chap port.
                    _ipAddress._port = (ushort)svc.TargetPortalPort;
                }
                else
                {
                    Log.Error("TargetPortal, Constructor, svc.GroupIp, is null or empty");
                }

                // Set even when the default is used, so CompareTo and Equals see UInt32.MaxValue
                // for portals without a chosen port.
                _portalInfo.InitiatorPortNumber = initiatorPortNumber;
                if (initiatorPortNumber != UInt32.MaxValue)
                {
                    // A fixed initiator device instance name is recorded only when a real port
                    // number was supplied.
                    _portalInfo.InitiatorName = "Root\\ISCSIPRT\\0000_0";
                }
            }
            else
            {
                Log.Error("TargetPortal, Constructor, svc, is null");
            }
        }

        public TargetPortal(ISCSI_TARGET_PORTAL_INFO tgtPortalInfo)
        {
            string ipAddr = "";
            // A missing address becomes the text "Unknown", so every portal built this way has an
            // address to display and compare.
            if (string.IsNullOrEmpty(tgtPortalInfo.Address))
            {
                ipAddr = "Unknown";
            }
            else
            {
                ipAddr = tgtPortalInfo.Address;
            }

            _ipAddress = new IpAddress(ipAddr, false);
            // 3260 is the standard iSCSI port; this constructor ignores any port in the portal
            // info.
            _ipAddress._port = 3260;

            this._portalInfo = tgtPortalInfo;
        }

        public override string ToString()
        {
            return string.Format("{0}", _ipAddress.ToString());
        }

        public int CompareTo(TargetPortal other)
        {
            int result = String.Compare(Convert.ToString(_ipAddress), Convert.ToString(other._ipAddress));
            if (result != 0)
            {
                return result;
            }


            // Ties on address are broken by initiator port, so the same address reached through
            // two ports gives two distinct, ordered entries.
            return this.InitiatorPort.CompareTo(other.InitiatorPort);
        }

        /// <summary>
        /// NOTE: This does not capture all elements of the
        /// class and is here to simply provide a comparison
        /// of TargetPortal objects in support of the
        /// contains operation performed on Collections.
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Equals(TargetPortal other)
        {
            // The same two keys as CompareTo, so Equals is true exactly when CompareTo returns 0.
            if (0 != String.Compare(_ipAddress.ToString(), other._ipAddress.ToString()))
            {
                return false;
            }

            //compare port numbers
            if (this.InitiatorPort != other.InitiatorPort)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The info argument is the name of the property that changed; nothing happens when no
        /// handler is attached.
        /// </summary>
        public void NotifyPropertyChanged(String info)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}
