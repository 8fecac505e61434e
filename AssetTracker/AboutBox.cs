/*
 * Dialog filled at construction with the AssetTracker.version value and the given registration
 * name; its OK button is both accept and cancel button, so Enter or Escape closes it.
 */
using System;
using System.Windows.Forms;

namespace AssetTracker
{
    /// <summary>
    /// Shows the program name, its version and to whom it is registered.
    /// </summary>
    public class AboutBox : Form
    {
        public AboutBox(string registeredTo)
        {
            // Must run first, since it creates the labels written below.
            InitializeComponent();
            this.labelVersion.Text = "Version " + AssetTracker.version;
            this.labelRegisteredTo.Text = "Registered to: " + registeredTo;
        }

        private void InitializeComponent()
        {
            this.labelProductName = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.labelRegisteredTo = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelProductName
            // 
            this.labelProductName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.labelProductName.Location = new System.Drawing.Point(12, 12);
            this.labelProductName.Name = "labelProductName";
            this.labelProductName.Size = new System.Drawing.Size(296, 24);
            this.labelProductName.Text = "AssetTracker";
            // 
            // labelVersion
            // 
            this.labelVersion.Location = new System.Drawing.Point(12, 42);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(296, 20);
            // 
            // labelRegisteredTo
            // 
            this.labelRegisteredTo.Location = new System.Drawing.Point(12, 66);
            this.labelRegisteredTo.Name = "labelRegisteredTo";
            this.labelRegisteredTo.Size = new System.Drawing.Size(296, 20);
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(233, 96);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "OK";
            // 
            // AboutBox
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.okButton;
            this.ClientSize = new System.Drawing.Size(320, 131);
            this.Controls.Add(this.labelProductName);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.labelRegisteredTo);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBox";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About AssetTracker";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label labelProductName;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.Label labelRegisteredTo;
        private System.Windows.Forms.Button okButton;
    }
}
