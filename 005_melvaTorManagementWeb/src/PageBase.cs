using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Web;
using System.Web.UI;

namespace melvaTorManagementWeb
{
    /// <summary>
    /// 页面基类: the base of the back-office pages. Sends a visitor who is not signed in to the
    /// sign-in page Cloud.aspx, and holds what the pages share: page mode, record key, language,
    /// alerts and the checks and thumbnails of uploaded files.
    /// </summary>
    public class PageBase : System.Web.UI.Page
    {
        /// <summary>页面状态</summary>
        public enum EnumPageMode { List, Add, Edit, View }

        /// <summary>
        /// 图片规格: the numbers are PictureSpecification.No in the database; the part of a name
        /// before '_' is the prefix of the picture's file name.
        /// </summary>
        public enum PicMode
        {
            小图片 = 0,
            菜图片 = 1,
            D_菜详细图片 = 2,
            N_菜说明图片 = 3,
            D_时价菜大图片 = 4,
            D_酒水香烟大图片 = 5
        }

        /// <summary>产品种类 (Product.Type, as the cuisine types number them)</summary>
        public enum EnumProductKind : byte { 套餐 = 32 }

        /// <summary>餐馆与产品的关系 (DepartmentProduct.RelationshipType: 1 created by the restaurant, 2 referenced)</summary>
        public enum EnumProductRelationshipType : byte { 餐馆创建 = 1 }

        protected override void OnInit(EventArgs e)
        {
            if (UserState.AdminID == Guid.Empty
                && !string.Equals(Path.GetFileName(Request.FilePath), "Cloud.aspx", StringComparison.OrdinalIgnoreCase))
            {
                Response.Redirect("~/Cloud.aspx", true);
            }
            base.OnInit(e);
        }

        /// <summary>当前记录的主键: 0 adds a record (kept in view state across postbacks)</summary>
        public int KeyID
        {
            get { return ViewState["KeyID"] is int ? (int)ViewState["KeyID"] : 0; }
            set { ViewState["KeyID"] = value; }
        }

        /// <summary>当前语言 (zh-cn, en-us), the session value of UserState.LanguageID; the default language before one is chosen</summary>
        public string LanguageID
        {
            get { return string.IsNullOrEmpty(UserState.LanguageID) ? SiteConfig.DefaultLanguageID : UserState.LanguageID; }
            set { UserState.LanguageID = value; }
        }

        /// <summary>Starts the page in the default language when none has been chosen.</summary>
        public void GetLanguageId()
        {
            if (string.IsNullOrEmpty(UserState.LanguageID))
                LanguageID = SiteConfig.DefaultLanguageID;
        }

        public void Alert(string message)
        {
            ClientScript.RegisterStartupScript(typeof(PageBase), "alert" + Guid.NewGuid().ToString("N"),
                "alert('" + HttpUtility.JavaScriptStringEncode(message ?? "") + "');", true);
        }

        public void Alert(Exception ex)
        {
            Alert(ex.Message);
        }

        /// <summary>Reads a price the user typed; a blank or non-numeric one is refused with a message.</summary>
        public bool TryParsePrice(string text, out decimal price)
        {
            if (decimal.TryParse(text, out price))
                return true;
            Alert("请输入正确的价格！");
            return false;
        }

        /// <summary>The form of a Guid in file names.</summary>
        public static string Guid2String(Guid id)
        {
            return id.ToString("N");
        }

        private bool CheckExtension(string fileName, string message, params string[] extensions)
        {
            string extension = Path.GetExtension(fileName ?? "").ToLower();
            if (Array.IndexOf(extensions, extension) >= 0)
                return true;
            Alert(message);
            return false;
        }

        public void IsPngPic(string fileName, ref bool isRight)
        {
            isRight = CheckExtension(fileName, "只能上传png格式的图片！", ".png");
        }

        public void IsPsdPic(string fileName, ref bool isRight)
        {
            isRight = CheckExtension(fileName, "只能上传psd格式的文件！", ".psd");
        }

        public void IsAudio(string fileName, ref bool isRight)
        {
            isRight = CheckExtension(fileName, "只能上传mp3格式的音频！", ".mp3");
        }

        public void IsVideo(string fileName, ref bool isRight)
        {
            isRight = CheckExtension(fileName, "只能上传mp4格式的视频！", ".mp4");
        }

        /// <summary>
        /// 生成缩略图: mode "HW" scales to width x height, "W" to the width and "H" to the height
        /// keeping the proportions. result is "" on success, else the error.
        /// </summary>
        public bool MakeThumbnail(string originalImagePath, string thumbnailPath, int width, int height, string mode, out string result)
        {
            try
            {
                using (Image original = Image.FromFile(originalImagePath))
                {
                    int toWidth = width, toHeight = height;
                    if (mode == "W")
                        toHeight = original.Height * width / original.Width;
                    else if (mode == "H")
                        toWidth = original.Width * height / original.Height;
                    using (var bitmap = new Bitmap(toWidth, toHeight))
                    using (Graphics g = Graphics.FromImage(bitmap))
                    {
                        g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                        g.SmoothingMode = SmoothingMode.HighQuality;
                        g.Clear(Color.Transparent);
                        g.DrawImage(original, new Rectangle(0, 0, toWidth, toHeight));
                        bitmap.Save(thumbnailPath, ImageFormat.Png);
                    }
                }
                result = "";
                return true;
            }
            catch (Exception ex)
            {
                result = ex.Message;
                return false;
            }
        }
    }
}
