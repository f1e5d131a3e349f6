using bh;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace bhshell {
    public partial class progress : Form {
        bool m_encrypt;
        bool m_isSingleFile;
        string m_sourcePath;
        string m_settings;
        string m_curPath;
        string m_destPath;
        bool m_hasErrors;
        Int64 m_totalBytes;
        Int64 m_progessBytes;

        bool m_makeBackUp;
        bool m_moveBackUp;
        string m_backupPath;

        string m_sigleFileError;

        BackgroundWorker m_workFiles;
        public progress(bool encrypt, string sourcePath, string destPath, string settings) {
            m_encrypt = encrypt;
            m_sourcePath = sourcePath;
            m_settings = settings;
            m_destPath = destPath;
            m_isSingleFile = false;

            InitializeComponent();

            if (m_encrypt) {
                StringBuilder tmpPath = new StringBuilder(256);
                Program.BhGetBackupSettingsW(out m_makeBackUp, out m_moveBackUp, true, tmpPath);
                if (m_moveBackUp) m_backupPath = tmpPath.ToString();
            }
        }

        private string getShortPath(string path) {
            return (path.Substring(m_sourcePath.Length, path.Length - m_sourcePath.Length));
        }

        private void progress_Load(object sender, EventArgs e) {
            this.Text = m_sourcePath;

            lbReport.Columns[0].Text = selvoro.GuiStrings.path;
            lbReport.Columns[1].Text = selvoro.GuiStrings.size;
            lbReport.Columns[2].Text = selvoro.GuiStrings.status;

            try {

                if (!String.IsNullOrEmpty(m_destPath) && (m_destPath + Path.DirectorySeparatorChar).StartsWith(m_sourcePath.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase)) {
                    MessageBox.Show("destination path is invalid", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.Close();
                    return;
                }

                if (!Directory.Exists(m_sourcePath) && !File.Exists(m_sourcePath)) {
                    MessageBox.Show("a source path does't exists", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.Close();
                    return;
                }

                m_isSingleFile = (!Directory.Exists(m_sourcePath) && File.Exists(m_sourcePath));
                if (m_encrypt && m_isSingleFile && Program.BhIsEncryptFileW(m_sourcePath)) {
                    MessageBox.Show(selvoro.GuiStrings.alreadyEncrypted, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.Close();
                    return;
                }

                if (m_encrypt && !Program.BhCreatePathGuidW(m_sourcePath)) {
                    MessageBox.Show("cannot create security descriptor of source path", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.Close();
                    return;
                }

                if (m_encrypt && String.IsNullOrEmpty(m_destPath) && m_makeBackUp) {
                    bool createBackUpFolder = false;
                    bool createFolderAsSource = false;
                    if (m_moveBackUp && !String.IsNullOrEmpty(m_backupPath)) {
                        m_destPath = m_backupPath;
                        createFolderAsSource = true;
                    } else {
                        m_destPath = m_sourcePath;
                        m_destPath += ".bak";
                        createBackUpFolder = true;
                        createFolderAsSource = !m_isSingleFile;
                    }
                    if (createFolderAsSource && !Directory.Exists(m_destPath)) {
                        DirectoryInfo folderBackUp = new DirectoryInfo(m_destPath);
                        folderBackUp.Create();
                        if (createBackUpFolder) folderBackUp.Attributes |= FileAttributes.Hidden;
                    }
                }

            } catch (Exception ex) {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
                return;
            }

            if (m_isSingleFile) {
                lbReport.Visible = false;
                this.Height = 120;
            }

            m_workFiles = new BackgroundWorker();
            m_workFiles.WorkerReportsProgress = true;

            m_workFiles.DoWork += new DoWorkEventHandler(workFiles_DoWork);
            m_workFiles.RunWorkerCompleted += new RunWorkerCompletedEventHandler(workFiles_RunWorkerCompleted);
            m_workFiles.ProgressChanged += new ProgressChangedEventHandler(workFiles_ProgressChanged);

            m_workFiles.RunWorkerAsync();
        }

        private void workFiles_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            if (e.Error != null)
                MessageBox.Show(e.Error.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            else if (m_hasErrors) {
                if (m_isSingleFile && !String.IsNullOrEmpty(m_sigleFileError))
                    MessageBox.Show(m_sigleFileError, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show(selvoro.GuiStrings.allOperationCompletedWithError, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            } else
                MessageBox.Show(selvoro.GuiStrings.allOperationCompleted, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

            if (!m_hasErrors && e.Error == null) {
                this.Close();
            }
        }

        private void workFiles_ProgressChanged(object sender, ProgressChangedEventArgs e) {
            this.progressFile.Value = e.ProgressPercentage;
            Int64 doneBytes = 0;

            if (e.UserState is BhFileStatus) {
                BhFileStatus bh = e.UserState as BhFileStatus;
                if (!m_isSingleFile) {
                    ListViewItem item = new ListViewItem();
                    item.Text = getShortPath(bh.path);
                    item.SubItems.Add(bh.size.ToString());
                    item.SubItems.Add(bh.status);
                    if (bh.error > 0) item.ForeColor = Color.Red;
                    lbReport.Items.Add(item);
                }
                if (bh.status != selvoro.GuiStrings.skipped) m_progessBytes += bh.size;

                if (!m_hasErrors && bh.error > 0) {
                    m_sigleFileError = bh.status;
                    m_hasErrors = true;
                }

            } else if (e.UserState != null)
                doneBytes = Convert.ToInt64(e.UserState);

            this.lbTotalSize.Text = (m_progessBytes + doneBytes) + " / " + m_totalBytes;

            Int64 allDoneBytes = m_progessBytes + doneBytes;
            if (allDoneBytes <= m_totalBytes && m_totalBytes > 0)
                this.progressTotal.Value = (int)((double)allDoneBytes / m_totalBytes * 100);
            else
                this.progressTotal.Value = 100;

            if (!String.IsNullOrEmpty(m_curPath))
                this.Text = Math.Round((double)allDoneBytes / m_totalBytes * 100, 2) + "% " + getShortPath(m_curPath);
        }

        private void workFiles_DoWork(object sender, DoWorkEventArgs e) {
            m_progessBytes = 0;
            m_totalBytes = 0;
            FileProgressReport report = new FileProgressReport(fileProgressReport);

            if (m_isSingleFile) {
                FileInfo file = new FileInfo(m_sourcePath);
                m_totalBytes += file.Length;
                BackgroundWorker bw = sender as BackgroundWorker;
                bw.ReportProgress(0);

                if (m_encrypt)
                    encryptFile(m_sourcePath, m_destPath, bw, report);
                else
                    decryptFile(m_sourcePath, m_destPath, bw, report);

            } else {
                calcSize(m_sourcePath, !m_encrypt, sender as BackgroundWorker);
                dirOperation(m_sourcePath, m_destPath, sender as BackgroundWorker, report, m_encrypt);
            }
        }

        private void calcSize(string path, bool encrypt, BackgroundWorker bw) {
            foreach (string file in Directory.EnumerateFiles(path)) {
                if ((!encrypt && Program.BhIsEncryptFileW(file)) || (encrypt && !Program.BhIsEncryptFileW(file))) continue;
                FileInfo info = new FileInfo(file);
                m_totalBytes += info.Length;
                bw.ReportProgress(0);
            }
            foreach (string dir in Directory.EnumerateDirectories(path)) {
                calcSize(dir, encrypt, bw);
            }
        }

        private bool dirOperation(string path, string destPath, BackgroundWorker bw, FileProgressReport report, bool encrypt) {
            bool attrDir = ((File.GetAttributes(path) & FileAttributes.Directory) == FileAttributes.Directory);
            if (!attrDir) {
                if (encrypt)
                    return encryptFile(path, destPath, bw, report);
                else
                    return decryptFile(path, destPath, bw, report);
            }


            foreach (string file in Directory.EnumerateFiles(path)) {
                if ((encrypt && Program.BhIsEncryptFileW(file)) || (!encrypt && !Program.BhIsEncryptFileW(file))) {
                    BhFileStatus status = new BhFileStatus();
                    FileInfo info = new FileInfo(file);
                    status.path = file;
                    status.size = info.Length;
                    status.status = selvoro.GuiStrings.skipped;
                    bw.ReportProgress(100, status);
                    continue;
                }

                if (encrypt)
                    encryptFile(file, destPath, bw, report);
                else
                    decryptFile(file, destPath, bw, report);
            }

            foreach (string dir in Directory.EnumerateDirectories(path)) {

                string appendString = dir.Substring(path.Length, dir.Length - path.Length);
                string folderPath = null;
                if (!String.IsNullOrEmpty(destPath)) {
                    folderPath = destPath + appendString;
                    try {

                        if (!Directory.Exists(folderPath)) {
                            Directory.CreateDirectory(folderPath);
                        }

                    } catch (Exception ex) {
                        BhFileStatus status = new BhFileStatus();
                        status.path = folderPath;
                        status.size = 0;
                        status.error = 1;
                        status.status = ex.Message;
                        bw.ReportProgress(100, status);
                        return false;
                    }
                }
                dirOperation(dir, folderPath, bw, report, encrypt);
            }
            return true;
        }

        private bool encryptFile(string path, string destPath, BackgroundWorker bw, FileProgressReport report) {
            m_curPath = path;
            bw.ReportProgress(0);

            BhFileStatus status = new BhFileStatus();
            FileInfo info = new FileInfo(path);
            status.path = path;
            status.size = info.Length;
            bool overrideSrc = true;
            bool result = Program.BhEncryptFileW(path, destPath, overrideSrc, report, bw);

            if (result) {
                status.status = selvoro.GuiStrings.encryped;

            } else {
                status.error = Program.BhGetLastError();
                status.status = selvoro.GuiStrings.getErrorDescription(status.error);
            }
            bw.ReportProgress(100, status);

            return result;
        }

        private bool decryptFile(string path, string destPath, BackgroundWorker bw, FileProgressReport report) {
            m_curPath = path;
            bw.ReportProgress(0);

            BhFileStatus status = new BhFileStatus();
            FileInfo info = new FileInfo(path);
            status.path = path;
            status.size = info.Length;
            bool overrideSrc = false;
            bool result = Program.BhDecryptFileW(path, destPath, overrideSrc, report, bw);

            if (result) {
                status.status = selvoro.GuiStrings.decrypted;

            } else {
                status.error = Program.BhGetLastError();
                status.status = selvoro.GuiStrings.getErrorDescription(status.error);
            }
            bw.ReportProgress(100, status);

            return result;
        }

        public static bool fileProgressReport(UInt64 doneBytes, UInt64 totalButes, UInt32 mode, object obj) {
            int percent = (int)((double)doneBytes / totalButes * 100);
            (obj as BackgroundWorker).ReportProgress(percent, doneBytes);
            return true;
        }

        private void progress_FormClosing(object sender, FormClosingEventArgs e) {
            Program.DestroyUserManager();
        }
    }

    internal class BhFileStatus {
        public BhFileStatus() { }
        public string path;
        public Int64 size;
        public string status;
        public UInt32 error;
    }
}
