using System;
using System.Management.Automation; // Windows PowerShell assembly.

using System.Net;
using System.Net.Sockets;


using Alvivia.Powershell.DataObjects;
using Alvivia.Powershell.Helper;
using Alvivia.Powershell.PSException;
using Alvivia.Powershell.PSLogger;
using Alvivia.Common;
using Alvivia.Common.Logging;
using MellaTia;
using Alvivia.Common.Helpers;
using System.Collections.Generic;
using Alvivia.Powershell.PSOperations;

namespace Alvivia.Powershell.Cmdlets
{
    /// <summary>
    /// This cmdlet registers group management IP and user credentials or Windows user into 
    /// local registry. Default is current logged in user.
    /// </summary>
    /// <example>
    ///     <code>$result = Set-NWTConfiguration -GroupMgmtIP 192.168.1.80</code>
    ///     <code>$result = Set-NWTConfiguration -GroupMgmtIP 192.168.1.80 -Credential $Credential</code>
    /// </example>
   
    [Cmdlet(VerbsCommon.Set, "NWTConfiguration", DefaultParameterSetName = "Set One or more Group management ips")]
    public class SetNWTConfigurationCmdlet : NimPSCmdletBase
    {
        /// <summary>
        /// Passed to the base class along with a default message code.
        /// </summary>
        private static readonly string CMDLET_NAME = "Set-NWTConfiguration";
        /// <summary>
        /// GroupMgmtIPList is a PowerShell parameter which accepts group management IP list.
        /// </summary>
        [ValidateNotNullOrEmpty]
        [Parameter(Mandatory = true,
                   Position = 0,
                   ValueFromPipeline = true,
                   ValueFromPipelineByPropertyName = true,
                   ParameterSetName = "Set One or more Group management ips",
                   HelpMessage = "This Parameter Set accepts one or more Group Management IP")]
        public IPAddress[] GroupMgmtIPList;

        /// <summary>
        /// GroupMgmtIP is a PowerShell parameter which accepts single group management IP.
        /// </summary>
        [ValidateNotNullOrEmpty]
        [Parameter(Mandatory = true,
                   Position = 0,
                   ValueFromPipeline = true,
                   ValueFromPipelineByPropertyName = true, 
                    ParameterSetName = "Set Group management ip with credentials.",
                   HelpMessage = "This Parameter Set accepts one group management IP followed by User name and password")]
        public IPAddress GroupMgmtIP;
        /// <summary>
        /// The credentialObj powershell parameter take the input from user in credential Object in 
        /// which usename and password is stored which is encrypted.
        /// </summary>
        [ValidateNotNullOrEmpty]
        [Parameter(Mandatory = true,
                    ValueFromPipeline = true,
                    ValueFromPipelineByPropertyName = true,
                    ParameterSetName = "Set Group management ip with credentials.",
                    HelpMessage  = "This parameter set accepts one group management IP at a time and stores the user name and password in an encrypted format in registry.")]
        public PSCredential CredentialObj;
        /// <summary>
        /// The session is created per cmdlet instance and closed in ProcessRecord's finally block.
        /// </summary>
        NimSession NimbleRESTSession = new NimSession();
        public SetNWTConfigurationCmdlet() : base(CMDLET_NAME, MsgID.NOT_DEFINED_MESSAGE) { }
        /// <summary>
        /// BeginProcessing Function Start Logging process from cmdlet.
        /// </summary>
        protected override void BeginProcessing()
        {
            NimblePSLogger.Init("NimblePowerShell.log");
            Log.Information("------------------------------------------------------");
            Log.Information("Executing Cmdlet Set-NWTConfiguration");
            Log.Information("------------------------------------------------------");
        }

        /// <summary>
        /// Validate End user Credentials against nimble group. Throw exception if fails
        /// </summary>
        /// <param name="ConfigInfo"></param>
        private void ValidateUserCredentials(GroupMgmtProfileConfigInfo ConfigInfo)
        {
            try
            {
                // Building the client is the credential check; any failure is reported as a group
                // connection failure with the cause kept as the inner exception.
                this.NimbleRESTSession.RESTClient = CreateGroupManagementClient(ConfigInfo);
            }
            catch (Exception e)
            {
                Log.Error("ValidateUserCredentials failed against Nimble Group. Error={0}", e.Message);
                throw new NimblePSException(MsgID.GROUP_CONNECT_FAILED, e);
            }
        }

        /// <summary>
        /// Only IPv4 addresses pass. Others get a non-terminating error, so the remaining addresses
        /// in a list are still processed.
        /// </summary>
        private bool ValidateIPAddress(IPAddress IP)
        {
            // An IPv6 address such as ::1 fails here, although PowerShell bound it as a valid
            // IPAddress.
            if(IP.AddressFamily== AddressFamily.InterNetwork)
            {
                return true;
            }
            Log.Error("Group management IP {0} entered is not in correct format", IP);
            WriteError(new ErrorRecord(new NimblePSException(MsgID.GROUP_MGMT_IP_INPUT_ERR), MsgID.GROUP_MGMT_IP_INPUT_ERR.ToString(),
                                       ErrorCategory.InvalidArgument, this));
            return false;
        }

        /// <summary>
        /// ProcessRecord Function executes all the supported operation.
        /// </summary>
        /// <exception cref="NimblePSException">Exception Ocurs While Performing Required Operation</exception>
        protected override void ProcessRecord()
        {
            Log.Information("Entered process record for SET-NWTConfiguration cmdlet");
            try
            {
                // The list parameter set only records addresses, with no credential check and no
                // profile.
                if (GroupMgmtIPList != null && GroupMgmtIPList.Length > 0)
                {
                    foreach (IPAddress IP in GroupMgmtIPList)
                    {
                        if (ValidateIPAddress(IP))
                        {
                            NWTConfigHelper.AddEntriesToGrpMgmtIpList(IP.ToString());
                        }
                    }
                }
                else if (ValidateIPAddress(GroupMgmtIP))
                {
                    // The profile is stored only after the credentials connect successfully.
                    CreateNWTConfigProfile();
                }
            }
            catch (NimblePSException e)
            {
                Log.Error("Failed to Set NWT configuration ,Exception:{0}", e);
                ThrowTerminatingError(new ErrorRecord(e, e.errorID.ToString(), ErrorCategory.InvalidResult, this));
            }
            catch (Exception e)
            {
                Log.Error("Failed to set nwt configuration , Exception message:{0}", e);
                // Unexpected exceptions are reported under the bad configuration file code.
                ThrowTerminatingError(new ErrorRecord(new NimblePSException(MsgID.BAD_CFG_FILE, e), MsgID.BAD_CFG_FILE.ToString(), ErrorCategory.InvalidResult, this));
            } finally
            {
                // The session is closed even when an error was thrown.
                CloseNimSession(NimbleRESTSession, false);
            }
            Log.Information("Exiting process record for SET-NWTConfiguration cmdlet");
        }
        /// <summary>
        /// Create NimbleConfig profile for the Current Registry. It Perform the below operations to create config profile 
        /// Validate admin username password.
        /// Add GroupMgmtIP to GrpMgmtIPLists in the registry.
        /// Finally adding Admin's Config Parameters in the registry against GroupMgmtIP and windows user name
        /// </summary>
        /// <exception cref="NimblePSException">Exception Ocurs While Performing Required Operation</exception>
        /// <param name="record">Existing profile to use instead of the given group management IP</param>
        public void CreateNWTConfigProfile(GroupMgmtProfileConfigInfo record = null)
        {
            // When a record is given, it replaces this new object and its IP replaces the cmdlet's
            // GroupMgmtIP. The credentials are still taken from CredentialObj.
            GroupMgmtProfileConfigInfo configData = new GroupMgmtProfileConfigInfo();

            if (record != null)
            {
                configData = record;
                this.GroupMgmtIP = record.GroupMgmtIP;
            }
            else
            {
                configData.GroupMgmtIP = this.GroupMgmtIP;
            }
            configData.UserName = CredentialObj.UserName;
            configData.UserPwd = CredentialObj.Password;

            // Consider connected user name
            List<String> userList = new List<string>();

            
            // The same profile is written for the current Windows user and for the local SYSTEM
            // account, so both can use it.
            userList.Add(WindowsUserHelper.GetCurrentWindowsUserName());
            userList.Add("NT AUTHORITY\\SYSTEM");

            // Validate admin Credentials against nimble array
            ValidateUserCredentials(configData);

            // Add GroupMgmtIp to registry.
            NWTConfigHelper.AddEntriesToGrpMgmtIpList(this.GroupMgmtIP.ToString());

            // The container is read once, before the loop, so writes made inside the loop are not
            // seen by these searches.
            GroupMgmtProfileContainer searchContainer = Helper.NWTConfigHelper.GetGroupMgmtProfileContainer();
            foreach (string windowsUserName in userList)
            {
                configData.WindowsUser = windowsUserName;
                // An existing profile for the same IP and Windows user is overwritten in place
                // rather than duplicated.
                List<String> matchCfgList = searchContainer.SearchGroupMgmtProfileNames(configData.GroupMgmtIP, configData.WindowsUser, false);
                string reg_keyName_forProfile;
                if (matchCfgList.Count > 0)
                {
                    reg_keyName_forProfile = matchCfgList[0]; 
                } else
                {
                    // Add Configuration parameters to be data stored inside registry
                    reg_keyName_forProfile = GroupMgmtProfileConfigInfo.FormatGroupMgmtProfileRegKeyValueName(configData.GroupMgmtIP, configData.WindowsUser, configData.UserName);
                }
                NWTConfigHelper.SetConfigParametersForGrpMgmtProfile(reg_keyName_forProfile, configData);
            }
        }
    }
}
