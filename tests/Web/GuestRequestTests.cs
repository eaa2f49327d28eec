/*
 * Drives ModeListPage.aspx and FoodModePage.aspx in one signed-in browser. Catalogues are made
 * first because each request picks one from ddlCatalog. Deleting a catalogue is refused while a
 * request still uses it, so the deletes run in that order.
 */
using Xunit;

namespace BackEnd.Tests.Web
{
    /// <summary>
    /// ModeListPage.aspx (guest request catalogues) and FoodModePage.aspx (guest requests, "改码")
    /// over HTTP.
    /// </summary>
    [Collection("WebSite")]
    public class GuestRequestTests
    {
        readonly WebSite site;
        public GuestRequestTests(WebSite site) { this.site = site; }

        [Fact]
        public void CataloguesAndRequestsAreKeptAndACatalogueInUseIsNotDeleted()
        {
            var browser = site.SignIn();
            var catalogues = browser.Get("ModeListPage.aspx");
            // K1 gets the request added below; K2 stays unused, so it can be deleted later.
            catalogues = catalogues.Click("ibtnAdd").Set("txtModeListValue", "K1").Set("txtDescription1", "口味类")
                .Set("txtDescription2", "口味").Click("lbtnSave");
            catalogues = catalogues.Click("ibtnAdd").Set("txtModeListValue", "K2").Set("txtDescription1", "做法类")
                .Set("txtDescription2", "做法").Click("lbtnSave");
            // Opening K2 for edit shows its value kept; only its first description changes.
            catalogues = catalogues.Click(catalogues.InRow("做法类", "btnEdit"));
            Assert.Equal("K2", catalogues.Value("txtModeListValue"));
            catalogues = catalogues.Set("txtDescription1", "烹制类").Click("lbtnSave");
            Assert.Contains("口味类", catalogues.Text);
            Assert.Contains("烹制类", catalogues.Text);

            var requests = browser.Get("FoodModePage.aspx");
            // A type is set only for the second request, so it is the one whose rblType is checked
            // on edit.
            requests = requests.Click("ibtnAdd").Set("txtModeValue", "901").Select("ddlCatalog", "口味类")
                .Set("txtDescription1", "少辣").Click("lbtnSave");
            requests = requests.Click("ibtnAdd").Set("txtModeValue", "902").Set("rblType", "2").Select("ddlCatalog", "口味类")
                .Set("txtDescription1", "不要葱").Set("txtDescription2", "整份").Click("lbtnSave");
            Assert.Contains("少辣", requests.Text);
            Assert.Contains("不要葱", requests.Text);
            // Edit shows the code 902 and type 2 kept as saved.
            requests = requests.Click(requests.InRow("不要葱", "btnEdit"));
            Assert.Equal("902", requests.Value("txtModeValue"));
            Assert.Equal("2", requests.Value("rblType"));
            requests = requests.Set("txtDescription1", "不要香菜").Click("lbtnSave");
            Assert.Contains("不要香菜", requests.Text);
            // Of the two requests in 口味类, only 不要香菜 is left after this delete, which keeps the
            // catalogue in use.
            requests = requests.Click(requests.InRow("少辣", "btnDelete"));
            Assert.DoesNotContain("少辣", requests.Text);

            catalogues = browser.Get("ModeListPage.aspx");
            // The catalogue still used by 不要香菜 is refused deletion and stays listed.
            catalogues = catalogues.Click(catalogues.InRow("口味类", "btnDelete"));
            Assert.Contains("请先删除应用该改码类型的改码!", catalogues.Alerts);
            Assert.Contains("口味类", catalogues.Text);
            // The renamed K2 catalogue has no requests, so it is deleted.
            catalogues = catalogues.Click(catalogues.InRow("烹制类", "btnDelete"));
            Assert.DoesNotContain("烹制类", catalogues.Text);

            requests = browser.Get("FoodModePage.aspx");
            // The bulk delete removes the ticked rows through ibtnDelete.
            requests = requests.Check(requests.InRow("不要香菜", "chkSelect")).Click("ibtnDelete");
            Assert.DoesNotContain("不要香菜", requests.Text);
        }
    }
}
