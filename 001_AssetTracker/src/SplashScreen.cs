using System;
using System.Windows.Forms;

namespace AssetTracker
{
    /// <summary>
    /// Splash screen shown on its own thread while AssetTracker loads. The static methods may be
    /// called from any thread; calls made while no splash is shown do nothing.
    /// </summary>
    public class SplashScreen : Form
    {
        // Set only once the form's handle exists, so Invoke on it can always be used.
        private static volatile SplashScreen ms_frmSplash = null;

        public SplashScreen()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Creates the splash and runs it on the calling thread until it is closed.
        /// </summary>
        public static void ShowForm()
        {
            SplashScreen splash = new SplashScreen();
            IntPtr handle = splash.Handle;
            ms_frmSplash = splash;
            Application.Run(splash);
        }

        /// <summary>
        /// Shows the text of the current loading step. Skipped while the splash thread has not
        /// created its form yet or after it was closed.
        /// </summary>
        public static void ProgressNextStep(string text)
        {
            SplashScreen splash = ms_frmSplash;
            if (splash != null)
            {
                splash.Invoke(new MethodInvoker(delegate { splash.labelStep.Text = text; }));
            }
        }

        /// <summary>
        /// Closes the splash; does nothing when none is shown.
        /// </summary>
        public static void CloseForm()
        {
            SplashScreen splash = ms_frmSplash;
            ms_frmSplash = null;
            if (splash != null)
            {
                splash.Invoke(new MethodInvoker(splash.Close));
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            ms_frmSplash = null;
            base.OnFormClosed(e);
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
