/*
 * Drives Languages.aspx in a signed-in browser. Languages are added, edited and deleted one at a
 * time, or several at once through the ticked rows. Each added language uses its own id and flag
 * value (4, 8, 16, 32), so the tests do not collide on the shared site.
 */
using Xunit;

namespace BackEnd.Tests.Web
{
    /// <summary>Languages.aspx over HTTP: add, list, edit and delete languages.</summary>
    [Collection("WebSite")]
    public class LanguagesTests
    {
        readonly WebSite site;
        public LanguagesTests(WebSite site) { this.site = site; }

        [Fact]
        public void AddListEditAndDeleteLanguages()
        {
            var browser = site.SignIn();
            var page = browser.Get("Languages.aspx");
            page = page.Click("ibtnAdd").Set("txtLanguageId", "fr-fr").Set("txtName", "法语").Set("txtLanguageFlag", "4").Click("lbtnSave");
            page = page.Click("ibtnAdd").Set("txtLanguageId", "ja-jp").Set("txtName", "日语").Set("txtLanguageFlag", "8").Click("lbtnSave");
            Assert.Contains("法语", page.Text);
            Assert.Contains("日语", page.Text);
            // zh-cn is there before the tests add anything, and it stays listed after every
            // delete.
            Assert.Contains("zh-cn", page.Text);

            // Rows are found by language id, which does not change when the name is edited.
            page = page.Click(page.InRow("ja-jp", "btnEdit"));
            Assert.Equal("日语", page.Value("txtName"));
            page = page.Set("txtName", "日本语").Click("lbtnSave");
            Assert.Contains("日本语", page.Text);

            // Deleting fr-fr leaves the renamed ja-jp, on the returned page and on a fresh GET.
            page = page.Click(page.InRow("fr-fr", "btnDel"));
            Assert.DoesNotContain("法语", page.Text);
            Assert.Contains("日本语", page.Text);
            Assert.Contains("日本语", browser.Get("Languages.aspx").Text);
        }

        [Fact]
        public void SelectedLanguagesAreDeletedTogether()
        {
            var browser = site.SignIn();
            var page = browser.Get("Languages.aspx");
            page = page.Click("ibtnAdd").Set("txtLanguageId", "ko-kr").Set("txtName", "韩语").Set("txtLanguageFlag", "16").Click("lbtnSave");
            page = page.Click("ibtnAdd").Set("txtLanguageId", "de-de").Set("txtName", "德语").Set("txtLanguageFlag", "32").Click("lbtnSave");
            // Clicking delete with nothing ticked only shows an alert, and page keeps the list
            // from before.
            Assert.Contains("请选中要删除的项！", page.Click("ibtnDelete").Alerts);
            // Both rows are ticked on the same page, and one click deletes them together.
            page = page.Check(page.InRow("ko-kr", "chkSelect")).Check(page.InRow("de-de", "chkSelect")).Click("ibtnDelete");
            Assert.DoesNotContain("韩语", page.Text);
            Assert.DoesNotContain("德语", page.Text);
            // The seeded zh-cn is untouched by the bulk delete.
            Assert.Contains("zh-cn", page.Text);
        }
    }
}
