/*
 * Installer that registers the connection service with the service control manager and, once
 * installation finishes, sets the service to restart on failure. It also exposes the configured
 * service name so the console tool can find the service without repeating the name.
 */
using System;
using System.Configuration.Install;
using Alvivia.Common.WindowsServices;

namespace Alvivia.ConnectionService
{
    [System.ComponentModel.RunInstaller(true)]
    public partial class ProjectInstaller : Installer
    {
        //http://msdn.microsoft.com/en-us/library/system.configuration.install.installer.aspx
        public ProjectInstaller()
        {
            InitializeComponent();
        }

        public static string ServiceName
        {
            get
            {
                // Builds and disposes a complete installer just to read the name set during
                // component initialization.
                using (var installer = new ProjectInstaller())
                {
                    return installer.serviceInstallerConnectionService.ServiceName;
                }
            }
        }

        //http://www.codeproject.com/Articles/21589/Making-a-Windows-service-restart-after-failure
        //http://msdn.microsoft.com/en-us/library/system.serviceprocess.serviceinstaller.afterinstall.aspx
        private void serviceInstallerConnectionService_AfterInstaller(object sender, InstallEventArgs e)
        {
            try
            {
                using (ServiceControlManager manager = new ServiceControlManager())
                {
                    // This runs only after the service exists, because restart settings apply to
                    // an installed service.
                    manager.SetServiceToRestartOnFailure(serviceInstallerConnectionService.ServiceName);
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("Error in AfterInstall");
                Console.Error.WriteLine(ex);
                // Rethrowing makes the failure propagate to the install run instead of only being
                // printed.
                throw;
            }
        }
    }
}
