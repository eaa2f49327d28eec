/*
 * Ends the session on page load, then redirects to Cloud.aspx when the iisSkimType app setting
 * equals "Cloud" and to Login.aspx otherwise. If anything in that choice throws, it falls back to
 * Login.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace melvaTorManagementWeb
{
public class Logout : System.Web.UI.Page
{
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        Session.Abandon();
        try
        {
            if (SiteConfig.AppSetting("iisSkimType") == "Cloud")
            {               
                Page.Response.Redirect("Cloud.aspx", false);
            }
            else
            {
                Page.Response.Redirect("Login.aspx");
            }
        }
        catch(Exception ex)
        {
            Page.Response.Redirect("Login.aspx");
        }
    }
}
}
