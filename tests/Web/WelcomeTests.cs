/*
 * Runs the welcome-screen pages end to end: pictures are uploaded, screens are built on them,
 * devices are inserted directly through telveDor.Device, and each screen's device list is toggled
 * through its page method. The steps are ordered so that every delete is first refused while
 * something still uses the item and then allowed once that use is gone: a photo while a screen
 * shows it, and a screen while a device is checked for it. The restaurant's department is read
 * from the admin employee row, so devices in that department count as the restaurant's and a
 * device given a new GUID does not.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using Xunit;

namespace BackEnd.Tests.Web
{
    /// <summary>
    /// WelcomePhoto.aspx (WelcomePhotos), WelcomPages.aspx (WelcomePages) and
    /// DeviceWelcomePageInfo.aspx over HTTP: the welcome screens of the tablets, their pictures and
    /// the devices that show them.
    /// </summary>
    [Collection("WebSite")]
    public class WelcomeTests
    {
        readonly WebSite site;
        public WelcomeTests(WebSite site) { this.site = site; }

        /// <summary>
        /// Reads the same PNG bytes on each access; both photos upload them under different file
        /// names.
        /// </summary>
        static byte[] Png { get { return File.ReadAllBytes(Path.Combine(TestSqlServer.RepositoryRoot, "005_melvaTorManagementWeb/src/InitData/images/dish.png")); } }

        [Fact]
        public void PhotosAndScreensAreKeptAndWhatIsInUseIsNotDeleted()
        {
            var browser = site.SignIn();
            var photos = browser.Get("WelcomePhoto.aspx");
            photos = photos.Click("ibtnAdd").Set("tbPicName", "春节").Attach("xPictureUrlUpload", "spring.png", Png).Click("lbtnSave");
            photos = photos.Click("ibtnAdd").Set("tbPicName", "中秋").Attach("xPictureUrlUpload", "autumn.png", Png).Click("lbtnSave");
            Assert.Contains("春节", photos.Text);
            Assert.Contains("中秋", photos.Text);
            // Opened anew and saved without a new upload: the stored picture and its size stay.
            photos = browser.Get("WelcomePhoto.aspx");
            photos = photos.Click(photos.InRow("中秋", "btnEdit"));
            photos = photos.Set("tbPicName", "中秋节").Click("lbtnSave");
            // Saving without a new upload must still answer with status 200.
            Assert.Equal(200, photos.Status);
            Assert.Contains("中秋节", photos.Text);

            var screens = browser.Get("WelcomPages.aspx").Click("ibtnAdd");
            // Radio finds the photo radio button's value by its label, so the screen points at the
            // chosen picture.
            screens = Fill(screens, "欢迎光临").Set("rbtWelComePhoto", Radio(screens, "春节")).Click("lbtnSave");
            screens = screens.Click("ibtnAdd");
            screens = Fill(screens, "新年快乐").Set("rbtWelComePhoto", Radio(screens, "中秋节")).Click("lbtnSave");
            Assert.Contains("欢迎光临", screens.Text);
            Assert.Contains("新年快乐", screens.Text);
            Assert.Contains("中秋节", screens.Text);
            screens = screens.Click(screens.InRow("新年快乐", "btnEdit"));
            // The edit form must show the values that Fill wrote.
            Assert.Equal("10", screens.Value("txtNameX"));
            Assert.Equal("2026-12-31", screens.Value("EndTime"));
            screens = screens.Set("txtTitle", "新春快乐").Set("txtNameX", "15").Click("lbtnSave");
            Assert.Contains("新春快乐", screens.Text);

            photos = browser.Get("WelcomePhoto.aspx");
            // Deleting 春节 while screen 欢迎光临 uses it is refused with an alert, and the row stays.
            photos = photos.Click(photos.InRow("春节", "btnDelete"));
            Assert.Contains("请先删除引用该图片的欢迎页！", photos.Alerts);
            Assert.Contains("春节", photos.Text);

            // A device of the restaurant shows the screen "欢迎光临": the screen cannot be deleted until it no longer does.
            Guid department = Guid.Empty, device;
            using (var c = new System.Data.SqlClient.SqlConnection(site.Sql.ConnectionString("iMenuDeveloper")))
            {
                c.Open();
                var cmd = c.CreateCommand();
                cmd.CommandText = "SELECT DepartmentID FROM Employee WHERE WorkNo = 'admin'";
                // The admin's department is the restaurant the devices below are added to.
                department = (Guid)cmd.ExecuteScalar();
            }
            var devices = new telveDor.Device { ConnectString = site.Sql.ConnectionString("iMenuDeveloper") };
            Guid? id = Guid.Empty;
            // Add fills id through ref, and id is reset to Guid.Empty before each call.
            Assert.True(devices.Add(ref id, "iPad", "D01", "SN01", "1.0", "UDID01", 1, "前台iPad", "", "127.0.0.1", department, "P01", ""));
            device = id.Value;
            id = Guid.Empty;
            Assert.True(devices.Add(ref id, "iPad", "D02", "SN02", "1.0", "UDID02", 1, "包厢iPad", "", "127.0.0.1", department, "P02", ""));

            screens = browser.Get("WelcomPages.aspx");
            // The screen id is the 36 characters after the first OpenPage(&#39; that follows 欢迎光临
            // in the raw HTML; 14 is the length of that marker.
            string screen = screens.Html.Substring(screens.Html.IndexOf("OpenPage(&#39;", screens.Html.IndexOf("欢迎光临")) + 14, 36);
            var list = browser.Get("DeviceWelcomePageInfo.aspx?id=" + screen);
            Assert.Contains("前台iPad", list.Text);
            Assert.Contains("包厢iPad", list.Text);
            // Each device row's box is named 0; a null value means unchecked, and after the call
            // below it holds the device id.
            Assert.Null(list.Value(list.InRow("前台iPad", "0")));
            // only a signed-in staff member, and only for a device of the restaurant
            Assert.Equal("{\"d\":false}", UpdateDeviceWelcomePage(site.NewBrowser(), true, device, screen));
            id = Guid.Empty;
            // A device in a new, unknown department is refused even for the signed-in browser.
            Assert.True(devices.Add(ref id, "iPad", "D03", "SN03", "1.0", "UDID03", 1, "他店iPad", "", "127.0.0.1", Guid.NewGuid(), "P03", ""));
            Assert.Equal("{\"d\":false}", UpdateDeviceWelcomePage(browser, true, id.Value, screen));
            Assert.Equal("{\"d\":true}", UpdateDeviceWelcomePage(browser, true, device, screen));
            list = browser.Get("DeviceWelcomePageInfo.aspx?id=" + screen);
            Assert.Equal(device.ToString(), list.Value(list.InRow("前台iPad", "0")));
            Assert.Null(list.Value(list.InRow("包厢iPad", "0")));

            screens = screens.Click(screens.InRow("欢迎光临", "btnDelete"));
            Assert.Contains("请先将应用该欢迎页的iPad勾选取消!", screens.Alerts);
            Assert.Contains("欢迎光临", screens.Text);
            // Unchecking the device lets the screen delete succeed on a freshly loaded list.
            Assert.Equal("{\"d\":true}", UpdateDeviceWelcomePage(browser, false, device, screen));
            screens = browser.Get("WelcomPages.aspx");
            screens = screens.Click(screens.InRow("欢迎光临", "btnDelete"));
            Assert.DoesNotContain("欢迎光临", screens.Text);
            // No screen shows 春节 any more: the photo is deleted.
            photos = browser.Get("WelcomePhoto.aspx");
            Assert.DoesNotContain("春节", photos.Click(photos.InRow("春节", "btnDelete")).Text);

            // Without an id, DeviceWelcomePageInfo.aspx ends up on WelcomePhoto.aspx.
            Assert.EndsWith("/WelcomePhoto.aspx", browser.Get("DeviceWelcomePageInfo.aspx").Url);
        }

        static WebPage Fill(WebPage page, string title)
        {
            // Fills every field of the screen form with fixed positions and colours, and the title
            // also forms the content, so 欢迎光临 gives 欢迎光临，请入座.
            return page.Set("txtTitle", title).Set("txtNameX", "10").Set("txtNameY", "20").Set("cpWelWordsColor", "#ff0000")
                .Set("txtContent", title + "，请入座").Set("txtContentX", "30").Set("txtContentY", "40").Set("cpWelContentColor", "#00ff00")
                .Set("StartTime", "2026-01-01").Set("EndTime", "2026-12-31");
        }

        /// <summary>The value of the radio button labelled text.</summary>
        static string Radio(WebPage page, string text)
        {
            // Matches value="…" just before the self-closing input and its label; text goes into
            // the pattern as it is, and an empty string comes back if nothing matches.
            return System.Text.RegularExpressions.Regex.Match(page.Html, "value=\"([^\"]*)\"[^>]*/><label for=\"[^\"]*\">" + text + "</label>").Groups[1].Value;
        }

        /// <summary>The page method that the device check boxes call (as their script does).</summary>
        static string UpdateDeviceWelcomePage(WebBrowser browser, bool selected, Guid deviceId, string welcomePageId)
        {
            // Posts JSON directly to the page method with the browser's cookies, so the call runs
            // in that browser's session; the body is built by hand, such as
            // {"selected":true,"deviceId":"…","welcomePageId":"…"}.
            var request = (HttpWebRequest)WebRequest.Create(browser.BaseUrl + "DeviceWelcomePageInfo.aspx/UpdateDeviceWelcomePage");
            request.Method = "POST";
            request.CookieContainer = browser.Cookies;
            request.ContentType = "application/json; charset=utf-8";
            byte[] body = Encoding.UTF8.GetBytes("{\"selected\":" + (selected ? "true" : "false") + ",\"deviceId\":\"" + deviceId + "\",\"welcomePageId\":\"" + welcomePageId + "\"}");
            using (var s = request.GetRequestStream()) s.Write(body, 0, body.Length);
            // Returns the raw response text, which callers compare with {"d":true} or {"d":false}.
            using (var response = request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
                return reader.ReadToEnd();
        }
    }
}
