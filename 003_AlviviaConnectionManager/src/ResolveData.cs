/*
 * Holds the result of a Bonjour service resolve: interface index, full service name, host name,
 * port, the TXT record entries as ServiceProperty pairs and a list of IP addresses. The address
 * list starts empty and is filled by callers through IpAddressList after construction. Serialize
 * turns the whole object into a standalone XmlDocument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Xml;

using Alvivia.Common.Logging;

namespace Alvivia.ConnectionManager
{
    public class ResolveData
    {
        private uint _interfaceIndex;
        private string _fullName;
        private string _hostName;
        /// <summary>
        /// Public field, so callers can change the port after construction; Port only reads it.
        /// </summary>
        public int _port;
        private List<ServiceProperty> _properties = new List<ServiceProperty>();
        private List<IPAddress> _ipAddressList;

        public uint InterfaceIndex
        {
            get { return _interfaceIndex; }
        }
        public string FullName
        {
            get { return _fullName; }
        }
        public string HostName
        {
            // Resolved DNS host names can end with the root dot; for example "nas.local." reads
            // back as "nas.local". TrimEnd removes every trailing dot, not just one.
            get
            {
                // Remove '.' from the end of the host name
                return _hostName.TrimEnd('.');
            }
        }
        public int Port
        {
            get { return _port; }
        }
        public List<ServiceProperty> Properties
        {
            get { return _properties; }
        }

        public override string ToString()
        {
            return FullName;
        }
        /// <summary>
        /// Returns the live list rather than a copy, so addresses added by callers show up here and
        /// in Serialize.
        /// </summary>
        public List<IPAddress> IpAddressList
        {
            get { return _ipAddressList; }
        }

        public ResolveData(uint interfaceIndex, string fullName, string hostName, int port, Bonjour.TXTRecord txtRecord)
        {
            _interfaceIndex = interfaceIndex;
            _fullName = fullName;
            _hostName = hostName;
            _port = port;

            if (null != txtRecord)
            {
                uint count = txtRecord.GetCount();
                if (0 < count)
                {
                    // The field initializer already made an empty list, and it is kept when the
                    // record has no entries, so Properties is not null after construction.
                    _properties = new List<ServiceProperty>();
                    for (uint i = 0; i < count; i++)
                    {
                        string key = txtRecord.GetKeyAtIndex(i);
                        object val = txtRecord.GetValueForKey(key);

                        ServiceProperty property = new ServiceProperty();
                        property.Key = key;
                        property.Value = val;
                        Properties.Add(property);
                    }
                }
            }
            _ipAddressList = new List<IPAddress>();
        }

        /// <summary>
        /// Builds a new document with a ResolveData root whose children follow a fixed order. The
        /// host name is written as stored, including any trailing dot that HostName would strip.
        /// </summary>
        public XmlDocument Serialize()
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlElement element = xmlDoc.CreateElement("ResolveData");
            xmlDoc.AppendChild(element);

            XmlElement element2 = xmlDoc.CreateElement("InterfaceElement");
            element2.InnerText = _interfaceIndex.ToString();
            element.AppendChild(element2);

            element2 = xmlDoc.CreateElement("FullName");
            element2.InnerText = _fullName;
            element.AppendChild(element2);

            element2 = xmlDoc.CreateElement("HostName");
            element2.InnerText = _hostName;
            element.AppendChild(element2);

            element2 = xmlDoc.CreateElement("Port");
            element2.InnerText = _port.ToString();
            element.AppendChild(element2);

            XmlElement elementProps = xmlDoc.CreateElement("Properties");
            if (_properties != null)
            {
                foreach (ServiceProperty prop in _properties)
                {
                    // Key and Value are written as alternating siblings directly under Properties,
                    // with no wrapper per pair, so a reader must match them by position.
                    element2 = xmlDoc.CreateElement("Key");
                    element2.InnerText = prop.Key;
                    elementProps.AppendChild(element2);

                    element2 = xmlDoc.CreateElement("Value");
                    // String values are written as they are; any other type is written through its
                    // ToString text.
                    if (prop.Value.GetType() == typeof(string))
                        element2.InnerText = (string)prop.Value;
                    else
                        element2.InnerText = prop.Value.ToString();
                    elementProps.AppendChild(element2);
                }
            }
            element.AppendChild(elementProps);

            XmlElement elementIpAddrs = xmlDoc.CreateElement("IpAddresses");
            // One IpAddress element per address in standard text form; an empty list still writes
            // an empty IpAddresses element.
            foreach (IPAddress ipAddr in _ipAddressList)
            {
                element2 = xmlDoc.CreateElement("IpAddress");
                element2.InnerText = ipAddr.ToString();
                elementIpAddrs.AppendChild(element2);
            }
            element.AppendChild(elementIpAddrs);

            return xmlDoc;
        }
    }
}
