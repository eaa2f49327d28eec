/*
 * Drives Area.aspx in a signed-in browser on the shared WebSite fixture. Areas are added, a second
 * one with an existing code is refused, and areas are renamed and deleted.
 */
using Xunit;

namespace BackEnd.Tests.Web
{
    /// <summary>Area.aspx (AreaPage) over HTTP: dining areas of the signed-in restaurant.</summary>
    [Collection("WebSite")]
    public class AreaTests
    {
        readonly WebSite site;
        public AreaTests(WebSite site) { this.site = site; }

        [Fact]
        public void AddListEditAndDeleteAreasAndRefuseADuplicateCode()
        {
            var browser = site.SignIn();
            var page = browser.Get("Area.aspx");
            page = page.Click("ibtnAdd").Set("txtName", "大厅").Set("txtCode", "A1").Click("lbtnSave");
            page = page.Click("ibtnAdd").Set("txtName", "包间").Set("txtCode", "A2").Click("lbtnSave");
            Assert.Contains("大厅", page.Text);
            Assert.Contains("包间", page.Text);

            // A new name with a code already in use (A2) is refused, and that name is never listed
            // (checked at the end).
            page = page.Click("ibtnAdd").Set("txtName", "露台").Set("txtCode", "A2").Click("lbtnSave");
            Assert.Contains("该区域已存在，不要重复添加!", page.Alerts);

            // The list is reloaded so that the row links come from a normal page and not from the
            // refused save.
            page = browser.Get("Area.aspx");
            page = page.Click(page.InRow("包间", "btnEdit"));
            Assert.Equal("包间", page.Value("txtName"));
            page = page.Set("txtName", "贵宾包间").Click("lbtnSave");
            Assert.Contains("贵宾包间", page.Text);

            // Deleting one area leaves the renamed one, which a separate GET confirms.
            page = page.Click(page.InRow("大厅", "btnDel"));
            Assert.DoesNotContain("大厅", page.Text);
            Assert.Contains("贵宾包间", browser.Get("Area.aspx").Text);
            Assert.DoesNotContain("露台", browser.Get("Area.aspx").Text);
        }
    }
}
