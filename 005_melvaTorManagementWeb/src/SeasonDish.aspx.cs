/*
 * Lists, adds, edits, deletes and flags a department's dish records in one web form that switches
 * between a searchable, sortable, paged grid and two edit forms. On the first request Page_Load
 * reads the administrator's rights, binds the product type lists and shows the grid. Later
 * postbacks arrive through grid row commands and buttons: they store the chosen product in
 * ProductID and route through ControlUI. ViewState carries the state between requests: the product
 * id, relationship type, sort order, type filter and rights flags. Records with relationship type
 * 1 are saved through SeasonDish Add/Update, while other types only update DepartmentProduct
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Wuqi.Webdiyer;
using Karpach.WebControls;
using telveDor;

namespace melvaTorManagementWeb
{
    /// <summary>
    /// 文 件 名:SeasonDish
    /// 功能说明:管理时价菜
    /// </summary>
    public class SeasonDishPage : PageBase
    {
        /// <summary>
        /// Controls bound from the page markup. There are two parallel sets of edit inputs.
        /// ddlOrderNo, rbtSaleStatus and txtDepartmentPrice1 feed SaveData's RlationShipType 1
        /// path. ddlOrderNos, rblSaleStatus and txtDepartmentPrice feed the other path. LoadData
        /// fills both sets, and ClearForm rebuilds both order lists.
        /// </summary>
        protected System.Web.UI.WebControls.ImageButton ibtnAdd;
        protected System.Web.UI.WebControls.ImageButton ibtnDelete;
        protected System.Web.UI.HtmlControls.HtmlGenericControl SearchBarStatus;
        protected System.Web.UI.WebControls.ImageButton ibtnSearch;
        protected System.Web.UI.WebControls.TextBox txtKeywords;
        protected System.Web.UI.WebControls.DropDownList drProductType;
        protected System.Web.UI.WebControls.DropDownList ddlPageSize;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ListPanel;
        protected System.Web.UI.WebControls.GridView gvList;
        protected Wuqi.Webdiyer.AspNetPager xPager;
        protected System.Web.UI.HtmlControls.HtmlGenericControl EditPanel;
        protected System.Web.UI.WebControls.Label lblOperateMode;
        protected System.Web.UI.WebControls.TextBox txtName;
        protected System.Web.UI.WebControls.TextBox txtSalePrice;
        protected System.Web.UI.WebControls.TextBox txtUnit;
        protected System.Web.UI.WebControls.RadioButtonList rbtWeight;
        protected System.Web.UI.WebControls.TextBox txtProductNo;
        protected System.Web.UI.WebControls.TextBox txtCookingWay;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        protected System.Web.UI.WebControls.TextBox txtDepartmentPrice1;
        protected System.Web.UI.WebControls.RadioButtonList rbtSaleStatus;
        protected System.Web.UI.WebControls.DropDownList ddlProductType;
        protected System.Web.UI.WebControls.RadioButtonList rblPriceDisplayPosition;
        protected Karpach.WebControls.ColorPicker cpPriceDisplayColor;
        protected System.Web.UI.WebControls.DropDownList ddlOrderNo;
        protected System.Web.UI.WebControls.Button lbtnSave;
        protected System.Web.UI.WebControls.Button lbtnCancel;
        protected System.Web.UI.HtmlControls.HtmlGenericControl EditPanel2;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.TextBox txtDepartmentPrice;
        protected System.Web.UI.WebControls.RadioButtonList rblSaleStatus;
        protected System.Web.UI.WebControls.DropDownList ddlOrderNos;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Button Button2;
        /// <summary>
        /// 自编号
        /// </summary>
        private Guid ProductID
        {
            // Parses the Guid stored in ViewState, so ClearForm or a row command must assign a
            // value before it is read. Guid.Empty marks a new record, which SaveData treats as an
            // add.
            get {
                Guid tag = new Guid(ViewState["ProductID"].ToString());
                return tag;
            }
            set { ViewState["ProductID"] = value; }
        }

        /// <summary>
        /// 类系编号
        /// </summary>
        private Guid ProductTypeID
        {
            // Gives Guid.Empty until a type is chosen in drProductType. The filter's inserted
            // first entry also carries Guid.Empty, so choosing that entry and never choosing give
            // ListData the same value.
            get {
                if (ViewState["ProductTypeID"] != null)
                {
                    Guid tag = new Guid(ViewState["ProductTypeID"].ToString());
                    return tag;
                }
                return Guid.Empty;
            }
            set { ViewState["ProductTypeID"] = value; }
        }

        /// <summary>
        /// 是否生成略缩图
        /// </summary>
        /// <returns></returns>
        public bool MakeThumbnail()
        {
            // True only when the thumb query value is exactly "1". A missing key, "0", "01" or
            // "true" all give false.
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
        /// 当前管理员是否允许删除本条数据
        /// </summary>
        public bool IsCanDelete
        {
            // Convert.ToBoolean returns false for a missing ViewState entry, so delete stays
            // denied until ModuleItemRightControl stores true.
            get { return Convert.ToBoolean(ViewState["IsCanDelete"]); }
        }

        /// <summary>
        /// 当前管理员是否允许编辑本条数据
        /// </summary>
        public bool IsCanEdit
        {
            // Same default as IsCanDelete: false until ModuleItemRightControl stores true for a
            // matching edit privilege.
            get { return Convert.ToBoolean(ViewState["IsCanEdit"]); }
        }


        /// <summary>
        /// 页面加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Setup runs only on the first request, and later postbacks rely on ViewState for
            // rights, sort, filter and the current product. SetPageState is called before
            // ModuleItemRightControl, which reads PageState.CurrentModuleItemId. GetLanguageId is
            // called before the first ListData, which passes LanguageID to the query.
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
        /// 当前管理员对所操作模块的数据权限控制信息
        /// 存取的变量值说明 IsCanDelete-是否允许删除记录 IsCanEdit-是否允许编辑记录 
        /// </summary>
        private void ModuleItemRightControl()
        {
            try
            {
                // Both flags start false, so an administrator with no matching privilege ends with
                // delete and edit denied. This method only ever switches ibtnAdd and lbtnSave on.
                ViewState["IsCanDelete"] = false;
                ViewState["IsCanEdit"] = false; 
                CmsManageFramework.Privilege privilege = new CmsManageFramework.Privilege();
                privilege.ConnectString = SiteConfig.ConnectString;
                CmsManageFramework.ModuleItem moduleItem = new CmsManageFramework.ModuleItem();
                moduleItem.ConnectString = SiteConfig.ConnectString;
                moduleItem.LoadByAdminForEffactCode(UserState.AdminID, new Guid(PageState.CurrentModuleItemId));

                List<CmsManageFramework.Privilege> listPrivilege = privilege.ListByModuleItem(new Guid(PageState.CurrentModuleItemId));
                foreach (var item in listPrivilege)
                {
                    // Each privilege code is ANDed with the admin's effective code and grants only
                    // on an exact result of 2 (delete), 4 (add and save) or 8 (save and edit).
                    // Example: Code 8 with EffectiveCode 14 gives 8, so edit is granted. Code 4
                    // with EffectiveCode 8 gives 0 and grants nothing.
                    if ((item.Code & moduleItem.EffectiveCode) == 2)
                    {
                        ViewState["IsCanDelete"] = true;
                    }
                    if ((item.Code & moduleItem.EffectiveCode) == 4)
                    {
                        ibtnAdd.Enabled = true;
                        lbtnSave.Enabled = true;
                    }
                    if ((item.Code & moduleItem.EffectiveCode) == 8)
                    {
                        lbtnSave.Enabled = true;
                        ViewState["IsCanEdit"] = true;
                    }
                }

            }
            catch (Exception ex)
            {
                // Any failure, such as a CurrentModuleItemId that is not a Guid string, is shown
                // as an alert, and the page load goes on.
                Alert(ex.Message);
            }
        }

        /// <summary>
        /// 清除窗体内容
        /// </summary>
        private void ClearForm()
        {
            // Resets ProductID to Guid.Empty so SaveData adds rather than updates. Resets
            // RlationShipType to 1 so the first edit form and the SeasonDish save path are used.
            // The search keyword box is emptied too, so the next list is unfiltered by keyword.
            KeyID = 0;
            ProductID = Guid.Empty;
            RlationShipType = 1;
            txtName.Text = "";
            txtKeywords.Text = "";
            txtName.Text = "";
            txtProductNo.Text = "";
            txtSalePrice.Text  = "0";
            txtUnit.Text = "";
            txtCookingWay.Text = "";
            ddlOrderNo.Items.Clear();
            ddlOrderNos.Items.Clear();
            // Rebuilds both order lists as 1..N from the 排序最大值 setting and preselects N. With a
            // setting of 50, the lists hold "1" to "50" and "50" is selected. A non-numeric
            // setting makes int.Parse throw.
            for (int I = 1; I <= int.Parse(SiteConfig.AppSetting("排序最大值")); I++)
            {
                ddlOrderNo.Items.Add(new ListItem(I.ToString(), I.ToString()));
                ddlOrderNos.Items.Add(new ListItem(I.ToString(), I.ToString()));
            }
            ddlOrderNo.SelectedValue = SiteConfig.AppSetting("排序最大值");
            ddlOrderNos.SelectedValue = SiteConfig.AppSetting("排序最大值");
        }

        /// <summary>
        /// 控制UI
        /// </summary>
        /// <param name="pageMode">页面模式</param>
        private void ControlUI(EnumPageMode pageMode)
        {
            // Most handlers finish here. List rebinds the grid before showing it, Add clears the
            // form, and Edit loads the record first.
            switch (pageMode)
            {
                case EnumPageMode.List:
                    // ListData reads the keyword box, sort, page size, page index and type filter.
                    // Any handler that changes one of these calls this mode to apply it.
                    ListData();
                    ListPanel.Visible = true;
                    EditPanel.Visible = false;
                    ibtnAdd.Visible = true;
                    SearchBarStatus.Visible = true;
                    EditPanel2.Visible = false;
                    break;
                case EnumPageMode.Add:
                    ListPanel.Visible = false;
                    EditPanel.Visible = true;
                    ibtnAdd.Visible = false;
                    SearchBarStatus.Visible = false;
                    // ClearForm also resets ProductID, so a following save adds a new record.
                    ClearForm();
                    break;
                case EnumPageMode.Edit:
                    // LoadData must run before the panel choice because it sets RlationShipType
                    // from the record: 1 shows EditPanel and any other value shows EditPanel2.
                    LoadData();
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
        /// 检查该分店是否允许当前菜肴
        /// </summary>
        /// <param name="productId">菜肴编号</param>
        /// <returns>返回结果</returns>
        public string CheckRight(Guid productId)
        {
            // Returns "是" as soon as a menu book that holds the product for this department and
            // language also appears in the department's book list with nonzero Status. Otherwise,
            // or on any exception, it returns "否". Example: the product is in books A and B, and
            // the department lists A with Status 0 and B with Status 1. A is skipped and B yields
            // "是".
            try
            {
                CuisinesProduct p = new CuisinesProduct();
                p.ConnectString = SiteConfig.ConnectString;
                MenuBook book = new MenuBook();
                book.ConnectString = SiteConfig.ConnectString;
                foreach (Guid menuBookId in p.ListMenuBook(UserState.DepartmentID, productId, LanguageID).Select(x => x.MenuBookId))
                {
                    var list = book.List(UserState.DepartmentID);
                    if (list.Any(c => c.MenuBookId == menuBookId && c.Status != 0))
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
        /// 锁定菜
        /// </summary>
        public void LockDish()
        {
            // Applies ChangeIsLock to ProductID in the current department. On success the grid is
            // rebound to show the new state; on failure an alert is shown and the view is left
            // unchanged.
            DepartmentProduct department = new DepartmentProduct();
            department.ConnectString = SiteConfig.ConnectString;
            if (department.ChangeIsLock(UserState.DepartmentID, ProductID))
            {
                ControlUI(EnumPageMode.List);
            }
            else
            {
                Alert("设定时价菜销售状态失败！");
            }

        }

        /// <summary>
        /// 沽清菜
        /// </summary>
        public void SoldoutDish()
        {
            // Unlike LockDish and RecommendDish, ChangeIsSoldOut receives only ProductID and no
            // department id. Success rebinds the list and failure alerts.
            DepartmentProduct department = new DepartmentProduct();
            department.ConnectString = SiteConfig.ConnectString;
            if (department.ChangeIsSoldOut(ProductID))
            {
                ControlUI(EnumPageMode.List);
            }
            else
            {
                Alert("沽清菜肴失败！");
            }
        }

        /// <summary>
        /// 推荐菜
        /// </summary>
        private void RecommendDish()
        {
            // Same pattern as LockDish: success rebinds the list and failure alerts.
            DepartmentProduct department = new DepartmentProduct();
            department.ConnectString = SiteConfig.ConnectString;
            if (department.ChangeIsRecommend(UserState.DepartmentID, ProductID))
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
            // Without delete rights this returns silently, though the calling row command still
            // rebinds the list.
            if (!IsCanDelete) return;
            try
            {
                DepartmentProduct department = new DepartmentProduct();
                department.ConnectString = SiteConfig.ConnectString;

                SeasonDish book = new SeasonDish();
                book.ConnectString = SiteConfig.ConnectString;
                department.GetNumByProductId(ProductID);
                // DepartmentProduct.CheckRight decides what is removed. A result of 1 deletes the
                // SeasonDish record itself, and 2 deletes only the department's entry through
                // DepartmentProduct.Delete. Any other result deletes nothing and shows no message.
                if (department.CheckRight(UserState.DepartmentID, ProductID) == 1)
                {
                    if (book.Delete(ProductID))
                    {
                        Alert("从本地时价菜中删除(" + GetProductName() + ")！");
                        ControlUI(EnumPageMode.List);
                    }
                    else
                    {
                        Alert("从本地时价菜中删除(" + GetProductName() + ")失败！");
                    }
                }
                if (department.CheckRight(UserState.DepartmentID, ProductID) == 2)
                {
                    if (department.Delete(UserState.DepartmentID, ProductID))
                    {
                        Alert("从本地时价菜中删除(" + GetProductName() + ")！");
                    }
                    else
                    {
                        Alert("从本地时价菜中删除(" + GetProductName() + ")失败！");
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are reported and the list is rebound, so the grid stays in view.
                Alert(ex.Message);
                ControlUI(EnumPageMode.List);
            }
        }

        /// <summary>
        /// 检查菜肴能否删除
        /// </summary>
        /// <param name="departmentId">分店编号</param>
        /// <param name="productId">菜肴编号</param>
        /// <returns>菜肴能否删除</returns>
        public bool CheckDelete(Guid departmentId, Guid productId)
        {
            // Passes on SeasonDish.CheckDelete's answer and reports false when it throws, so a
            // failed check reads as "cannot delete".
            try
            {
                SeasonDish book = new SeasonDish();
                book.ConnectString = SiteConfig.ConnectString;
                if (book.CheckDelete(departmentId, productId))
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
        /// 批量删除数据
        /// </summary>
        private void DeleteDataBatch()
        {
            // Uses the same rights check and the same CheckRight 1/2 rule as DeleteData, applied
            // to each checked row.
            if (!IsCanDelete) return;
            DepartmentProduct department = new DepartmentProduct();
            department.ConnectString = SiteConfig.ConnectString;
            SeasonDish book = new SeasonDish();
            book.ConnectString = SiteConfig.ConnectString;
            string ids = GetSelectIds();
            if (ids != "")
            {
                // Ids are processed in grid order, and Delete results are not checked. An
                // exception, including a malformed id, stops the loop, leaves earlier deletions in
                // place and skips the list refresh.
                string[] arr_ids = ids.Split(',');
                try
                {

                    foreach (string sRecordId in arr_ids)
                    {
                        if (department.CheckRight(UserState.DepartmentID, new Guid(sRecordId)) == 1)
                        {
                            book.Delete(new Guid(sRecordId));
                        }
                        if (department.CheckRight(UserState.DepartmentID, new Guid(sRecordId)) == 2)
                        {
                            department.Delete(UserState.DepartmentID, new Guid(sRecordId));
                        }

                    }
                    ControlUI(EnumPageMode.List);

                }
                catch (Exception)
                {
                    Alert("删除信息异常！");
                }
            }
            else
            {
                Alert("请选中要删除的项！");
            }
        }
        /// <summary>
        /// 获取菜肴列表
        /// </summary>
        private void ListData()
        {
            try
            {
                SeasonDish seasonalDish = new SeasonDish();
                seasonalDish.ConnectString = SiteConfig.ConnectString;
                int? recordCount = 0;
                // Query fills recordCount by reference. The pager gets that total for its page
                // count, and the grid gets only the rows for the pager's current PageSize and
                // CurrentPageIndex.
                List<viewDepartmentSeasonDish> listItem = seasonalDish.Query(LanguageID, txtKeywords.Text.Trim(), SortExpression, SortDirection, PageSize, xPager.CurrentPageIndex, ref recordCount, UserState.DepartmentID, ProductTypeID);
                xPager.RecordCount = recordCount.Value;
                gvList.DataSource = listItem;
                gvList.DataBind();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Gives 1 when nothing is stored. Value 1 selects EditPanel and the SeasonDish Add/Update
        /// path; any other value selects EditPanel2 and DepartmentProduct.Update. LoadData stores
        /// the loaded record's RelationshipType, and ClearForm resets it to 1.
        /// </summary>
        public int RlationShipType
        {
            get
            {
                if (ViewState["RlationShipType"] != null)
                {
                    return int.Parse(ViewState["RlationShipType"].ToString());
                }
                else
                {
                    return 1;
                }

            }
            set
            {
                ViewState["RlationShipType"] = value;
            }
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        private void LoadData()
        {
            // Fills both edit forms from the record for ProductID, language and department. If
            // Load returns false, the fields keep whatever ClearForm set. Lists are selected
            // through IndexOf(FindByValue), which yields -1 and clears the selection when no item
            // has that value.
            SeasonDish seasonal = new SeasonDish();
            seasonal.ConnectString = SiteConfig.ConnectString;
            viewDepartmentSeasonDish book = new viewDepartmentSeasonDish();
            try
            {
                if (seasonal.Load(ProductID, LanguageID, UserState.DepartmentID, ref book))
                {
                    txtDepartmentPrice.Text = book.DepartmentPrice.ToString();
                    txtName.Text = book.Name;
                    txtProductNo.Text = book.ProductNo;
                    txtSalePrice.Text = book.SalePrice.ToString();
                    txtUnit.Text = book.Unit;
                    txtCookingWay.Text = book.CookingWay;

                    ddlProductType.SelectedIndex = ddlProductType.Items.IndexOf(ddlProductType.Items.FindByValue(book.ProductTypeId.ToString()));
                    txtDepartmentPrice.Text = book.DepartmentPrice.ToString();
                    txtDepartmentPrice1.Text = book.DepartmentPrice.ToString();
                    rbtSaleStatus.SelectedIndex = rbtSaleStatus.Items.IndexOf(rbtSaleStatus.Items.FindByValue(book.SaleStatus.ToString()));
                    rblSaleStatus.SelectedIndex = rblSaleStatus.Items.IndexOf(rblSaleStatus.Items.FindByValue(book.SaleStatus.ToString()));
                    RlationShipType = book.RelationshipType;
                    // The order lists are rebuilt before selection, so SelectedIndex = OrderNo - 1
                    // picks the item whose text is OrderNo. For example, OrderNo 3 gives index 2,
                    // which is item "3".
                    ddlOrderNo.Items.Clear();
                    ddlOrderNos.Items.Clear();
                    for (int I = 1; I <= int.Parse(SiteConfig.AppSetting("排序最大值")); I++)
                    {
                        ddlOrderNo.Items.Add(I.ToString());
                        ddlOrderNos.Items.Add(I.ToString());
                    }

                    ddlOrderNo.SelectedIndex = book.OrderNo - 1;
                    ddlOrderNos.SelectedIndex = book.OrderNo - 1;
                    rblPriceDisplayPosition.SelectedIndex = rblPriceDisplayPosition.Items.IndexOf(rblPriceDisplayPosition.Items.FindByValue(book.PriceDisplayPosition.ToString()));
                    // The color is stored without a leading '#', so it is added for the picker
                    // here and stripped again in SaveData. A stored FF0000 shows as #FF0000.
                    cpPriceDisplayColor.Color = string.Format("#{0}", book.PriceDisplayColor);

                    // IsByWeight maps to radio value "1" for true and "0" for false, and SaveData
                    // maps "1" back to true.
                    rbtWeight.SelectedValue=book.IsByWeight  ? "1" : "0"; 
                }
            }
            catch (Exception ex)
            {

                Alert(ex.Message);
            }
        }

        /// <summary>
        /// Turns DepartmentProduct's bool into display text: "正常" for true, "锁定" for false. Errors,
        /// including a productId that is not a Guid, come back as text carrying the exception
        /// message rather than being thrown.
        /// </summary>
        public string GetUpDepartmentSaleStatus(string productId)
        {
            try
            {
                DepartmentProduct book = new DepartmentProduct();
                book.ConnectString = SiteConfig.ConnectString;
                if (book.GetUpDepartmentSaleStatus(new Guid(productId)))
                {
                    return "正常";
                }
                else
                {
                    return "锁定";
                }
            }
            catch (Exception ex)
            {
                return "程序出错" + ex.Message;
            }
        }
        /// <summary>
        /// 获取选中项编号
        /// </summary>
        /// <returns>获取选框选中的编号</returns>
        public string GetSelectIds()
        {
            string ids = "";
            for (int I = 0; I < gvList.Rows.Count; I++)
            {
                CheckBox chkSelect = (CheckBox)gvList.Rows[I].Cells[0].FindControl("chkSelect");
                if (chkSelect.Checked)
                {
                    string id = gvList.DataKeys[I].Value.ToString();
                    if (ids == "")
                    {
                        ids += id;
                    }
                    else
                    {
                        ids = string.Format("{0},{1}", ids, id);
                    }
                }
            }
            return ids;
        }
        /// <summary>
        /// 保存数据
        /// </summary>
        private void SaveData()
        {
            // A ProductID of Guid.Empty means a new record, as set by ClearForm; otherwise the
            // loaded record is updated. Non-numeric price text makes decimal.Parse throw a
            // FormatException, which this method does not catch.
            if (RlationShipType == 1)
            {
                SeasonDish seasonalDish = new SeasonDish();
                seasonalDish.ConnectString = SiteConfig.ConnectString;
                bool isPromote = false;
                bool isByWeight = false;// 是否称重计价菜肴
                if (ProductID == Guid.Empty) 
                {
                    // Add takes the sale price, department price from txtDepartmentPrice1, type,
                    // sale status, display position, color without '#', order number and the
                    // rbtWeight choice. On success the list is shown; on failure the form stays
                    // open with an alert.
                    if (false == seasonalDish.Add(isPromote, 2, decimal.Parse(txtSalePrice.Text), txtProductNo.Text, new Guid(ddlProductType.SelectedValue.ToString()), UserState.DepartmentID, byte.Parse(rbtSaleStatus.SelectedValue.ToString()), decimal.Parse(txtDepartmentPrice1.Text.ToString()), isByWeight, 1, LanguageID, txtName.Text, txtCookingWay.Text, txtUnit.Text, byte.Parse(rblPriceDisplayPosition.SelectedValue), cpPriceDisplayColor.Color.Replace("#", "").ToString(), int.Parse(ddlOrderNo.SelectedValue), "", ((rbtWeight.SelectedValue == "1") ? true : false)))
                    {
                        Alert("信息保存失败！");
                    }
                    else
                    {
                        ControlUI(EnumPageMode.List);
                    }
                }
                else
                {

                    // Update takes the same form inputs in a different argument order, with
                    // ProductID first and the department price before the sale status.
                    if (seasonalDish.Update(ProductID, isPromote, 2, decimal.Parse(txtSalePrice.Text), txtProductNo.Text, new Guid(ddlProductType.SelectedValue), isByWeight, 1, decimal.Parse(txtDepartmentPrice1.Text), byte.Parse(rbtSaleStatus.SelectedValue), LanguageID, UserState.DepartmentID, txtName.Text, txtCookingWay.Text, txtUnit.Text, byte.Parse(rblPriceDisplayPosition.SelectedValue), cpPriceDisplayColor.Color.Replace("#", "").ToString(), int.Parse(ddlOrderNo.SelectedValue), "", ((rbtWeight.SelectedValue == "1") ? true : false)))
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
                // Other relationship types change only department-level fields: sale status,
                // department price and order, all taken from the second input set.
                DepartmentProduct depProduct = new DepartmentProduct();
                depProduct.ConnectString = SiteConfig.ConnectString;
                // With no ProductID there is nothing to update, so this path returns with no save
                // and no message from this method.
                if (ProductID == Guid.Empty) //如果菜肴编码为空表示新建
                {
                    return;
                }
                else
                {
                    decimal departmentPrice;
                    // When TryParsePrice reports false, the method returns before any update.
                    if (!TryParsePrice(txtDepartmentPrice.Text, out departmentPrice))
                        return;
                    if (depProduct.Update(UserState.DepartmentID, ProductID, byte.Parse(rblSaleStatus.SelectedValue), departmentPrice, false, int.Parse(ddlOrderNos.SelectedValue)))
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
        /// 绑定菜肴类别数据
        /// </summary>
        public void BindProductType()
        {
            // Both lists come from the same ProductType.List result for the department:
            // ddlProductType serves the edit form and drProductType the grid filter.
            try
            {
                ProductType productType = new ProductType();
                productType.ConnectString = SiteConfig.ConnectString;
                List<ProductType> listItem = productType.List(UserState.DepartmentID);
                ddlProductType.DataTextField = "Name";
                ddlProductType.DataValueField = "ProductTypeId";
                ddlProductType.DataSource = listItem;
                ddlProductType.DataBind();
 
                drProductType.DataTextField = "Name";
                drProductType.DataValueField = "ProductTypeId";
                drProductType.DataSource = listItem;
                drProductType.DataBind();
                // Only the filter list gets this extra first entry, whose Guid.Empty value matches
                // ProductTypeID's unset default.
                drProductType.Items.Insert(0, new ListItem("全部索引", Guid.Empty.ToString()));

 

            }
            catch (Exception ex)
            {
                Alert(ex.Message);
            }

        }

        /// <summary>
        /// 获取菜肴名称
        /// </summary>
        /// <returns>返回菜肴名称</returns>
        public string GetProductName()
        {
            // Returns the Name loaded for ProductID in the current language, an empty string when
            // Load returns false, or the exception message when loading throws. The delete alerts
            // embed this text.
            try
            {
                SeasonDish book = new SeasonDish();
                book.ConnectString = SiteConfig.ConnectString;

                if (book.Load(ProductID, LanguageID))
                {
                    return book.Name;
                }

                return "";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }

        }

        #region 排序模式

        /// <summary>
        /// Empty until the first sort; ListData passes it straight to Query.
        /// </summary>
        public string SortExpression
        {
            get
            {
                if (ViewState["SortExpression"] != null)
                    return ViewState["SortExpression"].ToString();
                return "";
            }
            set
            {
                ViewState["SortExpression"] = value;
            }

        }

        /// <summary>
        /// Defaults to "asc", which also makes the header show the up arrow.
        /// </summary>
        public string SortDirection
        {
            get
            {
                if (ViewState["SortDirection"] != null)
                    return ViewState["SortDirection"].ToString();
                return "asc";
            }
            set
            {
                ViewState["SortDirection"] = value;
            }
        }

        public void Sort(string direction, string expression)
        {
            // GridView's direction is mapped to asc/desc. If it equals the stored direction, the
            // stored one is flipped; otherwise the incoming one is adopted. Example: stored "asc"
            // with an incoming Ascending gives "desc", while stored "desc" with an incoming
            // Ascending gives "asc". The expression is stored before ListData so the query uses
            // both values.
            string sortdirection = direction == "Ascending" ? "asc" : "desc";
            if (SortDirection == sortdirection)
            {
                SortDirection = SortDirection == "asc" ? "desc" : "asc";
            }
            else
            {
                SortDirection = sortdirection;
            }
            SortExpression = expression;
            ListData();
        }

        #endregion

        #region 翻页模式

        /// <summary>
        /// 页面大小
        /// </summary>
        public int PageSize
        {
            // Kept by the pager itself rather than in ViewState here. ddlPageSize sets it, and
            // ListData reads it.
            get { return xPager.PageSize; }
            set { xPager.PageSize = value; }
        }
        #endregion

        #region 页事件

        /// <summary>
        /// 批量删除时件
        /// </summary>
        /// <param name="sender">事件源对象</param>
        /// <param name="e">事件参数</param>
        protected void ibtnDelete_Click(object sender, ImageClickEventArgs e)
        {
            // The list is rebound only if every selected id is processed without an exception.
            DeleteDataBatch();
        }

        /// <summary>
        /// 添加事件
        /// </summary>
        /// <param name="sender">事件源对象</param>
        /// <param name="e">事件参数</param>
        protected void ibtnAdd_Click(object sender, ImageClickEventArgs e)
        {
            ControlUI(EnumPageMode.Add);
        }

        /// <summary>
        /// 行指令事件
        /// </summary> 
        /// <param name="sender">事件源对象</param>
        /// <param name="e">事件参数</param>
        protected void gvList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // Command names are lower-cased first, so "Edi" and "edi" both match. Each case parses
            // CommandArgument as the product Guid and stores it in ProductID before acting.
            // Unknown names do nothing.
            switch (e.CommandName.ToLower())
            {
                case "edi":  //编辑事件
                    // ClearForm must run before ProductID is set because it resets ProductID to
                    // Guid.Empty and RlationShipType to 1. In the reverse order, Edit would load
                    // an empty id.
                    ClearForm();
                    ProductID = new Guid(e.CommandArgument.ToString());
                    ControlUI(EnumPageMode.Edit);
                    break;
                case "del":  //删除事件

                    ProductID = new Guid(e.CommandArgument.ToString());
                    DeleteData();
                    // The list is rebound after DeleteData whatever it did, including when delete
                    // rights were missing.
                    ControlUI(EnumPageMode.List);
                    break;
                case "rec":  //推荐操作
                    ProductID = new Guid(e.CommandArgument.ToString());
                    RecommendDish();
                    break;
                case "lock"://锁定事件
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
        /// 行创建事件
        /// </summary>
        /// <param name="sender">事件源对象</param>
        /// <param name="e">事件参数</param>
        protected void gvList_RowCreated(object sender, GridViewRowEventArgs e)
        {
            // Only the header row is decorated, and the first cell is skipped. Each other cell
            // with controls is treated as holding a sort LinkButton at index 0. The arrow is
            // appended only to the column whose CommandArgument equals SortExpression: up for asc,
            // down for desc.
            int i = 0;
            if (e.Row.RowType == DataControlRowType.Header)
            {
                foreach (TableCell tc in e.Row.Cells)
                {
                    if (i > 0 && tc.HasControls())
                    {
                        LinkButton lnkbu = (LinkButton)tc.Controls[0];
                        if (lnkbu != null)
                        {
                            using (Image img = new Image())
                            {
                                if (SortDirection == "asc")
                                {
                                    img.ImageUrl = "./images/ArrowUp.gif";
                                }
                                else
                                {
                                    img.ImageUrl = "./images/ArrowDown.gif";
                                }
                                if (SortExpression == lnkbu.CommandArgument)
                                {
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
        /// 排序事件
        /// </summary>
        /// <param name="sender">事件源对象</param>
        /// <param name="e">事件参数</param>
        protected void gvList_Sorting(object sender, GridViewSortEventArgs e)
        {
            // Sort stores the new order and rebinds the grid itself.
            Sort(e.SortDirection.ToString(), e.SortExpression.ToString());
        }


        /// <summary>
        /// 保存按钮事件
        /// </summary>
        /// <param name="sender">事件源对象</param>
        /// <param name="e">事件参数</param>
        protected void lbtnSave_Click(object sender, EventArgs e)
        {
            SaveData();
        }

        /// <summary>
        /// 取消按钮事件
        /// </summary>
        /// <param name="sender">事件源对象</param>
        /// <param name="e">事件参数</param>
        protected void lbtnCancel_Click(object sender, EventArgs e)
        {
            // Returns to the list without saving the form input.
            ControlUI(EnumPageMode.List);
        }

        /// <summary>
        /// 搜索按钮事件
        /// </summary>
        /// <param name="sender">事件源对象</param>
        /// <param name="e">事件参数</param>
        protected void ibtnSearch_Click(object sender, ImageClickEventArgs e)
        {
            // Relists with the current keyword text, sort, page index and type filter.
            ControlUI(EnumPageMode.List);
        }
        /// <summary>
        /// 每页显示数据量改变事件
        /// </summary>
        /// <param name="sender">事件源对象</param>
        /// <param name="e">事件参数</param>
        protected void ddlPageSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The new size is set before ListData runs, so the query uses it. The page index is
            // left unchanged.
            PageSize = int.Parse(ddlPageSize.SelectedValue);
            ControlUI(EnumPageMode.List);
        }

        /// <summary>
        /// 页改变事件
        /// </summary>
        /// <param name="src">事件源对象</param>
        /// <param name="e">事件参数</param>
        protected void xPager_PageChanging(object src, PageChangingEventArgs e)
        {
            // The index must be set before relisting because ListData passes
            // xPager.CurrentPageIndex to Query.
            xPager.CurrentPageIndex = e.NewPageIndex;
            ControlUI(EnumPageMode.List);
        }

        /// <summary>
        /// 类系菜单改变事件
        /// </summary>
        /// <param name="sender">事件源对象</param>
        /// <param name="e">事件参数</param>
        protected void drProductType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only stores the filter. The grid reflects it after the next action that relists,
            // such as a search or a page change.
            ProductTypeID = new Guid(drProductType.SelectedValue);
        }

        protected void txtSalePrice_TextChanged(object sender, EventArgs e)
        {
            // Copies the sale price into txtDepartmentPrice1 only when that box is empty, so a
            // department price already entered is kept.
            if (txtDepartmentPrice1.Text == "")
            {
                txtDepartmentPrice1.Text = txtSalePrice.Text;
            }
        }
        #endregion
    }
}
