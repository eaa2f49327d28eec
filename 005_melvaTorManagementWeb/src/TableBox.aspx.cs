/*
 * Runs an admin page that lists, searches, sorts, pages, adds, edits and deletes TableBox records
 * for the current user's department, with an optional area filter. On first load it saves the page
 * URL, works out delete, add and edit rights from privilege bit codes, fills the two area
 * dropdowns and shows the list view. ControlUI then switches between the list, add and edit
 * panels. The selected record ID, the area filter, the sort field and direction, and the
 * permission flags are kept in ViewState so they survive postbacks. ListData, LoadData, SaveData
 * and the delete methods read them from there. Saving inserts a record when TableBoxID is empty
 * and updates it otherwise, then returns to the list.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using CmsManageFramework;
using telveDor;

namespace melvaTorManagementWeb
{
    public partial class TableBoxs : PageBase
    {
        #region 属性，ID跟踪
        /// <summary>
        /// TableBoxID自动编号ID,通过ViewState值跳转
        /// </summary>
        private Guid TableBoxID
        {
            // Guid.Empty means no record is selected, and SaveData treats that as an insert. The
            // value is stored as a Guid and read back by parsing its string form.
            get
            {
                if (this.ViewState["TableBoxID"] != null)
                {
                    return new Guid(this.ViewState["TableBoxID"].ToString());
                }
                else
                {
                    return Guid.Empty;
                }
            }
            // Set by gvList_RowCommand before an edit or delete, and again by LoadData. ClearForm
            // resets it to Guid.Empty.
            set { this.ViewState["TableBoxID"] = value; }
        }
        /// <summary>
        /// 区域ID
        /// </summary>
        private Guid AreaID
        {
             // Passed to TableBox.Query as the area filter. The first drAreaList item also carries
             // Guid.Empty, so the unset state and that choice pass the same value.
             get
            {
                if (this.ViewState["AreaID"] != null)
                {
                    return new Guid(this.ViewState["AreaID"].ToString());
                }
                else
                {
                    return Guid.Empty;
                }
            }
            // Written from drAreaList when its selection changes and when search is clicked.
            set { this.ViewState["AreaID"] = value; }
        }

        /// <summary>
        /// 删除权限
        /// </summary>
        public bool IsCanDelete
        {
            get
            {
                // Convert.ToBoolean returns false for a null ViewState entry, so the page reports
                // no delete right until ModuleItemRightControl has stored one.
                return Convert.ToBoolean(this.ViewState["IsCanDelete"]);
            }
        }

        /// <summary>
        /// 编辑权限
        /// </summary>
        public bool IsCanEdit
        {
            get
            {
                // Follows the same null-to-false rule as IsCanDelete, and is set only by
                // ModuleItemRightControl.
                return Convert.ToBoolean(this.ViewState["IsCanEdit"]);
            }
        }
        #endregion

        #region 页面初始化，加载
        /// <summary>
        /// 页面初始化加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // First-load setup runs only on the initial request. On postbacks, ViewState and the
            // event handlers drive the page instead.
            if (!IsPostBack)
            {
                PageState.SetPageState(Request.Url.ToString());//进入当前页面，保存当前页面的URL
                ModuleItemRightControl();//页面权限控制
                GetLanguageId();//读取当前语言代码          
                // If the department has no area list at all, BindArea writes a redirect script
                // into the response, but the list view below is still prepared.
                BindArea();
                ControlUI(EnumPageMode.List);
            }
        }
        #endregion

        #region 页面权限控制
        /// <summary>
        /// 页面权限控制
        /// </summary>
        private void ModuleItemRightControl()
        {
            try
            {
                // Both flags start false, so a right not matched in the loop stays denied. If an
                // exception is caught below, both stay false as well.
                this.ViewState["IsCanDelete"] = false;
                this.ViewState["IsCanEdit"] = false;

                Privilege objPrivilege = new Privilege();
                objPrivilege.ConnectString = SiteConfig.ConnectString;

                ModuleItem objModuleItem = new ModuleItem();
                objModuleItem.ConnectString = SiteConfig.ConnectString;
                objModuleItem.LoadByAdminForEffactCode(UserState.AdminID, new Guid(PageState.CurrentModuleItemId));//指定管理员ID，模块项ID，查找所具有权限Code

                List<Privilege> listPrivilege = objPrivilege.ListByModuleItem(new Guid(PageState.CurrentModuleItemId));//查找本页所有权限

                // Each privilege Code is ANDed with the admin's EffectiveCode. A result of exactly
                // 2 grants delete, 4 grants add and enables Save, and 8 grants edit. For example,
                // Code 8 with EffectiveCode 14 gives 8 and sets IsCanEdit, while Code 8 with
                // EffectiveCode 6 gives 0 and grants nothing.
                foreach (Privilege q in listPrivilege)
                {
                    if ((q.Code & objModuleItem.EffectiveCode) == 2)
                    {
                        this.ViewState["IsCanDelete"] = true;
                        // Delete and edit rights are also stored in ViewState. The add right is
                        // reflected only in the Enabled state of the buttons.
                        this.ibtnDelete.Enabled = true;
                    }
                    if ((q.Code & objModuleItem.EffectiveCode) == 4)
                    {
                         this.ibtnAdd.Enabled = true;
                         this.lbtnSave.Enabled = true;
                    }
                    if ((q.Code & objModuleItem.EffectiveCode) == 8)
                    {
                        this.lbtnSave.Enabled = true;
                        this.ViewState["IsCanEdit"] = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors here, such as a CurrentModuleItemId that is not a valid Guid string, are
                // shown as an alert rather than ending the request.
                Alert(ex.Message);
            }
        }
        #endregion

        #region 清除表单数据
        /// <summary>
        /// 清除表单数据
        /// </summary>
        private void ClearForm()
        {
            // KeyID is reset together with TableBoxID, so the next save is treated as an insert.
            // The position, shape and area selections are left unchanged.
            KeyID = 0;
            TableBoxID = Guid.Empty;
            txtCode.Text = "";
            txtName.Text = "";
            txtSeatNum.Text = "";

        }
        #endregion

        #region 界面UI控制
        /// <summary>
        /// 界面UI控制
        /// </summary>
        /// <param name="pageMode"></param>
        private void  ControlUI(EnumPageMode pageMode)
        {
            // Each mode sets the same visibility switches. List reloads the grid first, Edit loads
            // the record into the form first, and Add clears the form after hiding the list.
            switch (pageMode)
            {
                case EnumPageMode.List:
                    //列表数据
                    ListData();
                    this.ListPanel.Visible = true;
                    this.EditPanel.Visible = false;
                    this.ibtnAdd.Visible = true;
                    this.ibtnDelete.Visible = true;
                    this.SearchBarStatus.Visible = true;
                    break;
                case EnumPageMode.Add:
                    ListPanel.Visible = false;
                    EditPanel.Visible = true;
                    this.ibtnAdd.Visible = false;
                    this.ibtnDelete.Visible = false;
                    this.SearchBarStatus.Visible = false;
                    // Clearing here empties TableBoxID so that SaveData will insert rather than
                    // update.
                    ClearForm();
                    break;
                case EnumPageMode.Edit:
                    //修改数据
                    LoadData();
                    this.ListPanel.Visible = false;
                    this.EditPanel.Visible = true;
                    this.ibtnAdd.Visible = false;
                    this.ibtnDelete.Visible = false;
                    this.SearchBarStatus.Visible = false;
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region 删除数据

        /// <summary>
        /// 删除餐座信息数据
        /// </summary>
        private void DeleteData()
        {
            // This server-side check silently refuses the delete when the delete right is missing,
            // even though the row command still arrived.
            if (!IsCanDelete) return;
            TableBox ObjTableBox = new TableBox();
	        ObjTableBox.ConnectString = SiteConfig.ConnectString;

            // gvList_RowCommand switches back to the list after this call in both outcomes.
            if (ObjTableBox.Delete(TableBoxID))
            {
                ControlUI(EnumPageMode.List);//返回列表
            }
            else
            {
                Alert("删除餐座信息失败！");
            }
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        private void DeleteDataBatch()
        {
            if (!IsCanDelete) return;
            TableBox ObjTableBox = new TableBox();
            ObjTableBox.ConnectString = SiteConfig.ConnectString;

            // GetSelectIds walks the grid once for this emptiness test and again for the call
            // below. Each walk yields a comma-separated key string, such as "a,b,c" for three
            // checked rows.
            if (GetSelectIds() != "")
            {
                if (ObjTableBox.DeleteBatch(GetSelectIds()))
                {
                    ControlUI(EnumPageMode.List);
                }
                else
                {
                    Alert("批量删除餐座信息失败！");
                }
            }
            else
            {
                Alert("请选中要删除的项！");
            }
        }
        #endregion

        #region 加载列表数据
        /// <summary>
        /// 加载列表数据
        /// </summary>
        private void ListData()
        {
            TableBox tableBox = new TableBox();
            tableBox.ConnectString = SiteConfig.ConnectString;
            // Query fills count through ref. It is copied to the pager only when a list comes
            // back, so a null result leaves the previous record count in place.
            int? count=0;
            // The query is scoped to the user's department. It takes the trimmed keyword, the
            // stored sort field and direction, the page size, the pager's current index (reset to
            // 1 on search) and the stored area filter.
            List<TableBox> list = tableBox.Query(new Guid?(UserState.DepartmentID)
                ,txtKeywords.Text.Trim(), SortExpression,
                 SortDirection, PageSize, xPager.CurrentPageIndex, ref count, AreaID);

            if (list != null)
                xPager.RecordCount = (int)count;

            gvList.DataSource = list;
            gvList.DataBind();
        }
        #endregion

        #region 加载修改数据
        /// <summary>
        /// 加载修改数据
        /// </summary>
        private void LoadData()
        {
            TableBox objTableBox = new TableBox();
            objTableBox.ConnectString = SiteConfig.ConnectString;
            try
            {
                // The form fields are filled only when Load finds the record. Otherwise the form
                // keeps whatever ClearForm left.
                if (objTableBox.Load(TableBoxID))
                {
                    txtCode.Text = objTableBox.Code;
                    txtName.Text = objTableBox.Name;
                    txtSeatNum.Text = objTableBox.SeatNum.ToString();
                    // All five radio buttons are unchecked first, so only the buttons that match
                    // the stored record end up checked.
                    rptHall.Checked = rbtBox.Checked = rptCircle.Checked = rptSquare.Checked = rptIrregular.Checked = false;
                    // Any Position other than 大厅餐位 checks the box button, so an unexpected stored
                    // value shows as 包厢餐位.
                    if (objTableBox.Position == (int)Position.大厅餐位)
                    {
                        rptHall.Checked = true;
                    }else 
                    {
                        rbtBox.Checked = true;
                    }
                    // Each Shape value is tested on its own. A stored value other than 1, 2 or 4
                    // leaves every shape button unchecked, and SaveData would then write 圆桌.
                    if (objTableBox.Shape == (int)Shape.圆桌)
                    {
                        rptCircle.Checked = true;
                    }
                    if (objTableBox.Shape == (int)Shape.方桌)
                    {
                        rptSquare.Checked = true;
                    }
                    if (objTableBox.Shape == (int)Shape.不规则)
                    {
                        rptIrregular.Checked = true;
                    }
                    // FindByValue returns null when the area is not in the list, and IndexOf(null)
                    // then gives -1, which clears the selection.
                    ddlArea.SelectedIndex = ddlArea.Items.IndexOf(ddlArea.Items.FindByValue(objTableBox.AreaId.ToString()));
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only logged, so the edit panel still opens with whatever the form
                // holds.
                Logs.WriteLog(ex.ToString());
            }
            // TableBoxID is copied back from the object after the try block. If Load did not
            // succeed, it takes whatever TableBoxId the unloaded object holds.
            TableBoxID = objTableBox.TableBoxId;
        }
        #endregion

        #region 获取区域名称
        /// <summary>
        /// 获取区域名称
        /// </summary>
        /// <param name="areaId"></param>
        /// <returns></returns>
        public string GetAreaName(string areaId)
        {
            // An empty or malformed areaId makes new Guid throw, and the exception message is then
            // returned in place of an area name.
            try
            {
                Area objArea = new Area();
                objArea.ConnectString = SiteConfig.ConnectString;

                if (objArea.Load(new Guid(areaId)))
                {
                    return objArea.AreaName;
                }
                else
                {
                    // An ID that does not load yields an empty name.
                    return "";
                }
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }
        #endregion

        #region 获取选中项ID值
        /// <summary>
        /// 获取选中项ID值
        /// </summary>
        /// <returns></returns>
        public string GetSelectIds()
        {
            string strSelectIds = "";
            // Row i and DataKeys[i] are read with the same index, so this relies on the grid
            // keeping one data key per row in row order.
            for (int i = 0; i < gvList.Rows.Count; i++)
            {
                // The checkbox is looked up by its ID, chkSelect, in the first cell of each row.
                CheckBox chkSelect = (CheckBox)gvList.Rows[i].Cells[0].FindControl("chkSelect");
                if (chkSelect.Checked)
                {
                    string strId = gvList.DataKeys[i].Value.ToString();
                    if (strSelectIds == "")
                    {
                        strSelectIds += strId;
                    }
                    else
                    {
                        // Each later key is appended after a comma. For example, checked rows with
                        // keys A and B give "A,B", with no leading or trailing comma.
                        strSelectIds = string.Format("{0},{1}", strSelectIds, strId);
                    }
                }
            }
            return strSelectIds;
        }
        #endregion

        #region  保存数据
        /// <summary>
        /// 保存数据
        /// </summary>
        private void SaveData()
        {
            TableBox objTableBox = new TableBox();
            objTableBox.ConnectString = SiteConfig.ConnectString;
            byte position;
            byte shape;
            // Position falls back to 包厢餐位 whenever the hall button is not checked.
            if (rptHall.Checked)
            {
                position = (int)Position.大厅餐位;
            }
            else {
                position = (int)Position.包厢餐位;
            }
            // Shape takes the first checked button in the order round, square, irregular. It
            // defaults to 圆桌 when none is checked.
            if (rptCircle.Checked)
            {
                shape = (int)Shape.圆桌;
            }else if(rptSquare.Checked)
            {
                shape = (int)Shape.方桌;
            }else if(rptIrregular.Checked)
            {
                shape = (int)Shape.不规则;
            }
            else {
                shape = (int)Shape.圆桌;
            }

            if (TableBoxID == Guid.Empty)//如果自动编号ID为空则新增
            {
                // The ID is passed by ref so that Add can hand back the new key. The value is not
                // read afterwards.
                Guid? newTableBoxID = new Guid?(Guid.Empty);
                // byte.Parse throws on an empty, non-numeric or over-255 seat count, and new Guid
                // throws if ddlArea has no selected value. Neither exception is caught in this
                // method.
                if (objTableBox.Add(ref newTableBoxID, txtName.Text, txtCode.Text,
                    position, shape,
                    byte.Parse(txtSeatNum.Text), UserState.DepartmentID, new Guid(ddlArea.SelectedValue)))
                {
                    ControlUI(EnumPageMode.List);//返回列表
                }
                else
                {
                    Alert("添加餐座失败！");
                }
            }
            else//否则则修改
            {

                // Update uses the TableBoxID kept in ViewState since Edit mode was entered. The
                // seat count and area are parsed the same way as on the add path.
                if (objTableBox.Update(TableBoxID, txtName.Text, txtCode.Text, position, shape,
                    byte.Parse(txtSeatNum.Text), UserState.DepartmentID, new Guid(ddlArea.SelectedValue)))
                {
                    ControlUI(EnumPageMode.List);//返回列表
                }
                else
                {
                    Alert("餐座修改失败！");
                }
            }
        }
        #endregion

        #region 绑定区域
        /// <summary>
        /// 绑定区域
        /// </summary>
        private void BindArea()
        {
            try
            {
                Area objArea = new Area();
                objArea.ConnectString = SiteConfig.ConnectString;
                // Both dropdowns get the same department-scoped list. drAreaList feeds the grid
                // filter, and ddlArea sets a record's area in the form.
                List<Area> listArea = objArea.List(UserState.DepartmentID);
                // Only a null list triggers the alert-and-redirect script. An empty list is bound
                // normally.
                if (listArea != null)
                {
                    ddlArea.DataValueField = "AreaId";
                    ddlArea.DataTextField = "AreaName";
                    ddlArea.DataSource = listArea;
                    ddlArea.DataBind();

                    drAreaList.DataValueField = "AreaId";
                    drAreaList.DataTextField = "AreaName";
                    drAreaList.DataSource = listArea;
                    drAreaList.DataBind();
                    // The inserted first item has the value Guid.Empty, the same value AreaID
                    // returns when nothing is stored.
                    drAreaList.Items.Insert(0, new ListItem("全部区域", Guid.Empty.ToString()));
                }
                else
                {
                    //如果还没有添加区域,那么提示先去添加区域
                    this.Response.Write("<script>alert('请先添加区域');location.href='Area.aspx'</script>");
                }

            }
            catch (Exception ex)
            {
                Alert(ex.Message);
            }
        }
        #endregion

        #region 控件事件

        #region 删除按钮事件
        /// <summary>
        /// 删除按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ibtnDelete_Click(object sender, ImageClickEventArgs e)
        {
            DeleteDataBatch();
        }
        #endregion

        #region 添加按钮事件
        /// <summary>
        /// 添加按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ibtnAdd_Click(object sender, ImageClickEventArgs e)
        {
            // Add mode clears the form and TableBoxID before the edit panel is shown.
            ControlUI(EnumPageMode.Add);
        }
        #endregion

        #region 保存按钮事件
        /// <summary>
        /// 保存按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lbtnSave_Click(object sender, EventArgs e)
        {
            // Save reaches SaveData whenever the button is enabled. The add and edit rights only
            // decide that Enabled state.
            SaveData();
        }
        #endregion

        #region 取消按钮事件
        /// <summary>
        /// 取消按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lbtnCancel_Click(object sender, EventArgs e)
        {
            ControlUI(EnumPageMode.List);
        }
        #endregion

        #region 编辑、删除按钮事件
        /// <summary>
        /// 编辑、删除按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void gvList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // Command names are compared in lower case, so "Edi" and "EDI" also match.
            // CommandArgument must hold the row's Guid string, or new Guid throws.
            switch (e.CommandName.ToLower())
            {
                case "edi":
                    // The form is cleared before the ID is set, because ClearForm also resets
                    // TableBoxID.
                    ClearForm();
                    TableBoxID = new Guid(e.CommandArgument.ToString());
                    ControlUI(EnumPageMode.Edit);
                    break;
                case "del":
                    TableBoxID = new Guid(e.CommandArgument.ToString());
                    DeleteData();
                    // The list is shown here even when the delete was refused or failed.
                    ControlUI(EnumPageMode.List);
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region AspNetPager
        #region  数据列表分页数字导航
        protected void xPager_PageChanging(Object src, Wuqi.Webdiyer.PageChangingEventArgs e)
        {
            // The new index has to be set before ListData, because the query reads
            // CurrentPageIndex.
            xPager.CurrentPageIndex = e.NewPageIndex;
            ListData();
        }
        #endregion
        #endregion

        #region 数据显示每页记录数下拉菜单重载
        protected void ddlPageSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // PageSize writes straight through to the pager, so ListData uses the new size. The
            // current page index is left as it is.
            PageSize =
                Int32.Parse(ddlPageSize.SelectedValue.ToString());//改变分页控件对象的页面当前记录最大数量
            ListData();
        }
        #endregion

        #region　简体中文
        /// <summary>
        /// 简体中文
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void rbChinese_CheckedChanged(object sender, EventArgs e)
        {
            // Switching language here only rebuilds the list view and changes no stored state.
            ControlUI(EnumPageMode.List);
        }
        #endregion

        #region 繁体中文
        /// <summary>
        /// 繁体中文
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void rbEnglish_CheckedChanged(object sender, EventArgs e)
        {
            // Like the Chinese toggle, this only re-lists the data.
            ControlUI(EnumPageMode.List);
        }
        #endregion

        #region 查询按钮事件
        /// <summary>
        /// 查询按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ibtnSearch_Click(object sender, ImageClickEventArgs e)
        {
            // Searching restarts at page 1 and stores the area filter before listing. Later paging
            // and sorting then keep that area, while the keyword is re-read from the text box on
            // each listing.
            this.xPager.CurrentPageIndex = 1;
            AreaID = new Guid(drAreaList.SelectedValue);
            ControlUI(EnumPageMode.List);
        }
        #endregion

        #region GridView的Sorting事件
        /// <summary>
        /// GridView的Sorting事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void gvList_Sorting(object sender, GridViewSortEventArgs e)
        {
            // The GridView direction is passed as its enum name, "Ascending" or "Descending". Sort
            // maps that name to asc or desc.
            Sort(e.SortDirection.ToString(), e.SortExpression.ToString());
        }
        #endregion

        #region GridView的RowCreated事件

        protected void gvList_RowCreated(object sender, GridViewRowEventArgs e)
        {
            int i = 0;
            // Only the header row is decorated, and its first cell is skipped by the i > 0 test.
            if (e.Row.RowType == DataControlRowType.Header)
            {
                //遍历GridView的行的单元格
                foreach (TableCell tc in e.Row.Cells)
                {
                    if (i > 0 && tc.HasControls())//判断单元格是否包含控件
                    {
                        //将单元格中的Link Button找出来
                        LinkButton lnkbtnSort = (LinkButton)tc.Controls[0];
                        // The first control in each later header cell is taken as that column's
                        // sort LinkButton.
                        if (lnkbtnSort != null)
                        {
                            Image objImage = new Image();
                            try
                            {
                                // The arrow image follows the stored direction. It is added only
                                // to the column whose CommandArgument equals the stored
                                // SortExpression.
                                if (this.SortDirection == "asc")
                                {
                                    objImage.ImageUrl = "./images/ArrowUp.gif";
                                }
                                else
                                {
                                    objImage.ImageUrl = "./images/ArrowDown.gif";
                                }
                                if (this.SortExpression == lnkbtnSort.CommandArgument)
                                {
                                    tc.Controls.Add(new LiteralControl(" "));
                                    tc.Controls.Add(objImage);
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
                    i += 1;
                }

            }
        }
        #endregion

        #endregion

        #region 排序控制
        #region ViewState
        /// <summary>
        /// 排序表达式
        /// </summary>
        public string SortExpression
        {
            // An empty string means no sort field has been chosen yet.
            get
            {
                if (this.ViewState["SortExpression"] != null)
                {
                    return this.ViewState["SortExpression"].ToString();
                }
                else
                {
                    return "";
                }
            }
            set
            {
                this.ViewState["SortExpression"] = value;
            }
        }
        /// <summary>
        /// 排序方向
        /// </summary>
        public string SortDirection
        {
            get
            {
                if (this.ViewState["SortDirection"] != null)
                {
                    return this.ViewState["SortDirection"].ToString();
                }
                else
                {
                    // The direction defaults to asc when nothing has been stored.
                    return "asc";
                }
            }
            set
            {
                this.ViewState["SortDirection"] = value;
            }
        }
        #endregion

        #region 排序控制
        public void Sort(string direction, string expression)
        {
            string sortDirection;

            // Any value other than "Ascending" is treated as desc.
            if (direction == "Ascending")
            {
                sortDirection = "asc";
            }
            else
            {
                sortDirection = "desc";
            }

            //判断排序方向
            if (this.SortDirection == sortDirection)
            {
                // When the requested direction equals the stored one, the stored direction is
                // flipped instead. For example, stored asc with Ascending requested becomes desc,
                // stored desc with Ascending requested becomes asc, and stored asc with Descending
                // requested becomes desc.
                if (this.SortDirection == "asc")
                {
                    this.SortDirection = "desc";
                }
                else
                {
                    this.SortDirection = "asc";
                }
            }
            else
            {
                this.SortDirection = sortDirection;
            }

            //设置排序表达式
            this.SortExpression = expression;

            // The field is stored before ListData runs, so the query and the header arrow drawn
            // during binding both see the new sort.
            ListData();
        }
        #endregion
        #endregion

        #region 扩展属性
        /// <summary>
        /// 分页控价通过扩展每页记录数
        /// </summary>
        public int PageSize
        {
            get
            {
                // No separate ViewState entry is kept. The pager control is the only place the
                // page size lives.
                return xPager.PageSize;
            }
            set
            {
                xPager.PageSize = value;
            }
        }
        #endregion

        #region 区域改变事件
        protected void drAreaList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the filter is stored here. The grid is not reloaded until search, paging or
            // sorting calls ListData.
            AreaID = new Guid(drAreaList.SelectedValue);
        }
        #endregion

        #region 枚举
        /// <summary>
        /// 餐座位置
        /// </summary>
        public enum Position
        {
            /// <summary>
            /// SaveData writes these values as a byte, and LoadData compares the loaded Position
            /// against them.
            /// </summary>
            大厅餐位 = 1, 包厢餐位 = 2
        }

        /// <summary>
        /// 桌子形状
        /// </summary>
        public enum Shape
        {
            /// <summary>
            /// The shape values are single bits (1, 2 and 4), but each record holds exactly one of
            /// them. SaveData never combines them.
            /// </summary>
            圆桌 = 0x1, 方桌 = 0x2, 不规则 = 0x4
        }
        #endregion
    }
}
