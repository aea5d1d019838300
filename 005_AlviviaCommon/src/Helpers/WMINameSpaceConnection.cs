using Alvivia.Common.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Management;

namespace Alvivia.Common.Helpers
{
    /// <summary>
    /// WMI Management Connection Helper with Error Handling ability.
    /// </summary>
    public class WMINameSpaceConnection : WMIErrorHelper
    {
        /// <summary>
        /// WMI Management Connection scope
        /// </summary>
        public ManagementScope Scope { get; private set; }
        /// <summary>
        /// WMI Management Connection options
        /// </summary>
        public ConnectionOptions Options { get; private set; }
        /// <summary>
        /// WMI Windows Node address
        /// </summary>
        public WMIWindowsNodeAddress WMINodeAddress { get; private set; }
        /// <summary>
        /// WMI Method Invocation options
        /// </summary>
        public InvokeMethodOptions WMIInvokeMethodOptions { get; set; }
        /// <summary>
        /// WMI NameSpace Information
        /// </summary>
        public string WMINameSpace { get; private set; }

        /// <summary>
        /// WMI Management Connection constructor to create a connection object.
        /// </summary>
        /// <param name="WMINodeAddress">server addres information</param>
        /// <param name="WMINameSpace">WMI class' WMI Name Space</param>
        public WMINameSpaceConnection(WMIWindowsNodeAddress WMINodeAddress, string WMINameSpace)
        {
            this.WMINodeAddress = WMINodeAddress;
            this.WMINameSpace = WMINameSpace;
        }

        /// <summary>
        /// Initiate WMI Management Connection
        /// </summary>
        public void Connect(bool throwExceptionOnMissingNameSpace = true)
        {
            try
            {
                // Calling Connect again on a live scope is a no-op. No new options or scope are
                // built.
                if (IsConnected())
                {
                    Log.Information("WMI Management scope is already connected with details {0}", GetConnectionDetailsString());
                    return;
                }

                ConnectInternal();
            }
            catch (Exception e)
            {
                // With throwExceptionOnMissingNameSpace set to false, InvalidClass and
                // InvalidNamespace are handed over as a list. Otherwise null is passed, as in
                // Disconnect.
                List<ManagementStatus> errorCodeToThrowException = throwExceptionOnMissingNameSpace ? null : 
                    new List<ManagementStatus>() { ManagementStatus.InvalidClass, ManagementStatus.InvalidNamespace };

                ProcessManagementException(e, this, errorCodeToThrowException, "WMIConnection.Connect", null, null);
            }
        }

        /// <summary>
        /// Disconnect WMI Management Connection
        /// </summary>
        public void Disconnect()
        {
            try
            {
                Log.Information("Disconnecting WMI Management connection with details {0}", GetConnectionDetailsString());
                
                // The user name is cleared before the options are dropped. Nulling Scope makes
                // IsConnected false, so the next Connect builds a fresh scope.
                if (Options != null)
                {
                    Options.Username = null; // Clear sensitive values from memory
                    Options = null;
                }

                Scope = null;
            }
            catch (Exception e)
            {
                ProcessManagementException(e, this, null, "WMIConnection.Disconnect", null, null);
            }
        }

        /// <summary>
        /// Connect to WMI Management Connection
        /// </summary>
        private void ConnectInternal()
        {
            // The options must exist before the scope, because ManagementScope takes them at
            // construction.
            string nameSpace = CreateManagementScopeConnectionString();
            Options = CreateScopeOptions();
            Scope = new ManagementScope(nameSpace, Options);
            // Logged before Scope.Connect so the target still appears in the log when connecting
            // throws.
            Log.Information("Connecting to WMI with details {0}", GetConnectionDetailsString()); 
            Scope.Connect();
        }

        /// <summary>
        /// Get details of connection. This function should be called after connection details with data/password is ready to populate.
        /// </summary>
        /// <returns>details of connection in string formate.</returns>
        private string GetConnectionDetailsString()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("Namespace");
            sb.Append(":");
            sb.Append(WMINameSpace);
            sb.Append(", ");

            sb.Append("Host");
            sb.Append(":");
            sb.Append(WMINodeAddress.DisplayHostName);
            sb.Append(", ");

            sb.Append("User");
            sb.Append(":");
            // Only the display user name is written. The password never goes into this log text.
            sb.Append(WMINodeAddress.DisplayWindowsUserName);

            return sb.ToString();
        }

        /// <summary>
        /// Check whether WMI Management Connection is connected
        /// </summary>
        /// <returns>true if connected</returns>
        public bool IsConnected()
        {
            // Scope is null before the first Connect and after Disconnect.
            return Scope != null && Scope.IsConnected;
        }

        /// <summary>
        /// Create valid WMI Management scope connection string
        /// </summary>
        /// <returns>WMI Management scope connection string</returns>
        private string CreateManagementScopeConnectionString()
        {
            // The host part is already lower case. For address "server01" and namespace ROOT\cimv2
            // the result is \\server01\ROOT\cimv2.
            return @"\\" + WMINodeAddress.GetWMIFormatHostAddress() + @"\" + WMINameSpace;
        }

        /// <summary>
        /// Create valid WMI Management Options information
        /// </summary>
        /// <returns>valid WMI Management Options information</returns>
        private ConnectionOptions CreateScopeOptions()
        {
            // PacketPrivacy encrypts the WMI traffic. A null Username and Password make WMI use
            // the current Windows identity.
            return new ConnectionOptions() 
            { 
                Authentication = AuthenticationLevel.PacketPrivacy,
                Username = WMINodeAddress.Uid,
                Password = WMINodeAddress.Pwd
            };
        }
     }
}
