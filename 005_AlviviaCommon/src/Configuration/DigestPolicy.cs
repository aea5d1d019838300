/*
 * Holds a named pair of header and data digest switches and converts it to and from a DigestPolicy
 * XML element whose Name, HeaderDigests and DataDigests attributes carry the values. Deserialze
 * reads a node's attributes through an XPathNavigator and yields a policy only when every digest
 * attribute present parses as a Boolean; Serialize writes all three attributes back, using
 * Boolean.ToString so the output parses again.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml.XPath;
using Alvivia.Common.Logging;
using Alvivia.Common.Helpers;
using Microsoft.Win32;

namespace Alvivia.Common.Configuration
{
    public class DigestPolicy
    {
        public bool EnableHeaderDigests { get; set; }
        public bool EnableDataDigests { get; set; }
        public string Name { get; set; }

        public DigestPolicy()
        {
            Name = string.Empty;
            EnableHeaderDigests = false;
            EnableDataDigests = false;
        }

        public DigestPolicy(string name, bool enableHeaderDigests, bool enableDataDigests)
        {
            Name = name;
            EnableHeaderDigests = enableHeaderDigests;
            EnableDataDigests = enableDataDigests;
        }

        /// <summary>
        /// Leaves the navigator positioned on an attribute rather than on the node. Name is
        /// returned even when the policy comes back null, e.g. Name="Fast" with HeaderDigests=""
        /// gives name "Fast" and a null policy.
        /// </summary>
        internal static void Deserialze(XPathNavigator digestPolicyNav, out string name, out DigestPolicy digestPolicy)
        {
            digestPolicy = null;
            bool dataDigests = false, headerDigests = false, status = true;
            name = null;

            if (digestPolicyNav.HasAttributes)
            {
                if (digestPolicyNav.MoveToFirstAttribute())
                {
                    // Only a first attribute called Name, in any letter case, is accepted; if Name
                    // comes later, the out values stay null, and an empty Name gives an empty name
                    // with a null policy.
                    if (string.Compare(digestPolicyNav.Name, "Name", true) == 0)
                    {
                        name = digestPolicyNav.Value;
                        if (!string.IsNullOrEmpty(name)) 
                        {
                            // check HeaderDigests and DataDigests
                            while (digestPolicyNav.MoveToNextAttribute())
                            {
                                // Digest attribute names match case-sensitively and unknown
                                // attributes are skipped; a missing digest attribute leaves its
                                // flag false, so Name="A" DataDigests="True" gives header false
                                // and data true.
                                switch (digestPolicyNav.Name)
                                {
                                    case "HeaderDigests":
                                        string dataString = digestPolicyNav.Value;
                                        if (!string.IsNullOrEmpty(dataString))
                                        {
                                            // Boolean.TryParse accepts true or false in any letter
                                            // case; anything else, such as "1", clears status.
                                            if (!Boolean.TryParse(dataString, out headerDigests)) status = false;
                                        }
                                        else 
                                        { 
                                            status = false;
                                        }

                                        break;

                                    case "DataDigests":
                                        string dataDigestString = digestPolicyNav.Value;
                                        if (!string.IsNullOrEmpty(dataDigestString))
                                        {
                                            if (!Boolean.TryParse(dataDigestString, out dataDigests)) status = false;
                                        }
                                        else
                                        {
                                            status = false;
                                        }

                                        break;

                                    default:
                                        break;
                                }
                            }

                            if (status)
                               digestPolicy = new DigestPolicy(name, headerDigests, dataDigests);
                        }
                    }   
                }
            }
        }

        internal void Serialize(System.Xml.XmlDocument doc, System.Xml.XPath.XPathNavigator digestPolicyNav)
        {
            XmlElement digestPolicyElem = doc.CreateElement("DigestPolicy");
            XPathNavigator outNav = digestPolicyElem.CreateNavigator();
            outNav.CreateAttribute(null, "Name", null, this.Name);
            // Boolean.ToString writes "True" or "False", which Deserialze reads back.
            outNav.CreateAttribute(null, "HeaderDigests", null, this.EnableHeaderDigests.ToString());
            outNav.CreateAttribute(null, "DataDigests", null, this.EnableDataDigests.ToString());

            digestPolicyNav.AppendChild(outNav);
        }
    }
} // namespace
