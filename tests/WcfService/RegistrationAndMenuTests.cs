/*
 * Checks device and restaurant registration, the POS menu import calls and the tablet's menu
 * download, calling the service in process with the shared ServiceHost fixture. The import and
 * download tests build their data with PosImport.Run, which makes one cook style, one cuisine and
 * two dishes under a unique prefix. That is why the download test can expect exactly one style,
 * one cuisine and those two dish codes.
 */
using System;
using System.Linq;
using iMenuWcfService;
using Xunit;

namespace BackEnd.Tests.WcfService
{
    /// <summary>J2 device and restaurant registration, J11 the POS menu import, J4 the menu download.</summary>
    [Collection("WcfService")]
    public class RegistrationAndMenuTests
    {
        readonly IiMenuService service = new iMenuService();
        public RegistrationAndMenuTests(ServiceHost host) { }

        [Fact]
        public void Devices_register_in_their_restaurant_and_restaurants_with_their_administrator()
        {
            // DeviceAddEx names the department, and DeviceAdd registers without one.
            Assert.True(service.DeviceAddEx("pad A", "1", "iPad", "1.0", "sn-a", "reg-a", PosImport.Department));
            Assert.True(service.DeviceAdd("pad B", "2", "iPad", "1.1", "sn-b", "reg-b"));
            var a = service.DeviceLoad("reg-a");
            Assert.Equal("pad A", a.Name);
            Assert.Equal("pad B", service.DeviceLoad("reg-b").Name);
            Assert.Null(service.DeviceLoad("reg-unknown"));
            // The second argument must be numeric; "not a number" makes the call return false.
            Assert.False(service.DeviceAdd("pad C", "not a number", "iPad", "1", "sn-c", "reg-c"));

            var department = service.GetDepartment("reg-a");
            Assert.Equal("总店", department.Name);
            // The department id of the tablet and the ID of its department record are the same
            // value.
            Assert.Equal(service.GetDepartmentId("reg-a"), department.ID);
            Assert.Null(service.GetDepartmentId("reg-unknown"));

            string branch = Guid.NewGuid().ToString();
            Assert.True(service.DepartmentRegister(branch, "分店", "boss", "21232f297a57a5a743894a0e4a801fc3"));
            Assert.Contains(service.WXListAllDepartment(), d => d.DepartmentID == new Guid(branch) && d.Name == "分店");
            Assert.False(service.DepartmentRegister("not a guid", "分店二", "boss2", "x"));
        }

        [Fact]
        public void The_POS_menu_is_imported_and_checked_by_code()
        {
            var m = PosImport.Run(service, "imp");
            Assert.Contains(service.WxListAllMenus().MenuBooks, b => b.MenuBookId == m.MenuBookId);
            // The lookup is by cuisine code within the menu book and cook style; the unknown code
            // "nope" gives false.
            Assert.True(service.WxCuisinesList(m.MenuBookId, m.Cuisines, m.CookStyle).Result);
            Assert.False(service.WxCuisinesList(m.MenuBookId, "nope", m.CookStyle).Result);
            // Adds price code "2" at 38 to Dish1; an unknown dish code is refused.
            PosImport.Ok(service.WxProductPriceAdd(m.Dish1, "2", "大份", "38"));
            Assert.False(service.WxProductPriceAdd("no-such-dish", "2", "大份", "38").Result);
            PosImport.Ok(service.WxCancelReasonAdd("R1", "上错菜"));
            PosImport.Ok(service.WxCancelReasonAdd("R2", "客人取消"));
            var reasons = service.ListCancelReason(m.Udid);
            Assert.True(reasons.Result, reasons.Message);
            Assert.Contains(reasons.Reasons, r => r.Code == "R1");
            Assert.Contains(reasons.Reasons, r => r.Code == "R2");
            // A non-GUID menu book id is refused instead of throwing.
            Assert.False(service.WxCookstyleAdd("not a guid", "x", "1", "x").Result);
        }

        [Fact]
        public void The_tablet_downloads_its_menu_books_cook_styles_cuisines_and_dishes()
        {
            var m = PosImport.Run(service, "menu");
            var books = service.ListMenus(m.Udid, "zh-cn");
            var book = books.Single(b => b.MenuBookId == m.MenuBookId);
            var styles = service.ListCookStyles(book.MenuBookId, "zh-cn");
            // Assert.Single both checks that there is exactly one element and returns it for the
            // next call.
            var style = Assert.Single(styles);
            var cuisines = service.ListCuisinesByCookStyle(style.CookStyleId, "zh-cn");
            var cuisine = Assert.Single(cuisines);
            var dishes = service.ListDishesByCuisines(cuisine.CuisinesId, "zh-cn", m.Udid);
            Assert.Equal(new[] { m.Dish1, m.Dish2 }, dishes.Select(d => d.DishNo).OrderBy(x => x).ToArray());
            // The price is the 28.5 given at import.
            Assert.Equal(28.5m, dishes.Single(d => d.DishNo == m.Dish1).Price);
            // An unknown menu book gives null rather than an empty list.
            Assert.Null(service.ListCookStyles(Guid.NewGuid().ToString(), "zh-cn"));
        }
    }
}
