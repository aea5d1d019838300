/*
 * Kinds of hotfix checker; the single member has value zero.
 */
namespace Alvivia.HotfixChecker
{
  public enum HotfixCheckerType
  {
    ms = 0
  }
}
