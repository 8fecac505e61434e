/*
 * Opens on an AssetTracker main form, and the caller fills in the read-only name and the count.
 * Save writes the count into that form's licenseViewList and saves; Cancel or Escape closes with
 * no change.
 */
using System;
using System.Windows.Forms;

namespace AssetTracker
{
    /// <summary>
    /// Edits the owned count of one licensed software entry.
    /// </summary>
    public class LicenseEdit : Form
    {
        private AssetTracker at;

        public LicenseEdit(AssetTracker atArg)
        {
            InitializeComponent();
            at = atArg;
        }

        /// <summary>
        /// Writes the count into the Have column of the licensed row with this name, then saves
        /// the license file.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            // Every row whose Text equals the name is updated, not just the first, and the count
            // text goes into SubItems[2] exactly as typed.
            foreach (ListViewItem lvi in at.licenseViewList.Items)
            {
                if (lvi.Text == softwareNameBox.Text)
                    lvi.SubItems[2].Text = softwareCountBox.Text;
            }
            // Saving comes after the loop, so the file is written once, with every matching row
            // already changed.
            at.saveLicenseFile();
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.labelName = new System.Windows.Forms.Label();
            this.softwareNameBox = new System.Windows.Forms.TextBox();
            this.labelCount = new System.Windows.Forms.Label();
            this.softwareCountBox = new System.Windows.Forms.TextBox();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(12, 15);
            this.labelName.Name = "labelName";
            this.labelName.Text = "Software:";
            // 
            // softwareNameBox
            // 
            this.softwareNameBox.Location = new System.Drawing.Point(90, 12);
            this.softwareNameBox.Name = "softwareNameBox";
            this.softwareNameBox.ReadOnly = true;
            this.softwareNameBox.Size = new System.Drawing.Size(280, 20);
            this.softwareNameBox.TabIndex = 2;
            // 
            // labelCount
            // 
            this.labelCount.AutoSize = true;
            this.labelCount.Location = new System.Drawing.Point(12, 41);
            this.labelCount.Name = "labelCount";
            this.labelCount.Text = "Licenses:";
            // 
            // softwareCountBox
            // 
            this.softwareCountBox.Location = new System.Drawing.Point(90, 38);
            this.softwareCountBox.Name = "softwareCountBox";
            this.softwareCountBox.Size = new System.Drawing.Size(80, 20);
            this.softwareCountBox.TabIndex = 0;
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(214, 70);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(75, 23);
            this.buttonSave.TabIndex = 1;
            this.buttonSave.Text = "Save";
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(295, 70);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // LicenseEdit
            // 
            this.AcceptButton = this.buttonSave;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(382, 105);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.softwareNameBox);
            this.Controls.Add(this.labelCount);
            this.Controls.Add(this.softwareCountBox);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LicenseEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit License";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelName;
        public System.Windows.Forms.TextBox softwareNameBox;
        private System.Windows.Forms.Label labelCount;
        public System.Windows.Forms.TextBox softwareCountBox;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonCancel;
    }
}
