/*
 * Opens the data-initialisation pages of the shared site and checks their effects straight in the
 * iMenuDeveloper database and the UserFiles folder. Counts are taken before and after, because
 * other tests on the same site add rows and pictures too.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace BackEnd.Tests.Web
{
    /// <summary>
    /// InitData/InitData.aspx (the menu of InitData/InitCloudData.xml seeded on opening), InitData/InitExcel.aspx
    /// (Excel import through OleDb/Jet), InitData/UpdateXML.aspx and UpdateViewSetUp.aspx over HTTP.
    /// </summary>
    [Collection("WebSite")]
    public class InitDataTests
    {
        readonly WebSite site;
        public InitDataTests(WebSite site) { this.site = site; }

        /// <summary>
        /// COUNT(*) comes back from ExecuteScalar as a boxed int, so the cast holds for counting
        /// queries only.
        /// </summary>
        int Count(string sql) { return (int)Scalar(sql); }

        /// <summary>
        /// Each query opens and disposes its own connection, and returns the first column of the
        /// first row.
        /// </summary>
        object Scalar(string sql)
        {
            using (var c = new System.Data.SqlClient.SqlConnection(site.Sql.ConnectionString("iMenuDeveloper")))
            {
                c.Open();
                var cmd = c.CreateCommand();
                cmd.CommandText = sql;
                return cmd.ExecuteScalar();
            }
        }

        [Fact]
        public void OpeningInitDataSeedsTheMenuOfTheXmlFileOnlyWhenSignedIn()
        {
            // Six names in two languages. The count rises by six after seeding.
            const string dishes = "SELECT COUNT(*) FROM viewProduct WHERE Name IN (N'宫保鸡丁', N'麻婆豆腐', N'青岛啤酒', N'燕京啤酒', N'Kung Pao Chicken', N'Tsingtao Beer')";
            // DrinkInit.aspx, opened by another test of the site, seeds 青岛啤酒 too: count from what is there.
            int before = Count(dishes);
            // A browser that is not signed in ends at /Cloud.aspx, and the dish count stays as it
            // was.
            Assert.EndsWith("/Cloud.aspx", site.NewBrowser().Get("InitData/InitData.aspx").Url);
            Assert.Equal(before, Count(dishes));

            string userFiles = Path.Combine(site.SiteFolder, "UserFiles");
            // Other tests of the site upload dish pictures too: count the seeded ones alone.
            System.Func<int> pictures = () => Directory.GetDirectories(userFiles).Where(d => Directory.Exists(Path.Combine(d, "Dish")))
                .SelectMany(d => Directory.GetFiles(Path.Combine(d, "Dish"), "D*.png")).Count();
            int uploaded = pictures();
            var browser = site.SignIn();
            var page = browser.Get("InitData/InitData.aspx");
            Assert.Equal(200, page.Status);
            // The dishes' name pictures are served where DishPicture.aspx reads them (cn/…, en/…).
            var names = Regex.Matches(browser.Get("DishPicture.aspx?id=" + Scalar("SELECT ProductId FROM Dish WHERE Name = N'宫保鸡丁'")).Html, "imageurl=\"\\./([^\"]+/[ce]n/n[^\"]+)\"");
            Assert.Equal(2, names.Count);
            foreach (Match name in names)
                Assert.Equal(200, browser.Get(name.Groups[1].Value).Status);
            Assert.Contains("数据初始化成功！", page.Alerts);
            // All six names are added, even when some already existed, so the count goes from
            // before to before plus six.
            Assert.Equal(before + 6, Count(dishes));
            Assert.Equal(1, Count("SELECT COUNT(*) FROM viewCookStyle WHERE Name = N'中餐'"));
            Assert.Equal(2, Count("SELECT COUNT(*) FROM viewCuisines WHERE Name IN (N'热菜', N'啤酒') AND LanguageId = 'zh-cn'"));
            // Seeding adds four D*.png dish pictures.
            Assert.Equal(uploaded + 4, pictures());
        }

        [Fact]
        public void ExcelImportSaysTheJetReadNeedsWindowsAndTheSiteGoesOn()
        {
            var browser = site.SignIn();
            // A few leading bytes under an .xls name are enough to reach the import step.
            var result = browser.Get("InitData/InitExcel.aspx").Attach("FileUploadExcelDish", "menu.xls", new byte[] { 0xD0, 0xCF, 0x11, 0xE0 }).Click("UploadExcelDishBtn");
            Assert.Equal(200, result.Status);
            Assert.Contains("Excel导入经OleDb/Jet读取工作表，需要Windows服务器！", result.Alerts);
            // The site keeps serving other pages after the refused import, including
            // UpdateViewSetUp.aspx for a browser that is not signed in.
            Assert.Equal(200, browser.Get("InitData/UpdateXML.aspx").Status);
            Assert.Equal(200, site.NewBrowser().Get("UpdateViewSetUp.aspx").Status);
        }
    }
}
