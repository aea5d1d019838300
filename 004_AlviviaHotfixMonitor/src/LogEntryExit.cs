/*
 * Logs "Entering Type.Method" when created and "Exiting Type.Method" when disposed, naming the
 * method that constructed it, so a using block brackets that method's log output.
 */
using System;
using System.Diagnostics;
using Alvivia.Common.Logging;

namespace Alvivia.HotfixMonitor
{
	class LogEntryExit: IDisposable
	{
        private readonly string fullMethodName;

        public LogEntryExit()
        {
            try {
                StackTrace stackTrace = new StackTrace();
                // Frame 0 is this constructor, so frame 1 is the method that created the object.
                var method = stackTrace.GetFrame(1).GetMethod();
                fullMethodName = method.ReflectedType.Name + "." + method.Name;
                Log.Information("Entering {0}", fullMethodName);
            }
            catch(Exception ex) {
                // The failure is only logged; construction still succeeds, so the caller's using
                // block runs normally.
                Log.Error(ex);
            }
        }

        public void Dispose()
        {
            Log.Information("Exiting {0}", fullMethodName);
        }

        /// <summary>
        /// Frames the given text between two lines of asterisks to mark a section in the log.
        /// </summary>
        public static void InsertSectionHeader(string section)
        {
            Log.Information("********************************************************************************");
            Log.Information(section);
            Log.Information("********************************************************************************");
        }
	}
}
