/*
 * Holds string constants for WMI helper code: keys for error details placed in an exception's Data
 * dictionary, WMI namespace paths, and the name of the output parameter that carries a method's
 * return value.
 */
using System;

namespace Alvivia.Common.Helpers
{
    public class WMIHelperConstants
    {
        #region Names

        // Exception construction
        public const string WMIErrorStr = "WMI Error";
        // Data stored into ManagementException's Data dictionary
        public const string NameSpaceStr = "Namespace";
        public const string ClassStr = "Class";
        public const string WMIMethodStr = "WMIMethod";
        public const string WMIStatusStr = "Status";
        public const string WMIHostAddressStr = "Host";
        public const string WMIHostUserStr = "User";

        #endregion

        #region name spaces

        public const string WMIClassNameStr = "WMIClass";
        /// <summary>
        /// Namespace used by WMIiSCSIHelper for every iSCSI class it reads or invokes.
        /// </summary>
        public const string WMIStorageNamespace = @"ROOT\Microsoft\Windows\Storage";
        public const string WMIClusterNamespace = @"ROOT\MSCluster";
        public const string WMICimV2Namespace = @"ROOT\cimv2";
        public const string WMIWMINamespace = @"ROOT\WMI";

        #endregion

        public const String WMIInvokeMethodReturnValue = "ReturnValue";

    }
}
