using bhgui;
using bhshell;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace bh.tests
{
    public class MainFrmTests
    {
        static List<string> Open(System.Action<mainFrm> steps)
        {
            mainFrm window = new mainFrm();
            return Ui.Run(window, () => steps(window));
        }

        [Fact]
        public void BackupSettingsAreStoredAndFollowedByEncryption()
        {
            string root = Ui.NewFolder();
            File.WriteAllText(Path.Combine(root, "data", "accounts"), "alice\tAlice\t1\t1\t1\nbob\tBob\t0\t1\t1\ncarol\tCarol\t1\t0\t0\n");
            string dir = ProgressTests.NewTree(root), orig = Path.Combine(root, "orig"), backups = Path.Combine(root, "backups");

            Open(window =>
            {
                Assert.Equal(new[] { "Users: 3", "Active: 2", "Registered: 2", "Registered active: 1", "Licenses: 1" },
                    new[] { "lbUsers", "lbActive", "lbRegistered", "lbRegisteredActive", "lbLicenses" }.Select(n => Ui.Find<Label>(window, n).Text));
                Assert.False(Ui.Find<CheckBox>(window, "cbMakeBackup").Checked);
                Ui.Find<CheckBox>(window, "cbMakeBackup").Checked = true;
            });
            Ui.Run(new progress(true, dir, null, null));
            ProgressTests.AssertSameTree(orig, dir + ".bak");

            Open(window =>
            {
                Assert.True(Ui.Find<CheckBox>(window, "cbMakeBackup").Checked);
                Ui.Find<CheckBox>(window, "cbMoveBackupFiles").Checked = true;
                Ui.Find<TextBox>(window, "tbBackupPath").Text = backups;
            });
            Open(window => Assert.Equal(backups, Ui.Find<TextBox>(window, "tbBackupPath").Text));
            Ui.Run(new progress(false, dir, null, null));
            Ui.Run(new progress(true, dir, null, null));
            ProgressTests.AssertSameTree(orig, Directory.GetDirectories(backups).Single());
        }

        [Fact]
        public void UpdateCheckAnswersAndStartsInstaller()
        {
            string root = Ui.NewFolder();
            string installer = Path.Combine(root, "data", "update"), installed = Path.Combine(root, "installed");
            System.Action<mainFrm> check = window => Ui.Find<Button>(window, "btCheckUpdates").PerformClick();

            Assert.Equal(new[] { "No updates available" }, Open(check));

            File.WriteAllText(installer, "#!/bin/sh\ntouch '" + installed + "'\n");
            Process.Start("chmod", "+x " + installer).WaitForExit();
            Assert.Equal(new[] { "A new version is available for download, install it?" }, Open(check));
            for (int i = 0; i < 100 && !File.Exists(installed); i++) Thread.Sleep(100);
            Assert.True(File.Exists(installed));
        }
    }
}
