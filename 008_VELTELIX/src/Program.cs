namespace VELTELIX
{
    using System;
    using System.IO;
    using System.Windows.Forms;

    static class Program
    {
        /// <summary>
        /// Started by the POS program with its window handle as the argument.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Mono's WCF client, called on the window thread (the window procedure, the import wizard),
            // can leave part of a call to that thread's synchronization context while it waits, until
            // the call times out: the window thread has none.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Log writes into Logs beside the program but never creates the folder.
            Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs"));
            Utility.Common.WriteLogToFile = Properties.Settings.Default.WriteFileLog == "1";
            Application.Run(new FrmMain3());
        }
    }
}
