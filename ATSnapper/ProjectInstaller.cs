/*
 * Registers the ATSnapper Windows service to start automatically under the LocalSystem account;
 * installation tooling finds this installer through its RunInstaller attribute.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration.Install;
namespace ATSnapper {
  /// <summary>
  /// Service Installer
  /// </summary>
  [RunInstaller(true)]
  public class ProjectInstaller : System.Configuration.Install.Installer {
    private System.ServiceProcess.ServiceProcessInstaller serviceProcessInstaller1;
    private System.ServiceProcess.ServiceInstaller serviceInstaller1;
    public ProjectInstaller() {
      InitializeComponent();
    }

    /// <summary>
    /// Both installers are added to Installers, so one install run sets up the process account and
    /// the service entry together.
    /// </summary>
    private void InitializeComponent() {
      this.serviceProcessInstaller1 = new System.ServiceProcess.ServiceProcessInstaller();
      this.serviceInstaller1 = new System.ServiceProcess.ServiceInstaller();
      // 
      // serviceProcessInstaller1
      // 
      this.serviceProcessInstaller1.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
      this.serviceProcessInstaller1.Password = null;
      this.serviceProcessInstaller1.Username = null;
      this.serviceProcessInstaller1.AfterInstall += new System.Configuration.Install.InstallEventHandler(this.serviceProcessInstaller1_AfterInstall);
      // 
      // serviceInstaller1
      // 
      this.serviceInstaller1.ServiceName = "ATSnapper";
      this.serviceInstaller1.Description = "Creates Snapshots for AssetTracker.";
      this.serviceInstaller1.StartType = System.ServiceProcess.ServiceStartMode.Automatic;
      // 
      // ProjectInstaller
      // 
      this.Installers.AddRange(new System.Configuration.Install.Installer[] {
            this.serviceProcessInstaller1,
            this.serviceInstaller1});

    }

    private void serviceProcessInstaller1_AfterInstall(object sender, InstallEventArgs e) {

    }
  }
}
