using System;
using System.Collections.Generic;
using System.Net;
using System.Management.Automation;
using Alvivia.Powershell.DataObjects;
using Alvivia.Powershell.Helper;
using Alvivia.Powershell.PSException;
using Alvivia.Common.Logging;
using Alvivia.Common.Exceptions;
using MellaTia;
using Alvivia.Common.Helpers;
using Alvivia.Powershell.PSLogger;

namespace Alvivia.Powershell.Cmdlets
{
    /// <summary>
    /// Clears the NWT configuration.
    /// optionally, user can specify a particular IP to be removed
    /// </summary>
    [Cmdlet("Clear", "NWTConfiguration")]
    public class ClearNWTConfigurationCmdlet : PSCmdlet
    {
        /// <summary>
        /// should be valid ipv4/ipv6 address associated with a NWT setting
        /// </summary>
        [ValidateNotNullOrEmptyAttribute]
        [Parameter(Mandatory = false, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        public IPAddress GroupMgmtIP;

        /// <summary>
        /// don't ask for confirmation
        /// </summary>
        [ValidateNotNullOrEmptyAttribute]
        [Parameter(Mandatory = false)]
        public SwitchParameter Force;

        /// <summary>
        /// switch to specify whether to fetch credentials for current logged in windows credentials or for all users
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmptyAttribute]
        public SwitchParameter CurrentWindowsUser;

        /// <summary>
        /// Initialize logging for the cmdlet
        /// </summary>
        protected override void BeginProcessing()
        {
            // The logger is set up once per pipeline here and released in ProcessRecord and
            // StopProcessing.
            NimblePSLogger.Init("AlviviaPowerShell.log");

            Log.Information("------------------------------------------------------");
            Log.Information("Executing Cmdlet Clear-NWTConfiguration");
            Log.Information("------------------------------------------------------");
        }
        
        /// <summary>
        /// clear NWT configuration
        /// will be used to delete a specified GMIP settings.
        /// if no GMIP is specified, will delete all the GMIP settings
        /// </summary>
        protected override void ProcessRecord()
        {
            Log.Information("Entered the process record for Clear-NWTConfiguration cmdlet");
            try
            {
                bool clearAll = false;
                if (GroupMgmtIP == null)
                {
                    clearAll = true;

                    // Clearing every address asks once with the general prompt; Force skips
                    // asking. A declined prompt logs and returns without deleting anything.
                    if (!Force.IsPresent && !ShouldContinue(NimbleResourceManager.getFormattedString(MellaTia.MsgID.NWT_CLEAR_PROFILE_PROMPT.ToString()) + Environment.NewLine +
                                    NimbleResourceManager.getFormattedString(MellaTia.MsgID.CONTINUE_OP.ToString()), NimbleResourceManager.getFormattedString(MellaTia.MsgID.CONTINUE.ToString())))
                    {
                        Log.Information("user chose not to run Clear-NWTConfig");
                        return;
                    }
                }
                else
                {
                    if (!Force.IsPresent)
                    {
                        // Clearing one address puts that address into the prompt text. The
                        // confirmation is asked before any profile is read or deleted.
                        if (!ShouldContinue(NimbleResourceManager.getFormattedString(MellaTia.MsgID.NWT_CLEAR_IP_PROMPT.ToString(), GroupMgmtIP.ToString()) + Environment.NewLine +
                                                        NimbleResourceManager.getFormattedString(MellaTia.MsgID.CONTINUE_OP.ToString()), NimbleResourceManager.getFormattedString(MellaTia.MsgID.CONTINUE.ToString())))
                        {
                            Log.Information("user chose not to run Clear-NWTConfig");
                            return;
                        }
                    }
                }

                // The decision is made in the prompt branch above so that only the confirmation
                // step differs between the two paths.
                if (clearAll)
                {
                    NWTConfigHelper.DeleteAllGrpMgmtIpSettings();
                }
                else
                {
                    DeleteNWTMgmtProfile();
                }
            }
            catch (NimblePSException exAlviviaPS)
            {
                Log.Error("clear NWT-Configuration failed with exception : {0}.", exAlviviaPS.Message);
                // Errors from the cmdlet's own exception type keep their errorID as the PowerShell
                // error ID.
                this.ThrowTerminatingError(new ErrorRecord(exAlviviaPS, exAlviviaPS.errorID.ToString() /*errID*/, ErrorCategory.InvalidOperation, this));
            }
            catch (Exception e)
            {
                Log.Error("Clear-NWTConfiguration Failed with the exception {0}", e);
                // Any other failure is wrapped with CLEAR_NWT_FAILED, so callers see one error ID
                // whatever the inner cause.
                this.ThrowTerminatingError(new ErrorRecord(new NimblePSException(MsgID.CLEAR_NWT_FAILED, e), MsgID.CLEAR_NWT_FAILED.ToString() /*errID*/, ErrorCategory.InvalidOperation, this));
            }
            finally
            {
                // Releases the logger on every path, including a user cancel and a terminating
                // error, which means the exit message below is logged after the release.
                NimblePSLogger.Release();
            }
            Log.Information("Exiting the process record for Clear-NWTConfiguration cmdlet");
        }

        /// <summary>
        /// Delete the NWT mgmt profiles saved for the group management IP
        /// </summary>
        public void DeleteNWTMgmtProfile(GroupMgmtProfileConfigInfo record = null)
        {
            // Filled with the saved profile user names for GroupMgmtIP, then refilled after the
            // deletes to see whether any remain.
            List<string> usernames = new List<string>();

            if (record != null)
            {
                // A passed record replaces the cmdlet's GroupMgmtIP, so later calls on this
                // instance use that address too.
                GroupMgmtIP = record.GroupMgmtIP;
            }

            GroupMgmtProfileContainer NWTProfileContainer = NWTConfigHelper.GetGroupMgmtProfileContainer();

            if (CurrentWindowsUser.IsPresent)
            {
                // With CurrentWindowsUser, only profiles saved for the signed-in Windows user are
                // chosen for this address.
                usernames.AddRange(NWTProfileContainer.SearchGroupMgmtProfileNames(GroupMgmtIP, WindowsUserHelper.GetCurrentWindowsUserName(), true));
            }
            else
            {
                // Without the switch, every user's profile for this address is chosen.
                usernames.AddRange(NWTProfileContainer.SearchGroupMgmtProfiles(GroupMgmtIP));
            }

            if ((usernames.Count) > 0)
            {
                foreach (string username in usernames)
                {
                    NWTConfigHelper.DeleteGrpMgmtIpSetting(GroupMgmtIP.ToString(), username);
                }

                usernames.Clear();

                // now reload the container and see if there are auth profiles for this IP still present.
                NWTProfileContainer = NWTConfigHelper.GetGroupMgmtProfileContainer();
                // This search ignores CurrentWindowsUser, so after a current-user clear, entries
                // left by other users keep the address entry alive.
                usernames.AddRange(NWTProfileContainer.SearchGroupMgmtProfiles(GroupMgmtIP));
            }
            else if (CurrentWindowsUser.IsPresent)
            {
                // Profiles saved by other users for this address keep the address entry alive.
                usernames.AddRange(NWTProfileContainer.SearchGroupMgmtProfiles(GroupMgmtIP));
            }

            // If none are left for this IP address, delete the local entry for this IP address using the 
            // null username to indicate to do this.
            if (usernames.Count == 0)
            {
                // Runs also when nothing matched at first, so the address entry is removed even
                // when it has no saved profiles.
                NWTConfigHelper.DeleteGrpMgmtIpSetting(GroupMgmtIP.ToString(), null);
            }
        }

        /// <summary>
        /// StopProcessing code will get executed on ctrl+c
        /// </summary>
        protected override void StopProcessing()
        {
            Log.Information("User pressed Ctrl+c to cancel execution.");
            // Ctrl+C can stop the run before ProcessRecord's finally runs, so the logger is
            // released here as well.
            NimblePSLogger.Release();
        }
    }
}
