/*
 * Converts a DSM notification type number into its name. Values 0 through 9 are listed; any other
 * value, including a negative one, comes back as uppercase hex, such as 0xA for 10.
 */
using System.Collections.Generic;
using System;
using System.Linq;

namespace FenneTix.ErrorHelper
{
    internal static class DSM_NOTIFICATION_TYPEClass
    {
        static Dictionary<int, string> DSM_NOTIFICATION_TYPEToDefineDictionary = new Dictionary<int, string>()
        {
            { 0, "DeviceFailure" },
            { 1, "PathFailure" },
            { 2, "PathOnLine" },
            { 3, "ThrottleIO" },
            { 4, "ResumeIO" },
            { 5, "SetCurrentPath" },
            { 6, "ThrottleIO_V2" },
            { 7, "ResumeIO_V2" },
            { 8, "SetCurrentPath_V2" },
            { 9, "MaxDsmNotificationType" },
        };


        public static string find(int aDSM_NOTIFICATION_TYPE, bool returnHexIfNotFound)
        {
            string s = string.Empty;
            try
            {
                var lookup = DSM_NOTIFICATION_TYPEToDefineDictionary.ToLookup(x => x.Key, x => x.Value);
                // The lookup returns an empty sequence for a missing key, so Single throws. The
                // empty catch then leaves s empty, which triggers the hex fallback below.
                s = lookup[aDSM_NOTIFICATION_TYPE].Single();
            }
            catch (Exception)
            {
            }

            if (string.IsNullOrEmpty(s))
            {
                s = "0x" + aDSM_NOTIFICATION_TYPE.ToString("X");
            }
            return s;
        }
    }
}
