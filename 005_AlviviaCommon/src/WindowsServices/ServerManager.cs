/*
 * Shares one auto-reset event as a process-wide stop signal: Shutdown sets it, and WaitForShutdown
 * or WaitForSignal wake on it. Because the event is auto-reset, one Set releases a single waiter.
 */
using System.Runtime.CompilerServices;
using System.Reflection.Emit;
using System.Threading;


namespace Alvivia.Common.WindowsServices
{
    public static class ServerManager
    {
        private static readonly AutoResetEvent _endServer;

        static ServerManager()
        {
            _endServer = new AutoResetEvent(false);
        }

        public static bool WaitForSignal(WaitHandle hTaskWaitHandle)
        {
            WaitHandle[] handles = { hTaskWaitHandle, _endServer };
            // Returns true when the stop event fired. If both handles are signaled, WaitAny
            // reports index 0, the task handle.
            return 1 == WaitHandle.WaitAny(handles);
        }

        public static void WaitForShutdown()
        {
            _endServer.WaitOne();
        }

        public static void Shutdown()
        {
            _endServer.Set();
        }
    }
}
