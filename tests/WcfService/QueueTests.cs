/*
 * Checks the queues between tablets, the bridge and printers, calling the service in process with
 * the shared ServiceHost fixture. PdaTask blocks until its task is answered, so tests run it on a
 * Task.Run thread while Answer plays the bridge. Answer polls ListUnprocessOperations for the task
 * id and writes status, message and reply with PdaTaskSetStatus. WithoutPos switches OEM and NoOEM
 * for one block and restores the defaults in finally, so orders land in the service's own unsent
 * and unprinted lists, which the tests then read and mark. Each test makes its menu and tables
 * with PosImport.Run under its own prefix.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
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
        /// <summary>
        /// Asking for the collection fixture makes xUnit create it before these tests run, even
        /// though the host is not kept.
        /// </summary>
        public QueueTests(ServiceHost host) { }


        /// <summary>
        /// OEM and NoOEM are global settings, so both are reset in finally even if the test throws.
        /// </summary>
        static void WithoutPos(string oem, Action test)
        {
            ServiceHost.Set("OEM", oem);
            ServiceHost.Set("NoOEM", "1");
            try { test(); }
            finally { ServiceHost.Set("OEM", "简单模式"); ServiceHost.Set("NoOEM", "0"); }
        }

        /// <summary>The bridge 008: waits for the task in the queue and writes its answer.</summary>
        void Answer(string taskId, string content, string status, string message, string reply)
        {
            // Polls up to 100 × 100 ms, about 10 s. The queued content must equal what the tablet
            // sent, which proves the task passed through unchanged.
            for (int i = 0; i < 100; i++)
            {
                var queued = service.ListUnprocessOperations();
                Assert.True(queued.Result, queued.Message);
                var op = queued.Operations.FirstOrDefault(o => o.OperationId == new Guid(taskId));
                if (op != null)
                {
                    Assert.Equal(content, op.Content);
                    Assert.True(service.PdaTaskSetStatus(taskId, status, message, reply).Result);
                    return;
                }
                Thread.Sleep(100);
            }
            // Assert.True(false, ...) fails the test with the task id when it never appeared.
            Assert.True(false, "task " + taskId + " never queued");
        }

        [Fact]
        public void Tablet_tasks_wait_for_the_bridge_and_get_its_answer()
        {
            string first = Guid.NewGuid().ToString(), second = Guid.NewGuid().ToString();
            // PdaTask waits for the answer, so it runs on another thread while this thread answers
            // for the bridge.
            var done = Task.Run(() => service.PdaTask(first, "7", new OrderTask { Content = "{\"TableNo\":\"A1\",\"GuestNum\":\"4\"}" }));
            // Status "2" makes the waiting call succeed and return the reply as its Content.
            Answer(first, "{\"TableNo\":\"A1\",\"GuestNum\":\"4\"}", "2", "", "人数已改");
            Assert.True(done.Result.Result, done.Result.Message);
            Assert.Equal("人数已改", done.Result.Content);

            var failed = Task.Run(() => service.PdaTask(second, "7", new OrderTask { Content = "{\"TableNo\":\"Z9\"}" }));
            // Status "3" makes the waiting call fail, with the given message.
            Answer(second, "{\"TableNo\":\"Z9\"}", "3", "桌台不存在", "桌台不存在");
            Assert.False(failed.Result.Result);
            Assert.Equal("桌台不存在", failed.Result.Message);
            // An unknown task id cannot be answered.
            Assert.False(service.PdaTaskSetStatus(Guid.NewGuid().ToString(), "2", "", "").Result);
        }

        [Fact]
        public void Without_a_POS_the_service_does_the_tablets_tasks_itself()
        {
            var m = PosImport.Run(service, "pod");
            WithoutPos("简单模式", () =>
            {
                // Task type "3" opens a table from this hand-built JSON; type "7" below changes
                // the guest count of the order named by OrderId.
                string open = "{\"EmployeeNo\":\"admin\",\"EmployeeId\":\"" + m.EmployeeId + "\",\"PeopleNum\":\"4\",\"DeviceUdid\":\"" + m.Udid + "\",\"TableId\":\"" + m.Table1Id + "\",\"TableNo\":\"" + m.Table1 + "\",\"MenuBookId\":\"" + m.MenuBookId + "\"}";
                var opened = service.PodTask(Guid.NewGuid().ToString(), "3", new OrderTask { Content = open });
                Assert.True(opened.Result, opened.Message);
                string guests = "{\"EmployeeNo\":\"admin\",\"EmployeeId\":\"" + m.EmployeeId + "\",\"PeopleNum\":\"6\",\"DeviceUdid\":\"" + m.Udid + "\",\"OrderId\":\"" + opened.Message + "\"}";
                var changed = service.PodTask(Guid.NewGuid().ToString(), "7", new OrderTask { Content = guests });
                Assert.True(changed.Result, changed.Message);
                // Changing the guest count keeps the same order on the table.
                Assert.Equal(opened.Message, service.GetTableLastOrder(m.Table1Id, m.Udid).TheOrder.OrderId);

                // An unknown table id is refused, while an open request without MenuBookId still
                // succeeds, on Table2.
                var unknown = service.PodTask(Guid.NewGuid().ToString(), "3", new OrderTask { Content = open.Replace(m.Table1Id, "not a table") });
                Assert.False(unknown.Result);
                var noBook = service.PodTask(Guid.NewGuid().ToString(), "3", new OrderTask { Content = open.Replace(m.Table1Id, m.Table2Id).Replace(",\"MenuBookId\":\"" + m.MenuBookId + "\"", "") });
                Assert.True(noBook.Result, noBook.Message);
            });
        }

        [Fact]
        public void Sent_orders_wait_for_the_bridge_which_reads_them_and_marks_them_sent()
        {
            var m = PosImport.Run(service, "brg");
            WithoutPos("简单模式", () =>
            {
                // Under WithoutPos these orders are not sent on, so after the block they wait in
                // the unsent list read below.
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
            // Table2's bill holds only Dish2, with its count of 2.
            var item = Assert.Single(items.OrderItems);
            Assert.Equal(m.Dish2, item.CsNo);
            Assert.Equal(2m, item.Counts);
            // Marking the bill sent drops it from the unsent list; an unknown bill number is
            // refused.
            Assert.True(service.SetUnsendOrderSentStatus(bill.BillNo, "2", "已送厨房").Result);
            Assert.DoesNotContain(service.ListUnsendOrders().Orders, o => o.TableNo == m.Table2);
            Assert.False(service.SetUnsendOrderSentStatus("no-such-bill", "2", "").Result);
        }

        [Fact]
        public void Orders_wait_in_the_print_queue_until_printed()
        {
            var m = PosImport.Run(service, "prt");
            string orderId = service.TableOrderCreate(m.NewOrder(m.Table1Id, 2)).Message;
            Assert.True(service.OrderDishListAdd(new List<OrderDish> { m.NewDish(orderId, m.Dish1Id, m.Dish1, 1, 28.5m), m.NewDish(orderId, m.Dish2Id, m.Dish2, 2, 22) }, orderId).Result);
            WithoutPos("引力网络", () =>
            {
                // The order's dishes are already stored: sent with no new ones, they go to the printer.
                var detail = m.NewDetail(m.Table1Id);
                // Setting OrderId targets the stored order instead of opening a new one.
                detail.OrderId = orderId;
                var sent = service.SimpleOrderAddOnceV2(detail);
                Assert.True(sent.Result, sent.Message);
            });
            var orders = service.ListUnprintOrders();
            Assert.True(orders.Result, orders.Message);
            Assert.Contains(orders.Orders, o => o.OrderId == new Guid(orderId));
            var items = service.ListUnprintOrder(orderId);
            Assert.True(items.Result, items.Message);
            Assert.Equal(new[] { 1m, 2m }, items.OrderItems.Select(i => i.Num).OrderBy(n => n).ToArray());
            Assert.True(service.SetOrderPrinted(orderId).Result);
            // ?? lets DoesNotContain run even if Orders comes back null.
            Assert.DoesNotContain(service.ListUnprintOrders().Orders ?? new List<iMenuWcfService.Business.OrderForPrint>(), o => o.OrderId == new Guid(orderId));
            Assert.False(service.ListUnprintOrder("not a guid").Result);
        }
    }
}
