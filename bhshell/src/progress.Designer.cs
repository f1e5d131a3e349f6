namespace bhshell {
    partial class progress {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(progress));
            this.progressFile = new System.Windows.Forms.ProgressBar();
            this.progressTotal = new System.Windows.Forms.ProgressBar();
            this.lbTotalSize = new System.Windows.Forms.Label();
            this.lbReport = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // progressFile
            // 
            this.progressFile.Location = new System.Drawing.Point(12, 12);
            this.progressFile.Name = "progressFile";
            this.progressFile.Size = new System.Drawing.Size(570, 23);
            this.progressFile.Step = 1;
            this.progressFile.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressFile.TabIndex = 0;
            // 
            // progressTotal
            // 
            this.progressTotal.Location = new System.Drawing.Point(12, 54);
            this.progressTotal.Name = "progressTotal";
            this.progressTotal.Size = new System.Drawing.Size(570, 23);
            this.progressTotal.Step = 1;
            this.progressTotal.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressTotal.TabIndex = 1;
            // 
            // lbTotalSize
            // 
            this.lbTotalSize.AutoSize = true;
            this.lbTotalSize.Location = new System.Drawing.Point(432, 38);
            this.lbTotalSize.Name = "lbTotalSize";
            this.lbTotalSize.Size = new System.Drawing.Size(13, 13);
            this.lbTotalSize.TabIndex = 2;
            this.lbTotalSize.Text = "0";
            // 
            // lbReport
            // 
            this.lbReport.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.lbReport.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lbReport.FullRowSelect = true;
            this.lbReport.GridLines = true;
            this.lbReport.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lbReport.HideSelection = false;
            this.lbReport.Location = new System.Drawing.Point(0, 83);
            this.lbReport.MultiSelect = false;
            this.lbReport.Name = "lbReport";
            this.lbReport.ShowItemToolTips = true;
            this.lbReport.Size = new System.Drawing.Size(594, 291);
            this.lbReport.TabIndex = 3;
            this.lbReport.UseCompatibleStateImageBehavior = false;
            this.lbReport.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Path";
            this.columnHeader1.Width = 390;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Size";
            this.columnHeader2.Width = 99;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Status";
            this.columnHeader3.Width = 97;
            // 
            // progress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(594, 374);
            this.Controls.Add(this.lbReport);
            this.Controls.Add(this.lbTotalSize);
            this.Controls.Add(this.progressTotal);
            this.Controls.Add(this.progressFile);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "progress";
            this.Text = "bh progress status";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.progress_FormClosing);
            this.Load += new System.EventHandler(this.progress_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ProgressBar progressFile;
        private System.Windows.Forms.ProgressBar progressTotal;
        private System.Windows.Forms.Label lbTotalSize;
        private System.Windows.Forms.ListView lbReport;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
    }
}
