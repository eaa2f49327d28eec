using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Text;
using iMenuWcfService;
using Xunit;

namespace BackEnd.Tests.WcfService
{
    /// <summary>
    /// A restaurant's menu as the POS bridge imports it through the service (J11): a menu book of
    /// the default department with one cook style, one cuisine, two dishes, and two tables; a
    /// registered tablet. Codes are made unique with the given prefix.
    /// </summary>
    public class PosImport
    {
        public const string Department = "8370b23b-2ca0-47c7-9f7d-ef616c7a3039";
        public string MenuBookId, Prefix, Udid, CookStyle, Cuisines, Dish1, Dish2, Table1, Table2;
        public string AreaId, Table1Id, Table2Id, Dish1Id, Dish2Id, EmployeeId;

        public static PosImport Run(IiMenuService service, string prefix)
        {
            var m = new PosImport { Prefix = prefix, Udid = prefix + "-udid", CookStyle = prefix + "S", Cuisines = prefix + "C",
                Dish1 = prefix + "D1", Dish2 = prefix + "D2", Table1 = prefix + "T1", Table2 = prefix + "T2" };
            var menu = service.WxMenuAdd(Department);
            Assert.True(menu.Result, menu.Message);
            m.MenuBookId = menu.Message;
            Ok(service.WxCookstyleAdd(m.MenuBookId, "热菜" + prefix, "1", m.CookStyle));
            Ok(service.WxCuisinesAdd(m.MenuBookId, m.CookStyle, m.Cuisines, "小炒" + prefix, "1"));
            Ok(service.WxProductAdd(m.MenuBookId, m.CookStyle, m.Cuisines, m.Dish1, "宫保鸡丁" + prefix, "28.5", "份", "0", "", "1"));
            Ok(service.WxProductAdd(m.MenuBookId, m.CookStyle, m.Cuisines, m.Dish2, "鱼香肉丝" + prefix, "22", "份", "0", "", "2"));
            Ok(service.WxTableAdd(m.Table1, "一号桌" + prefix));
            Ok(service.WxTableAdd(m.Table2, "二号桌" + prefix));
            Assert.True(service.DeviceAddEx("pad " + prefix, "1", "iPad", "1.0", prefix + "-sn", m.Udid, Department));
            m.AreaId = service.ListAreas(m.Udid).Single(a => a.Code == "POS").AreaId;
            var tables = service.ListAllTables(m.AreaId);
            m.Table1Id = tables.Single(t => t.Code == m.Table1).TableId;
            m.Table2Id = tables.Single(t => t.Code == m.Table2).TableId;
            var styles = service.ListCookStyles(m.MenuBookId, "zh-cn");
            var dishes = service.ListDishesByCuisines(service.ListCuisinesByCookStyle(styles[0].CookStyleId, "zh-cn")[0].CuisinesId, "zh-cn", m.Udid);
            m.Dish1Id = dishes.Single(d => d.DishNo == m.Dish1).DishId;
            m.Dish2Id = dishes.Single(d => d.DishNo == m.Dish2).DishId;
            var login = service.SimpleLoginV2(m.Udid, "admin", "21232f297a57a5a743894a0e4a801fc3");
            Assert.True(login.Result, login.Message);
            m.EmployeeId = login.Message;
            return m;
        }

        /// <summary>An order of this tablet for a table, as the tablet posts it.</summary>
        public Order NewOrder(string tableId, int guests)
        {
            return new Order { OrderId = "", EmployeeId = EmployeeId, TableId = tableId, GuestNum = guests, iPadId = Udid, LanguageId = "zh-cn", MenuId = MenuBookId };
        }

        /// <summary>A dish line as the tablet sends it; Spec is a JSON list of SpecCode.</summary>
        public OrderDish NewDish(string orderId, string dishId, string dishNo, decimal num, decimal unitPrice)
        {
            return new OrderDish { OrderId = orderId, DishId = dishId, DishNo = dishNo, Name = dishNo, Unit = "份", PriceCode = "1", Spec = "[]",
                EmployeeId = EmployeeId, UUID = Udid, Num = num, UnitPrice = unitPrice, Price = num * unitPrice, BatchNo = 1, Rank = 1, Status = 1 };
        }

        /// <summary>An order as the tablet sends it: the dishes as a JSON text.</summary>
        public OrderDetail NewDetail(string tableId, params OrderDish[] dishes)
        {
            var ms = new MemoryStream();
            new DataContractJsonSerializer(typeof(List<OrderDish>)).WriteObject(ms, dishes.ToList());
            return new OrderDetail { OrderId = "", EmployeeId = EmployeeId, TableId = tableId, GuestNum = 3, iPadId = Udid, LanguageId = "zh-cn",
                MenuId = MenuBookId, MemberNo = "", Comment = "", Dishes = Encoding.UTF8.GetString(ms.ToArray()) };
        }

        public static void Ok(iMenuWcfService.Interface.InvokeResult r)
        {
            Assert.True(r.Result, r.Message);
        }
    }
}
