/*
 * Holds fixed timeout bounds and recommended values, a depth-first registry search for the first
 * integer value with a given name, and logging helpers that send each message to both Log and
 * ConsoleLog. Apart from its read-only fields, the class keeps no state.
 */
using System;
using Microsoft.Win32;
using System.Security.Principal;
using FenneTix;
using FenneTix.Configuration;
using Alvivia.Common.Logging;

namespace Alvivia.UpdateConfiguration
{
    class iSCSITimeOutValues
    {
        #region Private Data

        private static readonly int MAX_ARRAY_FAILOVERTIME_SEC = 120;
        private static readonly int MAX_LINKDOWNTIMEPLUS_PDOREMOVE_SEC = 300;
        private static readonly int MIN_LINKDOWN_TIME = 15;
        private static readonly int MAX_LINKDOWN_TIME = 45;
        private static readonly int MIN_PDOREMOVEPERIOD_TIME = 30;
        private static readonly int MAX_PDOREMOVEPERIOD_TIME = 120;
        /// <summary>
        /// Each Reco_ value lies inside its MIN/MAX pair: 30 is within 15..45 for link-down time,
        /// and 90 is within 30..120 for the PDO removal period. Together, 30 + 90 = 120 stays under
        /// the combined limit of 300.
        /// </summary>
        private static readonly int Reco_TimeOutValue = 60;
        private static readonly int Reco_MaxRequestHoldTime = 120;
        private static readonly int Reco_LinkDownTime = 30;
        private static readonly int Reco_PDORemovePeriod = 90;

        private static readonly bool Reco_UseCustomPathRecoveryInterval = true;
        private static readonly int Reco_PathRecoveryInterval = 40;

        #endregion // Private Data

        #region Public Methods

        public static bool ProcessIfOption(UserConfiguration userConfiguration)
        {
            return false;
        }

        #endregion // Public Methods

        /// <summary>
        /// Searches only below root, never root's own values. For each child it first scans the
        /// child's value names; if none match, it recurses into that child before trying the next
        /// sibling. The first match in depth-first order wins, and keyPath becomes that key's full
        /// name. With no match it returns false, with value 0 and keyPath empty.
        /// </summary>
        private static bool _searchIntValue(
            RegistryKey root,
            String searchKey,
            out int value,
            out String keyPath)
        {
            bool found = false;
            keyPath = "";
            value = 0;
            foreach (string name in root.GetSubKeyNames())
            {
                // A SecurityException while opening or reading a child skips that child, and the
                // search goes on with the next sibling.
                try
                {
                    using (RegistryKey subKey = root.OpenSubKey(name))
                    {
                        foreach (string kname in subKey.GetValueNames())
                        {
                            if (kname == searchKey)
                            {
                                found = true;
                                keyPath = subKey.ToString();
                                // The matched value must be a boxed int (a DWORD); any other type
                                // makes this cast throw InvalidCastException, which the catch does
                                // not handle.
                                value = (int)subKey.GetValue(searchKey);
                                break;
                            }
                        }

                        if (!found)
                        {
                            // The recursive call overwrites value and keyPath, so a failed descent
                            // leaves them reset to 0 and empty.
                            found = _searchIntValue(subKey, searchKey, out value, out keyPath);
                        }
                        if( found )
                        {
                            break;
                        }
                    }
                }
                catch (System.Security.SecurityException)
                {
                }

                if (found)
                {
                    break;
                }
            }

            return found;
        }
        static private void WriteLogWarn(String msg)
        {
            Log.Warning(msg);
            ConsoleLog.WriteLine(msg);
        }
        /// <summary>
        /// error selects Log.Error over Log.Information; the console copy is written in both cases.
        /// </summary>
        static private void WriteLog(String msg, bool error)
        {
            if (error)
            {
                Log.Error(msg);
            }
            else
            {
                Log.Information(msg);
            }
            ConsoleLog.WriteLine(msg);
        }
    }
}
