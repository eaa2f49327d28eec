/*
 * Exercises the order side of the data layer against a live database: areas and tables, waiter
 * orders and their dish lines, self-service orders, reservations, evaluations, cancel reasons and
 * the task table answered from a second connection. The helpers at the top create the area, table,
 * dish and waiter rows a test needs and return the new ids. Each test uses its own codes and work
 * numbers, so rows left by other tests on the same connection don't match its queries. A step
 * usually writes through a business class, then rereads through another class or a dbDataContext
 * procedure to check what reached the database.
 */
using System;
using System.Linq;
using System.Threading;
using telveDor;
using Xunit;

namespace BackEnd.Tests.DataLayer
{
    /// <summary>Areas and tables, table orders with their dishes, self-service orders, reservations,
    /// evaluations, cancel reasons and the task queue of the POS bridge.</summary>
    [Collection("DataLayer")]
    public class OrderTests
    {
        readonly string conn;
        readonly Guid root;
        public OrderTests(DataLayerDatabase db)
        {
            conn = db.ConnectString;
            // Single fails the constructor unless the department list holds exactly one entry; its
            // id is the store every row in these tests is attached to.
            root = new Department(conn).List(null, "zh-cn").Single().DepartmentID;
        }

        /// <summary>
        /// Area.Add fills the new id through its ref argument; the name is the code with a fixed
        /// prefix.
        /// </summary>
        Guid NewArea(string code)
        {
            Guid? id = null;
            Assert.True(new Area(conn).Add(ref id, "区域" + code, code, root));
            return id.Value;
        }

        Guid NewTable(Guid area, string code)
        {
            Guid? id = null;
            var t = new TableBox(conn);
            // The sixth value is the seat count, as the Update to 10 seats in the first test
            // confirms, so every table made here has 4 seats.
            Assert.True(t.Add(ref id, "桌" + code, code, 1, 1, 4, root, area), Why.Error(t));
            return id.Value;
        }

        Guid NewDish(string no, decimal price)
        {
            Guid? type = null;
            Assert.True(new ProductType(conn).Add(ref type, 1, "点菜" + no, no, root));
            // Dish.Add returns no id, so the product is reloaded by its number; that number must
            // be unique for Product.Load to find this dish.
            Assert.True(new Dish(conn).Add("菜" + no, "zh-cn", root, "", "", "", null, 0m, "份", "", false, 1, price, no, type.Value, 1, price, false, 1, 0, "", "", false, 1));
            var p = new Product(conn);
            Assert.True(p.Load(no));
            return p.ProductId;
        }

        Guid NewWaiter(string workNo, string udid)
        {
            Guid? id = null, device = null;
            Assert.True(new Employee(conn).Add(ref id, workNo, "", "waiter", "pw", workNo, "", root));
            // The device is registered under the waiter's work number with the udid that later
            // order calls pass as the ordering device.
            Assert.True(new Device(conn).Add(ref device, "iPod", workNo, "", "", udid, 2, "", "", "", root, workNo, ""));
            return id.Value;
        }

        [Fact]
        public void TablesLiveInAreasWhichCannotBeDroppedWhileTheyHoldTables()
        {
            var areas = new Area(conn);
            Guid hall = NewArea("A1"), room = NewArea("A2");
            Assert.True(areas.CheckExsit("A1"));
            Guid t1 = NewTable(hall, "101"), t2 = NewTable(hall, "102");
            var tables = new TableBox(conn);
            // List returns the hall's tables in the order they were added, t1 then t2.
            Assert.Equal(new[] { t1, t2 }, tables.List(root, hall).Select(x => x.TableBoxId).ToArray());
            // Moves the second table to the other area with code 201 and 10 seats; the reload
            // confirms the seat count.
            Assert.True(tables.Update(t2, "包间", "201", 1, 2, 10, root, room));
            Assert.True(tables.Load(t2));
            Assert.Equal(10, tables.SeatNum);
            // This overload finds the table by its code, not its id, and sets its status.
            Assert.True(tables.Update("201", 2));
            Assert.True(tables.Load(t2));
            Assert.Equal(2, tables.Status);

            // CheckDelete reports true while the area still holds a table (t1 here) and false once
            // it is empty, which is when DeleteBatch is expected to drop it.
            Assert.True(areas.CheckDelete(hall));
            Assert.True(tables.Delete(t1));
            Assert.False(areas.CheckDelete(hall));
            Assert.True(areas.DeleteBatch(hall.ToString()));
            Assert.DoesNotContain(areas.List(root), x => x.AreaId == hall);
        }

        [Fact]
        public void AWaiterOpensATableOrdersDishesAndTheKitchenPrintsThem()
        {
            Guid waiter = NewWaiter("8001", "udid-8001");
            Guid area = NewArea("B1");
            Guid table = NewTable(area, "301"), other = NewTable(area, "302");
            Guid fish = NewDish("K001", 30m), rice = NewDish("K002", 2m);

            var order = new Order(conn);
            Guid? orderId = null;
            // Opens the order for 4 guests; the order id comes back through the ref argument.
            Assert.True(order.Create(ref orderId, waiter, table, 4, "udid-8001", "zh-cn", Guid.Empty), Why.Error(order));
            var dishes = new OrderDish(conn);
            // Dish line ids are chosen by the caller and passed in already set.
            Guid? d1 = Guid.NewGuid(), d2 = Guid.NewGuid();
            // Quantity 1 at 30 gives a line total of 30; the next line is 4 × 2 = 8.
            Assert.True(dishes.Add(ref d1, 1m, "少辣", 30m, 0m, 30m, 1, orderId.Value, fish, waiter, "udid-8001", "", null, null), Why.Error(dishes));
            Assert.True(dishes.Add(ref d2, 4m, "", 2m, 0m, 8m, 1, orderId.Value, rice, waiter, "udid-8001", "", null, null), Why.Error(dishes));

            Assert.True(order.LoadByTable(table), Why.Error(order));
            Assert.Equal(orderId, order.OrderId);
            Assert.Equal(new[] { "K001", "K002" }, order.Dishes.Select(x => x.ProductNo).OrderBy(x => x).ToArray());
            var tables = new TableBox(conn);
            Assert.True(tables.Load(table));
            // While the table has an open order its status reads 3.
            Assert.Equal(3, tables.Status);

            // DoPrint has to come first: only then does the order show in ListNotPrint with its
            // table code and the waiter's work number, and its two lines in ListNotPrintOrder;
            // OrderPrint returning 0 clears them.
            Assert.True(dishes.DoPrint(orderId.Value));
            Assert.Contains(order.ListNotPrint(), x => x.OrderId == orderId && x.TableCode == "301" && x.WorkNo == "8001");
            Assert.Equal(2, order.ListNotPrintOrder(orderId.Value).Count);
            Assert.Equal(0, new dbDataContext(conn).OrderPrint(orderId.Value));
            Assert.Empty(order.ListNotPrintOrder(orderId.Value));

            // One line is served and the other cancelled; ListOrderDish then returns only the
            // served one, so cancelled lines are left out.
            Assert.True(dishes.Served(d1.Value));
            Assert.True(dishes.Cancel(d2.Value));
            Assert.True(dishes.Load(d1.Value));
            Assert.Equal((byte)OrderDish.OrderDishStatus.已上, dishes.Status);
            Assert.Single(dishes.ListOrderDish(orderId.Value, "zh-cn"));

            Assert.True(order.UpdateGuestNum(orderId.Value, 6));
            // The destination table comes first and the table being left last; afterwards the
            // order loads by the new table and no longer by the old one.
            Assert.True(tables.ChangeTable(other, orderId.Value, table));
            Assert.True(order.LoadByTable(other));
            Assert.Equal(6, order.GuestNum);
            Assert.False(new Order(conn).LoadByTable(table));
            // Once finished, the order is found at no table and the table has no last order id,
            // yet Delete still removes it.
            Assert.True(order.Finish(orderId.Value));
            Assert.False(new Order(conn).LoadByTable(other));
            Assert.Null(tables.GetLastOrderId(other));
            Assert.True(order.Delete(orderId.Value));
        }

        [Fact]
        public void OrderedDishesGoToThePosAndTheOrderLearnsTheAnswer()
        {
            Guid waiter = NewWaiter("8002", "udid-8002");
            Guid table = NewTable(NewArea("C1"), "401");
            Guid soup = NewDish("K101", 12m), tea = NewDish("K102", 5m);
            var order = new Order(conn);
            Guid? orderId = null;
            Assert.True(order.Create(ref orderId, waiter, table, 2, "udid-8002", "zh-cn", Guid.Empty));
            var dishes = new OrderDish(conn);
            Guid? d1 = Guid.NewGuid(), d2 = Guid.NewGuid();
            Assert.True(dishes.Add(ref d1, 1m, "", 12m, 0m, 12m, 1, orderId.Value, soup, waiter, "udid-8002", "", null, null));
            Assert.True(dishes.Add(ref d2, 2m, "", 5m, 0m, 10m, 1, orderId.Value, tea, waiter, "udid-8002", "", null, null));

            var db = new dbDataContext(conn);
            // The procedure lists orders still to be sent, keyed by desk code; OpStaffs carries
            // the waiter's work number and BillNo names the order for the next calls.
            var unsent = db.p_interface_ListUnsendOrders().Single(x => x.DeskNo == "401");
            Assert.Equal("8002", unsent.OpStaffs);
            var lines = db.p_interface_ListOrderDishes(unsent.BillNo).ToList();
            // CsNo holds the product numbers of the order's dish lines.
            Assert.Equal(new[] { "K101", "K102" }, lines.Select(x => x.CsNo).OrderBy(x => x).ToArray());
            // Status 2 is written back for the bill; OrderProcessed then returns it through its
            // ref argument.
            Assert.Equal(0, db.p_interface_SetOrderSentStatus(unsent.BillNo, 2, "ok"));

            byte? status = 0;
            string message = "";
            Assert.True(order.OrderProcessed(orderId, ref status, ref message), Why.Error(order));
            Assert.Equal((byte)2, status);
            // Once answered, the order leaves the unsent list and its dish lines move to 已送.
            Assert.DoesNotContain(db.p_interface_ListUnsendOrders(), x => x.DeskNo == "401");
            Assert.True(dishes.Load(d2.Value));
            Assert.Equal((byte)OrderDish.OrderDishStatus.已送, dishes.Status);
        }

        [Fact]
        public void ASelfServiceOrderWaitsForAWaiterToPairIt()
        {
            Guid waiter = NewWaiter("8003", "udid-8003");
            Guid? pad = null;
            Assert.True(new Device(conn).Add(ref pad, "iPad", "G8003", "", "", "udid-guest-8003", 1, "", "", "", root, "G8003", ""));
            Guid table = NewTable(NewArea("D1"), "501");
            Guid noodle = NewDish("K201", 15m), cola = NewDish("K202", 6m);

            // The self-service order is keyed by an id chosen here and tied to the guest device's
            // udid; each product line carries its own id, quantity, unit and price.
            var air = new AirOrder(conn);
            Guid airId = Guid.NewGuid();
            Assert.True(air.Add(airId, "S1", "靠窗", "zh-cn", "udid-guest-8003"), Why.Error(air));
            Assert.True(air.AddProduct(airId, Guid.NewGuid(), 1m, "", "碗", 15m, 1, noodle), Why.Error(air));
            Assert.True(air.AddProduct(airId, Guid.NewGuid(), 2m, "", "瓶", 6m, 1, cola), Why.Error(air));
            // Until a waiter pairs it, the order appears in ListNotPaired.
            Assert.Contains(air.ListNotPaired(), x => x.AirOrderId == airId);

            // Pairing sets 3 guests, the table, the waiter and the waiter's device, which takes
            // the order off the unpaired list.
            Assert.True(air.Update(airId, 3, table, waiter, "udid-8003"), Why.Error(air));
            Assert.DoesNotContain(air.ListNotPaired(), x => x.AirOrderId == airId);
            var loaded = new AirOrder(conn);
            Assert.True(loaded.Load(airId), Why.Error(loaded));
            Assert.Equal("501", loaded.TableCode);
            // One bowl at 15 plus 2 × 6 for the bottles gives 27; the products come back in the
            // order they were added.
            Assert.Equal(27m, loaded.TotalPrice);
            Assert.Equal(new[] { "K201", "K202" }, loaded.Products.Select(x => x.ProductNo).ToArray());
        }

        [Fact]
        public void AReservationKeepsItsDishesAndIsProcessed()
        {
            Guid waiter = NewWaiter("8004", "udid-8004");
            var device = new Device(conn);
            Assert.True(device.Load("udid-8004"));
            Guid duck = NewDish("K301", 98m), wine = NewDish("K302", 120m);
            // PreOrder gets its connect string through a property rather than a constructor.
            var pre = new PreOrder { ConnectString = conn };
            Guid id = Guid.NewGuid();
            // Booked for 18:00 tomorrow with a total of 316.
            Assert.True(pre.Add(id, "陈先生", "13800000001", 6, DateTime.Today.AddDays(1).AddHours(18), 316m, "生日", waiter, device.DeviceId), Why.Error(pre));
            var dishes = new PreOrderDish(conn);
            Guid? p1 = null, p2 = null;
            // Quantity 1.5 at 98 gives 147; List returns the fractional quantity unchanged.
            Assert.True(dishes.Add(ref p1, 1.5m, "", 98m, 147m, "K301", "烤鸭", "只", id, duck), Why.Error(dishes));
            Assert.True(dishes.Add(ref p2, 1m, "", 120m, 120m, "K302", "红酒", "瓶", id, wine), Why.Error(dishes));
            Assert.Equal(new[] { 1.5m, 1m }, dishes.List(id).Select(x => x.Num).ToArray());
            Assert.True(pre.Exists(id));
            Assert.Contains(pre.List("13800000001", DateTime.Today, "1"), x => x.PreOrderId == id);

            Assert.True(pre.Operate(id, 1, "已确认"), Why.Error(pre));
            Assert.True(pre.Load(id));
            Assert.Equal(1, pre.ProcessStatus);
            // The total read back is the 316 given to Add, not the 147 + 120 = 267 of the dish
            // lines.
            Assert.Equal(316m, pre.TotalPrice);
            // Delete takes the reservation id and removes all of its dish lines.
            Assert.True(dishes.Delete(id));
            Assert.Empty(dishes.List(id));
        }

        [Fact]
        public void EvaluationsAndCancelReasonsAreKeptForTheTablets()
        {
            var db = new dbDataContext(conn);
            Guid? taste = null, service = null, good = null, bad = null;
            // These procedures return 0 on success and fill the new id through ref; levels are
            // tied to an evaluation by its code, E1 here.
            Assert.Equal(0, db.EvaluationAdd(ref taste, "口味", "E1"));
            Assert.Equal(0, db.EvaluationAdd(ref service, "服务", "E2"));
            Assert.Equal(0, db.EvaluationLevelAdd(ref good, "好", "L1", "E1"));
            Assert.Equal(0, db.EvaluationLevelAdd(ref bad, "差", "L2", "E1"));
            Assert.Equal(2, new Evaluation(conn).List().Count);
            // Levels come back in the order they were added.
            Assert.Equal(new[] { "好", "差" }, new EvaluationLevel(conn).List(taste.Value).Select(x => x.EvaluationLevelName).ToArray());

            Guid order = Guid.NewGuid();
            // The order id is new and no order row is created for it, yet one evaluation row per
            // code is still added.
            Assert.Equal(0, db.OrderEvaluationAdd(order, "E1", "L1"));
            Assert.Equal(0, db.OrderEvaluationAdd(order, "E2", "L1"));
            var rows = db.ViewOrderEvaluation.Where(x => x.OrderId == order && x.Status == 1).ToList();
            Assert.Equal(2, rows.Count);
            // Updating one row by its ID takes it out of the status-1 rows; the recount runs on a
            // new context.
            Assert.Equal(0, db.OrderEvaluationUpdate(rows[0].ID));
            Assert.Single(new dbDataContext(conn).ViewOrderEvaluation.Where(x => x.OrderId == order && x.Status == 1));

            var reasons = new CancelReason(conn);
            Assert.True(reasons.Add("X1", "上菜太慢"), Why.Error(reasons));
            Assert.True(reasons.Add("X2", "点错了"), Why.Error(reasons));
            // Adding an existing code still succeeds and replaces the title, so X1 ends with the
            // newer text.
            Assert.True(reasons.Add("X1", "等太久"));
            Assert.Equal(new[] { "等太久", "点错了" }, new dbDataContext(conn).CancelReason.Where(x => x.Status > 0 && x.Code.StartsWith("X")).OrderBy(x => x.Code).Select(x => x.Title).ToArray());
        }

        [Fact]
        public void ATaskGetsThePosBridgeAnswer()
        {
            var db = new dbDataContext(conn);
            Guid ok = Guid.NewGuid(), refused = Guid.NewGuid();
            // The POS bridge (008), on its own connection, finds the task while TaskAdd waits and answers it.
            Exception bridgeFailed = null;
            // The thread polls every 50 ms for up to 15 seconds on its own context and answers the
            // first time the task is listed, with status 2 and reply text. Failures, assertions
            // included, are stored in bridgeFailed because an exception thrown on this thread
            // doesn't fail the test by itself.
            var bridge = new Thread(() =>
            {
                try
                {
                    using (var b = new dbDataContext(conn))
                        for (var until = DateTime.Now.AddSeconds(15); DateTime.Now < until; Thread.Sleep(50))
                            if (b.p_interface_ListUnprocessOperations().Any(x => x.OperationId == ok)) { Assert.Equal(0, b.p_interface_SetOperationStatus(ok, 2, "成功", "table 12 free")); return; }
                }
                catch (Exception e) { bridgeFailed = e; }
            });
            // Started before TaskAdd, which doesn't return until the task is answered.
            bridge.Start();
            var task = new OrderOperation(conn);
            string reply = null;
            var waited = System.Diagnostics.Stopwatch.StartNew();
            // reply receives the last text passed to SetOperationStatus.
            Assert.True(task.TaskAdd(ok, "116", "{\"TableNo\":\"12\"}", ref reply), Why.Error(task));
            // Requires TaskAdd to return within the thread's 15-second polling window.
            Assert.True(waited.Elapsed < TimeSpan.FromSeconds(15), "TaskAdd waited " + waited.Elapsed);
            // Join comes before bridgeFailed is read, so anything the thread stored is seen.
            bridge.Join();
            Assert.Null(bridgeFailed);
            Assert.Equal("table 12 free", reply);

            // This task is added and answered with status 3 before TaskAdd is called for it;
            // TaskAdd then returns false with the reply text in why.
            Assert.Equal(0, db.OrderOperationAdd(refused, "116", "{\"TableNo\":\"99\"}"));
            Assert.Contains(db.p_interface_ListUnprocessOperations(), x => x.OperationId == refused);
            Assert.Equal(0, db.p_interface_SetOperationStatus(refused, 3, "失败", "no such table"));
            Assert.DoesNotContain(db.p_interface_ListUnprocessOperations(), x => x.OperationId == ok || x.OperationId == refused);
            string why = null;
            Assert.False(new OrderOperation(conn).TaskAdd(refused, "116", "{\"TableNo\":\"99\"}", ref why));
            Assert.Equal("no such table", why);

            Guid pod = Guid.NewGuid();
            // PodTaskAdd stores the given status, 4, which Load reads back.
            Assert.True(task.PodTaskAdd(pod, "1", "{}", 4));
            var done = new OrderOperation();
            Assert.True(task.Load(pod, ref done));
            Assert.Equal(4, done.Status);
            Assert.True(task.Load(ok, ref done));
            // The third argument of SetOperationStatus is what Load shows as ErrorMessage.
            Assert.Equal("成功", done.ErrorMessage);
        }
    }
}
