using System;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;

namespace bhgui
{
    public partial class mainFrm : Form
    {
        bool m_loading;

        public mainFrm()
        {
            InitializeComponent();
        }

        private void mainFrm_Load(object sender, EventArgs e)
        {
            gbAccessAccounts.Text = selvoro.GuiStrings.accessAccounts;
            gbBackup.Text = selvoro.GuiStrings.backup;
            cbMakeBackup.Text = selvoro.GuiStrings.makeBackup;
            cbMoveBackupFiles.Text = selvoro.GuiStrings.moveBackupFiles;
            btCheckUpdates.Text = selvoro.GuiStrings.checkUpdates;

            int total, active, registered, registeredActive, licencedActive;
            if (Program.GetAccessAccountsDetails(out total, out active, out registered, out registeredActive, out licencedActive))
            {
                lbUsers.Text = selvoro.GuiStrings.users + ": " + total;
                lbActive.Text = selvoro.GuiStrings.active + ": " + active;
                lbRegistered.Text += ": " + registered;
                lbRegisteredActive.Text += ": " + registeredActive;
                lbLicenses.Text = selvoro.GuiStrings.licenses + ": " + licencedActive;
            }

            bool makeBackup, moveBackup;
            StringBuilder path = new StringBuilder(1024);
            m_loading = true;
            if (Program.BhGetBackupSettingsW(out makeBackup, out moveBackup, false, path))
            {
                cbMakeBackup.Checked = makeBackup;
                cbMoveBackupFiles.Checked = moveBackup;
                tbBackupPath.Text = path.ToString();
            }
            m_loading = false;
        }

        private void backupSettings_Changed(object sender, EventArgs e)
        {
            if (m_loading) return;
            if (!Program.BhSetBackupSettingsW(cbMakeBackup.Checked, cbMoveBackupFiles.Checked, tbBackupPath.Text))
                MessageBox.Show(selvoro.GuiStrings.error, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void btCheckUpdates_Click(object sender, EventArgs e)
        {
            bool avl;
            StringBuilder path = new StringBuilder(1024);
            if (!Program.BhCheckUpdate(out avl, path) || !avl)
                MessageBox.Show(selvoro.GuiStrings.notUpdateAvl, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            else if (MessageBox.Show(selvoro.GuiStrings.updatesAvl, selvoro.GuiStrings.installNewVersion, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                Process.Start(path.ToString());
        }
    }
}
