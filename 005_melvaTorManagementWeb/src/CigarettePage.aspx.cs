/*
 * Runs a back-office page that lists, filters, sorts, pages, adds, edits and deletes cigarette
 * products for the current user's department. All per-page state lives in ViewState so it survives
 * postbacks: the selected product, the type filter, the sort, the relationship code and the
 * permission flags. Page_Load runs once on the first request. It records the page state, derives
 * the button rights from privilege codes, binds the product type lists and shows the list. Grid
 * commands and buttons then go through ControlUI, which switches between the list panel and one of
 * two edit panels. Reads go through Cigarette, while deletes and department-level saves use
 * Cigarette or DepartmentProduct depending on the relationship code for the product.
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
using telveDor;
using System.Linq;

namespace melvaTorManagementWeb
{
    public partial class CigarettePage : PageBase
    {
        #region private properties
        //ProductID
        private Guid ProductID
        {
            // The key is stored as a Guid and read back through its string form. It must be set
            // before it is read, because with no ViewState entry the ToString call on null throws.
            get
            {
                return new Guid(ViewState["ProductID"].ToString());
            }
            set
            {
                // Setting Guid.Empty marks the form as a new record, since SaveData treats an
                // empty key as an add.
                ViewState["ProductID"] = value;
            }
        }
        /// <summary>
        /// This is the filter passed to the list query, set only when the user picks an entry in
        /// drProductType. It defaults to Guid.Empty, which is the same value as the filter's
        /// leading "please select" item.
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
        /// <summary>
        /// This flag is written only by ModuleItemRightControl. Convert.ToBoolean turns a missing
        /// entry (null) into false, so deletes are refused until that method has granted the right.
        /// </summary>
        public bool IsCanDelete
        {
            get
            {
                return Convert.ToBoolean(ViewState["IsCanDelete"]);
            }
        }
        /// <summary>
        /// Stored the same way as IsCanDelete, and set to true only when a privilege ANDs to 8.
        /// </summary>
        public bool IsCanEdit
        {
            get
            {
                return Convert.ToBoolean(ViewState["IsCanEdit"]);
            }
        }
        #endregion

        #region Page_Load
        /// <summary>
        /// 判断是否有生成缩略图
        /// </summary>
        /// <returns></returns>
        public bool MakeThumbnail()
        {
            // Only the exact query value "1" for thumb gives true. A missing parameter or any
            // other text, such as "true" or "01", gives false.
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

        /// <summary>
        /// 根据界面显示状态进行数据加载及界面初始化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The setup runs only on the first request; on postbacks the ViewState entries and
            // control state written here carry over. ModuleItemRightControl reads
            // PageState.CurrentModuleItemId, so the page state is recorded first. The type lists
            // are bound before any edit can select a type in them.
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

        #region 控制权限

        /// <summary>
        /// 权限控制
        /// </summary>
        private void ModuleItemRightControl()
        {
            // For each privilege of the current module item, the privilege's Code is ANDed with
            // the admin's EffectiveCode, and only the exact results 2, 4 and 8 grant anything.
            // Example: Code 4 with EffectiveCode 14 gives 4, which enables add and save. Code 4
            // with EffectiveCode 10 gives 0, which grants nothing.
            try
            {
                // Both flags are reset first, so an exception anywhere below leaves delete and
                // edit denied.
                ViewState["IsCanDelete"] = false;
                ViewState["IsCanEdit"] = false;
                Privilege pri = new Privilege();
                pri.ConnectString = SiteConfig.ConnectString;
                ModuleItem mi = new ModuleItem();
                mi.ConnectString = SiteConfig.ConnectString;
                mi.LoadByAdminForEffactCode(UserState.AdminID, new Guid(PageState.CurrentModuleItemId));
                List<Privilege> li = pri.ListByModuleItem(new Guid(PageState.CurrentModuleItemId));
                foreach (Privilege p in li)
                {
                    int eff = p.Code & mi.EffectiveCode;
                    // Each test checks for equality, not for a set bit. A privilege with Code 6
                    // and EffectiveCode 14 ANDs to 6 and matches none of the three cases. Result 2
                    // grants delete, and that flag also gates DeleteData and DeleteDataBatch.
                    if ((p.Code & mi.EffectiveCode) == 2)
                    {
                        ViewState["IsCanDelete"] = true;
                        ibtnDelete.Enabled = true;
                    } if ((p.Code & mi.EffectiveCode) == 4)
                    {
                        // Result 4 grants add. Adding also needs the save button, so both are
                        // enabled.
                        ibtnAdd.Enabled = true;
                        lbtnSave.Enabled = true;
                    } if ((p.Code & mi.EffectiveCode) == 8)
                    {
                        // Result 8 grants edit. Save is therefore enabled by either the add right
                        // or the edit right.
                        lbtnSave.Enabled = true;
                        ViewState["IsCanEdit"] = true;
                    }
                }
            }
            catch (Exception err)
            {
                // The error is shown to the user, and the flags keep the false values from the
                // reset above.
                Alert(err.Message);
            }
        }
        #endregion

        #region UI控制
        /// <summary>
        /// 重置表单
        /// </summary>
        private void ClearForm()
        {
            // ProductID set to Guid.Empty makes the next SaveData an add, and RlationShipType 1
            // routes that save through the Cigarette branch.
            KeyID = 0;
            ProductID = Guid.Empty;
            RlationShipType = 1;
            txtName.Text = "";
            txtKeywords.Text = "";
            txtName.Text = "";
            txtProductNo.Text = "";
            txtSalePrice.Text = "";
            txtCO.Text = "";
            txtNicotine.Text = "";
            txtPackage.Text = "";
            txtSpecification.Text = "";
            txtTar.Text = "";

            ddlOrderNo.Items.Clear();
            ddlOrderNos.Items.Clear();
            // Both order lists are refilled with the items 1 to N, where N comes from the app
            // setting; a setting of 5 gives the items "1" to "5". int.Parse throws if the setting
            // value is not an integer.
            for (int i = 1; i <= int.Parse(SiteConfig.AppSetting("排序最大值")); i++)
            {
                ddlOrderNo.Items.Add(i.ToString());
                ddlOrderNos.Items.Add(i.ToString());
            }
            // Index 0 selects order number 1 as the default for a new record.
            ddlOrderNo.SelectedIndex = 0;
            ddlOrderNos.SelectedIndex = 0;
        }

        /// <summary>
        /// 界面状态控制
        /// </summary>
        /// <param name="pageMode"></param>
        private void ControlUI(EnumPageMode pageMode)
        {
            // Each mode sets the visibility of the panels, the toolbar buttons and the search bar
            // together. List mode also queries again, so the grid shows any change made just
            // before.
            switch (pageMode)
            {
                case EnumPageMode.List:
                    ListData();
                    ListPanel.Visible = true;
                    EditPanel.Visible = false;
                    ibtnAdd.Visible = true;
                    ibtnDelete.Visible = true;
                    SearchBarStatus.Visible = true;
                    EditPanel2.Visible = false;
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
                    // LoadData must run before a panel is chosen, because it sets RlationShipType
                    // from the loaded record. A value of 1 shows the full product editor, and any
                    // other value shows the department-only editor EditPanel2.
                    LoadData();

                    if (RlationShipType == 1)
                    {
                        EditPanel.Visible = true;
                    }
                    else
                        EditPanel2.Visible = true;

                    ListPanel.Visible = false;
                    ibtnAdd.Visible = false;
                    ibtnDelete.Visible = false;
                    SearchBarStatus.Visible = false;
                    break;

 
                default:
                    break;
            }
        }
        #endregion

        #region 业务逻辑
        /// <summary>
        /// 删除数据
        /// </summary>
        private void  DeleteData()
        {
            // Nothing happens without the delete right. The CheckRight result for the user's
            // department and product decides which delete runs. Result 1 calls Cigarette.Delete,
            // and result 2 calls DepartmentProduct.Delete for that department and product. Any
            // other result deletes nothing and shows no message.
            if (!IsCanDelete) return;
            try
            {
                DepartmentProduct departmentProduct = new DepartmentProduct();
                departmentProduct.ConnectString = SiteConfig.ConnectString;
                int num = departmentProduct.GetNumByProductId(ProductID);
                Cigarette cigarette = new Cigarette();
                cigarette.ConnectString = SiteConfig.ConnectString;

                if (departmentProduct.CheckRight(UserState.DepartmentID, ProductID) == 1)
                {
                    if (cigarette.Delete(ProductID))
                    {
                        Alert("从本地香烟中删除(" + GetProductName() + ")！");
                        ControlUI(EnumPageMode.List);
                    }
                    else
                    {
                        Alert("从本地香烟中删除(" + GetProductName() + ")失败！");
                    }
                }
                if (departmentProduct.CheckRight(UserState.DepartmentID, ProductID) == 2)
                {
                    if (departmentProduct.Delete(UserState.DepartmentID, ProductID))
                    {
                        Alert("从本地香烟中删除(" + GetProductName() + ")！");
                    }
                    else
                    {
                        Alert("从本地香烟中删除(" + GetProductName() + ")失败！");
                    }
                }
            }
            catch (Exception err)
            {
                // On failure the message is shown and the grid is redrawn from a fresh query.
                Alert(err.Message);
                ControlUI(EnumPageMode.List);
            }
        }
        /// <summary>
        /// 判断某香烟是否可以删除
        /// </summary>
        /// <param name="departmentId"></param>
        /// <param name="productId"></param>
        /// <returns></returns>
        public bool CheckDelete(Guid departmentId, Guid productId)
        {
            // A thin wrapper over Cigarette.CheckDelete that turns any exception into false.
            // Callers therefore get "not deletable" when the check itself fails.
            try
            {
                Cigarette departmentProduct = new Cigarette();
                departmentProduct.ConnectString = SiteConfig.ConnectString;
                if (departmentProduct.CheckDelete(departmentId, productId))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception err)
            {
                return false;
            }
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        private void DeleteDataBatch()
        {
            // Takes the checked grid rows as one comma-joined id string, such as "a,b". Each id
            // then goes through the same CheckRight 1/2 rule as DeleteData.
            if (!IsCanDelete) return;
            DepartmentProduct departmentProduct = new DepartmentProduct();
            departmentProduct.ConnectString = SiteConfig.ConnectString;
            Cigarette cigarette = new Cigarette();
            cigarette.ConnectString = SiteConfig.ConnectString;

            if (GetSelectIds() != "")
            {
                string[] productIds = GetSelectIds().Split(',');
                int count = productIds.Count();
                // One try block wraps the whole loop. The first failing id, including one that is
                // not a valid Guid, stops the remaining ids, while the ids before it stay
                // processed. The list is refreshed in either case.
                try
                {
                    foreach (string productId in productIds)
                    {
                        if (departmentProduct.CheckRight(UserState.DepartmentID, new Guid(productId)) == 1)
                        {
                            cigarette.Delete(new Guid(productId));
                        }
                        if (departmentProduct.CheckRight(UserState.DepartmentID, new Guid(productId)) == 2)
                        {
                            departmentProduct.Delete(UserState.DepartmentID, new Guid(productId));
                        }
                    }
                }
                catch (Exception err)
                {
                    Alert("删除信息异常！");
                }

                ControlUI(EnumPageMode.List);
            }
            else
            {
                // With an empty selection the method only shows an alert and leaves the grid as it
                // is.
                Alert("请选中要删除的项！");
            }
        }

        /// <summary>
        /// 加载列表数据
        /// </summary>
        private void ListData()
        {
            try
            {
                Cigarette cigarette = new Cigarette();
                cigarette.ConnectString = SiteConfig.ConnectString;
                int? recordCount = 0;
                // Fetches one page of the department's cigarettes, filtered by language, trimmed
                // keywords and product type, and ordered by the stored sort. recordCount is passed
                // by ref and receives the total number of matching rows, which the pager needs to
                // lay out its pages.
                List<viewDepartmentCigarette> li = cigarette.Query(LanguageID, txtKeywords.Text.Trim(), SortExpression, SortDirection, PageSize, xPager.CurrentPageIndex, ref recordCount, UserState.DepartmentID, ProductTypeID);
                // The cast throws if Query leaves recordCount null.
                xPager.RecordCount = (int)recordCount;
                gvList.DataSource = li;
                gvList.DataBind();
            }
            catch (Exception err)
            {
                // The error is rethrown with its original stack trace, unlike most methods here,
                // which show an alert instead.
                throw;
            }

        }

        /// <summary>
        /// Holds the product's relationship code to the department. LoadData takes it from the
        /// loaded record and ClearForm resets it to 1. A value of 1 selects the full editor and the
        /// Cigarette save path; any other value selects the department-only path. A missing entry
        /// reads as 1.
        /// </summary>
        public int RlationShipType
        {
            get
            {
                if (ViewState["RlationShipType"] != null)
                    return int.Parse(ViewState["RlationShipType"].ToString());
                else
                    return 1;
            }
            set
            {
                ViewState["RlationShipType"] = value;
            }
        }

        /// <summary>
        /// 根据主键加载一条记录
        /// </summary>
        private void LoadData()
        {
            // Fills the controls of both edit panels from one view record for ProductID, in the
            // current language and department. This is needed because ControlUI picks which panel
            // to show only after this method returns. When Load returns false, the fields keep the
            // values ClearForm left.
            Cigarette c = new Cigarette();
            c.ConnectString = SiteConfig.ConnectString;
            
            viewDepartmentCigarette v = new viewDepartmentCigarette();
            try
            {
                if (c.Load(ProductID, LanguageID, UserState.DepartmentID, ref v))
                {
                    txtDepartmentPrice.Text = v.DepartmentPrice.ToString();
                    txtName.Text = v.Name;
                    txtProductNo.Text = v.ProductNo;
                    txtSalePrice.Text = v.SalePrice.ToString() ;

                    txtCO.Text = v.CO;
                    txtNicotine.Text = v.Nicotine;
                    txtPackage.Text = v.Package;
                    txtSpecification.Text = v.Specification;
                    txtTar.Text = v.Tar;
                    // Radio and drop-down selections are matched by item value. When the stored
                    // value is not among the items, FindByValue gives null and IndexOf gives -1,
                    // which clears the selection.
                    rbtIsReCommond.SelectedIndex = rbtIsReCommond.Items.IndexOf(rbtIsReCommond.Items.FindByValue(v.IsRecommend ? "1" : "0"));
                    ddlProductType.SelectedIndex = ddlProductType.Items.IndexOf(ddlProductType.Items.FindByValue(v.ProductTypeId.ToString()));

                    txtDepartmentPrice.Text = v.DepartmentPrice.ToString();
                    // The department price goes to the price boxes of both panels, as do the sale
                    // status and the department recommendation.
                    txtDepartmentPrice1.Text = v.DepartmentPrice.ToString();
                    rbtSaleStatus.SelectedIndex = rbtSaleStatus.Items.IndexOf(rbtSaleStatus.Items.FindByValue(v.SaleStatus.ToString()));
                    rblSaleStatus.SelectedIndex = rblSaleStatus.Items.IndexOf(rblSaleStatus.Items.FindByValue(v.SaleStatus.ToString()));
                    rbtDepartmentRecommend.SelectedIndex = rbtDepartmentRecommend.Items.IndexOf(rbtDepartmentRecommend.Items.FindByValue(v.DepartmentRecommend ? "1" : "0"));
                    rbtDepartmentRecommend1.SelectedIndex = rbtDepartmentRecommend.Items.IndexOf(rbtDepartmentRecommend.Items.FindByValue(v.DepartmentRecommend ? "1" : "0"));
                    this.RlationShipType = v.RelationshipType;
                    ////对排序列表赋值
                    ddlOrderNo.Items.Clear();
                    ddlOrderNos.Items.Clear();
                    for (int i = 1; i <= int.Parse(SiteConfig.AppSetting("排序最大值")); i++)
                    {
                        ddlOrderNo.Items.Add(i.ToString());
                        ddlOrderNos.Items.Add(i.ToString());
                    }
                    // The record's OrderNo starts at 1 but the list index starts at 0, so OrderNo
                    // 3 selects item "3" at index 2. An OrderNo outside 1 to N makes the
                    // SelectedIndex setter throw, and the catch below turns that into an alert.
                    ddlOrderNo.SelectedIndex = v.OrderNo-1;
                    ddlOrderNos.SelectedIndex = v.OrderNo-1;

                    rblPriceDisplayPosition.SelectedIndex = rblPriceDisplayPosition.Items.IndexOf(rblPriceDisplayPosition.Items.FindByValue(v.PriceDisplayPosition.ToString()));
                    // The stored color has no leading "#", so one is added for the picker, and
                    // SaveData strips it again. For example, "FF0000" is shown as "#FF0000" and
                    // saved back as "FF0000".
                    cpPriceDisplayColor.Color = string.Format("#{0}",v.PriceDisplayColor);
                }
            }
            catch (Exception err)
            {
                Alert(err.Message);
            }

        }


        /// <summary>
        /// Maps the product's up-department sale status to one of two display labels. An invalid
        /// Guid string or a data error gives an error label with the exception message, so callers
        /// get text rather than an exception.
        /// </summary>
        public string GetUpDepartmentSaleStatus(string productId)
        {
            try
            {
                DepartmentProduct departmentProduct = new DepartmentProduct();
                departmentProduct.ConnectString = SiteConfig.ConnectString;
                if (departmentProduct.GetUpDepartmentSaleStatus(new Guid(productId)))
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
        /// 获取选中项ID
        /// </summary>
        public string GetSelectIds()
        {
            // Walks the grid rows in order and joins the DataKeys value of each checked row with
            // commas, without a trailing comma. Checked rows 0 and 2 give "id0,id2"; no checked
            // row gives the empty string that DeleteDataBatch tests for. Every row's first cell is
            // expected to hold a CheckBox with the id chkSelect.
            string strIDs = "";
            for (int i = 0; i < gvList.Rows.Count; i++)
            {
                CheckBox chk = (CheckBox)gvList.Rows[i].Cells[0].FindControl("chkSelect");
                if (chk.Checked == true)
                {
                    string id = gvList.DataKeys[i].Value.ToString();
                    if (strIDs =="")
                    {
                        strIDs += id;
                    }
                    else
                    {
                        strIDs = strIDs + "," + id;
                    }
                }
            }
            return strIDs;
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        private void SaveData()
        {

            // RlationShipType picks the save path. A value of 1 adds or updates the full product
            // through Cigarette using the first panel's controls. Any other value only updates the
            // department's sale status, price, recommendation and order through DepartmentProduct,
            // using EditPanel2's controls.
            if (this.RlationShipType == 1)
            {
                Cigarette cigarette = new Cigarette();
                cigarette.ConnectString = SiteConfig.ConnectString;
                bool isRecommend = rbtIsReCommond.SelectedValue == "1" ? true : false;
                // This path reads the department recommendation from rbtDepartmentRecommend1 and
                // the department price from txtDepartmentPrice1, the first panel's copies. The
                // decimal, byte, int and Guid parses throw on empty or malformed input, such as an
                // empty sale price box, and this method has no catch.
                bool DepartmentRecommend = rbtDepartmentRecommend1.SelectedValue == "1" ? true : false;
                // An empty ProductID, as left by ClearForm, means an add; any other value updates
                // that product with the same arguments.
                if (ProductID == Guid.Empty)//add
                {
                    //参数（dataString、specification、Package、Tar、Nicotine、CO、langauageID、departmentID、IsRecommend、statue、SalePrice、productNo、productTypeId、saleStatus、departmentPrice、departmentRecommend，priceDisplayPosition,priceDisplayColor,orderNumber）

                    if (cigarette.Add(txtName.Text, txtSpecification.Text, txtPackage.Text, txtTar.Text, txtNicotine.Text, txtCO.Text, LanguageID, UserState.DepartmentID, isRecommend, 8, decimal.Parse(txtSalePrice.Text.ToString()), txtProductNo.Text, new Guid(ddlProductType.SelectedValue.ToString()), byte.Parse(rbtSaleStatus.SelectedValue.ToString()), decimal.Parse(txtDepartmentPrice1.Text.ToString()), DepartmentRecommend, 1, byte.Parse(rblPriceDisplayPosition.SelectedValue), this.cpPriceDisplayColor.Color.Replace("#", "").ToString(), int.Parse(this.ddlOrderNo.SelectedValue)))
                    {
                        ControlUI(EnumPageMode.List);
                    }
                    else
                    {
                        Alert("信息保存失败！");
                    }
                }
                else//edit
                {
                    if (cigarette.Update(ProductID, txtName.Text, txtSpecification.Text, txtPackage.Text, txtTar.Text, txtNicotine.Text, txtCO.Text, LanguageID, UserState.DepartmentID, isRecommend, 8, decimal.Parse(txtSalePrice.Text.ToString()), txtProductNo.Text, new Guid(ddlProductType.SelectedValue.ToString()), byte.Parse(rbtSaleStatus.SelectedValue.ToString()), decimal.Parse(txtDepartmentPrice1.Text.ToString()), DepartmentRecommend, 1, byte.Parse(rblPriceDisplayPosition.SelectedValue), this.cpPriceDisplayColor.Color.Replace("#", "").ToString(), int.Parse(this.ddlOrderNo.SelectedValue)))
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
                DepartmentProduct departmentProduct = new DepartmentProduct();
                departmentProduct.ConnectString = SiteConfig.ConnectString;
                bool isRecommend = rbtDepartmentRecommend.SelectedValue == "1" ? true : false;
                // The department path only edits existing links. With no ProductID it returns
                // without saving and without a message.
                if (ProductID == Guid.Empty)
                {
                    return;
                }
                else//edit
                {
                    decimal departmentPrice;
                    // When TryParsePrice reports failure, the save stops with no alert and the
                    // edit panel stays open.
                    if (!TryParsePrice(txtDepartmentPrice.Text, out departmentPrice))
                        return;
                    if (departmentProduct.Update(UserState.DepartmentID, ProductID, byte.Parse(rblSaleStatus.SelectedValue), departmentPrice, isRecommend, int.Parse(this.ddlOrderNos.SelectedValue)))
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
        /// 绑定香烟分类菜单
        /// </summary>
        public void BindProductType()
        {
            // Binds the department's product types to both the edit list and the filter list from
            // the same result. Only the filter gets a leading "please select" item, whose value is
            // Guid.Empty. drProductType_SelectedIndexChanged turns that item back into the default
            // ProductTypeID.
            try
            {
                ProductType productType = new ProductType();
                productType.ConnectString = SiteConfig.ConnectString;
                List<ProductType> li = productType.List(UserState.DepartmentID);
                ddlProductType.DataTextField = "Name";
                ddlProductType.DataValueField = "ProductTypeId";
                ddlProductType.DataSource = li;
                ddlProductType.DataBind();
                drProductType.DataTextField = "Name";
                drProductType.DataValueField = "ProductTypeId";
                drProductType.DataSource = li;
                drProductType.DataBind();
                drProductType.Items.Insert(0, new ListItem("请选择", Guid.Empty.ToString()));
            }

            catch (Exception err)
            {
                Alert(err.Message);
            }
        }
        /// <summary>
        /// 获取香烟名称
        /// </summary>
        /// <returns></returns>
        public string GetProductName()
        {
            // Returns the name for the current ProductID, or an empty string when Load finds
            // nothing. On failure it returns the exception message in place of a name, so the
            // delete alerts that embed it still get text.
            try
            {
                Cigarette c = new Cigarette();
                c.ConnectString = SiteConfig.ConnectString;
                if (c.Load(ProductID, LanguageID))
                {
                    return c.Name;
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
        #endregion
        #region 排序
        /// <summary>
        /// 排序字段
        /// </summary>
        public string SortExpression
        {
            get
            {
                // Defaults to an empty string when no sort has been chosen, and is passed to Query
                // unchanged.
                if (ViewState["SortExpression"] != null)
                {
                    return ViewState["SortExpression"].ToString();
                }
                else
                {
                    return "";
                }
            }
            set
            {
                ViewState["SortExpression"] = value;
            }
        }
        /// <summary>
        /// 排序方向
        /// </summary>
        public string SortDirection
        {

            get
            {
                // Defaults to "asc". Sort writes only "asc" or "desc" here.
                if (ViewState["SortDirection"] != null)
                {
                    return ViewState["SortDirection"].ToString();
                }
                else
                {
                    return "asc";
                }
            }
    
            set
            {
                ViewState["SortDirection"] = value;
            }
        }
        /// <summary>
        /// 排序
        /// </summary>
        /// <param name="direction">方向</param>
        /// <param name="expression">字段</param>
        public void Sort(string direction, string expression)
        {
            // The GridView's reported direction is mapped to "asc" or "desc". If that matches the
            // stored direction, the stored one is flipped; otherwise the mapped one is stored. For
            // example, stored "asc" with event "Ascending" becomes "desc", and stored "desc" with
            // event "Ascending" becomes "asc".
            string orgDirection = direction == "Ascending" ? "asc" : "desc";
            if (SortDirection == orgDirection)
            {
                SortDirection = SortDirection == "asc" ? "desc" : "asc";
            }
            else
            {
                SortDirection = orgDirection;
            }
            // The column is stored before ListData runs so the query uses it. The direction is not
            // reset when the column changes.
            SortExpression = expression;
            ListData();
        }
        #endregion
        #region 分页
        /// <summary>
        /// 页码大小
        /// </summary>
        public int PageSize
        {
            get
            {
                // The page size lives in the pager control rather than in ViewState, so ListData
                // and the pager read the same value.
                return xPager.PageSize;
            }
            set
            {
                xPager.PageSize = value;
            }
        }
        #endregion
 
     



        #region event

        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ibtnDelete_Click(object sender, ImageClickEventArgs e)
        {
            DeleteDataBatch();
        }
        /// <summary>
        /// 新增数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ibtnAdd_Click(object sender, ImageClickEventArgs e)
        {
            ControlUI(EnumPageMode.Add);
        }
        /// <summary>
        /// 数据行事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void gvList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            GridView gv = (GridView)sender;
            // CommandArgument carries the product Guid for both commands. Command names are
            // compared in lower case, so "Edi" and "EDI" both match "edi".
            int index = gv.EditIndex;
            switch (e.CommandName.ToLower())
            {
                //编辑数据
                case "edi":
                    // The form is cleared first so that no values from an earlier edit remain if
                    // the load fails. ProductID is then set before ControlUI loads the record.
                    ClearForm();
                    ProductID =  new Guid(e.CommandArgument.ToString());
                    ControlUI(EnumPageMode.Edit);
                    break;
                //删除数据
                case "del":
                    // ProductID is stored first because DeleteData reads it. The list is redrawn
                    // afterwards even when the delete was refused.
                    ProductID = new Guid(e.CommandArgument.ToString());
                    DeleteData();
                    ControlUI(EnumPageMode.List);
                    break;
            }
        }
        /// <summary>
        /// 表格头排序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void gvList_RowCreated(object sender, GridViewRowEventArgs e)
        {
            // In the header row, each cell after the first that starts with the sort LinkButton
            // gets an arrow image when its CommandArgument equals the stored sort column. The
            // arrow points up for "asc" and down otherwise. The first cell is skipped, which is
            // the checkbox column that GetSelectIds reads.
            int i = 0;
            if (e.Row.RowType == DataControlRowType.Header)
            {
                foreach (TableCell tc in e.Row.Cells)
                {
                    if (i > 0 && tc.HasControls())
                    {
                        LinkButton lb = ((LinkButton)tc.Controls[0]);
                        if (lb != null)
                        {
                            using (Image img = new System.Web.UI.WebControls.Image())
                            {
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
                                    // A space literal separates the header link from the arrow.
                                    tc.Controls.Add(new LiteralControl(" "));
                                    tc.Controls.Add(img);
                                }
                            }
                        }
                    }
                    i++;
                }
            }
        }
        /// <summary>
        /// 数据行排序事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void gvList_Sorting(object sender, GridViewSortEventArgs e)
        {
            Sort(e.SortDirection.ToString(), e.SortExpression.ToString());
        }
        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lbtnSave_Click(object sender, EventArgs e)
        {
            SaveData();
        }
        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lbtnCancel_Click(object sender, EventArgs e)
        {
            ControlUI(EnumPageMode.List);
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ibtnSearch_Click(object sender, ImageClickEventArgs e)
        {
            ControlUI(EnumPageMode.List);
        }
        /// <summary>
        /// 页码大小改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ddlPageSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The new size goes to the pager first, then the list is queried again with it. The
            // current page index is left unchanged.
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
            // The pager's index is set before the list refresh so that Query fetches the requested
            // page.
            xPager.CurrentPageIndex = e.NewPageIndex;
            ControlUI(EnumPageMode.List);
        }
        /// <summary>
        /// 香烟分类选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void drProductType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only stores the filter. The grid is not reloaded until a search or another list
            // refresh runs.
            ProductTypeID = new Guid(drProductType.SelectedValue);
        }

        protected void txtSalePrice_TextChanged(object sender, EventArgs e)
        {
            // Copies the sale price into the department price only while that box is empty, so a
            // price the user already typed is kept. For example, a sale price of "12.5" with an
            // empty department price sets it to "12.5".
            if (this.txtDepartmentPrice1.Text == "")
            {
                this.txtDepartmentPrice1.Text = this.txtSalePrice.Text;
            }
        }
        #endregion
    }
}
