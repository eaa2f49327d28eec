/*
 * Manages module items through a sortable, paged, filterable grid and an edit panel for adding or
 * changing one item. Each grid row also has checkboxes that link privileges to the item. On first
 * load the page reads the user's rights into view state and button states, fills the module and
 * order lists, resets the form and binds the grid. After that, every request rebinds the grid in
 * PreRender, so handlers only change the filter, sort, page or data. The item being edited is kept
 * in view state as ModuleItemID, where Guid.Empty means add mode; Save and Delete read it and the
 * row commands set it. The privilege checkboxes call the Ajax method UpdateModuleItemPrivilege,
 * which checks the caller's edit right itself.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using CmsManageFramework;
namespace melvaTorManagementWeb
{
    public class ModuleItemPage : PageBase
    {
        protected ImageButton ibtnAdd;
        protected HtmlGenericControl SearchBarStatus;
        protected ImageButton ibtnSearch;
        protected DropDownList ddlPageSize;
        protected TextBox txtKeywords;
        protected DropDownList ddlModuleItem;
        protected HtmlGenericControl ListPanel;
        protected GridView gvDataList;
        protected Wuqi.Webdiyer.AspNetPager xPager;
        protected HtmlGenericControl EditPanel;
        protected Label lblOperateMode;
        protected TextBox txtName;
        protected RadioButtonList rblOrderFlag;
        protected TextBox txtPageUrl;
        protected DropDownList ddlModule;
        protected Button lbtnSave;
        protected Button lbtnCancel;
        private Guid ModuleItemID
        {
            // Throws if nothing was stored yet; ClearInput stores Guid.Empty on the first load, so
            // later reads have a value.
            get { return new Guid(ViewState["ModuleItemID"].ToString()); }
            set { ViewState["ModuleItemID"] = value; }
        }
        public bool IsCanDelete
        {
            // Convert.ToBoolean turns a missing entry (null) into false, so both rights read as
            // denied until ModuleItemRightControl sets them.
            get { return Convert.ToBoolean(ViewState["IsCanDelete"]); }
        }
        public bool IsCanEdit
        {
            get { return Convert.ToBoolean(ViewState["IsCanEdit"]); }
        }


        protected void Page_PreRender(object sender, EventArgs e)
        {
            // Runs after all control events, so the grid shows the result of whatever a handler
            // just did, using the current filter, sort and page.
            ListData();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Registers, on every request, the client proxy that the row checkboxes call as
            // ModuleItemPage.UpdateModuleItemPrivilege, since each rendered page needs it.
            Ajax.Utility.RegisterTypeForAjax(typeof(ModuleItemPage));
            if (!IsPostBack)
            {
                GetLanguageId();
                PageState.SetPageState(Request.Url.ToString());
                ModuleItemRightControl();
                // Order matters here: both selection lists are filled before ClearInput selects
                // its default values in them.
                InitOrderFlag();
                InitModuleList();
                ClearInput();
                ListData();
            }
        }

        /// <summary>
        /// 初始化模块为DropList
        /// </summary>
        private void InitModuleList()
        {
            CmsManageFramework.Module module = new CmsManageFramework.Module();
            module.ConnectString = SiteConfig.ConnectString;
            List<Module> modules = module.List();
            //初始话ddlModule
            ddlModule.Items.Clear();
            ddlModuleItem.Items.Clear();

            foreach (var item in modules)
            {
                ListItem listItem = new ListItem(item.Name, item.ModuleID.ToString());
                // The same ListItem instance goes into both lists, one item per module.
                ddlModule.Items.Add(listItem);
                ddlModuleItem.Items.Add(listItem);
            }
            // Index 0 of each list carries Guid.Empty. In ddlModule it means no module was chosen
            // and makes Save refuse. In ddlModuleItem it is the filter value passed to ListByView
            // when no module is picked.
            ddlModule.Items.Insert(0, new ListItem("选择所属模块项", Guid.Empty.ToString()));
            ddlModuleItem.Items.Insert(0, new ListItem("显示所有", Guid.Empty.ToString()));
        }

        /// <summary>
        /// 初始化OrderFlag
        /// </summary>
        private void InitOrderFlag()
        {
            // Offers order values 1 to 10 as both text and value; LoadSingle and ClearInput select
            // by these strings.
            for (int i = 1; i <= 10; i++)
            {
                string strValue = (i ).ToString();
                ListItem listItem = new ListItem(strValue, strValue);
                rblOrderFlag.Items.Add(listItem);
            }
            rblOrderFlag.Items[0].Selected = true;
        }
        
        /// <summary>
        /// 加载列表数据
        /// </summary>
        private void ListData()
        {
            CmsManageFramework.ModuleItem modelItem = new CmsManageFramework.ModuleItem();
            modelItem.ConnectString = SiteConfig.ConnectString;
            int? recordCount = 0;
            // Passes the selected module id (Guid.Empty for the top entry), the keyword, the sort
            // column and direction, and the paging values to ListByView, which fills recordCount
            // through out with the total match count.
            List<viewModuleItem> datas = modelItem.ListByView(Guid.Parse(this.ddlModuleItem.SelectedValue),
                                                                            txtKeywords.Text, 
                                                                            SortExpression, 
                                                                            SortDirection, 
                                                                            PageSize, 
                                                                            xPager.CurrentPageIndex, 
                                                                            out recordCount);
            // recordCount must come back non-null, since .Value throws otherwise; the pager uses
            // it to size its page links.
            xPager.RecordCount = recordCount.Value;
            gvDataList.DataSource = datas;
            gvDataList.DataBind();
        }
        
        /// <summary>
        /// 加载单个数据
        /// </summary>
        private void LoadSingle(string keyID)
        {
            try
            {
                CmsManageFramework.ModuleItem modelItem = new CmsManageFramework.ModuleItem();
                modelItem.ConnectString = SiteConfig.ConnectString;
                // Loads one item and copies it into the edit form. An OrderFlag outside 1–10, or a
                // module id missing from ddlModule, makes the SelectedValue setter throw, and the
                // catch shows that as an alert.
                CmsManageFramework.ModuleItem model = modelItem.Load(new Guid(keyID));
                this.txtName.Text = model.Name;
                this.ddlModule.SelectedValue = model.ModuleID.ToString();
                this.rblOrderFlag.SelectedValue = model.OrderFlag.ToString();
                this.txtPageUrl.Text = model.PageUrl;
            }
            catch (Exception ex)
            {
                Alert(ex.Message);
            }
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        private void Delete(string keyID)
        {
            // Without the delete right the call returns at once, with no message.
            if (!IsCanDelete) return;
            try
            {
                CmsManageFramework.ModuleItem dpo = new CmsManageFramework.ModuleItem();
                dpo.ConnectString = SiteConfig.ConnectString;
                // Checks ModuleItemID from view state rather than keyID; the "del" row command
                // sets it just before calling.
                if (ModuleItemID == Guid.Empty)
                {
                    ClearInput();
                    Alert("请选择操作项!");
                }
                else if (dpo.DeleteBatch(keyID))
                {
                    // Returning to the list view also rebinds the grid.
                    FormVisableControl("list");
                }
            }
            catch (Exception ex)
            {
                Alert(ex.Message);
            }
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        private void Save()
        {

            try
            {
                CmsManageFramework.ModuleItem dpo = new CmsManageFramework.ModuleItem();
                dpo.ConnectString = SiteConfig.ConnectString;
                // The placeholder entry carries Guid.Empty, so an unchosen module stops the save
                // before anything is written.
                if (ddlModule.SelectedValue == Guid.Empty.ToString())
                {
                    Alert("请选择所属模块");
                    return;
                }
                // A non-empty ModuleItemID means the "edt" row command opened the form, so the
                // item is updated. Guid.Empty, set by ClearInput, means a new item is added.
                if (ModuleItemID != Guid.Empty)
                {
                    // The fourth argument is passed as an empty string, and the order value comes
                    // from parsing the selected radio item.
                    if (dpo.Update(ModuleItemID, 
                                    txtName.Text, 
                                    txtPageUrl.Text, 
                                    "", 
                                    int.Parse(rblOrderFlag.SelectedValue),
                                    new Guid(ddlModule.SelectedValue)))
                    {
                        // Resetting before switching views puts ModuleItemID back to Guid.Empty,
                        // so the next save adds a new item unless an edit is opened again.
                        ClearInput();
                        FormVisableControl("list");
                    }
                }
                else
                {
                    if (dpo.Add(txtName.Text, 
                                txtPageUrl.Text, 
                                "", 
                                int.Parse(rblOrderFlag.SelectedValue),
                                new Guid(ddlModule.SelectedValue)))
                    {
                        ClearInput();
                        FormVisableControl("list");
                    }
                    else
                    {
                        // Only the add path alerts on a false result; when Update returns false,
                        // the edit panel stays as it is.
                        Alert("添加失败!");
                    }
                }
            }
            catch (Exception ex)
            {
                Alert(ex.Message);
            }
        }

        /// <summary>
        /// 清空页面输入.
        /// </summary>
        private void ClearInput()
        {
            this.ddlModule.SelectedValue = Guid.Empty.ToString();
            this.txtName.Text = "";
            this.txtPageUrl.Text = "";
            this.rblOrderFlag.SelectedValue = "1";
            // Writes view state directly, which has the same effect as setting ModuleItemID.
            ViewState["ModuleItemID"] = Guid.Empty;
        }

        private void ModuleItemRightControl()
        {
            try
            {
                // Both rights start as denied, and only the loop below can grant them.
                ViewState["IsCanDelete"] = false;
                ViewState["IsCanEdit"] = false;
                Privilege mpo = new Privilege();
                mpo.ConnectString = SiteConfig.ConnectString;
                CmsManageFramework.ModuleItem mipo = new CmsManageFramework.ModuleItem();
                mipo.ConnectString = SiteConfig.ConnectString;
                // Loads the combined rights code that the current admin has on the current module
                // item into mipo.EffectiveCode.
                mipo.LoadByAdminForEffactCode(UserState.AdminID, new Guid(PageState.CurrentModuleItemId.ToString()));
                List<Privilege> modelList = mpo.ListByModuleItem(new Guid(PageState.CurrentModuleItemId.ToString()));
                foreach (Privilege model in modelList)
                {
                    // Each privilege's code is ANDed with the admin's effective code and compared
                    // for equality: 2 grants delete, 4 enables add and save, and 8 enables save
                    // and edit. With EffectiveCode 14 (2|4|8) and privileges coded 2, 4 and 8, all
                    // three match. A privilege coded 6 with the same effective code gives 6 and
                    // matches none.
                    if ((model.Code & mipo.EffectiveCode) == 2)
                    {
                        this.ViewState["IsCanDelete"] = true;
                    }
                    if ((model.Code & mipo.EffectiveCode) == 4)
                    {
                        ibtnAdd.Enabled = true;
                        lbtnSave.Enabled = true;
                    }
                    if ((model.Code & mipo.EffectiveCode) == 8)
                    {
                        lbtnSave.Enabled = true;
                        this.ViewState["IsCanEdit"] = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Alert(ex.Message);
            }



        }

        /// <summary>
        /// 控制Form,根据参数切换InputForm,ShowForm
        /// </summary>
        private void FormVisableControl(string key)
        {
            // The keys "list", "add" and "edt" switch between the grid with its search bar and the
            // edit panel; any other key changes nothing.
            switch (key)
            {
                case "list":
                    {
                        ListPanel.Visible = true;
                        EditPanel.Visible = false;
                        SearchBarStatus.Visible = true;
                        // Rebinds at once, and PreRender binds again later in the same request.
                        ListData();
                        break;
                    }
                case "add":
                    {
                        lblOperateMode.Text = "添加信息";
                        ListPanel.Visible = false;
                        EditPanel.Visible = true;
                        SearchBarStatus.Visible = false;
                        break;
                    }
                case "edt":
                    {
                        lblOperateMode.Text = "修改信息";
                        ListPanel.Visible = false;
                        EditPanel.Visible = true;
                        SearchBarStatus.Visible = false;
                        break;
                    }
            }
        }

        /// <summary>
        /// 更新模块的访问权限
        /// </summary>
        [Ajax.AjaxMethod]
        public bool UpdateModuleItemPrivilege(bool selected, string vModuleItemID, string vPrivilegeID)
        {
            try
            {
                CmsManageFramework.ModuleItem mipo = new CmsManageFramework.ModuleItem { ConnectString = SiteConfig.ConnectString };
                // Finds this page's module item by its URL, loads the caller's effective code for
                // it, and requires bit 8 to be set. For example, code 10 (8|2) passes and code 6
                // (4|2) returns false. A failed load also returns false.
                if (!mipo.LoadByPageUrl("ModuleItemPage.aspx") || !mipo.LoadByAdminForEffactCode(UserState.AdminID, mipo.ModuleItemID) || (mipo.EffectiveCode & 8) != 8) return false;
                ModuleItemPrivilege mrpo = new ModuleItemPrivilege();
                mrpo.ConnectString = SiteConfig.ConnectString;
                switch (selected)
                {
                    // Unchecked removes the item–privilege link and checked adds it. GUID parse
                    // errors fall to the catch, which alerts and returns false.
                    case false: return (mrpo.Delete(new Guid(vModuleItemID), new Guid(vPrivilegeID))) ? true : false;
                    case true: return (mrpo.Add(new Guid(vModuleItemID), new Guid(vPrivilegeID))) ? true : false;
                    default: return false;
                }
            }
            catch (Exception ex)
            {
                Alert(ex.Message);
                return false;
            }
        }

        #region 控件事件



        protected void lbtnCancel_Click(object sender, EventArgs e)
        {
            // Shows the list first, then resets the form, which puts the edit id back to
            // Guid.Empty.
            FormVisableControl("list");
            ClearInput();
        }

        protected void lbtnSave_Click(object sender, EventArgs e)
        {
            Save();
        }
        //如果选中的不同,重新绑定
        protected void ddlModuleItem_SelectedIndexChanged(object sender, EventArgs e)
        {
            FormVisableControl("list");
        }
        //进行绑定串...
        protected void gvDataList_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                CmsManageFramework.Privilege vmpo = new CmsManageFramework.Privilege();
                vmpo.ConnectString = SiteConfig.ConnectString;
                ModuleItemPrivilege mrpo = new ModuleItemPrivilege();
                mrpo.ConnectString = SiteConfig.ConnectString;
                CheckBoxList cblRight = (CheckBoxList)e.Row.FindControl("cblPrivilegeRight");
                viewModuleItem model = (viewModuleItem)e.Row.DataItem;
                // Each data row lists every privilege and checks it against this item, so
                // rendering costs one privilege list query plus one lookup per privilege for every
                // row.
                List<CmsManageFramework.Privilege> privileges = vmpo.List();
                foreach (var privilege in privileges)
                {
                    ListItem li = new ListItem(privilege.Name, privilege.PrivilegeID.ToString());
                    // The onclick calls the registered Ajax proxy with the new checked state, this
                    // row's item id and the privilege id, passing SaveChange_CallBack to handle
                    // the reply.
                    li.Attributes.Add("onclick", "javascript:ModuleItemPage.UpdateModuleItemPrivilege(this.checked,'" + model.ModuleItemID + "','" + privilege.PrivilegeID + "',SaveChange_CallBack);");
                    li.Attributes.Add("class", "checkboxitem");
                    if (mrpo.CheckIfExist(model.ModuleItemID, privilege.PrivilegeID))
                    {
                        li.Selected = true;
                    }
                    cblRight.Items.Add(li);
                }
            }
        }

        protected void ibtnAdd_Click(object sender, ImageClickEventArgs e)
        {
            FormVisableControl("add");
        }

        protected void gvDataList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // Command names are lower-cased, so "Edt" or "DEL" from markup still match.
            // CommandArgument must hold a GUID string, or the constructor throws.
            switch (e.CommandName.ToLower())
            {
                case "edt":
                    {
                        // Storing the id puts Save into update mode for this item.
                        ModuleItemID = new Guid(e.CommandArgument.ToString());
                        LoadSingle(ModuleItemID.ToString());
                        FormVisableControl("edt");
                        break;
                    }
                case "del":
                    {
                        ModuleItemID = new Guid(e.CommandArgument.ToString());
                        Delete(ModuleItemID.ToString());
                        // Cleared right after the delete so that a later save does not update the
                        // removed item.
                        ModuleItemID = Guid.Empty;
                        FormVisableControl("list");
                        break;
                    }
            }
        }
        //进行绑定,根据要求绑定
        protected void gvDataList_RowCreated(object sender, GridViewRowEventArgs e)
        {
            const int startColumnIndex = 0;
            if (e.Row.RowType == DataControlRowType.Header)
            {
                // Cycle through each column to find the one to add the sort direction image.
                for (int colIndex = startColumnIndex; colIndex < e.Row.Cells.Count; colIndex++)
                {
                    // Column 0 is skipped, and only header cells that have controls are checked;
                    // the first control of each is treated as the sort link.
                    if (colIndex > 0 && e.Row.Cells[colIndex].HasControls())
                    {
                        LinkButton linkControl = (LinkButton)e.Row.Cells[colIndex].Controls[0];
                        if (linkControl != null)
                        {
                            using (Image sortImage = new Image())
                            {
                                // The arrow follows the stored direction: "asc" shows the up arrow
                                // and anything else shows the down arrow.
                                if (SortDirection == "asc") sortImage.ImageUrl = @"./images/ArrowUp.gif";
                                else sortImage.ImageUrl = @"./images/ArrowDown.gif";
                                // Only the column whose link CommandArgument equals the stored
                                // SortExpression gets the arrow, placed after a space.
                                if (SortExpression == linkControl.CommandArgument)
                                {
                                    e.Row.Cells[colIndex].Controls.Add(new LiteralControl(" "));
                                    e.Row.Cells[colIndex].Controls.Add(sortImage);
                                }
                            }
                        }
                    }
                }
            }
        }
        //进行排序
        protected void gvDataList_Sorting(object sender, GridViewSortEventArgs e)
        {
            // Passes the grid's own direction name ("Ascending" or "Descending") and the clicked
            // column to Sort.
            Sort(e.SortDirection.ToString(), e.SortExpression.ToString());
        }

        protected void xPager_PageChanging(object src, Wuqi.Webdiyer.PageChangingEventArgs e)
        {
            // Sets the index first, because the rebind in the list view reads CurrentPageIndex.
            this.xPager.CurrentPageIndex = e.NewPageIndex;
            FormVisableControl("list");
        }

        protected void ibtnSearch_Click(object sender, ImageClickEventArgs e)
        {
            FormVisableControl("list");
        }

        protected void ddlPageSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The drop-down value must be an integer; the current page index is kept.
            PageSize = Convert.ToInt32(ddlPageSize.SelectedValue);
            FormVisableControl("list");
        }

        #endregion
        #region 页码列表排序
        /// <summary>
        /// 用于排序的表达式.
        /// </summary>
        public string SortExpression
        {
            get
            {
                // Returns an empty string until a column has been sorted, and that empty
                // expression goes to ListByView.
                if (ViewState["SortExpression"] != null)
                {
                    return ViewState["SortExpression"].ToString();
                }
                else return "";
            }
            set
            {
                ViewState["SortExpression"] = value;
            }
        }

        /// <summary>
        /// 排序的方向.
        /// </summary>
        public string SortDirection
        {
            get
            {
                // Defaults to "asc" until a sort stores a direction.
                if (ViewState["SortDirection"] != null)
                {
                    return ViewState["SortDirection"].ToString();
                }
                else return "asc";
            }
            set
            {
                ViewState["SortDirection"] = value;
            }
        }

        /// <summary>
        /// 排序.
        /// </summary>
        public void Sort(string direction, string expression)
        {
            //如果是同一排序
            var newDir = (direction == "Ascending") ? "asc" : "desc";
            // If the grid's direction equals the stored one, the stored one is flipped; otherwise
            // the grid's direction is taken. For example, stored "asc" with the grid reporting
            // Ascending gives two matching values, so it becomes "desc". Stored "desc" with
            // Ascending differs, so it becomes "asc". The expression is replaced either way, even
            // when another column was clicked.
            if (SortDirection == newDir)
            {
                SortDirection = (SortDirection == "asc") ? "desc" : "asc";
            }
            else
            {
                SortDirection = newDir;
            }
            SortExpression = expression;
            //从新调用列表
            ListData();
        }
        #endregion
        /// <summary>
        /// 页面尺寸.
        /// </summary>
        public int PageSize
        {
            // Reads and writes the pager's own PageSize, which both ListData and the pager use.
            get { return this.xPager.PageSize; }
            set { this.xPager.PageSize = value; }
        }
    }
}
