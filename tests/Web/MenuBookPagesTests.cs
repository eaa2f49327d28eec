/*
 * Drives the back office's menu pages over HTTP with a signed-in browser from the shared WebSite
 * fixture, checking each result in the returned page's text, HTML, alerts or status. The first
 * test covers menu books per language, with their pictures, sorting and deletion. The second works
 * down from a menu book to cook styles, cuisines and sub-cuisines, and checks the delete rules.
 * The third ties dishes to a cuisine as recommended, checks the dish export, and reorders the
 * recommendations. Each test makes its own menu book with a name of its own, so rows can be found
 * by their text.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace BackEnd.Tests.Web
{
    /// <summary>
    /// Menu books, their cook styles and cuisines, the products of a cuisine and the order of the
    /// recommended dishes, over HTTP (MenuBook.aspx, CookStyle.aspx, Cuisines.aspx, CuisinesTwo.aspx,
    /// CuisinesProductPage.aspx, RecommendDishOrder.aspx).
    /// </summary>
    [Collection("WebSite")]
    public class MenuBookPagesTests
    {
        /// <summary>
        /// Shared by the "WebSite" collection, so rows the tests add stay in the same database and
        /// the names used here must not repeat across tests.
        /// </summary>
        readonly WebSite site;
        public MenuBookPagesTests(WebSite site) { this.site = site; }

        [Fact]
        public void MenuBooksWithTheirImagesPerLanguage()
        {
            var browser = site.SignIn();
            var page = browser.Get("MenuBook.aspx").Click("ibtnAdd").Set("txtName", "早茶菜谱").Set("rblOrderNo", "3")
                .Attach("xPictureUrlUpload", "cover.png", ProductPages.Png).Attach("xPictureUrlUploadF", "first.png", ProductPages.Png).Click("lbtnSave");
            page = page.Click("ibtnAdd").Set("txtName", "午市菜谱").Click("lbtnSave");
            Assert.Contains("早茶菜谱", page.Text);
            Assert.Contains("午市菜谱", page.Text);
            // The preview's src is relative ("./…"); fetching the captured path through the same
            // browser and getting 200 shows the uploaded cover is served.
            string cover = ProductPages.RowMatch(page, "早茶菜谱", "<img class=\"imgPreview\" src=\"\\./([^\"]+)\"");
            Assert.Contains("/MenuBook/cn/CP", cover);
            Assert.Equal(200, browser.Get(cover).Status);

            page = page.Click(page.InRow("早茶菜谱", "lbtnEdit"));
            Assert.Equal("早茶菜谱", page.Value("txtName"));
            // The first-page picture appears in the edit form as an imageurl attribute, matched
            // case-insensitively.
            Assert.Equal(200, browser.Get(Regex.Match(page.Html, "imageurl=\"\\./([^\"]+/firstpage[^\"]+)\"", RegexOptions.IgnoreCase).Groups[1].Value).Status);
            page = page.Set("txtName", "早午茶菜谱").Click("lbtnSave");
            Assert.Contains("早午茶菜谱", page.Text);

            // The English menu books are a list of their own; the Chinese ones come back after switching back.
            page = page.Click("rbEnglish");
            Assert.DoesNotContain("午市菜谱", page.Text);
            page = page.Click("ibtnAdd").Set("txtName", "Supper Menu").Click("lbtnSave");
            Assert.Contains("Supper Menu", page.Text);
            page = page.Click("rbChinese");
            Assert.Contains("午市菜谱", page.Text);
            Assert.DoesNotContain("Supper Menu", page.Text);
            // The 排序 header sorts by the order number (the first click descending), not by the newest first.
            page = page.Set("txtKeywords", "午").Click("ibtnSearch");
            // The header link's postback argument (Sort$…) ends at the HTML-encoded quote &#39;.
            // After the search for "午", only 早午茶菜谱 (order number 3) and 午市菜谱 are listed, and the
            // first is expected above the second.
            page = page.PostBack("gvList", Regex.Match(page.Html, @"(Sort\$[^&]*)&#39;\)"">排序<").Groups[1].Value);
            Assert.True(page.Text.IndexOf("早午茶菜谱") < page.Text.IndexOf("午市菜谱"));

            page = page.Click(page.InRow("午市菜谱", "lbtnDelete"));
            Assert.DoesNotContain("午市菜谱", page.Text);
            Assert.Contains("早午茶菜谱", page.Text);
        }

        [Fact]
        public void CookStylesAndCuisinesOfAMenuBook()
        {
            var browser = site.SignIn();
            var page = browser.Get("MenuBook.aspx").Click("ibtnAdd").Set("txtName", "菜系菜谱").Click("lbtnSave");
            page = browser.Get(ProductPages.RowMatch(page, "菜系菜谱", "href=\"(CookStyle\\.aspx[^\"]+)\""));
            page = page.Click("ibtnAdd").Set("txtName", "粤菜").Set("txtCode", "YUE")
                .Attach("xTitleImageUpload", "title.png", ProductPages.Png).Attach("xMenuImageUpload", "menu.png", ProductPages.Png).Click("lbtnSave");
            page = page.Click("ibtnAdd");
            // The order-number dropdown of a new cook style offers 50 choices, counted as options
            // inside that select's HTML.
            Assert.Equal(50, Regex.Matches(Regex.Match(page.Html, "<select[^>]*ddlOrderNo.*?</select>", RegexOptions.Singleline).Value, "<option").Count);
            page = page.Set("txtName", "湘菜").Set("txtCode", "XIANG").Click("lbtnSave");
            Assert.Contains("粤菜", page.Text);
            Assert.Contains("湘菜", page.Text);
            Assert.Equal(200, browser.Get(ProductPages.RowMatch(page, "粤菜", "<img class=\"imgPreview\" src=\"\\./([^\"]+)\"")).Status);
            string cookStyles = page.Url;
            // A second cook style with the existing code YUE is refused with an alert, and
            // reloading the list confirms 川菜 was not saved.
            Assert.Contains("该代码类别已经存在！", page.Click("ibtnAdd").Set("txtName", "川菜").Set("txtCode", "YUE").Click("lbtnSave").Alerts);
            Assert.DoesNotContain("川菜", browser.Get(cookStyles).Text);

            page = browser.Get(ProductPages.RowMatch(page, "粤菜", "href=\"(Cuisines\\.aspx[^\"]+)\""));
            page = page.Click("ibtnAdd").Set("txtName", "烧腊").Set("txtCode", "SL").Attach("xUploader", "m.png", ProductPages.Png).Click("lbtnSave");
            // Cuisine type 2 shows in the list as 时价菜.
            page = page.Click("ibtnAdd").Set("txtName", "点心").Set("txtCode", "DX").Set("rblCuisinesType", "2").Click("lbtnSave");
            Assert.Contains("烧腊", page.Text);
            Assert.Contains("点心", page.Text);
            Assert.Contains("时价菜", page.Text);
            string subCuisines = ProductPages.RowMatch(page, "烧腊", "href=\"(CuisinesTwo\\.aspx[^\"]+)\"");
            // Nine more cuisines bring 粤菜 to 11 (烧腊, 点心 and 菜类1 to 菜类9), the count checked in the
            // parent dropdown below.
            for (int i = 1; i <= 9; i++)
                page = page.Click("ibtnAdd").Set("txtName", "菜类" + i).Set("txtCode", "C" + i).Click("lbtnSave");

            page = browser.Get(subCuisines);
            // every cuisine of the cook style chosen in the form is offered as the parent, more than ten too
            var parents = page.Click("ibtnAdd").Select("ddlCookStyleTwo", "湘菜").PostBack("ddlCookStyleTwo").Select("ddlCookStyleTwo", "粤菜").PostBack("ddlCookStyleTwo");
            Assert.Equal(11, Regex.Matches(Regex.Match(parents.Html, "<select[^>]*\"ddlCuisines\".*?</select>", RegexOptions.Singleline).Value, "<option").Count);
            // This goes on from the sub-cuisine page fetched above, not from the dropdown check's
            // result.
            page = page.Click("ibtnAdd").Set("txtName", "叉烧").Attach("xUploader", "m.png", ProductPages.Png).Click("lbtnSave");
            page = page.Click("ibtnAdd").Set("txtName", "烧鹅").Click("lbtnSave");
            Assert.Contains("叉烧", page.Text);
            Assert.Contains("烧鹅", page.Text);
            Assert.Equal(200, browser.Get(ProductPages.RowMatch(page, "叉烧", "<img class=\"imgPreview\" src=\"\\./([^\"]+)\"")).Status);
            // An edit keeps the pictures; a delete leaves the other sub-cuisines of the parent listed.
            page = page.Click(page.InRow("叉烧", "lbtnEdit")).Set("txtName", "蜜汁叉烧").Click("lbtnSave");
            // The pattern requires a .png path, so the renamed row still points at an uploaded
            // picture after the edit.
            Assert.Equal(200, browser.Get(ProductPages.RowMatch(page, "蜜汁叉烧", "<img class=\"imgPreview\" src=\"\\./([^\"]+\\.png)\"")).Status);
            page = page.Click(page.InRow("烧鹅", "lbtnDelete"));
            Assert.DoesNotContain("烧鹅", page.Text);
            Assert.Contains("蜜汁叉烧", page.Text);

            // A cook style that still has cuisines is not deleted; an empty one is.
            page = browser.Get(cookStyles);
            // 粤菜 still has cuisines, so it is kept with an alert; 湘菜 has none and is removed.
            page = page.Click(page.InRow("粤菜", "lbtnDelete"));
            Assert.Contains("请先删除所属菜类的子菜类！", page.Alerts);
            Assert.Contains("粤菜", page.Text);
            page = page.Click(page.InRow("湘菜", "lbtnDelete"));
            Assert.DoesNotContain("湘菜", page.Text);
        }

        [Fact]
        public void ProductsOfACuisineAndTheOrderOfRecommendedDishes()
        {
            var browser = site.SignIn();
            var page = browser.Get("MenuBook.aspx").Click("ibtnAdd").Set("txtName", "推荐菜谱").Click("lbtnSave");
            // The menu book's id comes from the GUID in its CookStyle link and is reused for the
            // cook-style and recommendation URLs.
            string menuBookId = ProductPages.RowMatch(page, "推荐菜谱", "CookStyle\\.aspx\\?id=([0-9a-f-]+)");
            page = browser.Get("CookStyle.aspx?id=" + menuBookId + "&m=menu&Type=1").Click("ibtnAdd").Set("txtName", "推荐菜系").Click("lbtnSave");
            page = browser.Get(ProductPages.RowMatch(page, "推荐菜系", "href=\"(Cuisines\\.aspx[^\"]+)\""));
            page = page.Click("ibtnAdd").Set("txtName", "推荐菜类").Click("lbtnSave");
            string products = ProductPages.RowMatch(page, "推荐菜类", "href=\"(CuisinesProductPage\\.aspx[^\"]+)\"");

            foreach (var name in new[] { "推荐菜甲", "推荐菜乙", "推荐菜丙" })
                ProductPages.AddDish(browser, name, "30", "28", true);

            page = browser.Get(products);
            // The same change made through another browser from site.NewBrowser returns false. It
            // succeeds for the signed-in browser on the next line.
            Assert.False(ProductPages.SetCuisineProduct(site.NewBrowser(), page, "推荐菜甲", true));
            foreach (var name in new[] { "推荐菜甲", "推荐菜乙", "推荐菜丙" })
                Assert.True(ProductPages.SetCuisineProduct(browser, page, name, true));
            page = browser.Get(products);
            Assert.Contains("checked=\"checked\"", ProductPages.RowMatch(page, "推荐菜甲", "(<input[^>]*chkselect[^>]*>)"));
            // Unchecking 推荐菜丙 takes it out of the recommendations, which is why it is missing from
            // RecommendDishOrder below.
            Assert.True(ProductPages.SetCuisineProduct(browser, page, "推荐菜丙", false));
            Assert.DoesNotContain("checked=\"checked\"", ProductPages.RowMatch(browser.Get(products), "推荐菜丙", "(<input[^>]*chkselect[^>]*>)"));
            // The dish export lists the dishes with their cuisine, cook style and menu book (tab-separated, GB2312),
            // those of this restaurant's menu only.
            ProductPages.AddDish(browser, "他店菜", "31", "31", false);
            // The checkbox's onclick holds three quoted ids. The row written directly through
            // CuisinesProduct keeps the first and third and puts a new Guid in place of the
            // second, so 他店菜 is linked outside this menu book.
            var link = Regex.Match(ProductPages.RowMatch(browser.Get(products), "他店菜", "UpdateCuisinesProduct\\(this\\.checked,([^)]*)\\)"), "'([^']+)','([^']+)','([^']+)'");
            Assert.True(new telveDor.CuisinesProduct { ConnectString = site.Sql.ConnectionString("iMenuDeveloper") }
                .Add(new System.Guid(link.Groups[1].Value), System.Guid.NewGuid(), new System.Guid(link.Groups[3].Value), 1, 1));
            var export = browser.Get("Dish.aspx").Click("btnExport");
            Assert.Empty(export.Alerts);
            // Export lines are tab-separated and end in "\n" after the price: 30.00 belongs to
            // this menu's dishes and must appear, while 31.00 (他店菜) must not.
            Assert.Contains("\t30.00\n", export.Html);
            Assert.DoesNotContain("\t31.00\n", export.Html);

            page = browser.Get("RecommendDishOrder.aspx?mid=" + menuBookId);
            Assert.Contains("推荐菜甲", page.Text);
            Assert.DoesNotContain("推荐菜丙", page.Text);
            page = page.Click(page.InRow("推荐菜乙", "Button1"));
            // Order number 9 moves 推荐菜乙 above 推荐菜甲; one btnDown puts it back below, and a second
            // gives the 已经排最后了 alert.
            page = page.Set(page.InRow("推荐菜乙", "txtOrderNo"), "9").Click(page.InRow("推荐菜乙", "btnSubmit"));
            Assert.True(page.Text.IndexOf("推荐菜乙") < page.Text.IndexOf("推荐菜甲"));
            page = page.Click(page.InRow("推荐菜乙", "btnDown"));
            Assert.True(page.Text.IndexOf("推荐菜甲") < page.Text.IndexOf("推荐菜乙"));
            page = page.Click(page.InRow("推荐菜乙", "btnDown"));
            Assert.Contains("已经排最后了", page.Alerts);

            // Cancelling removes 推荐菜甲 from the recommendations and leaves 推荐菜乙 listed.
            page = page.Click(page.InRow("推荐菜甲", "btnCancel"));
            Assert.DoesNotContain("推荐菜甲", page.Text);
            Assert.Contains("推荐菜乙", page.Text);
        }
    }
}
