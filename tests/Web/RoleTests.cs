/*
 * Exercises the role pages through signed-in and unsigned browsers, reading check-box state from
 * rendered rows and replaying their Ajax calls as JSON. Box finds a row by its visible text and
 * returns the call's arguments, and Json wraps them with the selected flag before they are posted
 * to the page's Ajax URL. The second test chains role, page rights, module right, a new employee
 * in that role and that employee's own session, so each step depends on the earlier ones: the
 * rights granted there decide what the employee sees and may do on Default.aspx, Area.aspx,
 * Dish.aspx and ModuleItemPage.aspx.
 */
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace BackEnd.Tests.Web
{
    /// <summary>Role.aspx, RoleInfo.aspx and UserRole.aspx over HTTP: roles, the modules they see and their rights on each page.</summary>
    [Collection("WebSite")]
    public class RoleTests
    {
        /// <summary>
        /// xUnit injects the same collection fixture into every class of the "WebSite" collection.
        /// </summary>
        readonly WebSite site;
        public RoleTests(WebSite site) { this.site = site; }

        /// <summary>The arguments of the first check box in the row showing rowText whose onclick calls method, and whether it is checked.</summary>
        static string[] Box(WebPage page, string rowText, string method, out bool isChecked)
        {
            string html = HttpUtility.HtmlDecode(page.Html);
            var rows = Regex.Matches(html, @"<tr\b.*?</tr>", RegexOptions.Singleline).Cast<Match>().Select(r => r.Value);
            // Tags are replaced by spaces before the search, so rowText is looked for in the
            // visible text only, not in attributes or script; First throws if no row has it.
            string row = rows.First(r => Regex.Replace(r, "<[^>]*>", " ").Contains(rowText));
            // Captures the comma-separated arguments that sit between this.checked and
            // SaveChange_CallBack in the onclick call.
            var input = Regex.Match(row, @"<input[^>]*" + method + @"\(this\.checked,([^)]*),SaveChange_CallBack\)[^>]*>");
            Assert.True(input.Success, row);
            isChecked = input.Value.Contains("checked=");
            // Arguments are split on commas and stripped of single quotes, so 'a','b' gives a and
            // b; an argument that itself holds a comma would come back as two.
            return input.Groups[1].Value.Split(',').Select(a => a.Trim('\'')).ToArray();
        }

        static string Json(bool selected, params string[] args)
        {
            // Json(true, "a", "b") gives [true,"a","b"]; each argument is wrapped in quotes but
            // not escaped.
            return "[" + (selected ? "true" : "false") + string.Concat(args.Select(a => ",\"" + a + "\"")) + "]";
        }

        static WebPage AddRole(WebPage page, string name, string comment)
        {
            // The role is added from the list page through imgBtnNew, so the page returned is the
            // list after the save.
            return page.Click("imgBtnNew").Set("txtName", name).Set("txtComment", comment).Click("lbtnSave");
        }

        [Fact]
        public void AddListEditDeleteRolesAndTheModulesTheySee()
        {
            var browser = site.SignIn();
            var page = browser.Get("Role.aspx");
            page = AddRole(page, "收银员", "前台");
            page = AddRole(page, "厨师", "后厨");
            Assert.Contains("收银员", page.Text);
            Assert.Contains("厨师", page.Text);

            // The row is found by its comment 后厨, which stays the same while the name changes.
            page = page.Click(page.InRow("后厨", "btnEdit"));
            Assert.Equal("厨师", page.Value("txtName"));
            page = page.Set("txtName", "厨师长").Click("lbtnSave");
            // after an edit, a new role is added, not written over the edited one
            page = AddRole(page, "传菜员", "楼面");
            Assert.Contains("厨师长", page.Text);
            Assert.Contains("传菜员", page.Text);

            page = page.Click(page.InRow("前台", "btnDel"));
            Assert.DoesNotContain("收银员", page.Text);

            bool isChecked;
            var args = Box(page, "传菜员", "RolePage.UpdateModuleRight", out isChecked);
            Assert.False(isChecked);
            // An unsigned browser gets value false, the signed-in one gets true, and a fresh load
            // of Role.aspx must then show the box checked.
            Assert.Contains("\"value\":false", site.NewBrowser().PostJson(page.AjaxUrl("RolePage", "UpdateModuleRight"), Json(true, args)));
            Assert.Contains("\"value\":true", browser.PostJson(page.AjaxUrl("RolePage", "UpdateModuleRight"), Json(true, args)));
            Box(browser.Get("Role.aspx"), "传菜员", "RolePage.UpdateModuleRight", out isChecked);
            Assert.True(isChecked);
        }

        [Fact]
        public void RoleRightsOnAPageDecideWhatItsStaffMayDoThere()
        {
            var browser = site.SignIn();
            var page = AddRole(browser.Get("Role.aspx"), "领位", "迎宾");
            string row = Regex.Matches(page.Html, @"<tr\b.*?</tr>", RegexOptions.Singleline).Cast<Match>().First(r => r.Value.Contains("迎宾")).Value;
            // The role's id is read from its RoleInfo.aspx link as a 36-character GUID.
            string roleId = Regex.Match(row, @"RoleInfo\.aspx\?id=([0-9a-fA-F-]{36})").Groups[1].Value;

            // Without an id, RoleInfo.aspx ends up on Department.aspx, which is why the id is read
            // first.
            Assert.EndsWith("/Department.aspx", browser.Get("RoleInfo.aspx").Url);
            // Page size 100, applied by the postback below, puts the 区域管理 row on the single page
            // that Box searches.
            page = browser.Get("RoleInfo.aspx?id=" + roleId).Select("ddlPageSize", "100");
            page = page.PostBack("ddlPageSize");
            bool isChecked;
            var item = Box(page, "区域管理", "RoleInfo.UpdateModuleItemRight", out isChecked);
            Assert.False(isChecked);
            // the rights change only for a signed-in staff member
            var stranger = site.NewBrowser();
            Assert.Contains("\"value\":false", stranger.PostJson(page.AjaxUrl("RoleInfo", "UpdateModuleItemRight"), Json(true, item)));
            // UpdateUserRight takes "4" followed by the first two module-item arguments from Box.
            Assert.Contains("\"value\":false", stranger.PostJson(page.AjaxUrl("RoleInfo", "UpdateUserRight"), Json(true, "4", item[0], item[1])));
            Assert.Contains("\"value\":true", browser.PostJson(page.AjaxUrl("RoleInfo", "UpdateModuleItemRight"), Json(true, item)));
            Assert.Contains("\"value\":true", browser.PostJson(page.AjaxUrl("RoleInfo", "UpdateUserRight"), Json(true, "4", item[0], item[1])));
            page = browser.Get("RoleInfo.aspx?id=" + roleId).Select("ddlPageSize", "100").PostBack("ddlPageSize");
            Box(page, "区域管理", "RoleInfo.UpdateModuleItemRight", out isChecked);
            Assert.True(isChecked);

            page = browser.Get("UserRole.aspx");
            // The new role's module box on UserRole.aspx is granted the same way: refused for the
            // stranger, accepted for the signed-in browser.
            var module = Box(page, "领位", "UserRole.UpdateModuleRight", out isChecked);
            Assert.Contains("\"value\":false", stranger.PostJson(page.AjaxUrl("UserRole", "UpdateModuleRight"), Json(true, module)));
            Assert.Contains("\"value\":true", browser.PostJson(page.AjaxUrl("UserRole", "UpdateModuleRight"), Json(true, module)));
            Box(browser.Get("UserRole.aspx"), "领位", "UserRole.UpdateModuleRight", out isChecked);
            Assert.True(isChecked);

            page = browser.Get("EmployeeManager.aspx").Click("ibtnAdd");
            // Saves a new employee in role 领位; the work number and password entered here are then
            // used to sign in as host.
            page.Set("txtName", "赵六").Set("txtWorkNo", "e201").Set("txtPassword", "p201").Set("txtPassword2", "p201").Select("ddlRole", "领位").Click("lbtnSave");
            var host = site.SignIn("e201", "p201");
            var home = host.Get("Default.aspx");
            // host sees exactly one module heading and no TableBox.aspx link, while the
            // administrator's home still has that link.
            Assert.Single(Regex.Matches(home.Html, "<h3>").Cast<Match>());
            Assert.DoesNotContain("TableBox.aspx", home.Html);
            Assert.Contains("TableBox.aspx", browser.Get("Default.aspx").Html);
            page = host.Get("Area.aspx");
            // The add button is present and not disabled, and adding works, yet host's list shows
            // no edit or delete buttons while the administrator's list does.
            Assert.Matches("<input[^>]*name=\"ibtnAdd\"", page.Html);
            Assert.DoesNotMatch("<input[^>]*name=\"ibtnAdd\"[^>]*disabled", page.Html);
            page = page.Click("ibtnAdd").Set("txtName", "门厅").Set("txtCode", "R1").Click("lbtnSave");
            Assert.Contains("门厅", page.Text);
            Assert.Empty(page.Names("btnEdit"));
            Assert.Empty(page.Names("btnDel"));
            Assert.NotEmpty(browser.Get("Area.aspx").Names("btnEdit"));

            // without the delete right, a posted delete command deletes nothing; without the edit
            // right on ModuleItemPage.aspx, its privileges stay as they are
            string del = browser.Get("Area.aspx").InRow("门厅", "btnDel");
            host.Get("Area.aspx").Set(del, "删除").PostBack("");
            Assert.Contains("门厅", browser.Get("Area.aspx").Text);
            ProductPages.AddDish(browser, "白灼虾", "58", "58", false);
            del = browser.Get("Dish.aspx").InRow("白灼虾", "lbtnDelete");
            host.Get("Dish.aspx").Set(del, "删除").PostBack("");
            Assert.Contains("白灼虾", browser.Get("Dish.aspx").Text);
            // Random GUIDs are posted here, so only the answer, value false, is checked.
            Assert.Contains("\"value\":false", host.PostJson(browser.Get("ModuleItemPage.aspx").AjaxUrl("ModuleItemPage", "UpdateModuleItemPrivilege"),
                Json(true, System.Guid.NewGuid().ToString(), System.Guid.NewGuid().ToString())));
        }
    }
}
