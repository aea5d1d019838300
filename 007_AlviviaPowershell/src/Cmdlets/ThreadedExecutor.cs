/*
 * Runs a PSOperation on a background thread while the calling cmdlet thread drains its progress
 * messages. The messages go into a blocking queue and are written as verbose output on the calling
 * thread, because PowerShell allows cmdlet Write methods only on the pipeline thread. Run
 * subscribes to progress, starts the thread, drains the queue until an event marks the operation
 * complete, and then joins the thread. CancelExecution aborts the thread and closes the queue so
 * the drain loop ends.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using Alvivia.Common.Logging;
using Alvivia.Powershell.PSOperations;

namespace Alvivia.Powershell.Cmdlets
{
    public sealed class ThreadedExecutor : IDisposable
    {
        private Thread bgThread;
        private PSOperation psOperation;
        private System.Management.Automation.PSCmdlet cmdlet;
        private BlockingCollection<string> progressBuffer;

        public ThreadedExecutor(PSOperation op, System.Management.Automation.PSCmdlet cmdlet)
        {
            psOperation = op;
            this.cmdlet = cmdlet;
            // The thread is created here but started only in Run, which passes the operation as
            // its start argument.
            bgThread = new Thread(ExecuteThreadedOperation);
            progressBuffer = new BlockingCollection<string>();
        }
        
        private static void ExecuteThreadedOperation(object data)
        {
            PSOperation op = (PSOperation)data;
            op.Execute();
        }

        public void Run()
        {
            Log.Information("Threaded execution start");

            if (progressBuffer != null)
            {
                // The handler is subscribed before the thread starts so that early progress events
                // are not lost.
                psOperation.progressChanged += OnProgressChanged;
            }
            bgThread.Start(psOperation);

            WaitForCompletion();

            bgThread.Join();

            if (progressBuffer != null)
            {
                psOperation.progressChanged -= OnProgressChanged;
                progressBuffer.Dispose();
                progressBuffer = null;
            }

            Log.Information("Threaded execution end");
        }

        void OnProgressChanged(object sender, Alvivia.Powershell.PSOperations.ProgressChangedEventArgs e)
        {
            try
            {
                Log.Information("ProgressChanged start");
                progressBuffer.Add(e.ProgressMessage);
                if (e.OperationComplete && progressBuffer != null)
                {
                    // CompleteAdding lets the consuming enumeration end after the remaining
                    // messages are read. Without a completion event, WaitForCompletion keeps
                    // blocking.
                    progressBuffer.CompleteAdding();
                }
                Log.Information("ProgressChanged end");
            }
            catch (Exception ex)
            {
                Log.Error("OnProgressChanged exception: {0}", ex.Message);
            }
        }

        public void CancelExecution()
        {
            // Closing the queue after the abort releases the drain loop in Run, so the cmdlet
            // thread can continue.
            bgThread.Abort();
            if (progressBuffer != null)
            {
                progressBuffer.CompleteAdding();
            }
        }

        private void WaitForCompletion()
        {
            Log.Information("Waiting for completion...");
            while (!this.progressBuffer.IsCompleted)
            {
                // GetConsumingEnumerable blocks while the queue is empty and ends only once adding
                // is complete and every queued message has been taken.
                foreach (string progressString in progressBuffer.GetConsumingEnumerable())
                {
                    if (!String.IsNullOrEmpty(progressString))
                        if (cmdlet.MyInvocation.CommandOrigin.CompareTo(System.Management.Automation.CommandOrigin.Runspace) == 0)
                        {
                            cmdlet.WriteVerbose(progressString);
                        }
                }
            }

            progressBuffer.Dispose();
            progressBuffer = null;

            Log.Information("Operation complete.");
        }
        public void Dispose()
        {
        }
    }
}
