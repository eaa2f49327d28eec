/*
 * On the first page load, drink catalogue data is imported from App_Data/Drink.xml into the
 * current department. Each top-level XML node becomes a product type, and each of its child nodes
 * becomes a drink. Each drink gets a Chinese record through Add and an English record through
 * Update on the same product id. Two picture records are then registered for the drink, and its
 * small and large image files are copied into the dish upload folder. MoveDrinkImage builds the
 * file names from the same product id and prefixes that the picture records use.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using telveDor;
using System.Xml;
using System.IO;

namespace melvaTorManagementWeb
{
    public partial class DrinkInit : PageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The import runs only on the first GET, so a postback of form1 does not insert the
            // catalogue a second time.
            if (!IsPostBack)
            {
                DrinkInitData();
            }
        }
        public static string DishUploadFilePath
        {
            get
            {
                // The comparison is an exact, case-sensitive match on "Cloud". Any other setting
                // value selects the shared folder.
                if (SiteConfig.AppSetting("ServerType") == "Cloud")
                {
                    // A cloud deployment keeps a separate image folder for each department, with
                    // the DepartmentID placed between UserFiles and Dish.
                    return string.Format("~/UserFiles/{0}/Dish/", UserState.DepartmentID);
                }
                else
                {
                    // The format string has no placeholders, so this always returns the fixed
                    // shared path.
                    return string.Format("~/UserFiles/Dish/", new object[0]);
                }
            }
        }

        /// <summary>
        /// 把酒水图片从前台推动后台目录里去！
        /// </summary>
        /// <param name="nameId"></param>
        /// <param name="soureFileUrl"></param>
        /// <param name="Prefix"></param>
        /// <param name="upLoadPath"></param>
        public void MoveDrinkImage(Guid nameId, string soureFileUrl, string Prefix, string upLoadPath)
        {
            try
            {
                string dir = upLoadPath; //菜品图片上传目录
                // The name is Prefix, then Guid2String(nameId), then ".png". For example, prefix
                // "D" gives "D<id>.png", which matches the file names registered for the detail
                // picture in DrinkInitData.
                var picPath = Path.Combine(dir, string.Format(Prefix + "{0}{1}", Guid2String(nameId), ".png"));
                // The target folder is created on its mapped physical path before the copy, so the
                // copy does not fail on a missing directory.
                ELMEVEX.Framework.IO.Directory.CreateDirectory(Server.MapPath(dir), false);
                if (File.Exists(Server.MapPath(picPath)))
                {
                    File.Delete(Server.MapPath(picPath));
                }
                File.Copy(Server.MapPath(soureFileUrl), Server.MapPath(picPath), true);
            }
            catch (Exception)
            {

                // A bare throw rethrows the original exception with its stack trace.
                throw;
            }
        }

        /// <summary>
        /// 加载酒水量体文件
        /// </summary>
        public void DrinkInitData()
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // The path is relative, so Server.MapPath resolves it against the current page's
                // folder, not the application root.
                xmlDoc.Load(Server.MapPath("App_Data/Drink.xml"));
                XmlElement xmlRoot = xmlDoc.DocumentElement;
                
                // Type sort numbers follow XML order, starting at 1.
                int _TypeSort = 1;
                //1. 读取第1级酒水类型
                foreach (XmlNode nodeType in xmlRoot.ChildNodes)
                {
                    #region | 添加酒水类型 |

                    //酒水类型名称
                    string typeName = nodeType.Attributes["name"].Value;
                  
                    //酒水类型管理层统一添加类型
                    ProductType type = new ProductType();
                    type.ConnectString = SiteConfig.ConnectString;
                    // The id starts as Guid.Empty and is passed by ref. The drinks below read
                    // whatever value Add leaves in it.
                    var tempProductTypeId=(Guid?)new Guid();
                    // If Add returns false, every drink under this type is skipped. Its sort
                    // number is still used up.
                    if (type.Add(ref tempProductTypeId, _TypeSort, typeName, UserState.DepartmentID))
                    {
                        // Drink sort numbers restart at 1 for each type. A missing attribute (the
                        // indexer returns null) or a non-numeric price, salestatus or pricepostion
                        // throws, which stops the rest of the import.
                        int _productSort = 1;
                        //2. 读取第2级酒水
                        foreach (XmlNode nodeDrink in nodeType.ChildNodes)
                        {
                            #region |读取酒水特征|

                            //酒水中文名称
                            string drinkName = nodeDrink.Attributes["name"].Value;
                            //酒水英文名称
                            string drinkEnglishName = nodeDrink.Attributes["englishname"].Value;
                            //价格
                            decimal drinkPrice = decimal.Parse(nodeDrink.Attributes["price"].Value);
                            //酿造年份
                            string drinkyear = nodeDrink.Attributes["year"].Value;
                            //产地（中文）
                            string drinkplace = nodeDrink.Attributes["place"].Value;
                            //产地（英文）
                            string drinkenglishplace = nodeDrink.Attributes["englishplace"].Value;
                            //容量
                            string drinkcapacity = nodeDrink.Attributes["capacity"].Value;
                            //温度
                            string drinktemperature = nodeDrink.Attributes["temperature"].Value;
                            //度数
                            string drinkprecision = nodeDrink.Attributes["precision"].Value;
                            //销售状态
                            Byte drinksalestatus = Byte.Parse(nodeDrink.Attributes["salestatus"].Value);
                            //资源编号
                            string drinkproductno = nodeDrink.Attributes["productno"].Value;
                            //销售价格
                            decimal drinkdepartmentprice = decimal.Parse(nodeDrink.Attributes["departmentprice"].Value);
                            //价格位置
                            byte pricepostion = Byte.Parse(nodeDrink.Attributes["pricepostion"].Value);
                            //价格颜色
                            string pricecolor = nodeDrink.Attributes["pricecolor"].Value;
                            //酒水小图像
                            string drinkimage = nodeDrink.Attributes["drinkimage"].Value;
                            //酒水大图像
                            string drinkdetailimage = nodeDrink.Attributes["drinkdetailimage"].Value;

                            #endregion

                            #region | 添加酒水图像 |

                            //中英文酒水对象实例
                            Drink cn = new Drink();
                            // cn and cndrink refer to the same object, and en and endrink
                            // likewise. Only two Drink instances exist.
                            cn.ConnectString = SiteConfig.ConnectString;
                            Drink cndrink = cn;
                            Drink en = new Drink();
                            en.ConnectString = SiteConfig.ConnectString;
                            Drink endrink = en;
                           
                            //添加酒水
                            if (cndrink.Add(drinkName, "zh-cn", UserState.DepartmentID, drinkyear, drinkplace, drinkcapacity, drinktemperature, drinkprecision, false, 4, drinkPrice, drinkproductno,Guid.Parse(tempProductTypeId.ToString()), drinksalestatus, drinkdepartmentprice, false, 1, pricepostion, pricecolor, _productSort, "",false)
                                && endrink.Update(cndrink.ProductId, drinkEnglishName, "en-us", UserState.DepartmentID, drinkyear, drinkenglishplace, drinkcapacity, drinktemperature, drinkprecision, false, 4, drinkPrice, drinkproductno,Guid.Parse(tempProductTypeId.ToString()), drinksalestatus, drinkdepartmentprice, false,  1, pricepostion, pricecolor,  _productSort,"",false))
                            {
                               
                                // This is reached only if both calls return true. Because &&
                                // short-circuits, Update is skipped when Add fails. Update uses
                                // cndrink.ProductId read after Add, so the English row shares the
                                // Chinese row's product id.
                                PictureSpecification ps1 = new PictureSpecification();
                                ps1.ConnectString = SiteConfig.ConnectString;
                                PictureSpecification ps1Cn = ps1;
                                // Picture specification ids are looked up by the integer value of
                                // each PicMode member: one for the small image and one for the
                                // large image.
                                Guid xImgId1 = ps1Cn.GetSpecGuidByNo(Convert.ToInt32(PageBase.PicMode.小图片));
                                Guid xImgId2 = ps1Cn.GetSpecGuidByNo(Convert.ToInt32(PageBase.PicMode.D_酒水香烟大图片));
                                ProductPicture po = new ProductPicture();
                                po.ConnectString = SiteConfig.ConnectString;
                                ProductPicture poCn = po;
                                // Each picture record gets a fresh id, so running the import again
                                // creates new picture rows.
                                var productPictureId = Guid.NewGuid();
                                var drinkDetailsPictureId= Guid.NewGuid();
                               
                                // The registered names are "<id>.png" and "D<id>.png". These match
                                // the files that the two MoveDrinkImage calls write with prefix ""
                                // and "D".
                                poCn.Add(productPictureId,xImgId1, PageBase.Guid2String(cndrink.ProductId) + ".png", 1, 0, "", 3, cndrink.ProductId, UserState.DepartmentID);
                                poCn.Add(drinkDetailsPictureId , xImgId2, "D" + PageBase.Guid2String(cndrink.ProductId) + ".png", 1, 0, "", 3, cndrink.ProductId, UserState.DepartmentID);

                                #region 批量导入酒水图片
                                //批量导入酒水图片
                                MoveDrinkImage(cndrink.ProductId, drinkimage, "", DishUploadFilePath);
                                // The source paths come straight from the XML attributes and go
                                // through Server.MapPath, so they must resolve as app or
                                // page-relative paths.
                                MoveDrinkImage(cndrink.ProductId, drinkdetailimage, "D", DishUploadFilePath);
                                #endregion
                            }
                            #endregion

                            // The counter advances even when the drink was not saved, which leaves
                            // gaps in the sort order.
                            _productSort++;
                        }
                    }

                    #endregion

                    _TypeSort++;
                }
            }
            catch (Exception Ex)
            {
                // Callers receive a plain Exception that carries only the message. The original
                // type and stack are not attached.
                throw new Exception(Ex.Message);
            }
        }
    }
}
