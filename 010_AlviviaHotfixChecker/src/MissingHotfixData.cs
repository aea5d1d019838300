/*
 * Carries one run's results between ProcessHotfixInput and the formatter. It holds the hotfix XML
 * path and root attributes, plus per-source dictionaries keyed by checker type name for the
 * summary, details, installer text, XML text and missing hotfixes. It also keeps unsupported
 * source names, the HTML report and the last exception. The Version, TimeStamp and MinOsVersion
 * getters parse the metadata again on each read. Which fields exist depends on the constructor
 * used.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alvivia.HotfixChecker
{
    /// <summary>
    /// This class holds references to information we'd like to pass back from HotfixChecker
    /// </summary>
    public class MissingHotfixData
    {
        private const string _versionString = "version";
        private const string _timestampString = "timestamp";
        private const string _minOsVersionString = "minosversion";

        private string _hotfixXmlFilePath;

        /// <summary>
        /// Raw attribute values from /root/hotfixes, held as the caller's dictionary instance.
        /// </summary>
        private Dictionary<string, string> _xmlFileMetaData;
        private Dictionary<string, string> _details;
        private Dictionary<string, string> _summary;
        private Dictionary<string, string> _installer;
        private Dictionary<string, string> _xmlText;
        // If we end up with more than one report format we should really use a Dictionary<HotfixReportFormat, string>
        private string _htmlHotfixReport;
        private Dictionary<string, Dictionary<string, Hotfix>> _missingHotfixes;
        private List<string> _unsupportedSources;

        private Exception _lastException;

        public string HoftixXmlFilePath
        {
            get { return this._hotfixXmlFilePath; }
        }

        public Dictionary<string, string> FileMetaData
        {
            get { return this._xmlFileMetaData; }
        }

        /// <summary>
        /// A missing minosversion gives 0.0.0, but a present unparseable value gives null, because
        /// Version.TryParse sets its out value to null on failure.
        /// </summary>
        public Version MinOsVersion
        {
            get
            {
                Version version = new Version(0, 0, 0);
                string strVersion;
                if (this._xmlFileMetaData.TryGetValue(_minOsVersionString, out strVersion))
                {
                    System.Version.TryParse(strVersion, out version);
                }
                return version;
            }
        }

        /// <summary>
        /// A missing key gives -1; a present non-integer value gives 0, since int.TryParse zeroes
        /// its out value on failure.
        /// </summary>
        public int Version
        {
            get
            {
                int version = -1;
                if (this._xmlFileMetaData.Keys.Contains(_versionString))
                {
                    string strVersion = this._xmlFileMetaData[_versionString];
                    int.TryParse(strVersion, out version);
                }

                return version;
            }
        }

        /// <summary>
        /// Parsed with the current culture, so the same text can read differently on hosts with
        /// different regional settings; a missing or unparseable value gives DateTime.MinValue.
        /// </summary>
        public DateTime TimeStamp
        {
            get
            { 
                DateTime timestamp = DateTime.MinValue;
                if (this._xmlFileMetaData.Keys.Contains(_timestampString))
                {
                    string strTimestamp = this._xmlFileMetaData[_timestampString];
                    DateTime.TryParse(strTimestamp, out timestamp);
                }

                return timestamp;
            }
        }

        /// <summary>
        /// Like Summary, Installer and XmlText, keyed by checker type name such as ms;
        /// ReportMissingHotfixes adds an entry to all four under the same key for each successful
        /// checker.
        /// </summary>
        public Dictionary<string, string> Details
        {
            get { return this._details; }
        }

        public Dictionary<string, string> Summary
        {
            get { return this._summary; }
        }

        public Dictionary<string, string> Installer
        {
            get { return this._installer; }
        }

        public Dictionary<string, string> XmlText
        {
            get { return this._xmlText; }
        }

        /// <summary>
        /// Settable because ProcessHotfixInput overwrites it each time the report is rebuilt.
        /// </summary>
        public string HtmlHotfixReport
        {
            get { return this._htmlHotfixReport; }
            set { this._htmlHotfixReport = value; }
        }

        /// <summary>
        /// The outer key is the checker type name; the inner dictionary holds that checker's
        /// missing hotfixes exactly as CheckHotfixes returned them.
        /// </summary>
        public Dictionary<string, Dictionary<string, Hotfix>> MissingHotfixes
        {
            get { return this._missingHotfixes; }
        }

        /// <summary>
        /// Names of child elements of /root/hotfixes that match no HotfixCheckerType name, filled
        /// after a successful report run.
        /// </summary>
        public List<string> UnsupportedHotfixSources
        {
            get { return this._unsupportedSources; }
        }

        /// <summary>
        /// Settable so a checker failure can be recorded on data built with the first constructor.
        /// </summary>
        public Exception LastException
        {
            get { return this._lastException;  }
            set { this._lastException = value; }
        }

        /// <summary>
        /// Only this constructor creates the collections; the other two leave them null.
        /// </summary>
        public MissingHotfixData(string hotfixXmlFilePath, Dictionary<string, string> metaData)
        {
            this._hotfixXmlFilePath = hotfixXmlFilePath;
            this._xmlFileMetaData = metaData;
            this._details = new Dictionary<string, string>();
            this._summary = new Dictionary<string, string>();
            this._installer = new Dictionary<string, string>();
            this._xmlText = new Dictionary<string, string>();
            this._missingHotfixes = new Dictionary<string, Dictionary<string, Hotfix>>();
            this._unsupportedSources = new List<string>();
        }

        /// <summary>
        /// Used when processing failed; every collection stays null, so their getters return
        /// null, and the metadata is empty, so its values read as absent.
        /// </summary>
        public MissingHotfixData(Exception exception)
        {
            this._lastException = exception;
            this._xmlFileMetaData = new Dictionary<string, string>();
        }

        /// <summary>
        /// Every field stays null here, including the metadata, so reading Version, TimeStamp or
        /// MinOsVersion throws a NullReferenceException.
        /// </summary>
        public MissingHotfixData()
        {
        }
    }
}
