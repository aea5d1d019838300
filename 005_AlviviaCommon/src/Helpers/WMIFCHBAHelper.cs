/*
 * Reads Fibre Channel HBA port data over WMI for one host. GetHBAInformation asks the base class's
 * GetWMIProperties for the MSFC_FibrePortHBAAttributes class in ROOT\WMI and maps each returned
 * instance into an FCHBAInformation. It also turns the PortWWN and NodeWWN byte arrays inside each
 * instance's embedded Attributes object into hex strings. The two public constants double as the
 * property names read from that embedded object.
 */
using Alvivia.Common.DataType;
using Alvivia.Common.Logging;
using System.Collections.Generic;

namespace Alvivia.Common.Helpers
{
    //===========================================
    /// <summary>
    /// FC HBA information WMI Helper
    /// </summary>
    public class WMIFCHBAHelper : WMIHelperBase
    {
        //-------------------------------------
        /// <summary>
        /// Port WWN
        /// </summary>
        public const string PortWWN = "PortWWN";
        /// <summary>
        /// Node WWN
        /// </summary>
        public const string NodeWWN = "NodeWWN";
        //-------------------------------------
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="WMIHostNode"></param>
        public WMIFCHBAHelper(WMIHost WMIHostNode)
            : base(WMIHostNode)
        {

        }
        //-------------------------------------
        /// <summary>
        /// Get FC HBA WMI Information from windows node.
        /// </summary>
        /// <returns>list of <see cref="FCHBAInformation"/></returns>
        public List<FCHBAInformation> GetHBAInformation()
        {
            // Logs the display name rather than the raw address, so an IP that resolved to a host
            // name is shown by name.
            Log.Information("GetHBAInformation Host={0}", WMIHostNode.Address.DisplayHostName);

            List<FCHBAInformation> WMIFCHBAInfoList = new List<FCHBAInformation>();

            string WMIClassName = "MSFC_FibrePortHBAAttributes";

            // Order matters: the loop below reads values by position, so index 0 is Active through
            // index 4 is Attributes; adding or reordering entries means updating those indexes
            // too.
            List<KeyValuePair<string, System.Type>> ExpectedPropertyList = new List<KeyValuePair<string, System.Type>>()
            {
                new KeyValuePair<string,System.Type>("Active",typeof(bool)),
                new KeyValuePair<string,System.Type>("HBAStatus",typeof(uint)),
                new KeyValuePair<string,System.Type>("InstanceName",typeof(string)),
                new KeyValuePair<string,System.Type>("UniquePortId",typeof(string)),
                new KeyValuePair<string,System.Type>("Attributes",typeof(System.Management.ManagementBaseObject)),
            };

            Dictionary<int, List<KeyValuePair<string, object>>> WMIPropertyValueByIndex = GetWMIProperties("ROOT\\WMI", WMIClassName, ExpectedPropertyList, null);

            // Each dictionary entry holds one instance's values and yields one FCHBAInformation,
            // so an empty result gives an empty list rather than null.
            foreach (var item in WMIPropertyValueByIndex)
            {
                List<KeyValuePair<string, object>> PropertyValueList = item.Value;

                FCHBAInformation WMIFCHBAInfo = new FCHBAInformation();
                WMIFCHBAInfo.Active = (bool)PropertyValueList[0].Value;
                WMIFCHBAInfo.HBAStatus = (uint)PropertyValueList[1].Value;
                WMIFCHBAInfo.InstanceName = (string)PropertyValueList[2].Value;
                WMIFCHBAInfo.UniquePortId = (string)PropertyValueList[3].Value;

                // Attributes is an embedded WMI object; when it is null, PortWWN and NodeWWN keep
                // their default values and the port is still added to the list.
                System.Management.ManagementBaseObject PropertyAttributes = (System.Management.ManagementBaseObject)PropertyValueList[4].Value;
                if (PropertyAttributes != null)
                {
                    // Each WWN is read as a byte array and rendered as hex by
                    // StringHelper.ByteToHexString, with ':' passed as the separator.
                    WMIFCHBAInfo.PortWWN = StringHelper.ByteToHexString((byte[])PropertyAttributes.GetPropertyValue(PortWWN), ":");
                    WMIFCHBAInfo.NodeWWN = StringHelper.ByteToHexString((byte[])PropertyAttributes.GetPropertyValue(NodeWWN), ":");
                }

                WMIFCHBAInfoList.Add(WMIFCHBAInfo);
            }

            return WMIFCHBAInfoList;
        }
    }
}
