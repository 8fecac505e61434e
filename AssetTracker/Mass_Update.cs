/*
 * Takes computer names one per line, skips blank ones, and hands the rest to a BackgroundWorker
 * that calls AssetTracker.startCollector for each in list order. The worker keeps the started
 * processes and polls until fewer than ten are running before it starts the next. It reports each
 * computer's 1-based index to drive the bar and the status label. Log lines go to the main form's
 * debug box through BeginInvoke, and Start stays disabled until the worker completes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

namespace AssetTracker
{
    /// <summary>
    /// Runs the collector script for every computer in the list, at most ten at once.
    /// </summary>
    public class Mass_Update : Form
    {
        /// <summary>
        /// These are set once in the constructor and passed unchanged to every startCollector call;
        /// that call takes the password before the domain.
        /// </summary>
        private string vbsScript = "";
        private string assetFolder = "";
        private string manualUpdate = "";
        private string diffUsername = "";
        private string diffUserDomain = "";
        private string diffUserPass = "";
        private AssetTracker at;

        public Mass_Update(string vbsScriptArg, string assetFolderArg, string manualUpdateArg, string user, string domain, string pass, AssetTracker atArg)
        {
            InitializeComponent();
            vbsScript = vbsScriptArg;
            assetFolder = assetFolderArg;
            manualUpdate = manualUpdateArg;
            diffUsername = user;
            diffUserDomain = domain;
            diffUserPass = pass;
            at = atArg;
            // The tracked computers are offered one per line; on a first start the list is empty
            // and names are typed in.
            textBoxComputers.Lines = (string[])at.colComputers.ToArray(typeof(string));
        }

        private void buttonStart_Click(object sender, EventArgs e)
        {
            List<string> computers = new List<string>();
            // Lines are trimmed and blank ones dropped, so a pasted list with empty lines still
            // gives one entry per name.
            foreach (string line in textBoxComputers.Lines)
            {
                if (line.Trim() != "")
                    computers.Add(line.Trim());
            }
            if (computers.Count == 0)
            {
                labelStatus.Text = "No computers to update.";
                return;
            }
            // Start stays disabled until RunWorkerCompleted, because BackgroundWorker throws if
            // RunWorkerAsync is called while it is busy.
            buttonStart.Enabled = false;
            progressBar1.Maximum = computers.Count;
            progressBar1.Value = 0;
            backgroundWorker1.RunWorkerAsync(computers.ToArray());
        }

        /// <summary>
        /// Starts the collector the same way updateComputerNow does, waiting while ten of the
        /// processes started here are still running, then waits for the rest.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            string[] computers = (string[])e.Argument;
            List<Process> running = new List<Process>();
            for (int i = 0; i < computers.Length; i++)
            {
                string computer = computers[i];
                // Exited processes are dropped first, so the limit counts only live ones; while
                // ten are alive, the loop checks again every 500 ms until one exits.
                running.RemoveAll(delegate(Process p) { return p.HasExited; });
                while (running.Count >= 10)
                {
                    Thread.Sleep(500);
                    running.RemoveAll(delegate(Process p) { return p.HasExited; });
                }
                // Reporting i + 1 makes the last report equal progressBar1.Maximum; with five
                // computers, the third reports 3 and the label reads "(3/5)".
                backgroundWorker1.ReportProgress(i + 1, computer);
                try
                {
                    // A start that throws is logged and skipped; it adds nothing to running, and
                    // the loop goes on with the next name.
                    running.Add(AssetTracker.startCollector(computer, vbsScript, assetFolder, manualUpdate, diffUsername, diffUserPass, diffUserDomain));
                }
                catch (Exception ei)
                {
                    debug("\nException in Mass Update:" + ei.Message);
                }
                // This line is logged even when the start failed.
                debug("\nMass update started for: " + computer + "(" + vbsScript + " " + computer + " " + assetFolder + ")");
            }
            // Waiting here keeps DoWork, and so RunWorkerCompleted, from finishing while any
            // started collector is still running.
            foreach (Process p in running)
            {
                p.WaitForExit();
            }
        }

        /// <summary>
        /// Appends to the main form's debug box on its own thread: text set from this worker while
        /// that thread paints crashes Mono's native text drawing.
        /// </summary>
        private void debug(string text)
        {
            at.BeginInvoke((MethodInvoker)delegate { at.debugtextbox.Text += text; });
        }

        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // ProgressPercentage carries the computer's index, not a percent, which fits a Maximum
            // set to the computer count.
            progressBar1.Value = e.ProgressPercentage;
            labelStatus.Text = "Updating " + (string)e.UserState + " (" + e.ProgressPercentage + "/" + progressBar1.Maximum + ")";
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Exceptions from startCollector are caught inside DoWork, so e.Error holds only
            // failures outside that try, such as those from HasExited or WaitForExit.
            if (e.Error != null)
                labelStatus.Text = "Mass update stopped: " + e.Error.Message;
            else
                labelStatus.Text = "Mass update done.";
            buttonStart.Enabled = true;
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.labelComputers = new System.Windows.Forms.Label();
            this.textBoxComputers = new System.Windows.Forms.TextBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.labelStatus = new System.Windows.Forms.Label();
            this.buttonStart = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // labelComputers
            // 
            this.labelComputers.AutoSize = true;
            this.labelComputers.Location = new System.Drawing.Point(12, 9);
            this.labelComputers.Name = "labelComputers";
            this.labelComputers.Text = "Computers to update (one per line):";
            // 
            // textBoxComputers
            // 
            this.textBoxComputers.AcceptsReturn = true;
            this.textBoxComputers.Location = new System.Drawing.Point(12, 28);
            this.textBoxComputers.Multiline = true;
            this.textBoxComputers.Name = "textBoxComputers";
            this.textBoxComputers.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxComputers.Size = new System.Drawing.Size(300, 250);
            this.textBoxComputers.TabIndex = 0;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 288);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(300, 20);
            this.progressBar1.Step = 1;
            // 
            // labelStatus
            // 
            this.labelStatus.Location = new System.Drawing.Point(12, 313);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(300, 20);
            // 
            // buttonStart
            // 
            this.buttonStart.Location = new System.Drawing.Point(156, 338);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(75, 23);
            this.buttonStart.TabIndex = 1;
            this.buttonStart.Text = "Start";
            this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(237, 338);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 2;
            this.buttonClose.Text = "Close";
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // Mass_Update
            // 
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(324, 373);
            this.Controls.Add(this.labelComputers);
            this.Controls.Add(this.textBoxComputers);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.buttonStart);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Mass_Update";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Mass Update";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelComputers;
        private System.Windows.Forms.TextBox textBoxComputers;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.Button buttonStart;
        private System.Windows.Forms.Button buttonClose;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
    }
}
