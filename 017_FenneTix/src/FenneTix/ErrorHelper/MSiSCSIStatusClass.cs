/*
 * Turns a numeric iSCSI status into text by casting it through int to IscsiError and calling
 * ToString. Only an empty result or an exception falls back to uppercase hex such as 0x1F.
 */
using System;
using static Alvivia.Common.iSCSI.WindowsBridge;

namespace FenneTix.ErrorHelper
{
    internal static class MSiSCSIStatusClass
    {
        public static string find(uint scsistatus, bool returnHexIfNotFound)
        {
            string s = string.Empty;
            try
            {
                s = ((IscsiError)(int)scsistatus).ToString();
            }
            catch (Exception)
            {

            }
            if (string.IsNullOrEmpty(s))
            {
                s = "0x" + scsistatus.ToString("X");
            }
            return s;
        }
    }
}
