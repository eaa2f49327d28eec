/*
 * Builds the home-page menu on each request: it loads the signed-in employee's role, keeps the
 * shown modules that role holds a permission record for, and fetches the module items; on first
 * load it also calls GetLanguageId.
 */
using System;
using System.Collections.Generic;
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
        /// <summary>首页菜单: the shown modules that the signed-in user's role sees, and the pages of the modules</summary>
        protected List<Module> Modules = new List<Module>();
        protected List<CmsManageFramework.viewModuleItem> ModuleItems = new List<CmsManageFramework.viewModuleItem>();

        protected void Page_Load(object sender, EventArgs e)
        {
            Role role = new Role();
            role.ConnectString = SiteConfig.ConnectString;
            Module module = new Module();
            module.ConnectString = SiteConfig.ConnectString;
            ModuleRolePermission mrp = new ModuleRolePermission();
            mrp.ConnectString = SiteConfig.ConnectString;
            ModuleItem moduleItem = new ModuleItem();
            moduleItem.ConnectString = SiteConfig.ConnectString;
            // When no role loads for UserState.AdminID, both lists keep their empty defaults, so
            // the menu has nothing to show.
            if (role.LoadByEmployeeId(UserState.AdminID))
            {
                // IsShow is tested first, so CheckIfExist runs only for shown modules.
                Modules = module.List().FindAll(m => m.IsShow && mrp.CheckIfExist(m.ModuleID, role.RoleID));
                // Items are fetched without any role filter here.
                ModuleItems = moduleItem.ListByView();
            }

            if (!this.IsPostBack)
            {

                GetLanguageId();


            }

        }
    }
}
