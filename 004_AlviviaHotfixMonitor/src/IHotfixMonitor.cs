/*
 * Defines the monitor's result codes and a control contract: start, stop and shutdown, readiness
 * checks, and access to its worker thread.
 */
namespace Alvivia.HotfixMonitor
{
    public enum HotfixMonitorRtnCode
    {
        Success = 0,
        Failed = 1,
        Unimplemented = 2
    }

    public interface IHotfixMonitor
    {
        HotfixMonitorRtnCode Start();
        HotfixMonitorRtnCode Stop();
        HotfixMonitorRtnCode Shutdown();
        bool CanShutdown();
        bool CanStop();

        System.Threading.Thread GetWorkerThread();
    }
}
