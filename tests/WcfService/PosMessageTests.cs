/*
 * Feeds the service the pipe-separated text messages of POS terminals, then reads the result back
 * through the tablet calls, and queries the LanvaRia POS through the service. A status message
 * starts with STATUS and lists "table status" pairs. An order message lists the table, "DEV" with
 * the device number, and one "code name qty unit" per dish. The second test writes dishes straight
 * into the Oem database with iMenuOemLib before asking the service for them.
 */
using System;
using System.Linq;
using iMenuWcfService;
using Xunit;

namespace BackEnd.Tests.WcfService
{
    /// <summary>J12 the POS terminals' messages (table status and dishes), J13 the LanvaRia POS queries.</summary>
    [Collection("WcfService")]
    public class PosMessageTests
    {
        readonly ServiceHost host;
        readonly IiMenuService service = new iMenuService();
        public PosMessageTests(ServiceHost host) { this.host = host; }

        [Fact]
        public void POS_messages_set_table_status_and_add_the_dishes_served()
        {
            var m = PosImport.Run(service, "msg");
            // The order message must name a registered device, so the tablet's DeviceNo is looked
            // up first.
            string deviceNo = service.DeviceLoad(m.Udid).DeviceNo;
            Assert.True(service.WxTableUpdateStatus("STATUS|" + m.Table1 + " 3|" + m.Table2 + " x|" + m.Table2 + " 2").Result);
            Assert.True(service.WxTableOrder(m.Table1 + "|DEV " + deviceNo + "|" + m.Dish1 + " 宫保鸡丁 1 份|" + m.Dish2 + " 鱼香肉丝 2 份|nosuch 无此菜 1 份").Result);
            ServiceHost.Set("OEM", "西软");
            try
            {
                var status = service.TableBoxListStatus(m.AreaId, m.Udid);
                Assert.True(status.Result, status.Message);
                Assert.Equal(3, (int)status.Tables.Single(t => t.TableNo == m.Table1).Status);
                Assert.Equal(2, (int)status.Tables.Single(t => t.TableNo == m.Table2).Status);
                var check = service.TableOrderCheck(m.Table1Id, m.Udid);
                Assert.True(check.Result, check.Message);
                Assert.Equal(new[] { m.Dish1Id, m.Dish2Id }.OrderBy(x => x), check.TheOrder.OrderDishes.Select(d => d.DishId).OrderBy(x => x));
                // Dish2's quantity 2 comes straight from the message text.
                Assert.Equal(2m, check.TheOrder.OrderDishes.Single(d => d.DishId == m.Dish2Id).Num);
            }
            finally { ServiceHost.Set("OEM", "简单模式"); }
            // A message with only a table, no device and no dishes, is refused.
            Assert.False(service.WxTableOrder("only-a-table").Result);
        }

        [Fact]
        public void The_LanvaRia_POS_is_asked_for_a_tables_bill_and_the_dishes_status()
        {
            // The POS takes two dishes for table A01 (through 002, as its terminals would).
            int code = 0; string message = "";
            // Writes to the same Oem database the service reads, through the host's SQL
            // connection.
            var pos = new iMenuOemLib.OrderDish(host.Sql.ConnectionString("Oem"));
            Assert.True(pos.AddOrderDish("A01", 2, "", "1001", 2m, "", "D01", "001", false, ref code, ref message), message);
            Assert.True(pos.AddOrderDish("A01", 2, "", "1002", 1m, "清蒸", "D01", "001", false, ref code, ref message), message);

            var bill = service.OemLanvaRiaOrderQuery("A01");
            Assert.True(bill.Result, bill.Message);
            // Both dishes added for A01 come back, and 1001 carries its quantity 2.
            Assert.Equal(new[] { "1001", "1002" }, bill.TheOrder.Details.Select(d => d.Code).OrderBy(c => c).ToArray());
            Assert.Equal(2m, bill.TheOrder.Details.Single(d => d.Code == "1001").Num);

            // The date is today's date in yyyy-MM-dd form; dishes 1003 and 1002, with Type 1 and
            // price 88, come from data that this test does not add.
            var dishes = service.OemLanvaRiaDishStatusQuery(DateTime.Now.ToString("yyyy-MM-dd"));
            Assert.True(dishes.Result, dishes.Message);
            Assert.Equal(1, dishes.Dishes.Single(d => d.Code == "1003").Type);
            Assert.Equal(88m, dishes.Dishes.Single(d => d.Code == "1002").Price);
            Assert.False(service.OemLanvaRiaDishStatusQuery("not a date").Result);
        }
    }
}
