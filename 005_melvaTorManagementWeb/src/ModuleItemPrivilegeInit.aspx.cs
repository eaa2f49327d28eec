/*
 * On a page's first load, it reads every module item and every privilege and adds one
 * module-item/privilege pair for each combination. For example, 3 module items and 4 privileges
 * give 12 Add calls.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using CmsManageFramework;

namespace melvaTorManagementWeb
{
    public class ModuleItemPrivilegeInit : PageBase
    {
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks skip the step, so the pairs are added only when the page is first
            // requested.
            if (!IsPostBack)
            {
                PrivilegeInit();
            }
        }
        public void PrivilegeInit()
        {
            try
            {
                //returns all Modules
                ModuleItem moduleItem = new ModuleItem();
                moduleItem.ConnectString = SiteConfig.ConnectString;
                List<viewModuleItem> moduleItemList = moduleItem.ListByView();
                //returns all Privileges;
                Privilege privilege = new Privilege();
                privilege.ConnectString = SiteConfig.ConnectString;
                List<Privilege> privilegeList = privilege.List();
                ModuleItemPrivilege moduleItemPrivilege = new ModuleItemPrivilege();
                moduleItemPrivilege.ConnectString = SiteConfig.ConnectString;
                // The same ModuleItemPrivilege object is reused for every Add. Each module item is
                // paired with each privilege, and the privilege loop is nested inside the module
                // loop.
                for (int i = 0; i < moduleItemList.Count; i++)
                {
                    foreach (Privilege item in privilegeList)
                    {
                        moduleItemPrivilege.Add(moduleItemList[i].ModuleItemID, item.PrivilegeID);
                    }
                }
            }
            catch (Exception)
            {
                // Rethrows with the original stack trace. Pairs already added before a failure are
                // not removed by this method.
                throw;
            }
        }
    }
}
