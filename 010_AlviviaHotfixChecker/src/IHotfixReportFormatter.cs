/*
 * Contract for anything that renders a hotfix report as one string.
 */
namespace Alvivia.HotfixChecker
{
  public interface IHotfixReportFormatter
  {
    string FormatHotfixReport();
  }
}
