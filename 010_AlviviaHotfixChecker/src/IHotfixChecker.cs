/*
 * Contract for checking hotfixes listed in a file and reporting missing ones, that file's version
 * and timestamp, and failures.
 */
using System;
using System.Collections.Generic;

namespace Alvivia.HotfixChecker
{
  public interface IHotfixChecker
  {
    bool CheckHotfixes(out Dictionary<string, Hotfix> missingHotfixes);
    string GetHotfixXmlFileName();
    string GetMissingHotfixResultsText(out string details, out string installerText, out string xmlText);
    int GetHotfixXmlFileVersion();
    DateTime GetHotfixXmlFileTimestamp();
    Exception GetLastException();
  }
}
