/*
 * Runs a back-office page that lists, adds, edits and deletes cuisine records under a menu book
 * and cook style, switching between a paged list panel and an edit panel through ControlUI. State
 * that must survive postbacks is kept in ViewState: the record being edited, the chosen menu book
 * and cook style, the sort order and the uploaded image paths. The query string supplies the menu
 * book, cook style and type on the first request. On first load the page builds the order-number
 * list, reads the admin's privilege bits into ViewState and button states, binds the menu book and
 * cook style drop-downs, and then shows the list. Grid, pager, search and filter events end in
 * ControlUI or ListData, while save and delete go through telveDor data objects and then return to
 * the list.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;

using Wuqi.Webdiyer;
using CuteWebUI;
using ELMEVEX.Framework.Core;
using telveDor;
using CmsManageFramework;
namespace melvaTorManagementWeb
{
    /// <summary>
    /// KeyID, LanguageID, Alert, GetLanguageId, Guid2String and IsPngPic are not declared here, so
    /// they are inherited members; KeyID 0 is what marks the edit form as holding a new record.
    /// </summary>
    public class CuisinesPage : PageBase
    {
        /// <summary>
        /// Protected control fields are matched by ID to controls declared in the page markup and
        /// assigned by ASP.NET before Page_Load runs.
        /// </summary>
        protected ImageButton ibtnAdd;
        protected ImageButton imgbtnReturn;
        protected HtmlGenericControl SearchBarStatus;
        protected ImageButton ibtnSearch;
        protected TextBox txtKeywords;
        protected DropDownList ddlPageSize;
        /// <summary>
        /// drMenuBook and drCookStyle filter the list, while ddlMenuBook and ddlCookStyleTwo below
        /// are the edit-form fields; LoadMenuBookDown binds the two menu book lists from different
        /// queries.
        /// </summary>
        protected DropDownList drMenuBook;
        protected DropDownList drCookStyle;
        protected HtmlGenericControl ListPanel;
        protected GridView gvList;
        protected AspNetPager xPager;
        protected HtmlGenericControl EditPanel;
        protected Label lblOperateMode;
        protected Label lblMenuBook;
        protected DropDownList ddlMenuBook;
        protected DropDownList ddlCookStyleTwo;
        protected TextBox txtName;
        protected RadioButtonList rblCuisinesType;
        protected RadioButtonList rblCuisinesDisplayMode;
        protected TextBox txtCode;
        /// <summary>
        /// xUploader stores the normal menu image and xUploaderTwo the selected-state image; each
        /// writes its own ViewState key that SaveData later persists.
        /// </summary>
        protected UploadPersistedFile xUploader;
        protected HtmlGenericControl MenuImagePreview;
        protected HtmlImage MenuImage;
        protected Label lblMenuImage;
        protected UploadPersistedFile xUploaderTwo;
        protected HtmlGenericControl MenuSelectedImagePreview;
        protected HtmlImage MenuSelectedImage;
        protected Label lblMenuSelectedImage;
        /// <summary>
        /// Filled by InitForm with the values 1 to N, so item index equals order number minus one,
        /// which LoadData relies on.
        /// </summary>
        protected DropDownList ddlOrderNo;
        protected Button lbtnSave;
        protected Button lbtnCancel;
        /// <summary>
        /// 是否缩略图显示开关
        /// </summary>
        public bool MakeThumbnail()
        {
            // Only the exact value "1" turns thumbnails on; a missing parameter or any other value
            // gives false.
            if (Request.QueryString["thumb"] == null) return false;
            if (Request.QueryString["thumb"].ToString() == "1") return true;
            return false;
        }

        /// <summary>
        /// 修改菜类ID
        /// </summary>
        private Guid CuisinesID
        {
            // Stored as a string; the getter needs a value present, which ClearForm provides on
            // the first request via InitForm, so later postbacks can read it.
            set { ViewState["CuisinesID"] = value.ToString(); }
            get { return new Guid(ViewState["CuisinesID"].ToString()); }
        }
        public Guid CookStyleId
        {
            // The ViewState value wins once an event handler has set it; before that the
            // CookStyleId query parameter must be present and a valid Guid, or the Guid
            // constructor throws.
            set { ViewState["CookStyleId"] = value.ToString(); }
            get
            {
                if (ViewState["CookStyleId"] != null)
                    return new Guid(ViewState["CookStyleId"].ToString());
                else
                    return new Guid(Request.QueryString["CookStyleId"]);
            }

        }
        public string Type
        {
            // Set from the department's menu book relationship in drMenuBook_SelectedIndexChanged,
            // otherwise taken from the Type query parameter.
            set { ViewState["Type"] = value; }
            get
            {
                if (ViewState["Type"] != null)
                    return ViewState["Type"].ToString();
                else
                    return Request.QueryString["Type"].ToString();
            }

        }
        /// <summary>
        /// Same ViewState-then-query-string fallback as CookStyleId; ClearForm and Page_Load read
        /// it on the first request, so the MenuBookId parameter is needed on that request.
        /// </summary>
        public Guid MenuBookId
        {
            set { ViewState["MenuBookId"] = value.ToString(); }
            get
            {
                if (ViewState["MenuBookId"] != null)
                    return new Guid(ViewState["MenuBookId"].ToString());
                else
                    return new Guid(Request.QueryString["MenuBookId"]);
            }
        }

        /// <summary>
        /// Convert.ToBoolean of a missing ViewState entry yields false, so delete stays off unless
        /// ModuleItemRightControl granted it.
        /// </summary>
        public bool IsCanDelete
        {
            get { return System.Convert.ToBoolean(ViewState["IsCanDelete"]); }
        }
        public bool IsCanEdit
        {
            get { return System.Convert.ToBoolean(ViewState["IsCanEdit"]); }
        }
        /// <summary>
        /// Only the first request initialises; postbacks rely on ViewState and control state
        /// restored by ASP.NET.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Runs first so ClearForm seeds CuisinesID and KeyID; its drop-down selections
                // find nothing yet because the menu book lists are bound later.
                InitForm();
                // Placed before ModuleItemRightControl, which reads PageState.CurrentModuleItemId.
                PageState.SetPageState(Request.Url.ToString());
                ModuleItemRightControl();
                LoadMenuBookDown();
                GetLanguageId();
                // FindByValue returns null when the Guid is not in the list, IndexOf(null) gives
                // -1, and the drop-down is left without an explicit selection.
                drMenuBook.SelectedIndex = drMenuBook.Items.IndexOf(
                    drMenuBook.Items.FindByValue(MenuBookId.ToString()));

                ddlMenuBook.SelectedIndex = ddlMenuBook.Items.IndexOf(
                      ddlMenuBook.Items.FindByValue(MenuBookId.ToString()));
                // When a menu book is already in ViewState its cook styles are loaded; otherwise
                // styles come from the menu book chosen in the edit drop-down, and the
                // query-string cook style is selected in the filter.
                if (ViewState["MenuBookId"] != null)
                {
                    LoadCookStyleDown(MenuBookId);
                }
                else
                {
                    LoadCookStyleDown(new Guid(ddlMenuBook.SelectedValue));
                    drCookStyle.SelectedIndex = drCookStyle.Items.IndexOf(
                        drCookStyle.Items.FindByValue(CookStyleId.ToString()));
                }
                // List mode also binds the grid, so the first response shows data.
                ControlUI(PageBase.EnumPageMode.List);
            }
        }
        /// <summary>
        /// Privileges are read once per first request and cached in ViewState; the add and save
        /// buttons are only ever enabled here, not disabled.
        /// </summary>
        private void ModuleItemRightControl()
        {
            try
            {

                // Reset to false first so a failed lookup below leaves delete and edit denied.
                this.ViewState["IsCanDelete"] = false;
                this.ViewState["IsCanEdit"] = false;

                CmsManageFramework.Privilege objPrivilege = new Privilege();
                objPrivilege.ConnectString = SiteConfig.ConnectString;
                CmsManageFramework.ModuleItem objModuleItem = new ModuleItem();
                objModuleItem.ConnectString = SiteConfig.ConnectString;
                objModuleItem.LoadByAdminForEffactCode(UserState.AdminID, new Guid(PageState.CurrentModuleItemId));
                List<Privilege> listPrivilege = objPrivilege.ListByModuleItem(new Guid(PageState.CurrentModuleItemId));
                foreach (Privilege objectPrivilege in listPrivilege)
                {
                    // Each privilege code is ANDed with the admin's effective code and compared
                    // exactly: code 4 with effective 12 gives 4 and enables add and save; code 8
                    // with effective 12 gives 8 and enables save and editing; a combined code such
                    // as 6 with 14 gives 6 and matches none.
                    if ((objectPrivilege.Code & objModuleItem.EffectiveCode) == 2)
                        this.ViewState["IsCanDelete"] = true;
                    if ((objectPrivilege.Code & objModuleItem.EffectiveCode) == 4)
                    {
                        this.ibtnAdd.Enabled = true;
                        this.lbtnSave.Enabled = true;
                    }
                    if ((objectPrivilege.Code & objModuleItem.EffectiveCode) == 8)
                    {
                        this.lbtnSave.Enabled = true;
                        this.ViewState["IsCanEdit"] = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in the privilege lookup is shown to the user, and the flags stay at
                // false.
                Alert(ex.Message);
            }
        }
        /// <summary>
        /// Rebuilds the order-number list from the app setting named in the call, which must parse
        /// as an integer; with a value of 50 the list holds "1" to "50".
        /// </summary>
        private void InitForm()
        {
            //排序号
            ddlOrderNo.Items.Clear();
            for (int i = 1; i <= int.Parse(SiteConfig.AppSetting("排序最大值")); i++)
            {
                ddlOrderNo.Items.Add(i.ToString());
            }
            ClearForm();
        }
        /// <summary>
        /// 页面数据初始化
        /// </summary>
        protected void ClearForm()
        {
            // KeyID 0 is the signal SaveData uses to call Add rather than Update.
            KeyID = 0;
            // A fresh Guid becomes the new record's ID and also names any image uploaded before
            // the first save, so the files match the record once it is added.
            CuisinesID = Guid.NewGuid();
            txtName.Text = "";
            // Blank image paths mean a new record is saved with no images unless an upload handler
            // fills these keys.
            this.ViewState["MenuImage"] = "";
            this.ViewState["MenuSelectedImage"] = "";
            lblMenuImage.Text = "";
            lblMenuSelectedImage.Text = "";

            // Resets to order number 1, the first item InitForm adds.
            ddlOrderNo.SelectedIndex = 0;
            // Preselects the current filter's menu book and cook style, which Add mode then locks,
            // so a new record is created under the filtered menu book and style.
            ddlMenuBook.SelectedIndex = ddlMenuBook.Items.IndexOf(
                     ddlMenuBook.Items.FindByValue(MenuBookId.ToString()));
            ddlCookStyleTwo.SelectedIndex = ddlCookStyleTwo.Items.IndexOf(
                ddlCookStyleTwo.Items.FindByValue(CookStyleId.ToString()));
        }

        /// <summary>
        /// Each mode toggles the list panel, the edit panel, the add button and the search bar;
        /// List and Edit also fetch data, so callers set CuisinesID or filters before calling.
        /// </summary>
        private void ControlUI(EnumPageMode pageMode)
        {
            switch (pageMode)
            {
                case PageBase.EnumPageMode.List:
                    ListData();
                    ListPanel.Visible = true;
                    EditPanel.Visible = false;
                    ibtnAdd.Visible = true;
                    SearchBarStatus.Visible = true;
                    break;
                case PageBase.EnumPageMode.Add:
                    // ClearForm runs here and again inside InitForm; the drop-downs are disabled
                    // afterwards so the preselected menu book and cook style cannot change for a
                    // new record.
                    ClearForm();
                    ListPanel.Visible = false;
                    EditPanel.Visible = true;
                    ibtnAdd.Visible = false;
                    SearchBarStatus.Visible = false;
                    InitForm();
                    ddlMenuBook.Enabled = false;
                    ddlCookStyleTwo.Enabled = false;
                    break;
                case PageBase.EnumPageMode.Edit:
                    // LoadData reads CuisinesID, which gvList_RowEditing sets before switching
                    // mode.
                    LoadData();
                    ListPanel.Visible = false;
                    EditPanel.Visible = true;
                    ibtnAdd.Visible = false;
                    SearchBarStatus.Visible = false;
                    break;
            }
        }
        /// <summary>
        /// 初始化菜类下拉菜单
        /// </summary>
        protected void LoadMenuBookDown()
        {
            try
            {
                // The edit drop-down only offers menu books whose RelationshipType is 1, while the
                // filter drop-down gets every menu book of the department.
                var list = (new MenuBook() { ConnectString = SiteConfig.ConnectString }).ListByDepartment(UserState.DepartmentID, LanguageID) .Where(c=>c.RelationshipType==1);
               var listacc= (new MenuBook() { ConnectString = SiteConfig.ConnectString }).ListByDepartmentAll(UserState.DepartmentID, LanguageID);
                // Both drop-downs are bound only when at least one type-1 menu book exists;
                // otherwise the user is told to add one first and sent to MenuBook.aspx.
                if (list != null && list.Any())
                {
                    ddlMenuBook.DataSource = list;
                    ddlMenuBook.DataTextField = "Name";
                    ddlMenuBook.DataValueField = "MenuBookId";
                    ddlMenuBook.DataBind();
                    drMenuBook.DataSource = listacc;
                    drMenuBook.DataTextField = "Name";
                    drMenuBook.DataValueField = "MenuBookId";
                    drMenuBook.DataBind();
                    // The placeholder's value is Guid.Empty, so choosing it makes MenuBookId
                    // Guid.Empty in drMenuBook_SelectedIndexChanged.
                    drMenuBook.Items.Insert(0, new ListItem("请选择", Guid.Empty.ToString()));
                }
                else
                {
                    Alert("请先添加菜类");
                    Response.Redirect("MenuBook.aspx?m=depart");
                }
            }
            catch (Exception ex)
            {
                Alert(ex.Message);

            }
        }
        /// <summary>
        /// Binds the same cook style list into both the filter and the edit drop-down, so changing
        /// the menu book in either place resets both.
        /// </summary>
        private void LoadCookStyleDown(Guid menubookid)
        {
            try
            {
                telveDor.CookStyle objCookStyle = new telveDor.CookStyle();
                objCookStyle.ConnectString = SiteConfig.ConnectString;
                List<viewCookStyle> list = objCookStyle.List(menubookid, LanguageID);
                drCookStyle.DataSource = list;
                // DataSource is assigned before the null check, but DataBind only runs for a
                // non-null list, so a null result leaves the earlier items in place.
                if (list != null)
                {
                    drCookStyle.DataTextField = "Name";
                    drCookStyle.DataValueField = "CookStyleId";
                    drCookStyle.DataBind();

                    ddlCookStyleTwo.DataSource = list;
                    ddlCookStyleTwo.DataTextField = "Name";
                    ddlCookStyleTwo.DataValueField = "CookStyleId";
                    ddlCookStyleTwo.DataBind();
                }
            }
            catch (Exception ex)
            {
                Alert(ex.Message);

            }
        }
        /// <summary>
        ///  加载数据
        /// </summary>
        protected void LoadData()
        {
            try
            {
                telveDor.Cuisines objCuisines = new telveDor.Cuisines();
                objCuisines.ConnectString = SiteConfig.ConnectString;
                viewCuisines objData = new viewCuisines();

                if (objCuisines.Load(CuisinesID, LanguageID, ref objData))
                {
                    KeyID = objData.ID;
                    txtName.Text = objData.Name;
                    // Backslashes become forward slashes to match the relative paths the upload
                    // handlers store, and SaveData writes this ViewState value back unchanged if
                    // no new file is uploaded.
                    this.ViewState["MenuImage"] = objData.MenuImage.Replace("\\", "/");
                    // The image's Alt carries the app-relative path; the preview tag turns "~/"
                    // into "./", so "~/UserFiles/Cuisines/" plus "sub/a.png" becomes
                    // "./UserFiles/Cuisines/sub/a.png".
                    MenuImage.Alt = CuisinesUploadFilePath + objData.MenuImage;
                    if (!string.IsNullOrEmpty(this.ViewState["MenuImage"].ToString()))
                    {

                        lblMenuImage.Text = string.Format("<img class=\"imgPreview\" imageurl=\"{0}\" src=\"./images/preview.gif\" />",
                                   MenuImage.Alt.ToString().Replace("~/", "./"));
                    }
                    // The image control stays hidden; the preview is shown through the label's
                    // markup.
                    MenuImage.Visible = false;
                    this.ViewState["MenuSelectedImage"] = (objData.MenuSelectedImage ?? "").Replace("\\", "/");
                    MenuSelectedImage.Alt = CuisinesUploadFilePath + objData.MenuSelectedImage;
                    if (!string.IsNullOrEmpty(this.ViewState["MenuSelectedImage"].ToString()))
                    {

                        lblMenuSelectedImage.Text = string.Format("<img class=\"imgPreview\" imageurl=\"{0}\" src=\"./images/preview.gif\" />",
                                   MenuSelectedImage.Alt.ToString().Replace("~/", "./"));

                    }
                    MenuSelectedImage.Visible = false;
                    // Order numbers start at 1, so OrderNo 3 selects index 2, whose text is "3"; a
                    // value outside the list throws and ends in the outer Alert.
                    ddlOrderNo.SelectedIndex = objData.OrderNo - 1;
                    txtCode.Text = objData.Code;

                    // FindByValue returns null when a stored value is not in a list, and setting
                    // Selected then throws; the error is only logged, so the form still shows but
                    // later selections and the disabling below are skipped.
                    try
                    {
                        // Clearing the selection first keeps a DropDownList from having two
                        // selected items, which ASP.NET rejects when rendering.
                        ddlCookStyleTwo.SelectedIndex = -1;
                        ddlCookStyleTwo.Items.FindByValue(objData.CookStyleId.ToString()).Selected = true;
                        rblCuisinesType.SelectedIndex = -1;
                        rblCuisinesType.Items.FindByValue(objData.Type.ToString()).Selected = true;

                        ddlMenuBook.SelectedIndex = -1;
                        ddlMenuBook.Items.FindByValue(objData.MenuBookId.ToString()).Selected = true;

                        rblCuisinesDisplayMode.SelectedValue = objData.DisplayMode.ToString();

                        // Menu book and cook style cannot change during an edit, matching Add
                        // mode.
                        ddlMenuBook.Enabled = false;
                        ddlCookStyleTwo.Enabled = false;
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
        /// <summary>
        /// 查询列表
        /// </summary>
        protected void ListData()
        {
            try
            {

                telveDor.Cuisines objCusisines = new telveDor.Cuisines();
                objCusisines.ConnectString = SiteConfig.ConnectString;
                int? records = 0;

                // Query filters by cook style, menu book, language and keyword text and returns
                // only the current page; the total row count comes back through the ref parameter
                // for the pager.
                List<viewCuisines> list = objCusisines.Query(CookStyleId, MenuBookId,null, LanguageID, txtKeywords.Text,
                   SortExpression, SortDirection, xPager.PageSize, xPager.CurrentPageIndex, ref records);
                // records starts at 0 so it still has a value if Query leaves it unchanged; .Value
                // would throw on null.
                xPager.RecordCount = records.Value;
                // A null result binds an empty grid rather than keeping stale rows.
                if (list == null)
                {
                    gvList.DataSource = null;
                }
                else
                {
                    gvList.DataSource = list;
                }
                gvList.DataBind();

            }
            catch (Exception ex)
            {
                Alert(ex.Message);
            }
        }
        /// <summary>
        ///  删除
        /// </summary>
        protected void DeleteData()
        {
            // Without delete permission the call returns silently with no message.
            if (!IsCanDelete) return;
            try
            {
                telveDor.Cuisines objCuisines = new telveDor.Cuisines();
                objCuisines.ConnectString = SiteConfig.ConnectString;

                // When CheckCuisinessTwo returns true for this record, nothing is deleted and the
                // user is asked to remove the child cuisines first.
                if (objCuisines.CheckCuisinessTwo(CuisinesID))
                {
                    Alert("请先删除子菜类！");
                }
                else
                {
                    string errorMessage = "";
                    int errorCode = 0;

                    switch (errorCode)
                    {
                        case 0:
                            // After a successful delete, each view LoadViews returns has both
                            // image files mapped under CuisinesUploadFilePath and removed if
                            // present; errors per item are swallowed, so the database delete
                            // stands whatever happens to the files.
                            if (objCuisines.Delete(CuisinesID))
                            {
                              var list =  objCuisines.LoadViews(CuisinesID);
                              if (list != null)
                              {
                                  foreach (var listitem in list)
                              {
                                  try
                                  {
                                    if(   System.IO.File.Exists(Server.MapPath(CuisinesUploadFilePath + listitem.MenuImage)))
                                    {
                                        System.IO.File.Delete(Server.MapPath(CuisinesUploadFilePath + listitem.MenuImage));
                                    }
                                    if (System.IO.File.Exists(Server.MapPath(CuisinesUploadFilePath + listitem.MenuSelectedImage)))
                                    {
                                        System.IO.File.Delete(Server.MapPath(CuisinesUploadFilePath + listitem.MenuSelectedImage));
                                    }
                                  }
                                  catch (Exception)
                                  {}
                              }
                              }
                                // Returning to the list rebinds the grid; gvList_RowCommand calls
                                // ControlUI(List) again afterwards, so the grid binds twice on
                                // success.
                                ControlUI(PageBase.EnumPageMode.List);
                                break;
                            }
                            else
                            {
                                Alert("数据删除失败!");
                                break;
                            }
                        default:
                            Alert(errorMessage);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Alert(ex.Message);
            }
        }
        /// <summary>
        /// 获取菜类编号
        /// </summary>
        /// <returns></returns>
        protected string GetSelectIds()
        {
            // Joins the DataKeys of checked rows with commas: rows 0 and 2 checked with keys A and
            // C give "A,C"; no checked rows give "".
            string ids = "";
            for (int i = 0; i < gvList.Rows.Count; i++)
            {
                // Every row is expected to hold a CheckBox with ID chkSelect in its first cell;
                // without one the cast yields null and reading Checked throws.
                CheckBox chkSelect = (CheckBox)gvList.Rows[i].Cells[0].FindControl("chkSelect");
                if (chkSelect.Checked)
                {
                    string _ID = gvList.DataKeys[i].Value.ToString();
                    if (ids == "")
                    {
                        ids += _ID;
                    }
                    else
                    {
                        ids = ids + "," + _ID;
                    }
                }
            }
            return ids;
        }
        /// <summary>
        /// 保存菜类数据
        /// </summary>
        protected void SaveData()
        {
            try
            {
                telveDor.ProductType objProductType = new telveDor.ProductType();
                objProductType.ConnectString = SiteConfig.ConnectString;
                telveDor.Cuisines objCuisines = new telveDor.Cuisines();
                objCuisines.ConnectString = SiteConfig.ConnectString;
                // A missing ViewState entry is treated as no image, so the record is saved with an
                // empty path.
                string sMenuSelectedImage = this.ViewState["MenuSelectedImage"] == null ? "" : this.ViewState["MenuSelectedImage"].ToString();
                string sMenuImage= this.ViewState["MenuImage"] == null ? "" : this.ViewState["MenuImage"].ToString();

                
                // Needs a selected display mode; an empty SelectedValue makes byte.Parse throw,
                // which the catch shows as an alert.
                byte diplaymode = byte.Parse(rblCuisinesDisplayMode.SelectedValue.ToString());
                if (KeyID == 0)
                {
                    // A new record uses the Guid seeded by ClearForm, so images uploaded before
                    // saving already carry its name.
                    if (objCuisines.Add(CuisinesID, byte.Parse(rblCuisinesType.SelectedValue.ToString()), new Guid(ddlCookStyleTwo.SelectedValue)
                       , null, 1, "", new Guid(ddlMenuBook.SelectedValue), txtName.Text
                       , sMenuImage, sMenuSelectedImage, LanguageID, int.Parse(ddlOrderNo.SelectedValue), txtCode.Text, diplaymode))
                    {
                        // After the cuisine is added, a product type is created only when the code
                        // is not yet used in the department and the cuisine type is "1", named
                        // from the cuisine and menu book: name "X" under menu book "Y" gives
                        // "X(Y)".
                        if (!objProductType.CodeIsExist(txtCode.Text, UserState.DepartmentID))
                        {
                            if (rblCuisinesType.SelectedValue == "1")
                            {
                            // new Guid() is Guid.Empty; it is passed by ref for Add to fill with
                            // the new product type ID.
                            Guid? outProductTypeId = new Guid();
                            if (!objProductType.Add(ref outProductTypeId, 1, txtName.Text + "(" + ddlMenuBook.SelectedItem.Text + ")", txtCode.Text, UserState.DepartmentID))
                            {
                                // The product type outcome is only logged; the page returns to the
                                // list whether or not it was added.
                                Logs.WriteLog("商品类型添加失败！" + objProductType.ErrorMessage);
                            }
                            else
                            {
                                Logs.WriteLog("商品类型添加成功！");
                            }
                            }
                            }
                        ControlUI(PageBase.EnumPageMode.List);
                    }
                    else
                    {
                        Alert("保存失败！");
                    }
                }
                else
                    if (objCuisines.Update(CuisinesID, byte.Parse(rblCuisinesType.SelectedValue.ToString()), new Guid(ddlCookStyleTwo.SelectedValue)
                        , null, 1, "", new Guid(ddlMenuBook.SelectedValue), txtName.Text
                       , sMenuImage, sMenuSelectedImage, LanguageID, int.Parse(ddlOrderNo.SelectedValue), txtCode.Text, diplaymode))
                    {
                        ControlUI(PageBase.EnumPageMode.List);
                    }
            }
            catch (Exception ex)
            {
                Alert(ex.Message);

            }
        }

        /// <summary>
        /// Counts what ListNum returns for the given cook style and cuisine; null gives "0", and
        /// any exception, including Guid strings that do not parse, gives a fixed error text
        /// instead of a number.
        /// </summary>
        public string GetCuisinesTwoNum(string cookStyleId,string cuisinesId)
        {

            try
            {
                telveDor.Cuisines objCusisines = new telveDor.Cuisines();
                objCusisines.ConnectString = SiteConfig.ConnectString;
                List<viewCuisines> objData = objCusisines.ListNum( new Guid(cookStyleId), new Guid(cuisinesId), LanguageID);
                if (objData != null)
                {
                    return objData.ToList().Count().ToString();
                }
                else
                {
                    return "0";
                }
            }
            catch (Exception)
            {
                return "程序错误";
            }
        }
        /// <summary>
        /// Only items at Depth 2 are counted; a null list gives "0", and any exception returns the
        /// same fixed error text as GetCuisinesTwoNum.
        /// </summary>
        public string GetProductTwoNum(string cookStyleId, string parentId)
        {
            try
            {
                telveDor.CuisinesProduct objCusisines = new telveDor.CuisinesProduct();
                objCusisines.ConnectString = SiteConfig.ConnectString;
                List<viewProductCuisines> objData = objCusisines.List(UserState.DepartmentID, new Guid(cookStyleId), LanguageID, new Guid(parentId));
                if (objData != null)
                {
                return objData.ToList().Where(c=>c.Depth==2).Count().ToString();
                }
                else
                {
                    return "0";
                }
            }
            catch (Exception)
            {
                return "程序错误";
            }
        }

        /// <summary>
        /// 排序表达式
        /// </summary>
        public string SortExpression
        {
            // Defaults to "", meaning no sort column is passed to Query until a header is clicked.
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
        /// 排序方向
        /// </summary>
        public string SortDirection
        {
            // Defaults to "asc" and only ever holds "asc" or "desc".
            set { ViewState["SortDirection"] = value; }
            get
            {
                if (ViewState["SortDirection"] != null)
                    return ViewState["SortDirection"].ToString();
                else
                    return "asc";
            }
        }
        /// <summary>
        /// 排序方法
        /// </summary>
        /// <param name="direction"></param>
        /// <param name="expression"></param>
        public void Sort(string direction, string expression)
        {
            // If the incoming direction equals the stored one, the stored direction flips;
            // otherwise it takes the incoming one. With "asc" stored and "Ascending" received the
            // result is "desc"; with "desc" stored and "Ascending" received it is "asc".
            string tempdirection = (direction == "Ascending") ? "asc" : "desc";
            if (this.SortDirection == tempdirection)
            {
                this.SortDirection = (this.SortDirection == "asc") ? "desc" : "asc";
            }
            else
            {
                this.SortDirection = tempdirection;
            }
            // The expression is replaced whatever the direction, and the list is requeried with
            // both values.
            this.SortExpression = expression;
            ListData();
        }

        public int PageSize
        {
            // Reads and writes the pager directly, so the value lasts only as long as the pager
            // keeps it across postbacks.
            get { return xPager.PageSize; }
            set { xPager.PageSize = value; }
        }

        public string GetImagePath(string sPath)
        {
            // With the non-cloud folder, "sub/a.png" becomes "./UserFiles/Cuisines/sub/a.png".
            return string.Format("{0}{1}", CuisinesUploadFilePath, sPath).Replace("~/", "./");
        }
        public static string DisplayType(string iType)
        {
            // Maps single power-of-two type codes to display labels; any other string, including a
            // sum such as "3", gives "".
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
       
        /// <summary>
        /// 上传文件对象
        /// </summary>
        public  string UploadMenuImage
        {
            get
            {
                try
                {
                   // The catch turns a missing ViewState entry into an empty string; the setter
                   // stores the value without the folder prefix the getter adds.
                   return string.Format("{0}{1}", CuisinesUploadFilePath,
                    this.ViewState["MenuImage"].ToString());
                }
                catch
                {
                    return string.Empty;
                }
            }
            set { this.ViewState["MenuImage"] = value; }
        }
        public string MenuImageName
        {
            get
            {
                // Inserts "s" after the first '/' of the stored path: "sub/a.png" gives the folder
                // plus "sub/sa.png"; with no '/', IndexOf is -1 and the result is the folder plus
                // "s" and the whole path. Unlike UploadMenuImage there is no catch, so a missing
                // entry throws.
                return string.Format("{0}{1}s{2}", CuisinesUploadFilePath,
                  this.ViewState["MenuImage"].ToString().Substring(0, this.ViewState["MenuImage"].ToString().IndexOf('/') + 1),
                  this.ViewState["MenuImage"].ToString().Substring(this.ViewState["MenuImage"].ToString().IndexOf('/') + 1));
            }
            set { this.ViewState["MenuImage"] = value; }
        }
        public  string UploadMenuSelectedImage
        {
            get
            {
                try
                {
                    // Same as UploadMenuImage, but for the selected-state image key.
                    return string.Format("{0}{1}", CuisinesUploadFilePath,
                    this.ViewState["MenuSelectedImage"].ToString());
                }
                catch
                {
                    return string.Empty;
                }
            }
            set { this.ViewState["MenuSelectedImage"] = value; }
        }
        public string MenuSelectedImageName
        {
            get
            {
                // Same "s" insertion as MenuImageName, applied to the selected-state image path.
                return string.Format("{0}{1}s{2}", CuisinesUploadFilePath,
                  this.ViewState["MenuSelectedImage"].ToString().Substring(0, this.ViewState["MenuSelectedImage"].ToString().IndexOf('/') + 1),
                  this.ViewState["MenuSelectedImage"].ToString().Substring(this.ViewState["MenuSelectedImage"].ToString().IndexOf('/') + 1));
            }
            set { this.ViewState["MenuSelectedImage"] = value; }
        }

        /// <summary>
        /// 缩略图的宽
        /// </summary>
        public short ThumbPictureWidth
        {
            get
            {
                // Defaults to 241 when absent; a value that does not parse as a short throws.
                if (Request.QueryString["thumbwidth"] == null) return 241;
                return short.Parse(Request.QueryString["thumbwidth"].ToString());
            }
        }

        /// <summary>
        /// 缩略图的高度
        /// </summary>
        public short ThumbPictureHeight
        {
            get
            {
                // Defaults to 137 when absent, with the same parsing rule as the width.
                if (Request.QueryString["thumbheight"] == null) return 137;
                return short.Parse(Request.QueryString["thumbheight"].ToString());
            }
        }
        /// <summary>
        /// 文件存放目录
        /// </summary>
        public static string CuisinesUploadFilePath
        {
            get
            {
                // When the ServerType setting is "Cloud", files go under a per-department folder
                // such as "~/UserFiles/<DepartmentID>/Cuisines/"; otherwise all departments share
                // one folder. The trailing slash lets callers append relative paths directly.
                if (SiteConfig.AppSetting("ServerType") == "Cloud")
                    return string.Format("~/UserFiles/{0}/Cuisines/", UserState.DepartmentID);
                else
                    return string.Format("~/UserFiles/Cuisines/");
            }
        }
        protected void xUploader_UploadCompleted(object sender, UploaderEventArgs[] args)
        {
            try
            {
                // IsPngPic reports through the ref flag; when it comes back false the upload is
                // dropped with no change to ViewState.
                bool _isPng=true;
                IsPngPic(xUploader.File.FileName, ref _isPng);
                if (!_isPng) { return; }
                string subPath = SiteConfig.Language2path(LanguageID);
                string WorkingFolder = Path.Combine(CuisinesUploadFilePath, subPath);
                string fileExtension = Path.GetExtension(xUploader.File.FileName).ToLower();
                // The file name is "SBS" plus the record's Guid and the lower-cased extension,
                // inside a per-language subfolder, so a new upload for the same record replaces
                // the old file.
                string WorkingFile = Path.Combine(WorkingFolder, string.Format("SBS{0}{1}", Guid2String(CuisinesID), fileExtension));
                ELMEVEX.Framework.IO.Directory.CreateDirectory(Server.MapPath(WorkingFolder), false);
                // Any existing file is deleted first so the move does not fail on an existing
                // target.
                if (File.Exists(Server.MapPath(WorkingFile))) File.Delete(Server.MapPath(WorkingFile));
                xUploader.File.MoveTo(Server.MapPath(WorkingFile));
                MenuImage.Visible = MakeThumbnail();
                string _filePath = string.Format("{0}\\{1}", subPath, Path.GetFileName(WorkingFile));
                // The ViewState path uses forward slashes to match LoadData, and it reaches the
                // database only when SaveData runs.
                this.ViewState["MenuImage"] = _filePath.Replace("\\", "/");
                MenuImage.Visible = true;
                MenuImage.Alt = string.Format("{0}{1}", CuisinesUploadFilePath, this.ViewState["MenuImage"]);
                string _path = Server.MapPath(MenuImage.Alt);
                // In the end the image control is hidden and the label carries the preview tag,
                // the same result LoadData produces for a stored image.
                lblMenuImage.Text = string.Format("<img class=\"imgPreview\" imageurl=\"{0}\" src=\"./images/preview.gif\" />",
                                  MenuImage.Alt.ToString().Replace("~/", "./"));

                lblMenuImage.Visible = true;
                MenuImage.Visible = false;
            }
            catch (Exception ex)
            {
                Alert(ex);
            }
        }

        protected void xUploaderTwo_UploadCompleted(object sender, UploaderEventArgs[] args)
        {
            try
            {
                bool _isPng = true;
                IsPngPic(xUploaderTwo.File.FileName, ref _isPng);
                if (!_isPng) { return; }

                string subPath = SiteConfig.Language2path(LanguageID);
                string WorkingFolder = Path.Combine(CuisinesUploadFilePath, subPath);
                string fileExtension = Path.GetExtension(xUploaderTwo.File.FileName).ToLower();
                // Same flow as xUploader_UploadCompleted, but the "SBSS" prefix keeps the
                // selected-state file apart from the "SBS" menu image of the same record.
                string WorkingFile = Path.Combine(WorkingFolder, string.Format("SBSS{0}{1}", Guid2String(CuisinesID), fileExtension));
                ELMEVEX.Framework.IO.Directory.CreateDirectory(Server.MapPath(WorkingFolder), false);
                if (File.Exists(Server.MapPath(WorkingFile))) File.Delete(Server.MapPath(WorkingFile));
                xUploaderTwo.File.MoveTo(Server.MapPath(WorkingFile));
                MenuSelectedImage.Visible = MakeThumbnail();
                string _filePath = string.Format("{0}\\{1}", subPath, Path.GetFileName(WorkingFile));
                // Stored under the selected-image key that SaveData reads as sMenuSelectedImage.
                this.ViewState["MenuSelectedImage"] = _filePath.Replace("\\", "/");
                MenuSelectedImage.Visible = true;
                MenuSelectedImage.Alt = string.Format("{0}{1}", CuisinesUploadFilePath, this.ViewState["MenuSelectedImage"]);
                string _path = Server.MapPath(MenuSelectedImage.Alt);
                lblMenuSelectedImage.Text = string.Format("<img class=\"imgPreview\" imageurl=\"{0}\" src=\"./images/preview.gif\" />",
                                  MenuSelectedImage.Alt.ToString().Replace("~/", "./"));
                lblMenuSelectedImage.Visible = true;
                MenuSelectedImage.Visible = false;

            }
            catch (Exception ex)
            {
                Alert(ex);
            }
        }
        
        protected void ibtnAdd_Click(object sender, ImageClickEventArgs e)
        {
            // Add mode calls ClearForm, which gives the form a fresh CuisinesID and KeyID 0 even
            // after an earlier edit or delete.
            ControlUI(EnumPageMode.Add);
        }
        
        protected void gvList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            switch (e.CommandName.ToLower())
            {
                //删除子菜类
                case "del":
                    // The command argument must be the row's Guid string; setting CuisinesID here
                    // overwrites any ID left from the form.
                    CuisinesID = new Guid(e.CommandArgument.ToString());
                    DeleteData();
                    ControlUI(EnumPageMode.List);
                    break;
            }
        }
        protected void gvList_RowCreated(object sender, GridViewRowEventArgs e)
        {
            int i = 0;
            // Only header cells after the first are handled; the first control of each is cast to
            // LinkButton, and an arrow image is added beside the column whose link argument equals
            // SortExpression.
            if (e.Row.RowType == DataControlRowType.Header)
            {
                foreach (TableCell tc in e.Row.Cells)
                {
                    if (i > 0 && tc.HasControls() == true)
                    {
                        LinkButton lbc = (LinkButton)tc.Controls[0];
                        if (lbc != null)
                        {
                            System.Web.UI.WebControls.Image img = new System.Web.UI.WebControls.Image();
                            try
                            {
                                // The arrow points up for "asc" and down for "desc", matching what
                                // the next query sorts by.
                                if (SortDirection == "asc")
                                {
                                    img.ImageUrl = "./images/ArrowUp.gif";
                                }
                                else
                                {
                                    img.ImageUrl = "./images/ArrowDown.gif";
                                }
                                // Both arms of the conditional make the same comparison, so only
                                // the equality with SortExpression decides.
                                if (SortDirection == "asc" ?
                                    SortExpression == lbc.CommandArgument : SortExpression == lbc.CommandArgument)
                                {
                                    tc.Controls.Add(new LiteralControl(" "));
                                    tc.Controls.Add(img);
                                }
                            }
                            finally
                            {
                                if (img != null)
                                {
                                    ((IDisposable)(img)).Dispose();
                                }
                            }
                        }
                    }
                    i = i + 1;
                }
            }
        }
        protected void gvList_RowEditing(object sender, GridViewEditEventArgs e)
        {
            // The grid's DataKeys hold the record Guid; the grid's EditIndex is not set, so
            // editing happens in the edit panel rather than inline.
            CuisinesID = new Guid(gvList.DataKeys[e.NewEditIndex].Value.ToString());
            ControlUI(EnumPageMode.Edit);
        }

        protected void gvList_Sorting(object sender, GridViewSortEventArgs e)
        {
            // The grid's direction and expression go to Sort, which toggles and requeries.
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
        protected void ibtnSearch_Click(object sender, ImageClickEventArgs e)
        {
            ControlUI(EnumPageMode.List);
        }
        protected void ddlPageSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The drop-down's value must parse as an integer; the new size applies from the next
            // query.
            this.PageSize = int.Parse(ddlPageSize.SelectedValue.ToString());
            ControlUI(EnumPageMode.List);
        }

        protected void xPager_PageChanging(object src, PageChangingEventArgs e)
        {
            // The index must be set before ListData, because Query reads CurrentPageIndex.
            xPager.CurrentPageIndex = e.NewPageIndex;
            ListData();
        }
        /// <summary>
        /// Both language radio buttons only requery the list; ListData passes LanguageID to Query.
        /// </summary>
        protected void rbChinese_CheckedChanged(object sender, EventArgs e)
        {
            ControlUI(EnumPageMode.List);
        }
        protected void rbEnglish_CheckedChanged(object sender, EventArgs e)
        {
            ControlUI(EnumPageMode.List);
        }
        protected void drMenuBook_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selecting the placeholder gives Guid.Empty here.
            MenuBookId = new Guid(drMenuBook.SelectedValue);

            telveDor.DepartmentMenuBook objData = new telveDor.DepartmentMenuBook();
            objData.ConnectString = SiteConfig.ConnectString;
            // Type is updated only when the department and menu book link loads; otherwise the
            // previous value stays.
            if (objData.Load(UserState.DepartmentID, MenuBookId))
            { Type = objData.RelationshipType.ToString(); }
            // After rebinding, drCookStyle's selected value is the first style, or empty when
            // there is none, so CookStyleId becomes Guid.Empty in that case.
            LoadCookStyleDown(MenuBookId);
            CookStyleId = string.IsNullOrEmpty(drCookStyle.SelectedValue) ? Guid.Empty : new Guid(drCookStyle.SelectedValue);
            ControlUI(PageBase.EnumPageMode.List);
        }
        protected void drCookStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The filter's values are cook style Guids from LoadCookStyleDown.
            CookStyleId = new Guid(drCookStyle.SelectedValue);
            ControlUI(EnumPageMode.List);
        }
        protected void ddlMenuBook_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the edit form's menu book also rebinds the filter's cook styles, and
            // CookStyleId takes the first style of the new list; the list is not requeried because
            // the edit panel is showing.
            MenuBookId = new Guid(ddlMenuBook.SelectedValue);
            LoadCookStyleDown(MenuBookId);
            CookStyleId = new Guid(ddlCookStyleTwo.SelectedValue);
        }

        protected void imgbtnReturn_Click(object sender, ImageClickEventArgs e)
        {
            // Goes back to the cook style page for the current menu book, always passing Type=1
            // whatever the Type property holds.
            Response.Redirect(string.Format("CookStyle.aspx?id={0}&m=menu&Type=1", MenuBookId));
        }
    }
}
