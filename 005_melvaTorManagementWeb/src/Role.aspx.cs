/*
 * Code-behind for a role maintenance page. It lists roles in a paged, sortable list, switches
 * between the list panel and an add/edit panel, and adds, updates or deletes roles through the
 * Role class. The key of the role being edited is kept across postbacks in ViewState through
 * GKeyID, and so are the sort field and direction; the pager control holds the page size and page
 * index. Every request ends with ListData in PreRender, so the list shows what the event handlers
 * changed. Each role row also shows a checkbox per module, and clicking one calls
 * UpdateModuleRight through the Ajax proxy registered in Page_Load to add or remove that
 * module-role permission.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Wuqi.Webdiyer;
using telveDor;
using CmsManageFramework;

namespace melvaTorManagementWeb
{
    public partial class RolePage : PageBase
    {
        /// <summary>
        /// Key of the role being edited or deleted. Guid.Empty means no role is selected, so Save
        /// adds a new role instead of updating one.
        /// </summary>
        public Guid GKeyID
        {
            get
            {
                // ViewState holds the Guid and it is read back through its string form; a missing
                // entry gives Guid.Empty rather than throwing.
                if (ViewState["GKeyId"] == null)
                    return Guid.Empty;
                else
                    return new Guid(ViewState["GKeyId"].ToString());
            }
            set { ViewState["GKeyId"] = value; }
        }

        #region 页面事件
        /// <summary>
        /// Rebinds the list on every request after the event handlers have run, so sorting, paging
        /// and deletes show up. On postbacks where a handler already called ListData, the query
        /// runs twice.
        /// </summary>
        protected void Page_PreRender(object sender, EventArgs e)
        {
            ListData();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Registers the client proxy that the checkbox onclick script built in
            // lvDataList_ItemDataBound calls as RolePage.UpdateModuleRight.
            Ajax.Utility.RegisterTypeForAjax(typeof(RolePage));

            if (!IsPostBack)
            {
                GetLanguageId();

                PageState.SetPageState(Request.Url.ToString());
                ListData();
            }
        }

        /// <summary>
        /// Clearing resets GKeyID as well, so a New after a cancelled edit adds a record rather
        /// than overwriting the one last loaded.
        /// </summary>
        protected void lbtnCancel_Click(object sender, EventArgs e)
        {
            ClearInput();
            FormVisableControl("list");
        }

        protected void lbtnSave_Click(object sender, EventArgs e)
        {
            Save();
        }

        #region 网格列表
        protected void imgBtnNew_Click(object sender, ImageClickEventArgs e)
        {
            FormVisableControl("add");
        }

        /// <summary>
        /// Sets GKeyID before calling LoadSingle or Delete, because Delete refuses to run while
        /// GKeyID is empty.
        /// </summary>
        protected void gvList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            switch (e.CommandName.ToLower())
            {
                case "edt":
                    GKeyID = new Guid(e.CommandArgument.ToString());
                    LoadSingle(GKeyID.ToString());
                    FormVisableControl("edt");
                    break;

                case "del":
                    GKeyID = new Guid(e.CommandArgument.ToString());
                    Delete(GKeyID.ToString());
                    FormVisableControl("list");
                    break;
            }
        }


        /// <summary>
        /// Adds an up or down arrow after the header link of the column that matches the current
        /// SortExpression. The first column is skipped by colCount, and for the others the first
        /// control in the cell is cast to LinkButton.
        /// </summary>
        protected void gvList_RowCreated(object sender, GridViewRowEventArgs e)
        {
            int colCount = 0;
            if (e.Row.RowType == DataControlRowType.Header)
            {
                foreach (TableCell cell in e.Row.Cells)
                {
                    if (colCount > 0 && cell.HasControls())
                    {
                        LinkButton linkButton = (LinkButton)cell.Controls[0];
                        if (linkButton != null)
                        {
                            Image image = new Image();
                            try
                            {
                                // The arrow follows the stored SortDirection, which defaults to
                                // "asc" when nothing is stored.
                                if (SortDirection == "asc")
                                {
                                    image.ImageUrl = "./images/ArrowUp.gif";
                                }
                                else
                                {
                                    image.ImageUrl = "./images/ArrowDown.gif";
                                }
                                if (SortExpression == linkButton.CommandArgument)
                                {
                                    cell.Controls.Add(new LiteralControl(" "));
                                    cell.Controls.Add(image);
                                }
                            }
                            finally
                            {
                                if (image != null) ((IDisposable)(image)).Dispose();

                            }
                        }
                    }
                    colCount++;
                }
            }
        }

        protected void gvList_Sorting(object sender, GridViewSortEventArgs e)
        {
            // The grid's SortDirection enum value arrives as the text "Ascending" or "Descending",
            // which Sort maps to "asc" or "desc".
            Sort(e.SortDirection.ToString(), e.SortExpression.ToString());
        }

        protected void ibtnSearch_Click(object sender, ImageClickEventArgs e)
        {
            FormVisableControl("list");
        }

        protected void ddlPageSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The pager's page size is what ListData passes to Query, so the new size takes effect
            // on the rebind that follows.
            PageSize = Convert.ToInt32(ddlPageSize.SelectedValue);
            FormVisableControl("list");
        }

        protected void xPager_PageChanging(object src, PageChangingEventArgs e)
        {
            // The new index must be stored before the rebind, because ListData reads
            // xPager.CurrentPageIndex to choose the page.
            xPager.CurrentPageIndex = e.NewPageIndex;
            FormVisableControl("list");
        }
        #endregion

        #region 属性
        /// <summary>
        /// 排序排列字段属性
        /// </summary>
        public string SortExpression
        {
            get
            {
                if (ViewState["SortExpression"] != null)
                {
                    return ViewState["SortExpression"].ToString();
                }
                // An empty expression is passed to Query when no column has been sorted yet.
                return "";
            }
            set
            {
                ViewState["SortExpression"] = value;
            }
        }

        /// <summary>
        /// 排序方式属性
        /// </summary>
        public string SortDirection
        {
            get
            {
                if (ViewState["SortDirection"] != null)
                {
                    return ViewState["SortDirection"].ToString();
                }
                return "asc";
            }
            set
            {
                ViewState["SortDirection"] = value;
            }
        }

        /// <summary>
        /// 排序
        /// </summary>
        /// <param name="direction"></param>
        /// <param name="expression"></param>
        public void Sort(string direction, string expression)
        {
            // If the incoming direction equals the stored one, the stored one flips; otherwise it
            // is adopted. For example, stored "asc" and incoming Ascending map to "asc", which
            // matches, so it becomes "desc". Stored "desc" and incoming Ascending give "asc".
            string dir = direction == "Ascending" ? "asc" : "desc";

            if (SortDirection == dir)
                SortDirection = SortDirection == "asc" ? "desc" : "asc";
            else
                SortDirection = dir;
            SortExpression = expression;

            ListData();
        }

        public int PageSize
        {
            get 
            { 
                return xPager.PageSize; 
            }
            set
            {
                xPager.PageSize = value;
            }
        }
        #endregion

        protected void gvDataList_RowEditing(object sender, GridViewEditEventArgs e)
        {
           
        }
        #endregion

        #region 私有函数


        /// <summary>
        /// Fetches one page of roles using the current sort and pager state. Query returns the
        /// total row count through recordCount, and the pager uses that count to work out the
        /// number of pages; Value requires Query to leave it non-null.
        /// </summary>
        private void ListData()
        {
            Role role = new Role();
            role.ConnectString = SiteConfig.ConnectString;

            int? recordCount = 0;
            List<Role> roles = role.Query(SortExpression, SortDirection, PageSize, xPager.CurrentPageIndex, ref recordCount);
            xPager.RecordCount = recordCount.Value;

            lvDataList.DataSource = roles;
            lvDataList.DataBind();
        }


        /// <summary>
        /// Fills the edit form from the stored role and sets GKeyID from the loaded record. If
        /// parsing or loading throws, the message is alerted and the form keeps its earlier values.
        /// </summary>
        private void LoadSingle(string keyID)
        {
            try
            {
                Role role = new Role();
                role.ConnectString = SiteConfig.ConnectString;
                role.Load(new Guid(keyID));

                txtName.Text = role.Name;
                txtComment.Text = role.Comment;
                GKeyID = role.RoleID;
            }
            catch (Exception ex)
            {
                Alert(ex.Message);
                return;
            }
        }


        /// <summary>
        /// Deletes by the keyID argument, but the guard checks GKeyID, so callers must set GKeyID
        /// first, as both row-command handlers do. A false result from Role.Delete gives no
        /// message.
        /// </summary>
        private void Delete(string keyID)
        {
            try
            {
                Role role = new Role();
                role.ConnectString = SiteConfig.ConnectString;

                if (GKeyID == Guid.Empty)
                {
                    Alert("请选择操作项!");
                    return;
                }

                if (role.Delete(new Guid(keyID)))
                {
                    FormVisableControl("list");
                }
            }
            catch (Exception ex)
            {
                Alert(ex.Message);
                return;
            }
        }


        /// <summary>
        /// GKeyID decides between update and add. A failed update stays on the edit form without a
        /// message, while a failed add alerts. Exceptions, such as database errors, are alerted and
        /// leave the form as it is.
        /// </summary>
        private void Save()
        {
            try
            {
                Role role = new Role();
                role.ConnectString = SiteConfig.ConnectString;


                if (this.GKeyID != Guid.Empty)
                {
                    if (role.Update(GKeyID, txtName.Text.Trim(), txtComment.Text.Trim()))
                    {
                        ClearInput();
                        FormVisableControl("list");
                    }
                }
                else
                {
                    Guid? gKeyId = new Guid();
                    // The new key comes back through the ref argument but is not used, because the
                    // page returns to the list.
                    if (role.Add(ref gKeyId, txtName.Text.Trim(), txtComment.Text.Trim()))
                    {
                        ClearInput();
                        FormVisableControl("list");
                    }
                    else
                    {
                        Alert("添加失败!");
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                Alert(ex.Message);
                return;
            }
        }


        #region 页面元素控制
        /// <summary>
        /// Only "list" rebinds the data. "add" and "edt" differ only in the caption text, and any
        /// other key changes nothing.
        /// </summary>
        private void FormVisableControl(string key)
        {

            switch (key)
            {
                case "list":
                    ListPanel.Visible = true;
                    EditPanel.Visible = false;
                    SearchBarStatus.Visible = true;
                    ListData();
                    break;

                case "add":
                    lblOperateMode.Text = "添加信息";
                    ListPanel.Visible = false;
                    EditPanel.Visible = true;
                    SearchBarStatus.Visible = false;
                    break;

                case "edt":
                    lblOperateMode.Text = "修改信息";
                    ListPanel.Visible = false;
                    EditPanel.Visible = true;
                    SearchBarStatus.Visible = false;
                    break;
            }
        }

        private void ClearInput()
        {
            txtComment.Text = "";
            txtName.Text = "";
            GKeyID = Guid.Empty;
        }
        #endregion
        #endregion


        /// <summary>
        /// Returns the number of users assigned to the given role as counted by UserRole.AdminNum,
        /// or 0 after alerting if the key cannot be parsed or the lookup fails.
        /// </summary>
        protected int AdminNum(string roleID)
        {
            try
            {
                CmsManageFramework.UserRole userRole = new CmsManageFramework.UserRole();
                userRole.ConnectString = SiteConfig.ConnectString;

                return userRole.AdminNum(new Guid(roleID));
            }
            catch (Exception ex)
            {
                Alert(ex.Message);
                return 0;
            }
        }

        #region 绑定角色的权限
        /// <summary>
        /// Ajax entry point for one permission checkbox. It returns false without changes when
        /// UserState.AdminID is empty. When selected is false it deletes the module-role link, and
        /// when true it adds one. The result of Delete or Add is returned, and malformed GUID
        /// strings throw and end in the catch, which returns false.
        /// </summary>
        [Ajax.AjaxMethod]
        public bool UpdateModuleRight(bool selected, string vModuleID, string vRoleID)
        {
            if (UserState.AdminID == Guid.Empty) return false;
            try
            {
                ModuleRolePermission mrp = new ModuleRolePermission();
                mrp.ConnectString = SiteConfig.ConnectString;

                if (selected == false)
                {
                    if (mrp.Delete(new Guid(vModuleID), new Guid(vRoleID)))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else if (selected == true)
                {
                    if (mrp.Add(new Guid(vModuleID), new Guid(vRoleID)))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
               
            }
            catch (Exception ex)
            {
                Alert(ex.Message);
                return false;
            }
            return false;
       }
        #endregion

        /// <summary>
        /// Same commands as gvList_RowCommand. After a delete, GKeyID is cleared so that a later
        /// Save adds a new role rather than updating the deleted key.
        /// </summary>
        protected void lvDataList_ItemCommand(object sender, ListViewCommandEventArgs e)
        {
            switch (e.CommandName.ToLower())
            {
                case "edt":
                    GKeyID = new Guid(e.CommandArgument.ToString());
                    LoadSingle(GKeyID.ToString());
                   
                    FormVisableControl("edt");
                    break;

                case "del":
                    GKeyID = new Guid(e.CommandArgument.ToString());
                    Delete(GKeyID.ToString());
                    GKeyID = Guid.Empty;
                    FormVisableControl("list");
                    break;
            }
        }

        /// <summary>
        /// Builds the permission checkbox list for each role row from every module returned by
        /// Module.List(). Each item is pre-checked when the module-role pair exists, so each row
        /// makes one List call plus one CheckIfExist call per module; 10 roles and 8 modules give
        /// 10 List calls and 80 lookups.
        /// </summary>
        protected void lvDataList_ItemDataBound(object sender, ListViewItemEventArgs e)
        {
            if (e.Item.ItemType == ListViewItemType.DataItem)
            {
                CheckBoxList rightList = (CheckBoxList)e.Item.FindControl("cblRightsItem");
                Role role = (Role)((ListViewDataItem)e.Item).DataItem;

                Module module = new Module();
                module.ConnectString = SiteConfig.ConnectString;

                List<Module> parentMs = module.List();

                ModuleRolePermission mrp = new ModuleRolePermission();
                mrp.ConnectString = SiteConfig.ConnectString;

                foreach (Module m in parentMs)
                {
                    ListItem li = new ListItem(m.Name, m.ModuleID.ToString());
                    // The client script passes the checkbox state and both keys to the Ajax proxy,
                    // and SaveChange_CallBack receives the boolean result.
                    li.Attributes.Add("onclick", "javascript:RolePage.UpdateModuleRight(this.checked,'" + m.ModuleID + "','" + role.RoleID + "',SaveChange_CallBack);");

                    li.Attributes.Add("class", "checkboxitem");
                    if (mrp.CheckIfExist(m.ModuleID, role.RoleID))
                    {
                        li.Selected = true;
                    }
                    rightList.Items.Add(li);
                }
            }
        }
    }
}
