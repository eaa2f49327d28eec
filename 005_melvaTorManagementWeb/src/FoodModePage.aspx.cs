/*
 * Code-behind for a back-office page that lists, searches, sorts, pages, adds, edits and deletes
 * guest request records through the GuestRequest data class. The first request checks the user's
 * privileges, binds the catalog drop-down and shows the list; after that, button, grid and pager
 * events switch between the list panel and the edit panel through ControlUI. Sort field, sort
 * direction, the record being edited and the two permission flags live in ViewState, so they
 * survive postbacks without being reloaded. ListData is the single place the grid is filled, so
 * every event that changes keywords, page, page size or sort ends by calling it.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using telveDor;

namespace melvaTorManagementWeb
{
    /// <summary>
    /// 餐点模式
    /// </summary>
    public partial class FoodModePage : PageBase
    {
        /// <summary>
        /// 查询的排序字段
        /// </summary>
        public string SortExpression
        {
            set
            {
                ViewState["SortExpression"] = value;
            }
            get
            {
                // ViewState is used so the chosen sort column survives postbacks; before any
                // header click it is empty, which makes ListData query with no sort field.
                if (ViewState["SortExpression"] != null)
                {
                    return ViewState["SortExpression"].ToString();
                }
                return "";
            }
        }

        /// <summary>
        /// 查询的排序方法，使用的是 asc 升序，desc 降序
        /// </summary>
        public string SortDirection
        {
            set
            {
                ViewState["SortDirection"] = value;
            }
            get
            {
                // Defaults to "asc", which also decides that the header arrow drawn in
                // gvList_RowCreated points up until a sort is chosen.
                if (ViewState["SortDirection"] != null)
                {
                    return ViewState["SortDirection"].ToString();
                }
                return "asc";
            }
        }
        
        /// <summary>
        /// 改码ID
        /// </summary>
        private Guid GuestRequestID
        {
            get
            {
                // The Guid is stored as a Guid but read back through ToString and reparsed;
                // Guid.Empty marks "no record selected", which SaveData treats as a new record.
                if (ViewState["GuestRequestID"] != null)
                {
                    return new Guid(ViewState["GuestRequestID"].ToString());
                }
                return Guid.Empty;
            }
            set
            {
                ViewState["GuestRequestID"] = value;
            }
        }

        /// <summary>
        /// 是否允许删除
        /// </summary>
        public bool IsCanDelete
        {
            get
            {
                // Convert.ToBoolean returns false for a missing ViewState entry, so delete is
                // denied until ModuleItemRightControl has set the flag.
                return Convert.ToBoolean(ViewState["IsCanDelete"]);
            }
        }

        /// <summary>
        /// 是否允许编辑
        /// </summary>
        public bool IsCanEdit
        {
            get
            {
                return Convert.ToBoolean(ViewState["IsCanEdit"]);
            }
        }

        #region Page_Load

        /// <summary>
        /// Page_Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Setup runs only on the first request; later postbacks rely on ViewState and the
            // controls' own state.
            if (!IsPostBack)
            {
                // Page state must be set first, because ModuleItemRightControl reads
                // PageState.CurrentModuleItemId to find the module's privileges.
                PageState.SetPageState(Request.Url.ToString());

                ModuleItemRightControl();

                GetLanguageId();

                ModeListBind();

                // Showing the list last means the first grid binding already uses the language and
                // page size in effect.
                ControlUI(EnumPageMode.List);
            }
        }
        #endregion

        #region 用户模块权限

        /// <summary>
        ///  当前用户是否有当前操作的权限
        /// </summary>
        private void ModuleItemRightControl()
        {
            try
            {
                // Both flags are reset to false first, so if the privilege lookup throws, the page
                // keeps delete and edit denied.
                ViewState["IsCanDelete"] = false;
                ViewState["IsCanEdit"] = false;

                CmsManageFramework.Privilege priviegeCtl = new CmsManageFramework.Privilege();
                priviegeCtl.ConnectString = SiteConfig.ConnectString;
                CmsManageFramework.ModuleItem moduleItemSrc = new CmsManageFramework.ModuleItem();
                moduleItemSrc.ConnectString = SiteConfig.ConnectString;

                // Loads the admin's effective code for this module; each privilege code is then
                // ANDed with it below.
                moduleItemSrc.LoadByAdminForEffactCode(UserState.AdminID, new Guid(PageState.CurrentModuleItemId));

                List<CmsManageFramework.Privilege> privilegeList = priviegeCtl.ListByModuleItem(new Guid(PageState.CurrentModuleItemId));

                foreach (CmsManageFramework.Privilege privilege in privilegeList)
                {
                    // Each test needs the AND to equal exactly one value: a privilege with code 2
                    // and an effective code of 6 gives 2 and enables delete, while a code whose
                    // AND gives 6 matches none of the three tests.
                    if ((privilege.Code & moduleItemSrc.EffectiveCode) == 2)
                    {
                        ViewState["IsCanDelete"] = true;
                        ibtnDelete.Enabled = true;
                    }

                    if ((privilege.Code & moduleItemSrc.EffectiveCode) == 4)
                    {
                        // Add also enables Save, because a new record is stored through the same
                        // Save button.
                        ibtnAdd.Enabled = true;
                        lbtnSave.Enabled = true;
                    }

                    if ((privilege.Code & moduleItemSrc.EffectiveCode) == 8)
                    {
                        lbtnSave.Enabled = true;

                        // Edit enables Save and sets IsCanEdit; no code in this class reads
                        // IsCanEdit.
                        ViewState["IsCanEdit"] = true;
                    }

                }
            }
            catch (Exception exp)
            {
                Alert(exp.Message);
            }
        }
        #endregion

        #region ClearForm
        /// <summary>
        /// 清空编辑页面上值
        /// </summary>
        private void ClearForm()
        {
            // KeyID is reset too, and clearing GuestRequestID to Guid.Empty makes the next save an
            // insert rather than an update.
            KeyID = 0;
            GuestRequestID = Guid.Empty;
            txtModeValue.Text = "";
            txtDescription1.Text = "";
            txtDescription2.Text = "";
        }
        #endregion

        #region ControlUI

        /// <summary>
        /// 页面控件状态管理，显示列表，修改，增加，浏览页面
        /// </summary>
        /// <param name="pageMode"></param>
        private void ControlUI(EnumPageMode pageMode)
        {
            // List, Add and Edit modes each flip the list panel, the edit panel, the add and
            // delete buttons and the search bar together; other EnumPageMode values change
            // nothing.
            switch (pageMode)
            {
                case EnumPageMode.List:
                    //绑定数据页面及分页控件数据
                    ListData();

                    //页面控件Panel管理
                    ListPanel.Visible = true;
                    EditPanel.Visible = false;

                    //操作按钮管理
                    ibtnAdd.Visible = true;
                    ibtnDelete.Visible = true;
                    SearchBarStatus.Visible = true;
                    break;
                // Add mode clears the form after showing the edit panel, so a record left in
                // ViewState from an earlier edit is not saved over.
                case EnumPageMode.Add:
                    //页面控件Panel管理
                    ListPanel.Visible = false;
                    EditPanel.Visible = true;

                    //操作按钮管理
                    ibtnAdd.Visible = false;
                    ibtnDelete.Visible = false;
                    SearchBarStatus.Visible = false;

                    //清空编辑页面数据
                    ClearForm();
                    break;
                // LoadData reads GuestRequestID, so callers must set the ID before switching to
                // Edit mode, as gvList_RowCommand does.
                case EnumPageMode.Edit:
                    //控件呈现状态管理
                    //加载编辑数据
                    LoadData();

                    //页面控件状态管理
                    ListPanel.Visible = false;
                    EditPanel.Visible = true;

                    //操作按钮管理
                    ibtnAdd.Visible = false;
                    ibtnDelete.Visible = false;
                    SearchBarStatus.Visible = false;
                    break;
            }
        }

        #endregion

        #region 绑定改码类别
        /// <summary>
        /// 绑定改码类别
        /// </summary>
        private void ModeListBind()
        {
            // Catalogs are listed for the user's department only; LoadData later selects one of
            // these values by its GuestRequestCatalogId.
            GuestRequestCatalog guestRequestCatalogCtl = new GuestRequestCatalog();
            guestRequestCatalogCtl.ConnectString = SiteConfig.ConnectString;

            ddlCatalog.DataTextField = "Name";
            ddlCatalog.DataValueField = "GuestRequestCatalogId";

            ddlCatalog.DataSource = guestRequestCatalogCtl.List((Guid?)UserState.DepartmentID);
            ddlCatalog.DataBind(); 
        }
        #endregion

        #region DeleteData
        /// <summary>
        /// 删除
        /// </summary>
        private void DeleteData()
        {
            // Checked again on the server, since a disabled button alone does not stop the
            // postback handler from running.
            if (!IsCanDelete) return;
            GuestRequest guestRequestCtl = new GuestRequest();
            guestRequestCtl.ConnectString = SiteConfig.ConnectString;

            if (guestRequestCtl.Delete(this.GuestRequestID))
            {
                ControlUI(EnumPageMode.List);
            }
            else
            {
                Alert("删除改码信息失败！");
            }
        }

        /// <summary>
        /// 批量删除
        /// </summary>
        private void DeleteDataBatch()
        {
            if (!IsCanDelete) return;
            GuestRequest guestRequestCtl = new GuestRequest();
            guestRequestCtl.ConnectString = SiteConfig.ConnectString;

            // An empty string means no row was checked, which produces a prompt instead of a
            // delete call.
            if (GetSelectIds() != "")
            {
                // The comma-separated ID string from GetSelectIds is passed as it stands to
                // DeleteBatch.
                if (guestRequestCtl.DeleteBatch(GetSelectIds()))
                {
                    ControlUI(EnumPageMode.List);
                }
                else
                {
                    Alert("批量删除改码信息失败！");
                }
            }
            else
            {
                Alert("请选中要删除的项！");
            }
        }
        #endregion

        #region ListData
        /// <summary>
        /// 分页数据绑定
        /// </summary>
        private void ListData()
        {
            GuestRequest guestRequestCtl = new telveDor.GuestRequest();
            guestRequestCtl.ConnectString = SiteConfig.ConnectString;

            int? rowCount = 0;
            // Keywords are trimmed, and the current language, sort field, sort direction, page
            // size and pager index all go into one paged query; rowCount comes back by reference
            // with the total number of matches.
            List<telveDor.viewGuestRequest> list = guestRequestCtl.Query(txtKeywords.Text.Trim(), UserState.LanguageID, SortExpression, SortDirection, PageSize, xPager.CurrentPageIndex, ref rowCount);
            // The total, not the page's row count, goes to the pager so it can work out how many
            // pages exist.
            xPager.RecordCount = rowCount.Value;

            gvList.DataSource = list;
            gvList.DataBind();
        }
        #endregion

        #region 加载编辑数据

        /// <summary>
        /// 加载编辑数据
        /// </summary>
        private void LoadData()
        {
            GuestRequest guestRequestCtl = new GuestRequest();
            guestRequestCtl.ConnectString = SiteConfig.ConnectString;

            try
            {
                viewGuestRequest model = new viewGuestRequest();
                // Load fills the model by reference and returns false when nothing is found, in
                // which case the form keeps the values ClearForm left.
                if (guestRequestCtl.Load(this.GuestRequestID, UserState.LanguageID, ref model))
                {
                    txtModeValue.Text = model.Code;
                    txtDescription1.Text = model.Name;
                    txtDescription2.Text = model.Comment;

                    // Setting a value that is not among the department's bound catalogs makes the
                    // DropDownList throw; the catch below only logs it, so the form stays partly
                    // filled.
                    ddlCatalog.SelectedValue = guestRequestCtl.GetCatalogId(this.GuestRequestID).ToString();

                    // 修改类型
                    rblType.SelectedValue = guestRequestCtl.Type.ToString();
                }
            }
            catch (Exception exp)
            {
                // Load errors are only written to the log; the edit panel is still shown.
                Logs.WriteLog(exp.ToString());
            }
        }
        #endregion

        /// <summary>
        /// 获取选中Id
        /// </summary>
        /// <returns></returns>
        public string GetSelectIds()
        {
            string SelectIds = "";

            // Rows and DataKeys share indexes, so row i's checkbox pairs with DataKeys[i], e.g.
            // ticking rows 0 and 2 with keys A and C gives "A,C".
            for (int i = 0; i < gvList.Rows.Count; i++)
            {
                // The checkbox is looked up by its ID "chkSelect" in the first cell of each data
                // row.
                CheckBox chkSelect1 = (CheckBox)gvList.Rows[i].Cells[0].FindControl("chkSelect");

                if (chkSelect1.Checked)
                {
                    string Id = gvList.DataKeys[i].Value.ToString();

                    if (SelectIds == "")
                    {
                        SelectIds += Id;
                    }
                    else
                    {
                        SelectIds = SelectIds + "," + Id;
                    }
                }
            }
            return SelectIds;
        }

        #region SaveData
        /// <summary>
        /// 保存数据
        /// </summary>
        private void SaveData()
        {
            try
            {
                GuestRequest guestRequestCtl = new GuestRequest();
                guestRequestCtl.ConnectString = SiteConfig.ConnectString;
                Guid? _GuestRequestID;

                // Guid.Empty means a new record, so the insert path runs; any other ID updates
                // that record.
                if (GuestRequestID == Guid.Empty)
                {
                    _GuestRequestID = default(Guid);

                    // byte.Parse and new Guid throw if no type or catalog is selected; the catch
                    // below turns that into an alert.
                    if (guestRequestCtl.Add(ref _GuestRequestID, UserState.DepartmentID, txtModeValue.Text, byte.Parse(rblType.SelectedValue), txtDescription1.Text, txtDescription2.Text, UserState.LanguageID,new Guid(ddlCatalog.SelectedValue)))
                    {
                        // The new ID is kept only when Add succeeds; a false return still falls
                        // through to the list view without a message.
                        GuestRequestID = _GuestRequestID.Value;
                    }
                }
                else
                {
                    guestRequestCtl.Update(txtModeValue.Text, GuestRequestID, byte.Parse(rblType.SelectedValue), txtDescription1.Text, UserState.DepartmentID, txtDescription1.Text, txtDescription2.Text, UserState.LanguageID, new Guid(ddlCatalog.SelectedValue));
                }

                // After saving, the page returns to the list, which rebinds the grid so the change
                // shows.
                ControlUI(EnumPageMode.List);
            }
            catch (Exception exp)
            {
                Alert("增加改码信息失败：" + exp.Message);
            }
        }
        #endregion

        #region iPagerBar
        /// <summary>
        /// 分页 PageSize
        /// </summary>
        public int PageSize
        {
            set
            {
                // Page size is kept by the pager control itself rather than in ViewState.
                xPager.PageSize = value;
            }
            get
            {
                return xPager.PageSize;
            }
        }

        #endregion

        #region 批量删除
        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ibtnDelete_Click(object sender, ImageClickEventArgs e)
        {
            DeleteDataBatch();
        }
        #endregion

        #region 转到增加页面
        /// <summary>
        /// 转到增加页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ibtnAdd_Click(object sender, ImageClickEventArgs e)
        {
            ControlUI(EnumPageMode.Add);
        }
        #endregion

        #region 保存
        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lbtnSave_Click(object sender, EventArgs e)
        {
            SaveData();
        }
        #endregion

        #region 取消编辑，返回列表
        /// <summary>
        /// 取消编辑，返回列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lbtnCancel_Click(object sender, EventArgs e)
        {
            ControlUI(EnumPageMode.List);
        }
        #endregion

        #region 编辑，删除
        /// <summary>
        /// 编辑，删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void gvList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // The command name is lowercased first, so "Edi" or "DEL" from the grid markup match
            // the same cases.
            switch (e.CommandName.ToLower())
            {
                case "edi":
                    ///清空数据
                    ClearForm();

                    /// 设置改码ID
                    GuestRequestID = new Guid(e.CommandArgument.ToString());

                    ///切换到编辑页面
                    ControlUI(EnumPageMode.Edit);

                    break;
                case "del":

                    /// 设置改码ID
                    GuestRequestID = new Guid(e.CommandArgument.ToString());

                    /// 删除数据
                    DeleteData();

                    ///切换到列表页面
                    ControlUI(EnumPageMode.List);

                    break;
            }
        }
        #endregion

        #region 分页处理

        /// <summary>
        /// 分页处理
        /// </summary>
        /// <param name="src"></param>
        /// <param name="e"></param>
        protected void xPager_PageChanging(object src, Wuqi.Webdiyer.PageChangingEventArgs e)
        {
            // The new index is stored before rebinding, because ListData reads CurrentPageIndex
            // from the pager.
            xPager.CurrentPageIndex = e.NewPageIndex;
            /// 重新绑定数据
            ListData();
        }

        #endregion

        #region 改变每页行数
        /// <summary>
        /// 改变每页行数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ddlPageSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // int.Parse throws if a drop-down value is not a whole number; the current page index
            // is kept as it is.
            PageSize = int.Parse(ddlPageSize.SelectedValue.ToString());
            ListData();
        }
        #endregion

        #region 选择语言
        /// <summary>
        /// 改变语言
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void rbChinese_CheckedChanged(object sender, EventArgs e)
        {
            // Either language button just rebinds the list in list mode; the query reads the
            // language from UserState.
            ControlUI(EnumPageMode.List);
        }

        /// <summary>
        /// 改变语言
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void rbEnglish_CheckedChanged(object sender, EventArgs e)
        {
            ControlUI(EnumPageMode.List);
        }
        #endregion

        #region 查询操作
        /// <summary>
        /// 搜索查询Key
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ibtnSearch_Click(object sender, ImageClickEventArgs e)
        {
            // A new search restarts at pager index 1 before querying with the new keywords.
            xPager.CurrentPageIndex = 1;
            ListData();
        }
        #endregion

        #region 排序
        /// <summary>
        /// 用来控制排序方法，只有点击列名称的时候才被执行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void gvList_Sorting(object sender, GridViewSortEventArgs e)
        {
            //点击列名称获得单元格配置的排序字段
            //点击列名称获得要进行排序的字段名称
            Sort(e.SortDirection.ToString(), e.SortExpression.ToString());
        }
        #endregion

        #region GridView升降序换向箭头显示

        /// <summary>
        /// 对列名称的上升或者下降的显示展现
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void gvList_RowCreated(object sender, GridViewRowEventArgs e)
        {
            int i = 0;
            System.Web.UI.WebControls.LinkButton L;
            System.Web.UI.WebControls.Image img;
            // Only the header row gets arrows; data and pager rows pass through untouched.
            if (e.Row.RowType == DataControlRowType.Header)
            {
                foreach (TableCell theCell in e.Row.Cells)
                {
                    // The first header cell is skipped; counting starts at 0, so only cells from
                    // index 1 on are looked at.
                    if (i > 0)
                    {
                        //然后判断该单元格是否有控件，如果有则对控件进行编辑,如果没有则不需要处理
                        if (theCell.HasControls() == true)
                        {
                            //获得当前单元格控件的方法，获得当前单元格的LinkButton
                            L = (LinkButton)theCell.Controls[0];
                            if (L != null)
                            {
                                img = new System.Web.UI.WebControls.Image();
                                try
                                {
                                    //如果排序方法是asc则显示升序的小图标，否则显示降序的小图标
                                    if (SortDirection == "asc")
                                    {
                                        img.ImageUrl = "./images/ArrowUp.gif";
                                    }
                                    else
                                    {
                                        img.ImageUrl = "./images/ArrowDown.gif";
                                    }

                                    //判断当前单元格的键值如果与用户点击的键值相同则对应的显示上升或者下降样式
                                    if (SortExpression == L.CommandArgument)
                                    {
                                        //在列名后加入空格和排序图标
                                        theCell.Controls.Add(new LiteralControl(" "));
                                        theCell.Controls.Add(img);
                                    }
                                }
                                finally
                                {
                                    if (img != null) ((IDisposable)img).Dispose();
                                }
                            }
                        }
                    }
                    i++;
                }
            }
        }
        #endregion

        #region 排序处理

        /// <summary>
        /// 执行排序方法
        /// </summary>
        public void Sort(string direction, string expression)
        {
            // The GridView's enum text "Ascending" maps to "asc" and anything else to "desc".
            string sortDir = direction == "Ascending" ? "asc" : "desc";


            // If the requested direction equals the stored one, the stored one is flipped: stored
            // "asc" and "Ascending" give "desc", then stored "desc" and "Ascending" give "asc", so
            // repeated Ascending clicks alternate.
            if (SortDirection == sortDir)
            {
                SortDirection = SortDirection == "asc" ? "desc" : "asc";
            }
            else
            {
                SortDirection = sortDir;
            }

            SortExpression = expression;

            // The grid is rebound at once with the new field and direction; the pager index is not
            // reset.
            ListData();
        }
        #endregion


    }
}
