using System;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using bh;
using System.Text;

namespace bhshell {
    static class Program {

        [DllImport("bhflapi.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool BhIsEncryptFileW(
            [MarshalAs(UnmanagedType.LPWStr)] string path);

        [DllImport("bhflapi.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool BhHasParentGuidW(
            [MarshalAs(UnmanagedType.LPWStr)] string path);

        [DllImport("bhflapi.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool BhHasSelfGuidW(
            [MarshalAs(UnmanagedType.LPWStr)] string path);

        [DllImport("bhflapi.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool BhRemovePathGuidW(
            [MarshalAs(UnmanagedType.LPWStr)] string path);

        [DllImport("bhflapi.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool BhIsEncryptFileCopyGuidW(
            [MarshalAs(UnmanagedType.LPWStr)] string path,
            [MarshalAs(UnmanagedType.LPWStr)] StringBuilder guid);

        [DllImport("bhflapi.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool BhCopyPathGuidW(
            [MarshalAs(UnmanagedType.LPWStr)] string path,
            [MarshalAs(UnmanagedType.LPWStr)] StringBuilder guid);

        [DllImport("bhflapi.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool BhGetParentPathGuildW(
            [MarshalAs(UnmanagedType.LPWStr)] string path,
            [MarshalAs(UnmanagedType.LPWStr)] StringBuilder pathWithGuid);

        [DllImport("bhflapi.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool BhCreatePathDirectGuidW(
            [MarshalAs(UnmanagedType.LPWStr)] string path,
            [MarshalAs(UnmanagedType.LPWStr)] string guid);

        [DllImport("bhflapi.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool BhEncryptFileW(
            [MarshalAs(UnmanagedType.LPWStr)] string src,
            [MarshalAs(UnmanagedType.LPWStr)] string dest,
            bool overrideSrc, FileProgressReport report,
            [MarshalAs(UnmanagedType.IUnknown)] object obj);

        [DllImport("bhflapi.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool BhDecryptFileW(
            [MarshalAs(UnmanagedType.LPWStr)] string src,
            [MarshalAs(UnmanagedType.LPWStr)] string dest,
            bool overrideSrc, FileProgressReport report,
            [MarshalAs(UnmanagedType.IUnknown)] object obj);

        [DllImport("bhflapi.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool BhCreatePathGuidW(
            [MarshalAs(UnmanagedType.LPWStr)] string src);

        [DllImport("bhflapi.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern UInt32 BhGetLastError();

        [DllImport("bhusrmng.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool SearchAccessAccountW(
            [MarshalAs(UnmanagedType.LPWStr)] string src, out int items);

        [DllImport("bhusrmng.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern void DestroyUserManager();

        [DllImport("bhusrmng.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool GetAccessAcountW(int item,
            [MarshalAs(UnmanagedType.LPWStr)] StringBuilder login,
            [MarshalAs(UnmanagedType.LPWStr)] StringBuilder name,
            out bool active);

        [DllImport("bhusrmng.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool AccessAccountW(
           [MarshalAs(UnmanagedType.LPWStr)] string login, bool active);

        [DllImport("bhusrmng.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool FileAddAccessW(
         [MarshalAs(UnmanagedType.LPWStr)] string path,
         [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPWStr)] string[] logins,
         [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.I4)] bool[] active, int loginsSize);

        [DllImport("bhusrmng.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern UInt32 GetErrorCode();

        [DllImport("bhusrmng.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool LoadFileAccessListW(
          [MarshalAs(UnmanagedType.LPWStr)] string path, out int items);

        [DllImport("bhusrmng.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool GetFileAccessInfoW(
            int item,
            [MarshalAs(UnmanagedType.LPWStr)] StringBuilder login,
            [MarshalAs(UnmanagedType.LPWStr)] StringBuilder name,
            out bool fileAccessActive,
            out bool userAccessActive
            );

        [DllImport("bhusrmng.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool FileSetAccessW(
           [MarshalAs(UnmanagedType.LPWStr)] string path,
           [MarshalAs(UnmanagedType.LPWStr)] string login, bool fileAccessActive);

        [DllImport("bhusrmng.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool FileDeleteAccessW(
          [MarshalAs(UnmanagedType.LPWStr)] string path,
          [MarshalAs(UnmanagedType.LPWStr)] string login);

        [DllImport("bhflapi.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern void BhDestroyFileApi();

        [DllImport("bhusrmng.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool GetAccessAccountsDetails(out int total, out int active, out int registered, out int registeredActive, out int licencedActive);

        [DllImport("bhflapi.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool BhGetBackupSettingsW(out bool makebackup, out bool movebackup, bool addTmpSubFolder,
            [MarshalAs(UnmanagedType.LPWStr)] StringBuilder path);

        [DllImport("kernelbase.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern UInt32 GetLongPathNameW( [MarshalAs(UnmanagedType.LPWStr)] string shortPath, 
            [MarshalAs(UnmanagedType.LPWStr)] StringBuilder longPath,
            UInt32 cchBuff);

        /// <summary>
        /// Главная точка входа для приложения.
        /// </summary>
        [STAThread]
        static void Main() {
            String[] args = Environment.GetCommandLineArgs();
            bool encrypt = false;
            bool properties = false;
            string sourcePath = null;
            string destPath = null;
            string settings = null;

            for (int i = 0; i < (args.Length - 1); i++) {
                if (args[i].ToLower() == "--encrypt") {
                    encrypt = true;
                    sourcePath = args[i + 1];
                    continue;
                }
                if (args[i].ToLower() == "--decrypt") {
                    encrypt = false;
                    sourcePath = args[i + 1];
                    continue;
                }
                if (args[i].ToLower() == "--settings") {
                    settings = Path.GetFullPath(args[i + 1]);
                    continue;
                }
                if (args[i].ToLower() == "--dest") {
                    destPath = Path.GetFullPath(args[i + 1]);
                    continue;
                }
                if (args[i].ToLower() == "--properties") {
                    properties = true;
                    sourcePath = Path.GetFullPath(args[i + 1]);
                }
            }

            if (String.IsNullOrEmpty(sourcePath)) {
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (!String.IsNullOrEmpty(sourcePath)) {
                StringBuilder sb = new StringBuilder(1024);
                if (GetLongPathNameW(sourcePath, sb, (UInt32)sb.Capacity) > 0) {
                    sourcePath = sb.ToString();
                }
            }

            if (!String.IsNullOrEmpty(destPath)) {
                StringBuilder sb = new StringBuilder(1024);
                if (GetLongPathNameW(destPath, sb, (UInt32)sb.Capacity) > 0) {
                    destPath = sb.ToString();
                }
            }

            if (!String.IsNullOrEmpty(settings)) {
                StringBuilder sb = new StringBuilder(1024);
                if (GetLongPathNameW(settings, sb, (UInt32)sb.Capacity) > 0) {
                    settings = sb.ToString();
                }
            }

            if (properties)
                Application.Run(new PathProperties(sourcePath));
            else
                Application.Run(new progress(encrypt, sourcePath, destPath, settings));

            BhDestroyFileApi();
        }
    }
}
