/*
 * Abstract base for hotfix checkers. The constructor resolves the host OS version and the hotfix
 * XML path, then reads the attributes of /root/hotfixes into a metadata dictionary. Any exception
 * is stored instead of thrown. Subclasses implement CheckHotfixes and pass text through
 * SetMissingHotfixResultsText into four builders. GetMissingHotfixResultsText reads those builders
 * back, or returns an error message when an exception is stored. The version and timestamp getters
 * reread the file on every call.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.XPath;

/************************************************************************************************
* This is the base HotfixChecker Class. It defines constants and contains static helper methods.
*************************************************************************************************/
namespace Alvivia.HotfixChecker
{
    public abstract class HotfixChecker : IHotfixChecker
    {
        private const string _kernelDll = "kernel32.dll";
        private const string _hotfixFile = "Hotfix.xml";
        private const string msXpathQuery = "hotfixs/ms/*";

        /// <summary>
        /// Attribute name to value pairs from the /root/hotfixes element, replaced by a new
        /// dictionary each time the file is reread.
        /// </summary>
        protected Dictionary<string, string> _hotfixXmlFileMetadata;

        /// <summary>
        /// Last failure from reading the XML file; while it is set, SetMissingHotfixResultsText
        /// records nothing and GetMissingHotfixResultsText returns an error message instead of
        /// results.
        /// </summary>
        protected Exception _exception;
        protected Version _osVersion;

        /// <summary>
        /// Takes the OS version from the four file version parts of kernel32.dll in the system
        /// directory, e.g. parts 10, 0, 17763, 1 give 10.0.17763.1; when the file does not exist it
        /// returns false with a 0.0 version.
        /// </summary>
        public static bool GetWindowsOSVersionHelper(out Version osVersion)
        {
            bool retVal = false;
            osVersion = new Version();
            // Get host OS version
            string kerneldllPath = Path.Combine(Environment.SystemDirectory, HotfixChecker._kernelDll);
            if (File.Exists(kerneldllPath))
            {
                FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(kerneldllPath);
                osVersion = new Version(versionInfo.FileMajorPart, versionInfo.FileMinorPart, versionInfo.FileBuildPart, versionInfo.FilePrivatePart);
                retVal = true;
            }

            return retVal;
        }

        protected StringBuilder _missingHotfixesSummaryText = new StringBuilder();
        protected StringBuilder _missingHotfixesDetailText = new StringBuilder();
        protected StringBuilder _missingHotfixesInstallerText = new StringBuilder();
        protected StringBuilder _missingHotfixesXmlText = new StringBuilder();
        protected string _hotfixXmlFullFilePath = string.Empty;

        public HotfixChecker(string hotfixXmlFileFullPath)
        {
            // Falls back to Environment.OSVersion only when kernel32.dll is not found.
            if (!GetWindowsOSVersionHelper(out this._osVersion))
            {
                this._osVersion = Environment.OSVersion.Version;
            }
            this._exception = null;
            // The path must be resolved first, because GetHotfixXmlFileMetadata reads from
            // _hotfixXmlFullFilePath.
            this._hotfixXmlFullFilePath = this.GetHotfixXmlFileFullPath(hotfixXmlFileFullPath);
            // A missing or malformed file does not make construction fail; the exception is kept
            // for GetLastException and for the result text.
            try
            {
                this.GetHotfixXmlFileMetadata();
            }
            catch(Exception ex)
            {
                this._exception = ex;
            }
        }

        public abstract bool CheckHotfixes(out Dictionary<string, Hotfix> missingHotfixes);

        public string GetHotfixXmlFileName()
        {
            return this._hotfixXmlFullFilePath;
        }

        /// <summary>
        /// Replaces all four builders rather than clearing them, then forces a full garbage
        /// collection.
        /// </summary>
        public void ResetResultsText()
        {
            this._missingHotfixesSummaryText = new StringBuilder();
            this._missingHotfixesDetailText = new StringBuilder();
            this._missingHotfixesInstallerText = new StringBuilder();
            this._missingHotfixesXmlText = new StringBuilder();
            GC.Collect();
        }

        /// <summary>
        /// Uses the path exactly as given, with no fallback to the default file as in the
        /// constructor; clearing the old exception first means a successful reread leaves none
        /// stored.
        /// </summary>
        public void ChangeHotfixXmlFile(string hotfixFileFullPath)
        {
            try
            {
                this._hotfixXmlFullFilePath = hotfixFileFullPath;
                this._exception = null;
                this.GetHotfixXmlFileMetadata();
            }
            catch (Exception ex)
            {
                this._exception = ex;
            }
        }

        /// <summary>
        /// Returns the summary and hands out detail, installer and XML text through out parameters;
        /// when an exception is stored all three outs stay empty and only the returned message is
        /// set.
        /// </summary>
        public string GetMissingHotfixResultsText(out string details, out string installerText, out string xmlDocText)
        {
            details = string.Empty;
            installerText = string.Empty;
            xmlDocText = string.Empty;
            string text = string.Empty;
            if (this._exception == null)
            {
                details = this._missingHotfixesDetailText.ToString();
                installerText = this._missingHotfixesInstallerText.ToString();
                xmlDocText = this._missingHotfixesXmlText.ToString();
                text = this._missingHotfixesSummaryText.ToString();
            }
            else
            {
                // Exact type comparison, so a type derived from XmlException gets the generic
                // message instead.
                if (this._exception.GetType() == typeof(XmlException))
                {
                    // for now we just try to handle XmlException here
                    text = string.Format("{0} caught reading the {1} file. Replace file with an uncorrupted copy or Contact Tarsio Support to resolve: {2}",
                        this._exception.GetType().ToString(), HotfixChecker._hotfixFile, this._exception.Message);
                }
                else
                {
                    text = string.Format("{0} caught: {1}", this._exception.GetType().ToString(), this._exception.Message);
                }
            }

            return text;
        }

        /// <summary>
        /// Rereads the file, so here a read failure propagates to the caller and is not stored; a
        /// missing version attribute gives -1, but a present non-integer value gives 0 because
        /// int.TryParse zeroes its out value on failure.
        /// </summary>
        public int GetHotfixXmlFileVersion()
        {
            this.GetHotfixXmlFileMetadata();
            int version = -1;
            string strVersion = string.Empty;

            if (this._hotfixXmlFileMetadata.TryGetValue("version", out strVersion))
            {
                int.TryParse(strVersion, out version);
            }

            return version;
        }

        /// <summary>
        /// Rereads the file as well; a missing or unparseable timestamp gives DateTime.MinValue.
        /// </summary>
        public DateTime GetHotfixXmlFileTimestamp()
        {
            this.GetHotfixXmlFileMetadata();
            DateTime dTimestamp = DateTime.MinValue;
            string strTimestamp = string.Empty;

            if (this._hotfixXmlFileMetadata.TryGetValue("timestamp", out strTimestamp))
            {
                DateTime.TryParse(strTimestamp, out dTimestamp);
            }

            return dTimestamp;
        }

        public Exception GetLastException()
        {
            return this._exception;
        }

        /// <summary>
        /// Reads the file twice, once for each value.
        /// </summary>
        public void GetHotfixXmlFileMetadata(out int version, out DateTime timestamp)
        {
            version = this.GetHotfixXmlFileVersion();
            timestamp = this.GetHotfixXmlFileTimestamp();
        }

        /// <summary>
        /// Appends one block per call: heading, installer and XML text always get a line even when
        /// empty, while an empty summary or detail is skipped; nothing is appended while an
        /// exception is stored.
        /// </summary>
        protected void SetMissingHotfixResultsText(string heading, string summary, string details, string installerText, string xmlDocText)
        {
            if (this._exception == null)
            {                
                this._missingHotfixesSummaryText.AppendLine(heading);
                if (!string.IsNullOrEmpty(summary))
                {
                    this._missingHotfixesSummaryText.AppendLine(summary);
                }
                if (!string.IsNullOrEmpty(details))
                {
                    this._missingHotfixesDetailText.AppendLine(details);
                }
                this._missingHotfixesInstallerText.AppendLine(installerText);
                this._missingHotfixesXmlText.AppendLine(xmlDocText);
            }
        }

        /// <summary>
        /// Extracts all attribute values in the root/hotfixes element of the master hotfix xml file.
        /// As such the root/hotfixes element is assumed to have minimum required attribute values
        /// of version, timestamp and minosversion
        /// </summary>
        private void GetHotfixXmlFileMetadata()
        {
            // A new dictionary is created before parsing, so a failed read leaves it empty rather
            // than holding the previous file's values.
            this._hotfixXmlFileMetadata = new Dictionary<string, string>();

            XPathDocument doc = new XPathDocument(this._hotfixXmlFullFilePath);
            XPathNavigator nav = doc.CreateNavigator();
            // Only the first matching element is read.
            XPathNodeIterator nodeIterator = nav.Select("/root/hotfixes");
            // there should only ever be a single hotfixes element
            nodeIterator.MoveNext();

            if (nodeIterator.Current.HasAttributes)
            {
                // hold on to a temporary copy since we don't know what will happen when we move focus
                // within the attributes of the element
                XPathNavigator element = nodeIterator.Current;
                // The first attribute is added directly; each later one is added only if its name
                // is not yet a key, so the first occurrence of a name is kept.
                if (element.MoveToFirstAttribute())
                {
                    this._hotfixXmlFileMetadata.Add(element.Name, element.Value);
                    while (element.MoveToNextAttribute())
                    {
                        string s;
                        if (!this._hotfixXmlFileMetadata.TryGetValue(element.Name, out s))
                        {
                            this._hotfixXmlFileMetadata.Add(element.Name, element.Value);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A null or empty argument gives Hotfix.xml in the current working directory; any other
        /// value is returned unchanged, without checking that the file exists.
        /// </summary>
        private string GetHotfixXmlFileFullPath(string hotfixXmlFileFullPath)
        {
            string retVal = String.Empty;
            // default to Hotfix.xml in the current directory
            retVal = Path.Combine(Directory.GetCurrentDirectory(), HotfixChecker._hotfixFile);

            if (!String.IsNullOrEmpty(hotfixXmlFileFullPath))
            {
                retVal = hotfixXmlFileFullPath;
            }

            return retVal;
        }
    }
}
