using System.IO;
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
            byte[] png = File.ReadAllBytes(Path.Combine(TestSqlServer.RepositoryRoot, "005_melvaTorManagementWeb/src/InitData/images/menu.png"));
            var browser = site.SignIn();
            var page = browser.Get("Ad.aspx");
            page = page.Click("ibtnAdd").Set("txtName", "开业大吉").Check("cblLanguage$0", true, "1").Set("rblOrderNo", "1")
                .Attach("xPictureUrlUpload", "open.png", png).Click("lbtnSave");
            page = page.Click("ibtnAdd").Set("txtName", "新品上市").Check("cblLanguage$0", true, "1").Set("rblOrderNo", "2")
                .Attach("xPictureUrlUpload", "new.png", png).Click("lbtnSave");
            Assert.Empty(page.Alerts);
            Assert.Contains("开业大吉", page.Text);
            Assert.Contains("新品上市", page.Text);
            Assert.Contains("2_T", page.Text);

            page = page.Click(page.InRow("新品上市", "btnEdit"));
            Assert.Equal("新品上市", page.Value("txtName"));
            Assert.Equal("1", page.Value("cblLanguage$0"));
            page = page.Set("txtName", "新品推荐").Set("rblOrderNo", "3").Click("lbtnSave");
            Assert.Empty(page.Alerts);
            Assert.Contains("新品推荐", page.Text);
            Assert.Contains("3_T", page.Text);
            Assert.DoesNotContain("新品上市", page.Text);

            page = page.Click("ibtnAdd").Set("txtName", "无语言").Attach("xPictureUrlUpload", "none.png", png).Click("lbtnSave");
            Assert.Contains("请选择本则广告所支持的语言", page.Alerts);

            page = browser.Get("Ad.aspx");
            page = page.Click(page.InRow("开业大吉", "btnDelete"));
            Assert.DoesNotContain("开业大吉", page.Text);
            Assert.Contains("新品推荐", page.Text);
            Assert.DoesNotContain("无语言", page.Text);
        }
    }
}
