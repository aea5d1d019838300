using System.Collections.Generic;
using System.Management.Automation;
using PelreRix.WS;
using Alvivia.WinStorageMgmt;
using Alvivia.Powershell.DataObjects;

namespace Alvivia.Powershell.PSOperations
{
    public class GetNimVolResponse : PSResponse
    {    
        /// <summary>
        /// The cmdlet reads this only when ErrorCode is OK. Its key comparer replaces the cmdlet's
        /// own case-insensitive dictionary.
        /// </summary>
        public Dictionary<string,NimbleVolume> NimbleVolumes { get; set; }

        //Residual Mapping denotes mapping data that has not been matched in this group
        // P.S: This can happen if the Physical Disks mapped to this host does not
        // maps to any Nimble Volume in the Group (eg: Local Disks).
        public NimbleVolume ResidualMapping { get; set; }
    }
}
