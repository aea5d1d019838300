using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.XPath;
using System.Management;

namespace Alvivia.HotfixChecker
{
  /// <summary>
  /// Compares the host's system files and drivers with every hotfix in the list, then builds the
  /// text and XML reports.
  /// </summary>
  public class MsHotfixChecker : HotfixChecker
  {
    public const string _hyperv = "Hyper-V";
    public const string _failoverClustering = "Failover-Clustering";
    public enum AppliesStatus { Applies, Does_Not_Apply }
    /// <summary>
    /// All is pinned to 2, the same value it would get by position.
    /// </summary>
    public enum ProtocolsEnum { iSCSI, FibreChannel, All = 2 }
    private enum Win32_ServerFeature_ID
    {
      // full list at https://msdn.microsoft.com/en-us/library/windows/desktop/hh829676(v=vs.85).aspx
      HyperV = 20,
      Failover_Clustering = 33,
      Multi_Path_IO = 57,
      PowerShell = 66
    }

    /// <summary>
    /// 6.3 is compared with Major and Minor only; build and revision are not set.
    /// </summary>
    public static Version v2012 = new Version(6, 3);

    // hotfix xml file name
    public static string hotfixFileName = "hotfix.xml";

    private Dictionary<string, string> _properties;

    /// <summary>
    /// Defaults to 0.0.0 when the attribute is absent, so every OS passes the check in
    /// BuildMissingHotfixesDisplay.
    /// </summary>
    public Version MinOsVersion
    {
      get
      {
        Version value = new Version(0, 0, 0);
        string temp;
        if (_properties.TryGetValue("minosversion", out temp))
        {
          Version.TryParse(temp, out value);
        }
        return value;
      }
    }

    /// <summary>
    /// Keyed and sorted by hotfix name, so reports list hotfixes alphabetically. A repeated name
    /// keeps the first entry.
    /// </summary>
    SortedDictionary<string, MsHotfix> _hotfixes;
    Dictionary<string, HostFileInfo> _osFileDictionary; //used to speed things up.  No need for us to search for the same file from 20 other hotfix.xml entries.
    /// <summary>
    /// Static, so it is shared by every checker and refreshed on each CheckHotfixes call.
    /// </summary>
    public static Dictionary<string, bool> _windowsFeatures = new Dictionary<string, bool>();

    public MsHotfixChecker(XPathNodeIterator NodeIter, string hotfixXmlFileFullPath)
      : base(hotfixXmlFileFullPath)
    {
      _osFileDictionary = new Dictionary<string, HostFileInfo>();
      Deserialize(NodeIter);
    }

    public override bool CheckHotfixes(out Dictionary<string, Hotfix> missingHotfixes)
    {
      bool success = false;
      missingHotfixes = new Dictionary<string, Hotfix>();

      try
      {
        // Must run before DoesHotfixApply, which indexes this dictionary for cluster-only and
        // hyperv-only hotfixes.
        InitializeWindowsFeaturesDictionary();

        foreach (var key in _hotfixes)
        {
          MsHotfix hotfix = key.Value;

          List<string> affectedHostFileList;

          bool hotfixApplies = hotfix.DoesHotfixApply(hotfix, out affectedHostFileList);

          if (hotfixApplies)
          {
            hotfix._appliesStatus = Hotfix.AppliesStatus.Applies;

            foreach (var filename in affectedHostFileList)
            {
              UpdateFileStatus(hotfix, filename);
            }
          }
        }

        // Runs after every file status is set, because the report reads those statuses. Any
        // exception is kept for GetLastException and makes the call return false.
        missingHotfixes = BuildMissingHotfixesDisplay();

        success = true;
      }
      catch (Exception ex)
      {
        success = false;
        _exception = ex;
      }

      return success;
    }

    void InitializeWindowsFeaturesDictionary()
    {
      _windowsFeatures[_failoverClustering] = isServerFeatureInstalled(Win32_ServerFeature_ID.Failover_Clustering, _failoverClustering);
      _windowsFeatures[_hyperv] = isServerFeatureInstalled(Win32_ServerFeature_ID.HyperV, _hyperv);

    }

    void UpdateFileStatus(MsHotfix hotfix, string file)
    {
      bool foundOsFile = false;
      Version osFileVersion;
      DateTime osFileTimeStamp;

      HostFileInfo hostFileInfo;

      // Only files found on the host are cached, so a missing file is searched for again by each
      // hotfix that names it.
      if (_osFileDictionary.TryGetValue(file, out hostFileInfo))
      {
        // we've already found this file
        foundOsFile = true;
      }
      else
      {
        // find version in host OS and cache result
        if (KbFile.FindOsFileVersion(file, out osFileVersion, out osFileTimeStamp))
        {
          foundOsFile = true;
          hostFileInfo = new HostFileInfo(osFileVersion, osFileTimeStamp);
          _osFileDictionary.Add(file, hostFileInfo);
        }
      }

      if (foundOsFile)
      {
        if (_osFileDictionary.TryGetValue(file, out hostFileInfo))
        {
          List<KbFile> hotfixFileList;

          if (hotfix.AffectedFiles.TryGetValue(file, out hotfixFileList))
          {
            // a hotfix may have more than one kb file version (LDR file) that it applies to
            // e.g the list of files that need updating can look like
            // <file name="spaceport.sys" version="6.3.9600.17731"  .../>
            // <file name="spaceport.sys" version="6.3.9600.18001"  .../>
            // we need to determine which kb file version applies to the host os version

            // third party driver files do not follow the patterns for MS SW files
            if (hotfix.IsThirdPartyDriver)
            {
              // this is a 3rd party driver, and it's listed in the memory resident driver list
              // so there is one and only one file to check against
              if (hotfixFileList.Count == 1)
              {
                SetFileStatus(hostFileInfo.Version, hotfixFileList[0]);
              }
            }
            else
            {
              if (KbFile.IsGdrVersion(hostFileInfo.Version))
              {
                // find matching gdr to host version
                KbFile matchingGdrVersion = GetGdrVersionOfFile(hostFileInfo.Version, hotfixFileList);

                if (matchingGdrVersion != null)
                {
                  SetFileStatus(hostFileInfo.Version, matchingGdrVersion);
                }
                else
                {
                  // no matching gdr check for ldr version after pack fix
                  // this could happen if the hotfix.xml file wasn't updated with
                  // new preview and release gdr files after KB rollup is available
                  SetFileStatusForFirstLdrFile(hostFileInfo.Version, hotfixFileList);
                }

              }
              else
              {
                // HOST_FILE is from an LDR update
                // find first matching file and use it
                SetFileStatusForFirstLdrFile(hostFileInfo.Version, hotfixFileList);
              }
            }

          }

        }
      }
    }

    /// <summary>
    /// Uses the first non-GDR entry with the same major.minor.build as the host file; list order
    /// decides between several.
    /// </summary>
    void SetFileStatusForFirstLdrFile(Version hostFileVersion, List<KbFile> hotfixFileList)
    {
      foreach (var fileVersion in hotfixFileList)
      {

        if (fileVersion.FileVersion.Major == hostFileVersion.Major &&
            fileVersion.FileVersion.Minor == hostFileVersion.Minor &&
            fileVersion.FileVersion.Build == hostFileVersion.Build &&
            !KbFile.IsGdrVersion(fileVersion.FileVersion))
        {
          SetFileStatus(hostFileVersion, fileVersion);
          break;
        }
      }
    }

    /// <summary>
    /// Version comparison goes part by part: host 6.3.9600.18001 against entry 6.3.9600.17731 is
    /// Host_File_Newer.
    /// </summary>
    void SetFileStatus(Version hostFileVersion, KbFile kbFile)
    {
      if (hostFileVersion > kbFile.FileVersion)
      {
        kbFile.Status = KbFile.FileStatus.Host_File_Newer;
      }
      else if (hostFileVersion == kbFile.FileVersion)
      {
        kbFile.Status = KbFile.FileStatus.Host_File_Same;
      }
      else
      {
        kbFile.Status = KbFile.FileStatus.Host_File_Older;
      }
    }

    /// <summary>
    /// Returns null when no entry shares the host's major.minor.build or none of them is GDR.
    /// </summary>
    KbFile GetGdrVersionOfFile(Version version, List<KbFile> hotfixFileList)
    {
      KbFile gdrOsFileVersion = null;

      // try to find each kb file version (LDR and GDR files) matching only the major, minor, and build numbers
      // then select the gdr kb file version (4th version number == 1)
      foreach (var fileVersions in hotfixFileList)
      {
        if (fileVersions.FileVersion.Major == version.Major &&
            fileVersions.FileVersion.Minor == version.Minor &&
            fileVersions.FileVersion.Build == version.Build)
        {
          var isGdr = KbFile.IsGdrVersion(fileVersions.FileVersion);

          if (isGdr)
          {
            gdrOsFileVersion = fileVersions;
            break;
          }
        }
      }
      return gdrOsFileVersion;
    }

    private Dictionary<string, Hotfix> BuildMissingHotfixesDisplay()
    {
      // Makes sure _hotfixXmlFileMetadata is not null before BuildMissingHotfxXmlDocument iterates
      // it.
      GetHotfixXmlFileVersion();

      // build and return list of missing hotfixes
      Dictionary<string, Hotfix> missingHotfixes = new Dictionary<string, Hotfix>();

      // build test output
      string resultsText = string.Format("All known critical hotfixes have been applied.");
      string notAllHotfixesApplied = string.Format("Critical hotfixes are missing.");
      StringBuilder sbXmlText = new StringBuilder();
      StringBuilder sbDetails = new StringBuilder();
      StringBuilder sbInstallerText = new StringBuilder();
      StringBuilder sbConsoleLogText = new StringBuilder();

      if (_osVersion >= MinOsVersion)
      {
        HostFileInfo hostFileInfo = null;
        // separate build writing from the logic, use the hotfix list similarly to the host file list
        foreach (var kvp in _hotfixes)
        {
          var hotfix = kvp.Value;

          // only show hotfixes that apply to this host's OS
          if (hotfix._appliesStatus == Hotfix.AppliesStatus.Applies)
          {
            // Ensures the header and properties of a hotfix are written once, even when several of
            // its files are older.
            bool hostNeedsUpToDateFiles1 = false;

            var msHotfix = kvp.Value;

            foreach (var kbFiles in msHotfix.AffectedFiles)
            {

              foreach (var kbFile in kbFiles.Value)
              {
                if (kbFile.Status == KbFile.FileStatus.Host_File_Older)
                {
                  AddHotfixToMissingHotfixList(missingHotfixes, hotfix);

                  resultsText = notAllHotfixesApplied;

                  if (!hostNeedsUpToDateFiles1)
                  {
                    sbInstallerText.AppendLine();
                    sbInstallerText.AppendLine(string.Format("{0}, {1}", msHotfix.Link, msHotfix.Description));

                    sbDetails.AppendLine();
                    sbDetails.AppendLine(string.Format(@"{0}", hotfix.Properties["link"]));

                    sbDetails.AppendLine(string.Format(@"{0}", hotfix.Properties["description"]));

                    foreach (var props in hotfix.Properties)
                    {
                      // Empty values and "false" values are left out, as are link, description and
                      // appliesto. The key comparisons ignore case.
                      if (!string.IsNullOrEmpty(props.Value) && string.Compare(props.Key.ToLower(), "link") != 0  &&
                        string.Compare(props.Key.ToLower(), "description") != 0 && string.Compare(props.Key.ToLower(), "appliesto") != 0 && string.Compare(props.Value.ToLower(), "false") != 0)
                      {
                        sbDetails.AppendLine(string.Format("{0}={1}", props.Key, props.Value));
                      }
                    }

                    hostNeedsUpToDateFiles1 = true;
                  }

                  // Always found here, because a file only gets a status after it was cached.
                  if (_osFileDictionary.TryGetValue(kbFile.Name, out hostFileInfo))
                  {
                    sbDetails.AppendLine(string.Format("    {0} {1}, host version={2} {3}:{4}, hotfix version={5} {6}:{7}",
                      kbFile.Name,
                      kbFile.Status,
                      hostFileInfo.Version.ToString(), hostFileInfo.Timestamp.ToShortDateString(), hostFileInfo.Timestamp.ToShortTimeString(),
                      kbFile.FileVersion.ToString(), kbFile.Date, kbFile.Time));
                  }
                }
              }
            }
          }
        }
      }
      else
      {
        resultsText = string.Format("Hotfixes for Windows versions before {0} are not supported, OS version: {1}.{2}.{3}", MinOsVersion.ToString(), _osVersion.Major, _osVersion.Minor, _osVersion.Build);
      }

      if (missingHotfixes.Count > 0)
      {
        sbConsoleLogText.Append(string.Format(" Fabrikam strongly recommends installing the {0} missing critical hotfixes before using this system for a production workload.", missingHotfixes.Count));
        sbConsoleLogText.Append(" These hotfixes resolve known data corruption and service interruption problems.");

        sbXmlText.AppendLine();
        sbXmlText.AppendLine(@"Details:");
        sbXmlText.AppendLine(sbDetails.ToString());
      }
      else
      {
        sbConsoleLogText.Append(resultsText);
      }

      {
        string xmlDoc = BuildMissingHotfxXmlDocument(missingHotfixes);

        SetMissingHotfixResultsText(resultsText, sbInstallerText.ToString(), sbXmlText.ToString(), sbConsoleLogText.ToString(), xmlDoc);
      }

      return missingHotfixes;
    }

    /// <summary>
    /// Builds an xml document containing the list of missing hotfixes
    /// </summary>
    /// <param name="missingHotfixes">A list of missing hotfixes</param>
    /// <returns>Xml string containing any added missing hotfixes.</returns>
    private string BuildMissingHotfxXmlDocument(Dictionary<string, Hotfix> missingHotfixes)
    {
      // create new xml doc
      XmlDocument miHfxXmlDoc = new XmlDocument();

      // the root element
      var root = miHfxXmlDoc.CreateElement("root");
      miHfxXmlDoc.AppendChild(root);

      // the missing hotfixes element
      var missingHotfixes1 = miHfxXmlDoc.CreateElement("missinghotfixes");
      root.AppendChild(missingHotfixes1);

      // build hotfix xml file metadata
      foreach (var kvp in _hotfixXmlFileMetadata)
      {
        var hXmlMetaDatAttr = miHfxXmlDoc.CreateAttribute(kvp.Key);
        hXmlMetaDatAttr.Value = kvp.Value;
        missingHotfixes1.Attributes.Append(hXmlMetaDatAttr);
      }

      // build list of missing hotfixes
      foreach (var item in missingHotfixes)
      {
        var missingHotfix1 = miHfxXmlDoc.CreateElement("missinghotfix");
        missingHotfixes1.AppendChild(missingHotfix1);

        // add all attributes that were read in by the deserializer
        // this will future proof us in case we add more attributes to the document
        MsHotfix hotfix = (MsHotfix)item.Value;

        // Copies every attribute of the source <hotfix> element, so new attributes reach the
        // output without code changes.
        foreach (var propItem in hotfix._properties)
        {
          var missingHotfxAttr = miHfxXmlDoc.CreateAttribute(propItem.Key);
          missingHotfxAttr.Value = propItem.Value;
          missingHotfix1.Attributes.Append(missingHotfxAttr);
        }
      }

      return miHfxXmlDoc.InnerXml;
    }

    /// <summary>
    /// One entry per hotfix name, however many of its files are older.
    /// </summary>
    private void AddHotfixToMissingHotfixList(Dictionary<string, Hotfix> missingHotfixes, MsHotfix msHotfix)
    {
      Hotfix existingMsHotfix;
      if (!missingHotfixes.TryGetValue(msHotfix.Name, out existingMsHotfix))
      {
        missingHotfixes.Add(msHotfix.Name, msHotfix);
      }
    }

    private void Deserialize(XPathNodeIterator nodeIter)
    {
      _hotfixes = new SortedDictionary<string, MsHotfix>();

      var nav = nodeIter.Clone();

      GetProperties(nav);

      // Every child element of the root becomes a hotfix. Elements not named "hotfix" produce an
      // entry with no properties.
      var hotfixes = nodeIter.Current.Select("./*");

      while (hotfixes.MoveNext())
      {
        var hotfix = new MsHotfix(_osVersion, hotfixes);

        AddHotfixToDictionary(hotfix);
      }
    }

    private void GetProperties(XPathNodeIterator nodeIter)
    {
      _properties = new Dictionary<string, string>();

      var nav = nodeIter.Current;

      if (nav.HasAttributes)
      {
        if (nav.MoveToFirstAttribute())
        {
          _properties.Add(nav.Name, nav.Value);

          while (nav.MoveToNextAttribute())
          {
            _properties.Add(nav.Name, nav.Value);
          }
        }
      }
    }

    private void AddHotfixToDictionary(MsHotfix hotfix)
    {
      MsHotfix temp;

      if (!_hotfixes.TryGetValue(hotfix.Name, out temp))
      {
        _hotfixes.Add(hotfix.Name, hotfix);
      }
    }

    // WMI helper methods
    private bool isServerFeatureInstalled(Win32_ServerFeature_ID id, string serverFeature)
    {
      bool result = false;

      ConnectionOptions connectionOptions = new ConnectionOptions();

      var scope = new ManagementScope(@"\\localhost\root\cimv2", connectionOptions);
      var query = new ObjectQuery("SELECT * FROM Win32_ServerFeature");
      using (var searcher = new ManagementObjectSearcher(scope, query))
      {
        //To get server roles
        var management = searcher.Get();

        foreach (ManagementObject item in management)
        {
          // The WMI ID is a uint and the enum value is widened for comparison. True as soon as any
          // installed feature matches.
          if ((uint)item["ID"] == (int)id)
          {
            result = true;
            break;
          }
        }
      }

      return result;
    }

  }
}
