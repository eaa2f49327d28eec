/*
 * Runs a Web Forms page that lists product sets for the signed-in user's department and lets the
 * user add them to, or remove them from, the department's own list, either one row at a time or
 * for all checked rows. The grid is filled by ListData from ProductSet.QueryByDepartmentRole using
 * the keyword box, the type dropdown, the sort settings and the pager. The same page also holds an
 * edit panel for the department's price, sale status, recommend flag and order number. Between
 * postbacks the page keeps the current product, the type filter, the sort settings and the
 * permission flags in ViewState. The permission flags are written once by ModuleItemRightControl
 * on the first request. ControlUI switches between the list and edit panels, and most handlers end
 * by calling it in List mode, which rebinds the grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using Karpach.WebControls;
using telveDor;

namespace melvaTorManagementWeb
{
    public partial class PublicProductSet : PageBase
    {
        #region 属性

        /// <summary>
        /// 查询实体ID值
        /// </summary>
        private Guid ProductID
        {
            // Rebuilds the Guid from its string form. A value must already have been stored, by
            // ClearForm or a row command, or the ViewState entry is null and ToString throws.
            get
            {
                return new Guid(ViewState["ProductID"].ToString());
            }

            set
            {
                ViewState["ProductID"] = value;
            }
        }
        /// <summary>
        /// Filter value passed to the list query. It returns Guid.Empty when nothing is stored,
        /// which is the same value as the first dropdown item added in BindProductType.
        /// </summary>
        private Guid ProductTypeID
        {

            get
            {
                if (ViewState["ProductTypeID"] != null)
                {
                    return new Guid(ViewState["ProductTypeID"].ToString());
                }
                else
                {
                    return Guid.Empty;
                }
            }
            set
            {
                ViewState["ProductTypeID"] = value;
            }
        }

        /// <summary>
        /// Returns true only when the query string key thumb is exactly "1". A missing key or any
        /// other value returns false.
        /// </summary>
        public bool MakeThumbnail()
        {
            if (Request.QueryString["thumb"] == null)
            {
                return false;
            }
            if (Request.QueryString["thumb"].ToString() == "1")
            {
                return true;
            }
            return false;
        }

        public bool IsCanDelete
        {
            // Convert.ToBoolean turns a missing ViewState entry into false, so delete is denied
            // until ModuleItemRightControl grants it.
            get { return Convert.ToBoolean(ViewState["IsCanDelete"]); }
        }

        public bool IsCanEdit
        {
            get { return Convert.ToBoolean(ViewState["IsCanEdit"]); }
        }

        #endregion

        #region 事件

        protected void Page_Load(object sender, EventArgs e)
        {
            // Setup runs only on the first request; postbacks rely on ViewState and control state.
            // ModuleItemRightControl reads PageState.CurrentModuleItemId, so SetPageState runs
            // before it, and the type dropdown is bound before List mode binds the grid.
            if (!IsPostBack)
            {
                PageState.SetPageState(Request.Url.ToString());
                ModuleItemRightControl();
                GetLanguageId();
                BindProductType();
                ControlUI(EnumPageMode.List);
            }
        }

        #endregion 

        #region 方法

        /// <summary>
        /// 获取当前模块，管理员是否有此模块页面权限等信息进行相关操作控制
        /// </summary>
        private void ModuleItemRightControl()
        {
            try
            {
                // Both flags start as false, so an exception caught below leaves delete and edit
                // denied. Buttons are only ever switched on here, never off.
                ViewState["IsCanDelete"] = false;

                ViewState["IsCanEdit"] = false;
                CmsManageFramework.Privilege Pri = new CmsManageFramework.Privilege();
                Pri.ConnectString = SiteConfig.ConnectString;

                CmsManageFramework.ModuleItem ModuleItemInfo = new CmsManageFramework.ModuleItem();
                ModuleItemInfo.ConnectString = SiteConfig.ConnectString;

                // Loads this admin's effective code for the current module item, then lists the
                // privileges defined for that item; each privilege is tested against the code
                // below.
                ModuleItemInfo.LoadByAdminForEffactCode(UserState.AdminID, new Guid(PageState.CurrentModuleItemId));
                List<CmsManageFramework.Privilege> PriInfo = Pri.ListByModuleItem(new Guid(PageState.CurrentModuleItemId));

                foreach (CmsManageFramework.Privilege PiVal in PriInfo)
                {
                    int effectiveCode = ModuleItemInfo.EffectiveCode;
                    // The masked value must equal one single bit exactly. For example, privilege
                    // code 2 with effective code 14 gives 2 and grants delete, while code 8 with
                    // effective code 6 gives 0 and grants nothing.
                    if ((PiVal.Code & effectiveCode) == 2)
                    {
                        ViewState["IsCanDelete"] = true;
                        this.ibtnDelete.Enabled = true;
                    }
                    if ((PiVal.Code & effectiveCode) == 4)
                    {
                        // Bit 4 enables the add and save buttons but leaves IsCanEdit false; only
                        // bit 8 sets that flag.
                        this.ibtnAdd.Enabled = true;
                        this.lbtnSave.Enabled = true;
                    }
                    if ((PiVal.Code & effectiveCode) == 8)
                    {
                        this.lbtnSave.Enabled = true;
                        ViewState["IsCanEdit"] = true;
                    }
                }
            }
            catch (Exception err)
            {
                // The exception message is shown to the user, and both flags stay at the false set
                // above.
                Alert(err.Message);
            }
        }


        /// <summary>
        /// 清空表单
        /// </summary>
        private void ClearForm()
        {
            KeyID = 0;

            // Guid.Empty gives the ProductID getter a value and makes SaveData skip its update
            // branch until a row command sets a real id.
            ProductID = Guid.Empty;
            this.txtKeywords.Text = "";

            this.ddlOrderNo.Items.Clear();
            // The order dropdown is rebuilt as 1..N, with N taken from the app setting "排序最大值";
            // int.Parse throws if that setting is not numeric. With N = 5 the items are "1" to "5"
            // and index 0 selects "1".
            for (int i = 1; i <= int.Parse(SiteConfig.AppSetting("排序最大值")); i++)
            {
                this.ddlOrderNo.Items.Add(i.ToString());
            }

            ddlOrderNo.SelectedIndex = 0;
        }

        /// <summary>
        /// 页面显示UI控制
        /// </summary>
        private void ControlUI(EnumPageMode pageMode)
        {
            // List mode rebinds the grid before showing the panel, so an exception rethrown by
            // ListData reaches the caller. Edit mode loads the row for the current ProductID
            // first, Add mode clears the form after switching panels, and View changes nothing.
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
                case EnumPageMode.View:

                    break;
            }
        }

        /// <summary>
        /// 数据绑定-索引类型
        /// </summary>
        public void BindProductType()
        {
            try
            {
                // Loads the types for the user's department and binds Name as the text and
                // ProductTypeId as the value.
                ProductType Pt = new ProductType();
                Pt.ConnectString = SiteConfig.ConnectString;
                List<ProductType> Pts = Pt.List(UserState.DepartmentID);

                drProductType.DataTextField = "Name";
                drProductType.DataValueField = "ProductTypeId";
                drProductType.DataSource = Pts;
                drProductType.DataBind();
                // The "all" entry is placed at index 0 with the Guid.Empty value that
                // ProductTypeID also returns when unset.
                drProductType.Items.Insert(0, new ListItem("全部索引", Guid.Empty.ToString()));

            }
            catch (Exception ex)
            {
                Alert(ex.Message);
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        private void DeleteData()
        {
            try
            {
                // A true result from CheckDelete blocks the delete with a message, and the page
                // stays in its current mode.
                if (CheckDelete(UserState.DepartmentID, ProductID))
                {
                    Alert("请删除部门菜！");
                    return;
                }
                ProductSet set = new ProductSet();
                set.ConnectString = SiteConfig.ConnectString;
                // On success the page returns to the list; on an exception it also returns to the
                // list after the message.
                if (set.Delete(ProductID))
                {
                    Alert("菜已删除");
                    ControlUI(EnumPageMode.List);
                }
                else
                {
                    Alert("删除失败");
                }
            }
            catch (Exception err)
            {
                Alert(err.Message);
                ControlUI(EnumPageMode.List);
            }
        }
        /// <summary>
        /// 检查当前菜品有否进行删除
        /// </summary>
        public bool CheckDelete(Guid departmentId, Guid productId)
        {
            // Wraps ProductSet.CheckDelete for this department and product. Any exception yields
            // false, which DeleteData and DeleteDataBatch treat as not blocked.
            try
            {
                ProductSet set = new ProductSet();
                set.ConnectString = SiteConfig.ConnectString;
                if (set.CheckDelete(departmentId, productId))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 批量删除
        /// </summary>
        private void DeleteDataBatch()
        {
            // GetSelectIds rebuilds the id list from the grid on each call. Ids for which
            // CheckDelete returns true are skipped without a message.
            if (GetSelectIds() != "")
            {
                string[] idBatch = GetSelectIds().Split(',');
                int rowCount = idBatch.Count();

                try
                {
                    // One exception, such as an id that is not a Guid, ends the loop; deletes
                    // already done stay done.
                    foreach (string idBatchVal in idBatch)
                    {
                        ProductSet set = new ProductSet();
                        set.ConnectString = SiteConfig.ConnectString;
                        if (!CheckDelete(UserState.DepartmentID, new Guid(idBatchVal)))
                        {
                            set.Delete(new Guid(idBatchVal));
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

        /// <summary>
        /// 数据列表
        /// </summary>
        private void ListData()
        {
            try
            {
                ProductSet set = new ProductSet();
                set.ConnectString = SiteConfig.ConnectString;
                // Passed by ref; the query fills it with the total record count, which the pager
                // uses to work out its page count.
                int? PageCount = 0;

                List<viewDepartmentProductSet> productInfo;

                //套餐列表
                productInfo = set.QueryByDepartmentRole(LanguageID, txtKeywords.Text.Trim(), SortExpression, SortDirection,
                      PageSize, xPager.CurrentPageIndex, ref PageCount, UserState.DepartmentID, ProductTypeID);
                // The cast from int? throws if the query leaves PageCount null.
                xPager.RecordCount = (int)PageCount;


                gvList.DataSource = productInfo;
                gvList.DataBind();
            }
            catch (Exception)
            {
                // Rethrows so the failure reaches ControlUI or Sort instead of leaving a
                // half-bound grid.
                throw;
            }
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        private void LoadData()
        {
            DepartmentProduct depProductInfo = new DepartmentProduct();
            depProductInfo.ConnectString = SiteConfig.ConnectString;
            try
            {
                // Loads the department's row for ProductID. If there is none, the browser is
                // redirected to the page with no query, which starts it afresh.
                if (depProductInfo.Load(ProductID, UserState.DepartmentID))
                {
                    this.txtDepartmentPrice.Text = depProductInfo.DepartmentPrice.ToString();
                    // The radio item is matched by value. If no item matches, FindByValue returns
                    // null, IndexOf returns -1, and the selection is cleared.
                    rbtSaleStatus.SelectedIndex = rbtSaleStatus.Items.IndexOf(rbtSaleStatus.Items.FindByValue(depProductInfo.SaleStatus.ToString()));
                    rbtDepartmentRecommend.SelectedIndex = rbtDepartmentRecommend.Items.IndexOf(rbtDepartmentRecommend.Items.FindByValue(depProductInfo.DepartmentRecommend ? "1" : "0"));

                    this.ddlOrderNo.Items.Clear();
                    for (int i = 1; i <= int.Parse(SiteConfig.AppSetting("排序最大值")); i++)
                    {
                        this.ddlOrderNo.Items.Add(i.ToString());
                    }
                    // Stored order numbers start at 1, so OrderNo 3 selects item "3" at index 2.
                    ddlOrderNo.SelectedIndex = depProductInfo.OrderNo - 1;
                }
                else
                {
                    Response.Redirect("PublicProductSet.aspx");
                }
            }
            catch (Exception err)
            {
                Alert(err.Message);
            }
        }

        /// <summary>
        /// 查看部门套餐信息
        /// </summary>
        public DepartmentProduct LoadDataDepartmentProduct(string productId)
        {
            // Returns the loaded department row, or null when no row exists. A product id string
            // that is not a Guid lands in the catch, which shows an alert and also returns null.
            DepartmentProduct depProductInfo = new DepartmentProduct();
            depProductInfo.ConnectString = SiteConfig.ConnectString;
            try
            {
                if (depProductInfo.Load(new Guid(productId), UserState.DepartmentID))
                {
                    return depProductInfo;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception err)
            {
                Alert(err.Message);
                return null;
            }
        }

        /// <summary>
        /// 返回列表的选中值
        /// </summary>
        public string GetSelectIds()
        {
            // Walks the grid rows and collects the DataKeys value of each row whose chkSelect box
            // is checked. If rows 0 and 2 are checked with keys A and C, the result is "A,C"; with
            // none checked it is "", which callers test for.
            string id = "";
            for (int i = 0; i < gvList.Rows.Count; i++)
            {
                CheckBox select = (CheckBox)gvList.Rows[i].Cells[0].FindControl("chkSelect");
                if (select.Checked)
                {
                    string cellVal = gvList.DataKeys[i].Value.ToString();
                    if (id == "")
                    {
                        id += cellVal;
                    }
                    else
                    {
                        id = string.Format("{0},{1}", id, cellVal);
                    }
                }
            }
            return id;
        }

        /// <summary>
        /// 保存操作
        /// </summary>
        private void SaveData()
        {
            DepartmentProduct depProductInfo = new DepartmentProduct();
            depProductInfo.ConnectString = SiteConfig.ConnectString;

            // The recommend flag is true only when the selected value is "1".
            bool recommend = (rbtDepartmentRecommend.SelectedValue == "1" ? true : false);

            // Only an existing row is updated. After ClearForm, ProductID is Guid.Empty and
            // nothing is saved.
            if (ProductID != Guid.Empty)
            {
                decimal departmentPrice;
                // If TryParsePrice reports failure, the method returns without saving and stays on
                // the edit panel.
                if (!TryParsePrice(txtDepartmentPrice.Text, out departmentPrice))
                    return;
                // byte.Parse and int.Parse throw on an empty selection, and nothing in this method
                // catches that. On success the page returns to the list; on failure it alerts and
                // stays on the edit panel.
                if (depProductInfo.Update(UserState.DepartmentID, ProductID, byte.Parse(rbtSaleStatus.SelectedValue),
                    departmentPrice, recommend, int.Parse(ddlOrderNo.SelectedValue)))
                {
                    ControlUI(EnumPageMode.List);
                }
                else
                {
                    Alert("信息保存失败！");
                }
            }
        }
        #endregion


        /// <summary>
        /// Reports, as display text, whether CheckRight finds the product in the department's list
        /// using the value 2. It returns an empty string after an error alert.
        /// </summary>
        public string CheckStatus(string productId)
        {
            try
            {
                DepartmentProduct depProduct = new DepartmentProduct();
                depProduct.ConnectString = SiteConfig.ConnectString;
                if (depProduct.CheckRight(UserState.DepartmentID, new Guid(productId), 2))
                {
                    return "已添加";
                }
                else
                {
                    return "未添加";
                }
            }
            catch (Exception err)
            {
                Alert(err.Message);
                return "";
            }
        }

        #region 部门套餐添加与删除

        /// <summary>
        /// 判断当前选择套餐是否应添加到部门套餐表中
        /// </summary>
        public void CopeOrNot()
        {
            // Toggles one product for the department: a present row is deleted, and a missing one
            // is added. ProductID must be set first, since both branches and GetProductName read
            // it.
            try
            {
                DepartmentProduct depProduct = new DepartmentProduct();
                depProduct.ConnectString = SiteConfig.ConnectString;

                //如果部门套餐信息表中已存在本套餐信息，则删除本定义信息，否则进行添加操作
                if (depProduct.CheckRight(UserState.DepartmentID, ProductID, 2))
                {
                    if (depProduct.Delete(UserState.DepartmentID, ProductID))
                    {
                        Alert("从本地套餐库删除(" + GetProductName() + ")！");
                    }
                    else
                    {
                        Alert("从本地套餐库删除(" + GetProductName() + ")失败！");
                    }
                }
                else
                {
                    //添加条件是可以在店菜表中检索到，如果不存在，直接跳出
                    if (depProduct.LoadProduct(ProductID))
                    {
                        Product pt = new Product();
                        pt.ConnectString = SiteConfig.ConnectString;

                        decimal productPrice = 0;
                        bool productRecommend = false;

                        if (pt.Load(ProductID))
                        {
                            productPrice = pt.SalePrice;
                            productRecommend = pt.IsRecommend;
                        }

                        // Only a successful add is reported; when Add returns false, no message is
                        // shown.
                        if (depProduct.Add(UserState.DepartmentID, ProductID, productPrice, productRecommend, depProduct.OrderNo))
                        {
                            Alert("成功添加(" + GetProductName() + ")到本地套餐库！”");
                        }
                    }
                    else
                    {
                        Alert("添加(" + GetProductName() + ")到本地套餐库失败！");
                    }
                }
            }
            catch (Exception err)
            {
                Alert(err.Message);
            }

        }

        /// <summary>
        /// 批量删除套餐
        /// </summary>
        public void CopeOrNotDeleteBatch()
        {
            // Without the delete flag from ModuleItemRightControl this returns silently and
            // changes nothing.
            if (!IsCanDelete) return;
            try
            {
                if (GetSelectIds() != "")
                {
                    string[] idBatch = GetSelectIds().Split(',');
                    int rowCount = idBatch.Count();
                    foreach (string idBatchVal in idBatch)
                    {
                        DepartmentProduct depProduct = new DepartmentProduct();
                        depProduct.ConnectString = SiteConfig.ConnectString;
                        // Only ids found in the department's list are deleted. One exception ends
                        // the loop, and earlier deletes remain.
                        if (depProduct.CheckRight(UserState.DepartmentID, new Guid(idBatchVal), 2))
                        {
                            depProduct.Delete(UserState.DepartmentID, new Guid(idBatchVal));
                        }
                    }
                }
                else
                {
                    Alert("请选择要操作的项");
                }
            }
            catch (Exception err)
            {
                Alert(err.Message);
            }

        }

        /// <summary>
        /// 批量添加菜品
        /// </summary>
        public void CopeOrNotAddBatch()
        {
            try
            {
                if (GetSelectIds() != "")
                {
                    string[] idBatch = GetSelectIds().Split(',');
                    int rowCount = idBatch.Count();
                    foreach (string idBatchVal in idBatch)
                    {
                        DepartmentProduct depProduct = new DepartmentProduct();
                        depProduct.ConnectString = SiteConfig.ConnectString;
                        // Skips ids already in the department's list, then adds each remaining one
                        // the same way CopeOrNot does. The result of Add is ignored and no
                        // per-item message is shown.
                        if (!depProduct.CheckRight(UserState.DepartmentID, new Guid(idBatchVal), 2))
                        {
                            if (depProduct.LoadProduct(new Guid(idBatchVal)))
                            {
                                Product pt = new Product();
                                pt.ConnectString = SiteConfig.ConnectString;

                                decimal productPrice = 0;
                                bool productRecommend = false;

                                if (pt.Load(new Guid(idBatchVal)))
                                {
                                    productPrice = pt.SalePrice;
                                    productRecommend = pt.IsRecommend;
                                }

                                depProduct.Add(UserState.DepartmentID, new Guid(idBatchVal), productPrice, productRecommend, depProduct.OrderNo);

                            }
                        }
                    }
                }
                else
                {
                    Alert("请选择要操作的项");
                }
            }
            catch (Exception err)
            {
                Alert(err.Message);
            }

        }



        #endregion


        /// <summary>
        /// Maps the check to display text, "正常" for true and "锁定" for false. On error the exception
        /// message is appended to "程序出错" and returned as the text.
        /// </summary>
        public string GetUpDepartmentSaleStatus(string productId)
        {
            try
            {
                DepartmentProduct ptService = new DepartmentProduct();
                ptService.ConnectString = SiteConfig.ConnectString;

                if (ptService.GetUpDepartmentSaleStatus(new Guid(productId)))
                {
                    return "正常";
                }
                else
                {
                    return "锁定";
                }
            }
            catch (Exception err)
            {
                return "程序出错" + err.Message;
            }
        }
        /// <summary>
        /// Loads the current ProductID in the page's language and returns its name, or "" when not
        /// found. On error the exception message is returned in place of the name.
        /// </summary>
        public string GetProductName()
        {
            try
            {
                ProductSet set = new ProductSet();
                set.ConnectString = SiteConfig.ConnectString;

                if (set.Load(ProductID, LanguageID))
                {
                    return set.Name;
                }
                else
                {
                    return "";
                }
            }
            catch (Exception err)
            {
                return err.Message;
            }
        }

        #region 属性
        public string SortExpression
        {
            set { ViewState["SortExpression"] = value; }
            // Defaults to "" when unset.
            get
            {
                if (ViewState["SortExpression"] != null)
                {
                    return ViewState["SortExpression"].ToString();
                }
                return "";
            }
        }
        public string SortDirection
        {
            set { ViewState["SortDirection"] = value; }
            // Defaults to "asc" when unset.
            get
            {
                if (ViewState["SortDirection"] != null)
                {
                    return ViewState["SortDirection"].ToString();
                }
                else
                {
                    return "asc";
                }
            }
        }
        /// <summary>
        /// Maps the grid's "Ascending" to "asc" and any other value to "desc". If that equals the
        /// stored direction, the stored one flips, so stored "asc" plus grid "Ascending" becomes
        /// "desc". The flip happens whether or not the column changed, and the grid is rebound
        /// directly through ListData.
        /// </summary>
        public void Sort(string direction, string expression)
        {
            string _direction = direction == "Ascending" ? "asc" : "desc";
            if (SortDirection == _direction)
            {
                SortDirection = (SortDirection == "asc") ? "desc" : "asc";
            }
            else
            {
                SortDirection = _direction;
            }
            SortExpression = expression;

            ListData();
        }
        /// <summary>
        /// Has no ViewState entry of its own; it reads and writes the pager's PageSize, which
        /// ListData passes to the query.
        /// </summary>
        public int PageSize
        {
            set
            {
                this.xPager.PageSize = value;
            }
            get
            {
                return this.xPager.PageSize;
            }
        }

        #endregion

        #region 其它事件
        /// <summary>
        /// 虚拟删除按钮事件
        /// </summary>
        protected void ibtnDelete_Click(object sender, ImageClickEventArgs e)
        {
            // Removes every checked row from the department's list, then rebinds the grid.
            CopeOrNotDeleteBatch();
            ControlUI(EnumPageMode.List);
        }

        /// <summary>
        /// 批量添加功能
        /// </summary>
        protected void ibtnAdd_Click(object sender, ImageClickEventArgs e)
        {
            // Adds every checked row not yet in the department's list, then rebinds the grid.
            CopeOrNotAddBatch();
            ControlUI(EnumPageMode.List);
        }

        /// <summary>
        /// 按钮处理
        /// </summary>
        protected void gvList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            GridView gv = (GridView)sender;

            int selectedIndex = gv.EditIndex;
            // Command names are lowercased, so "EDI" and "edi" both match. CommandArgument must be
            // a Guid string or the constructor throws.
            switch (e.CommandName.ToLower())
            {
                //编辑按钮事件
                case "edi":
                    // ClearForm resets ProductID to Guid.Empty, so the id is assigned after it,
                    // and Edit mode then loads the row for that id.
                    ClearForm();
                    ProductID = new Guid(e.CommandArgument.ToString());
                    ControlUI(EnumPageMode.Edit);
                    break;
                //删除按钮事件
                case "del":
                    ProductID = new Guid(e.CommandArgument.ToString());
                    // A row's delete command toggles membership, so for a product not yet in the
                    // department's list it performs an add.
                    CopeOrNot();
                    ControlUI(EnumPageMode.List);
                    break;
            }
        }

        /// <summary>
        ///编写gridview绑定,添加排序图片事件
        /// </summary>
        protected void gvList_RowCreated(object sender, GridViewRowEventArgs e)
        {
            int i = 0;
            // Only header rows get icons. The first cell is skipped because i is 0 there, and i
            // grows by one for every cell.
            if (e.Row.RowType == DataControlRowType.Header)
            {
                foreach (TableCell h in e.Row.Cells)
                {
                    if (i > 0)
                    {
                        if (h.HasControls())
                        {
                            // A direct cast is used, so a first control that is not a LinkButton
                            // throws InvalidCastException.
                            LinkButton link = (LinkButton)h.Controls[0];
                            if (link != null)
                            {
                                Image Upicon = new Image();
                                try
                                {
                                    // The arrow follows the stored direction and is added only to
                                    // the column whose CommandArgument equals SortExpression.
                                    if (SortDirection == "asc")
                                    {
                                        Upicon.ImageUrl = "./images/ArrowUp.gif";
                                    }
                                    else
                                    {
                                        Upicon.ImageUrl = "./images/ArrowDown.gif";
                                    }

                                    //如果需要排序，就显示排序图片.
                                    if (SortExpression == link.CommandArgument)
                                    {
                                        h.Controls.Add(new LiteralControl(" "));
                                        h.Controls.Add(Upicon);
                                    }
                                }
                                finally
                                {
                                    if (Upicon != null)
                                        ((IDisposable)Upicon).Dispose();
                                }
                            }
                        }
                    }
                    i++;
                }
            }
        }

        /// <summary>
        /// 排序功能
        /// </summary>
        protected void gvList_Sorting(object sender, GridViewSortEventArgs e)
        {
            // Passes the grid's direction and expression to Sort, which keeps its own stored
            // direction.
            Sort(e.SortDirection.ToString(), e.SortExpression.ToString());
        }

        /// <summary>
        /// 保存/修改操作
        /// </summary>
        protected void lbtnSave_Click(object sender, EventArgs e)
        {
            // Saves the edit panel; SaveData itself decides whether to return to the list.
            SaveData();
        }

        /// <summary>
        /// 取消按钮事件处理
        /// </summary>
        protected void lbtnCancel_Click(object sender, EventArgs e)
        {
            // Discards the edit panel and rebinds the list.
            ControlUI(EnumPageMode.List);
        }

        /// <summary>
        /// 查询按钮点击事件
        /// </summary>
        protected void ibtnSearch_Click(object sender, ImageClickEventArgs e)
        {
            // Rebinds with the current keyword and type filter.
            ControlUI(EnumPageMode.List);
        }



        protected void ddlPageSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The new size applies from the current page index, which is not reset here.
            PageSize = int.Parse(ddlPageSize.SelectedValue);
            ControlUI(EnumPageMode.List);
        }




        protected void xPager_PageChanging(object src, Wuqi.Webdiyer.PageChangingEventArgs e)
        {
            // The index is set before rebinding so ListData queries the requested page.
            xPager.CurrentPageIndex = e.NewPageIndex;
            ControlUI(EnumPageMode.List);
        }
        protected void drProductType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only stores the filter; the grid is not rebound here, so the new type applies on the
            // next ListData call, such as a search click.
            ProductTypeID = new Guid(drProductType.SelectedValue);
        }
        #endregion
    }
}
