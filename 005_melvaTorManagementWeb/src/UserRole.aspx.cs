/*
 * Shows every role with one checkbox per module, ticked where the role already has access to that
 * module, and lets an admin toggle access without a postback. lvDataList_ItemDataBound builds the
 * rows. Each checkbox calls the Ajax method UpdateModuleRight, which adds or removes the
 * module–role permission. The list binds on the first load and again in PreRender on every
 * request, so it follows any change made in the same request.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

//导入命名空间
using System.Collections.Generic;

using CmsManageFramework;

namespace melvaTorManagementWeb
{
    public class UserRole : PageBase
    {
        protected HtmlGenericControl SearchBarStatus;
        protected DropDownList ddlPageSize;
        protected HtmlGenericControl ListPanel;
        protected ListView lvDataList;
        protected Wuqi.Webdiyer.AspNetPager xPager;

        #region 页面的加载
        protected void Page_PreRender(object sender, EventArgs e)
        {
            ListData();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Registers the client proxy that the checkboxes call as UserRole.UpdateModuleRight.
            Ajax.Utility.RegisterTypeForAjax(typeof(UserRole));
            if (!IsPostBack)
            {
                PageState.SetPageState(Request.Url.ToString());
                ListData();
            }
        }
        #endregion
        #region 函数区域
        /// <summary>
        /// 初始化列表
        /// </summary>
        private void ListData()
        {
            try
            {
                Role rpo = new Role();
                rpo.ConnectString = SiteConfig.ConnectString;
                int? recordCount = 0;
                // List takes no paging or filter arguments, so all roles bind at once. recordCount
                // is never filled, so it stays 0 and the pager gets 0 as its count.
                List<CmsManageFramework.Role> roleList = rpo.List();
                this.xPager.RecordCount = recordCount.Value;
                lvDataList.DataSource = roleList;
                lvDataList.DataBind();
            }
            catch (Exception ex)
            {
                Alert(ex.Message);
            }
        }

        /// <summary>
        /// 更新模块的访问权限
        /// </summary>
        [Ajax.AjaxMethod]
        public bool UpdateModuleRight(bool selected, string vModuleID, string vRoleID)
        {
            // The only check is that an admin is signed in; the module and role ids come from the
            // clicked checkbox.
            if (UserState.AdminID == Guid.Empty) return false;
            try
            {
                ModuleRolePermission mrpo = new ModuleRolePermission();
                mrpo.ConnectString = SiteConfig.ConnectString;
                switch (selected)
                {
                    // Unchecked removes the permission and checked adds it. Malformed GUIDs land
                    // in the catch, which alerts and returns false.
                    case false: return (mrpo.Delete(new Guid(vModuleID), new Guid(vRoleID))) ? true : false;
                    case true: return (mrpo.Add(new Guid(vModuleID), new Guid(vRoleID))) ? true : false;
                    default: return false;
                }
            }
            catch (Exception ex)
            {
                Alert(ex.Message);
                return false;
            }
        }
        #endregion
        #region 控件事件
        protected void lvDataList_ItemDataBound(object sender, ListViewItemEventArgs e)
        {
            if (e.Item.ItemType == ListViewItemType.DataItem)
            {
                CheckBoxList cblRight = (CheckBoxList)e.Item.FindControl("cblRightsItem");
                Role model = (Role)((ListViewDataItem)e.Item).DataItem;
                Module mpo = new Module();
                mpo.ConnectString = SiteConfig.ConnectString;
                // Every module is listed for each role row, and one permission lookup per module
                // sets the initial ticks.
                List<Module> modules = mpo.List();
                ModuleRolePermission mrpo = new ModuleRolePermission();
                mrpo.ConnectString = SiteConfig.ConnectString;
                ModuleRolePermission mrpoNew = new ModuleRolePermission(); ;
                mrpoNew.ConnectString = SiteConfig.ConnectString;
                foreach (var module in modules)
                {
                    ListItem li = new ListItem(module.Name, module.ModuleID.ToString());
                    // The onclick passes the new checked state, the module id and this row's role
                    // id to the proxy, with SaveChange_CallBack to handle the reply.
                    li.Attributes.Add("onclick", "javascript:UserRole.UpdateModuleRight(this.checked,'" + module.ModuleID + "','" + model.RoleID + "',SaveChange_CallBack);");
                    li.Attributes.Add("class", "checkboxitem");
                    if (mrpoNew.CheckIfExist(module.ModuleID, model.RoleID))
                    {
                        li.Selected = true;
                    }
                    cblRight.Items.Add(li);
                }
            }
        }

        protected void ddlPageSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the page size or the page sets the pager and rebinds, but the role query
            // ignores both values.
            PageSize = int.Parse(ddlPageSize.SelectedValue);
            ListData();
        }

        protected void xPager_PageChanging(object src, Wuqi.Webdiyer.PageChangingEventArgs e)
        {
            this.xPager.CurrentPageIndex = e.NewPageIndex;
            ListData();
        }
        #endregion
        #region 分页
        /// <summary>
        /// 页面尺寸.
        /// </summary>
        protected int PageSize
        {
            get { return this.xPager.PageSize; }
            set { this.xPager.PageSize = value; }
        }
        #endregion
    }
}
