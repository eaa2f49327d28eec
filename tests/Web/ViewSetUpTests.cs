/*
 * Runs the same template scenario against both setup pages, with key keeping the names and files
 * of the two runs apart. Template fills the add form with a name, a description and three pictures
 * (preview, PSD and button) named after file. The test then lists, edits, downloads and deletes
 * templates, and ends with an upload of the wrong type.
 */
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace BackEnd.Tests.Web
{
    /// <summary>
    /// ViewSetUp.aspx and GuestViewSetUp.aspx over HTTP: the guest view templates of App_Data/ViewSetUp.xml
    /// with their preview, PSD and button pictures.
    /// </summary>
    [Collection("WebSite")]
    public class ViewSetUpTests
    {
        readonly WebSite site;
        public ViewSetUpTests(WebSite site) { this.site = site; }

        /// <summary>
        /// Attached as each template's PSD file; the download check looks only at its first four
        /// bytes.
        /// </summary>
        static readonly byte[] Psd = { 0x38, 0x42, 0x50, 0x53, 0, 1 };

        [Theory]
        [InlineData("ViewSetUp.aspx", "v")]
        [InlineData("GuestViewSetUp.aspx", "g")]
        public void AddListEditDownloadAndDeletePictures(string url, string key)
        {
            byte[] png = File.ReadAllBytes(Path.Combine(TestSqlServer.RepositoryRoot, "005_melvaTorManagementWeb/src/InitData/images/menu.png"));
            var browser = site.SignIn();
            var page = browser.Get(url);
            page = Template(page.Click("ibtnAdd"), "模板甲" + key, "a" + key, png).Click("lbtnSave");
            page = Template(page.Click("ibtnAdd"), "模板乙" + key, "b" + key, png).Click("lbtnSave");
            Assert.Contains("模板甲" + key, page.Text);
            Assert.Contains("模板乙" + key, page.Text);
            Assert.Contains("Demo/ViewSetup/prea" + key + ".png", page.Html);
            Assert.Contains("ViewSetup/btn/b" + key + ".png", page.Html);

            // Captures the number in the cell before 模板乙's name, so the edit can be checked not to
            // change it.
            string number = Regex.Match(page.Html, @"<td>(\d+)</td>\s*<td>模板乙" + key + "<").Groups[1].Value;
            page = page.Click(page.InRow("模板乙" + key, "btnEdit"));
            Assert.Equal("psdb" + key, page.Value("txtpsdPictrue"));
            page = page.Set("txtdescription", "改过的说明").Set("txtpsdPictrue", "none" + key).Click("lbtnSave");
            Assert.Contains("改过的说明", page.Text);
            Assert.Matches("<td>" + number + @"</td>\s*<td>模板乙" + key + "<", page.Html);

            var download = page.Click(page.InRow("模板甲" + key, "btnDown"));
            Assert.Equal("8BPS", download.Html.Substring(0, 4));
            // The PSD name of 模板乙 was changed to one with no file, so its download only raises an
            // alert.
            page = page.Click(page.InRow("模板乙" + key, "btnDown"));
            Assert.Contains("暂无模板", page.Alerts);

            // Deleting 模板乙 leaves its row listed but drops its button picture, while 模板甲's button
            // picture stays.
            page = page.Click(page.InRow("模板乙" + key, "btnDelete"));
            Assert.Contains("模板乙" + key, page.Text);
            Assert.DoesNotContain("ViewSetup/btn/b" + key + ".png", page.Html);
            Assert.Contains("ViewSetup/btn/a" + key + ".png", page.Html);

            // PNG bytes under a .jpg file name are refused.
            page = page.Click("ibtnAdd").Set("txtselfPicture", "c" + key).Attach("xselfPictureUpload", "c.jpg", png).Click("lbtnSave");
            Assert.Contains("只能上传png格式的图片！", page.Alerts);
        }

        static WebPage Template(WebPage page, string name, string file, byte[] png)
        {
            return page.Set("txtname", name).Set("txtdescription", name + "的说明")
                .Set("txtprepicture", "pre" + file).Attach("xPrepictureUpload", "pre.png", png)
                .Set("txtpsdPictrue", "psd" + file).Attach("xPsdPictureUpload", "t.psd", Psd)
                .Set("txtselfPicture", "btn/" + file).Attach("xselfPictureUpload", "btn.png", png);
        }
    }
}
