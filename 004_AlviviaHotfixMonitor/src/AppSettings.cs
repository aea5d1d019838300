/*
 * Holds the monitor's runtime settings as one lazily created, process-wide object whose values
 * start at built-in defaults and are replaced from the appSettings section of the application
 * configuration file. The constructor only applies Reset, so config values take effect only after
 * Refresh is called. Refresh re-reads the section and parses each key that is present: flags are
 * unsigned integers where nonzero means true, and intervals are invariant-culture TimeSpan strings
 * converted to milliseconds. On any parse error it logs the error, falls back to all defaults, and
 * then logs the resulting values.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Globalization;
using Alvivia.Common.Logging;
using System.Threading;

namespace Alvivia.HotfixMonitor
{
    public sealed class AppSettings
    {
        /// <summary>
        /// Volatile so the unlocked null check in Instance sees a fully constructed object
        /// published by another thread.
        /// </summary>
        private static volatile AppSettings _instance;
        /// <summary>
        /// One lock object guards both singleton creation in Instance and the re-parsing done in
        /// Refresh.
        /// </summary>
        private static object _lock = new object();

        // All these values SHOULD exist in App.config as appsettings, if they don't, they're set to hardcoded defaults below
		// see http://msdn.microsoft.com/en-us/library/primatives_data_types(v=vs.110).aspx or
		// http://msdn.microsoft.com/en-us/library/system.type.parse(v=vs.110).aspx
        public enum PnpMethod : int
        {
			/// <summary>
			/// The numeric values matter because Refresh casts the parsed AlviviaPnpDetectMethod
			/// integer straight to this enum, so "0", "1" and "2" in config select these members.
			/// </summary>
			NotifyDisabled = 0,			// Timer-based refresh
			NotifyDeviceChange = 1,		// WM_DEVICECHANGE messages
            NotifyWmiEvent = 2          // WMI event Win32_DevicesChangedEvent
        };

        private bool _DisableHostInfoSubmit;
        public bool DisableHostInfoSubmit {
            get { return _DisableHostInfoSubmit; }
        }

        // If true, we'll dump xml submissions to disk.
        private bool _DebugDumpXmlSubmissions;
        public bool DebugDumpXmlSubmissions {
            get { return _DebugDumpXmlSubmissions; }
        }
        
        // If true, everything will be sent to web server on PnP refresh, rather than waiting for AutoRefreshOnSuccess timespan
        private bool _ForcedSubmission;
        public bool ForcedSubmission {
            get { return _ForcedSubmission; }
        }

        // Ignore volume shadow copies (e.g. VSC1, VSC2, etc)
        private bool _IgnoreShadowCopyVolumes;
        public bool IgnoreShadowCopyVolumes {
            get { return _IgnoreShadowCopyVolumes; }
        }

        // Attempt to discover volume descriptors (if volume has no path)
        private bool _SupportVolumeDescriptors;
        public bool SupportVolumeDescriptors {
            get { return _SupportVolumeDescriptors; }
        }
        
        // PnpMethod
        private PnpMethod _AlviviaPnpDetectMethod;
        public PnpMethod AlviviaPnpDetectMethod {
            get { return _AlviviaPnpDetectMethod; }
        }
        /// <summary>
        /// Default 4, and Refresh caps any configured value at 60 with Math.Min.
        /// </summary>
        private uint _CdbRetryCount;
        public uint CdbRetryCount {
            get { return _CdbRetryCount; }
        }
        
        // Periodic synchronization with Alvivia Hotfix Webservices
        private uint _AutoRefreshOnSuccess;
        /// <summary>
        /// Stored in milliseconds; a config value of "1.00:00:00" becomes 86,400,000.
        /// </summary>
        public uint AutoRefreshOnSuccess {
            get { return _AutoRefreshOnSuccess; }
        }
        private uint _AutoRefreshOnFailure;
        public uint AutoRefreshOnFailure {
            get { return _AutoRefreshOnFailure; }
        }
        /// <summary>
        /// Read from the config key AutoRefreshOnVolArrival, not from a key with the property's
        /// full name.
        /// </summary>
        private uint _AutoRefreshOnVolumeArrival;
        public uint AutoRefreshOnVolumeArrival {
            get { return _AutoRefreshOnVolumeArrival; }
        }
        /// <summary>
        /// uint.MaxValue marks this as disabled, and LogAppSettings prints "Disabled" for it
        /// instead of a time.
        /// </summary>
        private uint _DelayedStartSubmission;
        public uint DelayedStartSubmission {
            get { return _DelayedStartSubmission; }
        }
        private bool _DisableDynamicDiskCheck;
        public bool DisableDynamicDiskCheck {
            get { return _DisableDynamicDiskCheck; }
        }
        /// <summary>
        /// The outer check skips the lock once the object exists; the inner check stops two threads
        /// that both saw null from each constructing one.
        /// </summary>
        public static AppSettings Instance {
            get {
                if (_instance == null) {
                    lock (_lock) {
                        if (_instance == null) {
                            _instance = new AppSettings();
                        }
                    }
                }
                return _instance;
            }
        }
        /// <summary>
        /// Private, so Instance is the only way to get an object; it starts from defaults without
        /// reading config.
        /// </summary>
        private AppSettings() {
            Reset();
        }
        /// <summary>
        /// Restores every setting to its default. It runs in the constructor, at the start of
        /// Refresh so keys absent from the file revert instead of keeping earlier values, and again
        /// after a parse failure.
        /// </summary>
        public void Reset() {
            _DisableHostInfoSubmit = false;
            _DebugDumpXmlSubmissions = false;
            _ForcedSubmission = false;
            _IgnoreShadowCopyVolumes = false;
            _SupportVolumeDescriptors = false;
            _AlviviaPnpDetectMethod = PnpMethod.NotifyDisabled;
            _CdbRetryCount = 4;
            // 24*60*60*1000 = 86,400,000 ms, which fits in a uint.
            _AutoRefreshOnSuccess = 24*60*60*1000;		// Default once fully synchronized: one day
            _AutoRefreshOnFailure = 12*60*60*1000;		// Default when NOT fully synchronized: 12 hours
            _AutoRefreshOnVolumeArrival = 60*1000;		// Default when detecting a volume arrival: 1 minute
            _DelayedStartSubmission = uint.MaxValue;	// Default: DISABLED by default
            _DisableDynamicDiskCheck = false;
        }
        /// <summary>
        /// Re-reads the configuration file and replaces every setting, then logs the outcome; the
        /// LogEntryExit wrapper brackets this in the log.
        /// </summary>
        public void Refresh() {
            Reset();
            using (new LogEntryExit()) {
                lock (_lock) {

                    // Reload app.config info
                    ConfigurationManager.RefreshSection("appSettings");
                    // After RefreshSection this reflects the file's current contents; a missing
                    // key yields null, so its default from Reset stays.
                    NameValueCollection appSettings = ConfigurationManager.AppSettings;

                    // One bad value aborts the whole block, and the catch calls Reset, so keys
                    // parsed before it are discarded too; the result is all file values or all
                    // defaults.
                    try {
                        // Default: false
                        if (appSettings["DisableHostInfoSubmit"] != null) {
                            // "0" gives false and any other number such as "1" or "7" gives true;
                            // text like "true" throws FormatException and "-1" throws
                            // OverflowException, both ending in the catch.
                            _DisableHostInfoSubmit = (uint.Parse(appSettings["DisableHostInfoSubmit"]) != 0);
                        }

                        // Default: false
                        if (appSettings["DebugDumpXmlSubmissions"] != null) {
                            _DebugDumpXmlSubmissions = (uint.Parse(appSettings["DebugDumpXmlSubmissions"]) != 0);
                        }

                        // Dfault: false
                        if (appSettings["ForcedSubmission"] != null) {
                            _ForcedSubmission = uint.Parse(appSettings["ForcedSubmission"]) != 0;
                        }

                        // Default: false
                        if (appSettings["IgnoreShadowCopyVolumes"] != null) {
                            _IgnoreShadowCopyVolumes = uint.Parse(appSettings["IgnoreShadowCopyVolumes"]) != 0;
                        }

                        // Default: false
                        if (appSettings["SupportVolumeDescriptors"] != null) {
                            _SupportVolumeDescriptors = uint.Parse(appSettings["SupportVolumeDescriptors"]) != 0;
                        }


                        // Default: PnpMethod.NotifyDisableed
                        if (appSettings["AlviviaPnpDetectMethod"] != null) {
                            // The parsed number is cast directly to PnpMethod with no check
                            // against the defined members.
                            _AlviviaPnpDetectMethod = (PnpMethod)(uint.Parse(appSettings["AlviviaPnpDetectMethod"]));
                        }

                        // Default: 4
                        if (appSettings["CdbRetryCount"] != null) {
                            // For example, "100" yields 60 and "3" yields 3.
                            _CdbRetryCount = Math.Min(uint.Parse(appSettings["CdbRetryCount"]), 60);
                        }

                        // Default: 1 day
                        if (appSettings["AutoRefreshOnSuccess"] != null) {
                            // Parsed with the invariant culture, so "12:00:00" gives 43,200,000 ms
                            // and "1.00:00:00" gives 86,400,000 ms.
                            _AutoRefreshOnSuccess = (uint)TimeSpan.Parse(appSettings["AutoRefreshOnSuccess"], CultureInfo.InvariantCulture).TotalMilliseconds;
                        }

                        // Default: 12 hours
                        if (appSettings["AutoRefreshOnFailure"] != null) {
                            _AutoRefreshOnFailure = (uint)TimeSpan.Parse(appSettings["AutoRefreshOnFailure"], CultureInfo.InvariantCulture).TotalMilliseconds;
                        }

                        // Default: 1 minute
                        if (appSettings["AutoRefreshOnVolArrival"] != null) {
                            _AutoRefreshOnVolumeArrival = (uint)TimeSpan.Parse(appSettings["AutoRefreshOnVolArrival"], CultureInfo.InvariantCulture).TotalMilliseconds;
                        }

                        // Default: disabled (uint.MaxValue)
                        if (appSettings["DelayedStartSubmission"] != null) {
                            // Any value present replaces the disabled sentinel; "00:05:00" gives
                            // 300,000 ms.
                            _DelayedStartSubmission = (uint)TimeSpan.Parse(appSettings["DelayedStartSubmission"], CultureInfo.InvariantCulture).TotalMilliseconds;
                        }

                        // Default: false
                        if (appSettings["DisableDynamicDiskCheck"] != null) {
                            _DisableDynamicDiskCheck = (uint.Parse(appSettings["DisableDynamicDiskCheck"]) != 0);
                        }
                    }

                    catch(Exception ex)
                    {
                        Log.Error(ex);
                        // Reset here wipes values assigned before the failing key, so a partly
                        // applied configuration never survives.
                        Reset();
                    }

                    // Runs after both success and failure, still inside the lock, so it logs the
                    // set of values just produced.
                    LogAppSettings();
                }
            }
		}

        // Log to the log file all the relevant information
        public void LogAppSettings() {
            // Logs the six flags first, then the PnP method, then the intervals and retry count,
            // all at Information level.
            Log.Information("DisableHostInfoSubmit={0}, DumpXmlSubmissions={1}, ForcedSubmission={2}, IgnoreShadowCopyVolumes={3}, SupportVolumeDescriptors={4}, DisableDynamicDiskCheck={5}", 
                _DisableHostInfoSubmit, _DebugDumpXmlSubmissions, _ForcedSubmission, _IgnoreShadowCopyVolumes, _SupportVolumeDescriptors, _DisableDynamicDiskCheck);
            Log.Information("AlviviaPnpDetectMethod={0}", _AlviviaPnpDetectMethod);
            // Millisecond fields are turned back into TimeSpan for readability, so 86,400,000
            // prints as 1.00:00:00.
            Log.Information("AutoRefreshOnSuccess={0}, AutoRefreshOnFailure={1}, AutoRefreshOnVolumeArrival={2}, DelayedStartSubmission={3}, CdbRetryCount={4}", new TimeSpan(0, 0, 0, 0, (int)_AutoRefreshOnSuccess), new TimeSpan(0, 0, 0, 0, (int)_AutoRefreshOnFailure), new TimeSpan(0, 0, 0, 0, (int)_AutoRefreshOnVolumeArrival), (_DelayedStartSubmission == uint.MaxValue) ? "Disabled" : (new TimeSpan(0,0,0,0,(int)_DelayedStartSubmission)).ToString(), Instance.CdbRetryCount);
        }
    }
}
