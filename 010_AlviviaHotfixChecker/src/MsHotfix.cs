using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.XPath;
using System.Management;
using System.Text;
using System.Runtime.InteropServices;

namespace Alvivia.HotfixChecker
{
  /// <summary>
  /// One &lt;hotfix&gt; element: its attributes and the list files it touches, filtered for this
  /// host.
  /// </summary>
  public class MsHotfix : Hotfix
  {
    #region MsHotfix Properies

    const string _not_found = "Not_Found";

    private Version _osVersion;

    public string Name
    {
      get
      {
        string value = _not_found;
        string temp;
        if (_properties.TryGetValue("name", out temp))
        {
          value = temp;
        }
        return value;
      }
    }

    public string Severity
    {
      get
      {
        string value = _not_found;
        string temp;
        if (_properties.TryGetValue("severity", out temp))
        {
          value = temp;
        }
        return value;
      }
    }

    public string Cluster
    {
      get
      {
        string value = "";
        string temp;
        if (_properties.TryGetValue("cluster", out temp))
        {
          value = temp;
        }
        return value;
      }
    }

    public string HyperV
    {
      get
      {
        string value = "";
        string temp;
        if (_properties.TryGetValue("hyperv", out temp))
        {
          value = temp;
        }
        return value;
      }
    }

    public bool IsThirdPartyDriver
    {
      get
      {
        bool value = false;

        string temp;
        if (_properties.TryGetValue("third_party_driver", out temp) && string.Equals(temp, "true", StringComparison.OrdinalIgnoreCase))
        {
          value = true;
        }

        return value;
      }
    }

    public string IsThirdPartyQuery
    {
      get
      {
        // Null when the attribute is absent. BuildFilesList treats null or empty as "no WMI gate".
        string value = null;
        _properties.TryGetValue("third_party_query", out value);

        return value;
      }
    }

    public string Protocols
    {
      get
      {
        string value = _not_found;
        string temp;
        if (_properties.TryGetValue("protocols", out temp))
        {
          value = temp;
        }
        return value;
      }
    }

    public string Description
    {
      get
      {
        string value = _not_found;
        string temp;
        if (_properties.TryGetValue("description", out temp))
        {
          value = temp;
        }
        return value;
      }
    }

    public string FilesKb
    {
      get
      {
        string value = "";
        string temp;
        if (_properties.TryGetValue("fileskb", out temp))
        {
          value = temp;
        }
        return value;
      }
    }

    public string Link
    {
      get
      {
        string value = _not_found;
        string temp;
        if (_properties.TryGetValue("link", out temp))
        {
          value = temp;
        }
        return value;
      }


    }

    /// <summary>
    /// Keyed by file name. Each list holds the distinct versions of that file named by the hotfix.
    /// </summary>
    Dictionary<string, List<KbFile>> _affectedFiles;
    public Dictionary<string, List<KbFile>> AffectedFiles
    {
      get { return _affectedFiles; }
    }

    private string _xml = string.Empty;
    public string XmlText { get { return _xml; } }

    #endregion

    #region Constructor

    /// <summary>
    /// nodeIter must be positioned on the hotfix element. Its navigator is moved by this
    /// constructor, so the caller's iterator is not used again here.
    /// </summary>
    public MsHotfix(Version osVersion, XPathNodeIterator nodeIter)
    {
      _osVersion = osVersion;
      _affectedFiles = new Dictionary<string, List<KbFile>>();

      var nav = nodeIter.Current;

      // The element's XML is captured before the navigator moves onto attributes.
      _xml = nav.OuterXml;

      if (string.Compare(nav.Name, "hotfix", true) == 0)
      {
        if (nav.MoveToFirstAttribute())
        {
          _properties.Add(nav.Name, nav.Value);

          while (nav.MoveToNextAttribute())
          {
            _properties.Add(nav.Name, nav.Value);
          }

        }

        // Moves to the next element in document order, which is the first child when there is one.
        // The files are read only if that child is <files>.
        if (nav.MoveToFollowing(XPathNodeType.Element))
        {
          if (string.Compare(nav.Name, "files", true) == 0)
          {
            BuildFilesList(nav);
          }
        }
      }
    }
    #endregion

    #region Methods

    void BuildFilesList(XPathNavigator nav)
    {
      XPathNodeIterator iter = nav.SelectChildren(XPathNodeType.Element);

      // fileSystemDriverList could be null;
      List<string> fileSystemDriverList = null;

      if (iter.Count > 0)
      {
        while (iter.MoveNext())
        {
          if (string.Compare(iter.Current.Name, "file", true) == 0)
          {
            var isThirdPartyQuery = IsThirdPartyQuery;

            if (!string.IsNullOrEmpty(isThirdPartyQuery))
            {
              // check isThirdPartyQuery for a product-specific driver
              object obj = null;

              try
              {
                using (var searcher = new ManagementObjectSearcher(@"root\CIMV2", isThirdPartyQuery))
                {
                  obj = searcher.Get().Count;
                }
              }
              catch
              {
                obj = null;
              }

              if (obj == null || (int)obj == 0)
              {
                // skip this driver, it's not in this system
                continue;
              }
            }

            // A third-party file is kept only when a driver of that name is loaded and its
            // appliesto list matches the OS. Without an appliesto list it is always dropped.
            if (IsThirdPartyDriver)
            {
              // check if the file is resident in system memory

              var filename = new KbFile(iter.Clone().Current);
              bool fileIsThirdParty = true;

              // get a snap shot of third party drivers resident in system
              if (fileSystemDriverList == null)
              {
                // Fetched lazily, at most once per hotfix, and only when a third-party file is
                // met.
                fileSystemDriverList = GetResidentDeviceDrivers();
              }

              if (fileSystemDriverList.Contains(filename.Name.ToLower()))
              {
                // check if the os version matches the hotfix driver's applies to list

                var appliesTo = filename.AppliesTo;

                if (!string.IsNullOrWhiteSpace(appliesTo))
                {
                  // Each comma-separated entry is a dotted prefix. Missing parts match anything,
                  // so "6.3" matches 6.3.9600.0.
                  var splitApplies = appliesTo.Split(',');

                  foreach (var dotVersion in splitApplies)
                  {
                    var versionParts = dotVersion.Split('.');

                    if (versionParts.Count() > 0)
                    {
                      // a version part that is not given matches any host value
                      // check major version is equal
                      if (versionParts.Count() < 1 || int.Parse(versionParts[0]) == _osVersion.Major)
                      {
                        // check minor version is equal
                        if (versionParts.Count() < 2 || int.Parse(versionParts[1]) == _osVersion.Minor)
                        {
                          //check build is equal
                          if (versionParts.Count() < 3 || int.Parse(versionParts[2]) == _osVersion.Build)
                          {
                            // check revision is equal
                            if (versionParts.Count() < 4 || int.Parse(versionParts[3]) == _osVersion.Revision)
                            {
                              // the hotfix driver applies to host's os
                              // allow this applies to 3rd party driver to take affect
                              fileIsThirdParty = false;
                              break;
                            }
                          }
                        }
                      }
                    }
                  }
                }
              }

              if (fileIsThirdParty)
              {
                // since the file is a 3rd party driver and is not in systems driver list or our of date
                // don't include this driver in the list
                continue;
              }
            }

            // Clone keeps the outer iterator's position intact for the next MoveNext.
            var fileNav = iter.Clone();
            var file = new KbFile(fileNav.Current);

            AddFileToFileList(file);
          }
        }
      }
    }

    /// <summary>
    /// Groups entries by name. Exact duplicates are dropped, so the same name with two versions
    /// yields a list of two.
    /// </summary>
    void AddFileToFileList(KbFile file)
    {
      List<KbFile> files;

      if (_affectedFiles.TryGetValue(file.Name, out files))
      {
        if (!IsFileInFileList(files, file))
        {
          files.Add(file);
        }
      }
      else
      {
        files = new List<KbFile>();
        files.Add(file);
        _affectedFiles.Add(file.Name, files);
      }
    }

    private static bool IsFileInFileList(List<KbFile> fileList, KbFile file)
    {
      bool fileInList = false;

      foreach (var item in fileList)
      {
        // file names are currently case insensitive
        if (string.Compare(file.Name, item.Name, true) == 0 && file.FileVersion == item.FileVersion)
        {
          fileInList = true;
          break;
        }
      }
      return fileInList;
    }

    /// <summary>
    /// A non-third-party file applies only when its first three version parts equal the OS version:
    /// file 6.3.9600.17731 applies on OS 6.3.9600. Each name is listed once.
    /// </summary>
    public bool DoesHotfixApply(MsHotfix hotfix, out List<string> affectedHostFiles)
    {
      affectedHostFiles = new List<string>();
      bool appliesToThisOs = false;

      foreach (var kvp in _affectedFiles)
      {
        var files = kvp.Value;

        foreach (var file in files)
        {
          if (hotfix.IsThirdPartyDriver ||
            (file.FileVersion.Major == _osVersion.Major && file.FileVersion.Minor == _osVersion.Minor && file.FileVersion.Build == _osVersion.Build))
          {
            appliesToThisOs = true;

            if (!affectedHostFiles.Contains(file.Name))
            {
              affectedHostFiles.Add(file.Name);
            }
          }

        }
      }

      if (appliesToThisOs)
      {
        // don't apply cluster only hotfixes unless the cluster feature is installed
        // and don't apply hyper-v only hotfixes unless the hyper-v feature is installed
        if (hotfix._properties.ContainsKey("clusteronly"))
        {
          // _windowsFeatures must be filled first (CheckHotfixes does this), or the indexer throws
          // KeyNotFoundException. clusteronly takes precedence over hypervonly.
          if (!MsHotfixChecker._windowsFeatures[MsHotfixChecker._failoverClustering])
          {
            appliesToThisOs = false;
          }
        }
        else if (hotfix._properties.ContainsKey("hypervonly"))
        {
          if (!MsHotfixChecker._windowsFeatures[MsHotfixChecker._hyperv])
          {
            appliesToThisOs = false;
          }
        }
      }

      return appliesToThisOs;
    }
    #endregion

    #region Imports from system libraries

    [DllImport("kernel32.dll")]
    public static extern bool K32EnumDeviceDrivers([Out][In] ulong[] lpImageBase, uint cb, out uint lpcbNeeded);

    [DllImport("kernel32.dll", EntryPoint="K32GetDeviceDriverBaseName")]
    private static extern int K32GetDeviceDriverBaseName(ulong ddAddress, StringBuilder ddBaseName, int baseNameStringSizeChars);


    #endregion

    #region Helpers

    #region K32... System library wrappers
    /// <summary>
    /// A wrapper function for the K32EnumDeviceDrivers from kernel32.dll
    /// </summary>
    /// <returns>Returns an array containing the addresses of the all the driver
    /// in the system. The array returned is null if and only if some error occured.
    /// This method doesn't fill the names of the drivers.</returns>
    public static ulong[] K32EnumDeviceDrivers()
    {
      ulong[] deviceDrivers = null;
      uint size = 0;

      // Get the size/space needed to store the list of DeviceDrivers
      // We call this first, and it should fill the size/space needed variable
      bool success = MsHotfix.K32EnumDeviceDrivers(null, 0, out size);

      // if we succeded we set the memory allocated to be this new size
      if (success && size != 0)
      {
        uint allocatedMemSize = size;

        // currently size is in memory size, convert it to number of ulong that can be allocated given the new size
        uint arrayNumElements = size / sizeof(ulong);
        deviceDrivers = new ulong[arrayNumElements];

        // add the new size of the ulong array
        if (K32EnumDeviceDrivers(deviceDrivers, allocatedMemSize, out size))
        {
          if (size < allocatedMemSize)
          {
            // the method succeded and the size found is less than what we allocated, so resize
            arrayNumElements = size / sizeof(ulong);
            // The second call may report fewer bytes if drivers unloaded in between, so the array
            // is trimmed to match.
            Array.Resize<ulong>(ref deviceDrivers, (int)arrayNumElements);
          }
        }
        else
        {
          // this should never happen, but just in case we set it to null
          deviceDrivers = null;
        }

      }

      return deviceDrivers;
    }

    /// <summary>
    /// A wrapper for K32GetDeviceDriverBaseName from kernel32.dll
    /// </summary>
    /// <param name="ddAddress">Address of the driver as ulong</param>
    public static string K32GetDeviceDriverBaseName(ulong ddAddress)
    {
      string deviceDriverBaseName = null;

      // 512 characters; a base name that does not fit comes back truncated.
      StringBuilder ddBaseName = new StringBuilder(512);

      // call on the system library to get the base address of the driver
      int size = K32GetDeviceDriverBaseName(ddAddress, ddBaseName, ddBaseName.Capacity);

      // if the succeeds get the base name
      if (size != 0)
      {
        // The return value is the number of characters copied, not counting the terminator.
        deviceDriverBaseName = ddBaseName.ToString(0, size);
      }

      return deviceDriverBaseName;
    }

    #endregion

    /// <summary>
    /// Gets a base name list of resident device drivers.  These drivers are resident and linked in kernel memory.
    /// </summary>
    /// <returns>List of driver file base names. Driver names are in lower case.</returns>
    public static List<string> GetResidentDeviceDrivers()
    {
      List<string> driverList = new List<string>();

      // get the addresses of all the drivers
      ulong[] ddriversAddresses = K32EnumDeviceDrivers();

      if (ddriversAddresses != null)
      {
        foreach (ulong ddAdd in ddriversAddresses)
        {
          // Zero addresses are skipped because they have no name to look up.
          if (ddAdd != 0)
          {
            // get the name of the driver
            string deviceDriverBaseName = K32GetDeviceDriverBaseName(ddAdd);

            if (!string.IsNullOrEmpty(deviceDriverBaseName))
            {
              // Lower-cased so the lookup in BuildFilesList can compare with
              // filename.Name.ToLower().
              driverList.Add(deviceDriverBaseName.ToLower());
            }
          }
        }


        driverList.Sort();
      }

      return driverList;
    }
    #endregion
  }
}
