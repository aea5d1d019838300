using Alvivia.Common.Configuration;
using Alvivia.Common.Logging;
using MellaTia;
using System.Net;

namespace Alvivia.Common.Helpers
{
    /// <summary>
    /// Windows Node Address Object.
    /// You can  pass empty name as Windows node address to use LocalHost.
    /// </summary>
    public class WMIWindowsNodeAddress
    {
        /// <summary>
        /// Windows Local Host
        /// </summary>
        private const string LOCALHOST = "localhost";
        /// <summary>
        /// Windows Local Addr
        /// </summary>
        private const string LOCALHOST_IPADDR = "127.0.0.1";
        /// <summary>
        /// WMI Connection path to connect to local host
        /// </summary>
        private const string LOCALHOST_WMIADDR = ".";
        /// <summary>
        /// Default WMI Management Session Timeout in seconds.
        /// </summary>
        public const int DEFAULT_TIMEOUT_SEC = -1;
        /// <summary>
        /// DataUUID
        /// </summary>
        private string _Uid;
        /// <summary>
        /// Windows Host Address which may contain either valid ip address or host name
        /// </summary>
        private string _Address;
        /// <summary>
        /// Uid
        /// </summary>
        public string Uid
        {
            get
            {
                return _Uid;
            }
            private set
            {
                // Setting Uid also sets the display name. An empty Uid shows the current Windows
                // user.
                _Uid = value;

                // Empty user name means, use current windows user name whom is using this application.
                DisplayWindowsUserName = string.IsNullOrEmpty(value) ? ApplicationData.GetCurrentWindowsUserName() : value;
            }
        }
        /// <summary>
        /// DataPassword
        /// </summary>
        public string Pwd { get; private set; }

        /// <summary>
        /// Windows Host Address which may contain either valid ip address or host name
        /// </summary>
        public string Address
        {
            get
            {
                return _Address;
            }
            private set
            {
                if (string.IsNullOrEmpty(value) 
                    || value.Equals(LOCALHOST, System.StringComparison.OrdinalIgnoreCase)
                    || value.Equals(LOCALHOST_IPADDR) 
                    || value.Equals(LOCALHOST_WMIADDR))
                {
                    _Address = WindowsHostHelper.CurrentHostName();
                    DisplayHostName = _Address;
                }
                else
                {
                    _Address = value;

                    
                    // Only IPv4 text is reverse-resolved for display. Host names and other formats
                    // are shown as given.
                    if (DNSHelper.IsValidIPV4AddressFormat(_Address))
                    {
                        DisplayHostName = DNSHelper.GetHostName(IPAddress.Parse(_Address));
                    }

                    // If user has added a DNS entry for the IP address, above code will resolve the IP address to a host name.
                    // If the host name is not resolved it will empty.
                    // So as a last resort, make the display host name same as host name or ip address.
                    if (string.IsNullOrEmpty(DisplayHostName))
                    {
                        DisplayHostName = _Address;
                    }
                }
            }
        }

        /// <summary>
        /// DisplayHostName
        /// </summary>
        public string DisplayHostName { get; private set; }

        /// <summary>
        /// Display Username.
        /// This may return current windows user name, if the User Id isn't passed when WMIWindowsNodeAddress object is created.
        /// </summary>
        public string DisplayWindowsUserName { get; private set; }

        /// <summary>
        /// WMI Management Session Timeout in seconds.
        /// </summary>
        public int TimeoutSec { get; set; }

        /// <summary>
        /// WMI Windows Node Address constructor
        /// </summary>
        /// <param name="addr">IpAddress or DNS name</param>
        /// <param name="uid">windows logon account name</param>
        /// <param name="pwd">password to windows logon account</param>
        /// <param name="timeoutSec"> Session Timeout in seconds.</param>
        public WMIWindowsNodeAddress(string addr, string uid, string pwd, int timeoutSec = DEFAULT_TIMEOUT_SEC)
        {
            Uid = uid;
            Pwd = pwd;
            Address = addr;
            TimeoutSec = timeoutSec;
        }

        /// <summary>
        /// Whether the host is a local machine or not.
        /// </summary>
        /// <returns></returns>
        public bool IsLocalHost()
        {
            // Matches the machine name without regard to case, as well as the raw local aliases.
            return string.IsNullOrEmpty(Address) 
                || Address.Equals(WindowsHostHelper.CurrentHostName(), System.StringComparison.OrdinalIgnoreCase) 
                || Address.Equals(LOCALHOST, System.StringComparison.OrdinalIgnoreCase)
                || Address.Equals(LOCALHOST_IPADDR)
                || Address.Equals(LOCALHOST_WMIADDR);
        }

        /// <summary>
        /// Get host address in WMI Management scope acceptance format.
        /// </summary>
        /// <returns> Host address in WMI Management scope accpetance format </returns>
        public string GetWMIFormatHostAddress()
        {
            // Lower-cased so the address can serve as a case-insensitive key, e.g. "Server01"
            // becomes "server01".
            return Address.ToLower();
        }
    }
}
