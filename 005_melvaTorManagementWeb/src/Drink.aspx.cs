/*
 * Runs a back-office ASP.NET page for a department's drinks: a paged, sortable, type-filtered grid
 * plus two edit panels, toggled by ControlUI. On the first load it reads the user's rights into
 * ViewState and button states, binds the type dropdowns and shows the list. Grid row commands
 * store the row's id in the ViewState-backed ProductID, then call the delete, edit, recommend,
 * lock or sold-out helpers, most of which return to list mode. RlationShipType, set by ClearForm
 * or LoadData, decides whether a save goes to Drink Add/Update or to a department-only
 * DepartmentProduct update. A save therefore needs one of those two calls first.
 */
#region 命名空间

using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using telveDor;
using CmsManageFramework;

#endregion

namespace melvaTorManagementWeb
{
    /// <summary>
    /// melvaTor 酒水管理
    /// 文件名：Drink.aspx.cs
    /// </summary>
    public partial class DrinkPage : PageBase
    {
        ///  <summary>
        /// 设置或取得菜肴ID
        /// </summary>
        ///
        private Guid ProductID
        {
            get
            {
                // Precondition: ProductID must be assigned earlier in the page's life. With no
                // ViewState entry the indexer yields null and ToString throws. Values round-trip
                // as Guid text, so the Guid.Empty stored by ClearForm reads back as Guid.Empty.
                return new Guid(ViewState["ProductID"].ToString());
            }
            set
            {
                ViewState["ProductID"] = value;
            }
        }

        private Guid ProductTypeID
        {
            get
            {
                // When no type has been chosen this returns Guid.Empty, the same value the "全部索引"
                // entry in drProductType carries, so both cases pass the same filter to
                // Drink.Query.
                if (ViewState["ProductTypeID"] != null)
                {
                    return new Guid(ViewState["ProductTypeID"].ToString());
                }
                return Guid.Empty;
            }
            set
            {
                ViewState["ProductTypeID"] = value;
            }
        }


        /// <summary>
        /// 该模块项目是否删除权限
        /// </summary>
        public bool IsCanDelete
        {
            get
            {
                // Convert.ToBoolean(null) is false, so before ModuleItemRightControl runs, or if
                // it fails, the delete right reads as false.
                return Convert.ToBoolean(ViewState["IsCanDelete"]);
            }
        }

        /// <summary>
        /// 该模块项目是否编辑权限
        /// </summary>
        public bool IsCanEdit
        {
            get
            {
                // Follows the same rule as IsCanDelete: a missing entry reads false, and only
                // ModuleItemRightControl sets it true, on a code match of 8.
                return Convert.ToBoolean(ViewState["IsCanEdit"]);
            }
        }

        /// <summary>
        /// 控制样式
        /// </summary>
        /// <returns></returns>
        public bool MakeThumbnail()
        {
            // Returns true only when the query string has thumb exactly "1". If it is absent or
            // has any other value, such as "0" or "true", the result is false.
            if (Request.QueryString["thumb"] == null)
            {
                return false;
            }
            else if (Request.QueryString["thumb"].ToString() == "1")
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        #region 回调事件
        /// <summary>
        /// 页面初始化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Setup runs only on the first request. Later postbacks rely on the ViewState and
            // control state kept from it, so rights, type lists and the grid are not rebuilt on
            // each event.
            if (!IsPostBack)
            {
                PageState.SetPageState(Request.Url.ToString());

                // Rights are computed before the list is shown, and ControlUI(List) then binds the
                // grid.
                ModuleItemRightControl();
                GetLanguageId();
                BindProductType();

                ControlUI(EnumPageMode.List);
            }
        }

        #endregion

        #region 本页方法

        /// <summary>
        /// 设置该功能模块的权限
        /// </summary>
        private void ModuleItemRightControl()
        {
            try
            {
                // Both rights start at false, so a failed lookup or a user with no matching
                // privilege leaves delete and edit off.
                ViewState["IsCanDelete"] = false;
                ViewState["IsCanEdit"] = false;

                Privilege Privilege = new Privilege();
                Privilege.ConnectString = SiteConfig.ConnectString;
                ModuleItem ModuleItem = new ModuleItem();
                ModuleItem.ConnectString = SiteConfig.ConnectString;

                ModuleItem.LoadByAdminForEffactCode(UserState.AdminID, new Guid(PageState.CurrentModuleItemId));
                List<Privilege> Privilegeitemres = Privilege.ListByModuleItem(new Guid(PageState.CurrentModuleItemId));

                foreach (Privilege item in Privilegeitemres)
                {
                    // Each test needs the AND of the privilege code and the user's effective code
                    // to equal one exact value, not just share a bit. Example: Code 2 with
                    // EffectiveCode 14 gives 2 and grants delete, while Code 6 with EffectiveCode
                    // 14 gives 6 and matches none of the three tests.
                    if ((item.Code & ModuleItem.EffectiveCode) == 2)
                    {
                        //删除权限
                        ViewState["IsCanDelete"] = true;
                    }
                    // The add right enables both the add button and save, since new records are
                    // saved through lbtnSave. These buttons are switched on here, never off.
                    if ((item.Code & ModuleItem.EffectiveCode) == 4)
                    {
                        //添加权限
                        ibtnAdd.Enabled = true;
                        lbtnSave.Enabled = true;
                    }
                    // The edit right enables save and records IsCanEdit. Because save is shared,
                    // holding either add or edit alone is enough to use it.
                    if ((item.Code & ModuleItem.EffectiveCode) == 8)
                    {
                        //修改权限
                        lbtnSave.Enabled = true;
                        ViewState["IsCanEdit"] = true;
                    }
                }
            }
            catch (Exception exp)
            {
                // Any failure, such as a CurrentModuleItemId that is not a Guid, is shown as an
                // alert and leaves the rights as set so far.
                base.Alert(exp.Message);
            }
        }

        /// <summary>
        /// 清空表单
        /// </summary>
        private void ClearForm()
        {
            KeyID = 0;

            // Guid.Empty makes SaveData take its Add branch, and RlationShipType 1 routes the save
            // to Drink rather than DepartmentProduct.
            ProductID = Guid.Empty;
            RlationShipType = 1;
            txtName.Text = "";
            txtName.Text = "";
            txtSalePrice.Text = "0"; ;
            txtCapacity.Text = "";
            txtDepartmentPrice.Text = "";
            txtPlace.Text = "";
            txtPrecision.Text = "";
            txtTemperature.Text = "";
            txtYear.Text = "";
            txtUnit.Text = "";
            txtSummary.Text = "";
            ddlOrderNo.Items.Clear();
            ddlOrderNos.Items.Clear();

            // Both order lists are rebuilt as 1..N, with N read from the app setting on each loop
            // test; a non-integer setting makes int.Parse throw. With N = 50 the items are "1" to
            // "50" and "50" is preselected in both.
            for (int i = 1; i <= int.Parse(SiteConfig.AppSetting("排序最大值")); i++)
            {
                ddlOrderNo.Items.Add(new ListItem(i.ToString(), i.ToString()));
                ddlOrderNos.Items.Add(new ListItem(i.ToString(), i.ToString()));
            }

            ddlOrderNo.SelectedValue = SiteConfig.AppSetting("排序最大值");
            ddlOrderNos.SelectedValue = SiteConfig.AppSetting("排序最大值");
        }

        /// <summary>
        /// 界面的基本控制
        /// 功能：显示指定的Panel
        /// </summary>
        private void ControlUI(EnumPageMode pageMode)
        {
            switch (pageMode)
            {
                // List mode re-queries the data before showing the panel, so every path that
                // returns here also refreshes the grid with the current filter, sort and page.
                case EnumPageMode.List:
                    //数据列表
                    ListData();
                    ListPanel.Visible = true;
                    EditPanel.Visible = false;
                    ibtnAdd.Visible = true;
                    SearchBarStatus.Visible = true;
                    EditPanel2.Visible = false;
                    break;

                // Add mode hides the list and clears the form. ClearForm runs after the panel
                // switch and resets ProductID and RlationShipType for the coming save.
                case EnumPageMode.Add:
                    //添加数据,清空表单
                    ListPanel.Visible = false;
                    EditPanel.Visible = true;
                    ibtnAdd.Visible = false;
                    SearchBarStatus.Visible = false;
                    ClearForm();
                    break;

                case EnumPageMode.Edit:
                    //修改数据
                    LoadData();

                    // Type 1 records are edited in full on EditPanel. Any other value shows
                    // EditPanel2, where only the department sale status, department price and
                    // order can be changed.
                    if (RlationShipType == 1)
                    {
                        EditPanel.Visible = true;
                    }
                    else
                    {
                        EditPanel2.Visible = true;
                    }

                    ListPanel.Visible = false;
                    ibtnAdd.Visible = false;
                    SearchBarStatus.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// 是否在菜单夹中
        /// </summary>
        /// <returns></returns>
        public string CheckRight(Guid productId)
        {
            // Returns "是" when the product is in at least one of the department's menu books whose
            // Status is not 0, and "否" otherwise. Any exception also yields "否".
            try
            {
                //首先判断数据库中是否已经有这个菜
                CuisinesProduct product = new CuisinesProduct();
                product.ConnectString = SiteConfig.ConnectString;

                CuisinesProduct cp = product;

                MenuBook pMenu = new MenuBook();
                pMenu.ConnectString = SiteConfig.ConnectString;
                MenuBook pm = pMenu;

                // For each menu book id linked to the product, the department's menu book list is
                // fetched and searched, and the first active match ends the search.
                foreach (Guid menuBookId in cp.ListMenuBook(UserState.DepartmentID, productId, LanguageID).Select(c => c.MenuBookId))
                {
                    List<ViewDepartmentMenuBook> dmb = pm.List(UserState.DepartmentID);
                    if (dmb.Any(c => c.MenuBookId == menuBookId && c.Status != 0))
                    {
                        return "是";
                    }
                }
                return "否";
            }
            catch (Exception)
            {
                return "否";
            }
        }

        /// <summary>
        /// 锁定菜肴
        /// </summary>
        public void LockDish()
        {
            DepartmentProduct dish = new DepartmentProduct();
            dish.ConnectString = SiteConfig.ConnectString;
            DepartmentProduct dp = dish;

            // On success the list is rebuilt so the grid shows the new lock state. On failure the
            // page stays as it is and an alert is shown.
            if (dp.ChangeIsLock(UserState.DepartmentID, ProductID))
            {
                ControlUI(EnumPageMode.List);
            }
            else
            {
                Alert("设定酒水销售状态失败！");
            }
        }

        /// <summary>
        /// 沽清菜肴
        /// </summary>
        public void SoldoutDish()
        {
            DepartmentProduct dish = new DepartmentProduct();
            dish.ConnectString = SiteConfig.ConnectString;
            DepartmentProduct dp = dish;

            // Unlike lock and recommend, this call passes only ProductID and no department id.
            // Success rebuilds the list.
            if (dp.ChangeIsSoldOut(ProductID))
            {
                ControlUI(EnumPageMode.List);
            }
            else
            {
                Alert("沽清菜肴失败！");
            }
        }

        /// <summary>
        /// 设置推荐信息
        /// </summary>
        private void RecommendDish()
        {
            DepartmentProduct dish = new DepartmentProduct();
            dish.ConnectString = SiteConfig.ConnectString;
            DepartmentProduct dp = dish;

            // Success rebuilds the list, while failure shows an alert and keeps the current view.
            if (dp.ChangeIsRecommend(UserState.DepartmentID, ProductID))
            {
                ControlUI(EnumPageMode.List);
            }
            else
            {
                Alert("设置推荐信息失败！");
            }
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        private void DeleteData()
        {
            // Without the delete right this returns silently, including for each id in a batch
            // delete.
            if (!IsCanDelete) return;
            try
            {
                DepartmentProduct dish = new DepartmentProduct();
                dish.ConnectString = SiteConfig.ConnectString;
                DepartmentProduct dp = dish;

                Drink d = new Drink();
                d.ConnectString = SiteConfig.ConnectString;
                Drink d1 = d;

                dp.GetNumByProductId(ProductID);
                // CheckRight's code selects the kind of delete: 1 removes the drink itself through
                // Drink.Delete, 2 removes the department's product link through
                // DepartmentProduct.Delete, and any other value deletes nothing. The code is
                // queried again below, after the first branch may already have run.
                if (dp.CheckRight(UserState.DepartmentID, ProductID) == 1)
                {
                    //只有没被引用的总部菜肴才可以删除
                    if (d1.Delete(ProductID))
                    {
                        Alert("从本地酒水库删除(" + GetProductName() + ")！");
                        ControlUI(EnumPageMode.List);
                    }
                    else
                    {
                        Alert("从本地酒水库删除(" + GetProductName() + ")失败！");
                    }
                }
                // This branch shows an alert but does not return to list mode; callers such as the
                // "del" row command redisplay the list themselves.
                if (dp.CheckRight(UserState.DepartmentID, ProductID) == 2)
                {
                    if (dp.Delete(UserState.DepartmentID, ProductID))
                    {
                        Alert("从本地酒水库删除(" + GetProductName() + ")！");
                    }
                    else
                    {
                        Alert("从本地酒水库删除(" + GetProductName() + ")失败！");
                    }
                }
            }
            catch (Exception exp)
            {
                // Errors are shown as an alert and the list is rebuilt, so the page leaves any
                // half-finished view.
                base.Alert(exp.Message);
                ControlUI(EnumPageMode.List);
            }
        }

        /// <summary>
        /// 批量删除
        /// </summary>
        private void DeleteDataBatch()
        {
            // With RemoveEmptyEntries, no checked rows gives an empty array and no deletes. Each
            // id passes through ProductID, so DeleteData's rights and checks run per item, and
            // ProductID keeps the last id afterwards.
            string[] selectIds = GetSelectIds().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string item in selectIds)
            {
                ProductID = new Guid(item);
                DeleteData();
            }
            // This message follows the loop whatever each DeleteData call reported.
            Alert("批量删除成功");
        }

        /// <summary>
        /// 检查删除
        /// </summary>
        /// <returns></returns>
        public bool CheckDelete(Guid departmentId, Guid productId)
        {
            // Returns Drink.CheckDelete's answer for the given department and product; any
            // exception becomes false.
            try
            {
                Drink product = new Drink();
                product.ConnectString = SiteConfig.ConnectString;

                if (product.CheckDelete(departmentId, productId))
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

        /// <summary>
        /// 列出数据
        /// </summary>
        private void ListData()
        {
            try
            {
                Drink p = new Drink();
                p.ConnectString = SiteConfig.ConnectString;

                // Query fills recordCount by ref with the total row count, which the pager needs
                // to work out page numbers. It is read with .Value, so a null result would throw.
                int? recordCount = 0;

                // The query filters by language, trimmed keyword, department and ProductTypeID.
                // Sort order and paging come from the ViewState sort fields and from xPager's page
                // size and current index.
                List<viewDepartmentDrink> catalogs = p.Query(LanguageID, txtKeywords.Text.Trim(), SortExpression, SortDirection, PageSize, xPager.CurrentPageIndex, ref recordCount, UserState.DepartmentID, ProductTypeID);

                xPager.RecordCount = recordCount.Value;

                gvList.DataSource = catalogs;
                gvList.DataBind();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 设置或取得主键
        /// </summary>
        ///
        public int RlationShipType
        {
            get
            {
                // Defaults to 1 when nothing is stored, so a new record, or one never loaded, is
                // treated as a full drink record by ControlUI and SaveData.
                if (ViewState["RlationShipType"] != null)
                {
                    return int.Parse(ViewState["RlationShipType"].ToString());
                }
                return 1;
            }
            set
            {
                ViewState["RlationShipType"] = value;
            }
        }


        /// <summary>
        /// 加载菜肴
        /// </summary>
        private void LoadData()
        {
            Drink d = new Drink();
            d.ConnectString = SiteConfig.ConnectString;
            Drink d1 = d;

            viewDepartmentDrink vdp = new viewDepartmentDrink();

            try
            {
                // Load fills vdp by ref; when it returns false the form keeps its previous
                // contents.
                if (d1.Load(ProductID, LanguageID, UserState.DepartmentID, ref vdp))
                {
                    txtCapacity.Text = vdp.Capacity;
                    txtName.Text = vdp.Name;
                    txtPlace.Text = vdp.Place;
                    txtPrecision.Text = vdp.Precision;
                    txtTemperature.Text = vdp.Temperature;
                    txtYear.Text = vdp.Year;
                    txtSalePrice.Text = vdp.SalePrice.ToString();
                    txtProductNo.Text = vdp.ProductNo;
                    // FindByValue returns null for an unknown value, IndexOf then gives -1, and
                    // SelectedIndex -1 clears the selection instead of picking a wrong type.
                    ddlProductType.SelectedIndex = ddlProductType.Items.IndexOf(ddlProductType.Items.FindByValue(vdp.ProductTypeId.ToString()));
                    txtDepartmentPrice.Text = vdp.DepartmentPrice.ToString();
                    txtDepartmentPrice1.Text = vdp.DepartmentPrice.ToString();
                    // Both sale status lists are set, one per edit panel, so whichever panel
                    // RlationShipType chooses shows the stored status.
                    rbtSaleStatus.SelectedIndex = rbtSaleStatus.Items.IndexOf(rbtSaleStatus.Items.FindByValue(vdp.SaleStatus.ToString()));
                    rblSaleStatus.SelectedIndex = rblSaleStatus.Items.IndexOf(rblSaleStatus.Items.FindByValue(vdp.SaleStatus.ToString()));
                    RlationShipType = vdp.RelationshipType;

                    txtSummary.Text = vdp.Summary;
                    txtUnit.Text = vdp.Unit;

                    ddlOrderNo.Items.Clear();
                    ddlOrderNos.Items.Clear();

                    // The order items are rebuilt 1..N as in ClearForm, so the index is OrderNo -
                    // 1. For example, OrderNo 3 selects index 2, item "3".
                    for (int i = 1; i <= int.Parse(SiteConfig.AppSetting("排序最大值")); i++)
                    {
                        ddlOrderNo.Items.Add(i.ToString());
                        ddlOrderNos.Items.Add(i.ToString());
                    }
                    ddlOrderNo.SelectedIndex = vdp.OrderNo - 1;
                    ddlOrderNos.SelectedIndex = vdp.OrderNo - 1;

                    rblPriceDisplayPosition.SelectedIndex = rblPriceDisplayPosition.Items.IndexOf(rblPriceDisplayPosition.Items.FindByValue(vdp.PriceDisplayPosition.ToString()));
                    // The color is stored without '#'. It is prefixed here for the picker, and
                    // SaveData strips it again before saving.
                    cpPriceDisplayColor.Color = string.Format("#{0}", vdp.PriceDisplayColor);
                }
            }
            catch (Exception exp)
            {
                base.Alert(exp.Message);
            }
        }

        /// <summary>
        /// Maps the upper department's sale status to text: true gives "正常" and false gives "锁定".
        /// The id arrives as a string and is parsed into a Guid, and a malformed id or any other
        /// error gives "程序出错" plus the message.
        /// </summary>
        public string GetUpDepartmentSaleStatus(string productId)
        {
            try
            {
                DepartmentProduct dish = new DepartmentProduct();
                dish.ConnectString = SiteConfig.ConnectString;
                DepartmentProduct dp = dish;

                if (dp.GetUpDepartmentSaleStatus(new Guid(productId)))
                {
                    return "正常";
                }

                return "锁定";
            }
            catch (Exception exp)
            {
                return "程序出错" + exp.Message;
            }
        }

        /// <summary>
        /// 获得选择打印的条目编码
        /// </summary>
        /// <returns></returns>
        public string GetSelectIds()
        {
            string selectIds = "";
            // Walks every grid row on the current page and collects, comma-separated, the data key
            // of each row whose chkSelect box is checked. Example: rows 0 and 2 checked with keys
            // A and C give "A,C", and none checked gives "".
            for (int i = 0; i < gvList.Rows.Count; i++)
            {
                //表示当前的行的那个复选列是不是选中
                CheckBox cb = (CheckBox)gvList.Rows[i].Cells[0].FindControl("chkSelect");
                if (cb.Checked)
                {
                    //获得当前第i行被选中的id
                    string id = gvList.DataKeys[i].Value.ToString();
                    // The first id is added without a comma, so the list never starts with one.
                    if (selectIds == "")
                    {
                        selectIds += id;
                    }
                    else
                    {
                        selectIds = string.Format("{0},{1}", selectIds, id);
                    }
                }
            }
            return selectIds;
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        private void SaveData()
        {
            // RlationShipType, set by ClearForm or LoadData, picks the store: 1 writes the drink
            // through Drink, and anything else updates only the department's product link.
            if (RlationShipType == 1)
            {
                Drink d = new Drink();
                d.ConnectString = SiteConfig.ConnectString;
                Drink d1 = d;

                bool isSot = false;
                bool isRmd = false;

                // Guid.Empty, set by ClearForm, means a new drink; otherwise the loaded drink is
                // updated with the same arguments plus its id. decimal.Parse and byte.Parse throw
                // on bad input, and nothing in this method catches the exception.
                if (ProductID == Guid.Empty)
                {
                    // The sale price comes from txtSalePrice and the department price from
                    // txtDepartmentPrice1. isSot and isRmd are always false here, and the order is
                    // taken from ddlOrderNo.
                    if (d1.Add(txtName.Text, LanguageID, UserState.DepartmentID, txtYear.Text, txtPlace.Text, txtCapacity.Text, txtTemperature.Text, txtPrecision.Text, isSot, 4, decimal.Parse(txtSalePrice.Text), txtProductNo.Text, new Guid(ddlProductType.SelectedValue.ToString()), byte.Parse(rbtSaleStatus.SelectedValue.ToString()), decimal.Parse(txtDepartmentPrice1.Text.ToString()), isRmd, 1, byte.Parse(rblPriceDisplayPosition.SelectedValue), cpPriceDisplayColor.Color.Replace("#", "").ToString(), txtSummary.Text, txtUnit.Text, int.Parse(ddlOrderNo.SelectedValue), "", false))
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
                    if (d1.Update(ProductID, txtName.Text, LanguageID, UserState.DepartmentID, txtYear.Text, txtPlace.Text, txtCapacity.Text, txtTemperature.Text, txtPrecision.Text, isSot, 4, decimal.Parse(txtSalePrice.Text), txtProductNo.Text, new Guid(ddlProductType.SelectedValue.ToString()), byte.Parse(rbtSaleStatus.SelectedValue.ToString()), decimal.Parse(txtDepartmentPrice1.Text.ToString()), isRmd, 1, byte.Parse(rblPriceDisplayPosition.SelectedValue), cpPriceDisplayColor.Color.Replace("#", "").ToString(), txtSummary.Text, txtUnit.Text, int.Parse(ddlOrderNo.SelectedValue), "", false))
                    {
                        ControlUI(EnumPageMode.List);
                    }
                    else
                    {
                        Alert("信息保存失败！");
                    }
                }
            }
            else
            {
                DepartmentProduct dp = new DepartmentProduct();
                dp.ConnectString = SiteConfig.ConnectString;
                DepartmentProduct dp1 = dp;

                // On the department branch only existing products can be saved; with ProductID
                // empty nothing happens. The price comes from txtDepartmentPrice through
                // TryParsePrice, and a false result returns before any update.
                if (ProductID != Guid.Empty)
                {
                    decimal departmentPrice;
                    if (!TryParsePrice(txtDepartmentPrice.Text, out departmentPrice))
                        return;
                    // Sale status and order are read from the EditPanel2 controls rblSaleStatus
                    // and ddlOrderNos, not from their EditPanel counterparts.
                    if (dp1.Update(UserState.DepartmentID, ProductID, byte.Parse(rblSaleStatus.SelectedValue), departmentPrice, false, int.Parse(ddlOrderNos.SelectedValue)))
                    {
                        ControlUI(EnumPageMode.List);
                    }
                    else
                    {
                        Alert("信息保存失败！");
                    }
                }
            }
        }

        /// <summary>
        /// 绑定产品类别
        /// </summary>
        public void BindProductType()
        {
            try
            {
                ProductType pt = new ProductType();
                pt.ConnectString = SiteConfig.ConnectString;
                ProductType pt1 = pt;

                // One type list feeds both the edit-form dropdown and the list filter dropdown.
                List<ProductType> pts = pt1.List(UserState.DepartmentID);

                ddlProductType.DataTextField = "Name";
                ddlProductType.DataValueField = "ProductTypeId";
                ddlProductType.DataSource = pts;
                ddlProductType.DataBind();

                drProductType.DataTextField = "Name";
                drProductType.DataValueField = "ProductTypeId";
                drProductType.DataSource = pts;
                drProductType.DataBind();

                // The filter gets an extra first entry valued Guid.Empty, matching ProductTypeID's
                // default, so choosing it sends the same filter as having no type set. The edit
                // dropdown gets no such entry.
                drProductType.Items.Insert(0, new ListItem("全部索引", Guid.Empty.ToString()));
            }
            catch (Exception exp)
            {
                Alert(exp.Message);
            }
        }

        /// <summary>
        /// 获得菜肴的名字
        /// </summary>
        /// <returns></returns>
        public string GetProductName()
        {
            try
            {
                Drink p = new Drink();
                p.ConnectString = SiteConfig.ConnectString;
                // Returns the drink's name for the current ProductID and LanguageID, or "" if it
                // is not found. On an exception, the exception's message is returned in place of
                // the name.
                if (p.Load(ProductID, LanguageID))
                {
                    return p.Name;
                }
                return "";
            }
            catch (Exception exp)
            {
                return exp.Message;
            }
        }

        /// <summary>
        /// 设置或取得排序表达式
        /// </summary>
        ///
        public string SortExpression
        {
            get
            {
                // Empty means no column has been chosen yet. The header arrow in gvList_RowCreated
                // shows only on a column whose CommandArgument equals this value.
                if (ViewState["SortExpression"] != null)
                {
                    return ViewState["SortExpression"].ToString();
                }
                return "";
            }
            set
            {
                ViewState["SortExpression"] = value;
            }
        }

        /// <summary>
        /// 设置或取得排序顺序
        /// </summary>
        ///
        public string SortDirection
        {
            get
            {
                if (ViewState["SortDirection"] != null)
                {
                    return ViewState["SortDirection"].ToString();
                }
                // Defaults to "asc", and Sort compares the grid's requested direction against this
                // value on the first header click.
                return "asc";
            }
            set
            {
                ViewState["SortDirection"] = value;
            }
        }

        /// <summary>
        /// 设置或取得排序方式
        /// </summary>
        /// <param name="direction">排序顺序</param>
        /// <param name="expression">排序表达式</param>
        public void Sort(string direction, string expression)
        {
            // The grid's direction is mapped to "asc" or "desc" and compared with the stored one:
            // if they are equal the stored value flips, otherwise the requested one is adopted.
            // Example: stored "asc" with grid "Ascending" gives "desc", and stored "desc" with
            // grid "Ascending" gives "asc", so repeated clicks alternate.
            string d = direction == "Ascending" ? "asc" : "desc";

            if (SortDirection == d)
            {
                SortDirection = (SortDirection == "asc" ? "desc" : "asc");
            }
            else
            {
                SortDirection = d;
            }
            // The expression is stored before ListData, so both the query and the header arrows
            // use the new column.
            SortExpression = expression;
            ListData();
        } 
        #endregion

        /// <summary>
        /// 设置或取得页面大小
        /// </summary>
        ///
        public int PageSize
        {
            get
            {
                // The page size lives on the pager control itself, and ListData passes it to the
                // query.
                return xPager.PageSize;
            }
            set
            {
                xPager.PageSize = value;
            }
        }

        #region 控件事件

        /// <summary>
        /// 添加图片单击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ibtnAdd_Click(object sender, ImageClickEventArgs e)
        {
            // Switches to add mode. The right to do so comes from ibtnAdd being enabled by
            // ModuleItemRightControl.
            ControlUI(EnumPageMode.Add);
        }

        /// <summary>
        /// 批量删除酒水
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ibtnDelete_Click(object sender, ImageClickEventArgs e)
        {
            // Deletes every checked row on the current page, with rights checked per item inside
            // DeleteData.
            DeleteDataBatch();
        }

        /// <summary>
        /// GridView行命令事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void gvList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            GridView gridView = (GridView)sender;
            int selectedRowIndex = gridView.EditIndex;

            // Command names are lowercased before matching, so "Del" and "del" both match. Each
            // case first stores the row's CommandArgument as ProductID, which must be Guid text,
            // and then acts on it; unknown names do nothing.
            switch (e.CommandName.ToLower())
            {
                case "edi":
                    ProductID = new Guid(e.CommandArgument.ToString());
                    ControlUI(EnumPageMode.Edit);
                    break;

                case "del":
                    ProductID = new Guid(e.CommandArgument.ToString());
                    // DeleteData may already have rebuilt the list. This call shows the list in
                    // every case, including the CheckRight 2 path and the return when the delete
                    // right is missing.
                    DeleteData();
                    ControlUI(EnumPageMode.List);
                    break;

                case "rec":
                    ProductID = new Guid(e.CommandArgument.ToString());
                    RecommendDish();
                    break;

                case "lock":
                    ProductID = new Guid(e.CommandArgument.ToString());
                    LockDish();
                    break;

                case "soldout":
                    ProductID = new Guid(e.CommandArgument.ToString());
                    SoldoutDish();
                    break;
            }
        }

        /// <summary>
        /// Grid行创建事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void gvList_RowCreated(object sender, GridViewRowEventArgs e)
        {
            int index = 0;

            // Only header cells get sort arrows, and the index check skips the cell at index 0.
            if (e.Row.RowType == DataControlRowType.Header)
            {
                //创建完成

                foreach (TableCell tc in e.Row.Cells)
                {
                    if (index > 0 && tc.HasControls())
                    {
                        LinkButton lb = (LinkButton)tc.Controls[0];
                        if (lb != null)
                        {
                            using (Image image = new Image())
                            {
                                // The arrow reflects the stored direction, up for "asc" and down
                                // otherwise. It is added, after a space, only to the column whose
                                // sort argument equals SortExpression.
                                if (SortDirection == "asc")
                                {
                                    image.ImageUrl = "./images/ArrowUp.gif";
                                }
                                else
                                {
                                    image.ImageUrl = "./images/ArrowDown.gif";
                                }

                                if (SortExpression == lb.CommandArgument)
                                {
                                    tc.Controls.Add(new LiteralControl(" "));
                                    tc.Controls.Add(image);
                                }
                            }
                        }
                    }
                    index++;
                }
            }
        }

        /// <summary>
        /// 排序事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void gvList_Sorting(object sender, GridViewSortEventArgs e)
        {
            // Hands off to Sort, which works out the direction and reloads the grid.
            Sort(e.SortDirection.ToString(), e.SortExpression.ToString());
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lbtnSave_Click(object sender, EventArgs e)
        {
            // SaveData makes the add or update choice; on success it returns to list mode.
            SaveData();
        }

        /// <summary>
        /// 取消处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lbtnCancel_Click(object sender, EventArgs e)
        {
            // Leaves without saving, and the list is re-queried.
            ControlUI(EnumPageMode.List);
        }

        /// <summary>
        /// 查询数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ibtnSearch_Click(object sender, ImageClickEventArgs e)
        {
            // Search re-runs the list query with the current keyword and the ProductTypeID stored
            // by drProductType.
            ControlUI(EnumPageMode.List);
        }

        /// <summary>
        /// 修改每页记录数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ddlPageSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The new page size is stored on the pager and the list reloaded; the current page
            // index is kept.
            PageSize = int.Parse(ddlPageSize.SelectedValue);
            ControlUI(EnumPageMode.List);
        }

        /// <summary>
        /// 页码改变
        /// </summary>
        /// <param name="src"></param>
        /// <param name="e"></param>
        protected void xPager_PageChanging(object src, Wuqi.Webdiyer.PageChangingEventArgs e)
        {
            // The index must be set before ControlUI, since ListData reads
            // xPager.CurrentPageIndex.
            xPager.CurrentPageIndex = e.NewPageIndex;
            ControlUI(EnumPageMode.List);
        }

        /// <summary>
        /// 类别下拉框改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void drProductType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only stores the filter; the grid is not re-queried until a search, page change or
            // another list refresh.
            ProductTypeID = new Guid(drProductType.SelectedValue);
        }

        /// <summary>
        /// 价格变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void txtSalePrice_TextChanged(object sender, EventArgs e)
        {
            // Copies the sale price into the department price only while the department price is
            // empty, so a price typed by hand is not overwritten. Example: sale 30 with an empty
            // department price gives 30, while a department price of 25 stays 25.
            if (txtDepartmentPrice1.Text == "")
            {
                txtDepartmentPrice1.Text = txtSalePrice.Text;
            }
        }
        #endregion
    }
}
