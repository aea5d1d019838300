/*
 * Bundles the registered group management IPs with per-profile IP, user and Windows user records
 * into one returned object.
 */
using System.Collections.Generic;
using System.Net;

namespace Alvivia.Powershell.Cmdlets
{
    public class PSNWTConfigurationData
    {
        public PSNWTConfigurationData()
        {
            // Both lists start empty, so callers can add to them straight away.
            GroupMgmtIPList = new List<IPAddress>();
            GroupMgmtIPAndUserList = new List<PSGroupMgmtConfigInfo>();
        }
        public List<IPAddress> GroupMgmtIPList { get; set; }
        public List<PSGroupMgmtConfigInfo> GroupMgmtIPAndUserList { get; set; }

        
    }
}
