/*
 * Runs a page where a department manages its drinks. A paged, sortable grid of drinks is filtered
 * by keyword and product type. Selected drinks can be added to or removed from the department's
 * own product records, one at a time or in batches, or opened to edit the department price, sale
 * status, recommendation and order number. Page_Load does its setup only on the first,
 * non-postback request: rights, language and product types, then the list. Most later postback
 * handlers end by calling ControlUI, which switches panels and re-queries the grid. The selected
 * product, type filter, sort settings and permission flags are carried between postbacks in
 * ViewState.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Wuqi.Webdiyer;

namespace melvaTorManagementWeb
{
    public partial class PublicDrink : PageBase
    {
        /// <summary>
        /// Holds the drink that the edit panel and the row commands act on. The setter stores a
        /// Guid, and the getter rebuilds it from its string form, so a value must have been set in
        /// an earlier step before it is read.
        /// </summary>
        private Guid ProductID
        {
            get { return new Guid(ViewState["ProductID"].ToString()); }
            set { ViewState["ProductID"] = value; }
        }

        /// <summary>
        /// Holds the type filter for ListData. It reads as Guid.Empty until a type is chosen, which
        /// is the same value as the "all" item that BindProductType puts at index 0.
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
            set { ViewState["ProductTypeID"] = value; }
        }

        /// <summary>
        /// Returns true only when the "thumb" query value is exactly "1". A missing value or any
        /// other text, such as "true" or "01", gives false.
        /// </summary>
        public bool MakeThumbnail()
        {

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
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Convert.ToBoolean turns a missing ViewState entry into false, so the flag is off until
        /// ModuleItemRightControl turns it on.
        /// </summary>
        public bool IsCanDelete
        {
            get { return Convert.ToBoolean(ViewState["IsCanDelete"]); }
        }

        public bool IsCanEdit
        {
            get { return Convert.ToBoolean(ViewState["IsCanEdit"]); }
        }

        /// <summary>
        /// Postbacks skip all of this and rely on ViewState and control state. Rights are loaded
        /// before the list is bound, and the language is loaded before ControlUI queries the grid
        /// with LanguageID.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                PageState.SetPageState(Request.Url.ToString());
                ModuleItemRightControl();
                GetLanguageId();
                BindProductType();
                ControlUI(EnumPageMode.List);
            }
        }

        /// <summary>
        /// Grants rights for the current module item by ANDing each privilege's code with the
        /// admin's effective code for that item. For example, code 4 with an effective code of 14
        /// gives 4, which enables add and save, while code 4 with an effective code of 2 gives 0
        /// and grants nothing. A result that is not exactly 2, 4 or 8, such as 6, matches no case.
        /// </summary>
        private void ModuleItemRightControl()
        {
            try
            {
                // Both flags are reset first, so if anything below throws, the page keeps no stale
                // rights.
                ViewState["IsCanDelete"] = false;
                ViewState["IsCanEdit"] = false;
                CmsManageFramework.Privilege privilegeObj = new CmsManageFramework.Privilege();
                privilegeObj.ConnectString = SiteConfig.ConnectString;
                CmsManageFramework.ModuleItem itemObj = new CmsManageFramework.ModuleItem();
                itemObj.ConnectString = SiteConfig.ConnectString;
                itemObj.LoadByAdminForEffactCode(UserState.AdminID, new Guid(PageState.CurrentModuleItemId));

                List<CmsManageFramework.Privilege> List = privilegeObj.ListByModuleItem(new Guid(PageState.CurrentModuleItemId));
                foreach (CmsManageFramework.Privilege privilege in List)
                {
                    switch (privilege.Code & itemObj.EffectiveCode)
                    {
                        case 2:
                            ViewState["IsCanDelete"] = true;
                            ibtnDelete.Enabled = true;
                            break;
                        case 4:
                            ibtnAdd.Enabled = true;
                            lbtnSave.Enabled = true;
                            break;
                        case 8:
                            lbtnSave.Enabled = true;
                            ViewState["IsCanEdit"] = true;
                            break;
                    }
                }
            }
            catch (Exception Ex)
            {
                this.Alert(Ex.Message);
            }
        }

        /// <summary>
        /// Resets the edit form. The order dropdown is refilled with "1" up to the configured
        /// maximum: a setting of 5 gives items "1" to "5", with "1" selected. int.Parse throws if
        /// the setting is missing or not numeric.
        /// </summary>
        private void ClearForm()
        {
            KeyID = 0;
            ProductID = Guid.Empty;
            txtKeywords.Text = "";
            ddlOrderNo.Items.Clear();
            for (int i = 1; i <= int.Parse(SiteConfig.AppSetting("排序最大值")); i++)
            {
                ddlOrderNo.Items.Add(i.ToString());
            }
            ddlOrderNo.SelectedIndex = 0;
        }

        /// <summary>
        /// Switches the page between its list, add and edit panels. Only List mode re-queries the
        /// grid, and Edit mode loads the form from ProductID, so ProductID must be set before Edit
        /// is chosen.
        /// </summary>
        private void ControlUI(EnumPageMode pageMode)
        {
            switch (pageMode)
            {
                case EnumPageMode.List:
                    this.ListData();
                    this.ListPanel.Visible = true;
                    this.EditPanel.Visible = false;
                    this.ibtnAdd.Visible = true;
                    this.ibtnDelete.Visible = true;
                    this.SearchBarStatus.Visible = true;
                    break;
                case EnumPageMode.Add:
                    this.ListPanel.Visible = false;
                    this.EditPanel.Visible = true;
                    this.ibtnAdd.Visible = false;
                    this.ibtnDelete.Visible = false;
                    this.SearchBarStatus.Visible = false;
                    ClearForm();
                    break;
                case EnumPageMode.Edit:
                    this.LoadData();
                    this.ListPanel.Visible = false;
                    this.EditPanel.Visible = true;
                    this.ibtnAdd.Visible = false;
                    this.ibtnDelete.Visible = false;
                    this.SearchBarStatus.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// Removes the checked drinks from the department, then lists again so the grid shows the
        /// change.
        /// </summary>
        protected void ibtnDelete_Click(object sender, ImageClickEventArgs e)
        {
            this.CopeOrNotDeleteBatch();
            this.ControlUI(EnumPageMode.List);
        }

        /// <summary>
        /// Adds the checked drinks to the department rather than opening the add form, then lists
        /// again.
        /// </summary>
        protected void ibtnAdd_Click(object sender, ImageClickEventArgs e)
        {
            this.CopeOrNotAddBatch();
            this.ControlUI(EnumPageMode.List);
        }

        /// <summary>
        /// 绑定产品类型
        /// </summary>
        public void BindProductType()
        {
            // Binds the drink types for the user's department. The "all" item is inserted after
            // DataBind, because DataBind would otherwise replace it. Its Guid.Empty value is what
            // ProductTypeID returns when no type is set.
            try
            {
                telveDor.ProductType obj = new telveDor.ProductType();
                obj.ConnectString = SiteConfig.ConnectString;
                List<telveDor.ProductType> list = obj.List(UserState.DepartmentID);
                this.drProductType.DataTextField = "Name";
                this.drProductType.DataValueField = "ProductTypeId";
                this.drProductType.DataSource = list;
                this.drProductType.DataBind();
                this.drProductType.Items.Insert(0, new ListItem("全部索引", Guid.Empty.ToString()));
            }
            catch (Exception Ex)
            {
                this.Alert(Ex.Message);
            }
        }

        /// <summary>
        /// Deletes the drink in ProductID. When CheckDelete reports that the drink is still tied to
        /// the department, a message is shown and nothing is deleted.
        /// </summary>
        private void DeleteData()
        {
            try
            {
                if (CheckDelete(UserState.DepartmentID, ProductID))
                {
                    Alert("请删除部门酒水！");
                    return;
                }
                else
                {
                    telveDor.Drink obj = new telveDor.Drink();
                    obj.ConnectString = SiteConfig.ConnectString;
                    if (!obj.Delete(ProductID))
                    {
                        Alert("删除失败");
                        return;
                    }
                    else
                    {
                        Alert("酒水已删除");
                        ControlUI(EnumPageMode.List);
                        return;
                    }
                }
            }
            catch (Exception Ex)
            {
                this.Alert(Ex.Message);
                this.ControlUI(EnumPageMode.List);
            }
        }

        /// <summary>
        /// 验证删除是否可用
        /// </summary>
        /// <param name="departmentId"></param>
        /// <param name="productId"></param>
        /// <returns>true:不能删除 Fase:可删除</returns>
        public bool CheckDelete(Guid departmentId, Guid productId)
        {
            // Passes the data layer's answer through: true means the delete is blocked. Any
            // exception is swallowed and returned as false.
            try
            {
                telveDor.Drink obj = new telveDor.Drink();
                obj.ConnectString = SiteConfig.ConnectString;
                if (obj.CheckDelete(departmentId, productId))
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
        /// Deletes each checked drink that CheckDelete does not block. Blocked ids are skipped
        /// without a message. An exception ends the loop, so the earlier ids stay deleted and a
        /// single alert is shown.
        /// </summary>
        private void DeleteDataBatch()
        {

            if (GetSelectIds() != "")
            {
                string[] array = GetSelectIds().Split(',');
                int number = array.Count();

                try
                {
                    foreach (string sn in array)
                    {
                        telveDor.Drink obj = new telveDor.Drink();
                        obj.ConnectString = SiteConfig.ConnectString;
                        if (!CheckDelete(UserState.DepartmentID, new Guid(sn)))
                        {
                            obj.Delete(new Guid(sn));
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
        /// Fetches one page of drinks filtered by language, trimmed keyword, department and type,
        /// sorted by the ViewState sort settings. The query fills recordCount by ref, and the pager
        /// uses that to size its page links.
        /// </summary>
        private void ListData()
        {
            try
            {
                telveDor.Drink obj = new telveDor.Drink();
                obj.ConnectString = SiteConfig.ConnectString;
                int? recordCount = 0;
                gvList.DataSource = obj.QueryByDepartmentRole
                    (LanguageID, this.txtKeywords.Text.Trim(), this.SortExpression, this.SortDirection, this.PageSize,
                    xPager.CurrentPageIndex, ref recordCount, UserState.DepartmentID, ProductTypeID);
                xPager.RecordCount = recordCount.Value;
                gvList.DataBind();
            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// 加载数据
        /// </summary>
        private void LoadData()
        {
            // Fills the edit panel from the department's record for ProductID. If no record
            // exists, the browser is sent back to the page's list URL.
            telveDor.DepartmentProduct obj = new telveDor.DepartmentProduct();
            obj.ConnectString = SiteConfig.ConnectString;
            try
            {
                if (obj.Load(ProductID, UserState.DepartmentID))
                {
                    txtDepartmentPrice.Text = obj.DepartmentPrice.ToString();
                    // Each radio list is selected by finding the item whose value matches the
                    // stored value. The recommend flag is stored as a bool and mapped to "1" or
                    // "0" to match the item values.
                    rbtSaleStatus.SelectedIndex = rbtSaleStatus.Items.IndexOf(rbtSaleStatus.Items.FindByValue(obj.SaleStatus.ToString()));
                    rbtDepartmentRecommend.SelectedIndex = rbtDepartmentRecommend.Items.IndexOf(rbtDepartmentRecommend.Items.FindByValue(obj.DepartmentRecommend ? "1" : "0"));
                    this.ddlOrderNo.Items.Clear();
                    for (int i = 1; i <= int.Parse(SiteConfig.AppSetting("排序最大值")); i++)
                    {
                        this.ddlOrderNo.Items.Add(i.ToString());
                    }
                    // The items are "1" up to the maximum, so OrderNo 3 selects index 2, which is
                    // item "3". An OrderNo above the configured maximum makes SelectedIndex throw,
                    // and the catch below reports it.
                    ddlOrderNo.SelectedIndex = obj.OrderNo - 1;
                }
                else
                {
                    Response.Redirect("PublicDrink.aspx");
                }
            }
            catch (Exception Ex)
            {
                this.Alert(Ex.Message);
            }
        }

        /// <summary>
        /// 获取部门酒水信息
        /// </summary>
        /// <param name="productId"></param>
        /// <returns></returns>
        public telveDor.DepartmentProduct LoadDataDepartmentProduct(string productId)
        {
            // Returns the department's record for a drink id string, or null when it is not found
            // or an error occurs. An error also raises an alert.
            telveDor.DepartmentProduct obj = new telveDor.DepartmentProduct();
            obj.ConnectString = SiteConfig.ConnectString;
            try
            {
                if (obj.Load(new Guid(productId), UserState.DepartmentID))
                {
                    return obj;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                this.Alert(Ex.Message);
                return null;
            }
        }

        /// <summary>
        /// 获取列表绑完UI后CheckBox被选中的项，用逗号分开
        /// </summary>
        /// <returns></returns>
        public string GetSelectIds()
        {

            // Joins the DataKeys of the checked rows with commas. For example, if rows 0 and 2 are
            // checked with keys A and C, the result is "A,C". An empty string means nothing is
            // checked, and callers test for that.
            string sn = "";
            for (int i = 0; i < gvList.Rows.Count; i++)
            {
                CheckBox chk = (CheckBox)gvList.Rows[i].Cells[0].FindControl("chkSelect");
                if (chk.Checked)
                {
                    // DataKeys is indexed by the same row index as Rows, so the key belongs to the
                    // row whose checkbox was read.
                    string str = gvList.DataKeys[i].Value.ToString();
                    if (sn == "")
                    {
                        sn = sn + str;
                    }
                    else
                    {
                        sn = String.Format("{0},{1}", sn, str);
                    }
                }
            }
            return sn;
        }

        /// <summary>
        /// Saves the edit panel for ProductID to the department's record. Nothing happens when
        /// ProductID is empty. On success the page returns to the list; on failure it stays in the
        /// edit panel with an alert.
        /// </summary>
        private void SaveData()
        {
            telveDor.DepartmentProduct obj = new telveDor.DepartmentProduct();
            obj.ConnectString = SiteConfig.ConnectString;
            // The "1" item of the recommend list means true, and any other value means false.
            bool DepartmentRecommend = rbtDepartmentRecommend.SelectedValue == "1" ? true : false;

            if (ProductID != Guid.Empty)
            {
                // A non-numeric price is refused with a message; byte.Parse still throws on an
                // empty sale-status selection, and nothing here catches that.
                decimal departmentPrice;
                if (!TryParsePrice(txtDepartmentPrice.Text, out departmentPrice))
                    return;
                if (obj.Update(UserState.DepartmentID, ProductID, byte.Parse(rbtSaleStatus.SelectedValue), departmentPrice, DepartmentRecommend, int.Parse(ddlOrderNo.SelectedValue)))
                {
                    this.ControlUI(EnumPageMode.List);
                }
                else
                {
                    this.Alert("信息保存失败！");
                }
            }
        }

        /// <summary>
        /// Gives a grid label showing whether the drink passes CheckRight with flag 2 for the
        /// user's department. The same check decides add or delete in CopeOrNot and in both batch
        /// methods. On error it alerts and returns an empty label.
        /// </summary>
        public string CheckStatus(string productId)
        {
            try
            {
                telveDor.DepartmentProduct obj = new telveDor.DepartmentProduct();
                obj.ConnectString = SiteConfig.ConnectString;
                if (obj.CheckRight(UserState.DepartmentID, new Guid(productId), 2))
                {
                    return "已添加";
                }
                else
                {
                    return "未添加";
                }
            }
            catch (Exception Ex)
            {
                Alert(Ex.Message);
                return "";
            }
        }

        /// <summary>
        /// Does nothing unless ModuleItemRightControl granted delete. For each checked id, the
        /// department record is deleted only when CheckRight with flag 2 succeeds, so ids already
        /// outside the department are skipped. An exception stops the loop after the ids handled so
        /// far.
        /// </summary>
        public void CopeOrNotDeleteBatch()
        {
            if (!IsCanDelete) return;
            try
            {
                if (GetSelectIds() != "")
                {
                    // GetSelectIds is run a second time here and rebuilds the same string from the
                    // current checkbox states.
                    string[] array = GetSelectIds().Split(',');
                    int number = array.Count();

                    foreach (string sn in array)
                    {
                        telveDor.DepartmentProduct obj1 = new telveDor.DepartmentProduct();
                        obj1.ConnectString = SiteConfig.ConnectString;
                        //delete
                        if (obj1.CheckRight(UserState.DepartmentID, new Guid(sn), 2))
                        {
                            obj1.Delete(UserState.DepartmentID, new Guid(sn));
                        }
                    }
                }
                else
                {
                    Alert("请选择要操作的项！");
                }
            }
            catch (Exception Ex)
            {
                Alert(Ex.Message);
            }
        }

        /// <summary>
        /// Toggles ProductID in the department. If CheckRight with flag 2 passes, the record is
        /// deleted. Otherwise, if LoadProduct succeeds, a record is added. ProductID must be set
        /// first, as gvList_RowCommand does before calling this.
        /// </summary>
        public void CopeOrNot()
        {
            try
            {
                telveDor.DepartmentProduct obj1 = new telveDor.DepartmentProduct();
                obj1.ConnectString = SiteConfig.ConnectString;

                if (obj1.CheckRight(UserState.DepartmentID, ProductID, 2))
                {
                    //delete
                    if (obj1.Delete(UserState.DepartmentID, ProductID))
                    {
                        Alert("从本地酒水库删除(" + GetProductName() + ")！");
                    }
                    else
                    {
                        Alert("从本地酒水库删除(" + GetProductName() + ")！失败");
                    }
                    return;
                }
                else if (obj1.LoadProduct(ProductID))
                {
                    //add
                    telveDor.Product obj = new telveDor.Product();
                    obj.ConnectString = SiteConfig.ConnectString;
                    // Price and recommend keep their defaults of 0 and false when the product
                    // cannot be loaded. The add still goes ahead with those values.
                    decimal price = 0;
                    bool isRecommend = false;
                    if (obj.Load(ProductID))
                    {
                        price = obj.SalePrice;
                        isRecommend = obj.IsRecommend;
                    }
                    // The order number passed is whatever obj1 holds after LoadProduct.
                    if (obj1.Add(UserState.DepartmentID, ProductID, price, isRecommend, obj1.OrderNo))
                    {
                        Alert("成功添加(" + GetProductName() + ")到本地酒水库！”");
                    }
                }
                else
                {
                    Alert("添加(" + GetProductName() + ")到本地酒水库失败！");
                }

            }
            catch (Exception Ex)
            {
                Alert(Ex.Message);
            }
        }

        /// <summary>
        /// For each checked id that fails CheckRight with flag 2 and loads through LoadProduct, a
        /// department record is added. It takes the product's sale price and recommend flag, or 0
        /// and false when the product does not load. Ids already in the department are skipped, and
        /// per-id add results are not reported.
        /// </summary>
        public void CopeOrNotAddBatch()
        {
            try
            {
                if (GetSelectIds() != "")
                {
                    string[] array = GetSelectIds().Split(',');
                    int number = array.Count();

                    foreach (string sn in array)
                    {
                        telveDor.DepartmentProduct obj1 = new telveDor.DepartmentProduct();
                        obj1.ConnectString = SiteConfig.ConnectString;
                        if (!obj1.CheckRight(UserState.DepartmentID, new Guid(sn), 2))
                        {
                            if (obj1.LoadProduct(new Guid(sn)))
                            {
                                //add
                                telveDor.Product obj = new telveDor.Product();
                                obj.ConnectString = SiteConfig.ConnectString;
                                decimal price = 0;
                                bool isRecommend = false;
                                if (obj.Load(new Guid(sn)))
                                {
                                    price = obj.SalePrice;
                                    isRecommend = obj.IsRecommend;
                                }
                                obj1.Add(UserState.DepartmentID, new Guid(sn), price, isRecommend, obj1.OrderNo);
                            }
                        }
                    }
                }
                else
                {
                    Alert("请选择要操作的项！");
                }

            }
            catch (Exception Ex)
            {
                Alert(Ex.Message);
            }
        }

        /// <summary>
        /// Turns the data layer's sale-status answer into one of two labels. On error it returns a
        /// label prefix followed by the exception message, so the grid shows the error text in the
        /// cell.
        /// </summary>
        public string GetUpDepartmentSaleStatus(string productId)
        {
            try
            {
                telveDor.DepartmentProduct obj = new telveDor.DepartmentProduct();
                obj.ConnectString = SiteConfig.ConnectString;

                if (obj.GetUpDepartmentSaleStatus(new Guid(productId)))
                {
                    return "正常";
                }
                else
                {
                    return "锁定";
                }
            }
            catch (Exception Ex)
            {
                return "程序出错" + Ex.Message;
            }
        }


        /// <summary>
        /// Reads the name of the drink in ProductID for the current language, for use in alert
        /// texts. It returns an empty string when the drink is not found, and the exception message
        /// when loading fails.
        /// </summary>
        public string GetProductName()
        {
            try
            {
                telveDor.Drink obj = new telveDor.Drink();
                obj.ConnectString = SiteConfig.ConnectString;
                if (obj.Load(ProductID, LanguageID))
                {
                    return obj.Name;
                }
                else
                {
                    return "";
                }
            }
            catch (Exception Ex)
            {
                return Ex.Message;
            }
        }


        #region 排序属性

        public string SortExpression
        {
            // An empty expression means no sort column has been chosen, and the query gets it as
            // is.
            get { if (ViewState["SortExpression"] != null) return ViewState["SortExpression"].ToString(); return ""; }
            set { ViewState.Add("SortExpression", value); }
        }

        public string SortDirection
        {
            // The direction is "asc" until Sort sets it.
            get { if (ViewState["SortDirection"] != null) return ViewState["SortDirection"].ToString(); return "asc"; }
            set { ViewState.Add("SortDirection", value); }
        }

        /// <summary>
        /// Maps the grid's direction to "asc" or "desc". If that already matches the stored
        /// direction, the stored one is flipped instead. For example, stored "asc" and a reported
        /// "Ascending" give "desc". Stored "desc" and a reported "Ascending" give "asc". The grid
        /// is then re-queried with the new settings.
        /// </summary>
        public void Sort(string direction, string expression)
        {
            string ascdesc = (direction == "Ascending") ? "asc" : "desc";
            if (this.SortDirection == ascdesc)
            {
                this.SortDirection = (this.SortDirection == "asc") ? "desc" : "asc";
            }
            else
            {
                this.SortDirection = ascdesc;
            }
            this.SortExpression = expression;
            this.ListData();
        }

        #endregion

        /// <summary>
        /// Reads and writes the pager's page size directly, so ListData and the pager always use
        /// the same size.
        /// </summary>
        public int PageSize
        {
            get { return xPager.PageSize; }
            set { xPager.PageSize = value; }
        }

        protected void gvList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // The EditIndex read into Status is not used by either command below.
            GridView gvOrderByProduct = (GridView)sender;
            //获取状态
            int Status = gvOrderByProduct.EditIndex;

            // The command name is lowercased, so "EDI" and "edi" both match. CommandArgument must
            // hold a Guid string, otherwise the Guid constructor throws.
            switch (e.CommandName.ToLower())
            {

                case "edi":
                    ProductID = new Guid(e.CommandArgument.ToString());
                    ControlUI(EnumPageMode.Edit);
                    break;
                case "del":
                    // The "del" command toggles through CopeOrNot, so for a drink not yet in the
                    // department it adds the drink instead of removing it.
                    ProductID = new Guid(e.CommandArgument.ToString());
                    CopeOrNot();
                    ControlUI(EnumPageMode.List);
                    break;
            }
        }

        /// <summary>
        /// Adds a sort arrow to the header cell whose LinkButton CommandArgument equals
        /// SortExpression. The arrow points up for "asc" and down otherwise. The first header cell
        /// is skipped, and only cells that have controls are examined.
        /// </summary>
        protected void gvList_RowCreated(object sender, GridViewRowEventArgs e)
        {
            int i = 0;
            if (e.Row.RowType == DataControlRowType.Header)
            {
                foreach (System.Web.UI.WebControls.TableCell tc in e.Row.Cells)
                {
                    if (i > 0)//不给第1个添加排序
                    {
                        if (tc.HasControls())
                        {
                            LinkButton lb = (LinkButton)tc.Controls[0];
                            if (lb != null)
                            {
                                Image img = new Image();
                                try
                                {
                                    if (SortDirection == "asc")
                                    {
                                        img.ImageUrl = "./images/ArrowUp.gif";
                                    }
                                    else
                                    {
                                        img.ImageUrl = "./images/ArrowDown.gif";
                                    }

                                    //这个是指设置箭头指示
                                    if (this.SortExpression == lb.CommandArgument)
                                    {
                                        tc.Controls.Add(new LiteralControl(" "));
                                        tc.Controls.Add(img);
                                    }
                                }
                                finally
                                {
                                    if (img != null)
                                        ((IDisposable)img).Dispose();
                                }
                            }
                        }
                    }
                    i++;
                }
            }
        }

        /// <summary>
        /// Passes the grid's sort request to Sort, which works out the direction and re-lists.
        /// </summary>
        protected void gvList_Sorting(object sender, GridViewSortEventArgs e)
        {
            this.Sort(e.SortDirection.ToString(), e.SortExpression.ToString());

        }

        protected void lbtnSave_Click(object sender, EventArgs e)
        {
            // SaveData decides itself whether to go back to the list.
            SaveData();
        }

        protected void lbtnCancel_Click(object sender, EventArgs e)
        {
            // Leaves the edit panel without saving and re-lists.
            ControlUI(EnumPageMode.List);
        }

        protected void ibtnSearch_Click(object sender, ImageClickEventArgs e)
        {
            // Re-lists with the keyword and the stored type filter, which is how a new type
            // selection takes effect.
            ControlUI(EnumPageMode.List);
        }

        protected void ddlPageSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected value is parsed as the new page size. The pager keeps it, and the list
            // is re-queried at that size.
            PageSize = int.Parse(ddlPageSize.SelectedValue);
            ControlUI(EnumPageMode.List);
        }

        protected void xPager_PageChanging(object src, PageChangingEventArgs e)
        {
            // The index must be set before ControlUI, because ListData reads CurrentPageIndex.
            xPager.CurrentPageIndex = e.NewPageIndex;
            ControlUI(EnumPageMode.List);
        }


        protected void drProductType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only stores the chosen type in ViewState. The grid is not re-queried here, so the
            // filter applies on the next listing.
            ProductTypeID = new Guid(this.drProductType.SelectedValue);
        }



    }
}
