/*
 * Keeps the configured database connection in application state at startup, and on each request
 * maps a missing file under ~/UserFiles/ to the file on disk whose name matches ignoring case. The
 * other handlers are empty.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;

namespace melvaTorManagementWeb
{
    public class Global : System.Web.HttpApplication
    {

        /// <summary>
        /// Application["ConnectString"] holds the ConnectionStringSettings object for the "Default"
        /// entry, not a plain string, and is null if no such entry exists.
        /// </summary>
        protected void Application_Start(object sender, EventArgs e)
        {
            //把WEB.config文件中的数据库连接字符串存入Application对象
            Application["ConnectString"] = ConfigurationManager.ConnectionStrings["Default"];
        }

        protected void Session_Start(object sender, EventArgs e)
        {

        }
        protected void Application_BeginRequest(object sender, EventArgs e)
        {
            //上传的图片: the data layer keeps picture names in lower case while the pages write
            //them as uploaded (D…, BS…); a case-sensitive file system finds them ignoring case.
            string file = Request.PhysicalPath;
            // The scan runs only when the exact path is missing and its folder exists, so normal
            // hits cost nothing and GetFiles never sees a missing folder.
            if (Request.AppRelativeCurrentExecutionFilePath.StartsWith("~/UserFiles/", StringComparison.OrdinalIgnoreCase)
                && !File.Exists(file) && Directory.Exists(Path.GetDirectoryName(file)))
            {
                string found = Directory.GetFiles(Path.GetDirectoryName(file))
                    .FirstOrDefault(f => string.Equals(Path.GetFileName(f), Path.GetFileName(file), StringComparison.OrdinalIgnoreCase));
                if (found != null)
                    Context.RewritePath(VirtualPathUtility.GetDirectory(Request.AppRelativeCurrentExecutionFilePath) + Path.GetFileName(found));
            }
        }

        protected void Application_AuthenticateRequest(object sender, EventArgs e)
        {

        }

        protected void Application_Error(object sender, EventArgs e)
        {

        }

        protected void Session_End(object sender, EventArgs e)
        {

        }

        protected void Application_End(object sender, EventArgs e)
        {

        }
    }
}
