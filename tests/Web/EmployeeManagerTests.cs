/*
 * Drives EmployeeManager.aspx in a signed-in browser. Staff are added through Add, refused when
 * the two passwords differ, edited and deleted, and their credentials are then tried on sign-in.
 */
using Xunit;

namespace BackEnd.Tests.Web
{
    /// <summary>EmployeeManager.aspx over HTTP: staff of the restaurant, their passwords and roles.</summary>
    [Collection("WebSite")]
    public class EmployeeManagerTests
    {
        readonly WebSite site;
        public EmployeeManagerTests(WebSite site) { this.site = site; }

        /// <summary>
        /// Fills both password fields so a test can make them differ. Every employee gets the same
        /// title and role, so the role name can be checked in the list.
        /// </summary>
        static WebPage Add(WebPage page, string name, string workNo, string password, string password2)
        {
            page = page.Click("ibtnAdd");
            return page.Set("txtName", name).Set("txtWorkNo", workNo).Set("txtPassword", password).Set("txtPassword2", password2)
                .Set("txtTitle", "服务员").Select("ddlRole", "系统管理员").Click("lbtnSave");
        }

        [Fact]
        public void AddListEditDeleteStaffWhoThenSignIn()
        {
            var browser = site.SignIn();
            var page = browser.Get("EmployeeManager.aspx");
            page = Add(page, "张三", "e101", "p101", "p101");
            page = Add(page, "李四", "e102", "p102", "p102");
            Assert.Contains("张三", page.Text);
            Assert.Contains("李四", page.Text);
            Assert.Contains("总店", page.Text);
            Assert.Contains("系统管理员", page.Text);

            // Passwords that differ are refused, and 王五 never reaches the list (checked after the
            // delete).
            page = Add(page, "王五", "e103", "p103", "other");
            Assert.Contains("两次输入密码不匹配!", page.Alerts);

            page = browser.Get("EmployeeManager.aspx");
            page = page.Click(page.InRow("李四", "btnEdit"));
            Assert.Equal("e102", page.Value("txtWorkNo"));
            page = page.Set("txtTitle", "领班").Click("lbtnSave");
            Assert.Contains("领班", page.Text);
            // Signing in as the edited employee uses the work number and password from before the
            // edit, so the title change kept the credentials.
            site.SignIn("e102", "p102");

            page = page.Click(page.InRow("张三", "btnDel"));
            Assert.DoesNotContain("张三", page.Text);
            Assert.DoesNotContain("王五", page.Text);
            // After the delete, the removed employee's sign-in ends at /Cloud.aspx, the same page
            // InitDataTests sees for a browser that is not signed in.
            Assert.EndsWith("/Cloud.aspx", site.NewBrowser().SignIn("e101", "p101").Url);
        }
    }
}
