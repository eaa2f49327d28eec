/*
 * Service operations that connect table-side ordering devices with order and operation queues held
 * in the database. TableOrderCheck turns a table id into a table code, then either reads that
 * table's latest order straight from the database, or first submits a "TableOrderCheck" task
 * through ProcessTask and reads the order only if the task reports success. The remaining methods
 * each wrap one stored procedure: listing unsent orders and their items, marking an order as sent,
 * listing unprocessed operations, and setting an operation's status. Each method creates its own
 * Logger, writes a header and its inputs, and calls Save in a finally block, so the log is written
 * on every exit path. Errors are caught and returned as Result = false with a message rather than
 * raised to the caller.
 */
using System.Linq;
using iMenuOemLib;
using iMenuWcfService.Business.OEM;
using iMenuWcfService.Helper;
using iMenuWcfService.Interface;
using telveDor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;
using System.ServiceModel.Syndication;
using System.Text;
using System.Web;
using System.Xml.Serialization;
using iMenuWcfService.Business;
using Newtonsoft.Json;
using iMenuOemLib;
using telveDor;
using Encoding = System.Text.Encoding;
using iMenuWcfService.Business;

namespace iMenuWcfService
{
    public partial class iMenuService : IiMenuService
    {
        /// <summary>
        /// A tableId that is not a valid Guid string makes new Guid throw; the catch below turns
        /// that into Result = false carrying the exception message. The code path depends on
        /// Common.CurrentOem, and the 西软 check picks the branch.
        /// </summary>
        Interface.InvokeResultOrderDetail IiMenuService.TableOrderCheck(string tableId, string udid)
        {
            var logger = new Logger(Common.LogFileName);

            logger.Divide();
            logger.AddLine("-------=== TableOrderCheck ===---------");
            logger.AddLine(string.Format("tableId   = {0}", tableId));
            logger.AddLine(string.Format("udid   = {0}", udid));

            var result = new InvokeResultOrderDetail();

            try
            {
                #region Check.

                //验证桌台号是否存在
                var bll = new TableBox { ConnectString = Common.DbConnectString };
                // Starts empty and is filled from the table record's Code. Both branches copy it
                // into OrderDetail.TableNo, because the order record itself only carries
                // TableBoxId.
                string tableNo = "";
                if (bll.Load(new Guid(tableId)))
                {
                    tableNo = bll.Code;
                }
                else
                {
                    logger.AddLine("对应桌号不存在！");
                    result.Message = "对应桌号不存在！";
                    result.Result = false;
                    return result;
                }

                // The 西软 branch queries the database directly and never goes through ProcessTask.
                if (Common.CurrentOem == EnumOem.西软)
                {
                    logger.AddLine("OEM=西软");

                    var xBll = new telveDor.Order { ConnectString = Common.DbConnectString };
                    // If the table has no order, the block is skipped and the method still returns
                    // Result = true, leaving TheOrder as the result object was constructed.
                    if (xBll.LoadByTableId(new Guid(tableId)))
                    {
                        logger.AddLine(string.Format("桌台:{0}最近消费单号{1}", tableId, xBll.OrderId.ToString()));

                        var dishes = new List<OrderDish>();
                        var orderDishObj = new telveDor.OrderDish() { ConnectString = Common.DbConnectString };
                        var orderDishes = orderDishObj.List(xBll.OrderId);
                        logger.AddLine("菜肴数量:" + orderDishes.Count().ToString());
                        foreach (var orderDish in orderDishes)
                        {
                            // Discount.Value and UnitPrice.Value throw InvalidOperationException
                            // when a row holds null. One such row ends the whole call in the catch
                            // block, and no partial dish list is returned. Unlike the other
                            // branch, Name is not filled here.
                            OrderDish dish = new OrderDish()
                            {
                                OrderDishId = orderDish.OrderDishId.ToString(),
                                BatchNo = orderDish.BatchNo,
                                Discount = orderDish.Discount.Value,
                                DishId = orderDish.ProductId.ToString(),
                                DishNo = "",
                                Num = orderDish.Num,
                                EmployeeId = orderDish.EmployeeId.ToString(),
                                OrderId = orderDish.OrderId.ToString(),
                                Price = orderDish.Price,
                                Rank = orderDish.Rank,
                                ServeTime = orderDish.ServeTime.ToString(),
                                Spec = orderDish.Spec,
                                Unit = orderDish.Unit,
                                Status = orderDish.Status,
                                UnitPrice = orderDish.UnitPrice.Value,
                                UUID = udid
                            };
                            dishes.Add(dish);
                            logger.AddLine("添加菜编码:" + orderDish.ProductId.ToString() + ",状态:" + orderDish.Status.ToString());
                        }
                        //订单信息
                        result.TheOrder = new OrderDetail()
                        {
                            Children = xBll.Children,
                            Comment = xBll.Comment,
                            DishPrice = xBll.DishPrice,
                            EmployeeId = xBll.EmployeeId.ToString(),
                            GuestNum = xBll.GuestNum,
                            iPadId = xBll.DeviceId.ToString(),
                            LanguageId = xBll.LanguageId,
                            OrderId = xBll.OrderId.ToString(),
                            SpecNo = xBll.SpecNo,
                            TableId = xBll.TableBoxId.ToString(),
                            TimeType = xBll.TimeType,
                            TotalPrice = xBll.TotalPrice,
                            Dishes = udid,
                            TableNo = tableNo,
                            MemberNo = "",
                            ServiceCharge = 0,
                            OrderDishes = dishes
                        };
                    }

                    result.Result = true;
                    return result;
                }
                else
                {
                    #region 原逻辑
                    logger.AddLine("tableId:" + tableId);
                    logger.AddLine("udid:" + udid);

                    #region 原逻辑

                    // ID is a fresh Guid for each call. It is passed to ProcessTask together with
                    // the task name "TableOrderCheck" and the fixed code "150".
                    string ID = Guid.NewGuid().ToString();
                    string Code = "150";

                    //验证桌台号是否存在
                    
                    if (bll.Load(new Guid(tableId)))
                    {
                        // The table is loaded again here. Because the earlier lookup already
                        // returned on a missing table, this else branch is reached only if the
                        // record stops loading between the two calls.
                        tableNo = bll.Code;
                        logger.AddLine("桌号:" + tableNo);
                    }
                    else
                    {
                        logger.AddLine("对应桌号不存在！" + tableNo);
                        result.Message = "对应桌号不存在！";
                        result.Result = false;
                        return result;
                    }

                    //添加任务信息
                    var psarr = "{\"TableNo\":\"" + tableNo + "\",\"DeviceUdid\":\"" + udid + "\"}";
                    // The task content is a small JSON object built by concatenation. For example,
                    // tableNo "A12" and udid "u1" give {"TableNo":"A12","DeviceUdid":"u1"}.
                    OrderTask orderTask = new OrderTask() { Content = psarr };
                    // This instance is overwritten at once by the ProcessTask return value.
                    InvokeResultTask task = new InvokeResultTask();
                    //调用接口
                    task = ProcessTask("TableOrderCheck", ID, Code, orderTask);
                    // The reply text is kept so that the failure path can return it as the
                    // message.
                    string replyMessage = task.Content;
                    logger.AddLine(string.Format("执行桌台查询结果:{0}", task.Result.ToString()));
                    logger.AddLine(string.Format("执行桌台查询内容:{0}", task.Content));

                    //如果执行成功
                    if (task.Result)
                    {
                        // The order is read from the database only after the task reports success,
                        // so a failed task never returns order data.
                        telveDor.Order orderbll = new telveDor.Order { ConnectString = Common.DbConnectString };
                        if (orderbll.LoadByTableId(new Guid(tableId)))
                        {
                            logger.AddLine("查询桌台状态:" + orderbll.OrderId.ToString());

                            var dishes = new List<OrderDish>();
                            var orderDishObj = new telveDor.OrderDish { ConnectString = Common.DbConnectString };
                            var orderDishes = orderDishObj.List(orderbll.OrderId);
                            logger.AddLine("菜肴数量:" + orderDishes.Count().ToString());
                            foreach (var orderDish in orderDishes)
                            {
                                // Same mapping as the 西软 branch, plus the dish Name. The same null
                                // rule applies to Discount and UnitPrice.
                                OrderDish dish = new OrderDish()
                                {
                                    OrderDishId = orderDish.OrderDishId.ToString(),
                                    BatchNo = orderDish.BatchNo,
                                    Discount = orderDish.Discount.Value,
                                    DishId = orderDish.ProductId.ToString(),
                                    DishNo = "",
                                    Num = orderDish.Num,
                                    EmployeeId = orderDish.EmployeeId.ToString(),
                                    OrderId = orderDish.OrderId.ToString(),
                                    Price = orderDish.Price,
                                    Rank = orderDish.Rank,
                                    ServeTime = orderDish.ServeTime.ToString(),
                                    Spec = orderDish.Spec,
                                    Unit = orderDish.Unit,
                                    Status = orderDish.Status,
                                    UnitPrice = orderDish.UnitPrice.Value,
                                    UUID = udid,
                                    Name = orderDish.DishName
                                };
                                dishes.Add(dish);
                                logger.AddLine("添加菜编码:" + orderDish.ProductId.ToString());
                            }

                            //订单信息
                            result.TheOrder = new OrderDetail()
                            {
                                Children = orderbll.Children,
                                Comment = orderbll.Comment,
                                DishPrice = orderbll.DishPrice,
                                EmployeeId = orderbll.EmployeeId.ToString(),
                                GuestNum = orderbll.GuestNum,
                                iPadId = orderbll.DeviceId.ToString(),
                                LanguageId = orderbll.LanguageId,
                                OrderId = orderbll.OrderId.ToString(),
                                SpecNo = orderbll.SpecNo,
                                TableId = orderbll.TableBoxId.ToString(),
                                TimeType = orderbll.TimeType,
                                TotalPrice = orderbll.TotalPrice,
                                Dishes = udid,
                                TableNo = tableNo,
                                MemberNo = "",
                                ServiceCharge = 0,
                                OrderDishes = dishes
                            };
                        }
                        // Success is reported even when LoadByTableId finds no order for the
                        // table, in which case TheOrder is left unset.
                        result.Result = true;
                        // The order is logged as JSON. If no order was loaded, this writes
                        // whatever TheOrder still holds.
                        logger.AddLine(JsonConvert.SerializeObject(result.TheOrder));
                        return result;
                    }

                    // Reached only when the task result is false. The task's Content becomes both
                    // the failure log line and the returned Message.
                    logger.AddLineFailure(replyMessage);
                    result.Result = false;
                    result.Message = replyMessage;
                    return result;
                    #endregion
                    #endregion

                }

                #endregion
            }
            catch (Exception error)
            {
                // For this method Message carries only error.Message, whereas the list methods
                // return error.ToString(), which includes the stack trace.
                logger.AddLineFailure(error.ToString());
                result.Result = false;
                result.Message = error.Message;
            }
            finally
            {
                logger.Save();
            }

            // Reached only after the catch block, because every path inside try returns by itself.
            return result;
        }

        /// <summary>
        /// Reads the unsent-order queue through the p_interface_ListUnsendOrders procedure. Its
        /// results are enumerated inside the using block, while the data context is still open.
        /// </summary>
        Interface.InvokeResultOrders IiMenuService.ListUnsendOrders()
        {
            var logger = new Logger(Common.WxLogFileName);

            logger.Divide();
            logger.AddLine("-------=== ListUnsendOrders ===---------");

            var result = new InvokeResultOrders();

            try
            {
                using (var x = new telveDor.dbDataContext(Common.DbConnectString))
                {
                    var query = x.p_interface_ListUnsendOrders();
                    // Created before the loop, so an empty queue returns an empty list rather than
                    // null.
                    result.Orders = new List<Interface.Order>();
                    foreach (var record in query)
                    {
                        // Procedure columns are renamed on the way out: OpStaffs becomes
                        // EmployeeNo, Peoples becomes GuestNum and DeskNo becomes TableNo.
                        result.Orders.Add(new Interface.Order
                        {
                            BillNo = record.BillNo,
                            EmployeeNo = record.OpStaffs,
                            GuestNum = record.Peoples,
                            TableNo = record.DeskNo,
                            ConfirmCode = record.ConfirmCode,
                            Comment = record.Comment,
                            Udid = record.Udid,
                            iPadNo = record.iPadNo,
                            iPadDeviceNo = record.iPadDeviceNo
                        });
                    }
                }

                result.Result = true;

                logger.AddLineSuccess();
                // Only the count is logged, not the order contents.
                logger.AddLine("Orders:" + result.Orders.Count);

                return result;
            }
            catch (Exception error)
            {
                logger.AddLineFailure(error.ToString());
                result.Result = false;
                result.Message = error.ToString();
                return result;
            }
            finally
            {
                logger.Save();
            }
        }

        /// <summary>
        /// Lists the dish lines of one bill through p_interface_ListOrderDishes, enumerated inside
        /// the open data context like the order list above.
        /// </summary>
        Interface.InvokeResultOrderItems IiMenuService.ListUnsendOrderItems(string billNo)
        {
            var logger = new Logger(Common.WxLogFileName);

            logger.Divide();
            logger.AddLine("-------=== ListUnsendOrderItems ===---------");
            logger.AddLine(string.Format("billNo:{0}", billNo));

            var result = new InvokeResultOrderItems();

            try
            {
                using (var x = new telveDor.dbDataContext(Common.DbConnectString))
                {
                    var query = x.p_interface_ListOrderDishes(billNo);
                    result.OrderItems = new List<Interface.OrderItem>();
                    foreach (var record in query)
                    {
                        // Price.Value throws when a row's price is null, which turns the whole
                        // call into a failure. ServeFlag is always sent as 0, whatever the row
                        // holds.
                        result.OrderItems.Add(new Interface.OrderItem
                        {
                            CsNo = record.CsNo,
                            UnitName = record.UnitName,
                            Price = record.Price.Value,
                            Counts = record.Counts,
                            PriceCode = record.priceCode,
                            Exception = record.Exception,
                            ServeFlag = 0
                        });
                    }
                }

                result.Result = true;

                logger.AddLineSuccess();
                logger.AddLine("Order Items:" + result.OrderItems.Count);

                return result;
            }
            catch (Exception error)
            {
                logger.AddLineFailure(error.ToString());
                result.Result = false;
                result.Message = error.ToString();
                return result;
            }
            finally
            {
                logger.Save();
            }
        }

        /// <summary>
        /// Marks a bill's send status through p_interface_SetOrderSentStatus and maps a procedure
        /// return value of 0 to success.
        /// </summary>
        Interface.InvokeResult IiMenuService.SetUnsendOrderSentStatus(string billNo, string status, string comment)
        {
            var logger = new Logger(Common.WxLogFileName);

            logger.Divide();
            logger.AddLine("-------=== SetUnsendOrderSentStatus ===---------");
            logger.AddLine(string.Format("billNo:{0}", billNo));
            logger.AddLine(string.Format("status:{0}", status));
            logger.AddLine(string.Format("comment:{0}", comment));

            var result = new Interface.InvokeResult();

            try
            {
                using (var x = new telveDor.dbDataContext(Common.DbConnectString))
                {
                    // status must parse as a byte. For example, "1" passes 1, while "300" raises
                    // OverflowException and "x" raises FormatException, and both end in the catch
                    // with Result = false. Any non-zero return code gives false with no message.
                    result.Result = x.p_interface_SetOrderSentStatus(billNo, byte.Parse(status), comment) == 0;
                }

                // Only the boolean outcome is logged. A non-zero return code is not logged as a
                // failure.
                logger.AddLine("    " + result.Result);

                return result;
            }
            catch (Exception error)
            {
                logger.AddLineFailure(error.ToString());
                result.Result = false;
                result.Message = error.ToString();
                return result;
            }
            finally
            {
                logger.Save();
            }
        }

        /// <summary>
        /// Lists pending operations through p_interface_ListUnprocessOperations, enumerated inside
        /// the open data context.
        /// </summary>
        Interface.InvokeResultOperations IiMenuService.ListUnprocessOperations()
        {
            var logger = new Logger(Common.WxLogFileName);

            logger.Divide();
            logger.AddLine("-------=== ListUnprocessOperations ===---------");

            var result = new InvokeResultOperations();

            try
            {
                using (var x = new telveDor.dbDataContext(Common.DbConnectString))
                {
                    var query = x.p_interface_ListUnprocessOperations();
                    result.Operations = new List<Business.OrderOperation>();
                    foreach (var record in query)
                    {
                        result.Operations.Add(new Business.OrderOperation
                        {
                            Checkintime = record.Checkintime,
                            Content = record.Content,
                            ErrorMessage = record.ErrorMessage,
                            OperationId = record.OperationId,
                            OperationMode = record.OperationMode,
                            ProcessTime = record.ProcessTime.Value,
                            Status = record.Status
                        });
                    }
                }

                result.Result = true;

                logger.AddLineSuccess();
                logger.AddLine("Operations:" + result.Operations.Count);

                return result;
            }
            catch (Exception error)
            {
                logger.AddLineFailure(error.ToString());
                result.Result = false;
                result.Message = error.ToString();
                return result;
            }
            finally
            {
                logger.Save();
            }
        }

        /// <summary>
        /// Sets an operation's status through p_interface_SetOperationStatus. taskId must be a Guid
        /// string and status must parse as a byte (0 to 255); otherwise the call ends in the catch.
        /// </summary>
        Interface.InvokeResult IiMenuService.PdaTaskSetStatus(string taskId, string status, string message, string reply)
        {
            var logger = new Logger(Common.WxLogFileName);

            logger.Divide();
            logger.AddLine("-------=== PdaTaskSetStatus ===---------");
            logger.AddLine(string.Format("taskId:{0}", taskId));
            logger.AddLine(string.Format("status:{0}", status));
            logger.AddLine(string.Format("message:{0}", message));
            logger.AddLine(string.Format("reply:{0}", reply));

            var result = new Interface.InvokeResult();

            try
            {
                using (var x = new telveDor.dbDataContext(Common.DbConnectString))
                {
                    // Only a return code of 0 sets Result to true and logs success. Any other code
                    // leaves the result as constructed, with no message and no failure line in the
                    // log.
                    if (x.p_interface_SetOperationStatus(new Guid(taskId), byte.Parse(status), message, reply) == 0)
                    {
                        logger.AddLineSuccess();
                        result.Result = true;
                    }
                }

                return result;
            }
            catch (Exception error)
            {
                logger.AddLineFailure(error.ToString());
                result.Result = false;
                // Message carries error.Message only, matching TableOrderCheck rather than the
                // list methods.
                result.Message = error.Message;
                return result;
            }
            finally
            {
                logger.Save();
            }
        }

        /// <summary>
        /// Unlike PdaTaskSetStatus, this passes content as well, through SetOperationStatus.
        /// </summary>
        Interface.InvokeResult IiMenuService.PodTaskSetStatus(string taskId, string status, string message, string content, string reply)
        {
            // The log records all five inputs, including the content passed on to the procedure.
            var logger = new Logger(Common.WxLogFileName);

            logger.Divide();
            logger.AddLine("-------=== PodTaskSetStatus ===---------");
            logger.AddLine(string.Format("taskId:{0}", taskId));
            logger.AddLine(string.Format("status:{0}", status));
            logger.AddLine(string.Format("message:{0}", message));
            logger.AddLine(string.Format("reply:{0}", reply));
            logger.AddLine(string.Format("content:{0}", content));

            var result = new Interface.InvokeResult();

            try
            {
                using (var x = new telveDor.dbDataContext(Common.DbConnectString))
                {
                    // Calls SetOperationStatus with five arguments rather than
                    // p_interface_SetOperationStatus. The parsing rules and the return-code rule
                    // match PdaTaskSetStatus: 0 means success, and anything else leaves the result
                    // as constructed.
                    if (x.SetOperationStatus(new Guid(taskId), byte.Parse(status), message, content, reply) == 0)
                    {
                        logger.AddLineSuccess();
                        result.Result = true;
                    }
                }

                return result;
            }
            catch (Exception error)
            {
                logger.AddLineFailure(error.ToString());
                result.Result = false;
                // The exception text goes into Message, and the finally block still saves the log.
                result.Message = error.Message;
                return result;
            }
            finally
            {
                logger.Save();
            }
        }
    }
}
