/*
 * This is a console exercise that writes a message at each severity through Log, before and after
 * switching the configured level, to confirm that logging calls go through. The static Exercise
 * runs twice, with the event-log flag false and then true. Each run saves Verbose to the
 * configuration file if the writer is not already verbose and waits 20 seconds for the change to
 * be seen. It then logs through a new Verification, sets the default level, waits again, and logs
 * once more. Any exception is printed to the console, and the finally block puts Verbose back when
 * the run started at Verbose.
 */
using System;
using System.Diagnostics;
using System.Threading;

using Alvivia.Common.Configuration;

namespace Alvivia.Common.Logging
{

    // Verification of logging
    //     Confirm that logging was called

    public class Verification : MarshalByRefObject
    {
        /// <summary>
        /// The three arguments are not read; construction only pauses for 200 ms.
        /// </summary>
        public Verification(string p1, string p2, string p3)
        {
            Thread.Sleep(200);
        }
        public static void Exercise()
        {
            Exercise(false);
            Exercise(true);
        }

        private static void Exercise(bool writeToEventLog)
        {
            // Setup Log to start and restore initial state.
            bool isSeverityVerbose = Log.IsSeverityVerbose;

            try
            {
                Console.WriteLine("Current logging severity IsVerbose={0}.", isSeverityVerbose);
                if (!isSeverityVerbose)
                {
                    Console.WriteLine("Setting severity level to Verbose.");
                    Alvivia.Common.Logging.Configuration.SetLogVerbose(ApplicationConfigurationFile.Filename);

                    Console.WriteLine("Sleeping to insure configuration changes recognized -- sleep ms={0}.", 20 * 1000);
                    // 20 * 1000 ms is 20 seconds, which gives the cached configuration time to
                    // reload the saved level.
                    Thread.Sleep(20 * 1000);
                }
                Verification verification = new Verification("SampleParm1", "SampleParm2", "SampleParm3");
                verification.Exercise(111, 111.111F, new DateTime(2000, 1, 2, 3, 4, 5, 6, DateTimeKind.Utc), "111", writeToEventLog);


                Console.WriteLine("Setting severity level to Default.");
                Alvivia.Common.Logging.Configuration.SetLogDefault(ApplicationConfigurationFile.Filename);

                Console.WriteLine("Sleeping to insure configuration changes recognized -- sleep ms={0}.", 20 * 1000);
                Thread.Sleep(20 * 1000);
                // Prints the level captured at the start of the run, not the current one.
                Console.WriteLine("Current logging severity IsVerbose={0}.", isSeverityVerbose);

                verification.Exercise(222, 222.222F, new DateTime(2001, 2, 3, 4, 5, 6, 7, DateTimeKind.Utc), "222", writeToEventLog);


                // Logs written to both trace and event log ...
                Alvivia.Common.Logging.Log.EventLog(TraceEventType.Information, 2015, "Some message to the event log.");
                Alvivia.Common.Logging.Log.EventLog(TraceEventType.Information, 2015,
                    "Some message: value1={0}, value2={1}.", 123, "test data", writeToEventLog);
                Console.WriteLine("Logs written to without error");


                // Writes under a category name that is neither General nor EventLog. Any exception
                // this raises is caught and printed below.
                Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write(
                    "Error durring logging",
                    "Fake category will cause error during logging",
                        Alvivia.Common.Logging.Configuration._noPriority, Alvivia.Common.Logging.Configuration._noEventID, TraceEventType.Critical);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Logs written to with error:\n{0}", ex);
            }
            finally
            {
                // Initial state
                if (isSeverityVerbose)
                {
                    // Only a run that started at Verbose needs this step, since the try block has
                    // already set the default level.
                    Alvivia.Common.Logging.Configuration.SetLogVerbose(ApplicationConfigurationFile.Filename);
                    Console.WriteLine("Configuration.SetLogVerbose();");
                }
            }
        }

        private void Exercise(int int32Arg, float floatArg, DateTime dateTimeArg, string stringArg, bool writeToEventLog)
        {
            // Exercise ...
            try
            {
                // Throwing and catching gives the exception a stack trace before its text is
                // logged.
                Exception ex = new Exception("Any exception");
                throw ex;
            }
            catch (Exception ex)
            {
                Log.Error(ex.ToString());
            }

            // Critical error messages
            Log.Critical("Critical message");
            Log.Critical("Critical 2 parms: {0}, {1}", 123, 198.12m);

            // Error
            Log.Error("Error message");
            Log.Error("Error 2 parms: {0}, {1}", 123, 198.12m);

            // Warning
            Log.Warning("Warning message");
            Log.Warning("Warning message writen to event log too.");
            Log.Warning("Warning 3 parms: {0}, {1} {2}", true, "Parm 1", DateTime.Now.ToString("yyyyMMdd hh:mm:ss.fff"));

            // Inspection, configuration ... also info
            Log.Information("Log information message");
            Log.Information("Log information message written also to event log");
            Log.Information("Information 1 parameter: IsVerbose = {0}", Log.IsSeverityVerbose);


            // Trace code
            if (Log.IsSeverityVerbose)
            {
                // These lines run only while the live writer is verbose. They normally appear in
                // the first pass but not after the default level has been restored and reloaded.
                Log.Verbose("Verbose message");
                Log.Verbose("Verbose message written also to event log");
                Log.Verbose("Verbose message with 1 parameter: {0}", "a lone parameter");
            }
        }
        /// <summary>
        /// The finalizer only pauses for 100 ms on the finalizer thread.
        /// </summary>
        ~Verification()
        {
            Thread.Sleep(100);
        }
    }
}
