/*
 * Attaches two pictures, an audio clip and a video to the drink named by the id query-string
 * value. On first load the page clears its ViewState. It then reads the existing picture records
 * to fill the previews and to remember each record key and file name. Last, it shows the delete
 * buttons for audio or video files already on disk. Each upload handler moves the file to a name
 * built from the product id, replacing an earlier file of that name. Save then writes both picture
 * names to their records, adding or updating each, and returns to Drink.aspx. Audio and video
 * exist only as files on disk, with no record.
 */
namespace melvaTorManagementWeb
{
    #region

    using System;
    using System.IO;
    using System.Collections.Generic;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using telveDor;

    using Karpach.WebControls;

    #endregion

    /// <summary>
    /// Uses members inherited from PageBase: LanguageID, UserState, Alert, the file-type checks and
    /// Guid2String.
    /// </summary>
    public class DrinkPicture : PageBase
    {
        protected HtmlGenericControl EditPanel;
        protected Label lblProductName;
        protected CuteWebUI.UploadPersistedFile xDishPictureUpload;
        protected Label lblDishPicture;
        protected CuteWebUI.UploadPersistedFile xDishPictureDetailUpload;
        protected Label lblDishPictureDetail;
        protected CuteWebUI.UploadPersistedFile xProductAudioUpload;
        protected Button btnDeleteAudio;
        protected CuteWebUI.UploadPersistedFile xProductVideoUpload;
        protected Button btnDeleteVideo;
        protected Button lbtnSave;
        protected Button lbtnCancel;

        /// <summary>
        /// Read from the query string on every access rather than cached. A missing or empty id
        /// redirects to Drink.aspx; Response.Redirect(string) ends the request, so the Guid.Empty
        /// return only satisfies the compiler. An id that is not a GUID makes the Guid constructor
        /// throw.
        /// </summary>
        private Guid ProductID
        {
            get
            {
                if (!string.IsNullOrEmpty(Request.QueryString["id"]))
                {
                    return new Guid(Request.QueryString["id"].ToString());
                }

                Response.Redirect("Drink.aspx");
                return Guid.Empty;
            }
        }

        /// <summary>
        /// Key of the record for the PicMode.小图片 specification, kept in ViewState across postbacks.
        /// ClearForm seeds it with a new GUID, so Save can add a record under that key when
        /// LoadData finds none.
        /// </summary>
        private Guid DishPictureID
        {
            get
            {
                if (this.ViewState["DishPictureID"] != null)
                {
                    return new Guid(this.ViewState["DishPictureID"].ToString());
                }

                return Guid.Empty;
            }

            set { this.ViewState["DishPictureID"] = value; }
        }

        /// <summary>
        /// Same role as DishPictureID, for the PicMode.D_酒水香烟大图片 record.
        /// </summary>
        private Guid DishPictureDetailID
        {
            get
            {
                if (this.ViewState["DishPictureDetailID"] != null)
                {
                    return new Guid(this.ViewState["DishPictureDetailID"].ToString());
                }

                return Guid.Empty;
            }

            set { this.ViewState["DishPictureDetailID"] = value; }
        }

        /// <summary>
        /// State is built only on the first request. On postbacks the ViewState values set here,
        /// and any that the upload handlers change, carry through to Save. ClearForm must run
        /// before LoadData so that loaded keys and names replace the fresh GUIDs, not the reverse.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                this.ClearForm();
                this.LoadData();
                CheckAudio();
                CheckVideo();
            }
        }

        /// <summary>
        /// Returns the first picture whose specification number equals no, or null when none
        /// matches.
        /// </summary>
        private ProductPicture GetProductPicture(List<ProductPicture> productPictures, int no)
        {
            var productPicture = productPictures.Find(t => t.PictureSpecification.No == no);
            return productPicture;
        }

        private void LoadData()
        {
            var productPicture = new ProductPicture
                                     {
                                         ConnectString = SiteConfig.ConnectString
                                     };
            
            // All picture records of the product; the null check further down covers a null
            // result.
            var productPictures = productPicture.List(this.ProductID);
            
            var product = new telveDor.Drink
                              {
                                  ConnectString = SiteConfig.ConnectString
                              };
            
            // The name is shown only when the drink loads for the current language; otherwise the
            // label keeps the empty text set by ClearForm.
            if (product.Load(this.ProductID, this.LanguageID))
            {
                this.lblProductName.Text = product.Name;
            }

            // Existing pictures set the preview, the record key and the stored file name; a new
            // upload replaces the file name.
            if (productPictures != null)
            {
                // The two specifications are picked by their enum number. The first drives
                // lblDishPicture and the DishPicture name; the second drives lblDishPictureDetail
                // and DishPictureDetail.
                var productPicture1071 = this.GetProductPicture(productPictures, Convert.ToInt32(PicMode.小图片));
                var productPicture1691 = this.GetProductPicture(productPictures, Convert.ToInt32(PicMode.D_酒水香烟大图片));
                if (productPicture1071 != null)
                {
                    // The img shows a placeholder and carries the real file in its imageurl
                    // attribute. Replacing ~/ with ./ makes the app-relative path relative to this
                    // page: ~/UserFiles/Dish/abc.jpg becomes ./UserFiles/Dish/abc.jpg.
                    this.lblDishPicture.Text =
                        string.Format(
                            "<img class=\"imgPreview\" imageurl=\"{0}\" src=\"./images/preview.gif\" />",
                            (DishUploadFilePath + productPicture1071.PhotoUrl).Replace("~/", "./"));
                    // Taking the stored key here makes Save update this record instead of adding
                    // one under the GUID from ClearForm.
                    this.DishPictureID = productPicture1071.ProductPictureId;
                    this.ViewState["DishPicture"] = productPicture1071.PhotoUrl;
                }

                if (productPicture1691 != null)
                {
                    this.lblDishPictureDetail.Text =
                        string.Format(
                            "<img class=\"imgPreview\" imageurl=\"{0}\" src=\"./images/preview.gif\" />",
                            (DishUploadFilePath + productPicture1691.PhotoUrl).Replace("~/", "./"));
                    this.DishPictureDetailID = productPicture1691.ProductPictureId;
                    this.ViewState["DishPictureDetail"] = productPicture1691.PhotoUrl;
                }
            }
        }

        private void Save()
        {
            try
            {
                var productPicture = new ProductPicture
                                         {
                                             ConnectString = SiteConfig.ConnectString
                                         };
                
                var pictureSpecification = new PictureSpecification
                                               {
                                                   ConnectString = SiteConfig.ConnectString
                                               };

                // An empty name is saved only when no picture was stored and none was uploaded
                // in this visit.
                var photoUrl = this.ViewState["DishPicture"] != null
                                   ? this.ViewState["DishPicture"].ToString()
                                   : "";
                var photoUrlDetail = this.ViewState["DishPictureDetail"] != null
                                         ? this.ViewState["DishPictureDetail"].ToString()
                                         : "";

                // The specification GUIDs are resolved again at save time, from the same enum
                // numbers that LoadData uses.
                var pictureSpecification1071 =
                    pictureSpecification.GetSpecGuidByNo(Convert.ToInt32(PicMode.小图片));
                var pictureSpecification1691 =
                    pictureSpecification.GetSpecGuidByNo(Convert.ToInt32(PicMode.D_酒水香烟大图片));
                // Load on the current key chooses between Update and Add, so a record added by one
                // save is updated by the next. The literal arguments 1, 0, empty string and 3 are
                // the same in all four calls.
                if (productPicture.Load(this.DishPictureID))
                {
                    productPicture.Update(
                        this.DishPictureID,
                        pictureSpecification1071,
                        photoUrl,
                        1,
                        0,
                        "",
                        3,
                        this.ProductID);
                }
                else
                {
                    // Only Add takes the user's department; Update is called without it.
                    productPicture.Add(
                        this.DishPictureID,
                        pictureSpecification1071,
                        photoUrl,
                        1,
                        0,
                        "",
                        3,
                        this.ProductID,
                        UserState.DepartmentID);
                }

                // The same productPicture object is reused. Its Load with the detail key decides
                // the second record on its own, whatever happened to the first.
                if (productPicture.Load(this.DishPictureDetailID))
                {
                    productPicture.Update(
                        this.DishPictureDetailID,
                        pictureSpecification1691,
                        photoUrlDetail,
                        1,
                        0,
                        "",
                        3,
                        this.ProductID);
                }
                else
                {
                    productPicture.Add(
                        this.DishPictureDetailID,
                        pictureSpecification1691,
                        photoUrlDetail,
                        1,
                        0,
                        "",
                        3,
                        this.ProductID,
                        UserState.DepartmentID);
                }
            }
            catch (Exception err)
            {
                // On any exception the message is shown and the redirect is skipped, so the user
                // stays on the page. When the second record fails, the first record's write has
                // already happened.
                Alert("添加酒水图片失败：" + err.Message);
                return;
            }

            // Reached only after both records have been written.
            Response.Redirect("Drink.aspx");
        }

        /// <summary>
        /// Resets both file names and gives each picture a fresh key. If LoadData then finds no
        /// record, Save adds new records under these keys.
        /// </summary>
        private void ClearForm()
        {
            this.ViewState["DishPicture"] = null;
            this.ViewState["DishPictureDetail"] = null;
            this.DishPictureID = Guid.NewGuid();
            this.DishPictureDetailID = Guid.NewGuid();
            this.lblDishPicture.Text = "";
            this.lblDishPictureDetail.Text = "";
            this.lblProductName.Text = "";
        }

        /// <summary>
        /// Stores the upload as product id plus lower-cased extension in the dish folder. For
        /// example, photo.JPG for a product that Guid2String renders as abc becomes abc.jpg.
        /// </summary>
        protected void xDishPictureUpload_UploadCompleted(object sender, CuteWebUI.UploaderEventArgs[] args)
        {
            bool flag = true;
            // flag starts true and is read after IsPngPic, which can clear it through ref. When it
            // ends false, nothing is moved, and ViewState and the preview stay as they were.
            this.IsPngPic(this.xDishPictureUpload.File.FileName, ref flag);
            if (flag)
            {
                try
                {
                    var str1 = Path.GetExtension(this.xDishPictureUpload.File.FileName).ToLower();
                    var str2 =
                        Path.Combine(
                            this.DishUploadFilePath,
                            string.Format("{0}{1}", PageBase.Guid2String(this.ProductID), str1));
                    // Called with the mapped dish folder before the move, so the target folder is
                    // in place.
                    E0571.Framework.IO.Directory.CreateDirectory(Server.MapPath(this.DishUploadFilePath), false);
                    // Removes the earlier file of the same name so that the move can take that
                    // name. An earlier upload with another extension keeps its own file.
                    if (File.Exists(Server.MapPath(str2)))
                    {
                        File.Delete(Server.MapPath(str2));
                    }

                    this.xDishPictureUpload.File.MoveTo(Server.MapPath(str2));
                    var fileName = Path.GetFileName(str2);
                    // Only the bare file name is kept, as in LoadData; the folder is prefixed
                    // again whenever a preview path is built.
                    this.ViewState["DishPicture"] = fileName.Replace("\\", "/");
                    var str3 =
                        $"{this.DishUploadFilePath}{this.ViewState["DishPicture"]}";
                    this.lblDishPicture.Text =
                        $"<img class=\"imgPreview\" imageurl=\"{str3.Replace("~/", "./")}\" src=\"./images/preview.gif\" />";
                }
                catch (Exception ex)
                {
                    this.Alert(ex);
                }
            }
        }

        /// <summary>
        /// Same flow as the first upload, but the stored name gets a leading D. The two pictures of
        /// one product therefore use different files, for example abc.jpg and Dabc.jpg.
        /// </summary>
        protected void xDishPictureDetailUpload_UploadCompleted(object sender, CuteWebUI.UploaderEventArgs[] args)
        {
            bool flag = true;
            this.IsPngPic(this.xDishPictureDetailUpload.File.FileName, ref flag);
            if (flag)
            {
                try
                {
                    string str1 = Path.GetExtension(this.xDishPictureDetailUpload.File.FileName).ToLower();
                    var str2 =
                        Path.Combine(
                            this.DishUploadFilePath,
                            string.Format("D{0}{1}", PageBase.Guid2String(this.ProductID), str1));
                    E0571.Framework.IO.Directory.CreateDirectory(Server.MapPath(this.DishUploadFilePath), false);
                    if (File.Exists(Server.MapPath(str2)))
                    {
                        File.Delete(Server.MapPath(str2));
                    }

                    this.xDishPictureDetailUpload.File.MoveTo(Server.MapPath(str2));
                    var fileName = Path.GetFileName(str2);
                    this.ViewState["DishPictureDetail"] = fileName.Replace("\\", "/");
                    var str3 =
                        $"{this.DishUploadFilePath}{this.ViewState["DishPictureDetail"]}";
                    this.lblDishPictureDetail.Text =
                        $"<img class=\"imgPreview\" imageurl=\"{str3.Replace("~/", "./")}\" src=\"./images/preview.gif\" />";
                }
                catch (Exception ex)
                {
                    this.Alert(ex);
                }
            }
        }

        /// <summary>
        /// When ServerType is Cloud, each department keeps its files in its own folder,
        /// ~/UserFiles/&lt;department&gt;/Dish/. Any other value uses the shared ~/UserFiles/Dish/.
        /// </summary>
        public string DishUploadFilePath => SiteConfig.AppSetting("ServerType") == "Cloud" ? $"~/UserFiles/{UserState.DepartmentID}/Dish/" : "~/UserFiles/Dish/";
        /// <summary>
        /// 根据图片名称返回图片地址
        /// </summary>
        /// <param name="sPath"></param>
        /// <param name="pictureSpecificationID"></param>
        /// <returns></returns>
        public string GetImagePath(string sPath, string pictureSpecificationID)
        {
            // Joins the dish folder and sPath and makes the result page-relative;
            // pictureSpecificationID takes no part in the result.
            return string.Format("{0}{1}", this.DishUploadFilePath, sPath).Replace("~/", "./");
        }

        protected void lbtnSave_Click(object sender, EventArgs e)
        {
             this.Save();
        }

        protected void lbtnCancel_Click(object sender, EventArgs e)
        {
            Response.Redirect("Drink.aspx");
        }

        /// <summary>
        /// Same Cloud rule as DishUploadFilePath, applied to the audio folder; VideoFilePath below
        /// does the same for video.
        /// </summary>
        public string AudioFilePath => SiteConfig.AppSetting("ServerType") == "Cloud" ? $"~/UserFiles/{UserState.DepartmentID}/Audio/" : "~/UserFiles/Audio/";
        public string VideoFilePath => SiteConfig.AppSetting("ServerType") == "Cloud" ? $"~/UserFiles/{UserState.DepartmentID}/Video/" : "~/UserFiles/Video/";
        /// <summary>
        /// Stores the clip as product id, underscore, the suffix from SiteConfig.Language2Ext, then
        /// the extension, for example abc_xx.mp3. Each language of a product thus has its own clip.
        /// No record is written; the delete button appears once the move succeeds.
        /// </summary>
        protected void xProductAudioUpload_UploadCompleted(object sender, CuteWebUI.UploaderEventArgs[] args)
        {
            try
            {
                bool flag = true;
                this.IsAudio(this.xProductAudioUpload.File.FileName, ref flag);
                // A rejected file returns before anything on disk changes.
                if (!flag)
                {
                    return;
                }
                string extByLanguage = SiteConfig.Language2Ext(this.LanguageID);
                string str1 = Path.GetExtension(this.xProductAudioUpload.File.FileName).ToLower();
                var str2 =
                    $"{AudioFilePath}{PageBase.Guid2String(this.ProductID)}_{extByLanguage}{str1}";
                E0571.Framework.IO.Directory.CreateDirectory(Server.MapPath(this.AudioFilePath), false);
                if (File.Exists(Server.MapPath(str2)))
                {
                    File.Delete(Server.MapPath(str2));
                }

                this.xProductAudioUpload.File.MoveTo(Server.MapPath(str2));
                this.btnDeleteAudio.Visible = true;
            }
            catch (Exception ex)
            {
                this.Alert(ex);
            }
        }
        /// <summary>
        /// Mirrors the audio handler, using the video folder and the IsVideo check.
        /// </summary>
        protected void xProductVideoUpload_UploadCompleted(object sender, CuteWebUI.UploaderEventArgs[] args)
        {
            try
            {
                bool flag = true;
                this.IsVideo(this.xProductVideoUpload.File.FileName, ref flag);
                if (!flag)
                {
                    return;
                }
                string extByLanguage = SiteConfig.Language2Ext(this.LanguageID);
                string str1 = Path.GetExtension(this.xProductVideoUpload.File.FileName).ToLower();
                string str2 = $"{VideoFilePath}{Guid2String(this.ProductID)}_{extByLanguage}{str1}";
                E0571.Framework.IO.Directory.CreateDirectory(Server.MapPath(this.VideoFilePath), false);
                if (File.Exists(Server.MapPath(str2)))
                {
                    File.Delete(Server.MapPath(str2));
                }

                this.xProductVideoUpload.File.MoveTo(Server.MapPath(str2));
                this.btnDeleteVideo.Visible = true;
            }
            catch (Exception ex)
            {
                this.Alert(ex);
            }
        }

        /// <summary>
        /// Looks only for the .mp3 name of the current product and language. The button is hidden
        /// only when that file existed and was deleted.
        /// </summary>
        protected void btnDeleteAudio_Click(object sender, EventArgs e)
        {
            string str1 = SiteConfig.Language2Ext(this.LanguageID);
            string str2 = $"{AudioFilePath}{PageBase.Guid2String(this.ProductID)}_{str1}.mp3";
            if (File.Exists(Server.MapPath(str2)))
            {
                File.Delete(Server.MapPath(str2));
                this.btnDeleteAudio.Visible = false;
            }
        }

        /// <summary>
        /// Same as the audio delete, for the .mp4 name in the video folder.
        /// </summary>
        protected void btnDeleteVideo_Click(object sender, EventArgs e)
        {
            string str1 = SiteConfig.Language2Ext(this.LanguageID);
            string str2 = $"{VideoFilePath}{PageBase.Guid2String(this.ProductID)}_{str1}.mp4";
            if (File.Exists(Server.MapPath(str2)))
            {
                File.Delete(Server.MapPath(str2));
                this.btnDeleteVideo.Visible = false;
            }
        }
        /// <summary>
        /// Only turns the delete button on, when the .mp3 for the current product and language
        /// exists; it never hides the button.
        /// </summary>
        private void CheckAudio()
        {
            string extByLanguage = SiteConfig.Language2Ext(this.LanguageID);
            string str = $"{AudioFilePath}{PageBase.Guid2String(this.ProductID)}_{extByLanguage}.mp3";
            if (File.Exists(Server.MapPath(str)))
            {
                this.btnDeleteAudio.Visible = true;
            }
        }

        private void CheckVideo()
        {
            string extByLanguage = SiteConfig.Language2Ext(this.LanguageID);
            string str = $"{VideoFilePath}{PageBase.Guid2String(this.ProductID)}_{extByLanguage}.mp4";
            if (File.Exists(Server.MapPath(str)))
            {
                this.btnDeleteVideo.Visible = true;
            }
        }
    }
}
