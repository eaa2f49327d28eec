/*
 * Calls the service class directly, in process, and covers listing tables with their status, an
 * order's life cycle and sending orders to POS back ends. All WcfService-collection classes share
 * the ServiceHost fixture, and each test builds its own menu, tables and tablet with PosImport.Run
 * under a unique prefix. The OEM setting is global: tests switch it with ServiceHost.Set and
 * restore "简单模式" in finally so later tests see the default. The host's QianMai and Sando objects
 * record what the service sent, so the tests can check it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using iMenuWcfService;
using iMenuWcfService.Interface;
using Xunit;

namespace BackEnd.Tests.WcfService
{
    /// <summary>J5 tables and their status, J6 the order life cycle, J7 sending an order to the POS.</summary>
    [Collection("WcfService")]
    public class OrderTests
    {
        /// <summary>
        /// Kept for host.QianMai and host.Sando, which hold what the service sent to those POS back
        /// ends.
        /// </summary>
        readonly ServiceHost host;
        /// <summary>
        /// A plain instance, not a channel: calls run in the test's own process.
        /// </summary>
        readonly IiMenuService service = new iMenuService();
        public OrderTests(ServiceHost host) { this.host = host; }

        [Fact]
        public void Tables_are_listed_with_their_status_and_the_open_order()
        {
            var m = PosImport.Run(service, "tab");
            var opened = service.TableOrderCreate(m.NewOrder(m.Table1Id, 4));
            Assert.True(opened.Result, opened.Message);
            // Table status is read under another OEM setting, and finally restores the default
            // even when an assertion fails.
            ServiceHost.Set("OEM", "西软");
            try
            {
                var status = service.TableBoxListStatus(m.AreaId, m.Udid);
                Assert.True(status.Result, status.Message);
                Assert.Contains(status.Tables, t => t.TableNo == m.Table1);
                Assert.Contains(status.Tables, t => t.TableNo == m.Table2);
            }
            finally { ServiceHost.Set("OEM", "简单模式"); }
            var last = service.GetTableLastOrder(m.Table1Id, m.Udid);
            Assert.True(last.Result, last.Message);
            // The table's last order is the one just opened, whose id came back in Message.
            Assert.Equal(opened.Message, last.TheOrder.OrderId);
            Assert.True(service.TableClear(m.Table1).Result);
            // A non-GUID area id gives null rather than an exception.
            Assert.Null(service.ListAllTables("not a guid"));
        }

        [Fact]
        public void An_order_is_opened_filled_changed_and_settled()
        {
            var m = PosImport.Run(service, "ord");
            var opened = service.TableOrderCreate(m.NewOrder(m.Table2Id, 2));
            Assert.True(opened.Result, opened.Message);
            string orderId = opened.Message;
            // 1 × 28.5 + 2 × 22 = 72.5, the DishPrice and TotalPrice given to OrderUpdate below.
            var added = service.OrderDishListAdd(new List<OrderDish> { m.NewDish(orderId, m.Dish1Id, m.Dish1, 1, 28.5m), m.NewDish(orderId, m.Dish2Id, m.Dish2, 2, 22) }, orderId);
            Assert.True(added.Result, added.Message);
            Assert.True(service.OrderChangeGuestNum(orderId, "5").Result);
            Assert.True(service.OrderUpdate(orderId, new iMenuWcfService.Order { OrderId = orderId, TableId = m.Table2Id, GuestNum = 5, Comment = "靠窗", LanguageId = "zh-cn", DishPrice = 72.5m, TotalPrice = 72.5m }));
            Assert.True(service.OrderDishDelete(orderId, m.Dish2Id, "1"));
            Assert.True(service.OrderFinish(orderId));

            // A non-GUID table id is refused with Code -1 instead of throwing.
            var bad = service.TableOrderCreate(m.NewOrder("not a guid", 2));
            Assert.False(bad.Result);
            Assert.Equal(-1, bad.Code);
            Assert.False(service.OrderFinish("not a guid"));
        }

        [Fact]
        public void An_order_is_sent_to_the_QianMai_POS_which_refuses_dishes_it_does_not_sell()
        {
            var m = PosImport.Run(service, "qm");
            ServiceHost.Set("OEM", "千迈科技");
            try
            {
                var sent = service.SimpleOrderAddOnceV2(m.NewDetail(m.Table1Id, m.NewDish("", m.Dish1Id, m.Dish1, 1, 28.5m), m.NewDish("", m.Dish2Id, m.Dish2, 2, 22)));
                Assert.True(sent.Result, sent.Message);
                // Success carries Code 0.
                Assert.Equal(0, sent.Code);
                // Orders are keyed by a string ending in "/" plus the table number, and each line
                // reads "code~qty~", e.g. "qmD2~2~".
                var table = host.QianMai.Orders.Single(o => o.Key.EndsWith("/" + m.Table1)).Value;
                Assert.Equal(new[] { m.Dish1 + "~1~", m.Dish2 + "~2~" }, table.ToArray());

                // Once Dishes is non-empty, an order of Dish2 is refused with Code -1 and the
                // message "qmD2~菜品不存在"; the list is cleared in finally.
                host.QianMai.Dishes.Add(m.Dish1);
                try
                {
                    var refused = service.SimpleOrderAddOnceV2(m.NewDetail(m.Table2Id, m.NewDish("", m.Dish2Id, m.Dish2, 1, 22)));
                    Assert.False(refused.Result);
                    Assert.Equal(-1, refused.Code);
                    Assert.Equal(m.Dish2 + "~菜品不存在", refused.Message);
                }
                finally { host.QianMai.Dishes.Clear(); }
            }
            finally { ServiceHost.Set("OEM", "简单模式"); }
        }

        [Fact]
        public void An_order_is_sent_to_the_Sando_POS_after_login_and_opening_the_table()
        {
            var m = PosImport.Run(service, "sd");
            Assert.True(service.EmployeeUpdateConfirmCode(m.EmployeeId, "admin"));
            ServiceHost.Set("OEM", "三度金字招牌");
            try
            {
                var sent = service.SimpleOrderAddOnceV2(m.NewDetail(m.Table1Id, m.NewDish("", m.Dish1Id, m.Dish1, 1, 28.5m), m.NewDish("", m.Dish2Id, m.Dish2, 3, 22)));
                Assert.True(sent.Result, sent.Message);
                // Items are keyed by table number; Dish2's qty "3" is its Num, and the open
                // table's "3" is the GuestNum that NewDetail always sends.
                var items = host.Sando.Orders[m.Table1];
                Assert.Equal(new[] { m.Dish1, m.Dish2 }, items.Select(i => (string)i["id"]).ToArray());
                Assert.Equal("3", (string)items[1]["qty"]);
                Assert.Equal("3", host.Sando.OpenTables[m.Table1]);

                Assert.True(service.EmployeeUpdateConfirmCode(m.EmployeeId, "wrong"));
                var refused = service.SimpleOrderAddOnceV2(m.NewDetail(m.Table2Id, m.NewDish("", m.Dish1Id, m.Dish1, 1, 28.5m)));
                Assert.False(refused.Result);
                // A failed login gives Code 101, and the second table is never opened.
                Assert.Equal(101, refused.Code);
                Assert.False(host.Sando.OpenTables.ContainsKey(m.Table2));
            }
            finally { ServiceHost.Set("OEM", "简单模式"); }
        }
    }
}
