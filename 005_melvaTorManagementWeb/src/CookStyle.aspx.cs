/*
 * Manages the cook styles of one menu book through a paged, sortable and keyword-searchable grid,
 * plus an add/edit form with title and menu image uploads. The menu book comes from the id query
 * string. The cook style being worked on is tracked by a Guid kept in ViewState, and KeyID 0 means
 * the next save adds while a nonzero KeyID means it updates. ControlUI drives every screen change:
 * List rebinds the grid, Add resets the form and Edit loads the record, each also switching panel
 * visibility. Permission flags and uploaded image paths live in ViewState, so they survive
 * postbacks until SaveData or DeleteData uses them.
 */
using System;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Xml.XPath;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using CmsManageFramework;
using E0571.Framework;
using telveDor;
using Wuqi.Webdiyer;

namespace melvaTorManagementWeb
{
    public partial class CookStylePage : PageBase
    {
        /// <summary>
        /// Kept in ViewState so the id chosen on one request is still there on the next postback.
        /// ClearForm seeds it with a fresh Guid on first load. A new record keeps that Guid as its
        /// key, and it also becomes part of the uploaded file names.
        /// </summary>
        private Guid CookStyleID
        {
            set { ViewState["CookStyleID"] = value; }
            get { return new Guid(ViewState["CookStyleID"].ToString()); }
        }




        /// <summary>
        /// Re-read from the id query string on every access. When the value is absent, the request
        /// is redirected to the menu book list. A malformed value makes the Guid constructor throw.
        /// </summary>
        public Guid MenuBookID
        {
            get
            {
                if (Request.QueryString["id"] != null)
                {
                    return new Guid(Request.QueryString["id"].ToString());
                }
                else
                {
                    Response.Redirect("MenuBook.aspx?m=menu");
                    return Guid.Empty;
                }
            }
        }


        /// <summary>
        /// Convert.ToBoolean turns a missing entry into false, so delete stays denied until
        /// ModuleItemRightControl has stored a flag.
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
        /// True only when the thumb query value is exactly "1"; any other value, or no value, gives
        /// false.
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
        /// A value stored in ViewState takes precedence; until one is set, the getter falls back to
        /// the Type query value.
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
        /// Setup runs only on the first request; postbacks rely on ViewState and the event
        /// handlers. InitForm comes first because its ClearForm call seeds CookStyleID and KeyID
        /// before anything reads them. The page state is recorded before the permission check that
        /// reads PageState.CurrentModuleItemId.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                InitForm();
                PageState.SetPageState(Request.Url.ToString());
                this.ModuleItemRightControl();
                GetLanguageId();
                this.ControlUI(EnumPageMode.List);
                BindMenuBook();
                // Preselects the menu book from the query string. If no item has that value,
                // FindByValue gives null and IndexOf gives -1, which leaves the list without a
                // selection.
                this.ddlMenuBook.SelectedIndex = this.ddlMenuBook.Items.IndexOf(this.ddlMenuBook.Items.FindByValue(MenuBookID.ToString()));
            }
        }

        /// <summary>
        /// Both flags start as false, then each privilege of the current module item is ANDed with
        /// the admin's effective code. A result of exactly 2 grants delete, 4 enables add and save,
        /// and 8 enables save and edit. For example, privilege code 4 with effective code 12 gives
        /// 4 and enables add; privilege code 2 with effective code 12 gives 0 and grants nothing.
        /// </summary>
        private void ModuleItemRightControl()
        {
            try
            {

                ViewState["IsCanDelete"] = false;
                ViewState["IsCanEdit"] = false;
                Privilege privilege = new Privilege();
                privilege.ConnectString = SiteConfig.ConnectString;
                ModuleItem moduleItem = new ModuleItem();
                moduleItem.ConnectString = SiteConfig.ConnectString;
                moduleItem.LoadByAdminForEffactCode(UserState.AdminID, new Guid(PageState.CurrentModuleItemId));
                List<Privilege> lstPrivilege = privilege.ListByModuleItem(new Guid(PageState.CurrentModuleItemId));
                foreach (Privilege mPrivilege in lstPrivilege)
                {
                    int codePrivilege = mPrivilege.Code;
                    int codeMenuItem = moduleItem.EffectiveCode;

                    if ((codePrivilege & codeMenuItem) == 2)
                    {
                        ViewState["IsCanDelete"] = true;
                    }
                    if ((codePrivilege & codeMenuItem) == 4)
                    {
                        this.ibtnAdd.Enabled = true;
                        this.lbtnSave.Enabled = true;
                    }
                    if ((codePrivilege & codeMenuItem) == 8)
                    {
                        this.lbtnSave.Enabled = true;
                        ViewState["IsCanEdit"] = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures surface as a browser alert, and the flags keep whatever was set before
                // the exception.
                Alert(ex.Message);
            }

        }

        /// <summary>
        /// Fills the order-number list with 1 through N, where N is parsed from an app setting; a
        /// non-numeric setting throws here. LoadData relies on the item at index k holding k + 1.
        /// </summary>
        private void InitForm()
        {
            ddlOrderNo.Items.Clear();
            for (int i = 1; i <= int.Parse(SiteConfig.AppSetting("排序最大值")); i++)
            {
                ddlOrderNo.Items.Add(i.ToString());
            }
            ClearForm();
        }

        private void ClearForm()
        {
            // KeyID 0 is what makes SaveData call Add instead of Update.
            KeyID = 0;

            // The new Guid is the key the record will be created under, and upload handlers name
            // files after it.
            CookStyleID = Guid.NewGuid();

            txtComment.Text = "";
            txtName.Text = "";
            ViewState["TitleImage"] = "";
            ViewState["MenuImage"] = "";
            this.lblMenuImage.Text = "";
            this.lblTitleImage.Text = "";

            // Index 0 is order number 1, the first value InitForm adds.
            this.ddlOrderNo.SelectedIndex = 0;
        }

        /// <summary>
        /// List rebinds from the current keyword, sort and page state. Add shows a blank form. Edit
        /// loads the record for CookStyleID, so callers must set CookStyleID and KeyID before
        /// asking for Edit.
        /// </summary>
        private void ControlUI(EnumPageMode pageMode)
        {
            switch (pageMode)
            {
                case EnumPageMode.List:
                    ListData();
                    ListPanel.Visible = true;
                    EditPanel.Visible = false;
                    ibtnAdd.Visible = true;
                    SearchBarStatus.Visible = true;
                    break;
                case EnumPageMode.Add:
                    ClearForm();
                    ListPanel.Visible = false;
                    EditPanel.Visible = true;
                    ibtnAdd.Visible = false;
                    SearchBarStatus.Visible = false;
                    InitForm();
                    break;
                case EnumPageMode.Edit:
                    LoadData();
                    ListPanel.Visible = false;
                    EditPanel.Visible = true;
                    ibtnAdd.Visible = false;
                    SearchBarStatus.Visible = false;
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// Lists the menu books of the user's department in the current language, keeping only
        /// those with RelationshipType 1. Name is displayed and MenuBookId is posted back, which
        /// SaveData parses as a Guid.
        /// </summary>
        public void BindMenuBook()
        {
            try
            {
                MenuBook mMenuBook = new MenuBook();
                mMenuBook.ConnectString = SiteConfig.ConnectString;
                var result = mMenuBook.ListByDepartment(UserState.DepartmentID, LanguageID).Where(relationship => relationship.RelationshipType == 1);
                this.ddlMenuBook.DataSource = result;
                this.ddlMenuBook.DataTextField = "Name";
                this.ddlMenuBook.DataValueField = "MenuBookId";
                this.ddlMenuBook.DataBind();
            }
            catch (Exception ex)
            {
                Alert(ex.Message);
            }
        }



        /// <summary>
        /// Returns silently without delete permission. A style is deleted only when no cuisine with
        /// Status above zero still refers to it; otherwise an alert is raised and nothing changes.
        /// </summary>
        private void DeleteData()
        {
            if (!IsCanDelete) return;

            CookStyle mCookStyle = new CookStyle();
            mCookStyle.ConnectString = SiteConfig.ConnectString;
            dbDataContext db = new dbDataContext(SiteConfig.ConnectString);
            // Counts only live cuisines (Status > 0) that belong to this cook style.
            var query = from x in db.Cuisines
                        where x.Status > 0 && x.CookStyleId == CookStyleID
                        select x;
            if (query.Count() == 0)
            {
                if (mCookStyle.Delete(CookStyleID))
                {

                    // Image files are looked up by the style id and removed. Errors per row are
                    // swallowed, so a missing or locked file neither stops the other deletions nor
                    // the list refresh.
                    List<viewCookStyle> Cur = mCookStyle.Load(CookStyleID);
                    if (Cur != null)
                    {
                        foreach (var pur in Cur)
                        {
                            try
                            {
                                if (File.Exists(Server.MapPath(CookStyleUploadFilePath + pur.TitleImage)))
                                {
                                    File.Delete(Server.MapPath(CookStyleUploadFilePath + pur.TitleImage));
                                }
                                if (File.Exists(Server.MapPath(CookStyleUploadFilePath + pur.MenuImage)))
                                {
                                    File.Delete(Server.MapPath(CookStyleUploadFilePath + pur.MenuImage));
                                }
                            }
                            catch (Exception)
                            {

                            }
                        }
                    }
                    ControlUI(EnumPageMode.List);
                }
                else
                {
                    Alert("删除信息失败！");
                }
            }
            else
            {
                Alert("请先删除所属菜类的子菜类！");
            }
        }

        /// <summary>
        /// Query returns a single page and, through the ref argument, the total number of matches.
        /// The pager uses that total as its RecordCount to work out the page count.
        /// </summary>
        private void ListData()
        {
            CookStyle mCookStyle = new CookStyle();
            mCookStyle.ConnectString = SiteConfig.ConnectString;
            int? amount = 0;
            // The keyword comes from the search box, sort column and direction from ViewState, and
            // page size and index from the pager.
            List<viewCookStyle> CookStyleList = mCookStyle.Query(MenuBookID, LanguageID, txtKeywords.Text, SortExpression, SortDirection, xPager.PageSize, xPager.CurrentPageIndex, ref amount);
            xPager.RecordCount = (int)amount;
            gvList.DataSource = CookStyleList;
            gvList.DataBind();
        }

        /// <summary>
        /// Fills the form only when Load finds the record for CookStyleID in the current language.
        /// </summary>
        private void LoadData()
        {
            CookStyle mCookStyle = new CookStyle();
            mCookStyle.ConnectString = SiteConfig.ConnectString;
            viewCookStyle Cur = new viewCookStyle();

            if (mCookStyle.Load(CookStyleID, LanguageID, ref Cur))
            {
                // The menu book is pinned to the query-string book and locked, so editing cannot
                // move a style to another book.
                this.ddlMenuBook.SelectedValue = MenuBookID.ToString();
                this.ddlMenuBook.Enabled = false;

                // Backslashes become forward slashes so stored paths match what the upload
                // handlers write. The ViewState copy is what SaveData saves again when no new
                // image is uploaded.
                ViewState["TitleImage"] = Cur.TitleImage.Replace("\\", "/");
                TitleImage.Alt = CookStyleUploadFilePath + Cur.TitleImage;
                if (!string.IsNullOrEmpty(ViewState["TitleImage"].ToString()))
                {
                    // The preview's imageurl is the app path with ~/ turned into ./. For example,
                    // a stored a/b.jpg on the non-cloud root becomes
                    // ./UserFiles/CookStyle/a/b.jpg.
                    this.lblTitleImage.Text = string.Format("<img class=\"imgPreview\" imageurl=\"{0}\" src=\"./images/preview.gif\" />",
                        this.TitleImage.Alt.ToString().Replace("~/", "./"));
                }
                this.TitleImage.Visible = false;
                ViewState["MenuImage"] = Cur.MenuImage.Replace("\\", "/");
                MenuImage.Alt = CookStyleUploadFilePath + Cur.MenuImage;

                if (!string.IsNullOrEmpty(ViewState["MenuImage"].ToString()))
                {
                    this.lblMenuImage.Text = string.Format("<img class=\"imgPreview\" imageurl=\"{0}\" src=\"./images/preview.gif\" />",
                        this.MenuImage.Alt.ToString().Replace("~/", "./"));
                }
                this.MenuImage.Visible = false;
                this.txtComment.Text = Cur.Comment;
                this.txtName.Text = Cur.Name;
                this.txtCode.Text = Cur.Code;
                try
                {
                    // Index is order number minus one. An order number outside the list makes
                    // SelectedIndex throw; that is logged, so the rest of the form still shows.
                    this.ddlOrderNo.SelectedIndex = Cur.OrderNo - 1;
                }
                catch (Exception ex)
                {
                    Logs.WriteLog(String.Format("错误:{0}", ex.ToString()));
                }
            }
        }

        /// <summary>
        /// Joins the data keys of checked rows with commas, in row order. For example, rows 0 and 2
        /// checked give "k0,k2"; nothing checked gives an empty string. Each row needs a chkSelect
        /// checkbox in its first cell.
        /// </summary>
        public string GetSelectIds()
        {
            string IDString = "";
            for (int i = 0; i < gvList.Rows.Count; i++)
            {
                CheckBox cb = (CheckBox)gvList.Rows[i].Cells[0].FindControl("chkSelect");
                if (cb.Checked)
                {
                    string id = gvList.DataKeys[i].Value.ToString();
                    if (IDString == "")
                    {
                        IDString += id;
                    }
                    else
                    {
                        IDString = string.Format("{0},{1}", IDString, id);
                    }
                }
            }
            return IDString;
        }

        /// <summary>
        /// Missing image entries are saved as empty strings. KeyID 0 adds under the CookStyleID set
        /// by ClearForm; any other KeyID updates that id. The order number is parsed from the
        /// dropdown and the menu book from its selected value.
        /// </summary>
        private void SaveData()
        {
            CookStyle mCookStyle = new CookStyle();
            mCookStyle.ConnectString = SiteConfig.ConnectString;
            string TitleImagePath = ViewState["TitleImage"] == null ? "" : ViewState["TitleImage"].ToString();
            string MenuImagePath = ViewState["MenuImage"] == null ? "" : ViewState["MenuImage"].ToString();

            if (KeyID == 0)
            {
                if (
                mCookStyle.Add(
                        CookStyleID,
                        this.txtComment.Text.Trim(),
                        int.Parse(ddlOrderNo.SelectedValue.ToString()),
                        this.txtName.Text.Trim(),
                        TitleImagePath,
                        MenuImagePath,
                        new Guid(ddlMenuBook.SelectedValue),
                        LanguageID,
                        this.txtCode.Text
                   )

                )
                {
                    ControlUI(EnumPageMode.List);
                }
                else
                {
                    // A false result from Add is reported with this alert, and the form stays open
                    // so the input is not lost.
                    Alert("该代码类别已经存在！");
                }
            }
            else
            {
                if (
                mCookStyle.Update(
                         CookStyleID,
                         this.txtComment.Text.Trim(),
                         int.Parse(ddlOrderNo.SelectedValue.ToString()),
                        this.txtName.Text.Trim(),
                        TitleImagePath,
                        MenuImagePath,
                        new Guid(ddlMenuBook.SelectedValue),
                        LanguageID,
                        this.txtCode.Text
                    )
                )
                {
                    ControlUI(EnumPageMode.List);
                }
                else
                {
                    // A false result from Update keeps the form open with its values after this
                    // alert.
                    Alert("修改菜类失败");
                }
            }
        }




        /// <summary>
        /// Called per grid row with the ids as text, and counts only cuisines at Depth 1. A null
        /// result gives "0". Any exception, including unparsable Guid text, returns a fixed
        /// message, so one bad row does not break grid binding.
        /// </summary>
        public string GetCuisinesNum(string cookStyleId, string menuBookId)
        {
            try
            {
                Cuisines mCuisines = new Cuisines();
                mCuisines.ConnectString = SiteConfig.ConnectString;
                var result = mCuisines.List(new Guid(cookStyleId), new Guid(menuBookId), LanguageID);
                if (result != null)
                {
                    return result.ToList().Where(c => c.Depth == 1).Count().ToString();
                }
                return "0";
            }
            catch (Exception)
            {
                return "程序错误";
            }
        }

        /// <summary>
        /// Counts every product for the style within the user's department. It returns "0" on a
        /// null result and the same fixed message on any exception.
        /// </summary>
        public string GetProductNum(string cookStyleId, string menuBookId)
        {
            try
            {
                CuisinesProduct mProduct = new CuisinesProduct();
                mProduct.ConnectString = SiteConfig.ConnectString;
                var result = mProduct.List(UserState.DepartmentID, new Guid(cookStyleId), new Guid(menuBookId), LanguageID);
                if (result != null)
                {
                    return result.ToList().Count().ToString();
                }
                return "0";
            }
            catch (Exception)
            {
                return "程序错误";
            }
        }





        /// <summary>
        /// Empty until a column header is clicked; ListData passes it to Query as given.
        /// </summary>
        public string SortExpression
        {
            set
            {
                ViewState["SortExpression"] = value;
            }
            get
            {
                if (ViewState["SortExpression"] != null)
                {
                    return ViewState["SortExpression"].ToString();
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Defaults to "asc" when nothing has been stored yet.
        /// </summary>
        public string SortDirection
        {
            set
            {
                ViewState["SortDirection"] = value;
            }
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
        /// Turns the GridView direction into "asc" or "desc", then flips it when it equals the
        /// stored value. For example, stored "asc" with Ascending reported becomes "desc", and
        /// stored "desc" with Ascending becomes "asc". Repeated header clicks therefore alternate
        /// even when GridView keeps reporting the same direction.
        /// </summary>
        public void Sort(string direction, string expression)
        {

            string newOrder = (direction == "Ascending") ? "asc" : "desc";

            if (SortDirection == newOrder)
            {
                SortDirection = (SortDirection == "asc") ?
                   "desc" : "asc";
            }
            else
            {
                SortDirection = newOrder;
            }
            SortExpression = expression;
            // Rebinds at the current page index, which is not reset by a new sort.
            ListData();
        }


        /// <summary>
        /// Reads and writes the pager's own size, so the next ListData call fetches pages of the
        /// new length.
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



        /// <summary>
        /// Prefixes the upload root. The catch covers a missing ViewState entry, where ToString on
        /// null throws, and yields an empty string.
        /// </summary>
        public string UploadMenuImage
        {
            get
            {
                try
                {
                    return CookStyleUploadFilePath + ViewState["MenuImage"].ToString();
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

        /// <summary>
        /// Inserts "s" right after the first slash of the stored path. For example, a/BSx.jpg
        /// becomes root + a/sBSx.jpg. With no slash, IndexOf gives -1, the leading part is empty
        /// and "s" goes before the whole name.
        /// </summary>
        public string MenuImageName
        {
            get
            {
                return string.Format("{0}{1}s{2}", CookStyleUploadFilePath, ViewState["MenuImage"].ToString().Substring(0, ViewState["MenuImage"].ToString().IndexOf('/') + 1), ViewState["MenuImage"].ToString().Substring(ViewState["MenuImage"].ToString().IndexOf('/') + 1));
            }
            set
            {
                ViewState["MenuImage"] = value;
            }
        }


        /// <summary>
        /// Same behaviour as UploadMenuImage, but for the title image entry.
        /// </summary>
        public string UploadTitleImage
        {
            get
            {
                try
                {
                    return CookStyleUploadFilePath + ViewState["TitleImage"].ToString();
                }
                catch
                {
                    return string.Empty;
                }
            }
            set
            {
                ViewState["TitleImage"] = value;
            }
        }

        /// <summary>
        /// Same "s" insertion as MenuImageName, applied to the title image path.
        /// </summary>
        public string TitleImageName
        {
            get
            {
                return string.Format("{0}{1}s{2}", CookStyleUploadFilePath, ViewState["TitleImage"].ToString().Substring(0, ViewState["TitleImage"].ToString().IndexOf('/') + 1), ViewState["TitleImage"].ToString().Substring(ViewState["TitleImage"].ToString().IndexOf('/') + 1));
            }
            set
            {
                ViewState["TitleImage"] = value;
            }
        }


        /// <summary>
        /// Defaults to 241 when thumbwidth is absent. Text that is not a number, or is outside the
        /// Int16 range, makes Int16.Parse throw.
        /// </summary>
        public Int16 ThumbPictureWidth
        {
            get
            {
                if (Request.QueryString["thumbwidth"] == null)
                {
                    return 241;
                }
                else
                {
                    return Int16.Parse(Request.QueryString["thumbwidth"].ToString());
                }
            }
        }

        /// <summary>
        /// Defaults to 137 when thumbheight is absent, and parses the value the same way as the
        /// width.
        /// </summary>
        public Int16 ThumbPictureHeight
        {
            get
            {
                if (Request.QueryString["thumbheight"] == null)
                {
                    return 137;
                }

                else
                {
                    return Int16.Parse(Request.QueryString["thumbheight"].ToString());
                }
            }
        }



        /// <summary>
        /// An app-relative root. With ServerType "Cloud", each department gets its own folder;
        /// otherwise all departments share one. Callers either map it with Server.MapPath or swap
        /// ~/ for ./ to build browser URLs.
        /// </summary>
        public static string CookStyleUploadFilePath
        {
            get
            {
                if (SiteConfig.AppSetting("ServerType") == "Cloud")
                {
                    return string.Format("~/UserFiles/{0}/CookStyle/", UserState.DepartmentID);
                }
                else
                {
                    return string.Format("~/UserFiles/CookStyle/");
                }
            }
        }





        /// <summary>
        /// Returns without saving when IsPngPic sets the flag to false. Otherwise the file is
        /// stored under the current language's folder as BST plus the formatted CookStyleID plus
        /// the original extension, so each style has one title image file per extension.
        /// </summary>
        protected void xTitleImageUpload_UploadCompleted(object sender, CuteWebUI.UploaderEventArgs[] args)
        {
            try
            {
                bool IsPngTemp = true;
                IsPngPic(xTitleImageUpload.File.FileName, ref IsPngTemp);
                if (IsPngTemp == false)
                {
                    return;
                }

                string folder = SiteConfig.Language2path(LanguageID);
                string parentFolder = Path.Combine(CookStyleUploadFilePath, folder);
                string fileExt = Path.GetExtension(xTitleImageUpload.File.FileName);
                string tempPath = Path.Combine(parentFolder, string.Format("BST{0}{1}", PageBase.Guid2String(CookStyleID), fileExt));
                //生成上传路径
                E0571.Framework.IO.Directory.CreateDirectory(Server.MapPath(parentFolder), false);
                //如果文件存在，则删除。
                if (File.Exists(Server.MapPath(tempPath)))
                {
                    // An earlier upload for the same style and extension is removed first, so the
                    // move has a free destination.
                    File.Delete(Server.MapPath(tempPath));
                }
                //移动文件。
                xTitleImageUpload.File.MoveTo(Server.MapPath(tempPath));
                TitleImage.Visible = MakeThumbnail();
                // The relative path is built with a backslash and then normalized to forward
                // slashes, giving, for example, a/BST<id>.png. That is the same form LoadData
                // stores, so SaveData persists either source unchanged.
                string relativePath = string.Format("{0}\\{1}", folder, Path.GetFileName(tempPath));
                ViewState["TitleImage"] = relativePath.Replace("\\", "/");
                this.TitleImage.Visible = true;
                TitleImage.Alt = string.Format("{0}{1}", CookStyleUploadFilePath, ViewState["TitleImage"]);
                string picPath = Server.MapPath(this.TitleImage.Alt);
                // Only the preview label is shown afterwards; the image control is hidden again
                // below.
                lblTitleImage.Text = string.Format("<img class=\"imgPreview\" imageurl=\"{0}\" src=\"./images/preview.gif\" />",
                        this.TitleImage.Alt.ToString().Replace("~/", "./"));
                this.lblTitleImage.Visible = true;
                this.TitleImage.Visible = false;

            }
            catch (Exception ex)
            {
                Alert(ex);
            }
        }

        /// <summary>
        /// Used from markup to turn a stored relative path into a browser URL. For example, a/b.jpg
        /// on the non-cloud root gives ./UserFiles/CookStyle/a/b.jpg.
        /// </summary>
        public string GetImagePath(string sPath)
        {
            return string.Format("{0}{1}", CookStyleUploadFilePath, sPath).Replace("~/", "./");
        }

        /// <summary>
        /// Follows the same flow as the title upload, but with the BS prefix and the MenuImage
        /// entry. The new path lives only in ViewState until SaveData writes it.
        /// </summary>
        protected void xMenuImageUpload_UploadCompleted(object sender, CuteWebUI.UploaderEventArgs[] args)
        {
            try
            {
                bool IsPngTemp = true;
                IsPngPic(xMenuImageUpload.File.FileName, ref IsPngTemp);
                if (IsPngTemp == false)
                {
                    return;
                }

                string folder = SiteConfig.Language2path(LanguageID);
                string parentFolder = Path.Combine(CookStyleUploadFilePath, folder);
                string fileExt = Path.GetExtension(xMenuImageUpload.File.FileName);
                // BS here versus BST for titles keeps the two images of one style in separate
                // files.
                string tempPath = Path.Combine(parentFolder, string.Format("BS{0}{1}", PageBase.Guid2String(CookStyleID), fileExt));
                //生成上传路径
                E0571.Framework.IO.Directory.CreateDirectory(Server.MapPath(parentFolder), false);
                //如果文件存在，则删除。
                if (File.Exists(Server.MapPath(tempPath)))
                {
                    File.Delete(Server.MapPath(tempPath));
                }
                //移动文件。
                xMenuImageUpload.File.MoveTo(Server.MapPath(tempPath));
                TitleImage.Visible = MakeThumbnail();
                string relativePath = string.Format("{0}\\{1}", folder, Path.GetFileName(tempPath));
                ViewState["MenuImage"] = relativePath.Replace("\\", "/");
                this.MenuImage.Visible = true;
                MenuImage.Alt = string.Format("{0}{1}", CookStyleUploadFilePath, ViewState["MenuImage"]);
                string picPath = Server.MapPath(this.TitleImage.Alt);
                lblMenuImage.Text = string.Format("<img class=\"imgPreview\" imageurl=\"{0}\" src=\"./images/preview.gif\" />",
                        this.MenuImage.Alt.ToString().Replace("~/", "./"));
                this.lblMenuImage.Visible = true;
                this.MenuImage.Visible = false;

            }
            catch (Exception ex)
            {
                Alert(ex);
            }
        }



        /// <summary>
        /// Switches to a blank form; KeyID 0 from ClearForm makes the next save an add.
        /// </summary>
        protected void ibtnAdd_Click(object sender, ImageClickEventArgs e)
        {
            ControlUI(EnumPageMode.Add);
        }

        /// <summary>
        /// Command names are compared in lower case. edit resets the form, takes the id from the
        /// row's CommandArgument and sets KeyID to a nonzero value so SaveData updates. del sets
        /// the id and then runs DeleteData, which checks permission and linked cuisines itself.
        /// </summary>
        protected void gvList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            switch (e.CommandName.ToLower())
            {
                case "edit":
                    ClearForm();
                    InitForm();
                    CookStyleID = new Guid(e.CommandArgument.ToString());
                    KeyID = 2;
                    ControlUI(EnumPageMode.Edit);
                    break;
                case "del":
                    CookStyleID = new Guid(e.CommandArgument.ToString());
                    DeleteData();
                    ControlUI(EnumPageMode.List);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Only the header row is touched, and column 0 is skipped. For each other header that
        /// holds a link button, an arrow for the stored direction is appended only when that
        /// column's CommandArgument equals SortExpression.
        /// </summary>
        protected void gvList_RowCreated(object sender, GridViewRowEventArgs e)
        {
            int ColumnIndex = 0;
            if (e.Row.RowType == DataControlRowType.Header)
            {
                foreach (TableCell cell in e.Row.Cells)
                {
                    if (ColumnIndex > 0)
                    {
                        if (cell.HasControls())
                        {
                            LinkButton linkButton = (LinkButton)cell.Controls[0];
                            if (linkButton != null)
                            {
                                using (Image image = new Image())
                                {
                                    if (SortDirection == "asc")
                                    {
                                        image.ImageUrl = "./images/ArrowUp.gif";
                                    }
                                    else
                                    {
                                        image.ImageUrl = "./images/ArrowDown.gif";
                                    }
                                    if (SortExpression == linkButton.CommandArgument)
                                    {
                                        cell.Controls.Add(new LiteralControl(" "));
                                        cell.Controls.Add(image);
                                    }
                                }
                            }
                        }
                    }
                    ColumnIndex++;
                }
            }
        }
        /// <summary>
        /// Left empty on purpose: a GridView command named Edit also raises RowEditing, and
        /// GridView throws when that event has no handler.
        /// </summary>
        protected void gvList_RowEditing(object sender, GridViewEditEventArgs e)
        {

        }
        /// <summary>
        /// Forwards the grid's direction and column to Sort, which decides the toggling.
        /// </summary>
        protected void gvList_Sorting(object sender, GridViewSortEventArgs e)
        {
            Sort(e.SortDirection.ToString(), e.SortExpression.ToString());
        }
        /// <summary>
        /// Adds or updates depending on KeyID; on success SaveData returns to the list.
        /// </summary>
        protected void lbtnSave_Click(object sender, EventArgs e)
        {
            SaveData();
        }
        /// <summary>
        /// Drops unsaved input and shows the list. ClearForm runs later when Add or Edit is chosen.
        /// </summary>
        protected void lbtnCancel_Click(object sender, EventArgs e)
        {
            ControlUI(EnumPageMode.List);
        }
        /// <summary>
        /// Rebinds with the current keyword at the current page index.
        /// </summary>
        protected void ibtnSearch_Click(object sender, ImageClickEventArgs e)
        {
            ControlUI(EnumPageMode.List);
        }
        /// <summary>
        /// Stores the new size on the pager, then rebinds.
        /// </summary>
        protected void ddlPageSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            PageSize = int.Parse(ddlPageSize.SelectedValue);
            ControlUI(EnumPageMode.List);
        }

        /// <summary>
        /// The new index must be set on the pager before ListData, which reads CurrentPageIndex for
        /// the query.
        /// </summary>
        protected void xPager_PageChanging(object src, Wuqi.Webdiyer.PageChangingEventArgs e)
        {
            xPager.CurrentPageIndex = e.NewPageIndex;
            ListData();
        }

        /// <summary>
        /// Rebinds the list so it reflects the language chosen by the radio button.
        /// </summary>
        protected void rbChinese_CheckedChanged(object sender, EventArgs e)
        {
            ControlUI(EnumPageMode.List);
        }

        /// <summary>
        /// Same rebind as rbChinese_CheckedChanged.
        /// </summary>
        protected void rbEnglish_CheckedChanged(object sender, EventArgs e)
        {
            ControlUI(EnumPageMode.List);
        }

        protected void imgbtnReturn_Click(object sender, ImageClickEventArgs e)
        {
            // Goes back to the menu book list without the m=menu argument that MenuBookID adds
            // when it redirects.
            Response.Redirect("MenuBook.aspx");
        }
    }
}
