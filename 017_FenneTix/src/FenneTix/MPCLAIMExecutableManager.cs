/*
 * Collects multipath disk details by running mpclaim.exe through the ExecutableManager machinery.
 * Create first checks the RunMPCLAIM setting and the installed msdsm.sys driver version. It then
 * runs "mpclaim.exe -s -d" once to list disks and parses disk numbers from the stdout file that
 * run produced. Finally it runs "mpclaim.exe -s -d <n>" for each number on a fresh instance with
 * output appended. Create catches and logs exceptions instead of letting them escape.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace FenneTix
{
    public class MPCLAIMExecutableManager : ExecutableManager
    {
        /// <summary>
        /// The OS version 6.2, build 9200, selects the first driver version rule below.
        /// </summary>
        static int WINDOWS2012MAJORVER=6;
        static int WINDOWS2012MINORVER=2;
        static int WINDOWS2012BUILDVER=9200;

        /// <summary>
        /// The OS version 6.1, build 7601, selects the second driver version rule.
        /// </summary>
        static int WINDOWS2008R2MAJORVER = 6;
        static int WINDOWS2008R2MINORVER = 1;
        static int WINDOWS2008R2BUILDVER = 7601;

        /// <summary>
        /// The lowest acceptable private part of msdsm.sys on the 6.1.7601 system.
        /// </summary>
        static int WINDOWS2008R2_MSDSM_SYS_MIN_PrivateNum=22343;

        /// <summary>
        /// On 6.2.9200 the driver is rejected only when its minor part is at most 2 and its private
        /// part is below this number.
        /// </summary>
        static int WINDOWS2012_MSDSM_SYS_MIN_PrivateNum = 20656;
        static int WINDOWS2012_MSDSM_SYS_MIN_MinorNum = 2;

        //http://support.microsoft.com/kb/2821052
        //MPIO Dynamic Load Balancing Policies are not applied when the Load Balancing Policy Is set on the MSDSM
        public static bool IsKB2821052Present(DiagnosticConfiguration diagnosticConfiguration)
        {
            // Defaults to true, so any other OS version, and any failure to read the versions,
            // lets mpclaim run.
            bool rslt = true;
            try
            {
                String path = "%SystemRoot%";

                path = Environment.ExpandEnvironmentVariables(path);
                path = System.IO.Path.Combine(path, "System32\\drivers\\msdsm.sys");

                FileVersionInfo FileVersion = FileVersionInfo.GetVersionInfo(path);
                Version OSVersion = Environment.OSVersion.Version;

                if (
                      (OSVersion.Major == WINDOWS2012MAJORVER) &&
                      (OSVersion.Minor == WINDOWS2012MINORVER) &&
                      (OSVersion.Build == WINDOWS2012BUILDVER)
                   )
                {
                    // Example: a driver version 6.2.9200.20000 has minor part 2 and private part
                    // 20000, which is below 20656, so the result is false. Version 6.2.9200.20656,
                    // or any minor part above 2, passes.
                    if ((FileVersion.FileMinorPart <= WINDOWS2012_MSDSM_SYS_MIN_MinorNum) &&
                        (FileVersion.FilePrivatePart < WINDOWS2012_MSDSM_SYS_MIN_PrivateNum))
                    {
                        rslt = false;
                    }
                }
                else if (
                            (OSVersion.Major == WINDOWS2008R2MAJORVER) &&
                            (OSVersion.Minor == WINDOWS2008R2MINORVER) &&
                            (OSVersion.Build == WINDOWS2008R2BUILDVER)
                        )
                {
                   // Only the private part is compared here: 22342 fails and 22343 passes.
                   if (FileVersion.FilePrivatePart < WINDOWS2008R2_MSDSM_SYS_MIN_PrivateNum)
                   {
                       rslt = false;
                   }
                }



            }
            catch (System.Exception exp)
            {
                diagnosticConfiguration.AppendError("IsKB2821052Present check failed" + exp);
            }
            return rslt;
        }

        /// <summary>
        /// http://technet.microsoft.com/en-us/library/cc725907.aspx#BKMK_GetInformation
        /// </summary>
        /// <param name="diagnosticConfiguration"></param>
        /// /* 
        ///MSDSM-supported Disks:
        ///
        ///    MPIO Disk1   Healthy       FAILOVER ONLY           7                   60 s                  * Round Robin With Subset                         ALVIVIA  PROD01                          2.1
        ///--------------------------------------------------------------------------------------------
        ///MPIO Disk1                       3354434336303037353362363639633962376536343130 * ALVIVIA
        ///
        ///    DSM Name                         : MSDSM
        ///
        ///    LB Policy   : Round Robin With Subset
        ///    Lock Time                        : 60
        ///    Timer Started                    : False    
        ///    Path ID                          : 4 (6 0 0 0)
        ///    State       : Active
        ///    Unavailable : Unavailable 33810262530
        ///
        ///
        ///    Controlling Controller (CC)      : Controller A
        ///    Preferences Owner (PO)           : N/A
        ///    Switch Controller (SC)           : Controller B
        ///    Failback Controller (FC)         : N/A
        ///    Device Status                    : Standby
        ///    Preferred Path                   : Yes
        ///    Optimized                        : Yes
        ///    Failed Over                      : No
        ///    Suspended                        : No\r\n
        ///    VDS Path                         : 
        ///
        ///
        /// */
        public List<uint> GetMPIODiskNumbers(DiagnosticConfiguration diagnosticConfiguration)
        {
            // Stays empty when the listing file is missing.
            List<uint> disk_numbers = new List<uint>();

            string params_disks = "mpclaim.exe -s -d";

            // A positive output delay makes Read sleep five seconds before reading the stream to
            // its end. The process gets one minute before it is killed.
            int waitMsForOutput = 5000;
            int waitMsForProcessExit = 60000;
                    
            // Execute fills _stdoutFilename through setupOutFileNames, and the file read below
            // relies on that.
            this.Execute(diagnosticConfiguration, params_disks, false, waitMsForOutput, waitMsForProcessExit);
            
            if (File.Exists(_stdoutFilename) == false)
            {
                diagnosticConfiguration.AppendInfo("mpclaim file name:" + _stdoutFilename + " does not exit.");
                return disk_numbers;
            }


            using (var fs = File.OpenRead(_stdoutFilename))
            using (var reader = new StreamReader(fs))
            {
                string line = null;
                while ((line = reader.ReadLine()) != null)
                {                    
                    string pattern = "MPIO Disk";
                    string instance_number = "";                    
                    
                    // Leading whitespace is trimmed because summary rows are indented. The header
                    // line that Read writes, "mpclaim.exe -s -d", never matches the pattern.
                    line = line.TrimStart();

                    if (line.StartsWith(pattern) == true)
                    {
                        // Collects the digits directly after "MPIO Disk": "MPIO Disk12 Healthy"
                        // gives 12, and "MPIO Disks" gives nothing. Both the summary row and the
                        // detail header for a disk match, so the same number can be added more
                        // than once.
                        for (int x = pattern.Length; x < line.Length; x++)
                        {
                            if (Char.IsDigit(line[x]) == false)
                            {
                                break;
                            }
                            instance_number += line[x];
                        }
                    }
                    if (instance_number.Length > 0)
                    {
                        // A digit run beyond the range of int makes int.Parse throw, and that
                        // exception propagates to the caller.
                        disk_numbers.Add((uint)int.Parse(instance_number));
                    }                    
                }
            }
        return disk_numbers;
        }


        /// <summary>
        /// The new modifier hides the base static Create rather than overriding it, so callers must
        /// name this class.
        /// </summary>
        new public static void Create(DiagnosticConfiguration diagnosticConfiguration, string Parameter)
        {
            try
            {
                // RunMPCLAIM is nullable: null or true proceeds, and only an explicit false skips
                // the run.
                if (diagnosticConfiguration.RunMPCLAIM != null)
                {
                    if (diagnosticConfiguration.RunMPCLAIM == false)
                    {
                        diagnosticConfiguration.AppendInfo("RunMPCLAIM is set to FALSE. Will not run MPCLAIM");
                        return;
                    }
                }
                if (IsKB2821052Present(diagnosticConfiguration) == false)
                {
                    diagnosticConfiguration.AppendInfo("MPCLAIM -s -d <disk#> cannot be run as the required MSDSM.SYS hotfix in KB2821052 is not present and system may BSOD.");
                    return;
                }


                // The listing runs on its own instance because Execute records the command line
                // only once per instance.
                List<uint> disk_numbers = new MPCLAIMExecutableManager().GetMPIODiskNumbers(diagnosticConfiguration);
                diagnosticConfiguration.AppendInfo("Found " + disk_numbers.Count + " on the system to run MPCLAIM on it");
                foreach (uint disk_number in disk_numbers)
                {
                    // A failure on one disk is logged, and the loop moves on to the next disk.
                    try
                    {
                        string expandedParameter = "mpclaim.exe -s -d " + disk_number.ToString().Trim();
                        // Uses a fresh instance per disk for the same reason, so each run gets its
                        // own command, process and output paths.
                        MPCLAIMExecutableManager execManager = new MPCLAIMExecutableManager();                                            
                        
                        int waitMsForOutput = 5000;
                        int waitMsForProcessExit = 60000; 

                        // Append mode makes Read open the output files with AppendText, so each
                        // disk's output is added after earlier content instead of replacing it.
                        execManager.Execute(diagnosticConfiguration, expandedParameter, true, waitMsForOutput, waitMsForProcessExit);
                    }
                    catch (System.Exception exp)
                    {
                        diagnosticConfiguration.AppendError(exp);
                    }
                }
            }
            catch (System.Exception exp)
            {                
                diagnosticConfiguration.AppendError(exp);                
            }
        }        
    }
}
