/*
 * Checks over HTTP that a branch can take over head-office products and menu books and keep its
 * own price, order number and sale status for them. The head office, signed in as the default
 * user, first creates items of each kind. SignInToNewBranch then writes a branch and a manager
 * straight to the database and signs that manager in. Each Public page is driven through single
 * copy, batch add and batch delete, and State reads a row's added or not-added label after each
 * step.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Xunit;

namespace BackEnd.Tests.Web
{
    /// <summary>
    /// A branch takes over the head office's products and menu books and sets its own price, over
    /// HTTP (PublicDish.aspx, PublicDrink.aspx, PublicCigarette.aspx, PublicSeasonDish.aspx,
    /// PublicProductSet.aspx, MenuBook_Children.aspx). The branch and its manager (with the
    /// administrator's role) are written through telveDor, as the department and staff pages would.
    /// </summary>
    [Collection("WebSite")]
    public class SharedProductPagesTests
    {
        readonly WebSite site;
        public SharedProductPagesTests(WebSite site) { this.site = site; }

        /// <summary>
        /// Builds the branch under the admin's department, then the manager in that branch, then
        /// gives the manager the admin's role. The order matters because the employee needs
        /// branchId and the role row needs staffId, and the ref arguments fill both in.
        /// SubmitChanges must run before signing in, or the role row is still only pending in the
        /// data context.
        /// </summary>
        WebBrowser SignInToNewBranch(string workNo, string password)
        {
            string cs = site.Sql.ConnectionString("iMenuDeveloper");
            var db = new telveDor.dbDataContext(cs);
            var admin = db.Employee.Single(e => e.WorkNo == "admin");
            Guid? branchId = null, staffId = null;
            Assert.True(new telveDor.Department { ConnectString = cs }.Add(ref branchId, admin.DepartmentID, "分店" + workNo, 2, 1, "", "", "", "zh-cn", workNo));
            // The password is stored as lowercase hex MD5 of its UTF-8 bytes: sixteen bytes, each
            // written as two digits, give a 32-character string.
            string hash = string.Concat(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(password)).Select(b => b.ToString("x2")));
            Assert.True(new telveDor.Employee { ConnectString = cs }.Add(ref staffId, workNo, "男", "店长", hash, "店长" + workNo, "", branchId.Value));
            // Takes the admin's first role row, so the manager gets only that one role even if the
            // admin has several.
            db.UserRole.InsertOnSubmit(new telveDor.UserRole { UserId = staffId.Value, RoleId = db.UserRole.First(u => u.UserId == admin.EmployeeId).RoleId });
            db.SubmitChanges();
            return site.SignIn(workNo, password);
        }

        /// <summary>
        /// Both labels are in the pattern, so the assertions below can tell an added row from one
        /// not yet added.
        /// </summary>
        static string State(WebPage page, string name) { return ProductPages.RowMatch(page, name, "(已添加|未添加)"); }

        [Fact]
        public void BranchTakesOverSharedProductsAndMenuBooksAndSetsItsPrice()
        {
            var office = site.SignIn();
            ProductPages.AddDish(office, "总店菜甲", "40", "38", false);
            ProductPages.AddDish(office, "总店菜乙", "50", "48", false);
            office.Get("Drink.aspx").Click("ibtnAdd").Set("txtName", "总店酒甲").Set("txtSalePrice", "120").Set("txtDepartmentPrice1", "110").Click("lbtnSave");
            office.Get("CigarettePage.aspx").Click("ibtnAdd").Set("txtName", "总店烟甲").Set("txtSalePrice", "30").Set("txtDepartmentPrice1", "30").Click("lbtnSave");
            office.Get("SeasonDish.aspx").Click("ibtnAdd").Set("txtName", "总店时价甲").Set("txtSalePrice", "90").Set("txtDepartmentPrice1", "90").Click("lbtnSave");
            office.Get("ProductSetPage.aspx").Click("ibtnAdd").Set("txtName", "总店套餐甲").Set("txtSalePrice", "200").Set("txtDepartmentPrice1", "200").Click("lbtnSave");
            office.Get("MenuBook.aspx").Click("ibtnAdd").Set("txtName", "总店菜谱").Click("lbtnSave");

            var branch = SignInToNewBranch("fd01", "fd01pass");

            var page = branch.Get("PublicDish.aspx");
            Assert.Equal("未添加", State(page, "总店菜甲"));
            // lbtnCopy takes over a single product, while 总店菜乙 is taken over in a batch by ticking
            // its box and clicking the add button.
            page = page.Click(page.InRow("总店菜甲", "lbtnCopy"));
            Assert.Equal("已添加", State(page, "总店菜甲"));
            page = page.Check(page.InRow("总店菜乙", "chkSelect")).Click("ibtnAdd");
            Assert.Equal("已添加", State(page, "总店菜乙"));
            // Sets the branch's own price and order number for a taken-over dish, and Dish.aspx
            // then lists the dish with 36 shown as 36.00.
            page = page.Click(page.InRow("总店菜甲", "lbtnEdit")).Set("txtDepartmentPrice", "36").Set("ddlOrderNo", "7").Click("lbtnSave");
            var dishes = branch.Get("Dish.aspx");
            Assert.Contains("36.00", ProductPages.RowMatch(dishes, "总店菜甲", "(<tr.*)"));
            // The branch's order number shows in both of its forms.
            Assert.Equal("7", dishes.Click(dishes.InRow("总店菜甲", "lbtnEdit")).Value("ddlOrderNos"));
            page = branch.Get("PublicDish.aspx");
            Assert.Equal("7", page.Click(page.InRow("总店菜甲", "lbtnEdit")).Value("ddlOrderNo"));
            // A batch delete of 总店菜乙 must leave the other taken-over dish in place.
            page = page.Check(page.InRow("总店菜乙", "chkSelect")).Click("ibtnDelete");
            Assert.Equal("未添加", State(page, "总店菜乙"));
            Assert.Equal("已添加", State(page, "总店菜甲"));

            // Removing the branch's cigarettes in a batch drops its links; the head office keeps them.
            page = branch.Get("PublicCigarette.aspx");
            page = page.Check(page.InRow("总店烟甲", "chkSelect")).Click("ibtnAdd");
            Assert.Equal("已添加", State(page, "总店烟甲"));
            page = page.Check(page.InRow("总店烟甲", "chkSelect")).Click("ibtnDelete");
            Assert.Equal("未添加", State(page, "总店烟甲"));
            Assert.Contains("总店烟甲", office.Get("CigarettePage.aspx").Text);

            // Drinks, seasonal dishes and set meals go through the same single-copy flow, each
            // page paired with the product made for it above.
            foreach (var shared in new[] { Tuple.Create("PublicDrink.aspx", "总店酒甲"), Tuple.Create("PublicSeasonDish.aspx", "总店时价甲"), Tuple.Create("PublicProductSet.aspx", "总店套餐甲") })
            {
                page = branch.Get(shared.Item1);
                Assert.Equal("未添加", State(page, shared.Item2));
                page = page.Click(page.InRow(shared.Item2, "lbtnCopy"));
                Assert.Equal("已添加", State(page, shared.Item2));
            }

            // The branch's sale status of a shared set meal fills its form, and a set meal added
            // after saving that form is the branch's own.
            ProductPages.EnsureProductType(branch, "套餐类");
            page = branch.Get("ProductSetPage.aspx");
            page = page.Click(page.InRow("总店套餐甲", "lbtnEdit")).Set("rblSaleStatus", "0").Click("Button1");
            page = page.Click("ibtnAdd").Set("txtName", "分店套餐乙").Set("txtSalePrice", "80").Set("txtDepartmentPrice1", "80").Click("lbtnSave");
            Assert.Contains("分店套餐乙", page.Text);
            // Reloads from the list, so the sale status read back is the stored one and not what
            // the form still held.
            page = branch.Get("ProductSetPage.aspx");
            Assert.Equal("0", page.Click(page.InRow("总店套餐甲", "lbtnEdit")).Value("rblSaleStatus"));

            page = branch.Get("MenuBook_Children.aspx");
            Assert.Equal("未添加", State(page, "总店菜谱"));
            page = page.Click(page.InRow("总店菜谱", "lbtnCopy"));
            Assert.Equal("已添加", State(page, "总店菜谱"));
            // A menu book taken over shows up in the branch's own menu book list.
            Assert.Contains("总店菜谱", branch.Get("MenuBook.aspx").Text);
        }
    }
}
