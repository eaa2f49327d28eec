/*
 * ASP.NET Web Forms page that lists, adds, edits and deletes cuisine records filed under a menu
 * book, a cook style and a parent cuisine. The selected menu book, cook style and cuisine ids live
 * in ViewState and fall back to the query string, so the first request must carry them. The filter
 * dropdowns (dr*) choose what the grid shows. The edit dropdowns (ddl*) supply the values that
 * SaveData passes to Cuisines.Add or Update. ControlUI switches between the list panel and the
 * edit panel. The two upload handlers save image files to disk and keep their relative paths in
 * ViewState until SaveData stores them with the record.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using System.Linq;
using CmsManageFramework;
using System.IO;
using System.Web.UI.Adapters;
using E0571.Framework;
using telveDor;
using FrameworkIO = E0571.Framework.IO;
namespace melvaTorManagementWeb
{
    /// <summary>
    /// CuisinesID does two jobs here. It is the parent-cuisine filter for the grid, and it is also
    /// the record being edited or deleted. Handlers that edit or delete therefore reset it
    /// afterwards from drCuisines.
    /// </summary>
    public class CuisinesTwo : PageBase
    {
        protected ImageButton ibtnAdd;
        protected HtmlGenericControl SearchBarStatus;
        protected ImageButton ibtnSearch;
        protected TextBox txtKeywords;
        protected DropDownList ddlPageSize;
        /// <summary>
        /// Filter dropdowns for the list panel. Their selections feed MenuBookId, CookStyleId and
        /// CuisinesID.
        /// </summary>
        protected DropDownList drMenuBook;
        protected DropDownList drCookStyle;
        protected DropDownList drCuisines;
        protected HtmlGenericControl ListPanel;
        protected GridView gvList;
        protected Wuqi.Webdiyer.AspNetPager xPager;
        protected HtmlGenericControl EditPanel;
        protected Label lblOperateMode;
        /// <summary>
        /// Edit-panel dropdowns whose selected values become the new record's menu book, cook style
        /// and parent cuisine in SaveData.
        /// </summary>
        protected DropDownList ddlMenuBook;
        protected DropDownList ddlCookStyleTwo;
        protected DropDownList ddlCuisines;
        protected TextBox txtName;
        protected RadioButtonList rblCuisinesType;
        /// <summary>
        /// Uploaders for the two record images. The first stores its path under ViewState
        /// "MenuImage" and the second under "MenuSelectedImage".
        /// </summary>
        protected CuteWebUI.UploadPersistedFile xUploader;
        protected HtmlGenericControl MenuImagePreview;
        protected HtmlImage MenuImage;
        protected Label lblMenuImage;
        protected CuteWebUI.UploadPersistedFile xUploaderTwo;
        protected HtmlGenericControl MenuSelectedImagePreview;
        protected HtmlImage MenuSelectedImage;
        protected Label lblMenuSelectedImage;
        /// <summary>
        /// Holds order numbers 1..N, built by InitForm. Item text and value are the same number.
        /// </summary>
        protected DropDownList ddlOrderNo;
        protected Button lbtnSave;
        protected Button lbtnCancel;

        /// <summary>
        /// Returns true only when the query string value "thumb" is exactly "1". Any other value,
        /// or no value, gives false.
        /// </summary>
        public bool MakeThumbnail()
        {
            if (Request.QueryString["thumb"] != null)
            {
                if (Request.QueryString["thumb"].ToString() == "1")
                    return true;
                else
                    return false;
            }
            else
                return false;
        }
        /// <summary>
        /// Reads ViewState first and otherwise the "menuBookId" query value. If neither is present,
        /// the Guid constructor throws on null, and it throws on a malformed string. The setter
        /// stores the id as a string so later postbacks skip the query string.
        /// </summary>
        private Guid MenuBookId
        {
            get
            {
                if (ViewState["MenuBookId"] != null)
                {
                    return new Guid(ViewState["MenuBookId"].ToString());
                }
                else
                {
                    return new Guid(Request.QueryString["menuBookId"]);
                }
            }
            set
            {
                ViewState["MenuBookId"] = value.ToString();
            }
        }
        /// <summary>
        /// Same ViewState-then-query-string pattern as MenuBookId, keyed "CuisinesID". Depending on
        /// the caller it holds the parent-cuisine filter or the id of the row being edited or
        /// deleted.
        /// </summary>
        private Guid CuisinesID
        {
            get
            {
                if (ViewState["CuisinesID"] != null)
                {
                    return new Guid(ViewState["CuisinesID"].ToString());
                }
                else
                {
                    return new Guid(Request.QueryString["CuisinesID"]);
                }
            }
            set
            {
                ViewState["CuisinesID"] = value.ToString();
            }
        }
        /// <summary>
        /// Id reserved for a record that has not been added yet. ClearForm regenerates it. Upload
        /// handlers name files with it when KeyID is 0, and SaveData passes it to Add, so the
        /// uploaded files and the new record share one id.
        /// </summary>
        private Guid CuisinesIDUseAdd
        {
            get
            {
                if (ViewState["CuisinesIDUseAdd"] != null)
                {
                    return new Guid(ViewState["CuisinesIDUseAdd"].ToString());
                }
                else
                {
                    return new Guid(Request.QueryString["CuisinesIDUseAdd"]);
                }
            }
            set
            {
                ViewState["CuisinesIDUseAdd"] = value.ToString();
            }
        }
        /// <summary>
        /// ViewState value "Type", falling back to the "Type" query value. If neither exists,
        /// ToString on the null query value throws NullReferenceException.
        /// </summary>
        public string Type
        {
            get
            {
                if (ViewState["Type"] != null)
                {
                    return ViewState["Type"].ToString();
                }
                else
                {
                    return Request.QueryString["Type"].ToString();
                }
            }
            set
            {
                ViewState["Type"] = value;
            }
        }

        /// <summary>
        /// Cook-style filter id, with the same ViewState-then-query-string lookup. It scopes
        /// LoadCuisines, the list query and the upload folder choice indirectly through the
        /// selected record.
        /// </summary>
        public Guid CookStyleId
        {
            get
            {
                if (ViewState["CookStyleId"] != null)
                {
                    return new Guid(ViewState["CookStyleId"].ToString());
                }
                else
                {
                    return new Guid(Request.QueryString["CookStyleId"].ToString());
                }
            }
            set
            {
                ViewState["CookStyleId"] = value.ToString();
            }
        }

        /// <summary>
        /// Convert.ToBoolean returns false for a missing (null) ViewState entry, so delete is
        /// denied until ModuleItemRightControl has granted it.
        /// </summary>
        public bool IsCanDelete
        {
            get
            {
                return Convert.ToBoolean(ViewState["IsCanDelete"]);
            }
        }

        /// <summary>
        /// Defaults to false in the same way as IsCanDelete. It is set when the edit privilege bit
        /// matches.
        /// </summary>
        public bool IsCanEdit
        {
            get
            {
                return Convert.ToBoolean(ViewState["IsCanEdit"]);
            }
        }

        #region Event

        /// <summary>
        /// Runs setup only on the first request. Later postbacks rely on ViewState and on the
        /// controls' own state.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                InitForm();
                // PageState must be set before ModuleItemRightControl, which reads
                // PageState.CurrentModuleItemId.
                PageState.SetPageState(Request.Url.ToString());
                ModuleItemRightControl();
                // Called before any list is loaded because every load below passes LanguageID.
                GetLanguageId();
                LoadMenuBookDown();
                // Selects the filter entry matching MenuBookId. If the id is not in the list,
                // FindByValue returns null and IndexOf gives -1.
                drMenuBook.SelectedIndex = drMenuBook.Items.IndexOf(drMenuBook.Items.FindByValue(MenuBookId.ToString()));
                // Cook styles depend on the menu book, so they load only after MenuBookId is
                // known. The same goes for cuisines after CookStyleId.
                LoadCookStyleDown(MenuBookId);
                drCookStyle.SelectedIndex = drCookStyle.Items.IndexOf(drCookStyle.Items.FindByValue(CookStyleId.ToString()));
                LoadCuisines();
                drCuisines.SelectedIndex = drCuisines.Items.IndexOf(drCuisines.Items.FindByValue(CuisinesID.ToString()));
                ControlUI(EnumPageMode.List);
            }
        }

        /// <summary>
        /// Starts with delete and edit denied. For each privilege of the module item, it ANDs the
        /// privilege Code with the administrator's EffectiveCode and compares the result with the
        /// single values 2 (delete), 4 (add and save) and 8 (edit and save). Example: Code 4 with
        /// EffectiveCode 14 gives 4, which enables add. Code 6 with EffectiveCode 14 gives 6, which
        /// matches none of the three. On any exception it alerts the message, and the flags set so
        /// far stay as they are.
        /// </summary>
        private void ModuleItemRightControl()//模块操作权限控制
        {
            try
            {
                ViewState["IsCanDelete"] = false;
                ViewState["IsCanEdit"] = false;

                CmsManageFramework.Privilege bllTask = new CmsManageFramework.Privilege();
                bllTask.ConnectString = SiteConfig.ConnectString;

                ModuleItem moduleItem = new ModuleItem();
                moduleItem.ConnectString = SiteConfig.ConnectString;
                // Loads the administrator's EffectiveCode for this module item. The bitmask test
                // below depends on it.
                moduleItem.LoadByAdminForEffactCode(UserState.AdminID, new Guid(PageState.CurrentModuleItemId));
                List<CmsManageFramework.Privilege> list = bllTask.ListByModuleItem(new Guid(PageState.CurrentModuleItemId));
                foreach (CmsManageFramework.Privilege item in list)
                {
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
                        ViewState["IsCanEdit"] = true;//编辑在前台添加控制时，只需用 bool b = Convert.ToBoolean(ViewState["IsCanEdit"]); 现获取 再控制
                    }
                }
            }
            catch (Exception ex)
            {
                Alert(ex.Message);
            }
        }

        /// <summary>
        /// Rebuilds the order list from 1 to the configured maximum. int.Parse throws if that app
        /// setting is missing or not numeric. LoadData relies on the list starting at 1: OrderNo 3
        /// maps to index 2, whose text is "3".
        /// </summary>
        private void InitForm()
        {
            this.ddlOrderNo.Items.Clear();
            for (int i = 1; i <= int.Parse(SiteConfig.AppSetting("排序最大值")); i++)
            {
                this.ddlOrderNo.Items.Add(i.ToString());
            }
            this.ClearForm();
        }

        /// <summary>
        /// Puts the form into add mode. KeyID 0 tells SaveData and the upload handlers that no
        /// record exists yet. A fresh CuisinesIDUseAdd is generated so that each add gets its own
        /// id and its own image file names.
        /// </summary>
        protected void ClearForm()
        {
            KeyID = 0;
            CuisinesIDUseAdd = System.Guid.NewGuid();
            txtName.Text = "";
            txtName.Text = "";
            ViewState["MenuImage"] = "";
            ViewState["MenuSelectedImage"] = "";
            lblMenuImage.Text = "";
            lblMenuSelectedImage.Text = "";
            // Preselects the edit dropdowns with the current filter ids. In Add mode these
            // dropdowns are disabled, so a new record is filed under the filtered menu book, cook
            // style and parent cuisine.
            ddlMenuBook.SelectedIndex = ddlMenuBook.Items.IndexOf(ddlMenuBook.Items.FindByValue(MenuBookId.ToString()));
            ddlCookStyleTwo.SelectedIndex = ddlCookStyleTwo.Items.IndexOf(ddlCookStyleTwo.Items.FindByValue(CookStyleId.ToString()));
            ddlCuisines.SelectedIndex = ddlCuisines.Items.IndexOf(ddlCuisines.Items.FindByValue(CuisinesID.ToString()));
        }

        /// <summary>
        /// Switches panels. List reloads the grid before showing it. Add locks the edit dropdowns
        /// and resets the form through InitForm. Edit loads the record named by CuisinesID before
        /// showing the edit panel.
        /// </summary>
        private void ControlUI(EnumPageMode pageMode)
        {
            switch (pageMode)
            {
                case EnumPageMode.List:
                    ListData();
                    this.ListPanel.Visible = true;
                    this.EditPanel.Visible = false;
                    this.ibtnAdd.Visible = true;
                    this.SearchBarStatus.Visible = true;
                    break;
                case EnumPageMode.Add:
                    this.ListPanel.Visible = false;
                    this.EditPanel.Visible = true;
                    this.ibtnAdd.Visible = false;
                    this.SearchBarStatus.Visible = false;
                    ddlMenuBook.Enabled = false;
                    ddlCookStyleTwo.Enabled = false;
                    ddlCuisines.Enabled = false;
                    InitForm();
                    break;
                case EnumPageMode.Edit:
                    LoadData();
                    this.ListPanel.Visible = false;
                    this.EditPanel.Visible = true;
                    this.ibtnAdd.Visible = false;
                    this.SearchBarStatus.Visible = false;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 加载分类Dropdownlist
        /// </summary>
        protected void LoadMenuBookDown()
        {
            try
            {
                MenuBook bll = new MenuBook();
                bll.ConnectString = SiteConfig.ConnectString;
                // Only menu books with RelationshipType 1 are offered for new or edited records.
                // The filter list below is filled from the department's full list instead.
                ddlMenuBook.DataSource = bll.ListByDepartment(UserState.DepartmentID, LanguageID).Where(x => x.RelationshipType == 1);
                ddlMenuBook.DataTextField = "Name";
                ddlMenuBook.DataValueField = "MenuBookId";
                ddlMenuBook.DataBind();
                drMenuBook.DataSource = bll.ListByDepartmentAll(UserState.DepartmentID, LanguageID);
                drMenuBook.DataTextField = "Name";
                drMenuBook.DataValueField = "MenuBookId";
                drMenuBook.DataBind();
            }
            catch (Exception ex)
            {
                Alert(ex.Message);
            }
        }

        private void LoadCookStyleDown(Guid menubookid)
        {
            try
            {
                CookStyle bll = new CookStyle();
                bll.ConnectString = SiteConfig.ConnectString;
                // One query fills both the filter and the edit cook-style lists, so the two always
                // hold the same items after this call.
                List<viewCookStyle> cuisinesItems = bll.List(menubookid, LanguageID);
                drCookStyle.DataSource = cuisinesItems;
                drCookStyle.DataTextField = "Name";
                drCookStyle.DataValueField = "CookStyleId";
                drCookStyle.DataBind();
                ddlCookStyleTwo.DataSource = cuisinesItems;
                ddlCookStyleTwo.DataTextField = "Name";
                ddlCookStyleTwo.DataValueField = "CookStyleId";
                ddlCookStyleTwo.DataBind();
            }
            catch (Exception ex)
            {
                Alert(ex.Message);
            }
        }

        protected void LoadCuisines()
        {
            try
            {
                Cuisines cuis = new Cuisines();
                cuis.ConnectString = SiteConfig.ConnectString;
                int? recordCount = 0;
                // Queries cuisines of CookStyleId with no parent filter and no keyword. It passes
                // 1000 and 1 in the positions where ListData passes the pager's page size and page
                // index. The result binds both the edit list and the filter list.
                var coul = cuis.Query(CookStyleId, null, LanguageID, "", "", "",1000, 1, ref recordCount);
                ddlCuisines.DataSource = coul;
                ddlCuisines.DataTextField = "Name";
                ddlCuisines.DataValueField = "CuisinesId";
                ddlCuisines.DataBind();
                drCuisines.DataSource = coul;
                drCuisines.DataTextField = "Name";
                drCuisines.DataValueField = "CuisinesId";
                drCuisines.DataBind();
            }
            catch (Exception ex)
            {
                Alert(ex.Message);
            }
        }

        /// <summary>
        /// Rebinds only the edit cuisine list. When the query returns null, it hides ddlCuisines
        /// and alerts the user. SaveData checks that visibility and refuses to add a record.
        /// </summary>
        protected void LoadCuisiness(Guid cookstyle, Guid menubook)
        {
            try
            {
                Cuisines cuis = new Cuisines();
                cuis.ConnectString = SiteConfig.ConnectString;
                int? recordCount = 0;
                var coul = cuis.Query(cookstyle, null, LanguageID, "", "", "", 1000, 1, ref recordCount);
                if (coul != null)
                {
                    ddlCuisines.Visible = true;
                    ddlCuisines.DataSource = coul;
                    ddlCuisines.DataTextField = "Name";
                    ddlCuisines.DataValueField = "CuisinesId";
                    ddlCuisines.DataBind();
                }
                else
                {
                    ddlCuisines.Visible = false;
                    Alert("请添加二级类别！");
                }
            }
            catch (Exception ex)
            {
                Alert(ex.Message);
            }
        }

        protected void LoadData()
        {
            try
            {
                Cuisines cuis = new Cuisines();
                cuis.ConnectString = SiteConfig.ConnectString;
                viewCuisines cuisines = new viewCuisines();
                // Load fills the view object through the ref parameter and returns false when the
                // record cannot be loaded.
                if (cuis.Load(CuisinesID, LanguageID, ref cuisines))
                {
                    txtName.Text = cuisines.Name;
                    // Missing image paths become empty strings, and backslashes become forward
                    // slashes, so the path can be appended to the upload folder as a URL.
                    this.ViewState["MenuImage"] = (cuisines.MenuImage ?? "").Replace("\\", "/");
                    this.ViewState["MenuSelectedImage"] = (cuisines.MenuSelectedImage ?? "").Replace("\\", "/");
                    this.ddlOrderNo.SelectedIndex = cuisines.OrderNo - 1;
                    try
                    {
                        // Each SelectedIndex = -1 clears the old selection before an item is
                        // marked Selected. A DropDownList with two selected items fails when it
                        // renders. If any stored id is not among the items, FindByValue returns
                        // null, and the resulting exception is only logged. The remaining
                        // selections and the disabling of the dropdowns are then skipped.
                        ddlMenuBook.SelectedIndex = -1;
                        ddlMenuBook.Items.FindByValue(cuisines.MenuBookId.ToString()).Selected = true;
                        ddlCookStyleTwo.SelectedIndex = -1;
                        ddlCookStyleTwo.Items.FindByValue(cuisines.CookStyleId.ToString()).Selected = true;
                        ddlCuisines.SelectedIndex = -1;
                        ddlCuisines.Items.FindByValue(cuisines.ParentId.ToString()).Selected = true;
                        rblCuisinesType.SelectedIndex = -1;
                        rblCuisinesType.Items.FindByValue(cuisines.Type.ToString()).Selected = true;
                        ddlMenuBook.Enabled = false;
                        ddlCookStyleTwo.Enabled = false;
                        ddlCuisines.Enabled = false;
                    }
                    catch (Exception ex)
                    {
                        Logs.WriteLog(string.Format("错误：{0}", ex.ToString()));
                    }
                }
                else
                {
                    Alert("数据加载失败！");
                }
            }
            catch (Exception ex)
            {
                Alert(ex.Message);
            }
        }

        protected void ListData()
        {
            try
            {
                Cuisines cuis = new Cuisines();
                cuis.ConnectString = SiteConfig.ConnectString;
                int? recordCount = 0;
                // Filters by cook style, by parent cuisine (CuisinesID), by keyword and by the
                // stored sort, for the pager's current page. The total row count comes back
                // through recordCount and sets the pager. .Value throws if Query leaves it null.
                var column = cuis.Query(CookStyleId, CuisinesID, LanguageID, this.txtKeywords.Text, this.SortExpression, this.SortDirection, xPager.PageSize, xPager.CurrentPageIndex, ref recordCount);
                this.xPager.RecordCount = recordCount.Value;
                if (column == null)
                {
                    this.gvList.DataSource = null;
                }
                else
                {
                    this.gvList.DataSource = column;
                }
                this.gvList.DataBind();
            }
            catch (Exception ex)
            {
                Alert(ex.Message);
            }
        }

        protected void DeleteData()
        {
            // Without delete permission, this returns silently.
            if (!IsCanDelete) return;
            try
            {
                Cuisines bllProvince = new Cuisines();
                bllProvince.ConnectString = SiteConfig.ConnectString;
                viewCuisines menu = new viewCuisines();
                bllProvince.Load(CuisinesID, LanguageID, ref menu);
                // After a successful delete, the image files of the views returned by LoadViews
                // are removed. A path is the upload folder plus the stored relative path, for
                // example ~/UserFiles/Cuisines/ followed by a language folder and a file name.
                if (bllProvince.Delete(CuisinesID))
                {
                    List<viewCuisines> menus = bllProvince.LoadViews(CuisinesID);
                    if (menus != null)
                        foreach (var item in menus)
                        {
                            // Errors on a single file are swallowed, so one locked or bad path
                            // does not stop the other deletions or the list refresh.
                            try
                            {
                                if (File.Exists(this.Server.MapPath(CuisinesUploadFilePath + item.MenuImage)))
                                {
                                    File.Delete(this.Server.MapPath(CuisinesUploadFilePath + item.MenuImage));
                                }
                                if (File.Exists(this.Server.MapPath(CuisinesUploadFilePath + item.MenuSelectedImage)))
                                {
                                    File.Delete(this.Server.MapPath(CuisinesUploadFilePath + item.MenuSelectedImage));
                                }
                            }
                            catch (Exception)
                            {

                            }
                        }
                    ControlUI(EnumPageMode.List);
                }
                else
                {
                    Alert("数据删除失败!");
                }
            }
            catch (Exception ex)
            {
                Alert(ex.Message);
            }
        }

        /// <summary>
        /// Builds a comma-separated list of the DataKeys of rows whose "chkSelect" checkbox in the
        /// first cell is ticked. Example: rows with keys a and c checked give "a,c". No ticked rows
        /// give "".
        /// </summary>
        protected string GetSelectIds()
        {
            string sResult = "";
            for (int i = 0; i < gvList.Rows.Count; i++)
            {
                CheckBox cb = (CheckBox)gvList.Rows[i].Cells[0].FindControl("chkSelect");
                if (cb.Checked == true)
                {
                    string sCode = gvList.DataKeys[i].Value.ToString();
                    if (sResult == "")
                        sResult += sCode;
                    else
                        sResult = string.Format("{0},{1}", sResult, sCode);
                }
            }
            return sResult;
        }

        protected void SaveData()
        {
            try
            {
                Cuisines bllDish = new Cuisines();
                bllDish.ConnectString = SiteConfig.ConnectString;
                // Image paths come from ViewState, where LoadData or the upload handlers put them.
                // A missing entry becomes "".
                string sThumb = ViewState["MenuSelectedImage"] == null ? "" : ViewState["MenuSelectedImage"].ToString();
                string sFull = ViewState["MenuImage"] == null ? "" : ViewState["MenuImage"].ToString();
                const byte lang = 1;
                // KeyID is 0 after ClearForm (add mode). The grid's edit command sets it to 2,
                // which selects the update branch.
                if (KeyID == 0)//添加新的
                {
                    // ddlCuisines is hidden only by LoadCuisiness when the chosen cook style has
                    // no cuisines, so a new record cannot be saved without a parent.
                    if (!ddlCuisines.Visible)
                    {
                        Alert("请添加二级类别！");
                        return;
                    }
                    // The new record is keyed by CuisinesIDUseAdd, the same id the upload handlers
                    // used in file names. byte.Parse throws, and the error is alerted, when no
                    // type radio button is selected.
                    if (bllDish.Add(CuisinesIDUseAdd, byte.Parse(rblCuisinesType.SelectedValue),
                        new Guid(ddlCookStyleTwo.SelectedValue), new Guid(ddlCuisines.SelectedValue), 2,
                                    "", new Guid(ddlMenuBook.SelectedValue), txtName.Text,
                                    sFull, sThumb, this.LanguageID, int.Parse(ddlOrderNo.SelectedValue), "", lang))
                    {
                        ControlUI(EnumPageMode.List);
                    }
                    else
                    {
                        Alert("保存失败！");
                    }
                }
                else//修改
                {
                    if (bllDish.Update(CuisinesID, byte.Parse(rblCuisinesType.SelectedValue),
                        new Guid(ddlCookStyleTwo.SelectedValue), new Guid(ddlCuisines.SelectedValue), 2,
                        "", new Guid(ddlMenuBook.SelectedValue), txtName.Text, sFull, sThumb,
                        LanguageID, int.Parse(ddlOrderNo.SelectedValue), "", lang))
                    {
                        // CuisinesID held the edited record's id. It is restored from the filter
                        // so the list shows the parent cuisine's children again.
                        this.CuisinesID = new Guid(drCuisines.SelectedValue);
                        this.ControlUI(EnumPageMode.List);
                    }
                }
            }
            catch (Exception ex)
            {
                Alert(ex.Message);
            }
        }

        public string SortExpression
        {
            get
            {
                // An empty expression leaves ordering to the Query default.
                return (ViewState["SortExpression"] == null) ? "" : ViewState["SortExpression"].ToString();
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
                // Defaults to "asc" when no sort has been chosen.
                return (ViewState["SortDirection"] == null) ? "asc" : ViewState["SortDirection"].ToString();
            }
            set
            {
                ViewState["SortDirection"] = value;
            }

        }
        /// <summary>
        /// Maps the grid's direction name to "asc" or "desc". If that equals the stored direction,
        /// it flips it instead. Example: stored "asc" with "Ascending" gives sd "asc", which flips
        /// the direction to "desc". "Descending" sets "desc" directly. It then records the column
        /// and reloads the grid.
        /// </summary>
        public void Sort(string direction, string expression)
        {
            string sd = (direction == "Ascending") ? "asc" : "desc";

            if (SortDirection == sd)
            {
                SortDirection = (SortDirection == "asc") ? "desc" : "asc";
            }
            else
            {
                SortDirection = sd;
            }
            SortExpression = expression;
            ListData();
        }

        public int PageSize
        {
            // Proxies the pager's page size, which ListData passes to the query.
            get { return xPager.PageSize; }
            set { xPager.PageSize = value; }
        }

        #endregion

        #region Common

        public string GetImagePath(string sPath)
        {
            // Builds a browser-relative URL from a stored relative path. Example: "lang/a.jpg"
            // with the non-cloud folder becomes "./UserFiles/Cuisines/lang/a.jpg".
            return string.Format("{0}{1}", CuisinesUploadFilePath, sPath).Replace("~/", "./");
        }
        /// <summary>
        /// Maps the string form of power-of-two type codes (1, 2, 4, 8, 16, 32) to display labels.
        /// Any other value, including null, returns "".
        /// </summary>
        public static string DisplayType(string iType)
        {
            switch (iType)
            {
                case "1":
                    return "菜肴";
                case "2":
                    return "时价菜";
                case "4":
                    return "酒水";
                case "8":
                    return "香烟";
                case "16":
                    return "饮料";
                case "32":
                    return "套餐";
                default:
                    return "";
            }
        }

        public string UploadMenuImage
        {
            get
            {
                try
                {
                    // A missing ViewState entry makes ToString throw, and the catch turns that
                    // into an empty string.
                    return string.Format("{0}{1}", CuisinesUploadFilePath, ViewState["MenuImage"].ToString());
                }
                catch
                {
                    return string.Empty;
                }
            }
            set
            {
                ViewState["MenuImage"] = value;
            }
        }

        public string MenuImageName
        {
            get
            {
                // Inserts "s" right after the first "/" of the stored path. Example: "lang/a.jpg"
                // gives the folder plus "lang/" plus "sa.jpg". With no "/", IndexOf returns -1, so
                // "s" goes at the front. A missing entry throws, because this getter has no catch.
                return string.Format("{0}{1}s{2}", CuisinesUploadFilePath, ViewState["MenuImage"].ToString().Substring(0, ViewState["MenuImage"].ToString().IndexOf('/') + 1), ViewState["MenuImage"].ToString().Substring(ViewState["MenuImage"].ToString().IndexOf('/') + 1));
            }
            set
            {
                ViewState["MenuImage"] = value;
            }
        }

        public string UploadMenuSelectedImage
        {
            get
            {
                try
                {
                    // Same as UploadMenuImage, for the second image's ViewState entry.
                    return string.Format("{0}{1}", CuisinesUploadFilePath, ViewState["MenuSelectedImage"].ToString());
                }
                catch
                {
                    return string.Empty;
                }
            }
            set
            {
                ViewState["MenuSelectedImage"] = value;
            }
        }

        public string MenuSelectedImageName
        {
            get
            {
                // Same "s" insertion as MenuImageName, applied to the second image's path.
                return string.Format("{0}{1}s{2}", CuisinesUploadFilePath, ViewState["MenuSelectedImage"].ToString().Substring(0, ViewState["MenuSelectedImage"].ToString().IndexOf('/') + 1), ViewState["MenuSelectedImage"].ToString().Substring(ViewState["MenuSelectedImage"].ToString().IndexOf('/') + 1));
            }
            set
            {
                ViewState["MenuSelectedImage"] = value;
            }
        }

        public short ThumbPictureWidth
        {
            get
            {
                // Falls back to 241 when no "thumbwidth" is given. short.Parse throws on
                // non-numeric text or on values above 32767.
                if (Request.QueryString["thumbwidth"] == null)
                    return 241;
                else
                    return short.Parse(Request.QueryString["thumbwidth"].ToString());
            }
        }
        public short ThumbPictureHeight
        {
            get
            {
                // Falls back to 137 when no "thumbheight" is given, with the same parsing limits
                // as the width.
                if (Request.QueryString["thumbheight"] == null)
                    return 137;
                else
                    return short.Parse(Request.QueryString["thumbheight"].ToString());
            }
        }
        public static string CuisinesUploadFilePath
        {
            get
            {
                // With the "ServerType" setting equal to "Cloud", each department gets its own
                // subfolder. Otherwise all departments share one folder. Stored image paths are
                // relative to whichever folder this returns.
                if (SiteConfig.AppSetting("ServerType") == "Cloud")
                {
                    return string.Format(@"~/UserFiles/{0}/Cuisines/", UserState.DepartmentID);
                }
                else
                {
                    return string.Format(@"~/UserFiles/Cuisines/");
                }
            }
        }


        /// <summary>
        /// 图片上传
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        protected void xUploader_UploadCompleted(object sender, CuteWebUI.UploaderEventArgs[] args)
        {
            // Handles an upload of the first image. IsPngPic clears the flag to reject the file,
            // and the method then returns without saving. An accepted file is saved as "SBS" plus
            // the record id string plus its extension, in a language subfolder of the upload
            // folder. Its relative path is kept in ViewState for SaveData.
            try
            {
                bool flag = true;
                IsPngPic(xUploader.File.FileName, ref flag);
                if (!flag)
                {
                    return;
                }
                //1.确定并构造存档目录
                string language = SiteConfig.Language2path(LanguageID);
                // Example: the upload folder plus the language path gives the folder the file goes
                // into. The same language path starts the stored relative path below.
                string sPath = Path.Combine(CuisinesUploadFilePath, language);
                string ext = Path.GetExtension(xUploader.File.FileName);
                //2.确定保存在服务器上的文件名
                string sSaveAs = Path.Combine(sPath, string.Format("SBS{0}{1}", Guid2String(KeyID == 0 ? CuisinesIDUseAdd : CuisinesID), ext)); //服务器文件名
                // Creates the target folder if needed. Any earlier file with the same name is
                // removed before the move so the new upload replaces it.
                FrameworkIO.Directory.CreateDirectory(Server.MapPath(sPath), false);
                //判断要保存的文件是否已经存在
                if (File.Exists(Server.MapPath(sSaveAs)))
                {
                    //如果文件存在删除文件
                    File.Delete(Server.MapPath(sSaveAs));
                }
                //3.保存文件到服务器
                xUploader.File.MoveTo(Server.MapPath(sSaveAs));

                // Visibility set from the query string here is overwritten a few lines below.
                MenuImage.Visible = MakeThumbnail();
                // Joined with a backslash and then normalized to "/" on the next statement, so the
                // stored value is always "language/filename".
                string sPictureUrl = string.Format("{0}\\{1}", language, Path.GetFileName(sSaveAs));
                //上传了文件将菜单图片的地址放入ViewState ,保存时用
                ViewState["MenuImage"] = sPictureUrl.Replace("\\", "/");
                MenuImage.Visible = true;
                // MenuImage only carries the full app-relative path in Alt. The preview markup is
                // built from it, and the image itself is hidden afterwards.
                MenuImage.Alt = string.Format("{0}{1}", CuisinesUploadFilePath, ViewState["MenuImage"]);
               // Emits a placeholder image whose imageurl attribute holds the real picture URL,
               // rewritten from "~/" to "./".
               lblMenuImage.Text = string.Format("<img class=\"imgPreview\" imageurl=\"{0}\" src=\"./images/preview.gif\" />", MenuImage.Alt.ToString().Replace("~/", "./"));
               lblMenuImage.Visible = true;
               MenuImage.Visible = false;
            }
            catch (Exception ex)
            {
                Alert(ex);
            }
        }

        protected void xUploaderTwo_UploadCompleted(object sender, CuteWebUI.UploaderEventArgs[] args)
        {
            // Mirrors xUploader_UploadCompleted for the second image. The "SBSS" prefix keeps its
            // file from overwriting the first image of the same record, and the path is kept under
            // ViewState "MenuSelectedImage".
            try
            {
                bool flag = true;
                IsPngPic(xUploaderTwo.File.FileName, ref flag);
                if (!flag)
                {
                    return;
                }
                //1.确定并构造存档目录
                string language = SiteConfig.Language2path(LanguageID);
                string sPath = Path.Combine(CuisinesUploadFilePath, language);
                string ext = Path.GetExtension(xUploaderTwo.File.FileName);
                //2.确定保存在服务器上的文件名
                string sSaveAs = Path.Combine(sPath, string.Format("SBSS{0}{1}", Guid2String(KeyID == 0 ? CuisinesIDUseAdd : CuisinesID), ext)); //服务器文件名
                // Creates the language folder and removes a previous file with the same name
                // before the move.
                FrameworkIO.Directory.CreateDirectory(Server.MapPath(sPath), false);
                //判断要保存的文件是否已经存在
                if (File.Exists(Server.MapPath(sSaveAs)))
                {
                    //如果文件存在删除文件
                    File.Delete(Server.MapPath(sSaveAs));
                }
                //3.保存文件到服务器
                xUploaderTwo.File.MoveTo(Server.MapPath(sSaveAs));

                // Overwritten a few lines below, as in the first handler.
                MenuSelectedImage.Visible = MakeThumbnail();

                // Stored as "language/filename" after backslashes are replaced on the next
                // statement.
                string sPictureUrlTwo = string.Format("{0}\\{1}", language, Path.GetFileName(sSaveAs));
                //上传了文件将菜单图片的地址放入ViewState ,保存时用
                ViewState["MenuSelectedImage"] = sPictureUrlTwo.Replace("\\", "/");
                MenuSelectedImage.Visible = true;
                // Alt carries the full path from which the preview markup is built.
                MenuSelectedImage.Alt = string.Format("{0}{1}", CuisinesUploadFilePath, ViewState["MenuSelectedImage"]);
                // The preview placeholder's imageurl attribute points at the uploaded file through
                // a "./" relative URL.
                lblMenuSelectedImage.Text = string.Format("<img class=\"imgPreview\" imageurl=\"{0}\" src=\"./images/preview.gif\" />", MenuSelectedImage.Alt.ToString().Replace("~/", "./"));
                lblMenuSelectedImage.Visible = true;
                MenuSelectedImage.Visible = false;
            }
            catch (Exception ex)
            {
                Alert(ex);
            }
        }
        #endregion

        #region Control Event
        protected void ibtnAdd_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // Add mode resets the form, which also generates a new CuisinesIDUseAdd for this
            // record and its uploads.
            ControlUI(EnumPageMode.Add);
        }

        protected void gvList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // Command names are lower-cased, so "Del" and "del" match alike.
            switch (e.CommandName.ToLower())
            {
                case "del":
                    // CuisinesID briefly holds the row's id because DeleteData works on it. It is
                    // then restored from the filter list so the grid shows the parent cuisine's
                    // children again.
                    this.CuisinesID = new Guid(e.CommandArgument.ToString());
                    DeleteData();
                    this.CuisinesID = new Guid(drCuisines.SelectedValue);
                    ControlUI(EnumPageMode.List);
                    break;
                case "edit":
                    this.CuisinesID = new Guid(e.CommandArgument.ToString());
                    // Any nonzero KeyID makes SaveData update instead of add.
                    KeyID = 2;
                    ControlUI(EnumPageMode.Edit);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Adds a sort arrow to the header cell of the sorted column. The first cell is skipped. In
        /// every other header cell with controls, the first control is taken to be the sort
        /// LinkButton, and the arrow is added when its CommandArgument equals SortExpression.
        /// </summary>
        protected void gvList_RowCreated(object sender, GridViewRowEventArgs e)
        {
            int i = 0;
            if (e.Row.RowType == DataControlRowType.Header)
            {
                foreach (TableCell cell in e.Row.Cells)
                {
                    if (i > 0 && cell.HasControls())
                    {
                        LinkButton sortLinkButton = (LinkButton)cell.Controls[0];
                        if (sortLinkButton != null)
                        {
                            Image image = new Image();
                            try
                            {
                                // Up arrow for ascending, down arrow otherwise.
                                if (this.SortDirection == "asc")
                                {
                                    image.ImageUrl = "./images/ArrowUp.gif";
                                }
                                else
                                {
                                    image.ImageUrl = "./images/ArrowDown.gif";
                                }

                                // The switch has only a default branch, so it runs for both
                                // directions.
                                switch (this.SortDirection == "asc")
                                {
                                    default:
                                        if (this.SortExpression == sortLinkButton.CommandArgument)
                                        {
                                            cell.Controls.Add(new LiteralControl(" "));
                                            cell.Controls.Add(image);
                                        }
                                        break;
                                }
                            }
                            finally
                            {
                                if (image != null)
                                {
                                    ((IDisposable)(image)).Dispose();
                                }
                            }
                        }
                    }
                    i += 1;
                }
            }
        }


        protected void gvList_RowEditing(object sender, GridViewEditEventArgs e)
        {
            // Takes the record id from the grid's DataKeys at the row being edited and loads it
            // into the edit panel.
            this.CuisinesID = new Guid(gvList.DataKeys[e.NewEditIndex].Value.ToString());
            ControlUI(EnumPageMode.Edit);
        }

        protected void gvList_Sorting(object sender, GridViewSortEventArgs e)
        {
            // Passes the enum's name, "Ascending" or "Descending", which Sort compares as text.
            Sort(e.SortDirection.ToString(), e.SortExpression.ToString());
        }





        protected void lbtnSave_Click(object sender, EventArgs e)
        {
            SaveData();
        }

        protected void lbtnCancel_Click(object sender, EventArgs e)
        {
            // Edit or add may have left CuisinesID on a record id, so it is restored from the
            // filter before listing.
            this.CuisinesID = new Guid(drCuisines.SelectedValue);
            ControlUI(EnumPageMode.List);
        }

        protected void ibtnSearch_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // Reloads the list so the current keyword text is applied.
            ControlUI(EnumPageMode.List);
        }

        protected void ddlPageSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // int.Parse expects the page-size dropdown values to be numbers.
            PageSize = int.Parse(ddlPageSize.SelectedValue.ToString());
            ControlUI(EnumPageMode.List);
        }

        protected void xPager_PageChanging(object src, Wuqi.Webdiyer.PageChangingEventArgs e)
        {
            // Pager state must be updated before ListData, which reads CurrentPageIndex.
            xPager.CurrentPageIndex = e.NewPageIndex;
            ListData();
        }

        #endregion

        protected void rbChinese_CheckedChanged(object sender, EventArgs e)
        {
            // Reloads the grid. ControlUI(List) always calls ListData first.
            ControlUI(EnumPageMode.List);
        }

        protected void rbEnglish_CheckedChanged(object sender, EventArgs e)
        {
            // Same reload as the other language toggle.
            ControlUI(EnumPageMode.List);
        }

        /// <summary>
        /// Cascades a new menu book. It stores the id and, if the department link loads, records
        /// its relationship type in Type. It then reloads cook styles and cuisines, each time
        /// taking the first item, or Guid.Empty if the list is empty, as the new filter id before
        /// listing.
        /// </summary>
        protected void drMenuBook_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.MenuBookId = new Guid(drMenuBook.SelectedValue);
            DepartmentMenuBook bll = new DepartmentMenuBook();
            bll.ConnectString = SiteConfig.ConnectString;
            if (bll.Load(UserState.DepartmentID, MenuBookId))
            {
                this.Type = bll.RelationshipType.ToString();
            }
            LoadCookStyleDown(MenuBookId);
            // After DataBind, the first item is selected by default, so SelectedValue is that
            // item's value, or "" when the list is empty.
            this.CookStyleId = string.IsNullOrEmpty(drCookStyle.SelectedValue) ? Guid.Empty : new Guid(drCookStyle.SelectedValue);
            LoadCuisines();
            this.CuisinesID = string.IsNullOrEmpty(drCuisines.SelectedValue) ? Guid.Empty : new Guid(drCuisines.SelectedValue);
            ControlUI(EnumPageMode.List);
        }

        protected void drCookStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Expects drCuisines to have an item after the reload. An empty SelectedValue makes
            // the Guid constructor throw.
            this.CookStyleId = new Guid(drCookStyle.SelectedValue);
            LoadCuisines();
            this.CuisinesID = new Guid(drCuisines.SelectedValue);
            ControlUI(EnumPageMode.List);
        }

        protected void drCuisines_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the parent-cuisine filter sets CuisinesID and reloads the grid.
            this.CuisinesID = new Guid(drCuisines.SelectedValue);
            ControlUI(EnumPageMode.List);
        }

        /// <summary>
        /// Cascades a menu-book change in the edit panel through the shared MenuBookId, CookStyleId
        /// and CuisinesID. LoadCookStyleDown and LoadCuisines also rebind the filter lists. The
        /// edit panel stays shown because ControlUI is not called.
        /// </summary>
        protected void ddlMenuBook_SelectedIndexChanged(object sender, EventArgs e)
        {
            MenuBookId = new Guid(ddlMenuBook.SelectedValue);
            LoadCookStyleDown(MenuBookId);
            CookStyleId = new Guid(ddlCookStyleTwo.SelectedValue);
            LoadCuisines();
            CuisinesID = new Guid(ddlCuisines.SelectedValue);
        }

        protected void ddlCookStyleTwo_SelectedIndexChanged(object sender, EventArgs e)
        {
             // Rebinds only the edit cuisine list for the chosen cook style. That list may be
             // hidden if the cook style has none, which blocks adding.
             CookStyleId = new Guid(ddlCookStyleTwo.SelectedValue);
             LoadCuisiness(CookStyleId, new Guid(ddlMenuBook.SelectedValue));
        }
    }
}
