/*
 * Writes application log messages through the Enterprise Library Logger. Messages always go to the
 * General category, and EventLog calls also write to the EventLog category unless per-event
 * throttling suppresses them. The Enabled flag turns every write method off at once. Initialize
 * must run before EventLog, because it sets up ApplicationData and creates the throttle table that
 * ShouldThrottle reads; Set registers per-event windows in that table. The params overloads format
 * the message with string.Format and then call the plain overload.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;


using Alvivia.Common.Configuration;

namespace Alvivia.Common.Logging
{
    using LogParameters = System.Diagnostics.TraceEventType;


    public static class Log
    {
        #region Constants

        /// <summary>
        /// Holds throttle settings per event id. Ids never passed to Set are never throttled.
        /// </summary>
        public static class ThrottleEventLogging
        {
            #region Defaults
            // Default values used for EventID's that should be throttled
            // but do not have specific throttle values.

            public static int IfOccursWithinMinutes_Default = 5;
            /// <summary>
            /// 1440 minutes is one day.
            /// </summary>
            public static int LogInMinutes_Default = 1440;
            #endregion

            /// <summary>
            /// This stays null until Initialize runs, so Set, Remove and ShouldThrottle all need
            /// Initialize first. A concurrent dictionary backs it, so these calls can come from
            /// several threads.
            /// </summary>
            static IDictionary<int, ThrottleEventItem> ThrottledEvents { get; set; }

            public static void Initialize()
            {
                ThrottledEvents = new ConcurrentDictionary<int, ThrottleEventItem>();
            }

            public static void Set(int evtId, int IfOccursWithinMinutes, int LogInMinutes)
            {
                // Indexer assignment replaces any existing item for the id, which also discards
                // that item's recorded times.
                ThrottledEvents[evtId] = new ThrottleEventItem(IfOccursWithinMinutes, LogInMinutes);
            }

            public static void Remove(int evtId)
            {
                ThrottledEvents.Remove(evtId);
            }

            public static bool ShouldThrottle(int evtId)
            {
                ThrottleEventItem throttle = null;
                if (!ThrottledEvents.TryGetValue(evtId, out throttle))
                {
                    return false;
                }

                // ComputeThrottle updates the item's times on every call, so each query itself
                // counts as an occurrence.
                return throttle.ComputeThrottle();
            }
        }

        /// <summary>
        /// Per-event window settings plus the times of the last call and of the last call that was
        /// allowed to log.
        /// </summary>
        class ThrottleEventItem
        {
            public ThrottleEventItem(int argIfOccursWithinMinute, int argEveryNMinutes)
            {
                IfOccursWithinMinute = argIfOccursWithinMinute;
                EveryNMinutes = argEveryNMinutes;
            }

            public int IfOccursWithinMinute { get; set; }
            public int EveryNMinutes { get; set; }
            public DateTime LastEventLoggedTime { get; set; }
            public DateTime LastEventPostTime { get; set; }

            /// <summary>
            /// The first call never throttles; it just stamps both times. A later call throttles
            /// only when the previous call was at most IfOccursWithinMinute minutes ago and the
            /// last logged one at most EveryNMinutes ago. Example with 5 and 1440: calls at 0, 3
            /// and 6 minutes give false, true, true. A call at 20 minutes comes 14 minutes after
            /// the last call, so it logs and resets the logged time. Steady calls every 4 minutes
            /// stay throttled until 1440 minutes have passed since the last logged one.
            /// </summary>
            public bool ComputeThrottle()
            {
                bool ShouldThrottle = false;

                // Initialize first time in
                if (LastEventLoggedTime == DateTime.MinValue || LastEventPostTime == DateTime.MinValue)
                {
                    LastEventLoggedTime = LastEventPostTime = DateTime.Now;
                }
                else
                {
                    DateTime curTime = DateTime.Now;
                    TimeSpan span = curTime.Subtract(LastEventPostTime);
                    if (span.TotalMinutes <= IfOccursWithinMinute)
                    {
                        // Multiple instances of event within s minutes
                        // Has it passed minimum log time
                        if (DateTime.Now.Subtract(LastEventLoggedTime).TotalMinutes <= EveryNMinutes)
                        {
                            // No logging yet
                            ShouldThrottle = true;
                        }
                    }

                    // for next time in ...
                    LastEventPostTime = DateTime.Now;

                    // We are logging
                    if (!ShouldThrottle)
                    {
                        LastEventLoggedTime = DateTime.Now;
                    }
                }

                return ShouldThrottle;
            }
        }

        #endregion

        private static bool _enabled = true;
        public static bool Enabled
        {
	        get { return _enabled; }
	        set { _enabled = value; }
        }

        public static void Initialize()
        {
            ApplicationData.Initialize();
            ThrottleEventLogging.Initialize();
        }

        #region Logging events

        ///<summary>
        /// No context presense.
        ///</summary>
        public static void EventLog(TraceEventType traceEventType, int evtId, string message)
        {
            // Enabled is checked before both writes and before the throttle state is touched.
            if (!Enabled)
                return;

            // Log to the general category.
            Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write(message, Configuration._noCategorySpecified, Configuration._noPriority, evtId, traceEventType);

            // EventLog -- used where events for event log.
            bool shouldThrottle = ThrottleEventLogging.ShouldThrottle(evtId);
            // The General write above happens regardless, so throttling only limits the EventLog
            // category.
            if (!shouldThrottle)
            {
                // Log to the event log category.
                Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write(message, Configuration._categoryEventLog, Configuration._noPriority, evtId, traceEventType);
            }
        }
        public static void EventLog(TraceEventType traceEventType, int evtId, string message, params Object[] values)
        {
            // Formatting happens before the callee checks Enabled, so a malformed format string
            // throws FormatException even when logging is off.
            message = string.Format(message, values);
            Log.EventLog(traceEventType, evtId, message);
        }

        #region Methods defining message

        public static void Information(string message)
        {
            if (!Enabled)
                return;

            LogParameters logParms = LogParameters.Information;
            Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write(message, Configuration._noCategorySpecified, Configuration._noPriority, Configuration._noEventID, logParms);
        }
        public static void Information(string message, params Object[] values)
        {
            message = string.Format(message, values);
            Information(message);
        }

        public static void Warning(string message)
        {
            if (!Enabled)
                return;

            LogParameters logParms = LogParameters.Warning;
            Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write(message, Configuration._noCategorySpecified, Configuration._noPriority, Configuration._noEventID, logParms);
        }
        public static void Warning(string message, params Object[] values)
        {
            message = string.Format(message, values);
            Warning(message);
        }

        public static void Error(string message)
        {
            if (!Enabled)
                return;

            LogParameters logParms = LogParameters.Error;
            Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write(message, Configuration._noCategorySpecified, Configuration._noPriority, Configuration._noEventID, logParms);
        }
        public static void Error(string message, params Object[] values)
        {
            message = string.Format(message, values);
            Error(message);
        }
        public static void Error(System.Exception ex)
        {
            Error(ex.ToString());
        }
        public static void Error(System.Exception ex, string source)
        {
            // Places the exception text first and the source after it, separated by one space.
            string msg = String.Format("{1} {0}", source, ex.ToString());
            Log.Error(msg);
        }

        public static void Critical(string message)
        {
            if (!Enabled)
                return;

            Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write(message, Configuration._noCategorySpecified, Configuration._noPriority, Configuration._noEventID, LogParameters.Critical);
        }
        /// <summary>
        /// Returns the formatted text whether or not logging is enabled.
        /// </summary>
        public static string Critical(string message, params Object[] values)
        {
            message = string.Format(message, values);
            Critical(message);
            return message;
        }
        #endregion Methods defining message

        #endregion Logging events


        #region Logging control

        /// <summary>
        /// Reads the running LogWriter's General source rather than the file, so a level saved by
        /// Configuration shows here only once the writer has reloaded it. All also counts as
        /// verbose, and a missing General source gives false.
        /// </summary>
        public static bool IsSeverityVerbose
        {
            get
            {
                bool result = false;

                if (Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Writer.TraceSources.Keys.Contains(Configuration._noCategorySpecified))
                {
                    Microsoft.Practices.EnterpriseLibrary.Logging.LogSource logSource = Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Writer.TraceSources[Configuration._noCategorySpecified];
                    result = (logSource.Level == SourceLevels.Verbose || logSource.Level == SourceLevels.All);
                }
                return result;
            }
        }

        public static void Verbose(string message)
        {
            if (!Enabled)
                return;

            LogParameters logParms = LogParameters.Verbose;
            Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write(message, Configuration._noCategorySpecified, Configuration._noPriority, Configuration._noEventID, logParms);
        }
        public static string Verbose(string message, params Object[] values)
        {
            message = string.Format(message, values);
            Verbose(message);
            return message;
        }

        #endregion Logging control
    }
}
