using System;
using System.ServiceProcess;
using Alvivia.Common.Logging;

namespace Alvivia.HotfixMonitor
{
    static class Program
    {
        /// <summary>
        /// The service's entry point: runs the hotfix monitor service the installer installs.
        /// </summary>
        static void Main()
        {
            try
            {
                Log.Initialize();

                ServiceBase[] servicesToRun = new ServiceBase[] { new HotfixMonitorService() };
                ServiceBase.Run(servicesToRun);
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                throw;
            }
        }
    }
}
