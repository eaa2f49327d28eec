/*
 * Handles device task requests and print listings for a table-service ordering system. PodTask
 * reads a method code plus a JSON content string from an OrderTask and logs the request.
 * Common.NoOem then picks one of two paths. On the first path it does the work directly through
 * the telveDor classes: login, opening a table, changing guest count, changing table, ordering
 * dishes, table status or loading a table's order. On the second path it queues the task with
 * OrderOperation.TaskAdd and builds the answer from the stored task's reply. ListUnprintOrders and
 * ListUnprintOrder turn not-yet-printed rows into print DTOs, passing comment text through
 * parseComment, and each method saves its Logger in a finally block so every exit path is flushed.
 */
namespace iMenuWcfService {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using Business;
    using Newtonsoft;
    using Newtonsoft.Json.Linq;
    using Interface;
    using Newtonsoft.Json;
    using System.Linq.Expressions;
    using Helper;
    using System.ServiceModel;
    using System.ServiceModel.Activation;
    using System.IO;

    public partial class iMenuService : IiMenuService {
        /// <summary>
        /// Takes the task id, which must parse as a Guid wherever it is used, a method code
        /// compared as a string, and the task whose Content holds method-specific JSON. Codes the
        /// switches do not list leave the result as constructed, apart from the queued path's
        /// Result and Content.
        /// </summary>
        InvokeResultPodTask IiMenuService.PodTask(String taskId, String method, OrderTask task) {
            // Only the queued path uses this; TaskAdd fills it by ref and it becomes the default
            // Content there.
            String errorMessage="";
            Logger logger = new Logger(Common.LogFileName);
            logger.Divide();
            logger.AddLine("-------=== PodTask ===---------");
            logger.AddLine(String.Format("taskId:{0}", taskId));
            logger.AddLine(String.Format("method:{0}", (method)));
            // Method "1" carries the ConfirmCode in its content, so the login payload is kept out
            // of the log; every other method is serialized in full.
            logger.AddLine(String.Format("task:{0}", method == "1" ? "(login content hidden)" : JsonConvert.SerializeObject(task)));
             
            // Each case sets its own Code, Result, Message and Content on this one object, and the
            // outer catch reuses it, so any values already set before an exception stay in the
            // returned object.
            InvokeResultPodTask result = new InvokeResultPodTask();
            try {
                // When NoOem is true the service answers from its own database work; otherwise it
                // stores the task for separate processing and reads back a reply.
                if (Common.NoOem)
                {
                    switch (method)
                    {
                        case "1":// '1);//登录
                            #region 登录

                            // For a key that is absent, JObject's indexer returns null, so the
                            // ToString calls on required keys throw. The outer catch then returns
                            // Result false with the exception message; the same holds for every
                            // required key in the cases below.
                            JObject jObject = JObject.Parse(task.Content);
                            String confirmCode = jObject["ConfirmCode"].ToString();
                            String deviceUdid = jObject["DeviceUdid"].ToString();
                            String engineerNo = jObject["EmployeeNo"].ToString();
                            logger.AddLine(String.Format("  employee  = {0}", engineerNo));

                            telveDor.Employee employee = new telveDor.Employee(Common.DbConnectString);
                            // Outcome codes: 0 when the employee loads and the confirm code
                            // matches exactly (ordinal string equality), 100 when the employee
                            // exists but the code differs, 101 when no employee loads for that
                            // number.
                            if (employee.Load(engineerNo))
                            {
                                if (employee.ConfirmCode == confirmCode)
                                {
                                    result.Code = 0;
                                    result.Result = true;
                                    // On success the employee's Guid, as a string, is the only
                                    // data handed back in Content.
                                    result.Content = employee.EmployeeId.ToString();
                                    logger.AddLine("登录成功！");
                                }
                                else
                                {
                                    // Both failure branches return the same message, so only Code
                                    // tells an unknown employee number from a wrong confirm code.
                                    result.Code=100;
                                    result.Result =false;
                                    result.Message = "工号或者密码不正确！";
                                    logger.AddLine("工号或者密码不正确！");
                                }
                            }
                            else
                            {
                                result.Code = 101;
                                result.Result = false;
                                result.Message = "工号或者密码不正确！";
                                logger.AddLine("工号或者密码不正确！");
                            }

                            telveDor.OrderOperation operation = new telveDor.OrderOperation(Common.DbConnectString);
                            // The login attempt is recorded whether it succeeded or not, with
                            // status byte 2 when Code is 0 and 4 otherwise. A failed insert is
                            // only logged and leaves the result unchanged, but an invalid taskId
                            // throws into the outer catch.
                            if (operation.PodTaskAdd(new Guid(taskId), method, task.Content,result.Code==0?(Byte)2:(Byte)4))
                            {
                                logger.AddLine("存储到数据库成功！");
                            }
                            else
                            {
                                logger.AddLine("存储到数据库失败！");
                            }
                            #endregion
                            break;
                        case "3": // '3 开台
                            #region 开台
                            JObject openTableJson = JObject.Parse(task.Content);
                            String engineerNumber = openTableJson["EmployeeNo"].ToString(); //点菜工号
                            // int.Parse throws on a missing or non-integer PeopleNum, which sends
                            // the whole request to the outer catch before anything is written.
                            int guestNum = int.Parse(openTableJson["PeopleNum"].ToString()); //就餐人数
                            String openTabelDeviceId = openTableJson["DeviceUdid"].ToString();
                            String tableId = openTableJson["TableId"].ToString();
                            String tableName = openTableJson["TableNo"].ToString();
                            String openTableEmployeeId = openTableJson["EmployeeId"].ToString();
                            String openTableEmployeeNo = openTableJson["EmployeeNo"].ToString();
                            String airOrderId = "";
                            String menubookOrderMenuBookId = "";
                            // AirOrderId and MenuBookId are optional; a missing key makes ToString
                            // throw, and the catch turns that into an empty string so the later
                            // checks can test for "".
                            try
                            {
                                airOrderId = openTableJson["AirOrderId"].ToString();
                            }
                            catch {
                                airOrderId = "";//可能没有此项目
                            }
                            try
                            {
                                menubookOrderMenuBookId = openTableJson["MenuBookId"].ToString();
                            }
                            catch {
                                menubookOrderMenuBookId = "";
                            }

                            // When an AirOrderId is given, that row is updated before any order
                            // exists. A failed update throws, so no order is created, no table is
                            // opened and no task record is stored.
                            if (airOrderId != "")
                            {
                                telveDor.AirOrder airOrder = new telveDor.AirOrder(Common.DbConnectString);
                                if (airOrder.Update(new Guid(airOrderId),
                                    guestNum,  new Guid(tableId), new Guid(openTableEmployeeId), openTabelDeviceId))
                                {
                                    logger.AddLine("AirOrder表更新成功！");
                                }
                                else
                                {
                                    logger.AddLine("AirOrder表更新失败！" + airOrder.ErrorMessage);
                                    throw new Exception("AirOrder表更新失败！");
                                }
                            }

                            // 创建正式订单
                            Guid? orderId = Guid.NewGuid();
                            // The new order reuses the AirOrderId when one was supplied; an empty
                            // or all-zero value keeps the fresh Guid.
                            String orderOrderId = airOrderId;
                            if (orderOrderId != "" && orderOrderId != "00000000-0000-0000-0000-000000000000")
                            {
                                orderId = new Guid(orderOrderId);
                            }
                            logger.AddLine("OrderId=" + orderId);

                            {
                                telveDor.Order order = new telveDor.Order(Common.DbConnectString);
                                   
                                // orderId is passed by ref, so the id logged and returned
                                // afterwards is whatever Create leaves in it. Guest count is cast
                                // to Int16, and an empty MenuBookId becomes Guid.Empty.
                                if (order.Create(ref orderId, new Guid(openTableEmployeeId), new Guid(tableId), (Int16)guestNum, openTabelDeviceId,"zh-cn", menubookOrderMenuBookId == "" ? Guid.Empty : new Guid(menubookOrderMenuBookId)))
                                {
                                    logger.AddLine("创建正式订单成功！" + orderId.ToString());
                                    // 开台
                                    telveDor.TableBox tablebox = new telveDor.TableBox(Common.DbConnectString);
                                    // The table is opened only after the order row exists, and it
                                    // is linked to that order id; a failed order creation never
                                    // touches the table.
                                    if (tablebox.Open(new Guid(tableId),
                                        orderId.Value, guestNum, "",new Guid(openTableEmployeeId)))
                                    {
                                        logger.AddLine("开台成功！" + orderId.ToString());
                                        // On success the order id travels in Message, not Content,
                                        // and Content stays unset.
                                        result.Message = orderId.ToString();
                                        result.Code = 0;
                                        result.Result = true;
                                    }
                                    else
                                    {
                                        result.Code = 102;
                                        result.Result = false;
                                        logger.AddLine("开台失败！" + tablebox.ErrorMessage);
                                        // A failed table open returns Code 102 and an
                                        // OpenTableReturn JSON in Content with CanContinue false,
                                        // so the client can tell this case apart from an
                                        // order-creation failure (Code 113, error text in
                                        // Message).
                                        var content=new OpenTableReturn(){CanContinue=false, Message="桌台已被占用", Success=false};
                                        
                                        result.Content=JsonConvert.SerializeObject(content);
                                    }
                                }
                                else
                                {
                                    logger.AddLine("创建正式订单失败：" + order.ErrorMessage);
                                    result.Message = order.ErrorMessage;
                                    result.Code = 113;
                                    result.Result = false;
                                }
                            }
                            telveDor.OrderOperation operation1 = new telveDor.OrderOperation(Common.DbConnectString);
                            // As with login, the open-table task is stored with status 2 on Code 0
                            // and 4 otherwise, and a failed insert does not change the result.
                            if (operation1.PodTaskAdd(new Guid(taskId), method, task.Content, result.Code == 0 ? (Byte)2 : (Byte)4))
                            {
                                logger.AddLine("存储到数据库成功！");
                            }
                            else
                            {
                                logger.AddLine("存储到数据库失败！");
                            }

                            logger.AddLine(String.Format("  content   = {0}", task.Content));
                          
                            #endregion
                            break;

                        case "7":
                            #region 改台头。py
                            // Method "7" changes only the guest count of an existing order.
                            // DeviceUdid, EmployeeId and EmployeeNo are read but not passed on, so
                            // they must still be present or the request fails.
                            JObject updateTitleObject = JObject.Parse(task.Content);
                            Int32 updateTitleNumber = int.Parse(updateTitleObject["PeopleNum"].ToString()); //就餐人数
                            String updateTitleDeviceId = updateTitleObject["DeviceUdid"].ToString();
                            String updateTitleEmployeeId = updateTitleObject["EmployeeId"].ToString();
                            String updateTitleEmployeeNo = updateTitleObject["EmployeeNo"].ToString();
                            
                            String updateTitleOrderId = updateTitleObject["OrderId"].ToString();
                            telveDor.Order updateTitleOrder=new telveDor.Order(Common.DbConnectString);
                            // Both OrderId and PeopleNum must parse, as a Guid and as an int; a
                            // parse failure goes to the outer catch instead of producing Code 113.
                            if (updateTitleOrder.UpdateGuestNum (new Guid (updateTitleOrderId), updateTitleNumber ))
                            {
                                logger.AddLine("更改台头成功！");
                                result.Message = "";
                                result.Code = 0;
                                result.Result = true;
                            }else{
                                // The failure code 113 is the same one used when order creation
                                // fails under method "3".
                                logger.AddLine("更改台头失败：" + updateTitleOrder.ErrorMessage);
                                result.Message = updateTitleOrder.ErrorMessage;
                                result.Code = 113;
                                result.Result = false;
                            }
                            telveDor.OrderOperation operation7 = new telveDor.OrderOperation(Common.DbConnectString);
                            if (operation7.PodTaskAdd(new Guid(taskId), method, task.Content, result.Code == 0 ? (Byte)2 : (Byte)4))
                            {
                                logger.AddLine("任务存储到数据库成功！");
                            }
                            else
                            {
                                logger.AddLine("任务存储到数据库失败！");
                            }

                            #endregion
                            break;
                        case "4":
                            #region 换桌
                            // Method "4" moves an order to another table. The TableNo and
                            // NewTableNo keys are required by the reads below even though only the
                            // three ids are used.
                            JObject changeTableObject = JObject.Parse(task.Content);
                            String changeTableDeviceId = changeTableObject["DeviceUdid"].ToString();
                            String changeTableEmployeeId = changeTableObject["EmployeeId"].ToString();
                            String changeTableEmployeeNo = changeTableObject["EmployeeNo"].ToString();

                            String changeTableOrderId = changeTableObject["OrderId"].ToString();
                            String changeTableTableId = changeTableObject["TableId"].ToString();
                            String changeTableTableNo = changeTableObject["TableNo"].ToString();
                            
                            String changeTableNewTableId = changeTableObject["NewTableId"].ToString();
                            String changeTableNewTableNo = changeTableObject["NewTableNo"].ToString();
                            telveDor.TableBox tableBox2=new telveDor.TableBox(Common.DbConnectString);
                            // Arguments go in the order new table id, order id, then current table
                            // id.
                            if (tableBox2.ChangeTable(new Guid (changeTableNewTableId),new Guid ( changeTableOrderId), new Guid(changeTableTableId)))
                            {
                                logger.AddLine("换桌成功！");
                                result.Message = "";
                                result.Code = 0;
                                result.Result = true;
                            }else{
                                logger.AddLine("换桌失败：" + tableBox2.ErrorMessage);
                                result.Message = tableBox2.ErrorMessage;
                                // Code 114 marks a failed table change; method "8" also uses 114
                                // when its order cannot be created.
                                result.Code = 114;
                                result.Result = false;
                            }
                            telveDor.OrderOperation operation4 = new telveDor.OrderOperation(Common.DbConnectString);
                            if (operation4.PodTaskAdd(new Guid(taskId), method, task.Content, result.Code == 0 ? (Byte)2 : (Byte)4))
                            {
                                logger.AddLine("任务存储到数据库成功！");
                            }
                            else
                            {
                                logger.AddLine("任务存储到数据库失败！");
                            }
                            #endregion
                            break;
                        case "8": // '8 点菜
                            #region 点菜
                            // Order here is the service-side DTO deserialized from the content;
                            // the database row is handled through telveDor.Order below.
                            Order order8 = JsonConvert.DeserializeObject<Order>(task.Content);
                            
                            logger.AddLine("Data:"+JsonConvert.SerializeObject(order8));

                            telveDor.Order order8FromDb = new telveDor.Order(Common.DbConnectString);
                            Guid? orderDataId = new Guid? (System.Guid.Empty);
                            // The client-supplied OrderId replaces the empty default at once; a
                            // malformed id throws FormatException into the outer catch.
                            orderDataId = new Guid(order8.OrderId);
                            List<OrderDishStatus> orderDishStatuses = new List<OrderDishStatus>();

                            telveDor.OrderOperation operation2 = new telveDor.OrderOperation(Common.DbConnectString);
                            {
                              
                                {
                                    // Dishes are added only after Create succeeds with the
                                    // client's order id, employee, table, guest count, device id
                                    // and menu book.
                                    if (order8FromDb.Create(ref orderDataId, new Guid(order8.EmployeeId), new Guid(order8.TableId), (Int16)order8.GuestNum, order8.iPadId, "zh-cn", new Guid(order8.MenuBookId)))
                                    {
                                        telveDor.OrderDish orderDish = new telveDor.OrderDish(Common.DbConnectString); 
                                        // A single orderDishId variable is passed by ref to every
                                        // Add call in the loop.
                                        Guid? orderDishId = new Guid?(System.Guid.Empty);
                
                                        // A failing dish does not stop the loop; every dish is
                                        // attempted and failures are collected.
                                        for (int i = 0; i < order8.Dishes.Count; i++)
                                        {
                                            var dish = order8.Dishes[i];
                                            if (orderDish.Add(ref orderDishId, dish.Num, dish.Spec, dish.UnitPrice, dish.Discount, dish.Price,dish.BatchNo, orderDataId.Value, new Guid(dish.DishId), new Guid(dish.EmployeeId), dish.UUID, dish.PriceCode, dish.Name, dish.FailureMessage))
                                            {
                                                logger.AddLine("Add OrderDish Success :" + dish.DishId);
                                            }
                                            else
                                            {
                                                logger.AddLine("Add OrderDish Failure:" + orderDish.ErrorMessage);
                                                // Each failure is reported by the dish's DishNo
                                                // together with the database error text.
                                                orderDishStatuses.Add(new OrderDishStatus
                                                {
                                                    Code = dish.DishNo
                                                    ,
                                                    Message = orderDish.ErrorMessage
                                                });
                                            }
                                        };
                                        // Content lists only the failed dishes, for example "[]"
                                        // when all were added. Result stays true even when some
                                        // dishes fail, so the client has to inspect Content.
                                        result.Content = JsonConvert.SerializeObject(orderDishStatuses);
                                        result.Code = 0;
                                        result.Result = true;
                
                                    }
                                    else
                                    {
                                        // Code 114 here means the order itself could not be
                                        // created and no dish was attempted.
                                        result.Code = 114;
                                        result.Result = false;
                                        result.Message = order8FromDb.ErrorMessage;
                
                                    };
                                }
                            }

                            // The dish-order task is recorded with status 2 or 4 from Code, the
                            // same as in the other write cases.
                            if (operation2.PodTaskAdd(new Guid(taskId), method, task.Content, result.Code == 0 ? (Byte)2 : (Byte)4))
                            {
                                logger.AddLine("存储到数据库成功！");
                            }
                            else
                            {
                                logger.AddLine("存储到数据库失败！");
                            }
                    #endregion
                            break;
                        // Method "118" only reads table status and, unlike the write cases, stores
                        // no task record.
                        case "118":
                            List<TableStatus> list = new List<TableStatus>();

                            JObject json = JObject.Parse(task.Content);
                            String AreaId = json["AreaId"].ToString();
                            String AreaNo = json["AreaNo"].ToString();
                            String deviceUdid118 = json["DeviceUdid"].ToString();
                            String departmentId = json["EmployeeId"].ToString();
                            String EmployeeNo = json["EmployeeNo"].ToString();
                            String DepartmentId = "00000000-0000-0000-0000-000000000000";
                            // An empty AreaId would make the Guid constructor throw, so it is
                            // replaced with the all-zero Guid text before parsing.
                            if (AreaId == "")
                                AreaId = "00000000-0000-0000-0000-000000000000";
                            logger.AddLine("Content:");
                            logger.AddLine("AreaId     = " + AreaId);
                            logger.AddLine("AreaNo     = " + AreaNo);
                            logger.AddLine("DeviceUdid = " + deviceUdid118);
                            logger.AddLine("EmployeeId = " + departmentId);
                            logger.AddLine("EmployeeNo = " + EmployeeNo);
                            logger.AddLine("DepartmentId = " + DepartmentId);
                            telveDor.dbDataContext context118 = new telveDor.dbDataContext(Common.DbConnectString);
                            // The first argument is always the all-zero Guid; departmentId and
                            // DepartmentId are only logged.
                            var list118 = context118.TableBoxListStatus(new Guid("00000000-0000-0000-0000-000000000000"), new Guid(AreaId));

                            foreach (var item in list118)
                            {
                                // The numeric Status from each row is cast straight to
                                // EnumTableStatus without a range check.
                                list.Add(new TableStatus
                                {
                                    Name = item.name
                                    ,
                                    Status = (EnumTableStatus)item.Status
                                    ,
                                    TableId = item.tableBoxId.ToString()
                                    ,
                                    TableNo = item.Code
                                });
                            }

                            result.Content = JsonConvert.SerializeObject(list);
                            result.Code = 0;
                            result.Result = true;
                            logger.AddLine("Result: Success");
                            logger.AddLine("AnswerContent:\n"+result.Content);
                            break;
                        // Method "15" returns the current order of a table, with its dish lines,
                        // as an AOrder JSON.
                        case "15":
                            #region  菜单下载

                            AOrder cOrder = new AOrder();
                            JObject json15 = JObject.Parse(task.Content);
                            string TableId = json15["TableId"].ToString();
                            string TableNo = json15["TableNo"].ToString();
                            string deviceUdid15 = json15["DeviceUdid"].ToString();
                            string departmentId15 = json15["EmployeeId"].ToString();
                            string employeeNo15 = json15["EmployeeNo"].ToString();

                            logger.AddLine("Content:");
                            logger.AddLine("TableId     = " + TableId);
                            logger.AddLine("TableNo     = " + TableNo);
                            logger.AddLine("DeviceUdid = " + deviceUdid15);
                            logger.AddLine("EmployeeId = " + departmentId15);
                            logger.AddLine("EmployeeNo = " + employeeNo15);
                            telveDor.Order orderFromDb = new telveDor.Order(Common.DbConnectString);
                            // LoadByTable decides the outcome: on success the order fields and
                            // Dishes are copied, otherwise Code 115 is returned.
                            if (orderFromDb.LoadByTable(new Guid(TableId)))
                            {
                                cOrder.Comment = orderFromDb.Comment;
                                // ConfirmCode is filled from the order's SpecNo; BillTitle,
                                // MemberNo and Udid are always sent empty.
                                cOrder.ConfirmCode = (orderFromDb.SpecNo);
                                cOrder.BillTitle = "";
                                cOrder.MemberNo = ("");
                                cOrder.OrderId = orderFromDb.OrderId.ToString();
                                cOrder.GuestNum = orderFromDb.GuestNum;
                                cOrder.Udid = "";
                                cOrder.Status = orderFromDb.Status;
                                // Each dish becomes an AOrderDetail. Spec goes to Comment and
                                // UnitPrice to Price, and UnitPrice is read through .Value.
                                foreach (var item in orderFromDb.Dishes)
                                {
                                    var ad1 = cOrder.Details;
                                    var ad2 = new AOrderDetail();
                                    ad2.BatchNo = item.BatchNo;
                                    ad2.Comment = item.Spec;
                                    ad2.Num = item.Num;
                                    ad2.Price = item.UnitPrice.Value;
                                    ad2.Unit = item.Unit;
                                    ad2.ProductId = item.ProductId.ToString();
                                    ad2.Code = item.ProductNo;
                                    ad1.Add(ad2);
                                }

                            }
                            else
                            {
                                // This break leaves the switch directly, so the success
                                // assignments after the if/else are skipped.
                                result.Code = 115;
                                result.Content = "";
                                result.Result = false;
                                result.Message = orderFromDb.ErrorMessage;
                                logger.AddLine("Result:Failure " + result.Message);
                                break;
                            }

                            result.Code = 0;
                            result.Content = JsonConvert.SerializeObject(cOrder);
                            result.Result = true;
                            logger.AddLine("Result:Success");
                            logger.AddLine("ResultContent:\n" + result.Content);
                            #endregion
                            break;
                    }
                }
                else
                {
                    // Queued path: the task is stored first, and each case then decides what
                    // Content to return.
                    telveDor.OrderOperation operationDefault = new telveDor.OrderOperation();
                    operationDefault.ConnectString = Common.DbConnectString;
                    // r, the storage outcome, becomes result.Result for every method at the end of
                    // this branch, whatever the case below finds.
                    var r = operationDefault.TaskAdd(new Guid(taskId), method, task.Content, ref errorMessage);
                    logger.AddLine(r ? "Success" : "Failure");
                    // A null error text is turned into "" so that Content starts as a string for
                    // every method.
                    errorMessage = errorMessage ?? "";
                    result.Content = errorMessage;
                    switch (method)
                    {
                        // For method "15" the answer is just the TaskAdd error text and r.
                        case "15":
                            break;
                        case "1":// '1);//登录
                            #region 登录
                            // This branch only looks up the employee to return its id in Content;
                            // the confirm code is not compared here.
                            telveDor.Employee employee1 = new telveDor.Employee(Common.DbConnectString);

                            JObject jObject11 = JObject.Parse(task.Content);
                            String engineerNo1 = jObject11["EmployeeNo"].ToString();
                            if (employee1.Load(engineerNo1))
                            {
                                result.Content = employee1.EmployeeId.ToString();
                            }
                            #endregion
                            break;
                        case "3":
                            #region 开台
                            telveDor.OrderOperation operationop = new telveDor.OrderOperation(Common.DbConnectString);
                            telveDor.OrderOperation oo2 = new telveDor.OrderOperation();
                            // Load reads the stored task back by id into oo2, which then holds its
                            // Status and Reply.
                            if (operationop.Load(new Guid(taskId), ref oo2))
                            {
                                String strOpenTableResult = oo2.Reply;
                                // Any status other than 2 gives the same table-occupied
                                // OpenTableReturn JSON as the direct path. With status 2, Content
                                // stays as the TaskAdd error text, because the reply is not copied
                                // into it.
                                if (oo2.Status != 2)
                                {
                                    var content=new OpenTableReturn(){ CanContinue=false,
                                    Message="桌台已被占用", 
                                    Success=false
                                    };
                                    strOpenTableResult=JsonConvert.SerializeObject (  content);
                                    result.Content = strOpenTableResult;
                                }
                                // This break ends the switch; the one after the region is reached
                                // only when Load fails.
                                break;
                            }
                            #endregion
                            break;
                        case "8":
                           #region 点菜
                            telveDor.OrderOperation operation8 = new telveDor.OrderOperation(Common.DbConnectString);
                            telveDor.OrderOperation oo8 = new telveDor.OrderOperation();
                            if (operation8.Load(new Guid(taskId), ref oo8))
                            {
                                String strOpenTableResult = oo8.Reply;
                                if (oo8.Status == 2)
                                {//点菜成功
                                    // When status is 2, the reply is read line by line for dish
                                    // failures, in the same shape that the direct path returns.
                                    String[] arrayLine = strOpenTableResult.Split('\n');
                                    List<OrderDishStatus> dishes = new List<OrderDishStatus>();
                                    // At least three lines are needed, and parsing starts at index
                                    // 1, so the first reply line is never treated as a failure
                                    // entry.
                                    if (arrayLine.Length > 2)
                                    {
                                        for (int i = 1; i < arrayLine.Length; i++)
                                        {
                                            var line = arrayLine[i];
                                            // Lines shorter than five characters are skipped so
                                            // that Substring(0, 5) cannot throw.
                                            if (line.Length < 5) continue;
                                            // The three accepted prefixes differ only in the fifth
                                            // character: a full-width colon, an ASCII colon or a
                                            // space.
                                            if (line.Substring(0, 5) == "失败菜品：" |
                                                line.Substring(0, 5) == "失败菜品:" |
                                                line.Substring(0, 5) == "失败菜品 ")
                                            {
                                                try
                                                {
                                                    // For a line made of the prefix plus "D12 soldout",
                                                    // the trimmed rest splits into ["D12", "soldout"],
                                                    // giving Code "D12" and Message "soldout". A message
                                                    // containing a space yields more than two parts and
                                                    // is dropped.
                                                    var dishinfo = line.Substring(5).Trim();
                                                    var di= dishinfo.Split(' ');
                                                    if (di.Length == 2)
                                                    {
                                                        dishes.Add(new OrderDishStatus() { Code = di[0], Message = di[1] });
                                                    }
                                                }
                                                catch
                                                {
                                                    // A line that cannot be parsed is logged and
                                                    // skipped, so one bad line does not end the request.
                                                    WriteLog ( "解析点菜错误信息失败" + line);
                                                }


                                            }
                                        }

                                    }
                                    // If Load fails or the status is not 2, Content stays as the
                                    // TaskAdd error text instead of a JSON list.
                                    result.Content = JsonConvert.SerializeObject(dishes);
                                }
                            }
                            #endregion
                            break;

                        case "118":
                            #region 获取桌台信息
                            // The queued table-status request uses the same AreaId handling as the
                            // direct path but first refreshes stored statuses from the task reply.
                            JObject json118 = JObject.Parse(task.Content);
                            String AreaId = json118["AreaId"].ToString();
                            String AreaNo = json118["AreaNo"].ToString();
                            String deviceUdid = json118["DeviceUdid"].ToString();
                            String departmentId = json118["EmployeeId"].ToString();
                            String EmployeeNo = json118["EmployeeNo"].ToString();
                            String DepartmentId = "00000000-0000-0000-0000-000000000000";
                            if (AreaId == "")
                                AreaId = "00000000-0000-0000-0000-000000000000";

                            List<TableStatus> list = new List<TableStatus>();

                            telveDor.OrderOperation operation118 = new telveDor.OrderOperation(Common.DbConnectString);
                            telveDor.OrderOperation oo118 = new telveDor.OrderOperation();

                            // The table list is built only when the task loads and its status is
                            // 2; otherwise Content stays as the TaskAdd error text.
                            if (operation118.Load(new Guid(taskId), ref oo118))
                            {
                                String strOpenTableResult = oo118.Reply;
                                if (oo118.Status == 2)
                                {
                                    String[] arrayLine = strOpenTableResult.Split('\n');
                                    List<OrderDishStatus> dishes = new List<OrderDishStatus>();
                                    if (arrayLine.Length > 2)
                                    {
                                        var box = new telveDor.TableBox(Common.DbConnectString);
                                        for (int i = 1; i < arrayLine.Length; i++)
                                        {
                                            // Each reply line after the first is expected to hold
                                            // a table code and a numeric status; for "T05 3 x",
                                            // Update("T05", 3) is called.
                                            var line = arrayLine[i].Trim();
                                            var parts = line.Split(' ');
                                            // At least three space-separated parts are required,
                                            // although only the first two are used.
                                            if (parts.Length >= 3)
                                            {
                                                try
                                                {
                                                    // byte.Parse throws on non-numeric text or values
                                                    // above 255; the catch logs it and moves on to the
                                                    // next line.
                                                    if (box.Update(parts[0], byte.Parse(parts[1])))
                                                    {
                                                        logger.AddLine("刷新桌台状态成功！" + parts[0]);
                                                    }
                                                    else
                                                    {
                                                        logger.AddLine("刷新桌台状态失败！" + box.ErrorMessage);
                                                    }
                                                }
                                                catch (Exception ex)
                                                {
                                                    logger.AddLine("刷新桌台状态失败！" + ex.Message);
                                                }
                                            }
                                        }
                                    }

                                    // After the refresh, the current statuses are read back from
                                    // the database, so the answer reflects any updates that
                                    // succeeded.
                                    telveDor.dbDataContext context = new telveDor.dbDataContext(Common.DbConnectString);
                                    var list118 = context.TableBoxListStatus(new Guid("00000000-0000-0000-0000-000000000000"), new Guid(AreaId));

                                    foreach (var item in list118)
                                    {
                                        list.Add(new TableStatus
                                        {
                                            Name = item.name
                                            ,
                                            Status = (EnumTableStatus)item.Status
                                            ,
                                            TableId = item.tableBoxId.ToString()
                                            ,
                                            TableNo = item.Code
                                        });
                                    }
                                    result.Content = JsonConvert.SerializeObject(list);
                                }
                            }
                            #endregion
                            break;
                        default:
                            break; 
                    }
                    // In queued mode, Result reports only whether TaskAdd stored the task, not
                    // whether the reply showed success.
                    result.Result = r;
                }
                logger.AddLine("Output Result:");
                logger.AddLine(String.Format("  Result    = {0}", result.Result));
                logger.AddLine(String.Format("  Content   = {0}", result.Content));
                logger.AddLine(String.Format("  Message   = {0}", ( result.Message)));
                return result;
            } catch (Exception e) {
                logger.AddLineFailure(e.ToString());
                result.Result = false;
                result.Message=e.Message;
                return result;
            } finally {
                // Saving in finally writes the log on the normal return, the caught-exception
                // return and any other exit.
                logger.Save();
            }
        }

        /// <summary>
        /// Lists orders that have not been printed, each shaped as an OrderForPrint, using the
        /// separate WxLogFileName log.
        /// </summary>
        InvokeResultOrdersForPrint IiMenuService.ListUnprintOrders() {
            var logger = new Logger(Common.WxLogFileName);
            logger.Divide();
            logger.AddLine("-------=== ListUnprintOrders ===---------");

            var result = new InvokeResultOrdersForPrint();
            try {
                // The connection string comes from Common.ConnectString(), not the DbConnectString
                // used by PodTask.
                var ORDERS = new telveDor.Order(Common.ConnectString());

                // Each row from ListNotPrint yields one entry, so the count logged at the end
                // equals the number of rows.
                var rows = ORDERS.ListNotPrint();

                result.Orders = new List<OrderForPrint>();

                foreach (var item in rows) {
                    result.Orders.Add(new OrderForPrint {
                        ID = ORDERS.GetSerialNumber(item),
                        OrderId = item.OrderId,
                        BillNo = item.SpecNo,
                        EmployeeNo = item.WorkNo,
                        GuestNum = item.GuestNum,
                        TableNo = item.TableCode,
                        TableName = item.Name,
                        ConfirmCode = item.ConfirmCode,
                        Comment = parseComment(item.Comment)
                    });
                    // Only the table name of each order is logged, not the whole row.
                    logger.AddLine(item.Name);
                }
                result.Result = true;
                logger.AddLine("Run Success");
                logger.AddLine("Orders:" + result.Orders.Count);
                return result;
            } catch (Exception e) {
                logger.AddLineFailure(e.ToString());
                result.Result = false;
                // Unlike PodTask, the full e.ToString() text, stack trace included, is returned in
                // Message.
                result.Message = e.ToString();
                return result;
            } finally {
                logger.Save();
            }
        }

        /// <summary>
        /// Lists the dish lines of one order that have not been printed; the orderId text must
        /// parse as a Guid.
        /// </summary>
        InvokeResultOrderItemsForPrint IiMenuService.ListUnprintOrder(String orderId) {
            var logger = new Logger(Common.WxLogFileName);
            logger.Divide();
            logger.AddLine("-------=== ListUnprintOrder ===---------");
            logger.AddLine(String.Format("orderId   = {0}", orderId));

            var result = new InvokeResultOrderItemsForPrint();
            try {
                var ORDERS = new telveDor.Order(Common.ConnectString());

                // A malformed orderId throws FormatException, which the catch turns into Result
                // false with the full exception text.
                var rows = ORDERS.ListNotPrintOrder(new Guid(orderId));

                result.OrderItems = new List<OrderDishForPrint>();

                foreach (var item in rows) {
                    // Dish Spec goes through parseComment, the same way order comments do in
                    // ListUnprintOrders.
                    result.OrderItems.Add(new OrderDishForPrint {
                        Name = item.Name, 
                        Num = item.Num,
                        Price = item.Price, 
                        UnitName = item.DefaultUnit??"",
                        Comment = parseComment(item.Spec),
                        CookStyleCode = item.CookStyleCode
                    });
                    // The raw DefaultUnit is logged, so a null unit shows as empty text in the log
                    // while UnitName is sent as "".
                    logger.AddLine("Item Unit:" + item.DefaultUnit);
                }
                result.Result = true;
                logger.AddLine("    Success");
                logger.AddLine("Orders:" + result.OrderItems.Count);
                return result;
            } catch (Exception e) {
                logger.AddLineFailure(e.ToString());
                result.Result = false;
                result.Message = e.ToString();
                return result;
            } finally {
                logger.Save();
            }
        }

        /// <summary>
        /// Turns a stored comment into display text. Plain text is returned as it is, while a JSON
        /// list of SpecCode entries becomes their Descript values joined by spaces.
        /// </summary>
        private static string parseComment(string source) {
            // IndexOf returns -1 when there is no "]" and 0 when it is the first character, so
            // both cases return the source unchanged; for example, "no onion" comes back as-is.
            if (source.IndexOf("]") < 1) {
                return source;
            }
            var builder = new StringBuilder();
            // Text that contains "]" but is not a valid SpecCode list makes DeserializeObject
            // throw, and the caller's catch turns that into a failed result.
            var items = JsonConvert.DeserializeObject<List<SpecCode>>(source);
            if (items.Count > 0) {
                for (var index = 0; index < items.Count; index++) {
                    // Every description gets a trailing space, so
                    // [{"Descript":"mild"},{"Descript":"no ice"}] becomes "mild no ice " and "[]"
                    // becomes "".
                    builder.Append(items[index].Descript + " ");

                }
            }
            return builder.ToString();
        }
    }
}
