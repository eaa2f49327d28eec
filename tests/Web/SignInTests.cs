/*
 * Checks the sign-in gate from fresh browsers: unsigned requests for Default.aspx end on
 * Cloud.aspx, the administrator's home shows the module headings and links, and Logout.aspx ends
 * the session. The second test covers refused sign-ins: a wrong captcha, a wrong password, a
 * reused code, an empty code and a code the client set in its own CheckCode cookie.
 */
using System.Linq;
using Xunit;

namespace BackEnd.Tests.Web
{
    /// <summary>Cloud.aspx, ValidateCode.aspx, the sign-in gate of PageBase, Default.aspx and Logout.aspx over HTTP.</summary>
    [Collection("WebSite")]
    public class SignInTests
    {
        readonly WebSite site;
        public SignInTests(WebSite site) { this.site = site; }

        [Fact]
        public void AdministratorSignsInReachesEveryLinkAndSignsOut()
        {
            var browser = site.NewBrowser();
            // Before sign-in, Default.aspx ends on Cloud.aspx.
            Assert.EndsWith("/Cloud.aspx", browser.Get("Default.aspx").Url);
            var home = browser.SignIn("admin", "admin");
            Assert.EndsWith("/Default.aspx", home.Url);
            Assert.Contains("管理员", home.Text);
            Assert.Contains("href=\"Area.aspx\"", home.Html);
            Assert.Contains("href=\"Department.aspx\"", home.Html);
            foreach (string module in new[] { "系统管理", "菜谱管理", "商品管理", "门店设置" })
                Assert.Contains("<h3>" + module + "</h3>", home.Html);
            // Links to Cuisines.aspx and CuisinesTwo.aspx must not appear on the administrator's
            // home.
            Assert.DoesNotContain("href=\"Cuisines.aspx\"", home.Html);
            Assert.DoesNotContain("href=\"CuisinesTwo.aspx\"", home.Html);
            Assert.EndsWith("/Cloud.aspx", browser.Get("Logout.aspx").Url);
            Assert.EndsWith("/Cloud.aspx", browser.Get("Default.aspx").Url);
        }

        [Fact]
        public void WrongCaptchaOrPasswordIsRefused()
        {
            var browser = site.NewBrowser();
            var page = browser.SignIn("admin", "admin", "x");
            Assert.EndsWith("/Cloud.aspx", page.Url);
            Assert.Contains("验证码输入错误", page.Alerts);
            page = browser.SignIn("admin", "wrong");
            Assert.EndsWith("/Cloud.aspx", page.Url);
            // A wrong password gives exactly one alert and opens no session, as the GET below
            // shows.
            Assert.Single(page.Alerts);
            Assert.EndsWith("/Cloud.aspx", browser.Get("Default.aspx").Url);
            // a shown code is good for one try, and it is the server's: an empty one or the client's own cookie does not pass
            Assert.Contains("验证码输入错误", page.Set("txtPwd", "admin").Click("imgBtnLogin").Alerts);
            var other = site.NewBrowser();
            Assert.Contains("验证码输入错误", other.Get("Cloud.aspx").Set("txtName", "admin").Set("txtPwd", "admin").Set("txtYz", "").Click("imgBtnLogin").Alerts);
            other.Cookies.Add(new System.Uri(site.BaseUrl), new System.Net.Cookie("CheckCode", "12345"));
            Assert.Contains("验证码输入错误", other.Get("Cloud.aspx").Set("txtName", "admin").Set("txtPwd", "admin").Set("txtYz", "12345").Click("imgBtnLogin").Alerts);
        }
    }
}
