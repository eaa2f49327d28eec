/*
 * Serves a page whose load handler does nothing, so the page shows only its markup and controls.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;
using telveDor;

namespace melvaTorManagementWeb
{
    public partial class UpdateViewSetUp : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
