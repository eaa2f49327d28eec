/*
 * Runs a back-office page that lists, adds, edits and deletes menu books and their five images for
 * the signed-in user's department. Page_Load sets up the page once; after that every action goes
 * through ControlUI, which switches between the list panel and the edit panel and reloads their
 * data. ViewState carries the state between postbacks: the current MenuBookID, the rights flags,
 * the five relative image paths and the sort settings. The upload handlers name each file after
 * MenuBookID and store its relative path in ViewState. SaveData then writes those paths and the
 * form fields through Add or Update, chosen by KeyID.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Wuqi.Webdiyer;

namespace melvaTorManagementWeb
{
    public partial class MenuBooks : PageBase
    {
        /// <summary>
        /// The MenuBook GUID for the add or edit in progress, kept in ViewState. Reading it before
        /// ClearForm or a row command has set it throws, because ToString is called on a missing
        /// entry.
        /// </summary>
        private Guid MenuBookID
        {
            get { return new Guid(this.ViewState["MenuBookID"].ToString()); }
            set { this.ViewState["MenuBookID"] = value; }
        }
        /// <summary>
        /// Convert.ToBoolean returns false for a missing entry, so this reads false until
        /// ModuleItemRightControl has stored a value.
        /// </summary>
        public bool IsCanDelete
        {
            get
            {
                return Convert.ToBoolean(this.ViewState["IsCanDelete"]);
            }
        }
        public bool IsCanEdit
        {
            get
            {
                return Convert.ToBoolean(this.ViewState["IsCanEdit"]);
            }
        }


        /// <summary>
        /// Setup runs on the first request only. GetLanguageId must come before ControlUI because
        /// ListData filters the query by LanguageID. Later requests rely on ViewState and the event
        /// handlers.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                PageState.SetPageState(this.Request.Url.ToString());
                this.ModuleItemRightControl();
                this.GetLanguageId();
                this.ControlUI(PageBase.EnumPageMode.List);
                

            }
        }


        /// <summary>
        /// Sets the delete and edit flags and enables the add and save buttons from the admin's
        /// effective privilege code for the current module item. Any exception is shown as an alert
        /// and leaves both flags false.
        /// </summary>
        private void ModuleItemRightControl()
        {
            CmsManageFramework.Privilege priv = null;

            try
            {
                // Both flags are reset first, so the loop below only ever turns rights on. The add
                // and save buttons are only ever enabled here, never disabled.
                ViewState["IsCanDelete"] = false;
                ViewState["IsCanEdit"] = false;

                priv = new CmsManageFramework.Privilege();
                priv.ConnectString = SiteConfig.ConnectString;
                CmsManageFramework.ModuleItem mi = new CmsManageFramework.ModuleItem();
                mi.ConnectString = SiteConfig.ConnectString;
                mi.LoadByAdminForEffactCode(UserState.AdminID, new Guid(PageState.CurrentModuleItemId));

                List<CmsManageFramework.Privilege> ps = priv.ListByModuleItem(new Guid(PageState.CurrentModuleItemId));

                foreach (CmsManageFramework.Privilege item in ps)
                {
                    // Each privilege code is masked with the effective code, and the result must
                    // equal the value exactly. For example, Code 2 with EffectiveCode 6 gives 2
                    // and grants delete, and Code 8 with EffectiveCode 12 gives 8 and grants edit.
                    if ((item.Code & mi.EffectiveCode) == 2)
                    {
                        ViewState["IsCanDelete"] = true;
                    }

                    if ((item.Code & mi.EffectiveCode) == 4)
                    {
                        ibtnAdd.Enabled = true;

                        lbtnSave.Enabled = true;
                    }
                    if ((item.Code & mi.EffectiveCode) == 8)
                    {
                        lbtnSave.Enabled = true;
                        ViewState["IsCanEdit"] = true;
                    }
                }
            }
            catch (Exception ex)
            {
                this.Alert(ex.Message);
            }
        }

        #region 控制信息

        /// <summary>
        /// Resets the form for a new record. KeyID 0 later makes SaveData call Add. A fresh GUID
        /// goes into MenuBookID so that files uploaded before saving are already named after the
        /// future record.
        /// </summary>
        private void ClearForm()
        {
            this.KeyID = 0;
            this.MenuBookID = Guid.NewGuid();
            this.ViewState["PictureUrl"] = "";
            this.ViewState["PictureUrlT"] = "";
            this.ViewState["PictureUrlC"] = "";
            this.ViewState["PictureUrlF"] = "";
            this.ViewState["PictureUrlL"] = "";
            lblPictureUrl.Text = "";
            lblPictureUrlC.Text = "";
            lblPictureUrlF.Text = "";
            lblPictureUrlL.Text = "";
            lblPictureUrlT.Text = "";
            txtName.Text = "";
            // Rebuilds the order choices "1" to "15" and selects "1", matching the list that
            // LoadData builds.
            rblOrderNo.Items.Clear();
            for (int i = 1; i <= 15; i++)
            {
                rblOrderNo.Items.Add(i.ToString());
            }
            rblOrderNo.SelectedIndex = 0;
        }

        /// <summary>
        /// The single switch between modes. List reloads the grid before showing it, Add clears the
        /// form, and Edit loads the record named by MenuBookID, so that ID must be set before Edit
        /// is requested.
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
                    this.SearchBarStatus.Visible = true;
                    break;
                case EnumPageMode.Add:
                    this.ListPanel.Visible = false;
                    this.EditPanel.Visible = true;
                    this.ibtnAdd.Visible = false;
                    this.SearchBarStatus.Visible = false;
                    this.ClearForm();
                    break;
                case EnumPageMode.Edit:
                    this.LoadData();
                    this.ListPanel.Visible = false;
                    this.EditPanel.Visible = true;
                    this.ibtnAdd.Visible = false;
                    this.SearchBarStatus.Visible = false;
                    break;
            }
        }

        #endregion


        #region 遥控OPERATE
        /// <summary>
        /// Does nothing without the delete right. When CheckDelete reports that the department
        /// holds a reference to the book, only the department's link row is removed. Otherwise the
        /// book itself is deleted, and then the image files listed for it are removed from disk.
        /// </summary>
        private void DeleteData()
        {
            if (!IsCanDelete) return;
            if (this.CheckDelete(MenuBookID))
            {
                //不是创始人
                telveDor.DepartmentMenuBook book = new telveDor.DepartmentMenuBook();
                book.ConnectString = SiteConfig.ConnectString;
                if (book.Delete(UserState.DepartmentID, MenuBookID))
                {
                    Alert("删除菜单引用！");
                }
                else
                {
                    Alert("删除菜单引用删除失败！");
                }
            }
            else
            {
                //创始人
                telveDor.MenuBook menu = new telveDor.MenuBook();
                menu.ConnectString = SiteConfig.ConnectString;
                if (menu.Delete(MenuBookID))
                {
                    // Each listed item yields two paths under the dish upload root (cover and
                    // thumbnail) and three under the view-setup root. A file is deleted only if it
                    // exists. A failure alerts and the loop moves on to the next item.
                    List<telveDor.ViewMenuBook> vmenu = menu.MenuBookList(MenuBookID);
                    foreach (telveDor.ViewMenuBook item in vmenu)
                    {
                        string CoverPage = Server.MapPath(string.Format("{0}{1}", DishUploadFilePath, item.CoverPage));
                        string Thumbnail = Server.MapPath(string.Format("{0}{1}", DishUploadFilePath, item.Thumbnail));
                        string CommandPageUrl = Server.MapPath(string.Format("{0}{1}", ViewSetUpFilePath, item.CommandPageUrl));
                        string FirstPageUrl = Server.MapPath(string.Format("{0}{1}", ViewSetUpFilePath, item.FirstPageUrl));
                        string LastPageUrl = Server.MapPath(string.Format("{0}{1}", ViewSetUpFilePath, item.LastPageUrl));
                        try
                        {
                            if (System.IO.File.Exists((CoverPage)))
                                System.IO.File.Delete(CoverPage);
                            if (System.IO.File.Exists((Thumbnail)))
                                System.IO.File.Delete(Thumbnail);
                            if (System.IO.File.Exists(CommandPageUrl))
                                System.IO.File.Delete(CommandPageUrl);
                            if (System.IO.File.Exists(FirstPageUrl))
                                System.IO.File.Delete(FirstPageUrl);
                            if (System.IO.File.Exists(LastPageUrl))
                                System.IO.File.Delete(LastPageUrl);
                        }
                        catch (Exception ex)
                        {
                            Alert(ex.Message);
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
        /// Returns true when the department's CheckRight succeeds for this book and false when it
        /// does not. DeleteData and SaveData both branch on this. An exception shows ErrorPage as
        /// an alert and returns false, which callers treat like the no-reference case.
        /// </summary>
        public bool CheckDelete(Guid menuBookId)
        {
            try
            {
                telveDor.DepartmentMenuBook book = new telveDor.DepartmentMenuBook();
                book.ConnectString = SiteConfig.ConnectString;

                if (book.CheckRight(UserState.DepartmentID, menuBookId))
                {
                    //有引用不是创始人
                    return true;
                }
                else 
                {
                    //无引用，是创始人
                    return false;
                }
            }
            catch (Exception)
            {
                this.Alert(ErrorPage);
                return false;
            }

        }

        /// <summary>
        /// Fetches one page of the department's menu books, filtered by the trimmed keyword and
        /// LanguageID and ordered by the stored sort settings. The total count comes back through
        /// the ref argument.
        /// </summary>
        private void ListData()
        {
            telveDor.MenuBook book = new telveDor.MenuBook();
            book.ConnectString = SiteConfig.ConnectString;
            int? recordCount = 0;
            var list = book.Query(new Guid?(UserState.DepartmentID), this.txtKeywords.Text.Trim(), SortExpression, SortDirection, PageSize, xPager.CurrentPageIndex, ref recordCount, LanguageID);
            if (list != null)
            {
                // The pager total is updated only when a list came back. With a null list it keeps
                // its previous count, and the grid binds null.
                xPager.RecordCount = recordCount.Value;
            }
            this.gvList.DataSource = list;
            this.gvList.DataBind();
        }

        /// <summary>
        /// Returns the number of cook styles for the given book as text, or "0" when the list is
        /// null. Any exception, such as a string that is not a GUID, returns an error message
        /// instead of a number.
        /// </summary>
        public string GetCookStyleNum(string menuBookId)
        {
            try
            {
                telveDor.CookStyle book = new telveDor.CookStyle();
                book.ConnectString = SiteConfig.ConnectString;
                List<telveDor.viewCookStyle> list = book.List(new Guid?(new Guid(menuBookId)), LanguageID);
                if (null != list)
                {
                    return list.ToList().Count.ToString();
                }
                return "0";
            }
            catch (Exception)
            {
                return "程序错误";
            }
        }

        /// <summary>
        /// Works like GetCookStyleNum, but counts products for the given book within the user's
        /// department.
        /// </summary>
        public string GetProductNum(string menuBookId)
        {
            try
            {
                telveDor.CuisinesProduct book = new telveDor.CuisinesProduct();
                book.ConnectString = SiteConfig.ConnectString;
                List<telveDor.viewProductCuisines> list = book.List(UserState.DepartmentID, new Guid(menuBookId), LanguageID);
                if (null != list)
                {
                    return list.ToList().Count.ToString();
                }
                return "0";
            }
            catch (Exception)
            {
                return "程序错误";
            }
        }

        /// <summary>
        /// 根据id查找数据
        /// </summary>
        private void LoadData()
        {
            // Fills the edit panel from the stored book. Each of the five image paths goes into
            // its ViewState slot, and a preview tag is built only when that path is non-empty.
            // Cover and thumbnail resolve under DishUploadFilePath; the other three resolve under
            // ViewSetUpFilePath.
            telveDor.MenuBook book = new telveDor.MenuBook();
            book.ConnectString = SiteConfig.ConnectString;
            telveDor.ViewMenuBook viewbook = new telveDor.ViewMenuBook();

            try
            {
                if (book.Load(MenuBookID, LanguageID, ref viewbook))
                {
                    //CoverPage
                    this.ViewState["PictureUrl"] = viewbook.CoverPage;
                    string path = string.Format("{0}{1}", this.DishUploadFilePath, viewbook.CoverPage);
                    if (!string.IsNullOrEmpty(this.ViewState["PictureUrl"].ToString()))
                    {
                        // The app-relative "~/" prefix becomes "./" so the browser can resolve the
                        // preview URL relative to this page.
                        this.lblPictureUrl.Text = string.Format("<img class=\"imgPreview\" imageurl=\"{0}\" src=\"./images/preview.gif\" />", path.ToString().Replace("~/", "./"));
                    }

                    //Thumbnail
                    this.ViewState["PictureUrlT"] = viewbook.Thumbnail;
                    string pathT = string.Format("{0}{1}", this.DishUploadFilePath, viewbook.Thumbnail);
                    if (!string.IsNullOrEmpty(this.ViewState["PictureUrlT"].ToString()))
                    {
                        this.lblPictureUrlT.Text = string.Format("<img class=\"imgPreview\" imageurl=\"{0}\" src=\"./images/preview.gif\" />", pathT.ToString().Replace("~/", "./"));
                    }

                    //CommandPage
                    this.ViewState["PictureUrlC"] = viewbook.CommandPageUrl;
                    string pathC = string.Format("{0}{1}", this.ViewSetUpFilePath, viewbook.CommandPageUrl);
                    if (!string.IsNullOrEmpty(this.ViewState["PictureUrlC"].ToString()))
                    {
                        this.lblPictureUrlC.Text = string.Format("<img class=\"imgPreview\" imageurl=\"{0}\" src=\"./images/preview.gif\" />", pathC.ToString().Replace("~/", "./"));
                    }

                    //FirstPage
                    this.ViewState["PictureUrlF"] = viewbook.FirstPageUrl;
                    string pathF = string.Format("{0}{1}", this.ViewSetUpFilePath, viewbook.FirstPageUrl);
                    if (!string.IsNullOrEmpty(this.ViewState["PictureUrlF"].ToString()))
                    {
                        this.lblPictureUrlF.Text = string.Format("<img class=\"imgPreview\" imageurl=\"{0}\" src=\"./images/preview.gif\" />", pathF.ToString().Replace("~/", "./"));
                    }

                    //LastPage
                    this.ViewState["PictureUrlL"] = viewbook.LastPageUrl;
                    string pathL = string.Format("{0}{1}", this.ViewSetUpFilePath, viewbook.LastPageUrl);
                    if (!string.IsNullOrEmpty(this.ViewState["PictureUrlL"].ToString()))
                    {
                        this.lblPictureUrlL.Text = string.Format("<img class=\"imgPreview\" imageurl=\"{0}\" src=\"./images/preview.gif\" />", pathL.ToString().Replace("~/", "./"));
                    }

                    this.txtName.Text = viewbook.Name;

                    rblOrderNo.Items.Clear();
                    for (int i = 1; i <= 15; i++)
                    {
                        rblOrderNo.Items.Add(i.ToString());
                    }
                    // OrderNo is 1-based and the list index is 0-based. For example, OrderNo 3
                    // selects index 2, the item "3". A value outside 1 to 15 throws, and the catch
                    // below reports it.
                    rblOrderNo.SelectedIndex = viewbook.OrderNo - 1;
                }
            }
            catch (Exception ex)
            {
                this.Alert("菜单数据加载失败：" + ex.Message);
            }
            // This runs even when Load returns false or throws, so MenuBookID then takes whatever
            // MenuBookId the view object holds.
            MenuBookID = viewbook.MenuBookId;
        }

        /// <summary>
        /// Joins the data keys of the checked grid rows with commas, for example "k1,k2". Returns
        /// an empty string when nothing is checked.
        /// </summary>
        public string GetSelectIds()
        {
            string ids = "";
            for (int i = 0; i < gvList.Rows.Count; i++)
            {
                CheckBox chkSelect = ((CheckBox)gvList.Rows[i].Cells[0].FindControl("chkSelect"));
                if (chkSelect.Checked)
                {
                    string value = gvList.DataKeys[i].Value.ToString();
                    if (ids == "")
                    {
                        ids += value;
                    }
                    else
                    {
                        ids = string.Format("{0},{1}", ids, value);
                    }
                }
            }
            return ids;
        }

        /// <summary>
        /// Missing ViewState paths are saved as empty strings. KeyID 0 (set by ClearForm) inserts a
        /// new record using the MenuBookID that ClearForm generated. Any other KeyID updates the
        /// record, but only when CheckDelete returns false; otherwise it alerts that the user lacks
        /// permission. On success the page returns to the list.
        /// </summary>
        private void SaveData()
        {
            telveDor.MenuBook book = new telveDor.MenuBook();
            book.ConnectString = SiteConfig.ConnectString;


            string CoverPage = this.ViewState["PictureUrl"] == null ? "" : this.ViewState["PictureUrl"].ToString();


            string Thumbnail = this.ViewState["PictureUrlT"] == null ? "" : this.ViewState["PictureUrlT"].ToString();

            string CommandPageUrl = this.ViewState["PictureUrlC"] == null ? "" : this.ViewState["PictureUrlC"].ToString();
            string FirstPageUrl = this.ViewState["PictureUrlF"] == null ? "" : this.ViewState["PictureUrlF"].ToString();
            string LastPageUrl = this.ViewState["PictureUrlL"] == null ? "" : this.ViewState["PictureUrlL"].ToString();
            if (this.KeyID == 0)
            {
                // The order number comes from the selected item, which is always one of "1" to
                // "15".
                if (book.Add(MenuBookID, txtName.Text, CoverPage, Thumbnail, CommandPageUrl, FirstPageUrl, LastPageUrl, UserState.DepartmentID, LanguageID, int.Parse(rblOrderNo.SelectedValue)))
                {
                    ControlUI(EnumPageMode.List);
                }
                else
                {
                    this.Alert("信息保存失败！");
                }
            }
            else
            {
                if (CheckDelete(MenuBookID))
                {
                    Alert("没有权限修改！");
                }
                else
                {
                    if (book.Update(MenuBookID, txtName.Text, CoverPage, Thumbnail, CommandPageUrl, FirstPageUrl, LastPageUrl, LanguageID, int.Parse(rblOrderNo.SelectedValue)))
                    {
                        ControlUI(EnumPageMode.List);
                    }
                    else
                    {
                        this.Alert("信息保存失败！");
                    }
                }
            }
        }

        #endregion


        #region 事件
        /// <summary>
        /// Switches to Add mode, which clears the form and generates a new MenuBookID.
        /// </summary>
        protected void ibtnAdd_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            ControlUI(EnumPageMode.Add);
        }

        protected void lbtnSave_Click(object sender, EventArgs e)
        {
            this.SaveData();
        }
        protected void lbtnCancel_Click(object sender, EventArgs e)
        {
            ControlUI(EnumPageMode.List);
        }

        /// <summary>
        /// For "edi", ClearForm has to run before MenuBookID is set, because ClearForm replaces it
        /// with a new GUID. KeyID 2 makes SaveData take the update branch. For "del", the list is
        /// rebuilt after DeleteData whichever branch ran.
        /// </summary>
        protected void gvList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            switch (e.CommandName.ToLower())
            {
                case "edi":
                    this.ClearForm();
                    this.MenuBookID = new Guid(e.CommandArgument.ToString());
                    this.KeyID = 2;
                    this.ControlUI(PageBase.EnumPageMode.Edit);
                    break;
                case "del":
                    this.MenuBookID = new Guid(e.CommandArgument.ToString());
                    this.DeleteData();
                    this.ControlUI(PageBase.EnumPageMode.List);
                    break;
                case "order":
                    // The book's GUID goes to the order page in the "mid" query string.
                    this.Page.Response.Redirect("./RecommendDishOrder.aspx?mid=" + e.CommandArgument.ToString());
                    break;
            }
        }

        //分页功能Start
        protected void xPager_PageChanging(object src, PageChangingEventArgs e)
        {
            // Moves the pager to the requested page first, so ListData queries that page.
            xPager.CurrentPageIndex = e.NewPageIndex;
            this.ListData();
        }

        protected void ddlPageSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // PageSize writes straight through to the pager, and the list is requeried at the new
            // size.
            PageSize = int.Parse(this.ddlPageSize.SelectedValue.ToString());
            this.ListData();
        }
        //分页功能End

        protected void rbChinese_CheckedChanged(object sender, EventArgs e)
        {
            // Changing language reloads the list in that language and leaves any open edit panel.
            this.LanguageID = "zh-cn";
            ControlUI(EnumPageMode.List);
        }
        protected void rbEnglish_CheckedChanged(object sender, EventArgs e)
        {
            this.LanguageID = "en-us";
            ControlUI(EnumPageMode.List);
        }

        #region 上传文件事件

        /// <summary>
        /// Cover upload. Nothing happens unless IsPngPic clears the file. The file is moved to
        /// DishUploadFilePath/&lt;language dir&gt;/CP&lt;id&gt;&lt;ext&gt;, and the relative path
        /// is stored in ViewState["PictureUrl"] with forward slashes. SaveData writes that path to
        /// the record later.
        /// </summary>
        protected void xPictureUrlUpload_UploadCompleted(object sender, CuteWebUI.UploaderEventArgs[] args)
        {
            try
            {
                //检查上传文件类型
                bool isPng = true;
                IsPngPic(this.xPictureUrlUpload.File.FileName, ref isPng);
                if (!isPng) 
                {
                    return;
                }
               
                string langPath = SiteConfig.Language2path(this.LanguageID);
                //创建上传目录
                string path = Path.Combine(this.DishUploadFilePath, langPath);
                string extension = Path.GetExtension(this.xPictureUrlUpload.File.FileName);

                string newFile = Path.Combine(path, string.Format("CP{0}{1}", Guid2String(MenuBookID), extension));
                E0571.Framework.IO.Directory.CreateDirectory(Server.MapPath(path), false);
                // Removing any existing file first means the move goes to the same name and
                // replaces the earlier upload for this book.
                if (System.IO.File.Exists(Server.MapPath(newFile)))
                {
                    System.IO.File.Delete(Server.MapPath(newFile));
                }
                this.xPictureUrlUpload.File.MoveTo(Server.MapPath(newFile));
                // Only the language dir and the file name are stored. The root is added again
                // whenever the path is displayed or deleted.
                string uploadFile = String.Format("{0}\\{1}", langPath, Path.GetFileName(newFile));

                this.ViewState["PictureUrl"] = uploadFile.Replace("\\", "/");
                string path2 = string.Format("{0}{1}", this.DishUploadFilePath, this.ViewState["PictureUrl"]);
                if (!string.IsNullOrEmpty(this.ViewState["PictureUrl"].ToString()))
                {
                    this.lblPictureUrl.Text = string.Format("<img class=\"imgPreview\" imageurl=\"{0}\" src=\"./images/preview.gif\" />", path2.ToString().Replace("~/", "./"));
                }
            
            }
            catch (Exception ex) 
            {
                Alert(ex);
            }
        }

        /// <summary>
        /// Thumbnail upload. It follows the cover handler but uses the "CPT" prefix and
        /// ViewState["PictureUrlT"].
        /// </summary>
        protected void xPictureUrlUploadT_UploadCompleted(object sender, CuteWebUI.UploaderEventArgs[] args)
        {
            try
            {
                bool isPng = true;
                IsPngPic(this.xPictureUrlUploadT.File.FileName, ref isPng);
                if (!isPng)
                {
                    return;
                }

                string langPath = SiteConfig.Language2path(this.LanguageID);
                //创建上传目录
                string path = Path.Combine(this.DishUploadFilePath, langPath);
                string extension = Path.GetExtension(this.xPictureUrlUploadT.File.FileName);

                string newFile = Path.Combine(path, string.Format("CPT{0}{1}", Guid2String(MenuBookID), extension));
                E0571.Framework.IO.Directory.CreateDirectory(Server.MapPath(path), false);
                if (System.IO.File.Exists(Server.MapPath(newFile)))
                {
                    System.IO.File.Delete(Server.MapPath(newFile));
                }
                this.xPictureUrlUploadT.File.MoveTo(Server.MapPath(newFile));
                string uploadFile = String.Format("{0}\\{1}", langPath, Path.GetFileName(newFile));

                this.ViewState["PictureUrlT"] = uploadFile.Replace("\\", "/");
                string path2 = string.Format("{0}{1}", this.DishUploadFilePath, this.ViewState["PictureUrlT"]);
                if (!string.IsNullOrEmpty(this.ViewState["PictureUrlT"].ToString()))
                {
                    this.lblPictureUrlT.Text = string.Format("<img class=\"imgPreview\" imageurl=\"{0}\" src=\"./images/preview.gif\" />", path2.ToString().Replace("~/", "./"));
                }

            }
            catch (Exception ex)
            {
                Alert(ex);
            }
        }

        /// <summary>
        /// Commend-page upload. The file goes under ViewSetUpFilePath, not the dish root, with the
        /// "CommendPage" prefix, and its path is stored in ViewState["PictureUrlC"].
        /// </summary>
        protected void xPictureUrlUploadC_UploadCompleted(object sender, CuteWebUI.UploaderEventArgs[] args)
        {
            try
            {
                bool isPng = true;
                IsPngPic(this.xPictureUrlUploadC.File.FileName, ref isPng);
                if (!isPng)
                {
                    return;
                }

                string langPath = SiteConfig.Language2path(this.LanguageID);
                //创建上传目录
                string path = Path.Combine(this.ViewSetUpFilePath, langPath);
                string extension = Path.GetExtension(this.xPictureUrlUploadC.File.FileName);

                string newFile = Path.Combine(path, string.Format("CommendPage{0}{1}", Guid2String(MenuBookID), extension));
                E0571.Framework.IO.Directory.CreateDirectory(Server.MapPath(path), false);
                if (System.IO.File.Exists(Server.MapPath(newFile)))
                {
                    System.IO.File.Delete(Server.MapPath(newFile));
                }
                this.xPictureUrlUploadC.File.MoveTo(Server.MapPath(newFile));
                string uploadFile = String.Format("{0}\\{1}", langPath, Path.GetFileName(newFile));

                this.ViewState["PictureUrlC"] = uploadFile.Replace("\\", "/");
                string path2 = string.Format("{0}{1}", this.ViewSetUpFilePath, this.ViewState["PictureUrlC"]);
                if (!string.IsNullOrEmpty(this.ViewState["PictureUrlC"].ToString()))
                {
                    this.lblPictureUrlC.Text = string.Format("<img class=\"imgPreview\" imageurl=\"{0}\" src=\"./images/preview.gif\" />", path2.ToString().Replace("~/", "./"));
                }

            }
            catch (Exception ex)
            {
                Alert(ex);
            }

        }

        /// <summary>
        /// Last-page upload. The file goes under ViewSetUpFilePath with the "LastPage" prefix, and
        /// its path is stored in ViewState["PictureUrlL"].
        /// </summary>
        protected void xPictureUrlUploadL_UploadCompleted(object sender, CuteWebUI.UploaderEventArgs[] args)
        {
            try
            {
                bool isPng = true;
                IsPngPic(this.xPictureUrlUploadL.File.FileName, ref isPng);
                if (!isPng)
                {
                    return;
                }

                string langPath = SiteConfig.Language2path(this.LanguageID);
                //创建上传目录
                string path = Path.Combine(this.ViewSetUpFilePath, langPath);
                string extension = Path.GetExtension(this.xPictureUrlUploadL.File.FileName);

                string newFile = Path.Combine(path, string.Format("LastPage{0}{1}", Guid2String(MenuBookID), extension));
                E0571.Framework.IO.Directory.CreateDirectory(Server.MapPath(path), false);
                if (System.IO.File.Exists(Server.MapPath(newFile)))
                {
                    System.IO.File.Delete(Server.MapPath(newFile));
                }
                this.xPictureUrlUploadL.File.MoveTo(Server.MapPath(newFile));
                string uploadFile = String.Format("{0}\\{1}", langPath, Path.GetFileName(newFile));

                this.ViewState["PictureUrlL"] = uploadFile.Replace("\\", "/");
                string path2 = string.Format("{0}{1}", this.ViewSetUpFilePath, this.ViewState["PictureUrlL"]);
                if (!string.IsNullOrEmpty(this.ViewState["PictureUrlL"].ToString()))
                {
                    this.lblPictureUrlL.Text = string.Format("<img class=\"imgPreview\" imageurl=\"{0}\" src=\"./images/preview.gif\" />", path2.ToString().Replace("~/", "./"));
                }

            }
            catch (Exception ex)
            {
                Alert(ex);
            }
        }

        /// <summary>
        /// First-page upload. The file goes under ViewSetUpFilePath with the "FirstPage" prefix,
        /// and its path is stored in ViewState["PictureUrlF"].
        /// </summary>
        protected void xPictureUrlUploadF_UploadCompleted(object sender, CuteWebUI.UploaderEventArgs[] args)
        {
            try
            {
                bool isPng = true;
                IsPngPic(this.xPictureUrlUploadF.File.FileName, ref isPng);
                if (!isPng)
                {
                    return;
                }

                string langPath = SiteConfig.Language2path(this.LanguageID);
                //创建上传目录
                string path = Path.Combine(this.ViewSetUpFilePath, langPath);
                string extension = Path.GetExtension(this.xPictureUrlUploadF.File.FileName);

                string newFile = Path.Combine(path, string.Format("FirstPage{0}{1}", Guid2String(MenuBookID), extension));
                E0571.Framework.IO.Directory.CreateDirectory(Server.MapPath(path), false);
                if (System.IO.File.Exists(Server.MapPath(newFile)))
                {
                    System.IO.File.Delete(Server.MapPath(newFile));
                }
                this.xPictureUrlUploadF.File.MoveTo(Server.MapPath(newFile));
                string uploadFile = String.Format("{0}\\{1}", langPath, Path.GetFileName(newFile));

                this.ViewState["PictureUrlF"] = uploadFile.Replace("\\", "/");
                string path2 = string.Format("{0}{1}", this.ViewSetUpFilePath, this.ViewState["PictureUrlF"]);
                if (!string.IsNullOrEmpty(this.ViewState["PictureUrlF"].ToString()))
                {
                    this.lblPictureUrlF.Text = string.Format("<img class=\"imgPreview\" imageurl=\"{0}\" src=\"./images/preview.gif\" />", path2.ToString().Replace("~/", "./"));
                }

            }
            catch (Exception ex)
            {
                Alert(ex);
            }
        }

        #endregion

        protected void ibtnSearch_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // A new search starts again from page 1, so the result does not land on a page beyond
            // the new total.
            xPager.CurrentPageIndex = 1;
            this.ListData();
        }

        protected void gvList_Sorting(object sender, GridViewSortEventArgs e)
        {
            // The grid's direction and column go to Sort, which decides the stored direction and
            // requeries the list.
            this.Sort(e.SortDirection.ToString(), e.SortExpression.ToString());
        }

        /// <summary>
        /// On the header row, an arrow image is added after the sort link of the column whose
        /// CommandArgument matches SortExpression. It points up for "asc" and down otherwise.
        /// Column 0 is skipped.
        /// </summary>
        protected void gvList_RowCreated(object sender, GridViewRowEventArgs e)
        {
            int iCol = 0;
            // 判断行类型为标题行
            if (e.Row.RowType == DataControlRowType.Header)
            {
                foreach (TableCell oTC in e.Row.Cells)
                {
                    if (iCol > 0)
                    {
                        // 如果存在超链接就添加图象
                        if (oTC.HasControls())
                        {
                            LinkButton oLB = (LinkButton)oTC.Controls[0];
                            if (oLB != null)
                            {
                                using (System.Web.UI.WebControls.Image sortImage = new System.Web.UI.WebControls.Image())
                                {
                                    if (SortDirection == "asc")
                                        sortImage.ImageUrl = "./images/ArrowUp.gif";
                                    else
                                        sortImage.ImageUrl = "./images/ArrowDown.gif";
                                    if (this.SortExpression == oLB.CommandArgument)
                                    {
                                        // 添加空格和图象
                                        oTC.Controls.Add(new LiteralControl(" "));
                                        oTC.Controls.Add(sortImage);
                                    }
                                }
                            }
                        }
                    }
                    iCol = iCol + 1;
                }
            }
        }

        #endregion

        #region 下载图片参数设定

        /// <summary>
        /// The cover image's full app-relative path, made of the dish upload root and the stored
        /// relative path. A missing entry returns an empty string instead of throwing.
        /// </summary>
        public string UploadPictureUrl
        {
            get
            {
                try
                {
                    return string.Format("{0}{1}", this.DishUploadFilePath, this.ViewState["PictureUrl"].ToString());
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
        public string PictureUrlName
        {
            get
            {
                // Inserts "s" before the file name part. For example, "a/b.png" gives
                // "<root>a/sb.png". With no '/', IndexOf returns -1, so the "s" goes in front of
                // the whole path. An unset ViewState entry throws here.
                return string.Format("{0}{1}s{2}", this.DishUploadFilePath, this.ViewState["PictureUrl"].ToString().Substring(0, this.ViewState["PictureUrl"].ToString().IndexOf('/') + 1), this.ViewState["PictureUrl"].ToString().Substring(this.ViewState["PictureUrl"].ToString().IndexOf('/') + 1));
            }
            set
            {
                this.ViewState["PictureUrl"] = value;
            }
        }
        /// <summary>
        /// 最大图片宽
        /// </summary>
        public short ThumbPictureWidth
        {
            // Defaults to 1024 when the query string has no value. Otherwise the value is parsed
            // and must be an integer within the short range.
            get
            {
                if (this.Request.QueryString["thumbwidth"] == null)
                    return 1024;
                else
                    return short.Parse(this.Request.QueryString["thumbwidth"].ToString());
            }
        }

        /// <summary>
        /// 最大图片高
        /// </summary>
        public short ThumbPictureHeight
        {
            // Defaults to 768 when the query string has no value, and parses it the same way as
            // the width.
            get
            {
                if (this.Request.QueryString["thumbheight"] == null)
                    return 768;
                else
                    return short.Parse(this.Request.QueryString["thumbheight"].ToString());
            }
        }

        /// <summary>
        /// 上传路径的根目录Public，供外界HTML访问上传的图片文件。从Web页面角度看到的路径。
        /// </summary>
        /// <remarks>
        /// 已知的问题是：当系统作为虚拟目录安装在IIS下的时候，返回值的前段将包含虚拟目录的名字，需要注意。
        /// </remarks>
        public string DishUploadFilePath
        {
            get
            {
                // When the ServerType setting is "Cloud", the root includes the department ID, so
                // each department gets its own folder. Otherwise all departments share one root.
                if (SiteConfig.AppSetting("ServerType") == "Cloud")
                {
                    return string.Format("~/UserFiles/{0}/MenuBook/", UserState.DepartmentID);
                }
                else
                {
                    return string.Format("~/UserFiles/MenuBook/");
                }
            }
        }

        public string ViewSetUpFilePath
        {
            get
            {
                // Same choice as DishUploadFilePath, for the view-setup images: the commend, first
                // and last pages.
                if (SiteConfig.AppSetting("ServerType") == "Cloud")
                {
                    return string.Format("~/UserFiles/{0}/ViewSetup/", UserState.DepartmentID);
                }
                else
                {
                    return string.Format("~/UserFiles/ViewSetup/");
                }
            }
        }

        /// <summary>
        /// Turns a stored relative path into a page-relative URL under the dish root by replacing
        /// "~/" with "./".
        /// </summary>
        public string GetImagePath(string sPath)
        {
            return string.Format("{0}{1}", this.DishUploadFilePath, sPath).Replace("~/", "./");
        }

        /// <summary>
        /// Like GetImagePath, but for paths under the view-setup root.
        /// </summary>
        public string GetImagePath2(string sPath)
        {
            return string.Format("{0}{1}", this.ViewSetUpFilePath, sPath).Replace("~/", "./");
        }

        #endregion

        #region 页面功能

        public string SortExpression
        {
            get
            {
                // Falls back to an empty string when no sort has been chosen, and ListData passes
                // it on as is.
                if (this.ViewState["SortExpression"] != null)
                {
                    return this.ViewState["SortExpression"].ToString();
                }
                return "";
            }
            set
            {
                this.ViewState["SortExpression"] = value;
            }
        }
        public string SortDirection
        {
            get
            {
                // Falls back to "asc" until Sort stores a value. The header arrow in
                // gvList_RowCreated reads this value.
                if (this.ViewState["SortDirection"] != null)
                {
                    return this.ViewState["SortDirection"].ToString();
                }
                return "asc";
            }
            set
            {
                this.ViewState["SortDirection"] = value;
            }
        }
        /// <summary>
        /// Maps "Ascending" to "asc" and anything else to "desc". When the result matches the
        /// stored direction, the direction flips instead. For example, stored "asc" with incoming
        /// Ascending becomes "desc", and stored "asc" with incoming Descending also becomes "desc".
        /// The column is then recorded and the list requeried.
        /// </summary>
        public void Sort(string direction, string expression)
        {
            string crrDirection = direction == "Ascending" ? "asc" : "desc";
            if (this.SortDirection == crrDirection)
            {
                this.SortDirection = this.SortDirection == "asc" ? "desc" : "asc";
            }
            else
            {
                this.SortDirection = crrDirection;
            }

            this.SortExpression = expression;

            ListData();
        }

        /// <summary>
        /// Passes straight through to the pager. ListData reads it as the page size and the
        /// page-size dropdown writes it.
        /// </summary>
        public int PageSize
        {
            get { return xPager.PageSize; }
            set { xPager.PageSize = value; }
        }

        #endregion
    }
}
