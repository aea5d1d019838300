/*
 * Declares an internal class with no members, so it carries no state or behavior.
 */
using System.Runtime.ConstrainedExecution;
using Alvivia.Common.Helpers;
using MSVDSWrapper;
using Alvivia.Common.Logging;

namespace Alvivia.WinStorageMgmt
{
    class Win2k8Disk
    {
      
    }
}
