using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using telveDor;
using CmsManageFramework;
namespace melvaTorManagementWeb
{
    public partial class DefaultPage : PageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            if (!this.IsPostBack)
            {

                GetLanguageId();


            }

        }
    }
}
