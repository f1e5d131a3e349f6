/*
 * Starts the Windows Forms interface by running mainFrm on a single-threaded apartment thread, and
 * declares P/Invoke entry points into two native libraries for account counts, backup settings and
 * update checks. These declarations are public static, so other code calls them through Program;
 * Main calls none of them.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace bhgui
{
    static class Program
    {
        [System.Runtime.InteropServices.DllImport("bhusrmng.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern bool GetAccessAccountsDetails(out Int32 total, out Int32 active, out Int32 registered, out Int32 registeredActive, out Int32 licencedActive);

        [System.Runtime.InteropServices.DllImport("bhflapi.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern bool BhSetBackupSettingsW([MarshalAs(UnmanagedType.Bool)]bool makebackup, [MarshalAs(UnmanagedType.Bool)]bool movebackup, [MarshalAs(UnmanagedType.LPWStr)]String path);

        [System.Runtime.InteropServices.DllImport("bhflapi.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern bool BhGetBackupSettingsW(out bool makebackup, out bool movebackup, bool addTmpSubFolder, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] System.Text.StringBuilder path);


        [System.Runtime.InteropServices.DllImport("bhflapi.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern bool BhCheckUpdate(out bool avl, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] System.Text.StringBuilder pathWithGuid);

        /// <summary>
        /// Главная точка входа для приложения.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // This must run before any window is created, or WinForms throws
            // InvalidOperationException.
            Application.SetCompatibleTextRenderingDefault(false);
            // Blocks the thread's message loop until mainFrm closes, then Main returns.
            Application.Run(new mainFrm());
        }
    }
}
