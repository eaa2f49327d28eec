/*
 * Lists cigarettes for the current department in a paged, sortable grid, and lets the user add
 * products to or remove them from the department's local list and edit their department price,
 * sale status, recommendation and order number. Sort column, sort direction, product type filter
 * and current product id live in ViewState, so they survive postbacks. The first request binds the
 * type dropdown and calls ControlUI(List), whose ListData runs the paged query. Grid commands and
 * buttons set ProductID or read checked rows through GetSelectIds, call the DepartmentProduct or
 * Cigarette data objects, then return to the list so it is reloaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using E0571.Framework.IO;
using telveDor;

namespace melvaTorManagementWeb
{
    /// <summary>
    /// 公用香烟类
    /// </summary>
    public partial class PublicCigarette : PageBase
    {
        /// <summary>
        ///  设置排序字段和排序方向
        /// </summary>
        public string SortExpression
        {
            // Empty until Sort stores a column; the value is passed to the list query and compared
            // with header CommandArguments in gvList_RowCreated.
            get
            {
                if (this.ViewState["SortExpression"] != null)
                    return this.ViewState["SortExpression"].ToString();
                else
                    return string.Empty;
            }
            set
            {
                this.ViewState["SortExpression"] = value;
            }
        }
        public string SortDirection
        {
            // Holds "asc" or "desc", and reads as "asc" until Sort stores a value.
            get
            {
                if (this.ViewState["SortDirection"] != null)
                    return this.ViewState["SortDirection"].ToString();
                else
                    return "asc";
            }
            set
            {
                this.ViewState["SortDirection"] = value;
            }
        }
        public void Sort(string direction, string expression)
        {
            // The grid reports "Ascending" or "Descending". If that maps to the stored direction,
            // the stored one is flipped. Example: stored "asc" with "Ascending" gives "desc",
            // while stored "asc" with "Descending" also gives "desc".
            string newDirection = direction == "Ascending" ? "asc" : "desc";
            if (SortDirection == newDirection)
            {
                SortDirection = SortDirection == "asc" ? "desc" : "asc";
            }
            else
            {
                SortDirection = newDirection;
            }
            SortExpression = expression;

            // The grid is requeried at once with the new sort rather than being sorted in memory.
            ListData();
        }

        //ProductTypeID用于确定当前类型
        private Guid ProductTypeID
        {
            get
            {
                // Guid.Empty is also the value of the placeholder item that BindProductType puts
                // first in drProductType.
                if (this.ViewState["ProductTypeID"] != null)
                {
                    return new Guid(this.ViewState["ProductTypeID"].ToString());
                }
                else
                {
                    return Guid.Empty;
                }
            }
            set
            {
                this.ViewState["ProductTypeID"] = value;
            }
        }
        //ProductID用于当前的香烟
        private Guid ProductID
        {
            get
            {
                // Set to Guid.Empty by ClearForm and to the row's Guid by the grid commands; the
                // edit, save and add/remove paths read it.
                return new Guid(this.ViewState["ProductID"].ToString());
            }
            set
            {
                this.ViewState["ProductID"] = value;
            }
        }
        //缩略图标志
        public bool MakeThumbnail()
        {
            // True only when the query string has thumb equal to "1"; a missing key or any other
            // value gives false.
            if (Request.QueryString["thumb"] == null)
            {
                return false;
            }
            else
            {
                if (Request.QueryString["thumb"].ToString() == "1")
                {
                    return true;
                }
            }
            return false;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                PageState.SetPageState(Request.Url.ToString());
                // Runs before ControlUI(List), whose ListData and GetProductName read LanguageID.
                this.GetLanguageId();
                this.BindProductType();
                this.ControlUI(EnumPageMode.List);
            }
        }
        //业务逻辑 begin...............................................................
        #region 

        private void ClearForm()
        {
            // Clearing ProductID to Guid.Empty makes SaveData do nothing until a row's edit
            // command sets a real id.
            KeyID = 0;
            this.ProductID = Guid.Empty;
            this.txtKeywords.Text = "";

            ddlOrderNo.Items.Clear();
            // The order dropdown is rebuilt with the items "1" up to the configured maximum. With
            // a maximum of 5 it holds "1".."5" and "1" is selected. A missing or non-numeric
            // setting makes int.Parse throw.
            for (int i = 1; i <= int.Parse(SiteConfig.AppSetting("排序最大值")); i++)
            {
                ddlOrderNo.Items.Add(i.ToString());
            }
            ddlOrderNo.SelectedIndex = 0;
        }
        /// <summary>
        ///  用于界面状态控制
        /// </summary>
        /// <param name="pageMode"></param>
        private void ControlUI(EnumPageMode pageMode)
        {
            switch (pageMode)
            {
                // List mode requeries before showing the list panel, so every return to the list
                // shows current data.
                case EnumPageMode.List:
                    ListData();
                    this.ListPanel.Visible = true;
                    this.EditPanel.Visible = false;
                    this.ibtnAdd.Visible = true;
                    this.ibtnDelete.Visible = true;
                    SearchBarStatus.Visible = true;
                    break;
                case EnumPageMode.Add:
                    this.ListPanel.Visible = false;
                    this.EditPanel.Visible = true;
                    this.ibtnAdd.Visible = false;
                    this.ibtnDelete.Visible = false;
                    SearchBarStatus.Visible = false;


                    this.ClearForm();
                    break;
                case EnumPageMode.Edit:
                    // Data is loaded before the edit panel is shown; when the product is not found
                    // LoadData redirects back to the list page.
                    this.LoadData();

                    this.ListPanel.Visible = false;
                    this.EditPanel.Visible = true;
                    this.ibtnAdd.Visible = false;
                    this.ibtnDelete.Visible = false;
                    SearchBarStatus.Visible = false;
                    break;
            }
        }
        /// <summary>
        /// 绑定产品类型
        /// </summary>
        public void BindProductType()
        {
            try
            {
                ProductType has = new ProductType();
                has.ConnectString = SiteConfig.ConnectString;

                // Only types returned for the current department are offered.
                List<ProductType> list = has.List(UserState.DepartmentID);

                drProductType.DataTextField = "Name";
                drProductType.DataValueField = "ProductTypeId";
                drProductType.DataSource = list;
                drProductType.DataBind();

                ListItemCollection items = this.drProductType.Items;

                // The placeholder is inserted after DataBind, because binding rebuilds the items
                // and would drop anything inserted earlier.
                this.drProductType.Items.Insert(0, new ListItem("请选择", Guid.Empty.ToString()));//ProductTypeID
            }
            catch (Exception ex)
            {
                Alert(ex.Message);
            }
        }
        /// <summary>
        /// 删除单条记录
        /// </summary>
        private void DeleteData()
        {
            try
            {
                // A true result from CheckDelete blocks the delete with an alert. CheckDelete
                // turns its own exceptions into false, so a failed check does not block it.
                if (this.CheckDelete(UserState.DepartmentID, this.ProductID))
                {
                    Alert("请删除部门香烟！");
                    return;
                }

                Cigarette cigarette = new Cigarette();
                cigarette.ConnectString = SiteConfig.ConnectString;
                if (cigarette.Delete(this.ProductID))
                {
                    Alert("香烟已删除");
                    ControlUI(EnumPageMode.List);
                }
                else
                    Alert("删除失败");
            }
            catch (Exception ex)
            {
                Alert(ex.Message);
                ControlUI(EnumPageMode.List);
            }
        }

        public bool CheckDelete(Guid departmentId, Guid productId)
        {
            try
            {
                Cigarette has = new Cigarette();
                has.ConnectString = SiteConfig.ConnectString;

                if (has.CheckDelete(departmentId, productId))
                    return true;
                else
                    return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 删除多条记录
        /// </summary>
        private void DeleteDataBatch()
        {
            if (this.GetSelectIds() != "")
            {
                // Ids come from GetSelectIds as one comma-separated string of row keys.
                string[] id_array = this.GetSelectIds().Split(new char[] { ',' });
                int countItems = id_array.Count();

                try
                {
                    Cigarette provider;

                    for (int i = 0; i < id_array.Length; i++)
                    {
                        provider = new Cigarette();
                        provider.ConnectString = SiteConfig.ConnectString;

                        // Ids that CheckDelete reports are skipped silently. An exception, such as
                        // a malformed Guid, stops the loop and raises one alert, and deletions
                        // already made stay.
                        if (!this.CheckDelete(UserState.DepartmentID, new Guid(id_array[i])))
                        {
                            provider.Delete(new Guid(id_array[i]));
                        }
                    }
                }
                catch (Exception)
                {
                    Alert("删除图片信息异常！");
                }
            }
            else
            {
                Alert("请选中要删除的项！");
            }
        }

        private void ListData()
        {
            try
            {
                Cigarette cigarette = new Cigarette();
                cigarette.ConnectString = SiteConfig.ConnectString;

                // Passed by ref; after the call it holds the total matching record count, which
                // the pager uses to work out its page count.
                int? ds = 0;

                // The query is filtered by language, trimmed keyword, department and product type,
                // ordered by the stored sort, and limited to one page of PageSize rows at the
                // pager's current index.
                List<viewDepartmentCigarette> list = cigarette.QueryByDepartmentRole(this.LanguageID, this.txtKeywords.Text.Trim(), this.SortExpression, this.SortDirection, this.PageSize, this.xPager.CurrentPageIndex, ref ds, UserState.DepartmentID, this.ProductTypeID);

                xPager.RecordCount = ds.Value;
                this.gvList.DataSource = list;
                this.gvList.DataBind();
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 载入单条产品信息
        /// </summary>
        private void LoadData()
        {
            DepartmentProduct hb = new DepartmentProduct();
            hb.ConnectString = SiteConfig.ConnectString;

            try
            {
                //读取产品最新资料
                if (hb.Load(this.ProductID, UserState.DepartmentID))
                {
                    txtDepartmentPrice.Text = hb.DepartmentPrice.ToString();
                    // FindByValue gives null when no item matches, so IndexOf returns -1 and the
                    // selection is cleared instead of pointing at a wrong item.
                    rbtSaleStatus.SelectedIndex = rbtSaleStatus.Items.IndexOf(rbtSaleStatus.Items.FindByValue(hb.SaleStatus.ToString()));
                    // The boolean recommendation flag maps to the radio list values "1" and "0",
                    // the same values SaveData reads back.
                    rbtDepartmentRecommend.SelectedIndex = rbtDepartmentRecommend.Items.IndexOf(rbtDepartmentRecommend.Items.FindByValue(hb.DepartmentRecommend?"1":"0"));

                    ddlOrderNo.Items.Clear();
                    for (int i = 1; i <= int.Parse(SiteConfig.AppSetting("排序最大值")); i++)
                    {
                        ddlOrderNo.Items.Add(i.ToString());
                    }
                    // Items start at "1", so OrderNo 3 selects index 2, the item "3". OrderNo must
                    // lie between 1 and the configured maximum for the index to fall inside the
                    // list.
                    ddlOrderNo.SelectedIndex = hb.OrderNo - 1;
                }
                else
                {
                    Response.Redirect("PublicCigarette.aspx");
                }

            }
            catch (Exception ex)
            {
                Alert(ex.Message);
            }

        }

        public DepartmentProduct LoadDataDepartmentProduct(string productId)
        {
            DepartmentProduct hb = new DepartmentProduct();
            hb.ConnectString = SiteConfig.ConnectString;

            try
            {
                //读取产品最新资料
                if (hb.Load(new Guid(productId), UserState.DepartmentID))
                {
                    // Returns the loaded object. Not found, a malformed id or a load error all
                    // give null, and an error also raises an alert.
                    return hb;
                }
                else
                {
                    return null;
                }

            }
            catch (Exception ex)
            {
                Alert(ex.Message);
                return null;
            }

        }

        #endregion
        public string GetSelectIds()
        {
            string strIDs = string.Empty;

            // Row i and DataKeys[i] line up, so each checked row contributes its own key.
            for (int i = 0; i < this.gvList.Rows.Count; i++)
            {
                // The checkbox is looked up by the id chkSelect in the first cell of each row.
                CheckBox chk = (CheckBox)this.gvList.Rows[i].Cells[0].FindControl("chkSelect");
                if (chk.Checked)
                {
                    string strID = this.gvList.DataKeys[i].Value.ToString();
                    if (strIDs == string.Empty)
                    {
                        strIDs += strID;
                    }
                    else
                    {
                        // Keys are joined with commas and no trailing comma. Checked rows with
                        // keys A and C give "A,C"; no checked rows give an empty string.
                        strIDs = string.Format("{0},{1}", strIDs, strID);
                    }
                }
            }

            return strIDs;
        }
        /// <summary>
        /// 保存香烟信息
        /// </summary>
        private void SaveData()
        {
            DepartmentProduct hb = new DepartmentProduct();
            hb.ConnectString = SiteConfig.ConnectString;

            // The radio value "1" means recommended; any other value, or none, means not
            // recommended.
            bool _isRecommend = (this.rbtDepartmentRecommend.SelectedValue == "1" ? true : false);
            // Saving only updates an existing department product; with Guid.Empty nothing is
            // written and no message is shown.
            if (this.ProductID != Guid.Empty)
            {
                decimal departmentPrice;
                // If TryParsePrice fails, the method returns at once and the edit panel stays
                // open.
                if (!TryParsePrice(txtDepartmentPrice.Text, out departmentPrice))
                    return;
                // Sale status and order number are parsed from the selected values, so both lists
                // need a selected item holding a number in range.
                if (hb.Update(UserState.DepartmentID, this.ProductID, byte.Parse(rbtSaleStatus.SelectedValue), departmentPrice,_isRecommend, int.Parse(this.ddlOrderNo.SelectedValue)))//更新回原表
                {
                    ControlUI(EnumPageMode.List);
                }
                else
                {
                    Alert("信息保存失败！");
                }
            }
            else
            {
                return;
            }
        }

        public string CheckStatus(string productId)
        {
            try
            {
                DepartmentProduct hb = new DepartmentProduct();
                hb.ConnectString = SiteConfig.ConnectString;

                // CheckRight with 2 decides which of the two status labels is shown; an exception
                // alerts and yields an empty label.
                if (hb.CheckRight(UserState.DepartmentID, new Guid(productId), 2))
                    return "已添加";
                else
                    return "未添加";
            }
            catch (Exception ex)
            {
                Alert(ex.Message);
                return "";
            }
        }

        public void CopeOrNot()
        {
            try
            {
                DepartmentProduct hb = new DepartmentProduct();
                hb.ConnectString = SiteConfig.ConnectString;

                // Works as a toggle. If CheckRight reports the product for this department, it is
                // removed; otherwise it is added.
                if (hb.CheckRight(UserState.DepartmentID, this.ProductID, 2))//删除
                {
                    if(hb.Delete(UserState.DepartmentID,this.ProductID))
                        Alert("从本地香烟库删除(" + this.GetProductName() + ")！");
                    else
                        Alert("从本地香烟库删除(" + this.GetProductName() + ")失败！");
                }
                else//添加
                {
                    // Adding needs LoadProduct to succeed first; the OrderNo later passed to Add
                    // is read from this same object after that load.
                    if (hb.LoadProduct(this.ProductID))
                    {
                        Product ss = new Product();
                        ss.ConnectString = SiteConfig.ConnectString;

                        Product s;//取香烟价
                        s = ss;
                        decimal salePrice = 0;
                        bool isRecommended = false;
                        // Sale price and recommendation come from the Product record. If it cannot
                        // be loaded they stay 0 and false, and the add still goes ahead with those
                        // defaults.
                        if (s.Load(this.ProductID))
                        {
                            salePrice = s.SalePrice;
                            isRecommended = s.IsRecommend;
                        }
                        
                        // A false result from Add gives no message.
                        if (hb.Add(UserState.DepartmentID, this.ProductID, salePrice, isRecommended,hb.OrderNo))
                        {
                            Alert("成功添加(" + this.GetProductName() +")到本地香烟库！”");
                        }
                    }
                    else
                        Alert("添加(" + this.GetProductName() +")到本地香烟库失败！");
                }
            }
            catch (Exception ex)
            {
                Alert(ex.Message);
            }
        }

        public void CopeOrNotDeleteBatch()
        {
            try
            {
                if (this.GetSelectIds() != "")
                {
                    string[] id_array = this.GetSelectIds().Split(new char[] { ',' });
                    int countItems = id_array.Count();

                    DepartmentProduct hb;

                    for (int i = 0; i < id_array.Length; i++)
                    {
                        hb = new DepartmentProduct();
                        hb.ConnectString = SiteConfig.ConnectString;

                        // Only ids that CheckRight reports are removed; others are left alone. An
                        // exception, such as a malformed id, ends the loop with one alert, and
                        // removals already done stay.
                        if (hb.CheckRight(UserState.DepartmentID, new Guid(id_array[i]), 2))//删除
                        {
                            hb.Delete(UserState.DepartmentID, new Guid(id_array[i]));
                        }
                    }
                }
                else
                {
                    Alert("请选择要操作的项！");
                }
            }
            catch (Exception ex)
            {
                Alert(ex.Message);
            }
        }

        public void CopeOrNotAddBatch()
        {
            try
            {
                if (this.GetSelectIds() != "")
                {
                    string[] id_array = this.GetSelectIds().Split(new char[] { ',' });
                    int countItems = id_array.Count();

                    DepartmentProduct hb;

                    for (int i = 0; i < id_array.Length; i++)
                    {
                        hb = new DepartmentProduct();
                        hb.ConnectString = SiteConfig.ConnectString;

                        // The reverse of the batch delete: only ids that CheckRight does not
                        // report are added, with price and recommendation taken from Product as in
                        // CopeOrNot. A failed LoadProduct or Add skips that id silently.
                        if (!hb.CheckRight(UserState.DepartmentID, new Guid(id_array[i]), 2))//添加
                        {
                            if (hb.LoadProduct(new Guid(id_array[i])))
                            {
                                Product ss = new Product();
                                ss.ConnectString = SiteConfig.ConnectString;

                                Product s;//取香烟价
                                s = ss;
                                decimal salePrice = 0;
                                bool isRecommended = false;
                                if (s.Load(new Guid(id_array[i])))
                                {
                                    salePrice = s.SalePrice;
                                    isRecommended = s.IsRecommend;
                                }
                                hb.Add(UserState.DepartmentID, new Guid(id_array[i]), salePrice, isRecommended, hb.OrderNo);
                            }
                        }
                    }
                }
                else
                {
                    Alert("请选择要操作的项！");
                }
            }
            catch (Exception ex)
            {
                Alert(ex.Message);
            }
        }

        public string GetUpDepartmentSaleStatus(string productId)
        {
            try
            {
                DepartmentProduct hb = new DepartmentProduct();
                hb.ConnectString = SiteConfig.ConnectString;

                // The boolean from the data object picks one of two labels; on error the returned
                // text carries the exception message instead of raising an alert.
                if (hb.GetUpDepartmentSaleStatus(new Guid(productId)))
                    return "正常";
                else
                    return "锁定";
            }
            catch (Exception ex)
            {
                return "程序出错"+ex.Message;
            }
        }

        public string GetProductName()
        {
            try
            {
                Cigarette has = new Cigarette();
                has.ConnectString = SiteConfig.ConnectString;

                // Looked up by the current ProductID and LanguageID. An empty string means not
                // found, and on error the exception message itself is returned as the name.
                if (has.Load(this.ProductID, this.LanguageID))
                {
                    return has.Name;
                }
                else
                    return "";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        #region 页面事件=============
        /// <summary>
        /// 删除批量数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ibtnDelete_Click(object sender, ImageClickEventArgs e)
        {
            // The delete button removes checked products from the department list through
            // CopeOrNotDeleteBatch, then reloads the grid.
            CopeOrNotDeleteBatch();
            ControlUI(EnumPageMode.List);
        }
        /// <summary>
        /// 新增一条产品信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ibtnAdd_Click(object sender, ImageClickEventArgs e)
        {
            // The add button adds the checked products to the department list, then reloads the
            // grid; it does not open the Add edit mode.
            CopeOrNotAddBatch();
            ControlUI(EnumPageMode.List);
        }
        /// <summary>
        /// Gridview 列表事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void gvList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            GridView gridview = (GridView)sender;
            int rowIndex = gridview.EditIndex;
            // Command names are lowered first, so "Edi" and "EDI" both match. CommandArgument must
            // hold the row's product Guid.
            switch (e.CommandName.ToLower())
            {
                case "edi":
                    // ClearForm runs before ProductID is set, because it resets ProductID to
                    // Guid.Empty and also clears the search keyword.
                    ClearForm();
                    this.ProductID = new Guid(e.CommandArgument.ToString());
                    this.ControlUI(EnumPageMode.Edit);
                    break;
                case "del":
                    this.ProductID = new Guid(e.CommandArgument.ToString());
                    // Despite the command name, the row is toggled by CopeOrNot: removed from the
                    // department list if present, added if not.
                    this.CopeOrNot();
                    this.ControlUI(EnumPageMode.List);
                    break;
            }
        }
        /// <summary>
        /// gridview 排序判断
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void gvList_RowCreated(object sender, GridViewRowEventArgs e)
        {
            int i = 0;

            if (e.Row.RowType == DataControlRowType.Header)
            {
                foreach (TableCell tableCell in e.Row.Cells)
                {
                    // Only header cells after the first are examined, and only when they contain a
                    // control, which is taken to be the sort link.
                    if (i > 0 && tableCell.HasControls())
                    {
                        LinkButton linkB = (LinkButton)tableCell.Controls[0];

                        if (linkB != null)
                        {
                            using (Image image = new Image())
                            {
                                // The arrow shows the stored direction: up for "asc", down for
                                // "desc".
                                if (SortDirection == "asc")
                                {
                                    image.ImageUrl = "./images/ArrowUp.gif";
                                }
                                else
                                {
                                    image.ImageUrl = "./images/ArrowDown.gif";
                                }
                                bool down = SortDirection == "asc";
                                // The arrow is attached only to the header whose sort argument
                                // equals the stored SortExpression, after a separating literal.
                                if (SortExpression == linkB.CommandArgument)
                                {
                                    tableCell.Controls.Add(new LiteralControl(" "));
                                    tableCell.Controls.Add(image);
                                }
                            }
                        }
                    }
                    i++;
                }
            }
        }
        /// <summary>
        ///  判断排序字段
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void gvList_Sorting(object sender, GridViewSortEventArgs e)
        {
            // SortDirection.ToString() gives "Ascending" or "Descending", the strings Sort
            // compares against.
            this.Sort(e.SortDirection.ToString(), e.SortExpression.ToString());
        }
        /// <summary>
        /// 保存信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lbtnSave_Click(object sender, EventArgs e)
        {
            SaveData();
        }
        /// <summary>
        /// 返回列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lbtnCancel_Click(object sender, EventArgs e)
        {
            ControlUI(EnumPageMode.List);
        }
        /// <summary>
        /// 搜索
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ibtnSearch_Click(object sender, ImageClickEventArgs e)
        {
            ControlUI(EnumPageMode.List);
        }
        /// <summary>
        /// 分页条数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ddlPageSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The new size is stored on the pager, which PageSize wraps, before the list is
            // requeried.
            this.PageSize = int.Parse(ddlPageSize.SelectedValue);
            this.ControlUI(EnumPageMode.List);
        }
        /// <summary>
        /// 分页索引
        /// </summary>
        /// <param name="src"></param>
        /// <param name="e"></param>
        protected void xPager_PageChanging(object src, Wuqi.Webdiyer.PageChangingEventArgs e)
        {
            // The pager index is updated before requerying, because ListData reads
            // CurrentPageIndex.
            this.xPager.CurrentPageIndex = e.NewPageIndex;
            this.ControlUI(EnumPageMode.List);
        }
        #endregion
        protected void drProductType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the filter is stored here; the grid shows it the next time the list reloads,
            // for example after a search.
            this.ProductTypeID = new Guid(drProductType.SelectedValue);
        }

        public int PageSize
        {
            // The page size is kept only on the pager control; ListData reads it through this
            // property.
            get { return this.xPager.PageSize; }
            set { this.xPager.PageSize = value; }
        }

    }
}
