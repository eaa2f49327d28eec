/*
 * Imports dish, drink and seasonal-dish records from an uploaded Excel workbook, with one button
 * per kind of record. Each import saves the upload under a date-based name in the promotion upload
 * folder. It then reads one worksheet through the Jet OleDb provider, which JetConnection allows
 * only on Windows, and walks the rows in order. For each row it adds a zh-cn record and, when that
 * succeeds, updates its en-us counterpart under the same product id, passing a row counter that
 * starts at 1. Any exception stops the remaining rows and shows its message in an alert, and rows
 * already written are not rolled back here. The path properties and MoveDishImage pick
 * per-department folders in cloud mode and copy dish images into them.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.OleDb;
using E0571.Framework.IO;
using telveDor;

namespace melvaTorManagementWeb.InitData
{
    public partial class InitExcel : PageBase
    {
        #region Page
        /// <summary>
        /// Nothing happens on load; all work starts from the three upload button handlers.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        #endregion

        #region DishUploadPath

        /// <summary>
        /// 菜品上传路径
        /// </summary>
        public static string DishUploadFilePath
        {
            // When the ServerType setting is exactly "Cloud" (case-sensitive, and a missing
            // setting counts as not cloud), files go into a folder per department: department X
            // gives ~/UserFiles/X/Dish/. Otherwise every department shares ~/UserFiles/Dish/. The
            // property is evaluated on every read, so it follows the current user's department.
            get
            {
                if (SiteConfig.AppSetting("ServerType") == "Cloud")
                {
                    return string.Format("~/UserFiles/{0}/Dish/", UserState.DepartmentID);
                }
                else
                {
                    return "~/UserFiles/Dish/";
                }
            }
        }

        /// <summary>
        /// 菜品备注中文上传路径
        /// </summary>
        public static string DishNoteCnUploadFilePath
        {
            // Same cloud rule as DishUploadFilePath, with a cn subfolder for Chinese note files.
            get
            {
                if (SiteConfig.AppSetting("ServerType") == "Cloud")
                {
                    return string.Format("~/UserFiles/{0}/Dish/cn/", UserState.DepartmentID);
                }
                else
                {
                    return "~/UserFiles/Dish/cn/";
                }
            }
        }

        /// <summary>
        /// 菜品备注英文上传路径
        /// </summary>
        public static string DishNoteEnUploadFilePath
        {
            // Same cloud rule again, with an en subfolder for English note files.
            get
            {
                if (SiteConfig.AppSetting("ServerType") == "Cloud")
                {
                    return string.Format("~/UserFiles/{0}/Dish/en/", UserState.DepartmentID);
                }
                else
                {
                    return "~/UserFiles/Dish/en/";
                }
            }
        }

        /// <summary>
        /// 移动菜品图片
        /// </summary>
        /// <param name="nameId">图片Guid</param>
        /// <param name="soureFileUrl">图片路径</param>
        /// <param name="Prefix">前缀</param>
        /// <param name="upLoadPath">图片位置</param>
        public void MoveDishImage(Guid nameId, string soureFileUrl, string Prefix, string upLoadPath)
        {
            try
            {
              
                //小图处理
                string upLoadFolder = upLoadPath;

                // Builds the target as folder + Prefix + Guid2String(nameId) + ".png". With
                // upLoadPath "~/UserFiles/Dish/" and Prefix "s_", it gives "~/UserFiles/Dish/s_"
                // followed by that id text and ".png". The extension is .png whatever the source
                // file type.
                string newFileUrl = System.IO.Path.Combine(upLoadFolder, string.Format(Prefix + "{0}{1}", Guid2String(nameId), "" + ".png"));

                //如果文件夹不存在,则创建
                E0571.Framework.IO.Directory.CreateDirectory(Server.MapPath(upLoadFolder), false);

                //如果文件存在删除文件
                if (System.IO.File.Exists(Server.MapPath(newFileUrl)))
                {
                    // The old target is removed before the source is checked, so when soureFileUrl
                    // doesn't exist the call leaves no file at the target.
                    System.IO.File.Delete(Server.MapPath(newFileUrl));
                }

                //移动文件
                if (System.IO.File.Exists(Server.MapPath(soureFileUrl)))
                {
                    // Copies rather than moves, so the source file stays where it was.
                    System.IO.File.Copy(Server.MapPath(soureFileUrl), Server.MapPath(newFileUrl), true);
                }

             
            }
            catch (Exception)
            {
                // A bare throw hands the exception to the caller with its original stack trace.
                throw;
            }
        }

        #endregion

        #region Promotion Path

        /// <summary>
        /// 上传路径
        /// </summary>
        public static string PromotionUploadFilePath
        {
            // Resolves to the same folders as DishUploadFilePath; all three imports save their
            // uploaded workbook here.
            get
            {
                if (SiteConfig.AppSetting("ServerType") == "Cloud")
                {
                    return string.Format("~/UserFiles/{0}/Dish/", UserState.DepartmentID);
                }
                else
                {
                    return "~/UserFiles/Dish/";
                }
            }
        }


        #endregion

        #region Jet

        /// <summary>
        /// The OleDb connection to the uploaded workbook. The Jet provider exists only on Windows;
        /// elsewhere (Mono has no OleDb, and an OleDbConnection it fails to make throws again when
        /// finalized, which stops the whole site) the import stops here and says so.
        /// </summary>
        private static OleDbConnection JetConnection(string connectionString)
        {
            // The platform is checked before the connection is constructed, so a non-Windows host
            // gets a clear exception, which each import's catch turns into an alert.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                throw new PlatformNotSupportedException("Excel导入经OleDb/Jet读取工作表，需要Windows服务器！");
            }
            // The connection is returned unopened; OleDbDataAdapter.Fill opens a closed connection
            // itself and closes it again afterwards.
            return new OleDbConnection(connectionString);
        }

        #endregion

        #region DishInitData

        public void DishInitData()
        {
            try
            {
                // The file name is the current short date with slashes removed plus ".xls". Which
                // separators remain depends on the server culture, and every upload on the same
                // day maps to the same path. The name is also written into the ExcelId text box.
                ExcelId.Text = DateTime.Now.ToShortDateString().Replace("/", "") + ".xls";

                string fileId = ExcelId.Text.ToString();

                string fileName = Server.MapPath(PromotionUploadFilePath + fileId);

                E0571.Framework.IO.Directory.CreateDirectory(Server.MapPath(PromotionUploadFilePath), false);
                // The upload must be on disk first because Jet reads the workbook from a file
                // path, not from the request.
                FileUploadExcelDish.SaveAs(fileName);

                // Jet 4.0 with Excel 8.0 reads the older .xls format and by default takes the
                // sheet's first row as column names. That is why the row lookups below use header
                // text.
                string connectionString = @"Provider=Microsoft.Jet.Oledb.4.0;Data Source=" + fileName + ";Extended Properties=Excel 8.0";
                OleDbConnection myConnection = JetConnection(connectionString);

                // Reads every row of the worksheet named 菜; a workbook without that sheet makes
                // Fill throw, and the catch shows the provider's message.
                OleDbDataAdapter my = new OleDbDataAdapter("Select * from [菜$]", myConnection);

                DataSet ds = new DataSet();

                my.Fill(ds, "Dish");

                int converCol = ds.Tables["Dish"].Columns.Count;
                int converRow = ds.Tables["Dish"].Rows.Count;

                // Tables[0] is the Dish table just filled, the only table in the set.
                if (ds.Tables[0].Rows.Count <= 0)
                {
                    Alert("文件没有可以导入的数据，请检查！");
                    return;
                }

                int i = 1;

                //逐条导入数据
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    #region 变量赋值
                    string CnClassName = row["一级类别"].ToString();
                    string CnClassName2 = row["二级类别"].ToString();
                    string CnTitle = row["中文名称"].ToString();
                    string EnTitle = row["英文名称"].ToString();
                    string Price = row["推荐价格"].ToString();
                    string CnSpeces = row["实际价格"].ToString();
                    string CnUnit = row["中文单位"].ToString();
                    string EnUnit = row["英文单位"].ToString();
                    // TryParse leaves Calorie at 0 when the cell is empty or not a number, so a
                    // bad calorie cell never stops the import.
                    decimal Calorie; decimal.TryParse(row["卡路里"].ToString(),out Calorie);
                    string Code = row["编码"].ToString();
                    // Maps whether the cell has text, not what the text is: an empty 价格位置 cell
                    // gives 2, and any text at all, even "0", gives 1.
                    byte PriceLocation = byte.Parse(string.IsNullOrEmpty(row["价格位置"].ToString()) ? "2" : "1");
                    string PriceColor = row["价格颜色"].ToString();
                    // A row counts as recommended only when the cell text is exactly "1"; "1.0" or
                    // any other text counts as not recommended.
                    bool IsRecommend = row["是否推荐"].ToString() == "1";
                    string CnContent = row["中文简介"].ToString();
                    string EnContent = row["英文简介"].ToString();
                    string CnMaterial = row["中文原料"].ToString();
                    string EnMaterial = row["英文原料"].ToString();
                    string CnNote = row["中文备注"].ToString();
                    string EnNote = row["英文备注"].ToString();

                    string CnTypeImg = row["中文菜类图片"].ToString();
                    string EnTypeImg = row["英文菜类图片"].ToString();
                    string CnTitleImg = row["中文标题图片"].ToString();

                    string Unit = row["单位"].ToString();
                    string Unit1 = row["单位"].ToString();
                    string ItemCode = row["品项编号"].ToString();
                    string CnItemName = row["品项名称"].ToString();
                    string EnItemName = row["品项名称"].ToString();
                    string CnItemSpec = row["品项名称"].ToString();
                    string EnItemSpec = row["品项名称"].ToString();
                    string CnItemMaterial = row["品项名称"].ToString();
                    string EnItemMaterial = row["品项名称"].ToString();
                    string CnItemNote = row["品项名称"].ToString();
                    string EnItemNote = row["品项名称"].ToString();
                    // decimal.Parse throws on an empty or non-numeric 单价 cell, which jumps to the
                    // catch and ends the whole import at that row.
                    decimal ItemPrice = decimal.Parse(row["单价"].ToString());

                    string productID = string.Empty;

                    string ClassName = row["类别名称"].ToString();
                    #endregion

                    // A new ProductType and new data controllers are created for each row, each
                    // pointed at the site connection string.
                    ProductType productTypeCtl = new ProductType();
                    productTypeCtl.ConnectString = SiteConfig.ConnectString;

                    #region 写入中文

                    //写入菜数据
                    telveDor.Dish dishCtl = new telveDor.Dish();
                    dishCtl.ConnectString = SiteConfig.ConnectString;

                    telveDor.Dish enDishCtl = new telveDor.Dish();
                    enDishCtl.ConnectString = SiteConfig.ConnectString;

                    // The zh-cn record is added first, with the category id looked up from 类别名称
                    // within the department; Guid.Parse throws if that lookup's text is not a
                    // GUID. Only after a successful Add does the en-us Update run, keyed on
                    // dishCtl.ProductId, so both languages share one product. The Update's result
                    // is not checked, and the counter i is passed as the last argument to both
                    // calls.
                    if (dishCtl.Add(productID, "zh-cn", UserState.DepartmentID, CnItemName, CnItemSpec, CnItemMaterial, "", Calorie, Unit, CnItemNote, true, 1, 0.00M, ItemCode, Guid.Parse(productTypeCtl.ReturnIdByName(ClassName, UserState.DepartmentID).ToString()), 1, ItemPrice, true, 1, 1, "", "", false, i))
                    {
                        #region 英文
                        //写入英文菜类
                        if (enDishCtl.Update(dishCtl.ProductId, EnTitle, "en-us", UserState.DepartmentID, EnItemName, EnItemSpec, EnItemMaterial, "", Calorie, Unit1, EnItemNote, true, 1, 1.00M, ItemCode, Guid.Parse(productTypeCtl.ReturnIdByName(ClassName, UserState.DepartmentID).ToString()), 1, 0.00M, false, 1, 1, "", "", false, i))
                        {
                        }
                        #endregion
                    }
                    else
                    {
                        Alert(productID);
                    }
                    #endregion

                    // Advances once per row whether or not the add succeeded, so the numbering
                    // follows spreadsheet order.
                    i++;
                }
            }
            catch (Exception exp)
            {
                // Any failure while saving, reading or writing ends up here; rows already written
                // are kept and the remaining rows are skipped.
                Alert(exp.Message);
                return;
            }
        }
        #endregion

        #region DrinkInitData

        public void DrinkInitData()
        {
            try
            {
                ExcelId.Text = DateTime.Now.ToShortDateString().Replace("/", "") + ".xls";

                string fileId = ExcelId.Text.ToString();

                // Drinks use the same date-based file name and folder as dishes.
                string fileName = Server.MapPath(PromotionUploadFilePath + fileId);


                E0571.Framework.IO.Directory.CreateDirectory(Server.MapPath(PromotionUploadFilePath), false);
                FileUploadExcelDrink.SaveAs(fileName);

                string connectionString = @"Provider=Microsoft.Jet.Oledb.4.0;Data Source=" + fileName + ";Extended Properties=Excel 8.0";
                OleDbConnection myConnection = JetConnection(connectionString);

                // Reads the sheet named Sheet1, so the drink workbook must keep that sheet name.
                OleDbDataAdapter my = new OleDbDataAdapter("Select * from [Sheet1$]", myConnection);

                DataSet ds = new DataSet();

                my.Fill(ds, "Drink");

                int converCol = ds.Tables["Drink"].Columns.Count;
                int converRow = ds.Tables["Drink"].Rows.Count;

                if (ds.Tables[0].Rows.Count <= 0)
                {
                    Alert("文件没有可以导入的数据，请检查！");
                    return;
                }

                int i = 1;

                //逐条导入数据
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    #region 变量赋值
                    // The Chinese and English names both come from 品项名称, trimmed of surrounding
                    // spaces.
                    string msDish2 = row["品项名称"].ToString().Trim();
                    string msDishs = row["品项名称"].ToString().Trim();
                    // Parse throws on a blank or non-numeric price, ending the import at that row.
                    decimal Price = decimal.Parse(row["单价"].ToString());
                    string ImgPath = "";
                    string midleImgPath = "";
                    string littleImgPath = "";
                    string CnNote = "";
                    string CnContent = "25";
                    string EnContent = "25";
                    byte IsRecommend = 1;
                    string Code = row["品项编号"].ToString();
                    decimal Calorie = decimal.Parse(row["单价"].ToString());
                    byte PriceLocation = 1;
                    string PriceColor = "000000";
                    string CnClassName = row["类别名称"].ToString();
                    #endregion

                    #region 写入中文
                    ProductType productTypeCtl = new ProductType();
                    productTypeCtl.ConnectString = SiteConfig.ConnectString;

                    telveDor.Drink drinkCtl = new telveDor.Drink();
                    drinkCtl.ConnectString = SiteConfig.ConnectString;

                    telveDor.Drink enDrinkCtl = new telveDor.Drink();
                    enDrinkCtl.ConnectString = SiteConfig.ConnectString;

                    // Adds the zh-cn drink, then on success updates the en-us version under
                    // drinkCtl.ProductId with the same category, price and counter.
                    if (drinkCtl.Add(msDish2, "zh-cn", UserState.DepartmentID, ImgPath, midleImgPath, CnNote, CnContent, EnContent, false, 4, Price, Code, Guid.Parse(productTypeCtl.ReturnIdByName(CnClassName, UserState.DepartmentID).ToString()), IsRecommend, Calorie, false, 1, PriceLocation, PriceColor, i, "", false))
                    {
                        //写入英文菜类
                        if (enDrinkCtl.Update(drinkCtl.ProductId, msDishs, "en-us", UserState.DepartmentID, ImgPath, littleImgPath, CnNote, CnContent, EnContent, false, 4, Price, Code, Guid.Parse(productTypeCtl.ReturnIdByName(CnClassName, UserState.DepartmentID).ToString()), IsRecommend, Calorie, false, 1, PriceLocation, PriceColor, i, "", false))
                        {
                        }

                    }
                    else
                    {
                        // The failed row's name is shown, and the loop continues with the next
                        // row.
                        Alert(msDish2);
                    }
                    #endregion

                    i++;
                }
            }
            catch (Exception exp)
            {
                // Same handling as the dish import: the message is shown and later rows are not
                // processed.
                Alert(exp.Message);
                return;
            }
        }
        #endregion

        #region SeasonDishInitData

        public void SeasonDishInitData()
        {
            try
            {
                ExcelId.Text = DateTime.Now.ToShortDateString().Replace("/", "") + ".xls";

                string fileId = ExcelId.Text.ToString();

                // Seasonal dishes share the date-based file name too, so uploading dishes, drinks
                // and seasonal dishes on one day reuses a single file path.
                string fileName = Server.MapPath(PromotionUploadFilePath + fileId);


                E0571.Framework.IO.Directory.CreateDirectory(Server.MapPath(PromotionUploadFilePath), false);
                FileUploadExcelSeason.SaveAs(fileName);

                string connectionString = @"Provider=Microsoft.Jet.Oledb.4.0;Data Source=" + fileName + ";Extended Properties=Excel 8.0";
                OleDbConnection myConnection = JetConnection(connectionString);

                // Also reads Sheet1; the filled table is named Drink, which is only a name inside
                // this DataSet.
                OleDbDataAdapter my = new OleDbDataAdapter("Select * from [Sheet1$]", myConnection);

                DataSet ds = new DataSet();

                my.Fill(ds, "Drink");

                int converCol = ds.Tables["Drink"].Columns.Count;
                int converRow = ds.Tables["Drink"].Rows.Count;

                if (ds.Tables[0].Rows.Count <= 0)
                {
                    Alert("文件没有可以导入的数据，请检查！");
                    return;
                }

                int i = 1;

                //逐条导入数据
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    #region 变量赋值
                    string msDish2 = row["品项名称"].ToString().Trim();
                    string msDishs = row["品项名称"].ToString().Trim();
                    decimal Price = decimal.Parse(row["单价"].ToString());
                    // 单位 feeds both the Chinese and the English unit.
                    string Unit = row["单位"].ToString();
                    string Unit1 = row["单位"].ToString();
                    string Code = row["品项编号"].ToString();
                    string CnNote = "";
                    string CnContent = "";
                    byte IsRecommend = 1;

                    decimal QuickCount = decimal.Parse(row["单价"].ToString());

                    byte QuickCount2 = 1;

                    string PriceColor = "FFFFFF";
                    string CnClassName = row["类别名称"].ToString();
                    #endregion

                    #region 写入中文
                    ProductType productTypeCtl = new ProductType();
                    productTypeCtl.ConnectString = SiteConfig.ConnectString;

                    SeasonDish seasonDishCtl = new SeasonDish();
                    seasonDishCtl.ConnectString = SiteConfig.ConnectString;

                    // Unlike the other imports, a single SeasonDish instance does both the zh-cn
                    // Add and the en-us Update, reading its own ProductId between the two calls.
                    if (seasonDishCtl.Add(false, 2, Price, Code, Guid.Parse(productTypeCtl.ReturnIdByName(CnClassName, UserState.DepartmentID).ToString()), UserState.DepartmentID, IsRecommend, QuickCount, false, 1, "zh-cn", msDish2, CnNote, Unit, QuickCount2, PriceColor, i, "", false))
                    {
                        //写入英文菜类
                        if (seasonDishCtl.Update(seasonDishCtl.ProductId, false, 2, (decimal)IsRecommend, Code, Guid.Parse(productTypeCtl.ReturnIdByName(CnClassName, UserState.DepartmentID).ToString()), false, 1, QuickCount, IsRecommend, "en-us", UserState.DepartmentID, msDishs, CnContent, Unit1, QuickCount2, PriceColor, i, "", false))
                        {
                        }

                    }
                    else
                    {
                        // Shows the item name when the add fails and carries on with the next row.
                        Alert(msDish2);
                    }
                    #endregion

                    i++;
                }
            }
            catch (Exception exp)
            {
                Alert(exp.Message);
                return;
            }
        }
        #endregion
        #region 导入数据

        #region 从本地上传Excel

        /// <summary>
        /// 上传菜品数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void UploadExcelDishBtn_Click(object sender, EventArgs e)
        {
            // Runs the dish import on this request, using the file posted in FileUploadExcelDish.
            DishInitData();
        }

        /// <summary>
        /// 上传饮品数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void UploadExcelDrinkBtn_Click(object sender, EventArgs e)
        {
            // Runs the drink import using the file posted in FileUploadExcelDrink.
            DrinkInitData();
        }

        /// <summary>
        /// 上传时令
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void UploadExcelSeasonBtn_Click(object sender, EventArgs e)
        {
            // Runs the seasonal-dish import using the file posted in FileUploadExcelSeason.
            SeasonDishInitData();
        }
        #endregion

        #endregion
    }
}
