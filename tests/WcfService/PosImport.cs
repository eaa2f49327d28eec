using System;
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
            return m;
        }

        public static void Ok(iMenuWcfService.Interface.InvokeResult r)
        {
            Assert.True(r.Result, r.Message);
        }
    }
}
