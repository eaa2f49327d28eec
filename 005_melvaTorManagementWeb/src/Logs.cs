/*
 * Appends entries, each headed by a separator carrying the time, to a log file under the site's
 * Logs folder. The file name joins year, month and day without zero padding and is fixed when the
 * class is first initialized. Failures go to the Windows event log.
 */
using System;
using System.Web;
using System.Diagnostics;
using System.IO;

namespace melvaTorManagementWeb
{
    /// <summary>
    /// 日志记录函数
    /// </summary>
    public static class Logs
    {
        /// <summary>
        /// 记录日志文件路径
        /// </summary>
        static string logFileName = "./Logs/" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() + ".log";

        /// <summary>
        /// 记录日志
        /// </summary>
        /// <param name="content">记录内容</param>
        public static void WriteLog(String content)
        {
            try
            {
                // The relative path is mapped through the current request, so a call made outside
                // a request throws and lands in the catch; true opens the file for appending.
                StreamWriter sw = new StreamWriter(HttpContext.Current.Server.MapPath(logFileName), true);
                sw.WriteLine("----------------------------------------------------------------" + DateTime.Now.ToLongTimeString() + "----------------------------------------------------------------");
                sw.WriteLine(content);
                sw.WriteLine("");
                sw.Close();
            }
            catch (Exception ex)
            {
                EventLog.WriteEntry("iMenuWcfService", ex.Message);
            }
        }
    }
}
