/*
 * Response type that carries a group management REST client back to callers.
 */
using System.Management.Automation;
using PelreRix.WS;

namespace Alvivia.Powershell.PSOperations
{
    public class NimSession : PSResponse
    {
        public IGroupMgmtClient RESTClient { get; set; }
    }
}
