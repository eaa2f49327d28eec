/*
 * Drives the restaurant tree of Department.aspx and the background upload of
 * DepartmentiMenuBG.aspx in a signed-in browser. Node finds a restaurant's link in the tree and
 * posts back a click or an expand on it; AddChild uses Node to add branches. The tests depend on
 * reloading and expanding nodes again, because a fresh page shows the tree collapsed.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace BackEnd.Tests.Web
{
    /// <summary>Department.aspx (DepartmentPage, the restaurant tree) and DepartmentiMenuBG.aspx over HTTP.</summary>
    [Collection("WebSite")]
    public class DepartmentTests
    {
        readonly WebSite site;
        public DepartmentTests(WebSite site) { this.site = site; }

        /// <summary>
        /// Inline PNG bytes to upload. The same bytes are refused under a .jpg name and accepted
        /// under a .png name, so the upload is judged by the file name.
        /// </summary>
        static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8DwHwAFBQIAX8jx0gAAAABJRU5ErkJggg==");
        /// <summary>
        /// Id of the signed-in restaurant, which names its folder under UserFiles.
        /// </summary>
        const string Root = "8370b23b-2ca0-47c7-9f7d-ef616c7a3039";

        /// <summary>Posts back the tree's link of the restaurant: 'c' click, 'e' expand.</summary>
        static WebPage Node(WebPage page, string name, char action)
        {
            // The HTML is decoded first, so the quotes and the name in the tree's anchor match as
            // plain text. Group 1 is the node value that follows "c:" in the node's click link.
            var m = Regex.Match(HttpUtility.HtmlDecode(page.Html), @"__doPostBack\('rtvProductCatalog','c:([^']*)'\)""[^>]*>" + Regex.Escape(name) + "</a>");
            Assert.True(m.Success, "no node " + name + " in " + page.Text);
            // The expand action reuses the value from the click link, with the prefix changed to
            // 'e'.
            return page.PostBack("rtvProductCatalog", action + ":" + m.Groups[1].Value);
        }

        static WebPage AddChild(WebPage page, string parent, string name, string tel)
        {
            // The parent must be selected before btnAddChildren opens the form for its child.
            page = Node(page, parent, 'c').Click("btnAddChildren");
            return page.Set("txtSubName", name).Set("txtSubTel", tel).Set("txtSubCommont", name + "简介").Click("btnAddChild");
        }

        [Fact]
        public void AddListEditAndDeleteRestaurantsInTheTree()
        {
            var browser = site.SignIn();
            var page = browser.Get("Department.aspx");
            page = Node(page, "总店", 'c');
            Assert.Contains("总店", page.Text);
            page = AddChild(page, "总店", "东城店", "010-1");
            Assert.Contains("增加成功", page.Alerts);
            page = AddChild(page, "总店", "西城店", "010-2");
            // The new children show only after a reload and an expand of the parent.
            page = Node(browser.Get("Department.aspx"), "总店", 'e');
            Assert.Contains("东城店", page.Text);
            Assert.Contains("西城店", page.Text);

            page = Node(page, "东城店", 'c');
            Assert.Contains("010-1", page.Text);
            page = page.Click("btnEdit").Set("txtName", "东城旗舰店").Set("txtTel", "010-9").Click("btnUpdate");
            Assert.Contains("修改成功", page.Alerts);
            // After the rename the tree is collapsed again, so the parent is expanded before the
            // child is found under its new name.
            page = Node(Node(page, "总店", 'e'), "东城旗舰店", 'c');
            Assert.Contains("010-9", page.Text);

            // A restaurant that still has children is refused deletion; a leaf is deleted next.
            page = Node(page, "总店", 'c').Click("btnDelete");
            Assert.Contains("请先删除其所属下级部门!", page.Alerts);
            page = Node(Node(page, "总店", 'e'), "西城店", 'c').Click("btnDelete");
            Assert.Contains("删除成功", page.Alerts);
            page = Node(browser.Get("Department.aspx"), "总店", 'e');
            Assert.DoesNotContain("西城店", page.Text);
            Assert.Contains("东城旗舰店", page.Text);
        }

        [Fact]
        public void RestaurantBackgroundIsUploadedAsPng()
        {
            var browser = site.SignIn();
            string folder = Path.Combine(site.SiteFolder, "UserFiles", Root, "ViewSetup");
            // Posting back the upload control itself saves the file, without a save button.
            var page = browser.Get("DepartmentiMenuBG.aspx").Attach("xPictureUrlUpload", "bg.jpg", Png).PostBack("xPictureUrlUpload");
            Assert.Contains("只能上传png格式的图片！", page.Alerts);
            page = page.Attach("xPictureUrlUpload", "bg.png", Png).PostBack("xPictureUrlUpload");
            Assert.Contains("imgPreview", page.Html);
            // Single holds because only this test uploads into the restaurant's ViewSetup folder.
            string[] files = Directory.GetFiles(folder, "Restaurant*.png");
            Assert.Single(files);
            Assert.Contains(Path.GetFileName(files[0]), browser.Get("DepartmentiMenuBG.aspx").Html);

            // The tree's page for the root restaurant shows the same background file.
            page = Node(browser.Get("Department.aspx"), "总店", 'c');
            Assert.Contains(Path.GetFileName(files[0]), page.Html);
        }
    }
}
