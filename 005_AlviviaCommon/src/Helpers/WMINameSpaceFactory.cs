using Alvivia.Common.Logging;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Alvivia.Common.Helpers
{
    /// <summary>
    /// WMI NameSpace Factory
    /// </summary>
    public static class WMINameSpaceFactory
    {
        /// <summary>
        /// Get list of Windows WMI NameSpaces
        /// </summary>
        /// <param name="IncludeCluster">whether to include WMI NameSpace for windows cluster</param>
        /// <returns>WMI Namespaces</returns>
        public static ReadOnlyCollection<string> Get(bool IncludeCluster)
        {
            // ROOT\cimv2 and ROOT\WMI are always included. Storage is left out on 2008 R2, and
            // MSCluster is added only when asked for.
            List<string> NameSpaces = new List<string>();
            NameSpaces.Add("ROOT\\cimv2");
            NameSpaces.Add("ROOT\\WMI");

            if (!WinVer.IsWindows2008R2)
            {
                // StorageWMINameSpace isn't available in 2008R2/Win7
                NameSpaces.Add("ROOT\\Microsoft\\Windows\\Storage");
            }

            if (IncludeCluster)
            {
                NameSpaces.Add("ROOT\\MSCluster");
            }

            // Each call builds a new list and returns it read-only.
            return new ReadOnlyCollection<string>(NameSpaces);
        }
    }
}
