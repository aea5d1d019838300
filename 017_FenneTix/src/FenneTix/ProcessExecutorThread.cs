using System.ComponentModel;  // For the BackgroundWorker
using System.Security.Principal;
using System.Threading;

namespace FenneTix
{
    /// <summary>
    /// For running async command lines in a sideband thread.
    /// </summary>
    public class ProcessExecutorThread
    {
        DoWorkEventHandler _DoWork;
        RunWorkerCompletedEventHandler _RunworkerCompleted;

        BackgroundWorker _WorkerThread;
        public ProcessExecutorThread(DoWorkEventHandler argDoWork, RunWorkerCompletedEventHandler argRunworkerCompleted)
        {
            _DoWork = argDoWork;
            _RunworkerCompleted = argRunworkerCompleted;
        }

        /// <summary>
        /// Run the _DoWork function in a separate new thread.
        /// </summary>
        public void Run()
        {
            _WorkerThread = new BackgroundWorker();
            _WorkerThread.WorkerSupportsCancellation = true;
            _WorkerThread.DoWork += _DoWork;
            _WorkerThread.RunWorkerCompleted += _RunworkerCompleted;

            _WorkerThread.RunWorkerAsync();
        }

        /// <summary>
        /// Check whether the current task within the thread is pending
        /// </summary>
        public bool CancellationPending()
        {
            // Before Run has been called there is no worker, so no cancellation can be pending.
            if (_WorkerThread == null)
            {
                return false; //because not async operation before
            }
            return _WorkerThread.CancellationPending;
        }

        /// <summary>
        /// Wait until this thread has finished.
        /// </summary>
        /// <param name="waitMsForProcessExit">wait for process exit for ms</param>
        /// <returns>True if timeout</returns>
        public bool Wait(int waitMsForProcessExit)
        {
            // Determine whether the current thread is busy
            bool bTimeout = false;

            // A negative value means wait indefinitely, capped at int.MaxValue ms.
            if (waitMsForProcessExit < 0)
            {
                waitMsForProcessExit = int.MaxValue;
            }
            const int BUSY_CHECK_INTERVAL_MS = 1000;
            int iCountWait = 0;

            // Polls once a second, so the real wait is rounded up to whole seconds, e.g. 2500 ms
            // waits about 3 s before the timeout.
            while (_WorkerThread.IsBusy)
            {
                if ((waitMsForProcessExit - iCountWait * BUSY_CHECK_INTERVAL_MS) > 0)
                {
                    Thread.Sleep(BUSY_CHECK_INTERVAL_MS);
                }
                else
                {
                    bTimeout = true;
                    try
                    {
                        //Try to stop the thread.
                        _WorkerThread.CancelAsync();
                        Thread.Sleep(1000);
                    }
                    catch {}
                    break;
                }

                iCountWait += 1;
            }

            return bTimeout;
        }

        /// <summary>
        /// Remove the current thread.
        /// </summary>
        public void Close()
        {
            //For gabage collection
            if (_WorkerThread != null)
            {
                _WorkerThread.DoWork -= _DoWork;
                _WorkerThread.RunWorkerCompleted -= _RunworkerCompleted;
                _WorkerThread.Dispose();
                _WorkerThread = null;
            }
        }
    }
}
