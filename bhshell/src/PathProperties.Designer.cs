namespace bhshell {
    partial class PathProperties {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.lbCurrentAccess = new System.Windows.Forms.Label();
            this.lvAccess = new System.Windows.Forms.ListView();
            this.chLogin = new System.Windows.Forms.ColumnHeader();
            this.chName = new System.Windows.Forms.ColumnHeader();
            this.chActive = new System.Windows.Forms.ColumnHeader();
            this.btDelete = new System.Windows.Forms.Button();
            this.btReset = new System.Windows.Forms.Button();
            this.tbSearch = new System.Windows.Forms.TextBox();
            this.btSearch = new System.Windows.Forms.Button();
            this.lvUsers = new System.Windows.Forms.ListView();
            this.chUserLogin = new System.Windows.Forms.ColumnHeader();
            this.chUserName = new System.Windows.Forms.ColumnHeader();
            this.lbUsers = new System.Windows.Forms.Label();
            this.lbActive = new System.Windows.Forms.Label();
            this.lbLicenses = new System.Windows.Forms.Label();
            this.btAdd = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbCurrentAccess
            // 
            this.lbCurrentAccess.AutoSize = true;
            this.lbCurrentAccess.Location = new System.Drawing.Point(12, 9);
            this.lbCurrentAccess.Name = "lbCurrentAccess";
            this.lbCurrentAccess.Size = new System.Drawing.Size(0, 13);
            this.lbCurrentAccess.TabIndex = 0;
            // 
            // lvAccess
            // 
            this.lvAccess.CheckBoxes = true;
            this.lvAccess.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chLogin,
            this.chName,
            this.chActive});
            this.lvAccess.FullRowSelect = true;
            this.lvAccess.HideSelection = false;
            this.lvAccess.Location = new System.Drawing.Point(12, 28);
            this.lvAccess.Name = "lvAccess";
            this.lvAccess.Size = new System.Drawing.Size(560, 150);
            this.lvAccess.TabIndex = 1;
            this.lvAccess.UseCompatibleStateImageBehavior = false;
            this.lvAccess.View = System.Windows.Forms.View.Details;
            this.lvAccess.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvAccess_ItemChecked);
            // 
            // chLogin
            // 
            this.chLogin.Text = "Login";
            this.chLogin.Width = 180;
            // 
            // chName
            // 
            this.chName.Text = "Login name";
            this.chName.Width = 280;
            // 
            // chActive
            // 
            this.chActive.Text = "Active";
            this.chActive.Width = 90;
            // 
            // btDelete
            // 
            this.btDelete.Location = new System.Drawing.Point(416, 184);
            this.btDelete.Name = "btDelete";
            this.btDelete.Size = new System.Drawing.Size(75, 23);
            this.btDelete.TabIndex = 2;
            this.btDelete.Text = "Delete";
            this.btDelete.Click += new System.EventHandler(this.btDelete_Click);
            // 
            // btReset
            // 
            this.btReset.Location = new System.Drawing.Point(497, 184);
            this.btReset.Name = "btReset";
            this.btReset.Size = new System.Drawing.Size(75, 23);
            this.btReset.TabIndex = 3;
            this.btReset.Text = "Reset";
            this.btReset.Click += new System.EventHandler(this.btReset_Click);
            // 
            // tbSearch
            // 
            this.tbSearch.Location = new System.Drawing.Point(12, 222);
            this.tbSearch.Name = "tbSearch";
            this.tbSearch.Size = new System.Drawing.Size(479, 20);
            this.tbSearch.TabIndex = 4;
            // 
            // btSearch
            // 
            this.btSearch.Location = new System.Drawing.Point(497, 220);
            this.btSearch.Name = "btSearch";
            this.btSearch.Size = new System.Drawing.Size(75, 23);
            this.btSearch.TabIndex = 5;
            this.btSearch.Text = "Search";
            this.btSearch.Click += new System.EventHandler(this.btSearch_Click);
            // 
            // lvUsers
            // 
            this.lvUsers.CheckBoxes = true;
            this.lvUsers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chUserLogin,
            this.chUserName});
            this.lvUsers.FullRowSelect = true;
            this.lvUsers.HideSelection = false;
            this.lvUsers.Location = new System.Drawing.Point(12, 249);
            this.lvUsers.Name = "lvUsers";
            this.lvUsers.Size = new System.Drawing.Size(560, 150);
            this.lvUsers.TabIndex = 6;
            this.lvUsers.UseCompatibleStateImageBehavior = false;
            this.lvUsers.View = System.Windows.Forms.View.Details;
            this.lvUsers.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvUsers_ItemChecked);
            // 
            // chUserLogin
            // 
            this.chUserLogin.Text = "Login";
            this.chUserLogin.Width = 180;
            // 
            // chUserName
            // 
            this.chUserName.Text = "Login name";
            this.chUserName.Width = 370;
            // 
            // lbUsers
            // 
            this.lbUsers.AutoSize = true;
            this.lbUsers.Location = new System.Drawing.Point(12, 410);
            this.lbUsers.Name = "lbUsers";
            this.lbUsers.Size = new System.Drawing.Size(0, 13);
            this.lbUsers.TabIndex = 7;
            // 
            // lbActive
            // 
            this.lbActive.AutoSize = true;
            this.lbActive.Location = new System.Drawing.Point(140, 410);
            this.lbActive.Name = "lbActive";
            this.lbActive.Size = new System.Drawing.Size(0, 13);
            this.lbActive.TabIndex = 8;
            // 
            // lbLicenses
            // 
            this.lbLicenses.AutoSize = true;
            this.lbLicenses.Location = new System.Drawing.Point(268, 410);
            this.lbLicenses.Name = "lbLicenses";
            this.lbLicenses.Size = new System.Drawing.Size(0, 13);
            this.lbLicenses.TabIndex = 9;
            // 
            // btAdd
            // 
            this.btAdd.Location = new System.Drawing.Point(497, 405);
            this.btAdd.Name = "btAdd";
            this.btAdd.Size = new System.Drawing.Size(75, 23);
            this.btAdd.TabIndex = 10;
            this.btAdd.Text = "Add";
            this.btAdd.Click += new System.EventHandler(this.btAdd_Click);
            // 
            // PathProperties
            // 
            this.AcceptButton = this.btSearch;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 440);
            this.Controls.Add(this.btAdd);
            this.Controls.Add(this.lbLicenses);
            this.Controls.Add(this.lbActive);
            this.Controls.Add(this.lbUsers);
            this.Controls.Add(this.lvUsers);
            this.Controls.Add(this.btSearch);
            this.Controls.Add(this.tbSearch);
            this.Controls.Add(this.btReset);
            this.Controls.Add(this.btDelete);
            this.Controls.Add(this.lvAccess);
            this.Controls.Add(this.lbCurrentAccess);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "PathProperties";
            this.Text = "bh path properties";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PathProperties_FormClosing);
            this.Load += new System.EventHandler(this.PathProperties_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lbCurrentAccess;
        private System.Windows.Forms.ListView lvAccess;
        private System.Windows.Forms.ColumnHeader chLogin;
        private System.Windows.Forms.ColumnHeader chName;
        private System.Windows.Forms.ColumnHeader chActive;
        private System.Windows.Forms.Button btDelete;
        private System.Windows.Forms.Button btReset;
        private System.Windows.Forms.TextBox tbSearch;
        private System.Windows.Forms.Button btSearch;
        private System.Windows.Forms.ListView lvUsers;
        private System.Windows.Forms.ColumnHeader chUserLogin;
        private System.Windows.Forms.ColumnHeader chUserName;
        private System.Windows.Forms.Label lbUsers;
        private System.Windows.Forms.Label lbActive;
        private System.Windows.Forms.Label lbLicenses;
        private System.Windows.Forms.Button btAdd;
    }
}
