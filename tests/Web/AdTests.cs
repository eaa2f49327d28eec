/*
 * Drives Ad.aspx through a browser signed in on the shared WebSite fixture. Adverts are added with
 * a picture and one or two language boxes, then edited, refused without a language, deleted and
 * paged. Picture paths are taken from the list's links, and the served bytes are compared with the
 * uploaded ones.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace BackEnd.Tests.Web
{
    /// <summary>Ad.aspx (AdPage) over HTTP: the adverts of the restaurant, one picture per language.</summary>
    [Collection("WebSite")]
    public class AdTests
    {
        readonly WebSite site;
        public AdTests(WebSite site) { this.site = site; }

        [Fact]
        public void AddListEditAndDeleteAdvertsAndRefuseOneWithoutALanguage()
        {
            // The bytes are compared with served pages as UTF-8 text, so both sides pass through
            // the same decoding.
            byte[] png = File.ReadAllBytes(Path.Combine(TestSqlServer.RepositoryRoot, "005_melvaTorManagementWeb/src/InitData/images/menu.png"));
            var browser = site.SignIn();
            var page = browser.Get("Ad.aspx");
            // Check ticks language box 0 with value "1". The order number chosen in rblOrderNo
            // becomes the prefix of the stored file name, which is the "2_T" checked below for the
            // second advert.
            page = page.Click("ibtnAdd").Set("txtName", "开业大吉").Check("cblLanguage$0", true, "1").Set("rblOrderNo", "1")
                .Attach("xPictureUrlUpload", "open.png", png).Click("lbtnSave");
            page = page.Click("ibtnAdd").Set("txtName", "新品上市").Check("cblLanguage$0", true, "1").Check("cblLanguage$1", true, "2").Set("rblOrderNo", "2")
                .Attach("xPictureUrlUpload", "new.png", png).Click("lbtnSave");
            Assert.Empty(page.Alerts);
            Assert.Contains("开业大吉", page.Text);
            Assert.Contains("新品上市", page.Text);
            Assert.Contains("2_T", page.Text);
            // the picture of a two-language advert is served in both languages, and so is a new one given on edit
            string picture = Regex.Match(page.Html, @"href='\./(UserFiles/[^']*/cn/2_T\w+\.png)'").Groups[1].Value;
            Assert.Equal(Encoding.UTF8.GetString(png), browser.Get(picture.Replace("/cn/", "/en/")).Html);
            byte[] dish = File.ReadAllBytes(Path.Combine(TestSqlServer.RepositoryRoot, "005_melvaTorManagementWeb/src/InitData/images/dish.png"));
            // A new picture given on edit replaces both language copies under the same paths.
            page = page.Click(page.InRow("新品上市", "btnEdit")).Attach("xPictureUrlUpload", "dish.png", dish).Click("lbtnSave");
            Assert.Equal(Encoding.UTF8.GetString(dish), browser.Get(picture).Html);
            Assert.Equal(Encoding.UTF8.GetString(dish), browser.Get(picture.Replace("/cn/", "/en/")).Html);

            page = page.Click(page.InRow("新品上市", "btnEdit"));
            Assert.Equal("新品上市", page.Value("txtName"));
            // Box 0 still holds its value "1" when the advert is opened again, so its languages
            // were kept.
            Assert.Equal("1", page.Value("cblLanguage$0"));
            // Changing the order number to 3 renames the stored file, which "3_T" in the list
            // confirms.
            page = page.Set("txtName", "新品推荐").Set("rblOrderNo", "3").Click("lbtnSave");
            Assert.Empty(page.Alerts);
            Assert.Contains("新品推荐", page.Text);
            Assert.Contains("3_T", page.Text);
            Assert.DoesNotContain("新品上市", page.Text);

            // a language ticked on edit without a new picture gets the advert's stored picture under its file name
            string first = Regex.Match(page.Html, @"href='\./(UserFiles/[^']*/cn/1_T\w+\.png)'").Groups[1].Value;
            // The first advert had only language 0. Ticking language 1 without an upload must copy
            // the stored picture to the en path.
            page = page.Click(page.InRow("开业大吉", "btnEdit")).Check("cblLanguage$1", true, "2").Click("lbtnSave");
            Assert.Equal(Encoding.UTF8.GetString(png), browser.Get(first).Html);
            Assert.Equal(Encoding.UTF8.GetString(png), browser.Get(first.Replace("/cn/", "/en/")).Html);

            // With no language ticked, the save is refused, and the advert never reaches the list
            // (checked at the end).
            page = page.Click("ibtnAdd").Set("txtName", "无语言").Attach("xPictureUrlUpload", "none.png", png).Click("lbtnSave");
            Assert.Contains("请选择本则广告所支持的语言", page.Alerts);

            // A fresh GET avoids clicking a row link on a page left behind by the refused save.
            page = browser.Get("Ad.aspx");
            page = page.Click(page.InRow("开业大吉", "btnDelete"));
            Assert.DoesNotContain("开业大吉", page.Text);
            Assert.Contains("新品推荐", page.Text);
            Assert.DoesNotContain("无语言", page.Text);
        }

        [Fact]
        public void EveryAdvertCanBeReachedThroughThePager()
        {
            var browser = site.SignIn();
            // The adverts are written straight through telveDor.Ad for the signed-in restaurant's
            // department, so no uploads are needed.
            var ads = new telveDor.Ad { ConnectString = site.Sql.ConnectionString("iMenuDeveloper") };
            Guid department = new Guid("8370b23b-2ca0-47c7-9f7d-ef616c7a3039");
            // Sixteen adverts fill the first page and leave one over.
            for (int i = 1; i <= 16; i++)
                Assert.True(ads.Add(Guid.NewGuid(), "page.png", i, "分页广告" + i, 1, department));
            // The keyword search narrows the list to these adverts, whatever other tests added.
            var page = browser.Get("Ad.aspx").Set("txtKeywords", "分页广告").Click("ibtnSearch");
            // Fifteen appear on the first page, so advert 16 lands alone on page 2 of 2.
            Assert.Equal(15, Regex.Matches(page.Text, @"分页广告\d+").Count);
            var second = page.PostBack("xPager", "2");
            Assert.Contains("第2/2页", second.Text);
            Assert.Equal(new[] { "分页广告16" }, Regex.Matches(second.Text, @"分页广告\d+").Cast<Match>().Select(m => m.Value));
            // With a page size of 30, all sixteen show on one page.
            Assert.Equal(16, Regex.Matches(page.Select("ddlPageSize", "30").PostBack("ddlPageSize").Text, @"分页广告\d+").Count);
        }
    }
}
