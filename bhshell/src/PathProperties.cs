using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace bhshell {
    public partial class PathProperties : Form {
        string m_path;
        bool m_loading;

        public PathProperties(string path) {
            m_path = path;
            InitializeComponent();
        }

        private void PathProperties_Load(object sender, EventArgs e) {
            this.Text = m_path;
            chLogin.Text = chUserLogin.Text = selvoro.GuiStrings.login;
            chName.Text = chUserName.Text = selvoro.GuiStrings.loginName;
            chActive.Text = selvoro.GuiStrings.active;
            btSearch.Text = selvoro.GuiStrings.search;

            // an encrypted file keeps the rights it was encrypted under
            StringBuilder fileGuid = new StringBuilder(64);
            StringBuilder pathGuid = new StringBuilder(64);
            if (Program.BhIsEncryptFileCopyGuidW(m_path, fileGuid)
                && (!Program.BhCopyPathGuidW(m_path, pathGuid) || pathGuid.ToString() != fileGuid.ToString())
                && !Program.BhCreatePathDirectGuidW(m_path, fileGuid.ToString()))
                showError(Program.BhGetLastError());

            reload();
        }

        private void reload() {
            loadAccess();
            searchUsers();
        }

        private void loadAccess() {
            m_loading = true;
            lvAccess.Items.Clear();
            StringBuilder from = new StringBuilder(1024);
            bool self = Program.BhHasSelfGuidW(m_path), parent = Program.BhHasParentGuidW(m_path);
            if (self)
                from.Append(m_path);
            else if (parent)
                Program.BhGetParentPathGuildW(m_path, from);
            lbCurrentAccess.Text = selvoro.GuiStrings.currentAccessPermissions + ": " + from;
            btReset.Enabled = self && parent;

            int items;
            if (from.Length > 0 && Program.LoadFileAccessListW(m_path, out items)) {
                for (int i = 0; i < items; i++) {
                    StringBuilder login = new StringBuilder(256);
                    StringBuilder name = new StringBuilder(256);
                    bool fileAccess, userActive;
                    if (!Program.GetFileAccessInfoW(i, login, name, out fileAccess, out userActive)) continue;
                    ListViewItem item = lvAccess.Items.Add(login.ToString());
                    item.SubItems.Add(name.ToString());
                    item.SubItems.Add(userActive ? selvoro.GuiStrings.active : "");
                    item.Checked = fileAccess;
                }
            }
            m_loading = false;
        }

        private void searchUsers() {
            m_loading = true;
            lvUsers.Items.Clear();
            int items;
            if (Program.SearchAccessAccountW(tbSearch.Text, out items)) {
                for (int i = 0; i < items; i++) {
                    StringBuilder login = new StringBuilder(256);
                    StringBuilder name = new StringBuilder(256);
                    bool active;
                    if (!Program.GetAccessAcountW(i, login, name, out active)) continue;
                    ListViewItem item = lvUsers.Items.Add(login.ToString());
                    item.SubItems.Add(name.ToString());
                    item.Checked = active;
                }
            } else
                showError(Program.GetErrorCode());

            int total, activeUsers, registered, registeredActive, licencedActive;
            if (Program.GetAccessAccountsDetails(out total, out activeUsers, out registered, out registeredActive, out licencedActive)) {
                lbUsers.Text = selvoro.GuiStrings.users + ": " + total;
                lbActive.Text = selvoro.GuiStrings.active + ": " + activeUsers;
                lbLicenses.Text = selvoro.GuiStrings.licenses + ": " + licencedActive;
            }
            m_loading = false;
        }

        private bool showError(UInt32 code) {
            MessageBox.Show(selvoro.GuiStrings.getErrorDescription(code), selvoro.GuiStrings.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        private bool addAccess(IEnumerable items, bool fromChecks) {
            List<string> logins = new List<string>();
            List<bool> granted = new List<bool>();
            foreach (ListViewItem item in items) {
                logins.Add(item.Text);
                granted.Add(!fromChecks || item.Checked);
            }
            return logins.Count == 0 || Program.FileAddAccessW(m_path, logins.ToArray(), granted.ToArray(), logins.Count)
                || showError(Program.GetErrorCode());
        }

        // rights that come from a parent folder are copied to a descriptor of the path's own before a change
        private bool ownAccess() {
            if (Program.BhHasSelfGuidW(m_path) || !Program.BhHasParentGuidW(m_path)) return true;
            if (MessageBox.Show(selvoro.GuiStrings.doRewriteParentsAccessSettings, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return false;
            if (!Program.BhCreatePathDirectGuidW(m_path, Guid.NewGuid().ToString()))
                return showError(Program.BhGetLastError());
            return addAccess(lvAccess.Items, true);
        }

        private void lvAccess_ItemChecked(object sender, ItemCheckedEventArgs e) {
            if (m_loading) return;
            if (ownAccess() && !Program.FileSetAccessW(m_path, e.Item.Text, e.Item.Checked))
                showError(Program.GetErrorCode());
            BeginInvoke(new MethodInvoker(loadAccess));
        }

        private void lvUsers_ItemChecked(object sender, ItemCheckedEventArgs e) {
            if (m_loading) return;
            if (!Program.AccessAccountW(e.Item.Text, e.Item.Checked))
                showError(Program.GetErrorCode());
            BeginInvoke(new MethodInvoker(reload));
        }

        private void btSearch_Click(object sender, EventArgs e) {
            searchUsers();
        }

        private void btAdd_Click(object sender, EventArgs e) {
            if (lvUsers.SelectedItems.Count > 0 && ownAccess())
                addAccess(lvUsers.SelectedItems, false);
            loadAccess();
        }

        private void btDelete_Click(object sender, EventArgs e) {
            if (lvAccess.SelectedItems.Count == 0 || !ownAccess()) return;
            foreach (ListViewItem item in lvAccess.SelectedItems)
                if (!Program.FileDeleteAccessW(m_path, item.Text))
                    showError(Program.GetErrorCode());
            loadAccess();
        }

        private void btReset_Click(object sender, EventArgs e) {
            if (MessageBox.Show(selvoro.GuiStrings.ovverideParentAccess, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            if (!Program.BhRemovePathGuidW(m_path))
                showError(Program.BhGetLastError());
            loadAccess();
        }

        private void PathProperties_FormClosing(object sender, FormClosingEventArgs e) {
            Program.DestroyUserManager();
        }
    }
}
