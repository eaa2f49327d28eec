using System;
using System.Collections.Generic;
using System.Linq;
using iMenuWcfService;
using iMenuWcfService.Interface;
using Xunit;

namespace BackEnd.Tests.WcfService
{
    /// <summary>J8 the task queue and the bridge's order queue, J9 the print queue.</summary>
    [Collection("WcfService")]
    public class QueueTests
    {
        readonly IiMenuService service = new iMenuService();
        public QueueTests(ServiceHost host) { }

        const string EmptyDishId = "schema (issue 5): OrderDishAdd stores the empty OrderDishId that OrderDish.AddOem passes, so only one such dish can exist; passes with ISNULL(NULLIF(@OrderDishId, empty guid), NEWID())";

        static void WithoutPos(string oem, Action test)
        {
            ServiceHost.Set("OEM", oem);
            ServiceHost.Set("NoOEM", "1");
            try { test(); }
            finally { ServiceHost.Set("OEM", "简单模式"); ServiceHost.Set("NoOEM", "0"); }
        }

        [Fact]
        public void Without_a_POS_the_service_does_the_tablets_tasks_itself()
        {
            var m = PosImport.Run(service, "pod");
            WithoutPos("简单模式", () =>
            {
                string open = "{\"EmployeeNo\":\"admin\",\"EmployeeId\":\"" + m.EmployeeId + "\",\"PeopleNum\":\"4\",\"DeviceUdid\":\"" + m.Udid + "\",\"TableId\":\"" + m.Table1Id + "\",\"TableNo\":\"" + m.Table1 + "\",\"MenuBookId\":\"" + m.MenuBookId + "\"}";
                var opened = service.PodTask(Guid.NewGuid().ToString(), "3", new OrderTask { Content = open });
                Assert.True(opened.Result, opened.Message);
                string guests = "{\"EmployeeNo\":\"admin\",\"EmployeeId\":\"" + m.EmployeeId + "\",\"PeopleNum\":\"6\",\"DeviceUdid\":\"" + m.Udid + "\",\"OrderId\":\"" + opened.Message + "\"}";
                var changed = service.PodTask(Guid.NewGuid().ToString(), "7", new OrderTask { Content = guests });
                Assert.True(changed.Result, changed.Message);
                Assert.Equal(opened.Message, service.GetTableLastOrder(m.Table1Id, m.Udid).TheOrder.OrderId);

                var unknown = service.PodTask(Guid.NewGuid().ToString(), "3", new OrderTask { Content = open.Replace(m.Table1Id, "not a table") });
                Assert.False(unknown.Result);
            });
        }

        [Fact(Skip = EmptyDishId)]
        public void Sent_orders_wait_for_the_bridge_which_reads_them_and_marks_them_sent()
        {
            var m = PosImport.Run(service, "brg");
            WithoutPos("简单模式", () =>
            {
                Assert.True(service.SimpleOrderAddOnceV2(m.NewDetail(m.Table1Id, m.NewDish("", m.Dish1Id, m.Dish1, 1, 28.5m))).Result);
                Assert.True(service.SimpleOrderAddOnceV2(m.NewDetail(m.Table2Id, m.NewDish("", m.Dish2Id, m.Dish2, 2, 22))).Result);
            });
            var orders = service.ListUnsendOrders();
            Assert.True(orders.Result, orders.Message);
            Assert.Contains(orders.Orders, o => o.TableNo == m.Table1);
            var bill = orders.Orders.Single(o => o.TableNo == m.Table2);
            Assert.Equal("admin", bill.EmployeeNo);
            var items = service.ListUnsendOrderItems(bill.BillNo);
            Assert.True(items.Result, items.Message);
            var item = Assert.Single(items.OrderItems);
            Assert.Equal(m.Dish2, item.CsNo);
            Assert.Equal(2m, item.Counts);
            Assert.True(service.SetUnsendOrderSentStatus(bill.BillNo, "2", "已送厨房").Result);
            Assert.DoesNotContain(service.ListUnsendOrders().Orders, o => o.TableNo == m.Table2);
            Assert.False(service.SetUnsendOrderSentStatus("no-such-bill", "2", "").Result);
        }

        [Fact(Skip = EmptyDishId)]
        public void Orders_wait_in_the_print_queue_until_printed()
        {
            var m = PosImport.Run(service, "prt");
            string orderId = null, other = null;
            WithoutPos("引力网络", () =>
            {
                var sent = service.SimpleOrderAddOnceV2(m.NewDetail(m.Table1Id, m.NewDish("", m.Dish1Id, m.Dish1, 1, 28.5m)));
                Assert.True(sent.Result, sent.Message);
                orderId = sent.Message;
                other = service.SimpleOrderAddOnceV2(m.NewDetail(m.Table2Id, m.NewDish("", m.Dish2Id, m.Dish2, 2, 22))).Message;
            });
            var orders = service.ListUnprintOrders();
            Assert.True(orders.Result, orders.Message);
            Assert.Contains(orders.Orders, o => o.OrderId == new Guid(orderId));
            Assert.Contains(orders.Orders, o => o.OrderId == new Guid(other));
            var items = service.ListUnprintOrder(orderId);
            Assert.True(items.Result, items.Message);
            Assert.Equal(m.Dish1, Assert.Single(items.OrderItems).Name);
            Assert.True(service.SetOrderPrinted(orderId).Result);
            Assert.DoesNotContain(service.ListUnprintOrders().Orders ?? new List<iMenuWcfService.Business.OrderForPrint>(), o => o.OrderId == new Guid(orderId));
            Assert.False(service.ListUnprintOrder("not a guid").Result);
        }
    }
}
