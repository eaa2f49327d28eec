/*
 * Drives the product pages of the shared site in a signed-in browser. Each product kind is added,
 * listed with its two prices, edited and sometimes deleted, and its pictures are uploaded and then
 * fetched to check they are served. ProductPages holds the shared steps: RowMatch reads values out
 * of a list row, EnsureProductType makes sure a type exists before a product needs it, and AddDish
 * adds a dish through Dish.aspx. The names used differ from those seeded by InitDataTests,
 * DrinkInit.aspx and SeasonDish_Init.aspx.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace BackEnd.Tests.Web
{
    /// <summary>
    /// Product types, dishes, drinks, cigarettes, seasonal dishes and set meals with their pictures,
    /// over HTTP (ProductType.aspx, Dish.aspx, DishPicture.aspx, DishPreview.aspx,
    /// Dish_ProductPicture.aspx, Drink.aspx, DrinkInit.aspx, Drink_Picture.aspx, CigarettePage.aspx,
    /// SeasonDish.aspx, SeasonDish_Init.aspx, CurrentPriceDishPicture.aspx, ProductSetPage.aspx).
    /// </summary>
    [Collection("WebSite")]
    public class ProductPagesTests
    {
        readonly WebSite site;
        public ProductPagesTests(WebSite site) { this.site = site; }

        [Fact]
        public void ProductTypesRefuseADuplicateName()
        {
            var browser = site.SignIn();
            // The list shows the highest order numbers first, ten to a page: these two stay on the
            // first page whatever types the other tests of the site have added.
            var page = browser.Get("ProductType.aspx").Click("ibtnAdd").Set("txtName", "凉菜类").Set("txtOrderNo", "98").Click("lbtnSave");
            page = page.Click("ibtnAdd").Set("txtName", "汤类").Set("txtOrderNo", "99").Click("lbtnSave");
            Assert.Contains("凉菜类", page.Text);
            Assert.Contains("汤类", page.Text);

            // A different order number does not help: the name decides the refusal.
            page = page.Click("ibtnAdd").Set("txtName", "汤类").Set("txtOrderNo", "97").Click("lbtnSave");
            Assert.Contains("该商品类型名称已存在，商品类型不重复!", page.Alerts);

            page = browser.Get("ProductType.aspx");
            // The list is reloaded first, and the row link comes from a page that holds no alert.
            page = page.Click(page.InRow("汤类", "lbtnEdit"));
            Assert.Equal("汤类", page.Value("txtName"));
            page = page.Set("txtName", "汤羹类").Click("lbtnSave");
            Assert.Contains("汤羹类", page.Text);
            page = page.Click(page.InRow("凉菜类", "lbtnDelete"));
            Assert.DoesNotContain("凉菜类", page.Text);
        }

        [Fact]
        public void DishesWithTheirPicturesAndPreview()
        {
            var browser = site.SignIn();
            // Not the dishes of InitCloudData.xml, which InitDataTests seeds on the same site.
            ProductPages.AddDish(browser, "辣子鸡丁", "48", "45", false);
            var page = ProductPages.AddDish(browser, "干煸豆角", "22", "20", false);
            // The sale price and the department price are kept apart.
            Assert.Contains("48.00", ProductPages.RowMatch(page, "辣子鸡丁", "(<tr.*)"));
            Assert.Contains("45.00", ProductPages.RowMatch(page, "辣子鸡丁", "(<tr.*)"));

            // The edit form shows the sale price with two decimals, as the list does.
            page = page.Click(page.InRow("辣子鸡丁", "lbtnEdit"));
            Assert.Equal("48.00", page.Value("txtSalePrice"));
            page = page.Set("txtSalePrice", "52").Set("txtDepartmentPrice1", "50").Click("lbtnSave");
            Assert.Contains("52.00", ProductPages.RowMatch(page, "辣子鸡丁", "(<tr.*)"));
            // lbtnRec marks the dish recommended, which the row then shows as 是.
            page = page.Click(page.InRow("辣子鸡丁", "lbtnRec"));
            Assert.Contains(">是<", ProductPages.RowMatch(page, "辣子鸡丁", "(<tr.*)"));

            // The row's link to DishPicture.aspx carries the dish id after the first '='. For
            // example, "DishPicture.aspx?id=abc" gives "abc".
            string pictures = ProductPages.RowMatch(page, "辣子鸡丁", "href=\"(DishPicture\\.aspx[^\"]+)\"");
            string id = pictures.Substring(pictures.IndexOf('=') + 1);
            // A dish picture and a cn name picture are uploaded together. The save goes back to
            // Dish.aspx, and the chosen price position is kept.
            page = browser.Get(pictures).Attach("xDishPictureUpload", "dish.png", ProductPages.Png)
                .Attach("xDishPictureNameCnUpload", "name.png", ProductPages.Png).Set("rblPriceDisplayPosition", "2").Click("lbtnSave");
            Assert.EndsWith("/Dish.aspx", page.Url);
            page = browser.Get(pictures);
            Assert.Equal("2", page.Value("rblPriceDisplayPosition"));
            // Of the two images, the first is the preview's background and the second also appears
            // in the preview.
            var images = Regex.Matches(page.Html, "imageurl=\"\\./([^\"]+\\.png)\"");
            Assert.Equal(2, images.Count);
            foreach (Match image in images)
                Assert.Equal(200, browser.Get(image.Groups[1].Value).Status);

            page = browser.Get("DishPreview.aspx?id=" + id);
            Assert.Contains("background-image:url(./" + images[0].Groups[1].Value + ")", page.Html);
            Assert.Contains(images[1].Groups[1].Value, page.Html);

            string productPictures = "Dish_ProductPicture.aspx?id=" + id + "&Type=1&PictureType=1";
            page = browser.Get(productPictures);
            // Picture rows are counted by their selection boxes. At least the two pictures
            // uploaded above are there.
            int pictureRows = Regex.Matches(page.Html, "name=\"[^\"]*chkSelect\"").Count;
            Assert.True(pictureRows >= 2);
            foreach (Match thumbnail in Regex.Matches(page.Html, "<img class=\"imgPreview\" src=\"\\./([^\"]+\\.png)\""))
                Assert.Equal(200, browser.Get(thumbnail.Groups[1].Value).Status);
            // The upload is padded with 2048 zero bytes, so its stored size in KB reads 2 at the
            // end.
            page = page.Click("ibtnAdd").Select("dllPictureSpecification", "D_菜详细图片").Check("cblLanguage$0")
                .Attach("xPictureUrlUpload", "detail.png", ProductPages.Png.Concat(new byte[2048]).ToArray()).Click("lbtnSave");
            Assert.Contains("detail.png", page.Text);
            Assert.Equal(pictureRows + 1, Regex.Matches(page.Html, "name=\"[^\"]*chkSelect\"").Count);
            // Another row saved after that upload keeps its own file name; a row opened again keeps its size (KB).
            page = page.Click(page.InRow("/cn/n", "lbtnEdit"));
            // The name picture's row, opened for edit, shows a file that is served.
            Assert.Equal(200, browser.Get(Regex.Match(page.Html, "imageurl=\"\\./([^\"]+)\"").Groups[1].Value).Status);
            page = page.Click("lbtnSave");
            // Saving that row did not give it the detail picture's file name, so detail.png
            // appears once.
            Assert.Equal(1, Regex.Matches(page.Text, "detail\\.png").Count);
            page = browser.Get(productPictures);
            page = page.Click(page.InRow("detail.png", "lbtnEdit")).Click("lbtnSave");
            // Opening the detail row again and saving it keeps the recorded size of 2.
            Assert.Equal("2", ProductPages.RowMatch(page, "detail.png", "detail\\.png</td>\\s*<td>(\\d+)</td>"));

            page = browser.Get("Dish.aspx");
            // Deleting one dish leaves the other listed.
            page = page.Click(page.InRow("干煸豆角", "lbtnDelete"));
            Assert.DoesNotContain("干煸豆角", page.Text);
            Assert.Contains("辣子鸡丁", page.Text);
        }

        [Fact]
        public void DrinksFromTheSeedFileAndAddedWithPictures()
        {
            var browser = site.SignIn();
            // Opening DrinkInit.aspx seeds the drinks checked next; its page is not examined.
            browser.Get("DrinkInit.aspx");
            var page = browser.Get("Drink.aspx");
            Assert.Contains("赤霞珠干红", page.Text);
            Assert.Contains("霞多丽干白", page.Text);
            Assert.Contains("青岛啤酒", page.Text);
            // Each seeded drink comes with two pictures that are served.
            var seeded = browser.Get(ProductPages.RowMatch(page, "赤霞珠干红", "href=\"(Drink_Picture\\.aspx[^\"]+)\""));
            var images = Regex.Matches(seeded.Html, "imageurl=\"\\./([^\"]+\\.png)\"");
            Assert.Equal(2, images.Count);
            foreach (Match image in images)
                Assert.Equal(200, browser.Get(image.Groups[1].Value).Status);
            // Saved again without a new upload, the drink keeps both pictures.
            seeded.Click("lbtnSave");
            // The picture page is fetched again, because the page returned by the save is dropped.
            seeded = browser.Get(ProductPages.RowMatch(browser.Get("Drink.aspx"), "赤霞珠干红", "href=\"(Drink_Picture\\.aspx[^\"]+)\""));
            Assert.Equal(2, Regex.Matches(seeded.Html, "imageurl=\"\\./[^\"]+\\.png\"").Count);

            // Makes sure a product type of that name exists before the drink is added.
            ProductPages.EnsureProductType(browser, "葡萄酒");
            page = browser.Get("Drink.aspx").Click("ibtnAdd").Set("txtName", "长城干红").Set("txtSalePrice", "99").Set("txtDepartmentPrice1", "90")
                .Set("txtYear", "2016").Set("txtPlace", "河北").Set("txtCapacity", "750ml").Set("txtUnit", "瓶").Click("lbtnSave");
            string row = ProductPages.RowMatch(page, "长城干红", "(<tr.*)");
            Assert.Contains("99.00", row);
            Assert.Contains("90.00", row);

            // The new drink's picture page names it, and the two uploads are both shown after the
            // list is reloaded.
            page = browser.Get(ProductPages.RowMatch(page, "长城干红", "href=\"(Drink_Picture\\.aspx[^\"]+)\""));
            Assert.Contains("长城干红", page.Text);
            page = page.Attach("xDishPictureUpload", "small.png", ProductPages.Png).Attach("xDishPictureDetailUpload", "big.png", ProductPages.Png).Click("lbtnSave");
            page = browser.Get(ProductPages.RowMatch(browser.Get("Drink.aspx"), "长城干红", "href=\"(Drink_Picture\\.aspx[^\"]+)\""));
            Assert.Equal(2, Regex.Matches(page.Html, "imageurl=\"\\./[^\"]+\\.png\"").Count);
        }

        [Fact]
        public void SeasonalDishesFromTheSeedFileAndAddedWithPictures()
        {
            var browser = site.SignIn();
            // Opening SeasonDish_Init.aspx seeds the seasonal dishes listed next.
            browser.Get("SeasonDish_Init.aspx");
            var page = browser.Get("SeasonDish.aspx");
            Assert.Contains("清蒸石斑鱼", page.Text);
            Assert.Contains("椒盐皮皮虾", page.Text);

            ProductPages.EnsureProductType(browser, "海鲜");
            page = page.Click("ibtnAdd").Set("txtName", "白灼基围虾").Set("txtSalePrice", "98").Set("txtDepartmentPrice1", "88")
                .Set("txtUnit", "斤").Set("txtCookingWay", "白灼").Set("rbtWeight", "1").Click("lbtnSave");
            string row = ProductPages.RowMatch(page, "白灼基围虾", "(<tr.*)");
            Assert.Contains("98.00", row);
            Assert.Contains("88.00", row);
            // The weight setting saved with the dish shows as 1 when it is opened again.
            Assert.Equal("1", page.Click(page.InRow("白灼基围虾", "lbtnEdit")).Value("rbtWeight"));

            page = browser.Get(ProductPages.RowMatch(page, "白灼基围虾", "href=\"(CurrentPriceDishPicture\\.aspx[^\"]+)\""));
            // The page returned by the save is not used: the picture page is fetched again from
            // the list.
            page.Attach("xDishPictureUpload", "small.png", ProductPages.Png).Attach("xDishPictureDetailUpload", "big.png", ProductPages.Png).Click("lbtnSave");
            page = browser.Get(ProductPages.RowMatch(browser.Get("SeasonDish.aspx"), "白灼基围虾", "href=\"(CurrentPriceDishPicture\\.aspx[^\"]+)\""));
            var images = Regex.Matches(page.Html, "imageurl=\"\\./([^\"]+\\.png)\"");
            Assert.Equal(2, images.Count);
            // The second image, the detail picture, is served.
            Assert.Equal(200, browser.Get(images[1].Groups[1].Value).Status);
            // Saving again without uploads keeps both pictures, as the reload below shows.
            page.Click("lbtnSave");
            page = browser.Get(ProductPages.RowMatch(browser.Get("SeasonDish.aspx"), "白灼基围虾", "href=\"(CurrentPriceDishPicture\\.aspx[^\"]+)\""));
            Assert.Equal(2, Regex.Matches(page.Html, "imageurl=\"\\./[^\"]+\\.png\"").Count);

            page = browser.Get("SeasonDish.aspx");
            // A seeded seasonal dish can be deleted.
            page = page.Click(page.InRow("椒盐皮皮虾", "lbtnDelete"));
            Assert.DoesNotContain("椒盐皮皮虾", page.Text);
        }

        [Fact]
        public void CigarettesAndSetMeals()
        {
            var browser = site.SignIn();
            // Cigarettes are added after making sure a product type of that name exists.
            ProductPages.EnsureProductType(browser, "烟酒类");
            var page = browser.Get("CigarettePage.aspx");
            // Both cigarettes share prices and specifications; only the edited one changes.
            foreach (var name in new[] { "中华(软)", "玉溪(硬)" })
                page = page.Click("ibtnAdd").Set("txtName", name).Set("txtSalePrice", "65").Set("txtDepartmentPrice1", "60")
                    .Set("txtSpecification", "20支").Set("txtTar", "11").Click("lbtnSave");
            Assert.Contains("中华(软)", page.Text);
            Assert.Contains("玉溪(硬)", page.Text);
            page = page.Click(page.InRow("玉溪(硬)", "lbtnEdit"));
            Assert.Equal("20支", page.Value("txtSpecification"));
            page = page.Set("txtSpecification", "10支").Click("lbtnSave");
            Assert.Contains("10支", ProductPages.RowMatch(page, "玉溪(硬)", "(<tr.*)"));

            page = browser.Get("ProductSetPage.aspx");
            // Two set meals are added so that deleting one can be checked against the other.
            foreach (var name in new[] { "双人套餐", "家庭套餐" })
                page = page.Click("ibtnAdd").Set("txtName", name).Set("txtSalePrice", "188").Set("txtDepartmentPrice1", "168")
                    .Set("txtSummary", name + "说明").Click("lbtnSave");
            Assert.Contains("双人套餐", page.Text);
            Assert.Contains("家庭套餐", page.Text);
            page = page.Click(page.InRow("家庭套餐", "lbtnDelete"));
            Assert.DoesNotContain("家庭套餐", page.Text);
            Assert.Contains("双人套餐", page.Text);
        }
    }

    /// <summary>Steps and look-ups shared by the product page tests.</summary>
    static class ProductPages
    {
        /// <summary>
        /// Read once when ProductPages is first used. If the file cannot be read, the type
        /// initializer throws, and every use of ProductPages fails.
        /// </summary>
        public static readonly byte[] Png = File.ReadAllBytes(Path.Combine(TestSqlServer.RepositoryRoot,
            "005_melvaTorManagementWeb", "src", "App_Data", "Images", "drink.png"));

        /// <summary>Group 1 of pattern in the first table row that shows text (HTML entities decoded).</summary>
        public static string RowMatch(WebPage page, string text, string pattern)
        {
            foreach (Match row in Regex.Matches(page.Html, @"<tr\b.*?</tr>", RegexOptions.Singleline | RegexOptions.IgnoreCase))
            {
                string html = HttpUtility.HtmlDecode(row.Value);
                if (html.IndexOf(text, StringComparison.Ordinal) < 0) continue;
                var m = Regex.Match(html, pattern, RegexOptions.Singleline);
                if (m.Success) return m.Groups[1].Value;
            }
            throw new InvalidOperationException("no row with '" + text + "' matching " + pattern + " in " + page.Url + ":\n" + page.Text);
        }

        /// <summary>Adds the product type on ProductType.aspx unless the department has it.</summary>
        public static void EnsureProductType(WebBrowser browser, string name)
        {
            // Looks for the name anywhere in the list page's text. When it is absent, the type is
            // added with order number 1; otherwise nothing is posted.
            var page = browser.Get("ProductType.aspx");
            if (!page.Text.Contains(name))
                page.Click("ibtnAdd").Set("txtName", name).Set("txtOrderNo", "1").Click("lbtnSave");
        }

        /// <summary>
        /// A dish is added under the type 家常菜, with the sale and department prices kept apart and
        /// the recommend radio set to 1 or 0. The name must show on the returned list.
        /// </summary>
        public static WebPage AddDish(WebBrowser browser, string name, string salePrice, string departmentPrice, bool recommend)
        {
            EnsureProductType(browser, "家常菜");
            var page = browser.Get("Dish.aspx").Click("ibtnAdd").Set("txtName", name).Set("txtSalePrice", salePrice)
                .Set("txtDepartmentPrice1", departmentPrice).Set("txtUnit", "份").Set("rbtDepartmentRecommend1", recommend ? "1" : "0").Click("lbtnSave");
            Assert.Contains(name, page.Text);
            return page;
        }

        /// <summary>
        /// Ticks or clears the product's box on CuisinesProductPage.aspx as its onclick does: the page
        /// method UpdateCuisinesProduct(selected, cuisinesID, departmentID, productID), posted as JSON.
        /// </summary>
        public static bool SetCuisineProduct(WebBrowser browser, WebPage page, string name, bool selected)
        {
            // The three quoted arguments of the row's UpdateCuisinesProduct onclick are captured.
            // For example, "this.checked,'a','b','c'" gives cuisinesID a, departmentID b and
            // productID c, and the JSON becomes
            // {"selected":true,"cuisinesID":"a","departmentID":"b","productID":"c"}.
            var args = Regex.Match(RowMatch(page, name, "UpdateCuisinesProduct\\(this\\.checked,([^)]*)\\)"), "'([^']+)','([^']+)','([^']+)'");
            string json = "{\"selected\":" + (selected ? "true" : "false") + ",\"cuisinesID\":\"" + args.Groups[1].Value
                + "\",\"departmentID\":\"" + args.Groups[2].Value + "\",\"productID\":\"" + args.Groups[3].Value + "\"}";
            // The page method is posted to its own path under the page, relative to the browser's
            // base URL.
            var request = (HttpWebRequest)WebRequest.Create(new Uri(new Uri(browser.BaseUrl), "CuisinesProductPage.aspx/UpdateCuisinesProduct"));
            request.Method = "POST";
            // The browser's cookies travel with the request, so it runs in the signed-in session.
            request.CookieContainer = browser.Cookies;
            request.ContentType = "application/json; charset=utf-8";
            byte[] body = Encoding.UTF8.GetBytes(json);
            using (var s = request.GetRequestStream()) s.Write(body, 0, body.Length);
            // An ASP.NET page method wraps its result in "d", so the call counts as done only when
            // the body holds "d":true. GetResponse throws a WebException on an error status.
            using (var response = request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
                return reader.ReadToEnd().Contains("\"d\":true");
        }
    }
}
