using System;
using System.Collections.Generic;
using System.Xml.XPath;
using System.Reflection;
using System.Security.Cryptography;

namespace Alvivia.HotfixChecker
{
  /// <summary>
  /// HotfixChecker class
  /// </summary>
  public abstract partial class HotfixChecker : IHotfixChecker
  {
    protected Exception _exception;
    string _hotfixXmlFileFullPath;
    protected Version _osVersion;
    // used to build xml doc of missing hotfixes

    protected Dictionary<string, string> _hotfixXmlFileMetadata;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="hotfixXmlFileFullPath">Full path of the hotfix xml file.</param>
    public HotfixChecker(string hotfixXmlFileFullPath)
    {
      _hotfixXmlFileFullPath = hotfixXmlFileFullPath;
      // The checker compares files against the version of the OS running the process.
      _osVersion = Environment.OSVersion.Version;
    }

    #region IHotfixChecker Members

    /// <summary>
    /// Check if installed hotfixes are applied or not.
    /// </summary>
    /// <param name="missingHotfixes">OUT: dictionary of missing hotfixes.  key (string)=hotfix name.  value (Hotfix)=missing hotfix.</param>
    /// <returns>hotfix checking procedure (CheckHotfixes) succeeded or failed.  Missing hotfixes are an expected result and does NOT constitute failure.</returns>
    public abstract bool CheckHotfixes(out Dictionary<string, Hotfix> missingHotfixes);

    /// <summary>
    /// Retrieves the result string for the provided results list.
    /// </summary>
    /// <returns>results of missing hotfixes in string format</returns>
    public string GetMissingHotfixResultsText(out string details, out string installerText, out string xmlText)
    {
      details = _missingHotfixDetailText;
      installerText = _missingHotfixInstallText;
      xmlText = _missingHotfixesXmlDoc;

      return _missingHotfixText;
    }

    /// <summary>
    /// Returns the version of the hotfix.xml file that was passed to the constructor.
    /// </summary>
    /// <returns>The version of the Hotfix xml file.</returns>
    public int GetHotfixXmlFileVersion()
    {
      // hotfix version may not be specified, it's optional
      HotfixFileVersion = 0;

      // The metadata may never have been set. An empty dictionary lets later readers iterate
      // without a null check.
      if (_hotfixXmlFileMetadata == null)
      {
        _hotfixXmlFileMetadata = new Dictionary<string, string>();
      }

      int retVal = 0;
      String knownHotfixVersion = "";
      // Missing or unparsable version text gives 0.
      if (_hotfixXmlFileMetadata.TryGetValue("version", out knownHotfixVersion))
      {
        int.TryParse(knownHotfixVersion, out retVal);
      }
      return retVal;
    }

    /// <summary>
    /// Returns the creation timestamp of the hotfix.xml file that was passed to the constructor.
    /// </summary>
    /// <returns>A DataTime object representing the timestamp of the Hotfix xml file.  Will be DateTime.MinValue if CreationTimestamp was not populated.</returns>
    public DateTime GetHotfixXmlFileTimestamp()
    {
      // new DateTime() equals DateTime.MinValue, so absent metadata and bad text give the same
      // result.
      var timestamp = new DateTime();

      if (_hotfixXmlFileMetadata != null)
      {
        string strTimestamp;
        if (_hotfixXmlFileMetadata.TryGetValue("creationtime", out strTimestamp))
        {
          if (!DateTime.TryParse(strTimestamp, out timestamp))
          {
            timestamp = DateTime.MinValue;
          }
        }
      }

      return timestamp;
    }

    /// <summary>
    /// Returns an exception that was caught, should CheckHotfixes fail.
    /// </summary>
    /// <returns>The last exception encountered.</returns>
    public Exception GetLastException()
    {
      // Null unless CheckHotfixes caught an exception.
      return _exception;
    }

    /// <summary>
    /// Returns the name of the hotfix xml file that was passed to the constructor.
    /// </summary>
    public string GetHotfixXmlFileName()
    {
      return _hotfixXmlFileFullPath;
    }
    #endregion


  }
}
