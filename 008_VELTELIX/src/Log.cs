/*
 * Appends lines to one log file per day in a Logs folder under the application base directory,
 * discarding any write error. The two-argument overload always writes and can first add a
 * separator stamped with the time; the one-argument overload writes only when
 * Utility.Common.WriteLogToFile is true.
 */
namespace VELTELIX
{
    using System;
    using System.IO;

    public class Log
    {
        public static void WriteLog(string content, bool newPart)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs");
            // The date part is yyyyMMdd, so each calendar day gets its own WX-prefixed .log file.
            string str2 = string.Format("{0}\\WX{1}.log", path, DateTime.Now.ToString("yyyyMMdd"));
            try
            {
                // Opening with append true lets calls on the same day add to one file; if the Logs
                // folder is absent, the constructor throws and the entry is dropped.
                using (StreamWriter writer = new StreamWriter(str2, true))
                {
                    if (newPart)
                    {
                        writer.WriteLine(string.Format("----------------------------------------------------------------{0}----------------------------------------------------------------", DateTime.Now.ToLongTimeString()));
                    }
                    writer.WriteLine(content);
                    writer.Close();
                }
            }
            catch
            {
            }
        }

        public static void WriteLog(string content)
        {
            // Checked before any path work, so nothing touches the disk when file logging is off.
            if (Utility.Common.WriteLogToFile)
            {
                string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs");
                string str2 = string.Format("{0}\\WX{1}.log", path, DateTime.Now.ToString("yyyyMMdd"));
                try
                {
                    using (StreamWriter writer = new StreamWriter(str2, true))
                    {
                        writer.WriteLine(content);
                        writer.Close();
                    }
                }
                catch
                {
                }
            }
        }
    }
}
