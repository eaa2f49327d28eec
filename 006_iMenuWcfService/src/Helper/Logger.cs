using System;
using System.IO;
using System.Text;

namespace iMenuWcfService.Helper
{
    /// <summary>
    /// Log of one call: the lines are gathered in memory and appended to the log file on Save.
    /// </summary>
    public class Logger
    {
        private readonly string fileName;
        private readonly StringBuilder lines = new StringBuilder();

        public Logger(string fileName)
        {
            this.fileName = fileName;
        }

        public void Divide()
        {
            lines.AppendLine(string.Format("---------------------------------------- {0} ----------------------------------------", Common.Now));
        }

        public void AddLine(string line)
        {
            lines.AppendLine(line);
        }

        public void AddLineSuccess()
        {
            lines.AppendLine("Result: Success");
        }

        public void AddLineFailure(string message)
        {
            lines.AppendLine("Result: Failure " + message);
        }

        /// <summary>
        /// Appends the gathered lines to the file, creating its folder when it is missing. A log
        /// that cannot be written does not fail the call.
        /// </summary>
        public void Save()
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(fileName));
                File.AppendAllText(fileName, lines.ToString(), Encoding.UTF8);
                lines.Clear();
            }
            catch
            {
            }
        }
    }
}
