/*
 * Admin page that lists modules in a paged, sortable grid and offers an edit panel to add, change
 * or delete one module. On first load it records the page URL, works out the current admin's
 * rights for this module item, fills the order-flag choices and binds the first page. Later
 * postbacks arrive through grid, pager, search and button events, and most of them end in
 * FormVisableControl, whose "list" branch rebinds the grid. ViewState carries the selected
 * ModuleID, the two permission flags and the sort column and direction between postbacks, while
 * the page size lives on the pager. Save chooses Update or Add by whether ModuleID holds a
 * non-empty Guid.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using CmsManageFramework;

namespace melvaTorManagementWeb
{
    public partial class ModulePage : PageBase
    {
        #region propertys
        /// <summary>
        /// Selected module key kept in ViewState. The getter parses the stored value's string form,
        /// so reading it before anything is stored throws; Save checks ViewState for null before
        /// reading it.
        /// </summary>
        private Guid ModuleID
        {
            get { return new Guid(ViewState["ModuleID"].ToString()); }
            set { ViewState["ModuleID"] = value; }
        }

        /// <summary>
        /// Filled by ModuleItemRightControl; Convert.ToBoolean yields false when the entry is
        /// missing.
        /// </summary>
        public bool IsCanDelete
        {
            get { return Convert.ToBoolean(this.ViewState["IsCanDelete"]); }
        }
        public bool IsCanEdit
        {
            get { return Convert.ToBoolean(this.ViewState["IsCanEdit"]); }
        }
        #endregion

        #region //Page Events
        protected void Page_Load(object sender, EventArgs e)
        {
            // Setup runs only on the first request; on postbacks the controls and ViewState keep
            // the permissions, the order-flag items and the grid state.
            if (!IsPostBack)
            {
                GetLanguageId();
                // ModuleItemRightControl reads PageState.CurrentModuleItemId, so the page state
                // has to be set before it runs.
                PageState.SetPageState(Request.Url.ToString());
                ModuleItemRightControl();
                InitOrderFlag();
                ListData();
            }
        }

        private void ModuleItemRightControl()
        {
            try
            {
                // Both flags start false, so a failed lookup or a missing privilege leaves the
                // admin without delete or edit rights.
                this.ViewState["IsCanDelete"] = false;
                this.ViewState["IsCanEdit"] = false;
                CmsManageFramework.Privilege pPrivilege = new CmsManageFramework.Privilege();
                pPrivilege.ConnectString = SiteConfig.ConnectString;
                CmsManageFramework.ModuleItem pModuleItem = new CmsManageFramework.ModuleItem();
                pModuleItem.ConnectString = SiteConfig.ConnectString;
                // Loads the current admin's effective permission code for this module item; each
                // privilege listed next is masked against it.
                pModuleItem.LoadByAdminForEffactCode(UserState.AdminID, new Guid(PageState.CurrentModuleItemId));

                List<CmsManageFramework.Privilege> pPrivilegeList = pPrivilege.ListByModuleItem(new Guid(PageState.CurrentModuleItemId ));
                foreach (CmsManageFramework.Privilege p in pPrivilegeList)
                {
                    // Each privilege code is ANDed with the effective code and compared to one
                    // exact value, so a privilege counts only when the masked result is exactly 2,
                    // 4 or 8; e.g. code 2 with effective code 6 gives 2 and grants delete, while
                    // code 1 gives 0 and grants nothing.
                    if ((p.Code & pModuleItem.EffectiveCode) == 2)
                    { this.ViewState["IsCanDelete"] = true; }

                    // A masked value of 4 enables both the New button and Save.
                    if ((p.Code & pModuleItem.EffectiveCode) == 4)
                    {
                        this.imgBtnNew.Enabled = true;
                        lbtnSave.Enabled = true;
                    }

                    // A masked value of 8 enables Save and sets the edit flag.
                    if ((p.Code & pModuleItem.EffectiveCode) == 8)
                    {
                        lbtnSave.Enabled = true;
                        this.ViewState["IsCanEdit"] = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure is shown to the user, and any flags already set stay as they are.
                Alert(ex.Message);
            }
        }

        /// <summary>
        /// 初始化排序标志选项
        /// </summary>
        private void InitOrderFlag()
        {
            // Values 1 to 10 with text equal to value; the first item, "1", is preselected, which
            // is the same value ClearInput restores.
            for (int i = 1; i <= 10; i++)
            {
                string strI = i.ToString();
                ListItem li = new ListItem(strI, strI);
                this.rblOrderFlag.Items.Add(li);
            }
            this.rblOrderFlag.Items[0].Selected = true;
        }

        #region //Load Data
        private void ListData()
        {
            CmsManageFramework.Module pModule = new CmsManageFramework.Module();
            pModule.ConnectString = SiteConfig.ConnectString;
            // recordCount is filled through the out parameter with the total number of matching
            // rows, which the pager uses to compute its page count.
            int? recordCount = new int?(0);
            // Filters by keyword and sorts by the ViewState column and direction, returning only
            // the rows of the pager's current page at its page size.
            List<CmsManageFramework.Module> pModuleList = pModule.List(txtKeywords.Text, SortExpression, SortDirection, PageSize, xPager.CurrentPageIndex, out recordCount);
            xPager.RecordCount = recordCount.Value;
            gvDataList.DataSource = pModuleList;
            gvDataList.DataBind();
        }
        

        private void LoadSingle(string keyID)
        {
            try
            {
                CmsManageFramework.Module pModule = new CmsManageFramework.Module();
                pModule.ConnectString = SiteConfig.ConnectString;
                // Load returns the module, replacing the empty instance, and its fields fill the
                // edit form.
                pModule = pModule.Load(new Guid(keyID));
                txtName.Text = pModule.Name;
                this.txtComment.Text = pModule.Comment;
                // Selecting by string value requires OrderFlag to be one of the values 1 to 10
                // added by InitOrderFlag; any other value throws and the catch shows an alert.
                this.rblOrderFlag.SelectedValue = pModule.OrderFlag.ToString();
                this.txtPageUrl.Text = pModule.PageUrl;
                // Storing the key here is what puts Save into update mode.
                ModuleID = pModule.ModuleID;
            }
            catch (Exception err)
            {
                Alert(err.Message);
            }
        }
        #endregion

        /// <summary>
        /// Delete Module
        /// </summary>
        /// <param name="keyID">The module ID</param>
        private void Delete(string keyID)
        {
            // Without the delete right the method returns without any message.
            if (!IsCanDelete) return;
            try
            {
                CmsManageFramework.Module pModule = new CmsManageFramework.Module();
                pModule.ConnectString = SiteConfig.ConnectString;

                // Checks the ModuleID held in ViewState, which gvList_RowCommand sets from the row
                // before calling; keyID is the value actually passed to Delete.
                if (ModuleID == Guid.Empty)
                {
                    Alert("请选择操作项!");
                }
                else 
                {
                    if (pModule.Delete(new Guid (keyID)))
                    {
                        // Only a successful delete returns to the list here; the calling command
                        // also switches to the list afterwards.
                        FormVisableControl("list");
                    }
                }
            }
            catch (Exception err)
            {
                Alert(err.Message);
            }
        }

        /// <summary>
        /// Save
        /// </summary>
        private void Save()
        {
            try
            {
                CmsManageFramework.Module pModule = new CmsManageFramework.Module();
                pModule.ConnectString = SiteConfig.ConnectString;

                // Update mode needs a stored, non-empty ModuleID; otherwise a new module is added.
                if (this.ViewState["ModuleID"] != null && ModuleID != Guid.Empty)
                {
                    // Update and Add both pass true and an empty string in the same positions;
                    // int.Parse throws if no order flag is selected, and the catch turns that into
                    // an alert.
                    if (pModule.Update(new Guid(this.ViewState["ModuleID"].ToString()),
                            this.txtName.Text.ToString(), this.txtComment.Text, true, int.Parse(this.rblOrderFlag.SelectedValue), "", this.txtPageUrl.Text))
                    {
                        // Inputs and ModuleID are cleared before the list is rebound, so the next
                        // Save adds rather than updates.
                        ClearInput();
                        FormVisableControl("list");
                    }
                }
                else
                {
                    if (pModule.Add(this.txtName.Text.ToString(), this.txtComment.Text, true, int.Parse(this.rblOrderFlag.SelectedValue), "", this.txtPageUrl.Text))
                    {
                        ClearInput();
                        FormVisableControl("list");
                    }
                    else
                    {
                        Alert("添加失败!");
                    }

                }
            }
            catch (Exception err)
            {
                Alert(err.Message);
            }
        }

        /// <summary>
        /// FormVisableControl
        /// </summary>
        /// <param name="key">add/edt/list</param>
        private void FormVisableControl(string key)
        {
            // Keys other than the three cases change nothing. "add" and "edt" differ only in the
            // label text; both hide the list and search bar and show the edit panel.
            switch (key)
            {
                case "add":
                    lblOperateMode.Text = "添加信息";
                    this.ListPanel.Visible = false;
                    this.EditPanel.Visible = true;
                    SearchBarStatus.Visible = false;
                    break;
                case "edt":
                    lblOperateMode.Text = "修改信息";
                    this.ListPanel.Visible = false;
                    this.EditPanel.Visible = true;
                    SearchBarStatus.Visible = false;
                    break;
                case "list":
                    this.ListPanel.Visible = true;
                    this.EditPanel.Visible = false;
                    SearchBarStatus.Visible = true;
                    // Only this branch reloads data, so every caller that returns to the list gets
                    // a fresh grid for the current keyword, sort and page.
                    ListData();
                    break;
            }
        }

        private void ClearInput()
        {
            this.txtComment.Text = "";
            this.txtName.Text = "";
            this.txtPageUrl.Text = "";
            this.rblOrderFlag.SelectedValue = "1";
            // Guid.Empty is stored instead of removing the entry, so the ModuleID getter does not
            // throw and Save still adds.
            this.ViewState["ModuleID"] = Guid.Empty;
        }

        /// <summary>
        /// FormCancel
        /// </summary>
        protected void lbtnCancel_Click(object sender, EventArgs e)
        {
            ClearInput();
            FormVisableControl("list");
        }

        /// <summary>
        /// FormSave
        /// </summary>
        protected void lbtnSave_Click(object sender, EventArgs e)
        {
            Save();
        }

        protected void imgBtnNew_Click(object sender, ImageClickEventArgs e)
        {
            // Add mode relies on ModuleID already being empty or unset, as left by ClearInput, by
            // the delete command or by a first load.
            FormVisableControl("add");
        }

        /// <summary>
        /// 操作数据
        /// </summary>
        protected void gvList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // Command names are lower-cased, so "EDT" or "Del" also match; the command argument
            // must be a Guid string or the constructor throws.
            switch (e.CommandName.ToLower())
            {
                case "edt":
                    ModuleID = new Guid(e.CommandArgument.ToString());
                    LoadSingle(ModuleID.ToString());
                    FormVisableControl("edt");
                    break;
                case "del":
                    ModuleID = new Guid(e.CommandArgument.ToString());
                    Delete(ModuleID.ToString());
                    // Resetting the key after the delete keeps a later Save from targeting the
                    // deleted row.
                    ModuleID = Guid.Empty;
                    FormVisableControl("list");
                    break;
            }
        }

        /// <summary>
        /// 排序
        /// </summary>
        protected void gvList_RowCreated(object sender, GridViewRowEventArgs e)
        {
            // i counts header cells so that the first column never gets an arrow.
            int i = 0;
            if (e.Row.RowType == DataControlRowType.Header)
            {
                foreach (TableCell tc in e.Row.Cells)
                {
                    if ((i > 0)&&(tc.HasControls()))
                    {
                        // Treats the first control of each sortable header cell as the grid's sort
                        // link; the arrow is appended only to the column matching the stored
                        // SortExpression.
                        LinkButton link = (LinkButton)tc.Controls[0];
                        if (link != null)
                        {
                            Image objImage = new Image();
                            try
                            {
                                // "asc" shows the up arrow; any other stored direction shows the
                                // down arrow.
                                if (SortDirection == "asc")
                                {
                                    objImage.ImageUrl = "./images/ArrowUp.gif";
                                }
                                else
                                {
                                    objImage.ImageUrl = "./images/ArrowDown.gif";
                                }

                                //show clicked link's image
                                if (SortExpression == link.CommandArgument)
                                {
                                    tc.Controls.Add(new LiteralControl(" "));//append space
                                    tc.Controls.Add(objImage);//append image
                                }
                            }
                            finally
                            {
                                if (objImage != null)
                                {
                                    objImage.Dispose();
                                }
                            }
                        }

                    }
                    i++;
                }
            }
        }

        protected void gvList_Sorting(object sender, GridViewSortEventArgs e)
        {
            // The grid's direction arrives as its enum name, "Ascending" or "Descending", together
            // with the column name.
            Sort(e.SortDirection.ToString(),e.SortExpression.ToString());
        }

        protected void ibtnSearch_Click(object sender, ImageClickEventArgs e)
        {
            FormVisableControl("list");
        }

        protected void ddlPageSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The size comes from the drop-down value and is stored on the pager through PageSize.
            PageSize = Convert.ToInt32(this.ddlPageSize.SelectedValue);
            FormVisableControl("list");
        }
        #endregion      

        #region //Pager Events
        protected void xPager_PageChanging(object src, Wuqi.Webdiyer.PageChangingEventArgs e)
        {
            // The index must be set before the list branch rebinds, because ListData reads it.
            xPager.CurrentPageIndex = e.NewPageIndex;
            FormVisableControl("list");
        }
        #endregion

        #region //Sort Property & Function
        /// <summary>
        /// Get或Set排序列
        /// </summary>
        public string SortExpression
        {
            get
            {
                // Returns an empty string when no column has been chosen, and ListData passes it
                // on unchanged.
                if (this.ViewState["SortExpression"] != null)
                { return this.ViewState["SortExpression"].ToString(); }
                else
                { return ""; }
            }
            set { this.ViewState["SortExpression"] = value; }
        }
        /// <summary>
        /// Get或Set排序方式
        /// </summary>
        public string SortDirection
        {
            get
            {
                // Defaults to "asc" until the first sort.
                if (this.ViewState["SortDirection"] != null)
                { return this.ViewState["SortDirection"].ToString(); }
                else
                { return "asc"; }
            }
            set { this.ViewState["SortDirection"] = value; }
        }
        /// <summary>
        /// Sort排序功能
        /// </summary>
        /// <param name="direction">排序方向</param>
        /// <param name="expression">排序列</param>
        public void Sort(string direction, string expression)
        {
            string tempdirection = direction == "Ascending" ? "asc" : "desc";
            // Every call ends with the opposite of the stored direction: stored "asc" with grid
            // Ascending matches and flips to "desc", and stored "asc" with grid Descending sets
            // "desc" directly; stored "desc" likewise always becomes "asc".
            if (this.SortDirection == tempdirection)
            { this.SortDirection = this.SortDirection == "asc" ? "desc" : "asc"; }
            else
            { this.SortDirection = tempdirection; }

            // The new column is stored with the toggled direction, even when it differs from the
            // previous column.
            this.SortExpression = expression;
            ListData();
        }
        #endregion

        #region //Page Property & Function
        /// <summary>
        /// Get或Set分页尺寸
        /// </summary>
        public int PageSize
        {
            get
            {
                // Backed by the pager control rather than by ViewState.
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
    }
}
