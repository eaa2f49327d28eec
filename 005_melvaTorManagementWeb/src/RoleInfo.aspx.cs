/*
 * Lets an administrator edit the permissions of one role, whose id comes from the query string.
 * Page_Load fills the module dropdown once. ListData binds a paged list of module items for the
 * chosen module. Binding each row adds one checkbox that grants the item to the role, plus one
 * checkbox per privilege, ticked from the stored code bits. Ticking a box calls
 * UpdateModuleItemRight or UpdateUserRight from client script through the Ajax library, which
 * writes the change to RolePermission without a postback.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using CmsManageFramework;
using System.Collections.Generic;

using Ajax;

namespace melvaTorManagementWeb
{
    public partial class RoleInfo : PageBase
    {
        public Guid RoleID
        {
            get
            {
                // The id is parsed on every access, so a missing or malformed value throws here.
                return new Guid(Request.QueryString["id"]);
            }
        }

        /// <summary>
        /// Binding runs in PreRender, after the dropdown and pager event handlers have run, so the
        /// list reflects their changes.
        /// </summary>
        protected void Page_PreRender(object sender, EventArgs e)
        {
            this.ListData();
        }

        protected void Page_Load(object sender, EventArgs e)
        {

            if (Request.QueryString["id"] == null)
            {
                // Passing false does not end the response; the return only skips the rest of
                // Page_Load.
                this.Page.Response.Redirect("Department.aspx", false);
                return;
            }

            // Registering the class lets the onclick scripts built in lvDataList_ItemDataBound
            // call the AjaxMethod members as RoleInfo.UpdateModuleItemRight and
            // RoleInfo.UpdateUserRight.
            Utility.RegisterTypeForAjax(typeof(RoleInfo));
            if (!IsPostBack)
            {
                PageState.SetPageState(Request.Url.ToString());
                this.InitModuleList();
            }

        }

        private void InitModuleList()
        {
            Module _module = new Module();
            _module.ConnectString = SiteConfig.ConnectString;
            List<Module> list = _module.List();

            ddlModel.Items.Clear();

            foreach (Module m in list)
            {
                ListItem item = new ListItem(m.Name, m.ModuleID.ToString());
                ddlModel.Items.Add(item);
            }

            // The placeholder item carries Guid.Empty, so ListData can always parse SelectedValue
            // as a Guid, even before a module is chosen.
            this.ddlModel.Items.Insert(0, new ListItem("选择所属模块项", Guid.Empty.ToString()));
        }

        private void ListData()
        {
            try
            {
                ModuleItem moduleItem = new ModuleItem();
                moduleItem.ConnectString = SiteConfig.ConnectString;

                // ListByView fills this through ref with the total record count, which the pager
                // needs to work out how many pages there are.
                int? ds = 0;

                List<viewModuleItem> list = moduleItem.ListByView(new Guid(ddlModel.SelectedValue), PageSize, xPager.CurrentPageIndex, ref ds);

                xPager.RecordCount = ds.Value;
                lvDataList.DataSource = list;
                lvDataList.DataBind();

            }
            catch (Exception ex)
            {
                // Any failure in loading or binding is shown to the user instead of being
                // rethrown.
                Alert(ex.Message);
            }
        }

        [AjaxMethod]
        public bool UpdateModuleItemRight(bool selected, string vModuleItemID, string vRoleID)
        {
            // Without a logged-in admin, no change is made and the client receives false.
            if (UserState.AdminID == Guid.Empty) return false;
            bool selectedChanged = true;

            try
            {
                RolePermission ll = new RolePermission();

                ll.ConnectString = SiteConfig.ConnectString;

                if (selected != selectedChanged)//checked==false,删除权限
                {
                    // Unticking removes the role's link to the module item. Ticking adds the link,
                    // and the bool from the data layer is passed back to the client callback.
                    if (ll.Delete(new Guid(vModuleItemID), new Guid(vRoleID)))
                        return true;
                    else
                        return false;
                }
                else
                {
                    if (ll.Add(new Guid(vModuleItemID), new Guid(vRoleID)))
                        return true;
                    else
                        return false;
                }
            }
            catch (Exception ex)
            {
                Alert(ex.Message);
                return false;
            }
        }

        [AjaxMethod]
        public bool UpdateUserRight(bool selected, int opValue, string vModuleItemID, string vRoleID)
        {
            if (UserState.AdminID == Guid.Empty) return false;
            bool selectedChanged = true;//用于避免直接使用true,以后形成BUG

            try
            {
                RolePermission ll = new RolePermission();

                ll.ConnectString = SiteConfig.ConnectString;

                // The stored code is a bit set with one bit per privilege, and opValue is the code
                // of the single privilege that was clicked.
                int codeValue = ll.LoadEffactiveCode(new Guid(vModuleItemID), new Guid(vRoleID)).EffectiveCode;

                if (selected != selectedChanged)//if user uncheck 
                {
                    // This clears only the opValue bits: with codeValue 7 (111) and opValue 2, 7&2
                    // is 2 and 7^2 is 5 (101).
                    codeValue ^= (codeValue & opValue);
                    ll.UpdateEffactiveCode(new Guid(vModuleItemID), new Guid(vRoleID), codeValue);
                    return true;
                }
                else if (selected == selectedChanged)
                {
                    // Setting bits is idempotent: with codeValue 5 and opValue 2, the result is 7,
                    // and repeating it still gives 7.
                    codeValue |= opValue;
                    ll.UpdateEffactiveCode(new Guid(vModuleItemID), new Guid(vRoleID), codeValue);
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                Alert(ex.Message);
                return false;
            }
        }

        protected void lvDataList_ItemDataBound(object sender, ListViewItemEventArgs e)
        {
            if (e.Item.ItemType == ListViewItemType.DataItem)
            {
                RolePermission ll = new RolePermission();
                ll.ConnectString = SiteConfig.ConnectString;

                viewModuleItem data = (viewModuleItem)((ListViewDataItem)e.Item).DataItem;

                CheckBoxList ModuleItemRight;
                ModuleItemRight = (CheckBoxList)e.Item.FindControl("cblModuleItemRight");

                ListItem item = new ListItem(data.Name, data.ModuleItemID.ToString());
                // On the client, the row's module item id and the page's role id are embedded as
                // string literals, and SaveChange_CallBack receives the boolean result.
                item.Attributes.Add("onclick", "javascript:RoleInfo.UpdateModuleItemRight(this.checked,'" + data.ModuleItemID + "','" + RoleID + "',SaveChange_CallBack);");



                item.Attributes.Add("class", "checkboxitem");


                bool hasModuleItemRight = ll.CheckIfExist(data.ModuleItemID, RoleID);

                if (hasModuleItemRight)
                {
                    item.Selected = true;
                }

                ModuleItemRight.Items.Add(item);

                //处理模块权限
                CheckBoxList PrivilegeRight;
                PrivilegeRight = (CheckBoxList)e.Item.FindControl("cblPrivilegeRight");

                // A role without the module item gets runcode 0, so every privilege box below
                // starts unticked.
                int runcode = hasModuleItemRight == false ? 0 : ll.LoadEffactiveCode(data.ModuleItemID, RoleID).EffectiveCode;

                Privilege privilege = new Privilege();
                privilege.ConnectString = SiteConfig.ConnectString;

                List<Privilege> list = privilege.ListByModuleItem(data.ModuleItemID);

                foreach (Privilege priv in list)
                {
                    ListItem listItem = new ListItem(priv.Name, priv.Code.ToString());

                    // priv.Code is passed as opValue to UpdateUserRight, which ORs it in or masks
                    // it out of the stored code.
                    string script = "javascript:RoleInfo.UpdateUserRight(this.checked,'" + priv.Code.ToString() + "','" + data.ModuleItemID + "','" + RoleID + "',SaveChange_CallBack);";
                    listItem.Attributes.Add("onclick", script);

                    listItem.Attributes.Add("class", "checkboxitem");

                    // A privilege is shown as granted when any of its bits is set: for example,
                    // code 4 against runcode 5 gives 4, which is nonzero.
                    if ((priv.Code & runcode) != 0)
                    {
                        listItem.Selected = true;
                    }

                    PrivilegeRight.Items.Add(listItem);
                }
            }
        }

        protected void ddlModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ListData();
        }
        protected void xPager_PageChanging(object src, Wuqi.Webdiyer.PageChangingEventArgs e)
        {
            // The new index must be set before ListData so that the query fetches the requested
            // page.
            this.xPager.CurrentPageIndex = e.NewPageIndex;
            this.ListData();
        }
        protected void ddlPageSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The dropdown value is parsed as an int and stored on the pager, which ListData reads
            // through PageSize.
            this.PageSize = int.Parse(ddlPageSize.SelectedValue);
            this.ListData();
        }
        public int PageSize
        {
            get { return this.xPager.PageSize; }
            set { this.xPager.PageSize = value; }
        }
    }
}
