/*
 * A page class that declares a form, a static XML file name and a static DataSet, while its
 * Page_Load does nothing.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Data;
namespace melvaTorManagementWeb.InitData
{
    public class UpdateXML : System.Web.UI.Page
    {
        protected HtmlForm form1;

        private static string url = "InitCloudData.xml.xml";
        private static DataSet ds = new DataSet();

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
