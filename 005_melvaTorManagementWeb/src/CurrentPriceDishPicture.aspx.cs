/*
 * Lets an editor attach a small and a large picture, plus audio and video files for each language,
 * to one dish whose Guid comes from the "id" query string. On the first request Page_Load gives
 * both picture records fresh Guids. LoadData then replaces them with the IDs and file names of any
 * pictures already stored, and keeps them in ViewState. Each upload handler moves its file into a
 * folder chosen by one of the *FilePath properties; the picture handlers also record the file name
 * in ViewState. Save later writes both picture records, updating or adding each, while this page
 * handles audio and video only as files on disk.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using telveDor;
using CmsManageFramework;
using Wuqi.Webdiyer;
using E0571.Framework.IO;

namespace melvaTorManagementWeb
{
    public partial class CurrentPriceDishPicture : PageBase
    {
        /// <summary>
        /// Parsed from the "id" query string on every access; text that is not a Guid makes new
        /// Guid throw a FormatException. When id is missing or empty the user is sent back to
        /// SeasonDish.aspx, and Guid.Empty is only the fallback return after that redirect.
        /// </summary>
        private Guid ProductID
        {
            get
            {
                if (Request.QueryString["id"] != null && Request.QueryString["id"].ToString() != "")
                {
                    return new Guid(Request.QueryString["id"].ToString());
                }
                else
                {
                    Response.Redirect("SeasonDish.aspx");
                    return Guid.Empty;
                }
            }
        }

        /// <summary>
        /// Primary key of the small-picture record, held in ViewState so it survives postbacks
        /// until Save; it is Guid.Empty when never set. ClearForm seeds it with a new Guid, and
        /// LoadData overwrites it with an existing record's ID.
        /// </summary>
        private Guid DishPictureID
        {
            get
            {
                if (ViewState["DishPictureID"] == null)
                    return Guid.Empty;
                else
                    return new Guid(ViewState["DishPictureID"].ToString());

            }
            set { ViewState["DishPictureID"] = value; }
        }

        /// <summary>
        /// Key of the large-picture record, kept the same way as DishPictureID.
        /// </summary>
        private Guid DishPictureDetailID
        {
            get
            {
                if (ViewState["DishPictureDetailID"] == null)
                    return Guid.Empty;
                else
                    return new Guid(ViewState["DishPictureDetailID"].ToString());

            }
            set { ViewState["DishPictureDetailID"] = value; }
        }

        #region 页面事件
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs only on the first request, because postbacks rely on ViewState; rerunning
            // ClearForm would drop the IDs and file names collected so far.
            if (!IsPostBack)
            {
                // Must run before LoadData, since ClearForm assigns fresh Guids and LoadData then
                // swaps in the stored IDs; in the reverse order Save would add new records beside
                // the existing ones.
                ClearForm();

                LoadData();
                // Shows each delete button only when the media file for this dish and language
                // already exists.
                CheckAudio();
                CheckVideo();
            }

        }
        #endregion

        #region 私有函数
        /// <summary>
        /// Linear search that returns the first picture whose specification number equals no, or
        /// null when none match, so any later duplicates are ignored.
        /// </summary>
        private ProductPicture GetProductPicture(List<ProductPicture> productPictures, int no)
        {
            ProductPicture result = null;

            foreach (ProductPicture p in productPictures)
            {
                if (p.PictureSpecification.No == no)
                {
                    result = p;
                    break;
                }
            }
            return result;
        }

        private void LoadData()
        {
            ProductPicture dishPicture = new ProductPicture();
            dishPicture.ConnectString = SiteConfig.ConnectString;

            // Holds all pictures of the dish; the small and large ones are picked out below by
            // specification number.
            List<ProductPicture> productPictures = dishPicture.List(ProductID);


            SeasonDish seasonDish = new SeasonDish();
            seasonDish.ConnectString = SiteConfig.ConnectString;

            // Fills the name label only when the dish loads in the current LanguageID; otherwise
            // it keeps the empty text set by ClearForm.
            if (seasonDish.Load(ProductID, LanguageID))
            {
                lblProductName.Text = seasonDish.Name;
            }

            if (productPictures != null)
            {
                ProductPicture dishPicture_Small = GetProductPicture(productPictures, Convert.ToInt32(PicMode.小图片));

                ProductPicture dishPicture_Big = GetProductPicture(productPictures, Convert.ToInt32(PicMode.D_时价菜大图片));

                if (dishPicture_Small != null)
                {
                    // The real path goes into the imageurl attribute while src shows a
                    // placeholder; with the non-cloud folder and PhotoUrl "a.jpg",
                    // "~/UserFiles/Dish/a.jpg" becomes "./UserFiles/Dish/a.jpg".
                    lblDishPicture.Text = string.Format(@"<img class=""imgPreview"" imageurl=""{0}"" src=""./images/preview.gif"" />",
                        (DishUploadFilePath + dishPicture_Small.PhotoUrl).Replace("~/","./"));

                    DishPictureID = dishPicture_Small.ProductPictureId;
                    // Keeping the stored file name means a Save without a new upload writes the
                    // same name back instead of an empty one.
                    ViewState["DishPicture"] = dishPicture_Small.PhotoUrl;

                }
                if (dishPicture_Big != null)
                {

                    lblDishPictureDetail.Text = string.Format(@"<img class=""imgPreview"" imageurl=""{0}"" src=""./images/preview.gif"" />",
                        (DishUploadFilePath + dishPicture_Big.PhotoUrl).Replace("~/","./"));

                    DishPictureDetailID = dishPicture_Big.ProductPictureId;
                    ViewState["DishPictureDetail"] = dishPicture_Big.PhotoUrl;
                }

            }

        }

        /// <summary>
        /// Writes both picture records. Each is updated when a record with its ID loads, and
        /// otherwise added under that ID with the user's department. Both are written even if
        /// nothing was uploaded, in which case the URL is an empty string.
        /// </summary>
        private void Save()
        {

            try
            {
                ProductPicture dishPicture = new ProductPicture();
                dishPicture.ConnectString = SiteConfig.ConnectString;

                PictureSpecification ps = new PictureSpecification();
                ps.ConnectString = SiteConfig.ConnectString;

                string thumbnailUrl = (ViewState["DishPicture"] != null) ? ViewState["DishPicture"].ToString() : "";
                string thumbnailUrlDetail = (ViewState["DishPictureDetail"] != null) ? ViewState["DishPictureDetail"].ToString() : "";

                // Specification Guids come from the same PicMode numbers that LoadData matches on,
                // so a saved record is found again on the next visit.
                Guid smallSpecificationGuid = ps.GetSpecGuidByNo(Convert.ToInt32(PicMode.小图片));
                Guid bigSpecificationGuid = ps.GetSpecGuidByNo(Convert.ToInt32(PicMode.D_时价菜大图片));


                if (dishPicture.Load(DishPictureID))
                {
                    dishPicture.Update(DishPictureID,
                        smallSpecificationGuid,
                        thumbnailUrl, 1, 0, "", 3, ProductID);

                }
                else
                {
                    dishPicture.Add(DishPictureID,
                        smallSpecificationGuid,
                        thumbnailUrl, 1, 0, "", 3, ProductID, UserState.DepartmentID);
                }

                //保存菜肴详细图片
                if (dishPicture.Load(DishPictureDetailID))
                {
                    dishPicture.Update(DishPictureDetailID,
                        bigSpecificationGuid,
                        thumbnailUrlDetail, 1, 0, "", 3, ProductID);
                }
                else
                {

                    dishPicture.Add(DishPictureDetailID,
                        bigSpecificationGuid,
                        thumbnailUrlDetail, 1, 0, "", 3, ProductID, UserState.DepartmentID);
                }

            }
            catch (Exception ex)
            {
                // On any failure the user stays on the page and sees the message. A failure in the
                // second write leaves the first write already stored.
                Alert("添加菜肴图片失败：" + ex.Message);
                return;
            }
            // Reached only after both writes succeed, because the catch returns.
            Response.Redirect("SeasonDish.aspx");
        }
        #endregion

        #region 菜肴图片
        private void ClearForm()
        {
            // Clears the remembered file names so Save writes empty URLs unless LoadData or an
            // upload supplies them.
            ViewState["DishPicture"] = null;
            ViewState["DishPictureDetail"] = null;

            //添加模式
            DishPictureID = System.Guid.NewGuid();
            // New Guids put the page in add mode; Save adds records under these keys unless
            // LoadData has replaced them.
            DishPictureDetailID = Guid.NewGuid();

            lblDishPicture.Text = "";
            lblDishPictureDetail.Text = "";
            lblProductName.Text = "";
        }

        /// <summary>
        /// Returns early when IsPngPic clears result. Otherwise it stores the file as &lt;dish
        /// Guid&gt;&lt;extension&gt; in the dish folder, so a new upload for the same dish and
        /// extension replaces the old file. Only the file name goes into ViewState, and nothing
        /// reaches the database until Save.
        /// </summary>
        protected void xDishPictureUpload_UploadCompleted(object sender, CuteWebUI.UploaderEventArgs[] args)
        {
            bool result = true;
            IsPngPic(xDishPictureUpload.File.FileName, ref result);
            if (!result)
            {
                return;
            }

            string path;
            string fileName;
            try
            {

                string ext = System.IO.Path.GetExtension(xDishPictureUpload.File.FileName).ToLower();

                // For example, ".JPG" is lowered to ".jpg", giving "~/UserFiles/Dish/" +
                // Guid2String(ProductID) + ".jpg"; the base path ends with a slash, so Combine
                // just appends the name.
                path = System.IO.Path.Combine(DishUploadFilePath, string.Format("{0}{1}", Guid2String(ProductID), ext));

                E0571.Framework.IO.Directory.CreateDirectory(Server.MapPath(DishUploadFilePath), false);

                // Removes any earlier file under the same name first, so the move can put the new
                // file in its place.
                if (System.IO.File.Exists(Server.MapPath(path)))
                {
                    System.IO.File.Delete(Server.MapPath(path));
                }

                xDishPictureUpload.File.MoveTo(Server.MapPath(path));
                fileName = System.IO.Path.GetFileName(path);

                // Keeps only the bare file name; DishUploadFilePath is prepended again whenever it
                // is shown or loaded.
                ViewState["DishPicture"] = fileName.Replace("\\", "/");

                string abPath = string.Format("{0}{1}", DishUploadFilePath, ViewState["DishPicture"]);

                lblDishPicture.Text = string.Format(@"<img class=""imgPreview"" imageurl=""{0}"" src=""./images/preview.gif"" />", abPath.Replace("~/", "./"));
            }
            catch (Exception ex)
            {
                Alert(ex);
                return;
            }

        }

        /// <summary>
        /// Follows the same flow as the small picture, but the file name gets a "D" prefix so the
        /// large picture does not overwrite the small one of the same dish and extension.
        /// </summary>
        protected void xDishPictureDetailUpload_UploadCompleted(object sender, CuteWebUI.UploaderEventArgs[] args)
        {
            bool result = true;
            IsPngPic(xDishPictureDetailUpload.File.FileName, ref result);
            if (!result)
            {
                return;
            }

            string path;
            string fileName;
            try
            {

                string ext = System.IO.Path.GetExtension(xDishPictureDetailUpload.File.FileName).ToLower();

                path = System.IO.Path.Combine(DishUploadFilePath, string.Format("D{0}{1}", Guid2String(ProductID), ext));

                E0571.Framework.IO.Directory.CreateDirectory(Server.MapPath(DishUploadFilePath), false);

                if (System.IO.File.Exists(Server.MapPath(path)))
                {
                    System.IO.File.Delete(Server.MapPath(path));
                }

                xDishPictureDetailUpload.File.MoveTo(Server.MapPath(path));
                fileName = System.IO.Path.GetFileName(path);

                ViewState["DishPictureDetail"] = fileName.Replace("\\", "/");

                string abPath = string.Format("{0}{1}", DishUploadFilePath, ViewState["DishPictureDetail"]);

                lblDishPictureDetail.Text = string.Format(@"<img class=""imgPreview"" imageurl=""{0}"" src=""./images/preview.gif"" />", abPath.Replace("~/", "./"));
            }
            catch (Exception ex)
            {
                Alert(ex);
                return;
            }
        }
        #endregion

        /// <summary>
        /// On Cloud servers each department's files are kept apart, e.g.
        /// "~/UserFiles/{DepartmentID}/Dish/"; any other ServerType value shares
        /// "~/UserFiles/Dish/". The trailing slash matters because callers append file names
        /// directly.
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

        /// <summary>
        /// Builds the client path of a stored file name the same way the preview tags do, turning
        /// "~/" into "./".
        /// </summary>
        public string GetImagePath(string sPath, string pictureSpecificationID)
        {
            string uploadFilePath = string.Format("{0}{1}", DishUploadFilePath, sPath);

            return uploadFilePath.Replace("~/", "./");
        }

        protected void lbtnSave_Click(object sender, EventArgs e)
        {
            Save();
        }

        protected void lbtnCancel_Click(object sender, EventArgs e)
        {
            Response.Redirect("SeasonDish.aspx");
        }

        #region 菜肴语音 视频
        /// <summary>
        /// Uses the same cloud or shared layout as DishUploadFilePath, with an Audio folder.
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
        /// Uses the same layout again, with a Video folder.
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

        /// <summary>
        /// Names audio files &lt;dish Guid&gt;_&lt;language suffix&gt;&lt;extension&gt;, so each
        /// language of a dish has its own file. The delete button is shown once the move succeeds.
        /// </summary>
        protected void xProductAudioUpload_UploadCompleted(object sender, CuteWebUI.UploaderEventArgs[] args)
        {
            try
            {
                bool isAudio = true;
                IsAudio(xProductAudioUpload.File.FileName, ref isAudio);
                if (!isAudio)
                {
                    return;
                }

                // With suffix S and an upload named "Song.MP3", the path ends in "<guid>_S.mp3",
                // which is the name CheckAudio and btnDeleteAudio_Click look for.
                string LK = SiteConfig.Language2Ext(LanguageID);
                string ext = System.IO.Path.GetExtension(xProductAudioUpload.File.FileName).ToLower();

                string path = string.Format("{0}{1}_{2}{3}", AudioFilePath, Guid2String(ProductID), LK, ext);

                E0571.Framework.IO.Directory.CreateDirectory(Server.MapPath(AudioFilePath), false);
                if (System.IO.File.Exists(Server.MapPath(path)))
                {
                    System.IO.File.Delete(Server.MapPath(path));
                }
                xProductAudioUpload.File.MoveTo(Server.MapPath(path));
                btnDeleteAudio.Visible = true;
            }
            catch (Exception ex)
            {
                Alert(ex);
                return;
            }
        }

        /// <summary>
        /// Mirrors the audio handler, using IsVideo and the video folder.
        /// </summary>
        protected void xProductVideoUpload_UploadCompleted(object sender, CuteWebUI.UploaderEventArgs[] args)
        {
            try
            {
                bool isVideo = true;
                IsVideo(xProductVideoUpload.File.FileName, ref isVideo);
                if (!isVideo)
                {
                    return;
                }

                string LK = SiteConfig.Language2Ext(LanguageID);
                string ext = System.IO.Path.GetExtension(xProductVideoUpload.File.FileName).ToLower();

                string path = string.Format("{0}{1}_{2}{3}", VideoFilePath, Guid2String(ProductID), LK, ext);

                E0571.Framework.IO.Directory.CreateDirectory(Server.MapPath(VideoFilePath), false);
                if (System.IO.File.Exists(Server.MapPath(path)))
                {
                    System.IO.File.Delete(Server.MapPath(path));
                }
                xProductVideoUpload.File.MoveTo(Server.MapPath(path));
                btnDeleteVideo.Visible = true;
            }
            catch (Exception ex)
            {
                Alert(ex);
                return;
            }
        }

        /// <summary>
        /// Deletes only the ".mp3" file for the current language, and hides the button only when
        /// that file existed.
        /// </summary>
        protected void btnDeleteAudio_Click(object sender, EventArgs e)
        {
            string LK = SiteConfig.Language2Ext(LanguageID);
            string path = string.Format("{0}{1}_{2}{3}", AudioFilePath, Guid2String(ProductID), LK, ".mp3");
            if (System.IO.File.Exists(Server.MapPath(path)))
            {
                System.IO.File.Delete(Server.MapPath(path));
                btnDeleteAudio.Visible = false;
            }
        }

        /// <summary>
        /// Deletes only the ".mp4" file for the current language, and hides the button only when
        /// that file existed.
        /// </summary>
        protected void btnDeleteVideo_Click(object sender, EventArgs e)
        {
            string LK = SiteConfig.Language2Ext(LanguageID);
            string path = string.Format("{0}{1}_{2}{3}", VideoFilePath, Guid2String(ProductID), LK, ".mp4");
            if (System.IO.File.Exists(Server.MapPath(path)))
            {
                System.IO.File.Delete(Server.MapPath(path));
                btnDeleteVideo.Visible = false;
            }
        }

        /// <summary>
        /// 提示是否删除
        /// </summary>
        private void CheckAudio()
        {

            // Uses the same name rule as the audio upload with a fixed ".mp3" extension; when no
            // file exists the button's visibility is left unchanged.
            string LK = SiteConfig.Language2Ext(LanguageID);
            string path = string.Format("{0}{1}_{2}{3}", AudioFilePath, Guid2String(ProductID), LK, ".mp3");

            if (System.IO.File.Exists(Server.MapPath(path)))
            {
                btnDeleteAudio.Visible = true;
            }
        }

        /// <summary>
        /// 提示是否删除
        /// </summary>
        private void CheckVideo()
        {

            // Uses the same name rule as the video upload with a fixed ".mp4" extension.
            string LK = SiteConfig.Language2Ext(LanguageID);
            string path = string.Format("{0}{1}_{2}{3}", VideoFilePath, Guid2String(ProductID), LK, ".mp4");

            if (System.IO.File.Exists(Server.MapPath(path)))
            {
                btnDeleteVideo.Visible = true;
            }
        }
        #endregion
    }
}
