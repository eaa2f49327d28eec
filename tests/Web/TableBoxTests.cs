/*
 * Drives the table page over HTTP. Two areas are created first through Area.aspx so tables can be
 * placed in them, and then tables are added, edited and deleted. A separate restaurant made
 * without areas is checked to be sent to the area page. The second test writes its restaurant and
 * manager straight to the database, so no area ever exists for it.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Xunit;

namespace BackEnd.Tests.Web
{
    /// <summary>TableBox.aspx (TableBoxs) over HTTP: the tables of the signed-in restaurant in its areas.</summary>
    [Collection("WebSite")]
    public class TableBoxTests
    {
        readonly WebSite site;
        public TableBoxTests(WebSite site) { this.site = site; }

        [Fact]
        public void AddListEditAndDeleteTablesAndRefuseABatchDeleteWithNoneSelected()
        {
            var browser = site.SignIn();
            var areas = browser.Get("Area.aspx");
            areas = areas.Click("ibtnAdd").Set("txtName", "台位区一").Set("txtCode", "T1").Click("lbtnSave");
            areas.Click("ibtnAdd").Set("txtName", "台位区二").Set("txtCode", "T2").Click("lbtnSave");

            var page = browser.Get("TableBox.aspx");
            page = page.Click("ibtnAdd").Set("txtName", "一号桌").Set("txtCode", "Z01").Set("txtSeatNum", "4")
                .Set("Shape", "rptSquare").Select("ddlArea", "台位区一").Click("lbtnSave");
            page = page.Click("ibtnAdd").Set("txtName", "二号桌").Set("txtCode", "Z02").Set("txtSeatNum", "8")
                .Set("Position", "rbtBox").Set("Shape", "rptIrregular").Select("ddlArea", "台位区二").Click("lbtnSave");
            Assert.Contains("一号桌", page.Text);
            Assert.Contains("二号桌", page.Text);
            Assert.Contains("台位区二", page.Text);

            // a table edited after another was added shows and keeps its own position and shape
            page = page.Click(page.InRow("一号桌", "btnEdit"));
            Assert.Equal("Z01", page.Value("txtCode"));
            // The first table never set Position, so its form shows the default rptHall.
            Assert.Equal("rptHall", page.Value("Position"));
            Assert.Equal("rptSquare", page.Value("Shape"));
            page = page.Set("txtSeatNum", "6").Click("lbtnSave");
            page = page.Click(page.InRow("二号桌", "btnEdit"));
            Assert.Equal("rbtBox", page.Value("Position"));
            page = page.Set("txtName", "二号包厢").Set("txtSeatNum", "10").Click("lbtnSave");
            Assert.Contains("二号包厢", page.Text);
            // Reopening the first table after editing the second checks that the second table's
            // irregular shape did not carry over.
            Assert.Equal("rptSquare", page.Click(page.InRow("一号桌", "btnEdit")).Value("Shape"));

            // No box is ticked yet, so batch delete only raises an alert and removes nothing.
            page = page.Click("ibtnDelete");
            Assert.Contains("请选中要删除的项！", page.Alerts);

            page = page.Click(page.InRow("一号桌", "btnDelete"));
            Assert.DoesNotContain("一号桌", page.Text);
            page = page.Check(page.InRow("二号包厢", "chkSelect")).Click("ibtnDelete");
            Assert.DoesNotContain("二号包厢", browser.Get("TableBox.aspx").Text);
        }

        [Fact]
        public void ARestaurantWithoutAreasIsSentToTheAreaPage()
        {
            string conn = site.Sql.ConnectionString("iMenuDeveloper");
            Guid? store = Guid.Empty, manager = Guid.Empty;
            // The store is added with Guid.Empty as its parent department, not under the admin's
            // department as the branch test does.
            Assert.True(new telveDor.Department { ConnectString = conn }.Add(ref store, Guid.Empty, "无区域餐厅", 1, 9, "", "", "", "zh-cn", "NA"));
            // The password is hashed as lowercase hex MD5, so signing in as na with password na
            // matches it.
            string hash = string.Concat(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes("na")).Select(b => b.ToString("x2")));
            Assert.True(new telveDor.Employee { ConnectString = conn }.Add(ref manager, "na", "男", "店长", hash, "无区域店长", "", store.Value));

            var page = site.SignIn("na", "na").Get("TableBox.aspx");
            Assert.Contains("请先添加区域", page.Alerts);
            Assert.Contains("location.href='Area.aspx'", page.Html);
        }
    }
}
