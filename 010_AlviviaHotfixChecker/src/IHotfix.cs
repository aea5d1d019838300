/*
 * Contract for a hotfix that reports presence and exposes string properties.
 */
using System.Collections.Generic;
using System.Xml.XPath;

namespace Alvivia.HotfixChecker
{
  public interface IHotfix
  {
    bool IsPresent();
    Dictionary<string, string> GetProperties();
  }
}
