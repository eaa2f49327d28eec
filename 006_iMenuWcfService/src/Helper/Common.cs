/*
 * Static helpers that read configuration and the clock for the rest of the service. Timestamps use
 * the sortable local "yyyy-MM-dd HH:mm:ss" form. Connection strings and settings are read from the
 * app config on every access, with no caching. The OEM getters swallow errors and return defaults,
 * and the log file names are rebuilt from the hosting path and today's date each time they are
 * read.
 */
using System;

namespace iMenuWcfService.Helper
{
    public class Common
    {

        /// <summary>
        /// Returns local time on a 24-hour clock, such as 14:05:09, the same result as the Now
        /// property.
        /// </summary>
        public static string getNow()
        {
            DateTime dt = DateTime.Now;
            string strDatetime = dt.ToString("yyyy-MM-dd HH:mm:ss");
            return strDatetime;
        }

        public static string Now
        {
            get
            {
                DateTime dt = DateTime.Now;
                string strDatetime = dt.ToString("yyyy-MM-dd HH:mm:ss");
                return strDatetime;
            }
        }

        public static string ConnectString()
        {
            // Throws NullReferenceException if no connection string named Default is configured,
            // because the indexer then returns null.
            return System.Configuration.ConfigurationManager.ConnectionStrings["Default"].ConnectionString;
        }

        public static string DbConnectString
        {
            get
            {
                return System.Configuration.ConfigurationManager.ConnectionStrings["Default"].ConnectionString;
            }
        }

        public static string OemDbConnectString
        {
            get
            {
                return System.Configuration.ConfigurationManager.ConnectionStrings["Oem"].ConnectionString;
            }
        }

        public static string DefaultLanguageId
        {
            get
            {
                // Null when the key is absent.
                return System.Configuration.ConfigurationManager.AppSettings["DefaultLanguageId"];
            }
        }

        /// <summary>
        /// OEM商
        /// </summary>
        public static iMenuWcfService.Business.OEM.EnumOem CurrentOem
        {
            // A missing, empty or unknown "OEM" setting makes Enum.Parse throw, so every failure
            // falls back to dalvatia. Matching ignores case.
            get
            {
                string strOem = "";
                try
                {
                    strOem = System.Configuration.ConfigurationManager.AppSettings["OEM"];
                    return (iMenuWcfService.Business.OEM.EnumOem)Enum.Parse(typeof(iMenuWcfService.Business.OEM.EnumOem), strOem, true);
                }
                catch
                {
                    return iMenuWcfService.Business.OEM.EnumOem.dalvatia;
                }
            }
        }

        public static bool NoOem
        {
            get
            {
                try
                {
                    // Only the exact string "1" turns this on; a missing key gives null, which
                    // compares false.
                    return System.Configuration.ConfigurationManager.AppSettings["NoOEM"] == "1";
                }
                catch { return false; }
            }
        }

        public static string OemWebServiceUrl
        {
            get
            {
                try
                {
                    // A missing key returns null, not the empty string from the catch.
                    return System.Configuration.ConfigurationManager.AppSettings["OemWebServiceUrl"];
                }
                catch { return ""; }
            }
        }


        /// <summary>
        /// 日志文件
        /// </summary>
        public static string LogFileName
        {
            get
            {
                // Outside an ASP.NET host this path can be null, and Path.Combine then throws
                // ArgumentNullException.
                string logDir = System.Web.Hosting.HostingEnvironment.ApplicationPhysicalPath; // 应用程序物理路径 
                logDir = System.IO.Path.Combine(logDir, "Logs");
                // The local date in yyyyMMdd form starts a new file in Logs each day; this getter
                // does not create the directory.
                return System.IO.Path.Combine(logDir, DateTime.Now.ToString("yyyyMMdd") + ".txt");
            }
        }

        /// <summary>
        /// 微信消息日志文件
        /// </summary>
        public static string WxLogFileName
        {
            get
            {
                string logDir = System.Web.Hosting.HostingEnvironment.ApplicationPhysicalPath; // 应用程序物理路径 
                logDir = System.IO.Path.Combine(logDir, "Logs");
                // Uses the same daily naming as LogFileName with a _WX suffix before .txt, so this
                // log goes to its own file.
                return System.IO.Path.Combine(logDir, DateTime.Now.ToString("yyyyMMdd_WX") + ".txt");
            }
        }
    }
}
