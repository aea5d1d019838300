using Alvivia.Common.Logging;
using System;
using System.Collections.Generic;
using System.Management;

namespace Alvivia.Common.Helpers
{
    /// <summary>
    /// WMI Windows Node
    /// </summary>
    public class WMIHost : WMIErrorHelper
    {
        /// <summary>
        /// Windows Host node address object
        /// </summary>
        public WMIWindowsNodeAddress Address { get; private set; }

        /// <summary>
        /// WMI Management Connection Object Dictionary Search By Name
        /// </summary>
        private SortedDictionary<string, WMINameSpaceConnection> ConnectionDictionary = new SortedDictionary<string, WMINameSpaceConnection>();

        /// <summary>
        /// WMI Host constructor
        /// </summary>
        /// <param name="Address">Windows Node Address object</param>
        public WMIHost(WMIWindowsNodeAddress Address)
        {
            this.Address = Address;

            // A null address means the local machine with the current Windows user.
            if (this.Address == null)
            {
                this.Address = new WMIWindowsNodeAddress(WindowsHostHelper.CurrentHostName(), null, null);
            }
        }
        /// <summary>
        /// To connect specific WMI Name Space.
        /// It would throw exception when cannot connect to the specified WMI Name Space.
        /// </summary>
        /// <param name="WMINameSpace">valid WMI Name Space</param>
        /// <returns>Valid WMI Management Connection Helper</returns>
        public WMINameSpaceConnection Connect(string WMINameSpace)
        {
            WMINameSpaceConnection Connection = new WMINameSpaceConnection(Address, WMINameSpace);
            // Connect runs before Add, so a connection that throws is never stored. Add throws if
            // this namespace is already in the dictionary.
            Connection.Connect();

            ConnectionDictionary.Add(WMINameSpace, Connection);
            return Connection;
        }

        /// <summary>
        /// To disconnect specific Windows Node's specific WMI Name Space
        /// </summary>
        /// <param name="WMINameSpace">WMINameSpace</param>
        public void Disconnect(string WMINameSpace)
        {
            WMINameSpaceConnection cnn;
            // An unknown namespace is ignored. A known one is disconnected first and then removed.
            if (!ConnectionDictionary.TryGetValue(WMINameSpace, out cnn) || cnn == null)
            {
                return;
            }

            cnn.Disconnect();

            ConnectionDictionary.Remove(WMINameSpace);
        }

        /// <summary>
        /// To Get or create WMI Name Space Management Connection.
        /// Be aware of that it would throw exception when cannot connect to the specified WMI Name Space.
        /// </summary>
        /// <param name="WMINameSpace">valid WMI Name Space</param>
        /// <param name="CreateIfNotExists">if not exists, create connection using <see cref="WMINameSpaceConnection.Connect"/>. Otherwise return null</param>
        /// <returns>valid WMI connection pool otherwise throw exception if create if not exists flag isn't set</returns>
        public WMINameSpaceConnection Get(string WMINameSpace, bool CreateIfNotExists = false)
        {
            // Without CreateIfNotExists a missing namespace returns null instead of connecting or
            // throwing.
            if (!ConnectionDictionary.ContainsKey(WMINameSpace))
            {
                if (CreateIfNotExists)
                {
                    return Connect(WMINameSpace);
                }
                else
                {
                    return null;
                }
            }

            return ConnectionDictionary[WMINameSpace];
        }

        /// <summary>
        /// To Get or create WMI Name Space Management Connection.
        /// Be aware of that it would throw exception when cannot connect to the specified WMI Name Space.
        /// </summary>
        /// <param name="WMINameSpace">valid WMI Name Space</param>
        /// <returns>valid WMI connection pool otherwise create new one using <see cref="WMINameSpaceConnection.Connect"/></returns>
        public WMINameSpaceConnection this[string WMINameSpace]
        {
            get
            {
                // The indexer always creates and connects a missing namespace, so it can throw on
                // connection errors.
                return Get(WMINameSpace, true);
            }
        }

        /// <summary>
        /// This host instance can access cluster WMI namespace.
        /// </summary>
        public bool ClusterEnabled
        {
            get
            {
                // True only if ROOT\MSCluster was already connected. This check never opens a
                // connection.
                return Get("ROOT\\MSCluster") != null;
            }
        }

        /// <summary>
        /// DataMiniMalOSLevel
        /// </summary>
        public bool? IsWin2012OrAbove { get; set; }

        /// <summary>
        /// DataMiniMalOSLevel
        /// </summary>
        public bool? IsWin2016OrAbove { get; set; }

    }
}
