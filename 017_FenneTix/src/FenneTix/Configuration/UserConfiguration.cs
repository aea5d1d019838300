/*
 * Declares the program's command-line options as attributed properties, each attribute giving a
 * switch name, a default and help text. The constructor runs only after the base constructor has
 * handled the arguments. Unless help was requested, it then checks the two logging switches: they
 * may not be given together, and whichever one is given must equal NCS or NSM, ignoring case, or a
 * pre-usage error message is recorded. GetApplicationPathsForLoggingCommand reads the same two
 * switches and turns the accepted value into the .config paths of the matching executables.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Alvivia.Common.CommandLine;
using Alvivia.Common.Configuration;

/// <summary>
/// User configuration options
/// </summary>
namespace FenneTix.Configuration
{
    public class UserConfiguration : UserConfigurationBase
    {
        /// <summary>
        /// The name passed to IsAssigned for the verbose switch; it must stay equal to the
        /// AssignName on the VerboseLogging property's attribute, or the lookups below stop
        /// matching.
        /// </summary>
        private const string VerboseLoggingArgument = "VerboseLogging";
        private const string DefaultLoggingArgument = "DefaultLogging";
        /// <summary>
        /// NCS and NSM are the only values either logging switch accepts; every comparison with
        /// them ignores case.
        /// </summary>
        private const string NCSArgumentValue = "NCS";
        private const string NSMArgumentValue = "NSM";



        #region User Configuration Parameters
        /* User configuration options. These will be setup by command line options such as -CaseNo=12345
         * This mechanism uses Reflection.
         */
        [UserConfigurationBoolAtribute(AssignName = "Advanced", Default = false, Description = "This option enables Advanced Support options that is used by Alvivia Support Team and Development to run diagnostics on customer machine. These options need not be exposed to customer", DisplayInHelp = true)]
        public bool Advanced { get; set; }

        /// <summary>
        /// Unlike its neighbours it carries no configuration attribute, so no switch name, default
        /// or help text is declared for it here.
        /// </summary>
        public string NDSMInfoCollectionPath { get; set; }

        [UserConfigurationBoolAtribute(AssignName = "Analyze", Default = false, Description = "This option enables Advanced Support options that is used by Alvivia Support Team and Development to run analysis of collected information for humans. These options need not be exposed to customer at the moment", DisplayInHelp = true)]
        public bool Analyze { get; set; }

        [UserConfigurationStringAtribute(AssignName = "AnalyzeInputDir", Default = "", Description = "For /Analyze=True, Directory where the FenneTix ZIP file is uncompressed and stored", DisplayInHelp = true)]
        public string AnalyzeInputDir { get; set; }

        [UserConfigurationStringAtribute(AssignName = "AnalyzeNdsmOptions", Default = "", Description = "For /Analyze=True, Options to use when converting NDSM event log data into XML spreadsheets (32-bit hex input option)", DisplayInHelp = true)]
        public string AnalyzeNdsmOptions { get; set; }

        /// <summary>
        /// Nullable with Default = null, which leaves room to tell an omitted switch apart from an
        /// explicit True or False.
        /// </summary>
        [UserConfigurationBoolAtribute(AssignName = "CheckHotfixes", Default = null, Description = "Check system for required hotfixes")]
        public bool? CheckHotfixes { get; set; }

        [UserConfigurationBoolAtribute(AssignName = "ReturnError", Default = false, Description = "This is an error case to test the installer.", DisplayInHelp = false)]
        public bool ReturnError { get; set; }

        /// <summary>
        /// After the constructor's check passes this holds NCS or NSM in some letter case; any
        /// other value leads to a pre-usage error message.
        /// </summary>
        [UserConfigurationStringAtribute(AssignName = "VerboseLogging", Default = "", Description = "Sets log level to verbose (more logging).", DisplayInHelp = true)]
        public string VerboseLogging { get; set; }

        [UserConfigurationStringAtribute(AssignName = "DefaultLogging", Default = "", Description = "Sets log level to default (standard level of logging).", DisplayInHelp = true)]
        public string DefaultLogging { get; set; }

        [UserConfigurationBoolAtribute(AssignName = "DsmEnableTrace", Default = null, Description = "Test WindowsBridge function to enable or disable Alvivia DSM Tracing().", DisplayInHelp = true)]
        public bool? DsmEnableTrace { get; set; }

        [UserConfigurationStringAtribute(AssignName = "DsmFunctionMask", Default = "", Description = "Test WindowsBridge function DsmEnableTrace to specify Alvivia DSM tracing function mask in hex format.. eg FFFF", DisplayInHelp = true)]
        public string DsmFunctionMask { get; set; }

        [UserConfigurationStringAtribute(AssignName = "GetTargetArrayCount", Default = "", Description = "Test WindowsBridge function GetTargetArrayCount() given a connected volume serial number. NDSM is required for this", DisplayInHelp = true)]
        public string GetTargetArrayCount { get; set; }

        [UserConfigurationStringAtribute(AssignName = "GetMPIOPathList", Default = "", Description = "Test WindowsBridge function GetMPIOPathList() given a connected volume serial number. NDSM is required for this", DisplayInHelp = true)]
        public string GetMPIOPathList { get; set; }

        [UserConfigurationStringAtribute(AssignName = "GetArrayBinMapInfo", Default = "", Description = "Test WindowsBridge function GetArrayBinMapInfo() to return arrqay group Binmap information given a connected volume serial number. NDSM is required for this", DisplayInHelp = true)]
        public string GetArrayBinMapInfo { get; set; }

        /// <summary>
        /// The switch name and the property name differ here; lookups by name, such as IsAssigned,
        /// use the AssignName, as the logging constants show.
        /// </summary>
        [UserConfigurationBoolAtribute(AssignName = "GetPeltaNoClaimedVolumes", Default = false, Description = "Lists all Volumes claimed by PeltaNo", DisplayInHelp = true)]
        public bool IsGetPeltaNoClaimedVolumes { get; set; }

        [UserConfigurationBoolAtribute(AssignName = "NDSMListAllInfo", Default = false, Description = "Lists information, binmap and statistics about all Volumes claimed by PeltaNo", DisplayInHelp = true)]
        public bool IsNDSMListAllInfo { get; set; }

        [UserConfigurationBoolAtribute(AssignName = "NDSM", Default = false, Description = "Lists information, binmap and statistics about all Volumes claimed by PeltaNo", DisplayInHelp = true)]
        public bool IsNDSM { get; set; }

        [UserConfigurationStringAtribute(AssignName = "DestinationDirInput", Default = "", Description = "Destination for the Host Logs (file path)", DisplayInHelp = true)]
        public string DestinationDirInput { get; set; }

        [UserConfigurationStringAtribute(AssignName = "CaseNo", Default = "", Description = "Alvivia Support Case Number (5 to 8 digits)", DisplayInHelp = true)]
        public string CaseNo { get; set; }

        [UserConfigurationStringAtribute(AssignName = "ZipFileName", Default = "", Description = "File Name for the compressed Host logs (alphanumeric)", DisplayInHelp = true)]
        public string ZipFileName { get; set; }

        [UserConfigurationBoolAtribute(AssignName = "SystemInfo", Default = null, Description = "Include System information to troubleshoot VSS and other issues. If False, only Alvivia logs from past few days would be included. Default is True")]
        public bool? SystemInfo { get; set; }

        [UserConfigurationBoolAtribute(AssignName = "PerformanceInfo", Default = null, Description = "Include Performance counter sample for few minutes to troubleshoot performance or other issues. Default is False")]
        public bool? PerformanceInfo { get; set; }

        [UserConfigurationBoolAtribute(AssignName = "Upload", Default = null, Description = "Automatically Upload the generated ZIP package to Alvivia Support FTP site. Default is True")]
        public bool? Upload { get; set; }

        [UserConfigurationInt32Atribute(AssignName = "CollectDays", Default = null, Description = "Include log and event viewer items from past 'N' days")]
        public int? CollectDays { get; set; }
        
        /// <summary>
        /// The doubled backslashes in this regular string literal make the help text read
        /// \\&lt;share&gt;\dir\&lt;CaseNo&gt;.
        /// </summary>
        [UserConfigurationStringAtribute(AssignName= "UploadToCustomDir", Default="", Description="For QA to be able to copy to \\\\<share>\\dir\\<CaseNo>", DisplayInHelp=true )]
        public string UploadToCustomDir { get; set; }
        #endregion

         /// <summary>
        /// Returns application paths (application .config files) used for logging commands
        /// </summary> 
        public String[] GetApplicationPathsForLoggingCommand()
        {
            // Definitely assigned before use, because the only path that skips both assignments
            // throws.
            String commandValue;
            List<String> appPaths = new List<String>();

            // VerboseLogging is tested first, so if both switches were assigned, which the
            // constructor reports as an error, the verbose value wins.
            if (this.IsAssigned(VerboseLoggingArgument))
            {
                 commandValue = this.VerboseLogging;
            }
            else if (this.IsAssigned(DefaultLoggingArgument))
            {
                 commandValue = this.DefaultLogging;

            }
            else
            {
                // Callers must make sure one logging switch was given; otherwise this throws a
                // plain Exception rather than returning an empty array.
                throw new Exception(String.Format("Method can only be invoked if {0} or {1} is assigned a value.",
                    VerboseLoggingArgument, DefaultLoggingArgument));
            }

            
            // A case-insensitive match, so nsm, Nsm and NSM all select the setup manager
            // executable.
            if (String.Compare(commandValue,NSMArgumentValue, true) == 0)
            {
                appPaths.Add("Alvivia.SetupManager.exe");
            }
            

            // A separate if rather than an else, but a value cannot equal both constants, so at
            // most one branch adds entries; a value matching neither leaves the list empty.
            if (String.Compare(commandValue, NCSArgumentValue, true) == 0)
            {
                appPaths.Add("Alvivia.ConnectionManager.exe");
                appPaths.Add("Alvivia.Connectionservice.exe");
            }
            
            // Rewrites each bare executable name in place as the .config name of its full path;
            // NCS sends two entries through this loop and NSM sends one.
            for (int index = 0; index < appPaths.Count; index++)
            {
                appPaths[index] = ApplicationConfigurationFile.ExecutableToAppConfigName(
                    ApplicationInformation.GetFullExecutablePath(appPaths[index]));
            }

            // The array holds zero, one or two paths, in the order the names were added.
            return appPaths.ToArray();
        }

        /// <summary>
        /// The base constructor runs first, so the switch properties and IsHelp are already
        /// available when the checks below run.
        /// </summary>
        public UserConfiguration(string[] args)
            : base(args)
        {
            
            // When help is requested the logging checks are skipped, so a bad logging value does
            // not add an error message to a help request.
            if (!this.IsHelp)
            {
                //Check for invalid combined arguments first (i.e. using both arguments together.)
                if (this.IsAssigned(VerboseLoggingArgument) && this.IsAssigned(DefaultLoggingArgument))
                {
                    // Only the conflict message is set in this case; the early return below skips
                    // the value check, so a conflicting pair never also gets an invalid-value
                    // message.
                    this.SetPreUsageErrorMessage(String.Format("{0} and {1} cannot both be specified.",
                        VerboseLoggingArgument, DefaultLoggingArgument));
                    
                    return;
                }
                else if (this.IsAssigned(VerboseLoggingArgument) || this.IsAssigned(DefaultLoggingArgument))
                {
                    // Exactly one of the two switches is assigned at this point, so the value and
                    // the switch name taken here both come from that same switch.
                    String value = this.IsAssigned(VerboseLoggingArgument) ? 
                        this.VerboseLogging : this.DefaultLogging;
                     String argument = this.IsAssigned(VerboseLoggingArgument) ? 
                        VerboseLoggingArgument : DefaultLoggingArgument;

                    // True when the value is an accepted one: VerboseLogging=ncs gives true and no
                    // error, while VerboseLogging=ALL gives false.
                    bool valueAssignedError =
                        (String.Compare(value, NCSArgumentValue, true) == 0) ||
                        (String.Compare(value, NSMArgumentValue, true) == 0);

                    if (!valueAssignedError)
                    {
                        // For VerboseLogging=ALL the recorded text is "VerboseLogging assigned
                        // invalid value ALL."; the constructor simply returns afterwards without
                        // throwing.
                        this.SetPreUsageErrorMessage(String.Format("{0} assigned invalid value {1}.", argument, value));
                    }
                }
            }
        }
    }
}
