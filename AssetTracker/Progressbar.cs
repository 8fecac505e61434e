/*
 * A fixed tool window centred on screen, with a bar above a label; it has no handlers, so all
 * updates and its closing come from its callers.
 */
using System;
using System.Windows.Forms;

namespace AssetTracker
{
    /// <summary>
    /// Small progress window for refresh, search and snapshots; the callers set its title,
    /// the bar and the description.
    /// </summary>
    public class Progressbar : Form
    {
        public Progressbar()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.description = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 12);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(296, 23);
            this.progressBar1.TabIndex = 0;
            // 
            // description
            // 
            this.description.Location = new System.Drawing.Point(12, 42);
            this.description.Name = "description";
            this.description.Size = new System.Drawing.Size(296, 20);
            this.description.TabIndex = 1;
            // 
            // Progressbar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(320, 72);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.description);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "Progressbar";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Progress";
            this.ResumeLayout(false);
        }

        public System.Windows.Forms.ProgressBar progressBar1;
        public System.Windows.Forms.Label description;
    }
}
