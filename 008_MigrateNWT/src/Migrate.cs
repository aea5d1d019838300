/*
 * Command-line entry point that sets up file logging, reads the group management profiles and
 * reports the outcome on the console and in the log. The process exits with 0 whether or not any
 * profiles are found, and with 1 when a step throws.
 */
using System;
using System.Linq;
using System.Management.Automation;
using System.Security;
using Alvivia.Powershell.Cmdlets;
using Alvivia.Powershell.Helper;
using Alvivia.Common.Logging;
using Alvivia.Powershell.DataObjects;
using MellaTia;
using Alvivia.Common.Helpers;
using Alvivia.Powershell.PSLogger;
using Alvivia.Common.Exceptions;

namespace MigrateNWT
{
    class Migrate
    {
        static int Main(string[] args)
        {
            // The logger is initialized before MigrateCredentials runs, because every path through
            // that method writes to Log; its returned int becomes the process exit code.
            NimblePSLogger.Init("MigrateNWT.log");
            return MigrateCredentials();
        }

        private static int MigrateCredentials()
        {
            int returnVal = 0;
            string LogString = String.Empty;
            try
            {
                GroupMgmtProfileContainer oGMProfileContainer;
                oGMProfileContainer = NWTConfigHelper.GetGroupMgmtProfileContainer();
                string userName = WindowsUserHelper.GetCurrentWindowsUserName();
                LogString = String.Format("Running Utility as user '{0}'", userName);
                NimPSVolSnapCmdletBase.LogOnConsole(LogString, ConsoleColor.Cyan);
                Log.Information(LogString);

                // An empty profile container is not a failure: both messages are printed in red
                // and 0 is returned.
                if (oGMProfileContainer.Count() == 0)
                {
                    string text = MsgID.USER_DATA_DOES_NOT_EXIST.ToString();
                    LogString = NimbleResourceManager.getFormattedString(text, userName);
                    NimPSVolSnapCmdletBase.LogOnConsole(LogString, ConsoleColor.Red);

                    LogString = String.Format("No Group Management IP to Migrate. Returning Success.");
                    NimPSVolSnapCmdletBase.LogOnConsole(LogString, ConsoleColor.Red);
                    Log.Information(LogString);

                    return returnVal;
                }

                Console.WriteLine("Successfully Done.Exiting");
                Log.Information("Successfully Migrated");
            }
            catch (Exception error)
            {
                // Any exception from loading profiles or reading the user name ends here, and is
                // written only to the log, not the console.
                LogString = String.Format("MigrateCredentials failed with exception '{0}' ", error);
                Log.Error(LogString);
                return 1;
            }
            return returnVal;
        }

    }
}
