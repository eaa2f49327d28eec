/*
 * Code-behind for the page that edits one dish's pictures, price-label settings and per-language
 * audio and video files; the dish is chosen by the "id" query-string value. On the first request
 * Page_Load resets the form, then LoadData reads the dish, product and picture records, and the
 * audio and video checks show delete buttons for files already on disk. There are four picture
 * slots: main, detail, Chinese name and English name. Each keeps a relative photo path and a
 * record Guid in ViewState, so uploads on later postbacks replace the files on disk and update
 * only that state. Save then writes the product settings and upserts the four picture records,
 * keyed by those Guids.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using telveDor;
using Telerik.Web.UI;

using E0571.Framework.Security.Permission;

namespace melvaTorManagementWeb
{
    public partial class DishPicture : PageBase
    {
        #region 属性

        /// <summary>
        /// Parses the "id" query-string value on every access, so a malformed value throws
        /// FormatException from the Guid constructor; with no value the single-argument
        /// Response.Redirect ends the response, so the Guid.Empty return is normally not reached.
        /// </summary>
        private Guid ProductID
        {
            get
            {
                if (!string.IsNullOrEmpty(Request.QueryString["id"]))
                {
                    return new Guid(Request.QueryString["id"].ToString());
                }
                else
                {
                    Response.Redirect("Dish.aspx");

                    return Guid.Empty;
                }
            }
        }
        /// <summary>
        /// Record key of the main-picture row; ClearForm seeds it with a new Guid and LoadData
        /// replaces it with the stored row's key, so Save can tell an insert from an update.
        /// </summary>
        private Guid DishPictureID
        {
            get
            {
                // A missing entry reads as Guid.Empty, so a slot read before ClearForm has run has
                // an empty key.
                if (ViewState["DishPictureID"] == null)
                {
                    return Guid.Empty;
                }
                else
                {
                    return new Guid(ViewState["DishPictureID"].ToString());
                }
            }
            set
            {
                ViewState["DishPictureID"] = value;
            }
        }
        /// <summary>
        /// Record key of the detail-picture row, kept the same way as DishPictureID.
        /// </summary>
        private Guid DishPictureDetailID
        {
            get
            {
                if (ViewState["DishPictureDetailID"] == null)
                {
                    return Guid.Empty;
                }
                else
                {
                    return new Guid(ViewState["DishPictureDetailID"].ToString());
                }
            }
            set
            {
                ViewState["DishPictureDetailID"] = value;
            }
        }
        /// <summary>
        /// Record key of the Chinese name-picture row, kept the same way as DishPictureID.
        /// </summary>
        private Guid DishPictureNameCnID
        {
            get
            {
                if (ViewState["DishPictureNameCnID"] == null)
                {
                    return Guid.Empty;
                }
                else
                {
                    return new Guid(ViewState["DishPictureNameCnID"].ToString());
                }
            }
            set
            {
                ViewState["DishPictureNameCnID"] = value;
            }
        }
        /// <summary>
        /// Record key of the English name-picture row, kept the same way as DishPictureID.
        /// </summary>
        private Guid DishPictureNameEnID
        {
            get
            {
                if (ViewState["DishPictureNameEnID"] == null)
                {
                    return Guid.Empty;
                }
                else
                {
                    return new Guid(ViewState["DishPictureNameEnID"].ToString());
                }
            }
            set
            {
                ViewState["DishPictureNameEnID"] = value;
            }
        }

        #endregion

        #region 页面事件

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // The detail panel is hidden only when the "DisplayVersion" setting is exactly
                // "new"; any other value, including a missing one, shows it.
                if (SiteConfig.AppSetting("DisplayVersion") == "new")
                {
                    //隐藏详细图片
                    detailPanel.Visible = false;
                }
                else
                {
                    //显示详细图片
                    detailPanel.Visible = true;
                }

                // GetLanguageId runs before the loads because LoadData, CheckAudio and CheckVideo
                // all read LanguageID.
                GetLanguageId();
                // ClearForm must come before LoadData: it gives every slot a fresh Guid, and
                // LoadData then overwrites only the slots that already have a stored row, so the
                // other slots keep a new key that Save will insert under.
                ClearForm();

                LoadData();

                CheckAudio();
                CheckVideo();
            }
        }
        #endregion

        #region 数据绑定

        /// <summary>
        /// Linear search returning the first picture whose specification number equals no and whose
        /// PhotoUrl contains condition, or null when none match. An empty condition matches any
        /// URL, while "cn/" and "en/" pick the name picture from the language subfolder the upload
        /// handlers write to.
        /// </summary>
        private ProductPicture GetProductPicture(System.Collections.Generic.List<ProductPicture> productPictures, int no, string condition)
        {
            ProductPicture pp = null;
            foreach (ProductPicture p in productPictures)
            {
                if (p.PictureSpecification.No == no && p.PhotoUrl.Contains(condition))
                {
                    pp = p;
                    break;
                }
            }
            return pp;
        }

        /// <summary>
        /// Rebuilds the preview from the ViewState paths: the main picture as the background image,
        /// and the name picture for the current language placed above or below it according to the
        /// price-position list.
        /// </summary>
        private void ViewDish()
        {
            try
            {
                string path = (ViewState["DishPicture"] != null) ? GetImagePath(ViewState["DishPicture"].ToString()) : "";
                string ename = "";

                // Only "zh-cn" selects the Chinese name picture; every other language uses the
                // English one.
                if (LanguageID == "zh-cn")
                {
                    ename = (ViewState["DishPictureNameCn"] != null) ? GetImagePath(ViewState["DishPictureNameCn"].ToString()) : "";
                }
                else
                {
                    ename = (ViewState["DishPictureNameEn"] != null) ? GetImagePath(ViewState["DishPictureNameEn"].ToString()) : "";
                }

                if (path != "")
                {
                    ImgDish.ImageUrl = path;
                    divPreviewDish.Visible = true;
                }
                else
                {
                    divPreviewDish.Visible = false;
                }

                // With no name picture both overlay divs keep their current visibility; otherwise
                // both are hidden first so only the chosen position shows. Index 0 means the top
                // position and any other index means bottom.
                if (ename != "")
                {
                    divDishTop.Visible = false;
                    divDishBottom.Visible = false;

                    if (rblPriceDisplayPosition.SelectedIndex == 0)
                    {
                        ImgDishTop.ImageUrl = ename;
                        divDishTop.Visible = true;
                    }
                    else
                    {
                        ImgDishBottom.ImageUrl = ename;
                        divDishBottom.Visible = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while building the preview is reported in a client alert rather than
                // thrown, so the page still renders.
                this.Alert("预览菜肴失败 " + ex.Message);
            }
        }

        /// <summary>
        /// Fills the form from storage: the dish name in the current language, the product's price
        /// position and colour, and each picture slot found in the product's picture list.
        /// </summary>
        private void LoadData()
        {
            ProductPicture productPicture = new ProductPicture() { ConnectString = SiteConfig.ConnectString };
            Product product = new Product() { ConnectString = SiteConfig.ConnectString };

            Dish dish = new Dish() { ConnectString = SiteConfig.ConnectString };

            if (dish.Load(ProductID, LanguageID))
            {
                this.lblProductName.Text = dish.Name;
            }

            if (product.Load(ProductID))
            {
                this.rblPriceDisplayPosition.SelectedValue = product.PriceDisplayPosition.ToString();
                // The colour is stored without a leading "#" and the picker expects one; a stored
                // "FF0000" is shown as "#FF0000", and Save strips the "#" again.
                this.cpPriceDisplayColor.Color = "#" + product.PriceDisplayColor;
            }

            // When the list is null nothing is filled and ViewDish is not called, so the preview
            // keeps its markup defaults.
            var productPictures = productPicture.List(ProductID);
            if (productPictures != null)
            {
                ProductPicture p = this.GetProductPicture(productPictures, Convert.ToInt32(PicMode.菜图片), "");
                ProductPicture pd = this.GetProductPicture(productPictures, Convert.ToInt32(PicMode.D_菜详细图片), "");
                // Both name pictures share one specification number, so the language folder in the
                // URL is the only thing that tells the Chinese and English rows apart.
                ProductPicture pncn = this.GetProductPicture(productPictures, Convert.ToInt32(PicMode.N_菜说明图片), "cn/");
                ProductPicture pnen = this.GetProductPicture(productPictures, Convert.ToInt32(PicMode.N_菜说明图片), "en/");

                if (p != null)
                {

                    // The label gets a placeholder image whose imageurl attribute carries the real
                    // file URL; with the local path, "abc.png" becomes "./UserFiles/Dish/abc.png"
                    // once "~/" is rewritten to "./".
                    this.lblDishPicture.Text = string.Format("<img class=\"imgPreview\" imageurl=\"{0}\" src=\"./images/preview.gif\" />", (DishUploadFilePath + p.PhotoUrl).Replace("~/", "./"));
                    // The bare stored URL goes into ViewState so later uploads, deletes and Save
                    // work from it; the slot's Guid is switched to the existing row's key.
                    ViewState["DishPicture"] = p.PhotoUrl;
                    DishPictureID = p.ProductPictureId;
                }

                if (pd != null)
                {

                    this.lblDishPictureDetail.Text = string.Format("<img class=\"imgPreview\" imageurl=\"{0}\" src=\"./images/preview.gif\" />", (DishUploadFilePath + pd.PhotoUrl).Replace("~/", "./"));
                    ViewState["DishPictureDetail"] = pd.PhotoUrl;
                    DishPictureDetailID = pd.ProductPictureId;
                }

                if (pncn != null)
                {
                    this.lblDishPictureNameCn.Text = string.Format("<img class=\"imgPreview\" imageurl=\"{0}\" src=\"./images/preview.gif\" />", (DishUploadFilePath + pncn.PhotoUrl).Replace("~/", "./"));
                    ViewState["DishPictureNameCn"] = pncn.PhotoUrl;
                    DishPictureNameCnID = pncn.ProductPictureId;
                }

                if (pnen != null)
                {

                    this.lblDishPictureNameEn.Text = string.Format("<img class=\"imgPreview\" imageurl=\"{0}\" src=\"./images/preview.gif\" />", (DishUploadFilePath + pnen.PhotoUrl).Replace("~/", "./"));
                    ViewState["DishPictureNameEn"] = pnen.PhotoUrl;
                    DishPictureNameEnID = pnen.ProductPictureId;
                }

                ViewDish();
            }
        }
        #endregion

        #region 操作
        /// <summary>
        /// Writes the product's price settings and then upserts each picture slot; a slot without a
        /// file is still written, with an empty path.
        /// </summary>
        private void Save()
        {
            try
            {
                ProductPicture productPicture = new ProductPicture() { ConnectString = SiteConfig.ConnectString };
                PictureSpecification ps = new PictureSpecification() { ConnectString = SiteConfig.ConnectString };

                // A null ViewState entry becomes an empty string, so a slot with no upload is
                // saved with an empty path.
                string dishPicture = (ViewState["DishPicture"] != null) ? ViewState["DishPicture"].ToString() : "";
                string dishPictureDetail = (ViewState["DishPictureDetail"] != null) ? ViewState["DishPictureDetail"].ToString() : "";
                string dishPictureNameCn = (ViewState["DishPictureNameCn"] != null) ? ViewState["DishPictureNameCn"].ToString() : "";
                string dishPictureNameEn = (ViewState["DishPictureNameEn"] != null) ? ViewState["DishPictureNameEn"].ToString() : "";

                // Specification keys are looked up by number, the same numbers LoadData uses to
                // match pictures; both name slots use the same specification.
                Guid dishPictureSpecID = ps.GetSpecGuidByNo(Convert.ToInt32(PicMode.菜图片));
                Guid dishPictureDetailSpecID = ps.GetSpecGuidByNo(Convert.ToInt32(PicMode.D_菜详细图片));
                Guid dishPictureNameSpecID = ps.GetSpecGuidByNo(Convert.ToInt32(PicMode.N_菜说明图片));

                Product product = new Product() { ConnectString = SiteConfig.ConnectString };
                // The selected value must parse as a byte; the "#" is stripped to keep the stored
                // colour format that LoadData expects.
                product.SaveModify(ProductID, byte.Parse(this.rblPriceDisplayPosition.SelectedValue), this.cpPriceDisplayColor.Color.Replace("#", ""));

                // Load returning true means a row with this Guid exists and is updated; otherwise
                // a row is added under the same Guid, which is why ClearForm seeds the slots with
                // fresh keys.
                if (productPicture.Load(DishPictureID))
                {
                    productPicture.Update(DishPictureID, dishPictureSpecID, dishPicture, 1, 0, "", 3, ProductID);
                }
                else
                {
                    productPicture.Add(DishPictureID, dishPictureSpecID, dishPicture, 1, 0, "", 3, ProductID, UserState.DepartmentID);
                }

                if (productPicture.Load(DishPictureDetailID))
                {
                    productPicture.Update(DishPictureDetailID, dishPictureDetailSpecID, dishPictureDetail, 1, 0, "", 3, ProductID);
                }
                else
                {
                    productPicture.Add(DishPictureDetailID, dishPictureDetailSpecID, dishPictureDetail, 1, 0, "", 3, ProductID, UserState.DepartmentID);
                }

                // The name-picture rows differ from the others in the numeric argument passed
                // before ProductID: 1 for the Chinese row, 2 for the English row, and 3 for the
                // main and detail rows.
                if (productPicture.Load(DishPictureNameCnID))
                {
                    productPicture.Update(DishPictureNameCnID, dishPictureNameSpecID, dishPictureNameCn, 1, 0, "", 1, ProductID);
                }
                else
                {
                    productPicture.Add(DishPictureNameCnID, dishPictureNameSpecID, dishPictureNameCn, 1, 0, "", 1, ProductID, UserState.DepartmentID);
                }

                if (productPicture.Load(DishPictureNameEnID))
                {
                    productPicture.Update(DishPictureNameEnID, dishPictureNameSpecID, dishPictureNameEn, 1, 0, "", 2, ProductID);
                }
                else
                {
                    productPicture.Add(DishPictureNameEnID, dishPictureNameSpecID, dishPictureNameEn, 1, 0, "", 2, ProductID, UserState.DepartmentID);
                }
            }
            catch (Exception ex)
            {
                // A failure leaves the user on the page with the message; because of the return,
                // the redirect runs only after every write has succeeded. Rows written before the
                // failure are not rolled back here.
                this.Alert("添加菜肴图片失败：" + ex.Message);
                return;
            }

            Response.Redirect("Dish.aspx");
        }

        /// <summary>
        /// Resets all four slots: paths cleared, fresh Guids assigned as insert keys, and preview
        /// labels emptied.
        /// </summary>
        private void ClearForm()
        {
            ViewState["DishPicture"] = null;
            ViewState["DishPictureDetail"] = null;
            ViewState["DishPictureNameCn"] = null;
            ViewState["DishPictureNameEn"] = null;

            DishPictureID = Guid.NewGuid();
            DishPictureDetailID = Guid.NewGuid();
            DishPictureNameCnID = Guid.NewGuid();
            DishPictureNameEnID = Guid.NewGuid();

            this.lblProductName.Text = "";

            this.lblDishPicture.Text = "";
            this.lblDishPictureDetail.Text = "";
            this.lblDishPictureNameCn.Text = "";
            this.lblDishPictureNameEn.Text = "";
        }

        #endregion

        #region 图片上传
        /// <summary>
        /// Stores an uploaded main picture as the product's Guid string plus the lower-cased
        /// extension, replacing any earlier file of that name, then refreshes the preview.
        /// </summary>
        protected void xDishPictureUpload_UploadCompleted(object sender, CuteWebUI.UploaderEventArgs[] args)
        {
            bool isSuccess = true;//判断是否是png格式

            // IsPngPic clears isSuccess when it rejects the file name, and the handler then stops
            // without touching the disk or ViewState.
            IsPngPic(xDishPictureUpload.File.FileName, ref isSuccess);
            if (!isSuccess)
            {
                return;
            }
            try
            {
                string ext = System.IO.Path.GetExtension(xDishPictureUpload.File.FileName).ToLower();
                // DishUploadFilePath ends with "/", so Combine simply appends the file name, for
                // example "~/UserFiles/Dish/" plus "<id>.png".
                string fileName = System.IO.Path.Combine(this.DishUploadFilePath, string.Format("{0}{1}", Guid2String(ProductID), ext));
                // 生成缩略图
                string filepathnew = System.IO.Path.Combine(this.DishUploadFilePath, string.Format("T_{0}{1}", Guid2String(ProductID), ext));
                // The folder is created before the existence check and move so the first upload
                // for a department does not fail on a missing directory.
                E0571.Framework.IO.Directory.CreateDirectory(Server.MapPath(this.DishUploadFilePath), false);
                if (System.IO.File.Exists(Server.MapPath(fileName)))
                {
                    System.IO.File.Delete(Server.MapPath(fileName));
                }

                xDishPictureUpload.File.MoveTo(Server.MapPath(fileName));

                // Only in the "new" display version is a 425 by 406 thumbnail written next to the
                // picture under the same name prefixed with "T_"; the result text it returns is
                // not used.
                if (SiteConfig.AppSetting("DisplayVersion") == "new")
                {
                    string result = "";
                    MakeThumbnail(Server.MapPath(fileName), Server.MapPath(filepathnew), 425, 406, "HW", out result);
                }

                string filepath = System.IO.Path.GetFileName(fileName);
                // Only the bare file name is kept, because GetImagePath and LoadData add
                // DishUploadFilePath themselves.
                ViewState["DishPicture"] = filepath.Replace("\\", "/");

                string Path = string.Format("{0}{1}", this.DishUploadFilePath, ViewState["DishPicture"]);

                this.lblDishPicture.Text = string.Format("<img class=\"imgPreview\" imageurl=\"{0}\" src=\"./images/preview.gif\" />", Path.Replace("~/", "./"));

                ViewDish();
            }
            catch (Exception ex)
            {
                this.Alert(ex);
            }
        }

        /// <summary>
        /// Stores an uploaded detail picture as "D" plus the product's Guid string and extension in
        /// the dish folder; the preview is not refreshed because ViewDish does not show the detail
        /// picture.
        /// </summary>
        protected void xDishPictureDetailUpload_UploadCompleted(object sender, CuteWebUI.UploaderEventArgs[] args)
        {
            bool isSuccess = true;//判断是否是png格式

            IsPngPic(xDishPictureDetailUpload.File.FileName, ref isSuccess);
            if (!isSuccess)
            {
                return;
            }
            try
            {
                string ext = System.IO.Path.GetExtension(xDishPictureDetailUpload.File.FileName).ToLower();
                string fileName = System.IO.Path.Combine(this.DishUploadFilePath, string.Format("D{0}{1}", Guid2String(ProductID), ext));

                E0571.Framework.IO.Directory.CreateDirectory(Server.MapPath(this.DishUploadFilePath), false);
                if (System.IO.File.Exists(Server.MapPath(fileName)))
                {
                    System.IO.File.Delete(Server.MapPath(fileName));
                }

                xDishPictureDetailUpload.File.MoveTo(Server.MapPath(fileName));

                string filepath = System.IO.Path.GetFileName(fileName);

                ViewState["DishPictureDetail"] = filepath.Replace("\\", "/");

                string path = string.Format("{0}{1}", this.DishUploadFilePath, ViewState["DishPictureDetail"]);

                this.lblDishPictureDetail.Text = string.Format("<img class=\"imgPreview\" imageurl=\"{0}\" src=\"./images/preview.gif\" />", path.Replace("~/", "./"));
            }
            catch (Exception ex)
            {
                this.Alert(ex);
            }
        }

        /// <summary>
        /// Stores an uploaded Chinese name picture in the "cn" subfolder as "N" plus the product's
        /// Guid string and extension, then refreshes the preview.
        /// </summary>
        protected void xDishPictureNameCnUpload_UploadCompleted(object sender, CuteWebUI.UploaderEventArgs[] args)
        {
            bool isSuccess = true;//判断是否是png格式

            IsPngPic(xDishPictureNameCnUpload.File.FileName, ref isSuccess);
            if (!isSuccess)
            {
                return;
            }
            try
            {
                string NameCnPath = "cn";

                string vpath = System.IO.Path.Combine(this.DishUploadFilePath, NameCnPath);

                string ext = System.IO.Path.GetExtension(xDishPictureNameCnUpload.File.FileName).ToLower();
                string fileName = System.IO.Path.Combine(vpath, string.Format("N{0}{1}", Guid2String(ProductID), ext));

                E0571.Framework.IO.Directory.CreateDirectory(Server.MapPath(vpath), false);
                if (System.IO.File.Exists(Server.MapPath(fileName)))
                {
                    System.IO.File.Delete(Server.MapPath(fileName));
                }

                xDishPictureNameCnUpload.File.MoveTo(Server.MapPath(fileName));

                // The stored value is built with "/" rather than taken from fileName, so it reads
                // "cn/N<id>.png", which both the "cn/" match in LoadData and the URL built by
                // GetImagePath rely on.
                string filepath = string.Format("{0}/{1}", NameCnPath, System.IO.Path.GetFileName(fileName));

                ViewState["DishPictureNameCn"] = filepath;

                string Path = string.Format("{0}{1}", this.DishUploadFilePath, ViewState["DishPictureNameCn"]);
                this.lblDishPictureNameCn.Text = string.Format("<img class=\"imgPreview\" imageurl=\"{0}\" src=\"./images/preview.gif\" />", Path.Replace("~/", "./"));

                ViewDish();
            }
            catch (Exception ex)
            {
                this.Alert(ex);
            }
        }

        /// <summary>
        /// Same as the Chinese handler but with the "en" subfolder; the file name is the same, so
        /// the language folder alone keeps the two name pictures apart.
        /// </summary>
        protected void xDishPictureNameEnUpload_UploadCompleted(object sender, CuteWebUI.UploaderEventArgs[] args)
        {
            bool isSuccess = true;//判断是否是png格式

            IsPngPic(xDishPictureNameEnUpload.File.FileName, ref isSuccess);
            if (!isSuccess)
            {
                return;
            }
            try
            {
                string NameEnPath = "en";

                string vpath = System.IO.Path.Combine(this.DishUploadFilePath, NameEnPath);

                string ext = System.IO.Path.GetExtension(xDishPictureNameEnUpload.File.FileName).ToLower();
                string fileName = System.IO.Path.Combine(vpath, string.Format("N{0}{1}", Guid2String(ProductID), ext));

                E0571.Framework.IO.Directory.CreateDirectory(Server.MapPath(vpath), false);
                if (System.IO.File.Exists(Server.MapPath(fileName)))
                {
                    System.IO.File.Delete(Server.MapPath(fileName));
                }

                xDishPictureNameEnUpload.File.MoveTo(Server.MapPath(fileName));

                string filepath = string.Format("{0}/{1}", NameEnPath, System.IO.Path.GetFileName(fileName));

                ViewState["DishPictureNameEn"] = filepath;

                string Path = string.Format("{0}{1}", this.DishUploadFilePath, ViewState["DishPictureNameEn"]);
                this.lblDishPictureNameEn.Text = string.Format("<img class=\"imgPreview\" imageurl=\"{0}\" src=\"./images/preview.gif\" />", Path.Replace("~/", "./"));

                ViewDish();
            }
            catch (Exception ex)
            {
                this.Alert(ex);
            }
        }
        #endregion

        #region Path
        /// <summary>
        /// In "Cloud" mode each department gets its own folder under UserFiles, for example
        /// "~/UserFiles/&lt;department&gt;/Dish/"; otherwise all dishes share "~/UserFiles/Dish/".
        /// Every picture path on this page is relative to this value.
        /// </summary>
        public string DishUploadFilePath
        {
            get
            {
                if (SiteConfig.AppSetting("ServerType") == "Cloud")
                {
                    return string.Format("~/UserFiles/{0}/Dish/", UserState.DepartmentID);
                }
                else
                {
                    return string.Format("~/UserFiles/Dish/");
                }
            }
        }
        #endregion

        /// <summary>
        /// Turns a stored relative picture path into a URL relative to the page;
        /// "cn/N&lt;id&gt;.png" becomes "./UserFiles/Dish/cn/N&lt;id&gt;.png" with the local
        /// folder.
        /// </summary>
        public string GetImagePath(string sPath)
        {
            string url = string.Format("{0}{1}", DishUploadFilePath, sPath);
            return url.Replace("~/", "./");
        }

        #region 按钮事件
        protected void lbtnSave_Click(object sender, EventArgs e)
        {
            Save();
        }

        protected void lbtnCancel_Click(object sender, EventArgs e)
        {
            Response.Redirect("Dish.aspx");
        }
        #endregion

        /// <summary>
        /// Re-renders the preview so the name picture moves between the top and bottom positions as
        /// soon as the selection changes.
        /// </summary>
        protected void rblPriceDisplayPosition_SelectedIndexChanged(object sender, EventArgs e)
        {
            ViewDish();
        }

        #region new

        #region Path
        /// <summary>
        /// Audio folder, split by department in "Cloud" mode the same way as DishUploadFilePath.
        /// </summary>
        public string AudioFilePath
        {
            get
            {
                if (SiteConfig.AppSetting("ServerType") == "Cloud")
                {
                    return string.Format("~/UserFiles/{0}/Audio/", UserState.DepartmentID);
                }
                else
                {
                    return string.Format("~/UserFiles/Audio/");
                }
            }
        }

        /// <summary>
        /// Video folder, split by department in "Cloud" mode the same way as DishUploadFilePath.
        /// </summary>
        public string VideoFilePath
        {
            get
            {
                if (SiteConfig.AppSetting("ServerType") == "Cloud")
                {
                    return string.Format("~/UserFiles/{0}/Video/", UserState.DepartmentID);
                }
                else
                {
                    return string.Format("~/UserFiles/Video/");
                }
            }
        }
        #endregion

        /// <summary>
        /// Saves one audio file per product and language as "&lt;folder&gt;&lt;product Guid
        /// string&gt;_&lt;language suffix&gt;&lt;extension&gt;", replacing any file of that name.
        /// Unlike the picture handlers, the type check runs inside the try.
        /// </summary>
        protected void xProductAudioUpload_UploadCompleted(object sender, CuteWebUI.UploaderEventArgs[] args)
        {
            try
            {
                bool isSuccess = true;
                IsAudio(xProductAudioUpload.File.FileName, ref isSuccess);

                if (!isSuccess)
                {
                    return;
                }

                // Language2Ext gives the per-language part of the name, so switching language
                // gives each language its own audio file.
                string ext = SiteConfig.Language2Ext(LanguageID);
                string exts = System.IO.Path.GetExtension(xProductAudioUpload.File.FileName).ToLower();
                string fileName = string.Format("{0}{1}_{2}{3}", AudioFilePath,
                                                                 Guid2String(ProductID),
                                                                 ext, exts);

                E0571.Framework.IO.Directory.CreateDirectory(Server.MapPath(AudioFilePath), false);
                if (System.IO.File.Exists(Server.MapPath(fileName)))
                {
                    System.IO.File.Delete(Server.MapPath(fileName));
                }

                xProductAudioUpload.File.MoveTo(Server.MapPath(fileName));

                // The delete button is shown after any accepted upload, though the delete and
                // check methods look only for the ".mp3" name.
                btnDeleteAudio.Visible = true;
            }
            catch (Exception ex)
            {
                this.Alert(ex);
            }
        }

        /// <summary>
        /// Saves one video file per product and language with the same naming rule as the audio
        /// handler.
        /// </summary>
        protected void xProductVideoUpload_UploadCompleted(object sender, CuteWebUI.UploaderEventArgs[] args)
        {
            try
            {
                bool isSuccess = true;
                IsVideo(xProductVideoUpload.File.FileName, ref isSuccess);

                if (!isSuccess)
                {
                    return;
                }

                string ext = SiteConfig.Language2Ext(LanguageID);
                string exts = System.IO.Path.GetExtension(xProductVideoUpload.File.FileName).ToLower();
                string fileName = string.Format("{0}{1}_{2}{3}", VideoFilePath,
                                                                 Guid2String(ProductID),
                                                                 ext, exts);

                E0571.Framework.IO.Directory.CreateDirectory(Server.MapPath(VideoFilePath), false);
                if (System.IO.File.Exists(Server.MapPath(fileName)))
                {
                    System.IO.File.Delete(Server.MapPath(fileName));
                }

                xProductVideoUpload.File.MoveTo(Server.MapPath(fileName));

                btnDeleteVideo.Visible = true;
            }
            catch (Exception ex)
            {
                this.Alert(ex);
            }
        }

        /// <summary>
        /// Deletes the current language's audio file only under its ".mp3" name; if no such file
        /// exists nothing happens and the button stays visible.
        /// </summary>
        protected void btnDeleteAudio_Click(object sender, EventArgs e)
        {
            string ext = SiteConfig.Language2Ext(LanguageID);
            string fileName = string.Format("{0}{1}_{2}{3}", AudioFilePath,
                                                                 Guid2String(ProductID),
                                                                 ext, ".mp3");

            if (System.IO.File.Exists(Server.MapPath(fileName)))
            {
                System.IO.File.Delete(Server.MapPath(fileName));
                btnDeleteAudio.Visible = false;
            }
        }

        /// <summary>
        /// Deletes the current language's video file only under its ".mp4" name; if no such file
        /// exists nothing happens and the button stays visible.
        /// </summary>
        protected void btnDeleteVideo_Click(object sender, EventArgs e)
        {
            string ext = SiteConfig.Language2Ext(LanguageID);
            string fileName = string.Format("{0}{1}_{2}{3}", VideoFilePath,
                                                                 Guid2String(ProductID),
                                                                 ext, ".mp4");

            if (System.IO.File.Exists(Server.MapPath(fileName)))
            {
                System.IO.File.Delete(Server.MapPath(fileName));
                btnDeleteVideo.Visible = false;
            }
        }

        /// <summary>
        /// Shows the audio delete button when the current language's ".mp3" file exists; it never
        /// hides the button, so its starting visibility comes from the markup.
        /// </summary>
        private void CheckAudio()
        {
            string ext = SiteConfig.Language2Ext(LanguageID);
            string fileName = string.Format("{0}{1}_{2}{3}", AudioFilePath,
                                                             Guid2String(ProductID),
                                                             ext, ".mp3");

            if (System.IO.File.Exists(Server.MapPath(fileName)))
            {
                btnDeleteAudio.Visible = true;
            }
        }

        /// <summary>
        /// Shows the video delete button when the current language's ".mp4" file exists, with the
        /// same naming as CheckAudio.
        /// </summary>
        private void CheckVideo()
        {
            string ext = SiteConfig.Language2Ext(LanguageID);
            string fileName = string.Format("{0}{1}_{2}{3}", VideoFilePath,
                                                             Guid2String(ProductID),
                                                             ext, ".mp4");

            if (System.IO.File.Exists(Server.MapPath(fileName)))
            {
                btnDeleteVideo.Visible = true;
            }
        }

        #endregion

        /// <summary>
        /// Removes the main picture file from disk and clears its slot and preview; the database
        /// row keeps its old path until Save writes the now empty path.
        /// </summary>
        protected void ibtnDeleteDishPicture_Click(object sender, ImageClickEventArgs e)
        {
            // Appending "" turns a null ViewState entry into an empty string, so with no picture
            // the path is the folder itself, File.Exists returns false for it, and nothing is
            // deleted.
            string fileName = System.IO.Path.Combine(this.DishUploadFilePath, ViewState["DishPicture"] + "");
            E0571.Framework.IO.Directory.CreateDirectory(Server.MapPath(this.DishUploadFilePath), false);
            if (System.IO.File.Exists(Server.MapPath(fileName)))
            {
                System.IO.File.Delete(Server.MapPath(fileName));
                ibtnDeleteDishPicture.Visible = false;
                ViewState["DishPicture"] = null;
                this.lblDishPicture.Text = "";
                ViewDish();
            }
        }
    }
}
