/*
 * Declares the service's boolean command-line switches as attributed properties. Each attribute
 * gives a switch name, help text, a false default and, for most switches, whether it shows in
 * help. The constructor passes the raw arguments to the base class.
 */
using Alvivia.Common.CommandLine;

namespace Alvivia.ConnectionService.CommandLine
{
    public class UserConfiguration: UserConfigurationBase
    {
        [UserConfigurationBoolAtribute(AssignName = "CreateConfig", Description = "Run executable as server instead of Windows Service.", Default = false, DisplayInHelp = false)]
        public bool IsCreateConfig { get; set; }

        /// <summary>
        /// DisplayInHelp is not set here, so whether this switch shows in help depends on the
        /// attribute's own default.
        /// </summary>
        [UserConfigurationBoolAtribute(AssignName = "Server", Description = "Run executable as server instead of Windows Service.", Default = false)]
        public bool IsRunAsServer { get; set; }

        [UserConfigurationBoolAtribute(AssignName = "TestConfiguration", Description = "Test reading/writing configuration information.", Default = false, DisplayInHelp=false)]
        public bool IsTestConfiguration { get; set; }

        [UserConfigurationBoolAtribute(AssignName = "SetupServiceRestart", Description = "Setup service to auto resart.", Default = false, DisplayInHelp = false)]
        public bool IsSetupServiceRestart { get; set; }

        [UserConfigurationBoolAtribute(AssignName = "Rebalance", Description = "Perform a synchronous NCS rebalance.", Default = false, DisplayInHelp = true)]
        public bool IsRebalance { get; set; }

        [UserConfigurationBoolAtribute(AssignName = "Rescan", Description = "Perform a synchronous disk rescan.", Default = false, DisplayInHelp = true)]
        public bool IsRescan { get; set; }

        /// <summary>
        /// Per its description, this hidden switch covers logging for both the Rebalance and Rescan
        /// switches.
        /// </summary>
        [UserConfigurationBoolAtribute(AssignName = "LogRebalance", Description = "Log Rebalance/Rescan CLI activity", Default = false, DisplayInHelp = false)]
        public bool IsLogRebalance { get; set; }

        /// <summary>
        /// The argument array goes straight to the base constructor; this class adds no handling of
        /// its own.
        /// </summary>
        public UserConfiguration(string[] args):base(args)
        {
        }
    }
}
