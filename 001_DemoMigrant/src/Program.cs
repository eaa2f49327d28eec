/*
 * Starts the WinForms demo by resolving a version string from the Block type's file, loading the
 * matching Block and its RuntimeData, and opening FormDemo only when all three succeed. Each
 * failure shows a message box and ends Main. Parser errors go to the "Demo" logger, while
 * exceptions are logged in full to "Demo_Unknown" and shown by message only.
 */
using Migrant;
using Migrant.Blocks;
using System;
using System.Windows.Forms;
using log4net;
using System.Text;

namespace Demo_Migrant
{
    static class Program
    {
        private static readonly ILog _Logger = LogManager.GetLogger("Demo");
        private static readonly ILog _LoggerUnknown = LogManager.GetLogger("Demo_Unknown");

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] arguments)
        {
            // True only when a first argument exists and equals the fixed key; a null or empty
            // argument list leaves debug off.
            bool isDebug =
                arguments != null &&
                arguments.Length != 0 &&
                arguments[0] == "DEBUG_KEY_PLACEHOLDER";

            var versionString = Tools.GetFileVersion<Block>();
            if (versionString == null)
            {
                MessageBox.Show("Missing Version Information !");
                return;
            }

            // Both calls must run before any window is created, so they come ahead of
            // Application.Run.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            try
            {
                Block block = Block.GetBlock(versionString);
                if (block == null)
                {
                    MessageBox.Show("Missing Block Information !");
                    return;
                }

                StringBuilder parserErrors = new StringBuilder();
                // Parse problems are appended to parserErrors rather than thrown; any text there
                // at all stops startup before the form opens.
                RuntimeData runtime = Runtime.GetRuntimeData(block, parserErrors);
                if (parserErrors.Length > 0)
                {
                    var text = parserErrors.ToString();
                    _Logger.Info(text);
                    MessageBox.Show(text);
                    return;
                }

                // The inner catch handles exceptions escaping the form's message loop, and the
                // outer one handles those from GetBlock and GetRuntimeData.
                try
                {
                    Application.Run(new FormDemo(isDebug, block, runtime));
                }
                catch (Exception ex)
                {
                    _LoggerUnknown.Error(ex.ToString());
                    MessageBox.Show(ex.Message);
                }
            }
            catch (Exception ex)
            {
                _LoggerUnknown.Error(ex.ToString());
                MessageBox.Show(ex.Message);
            }
        }
    }
}
