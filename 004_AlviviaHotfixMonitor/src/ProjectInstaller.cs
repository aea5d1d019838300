/*
 * Sets up installation of the monitor as a Windows service. The constructor builds a process
 * installer that runs the service as LocalSystem with no credentials, and a service installer that
 * starts it automatically, then adds both to Installers.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;
namespace Alvivia.HotfixMonitor
{
    [System.ComponentModel.RunInstaller(true)]
    public class ProjectInstaller : System.Configuration.Install.Installer
    {

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.ServiceProcess.ServiceProcessInstaller HotfixMonitorServiceProcessInstaller;
        private System.ServiceProcess.ServiceInstaller HotfixMonitorServiceInstaller;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Owned components are disposed only on an explicit Dispose, not from a finalizer; the
            // base class cleanup runs in both cases.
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
            this.HotfixMonitorServiceProcessInstaller = new System.ServiceProcess.ServiceProcessInstaller();
            this.HotfixMonitorServiceInstaller = new System.ServiceProcess.ServiceInstaller();
            // 
            // HotfixMonitorServiceProcessInstaller
            // 
            this.HotfixMonitorServiceProcessInstaller.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
            this.HotfixMonitorServiceProcessInstaller.Password = null;
            this.HotfixMonitorServiceProcessInstaller.Username = null;
            // 
            // HotfixMonitorServiceInstaller
            // 
            this.HotfixMonitorServiceInstaller.Description = "Checks the Windows operating system for missing hotfixes critical for storage";
            this.HotfixMonitorServiceInstaller.DisplayName = "Alvivia Hotfix Monitor";
            this.HotfixMonitorServiceInstaller.ServiceName = "Alvivia Hotfix Monitor";
            this.HotfixMonitorServiceInstaller.StartType = System.ServiceProcess.ServiceStartMode.Automatic;
            // 
            // ProjectInstaller
            // 
            this.Installers.AddRange(new System.Configuration.Install.Installer[] {
            this.HotfixMonitorServiceProcessInstaller,
            this.HotfixMonitorServiceInstaller});

        }

        #endregion

        public ProjectInstaller()
        {
            // Installers is filled here so the collection is ready as soon as the install tool
            // creates this class.
            InitializeComponent();
        }
    }
}
