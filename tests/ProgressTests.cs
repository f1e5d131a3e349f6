using bhshell;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace bh.tests
{
    public class ProgressTests
    {
        // A folder tree of two files and its copy; returns the tree.
        internal static string NewTree(string root)
        {
            string dir = Path.Combine(root, "dir");
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            File.WriteAllText(Path.Combine(dir, "a.txt"), "plain text");
            byte[] data = new byte[300000];
            new Random(1).NextBytes(data);
            File.WriteAllBytes(Path.Combine(dir, "sub", "b.bin"), data);
            CopyTree(dir, Path.Combine(root, "orig"));
            return dir;
        }

        static void CopyTree(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from)) File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            foreach (string dir in Directory.GetDirectories(from)) CopyTree(dir, Path.Combine(to, Path.GetFileName(dir)));
        }

        internal static void AssertSameTree(string expected, string actual)
        {
            string[] files = Directory.GetFiles(expected, "*", SearchOption.AllDirectories).Select(f => f.Substring(expected.Length)).ToArray();
            Assert.Equal(files.OrderBy(f => f), Directory.GetFiles(actual, "*", SearchOption.AllDirectories).Select(f => f.Substring(actual.Length)).OrderBy(f => f));
            foreach (string file in files) Assert.Equal(File.ReadAllBytes(expected + file), File.ReadAllBytes(actual + file));
        }

        internal static bool IsEncrypted(string file)
        {
            byte[] head = File.ReadAllBytes(file).Take(4).ToArray();
            return Encoding.ASCII.GetString(head) == "BHE1";
        }

        static ListView Report(progress window)
        {
            return Ui.Find<ListView>(window, "lbReport");
        }

        [Fact]
        public void EncryptsTreeInPlace()
        {
            string root = Ui.NewFolder();
            string dir = NewTree(root);
            progress window = new progress(true, dir, null, null);
            ListView report = Report(window);

            Assert.Equal(new[] { "All operation completed" }, Ui.Run(window));

            Assert.True(window.IsDisposed);
            Assert.Equal(new[] { "/a.txt", "/sub/b.bin" }, Ui.Texts(report, 0).OrderBy(p => p));
            Assert.All(Ui.Texts(report, 2), s => Assert.Equal("Encrypted", s));
            foreach (string file in Directory.GetFiles(dir, "*", SearchOption.AllDirectories))
                Assert.True(IsEncrypted(file), file);
            Assert.False(Directory.Exists(dir + ".bak"));
        }

        [Fact]
        public void DecryptsTreeIntoDestAndInPlace()
        {
            string root = Ui.NewFolder();
            string dir = NewTree(root);
            Ui.Run(new progress(true, dir, null, null));
            File.WriteAllText(Path.Combine(dir, "plain.txt"), "never encrypted");
            string dest = Path.Combine(root, "out");
            Directory.CreateDirectory(dest);

            progress window = new progress(false, dir, dest, null);
            ListView report = Report(window);
            Assert.Equal(new[] { "All operation completed" }, Ui.Run(window));
            Assert.Equal("Skipped", report.Items.Cast<ListViewItem>().Single(i => i.Text == "/plain.txt").SubItems[2].Text);
            Assert.Equal(2, Ui.Texts(report, 2).Count(s => s == "Decrypted"));
            Assert.True(IsEncrypted(Path.Combine(dir, "sub", "b.bin")));
            File.Delete(Path.Combine(dir, "plain.txt"));
            AssertSameTree(Path.Combine(root, "orig"), dest);

            Ui.Run(new progress(false, dir, null, null));
            AssertSameTree(Path.Combine(root, "orig"), dir);
        }

        [Fact]
        public void ReportsMistakesAndFailedFiles()
        {
            string root = Ui.NewFolder();
            string dir = NewTree(root);
            string file = Path.Combine(dir, "a.txt");

            Assert.Equal(new[] { "destination path is invalid" }, Ui.Run(new progress(true, dir, Path.Combine(dir, "sub"), null)));
            Assert.Equal(new[] { "a source path does't exists" }, Ui.Run(new progress(true, Path.Combine(root, "none"), null, null)));
            Assert.Equal(new[] { "Invalid data(19)" }, Ui.Run(new progress(false, file, null, null)));
            Assert.Equal(new[] { "All operation completed" }, Ui.Run(new progress(true, file, null, null)));
            Assert.Equal(new[] { "File already encrypted" }, Ui.Run(new progress(true, file, null, null)));

            // an encrypted file whose descriptor has no key here
            File.WriteAllText(Path.Combine(dir, "sub", "lost.txt"), "BHE1" + Guid.NewGuid() + "data");
            progress window = new progress(false, dir, null, null);
            ListView report = Report(window);
            Assert.Equal(new[] { "All operation completed with some error" }, Ui.Run(window));
            ListViewItem failed = report.Items.Cast<ListViewItem>().Single(i => i.Text == "/sub/lost.txt");
            Assert.Equal("Decryption key not found(39)", failed.SubItems[2].Text);
            Assert.Equal(Color.Red, failed.ForeColor);
            Assert.Equal("plain text", File.ReadAllText(file));

            // a folder too deep to be opened stops the run, and its error is shown, not success
            string deep = new string('d', 200);
            Process.Start(new ProcessStartInfo("sh", "-c 'for i in $(seq 21); do mkdir " + deep + " && cd " + deep + "; done'") { WorkingDirectory = dir, UseShellExecute = false }).WaitForExit();
            List<string> boxes = Ui.Run(new progress(true, dir, null, null));
            Assert.Single(boxes);
            Assert.Contains(deep, boxes[0]);
        }
    }
}
