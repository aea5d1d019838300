using System.ServiceProcess;

namespace Alvivia.HotfixMonitor
{
    /// <summary>
    /// The "Alvivia Hotfix Monitor" service that ProjectInstaller installs. Start, stop and shutdown
    /// are handed to the IHotfixMonitor worker.
    /// </summary>
    public class HotfixMonitorService : ServiceBase
    {
        private IHotfixMonitor _hotfixMonitor;

        public HotfixMonitorService()
        {
            // Must match the installer's ServiceName.
            this.ServiceName = "Alvivia Hotfix Monitor";
            _hotfixMonitor = new HotfixMonitor();
            this.CanStop = _hotfixMonitor.CanStop();
            this.CanShutdown = _hotfixMonitor.CanShutdown();
        }

        protected override void OnStart(string[] args)
        {
            using (new LogEntryExit())
            {
                _hotfixMonitor.Start();
            }
        }

        protected override void OnStop()
        {
            using (new LogEntryExit())
            {
                _hotfixMonitor.Stop();
            }
        }

        protected override void OnShutdown()
        {
            using (new LogEntryExit())
            {
                _hotfixMonitor.Shutdown();
            }
        }
    }
}
