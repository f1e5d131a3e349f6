namespace bhgui
{
    partial class mainFrm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gbAccessAccounts = new System.Windows.Forms.GroupBox();
            this.lbUsers = new System.Windows.Forms.Label();
            this.lbActive = new System.Windows.Forms.Label();
            this.lbRegistered = new System.Windows.Forms.Label();
            this.lbRegisteredActive = new System.Windows.Forms.Label();
            this.lbLicenses = new System.Windows.Forms.Label();
            this.gbBackup = new System.Windows.Forms.GroupBox();
            this.cbMakeBackup = new System.Windows.Forms.CheckBox();
            this.cbMoveBackupFiles = new System.Windows.Forms.CheckBox();
            this.tbBackupPath = new System.Windows.Forms.TextBox();
            this.btCheckUpdates = new System.Windows.Forms.Button();
            this.gbAccessAccounts.SuspendLayout();
            this.gbBackup.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbAccessAccounts
            // 
            this.gbAccessAccounts.Controls.Add(this.lbUsers);
            this.gbAccessAccounts.Controls.Add(this.lbActive);
            this.gbAccessAccounts.Controls.Add(this.lbRegistered);
            this.gbAccessAccounts.Controls.Add(this.lbRegisteredActive);
            this.gbAccessAccounts.Controls.Add(this.lbLicenses);
            this.gbAccessAccounts.Location = new System.Drawing.Point(12, 12);
            this.gbAccessAccounts.Name = "gbAccessAccounts";
            this.gbAccessAccounts.Size = new System.Drawing.Size(360, 90);
            this.gbAccessAccounts.TabIndex = 0;
            this.gbAccessAccounts.TabStop = false;
            this.gbAccessAccounts.Text = "Access accounts";
            // 
            // lbUsers
            // 
            this.lbUsers.AutoSize = true;
            this.lbUsers.Location = new System.Drawing.Point(6, 20);
            this.lbUsers.Name = "lbUsers";
            this.lbUsers.Size = new System.Drawing.Size(34, 13);
            this.lbUsers.TabIndex = 0;
            this.lbUsers.Text = "Users";
            // 
            // lbActive
            // 
            this.lbActive.AutoSize = true;
            this.lbActive.Location = new System.Drawing.Point(6, 42);
            this.lbActive.Name = "lbActive";
            this.lbActive.Size = new System.Drawing.Size(37, 13);
            this.lbActive.TabIndex = 1;
            this.lbActive.Text = "Active";
            // 
            // lbRegistered
            // 
            this.lbRegistered.AutoSize = true;
            this.lbRegistered.Location = new System.Drawing.Point(180, 20);
            this.lbRegistered.Name = "lbRegistered";
            this.lbRegistered.Size = new System.Drawing.Size(58, 13);
            this.lbRegistered.TabIndex = 2;
            this.lbRegistered.Text = "Registered";
            // 
            // lbRegisteredActive
            // 
            this.lbRegisteredActive.AutoSize = true;
            this.lbRegisteredActive.Location = new System.Drawing.Point(180, 42);
            this.lbRegisteredActive.Name = "lbRegisteredActive";
            this.lbRegisteredActive.Size = new System.Drawing.Size(92, 13);
            this.lbRegisteredActive.TabIndex = 3;
            this.lbRegisteredActive.Text = "Registered active";
            // 
            // lbLicenses
            // 
            this.lbLicenses.AutoSize = true;
            this.lbLicenses.Location = new System.Drawing.Point(6, 64);
            this.lbLicenses.Name = "lbLicenses";
            this.lbLicenses.Size = new System.Drawing.Size(49, 13);
            this.lbLicenses.TabIndex = 4;
            this.lbLicenses.Text = "Licenses";
            // 
            // gbBackup
            // 
            this.gbBackup.Controls.Add(this.cbMakeBackup);
            this.gbBackup.Controls.Add(this.cbMoveBackupFiles);
            this.gbBackup.Controls.Add(this.tbBackupPath);
            this.gbBackup.Location = new System.Drawing.Point(12, 108);
            this.gbBackup.Name = "gbBackup";
            this.gbBackup.Size = new System.Drawing.Size(360, 95);
            this.gbBackup.TabIndex = 1;
            this.gbBackup.TabStop = false;
            this.gbBackup.Text = "Backup";
            // 
            // cbMakeBackup
            // 
            this.cbMakeBackup.AutoSize = true;
            this.cbMakeBackup.Location = new System.Drawing.Point(9, 19);
            this.cbMakeBackup.Name = "cbMakeBackup";
            this.cbMakeBackup.Size = new System.Drawing.Size(110, 17);
            this.cbMakeBackup.TabIndex = 0;
            this.cbMakeBackup.Text = "Make backup file";
            this.cbMakeBackup.CheckedChanged += new System.EventHandler(this.backupSettings_Changed);
            // 
            // cbMoveBackupFiles
            // 
            this.cbMoveBackupFiles.AutoSize = true;
            this.cbMoveBackupFiles.Location = new System.Drawing.Point(9, 42);
            this.cbMoveBackupFiles.Name = "cbMoveBackupFiles";
            this.cbMoveBackupFiles.Size = new System.Drawing.Size(180, 17);
            this.cbMoveBackupFiles.TabIndex = 1;
            this.cbMoveBackupFiles.Text = "Move backup files to recycle bin";
            this.cbMoveBackupFiles.CheckedChanged += new System.EventHandler(this.backupSettings_Changed);
            // 
            // tbBackupPath
            // 
            this.tbBackupPath.Location = new System.Drawing.Point(9, 65);
            this.tbBackupPath.Name = "tbBackupPath";
            this.tbBackupPath.Size = new System.Drawing.Size(342, 20);
            this.tbBackupPath.TabIndex = 2;
            this.tbBackupPath.TextChanged += new System.EventHandler(this.backupSettings_Changed);
            // 
            // btCheckUpdates
            // 
            this.btCheckUpdates.Location = new System.Drawing.Point(12, 209);
            this.btCheckUpdates.Name = "btCheckUpdates";
            this.btCheckUpdates.Size = new System.Drawing.Size(150, 23);
            this.btCheckUpdates.TabIndex = 2;
            this.btCheckUpdates.Text = "Check for updates";
            this.btCheckUpdates.Click += new System.EventHandler(this.btCheckUpdates_Click);
            // 
            // mainFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 244);
            this.Controls.Add(this.btCheckUpdates);
            this.Controls.Add(this.gbBackup);
            this.Controls.Add(this.gbAccessAccounts);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "mainFrm";
            this.Text = "bhgui";
            this.Load += new System.EventHandler(this.mainFrm_Load);
            this.gbAccessAccounts.ResumeLayout(false);
            this.gbAccessAccounts.PerformLayout();
            this.gbBackup.ResumeLayout(false);
            this.gbBackup.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox gbAccessAccounts;
        private System.Windows.Forms.Label lbUsers;
        private System.Windows.Forms.Label lbActive;
        private System.Windows.Forms.Label lbRegistered;
        private System.Windows.Forms.Label lbRegisteredActive;
        private System.Windows.Forms.Label lbLicenses;
        private System.Windows.Forms.GroupBox gbBackup;
        private System.Windows.Forms.CheckBox cbMakeBackup;
        private System.Windows.Forms.CheckBox cbMoveBackupFiles;
        private System.Windows.Forms.TextBox tbBackupPath;
        private System.Windows.Forms.Button btCheckUpdates;
    }
}
