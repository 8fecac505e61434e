using System;
using System.Threading;
using System.Windows.Forms;

namespace AssetTracker
{
    /// <summary>
    /// Splash screen shown on its own thread while AssetTracker loads. The splash thread draws
    /// only while the loading thread waits for it (Mono's X11 and GDI+ drivers crash when two
    /// threads draw at once): each step is handed over and drawn before the caller goes on.
    /// Calls made while no splash is shown do nothing.
    /// </summary>
    public class SplashScreen : Form
    {
        private static readonly object turn = new object();
        // The splash while it is shown, the step handed over and whether to close it.
        private static SplashScreen ms_frmSplash = null;
        private static string nextStep = null;
        private static bool closeSplash = false;
        // The splash thread that has finished, so a later call does not wait for it.
        private static Thread finishedThread = null;

        public SplashScreen()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Creates and shows the splash on the calling thread, then draws each step handed over
        /// until it is closed.
        /// </summary>
        public static void ShowForm()
        {
            lock (turn)
            {
                ms_frmSplash = new SplashScreen();
                ms_frmSplash.Show();
                while (!closeSplash)
                {
                    if (nextStep != null)
                    {
                        ms_frmSplash.labelStep.Text = nextStep;
                        nextStep = null;
                    }
                    Application.DoEvents();
                    Monitor.PulseAll(turn);
                    Monitor.Wait(turn);
                }
                ms_frmSplash.Close();
                ms_frmSplash = null;
                closeSplash = false;
                finishedThread = Thread.CurrentThread;
                Monitor.PulseAll(turn);
            }
        }

        /// <summary>
        /// Shows the text of the current loading step.
        /// </summary>
        public static void ProgressNextStep(string text)
        {
            handOver(text, false);
        }

        /// <summary>
        /// Closes the splash; does nothing when none is shown.
        /// </summary>
        public static void CloseForm()
        {
            handOver(null, true);
        }

        // Waits for a splash thread that is starting, hands it the step and waits until it is drawn.
        private static void handOver(string text, bool close)
        {
            lock (turn)
            {
                Thread splashThread = AssetTracker.ms_oThread;
                if (ms_frmSplash == null && (splashThread == null || splashThread == finishedThread))
                {
                    return;
                }
                while (ms_frmSplash == null)
                {
                    Monitor.Wait(turn);
                }
                nextStep = text;
                closeSplash = close;
                Monitor.PulseAll(turn);
                Monitor.Wait(turn);
            }
        }

        private void InitializeComponent()
        {
            this.labelTitle = new System.Windows.Forms.Label();
            this.labelStep = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.labelTitle.Location = new System.Drawing.Point(12, 20);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(296, 30);
            this.labelTitle.Text = "AssetTracker " + AssetTracker.version;
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelStep
            // 
            this.labelStep.Location = new System.Drawing.Point(12, 70);
            this.labelStep.Name = "labelStep";
            this.labelStep.Size = new System.Drawing.Size(296, 20);
            this.labelStep.Text = "Loading...";
            this.labelStep.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // SplashScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(320, 110);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.labelStep);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SplashScreen";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "AssetTracker";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Label labelStep;
    }
}
