/*
 * Lets a department user browse a paged, sortable, keyword-filtered grid of dishes, add dishes to
 * or remove them from the department's local dish store, and edit the department's price, sale
 * status, recommendation and display order for one dish. On the first request Page_Load records
 * the page state, reads the user's rights into ViewState and button states, binds the category
 * dropdown and shows the list. After that every grid, button, pager and dropdown event changes
 * some ViewState-held state and calls ControlUI to rebind or switch panels. The selected dish id,
 * category, sort column and direction, and the rights flags all live in ViewState, so they survive
 * postbacks only through it. Data access goes through telveDor objects that each get the site
 * connection string before use.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using telveDor;

namespace melvaTorManagementWeb
{
    public partial class PublicDish : PageBase
    {
        /// <summary>
        /// Selected dish category, kept in ViewState across postbacks; it reads as Guid.Empty until
        /// a category is chosen, the same value carried by the first dropdown item that
        /// BindProductType inserts.
        /// </summary>
        private Guid ProductTypeID
        {
            get
            {
                if (ViewState["ProductTypeID"] != null)
                    return new Guid(ViewState["ProductTypeID"].ToString());
                else
                    return Guid.Empty;
            }
            set
            {
                ViewState["ProductTypeID"] = value;
            }
        }
        private Guid ProductID
        {
            // The getter parses the ViewState entry without a null check, so ProductID has to be
            // assigned (ClearForm or a grid row command does it) before anything reads it.
            get { return new Guid(ViewState["ProductID"].ToString()); }
            set { ViewState["ProductID"] = value; }
        }
        //是否允许删除
        public bool IsCanDelete
        {
            // Before ModuleItemRightControl has stored the flag, the missing entry converts to
            // false.
            get { return Convert.ToBoolean(ViewState["IsCanDelete"]); }
        }
        //是否可以编辑
        public bool IsCanEdit
        {
            get { return Convert.ToBoolean(ViewState["IsCanEdit"]); }
        }
        //产生缩略图
        public bool MakeThumbnail()
        {
            // Only a query-string value of exactly "1" gives true; a missing or any other value
            // gives false.
            if (Request.QueryString["thumb"] == null)
                return false;
            return Request.QueryString["thumb"].ToString() == "1" ? true : false;
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // This setup runs only on the first GET; postbacks depend on the ViewState it left
            // behind (rights flags, sort, category) and on control state for button enablement.
            if (!IsPostBack)
            {
                PageState.SetPageState(Request.Url.ToString());//添加页面状态
                ModuleItemRightControl();//初始化模块权限
                GetLanguageId();//设置语言
                BindProductType();
                ControlUI(EnumPageMode.List);
            }
        }
        #region 权限处理
        /// <summary>
        /// 根据用户权限控制模块
        /// </summary>
        private void ModuleItemRightControl()
        {
            try
            {
                //默认
                ViewState["IsCanDelete"] = false;
                ViewState["IsCanEdit"] = false;
                CmsManageFramework.Privilege privilegeDB = new CmsManageFramework.Privilege();
                privilegeDB.ConnectString = SiteConfig.ConnectString;
                CmsManageFramework.ModuleItem moduleItemDB = new CmsManageFramework.ModuleItem() { ConnectString = SiteConfig.ConnectString };
                // Loads the admin's effective code for the current module item; each privilege
                // listed for that item is then tested against it.
                moduleItemDB.LoadByAdminForEffactCode(UserState.AdminID, new Guid(PageState.CurrentModuleItemId));
                List<CmsManageFramework.Privilege> privilegeModList = privilegeDB.ListByModuleItem(new Guid(PageState.CurrentModuleItemId));
                foreach (CmsManageFramework.Privilege item in privilegeModList)
                {
                    CmsManageFramework.Privilege privilege = item;
                    // The masked value must equal a single bit exactly: with privilege code 0x02
                    // and effective code 0x0E, 0x02 & 0x0E = 0x02 and delete is enabled; with
                    // privilege code 0x06 the result is 0x06, which matches none of the three
                    // cases.
                    if ((privilege.Code & moduleItemDB.EffectiveCode) == 0x02)
                    {
                        ViewState["IsCanDelete"] = true;
                        ibtnDelete.Enabled = true;
                    }

                    // The 0x04 bit enables both adding and saving, but unlike 0x02 and 0x08 it
                    // sets no ViewState flag.
                    if ((privilege.Code & moduleItemDB.EffectiveCode) == 0x04)
                    {
                        ibtnAdd.Enabled = true;
                        lbtnSave.Enabled = true;
                    }
                    if ((privilege.Code & moduleItemDB.EffectiveCode) == 0x08)
                    {
                        lbtnSave.Enabled = true;
                        ViewState["IsCanEdit"] = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Alert(ex.Message);
            }
        }
        #endregion
        #region 操作界面转换
        /// <summary>
        /// 清除表单
        /// </summary>
        private void ClearForm()
        {
            // Resets the edit state; ProductID becomes Guid.Empty, so SaveData returns without
            // saving until a row command assigns a real id.
            KeyID = 0;
            ProductID = Guid.Empty;
            txtKeywords.Text = "";
            ddlOrderNo.Items.Clear();
            // The order dropdown is rebuilt with values 1 through the configured maximum; with the
            // setting at 10, items "1".."10" are added and index 0 selects "1".
            for (int count = 1; count <= int.Parse(SiteConfig.AppSetting("排序最大值")); count++)
            {
                ddlOrderNo.Items.Add(count.ToString());
            }
            ddlOrderNo.SelectedIndex = 0;



        }
        /// <summary>
        /// 操作前界面
        /// </summary>
        /// <param name="pageMode"></param>
        private void ControlUI(EnumPageMode pageMode)
        {
            // Switches between the list view and the edit panel; List rebinds the grid from the
            // current filters before showing it, Edit loads the selected dish before showing the
            // form, and Add clears the form after hiding the list.
            switch (pageMode)
            {
                case EnumPageMode.List:
                    ListData();
                    ListPanel.Visible = true;
                    EditPanel.Visible = false;
                    ibtnAdd.Visible = true;
                    ibtnDelete.Visible = true;
                    SearchBarStatus.Visible = true;
                    break;
                case EnumPageMode.Add:
                    ListPanel.Visible = false;
                    EditPanel.Visible = true;
                    ibtnAdd.Visible = false;
                    ibtnDelete.Visible = false;
                    SearchBarStatus.Visible = false;
                    ClearForm();
                    break;
                case EnumPageMode.Edit:
                    LoadData();
                    ListPanel.Visible = false;
                    EditPanel.Visible = true;
                    ibtnAdd.Visible = false;
                    ibtnDelete.Visible = false;
                    SearchBarStatus.Visible = false;
                    break;
                default:
                    break;
            }
        }
        #endregion
        #region 数据处理
        /// <summary>
        /// 删除数据
        /// </summary>
        private void DeleteData()
        {
            try
            {
                // A true result from CheckDelete blocks the deletion and shows a message instead.
                if (CheckDelete(UserState.DepartmentID, ProductID))
                {
                    Alert("请删除部门菜！");
                    return;
                }
                else
                {

                    // Deletion uses the dish id held in ProductID, so that id must be set before
                    // this runs.
                    telveDor.Dish dishDB = new telveDor.Dish() { ConnectString = SiteConfig.ConnectString };
                    if (dishDB.Delete(ProductID))
                    {
                        Alert("菜已删除");
                        ControlUI(EnumPageMode.List); //刷新界面
                    }
                    else
                    {
                        Alert("删除失败");
                    }
                }
            }
            catch (Exception ex)
            {
                Alert(ex.Message);
                ControlUI(EnumPageMode.List);//刷新界面
            }
        }
        #region 验证当前菜是否为可删除
        public bool CheckDelete(Guid departmentId, Guid productId)
        {
            // Wraps the data-layer check; any exception is reported as false, which DeleteData and
            // DeleteDataBatch treat the same as "may delete".
            try
            {
                telveDor.Dish dishDB = new telveDor.Dish() { ConnectString = SiteConfig.ConnectString };

                if (dishDB.CheckDelete(departmentId, productId))
                {
                    return true;
                }
                return false;

            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion
        /// <summary>
        /// 批量删除
        /// </summary>
        private void DeleteDataBatch()
        {
            // GetSelectIds rescans the grid on each call, so here it runs twice, once for the test
            // and once for the split.
            if (GetSelectIds() != "")
            {
                string[] productIds = GetSelectIds().Split(',');
                try
                {
                    // Each checked id is deleted only when CheckDelete returns false; blocked ids
                    // are skipped silently, and one exception aborts the loop for the rest of the
                    // ids.
                    foreach (string productId in productIds)
                    {
                        telveDor.Dish productDB = new Dish() { ConnectString = SiteConfig.ConnectString };
                        if (CheckDelete(UserState.DepartmentID, new Guid(productId)) == false)
                        {
                            productDB.Delete(new Guid(productId));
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
            return;
        }
        #region 获取数据
        private void ListData()
        {
            try
            {
                telveDor.Dish dishDB = new telveDor.Dish() { ConnectString = SiteConfig.ConnectString };

                int? ItemCount = 0;
                // The query uses the keyword box, current sort, page size, pager index, the user's
                // department and the selected category; ItemCount is filled by reference with the
                // total row count that the pager needs to show its page links.
                List<telveDor.ViewDepartmentDish> viewDepartmentDishList = dishDB.QueryByDepartmentRole(LanguageID, txtKeywords.Text.Trim(), SortExpression, SortDirection, PageSize, xPager.CurrentPageIndex, ref ItemCount, UserState.DepartmentID, ProductTypeID);
                xPager.RecordCount = (int)ItemCount;
                gvList.DataSource = viewDepartmentDishList;
                gvList.DataBind();
            }
            catch
            {
                throw;
            }
        }
        private void LoadData()
        {
            telveDor.DepartmentProduct departmentProduct = new DepartmentProduct() { ConnectString = SiteConfig.ConnectString };
            try
            {

                // Loads this department's own record for the dish; when none exists the browser is
                // redirected back to the page, which starts a fresh first load.
                if (departmentProduct.Load(ProductID, UserState.DepartmentID))
                {
                    txtDepartmentPrice.Text = departmentProduct.DepartmentPrice.ToString();

                    // FindByValue returns null when no item has the stored value; recommendation
                    // is mapped to the radio values "1" and "0".
                    rbtSaleStatus.SelectedIndex = rbtSaleStatus.Items.IndexOf(rbtSaleStatus.Items.FindByValue(departmentProduct.SaleStatus.ToString()));
                    rbtDepartmentRecommend.SelectedIndex = rbtDepartmentRecommend.Items.IndexOf(rbtDepartmentRecommend.Items.FindByValue(departmentProduct.DepartmentRecommend ? "1" : "0"));
                    ddlOrderNo.Items.Clear();
                    for (int count = 1; count <= int.Parse(SiteConfig.AppSetting("排序最大值")); count++)
                    {
                        ddlOrderNo.Items.Add(count.ToString());
                    }
                    // Order numbers start at 1 while list indexes start at 0: an OrderNo of 3
                    // selects index 2, the item "3".
                    ddlOrderNo.SelectedIndex = departmentProduct.OrderNo - 1;
                }
                else
                {
                    Response.Redirect("PublicDish.aspx");
                }
            }
            catch (Exception ex)
            {
                Alert(ex.Message);
            }
        }
        #endregion
        /// <summary>
        /// 获取菜品名称
        /// </summary>
        /// <returns></returns>
        public string GetProductName()
        {
            try
            {
                telveDor.Dish productDB = new telveDor.Dish { ConnectString = SiteConfig.ConnectString };

                // Used inside alert messages; an empty string comes back when the dish is not
                // found, and the exception text when loading fails.
                if (productDB.Load(ProductID, LanguageID))
                {
                    return productDB.Name;
                }
                return "";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        public DepartmentProduct LoadDataDepartmentProduct(string productId)
        {
            DepartmentProduct departmentProductDB = new DepartmentProduct() { ConnectString = SiteConfig.ConnectString };
            try
            {

                // Returns the department's record for the given dish, or null both when none
                // exists and after an error has been alerted.
                if (departmentProductDB.Load(new Guid(productId), UserState.DepartmentID))
                {
                    return departmentProductDB;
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

        #region 递归得到菜分类
        public void BindProductType()
        {
            try
            {
                telveDor.ProductType productTypeDB = new telveDor.ProductType() { ConnectString = SiteConfig.ConnectString };

                // Categories are listed for the user's department, shown by Name with
                // ProductTypeId as the value.
                List<telveDor.ProductType> productTypeList = productTypeDB.List(UserState.DepartmentID);
                drProductType.DataTextField = "Name";
                drProductType.DataValueField = "ProductTypeId";
                drProductType.DataSource = productTypeList;
                drProductType.DataBind();
                // The extra first item carries Guid.Empty, matching the default of ProductTypeID.
                drProductType.Items.Insert(0, new ListItem("全部索引", Guid.Empty.ToString()));
            }
            catch (Exception ex)
            {
                this.Alert(ex.Message);

            }
        }
       #endregion

        #region 获取选中项
        /// <summary>
        /// 获取列表中选中项的ID，以逗号分隔
        /// </summary>
        public string GetSelectIds()
        {
            string selectIds = "";
            for (int index = 0; index < gvList.Rows.Count; index++)
            {
                // The checkbox sits in the first cell of each row, and the row's data key supplies
                // the dish id.
                CheckBox chkSelect = (CheckBox)gvList.Rows[index].Cells[0].FindControl("chkSelect");
                if (chkSelect.Checked)
                {
                    string id = gvList.DataKeys[index].Value.ToString();
                    // The ids are joined by commas with no trailing separator; checking rows 0 and
                    // 2 with keys A and C yields "A,C", and nothing checked yields "".
                    if (selectIds == "")
                        selectIds += id;
                    else
                        selectIds = string.Format("{0},{1}", selectIds, id);
                }
            }
            return selectIds;
        }
        #endregion
     
        #region 菜是否添加或存在
        /// <summary>
        /// 菜是否添加或存在
        /// </summary>
        public string CheckStatus(string productId)
        {
            try
            {
                telveDor.DepartmentProduct departmentProductDB = new telveDor.DepartmentProduct() { ConnectString = SiteConfig.ConnectString };
                // The result is text for the grid: one label when the department already has the
                // dish (CheckRight with argument 2), the other otherwise; on error the text is
                // empty after an alert.
                if (departmentProductDB.CheckRight(UserState.DepartmentID, new Guid(productId), 2))
                {
                    return "已添加";
                }
                else
                {
                    return "未添加";
                }
            }
            catch (Exception ex)
            {
                Alert(ex.Message);
                return "";
            }
        }
        #endregion
        #region 添加或去除本地菜
        /// <summary>
        /// 添加到本地菜库或从本地菜库删除
        /// </summary>
        public void CopeOrNot()
        {
            try
            {
                telveDor.DepartmentProduct departmentProductDB = new telveDor.DepartmentProduct() { ConnectString = SiteConfig.ConnectString };
                // Toggles the dish held in ProductID: if the department already has it, the record
                // is removed; otherwise it is copied in, provided LoadProduct succeeds.
                if (departmentProductDB.CheckRight(UserState.DepartmentID, ProductID, 2))
                {
                    if (departmentProductDB.Delete(UserState.DepartmentID, ProductID))
                    {
                        Alert("从本地菜库删除(" + GetProductName() + ")！");
                    }
                    else
                    {
                        Alert("从本地菜库删除(" + GetProductName() + ")失败！");
                    }
                }
                else if (departmentProductDB.LoadProduct(ProductID))
                {
                    telveDor.Product productDB = new telveDor.Product() { ConnectString = SiteConfig.ConnectString };
                    decimal departmentProductPrice = 0;
                    bool departmentProductRecommend = false;
                    // The department copy starts from the product's sale price and recommendation
                    // flag; if the product cannot be loaded it is added with price 0 and no
                    // recommendation.
                    if (productDB.Load(ProductID))
                    {
                        departmentProductPrice = productDB.SalePrice;
                        departmentProductRecommend = productDB.IsRecommend;
                    }
                    // The order number passed is whatever OrderNo the DepartmentProduct instance
                    // holds after LoadProduct.
                    if (departmentProductDB.Add(UserState.DepartmentID, ProductID, departmentProductPrice, departmentProductRecommend, departmentProductDB.OrderNo))
                    {
                        telveDor.Dish dishDB = new Dish() { ConnectString = SiteConfig.ConnectString };

                        Alert("成功添加(" + GetProductName() + ")到本地菜库！”");
                    }
                }
                else
                {
                    Alert("添加(" + GetProductName() + ")到本地菜库失败！");
                }
            }
            catch (Exception ex)
            {
                Alert(ex.Message);
            }
        }
        #endregion
        #region 批量从本地菜库删除
        /// <summary>
        /// 批量从本地菜库删除
        /// </summary>
        public void CopeOrNotDeleteBatch()
        {
            // Runs only when ModuleItemRightControl found the delete privilege; ids the department
            // does not hold are skipped.
            if (!IsCanDelete) return;
            try
            {
                if (GetSelectIds() != "")
                {
                    string[] productIds = GetSelectIds().Split(',');

                    foreach (string productId in productIds)
                    {
                        telveDor.DepartmentProduct departmentProductDB = new DepartmentProduct() { ConnectString = SiteConfig.ConnectString };
                        // Each id gets a fresh data object, and only dishes already in the
                        // department store are deleted.
                        if (departmentProductDB.CheckRight(UserState.DepartmentID, new Guid(productId), 2))
                        {
                            departmentProductDB.Delete(UserState.DepartmentID, new Guid(productId));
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
        #endregion
        #region 批量添加到本地菜库
        /// <summary>
        /// 批量添加到本地菜库
        /// </summary>
        public void CopeOrNotAddBatch()
        {
            try
            {
                if (GetSelectIds() != "")
                {
                    string[] productIds = GetSelectIds().Split(',');

                    foreach (string productId in productIds)
                    {

                        telveDor.DepartmentProduct departmentProductDB = new DepartmentProduct() { ConnectString = SiteConfig.ConnectString };
                        // A dish is added only when the department does not have it yet and
                        // LoadProduct succeeds; the same price and recommendation defaults as in
                        // CopeOrNot apply.
                        if (departmentProductDB.CheckRight(UserState.DepartmentID, new Guid(productId), 2) == false
                          && departmentProductDB.LoadProduct(new Guid(productId)) == true)
                        {
                            telveDor.Product productDB = new telveDor.Product() { ConnectString = SiteConfig.ConnectString };

                            decimal departmentProductPrice = 0;
                            bool departmentProductRecommend = false;
                            if (productDB.Load(new Guid(productId)))
                            {
                                departmentProductPrice = productDB.SalePrice;
                                departmentProductRecommend = productDB.IsRecommend;
                            }
                            if (departmentProductDB.Add(UserState.DepartmentID, new Guid(productId), departmentProductPrice, departmentProductRecommend, departmentProductDB.OrderNo))
                            {
                                Dish dishDB = new Dish() { ConnectString = SiteConfig.ConnectString };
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
        #endregion
        public string GetUpDepartmentSaleStatus(string productId)
        {
            try
            {
                // Gives the grid a text label for the upper department's sale state of the dish;
                // on an error the label is a fixed prefix followed by the exception message.
                telveDor.DepartmentProduct departmentProductDB = new DepartmentProduct() { ConnectString = SiteConfig.ConnectString };
                //取上级部门的销售状态

                if (departmentProductDB.GetUpDepartmentSaleStatus(new Guid(productId)))
                {
                    return "销售中";
                }
                else
                {
                    return "暂不销售";
                }
            }
            catch (Exception ex)
            {
                return "程序出错" + ex.Message;
            }
        }
        #region 排序及排序标记
        //设置排序及排序标记
        public string SortExpression
        {
            get
            {
                // An empty string is returned until a column has been sorted.
                if (ViewState["SortExpression"] != null)
                    return ViewState["SortExpression"].ToString();
                else
                    return "";
            }
            set
            {
                ViewState["SortExpression"] = value;
            }
        }

        public string SortDirection
        {
            get
            {
                // Defaults to "asc" when no sort has been stored.
                if (ViewState["SortDirection"] != null)
                    return ViewState["SortDirection"].ToString();
                else
                    return "asc";
            }
            set { ViewState["SortDirection"] = value; }
        }
        #endregion
        #region 选择排序
        //指定排序
        public void Sort(string direction, string expression)
        {
            // The grid's direction is mapped to "asc" or "desc"; if that equals the stored
            // direction the stored one is flipped, otherwise it is adopted. With "asc" stored and
            // "Ascending" received, the result is "desc"; with "asc" stored and "Descending"
            // received, the result is "desc".
            string sortDir = direction == "Ascending" ? "asc" : "desc";//升序/倒序 asc/desc
            if (SortDirection == sortDir)
                SortDirection = SortDirection == "asc" ? "desc" : "asc";
            else
                SortDirection = sortDir;
            SortExpression = expression;
            // Rebinds right away with the new sort, without going through ControlUI.
            ListData();
        }
        #endregion
        #region 设置显示页数
        /// <summary>
        /// 每页大小
        /// </summary>
        public int PageSize
        {
            // Page size is kept by the pager control, so ListData and the pager always read the
            // same value.
            get { return xPager.PageSize; }
            set { xPager.PageSize = value; }
        }
        #endregion
        #endregion

        #region 事件处理
        protected void ibtnDelete_Click(object sender, ImageClickEventArgs e)
        {
            // Both batch buttons act on the checked rows and then rebind, so the status text of
            // each row is refreshed.
            CopeOrNotDeleteBatch();
            ControlUI(EnumPageMode.List);
        }

        protected void ibtnAdd_Click(object sender, ImageClickEventArgs e)
        {
            CopeOrNotAddBatch();
            ControlUI(EnumPageMode.List);
        }

        protected void gvList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            switch (e.CommandName.ToLower())
            {
                // ClearForm must run before ProductID is assigned, because it resets ProductID to
                // Guid.Empty; Edit mode then calls LoadData, which rebuilds the order list and
                // selects the stored order.
                case "edi":
                    ClearForm();
                    ProductID = new Guid(e.CommandArgument.ToString());
                    ControlUI(EnumPageMode.Edit);
                    break;
                case "del":
                    // "del" toggles the dish in or out of the department store through CopeOrNot
                    // rather than deleting the dish itself.
                    ProductID = new Guid(e.CommandArgument.ToString());
                    CopeOrNot();
                    ControlUI(EnumPageMode.List);
                    break;
            }
        }

        protected void gvList_RowCreated(object sender, GridViewRowEventArgs e)
        {
            int coun = 0;
            //加排序箭头
            if (e.Row.RowType == DataControlRowType.Header)
            {
                foreach (TableCell tcell in e.Row.Cells)
                {
                    // The first column is skipped through the counter, and only cells that hold
                    // controls are looked at, the first of which is taken as the sort link.
                    if (coun > 0 && tcell.HasControls())
                    {
                        var linkButton = (LinkButton)tcell.Controls[0];
                        if (linkButton != null)
                            using (Image image = new Image())
                            {
                                if (SortDirection == "asc")
                                    image.ImageUrl = "./images/ArrowUp.gif";
                                else
                                    image.ImageUrl = "./images/ArrowDown.gif";

                                // The arrow is added only to the header of the column named by
                                // SortExpression, and it points up for "asc" and down otherwise.
                                if (SortExpression == linkButton.CommandArgument)
                                {
                                    tcell.Controls.Add(new LiteralControl(" "));
                                    tcell.Controls.Add(image);
                                }
                            }
                    }
                    coun++;
                }
            }
        }
        #region ## 按键排序
        protected void gvList_Sorting(object sender, GridViewSortEventArgs e)
        {
            Sort(e.SortDirection.ToString(), e.SortExpression.ToString());
        }
        #endregion
        #endregion
        #region ## 保存事件
        protected void lbtnSave_Click(object sender, EventArgs e)
        {
            SaveData();
        }


        /// <summary>
        /// 保存数据内容
        /// </summary>
        private void SaveData()
        {
            telveDor.DepartmentProduct departmentProductDB = new telveDor.DepartmentProduct() { ConnectString = SiteConfig.ConnectString };

            // Any radio value other than "1", including no selection, counts as not recommended.
            bool departmentRecommend = (rbtDepartmentRecommend.SelectedValue == "1") ? true : false;
            // In Add mode ProductID is still Guid.Empty after ClearForm, so saving does nothing
            // until a dish has been picked for editing.
            if (ProductID == Guid.Empty)
                return;
            // A blank or non-numeric price is refused with a message; byte.Parse still throws
            // on a missing sale status, and there is no catch here.
            decimal departmentPrice;
            if (!TryParsePrice(txtDepartmentPrice.Text, out departmentPrice))
                return;
            // The update writes the sale status, price, recommendation and order for this
            // department and dish; on success the list is shown again, otherwise the form stays
            // open with a message.
            if (departmentProductDB.Update(
                UserState.DepartmentID,
                ProductID,
                byte.Parse(rbtSaleStatus.SelectedValue),
                departmentPrice,
                departmentRecommend,
                int.Parse(ddlOrderNo.SelectedValue)))
            {
                ControlUI(EnumPageMode.List);
            }
            else
            {
                Alert("信息保存失败！");
            }
        }
        #endregion
        #region ## 返回按键
        protected void lbtnCancel_Click(object sender, EventArgs e)
        {
            ControlUI(EnumPageMode.List);
        }
        #endregion
        #region ## 搜索
        protected void ibtnSearch_Click(object sender, ImageClickEventArgs e)
        {
            ControlUI(EnumPageMode.List);
        }
        #endregion
        #region ##页面
        //改变页要显示的记录数量
        protected void ddlPageSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The new size is stored on the pager, and the list is rebound so the page shows that
            // many rows.
            PageSize = int.Parse(ddlPageSize.SelectedValue);
            ControlUI(EnumPageMode.List);
        }
        #region 页码
        //转换页
        protected void xPager_PageChanging(object src, Wuqi.Webdiyer.PageChangingEventArgs e)
        {
            // The new index has to be stored before rebinding because ListData reads
            // xPager.CurrentPageIndex.
            xPager.CurrentPageIndex = e.NewPageIndex;
            ControlUI(EnumPageMode.List);
        }
        #endregion
        #endregion
        #region ## 菜分类选择
        protected void drProductType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only stores the chosen category; the grid keeps its current rows until a search,
            // paging or other action calls ListData.
            ProductTypeID = new Guid(drProductType.SelectedValue);
        }
        #endregion


        
    }
}
