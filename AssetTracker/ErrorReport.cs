/*
 * Displays an error report in a fixed-size dialog; on Load, the read-only text box gets a version
 * header line followed by the error text.
 */
using System;
using System.Windows.Forms;

namespace AssetTracker
{
    /// <summary>
    /// Shows the details of an unexpected error. The caller fills errorLine and version before
    /// showing it.
    /// </summary>
    public class ErrorReport : Form
    {
        /// <summary>
        /// Read only in the Load handler, so changes made after the form has loaded are not shown.
        /// </summary>
        public string errorLine = "";
        public string version = "";

        public ErrorReport()
        {
            InitializeComponent();
        }

        private void ErrorReport_Load(object sender, EventArgs e)
        {
            // errorLine separates its lines with "\n"; Lines breaks them the same way on every
            // platform.
            textBoxError.Lines = ("AssetTracker version: " + version + "\n" + errorLine).Split('\n');
        }

        /// <summary>
        /// Close is both AcceptButton and CancelButton, so Enter or Escape closes the dialog with
        /// DialogResult.OK.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBoxError = new System.Windows.Forms.TextBox();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textBoxError
            // 
            this.textBoxError.Location = new System.Drawing.Point(12, 12);
            this.textBoxError.Multiline = true;
            this.textBoxError.Name = "textBoxError";
            this.textBoxError.ReadOnly = true;
            this.textBoxError.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxError.Size = new System.Drawing.Size(416, 220);
            this.textBoxError.TabIndex = 1;
            this.textBoxError.WordWrap = false;
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonClose.Location = new System.Drawing.Point(353, 240);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 0;
            this.buttonClose.Text = "Close";
            // 
            // ErrorReport
            // 
            this.AcceptButton = this.buttonClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(440, 275);
            this.Controls.Add(this.textBoxError);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ErrorReport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "AssetTracker - Error";
            this.Load += new System.EventHandler(this.ErrorReport_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox textBoxError;
        private System.Windows.Forms.Button buttonClose;
    }
}
