/*
 * Drives the module and module-item admin pages through a signed-in browser from the shared
 * WebSite fixture, checking add, list, edit and delete round trips against the rendered HTML.
 * PrivilegeCall pulls the Ajax arguments of a privilege box out of a row's markup, so the test can
 * post the same call itself, once from an unsigned browser and once from the signed-in one. The
 * privilege steps depend on their order: the box is read unchecked, ModuleItemPrivilegeInit.aspx
 * is visited, and only after that is the box read checked.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace BackEnd.Tests.Web
{
    /// <summary>ModulePage.aspx, ModuleItemPage.aspx and ModuleItemPrivilegeInit.aspx over HTTP: the menu groups and pages of the permission framework.</summary>
    [Collection("WebSite")]
    public class ModuleTests
    {
        /// <summary>
        /// xUnit injects the collection fixture of the "WebSite" collection, so every class in that
        /// collection gets this same instance.
        /// </summary>
        readonly WebSite site;
        public ModuleTests(WebSite site) { this.site = site; }

        [Fact]
        public void AddListEditAndDeleteModules()
        {
            var browser = site.SignIn();
            var page = browser.Get("ModulePage.aspx");
            // 系统管理 is expected before anything is added, so the list starts from seeded modules.
            Assert.Contains("系统管理", page.Text);
            page = page.Click("imgBtnNew").Set("txtName", "报表").Set("txtComment", "Reports").Set("txtPageUrl", "Report.aspx").Click("lbtnSave");
            page = page.Click("imgBtnNew").Set("txtName", "会员").Set("txtComment", "Members").Set("txtPageUrl", "Member.aspx").Click("lbtnSave");
            Assert.Contains("Report.aspx", page.Text);
            Assert.Contains("Member.aspx", page.Text);

            // InRow finds the btnEdit control in the row holding Member.aspx; the URL is used
            // because it stays fixed while the name is edited.
            page = page.Click(page.InRow("Member.aspx", "btnEdit"));
            Assert.Equal("会员", page.Value("txtName"));
            page = page.Set("txtName", "会员卡").Click("lbtnSave");
            Assert.Contains("会员卡", page.Text);

            page = page.Click(page.InRow("Report.aspx", "btnDel"));
            Assert.DoesNotContain("Report.aspx", page.Text);
            // A fresh GET shows that the delete and the rename were stored, not only shown in the
            // postback response.
            Assert.Contains("会员卡", browser.Get("ModulePage.aspx").Text);
        }

        /// <summary>The Ajax arguments of the first privilege box in the item's row, and whether it is checked.</summary>
        static string PrivilegeCall(WebPage page, string itemName, out bool isChecked)
        {
            // The page is HTML-decoded first so that &#39; in the onclick becomes a real quote the
            // next pattern can match; the first tr containing itemName is taken, and First throws
            // if there is none.
            string row = Regex.Matches(System.Web.HttpUtility.HtmlDecode(page.Html), @"<tr\b.*?</tr>", RegexOptions.Singleline).Cast<Match>().First(r => r.Value.Contains(itemName)).Value;
            var input = Regex.Match(row, @"<input[^>]*UpdateModuleItemPrivilege\(this\.checked,'([^']*)','([^']*)'[^>]*>");
            Assert.True(input.Success, row);
            // Any checked= attribute anywhere in the input tag counts as checked.
            isChecked = input.Value.Contains("checked=");
            // Always builds the array with true first, and callers swap in false by replacing
            // "[true,"; groups a and b give [true,"a","b"].
            return "[true,\"" + input.Groups[1].Value + "\",\"" + input.Groups[2].Value + "\"]";
        }

        [Fact]
        public void AddListEditDeleteModuleItemsAndTheirPrivileges()
        {
            var browser = site.SignIn();
            var page = browser.Get("ModuleItemPage.aspx");
            // Saving without a ddlModule choice must raise the alert; that result is dropped, so
            // page still holds the list.
            Assert.Contains("请选择所属模块", page.Click("ibtnAdd").Set("txtName", "孤页").Set("txtPageUrl", "Orphan.aspx").Click("lbtnSave").Alerts);
            page = page.Click("ibtnAdd").Select("ddlModule", "系统管理").Set("txtName", "测试页一").Set("txtPageUrl", "Test1.aspx").Click("lbtnSave");
            page = page.Click("ibtnAdd").Select("ddlModule", "系统管理").Set("txtName", "测试页二").Set("txtPageUrl", "Test2.aspx").Click("lbtnSave");
            page = page.Set("txtKeywords", "测试页").Click("ibtnSearch");
            Assert.Contains("Test1.aspx", page.Text);
            Assert.Contains("Test2.aspx", page.Text);

            bool isChecked;
            PrivilegeCall(page, "测试页一", out isChecked);
            Assert.False(isChecked);
            // Visiting this page is what turns the privilege on, so the search is repeated
            // afterwards to read the new state.
            browser.Get("ModuleItemPrivilegeInit.aspx");
            page = browser.Get("ModuleItemPage.aspx").Set("txtKeywords", "测试页").Click("ibtnSearch");
            string args = PrivilegeCall(page, "测试页一", out isChecked);
            Assert.True(isChecked);
            // An unsigned browser posting the unchecking call is answered with value false.
            Assert.Contains("\"value\":false", site.NewBrowser().PostJson(page.AjaxUrl("ModuleItemPage", "UpdateModuleItemPrivilege"), args.Replace("[true,", "[false,")));
            // The same call from the signed-in browser returns true, and the reload below shows
            // the box cleared.
            string answer = browser.PostJson(page.AjaxUrl("ModuleItemPage", "UpdateModuleItemPrivilege"), args.Replace("[true,", "[false,"));
            Assert.Contains("\"value\":true", answer);
            page = browser.Get("ModuleItemPage.aspx").Set("txtKeywords", "测试页").Click("ibtnSearch");
            PrivilegeCall(page, "测试页一", out isChecked);
            Assert.False(isChecked);

            page = page.Click(page.InRow("Test2.aspx", "btnEdit"));
            Assert.Equal("测试页二", page.Value("txtName"));
            page = page.Set("txtName", "测试页二改").Click("lbtnSave");
            page = page.Set("txtKeywords", "测试页").Click("ibtnSearch");
            Assert.Contains("测试页二改", page.Text);

            // the seeded pages fill more than one page of the list
            var first = browser.Get("ModuleItemPage.aspx");
            // Posting back xPager with argument 2 fetches the second page of the unfiltered list,
            // which must have 10 edit buttons and not Department.aspx from page one.
            var second = first.PostBack("xPager", "2");
            Assert.Contains("Department.aspx", first.Text);
            Assert.DoesNotContain("Department.aspx", second.Text);
            Assert.Equal(10, second.Names("btnEdit").Count);

            page = page.Click(page.InRow("Test1.aspx", "btnDel"));
            page = page.Set("txtKeywords", "测试页").Click("ibtnSearch");
            Assert.DoesNotContain("Test1.aspx", page.Text);
            Assert.Contains("Test2.aspx", page.Text);
        }
    }
}
