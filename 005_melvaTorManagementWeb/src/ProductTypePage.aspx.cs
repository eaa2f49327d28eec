/*
 * Runs a single-page list-and-edit screen for product types. Each grid load passes the search
 * text, the user's department, the sort settings and the pager state to ProductType.Query.
 * ControlUI switches between the list panel and the edit panel, and the grid, pager, button and
 * sort handlers all go through it or through ListData. The selected record's ID, the sort field
 * and direction, and the delete and edit rights are kept in ViewState so they survive postbacks.
 * On the first request the page records its URL, checks rights and resets the form before showing
 * the list.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Wuqi.Webdiyer;
using telveDor;
using Karpach;
using CmsManageFramework;

namespace melvaTorManagementWeb
{
    public class ProductTypePage : PageBase
    {
        protected ImageButton ibtnAdd;
        protected HtmlGenericControl SearchBarStatus;
        protected ImageButton ibtnSearch;
        protected TextBox txtKeywords;
        protected DropDownList ddlPageSize;
        protected HtmlGenericControl ListPanel;
        protected GridView gvList;
        protected AspNetPager xPager;
        protected HtmlGenericControl EditPanel;
        protected Label lblOperateMode;
        protected TextBox txtName;
        protected TextBox txtOrderNo;
        protected Button lbtnSave;
        protected Button lbtnCancel;

        /// <summary>
        /// Holds the ID of the record being edited or deleted as a string in ViewState. The getter
        /// throws if the value was never set, so InitForm sets Guid.Empty on the first request.
        /// Guid.Empty means a new record, and SaveData uses it to choose between Add and Update.
        /// </summary>
        public Guid ProductTypeID
        {
            get { return new Guid(ViewState["tempProductTypeID"].ToString()); }
            set { ViewState["tempProductTypeID"] = value.ToString(); }
        }
        /// <summary>
        /// Convert.ToBoolean returns false for a null ViewState entry, so delete rights are off
        /// until ModuleItemRightControl grants them.
        /// </summary>
        public bool IsCanDelete
        { get { return Convert.ToBoolean(this.ViewState["IsCanDelete"]); } }

        public bool IsCanEdit
        { get { return Convert.ToBoolean(this.ViewState["IsCanEdit"]); } }
        #region 页面事件
        /// <summary>
        /// Runs only on the first request. On postbacks the ViewState values and the control state
        /// carry everything forward.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // Must run before ModuleItemRightControl, which reads
                // PageState.CurrentModuleItemId.
                PageState.SetPageState(Request.Url.ToString());
                ModuleItemRightControl();//功能权限控制
                GetLanguageId();
                InitForm();
                ControlUI(EnumPageMode.List);
            }
        }
        #endregion
        #region 页面功能

        /// <summary>
        /// 功能权限控制
        /// </summary>
        private void ModuleItemRightControl()
        {
            try
            {
                // Both rights are reset to false first, so a failed lookup below leaves the user
                // without delete or edit rights.
                this.ViewState["IsCanDelete"] = false;
                this.ViewState["IsCanEdit"] = false;

                CmsManageFramework.Privilege privilege = new CmsManageFramework.Privilege() { ConnectString = SiteConfig.ConnectString };
                ModuleItem curItem = new ModuleItem() { ConnectString = SiteConfig.ConnectString };
                curItem.LoadByAdminForEffactCode(UserState.AdminID, new Guid(PageState.CurrentModuleItemId));

                // Each privilege of the module item is ANDed with the admin's effective code, and
                // the result is compared with a single bit. For example, Code 2 with EffectiveCode
                // 6 gives 2 and grants delete, Code 4 with 6 gives 4 and enables adding, and Code
                // 8 with 6 gives 0 and grants nothing.
                List<Privilege> privilegeList = privilege.ListByModuleItem(new Guid(PageState.CurrentModuleItemId));
                foreach (Privilege item in privilegeList)
                {
                    if (((item.Code & curItem.EffectiveCode) == 2))
                    { ViewState["IsCanDelete"] = true; }//删除
                    if (((item.Code & curItem.EffectiveCode) == 4))
                    {
                        ibtnAdd.Enabled = true; //添加
                        lbtnSave.Enabled = true;
                    }
                    if (((item.Code & curItem.EffectiveCode) == 8))
                    {
                        lbtnSave.Enabled = true;//保存按钮
                        ViewState["IsCanEdit"] = true;
                    }//修改
                }
            }
            catch (Exception e) { base.Alert(e.Message); }
        }
        /// <summary>
        /// 删除数据
        /// </summary>
        private void DeleteData()
        {
            // Returns silently when delete rights were not granted, so a forged "del" command
            // deletes nothing.
            if (!IsCanDelete) return;
            ProductType productType = new ProductType { ConnectString = SiteConfig.ConnectString };
            if (productType.Delete(this.ProductTypeID))
            {
                this.ControlUI(EnumPageMode.List);
            }
            else
            { base.Alert("删除商品类型失败！"); }
        }
        /// <summary>
        /// 获取数据
        /// </summary>
        private void ListData()
        {
            ProductType productType = new ProductType { ConnectString = SiteConfig.ConnectString };
            // Query fills this through the ref argument with the total number of matches, and the
            // pager uses it to work out the page count.
            int? RecordCount = 0;
            // Filters by the keyword box and the current user's department, then sorts and pages
            // on the server using the ViewState sort settings and the pager's size and index.
            List<ProductType> productTypeList = productType.Query(
                this.txtKeywords.Text,
                UserState.DepartmentID,
                SortExpression,
                SortDirection,
                PageSize,
                xPager.CurrentPageIndex,
                ref RecordCount);
            xPager.RecordCount = RecordCount.Value;

            this.gvList.DataSource = productTypeList;
            this.gvList.DataBind();
        }
        /// <summary>
        /// 加载数据
        /// </summary>
        private void LoadData()
        {
            try
            {
                ProductType productType = new ProductType { ConnectString = SiteConfig.ConnectString };
                // Fills the edit fields only when the load succeeds; otherwise the fields keep the
                // values InitForm set.
                if (productType.Load(this.ProductTypeID))
                {
                    this.txtName.Text = productType.Name;
                    this.txtOrderNo.Text = productType.OrderNo.ToString();
                }
            }
            catch (Exception) { Alert("加载商品类型信息出错!"); }
        }
        /// <summary>
        /// 保存数据
        /// </summary>
        private void SaveData()
        {
            try
            {
                ProductType productType = new ProductType() { ConnectString = SiteConfig.ConnectString };
                // A Guid.Empty ID means the form is in add mode, which ControlUI(Add) and InitForm
                // set up.
                if (this.ProductTypeID == Guid.Empty)
                {
                    // A duplicate name within the same department stops the add. Updates do not
                    // run this check.
                    if (productType.NameIsExist(txtName.Text, UserState.DepartmentID))
                    {
                        base.Alert("该商品类型名称已存在，商品类型不重复!");
                        return;
                    }
                    Guid? ProductTypeID = new Guid();
                    // Convert.ToInt32 throws on a non-numeric order number, and the outer catch
                    // shows that error. On success, Add returns the new record's ID through the
                    // ref argument.
                    if (productType.Add(ref ProductTypeID, Convert.ToInt32(this.txtOrderNo.Text), this.txtName.Text, UserState.DepartmentID))
                    {
                        // Stores the new ID so the page now refers to the saved record.
                        this.ProductTypeID = Guid.Parse(ProductTypeID.ToString());
                        this.ControlUI(EnumPageMode.List);
                    }
                    else
                    {
                        base.Alert("商品类型添加失败！" + productType.ErrorMessage);
                    }
                }
                else
                {
                    if (productType.Update(this.ProductTypeID, Convert.ToInt32(this.txtOrderNo.Text), this.txtName.Text))
                    {
                        this.ControlUI(EnumPageMode.List);
                    }
                    else
                    {
                        base.Alert("商品类型修改失败！");
                    }
                }
            }
            catch (Exception exception)
            {
                // The alert includes the full exception text, not just its message.
                base.Alert("保存商品类型失败!" + exception);
            }
        }

        /// <summary>
        /// 初始化表单
        /// </summary>
        private void InitForm()
        {
            // Resets the ID to Guid.Empty, so the next save adds a new record, and gives the order
            // number a default of 1.
            this.ProductTypeID = Guid.Empty;
            this.txtName.Text = "";
            this.txtOrderNo.Text = "1";
        }


        /// <summary>
        /// 切换页面编辑模式
        /// </summary>
        /// <param name="pageMode">页面编辑模式</param>
        private void ControlUI(EnumPageMode pageMode)
        {
            // List rebinds the grid from the database. Add clears the form after showing it. Edit
            // loads the record for the current ProductTypeID, so callers must set that ID first.
            switch (pageMode)
            {
                case EnumPageMode.List:
                    this.ListData();
                    this.ListPanel.Visible = true;
                    this.EditPanel.Visible = false;
                    this.ibtnAdd.Visible = true;
                    this.SearchBarStatus.Visible = true;
                    break;
                case EnumPageMode.Add:
                    this.ListPanel.Visible = false;
                    this.EditPanel.Visible = true;
                    this.ibtnAdd.Visible = false;
                    this.SearchBarStatus.Visible = false;
                    this.InitForm();
                    break;
                case EnumPageMode.Edit:
                    this.LoadData();
                    this.ListPanel.Visible = false;
                    this.EditPanel.Visible = true;
                    this.ibtnAdd.Visible = false;
                    this.SearchBarStatus.Visible = false;
                    break;
                default:
                    break;
            }
        }
        #endregion
        #region 按钮事件
        /// <summary>
        /// 添加按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ibtnAdd_Click(object sender, ImageClickEventArgs e)
        {
            this.ControlUI(EnumPageMode.Add);
        }
        /// <summary>
        /// 查询按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ibtnSearch_Click(object sender, ImageClickEventArgs e)
        {
            // Searching rebinds through ControlUI, so the current keyword text is applied with the
            // current page index and sort.
            this.ControlUI(EnumPageMode.List);
        }
        /// <summary>
        /// 获取当前绑定数据中选中的ID
        /// </summary>
        /// <returns></returns>
        public string GetSelectIds()
        {
            // Goes through the rendered rows and, for each row whose chkSelect box is ticked,
            // appends that row's data key to one string.
            string idString = "";
            for (int i = 0; i < gvList.Rows.Count; i++)
            {
                CheckBox cb = (CheckBox)gvList.Rows[i].Cells[0].FindControl("chkSelect");
                if (cb.Checked)
                {
                    string strId = gvList.DataKeys[i].Value.ToString();
                    idString += strId;
                }
            }
            return idString;
        }
        #endregion
        #region 列表事件
        /// <summary>
        /// GridView行命令事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void gvList_RowCommand(object sender, System.Web.UI.WebControls.GridViewCommandEventArgs e)
        {
            // The command name is lower-cased, so "Edit" and "EDIT" both match.
            switch (e.CommandName.ToLower())
            {
                case "edit":
                    // Clears the form before the ID is set, so fields from an earlier record do
                    // not show if the load fails.
                    this.InitForm();
                    this.ProductTypeID = Guid.Parse(e.CommandArgument.ToString());
                    this.ControlUI(EnumPageMode.Edit);
                    break;
                case "del":
                    // The ID from the row is stored before DeleteData runs because DeleteData
                    // reads it. The list is then rebound whether or not the delete succeeded.
                    this.ProductTypeID = Guid.Parse(e.CommandArgument.ToString());
                    this.DeleteData();
                    this.ControlUI(EnumPageMode.List);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// GridView行编辑事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void gvList_RowEditing(object sender, GridViewEditEventArgs e)
        {
            // Takes the ID from the grid's DataKeys at the row index being edited rather than from
            // a command argument.
            this.ProductTypeID = Guid.Parse(gvList.DataKeys[e.NewEditIndex].Value.ToString());
            this.ControlUI(EnumPageMode.Edit);
        }
        /// <summary>
        /// GridView列头排序事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void gvList_Sorting(object sender, GridViewSortEventArgs e)
        {
            this.Sort(e.SortDirection.ToString(), e.SortExpression.ToString());
        }
        protected void gvList_RowCreated(object sender, GridViewRowEventArgs e)
        {
            // Index 0 is skipped, so the first header column never gets a sort arrow.
            int idx = 0;
            if (e.Row.RowType == DataControlRowType.Header)
            {
                foreach (TableCell tc in e.Row.Cells)
                {
                    if (idx > 0 && tc.HasControls())
                    {
                        // Header cells of sortable columns hold a LinkButton whose CommandArgument
                        // is that column's sort expression.
                        LinkButton hLink = (LinkButton)tc.Controls[0];
                        if (hLink != null)
                        {
                            Image sortImage = new Image();
                            try
                            {
                                // The arrow follows the stored direction: "asc", or no stored
                                // value, shows the up arrow, and anything else shows the down
                                // arrow.
                                if (SortDirection == "asc")
                                {
                                    sortImage.ImageUrl = "./images/ArrowUp.gif";
                                }
                                else
                                {
                                    sortImage.ImageUrl = "./images/ArrowDown.gif";
                                }

                                // Only the column whose sort expression matches the stored
                                // SortExpression gets the arrow, after a space.
                                if (SortExpression == hLink.CommandArgument)
                                {
                                    tc.Controls.Add(new LiteralControl(" "));
                                    tc.Controls.Add(sortImage);
                                }
                            }
                            finally
                            {
                                if (sortImage != null)
                                    ((IDisposable)sortImage).Dispose();
                            }
                        }

                    }
                    idx++;
                }


            }
        }
        #endregion
        #region 分页事件
        protected void xPager_PageChanging(object src, PageChangingEventArgs e)
        {
            // The new index must be set before ListData runs, because ListData passes
            // xPager.CurrentPageIndex to Query.
            this.xPager.CurrentPageIndex = e.NewPageIndex;
            this.ListData();
        }
        #endregion
        #region 编辑页
        /// <summary>
        /// 每页显示数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ddlPageSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only changes the pager's page size. The grid shows the new size on the next rebind.
            this.PageSize = int.Parse(this.ddlPageSize.SelectedValue.ToString());
        }
        /// <summary>
        /// 保存按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lbtnSave_Click(object sender, EventArgs e)
        {
            this.SaveData();
        }
        /// <summary>
        /// 取消按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lbtnCancel_Click(object sender, EventArgs e)
        {
            // Returns to the list without saving. ProductTypeID keeps whatever value it had.
            this.ControlUI(EnumPageMode.List);
        }
        #endregion

        #region 列表排序属性
        /// <summary>
        /// 列表排序字段，页面间传值
        /// </summary>
        public string SortExpression
        {
            // Returns an empty string when no sort has been chosen yet.
            get { if (ViewState["SortExpression"] != null) return ViewState["SortExpression"].ToString(); else return ""; }
            set { ViewState["SortExpression"] = value; }
        }
        /// <summary>
        /// 列表排序方向，页面间传值
        /// </summary>
        public string SortDirection
        {
            // Defaults to "asc" when nothing is stored, which matches the up arrow in
            // gvList_RowCreated.
            get { if (ViewState["SortDirection"] != null) return ViewState["SortDirection"].ToString(); else return "asc"; }
            set { ViewState["SortDirection"] = value; }
        }
        /// <summary>
        /// 排序
        /// </summary>
        /// <param name="direction"></param>
        /// <param name="expression"></param>
        public void Sort(string direction, string expression)
        {
            // Maps the grid's direction name to "asc" or "desc". If the result equals the stored
            // direction, the stored one is flipped instead. For example, stored "asc" and an
            // "Ascending" event give "desc", while stored "desc" and an "Ascending" event give
            // "asc".
            string currentSortDiretion = direction == "Ascending" ? "asc" : "desc";
            if (this.SortDirection == currentSortDiretion)
            {
                this.SortDirection = (this.SortDirection == "asc" ? "desc" : "asc");
            }
            else
            {
                this.SortDirection = currentSortDiretion;
            }
            // The new sort column is stored before ListData runs, because ListData reads it from
            // ViewState.
            this.SortExpression = expression;
            this.ListData();
        }
        #endregion

        /// <summary>
        /// 页面状态，页面间传值
        /// </summary>
        public int PageSize
        {
            // Reads and writes the pager's own page size, so ListData and the pager always use the
            // same value.
            get { return this.xPager.PageSize; }
            set { this.xPager.PageSize = value; }
        }
    }
}
