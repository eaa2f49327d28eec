/*
 * Code-behind for a page where the current department manages its market-price dishes. It shows a
 * sortable, paged grid filtered by keyword and product type, and an edit panel for the
 * department's own price, sale status, recommendation flag and order number. On the first request
 * it stores the page URL, turns the user's module rights into ViewState flags and button states,
 * binds the type dropdown and lists the data. Across postbacks, ViewState carries the selected
 * ProductID, the type filter, the sort settings and the rights flags. Grid commands and header
 * buttons add or remove dishes for the department, or open the edit panel for one of them, and
 * nearly every action ends in ControlUI(List), which queries the grid again.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using CmsManageFramework;
using telveDor;
using Wuqi.Webdiyer;

namespace melvaTorManagementWeb
{
    public partial class PublicSeasonDish : PageBase
    {
        /// <summary>
        /// 代表产品ID
        /// </summary>
        #region property
        private Guid ProductID
        {
            // The getter calls ToString on the stored value, so ProductID must be assigned before
            // it is read. ClearForm and the grid's row commands are where it gets set.
            get { return new Guid(ViewState["ProductID"].ToString()); }
            set { ViewState["ProductID"] = value; }
        }
        #endregion
        #region property
        /// <summary>
        /// The type filter passed to the list query. Guid.Empty means no type filter, and that is
        /// also the value of the first dropdown item.
        /// </summary>
        private Guid ProductTypeID
        {
            get
            {
                // With no selection stored yet, Guid.Empty is returned rather than failing on a
                // null ViewState entry.
                if (ViewState["ProductTypeID"] != null)
                {
                    return new Guid(ViewState["ProductTypeID"].ToString());
                }
                else
                {
                    return Guid.Empty;
                }
            }
            set { ViewState["ProductTypeID"] = value; }
        }
        #endregion

        /// <summary>
        /// Returns true only when the query string has thumb exactly equal to "1". A missing key or
        /// any other value, such as "true", gives false.
        /// </summary>
        public bool MakeThumbnail()
        {
            if (Request.QueryString["thumb"] == null)
            {
                return false;
            }
            if (Request.QueryString["thumb"].ToString() == ("1"))
            {
                return true;
            }
            return false;
        }

        // 可以修改，可以删除权限进行判断
        public bool IsCanDelete
        {
            // Convert.ToBoolean on a null ViewState entry gives false, so this reads false until
            // ModuleItemRightControl has stored a value.
            get { return Convert.ToBoolean(ViewState["IsCanDelete"]); }
        }
        public bool IsCanEdit
        {
            get { return Convert.ToBoolean(ViewState["IsCanEdit"]); }
        }
        #region Override
        /// <summary>
        /// All setup runs only on the first GET. On postbacks the grid, dropdowns and
        /// ViewState-backed properties keep their state, and the event handlers drive later
        /// rebinding.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                //++记录当前文件路径，在文件转向后的编辑页面可根据此路径进行NavigateUrl
                PageState.SetPageState(Request.Url.ToString());

                // Rights are worked out before the list is shown, so the delete and edit flags and
                // the button states are already set when the grid first renders.
                ModuleItemRightControl();
                //取得语种种类
                GetLanguageId();

                //绑定产品类别
                BindProductType();

                // List mode is shown last, after the type dropdown is bound.
                ControlUI(EnumPageMode.List);
            }
        }

        #endregion

        #region BindData
        /// <summary>
        /// Maps the privileges of the current module item, ANDed with the admin's effective code,
        /// onto button states and the IsCanDelete/IsCanEdit flags.
        /// </summary>
        private void ModuleItemRightControl()
        {
            try
            {
                // The flags start out false, so if loading rights throws, the user is left with no
                // delete or edit rights.
                ViewState["IsCanDelete"] = false;
                ViewState["IsCanEdit"] = false;
                #region 菜单按钮权限处理
                //根据权限控制添加，删除
                Privilege privilege = new Privilege(); privilege.ConnectString = SiteConfig.ConnectString;
                ModuleItem moduleItem = new ModuleItem(); moduleItem.ConnectString = SiteConfig.ConnectString;
                // Fills moduleItem.EffectiveCode for the signed-in admin and the current module.
                // Each privilege code below is masked against it.
                moduleItem.LoadByAdminForEffactCode(UserState.AdminID, new Guid(PageState.CurrentModuleItemId));
                //菜单权限集合
                List<Privilege> privileges = privilege.ListByModuleItem(new Guid(PageState.CurrentModuleItemId));
                //循环菜单权限集合
                foreach (Privilege item in privileges)
                {
                    // The test is for exact equality with a single bit. With EffectiveCode 6, a
                    // privilege of Code 2 gives 2 (delete), Code 4 gives 4 (add/save) and Code 8
                    // gives 0 (nothing). A privilege whose Code has several bits, such as 6,
                    // matches none of the three branches.
                    if ((item.Code & moduleItem.EffectiveCode) == 2)
                    {
                        ViewState["IsCanDelete"] = true;
                        ibtnDelete.Enabled = true;
                    }
                    if ((item.Code & moduleItem.EffectiveCode) == 4)
                    {
                        ibtnAdd.Enabled = true;
                        // The save button is enabled by either the add bit or the edit bit, but
                        // only the edit bit sets IsCanEdit.
                        lbtnSave.Enabled = true;
                    }
                    if ((item.Code & moduleItem.EffectiveCode) == 8)
                    {
                        lbtnSave.Enabled = true;
                        ViewState["IsCanEdit"] = true;
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // A failure while reading rights is shown as a message, not thrown, so the page
                // still loads with rights off.
                Alert(ex.Message);
            }
        }    
        #endregion
        /// <summary>
        /// 页面初始化
        /// </summary>
        private void ClearForm()
        {

            // Resets the form for a new edit. Setting ProductID to Guid.Empty here means SaveData
            // returns without saving unless a row command sets a real ID afterwards.
            KeyID = 0;

            ProductID = Guid.Empty;

            // Clearing the keyword box also clears the list filter, so the list shown after
            // leaving the edit panel is not filtered by keyword.
            txtKeywords.Text = "";
  
            ddlOrderNo.Items.Clear();
            // The order dropdown gets items "1" through N, where N is the app setting, and the
            // first one is selected. If the setting is missing or not an integer, int.Parse throws
            // here.
            for (int i = 1; i <= int.Parse(SiteConfig.AppSetting("排序最大值")); i++)
            {
                ddlOrderNo.Items.Add((i).ToString());
            }
            ddlOrderNo.SelectedIndex = 0;
        }
        #region Control UI
        /// <summary>
        /// The one switch between the list view and the edit panel. List mode queries again on
        /// every call, so any handler that ends here refreshes the grid with the current filter,
        /// sort and page.
        /// </summary>
        private void ControlUI(EnumPageMode pageMode)
        {
            switch (pageMode)
            {
                case EnumPageMode.List:
                    #region 列表
                    //绑定列表数据
                    ListData();
                    ListPanel.Visible = true; EditPanel.Visible = false;
                    ibtnAdd.Visible = true; ibtnDelete.Visible = true; SearchBarStatus.Visible = true;
                    break;
                    #endregion
                // Hides the list and batch buttons, then resets the edit form.
                case EnumPageMode.Add:
                    #region 增加
                    ListPanel.Visible = false; EditPanel.Visible = true;
                    ibtnAdd.Visible = false; ibtnDelete.Visible = false; SearchBarStatus.Visible = false;
                    ClearForm();

                    break;
                    #endregion
                case EnumPageMode.Edit:
                    #region 修改
                    // LoadData runs before the panels switch. If the department has no row for the
                    // product, LoadData redirects and the panel changes below never reach the
                    // browser.
                    LoadData();
                    ListPanel.Visible = false; EditPanel.Visible = true;
                    ibtnAdd.Visible = false; ibtnDelete.Visible = false; SearchBarStatus.Visible = false;
                    break;
                default:
                    break;
                    #endregion
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// 绑定产品类别
        /// </summary>
        public void BindProductType()
        {
            try
            {
                // Product types are scoped to the signed-in user's department.
                telveDor.ProductType ProductType = new telveDor.ProductType(); ProductType.ConnectString = SiteConfig.ConnectString;

                //绑定所有产品
                List<telveDor.ProductType> list = ProductType.List(UserState.DepartmentID);

                drProductType.DataTextField = "Name"; drProductType.DataValueField = "ProductTypeId";
                drProductType.DataSource = list;
                drProductType.DataBind();

                // The "all" item is inserted after DataBind, because binding replaces the
                // dropdown's items. Its value, Guid.Empty, matches the ProductTypeID default that
                // means no type filter.
                drProductType.Items.Insert(0, new ListItem("全部索引", Guid.Empty.ToString()));

            }
            catch (Exception ex)
            {
                Alert(ex.Message);
            }
        }

        /// <summary>
        /// 删除菜品
        /// </summary>
        private void DeleteData()
        {
            try
            {
                // When CheckDelete reports that the department still uses this product, deletion
                // is refused and the user is asked to remove the department's dish first.
                if (CheckDelete(UserState.DepartmentID, ProductID))
                {
                    Alert("请删除部门时价菜！");
                }
                else
                {
                    SeasonDish stmp = new SeasonDish();stmp.ConnectString = SiteConfig.ConnectString;
                    if (stmp.Delete(ProductID))
                    {
                        Alert("时价菜已删除");
                        // Only a successful delete refreshes the list. A failed delete leaves the
                        // current view as it is.
                        ControlUI(EnumPageMode.List);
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
                // After an exception the list is still shown again, so the user is not left on a
                // view with stale data.
                ControlUI(EnumPageMode.List);
            }
        }
       

        /// <summary>
        /// 检查部门菜品
        /// </summary>
        /// <param name="departmentId"></param>
        /// <param name="productId"></param>
        /// <returns></returns>
        public bool CheckDelete(Guid departmentId,Guid productId)
        {
            // Passes the department and product through to SeasonDish.CheckDelete and returns its
            // answer. Any exception is turned into false.
            try
            {
                SeasonDish sty = new SeasonDish();sty.ConnectString = SiteConfig.ConnectString;
                if (sty.CheckDelete(departmentId,productId))
                   return true;
                return false;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// 批量删除菜品
        /// </summary>
        private void DeleteDataBatch()
        {
            // GetSelectIds is called twice, once to test and once to split. Both calls scan the
            // grid's checkboxes as they stand in this postback.
            if (GetSelectIds() != "")
            {
                string[] listid = GetSelectIds().Split(',');
                int succCount = listid.Count();
                try
                {
                    // The try surrounds the whole loop, so one bad ID or failing delete stops the
                    // remaining IDs. Deletes already done are kept.
                    foreach (string stmp1 in listid)
                    {
                        SeasonDish stmp = new SeasonDish();stmp.ConnectString = SiteConfig.ConnectString;
                        //检查是否可以删除当前时价菜
                        if (!CheckDelete(UserState.DepartmentID,new Guid(stmp1)))//don't delete when using
                              stmp.Delete(new Guid(stmp1));
				    }
                }
                catch (Exception ex)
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
        /// 绑定列表数据
        /// </summary>
        private void ListData()
        {
            try
            {
                #region 列表
                var list = new SeasonDish();
                list.ConnectString = SiteConfig.ConnectString;
                // rows is passed by ref and filled by the query with the total count of matching
                // records, not just this page.
                var rows = new int?(0);
                // The query takes the keyword filter, the sort from ViewState, the pager's size
                // and current index, the department and the type filter, and returns one page of
                // rows.
                List<viewDepartmentSeasonDish> seasonDish = list.QueryByDepartmentRole(LanguageID, txtKeywords.Text.Trim(), SortExpression, SortDirection, PageSize, xPager.CurrentPageIndex, ref rows, UserState.DepartmentID, ProductTypeID);

                // The pager works out its page count from this total. For example, 45 records at
                // PageSize 20 give 3 pages.
                xPager.RecordCount = rows.Value;

                gvList.DataSource = seasonDish;
                gvList.DataBind();
                #endregion
            }
            catch (Exception ex)
            {
                // Only the message is kept when rethrowing. The exception reaches whichever
                // handler called ControlUI(List).
                throw new Exception(ex.Message);
            }
        }


        /// <summary>
        /// 根据ID读取信息之一
        /// </summary>
        private void LoadData()
        {
            DepartmentProduct u = new DepartmentProduct(); u.ConnectString = SiteConfig.ConnectString;
            try
            {
                // Loads the department-specific row for the selected product, so ProductID must
                // already be set. The grid's edi command does that.
                if (u.Load(ProductID, UserState.DepartmentID))
                {
                    txtDepartmentPrice.Text = u.DepartmentPrice.ToString();
                    // Selecting by IndexOf(FindByValue(...)) gives -1 when no radio item has the
                    // stored value, and -1 leaves the list with nothing selected.
                    rbtSaleStatus.SelectedIndex = rbtSaleStatus.Items.IndexOf(rbtSaleStatus.Items.FindByValue(u.SaleStatus.ToString()));
                    // The boolean recommendation flag is matched against radio values "1" and "0".
                    rbtDepartmentRecommend.SelectedIndex = rbtDepartmentRecommend.Items.IndexOf(rbtDepartmentRecommend.Items.FindByValue(u.DepartmentRecommend ? "1" : "0"));

                    ddlOrderNo.Items.Clear();
                    for (int i = 1; i <= int.Parse(SiteConfig.AppSetting("排序最大值")); i++)
                    {
                        ddlOrderNo.Items.Add((i).ToString());
                    }
                    // The order dropdown holds "1".."N" at indexes 0..N-1, so OrderNo 3 selects
                    // index 2, which is "3". An OrderNo above N, or below 0, makes the index out
                    // of range, and the resulting exception is shown by the catch below.
                    ddlOrderNo.SelectedIndex = (u.OrderNo) - 1;

                }
                else
                {
                    // When the branch has no row for this product, the user is sent away to
                    // its own list instead of being shown an empty form.
                    Response.Redirect("PublicSeasonDish.aspx");
                }
            }
            catch (Exception ex)
            {
                // Load or binding errors are shown as a message and the panel switch in ControlUI
                // still goes ahead.
                Alert(ex.Message);
            }
        }

        /// <summary>
        /// 根据ProductId 读取DepartmentProduct数据
        /// </summary>
        /// <param name="productId"></param>
        /// <returns></returns>
        public DepartmentProduct LoadDataDepartmentProduct(string productId)
        {
            // Returns the department's row for the given product ID string, or null when there is
            // none or an error occurs. On an error the message is also shown. A string that is not
            // a GUID fails inside the try.
            DepartmentProduct u; u = new DepartmentProduct(); u.ConnectString = SiteConfig.ConnectString;
            try
            {
                if (u.Load(new Guid(productId), UserState.DepartmentID))
                {
                   return  u;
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

        #region Methods
        /// <summary>
        /// 取得列表页面选中的行主键集合，字符串形式，逗号分隔
        /// </summary>
        /// <returns></returns>
        public string GetSelectIds()
        {
            // Walks the grid rows and joins the DataKeys values of the checked rows with commas.
            // With rows A, B and C where A and C are checked, the result is "A,C". If nothing is
            // checked, the result is "".
            string selectedIds = "";
            for (int i = 0; i < gvList.Rows.Count; i++)
            {
                // The cast assumes every data row has a CheckBox named chkSelect in its first
                // cell.
                CheckBox cb = (CheckBox)gvList.Rows[i].Cells[0].FindControl("chkSelect");
                if (cb.Checked)
                {
                    // DataKeys is indexed in step with Rows, so the key taken is the one for the
                    // checked row.
                    string var = gvList.DataKeys[i].Value.ToString();
                    if (selectedIds == "")
                    {
                        selectedIds += var;
                    }
                    else
                    {
                        selectedIds = string.Format("{0},{1}", selectedIds, var);
                    }
                }
            }
            return selectedIds;
        }
        #endregion

        #region DMLData
        /// <summary>
        /// 保存数据
        /// </summary>
        private void SaveData()
        {
            DepartmentProduct u;u = new DepartmentProduct();u.ConnectString = SiteConfig.ConnectString;

            // Radio value "1" means recommended. Any other value, including no selection, gives
            // false.
            bool departmentRecommend = (rbtDepartmentRecommend.SelectedValue == ("1")) ? true : false;
            // Guid.Empty is the value ClearForm leaves behind. Saving is skipped without a message
            // until a row command has chosen a product.
            if (ProductID == Guid.Empty)//保存经营菜品
            {
                return ;
            }

            #region 保存
            // An empty or malformed price is refused with a message.
            decimal departmentPrice;
            if (!TryParsePrice(txtDepartmentPrice.Text, out departmentPrice))
                return;
            // byte.Parse and int.Parse are not guarded, so an empty sale-status selection or an
            // empty order dropdown throws out of this method.
            if (
                                          u.Update(UserState.DepartmentID, ProductID, byte.Parse(rbtSaleStatus.SelectedValue),
                                               departmentPrice,
                                                departmentRecommend,int.Parse(ddlOrderNo.SelectedValue))
                                          
                )
            {
                // Going back to List mode on success also queries the grid again, so the saved
                // price and order show up at once.
                ControlUI(EnumPageMode.List);
            }
            else
            {
                Alert("信息保存失败！");
            }
            #endregion
        }

        /// <summary>
        /// 检查是否已添加
        /// </summary>
        /// <param name="productId"></param>
        /// <returns></returns>
        public string CheckStatus(string productId)
        {
            // Returns the status text for a product ID: "已添加" when CheckRight with code 2 is true
            // for the department, otherwise "未添加". After an error it shows the message and returns
            // "".
            try
            {
                DepartmentProduct DepartmentProduct; DepartmentProduct = new DepartmentProduct(); DepartmentProduct.ConnectString = SiteConfig.ConnectString;

                if (DepartmentProduct.CheckRight(UserState.DepartmentID,new Guid(productId),2))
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
        
        /// <summary>
        /// 添加时价菜
        /// </summary>
        public void CopeOrNot()
        {
            // Toggles the selected product for the department. If CheckRight with code 2 says the
            // department already has it, the row is deleted; otherwise it is added.
            try
            {
                DepartmentProduct DepartmentProduct; DepartmentProduct = new DepartmentProduct(); DepartmentProduct.ConnectString = SiteConfig.ConnectString;
                // ProductID must be set before this runs. The del row command sets it just before
                // calling.
                if (DepartmentProduct.CheckRight(UserState.DepartmentID,ProductID,2))
                {
                    if (DepartmentProduct.Delete(UserState.DepartmentID, ProductID))
                    {
                        Alert("从本地时价菜中删除(" + GetProductName() + ")！");
                    }
                    else
                    {
                        Alert("从本地时价菜中删除(" + GetProductName() + ")失败！");
                    }
                }
                else //添加
                {
                    // LoadProduct has to succeed before the add, because
                    // DepartmentProduct.OrderNo, read below, is passed to Add.
                    if (DepartmentProduct.LoadProduct(ProductID))
                    {
                        Product product = new Product();
                        product.ConnectString = SiteConfig.ConnectString;
                        // Price 0 and not recommended are the fallbacks used when the master
                        // Product row cannot be loaded.
                        decimal adjPrice = new decimal(0);
                        bool isRcommend = false;
                        if (product.Load(ProductID))
                        {
                            // A new department row starts with the product's own sale price and
                            // recommendation, which the department can change later in the edit
                            // panel.
                            adjPrice = product.SalePrice;
                            isRcommend = product.IsRecommend;
                        }
                        // A false return from Add produces no message. Only a failed LoadProduct
                        // reports that the add failed.
                        if (DepartmentProduct.Add(UserState.DepartmentID, ProductID, adjPrice, isRcommend,
                                               DepartmentProduct.OrderNo))
                        {
                            Alert("成功添加(" + GetProductName() + ")到本地时价菜中！”");
                        }
                    }
                    else
                    {
                        Alert("添加(" + GetProductName() + ")到本地时价菜中失败！");
                    }
                }
            }
            catch (Exception ex)
            {
                Alert(ex.Message);
            }
        }
        
        /// <summary>
        /// 批量删除产品
        /// </summary>
        public void CopeOrNotDeleteBatch()
        {
            // Does nothing unless the user has the delete right. This returns before any message,
            // so a user without the right gets no feedback.
            if (!IsCanDelete) return;
            try
            {
                if (GetSelectIds() != "")
                {
                    string[] listid = GetSelectIds().Split(',');
                    int succCount = listid.Count();
                    // Each checked ID is removed from the department only if CheckRight with code
                    // 2 says the department has it, so IDs that are not present are skipped. An
                    // exception stops the remaining IDs.
                    foreach (string stmp1 in listid)
                    {
                        DepartmentProduct DepartmentProduct; DepartmentProduct = new DepartmentProduct(); DepartmentProduct.ConnectString = SiteConfig.ConnectString;
                        if (DepartmentProduct.CheckRight(UserState.DepartmentID, new Guid(stmp1), 2))
                        {
                            DepartmentProduct.Delete(UserState.DepartmentID, new Guid(stmp1));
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
        /// <summary>
        /// 批量添加产品
        /// </summary>
        public void CopeOrNotAddBatch()
        {
            try
            {
                // Same selection handling as the batch delete, but the check is inverted: only IDs
                // the department does not yet have are added.
                if (GetSelectIds() != "")
                {
                    string[] listid = GetSelectIds().Split(',');
                    int succCount = listid.Count();
                    foreach (string stmp1 in listid)
                    {
                        DepartmentProduct DepartmentProduct; DepartmentProduct = new DepartmentProduct(); DepartmentProduct.ConnectString = SiteConfig.ConnectString;
                        if (!(DepartmentProduct.CheckRight(UserState.DepartmentID, new Guid(stmp1), 2)))
                        {
                            // As in CopeOrNot, LoadProduct must succeed to give
                            // DepartmentProduct.OrderNo. When it fails, the ID is skipped without
                            // any message.
                            if (DepartmentProduct.LoadProduct(new Guid(stmp1)))
                            {
                                Product product = new Product(); product.ConnectString = SiteConfig.ConnectString;
                                decimal adjPrice = new decimal(0);
                                bool isRcommend = false;
                                // The new department row copies the master product's sale price
                                // and recommendation, falling back to 0 and false when the product
                                // cannot be loaded.
                                if (product.Load(new Guid(stmp1)))
                                {
                                    adjPrice = product.SalePrice;
                                    isRcommend = product.IsRecommend;
                                }
                                DepartmentProduct.Add(UserState.DepartmentID, new Guid(stmp1), adjPrice, isRcommend,
                                                       DepartmentProduct.OrderNo);
                            }
                        }
                    }
                }
                else
                {
                    Alert("请选择要操作的项！");
                }
            }
            catch(Exception ex)
            {
                Alert(ex.Message);
            }
        }
        #endregion
        
        /// <summary>
        /// Turns DepartmentProduct.GetUpDepartmentSaleStatus for the product into the label "正常"
        /// (true) or "锁定" (false). On an error it returns the error text instead of throwing.
        /// </summary>
        public string GetUpDepartmentSaleStatus(string productId)
        {
            try
            {
                DepartmentProduct DepartmentProduct; DepartmentProduct = new DepartmentProduct(); DepartmentProduct.ConnectString = SiteConfig.ConnectString;
                if (DepartmentProduct.GetUpDepartmentSaleStatus(new Guid(productId)))
                {
                    return "正常";
                }
                else
                {
                    return "锁定";
                }
            }
            catch(Exception ex)
            {
                return "程序出错" + ex.Message;
            }
        }

        /// <summary>
        /// Looks up the name of the current ProductID in the current language, for use in the add
        /// and remove messages. It returns "" when not found and the exception message on an error,
        /// so the message text may contain that instead of a name.
        /// </summary>
        public string GetProductName()
        {
            try
            {
                SeasonDish S; S = new SeasonDish(); S.ConnectString = SiteConfig.ConnectString;
                if (S.Load(ProductID,LanguageID))
                {
                    return S.Name;
                }
                else
                {
                    return "";
                }
            }
            catch(Exception ex)
            {
                return ex.Message;
            }
        }

        #region 排序相关信息
        /// <summary>
        /// Sort column kept in ViewState. Empty means no column has been chosen yet.
        /// </summary>
        public string SortExpression
        {
            set { ViewState["SortExpression"] = value; }
            get
            {
                if (ViewState["SortExpression"] == null)
                {
                    return "";
                }
                else
                {
                    return ViewState["SortExpression"].ToString();
                }
            }
        }

        /// <summary>
        /// Defaults to "asc" until a sort has happened. Only the values "asc" and "desc" are ever
        /// stored here.
        /// </summary>
        public string SortDirection
        {
            set { ViewState["SortDirection"] = value; }
            get
            {
                if (ViewState["SortDirection"] == null)
                {
                    return "asc";
                }
                else
                {
                    return ViewState["SortDirection"].ToString();
                }
            }
        }

        /// <summary>
        /// 排序事件处理
        /// </summary>
        /// <param name="direction">方向</param>
        /// <param name="expression">表达式</param>
        public void Sort(string direction, string expression)
        {
            // The GridView's direction name is mapped to "asc" or "desc". Any value other than
            // "Ascending" counts as descending.
            string gvDirection;
            if (direction == "Ascending")
            {
                gvDirection = "asc";
            }
            else
            {
                gvDirection = "desc";
            }

            // When the grid reports the direction already stored, the stored direction is flipped.
            // For example, stored "asc" and grid "Ascending" give "desc"; stored "desc" and grid
            // "Ascending" give "asc". The expression is replaced either way, so a new column keeps
            // the current toggle state.
            if (SortDirection == gvDirection)
            {
                SortDirection = SortDirection == "asc" ? "desc" : "asc";
            }
            else
            {
                SortDirection = gvDirection;
            }
            SortExpression = expression;
            // Binds the list directly, without ControlUI, so the panel visibility stays as it is.
            ListData();
        }
        #endregion

        #region  分页相关信息
        public int PageSize
        {
            // Page size lives on the pager control, which carries it across postbacks. The list
            // query reads it from here.
            get { return xPager.PageSize; }
            set { xPager.PageSize = value; }
        }
        #endregion

        #region Control Event
        protected void ibtnDelete_Click(object sender, ImageClickEventArgs e)
        {
            // Removes the checked dishes from the department (subject to IsCanDelete) and then
            // reloads the list.
            CopeOrNotDeleteBatch();

            ControlUI(EnumPageMode.List);
        }

        protected void ibtnAdd_Click( object sender, ImageClickEventArgs e )
        {         
            // The header add button adds the checked dishes to the department in one batch. It
            // does not open the add form.
            CopeOrNotAddBatch();
            ControlUI(EnumPageMode.List);
        }


        protected void gvList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            GridView gv = (GridView)sender;
            // The row index is read from EditIndex but does not affect which product is used. The
            // product comes from CommandArgument.
            int index = gv.EditIndex;

            // Command names are lowercased, so "EDI" and "Del" match as well. CommandArgument must
            // be a GUID string, or new Guid throws here.
            switch (e.CommandName.ToLower())
            {
                case "edi":
                    // ClearForm runs first so the order dropdown is rebuilt and the keyword box
                    // emptied. ProductID is then set after it, since ClearForm sets it to
                    // Guid.Empty.
                    ClearForm();
                    ProductID = new Guid(e.CommandArgument.ToString());
                    ControlUI(EnumPageMode.Edit);
                    break;
                case "del":
                    ProductID = new Guid(e.CommandArgument.ToString());
                    // del toggles the product in or out of the department rather than only
                    // deleting it, because it calls CopeOrNot.
                    CopeOrNot();
                    ControlUI(EnumPageMode.List);
                    break;
                default:
                    break;
            }
        }

        protected void gvList_RowCreated(object sender, GridViewRowEventArgs e)
        {
            //排序图标
            int i = 0;
            // Header only: an arrow image is added next to the column that is currently sorted.
            if (e.Row.RowType == DataControlRowType.Header)
            {
                foreach (TableCell tc in e.Row.Cells)
                {
                    // Cell 0 is skipped. It is the selection checkbox column that GetSelectIds
                    // reads.
                    if (i > 0)
                    {
                        if (tc.HasControls())
                        {
                            // The first control of a sortable header cell is taken as the sort
                            // LinkButton. Its CommandArgument is compared with the stored sort
                            // expression.
                            LinkButton lb = (LinkButton)tc.Controls[0];
                            if (lb != null)
                            {
                                Image img = new Image();
                                try
                                {
                                    // The arrow follows the stored direction: up for "asc", down
                                    // for "desc".
                                    if (SortDirection == "asc")
                                    {
                                        img.ImageUrl = "./images/ArrowUp.gif";
                                    }
                                    else
                                    {
                                        img.ImageUrl = "./images/ArrowDown.gif";
                                    }
                                    if (SortExpression == lb.CommandArgument)
                                    {
                                        tc.Controls.Add(new LiteralControl(" "));
                                        tc.Controls.Add(img);
                                    }
                                }
                                finally
                                {
                                    img.Dispose();
                                }
                            }
                        }
                    }
                    i = i + 1;
                }
            }
        }

        protected void gvList_Sorting(object sender, GridViewSortEventArgs e)
        {
            // The grid's own SortDirection enum is passed as its name ("Ascending" or
            // "Descending"). Sort compares it with the stored direction to decide the toggle.
            Sort(e.SortDirection.ToString(), e.SortExpression.ToString());
        }

        protected void lbtnSave_Click(object sender, EventArgs e)
        {
            // All validation and the choice between saving and going back are done inside
            // SaveData.
            SaveData();
        }

        protected void lbtnCancel_Click(object sender, EventArgs e)
        {
            // Cancelling drops the edit panel without saving and shows the list again with a fresh
            // query.
            ControlUI(EnumPageMode.List);
        }

        protected void ibtnSearch_Click(object sender, ImageClickEventArgs e)
        {
            // The search button just lists again. The keyword box and the stored type filter are
            // read inside ListData.
            ControlUI(EnumPageMode.List);
        }

        protected void ddlPageSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The new size is applied to the pager before listing, so the query uses it. The
            // current page index is kept as it is.
            PageSize = int.Parse(ddlPageSize.SelectedValue); ControlUI(EnumPageMode.List);
        }

        protected void xPager_PageChanging(object src, PageChangingEventArgs e)
        {
            // The pager index has to be set before ListData runs, because the query reads
            // CurrentPageIndex.
            xPager.CurrentPageIndex = e.NewPageIndex; ControlUI(EnumPageMode.List);
        }

        protected void drProductType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only stores the filter and does not list again. The grid changes at the next search,
            // paging or sort. Choosing the first item stores Guid.Empty, which clears the filter.
            ProductTypeID =  new Guid(drProductType.SelectedValue);
        }
        #endregion
    }
}
