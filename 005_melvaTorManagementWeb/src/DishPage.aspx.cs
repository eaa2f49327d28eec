/*
 * Lists a department's dishes in a paged, sortable grid and lets the user add or edit a dish,
 * delete one or several, change its recommend, lock and sold-out flags, and export a tab-separated
 * listing. Everything that must survive a postback is kept in ViewState: the current ProductID,
 * the product type filter, RlationShipType, the sort expression and direction, and the permission
 * flags. Page_Load prepares the page only on the first request. After that, grid commands and
 * buttons store ProductID and then call a helper, and most of these helpers end in
 * ControlUI(List), which re-queries and redisplays the grid. ControlUI shows the list, the full
 * dish form or the department-only form. SaveData writes through Dish when RlationShipType is 1
 * and through DepartmentProduct otherwise.
 */
using System;
using System.Data;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using System.Linq;
using telveDor;
using Wuqi.Webdiyer;
using CmsManageFramework;
using System.Web;
using System.Drawing;
using System.IO;
using System.Data.SqlClient;
using System.Reflection;
using Excel = Microsoft.Office.Interop.Excel;

namespace melvaTorManagementWeb
{
    /// <summary>
    /// KeyID, LanguageID, UserState, PageState, Alert and GetLanguageId are used here but are not
    /// declared in this class; they come from the base class or elsewhere.
    /// </summary>
    public class DishPage : PageBase
    {
        protected System.Web.UI.WebControls.ImageButton ibtnAdd;
        protected System.Web.UI.WebControls.ImageButton ibtnDelete;
        protected System.Web.UI.HtmlControls.HtmlGenericControl SearchBarStatus;
        protected System.Web.UI.WebControls.Button btnExport;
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
        protected System.Web.UI.WebControls.TextBox txtCalorie;
        protected System.Web.UI.WebControls.TextBox txtProductNo;
        protected System.Web.UI.WebControls.RadioButtonList rblPriceDisplayPosition;
        protected System.Web.UI.WebControls.RadioButtonList rbtWeight;
        protected Karpach.WebControls.ColorPicker cpPriceDisplayColor;
        protected System.Web.UI.WebControls.RadioButtonList rbtIsReCommond;
        protected System.Web.UI.WebControls.TextBox txtBrief;
        protected System.Web.UI.WebControls.TextBox txtMaterial;
        protected System.Web.UI.WebControls.TextBox txtRecipes;
        protected System.Web.UI.WebControls.TextBox txtComment;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        protected System.Web.UI.WebControls.TextBox txtDepartmentPrice1;
        protected System.Web.UI.WebControls.RadioButtonList rbtDepartmentRecommend1;
        protected System.Web.UI.WebControls.RadioButtonList rbtSaleStatus;
        protected System.Web.UI.WebControls.DropDownList ddlProductType;
        protected System.Web.UI.WebControls.DropDownList ddlOrderNo;
        protected System.Web.UI.WebControls.Button lbtnSave;
        protected System.Web.UI.WebControls.Button lbtnCancel;
        /// <summary>
        /// The controls declared from here on (txtDepartmentPrice, rbtDepartmentRecommend,
        /// rblSaleStatus, ddlOrderNos) are the ones SaveData reads when RlationShipType is not 1.
        /// The similarly named txtDepartmentPrice1 and rbtDepartmentRecommend1 above are read on
        /// the RlationShipType 1 path.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlGenericControl EditPanel2;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.TextBox txtDepartmentPrice;
        protected System.Web.UI.WebControls.RadioButtonList rbtDepartmentRecommend;
        protected System.Web.UI.WebControls.RadioButtonList rblSaleStatus;
        protected System.Web.UI.WebControls.DropDownList ddlOrderNos;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Button Button2;
        /// <summary>
        /// The getter has no fallback. Reading it before any value is stored calls ToString on null
        /// and throws, so every path sets it first: ClearForm sets Guid.Empty, and grid commands
        /// set the row's id.
        /// </summary>
        private Guid ProductID
        {
            set { ViewState["ProductID"] = value; }
            get { return new Guid(ViewState["ProductID"].ToString()); }
        }

        /// <summary>
        /// When no filter has been chosen this returns Guid.Empty. That is the same value carried
        /// by the first item that BindProductType inserts into drProductType.
        /// </summary>
        private Guid ProductTypeID
        {
            set { ViewState["ProductTypeID"] = value; }
            get
            {
                if (ViewState["ProductTypeID"] != null)
                    return new Guid(ViewState["ProductTypeID"].ToString());
                else
                    return Guid.Empty;
            }
        }


        /// <summary>
        /// Convert.ToBoolean returns false for a missing (null) ViewState entry, so deletion stays
        /// denied until ModuleItemRightControl grants it.
        /// </summary>
        public bool IsCanDelete
        {
            get
            {
                return Convert.ToBoolean(ViewState["IsCanDelete"]);
            }
        }
        public bool IsCanEdit
        {
            get
            {
                return Convert.ToBoolean(ViewState["IsCanEdit"]);
            }
        }

        /// <summary>
        /// Returns true only when the query string value "thumb" is exactly "1". A missing value or
        /// any other value gives false.
        /// </summary>
        public bool MakeThumbnail()
        {
            if (Request.QueryString["thumb"] == null)
                return false;

            if (Request.QueryString["thumb"].ToString() == "1")
                return true;
            else
                return false;
        }


        /// <summary>
        /// Runs its setup only on the first request; postbacks rely on ViewState and the event
        /// handlers. SetPageState runs before ModuleItemRightControl, which reads
        /// PageState.CurrentModuleItemId. GetLanguageId runs before the first list is bound, and
        /// ListData passes LanguageID to the query.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                PageState.SetPageState(Request.Url.ToString());
                ModuleItemRightControl();
                this.GetLanguageId();
                BindProductType();
                ControlUI(EnumPageMode.List);
            }
        }

        /// <summary>
        /// 权限控制
        /// </summary>
        private void ModuleItemRightControl()
        {
            try
            {
                // Both flags are reset before checking, so a failed lookup (caught below) leaves
                // the user without delete or edit rights. The add and save buttons are only ever
                // switched on here, never off.
                ViewState["IsCanDelete"] = false;
                ViewState["IsCanEdit"] = false;
                Privilege bllPrivilege = new Privilege();
                bllPrivilege.ConnectString = SiteConfig.ConnectString;
                ModuleItem bllModuleItem = new ModuleItem();
                bllModuleItem.ConnectString = SiteConfig.ConnectString;
                bllModuleItem.LoadByAdminForEffactCode(UserState.AdminID, new Guid(PageState.CurrentModuleItemId));
                List<Privilege> listPrivilege = bllPrivilege.ListByModuleItem(new Guid(PageState.CurrentModuleItemId));
                foreach (Privilege each in listPrivilege)
                {
                    // Each privilege counts only when its code ANDed with the effective code
                    // equals exactly 2, 4 or 8. For example, Code 4 with EffectiveCode 6 gives 4
                    // and enables add and save. Code 8 with EffectiveCode 6 gives 0 and does
                    // nothing. A result with several bits set, such as 6, matches none of the
                    // three cases.
                    int i = each.Code & bllModuleItem.EffectiveCode;
                    if ((each.Code & bllModuleItem.EffectiveCode) == 2)
                        ViewState["IsCanDelete"] = true;
                    if ((each.Code & bllModuleItem.EffectiveCode) == 4)
                    {
                        ibtnAdd.Enabled = true;
                        lbtnSave.Enabled = true;
                    }
                    if ((each.Code & bllModuleItem.EffectiveCode) == 8)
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

        /// <summary>
        /// Puts the form into add state. Guid.Empty in ProductID makes SaveData take the Add
        /// branch, and RlationShipType 1 selects the full dish form. txtKeywords, the list search
        /// box, is also emptied, so the next ListData runs without a keyword.
        /// </summary>
        private void ClearForm()
        {
            KeyID = 0;
            ProductID = Guid.Empty;
            RlationShipType = 1;
            txtName.Text = "";
            txtBrief.Text = "";
            txtCalorie.Text = "0";
            txtComment.Text = "";
            txtKeywords.Text = "";
            txtMaterial.Text = "";
            txtName.Text ="";
            txtProductNo.Text = "";
            txtRecipes.Text = "";
            txtSalePrice.Text = "0";
            txtUnit.Text = "";
            ddlOrderNo.Items.Clear();
            ddlOrderNos.Items.Clear();
            // Both order dropdowns are rebuilt with the numbers 1 to N, where N is read from an
            // app setting, and the last number is preselected. For example, N = 50 gives the items
            // "1" to "50" with "50" selected. int.Parse throws if the setting is missing or not
            // numeric.
            for (int i = 1; i <= int.Parse(SiteConfig.AppSetting("排序最大值")); i++)
            {
                ddlOrderNo.Items.Add(new ListItem(i.ToString(), i.ToString()));
                ddlOrderNos.Items.Add(new ListItem(i.ToString(), i.ToString()));
            }
            ddlOrderNo.SelectedValue = SiteConfig.AppSetting("排序最大值");
            ddlOrderNos.SelectedValue = SiteConfig.AppSetting("排序最大值");
        }

        /// <summary>
        /// Add clears the form and shows EditPanel. Edit calls LoadData first, because
        /// RlationShipType comes from the loaded dish and decides between EditPanel and EditPanel2.
        /// List re-queries through ListData and hides both edit panels.
        /// </summary>
        private void ControlUI(EnumPageMode pageMode)
        {
            switch (pageMode)
            {
                case EnumPageMode.Add:
                    ListPanel.Visible = false;
                    EditPanel.Visible = true;
                    ibtnAdd.Visible = false;
                    SearchBarStatus.Visible = false;
                    ClearForm();
                    break;

                case EnumPageMode.Edit:
                    LoadData();
                    if (RlationShipType == 1)
                        EditPanel.Visible = true;
                    else
                        EditPanel2.Visible = true;
                    ListPanel.Visible = false;
                    ibtnAdd.Visible = false;
                    SearchBarStatus.Visible = false;
                    break;

                case EnumPageMode.List:
                    ListData();
                    ListPanel.Visible = true;
                    EditPanel.Visible = false;
                    ibtnAdd.Visible = true;
                    SearchBarStatus.Visible = true;
                    EditPanel2.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// Asks DepartmentProduct to change the recommend flag of ProductID for the current
        /// department. On success the refreshed list is shown; otherwise an alert is raised and the
        /// current view stays.
        /// </summary>
        private void RecommendDish()
        {
            DepartmentProduct bllDp = new DepartmentProduct();
            bllDp.ConnectString = SiteConfig.ConnectString;
            if (bllDp.ChangeIsRecommend(UserState.DepartmentID, ProductID))
                ControlUI(EnumPageMode.List);
            else
                Alert("设置推荐信息失败！");
        }

        /// <summary>
        /// Same pattern as RecommendDish, but changes the lock flag of ProductID for the current
        /// department.
        /// </summary>
        public void LockDish()
        {
            DepartmentProduct bllDp = new DepartmentProduct();
            bllDp.ConnectString = SiteConfig.ConnectString;
            if (bllDp.ChangeIsLock(UserState.DepartmentID, ProductID))
                ControlUI(EnumPageMode.List);
            else
                Alert("设定菜肴销售状态失败！");
        }

        /// <summary>
        /// Unlike the two methods above, this passes only ProductID to ChangeIsSoldOut, without the
        /// department id.
        /// </summary>
        public void SoldoutDish()
        {
            DepartmentProduct bllDp = new DepartmentProduct();
            bllDp.ConnectString = SiteConfig.ConnectString;
            if (bllDp.ChangeIsSoldOut(ProductID))
                ControlUI(EnumPageMode.List);
            else
                Alert("沽清菜肴失败！");
        }

        private void DeleteData()
        {
            // Without delete permission the method returns silently, and each item of a batch
            // delete is skipped the same way.
            if (!IsCanDelete) return;
            try
            {
                DepartmentProduct bllDp = new DepartmentProduct();
                bllDp.ConnectString = SiteConfig.ConnectString;
                Dish bllDish = new Dish();
                bllDish.ConnectString = SiteConfig.ConnectString;

                int distCount = bllDp.GetNumByProductId(ProductID);
                // CheckRight decides what is removed. With result 1 the dish itself is deleted
                // through Dish.Delete and the list is refreshed here. With result 2 only the
                // department's link to the dish is removed through DepartmentProduct.Delete, and
                // the caller refreshes the list. Any other result deletes nothing and shows no
                // message.
                if (bllDp.CheckRight(UserState.DepartmentID, ProductID) == 1)
                {
                    if (bllDish.Delete(ProductID))
                    {
                        Alert("从本地菜库删除(" + GetProductName() + ")成功！");
                        ControlUI(EnumPageMode.List);
                    }
                    else
                    {
                        Alert("从本地菜库删除(" + GetProductName() + ")失败！");
                    }
                }
                if (bllDp.CheckRight(UserState.DepartmentID, ProductID) == 2)
                {
                    if (bllDp.Delete(UserState.DepartmentID, ProductID))
                    {
                        Alert("从本地菜库删除(" + GetProductName() + ")成功！");
                    }
                    else
                    {
                        Alert("从本地菜库删除(" + GetProductName() + ")失败！");
                    }
                }
            }
            catch (Exception ex)
            {
                Alert(ex.Message);
                ControlUI(EnumPageMode.List);
            }
        }

        /// <summary>
        /// 批量删除
        /// </summary>
        private void DeleteDataBatch()
        {
            // The selected ids are split on commas, with empty entries dropped. For example, "A,C"
            // yields two ids: each is stored in ProductID and passed to DeleteData, which may
            // raise its own alert. The closing message is shown after the loop even when nothing
            // was selected or an item was not deleted.
            string[] ids = GetSelectIds().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string sItem in ids)
            {
                ProductID = new Guid(sItem);
                DeleteData();
            }
            Alert("批量删除成功");
        }

        /// <summary>
        /// 检查是否可删除
        /// </summary>
        /// <param name="departmentId"></param>
        /// <returns></returns>
        public bool CheckDelete(Guid departmentId, Guid productId)
        {
            try
            {
                Dish bllDish = new Dish();
                bllDish.ConnectString = SiteConfig.ConnectString;
                if (bllDish.CheckDelete(departmentId, productId))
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
        /// 检查是否菜肴是否已上线的菜本里
        /// </summary>
        /// <param name="productId"></param>
        /// <returns></returns>
        public string CheckRight(Guid productId)
        {
            try
            {
                CuisinesProduct bllCp = new CuisinesProduct();
                bllCp.ConnectString = SiteConfig.ConnectString;
                MenuBook bllMb = new MenuBook();
                bllMb.ConnectString = SiteConfig.ConnectString;
                foreach (Guid menuBookId in bllCp.ListMenuBook(UserState.DepartmentID, productId, LanguageID).Select(y => y.MenuBookId))
                {
                    List<ViewDepartmentMenuBook> listFolder = bllMb.List(UserState.DepartmentID);
                    if (listFolder.Any(c => (c.MenuBookId == menuBookId && c.Status != 0)))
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
        /// Passes the trimmed keyword, sort settings, page size, current pager index, department
        /// and type filter to the query. The total count comes back through the ref argument and
        /// sizes the pager. recordCount.Value throws if the query leaves it null.
        /// </summary>
        private void ListData()
        {
            try
            {
                Dish bllDish = new Dish();
                bllDish.ConnectString = SiteConfig.ConnectString;
                int? recordCount = 0;
                List<ViewDepartmentDish> listDish = bllDish.QueryByDepartment(LanguageID, txtKeywords.Text.Trim(), SortExpression, SortDirection, PageSize, xPager.CurrentPageIndex, ref recordCount, UserState.DepartmentID, ProductTypeID);
                xPager.RecordCount = recordCount.Value;
                gvList.DataSource = listDish;
                gvList.DataBind();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Defaults to 1, which selects the full dish form and the Dish save path, when nothing has
        /// been stored yet.
        /// </summary>
        public int RlationShipType
        {
            set { ViewState["RlationShipType"] = value; }
            get
            {
                if (ViewState["RlationShipType"] != null)
                    return int.Parse(ViewState["RlationShipType"].ToString());
                return 1;
            }
        }

        /// <summary>
        /// Fills both edit forms from one ViewDepartmentDish. If Load returns false, the form keeps
        /// the defaults set by ClearForm. Any exception, including a bad order index below, is only
        /// shown as an alert.
        /// </summary>
        private void LoadData()
        {
            Dish bllDish = new Dish();
            bllDish.ConnectString = SiteConfig.ConnectString;
            ViewDepartmentDish model = new ViewDepartmentDish();
            try
            {
                if (bllDish.Load(ProductID, LanguageID, UserState.DepartmentID, ref model))
                {
                    txtBrief.Text = model.Brief;
                    txtCalorie.Text = model.Calorie.ToString();
                    txtComment.Text = model.Comment;
                    txtDepartmentPrice.Text = model.DepartmentPrice.ToString();
                    txtMaterial.Text = model.Material;
                    txtName.Text = model.Name;
                    txtProductNo.Text = model.ProductNo;
                    txtRecipes.Text = model.Recipes;
                    txtSalePrice.Text = model.SalePrice.ToString();
                    txtUnit.Text = model.Unit;

                    // Radio lists and dropdowns are selected by value. If no item matches,
                    // FindByValue gives null, IndexOf gives -1, and the list is left with no
                    // selection.
                    rbtIsReCommond.SelectedIndex = rbtIsReCommond.Items.IndexOf(rbtIsReCommond.Items.FindByValue(model.IsRecommend ? "1" : "0"));

                    ddlProductType.SelectedIndex = ddlProductType.Items.IndexOf(ddlProductType.Items.FindByValue(model.ProductTypeId.ToString()));

                    txtDepartmentPrice.Text = model.DepartmentPrice.ToString();
                    rbtSaleStatus.SelectedIndex = rbtSaleStatus.Items.IndexOf(rbtSaleStatus.Items.FindByValue(model.SaleStatus.ToString()));
                    rblSaleStatus.SelectedIndex = rblSaleStatus.Items.IndexOf(rblSaleStatus.Items.FindByValue(model.SaleStatus.ToString()));

                    rbtDepartmentRecommend.SelectedIndex = rbtDepartmentRecommend.Items.IndexOf(rbtDepartmentRecommend.Items.FindByValue(model.DepartmentRecommend ? "1" : "0"));

                    RlationShipType = model.RelationshipType;

                    rblPriceDisplayPosition.SelectedIndex = rblPriceDisplayPosition.Items.IndexOf(rblPriceDisplayPosition.Items.FindByValue(model.PriceDisplayPosition.ToString()));
                    // The stored color has no leading '#', and SaveData strips it again before
                    // saving. For example, "FF0000" is shown as "#FF0000".
                    cpPriceDisplayColor.Color = string.Format("#{0}", model.PriceDisplayColor);

                    txtDepartmentPrice1.Text = model.DepartmentPrice.ToString();
                    // The index is looked up in rbtDepartmentRecommend's items and applied to
                    // rbtDepartmentRecommend1, so this relies on both lists having their items in
                    // the same order.
                    rbtDepartmentRecommend1.SelectedIndex = rbtDepartmentRecommend.Items.IndexOf(rbtDepartmentRecommend.Items.FindByValue(model.DepartmentRecommend ? "1" : "0"));

                    // Only ddlOrderNo is rebuilt here. ddlOrderNos keeps the items ClearForm
                    // created, which is why the edit command calls ClearForm before loading.
                    ddlOrderNo.Items.Clear();
                    for (int i = 1; i <= int.Parse(SiteConfig.AppSetting("排序最大值")); i++)
                    {
                        ddlOrderNo.Items.Add(new ListItem(i.ToString(), i.ToString()));
                    }
                    // OrderNo is 1-based and SelectedIndex is 0-based: OrderNo 3 gives index 2,
                    // which is item "3". An OrderNo of 0, or one above the configured maximum,
                    // throws and ends up in the alert.
                    ddlOrderNo.SelectedIndex = model.OrderNo - 1;
                    ddlOrderNos.SelectedIndex = model.OrderNo - 1;
                        
                    // Setting SelectedValue to a value that is not among the list's items throws,
                    // and the exception is caught below.
                    rbtWeight.SelectedValue = model.IsByWeight ? "1" : "0";
                }
            }
            catch (Exception ex)
            {
                Alert(ex.Message);
            }
        }

        /// <summary>
        /// 根据MODEL的Status字段判断上架或下架
        /// </summary>
        /// <param name="productId"></param>
        /// <returns></returns>
        public string GetUpDepartmentSaleStatus(string productId)
        {
            try
            {
                DepartmentProduct bllDp = new DepartmentProduct();
                bllDp.ConnectString = SiteConfig.ConnectString;
                if (bllDp.GetUpDepartmentSaleStatus(new Guid(productId)))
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
                return ("程序出错" + ex.Message);
            }
        }
        /// <summary>
        /// 获取选中的多项记录的主键值，以逗号隔开
        /// </summary>
        /// <returns></returns>
        public string GetSelectIds()
        {
            // Walks the grid rows and reads the "chkSelect" checkbox in the first cell. It takes
            // the key from DataKeys at the same row index. For example, rows 0 and 2 checked with
            // keys A and C give "A,C", and no checked rows give "".
            string strIds = "";
            for (int rows = 0; rows < gvList.Rows.Count; rows++)
            {
                CheckBox cbox = ((CheckBox)(gvList.Rows[rows].Cells[0].FindControl("chkSelect")));
                if (cbox.Checked)
                {
                    string id = gvList.DataKeys[rows].Value.ToString();
                    if (strIds == "")
                        strIds += id;
                    else
                        strIds = String.Format("{0},{1}", strIds, id);
                }
            }
            return strIds;
        }

        private void SaveData()
        {
            // Type 1 saves the full dish through Dish. When ProductID is Guid.Empty it adds a new
            // dish; otherwise it updates with the same arguments plus ProductID. The Parse calls
            // throw FormatException on bad numeric input, and this method does not catch it.
            if (RlationShipType == 1)
            {
                Dish bllDish = new Dish();
                bllDish.ConnectString = SiteConfig.ConnectString;
                bool isReCommond = rbtIsReCommond.SelectedValue == "1" ? true : false;
                // On this path the department price and recommend values come from the controls
                // with the "1" suffix, and the order number comes from ddlOrderNo.
                bool departmentRecommend = rbtDepartmentRecommend1.SelectedValue == "1" ? true : false;

                if (ProductID == Guid.Empty)
                {
                    if (bllDish.Add(
                        txtName.Text,
                        this.LanguageID,
                        UserState.DepartmentID,
                        txtBrief.Text,
                        txtMaterial.Text,
                        txtRecipes.Text,
                        "",
                        decimal.Parse(txtCalorie.Text),
                        txtUnit.Text,
                        txtComment.Text,
                        isReCommond,
                        (byte)1,
                        decimal.Parse(txtSalePrice.Text),
                        txtProductNo.Text,
                        new Guid(ddlProductType.SelectedValue.ToString()),
                        byte.Parse(rbtSaleStatus.SelectedValue.ToString()),
                        decimal.Parse(txtDepartmentPrice1.Text.ToString()),
                        departmentRecommend,
                        (byte)1,
                        byte.Parse(rblPriceDisplayPosition.SelectedValue),
                        cpPriceDisplayColor.Color.ToString().Replace("#", ""),
                        "",
                        (rbtWeight.SelectedValue.ToString() == "1" ? true : false),
                        int.Parse(ddlOrderNo.SelectedValue)
                        ))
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
                    if (bllDish.Update(
                       ProductID,
                         txtName.Text,
                        this.LanguageID,
                        UserState.DepartmentID,
                        txtBrief.Text,
                        txtMaterial.Text,
                        txtRecipes.Text,
                        "",
                        decimal.Parse(txtCalorie.Text),
                        txtUnit.Text,
                        txtComment.Text,
                        isReCommond,
                        (byte)1,
                        decimal.Parse(txtSalePrice.Text),
                        txtProductNo.Text,
                        new Guid(ddlProductType.SelectedValue.ToString()),
                        byte.Parse(rbtSaleStatus.SelectedValue.ToString()),
                        decimal.Parse(txtDepartmentPrice1.Text.ToString()),
                        departmentRecommend,
                        (byte)1,
                        byte.Parse(rblPriceDisplayPosition.SelectedValue),
                        cpPriceDisplayColor.Color.ToString().Replace("#", ""),
                        "",
                        (rbtWeight.SelectedValue.ToString() == "1" ? true : false),
                        int.Parse(ddlOrderNo.SelectedValue)
                        ))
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
                DepartmentProduct bllDp = new DepartmentProduct();
                bllDp.ConnectString = SiteConfig.ConnectString;
                bool departmentRecommend = rbtDepartmentRecommend.SelectedValue == "1" ? true : false;
                // The department-only path cannot create a dish. With no ProductID it returns
                // without a message. It also returns silently when TryParsePrice rejects the
                // price. The order number here comes from ddlOrderNos.
                if (ProductID == Guid.Empty)
                {
                    return;
                }
                else
                {
                    decimal departmentPrice;
                    if (!TryParsePrice(txtDepartmentPrice.Text, out departmentPrice))
                        return;
                    if (bllDp.Update(UserState.DepartmentID, ProductID, byte.Parse(rblSaleStatus.SelectedValue), departmentPrice, departmentRecommend, int.Parse(ddlOrderNos.SelectedValue)))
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
        /// The same type list is bound to the edit dropdown and to the list filter. Only the filter
        /// gets an extra first item whose value is Guid.Empty. When the list is null, a redirect
        /// script is written, but binding still continues with an empty source.
        /// </summary>
        public void BindProductType()
        {
            try
            {
                ProductType bllPt = new ProductType();
                bllPt.ConnectString = SiteConfig.ConnectString;
                List<ProductType> listPt = bllPt.List(UserState.DepartmentID);
                if (listPt == null)
                {
                    Response.Write("<script>alert('请先添加商品索引！');location.href='ProductType.aspx'</script>");
                }
                ddlProductType.DataTextField = "Name";
                ddlProductType.DataValueField = "ProductTypeId";
                ddlProductType.DataSource = listPt;
                ddlProductType.DataBind();

                drProductType.DataTextField = "Name";
                drProductType.DataValueField = "ProductTypeId";
                drProductType.DataSource = listPt;
                drProductType.DataBind();
                drProductType.Items.Insert(0, new ListItem("全部索引", Guid.Empty.ToString()));
            }
            catch (Exception ex)
            {
                Alert(ex.Message);
            }
        }
        /// <summary>
        /// 得到商品名
        /// </summary>
        /// <returns></returns>
        public string GetProductName()
        {
            try
            {
                Dish bllDish = new Dish();
                bllDish.ConnectString = SiteConfig.ConnectString;
                if (bllDish.Load(ProductID, LanguageID))
                {
                    return bllDish.Name;
                }
                else
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }

        }

        #region 排序列表定义

        /// <summary>
        /// An empty string means no explicit sort column is passed to the query.
        /// </summary>
        public string SortExpression
        {
            set { ViewState["SortExpression"] = value; }
            get
            {
                if (ViewState["SortExpression"] != null)
                    return ViewState["SortExpression"].ToString();
                else
                    return "";
            }

        }

        /// <summary>
        /// Defaults to "asc" so the first sort arrow points up.
        /// </summary>
        public string SortDirection
        {
            set { ViewState["SortDirection"] = value; }
            get
            {
                if (ViewState["SortDirection"] != null)
                    return ViewState["SortDirection"].ToString();
                else
                    return "asc";
            }
        }

        public void Sort(string direction, string expression)
        {
            // The grid's direction is mapped to "asc" or "desc". If that matches the stored
            // direction, the stored one is flipped instead. For example, with "asc" stored and an
            // event reporting Ascending, the result is "desc". The next Ascending event differs
            // from "desc", so the result is "asc" again, and repeated clicks alternate.
            string tmpDirection = (direction == "Ascending") ? "asc" : "desc";
            if (SortDirection == tmpDirection)
            {
                SortDirection = (SortDirection == "asc") ? "desc" : ("asc");
            }
            else
            {
                SortDirection = tmpDirection;
            }
            SortExpression = expression;
            ListData();

        }

        #endregion

        #region 列表分页定义

        /// <summary>
        /// 每页的记录数量
        /// </summary>
        public int PageSize
        {
            set
            {
                xPager.PageSize = value;
            }
            get
            {
                return xPager.PageSize;
            }
        }

        #endregion

        #region 列表事件

        protected void ibtnAdd_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            ControlUI(EnumPageMode.Add);
        }

        protected void ibtnDelete_Click(object sender, ImageClickEventArgs e)
        {

            DeleteDataBatch();
        }

        protected void gvList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            GridView gv = (GridView)sender;
            int currIndex = gv.EditIndex;
            // Commands are compared in lower case. Each case stores the row's id in ProductID
            // before calling a helper, because the helpers read only ProductID. Unknown command
            // names are ignored.
            switch (e.CommandName.ToLower())
            {
                case "edi":
                    ClearForm();
                    ProductID = new Guid(e.CommandArgument.ToString());
                    ControlUI(EnumPageMode.Edit);
                    break;
                case "del":
                    ProductID = new Guid(e.CommandArgument.ToString());
                    // The list is refreshed here as well, because the DepartmentProduct branch of
                    // DeleteData does not refresh it.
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

        protected void gvList_RowCreated(object sender, GridViewRowEventArgs e)
        {
            int celIndex = 0;
            // Only the header row is changed. The first cell is skipped. In every later cell that
            // has controls, the first control is treated as the sort link, and an arrow image is
            // appended to the link whose CommandArgument equals SortExpression.
            if (e.Row.RowType == DataControlRowType.Header)
            {
                foreach (TableCell each in e.Row.Cells)
                {
                    if (celIndex > 0 && each.HasControls())
                    {

                        LinkButton link = ((LinkButton)(each.Controls[0]));
                        if (link != null)
                        {
                            using (System.Web.UI.WebControls.Image image = new System.Web.UI.WebControls.Image())
                            {
                                try
                                {
                                    // The arrow reflects the stored direction: "asc" shows the up
                                    // arrow, and anything else shows the down arrow.
                                    if (SortDirection == "asc")
                                    {
                                        image.ImageUrl = "./images/ArrowUp.gif";
                                    }
                                    else
                                    {
                                        image.ImageUrl = "./images/ArrowDown.gif";
                                    }
                                    if (SortExpression == link.CommandArgument)
                                    {
                                        each.Controls.Add(new LiteralControl(" "));
                                        each.Controls.Add(image);
                                    }

                                }
                                finally
                                {
                                    if (image != null)
                                    {
                                        image.Dispose();
                                    }
                                }
                            }
                        }

                    }
                    celIndex++;
                }
            }

        }

        protected void gvList_Sorting(object sender, GridViewSortEventArgs e)
        {
            // Passes the enum name, "Ascending" or "Descending", which Sort compares as text.
            Sort(e.SortDirection.ToString(), e.SortExpression.ToString());
        }

        protected void lbtnSave_Click(object sender, EventArgs e)
        {
            SaveData();

        }

        protected void lbtnCancel_Click(object sender, EventArgs e)
        {
            ControlUI(EnumPageMode.List);
        }
        protected void ibtnSearch_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // Searching simply re-lists, because ListData reads txtKeywords and the stored filter
            // itself.
            ControlUI(EnumPageMode.List);
        }


        #endregion

        protected void ddlPageSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The new size is applied to the pager before the list is re-queried with it.
            PageSize = int.Parse(ddlPageSize.SelectedValue);
            ControlUI(EnumPageMode.List);
        }

        protected void xPager_PageChanging(object src, Wuqi.Webdiyer.PageChangingEventArgs e)
        {
            // The pager index is updated first, because ListData reads CurrentPageIndex.
            xPager.CurrentPageIndex = e.NewPageIndex;
            ControlUI(EnumPageMode.List);
        }

        protected void drProductType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only stores the filter; the grid changes on the next re-list, such as a search
            // click.
            ProductTypeID = new Guid(drProductType.SelectedValue);
        }

        protected void txtSalePrice_TextChanged(object sender, EventArgs e)
        {
            // Copies the sale price into the department price only while the department price is
            // empty. For example, an empty field and "12.5" give "12.5", while an existing "10" is
            // kept.
            if (txtDepartmentPrice1.Text == "")
            {
                txtDepartmentPrice1.Text = txtSalePrice.Text;
            }
        }

        /// <summary>
        /// Gives an app-relative folder per department, in the form ~/UserFiles/&lt;department
        /// id&gt;/Dish/.
        /// </summary>
        public string DishUploadFilePath
        {
            get
            {
                return string.Format("~/UserFiles/{0}/Dish/",
                    UserState.DepartmentID);
            }
        }

        protected void btnExport_Click(object sender, EventArgs e)
        {
            try
            {
                SqlConnection sqlConnection1 = new SqlConnection(SiteConfig.ConnectString);
                sqlConnection1.Open();

                // The column aliases become the DataTable column captions, so they form the header
                // row of the download. Both parameters restrict rows to the current language and
                // department, and the results are ordered by the menu book and category aliases.
                SqlDataAdapter myCommand = new SqlDataAdapter("SELECT DISTINCT dbo.viewProduct.ProductNo AS 编码, dbo.viewProduct.Name AS 名称, dbo.viewCuisines.Name AS 二级类别, dbo.viewCookStyle.Name AS 一级类别, dbo.ViewMenuBook.Name AS 菜本名称, dbo.viewProduct.Unit AS 单位, dbo.viewProduct.SalePrice AS 价格 FROM  dbo.viewCookStyle INNER JOIN dbo.viewCuisines ON dbo.viewCookStyle.Name = dbo.viewCuisines.CookStyleName INNER JOIN dbo.viewProductCuisines ON dbo.viewCuisines.CuisinesId = dbo.viewProductCuisines.CuisinesId INNER JOIN dbo.ViewMenuBook ON dbo.viewCookStyle.MenuBookId = dbo.ViewMenuBook.MenuBookId RIGHT OUTER JOIN dbo.viewProduct ON dbo.viewProductCuisines.ProductId = dbo.viewProduct.ProductId WHERE (dbo.viewProduct.LanguageId = @LanguageId) AND (dbo.viewCuisines.LanguageId = @LanguageId) AND (dbo.viewCookStyle.LanguageId = @LanguageId) AND (dbo.viewProductCuisines.DepartmentID = @DepartmentID)  ORDER BY 菜本名称,二级类别", sqlConnection1);
                myCommand.SelectCommand.Parameters.AddWithValue("@LanguageId", Convert.ToString(this.LanguageID));
                myCommand.SelectCommand.Parameters.AddWithValue("@DepartmentID", UserState.DepartmentID);

                DataSet myDataSet = new DataSet();
                myCommand.Fill(myDataSet);
                // CreateExcel ends the response, so the download replaces the page output.
                CreateExcel(myDataSet.Tables[0], "菜品数据.xls");
                Alert("数据导出成功，请复制地址：" + Request.PhysicalApplicationPath);
            }
            catch (System.Threading.ThreadAbortException)
            {
                // Response.End in CreateExcel ends the page here. Mono does not always raise the
                // abort again at the end of the catch below, and would then render the page after the file.
                throw;
            }
            catch (Exception ex)
            {
                Alert(ex.Message);
            }
        }
        // 创建Excel文件。
        private void CreateExcel(DataTable dt, string fileName)
        {
            HttpResponse resp;
            resp = Page.Response;
            resp.ContentEncoding = System.Text.Encoding.GetEncoding("GB2312");
            resp.AppendHeader("Content-Disposition", "attachment;filename=" + fileName);
            string colHeaders = "", ls_item = "";

            // Select() with no filter returns every row of the table.
            DataRow[] myRow = dt.Select();//可以类似dt.Select("id>10")之形式达到数据筛选目的
            int i = 0;
            int cl = dt.Columns.Count;

            //取得数据表各列标题，各标题之间以\t分割，最后一个列标题后加回车符
            for (i = 0; i < cl; i++)
            {
                if (i == (cl - 1))//最后一列，加\n
                {
                    colHeaders += dt.Columns[i].Caption.ToString() + "\n";
                }
                else
                {
                    colHeaders += dt.Columns[i].Caption.ToString() + "\t";
                }
            }
            resp.Write(colHeaders);
            //向HTTP输出流中写入取得的数据信息
            //逐行处理数据   
            foreach (DataRow row in myRow)
            {
                //当前行数据写入HTTP输出流，并且置空ls_item以便下行数据
                for (i = 0; i < cl; i++)
                {
                    if (i == (cl - 1))//最后一列，加\n
                    {
                        ls_item += row[i].ToString() + "\n";
                    }
                    else
                    {
                        ls_item += row[i].ToString() + "\t";
                    }
                }
                resp.Write(ls_item);
                ls_item = "";
            }
            // End stops page processing, so nothing after the call to CreateExcel runs normally.
            resp.End();
        }

        // Excel文件创建，指定路径。
        public void DtToExcel(System.Data.DataTable dtExcel, string Path, string filename)
        {
            try
            {
                if (System.IO.File.Exists(Path + filename + ".xls"))
                {
                    System.IO.File.Delete(Path + filename + ".xls");
                }
                Microsoft.Office.Interop.Excel.Application m_xlApp = new Microsoft.Office.Interop.Excel.ApplicationClass();
                object m_objOpt = System.Reflection.Missing.Value;
                Microsoft.Office.Interop.Excel.Workbook m_objBook; //工作簿
                m_objBook = m_xlApp.Workbooks.Add(true);     //创建一个工作簿
                Microsoft.Office.Interop.Excel.Sheets m_objSheets = m_objBook.Sheets;  //指定工作簿的工作表

                Microsoft.Office.Interop.Excel._Worksheet m_objSheet = null;
                m_objSheet = (Microsoft.Office.Interop.Excel._Worksheet)m_objBook.Sheets.Add(m_objOpt, m_objOpt, m_objOpt, m_objOpt);
                if (m_objSheet == null)
                {
                    Alert("错误：工作表为空！");
                    return;
                }
                for (int i = 0; i < dtExcel.Columns.Count; i++)//设置表头列名称 
                {
                    // Excel cells are 1-based. Row 1 holds the column names (ColumnName, not
                    // Caption), and data row r goes to sheet row r + 2.
                    m_objSheet.Cells[1, i + 1] = dtExcel.Columns[i].ColumnName.Trim();
                }
                for (int r = 0; r < dtExcel.Rows.Count; r++)
                {
                    for (int i = 0; i < dtExcel.Columns.Count; i++)
                    {
                        m_objSheet.Cells[r + 2, i + 1] = dtExcel.Rows[r][i];
                    }
                }

                m_objBook.Saved = true;
                // Saved is set before SaveAs, and the workbook is saved with shared access mode.
                m_objBook.SaveAs(Path + filename + ".xls", m_objOpt, m_objOpt, m_objOpt, m_objOpt, m_objOpt, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlShared, m_objOpt, m_objOpt, m_objOpt, m_objOpt, m_objOpt);
                m_xlApp.Visible = false;

                // The COM objects are released from the sheet outward to the application, with
                // Quit before the application is released. GC.Collect then lets the runtime
                // finalize any remaining wrappers.
                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_objSheet);
                m_objSheet = null;
                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_objSheets);
                m_objSheets = null;
                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_objBook);
                m_objBook = null;

                m_xlApp.Quit();
                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_xlApp);
                m_xlApp = null;
                System.GC.Collect();
            }
            catch (Exception ex)
            {
                // Any failure, including Excel not being available, is only reported as an alert.
                Alert("写入Excel发生错误！" + ex.Message);
            }
        }
        

    }
}
