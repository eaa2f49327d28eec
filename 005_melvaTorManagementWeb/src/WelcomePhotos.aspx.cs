/*
 * Manages welcome photos: a paged, sortable, keyword-searchable grid, plus an edit panel that adds
 * or updates one photo record and its uploaded image. Between postbacks the page keeps its state
 * in ViewState: the current photo id, the stored image file name, the file size, the sort column
 * and direction, and the permission flags that are set once on first load. ControlUI switches
 * between list, add and edit modes, and grid row commands pick a record id and route it to edit or
 * delete. An upload stores the file under a name derived from the current photo id, and Save then
 * adds or updates the record, choosing by KeyID. Delete refuses while a welcome page still
 * references the photo, and removes the image file only after the record is gone.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using telveDor;

namespace melvaTorManagementWeb
{
    public class WelcomePhotos : PageBase
    {
        protected ImageButton ibtnAdd;
        protected HtmlGenericControl SearchBarStatus;
        protected ImageButton ibtnSearch;
        protected TextBox txtKeywords;
        protected DropDownList ddlPageSize;
        protected HtmlGenericControl ListPanel;
        protected GridView gvList;
        protected Wuqi.Webdiyer.AspNetPager xPager;
        protected HtmlGenericControl EditPanel;
        protected Label lblOperateMode;
        protected TextBox tbPicName;
        protected CuteWebUI.UploadPersistedFile xPictureUrlUpload;
        protected HtmlGenericControl PictureUrlPreview;
        protected Label lblPictureUrl;
        protected Button lbtnSave;
        protected Button lbtnCancel;

        /// <summary>
        /// Convert.ToBoolean on a missing ViewState entry (null) yields false, so delete stays off
        /// until ModuleItemRightControl grants it.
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
        /// Reading this before any set throws, because the missing ViewState entry is null and
        /// ToString is called on it; ClearForm, LoadData and the row commands set it.
        /// </summary>
        private Guid WelcomePhotoID
        {
            get
            {
                return new Guid(ViewState["WelcomePhotoID"].ToString());
            }
            set
            {
                ViewState["WelcomePhotoID"] = value;
            }
        }

        /// <summary>
        /// Returns true only when the query string value thumb is exactly "1"; an absent or other
        /// value gives false.
        /// </summary>
        public bool MakeThumbnail()
        {
            if (Request.QueryString["thumb"] == null) return false;
            if (Request.QueryString["thumb"].ToString() == "1") return true;
            return false;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs only on the first request; on postbacks, permissions and the list state are
            // carried in ViewState and the controls' own state.
            if (!IsPostBack)
            {
                PageState.SetPageState(Request.Url.ToString());
                ModuleItemRightControl();
                GetLanguageId();
                ControlUI(EnumPageMode.List);
            }
        }

        /// <summary>
        /// Flags start false, then each privilege of the current module item is masked with the
        /// admin's effective code, and only exact results count: 2 grants delete, 4 enables Add and
        /// Save, 8 enables Save and edit. Example: privilege code 8 with effective code 12 gives 8
        /// &amp; 12 = 8, so edit is granted; privilege code 6 with effective code 6 gives 6, which
        /// matches none.
        /// </summary>
        private void ModuleItemRightControl()
        {
            try
            {
                ViewState["IsCanDelete"] = false;
                ViewState["IsCanEdit"] = false;

                CmsManageFramework.Privilege privilege = new CmsManageFramework.Privilege();
                privilege.ConnectString = SiteConfig.ConnectString;

                CmsManageFramework.ModuleItem loginModuleItem = new CmsManageFramework.ModuleItem();
                loginModuleItem.ConnectString = SiteConfig.ConnectString;
                loginModuleItem.LoadByAdminForEffactCode(UserState.AdminID, new Guid(PageState.CurrentModuleItemId));

                System.Collections.Generic.List<CmsManageFramework.Privilege> lstPrivilege = privilege.ListByModuleItem(new Guid(PageState.CurrentModuleItemId));
                foreach (CmsManageFramework.Privilege ent in lstPrivilege)
                {
                    if ((ent.Code & loginModuleItem.EffectiveCode) == 2)
                        ViewState["IsCanDelete"] = true;
                    if ((ent.Code & loginModuleItem.EffectiveCode) == 4)
                    {
                        ibtnAdd.Enabled = true;
                        lbtnSave.Enabled = true;
                    }
                    if ((ent.Code & loginModuleItem.EffectiveCode) == 8)
                    {
                        lbtnSave.Enabled = true;
                        ViewState["IsCanEdit"] = true;
                    }
                }

            }
            catch (Exception ex)
            {
                // Any failure, such as a module item id that is not a Guid, only shows the
                // message; flags not yet granted stay false.
                Alert(ex.Message);
            }
        }

        /// <summary>
        /// KeyID 0 makes SaveData add instead of update, and the fresh Guid gives an upload its
        /// file name before the record exists.
        /// </summary>
        private void ClearForm()
        {
            KeyID = 0;
            WelcomePhotoID = Guid.NewGuid();
            ViewState["PictureUrl"] = "";
            FileSize = 0;
            lblPictureUrl.Text = "";
        }

        /// <summary>
        /// List reloads the grid before showing it, Add clears the form, and Edit loads the record
        /// from WelcomePhotoID, so that id must already be set.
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
                    ListPanel.Visible = false;
                    EditPanel.Visible = true;
                    ibtnAdd.Visible = false;
                    SearchBarStatus.Visible = false;
                    ClearForm();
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
        /// Order matters: the permission check, then the reference check, then loading the record
        /// to learn its image name, deleting the record, and only then deleting the file. A failed
        /// file delete just alerts, since the record is already removed.
        /// </summary>
        private void DeleteData()
        {
            if (!IsCanDelete) return;
            if (CheckExsit())
            {
                Alert("请先删除引用该图片的欢迎页！");
                return;
            }
            WelcomePhoto entity = new WelcomePhoto();
            entity.ConnectString = SiteConfig.ConnectString;
            if (entity.Load(WelcomePhotoID))
            {
                string PictureUrl = entity.ImgUrl;
                if (entity.Delete(WelcomePhotoID))
                {
                    // The file path is the upload folder plus the stored ImgUrl, mapped to a
                    // physical path.
                    string PicPath = Server.MapPath(string.Format("{0}{1}", DishUploadFilePath, PictureUrl));
                    if (System.IO.File.Exists(PicPath))
                    {
                        try
                        {
                            if (System.IO.File.Exists(PicPath))
                            {
                                System.IO.File.Delete(PicPath);
                            }
                        }
                        catch (Exception e)
                        {
                            Alert(e.Message);
                        }
                    }
                    ControlUI(EnumPageMode.List);
                }
                else
                {
                    Alert("删除信息失败！");
                }
            }
        }

        /// <summary>
        /// True when a welcome page still uses the photo in WelcomePhotoID. On an exception it
        /// shows ErrorPage and returns false, which DeleteData treats as unreferenced.
        /// </summary>
        public bool CheckExsit()
        {
            try
            {
                WelcomePagePhoto welcomePagePhotoEntity = new WelcomePagePhoto();
                welcomePagePhotoEntity.ConnectString = SiteConfig.ConnectString;
                if (welcomePagePhotoEntity.CheckExsit(WelcomePhotoID))
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                Alert(ErrorPage);
                return false;
            }
        }

        /// <summary>
        /// Passes the trimmed keywords, sort column and direction, page size and current page
        /// index; totalRows is filled through ref and gives the pager its record count for the page
        /// links.
        /// </summary>
        private void ListData()
        {
            WelcomePhoto entity = new WelcomePhoto();
            entity.ConnectString = SiteConfig.ConnectString;

            int? totalRows = 0;
            System.Collections.Generic.List<telveDor.WelcomePhoto> ents = entity.Query(txtKeywords.Text.Trim(), SortExpression, SortDirection, PageSize, xPager.CurrentPageIndex, ref totalRows);
            xPager.RecordCount = totalRows.Value;
            gvList.DataSource = ents;
            gvList.DataBind();
        }

        /// <summary>
        /// Fills the edit form from the record in WelcomePhotoID. The ViewState copy of the image
        /// name has backslashes turned into forward slashes, while the preview url is built from
        /// the raw ImgUrl. The name and preview are set only when the record has an image.
        /// </summary>
        private void LoadData()
        {
            WelcomePhoto entity = new WelcomePhoto();
            entity.ConnectString = SiteConfig.ConnectString;
            try
            {
                if (entity.Load(WelcomePhotoID))
                {
                    ViewState["PictureUrl"] = entity.ImgUrl.Replace("\\", "/");
                    FileSize = entity.FileSize ?? 0;
                    string url = DishUploadFilePath + entity.ImgUrl;
                    if (!string.IsNullOrEmpty(ViewState["PictureUrl"].ToString()))
                    {
                        tbPicName.Text = entity.FirstName;
                        // The img shows a placeholder gif and carries the real path in its
                        // imageurl attribute, with the app-relative "~/" changed to "./" so the
                        // browser can resolve it.
                        lblPictureUrl.Text = string.Format("<img class=\"imgPreview\" imageurl=\"{0}\" src=\"./images/preview.gif\" />", url.ToString().Replace("~/", "./"));
                    }
                }
            }
            catch (Exception ex)
            {
                //output exception log.
                Logs.WriteLog(ex.ToString());
            }
            // Runs even when Load returned false or threw, so the id always comes from the entity
            // object afterwards.
            WelcomePhotoID = entity.WelcomePhotoId;
        }

        /// <summary>
        /// Joins the data keys of checked rows with commas, for example rows with keys A and C
        /// checked give "A,C"; no checked rows gives "". Each row needs a chkSelect checkbox in its
        /// first cell.
        /// </summary>
        public string GetSelectIds()
        {
            string returnValue = "";
            for (int i = 0; i < gvList.Rows.Count; i++)
            {
                CheckBox chk = (CheckBox)gvList.Rows[i].Cells[0].FindControl("chkSelect");
                //取DataKeys的值Row_id并判断是否被选中    
                if (chk.Checked)
                {
                    string businessId = gvList.DataKeys[i].Value.ToString();
                    if (returnValue == "")
                    {
                        returnValue += businessId;
                    }
                    else
                    {
                        returnValue = string.Format("{0},{1}", returnValue, businessId);
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// An empty image name is saved when nothing was uploaded. The thumbnail size comes from
        /// the query string, the file size from ViewState and the name from the text box, and both
        /// branches return to the list only on success.
        /// </summary>
        private void SaveData()
        {
            WelcomePhoto entity = new WelcomePhoto();
            entity.ConnectString = SiteConfig.ConnectString;
            string PictureUrl = ViewState["PictureUrl"] == null ? "" : ViewState["PictureUrl"].ToString();

            if (KeyID == 0)
            {
                //新增记录
                if (entity.Add(WelcomePhotoID, PictureUrl, ThumbPictureHeight, ThumbPictureWidth, FileSize, FileFirstName))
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
                if (entity.Update(WelcomePhotoID, PictureUrl, ThumbPictureHeight, ThumbPictureWidth, FileSize, FileFirstName))
                {
                    ControlUI(EnumPageMode.List);
                }
                else
                {
                    Alert("信息保存失败！");
                }
            }
        }

        protected void ibtnAdd_Click(object sender, ImageClickEventArgs e)
        {
            ControlUI(EnumPageMode.Add);
        }

        protected void lbtnSave_Click(object sender, EventArgs e)
        {
            SaveData();
        }

        protected void lbtnCancel_Click(object sender, EventArgs e)
        {
            ControlUI(EnumPageMode.List);
        }

        /// <summary>
        /// Command names are compared in lower case, and the argument must be a Guid string. For
        /// "edi", ClearForm's new Guid is replaced by the row's id and KeyID 2 marks an update;
        /// LoadData runs here and again inside ControlUI(Edit).
        /// </summary>
        protected void gvList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            switch (e.CommandName.ToLower())
            {
                case "edi":
                    ClearForm();
                    WelcomePhotoID = new Guid(e.CommandArgument.ToString());
                    KeyID = 2;
                    LoadData();
                    ControlUI(EnumPageMode.Edit);
                    break;
                // The list is redrawn even when DeleteData refused or already redrew it.
                case "del":
                    WelcomePhotoID = new Guid(e.CommandArgument.ToString());
                    DeleteData();
                    ControlUI(EnumPageMode.List);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Stores the new page index before reloading so that ListData queries that page.
        /// </summary>
        protected void xPager_PageChanging(object src, Wuqi.Webdiyer.PageChangingEventArgs e)
        {
            xPager.CurrentPageIndex = e.NewPageIndex;
            ListData();
        }

        /// <summary>
        /// Changes the page size on the pager only; the current page index is kept.
        /// </summary>
        protected void ddlPageSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            PageSize = int.Parse(ddlPageSize.SelectedValue.ToString());
            ListData();
        }

        /// <summary>
        /// The language radio buttons only redraw the list.
        /// </summary>
        protected void rbChinese_CheckedChanged(object sender, EventArgs e)
        {
            ControlUI(EnumPageMode.List);
        }

        protected void rbEnglish_CheckedChanged(object sender, EventArgs e)
        {
            ControlUI(EnumPageMode.List);
        }

        /// <summary>
        /// 上传图片
        /// </summary>
        protected void xPictureUrlUpload_UploadCompleted(object sender, CuteWebUI.UploaderEventArgs[] args)
        {
            // IsPngPic can clear isPng, which ends the handler without saving anything.
            try
            {
                bool isPng = true;
                IsPngPic(xPictureUrlUpload.File.FileName, ref isPng);
                if (!isPng)
                {
                    return;
                }
                string ext = System.IO.Path.GetExtension(xPictureUrlUpload.File.FileName);
                // The file is named from Guid2String of the current photo id plus the original
                // extension, so a second upload for the same record replaces the first; the
                // existing file is deleted before the move.
                string path = System.IO.Path.Combine(DishUploadFilePath, string.Format("{0}{1}", Guid2String(WelcomePhotoID), ext));
                E0571.Framework.IO.Directory.CreateDirectory(Server.MapPath(DishUploadFilePath), false);
                if (System.IO.File.Exists(Server.MapPath(path)))
                {
                    System.IO.File.Delete(Server.MapPath(path));
                }
                xPictureUrlUpload.File.MoveTo(Server.MapPath(path));
                FileFirstName = tbPicName.Text.ToString();
                // The size is kept in ViewState for SaveData, which runs on a later postback.
                FileSize = xPictureUrlUpload.File.FileSize;

                string picName = System.IO.Path.GetFileName(path);
                // Only the bare file name is stored; the folder is added again wherever a path is
                // built.
                ViewState["PictureUrl"] = picName;
                string url = DishUploadFilePath + ViewState["PictureUrl"];
                lblPictureUrl.Text = string.Format("<img class=\"imgPreview\" imageurl=\"{0}\" src=\"./images/preview.gif\" />", url.ToString().Replace("~/", "./"));
                lblPictureUrl.Visible = true;
            }
            catch (Exception ex)
            {
                Alert(ex);
            }
        }
        /// <summary>
        /// A new search starts at page 1 so that a high page index does not point past the filtered
        /// results.
        /// </summary>
        protected void ibtnSearch_Click(object sender, ImageClickEventArgs e)
        {
            xPager.CurrentPageIndex = 1;
            ListData();
        }

        /// <summary>
        /// Sort receives the grid's direction name ("Ascending" or "Descending") and keeps its own
        /// toggle in ViewState.
        /// </summary>
        protected void gvList_Sorting(object sender, GridViewSortEventArgs e)
        {
            Sort(e.SortDirection.ToString(), e.SortExpression.ToString());
        }


        /// <summary>
        /// In the header row, the first cell (the selection column) is skipped. The arrow for the
        /// current direction is appended only to the cell whose sort link's CommandArgument equals
        /// SortExpression.
        /// </summary>
        protected void gvList_RowCreated(object sender, GridViewRowEventArgs e)
        {
            int i = 0;
            if (e.Row.RowType == DataControlRowType.Header)
            {
                foreach (TableCell tableCell in e.Row.Cells)
                {

                    if (i > 0 && tableCell.HasControls())
                    {
                        LinkButton btn = (LinkButton)tableCell.Controls[0];

                        if (btn != null)
                        {
                            using (Image imgUrl = new Image())
                            {
                                if (SortDirection == "asc")
                                {
                                    imgUrl.ImageUrl = "./images/ArrowUp.gif";
                                }
                                else
                                {
                                    imgUrl.ImageUrl = "./images/ArrowDown.gif";
                                }

                                if (SortExpression == btn.CommandArgument)
                                {
                                    tableCell.Controls.Add(new LiteralControl(" "));
                                    tableCell.Controls.Add(imgUrl);
                                }
                            }
                        }
                    }
                    i = i + 1;
                }
            }
        }

        /// <summary>
        /// Returns an empty string when no image name is stored, because ToString on the null entry
        /// throws and the catch handles it.
        /// </summary>
        public string UploadPictureUrl
        {
            get
            {
                try
                {
                    return string.Format("{0}{1}", DishUploadFilePath, ViewState["PictureUrl"].ToString());
                }
                catch
                {
                    return string.Empty;
                }
            }
            set
            {
                ViewState["PictureUrl"] = value;
            }
        }
        /// <summary>
        /// Inserts "s" after the first slash in the stored name: "a/b.jpg" gives the folder plus
        /// "a/sb.jpg". With no slash, IndexOf gives -1, so "x.png" gives the folder plus "sx.png".
        /// </summary>
        public string PictureUrlName
        {
            get
            {
                return string.Format("{0}{1}s{2}", DishUploadFilePath, ViewState["PictureUrl"].ToString().Substring(0, ViewState["PictureUrl"].ToString().IndexOf('/') + 1), ViewState["PictureUrl"].ToString().Substring(ViewState["PictureUrl"].ToString().IndexOf('/') + 1));
            }
            set
            {
                ViewState["PictureUrl"] = value;
            }
        }

        /// <summary>
        /// Throws if read before being set; ClearForm, LoadData and the upload handler set it.
        /// </summary>
        public int FileSize
        {
            get
            {
                return int.Parse(ViewState["FileSize"].ToString());
            }
            set
            {
                ViewState["FileSize"] = value;
            }
        }

        /// <summary>
        /// Reads and writes the name text box directly rather than ViewState.
        /// </summary>
        public string FileFirstName
        {
            get
            {
                return tbPicName.Text.ToString(); ;
            }
            set
            {
                tbPicName.Text = value;
            }
        }

        /// <summary>
        /// Same ViewState pattern as FileSize; reading it before a set throws.
        /// </summary>
        public int FileHeight
        {
            get
            {
                return int.Parse(ViewState["FileHeight"].ToString());
            }
            set
            {
                ViewState["FileHeight"] = value;
            }
        }

        public int FileWidth
        {
            get
            {
                return int.Parse(ViewState["FileWidth"].ToString());
            }
            set
            {
                ViewState["FileWidth"] = value;
            }
        }

        /// <summary>
        /// Defaults to 1024 when thumbwidth is absent; a value that is not a number or exceeds
        /// 32767 makes short.Parse throw.
        /// </summary>
        public short ThumbPictureWidth
        {
            get
            {
                if (Request.QueryString["thumbwidth"] == null)
                    return 1024;
                return short.Parse(Request.QueryString["thumbwidth"].ToString());
            }
        }

        /// <summary>
        /// Defaults to 768 when thumbheight is absent; it has the same parse limits as the width.
        /// </summary>
        public short ThumbPictureHeight
        {
            get
            {
                if (Request.QueryString["thumbheight"] == null)
                    return 768;
                return short.Parse(Request.QueryString["thumbheight"].ToString());
            }
        }

        /// <summary>
        /// With ServerType "Cloud" each department gets its own folder, for example department 7
        /// gives "~/UserFiles/7/Welcome/"; otherwise one shared folder is used.
        /// </summary>
        public string DishUploadFilePath
        {
            get
            {
                if (SiteConfig.AppSetting("ServerType") == "Cloud")
                {
                    return string.Format("~/UserFiles/{0}/Welcome/", UserState.DepartmentID);
                }
                return string.Format("~/UserFiles/Welcome/");
            }
        }


        /// <summary>
        /// 绑定图片
        /// </summary>
        public string GetImagePath(string sPath)
        {
            return string.Format("{0}{1}", DishUploadFilePath, sPath).Replace("~/", "./");
        }

        public string SortExpression
        {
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
            set
            {
                ViewState["SortExpression"] = value;
            }
        }

        /// <summary>
        /// Stored as "asc" or "desc" and defaults to "asc"; ListData and the header arrows read it.
        /// </summary>
        public string SortDirection
        {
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
            set
            {
                ViewState["SortDirection"] = value;
            }
        }

        /// <summary>
        /// If the grid's direction maps to the stored one, the stored direction flips; otherwise it
        /// takes the mapped value. Example: stored "asc" with grid "Ascending" gives "desc"; stored
        /// "desc" with grid "Ascending" gives "asc". The column is then saved and the list
        /// reloaded.
        /// </summary>
        public void Sort(string direction, string expression)
        {
            string Direction = direction == "Ascending" ? "asc" : "desc";
            if (SortDirection == Direction)
            {
                SortDirection = SortDirection == "asc" ? "desc" : "asc";
            }
            else
            {
                SortDirection = Direction;
            }
            SortExpression = expression;
            ListData();
        }

        /// <summary>
        /// Kept on the pager itself, so ListData and the pager use the same page size.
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
    }
}
