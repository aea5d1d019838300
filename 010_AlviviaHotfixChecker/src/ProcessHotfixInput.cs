/*
 * Drives a whole hotfix check against the hotfix XML and returns the results in a
 * MissingHotfixData. The constructor checks, in order: a readable kernel32.dll version, a server
 * or domain controller product type, a file that can be found, the root attributes, a host version
 * at least minosversion, and no pending reboot. A constructor failure is caught and stored as
 * exception-only data with an HTML error report. ReportMissingHotfixes then runs a checker for
 * each supported type found under /root/hotfixes and collects its texts. It finally builds the
 * HTML report and lists any unsupported source elements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.XPath;
using System.IO;
using System.Management;

/***********************************************************************************************
* This class actually uses the HotfixChecker to check for missing hotfixes and returns a
* MissingHotfixData object. It is expected that the provides the Hotfix.xml file to check.
*
* Typical usage is within an end user app, which will various information back from the
* member functions provided. All errors should be handled here to shelter the end user app
* from exceptions. All exception information will be returned via the MissingHotfixData Class.
************************************************************************************************/
namespace Alvivia.HotfixChecker
{
    public class ProcessHotfixInput
    {
        private const string _defaultHotfixXmlFileName = "hotfix.xml";
        private const string _rebootPendingString = @"Host has a 'Reboot Pending': Tarsio hotfix checker cannot report missing hotfixes until after a reboot";
        private const string _notServerOsString = @" Host is not a Windows Server OS: Tarsio hotfix checker can only report missing hotfixes on a Windows Server OS.";
        private const string _minOsVersionNotMet = @"Minimum Windows OS version not met.";
        private const string _unableToGetOsVersion = @"Unable to determin Windows OS version.";
        private const string _invalidXml = @"Invalid Xml";
        private const string _ProcessHotfixInputCtor = @"ProcessHotfixInput";
        private const string _hotfixesXmlNode = @"Hotfixes";

        /// <summary>
        /// Parsed hotfix XML used later by ReportMissingHotfixes and CheckForUnsupportedTypes;
        /// stays null when the constructor fails before loading the file.
        /// </summary>
        private XPathDocument _docNav;
        /// <summary>
        /// Set on every constructor path, either with its result collections or, after a failure,
        /// holding only the exception.
        /// </summary>
        private MissingHotfixData _missingHotfixData;

        /// <summary>
        /// After a failed constructor the metadata is empty, so this gives 0.0.0; an unparseable
        /// value gives null, since Version.TryParse nulls its out value.
        /// </summary>
        public Version MinOsVersion
        {
            get
            {
                Version version = new Version(0, 0, 0);
                string strVersion;
                if (this._missingHotfixData.FileMetaData.TryGetValue("minosversion", out strVersion))
                {
                    System.Version.TryParse(strVersion, out version);
                }
                return version;
            }
        }

        /// <summary>
        /// -1 after a failed constructor, because the metadata is then empty.
        /// </summary>
        public int Version
        {
            get { return this._missingHotfixData.Version; }
        }

        public DateTime Timestamp
        {
            get { return this._missingHotfixData.TimeStamp; }
        }

        public System.Collections.Generic.Dictionary<string, string> FileMetaData
        {
            get { return this._missingHotfixData.FileMetaData; }
        }

        public string HotfixFileName
        {
            get { return this._missingHotfixData.HoftixXmlFilePath; }
        }

        public Exception LastException
        {
            get { return this._missingHotfixData.LastException; }
        }

        /// <summary>
        /// Every failure here, including the exceptions thrown on purpose below, ends in the catch,
        /// so callers learn of problems through LastException.
        /// </summary>
        public ProcessHotfixInput(string hotfixXmlFileName)
        {
            try
            {
                Version os;
                // Only the kernel32.dll version is used for the minimum check; unlike
                // HotfixChecker's constructor there is no fallback to Environment.OSVersion.
                if (!HotfixChecker.GetWindowsOSVersionHelper(out os))
                {
                    throw new ProcessingHotfixException(_unableToGetOsVersion);
                }

                // The server check comes before the file is located, so on a workstation a missing
                // or malformed file is never reported.
                if (!IsWindowsServer())
                {
                    throw new ProcessingHotfixException(string.Format("{0}: {1}.", ProcessHotfixInput._ProcessHotfixInputCtor, 
                        ProcessHotfixInput._notServerOsString));
                }

                string hotfixXmlFullFilePath;
                bool success = GetFullyQualifiedFileName(hotfixXmlFileName, out hotfixXmlFullFilePath);
                if (success)
                {
                    // Loading throws XmlException for a malformed file, which the catch rewraps
                    // with the Invalid Xml text.
                    this._docNav = new XPathDocument(hotfixXmlFullFilePath);
                    XPathNavigator nav = this._docNav.CreateNavigator();
                    Dictionary<string, string> metaData;
                    // The returned flag is ignored; only the out dictionary is used.
                    this.GetXmlFileMetaData(out metaData);
                    this._missingHotfixData = new MissingHotfixData(hotfixXmlFullFilePath, metaData);
                    // Versions compare field by field, e.g. host 6.3.9600.0 is below minimum
                    // 10.0.0 because major 6 < 10; a missing minosversion gives 0.0.0, which any
                    // four-part host version meets.
                    if (os < this._missingHotfixData.MinOsVersion)
                    {
                        throw new ProcessingHotfixException(string.Format("{0}: {1} Host OS: {2}, min OS version is: {3}",
                            ProcessHotfixInput._ProcessHotfixInputCtor, ProcessHotfixInput._minOsVersionNotMet, os.ToString(), 
                            this._missingHotfixData.MinOsVersion.ToString()));
                    }

                    // Runs last, after the data object exists, yet a pending reboot still leads
                    // the catch to replace that object with exception-only data.
                    if (this.IsRebootPending())
                    {
                        throw new ProcessingHotfixException(string.Format("{0}: {1}", ProcessHotfixInput._ProcessHotfixInputCtor, 
                            ProcessHotfixInput._rebootPendingString));
                    }
                }
                else
                {
                    throw new ProcessingHotfixException(string.Format("{0}: File not found: {1}",
                        ProcessHotfixInput._ProcessHotfixInputCtor, hotfixXmlFullFilePath));
                }
            }
            catch (Exception ex)
            {
                // Exact type match on XmlException: it is wrapped with the original kept as the
                // inner exception, and any other exception is stored unchanged; either way the new
                // data discards the metadata, so FileMetaData is empty and MissingHotfixes is
                // null.
                if (ex.GetType() == typeof(System.Xml.XmlException))
                {
                    string message = string.Format("{0}, {1}, {2}", ProcessHotfixInput._ProcessHotfixInputCtor, 
                        ProcessHotfixInput._invalidXml, ex.Message);
                    this._missingHotfixData = new MissingHotfixData(new ProcessingHotfixException(message, ex));
                } 
                else
                {
                    this._missingHotfixData = new MissingHotfixData(ex);
                }
                // Builds the error-only report now, because ReportMissingHotfixes returns early
                // for this data without building one.
                this.BuildHtmlHotfixReport();
            }
        }

        public MissingHotfixData GetMissingHotfixData()
        {
            return this._missingHotfixData;
        }

        /// <summary>
        /// After a failed constructor the data's MissingHotfixes is null, and the data is returned
        /// as it is, with the constructor's failure and its error report.
        /// </summary>
        public MissingHotfixData ReportMissingHotfixes()
        {
            // A null MissingHotfixes marks the exception-only data left by a failed constructor.
            if (this._missingHotfixData.MissingHotfixes == null)
            {
                return this._missingHotfixData;
            }

            try
            {
                // loop over each supported type of hotfix
                // select from the XPath doc nodes that are of the type we are checking        
                // call the factory to create the specific object to do the checking
                XPathNavigator nav = this._docNav.CreateNavigator();
                // Walks every HotfixCheckerType value; only ms has a case, and other values fall
                // through to default and do nothing.
                foreach (var typeValue in Enum.GetValues(typeof(HotfixCheckerType)))
                {
                    switch((HotfixCheckerType)typeValue)
                    {
                        case HotfixCheckerType.ms:
                            // For ms the query is /root/hotfixes/ms; if several such elements
                            // exist, only the first, reached by MoveNext, goes to the checker.
                            string query = string.Format("/root/hotfixes/{0}", ((HotfixCheckerType)typeValue).ToString());
                            XPathNodeIterator iter = nav.Select(query);
                            if (iter != null && iter.Count > 0)
                            {
                                iter.MoveNext();
                                IHotfixChecker checker = HotfixCheckerFactory.CreateHotfixChecker((HotfixCheckerType)typeValue, 
                                   this._missingHotfixData.HoftixXmlFilePath, iter);
                                Dictionary<string, Hotfix> missingHotfixes;
                                // A second call on the same object adds the same type keys again;
                                // Dictionary.Add then throws ArgumentException, which the catch
                                // records as LastException.
                                bool success = checker.CheckHotfixes(out missingHotfixes);
                                if (success)
                                {
                                    this._missingHotfixData.MissingHotfixes.Add(((HotfixCheckerType)typeValue).ToString(), missingHotfixes);
                                    // At some point we may not want to handle these different types of hotfixes this way
                                    string summary = checker.GetMissingHotfixResultsText(out string details, out string installerText, out string xmlDocText);
                                    this._missingHotfixData.Summary.Add(((HotfixCheckerType)typeValue).ToString(), summary);
                                    this._missingHotfixData.Details.Add(((HotfixCheckerType)typeValue).ToString(), details);
                                    this._missingHotfixData.Installer.Add(((HotfixCheckerType)typeValue).ToString(), installerText);
                                    this._missingHotfixData.XmlText.Add(((HotfixCheckerType)typeValue).ToString(), xmlDocText);
                                }
                                else
                                {
                                    // A failed check that reports no exception leaves nothing
                                    // recorded for that type.
                                    Exception ex = checker.GetLastException();
                                    if (ex != null)
                                    {
                                        this._missingHotfixData.LastException = ex;
                                    }
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
                // Built after all checkers so the report covers every source;
                // CheckForUnsupportedTypes runs afterwards, and the HTML never lists unsupported
                // sources.
                this.BuildHtmlHotfixReport();
                this.CheckForUnsupportedTypes();
            }
            catch (Exception ex)
            {
                // Results already added for earlier types stay in place, but the rebuilt report
                // shows only this exception's message.
                this._missingHotfixData.LastException = ex;
                this.BuildHtmlHotfixReport();
            }

            return this._missingHotfixData;
        }

        /// <summary>
        /// The formatter reads _missingHotfixData as it is now, and its output replaces any earlier
        /// report.
        /// </summary>
        private void BuildHtmlHotfixReport()
        {
            // use an HtmlHotfixFormatter to format the report
            IHotfixReportFormatter htmlFormatter = HotfixFormatterBase.CreateHotfixFormatter(this._missingHotfixData, HotfixFormatterBase.HotfixFormatterType.html);
            if (htmlFormatter != null)
            {
                this._missingHotfixData.HtmlHotfixReport = htmlFormatter.FormatHotfixReport();
            }
        }

        private void CheckForUnsupportedTypes()
        {
            // Names are matched against the enum names by case-sensitive equality, e.g. an element
            // named ms is supported but MS is listed as unsupported.
            string[] supportedTypes = Enum.GetNames(typeof(HotfixCheckerType));
            XPathNavigator nav = this._docNav.CreateNavigator();
            XPathNodeIterator iter = nav.Select(@"/root/hotfixes");
            iter.MoveNext();
            // The first element child is tested here, then the loop moves through its element
            // siblings one by one.
            iter.Current.MoveToChild(XPathNodeType.Element);

            if (!supportedTypes.Contains(iter.Current.Name))
            {
                this._missingHotfixData.UnsupportedHotfixSources.Add(iter.Current.Name);
            }

            while (iter.Current.MoveToNext(XPathNodeType.Element))
            {
                if (!supportedTypes.Contains(iter.Current.Name))
                {
                    this._missingHotfixData.UnsupportedHotfixSources.Add(iter.Current.Name);
                }
            }
        }

        /// <summary>
        /// Checks order of operations to determine path to hotfix xml file to process.
        /// 1. if hotfixXmlFileName contains a directory separator character, assumes a fully qualified
        ///  file path name is provided and checks that the file exists.
        /// 2. Checks current working directory location for the hotfix xml file (hotfix.xml by default)
        /// 3. Checks the application base directory for the hotfix xml file.
        /// </summary>
        private bool GetFullyQualifiedFileName(string hotfixXmlFileName, out string hotfixXmlFullFilePath)
        {
            bool retVal = false;
            hotfixXmlFullFilePath = string.Empty;
            // A null or empty name falls back to hotfix.xml.
            if (string.IsNullOrEmpty(hotfixXmlFileName))
            {
                hotfixXmlFileName = ProcessHotfixInput._defaultHotfixXmlFileName;
            }

            // Only Path.DirectorySeparatorChar counts, so on Windows a name containing just
            // forward slashes is treated as a bare name and combined with each directory in turn.
            if (!hotfixXmlFileName.Contains(Path.DirectorySeparatorChar))
            {
                string currentDirFilePath = Path.Combine(Directory.GetCurrentDirectory(), hotfixXmlFileName);
                if (File.Exists(currentDirFilePath))
                {
                    hotfixXmlFullFilePath = currentDirFilePath;
                    retVal = true;
                }
                else
                {
                    // assumes path to DLL library
                    string dllDir = AppDomain.CurrentDomain.BaseDirectory;
                    currentDirFilePath = Path.Combine(dllDir, hotfixXmlFileName);
                    if (File.Exists(currentDirFilePath))
                    {
                        hotfixXmlFullFilePath = currentDirFilePath;
                        retVal = true;
                    }
                }
            }
            else if (File.Exists(hotfixXmlFileName))
            {
                hotfixXmlFullFilePath = hotfixXmlFileName;
                retVal = true;
            }

            return retVal;
        }

        /// <summary>
        /// Extracts all attribute values in the root/hotfixes element of the master hotfix xml file.
        /// As such the root/hotfixes element is assumed to have minimum required attribute values
        /// of version, timestamp and minosversion
        /// </summary>
        private bool GetXmlFileMetaData(out System.Collections.Generic.Dictionary<string, string> metaData)
        {
            // Unlike HotfixChecker's version, every attribute is added with Add, with no
            // duplicate-name test; an element without attributes gives an empty dictionary.
            bool retVal = false;
            metaData = new System.Collections.Generic.Dictionary<string, string>();
            XPathNavigator nav = this._docNav.CreateNavigator();
            // Only the first /root/hotfixes element is read.
            XPathNodeIterator nodeIterator = nav.Select("/root/hotfixes");
            // there should only ever be a single hotfixes element
            nodeIterator.MoveNext();

            // hold on to a temporary copy since we don't know what will happen when we move focus
            // within the attributes of the element
            XPathNavigator element = nodeIterator.Current;
            if (element.MoveToFirstAttribute())
            {
                metaData.Add(element.Name, element.Value);
                while (element.MoveToNextAttribute())
                {
                    metaData.Add(element.Name, element.Value);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Queries Win32_OperatingSystem through WMI; the result is true if any returned instance
        /// has a uint ProductType of 2 or 3, and false when there is no instance or the value is
        /// another type; a WMI failure throws, which the constructor catches.
        /// </summary>
        public static bool IsWindowsServer()
        {
            bool bIsWindowsServer = false;

            var searcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_OperatingSystem");
            foreach (ManagementObject os in searcher.Get())
            {
                var productType = os["ProductType"];
                if (productType.GetType() == typeof(uint))
                {
                    uint currentProductType = (uint)productType;                        
                    // 1 is Workstation
                    // 2 is Domain Controller
                    // 3 is Server
                    if (currentProductType == 2 || currentProductType == 3)
                    {
                        bIsWindowsServer = true;
                    }
                }
            }
            return bIsWindowsServer;
        }

        /// <summary>
        /// Opens HKLM in the 64-bit view and walks the slash-separated path one subkey at a time; a
        /// missing component means no reboot is pending, and an existing key counts as pending only
        /// if one of its values is a DWORD equal to 1.
        /// </summary>
        private bool IsRebootPending()
        {
            string rebootRequiredKey = @"SOFTWARE/Microsoft/Windows/CurrentVersion/WindowsUpdate/Auto Update/RebootRequired";
            // Starts true so that the value scan below runs only when every path component opened.
            bool bRebootRequired = true;

            Microsoft.Win32.RegistryKey rootKey = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine,
                Microsoft.Win32.RegistryView.Registry64);
            Microsoft.Win32.RegistryKey subKey = rootKey;

            string[] subKeyComponents = rebootRequiredKey.Split('/');
            if (subKey != null)
            {
                foreach (string component in subKeyComponents)
                {
                    Microsoft.Win32.RegistryKey tempKey = subKey.OpenSubKey(component);
                    if (tempKey == null)
                    {
                        bRebootRequired = false;
                        break;
                    }

                    subKey = tempKey;
                }

                if (bRebootRequired)
                {
                    bRebootRequired = false;
                    string[] paths = subKey.GetValueNames();
                    foreach (string rkeyPath in paths)
                    {
                        var value = subKey.GetValue(rkeyPath);
                        // A DWORD comes back boxed as int; other kinds, such as strings or QWORDs,
                        // are ignored.
                        if(value.GetType() == typeof(int))
                        {
                            int intValue = (int)value;
                            if (intValue == 1)
                            {
                                bRebootRequired = true;
                                break;
                            }
                        }
                    }
                }
            }

            return bRebootRequired;
        }
    }
}
