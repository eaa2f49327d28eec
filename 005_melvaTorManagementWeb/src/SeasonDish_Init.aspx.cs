/*
 * Seeds a department's seasonal menu from App_Data/SeasonDish.xml on the first load of the page,
 * where each child of the root is a dish category and each of its children is a dish. Each
 * category is added with a running order number; only if that succeeds are its dishes added. Each
 * dish is added in zh-cn, then updated with its English text. Each dish then gets two picture
 * records and two copied image files, both named from the dish's ProductId. DishUploadFilePath
 * picks the target folder for those copies. Any exception ends the import and is rethrown as a
 * plain Exception that carries only the message.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;
using telveDor;
using Karpach.WebControls;
using System.IO;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using E0571.Framework.Web;
using E0571.Framework.IO;

namespace melvaTorManagementWeb
{
    public partial class SeasonDishInit : PageBase
    {
        #region 页面加载事件
        /// <summary>
        /// The import runs only on the initial request, not again on each postback of the page.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                SeasonDishInitData();
            }
        }
        #endregion

        #region 初始化当季推荐数据

        /// <summary>
        /// 大图存储路径
        /// </summary>
        public static string DishUploadFilePath
        {
            get
            {
                // With ServerType set to "Cloud", each department gets its own folder, e.g.
                // ~/UserFiles/<DepartmentID>/Dish/. Any other value uses one shared
                // ~/UserFiles/Dish/ folder.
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
        /// 复制当季推荐图片
        /// </summary>
        /// <param name="nameId"></param>
        /// <param name="soureFileUrl"></param>
        /// <param name="Prefix"></param>
        /// <param name="upLoadPath"></param>
        public void MoveSeasonDishImage(Guid nameId, string soureFileUrl, string Prefix, string upLoadPath)
        {
            try
            {
                //以菜式编号确定目标文件名
                string relativePath = upLoadPath;
                // The target name is Prefix + Guid2String(nameId) + ".png". With Prefix "D" this
                // gives "D<id>.png", the same name SeasonDishInitData registers for the large
                // picture.
                string url = Path.Combine(relativePath, Prefix + "" + Guid2String(nameId) + ".png");
                E0571.Framework.IO.Directory.CreateDirectory(Server.MapPath(relativePath), false);
                if (System.IO.File.Exists(Server.MapPath(url)))
                {
                    System.IO.File.Delete(Server.MapPath(url));
                }
                // The source is mapped with Server.MapPath, so the image paths in the XML must be
                // virtual or app-relative paths.
                System.IO.File.Copy(Server.MapPath(soureFileUrl), Server.MapPath(url), true);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 初始化当季数据
        /// </summary>
        public void SeasonDishInitData()
        {
            try
            {
                System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                // With no resolver, external DTDs and entities referenced by the file are not
                // fetched during Load.
                xmlDoc.XmlResolver = null;
                // The path has no "~/", so MapPath resolves it relative to the folder of the
                // current request.
                xmlDoc.Load(Server.MapPath("App_Data/SeasonDish.xml"));
                System.Xml.XmlElement xmlElem = xmlDoc.DocumentElement; //拿到根节点
                // Categories get a 1-based order. It is incremented after the if, so a category
                // whose Add returns false still uses up its number.
                int index = 1;
                // Every child of the root is read through Attributes["name"]. A comment node or an
                // element without that attribute throws here and stops the import.
                foreach (System.Xml.XmlNode itemNode in xmlElem.ChildNodes)//itemNode 菜式类别节点
                {
                    string productType = itemNode.Attributes["name"].Value;//菜式类别

                    #region 添加菜式类别
                    ProductType pt = new ProductType();
                    pt.ConnectString = SiteConfig.ConnectString;
                    // ptTypeId is passed by ref so Add can set it. Its value after the call
                    // becomes the category id of every dish in this node.
                    Guid? ptTypeId = new Guid();
                    if (pt.Add(ref  ptTypeId, index, productType, UserState.DepartmentID))//添加菜式类别
                    {
                        // Dish order within the category is 1-based and advances even when a
                        // dish's Add returns false.
                        int dishIndex = 1;
                        foreach (System.Xml.XmlNode itemDish in itemNode.ChildNodes)//菜式节点
                        {
                            string dishname = itemDish.Attributes["name"].Value; //菜式名
                            string englishname = itemDish.Attributes["englishname"].Value; //菜式实英文字名
                            // All listed attributes must exist, or a NullReferenceException is
                            // thrown. decimal.Parse and byte.Parse use the current culture and
                            // throw on bad text. The byte fields also throw for values outside
                            // 0–255.
                            decimal price = decimal.Parse(itemDish.Attributes["price"].Value); //价格
                            string unit = itemDish.Attributes["unit"].Value;  //单位
                            string englishunit = itemDish.Attributes["englishunit"].Value; //单位英文

                            string productno = itemDish.Attributes["productno"].Value;//菜编号
                            string cookingwey = itemDish.Attributes["cookingway"].Value;//烹制方法 
                            string englishcookingway = itemDish.Attributes["englishcookingway"].Value; //烹制方法 英文
                            decimal departmentprice = decimal.Parse(itemDish.Attributes["departmentprice"].Value);//部门价格
                            Byte salestatus = byte.Parse(itemDish.Attributes["salestatus"].Value); //销售状态
                            byte pricePersntion = byte.Parse(itemDish.Attributes["pricepostion"].Value); // 价格位置

                            string seasonimage = itemDish.Attributes["seasonimage"].Value; //小图片
                            string seasondetailimage = itemDish.Attributes["seasondetailimage"].Value; //大图片

                            string color = itemDish.Attributes["color"].Value;  //菜式字体颜色

                            #region
                            SeasonDish product = new SeasonDish();
                            product.ConnectString = SiteConfig.ConnectString;
                            // The ProductId read after a successful Chinese Add keys the English
                            // update, both picture records and both image file names.
                            if (product.Add(false, 2, price, productno, Guid.Parse(ptTypeId.ToString()), UserState.DepartmentID, salestatus, departmentprice,false ,1 ,"zh-cn", dishname, cookingwey, unit, pricePersntion, color,dishIndex,"", false))//添加中文菜式
                            {
                                product.Update(product.ProductId,false, 2, price, productno, Guid.Parse(ptTypeId.ToString()), false, 1, departmentprice, salestatus, "en-us", UserState.DepartmentID, englishname, englishcookingway, englishunit, pricePersntion, color, dishIndex, "", false);
                                PictureSpecification ps = new PictureSpecification();
                                ps.ConnectString = SiteConfig.ConnectString;
                                //添加小图片
                                Guid smallPicSpecNo = ps.GetSpecGuidByNo((int)PicMode.小图片); //小图片
                                Guid dPicSpecNo = ps.GetSpecGuidByNo((int)PicMode.D_时价菜大图片);//时价菜大图片
                                ProductPicture pp = new ProductPicture();
                                pp.ConnectString = SiteConfig.ConnectString;
                                #region
                                Guid newGuid = System.Guid.NewGuid();
                                Guid DnewGuid = System.Guid.NewGuid();
                                // The registered names, "<id>.png" and "D<id>.png", must stay in
                                // step with the prefixes passed to MoveSeasonDishImage below.
                                pp.Add(newGuid, smallPicSpecNo, Guid2String(product.ProductId) + ".png", 1, 0, "", 3, product.ProductId, UserState.DepartmentID);
                                pp.Add(DnewGuid, dPicSpecNo, "D" + Guid2String(product.ProductId) + ".png", 1, 0, "", 3, product.ProductId, UserState.DepartmentID);
                                // The files are copied after the records are added. If a copy
                                // throws, the loop stops with no rollback in this method, and
                                // dishes already added stay in place.
                                MoveSeasonDishImage(product.ProductId, seasonimage, "", DishUploadFilePath);
                                MoveSeasonDishImage(product.ProductId, seasondetailimage, "D", DishUploadFilePath);
                                #endregion
                            }
                            dishIndex++;
                            #endregion
                        }
                    }
                    #endregion
                    index++;
                }
            }
            catch (Exception ex)
            {
                // Only the message is kept; the original exception type and stack trace are not
                // passed on.
                throw new Exception(ex.Message);
            }
        }
        #endregion
    }
}
