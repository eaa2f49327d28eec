namespace WX.Utility
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// State shared by the main form, the import wizard and the log.
    /// </summary>
    public class Common
    {
        /// <summary>
        /// The folder where the command and reply files are exchanged with the POS program.
        /// </summary>
        public static string ExchangeFolder { get; set; }

        /// <summary>
        /// Set from the WriteFileLog setting at start.
        /// </summary>
        public static bool WriteLogToFile { get; set; }

        public static string GetTime
        {
            get { return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); }
        }
    }

    public static class Win32
    {
        private const int SC_CLOSE = 0xF060;
        private const int MF_BYCOMMAND = 0x0;

        [DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

        [DllImport("user32.dll")]
        private static extern bool RemoveMenu(IntPtr hMenu, int uPosition, int uFlags);

        /// <summary>
        /// Removes the close command from the window's system menu. Where there is no Windows
        /// system menu (Mono on X11), the window keeps its close box.
        /// </summary>
        public static void RemoveXButton(IntPtr hWnd)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT) return;
            RemoveMenu(GetSystemMenu(hWnd, false), SC_CLOSE, MF_BYCOMMAND);
        }
    }
}

namespace VELTELIX.Utility
{
    /// <summary>
    /// The same store under the name that Log and frmXdInitData use.
    /// </summary>
    public class Common : WX.Utility.Common
    {
    }
}
