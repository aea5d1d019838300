using System.ComponentModel;

namespace Alvivia.ConnectionService
{
    partial class ProjectInstaller
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.serviceProcessInstallerConnectionService = new System.ServiceProcess.ServiceProcessInstaller();
            this.serviceInstallerConnectionService = new System.ServiceProcess.ServiceInstaller();
            // 
            // serviceProcessInstallerConnectionService
            // 
            this.serviceProcessInstallerConnectionService.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
            this.serviceProcessInstallerConnectionService.Password = null;
            this.serviceProcessInstallerConnectionService.Username = null;
            // 
            // serviceInstallerConnectionService
            // 
            this.serviceInstallerConnectionService.DisplayName = "Alvivia Connection Service";
            this.serviceInstallerConnectionService.ServiceName = "Alvivia Connection Service";
            this.serviceInstallerConnectionService.ServicesDependedOn = new string[] {
        "RPCSS"};
            this.serviceInstallerConnectionService.StartType = System.ServiceProcess.ServiceStartMode.Automatic;
            this.serviceInstallerConnectionService.AfterInstall += new System.Configuration.Install.InstallEventHandler(this.serviceInstallerConnectionService_AfterInstaller);
            // 
            // ProjectInstaller
            // 
            this.Installers.AddRange(new System.Configuration.Install.Installer[] {
            this.serviceProcessInstallerConnectionService,
            this.serviceInstallerConnectionService});

        }

        #endregion

        private System.ServiceProcess.ServiceProcessInstaller serviceProcessInstallerConnectionService;
        private System.ServiceProcess.ServiceInstaller serviceInstallerConnectionService;
    }
}
