/*
 * Shows a preview of a dish for the product whose id is in the query string. The dish picture
 * becomes the background of one div, and the name picture goes into one of two slots, chosen by
 * the product's price display position. Both pictures are loaded for the current language. Their
 * paths are the stored photo URL with the upload folder prepended. Any exception is shown to the
 * user through Alert instead of failing the page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using telveDor; 

namespace melvaTorManagementWeb
{
    public class DishPreview : PageBase
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.HtmlControls.HtmlGenericControl divDishShow;
        protected System.Web.UI.HtmlControls.HtmlGenericControl divDishName1;
        protected System.Web.UI.WebControls.Image imgDishName1;
        protected System.Web.UI.HtmlControls.HtmlGenericControl divDishName2;
        protected System.Web.UI.WebControls.Image imgDishName2;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["id"] != null)
            {
                try
                {
                    string productID = Request.QueryString["id"];
                    telveDor.Product product = new telveDor.Product();
                    product.ConnectString = SiteConfig.ConnectString;
                    ProductPicture picture = new ProductPicture();
                    picture.ConnectString = SiteConfig.ConnectString;
                    // Defaults to 1, so the first name slot is used when the product record does
                    // not load.
                    int priceDisplayPosition = 1;
                    // A malformed id makes new Guid throw a FormatException, which the catch below
                    // reports through Alert.
                    if (product.Load(new Guid(productID)))
                    {
                        priceDisplayPosition = product.PriceDisplayPosition;
                    }

                    int languageFlag = SiteConfig.GetLanguageFlag(LanguageID);

                    // The third argument selects the picture kind: 1 is the one used as the
                    // background, and 3 is the one shown as the name image.
                    var dishPic =picture.Load(new Guid(productID), languageFlag,1);
                    var dishNamePic = picture.Load(new Guid(productID), languageFlag, 3);

                    divDishShow.Style.Add("background-image", "url(" + this.GetImagePath(dishPic.PhotoUrl) + ")");
                    // Any position other than 1 falls through to the second slot.
                    if (priceDisplayPosition == 1)
                    {
                        imgDishName1.ImageUrl = this.GetImagePath(dishNamePic.PhotoUrl);
                        divDishName1.Visible = true;
                    }
                    else
                    {
                        imgDishName2.ImageUrl = this.GetImagePath(dishNamePic.PhotoUrl);
                        divDishName2.Visible = true;
                    }
                }
                catch (Exception ex)
                {
                    Alert("预览菜肴效果图异常：" + ex.Message);
                }

            }
            else
            {
                Alert("数据不存在!");
            }
        }
        /// <summary>
        /// 菜单图片的上传路径
        /// </summary>
        public static string DishUploadFilePath
        {
            get
            {
                // The comparison is case-sensitive, so only the exact value "Cloud" adds the
                // department folder.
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
        /// 设置菜肴图片路径
        /// </summary>
        /// <param name="sPath"></param>
        /// <returns></returns>
        public string GetImagePath(string sPath)
        {
            // For example, on Cloud with department D1 and sPath "a.jpg", this yields
            // "~/UserFiles/D1/Dish/a.jpg", which becomes "./UserFiles/D1/Dish/a.jpg", a path
            // relative to the page.
            return string.Format("{0}{1}", DishUploadFilePath, sPath).Replace("~/", "./");  
        }
    }
}
