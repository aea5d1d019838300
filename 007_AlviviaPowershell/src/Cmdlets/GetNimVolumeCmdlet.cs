/*
 * Gets the storage volumes visible to this host and writes them to the pipeline. ProcessRecord
 * builds a GetNimVolRequest from the Detailed switch and runs GetNimVolOperation through
 * ThreadedExecutor, which relays the operation's progress as verbose output and returns once the
 * operation signals completion. A successful response is written one volume at a time in sorted
 * key order. Any failure becomes a terminating error. BeginProcessing opens the log, and both the
 * finally block of ProcessRecord and StopProcessing clear the volume dictionary and release the
 * logger.
 */
using System.Collections.Generic;
using System.Management.Automation;
using Alvivia.Powershell.DataObjects;
using Alvivia.Powershell.PSLogger;
using Alvivia.Common.Logging;
using Alvivia.Powershell.PSException;
using Alvivia.Powershell.PSOperations;
using MellaTia;
using System.Reflection;
using Alvivia.Common.Collection;

namespace Alvivia.Powershell.Cmdlets
{
    [Cmdlet(VerbsCommon.Get, "NimVolume")]
    public class GetNimVolumeCmdlet : PSCmdlet
    {

        [Parameter(ParameterSetName = "ByDetailed")]
        [ValidateNotNullOrEmpty()]
        public SwitchParameter Detailed;

        /// <summary>
        /// Kept as a field rather than a local so StopProcessing, which PowerShell calls on a
        /// different thread when the user presses Ctrl+C, can reach the running executor and cancel
        /// it.
        /// </summary>
        private ThreadedExecutor threadedExec;
        

        /// <summary>
        /// The case-insensitive comparer applies only until PrintNimbleVolumes replaces this
        /// instance with the response's own dictionary, whose comparer then governs key lookups.
        /// </summary>
        private Dictionary<string,NimbleVolume> NimbleVolumes = new Dictionary<string,NimbleVolume>(System.StringComparer.OrdinalIgnoreCase);

        private PSOperation operation;

        private void PrintNimbleVolumes(GetNimVolResponse response)
        {
            NimbleVolumes = response.NimbleVolumes;

            if (NimbleVolumes.Count > 0)
            {
                // Keys are copied and sorted with NaturalStringComparer so the output order does
                // not depend on the dictionary's enumeration order.
                List<string> keys = new List<string>(NimbleVolumes.Keys);
                keys.Sort(new NaturalStringComparer());
                foreach (string ky in keys)
                {
                    WriteObject(NimbleVolumes[ky]);
                }
            }
            else
            {
                WriteVerbose( NimbleResourceManager.getFormattedString(MsgID.No_NVols_Found.ToString()));
            }

            // BoundParameters contains Verbose only when -Verbose is typed on the command line,
            // including -Verbose:$false; setting $VerbosePreference alone does not add it, so the
            // residual mapping is then not written.
            if(MyInvocation.BoundParameters.ContainsKey("Verbose") && (response.ResidualMapping!=null))
            {
                WriteObject(response.ResidualMapping);
            }
        }

        protected override void BeginProcessing()
        {
            try
            {
                // Failures here are logged and swallowed, so ProcessRecord still runs even if
                // logging setup or the version lookup throws.
                NimblePSLogger.Init("NimblePowerShell.log");
                Log.Information("------------------------------------------------------");
                Log.Information("Executing Cmdlet Get-NimVolume");
                Log.Information("------------------------------------------------------");
                string assemblyVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
                Log.Information("NWT version '{0}'", assemblyVersion);
            }
            catch (System.Exception ex)
            {
                Log.Error(ex);   
            }
        }

        protected override void ProcessRecord()
        {
            GetNimVolResponse response = null;

            // Build the request
            GetNimVolRequest request = new GetNimVolRequest();
            // IsPresent is false when the switch is omitted, so the default request is not
            // detailed.
            request.Detailed = Detailed.IsPresent;
            request.GetDetailsForSpecificMgmtIp = true;
            
            operation = new GetNimVolOperation(request);
            
            // Run blocks this pipeline thread until the operation finishes, so the Response read
            // below is complete.
            using (this.threadedExec = new ThreadedExecutor(operation, this))
            {
                try
                {
                    // Run the GetNimVolOperation on a separate thread, receive progress reports,
    	            // write them to the Verbose (progress) channel, and wait until the operation
                    // completes before continuing execution.
                    this.threadedExec.Run();
                    response = operation.Response as GetNimVolResponse;

                    if (response == null)
                    {
                        Log.Error("GetnimVolOperation returned null response.");
                        // This exception is caught by the general handler below and surfaces as a
                        // Virtualization_Nimble_Not_Found error, not as an argument error.
                        throw new System.ArgumentNullException();
                    }

                    if (response.ErrorCode == MsgID.Success)
                    {
                        PrintNimbleVolumes(response);
                    }
                    else
	                {
                        MsgID errorCode = response.ErrorCode;
                        string errorMessage = NimbleResourceManager.getFormattedString(errorCode.ToString());
                        // Caught by the first handler below, which turns it into an ErrorRecord
                        // whose id is the exception's errorID.
                        throw new NimblePSException(response.ErrorCode, response.InternalErrorMessage);
		            }
                }
                catch (NimblePSException ex)
                {
                    Log.Error("Cmdlet failed with Nimble exception={0}", ex);
                    // ThrowTerminatingError stops the pipeline, but the finally block still runs
                    // first.
                    ThrowTerminatingError(new ErrorRecord(ex, ex.errorID.ToString(), ErrorCategory.InvalidResult, this));
                }
                catch (System.Exception ex)
                {
                    Log.Error("Cmdlet failed with exception={0}", ex);
                    ThrowTerminatingError(new ErrorRecord(new NimblePSException(MsgID.Virtualization_Nimble_Not_Found, ex), MsgID.Virtualization_Nimble_Not_Found.ToString(), ErrorCategory.InvalidResult, this));
                }
                finally
                {
                    // Runs on success and on every error path, so the logger is released once for
                    // each ProcessRecord.
                    NimbleVolumes.Clear();
                    NimblePSLogger.Release();
                }
            }
        }

        protected override void StopProcessing()
        {
            Log.Information("User pressed Ctrl+c to cancel execution.");
            // The field is null if Ctrl+C arrives before ProcessRecord has created the executor.
            if (this.threadedExec != null)
            {
                this.threadedExec.CancelExecution();
            }

            NimbleVolumes.Clear();
            NimblePSLogger.Release();
        }
    }
}
