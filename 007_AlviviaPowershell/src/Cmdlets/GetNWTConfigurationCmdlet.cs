using System;
using System.Collections.Generic;
using System.Management.Automation; // Windows PowerShell assembly.
using System.Reflection;
using Alvivia.Common.Helpers;
using Alvivia.Powershell.DataObjects;
using Alvivia.Powershell.Helper;
using Alvivia.Powershell.PSException;
using Alvivia.Powershell.PSLogger;
using Alvivia.Common.Logging;
using MellaTia;

namespace Alvivia.Powershell.Cmdlets
{
    /// <summary>
    /// This cmdlet prints the existing configuration details like all added registered group management IP, Username and windows user name.
    /// </summary>
    /// <example>
    ///     <code>$result = Get-NWTConfiguration</code>
    ///     <code>$result</code>
    /// </example>

    [Cmdlet(VerbsCommon.Get, "NWTConfiguration")]
    public class GetNWTConfigurationCmdlet : PSCmdlet
    {
        /// <summary>
        ///  BeginProcessing Function Start Logging process from cmdlet.
        /// </summary>

        protected override void BeginProcessing()
        {
            // The log is configured on every cmdlet run and released in ProcessRecord's finally
            // block, so each invocation builds a fresh logger before writing anything.
            NimblePSLogger.Init("NimblePowerShell.log");
            Log.Information("------------------------------------------------------");
            Log.Information("Executing Cmdlet Get-NWTConfiguration");
            Log.Information("------------------------------------------------------");
            // The version comes from the executing assembly, so the log records the cmdlet build
            // that actually ran.
            String cmdletVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            Log.Information("NWT version '{0}'", cmdletVersion);
        }

        /// <summary>
        /// Calls other function and gets the list of registered group management IPs, Username, Windows user.
        /// </summary>
        /// <exception cref="NimblePSException">Exception Ocurs While Performing Required Operation</exception>

        protected override void ProcessRecord()
        {
            Log.Information("Entered process record for Get-NWTConfiguration");
            try
            {
                // The whole result is built first and written as one object, so a failure part way
                // writes nothing to the pipeline.
                PSNWTConfigurationData nwtConfigData = PSFormat();
                WriteObject(nwtConfigData);
            }
            catch (NimblePSException e)
            {
                // A NimblePSException already carries its message code, so that code becomes the
                // error ID as it is, with no further logging here.
                ThrowTerminatingError(new ErrorRecord(e, e.errorID.ToString(), ErrorCategory.InvalidResult, this));
            }
            catch (Exception e)
            {
                // Any other exception is logged in full and wrapped under the generic
                // configuration error code, keeping the original as the inner exception.
                Log.Error("Failed to Get NWT configuration, Exception:{0}", e);
                ThrowTerminatingError(new ErrorRecord(new NimblePSException(MsgID.GET_CFG_GENERIC_ERROR, e, ErrorCategory.NotSpecified), MsgID.GET_CFG_GENERIC_ERROR.ToString(), ErrorCategory.InvalidResult, this));
            }
            finally
            {
                // The logger is released on success and on failure alike; ThrowTerminatingError
                // leaves through this block too.
                NimblePSLogger.Release();
            }

            // This runs after Release, so it goes through whatever logger state Release leaves
            // behind.
            Log.Information("Exited process record for Get-NWTConfiguration");
        }
        /// <summary>
        /// StopProcessing Function Stop Ctrl+C(Abort).
        /// </summary>
        protected override void StopProcessing()
        {
            Log.Information("User pressed Ctrl+c to cancel execution.");
            // Cancelling releases the logger because ProcessRecord's finally block may not be
            // reached.
            NimblePSLogger.Release();
        }
        /// <summary>
        /// This function gets Formatted data from GetGrpMgmtIpsList and GetGroupMgmtProfileContainer and stores into PSNWTConfigurationData Entity. 
        /// </summary>
        /// <returns>The Formatted Data in PSNWTConfigurationData object</returns>
        /// <exception cref="NimblePSException">Exception Ocurs While Performing Required Operation</exception>
        
        private PSNWTConfigurationData PSFormat()
        {
            // The constructor creates both lists, so an empty registry still yields empty lists
            // and never null.
            PSNWTConfigurationData nwtConfig = new PSNWTConfigurationData();
            nwtConfig.GroupMgmtIPList = NWTConfigHelper.GetGrpMgmtIpsList();
            GroupMgmtProfileContainer container = NWTConfigHelper.GetGroupMgmtProfileContainer();
            // One entry is emitted per stored profile; the password is left out and only IP, user
            // name and Windows user are copied.
            foreach (KeyValuePair<string, GroupMgmtProfileConfigInfo> dictItem in container.GroupMgmtProfiles)
            {
                PSGroupMgmtConfigInfo pSGroupData = new PSGroupMgmtConfigInfo()
                {
                    GroupMgmtIP = dictItem.Value.GroupMgmtIP,
                    UserName = dictItem.Value.UserName,
                    WindowsUser = dictItem.Value.WindowsUser,
                };

                nwtConfig.GroupMgmtIPAndUserList.Add(pSGroupData);
            }
            return nwtConfig;
        }
    }
}
