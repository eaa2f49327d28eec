/*
 * Manages advert records, each with one picture that is kept as a copy in a folder per language,
 * and switches between a list panel and an edit panel through ControlUI. State that must survive
 * post backs lives in ViewState: the advert id, the picture's file name (PictureUrl) and its
 * uploaded location (PicturePath), the rights flags and the sort settings. An upload first lands
 * in a temporary folder named after the advert id. SaveData then copies the picture into every
 * selected language folder, deletes it from unselected ones, removes the temporary folder and
 * stores the record. SubmitOrder afterwards renames the files after the order number and updates
 * the record a second time.
 */
namespace melvaTorManagementWeb
{
    using CmsManageFramework;
    using CuteWebUI;
    using E0571.Framework.IO;
    using telveDor;
    using System;
    using System.Data;
    using System.Linq;
    using System.Collections.Generic;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using System.IO;
    using Wuqi.Webdiyer;
    public partial class AdPage : PageBase
    {
        /// <summary>
        /// Held in ViewState as its string form and parsed back on every read; reading it before
        /// any setter has run throws, because ViewState["AdID"] is then null.
        /// </summary>
        private Guid AdID
        {
            get { return new Guid(this.ViewState["AdID"].ToString()); }
            set { this.ViewState["AdID"] = value; }
        }
        /// <summary>
        /// Convert.ToBoolean(null) returns false, so this reads false until ModuleItemRightControl
        /// has stored a value.
        /// </summary>
        public bool IsCanDelete
        {
            get { return Convert.ToBoolean(this.ViewState["IsCanDelete"]); }
        }
        public bool IsCanEdit
        {
            get { return Convert.ToBoolean(this.ViewState["IsCanEdit"]); }
        }
        /// <summary>
        /// Runs only on the first request; on post backs the rights, bound lists and sort settings
        /// come back from ViewState and control state instead.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                PageState.SetPageState(Request.Url.ToString());
                ModuleItemRightControl();
                GetLanguageId();
                InitialTool();
                ControlUI(EnumPageMode.List);
            }
        }
        /// <summary>
        /// Resets both rights to false, then for each privilege of the current module item masks
        /// its code with the admin's effective code and compares the result with one exact bit
        /// value. For example, Code 2 with EffectiveCode 6 gives 2, which grants delete; Code 8
        /// with EffectiveCode 12 gives 8, which grants edit. A masked result of 6 matches none of
        /// the cases, so it grants nothing. Any exception is shown as an alert, and the flags then
        /// keep whatever values were set before it.
        /// </summary>
        private void ModuleItemRightControl() //模块权限设置
        {
            try
            {
                this.ViewState["IsCanDelete"] = false;
                this.ViewState["IsCanEdit"] = false;
                CmsManageFramework.Privilege privilegeBll = new CmsManageFramework.Privilege();
                privilegeBll.ConnectString = SiteConfig.ConnectString;
                CmsManageFramework.ModuleItem moduleItemBll = new CmsManageFramework.ModuleItem();
                moduleItemBll.ConnectString = SiteConfig.ConnectString;
                moduleItemBll.LoadByAdminForEffactCode(UserState.AdminID, new Guid(PageState.CurrentModuleItemId));
                List<CmsManageFramework.Privilege> privilegeList = privilegeBll.ListByModuleItem(new Guid(PageState.CurrentModuleItemId));
                foreach (CmsManageFramework.Privilege privilege in privilegeList)
                {
                    if ((privilege.Code & moduleItemBll.EffectiveCode) == 2) //只有删除权
                    {
                        this.ViewState["IsCanDelete"] = true;
                        ibtnDelete.Enabled = true;
                    }
                    if ((privilege.Code & moduleItemBll.EffectiveCode) == 4) //只添加权
                    {
                        ibtnAdd.Enabled = true;
                        lbtnSave.Enabled = true;
                    }
                    if ((privilege.Code & moduleItemBll.EffectiveCode) == 8)  //有修改权（包括浏览权）
                    {
                        lbtnSave.Enabled = true;
                        this.ViewState["IsCanEdit"] = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Alert(ex.Message);
            }
        }
        #region 添加UI
        /// <summary>
        /// A fresh Guid is given so that the upload handler can name its temporary folder and the
        /// later save can add the record under it. Index 0 of the order list is order number 1.
        /// </summary>
        private void ClearForm()
        {
            KeyID = 0;
            AdID = Guid.NewGuid();
            txtName.Text = "";
            this.ViewState["PictureUrl"] = "";
            lblPictureUrl.Text = "";
            cblLanguage.ClearSelection();
            rblOrderNo.SelectedIndex = 0;
        }
        //操作界面UI
        private void ControlUI(EnumPageMode pageMode)
        {
            // Edit expects AdID to be set already, as gvList_RowCommand does before calling it.
            // Add calls ClearForm after switching panels, so every add starts from a new id and
            // empty fields.
            switch (pageMode)
            {
                case EnumPageMode.List:
                    ListData();
                    ListPanel.Visible = true; EditPanel.Visible = false; ibtnAdd.Visible = true; ibtnDelete.Visible = true;
                    SearchBarStatus.Visible = true;
                    break;
                case EnumPageMode.Add:
                    ListPanel.Visible = false; EditPanel.Visible = true; ibtnAdd.Visible = false; ibtnDelete.Visible = false;
                    SearchBarStatus.Visible = false;
                    ClearForm();
                    break;
                case EnumPageMode.Edit:
                    LoadData();
                    ListPanel.Visible = false; EditPanel.Visible = true; ibtnAdd.Visible = false; ibtnDelete.Visible = false;
                    SearchBarStatus.Visible = false;
                    break;
            }
        }
        protected void InitialTool()//初始化工具
        {
            try
            {
                //绑定语言
                Language language = new Language();
                language.ConnectString = SiteConfig.ConnectString;
                List<Language> languageList = language.List();
                // Each language's LanguageFlag becomes the checkbox value; SaveData combines these
                // values and LoadData tests them as bits.
                cblLanguage.DataSource = languageList;
                cblLanguage.DataTextField = "Name";
                cblLanguage.DataValueField = "LanguageFlag";
                cblLanguage.DataBind();
                // Fills order numbers 1 to 15, so an item's index is its order number minus one.
                // LoadData relies on this mapping.
                rblOrderNo.Items.Clear();
                for (int i = 1; i <= 15; i++)
                {
                    rblOrderNo.Items.Add(i.ToString());
                }
            }
            catch (Exception ex)
            {
                Alert(ex.Message);
            }
        }
        #endregion
        #region 增删改查
        private void DeleteData()
        {
            // Takes no action without the delete right, even though the grid command still calls
            // it.
            if (!IsCanDelete) return;
            Ad ad = new Ad();
            ad.ConnectString = SiteConfig.ConnectString;
            // The file name and language flag are read before the record is deleted, because they
            // cannot be loaded afterwards. The picture copies are removed only if the database
            // delete succeeded.
            if (ad.Load(AdID))
            {
                string fileName = ad.FileName;
                int flag = ad.LanguageFlag;
                if (ad.Delete(AdID))
                {
                    string[] LangArr = SiteConfig.LanguageFlag2Languages(flag);
                    foreach (string lang in LangArr)
                    {
                        // DishUploadFilePath ends in a slash, so this builds
                        // "{base}{lang}/{file}", one path for each language named by the stored
                        // flag.
                        string path = Server.MapPath(string.Format("{0}{1}/{2}", DishUploadFilePath, lang, fileName));
                        if (File.Exists(path))
                        {
                            File.Delete(path);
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
        private void DeleteDataBatch()
        {
            if (!IsCanDelete) return;
            Ad ad = new Ad();
            ad.ConnectString = SiteConfig.ConnectString;
            // The comma list of checked rows on the current grid page; it is rebuilt on each call.
            if (GetSelectIds() != "")
            {
                string[] arrayId = GetSelectIds().Split(',');
                try
                {
                    // Picture copies of each selected advert are removed first. A failure anywhere
                    // in this loop, including an id that does not parse as a Guid, shows one
                    // alert, and the batch delete of the records is still attempted.
                    foreach (string pk in arrayId)
                    {
                        if (ad.Load(new Guid(pk)))
                        {
                            string[] LangArr = SiteConfig.LanguageFlag2Languages(ad.LanguageFlag);
                            foreach (string lang in LangArr)
                            {
                                string path = Server.MapPath(string.Format("{0}{1}/{2}", DishUploadFilePath, lang, ad.FileName));
                                if (File.Exists(path))
                                {
                                    File.Delete(path);
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    Alert("删除图片信息异常！");
                }
                if (ad.DeleteBatch(GetSelectIds()))
                {
                    ControlUI(EnumPageMode.List);
                }
                else
                {
                    Alert("删除信息失败！");
                }
            }
            else
            {
                Alert("请选中要删除的项！");
            }
        }
        //列表
        private void ListData()
        {
            // Records come from Query and are then filtered to those whose language flag includes
            // the current language path. Both the count and the shown page are taken from that
            // filtered list: with PageSize 10 and page 3, it skips 20 and takes 10.
            Ad ad = new Ad();
            ad.ConnectString = SiteConfig.ConnectString;
            List<Ad> list = ad.Query(UserState.DepartmentID, txtKeywords.Text.Trim(), SortExpression, SortDirection, PageSize, xPager.CurrentPageIndex);
            int RecordCount = 0;
            // A null result leaves the count at 0 and binds null, so the grid shows no rows.
            if (list != null)
            {
                list = list.Where(x => SiteConfig.LanguageFlag2Languages(x.LanguageFlag).Contains(SiteConfig.Language2path(LanguageID))).ToList();
                RecordCount = list.Count();
                list = list.Skip(PageSize * (xPager.CurrentPageIndex - 1)).Take(PageSize).ToList();
            }
            xPager.RecordCount = RecordCount;
            gvList.DataSource = list;
            gvList.DataBind();
        }
        //加载数据
        private void LoadData()
        {
            Ad ad = new Ad();
            ad.ConnectString = SiteConfig.ConnectString;
            try
            {
                if (ad.Load(AdID))
                {
                    // PicturePath is cleared so that SaveData knows no new upload exists and must
                    // look for the stored file in the language folders.
                    this.ViewState["PictureUrl"] = ad.FileName.Replace("\\", "/");
                    this.ViewState["PicturePath"] = null; // no new picture yet: the stored one is found by its file name
                    // The preview points at the copy in the current language's folder, and it is
                    // shown only when a file name is stored.
                    string imgUrl = string.Format("{0}{1}/{2}", DishUploadFilePath, SiteConfig.Language2path(LanguageID), ad.FileName);
                    if (!string.IsNullOrEmpty(this.ViewState["PictureUrl"].ToString()))
                    {
                        lblPictureUrl.Text = string.Format(@"<img class=""imgPreview"" imageurl=""{0}"" src=""./images/preview.gif"" />", imgUrl.ToString().Replace("~/", "./"));
                    }
                    txtName.Text = ad.Name;
                    // An item is checked only when every bit of its value is present in the flag:
                    // flag 5 checks items 1 and 4 and leaves item 2 unchecked.
                    for (int i = 0; i < cblLanguage.Items.Count; i++)
                    {
                        if ((ad.LanguageFlag & int.Parse(cblLanguage.Items[i].Value)) == int.Parse(cblLanguage.Items[i].Value))
                            cblLanguage.Items[i].Selected = true;
                        else
                            cblLanguage.Items[i].Selected = false;
                    }
                    // Order numbers 1 to 15 map to indexes 0 to 14; a value outside that range
                    // throws. Errors here are only logged, so the form may stay partly filled.
                    rblOrderNo.SelectedIndex = Convert.ToInt32(ad.OrderNo) - 1;
                }
            }
            catch (Exception ex)
            {
                Logs.WriteLog(ex.ToString());
            }
        }
        //复选框的值连接
        public string GetSelectIds()
        {
            string SelectIds = "";
            for (int i = 0; i < gvList.Rows.Count; i++)
            {
                CheckBox cb = ((CheckBox)gvList.Rows[i].Cells[0].FindControl("chkSelect"));
                if (cb.Checked)
                {
                    string datakey = gvList.DataKeys[i].Value.ToString();
                    if (SelectIds == "")
                        SelectIds = SelectIds + datakey;
                    else
                        SelectIds = string.Format("{0},{1}", SelectIds, datakey);
                }
            }
            return SelectIds;
        }
        private void SaveData()
        {
            Ad ad = new Ad();
            ad.ConnectString = SiteConfig.ConnectString;
            // This is the file name only, with no folder; it is resolved against each language
            // folder below.
            string imgUrl = this.ViewState["PictureUrl"] == null ? "" : this.ViewState["PictureUrl"].ToString();

            // Sums the checked values. With distinct single-bit values the sum equals the flag
            // that LoadData tests, so checking values 1 and 4 gives 5. Zero means no language is
            // checked, and the save stops with an alert.
            int Languageflag = 0;
            for (int i = 0; i < cblLanguage.Items.Count; i++)
            {
                if (cblLanguage.Items[i].Selected)
                {
                    Languageflag += int.Parse(cblLanguage.Items[i].Value);
                }
            }
            if (Languageflag == 0)
            {
                Alert("请选择本则广告所支持的语言");
                return;
            }
            //将上传的图片移动到它的文件夹下，并更改在ViewState中的路径
            if (this.ViewState["PicturePath"] == null)
            {
                // When there is no fresh upload, every language folder is searched, checked or
                // not, for the stored file. The first copy found is put into the temporary folder
                // and becomes PicturePath, so that the next loop can still copy from it after it
                // deletes the copies in unchecked folders.
                for (int i = 0; i < cblLanguage.Items.Count; i++)
                {
                    ListItem li = cblLanguage.Items[i];
                    string path = System.IO.Path.Combine(DishUploadFilePath, SiteConfig.LanguageFlag2Language(Convert.ToInt32(li.Value)));
                    string filepath = System.IO.Path.Combine(path, imgUrl);
                    if (File.Exists(Server.MapPath(filepath)))
                    {
                        string parentfolder = System.IO.Path.Combine(DishUploadFilePath, AdID.ToString());
                        string desfilepath = System.IO.Path.Combine(parentfolder, imgUrl);
                        E0571.Framework.IO.Directory.CreateDirectory(Server.MapPath(parentfolder), false);
                        File.Copy(Server.MapPath(filepath), Server.MapPath(desfilepath), true);
                        this.ViewState["PicturePath"] = desfilepath;
                        break;
                    }
                }
            }
            // Copies the picture into each checked language folder and deletes it from each
            // unchecked one. Only after the last item does it remove the temporary folder
            // recursively, so every copy has been made by then.
            if (this.ViewState["PicturePath"] != null)
            {
                for (int i = 0; i < cblLanguage.Items.Count; i++)
                {
                    ListItem li = cblLanguage.Items[i];
                    if (li.Selected)
                    {
                        string path = System.IO.Path.Combine(DishUploadFilePath, SiteConfig.LanguageFlag2Language(Convert.ToInt32(li.Value)));
                        string filepath = System.IO.Path.Combine(path, imgUrl);
                        E0571.Framework.IO.Directory.CreateDirectory(Server.MapPath(path), false);
                        string copyfrom = this.ViewState["PicturePath"].ToString();

                        if (File.Exists(Server.MapPath(copyfrom)))
                        {
                            File.Copy(Server.MapPath(copyfrom), Server.MapPath(filepath), true);
                        }
                    }
                    else
                    {
                        string path = System.IO.Path.Combine(DishUploadFilePath, SiteConfig.LanguageFlag2Language(Convert.ToInt32(li.Value)));
                        string filepath = System.IO.Path.Combine(path, imgUrl);
                        if (File.Exists(Server.MapPath(filepath)))
                        {
                            File.Delete(Server.MapPath(filepath));
                        }
                    }
                    if (i == cblLanguage.Items.Count - 1)
                    {
                        string tempfolder = System.IO.Path.Combine(DishUploadFilePath, AdID.ToString());
                        if (System.IO.Directory.Exists(Server.MapPath(tempfolder)))
                        {
                            System.IO.Directory.Delete(Server.MapPath(tempfolder), true);
                        }
                    }
                }
            }

            // An advert that is already stored (edit) is updated, a new one added.
            if (ad.Load(AdID)
                ? ad.Update(AdID, imgUrl, int.Parse(rblOrderNo.SelectedValue), txtName.Text, Languageflag, UserState.DepartmentID)
                : ad.Add(AdID, imgUrl, int.Parse(rblOrderNo.SelectedValue), txtName.Text, Languageflag, UserState.DepartmentID))
            {
                // Both Update and Add store imgUrl, the name held in ViewState, and SubmitOrder
                // then renames it.
                ControlUI(EnumPageMode.List);
            }
            else
            {
                Alert("广告信息添加失败！");
            }
            // Called whether or not the save succeeded; it reloads the record and renames its
            // picture files.
            SubmitOrder(AdID);
        }
        /// <summary>
        /// Renames the picture to "{order}_T{id}.png", so order 3 gives "3_T…png". The extension is
        /// always .png, whatever was uploaded.
        /// </summary>
        private void SubmitOrder(Guid adid)
        {
            Ad ad = new Ad();
            ad.ConnectString = SiteConfig.ConnectString;
            if (ad.Load(adid))
            {
                string oldFileName;
                oldFileName = string.Format("{0}", ad.FileName);
                string newFileName = string.Format("{0}_T{1}.png", int.Parse(ad.OrderNo.ToString()), Guid2String(ad.AdId));
                // SelectedValue of a checkbox list is the first checked item's value; only that
                // language folder is checked for the old file.
                string filefolder = System.IO.Path.Combine(DishUploadFilePath, SiteConfig.LanguageFlag2Language(Convert.ToInt32(cblLanguage.SelectedValue)));
                string oldpath = System.IO.Path.Combine(filefolder, oldFileName).Replace("\\", "/");
                string newpath = System.IO.Path.Combine(filefolder, newFileName).Replace("\\", "/");
                if (System.IO.File.Exists(Server.MapPath(oldpath)))
                {
                    // Moves the file in each language folder named by the stored flag. Any
                    // existing file at the new name is deleted first so that Move does not fail,
                    // and nothing is done when the old and new names match.
                    foreach (string lang in SiteConfig.LanguageFlag2Languages(ad.LanguageFlag))
                    {
                        oldpath = Server.MapPath(System.IO.Path.Combine(DishUploadFilePath, lang, oldFileName));
                        newpath = Server.MapPath(System.IO.Path.Combine(DishUploadFilePath, lang, newFileName));
                        if (oldpath != newpath && System.IO.File.Exists(oldpath))
                        {
                            System.IO.File.Delete(newpath);
                            System.IO.File.Move(oldpath, newpath);
                        }
                    }
                    this.ViewState["PictureUrl"] = newFileName;
                    // The record is updated a second time so that it stores the new file name with
                    // its existing order, name and languages.
                    if (ad.Update(ad.AdId, newFileName, int.Parse(ad.OrderNo.ToString()), ad.Name, ad.LanguageFlag, UserState.DepartmentID))
                    {
                        ControlUI(EnumPageMode.List);
                    }
                    else
                    {
                        Alert("提交广告信息更新失败！");
                    }
                }
                else
                {
                    // Reached when the old file is missing from the first checked language folder,
                    // for example when no picture was ever uploaded.
                    Alert("未上传图片！");
                }

            }
        }
        #endregion
        #region GridView事件
        /// <summary>
        /// 排序
        /// </summary>
        public string SortExpression
        {
            // An empty string means no sort column; the grid header then shows no arrow.
            get { if (this.ViewState["SortExpression"] != null)return this.ViewState["SortExpression"].ToString(); else return ""; }
            set { this.ViewState["SortExpression"] = value; }
        }
        public string SortDirection
        {
            // Defaults to "asc" when nothing is stored.
            get { if (this.ViewState["SortDirection"] != null)return this.ViewState["SortDirection"].ToString(); else return "asc"; }
            set { this.ViewState["SortDirection"] = value; }
        }
        /// <summary>
        /// Maps the grid's direction name to "asc" or "desc" and reverses the stored direction when
        /// the two already match. For example, stored "asc" and grid "Ascending" give "desc", while
        /// stored "desc" and grid "Ascending" give "asc". The page index is not reset.
        /// </summary>
        public void Sort(string direction, string expression)
        {
            string so = direction == "Ascending" ? "asc" : "desc";
            if (SortDirection == so)
            {
                SortDirection = SortDirection == "asc" ? "desc" : "asc";
            }
            else
            {
                SortDirection = so;
            }
            SortExpression = expression;
            ListData();
        }
        #endregion
        #region AspNetPager换页、换页大小
        public int PageSize
        {
            // Kept on the pager, so the pager's own state carries it across post backs.
            get { return xPager.PageSize; }
            set { xPager.PageSize = value; }
        }
        #endregion
        #region 图片上传路径
        /// <summary>
        /// 上传的路径
        /// </summary>
        public string UploadPictureUrl
        {
            get
            {
                // Joins the base folder and the stored file name with no language segment. It
                // returns an empty string when no name is stored, because ToString on null throws
                // and the catch handles it.
                try
                {
                    return string.Format("{0}{1}", DishUploadFilePath, this.ViewState["PictureUrl"].ToString());
                }
                catch
                {
                    return string.Empty;
                }
            }
            set
            {
                this.ViewState["PictureUrl"] = value;
            }
        }
        public string DishUploadFilePath
        {
            get
            {
                // Cloud servers keep a folder for each department; otherwise all departments share
                // one. Both paths end with a slash, which the string formats and Path.Combine
                // calls elsewhere depend on.
                if (SiteConfig.AppSetting("ServerType") == "Cloud")
                {
                    return string.Format("~/UserFiles/{0}/Ad/", UserState.DepartmentID);
                }
                else
                {
                    return string.Format("~/UserFiles/Ad/");
                }
            }
        }
        public string GetImagePath(string sPath)
        {
            // Builds the page-relative URL of a picture in the current language folder, for
            // example "./UserFiles/Ad/{lang}/{file}".
            return string.Format("{0}{1}/{2}", DishUploadFilePath, SiteConfig.Language2path(LanguageID), sPath).Replace("~/", "./");
        }
        #endregion
        
        #region 事件
        protected void xPictureUrlUpload_UploadCompleted(object sender, UploaderEventArgs[] args)
        {
            try
            {
                bool IsRight = true;
                // When the ref flag comes back false, the handler returns without storing
                // anything.
                IsPngPic(xPictureUrlUpload.File.FileName, ref IsRight);
                if (!IsRight)
                {
                    return;
                }
                string suffixName = Path.GetExtension(xPictureUrlUpload.File.FileName);
                // The name joins DepartID, "T", the advert id and the original extension. The file
                // goes into the temporary folder named after AdID until SaveData copies it into
                // the language folders.
                string fileName = string.Format(@"{0}T{1}{2}", UserState.DepartID, Guid2String(AdID), suffixName);
                string path = Path.Combine(DishUploadFilePath, AdID.ToString());
                string filepath = Path.Combine(path, fileName);

                E0571.Framework.IO.Directory.CreateDirectory(Server.MapPath(path), false);
                xPictureUrlUpload.File.MoveTo(Server.MapPath(filepath));
                // PictureUrl keeps only the file name, which SaveData joins with each language
                // folder. PicturePath keeps the full virtual path of the temporary copy that
                // SaveData copies from.
                this.ViewState["PictureUrl"] = fileName;
                this.ViewState["PicturePath"] = filepath;
                lblPictureUrl.Text = string.Format(@"<img class=""imgPreview"" imageurl=""{0}"" src=""./images/preview.gif"" />", filepath.ToString().Replace("~/", "./"));
            }
            catch (Exception ex)
            {
                Alert(ex);
            }
        }
        protected void ibtnDelete_Click(object sender, ImageClickEventArgs e)
        {
            DeleteDataBatch();
        }

        protected void ibtnAdd_Click(object sender, ImageClickEventArgs e)
        {
            ControlUI(EnumPageMode.Add);
        }

        protected void gvList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            switch (e.CommandName.ToLower())
            {
                // ClearForm runs first because it assigns a new id; the row's id then replaces it
                // before the record is loaded.
                case "edi":
                    ClearForm();
                    AdID = new Guid(e.CommandArgument.ToString());
                    ControlUI(EnumPageMode.Edit);
                    break;
                case "del":
                    this.AdID = new Guid(e.CommandArgument.ToString());
                    DeleteData();
                    // The list is shown again even when DeleteData returned early or its delete
                    // failed.
                    ControlUI(EnumPageMode.List);
                    break;
                default:
                    break;
            }
        }

        protected void gvList_RowCreated(object sender, GridViewRowEventArgs e)
        {
            // Only header rows are changed. The first cell is skipped, and in each other cell the
            // first control is taken as the column's sort link.
            int idx = 0;
            if (e.Row.RowType == DataControlRowType.Header)
            {
                foreach (TableCell tc in e.Row.Cells)
                {
                    if (idx > 0 && tc.HasControls())
                    {
                        LinkButton l = (LinkButton)tc.Controls[0];
                        if (l != null)
                        {
                            using (Image I = new Image())
                            {
                                if (SortDirection == "asc")
                                {
                                    I.ImageUrl = "./images/ArrowUp.gif";
                                }
                                else
                                {
                                    I.ImageUrl = "./images/ArrowDown.gif";
                                }
                                // The arrow, whose direction follows SortDirection, is added only
                                // to the column whose sort argument equals the current
                                // SortExpression.
                                if (SortExpression == l.CommandArgument)
                                {
                                    tc.Controls.Add(new LiteralControl(" "));
                                    tc.Controls.Add(I);
                                }
                            }
                        }
                    }
                    idx++;
                }
            }
        }

        protected void gvList_Sorting(object sender, GridViewSortEventArgs e)
        {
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
            // The new size takes effect at once and the list is rebuilt; the current page index is
            // kept.
            PageSize = int.Parse(ddlPageSize.SelectedValue);
            ControlUI(EnumPageMode.List);
        }
        protected void xPager_PageChanging(object src, PageChangingEventArgs e)
        {
            // The index is set before listing because ListData reads CurrentPageIndex to choose
            // which slice to show.
            xPager.CurrentPageIndex = e.NewPageIndex;
            ControlUI(EnumPageMode.List);
        }
        #endregion



    }
}
