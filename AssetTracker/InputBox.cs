/*
 * A fixed dialog with one text box inside a group box, centred on its parent; the caller reads
 * textBoxValue and edited after it closes.
 */
using System;
using System.Windows.Forms;

namespace AssetTracker
{
    /// <summary>
    /// Asks for one value. The same instance is shown again and again; edited is true only when
    /// the last showing was closed with OK.
    /// </summary>
    public class InputBox : Form
    {
        public bool edited = false;

        public InputBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This runs on every show and every hide. Resetting only on show means Cancel, Escape or
        /// the title-bar close all leave edited false, while a true set by OK survives the hide
        /// that Close causes.
        /// </summary>
        private void InputBox_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                edited = false;
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            edited = true;
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.groupBoxInputBox = new System.Windows.Forms.GroupBox();
            this.textBoxValue = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBoxInputBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxInputBox
            // 
            this.groupBoxInputBox.Controls.Add(this.textBoxValue);
            this.groupBoxInputBox.Location = new System.Drawing.Point(12, 12);
            this.groupBoxInputBox.Name = "groupBoxInputBox";
            this.groupBoxInputBox.Size = new System.Drawing.Size(296, 52);
            this.groupBoxInputBox.TabIndex = 0;
            this.groupBoxInputBox.TabStop = false;
            // 
            // textBoxValue
            // 
            this.textBoxValue.Location = new System.Drawing.Point(8, 20);
            this.textBoxValue.Name = "textBoxValue";
            this.textBoxValue.Size = new System.Drawing.Size(280, 20);
            this.textBoxValue.TabIndex = 0;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(152, 72);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(233, 72);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // InputBox
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(320, 105);
            this.Controls.Add(this.groupBoxInputBox);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InputBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "InputBox";
            this.VisibleChanged += new System.EventHandler(this.InputBox_VisibleChanged);
            this.groupBoxInputBox.ResumeLayout(false);
            this.groupBoxInputBox.PerformLayout();
            this.ResumeLayout(false);
        }

        public System.Windows.Forms.GroupBox groupBoxInputBox;
        public System.Windows.Forms.TextBox textBoxValue;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
