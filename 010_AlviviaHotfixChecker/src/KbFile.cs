/*
 * Models one file entry of a hotfix, built from the attributes of an XML element, and helps
 * compare it with the host's copy of that file. The constructor copies every attribute into a
 * name-to-value map, which the read-only properties query by lowercase key, so attribute names
 * must be lowercase to be found. Static helpers find a file under the system directory or its
 * drivers folder and read its four-part version and last write time. They also decide whether a
 * version counts as GDR. Status starts as does-not-apply until a caller compares versions and sets
 * it.
 */
using System;
using System.Collections.Generic;
using System.Xml.XPath;
using System.Diagnostics;
using System.IO;

namespace Alvivia.HotfixChecker
{
  // <file name="classpnp.sys" version="6.3.9600.17731" size="182272" date="28-Oct-2015" time="06:35" platform="x64" kb="3101746" />
  public class KbFile
  {
    #region KbFile Properties
    private const string notDefined = "Not_Defined";
    /// <summary>
    /// Keys are attribute names exactly as written in the XML, compared case-sensitively.
    /// </summary>
    private Dictionary<string, string> _properties = new Dictionary<string, string>();
    public string Name
    {
      get
      {
        string value = notDefined;
        _properties.TryGetValue("name", out value);
        return value;
      }
    }

    public System.Version FileVersion
    {
      get
      {
        System.Version value = new System.Version();
        string version = notDefined;

        // A version string that System.Version cannot parse throws here; with no version attribute
        // the result is 0.0.
        if (_properties.TryGetValue("version", out version))
        {
          value = new System.Version(version);
        }

        return value;
      }
    }

    public string Size
    {
      get
      {
        string value = notDefined;
        _properties.TryGetValue("size", out value);
        return value;
      }
    }

    public string Date
    {
      get
      {
        string value = notDefined;
        _properties.TryGetValue("date", out value);
        return value;
      }
    }

    public string Time
    {
      get
      {
        string value = notDefined;
        _properties.TryGetValue("time", out value);
        return value;
      }
    }

    public string Platform
    {
      get
      {
        string value = notDefined;
        _properties.TryGetValue("platform", out value);
        return value;

      }
    }

    public string KB
    {
      get
      {
        string value = notDefined;
        _properties.TryGetValue("kb", out value);
        return value;
      }
    }

    public string AppliesTo
    {
      get
      {
        string value = notDefined;
        _properties.TryGetValue("appliesto", out value);
        return value;
      }
    }
    #endregion

    /// <summary>
    /// Outcome of comparing the host's copy of the file with this entry's version.
    /// </summary>
    public enum FileStatus
    {
      File_Does_Not_Apply = 0,
      Host_File_Newer = 1,
      Host_File_Older = 2,
      Host_File_Same = 3,
      File_Not_Found = 4
    }

    public FileStatus Status { get; set; }

    public KbFile(XPathNavigator nav)
    {
      // Copies each attribute of the current element and leaves the navigator positioned on the
      // last attribute.
      if (nav.MoveToFirstAttribute())
      {
        _properties.Add(nav.Name, nav.Value);

        while(nav.MoveToNextAttribute())
        {
          _properties.Add(nav.Name, nav.Value);
        }
      }

      // Stays does-not-apply unless a version comparison later sets it.
      this.Status = FileStatus.File_Does_Not_Apply;
    }

    /// <summary>
    /// Decides GDR from the host OS version and the file's revision digits.
    /// </summary>
    public static bool IsGdrVersion(System.Version fileVersion)
    {
      // Hosts with OS major version 10 or above count every file as GDR, whatever fileVersion
      // holds.
      if (Environment.OSVersion.Version.Major >= 10)
      {
        // assuming 4th version number is 1 for servers managed by LDR system patching process
        // and for Windows 10
        return true;
      }

      bool isGdr = false;

      // The low 16 bits of the revision must start with the digit 1: 6.3.9600.17731 gives "17731",
      // so it is GDR; 6.3.9600.20000 gives "20000", so it is not.
      if (fileVersion.MinorRevision.ToString().StartsWith("1"))
      {
        isGdr = true;
      }

      return isGdr;
    }

    /// <summary>
    /// Per MS, how to get version of a dll file.
    /// https://support.microsoft.com/en-us/help/13821/windows-how-to-identify-files-that-are-affected-by-a-specific-update
    /// </summary>
    public static bool FindOsFileVersion(string fileName, out System.Version version, out DateTime timestamp)
    {
      // When the file exists in neither folder, the method returns false with a null version and
      // DateTime.MinValue.
      bool found = false;
      version = null;
      timestamp = DateTime.MinValue;

      string filenameFullPath = Path.Combine(Environment.SystemDirectory, fileName);

      if (File.Exists(filenameFullPath))
      {
        // Only the four numeric parts are read, not the version string, so the Version object
        // compares part by part with entry versions.
        FileVersionInfo info = FileVersionInfo.GetVersionInfo(filenameFullPath);
        // we're fudging the version number to have 4 parts by constructing a version object
        version = new System.Version(info.FileMajorPart, info.FileMinorPart, info.FileBuildPart, info.FilePrivatePart);
        timestamp = File.GetLastWriteTime(filenameFullPath);

        found = true;
      }
      else
      {
        // try system32\drivers
        filenameFullPath = Path.Combine(Environment.SystemDirectory, @"drivers\" + fileName);

        // Files such as classpnp.sys that are missing from the system directory are looked for in
        // its drivers subfolder.
        if (File.Exists(filenameFullPath))
        {
          FileVersionInfo info = FileVersionInfo.GetVersionInfo(filenameFullPath);
          // we're fudging the version number to have 4 parts by constructing a version object
          version = new System.Version(info.FileMajorPart, info.FileMinorPart, info.FileBuildPart, info.FilePrivatePart);
          timestamp = File.GetLastWriteTime(filenameFullPath);

          found = true;
        }
      }


      return found;
    }

  }
}
