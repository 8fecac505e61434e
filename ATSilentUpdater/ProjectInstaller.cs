/*
 * Registers the program as a Windows service at install time: InitializeComponent builds a process
 * installer that runs under LocalSystem and a service installer named ATSilentUpdater that starts
 * automatically, then adds both to the Installers collection so the install tool runs them.
 */
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

namespace ATSilentUpdater
{
    // Die ausführbare RunInstaller-Eigenschaft auf true festlegen.
    [RunInstaller(true)]
    public class ProjectInstaller : System.Configuration.Install.Installer
    {
        private ServiceProcessInstaller serviceProcessInstaller1;
        private ServiceInstaller serviceInstaller1;

        public ProjectInstaller()
        {
            // Diese Aufrufe sind für den Komponenten-Designer erforderlich.
            InitializeComponent();
        }


        #region Vom Komponenten-Designer generierter Code
        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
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
            this.serviceInstaller1.ServiceName = "ATSilentUpdater";
            this.serviceInstaller1.Description = "Updates Computerinfos for AssetTracker.";
            this.serviceInstaller1.StartType = System.ServiceProcess.ServiceStartMode.Automatic;

            //Add the two installers to the Installer collection
            this.Installers.AddRange(new System.Configuration.Install.Installer[] {
            this.serviceProcessInstaller1,
            this.serviceInstaller1});
        }
        #endregion

        /// <summary>
        /// Wired to AfterInstall in InitializeComponent; it runs after the process installer
        /// finishes and does nothing.
        /// </summary>
        private void serviceProcessInstaller1_AfterInstall(object sender, InstallEventArgs e)
        {

        }
    }
}//end of namespace
