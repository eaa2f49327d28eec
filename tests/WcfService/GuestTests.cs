/*
 * Tests three guest-facing areas of the service: AirMenu self-ordering, pre-orders, and
 * evaluations. They run in the shared "WcfService" collection. Each test first imports its own POS
 * data under a distinct prefix with PosImport.Run, so that tests sharing the database see their
 * own tables, dishes and device. The test then calls the service object directly, creates records
 * and reads them back through the listing and loading operations. Each result's Message is passed
 * into the assertion, so a failure shows the service's reason.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using iMenuWcfService;
using iMenuWcfService.Business;
using iMenuWcfService.Business.Evaluation;
using iMenuWcfService.Interface;
using Xunit;

namespace BackEnd.Tests.WcfService
{
    /// <summary>J10 AirMenu self-ordering, J14 pre-orders, J15 guest evaluations.</summary>
    [Collection("WcfService")]
    public class GuestTests
    {
        /// <summary>
        /// The calls go straight to the service implementation in this process, not through a SOAP
        /// client.
        /// </summary>
        readonly IiMenuService service = new iMenuService();
        /// <summary>
        /// The collection's ServiceHost is only taken as a parameter; nothing here keeps or uses
        /// it.
        /// </summary>
        public GuestTests(ServiceHost host) { }

        [Fact]
        public void A_guest_orders_from_the_AirMenu_and_follows_the_order()
        {
            var m = PosImport.Run(service, "air");
            var books = service.AirMenuListMenus("0001", "zh-cn", m.Udid);
            Assert.True(books.Result, books.Message);
            Assert.Contains(books.MenuBooks, b => b.MenuBookId == m.MenuBookId);
            var menu = service.AirMenuLoadMenu(m.MenuBookId, "zh-cn", m.Udid);
            Assert.True(menu.Result, menu.Message);
            // Products are gathered from every cook style and cuisine and sorted by code, so the
            // menu must hold exactly the two imported dishes in that order.
            var products = menu.CookStyles.SelectMany(s => s.Cuisines).SelectMany(c => c.Products).Select(p => p.Code).OrderBy(c => c);
            Assert.Equal(new[] { m.Dish1, m.Dish2 }, products.ToArray());

            // The confirm code comes back in Message; it is sent with the order and echoed by the
            // status check below.
            var code = service.AirMenuGetConfirmCode(m.Udid);
            Assert.True(code.Result, code.Message);
            // An empty OrderId makes this a new order, and created.Message carries the new order's
            // id for the status, load and list calls.
            var created = service.AirMenuOrderCreate(new AOrderTemp { OrderId = "", ConfirmCode = code.Message, Comment = "少辣", Language = "zh-cn", Udid = m.Udid,
                Details = new List<AOrderDetail> {
                    new AOrderDetail { ProductId = m.Dish1Id, Code = m.Dish1, Unit = "份", Comment = "", Num = 1, Price = 28.5m, BatchNo = 1 },
                    new AOrderDetail { ProductId = m.Dish2Id, Code = m.Dish2, Unit = "份", Comment = "", Num = 2, Price = 44, BatchNo = 1 } } });
            Assert.True(created.Result, created.Message);
            var status = service.AirMenuGetAirOrderStatus(created.Message, m.Udid);
            Assert.True(status.Result, status.Message);
            Assert.Equal(code.Message, status.ConfirmCode);
            var loaded = service.AirMenuLoadAirOrder(created.Message, m.Udid);
            Assert.True(loaded.Result, loaded.Message);
            Assert.Equal(2, loaded.TheOrder.Details.Count);
            Assert.Contains(service.AirMenuListAirOrders(m.Udid).Orders, o => o.OrderId == created.Message);

            // The same device sending an order with no details is refused with code 110.
            var empty = service.AirMenuOrderCreate(new AOrderTemp { OrderId = "", Udid = m.Udid, Details = new List<AOrderDetail>() });
            Assert.False(empty.Result);
            Assert.Equal(110, empty.Code);
        }

        [Fact]
        public void Pre_orders_are_created_replaced_listed_and_processed()
        {
            var m = PosImport.Run(service, "pre");
            string id = Guid.NewGuid().ToString();
            var dishes = new List<iMenuWcfService.Business.PreOrder.PreOrderDish> {
                new iMenuWcfService.Business.PreOrder.PreOrderDish { ProductId = m.Dish1Id, ProductCode = m.Dish1, ProductName = "宫保鸡丁", Unit = "份", Spec = "", Num = 1, UnitPrice = 28.5m, Price = 28.5m },
                new iMenuWcfService.Business.PreOrder.PreOrderDish { ProductId = m.Dish2Id, ProductCode = m.Dish2, ProductName = "鱼香肉丝", Unit = "份", Spec = "", Num = 2, UnitPrice = 22, Price = 44 } };
            // TotalPrice 72.5 is 1 × 28.5 plus 2 × 22.
            var preOrder = new iMenuWcfService.Business.PreOrder.PreOrder { PreOrderId = id, GuestName = "王先生", GuestMobile = "13800001111", GuestNum = 6, ArriveTime = DateTime.Now.AddHours(3),
                TotalPrice = 72.5m, Remark = "", EmployeeId = m.EmployeeId, DeviceId = m.Udid, PreOrderDishes = dishes };
            var created = service.PreOrderCreate(preOrder);
            Assert.True(created.Result, created.Message);
            Assert.Equal(id, created.PreOrderId);
            // Sending the same PreOrderId again replaces the pre-order: 8 guests and only the
            // first dish, as the list and load checks confirm.
            preOrder.GuestNum = 8;
            preOrder.PreOrderDishes = dishes.Take(1).ToList();
            Assert.True(service.PreOrderCreate(preOrder).Result);

            // The time is passed as a "yyyy-MM-dd HH:mm:ss" string one day ahead; the arrival is
            // three hours away.
            var listed = service.PreOrderList("13800001111", "2", DateTime.Now.AddDays(1).ToString("yyyy-MM-dd HH:mm:ss"));
            Assert.True(listed.Result, listed.Message);
            Assert.Equal(8, listed.PreOrders.Single(p => p.PreOrderId == id).GuestNum);
            var loaded = service.PreOrderLoad(id);
            Assert.True(loaded.Result, loaded.Message);
            Assert.Equal(m.Dish1, Assert.Single(loaded.PreOrder.PreOrderDishes).ProductCode);
            // Operating with "2" must leave the pre-order's ProcessStatus at 2.
            Assert.True(service.PreOrderOperate(id, "2", "客人取消").Result);
            Assert.Equal(2, service.PreOrderLoad(id).PreOrder.ProcessStatus);

            // A time string that does not parse as a date makes the listing fail rather than
            // return nothing.
            Assert.False(service.PreOrderList("138", "2", "not a date").Result);
        }

        [Fact]
        public void Evaluations_come_from_the_POS_and_guests_rate_their_order()
        {
            var m = PosImport.Run(service, "eva");
            // Clearing first leaves only this test's items, so the listing must be exactly E1 and
            // E2.
            Assert.True(service.WxEvaluationClear().Result);
            Assert.True(service.WxEvaluationAdd("E1", "口味").Result);
            Assert.True(service.WxEvaluationAdd("E2", "服务").Result);
            Assert.True(service.WxEvaluationLevelAdd("L1", "满意", "E1").Result);
            Assert.True(service.WxEvaluationLevelAdd("L2", "一般", "E1").Result);
            // Level codes belong to one item, so L1 can be added under both E1 and E2.
            Assert.True(service.WxEvaluationLevelAdd("L1", "满意", "E2").Result);
            var listed = service.ListEvaluation();
            Assert.True(listed.Result, listed.Message);
            Assert.Equal(new[] { "E1", "E2" }, listed.Evaluations.Select(e => e.Code).OrderBy(c => c).ToArray());
            Assert.Equal(2, listed.Evaluations.Single(e => e.Code == "E1").Levels.Count);

            // The table order's id comes back in Message; the rating is tied to it.
            string orderId = service.TableOrderCreate(m.NewOrder(m.Table1Id, 2)).Message;
            var rated = service.OrderEvaluationAdd(new OrderEvaluationList { OrderId = orderId, TableCode = m.Table1, Udid = m.Udid,
                OrderEvaluations = new List<OrderEvaluation> { new OrderEvaluation { Code = "E1", LevelCode = "L1" }, new OrderEvaluation { Code = "E2", LevelCode = "L1" } } });
            Assert.True(rated.Result, rated.Message);
            var unsent = service.WxListUnSendEvaluation();
            Assert.True(unsent.Result, unsent.Message);
            var mine = unsent.OrderEvaluations.Single(o => o.OrderId == orderId);
            Assert.Equal(m.Table1, mine.TableCode);
            Assert.Equal(2, mine.OrderEvaluations.Count);
            // Marking each rating by its ID as sent must take the whole order off the unsent list.
            foreach (var e in mine.OrderEvaluations)
                Assert.True(service.WxOrderEvaluationUpdate(e.ID).Result);
            Assert.DoesNotContain(service.WxListUnSendEvaluation().OrderEvaluations, o => o.OrderId == orderId);
            // An ID that is not a number makes the update fail.
            Assert.False(service.WxOrderEvaluationUpdate("not a number").Result);
        }
    }
}
