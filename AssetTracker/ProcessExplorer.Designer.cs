namespace AssetTracker
{
    partial class ProcessExplorer
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProcessExplorer));
            this.listviewProcessExplorer = new System.Windows.Forms.ListView();
            this.process = new System.Windows.Forms.ColumnHeader();
            this.id = new System.Windows.Forms.ColumnHeader();
            this.memory = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.SuspendLayout();
            // 
            // listviewProcessExplorer
            // 
            this.listviewProcessExplorer.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.process,
            this.id,
            this.memory});
            this.listviewProcessExplorer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listviewProcessExplorer.Location = new System.Drawing.Point(0, 0);
            this.listviewProcessExplorer.Name = "listviewProcessExplorer";
            this.listviewProcessExplorer.Size = new System.Drawing.Size(359, 613);
            this.listviewProcessExplorer.TabIndex = 0;
            this.listviewProcessExplorer.UseCompatibleStateImageBehavior = false;
            this.listviewProcessExplorer.View = System.Windows.Forms.View.Details;
            this.listviewProcessExplorer.SelectedIndexChanged += new System.EventHandler(this.listviewProcessExplorer_SelectedIndexChanged);
            this.listviewProcessExplorer.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView_ColumnClick);
            // 
            // process
            // 
            this.process.Text = "Process";
            this.process.Width = 173;
            // 
            // id
            // 
            this.id.Text = "ID";
            this.id.Width = 90;
            // 
            // memory
            // 
            this.memory.Text = "Memory";
            this.memory.Width = 90;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(153, 26);
            // 
            // ProcessExplorer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(359, 613);
            this.Controls.Add(this.listviewProcessExplorer);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ProcessExplorer";
            this.Text = "ProcessExplorer";
            this.Load += new System.EventHandler(this.ProcessExplorer_Load);
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.ListView listviewProcessExplorer;
        private System.Windows.Forms.ColumnHeader process;
        private System.Windows.Forms.ColumnHeader id;
        private System.Windows.Forms.ColumnHeader memory;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
    }
}
