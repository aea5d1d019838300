using System.Management.Automation;
using PelreRix.WS;
namespace Alvivia.Powershell.PSOperations
{
    public class PSRequest
    {
        public PSRequest() { }

    }

    /// <summary>
    /// Get-NimVolume sets Detailed from its switch and always sets GetDetailsForSpecificMgmtIp.
    /// </summary>
    public class GetNimVolRequest : PSRequest
    {

        public bool Detailed { get; set; }

        public bool GetVolcollDetails { get; set; }

        //This Flag is an add-on which depicts if only specific Mgmt IP data is to be fetched
        public bool GetDetailsForSpecificMgmtIp { get; set; }
    }


}
