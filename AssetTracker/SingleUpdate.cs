/*
 * Takes one computer name on an AssetTracker main form and passes it to that form's
 * getComputerInfo; Enter and Escape act as OK and Cancel.
 */
using System;
using System.Windows.Forms;

namespace AssetTracker
{
    /// <summary>
    /// Asks for one computer name and updates it the way the main form's update menu does.
    /// </summary>
    public class SingleUpdate : Form
    {
        private AssetTracker at;

        public SingleUpdate(AssetTracker atArg)
        {
            InitializeComponent();
            at = atArg;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // An empty name starts nothing, as Mass_Update does with an empty list.
            if (textBoxComputer.Text.Trim() == "")
                return;
            // The text is passed untrimmed, and the window closes only after getComputerInfo
            // returns.
            at.getComputerInfo(textBoxComputer.Text);
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.labelComputer = new System.Windows.Forms.Label();
            this.textBoxComputer = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelComputer
            // 
            this.labelComputer.AutoSize = true;
            this.labelComputer.Location = new System.Drawing.Point(12, 15);
            this.labelComputer.Name = "labelComputer";
            this.labelComputer.Text = "Computer:";
            // 
            // textBoxComputer
            // 
            this.textBoxComputer.Location = new System.Drawing.Point(80, 12);
            this.textBoxComputer.Name = "textBoxComputer";
            this.textBoxComputer.Size = new System.Drawing.Size(200, 20);
            this.textBoxComputer.TabIndex = 0;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(124, 44);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(205, 44);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // SingleUpdate
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(292, 79);
            this.Controls.Add(this.labelComputer);
            this.Controls.Add(this.textBoxComputer);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SingleUpdate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Single Update";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelComputer;
        private System.Windows.Forms.TextBox textBoxComputer;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
