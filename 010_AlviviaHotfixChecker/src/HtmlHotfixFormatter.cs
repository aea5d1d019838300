/*
 * Builds an HTML report as a string. It starts with a fixed head and a title paragraph naming the
 * machine and its OS version, then adds paragraphs for each hotfix source. Each paragraph is built
 * as an element in a throwaway XmlDocument fragment, so link and description text gets XML
 * escaping. Its OuterXml is then appended to a StringBuilder. When the data carries an exception,
 * the body holds only that message.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;


/***************************************************************************
* Creates an HTML formatted hotfix report using MissingHotfixData.
* 
*****************************************************************************/
namespace Alvivia.HotfixChecker
{
    public class HtmlHotfixFormatter : HotfixFormatterBase
    {
        private const string _htmlDocType = @"<!DOCTYPE html>";
        private const string _htmlOpen = @"<html>";
        private const string _htmlClose = @"</html>";
        private const string _htmlHead = @"<head><meta charset=""utf-8""/><TITLE>DRARORO Storage Windows Toolkit Critical Hotfix Report</TITLE></head>";
        private const string _htmlTitle = @"<p>DRARORO Storage Hotfix Report for";
        private const string _htmlBodyOpen = @"<body>";
        private const string _htmlBodyClose = @"</body>";
        private const string _htmlParagraph = @"p";
        private const string _htmlAnchor = @"a";
        private const string _htmlBreak = @"br";
        private const string _htmlHref = @"HREF";
        private const string _microsoft = @"Microsoft";
        private const string _allKnownHotfixesAppliedText = @"All DRARORO Storage recommended critical hotfixes have been applied";
        private const string _missingHotfixesText1 = @"Critical";
        private const string _missingHotfixesText2 = @"hotfixes are missing.";
        
        public HtmlHotfixFormatter(MissingHotfixData missingHotfixData)
            : base(missingHotfixData)
        {            
        }

        public override string FormatHotfixReport()
        {
            XmlDocument xDoc = new XmlDocument();
            XmlDocumentFragment xDocFrag;
            XmlNode pNode;

            StringBuilder sb = new StringBuilder();
            // The title takes its version from Environment.OSVersion and shows only major, minor
            // and build, e.g. 10.0.17763 with no revision.
            Version v = Environment.OSVersion.Version;

            sb.AppendLine(_htmlDocType);
            sb.AppendLine(_htmlOpen);
            sb.AppendLine(_htmlHead);
            sb.AppendLine(_htmlBodyOpen);
            string text = string.Format(@"{0} Windows host {1}, (OS version {2}.{3}.{4})</p>",
                 _htmlTitle, System.Environment.MachineName, v.Major, v.Minor, v.Build);
            sb.AppendLine(text);

            // assuming you run this function after you have already called ReportMissingHotfixes
            // you can now create an html formatted report
            if (this._missingHotfixData.LastException == null)
            {
                foreach (KeyValuePair<string, Dictionary<string, Hotfix>> hotfixSource in this._missingHotfixData.MissingHotfixes)
                {
                    Dictionary<string, Hotfix> missingHotfixes = hotfixSource.Value;
                    // A source with no missing hotfixes gets the all-applied sentence; with
                    // several sources, each adds its own paragraph, so both sentences can appear
                    // in one report.
                    if (missingHotfixes.Count > 0)
                    {
                        xDocFrag = xDoc.CreateDocumentFragment();
                        pNode = xDoc.CreateNode(XmlNodeType.Element, HtmlHotfixFormatter._htmlParagraph, String.Empty);
                        xDocFrag.AppendChild(pNode);
                        // Header paragraph written once per source that has at least one entry.
                        pNode.InnerText = string.Format("{0} {1}", HtmlHotfixFormatter._missingHotfixesText1, HtmlHotfixFormatter._missingHotfixesText2);
                        sb.AppendLine(xDocFrag.OuterXml);

                        foreach (KeyValuePair<string, Hotfix> hotfix in hotfixSource.Value)
                        {
                            Hotfix h = hotfix.Value;
                            // for now we can just construct MsHotfixes the way we did in V2
                            // eventually this class may need to handle other types
                            if (h.GetType() == typeof(MsHotfix))
                            {
                                MsHotfix msHotfix = h as MsHotfix;

                                xDocFrag = xDoc.CreateDocumentFragment();
                                pNode = xDoc.CreateNode(XmlNodeType.Element, HtmlHotfixFormatter._htmlParagraph, String.Empty);
                                xDocFrag.AppendChild(pNode);

                                // create an anchor element
                                XmlNode anchor = xDoc.CreateNode(XmlNodeType.Element, HtmlHotfixFormatter._htmlAnchor, null);
                                pNode.AppendChild(anchor);
                                XmlAttribute href = xDoc.CreateAttribute(HtmlHotfixFormatter._htmlHref);
                                href.Value = msHotfix.Link;
                                anchor.Attributes.Append(href);
                                anchor.InnerText = msHotfix.Link;

                                // create a break element
                                XmlNode brNode = xDoc.CreateNode(XmlNodeType.Element, HtmlHotfixFormatter._htmlBreak, null);
                                pNode.AppendChild(brNode);
                                brNode.InnerText = msHotfix.Description;
                                sb.AppendLine(xDocFrag.OuterXml);
                            }
                        }
                    }
                    else
                    {
                        xDocFrag = xDoc.CreateDocumentFragment();
                        pNode = xDoc.CreateNode(XmlNodeType.Element, HtmlHotfixFormatter._htmlParagraph, String.Empty);
                        xDocFrag.AppendChild(pNode);
                        pNode.InnerText = _allKnownHotfixesAppliedText;
                        sb.AppendLine(xDocFrag.OuterXml);
                    }
                }
            }
            else
            {
                // Only the exception message is shown, not its type or any inner exception.
                xDocFrag = xDoc.CreateDocumentFragment();
                pNode = xDoc.CreateNode(XmlNodeType.Element, HtmlHotfixFormatter._htmlParagraph, String.Empty);
                xDocFrag.AppendChild(pNode);
                pNode.InnerText = this._missingHotfixData.LastException.Message;
                sb.AppendLine(xDocFrag.OuterXml);
            }
            sb.AppendLine(_htmlBodyClose);
            // The closing html tag is appended without a trailing newline.
            sb.Append(_htmlClose);

            return sb.ToString();
        }

        /// <summary>
        /// Maps the source key ms to its display name; any other key gives Unknown.
        /// </summary>
        private string GetHotfixSource(string key)
        {
            string retVal = "Unknown";
            switch (key)
            {
                case "ms":
                    retVal = _microsoft;
                    break;
                default:
                    break;
            }

            return retVal;
        }
    }
}
