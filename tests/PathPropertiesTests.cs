using bhshell;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace bh.tests
{
    public class PathPropertiesTests
    {
        // A folder tree encrypted before, and three accounts.
        static string NewEncryptedTree(out string accounts)
        {
            string root = Ui.NewFolder();
            accounts = Path.Combine(root, "data", "accounts");
            File.WriteAllText(accounts, "alice\tAlice Smith\t1\t1\t1\nbob\tBob Jones\t0\t1\t0\ncarol\tCarol Alison\t1\t0\t0\n");
            string dir = ProgressTests.NewTree(root);
            Ui.Run(new progress(true, dir, null, null));
            return dir;
        }

        static ListViewItem Item(ListView list, string login)
        {
            return list.Items.Cast<ListViewItem>().Single(i => i.Text == login);
        }

        // Opens the window of path and gives the steps its lists of grants and of accounts.
        static System.Collections.Generic.List<string> Open(string path, System.Action<PathProperties, ListView, ListView> steps, DialogResult answer = DialogResult.Yes)
        {
            PathProperties window = new PathProperties(path);
            ListView access = Ui.Find<ListView>(window, "lvAccess"), users = Ui.Find<ListView>(window, "lvUsers");
            return Ui.Run(window, () => steps(window, access, users), answer);
        }

        static void Grant(string path, string text)
        {
            Open(path, (window, access, users) =>
            {
                Ui.Find<TextBox>(window, "tbSearch").Text = text;
                Ui.Find<Button>(window, "btSearch").PerformClick();
                foreach (ListViewItem item in users.Items) item.Selected = true;
                Ui.Find<Button>(window, "btAdd").PerformClick();
            });
        }

        [Fact]
        public void GrantsAreKeptAndReadBack()
        {
            string accounts;
            string dir = NewEncryptedTree(out accounts);

            Assert.Empty(Open(dir, (window, access, users) =>
            {
                Assert.Equal("Current access status: " + dir, Ui.Find<Label>(window, "lbCurrentAccess").Text);
                Assert.Empty(access.Items);
                Assert.Equal(new[] { "Users: 3", "Active: 2", "Licenses: 1" }, new[] { "lbUsers", "lbActive", "lbLicenses" }.Select(n => Ui.Find<Label>(window, n).Text));
                Ui.Find<TextBox>(window, "tbSearch").Text = "ALI";
                Ui.Find<Button>(window, "btSearch").PerformClick();
                Assert.Equal(new[] { "alice", "carol" }, Ui.Texts(users, 0));
                Assert.All(users.Items.Cast<ListViewItem>(), i => Assert.True(i.Checked));
                foreach (ListViewItem item in users.Items) item.Selected = true;
                Ui.Find<Button>(window, "btAdd").PerformClick();
            }));

            string[] boxes = Open(dir, (window, access, users) =>
            {
                Assert.Equal(new[] { "alice", "carol" }, Ui.Texts(access, 0));
                Assert.Equal(new[] { "Alice Smith", "Carol Alison" }, Ui.Texts(access, 1));
                Assert.All(access.Items.Cast<ListViewItem>(), i => Assert.True(i.Checked));
                Item(access, "carol").Checked = false;
                Application.DoEvents();
                Item(access, "alice").Selected = true;
                Ui.Find<Button>(window, "btDelete").PerformClick();
                Item(users, "bob").Checked = true;
                Application.DoEvents();
                File.WriteAllLines(accounts, File.ReadAllLines(accounts).Where(l => !l.StartsWith("carol")));
                Item(users, "carol").Checked = false;
                Application.DoEvents();
            }).ToArray();
            Assert.Equal(new[] { "Invalid data(19)" }, boxes);
            Assert.Contains("bob\tBob Jones\t1\t1\t0", File.ReadAllLines(accounts));

            // a file moved out of the folder keeps the grants it was encrypted under
            string moved = Path.Combine(Path.GetDirectoryName(dir), "moved.bin");
            File.Move(Path.Combine(dir, "sub", "b.bin"), moved);
            foreach (string path in new[] { dir, moved })
                Open(path, (window, access, users) =>
                {
                    Assert.Equal("Current access status: " + path, Ui.Find<Label>(window, "lbCurrentAccess").Text);
                    Assert.Equal(new[] { "carol" }, Ui.Texts(access, 0));
                    Assert.False(access.Items[0].Checked);
                });
        }

        [Fact]
        public void SubfolderInheritsOwnsAndResets()
        {
            string accounts;
            string dir = NewEncryptedTree(out accounts);
            string sub = Path.Combine(dir, "sub");
            Grant(dir, "alice");

            // a change refused leaves the rights of the parent folder
            Assert.Equal(new[] { "Do you want to rewrite permission access?" }, Open(sub, (window, access, users) =>
            {
                Assert.Equal("Current access status: " + dir, Ui.Find<Label>(window, "lbCurrentAccess").Text);
                Assert.False(Ui.Find<Button>(window, "btReset").Enabled);
                Item(access, "alice").Checked = false;
                Application.DoEvents();
                Assert.True(Item(access, "alice").Checked);
            }, DialogResult.No));

            Assert.Equal(new[] { "Do you want to rewrite permission access?" }, Open(sub, (window, access, users) =>
            {
                Item(access, "alice").Checked = false;
                Application.DoEvents();
                Assert.Equal("Current access status: " + sub, Ui.Find<Label>(window, "lbCurrentAccess").Text);
                Assert.False(Item(access, "alice").Checked);
                Assert.True(Ui.Find<Button>(window, "btReset").Enabled);
            }));
            Open(dir, (window, access, users) => Assert.True(Item(access, "alice").Checked));

            Assert.Equal(new[] { "Individual access rights will be reset. Continue?" }, Open(sub, (window, access, users) =>
            {
                Ui.Find<Button>(window, "btReset").PerformClick();
                Assert.Equal("Current access status: " + dir, Ui.Find<Label>(window, "lbCurrentAccess").Text);
                Assert.True(Item(access, "alice").Checked);
            }));
        }
    }
}
