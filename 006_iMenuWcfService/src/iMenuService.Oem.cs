/*
 * Connects the service to an external back end in several ways. It reads dish status and table
 * bills from an OEM database through stored procedures and maps the rows into service result
 * objects. It sends orders by adding each dish, updating the order header and then waiting for a
 * processing state, or, in a second path, by opening a bill in another OEM database under a lock
 * and pushing each dish to it. It also clears and opens tables and lists table states, either
 * straight from the local tables or after a task round trip. Most methods catch every exception
 * and return Result = false with a message, and most write a log in a finally block.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.Linq;
using System.Web;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Runtime.Serialization.Json;
using System.Configuration;
using telveDor;
using iMenuWcfService.Helper;
using iMenuWcfService.Business;
using iMenuWcfService.Business.OEM;
using iMenuWcfService.Interface;

namespace iMenuWcfService
{
    public partial class iMenuService
    {

        #region OEM

        #region 迁衡
        /// <summary>
        /// 迁衡 厅面连接
        /// </summary>
        /// <param name="specDate"></param>
        /// <returns></returns>
        InvokeResultProductStatus IiMenuService.OemLanvaRiaDishStatusQuery(string specDate)
        {
            // Created before the try block so that the catch block can fill in and return the same
            // object.
            var xResult = new InvokeResultProductStatus();
            try
            {
                // A fresh data context is opened for each call with the "OEM" connection string
                // and is disposed by the using block. DateTime.Parse throws on a malformed
                // specDate, and the catch below turns that into Result = false.
                using (iMenuOemLib.dbDataContext db = new iMenuOemLib.dbDataContext(ConfigurationManager.ConnectionStrings["OEM"].ToString()))
                {
                    // The procedure is queried for the requested date.
                    var queryResult = db.p_yl_ipad_query(DateTime.Parse(specDate)).ToList();

                    // ToList never returns null, so only the count matters here. No rows gives
                    // Dishes = null while Result is still true.
                    if (queryResult != null && queryResult.Count() > 0)
                    {
                        var productList = new List<ProductStatus>();
                        for (int i = 0; i < queryResult.Count(); i++)
                        {
                            // The status column is parsed as a short. One non-numeric status
                            // throws and sends the whole call to the catch block, so no partial
                            // list is returned.
                            ProductStatus productStatus = new ProductStatus()
                            {
                                Code = queryResult[i].code,
                                Name = queryResult[i].name,
                                Price = queryResult[i].price,
                                Type = short.Parse(queryResult[i].status)
                            };
                            productList.Add(productStatus);
                        }
                        xResult.Dishes = productList;

                    }
                    else
                    {
                        xResult.Dishes = null;
                    }
                    // Set for both the filled case and the empty case. Result = false is kept for
                    // exceptions only.
                    xResult.Result = true;
                    return xResult;
                }
            }
            catch (Exception exError)
            {
                // Any failure returns Dishes = null and the exception text, never a partial list.
                xResult.Result = false;
                xResult.Message = exError.Message;
                xResult.Dishes = null;
                return xResult;

            }

        }

        /// <summary>
        /// Oem 本地数据库打印账单查询
        /// </summary>
        /// <param name="tableNo"></param>
        /// <returns></returns>
        InvokeResultAOrder IiMenuService.OemLanvaRiaOrderQuery(string tableNo)
        {
            // Lines are gathered here for the whole call and written once in the finally block,
            // whatever the outcome.
            StringBuilder sbLog = new StringBuilder();
            InvokeResultAOrder xResult = new InvokeResultAOrder();
            try
            {
                sbLog.AppendLine(Common.getNow());
                string mes = string.Format("[OemQianHengOrderQuery] TableNo={0}", tableNo);
                sbLog.AppendLine(mes);
                using (iMenuOemLib.dbDataContext db = new iMenuOemLib.dbDataContext(ConfigurationManager.ConnectionStrings["Oem"].ConnectionString.ToString()))
                {
                    // Each row is one bill line for the table. The order header is built from the
                    // first row only.
                    var queryResult = db.p_yl_ipad_bill_print(tableNo).ToList();
                    var aodList = new List<AOrderDetail>();
                    if (queryResult != null && queryResult.Count() > 0)
                    {
                        var aOrder = new AOrder();
                        for (int i = 0; i < queryResult.Count(); i++)
                        {
                            // Only row 0 fills the header, so logdate, gsts and deptpl on later
                            // rows are ignored. Three rows give one AOrder with three details, and
                            // its time and guest count come from the first row.
                            if (i == 0)
                            {
                                aOrder.Checkintime = queryResult[i].logdate;
                                aOrder.Comment = "";
                                aOrder.ConfirmCode = "";
                                aOrder.ConfirmTime = queryResult[i].logdate;
                                aOrder.GuestNum = queryResult[i].gsts;
                                aOrder.Status = 1;
                                aOrder.TableCode = queryResult[i].deptpl;
                                aOrder.TableId = "";
                                // The total is left at 0 and is not summed from the detail prices.
                                // Status is always 1.
                                aOrder.TotalPrice = 0;
                            }
                            // Every detail gets BatchNo 1 and an empty Comment and ProductId.
                            // Code, number, price and unit are copied from the row.
                            var aOrderDetail = new AOrderDetail()
                            {
                                BatchNo = 1,
                                Code = queryResult[i].code,
                                Comment = "",
                                Num = queryResult[i].number,
                                Price = queryResult[i].price,
                                ProductId = "",
                                Unit = queryResult[i].unit
                            };
                            aodList.Add(aOrderDetail);
                        }
                        aOrder.Details = aodList;
                        xResult.TheOrder = aOrder;
                        xResult.Result = true;
                        xResult.Code = 0;
                        return xResult;
                    }
                    else
                    {
                        xResult.Result = false;
                        xResult.Message = "没有该台号点菜信息";
                        // "No rows" returns Code 0 with Result false, while an exception returns
                        // Code -1. Callers can tell the two cases apart by Code.
                        xResult.Code = 0;
                        return xResult;
                    }
                }
            }
            catch (Exception exError)
            {
                xResult.Result = false;
                xResult.Message = exError.Message;
                xResult.Code = -1;
                return xResult;
            }
            finally
            {
                // Runs after every return path and after the catch block, so the table number is
                // logged even when the query throws.
                WriteLog(sbLog.ToString(), true);
            }
        }
        #endregion

        #region iMenuWcfService.iMenuService 成员

        /// <summary>
        /// OEM通用 送单
        /// </summary>
        /// <param name="order"></param>
        /// <param name="sb"></param>
        /// <param name="xResult"></param>
        /// <param name="orderId"></param>
        /// <param name="dishes"></param>
        /// <param name="xOrder"></param>
        /// <param name="xOrderDish"></param>
        private static void SimpleSendOrder(OrderDetail order, StringBuilder sb, InvokeResultSendOrderWithError xResult, Guid? orderId, List<OrderDish> dishes, telveDor.Order xOrder, telveDor.OrderDish xOrderDish)
        {
            // All dishes are added before the order header is updated. The first dish that fails
            // marks the order as failed and throws, so the remaining dishes are skipped, the
            // update and polling below never run, and the exception propagates to the caller.
            foreach (OrderDish dish in dishes)
            {
                List<SpecCode> lstSpecCode = new List<SpecCode>();
                DataContractJsonSerializer serializerc = new DataContractJsonSerializer(typeof(List<SpecCode>));
                //ADD2参数化数据格式要给订单明细添加流水号
                Guid? id = Guid.Empty;
                // orderId.Value throws if orderId is null, and new Guid throws on a malformed
                // DishId or EmployeeId. The raw dish.Spec string is passed as is, unlike
                // RalneBexSendOrder, which flattens it first.
                if (xOrderDish.AddOem(ref id, dish.Num, dish.Spec, dish.UnitPrice, dish.Discount, dish.Price, dish.BatchNo, orderId.Value, new Guid(dish.DishId), new Guid(dish.EmployeeId), dish.UUID
                    ,dish.PriceCode,dish.Name,dish.FailureMessage) == false)
                {
                    sb.AppendLine("送菜失败:" + xOrderDish.ErrorMessage);
                    xOrder.Failure(orderId.Value);
                    throw new Exception(string.Format("送菜失败,订单作废:{0} order:{1}", xOrderDish.ErrorMessage, order));
                }
            }

            // The order is reloaded so that SpecNo and TimeType can be passed back unchanged into
            // Update. The other header fields come from the incoming order.
            if (xOrder.Load(orderId.Value))
            {
                if (xOrder.Update(orderId.Value, order.GuestNum, order.Children, xOrder.SpecNo, new Guid(order.TableId), order.Comment, xOrder.TimeType, order.ServiceCharge, order.DishPrice, order.TotalPrice, order.LanguageId))
                {
                    #region  NoOEM
                    // When Common.NoOem is set, success is reported right after the update without
                    // waiting for any OEM processing result.
                    if (Common.NoOem)
                    {
                        sb.AppendLine(string.Format("送单成功！订单编号:{0}菜肴数量:{1}", orderId, dishes.Count()));
                        xResult.Code = 0;
                        xResult.Result = true;
                        xResult.Message = xOrder.OrderId.ToString();

                        return;
                    }
                    #endregion
                    //此处循环判断订单插入的结果
                    byte? state = 0;
                    string item = "";
                    // OrderProcessed fills state and item through ref. A false return is treated
                    // as a timeout: the order is marked failed and Code 150 is returned.
                    if (!xOrder.OrderProcessed(orderId, ref state, ref item))
                    {
                        xOrder.Failure(orderId.Value);
                        sb.AppendLine("送单状态未知，超时错误！");
                        xResult.Code = 150;
                        xResult.Result = false;
                        xResult.Message = "送单超时！";
                        return;
                    }
                    // Only state value 2 counts as accepted. Any other value marks the order
                    // failed and returns Code 151 with item as the message.
                    if (state == 2)
                    {
                        sb.AppendLine(string.Format("送单成功！订单编号:{0}菜肴数量:{1},返回消息:{2}", orderId, dishes.Count(), item));
                        xResult.Code = 0;
                        xResult.Result = true;
                        // On success, Message carries the order id as a string and the returned
                        // item goes in SuccessMessage.
                        xResult.Message = xOrder.OrderId.ToString();
                        xResult.SuccessMessage = item;
                        return;
                    }
                    else
                    {
                        xOrder.Failure(orderId.Value);
                        sb.AppendLine(string.Format("本次点单作废,送单失败！{0}", item));
                        xResult.Code = 151;
                        xResult.Result = false;
                        xResult.Message = item;
                        return;
                    }
                }
                else
                {
                    // An Update failure returns Code -1 without calling Failure on the order,
                    // unlike the timeout and rejection branches.
                    sb.AppendLine("订单修改失败:" + xOrder.ErrorMessage);
                    xResult.Code = -1;
                    xResult.Result = false;
                    xResult.Message = "订单修改失败:" + xOrder.ErrorMessage;
                }
            }
            else
            {
                // Same result as an Update failure, but here it is reached when the order could
                // not be reloaded.
                sb.AppendLine("订单修改失败:" + xOrder.ErrorMessage);
                xResult.Code = -1;
                xResult.Result = false;
                xResult.Message = "订单修改失败:" + xOrder.ErrorMessage;
            }
        }


        /// <summary>
        /// OEM通用 清台
        /// </summary>
        /// <param name="tableno"></param>
        /// <returns></returns>
        InvokeResult IiMenuService.TableClear(string tableno)
        {
            // The logger is saved in the finally block, so every call is written to
            // Common.LogFileName.
            Logger sbLog = new Logger(Common.LogFileName);
            sbLog.Divide();
            sbLog.AddLine("-------=== TableClear ===---------");
            sbLog.AddLine(string.Format("tableno   = {0}", tableno));
            var xResult = new InvokeResult();
            try
            {
                var xTable = new TableBox(Common.ConnectString());
                // Sets the table identified by tableno to status value 1 (written as 01). The
                // result reflects only what TableBox.Update returns.
                if (xTable.Update(tableno, 01))
                {
                    sbLog.AddLineSuccess();
                    xResult.Result = true;
                }
                else
                {
                    sbLog.AddLineFailure(xTable.ErrorMessage);
                    xResult.Result = false;
                    xResult.Message = xTable.ErrorMessage;
                }
                return xResult;
            }
            catch (Exception ex)
            {
                sbLog.AddLineFailure(ex.ToString());
                xResult.Result = false;
                // Returns the full exception text including the stack trace, while most other
                // methods here return only ex.Message.
                xResult.Message = ex.ToString();
                return xResult;
            }
            finally
            {
                sbLog.Save();
            }
        }


        /// <summary>
        /// OEM通用 开台
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        InvokeResult IiMenuService.TableOrderCreate(Order order)
        {
            // Delegates to TableOpen and returns its result unchanged.
            return TableOpen(order);
        }

        /// <summary>
        /// Parses text of the form "code~message|code~message". For example, "A1~ok|B2~done" gives
        /// two entries, and any parts after a second '~' are ignored. A segment without '~', an
        /// empty string or null throws inside the try block, so the method returns null instead of
        /// a partial list.
        /// </summary>
        private static List<OrderDishStatus> GetOrderDishStatus(string messsage)
        {
            Logger sbLog = new Logger(Common.LogFileName);
            sbLog.Divide();
            sbLog.AddLine("-------=== GetOrderDishStatus ===---------");
            sbLog.AddLine(string.Format("messsage   = {0}", messsage));
            
            try
            {
                var re = new List<OrderDishStatus>();
                foreach (var a in messsage.Split('|'))
                {
                    var b = a.Split('~');
                    var c = new OrderDishStatus
                    {
                        Code = b[0],
                        Message = b[1]
                    };
                    re.Add(c);
                }
                sbLog.AddLineSuccess();
                return re;
            }
            catch (Exception ex)
            {
                sbLog.AddLineFailure(ex.ToString());
                return null;
            }
            finally
            {
                sbLog.Save();
            }
        }

        /// <summary>
        /// OEM通用 桌台列表状态
        /// </summary>
        /// <param name="areaId">区域编码</param>
        /// <param name="udid"></param>
        /// <returns></returns>
        InvokeResultTablesStatus IiMenuService.TableBoxListStatus(string areaId, string udid)
        {
            Logger sbLog = new Logger(Common.LogFileName);
            sbLog.Divide();
            sbLog.AddLine("-------=== TableBoxListStatus ===---------");
            sbLog.AddLine(string.Format("areaId   = {0}", areaId));
            sbLog.AddLine(string.Format("udid   = {0}", udid));
            var xResult = new InvokeResultTablesStatus();
            // Initialised up front so that every result, including failures, carries a non-null
            // table list.
            xResult.Tables = new List<TableStatus>();

            try
            {
                // For this OEM the local table states are read directly. For every other OEM a
                // task is sent first, and the same local read follows only if that task succeeds.
                if (Common.CurrentOem == EnumOem.西软)
                {
                    sbLog.AddLine("OEM=西软");
                    sbLog.AddLine("查询桌台状态");
                    var s = new TableBox { ConnectString = Common.DbConnectString.ToString() };
                    var retDepartmentId = GetDepartmentId(udid);
                    // Here a malformed areaId throws in new Guid and fails the whole call through
                    // the outer catch, whereas the other branch falls back to Guid.Empty.
                    var xList = s.List(retDepartmentId, new Guid(areaId));
                    // An area with no tables is reported as a failure with a message rather than
                    // as an empty success.
                    if (xList == null || xList.Count() == 0)
                    {
                        sbLog.AddLine("该区域下无座位信息");
                        xResult.Result = false;
                        xResult.Message = "该区域下无座位信息";
                        return xResult;
                    }
                    foreach (TableBox table in xList)
                    {
                        xResult.Tables.Add(new TableStatus
                        {
                            TableId = table.TableBoxId.ToString(),
                            TableNo = table.Code,
                            Name = table.Name,
                            Status = (EnumTableStatus)table.Status
                        });
                    }
                    sbLog.AddLineSuccess();
                    xResult.Result = true;
                    return xResult;
                }

                sbLog.AddLine("查询桌台状态");
                {
                    // Each call gets a new GUID as its serial, so no two tasks share one.
                    var id = Guid.NewGuid();
                    var serial = id.ToString();
                    var type = "116";
                    var orderTask = new OrderTask
                    {
                        Content = "{\"AreaId\":\"" + areaId + "\",\"DeviceUdid\":\"" + udid + "\"}"
                    };
                    var retOrderDishStatus = new InvokeResultTask();
                    // The task's Content is only logged. When Result is true, the table data
                    // returned to the caller is read from the local database, not parsed from the
                    // task.
                    retOrderDishStatus = ProcessTask("TableBoxListStatus", serial, type, orderTask);
                    sbLog.AddLine(string.Format("OEM返回结果:{0} 内容:{1}",retOrderDishStatus.Result.ToString(),retOrderDishStatus.Content));
                    if (retOrderDishStatus.Result)
                    {
                        var s = new TableBox { ConnectString = Common.DbConnectString.ToString() };
                        var retDepartmentId = GetDepartmentId(udid);
                        var areaGuid = new Guid();
                        // A malformed areaId is logged and replaced by Guid.Empty instead of
                        // failing the call. What List returns for Guid.Empty is left to TableBox.
                        try
                        {
                            areaGuid = new Guid(areaId);
                        }
                        catch(Exception areaGuidException)
                        {
                            sbLog.AddLine("区域编号错误:" + areaGuidException.ToString());
                            areaGuid = Guid.Empty;
                        }

                        var xList = s.List(retDepartmentId, areaGuid);
                        if (xList == null || xList.Count() == 0)
                        {
                            sbLog.AddLine("该区域下无座位信息");
                            xResult.Result = false;
                            xResult.Message = "该区域下无座位信息";
                            return xResult;
                        }
                        foreach (TableBox table in xList)
                        {
                            xResult.Tables.Add(new TableStatus
                            {
                                TableId = table.TableBoxId.ToString(),
                                TableNo = table.Code,
                                Name = table.Name,
                                Status = (EnumTableStatus)table.Status
                            });
                        }
                        sbLog.AddLineSuccess();
                        xResult.Result = true;
                        return xResult;
                    }
                    // Reached whenever ProcessTask reports failure. The caller gets a fixed
                    // message and an empty table list.
                    sbLog.AddLineFailure("未取得最新数据或接口程序未启动!");
                    xResult.Result = false;
                    xResult.Message = "未取得最新数据或接口程序未启动!";
                    return xResult;
                }
            }
            catch (Exception ex)
            {
                sbLog.AddLineFailure(ex.ToString());
                xResult.Result = false;
                xResult.Message = ex.Message;
                return xResult;
            }
            finally
            {
                sbLog.Save();
            }

        }

        /// <summary>
        /// One lock object is shared across all calls in the process, so bill numbers are created
        /// one at a time.
        /// </summary>
        private static readonly object ralneBexPopnoLock = new object();

        //正威送菜
        private static void RalneBexSendOrder(StringBuilder sb, InvokeResultSendOrderWithError xResult, string sEmployeeNo, Guid? orderId, List<OrderDish> dishes, telveDor.Order xOrder, telveDor.OrderDish xOrderDish, viewOrder xOrderInfo)
        {
            sb.AppendLine("正威");
            // Both contexts use the same OEM connection string. The first reads pos_detail to
            // count rows, and the second calls the DLL_POS procedures.
            var dbOem = new iMenuOemLib.dbDataContext(Common.OemDbConnectString);
            var dbRalneBex = new iMenuOemLib.RalneBex.DBRalneBexDataContext(Common.OemDbConnectString);
            string xPopno;
            string result = "";
            // Counting today's rows and opening the table run under one lock, so two orders sent at
            // the same time cannot count the same rows and open two bills under one sale number.
            lock (ralneBexPopnoLock)
            {
                int todayCount = dbOem.pos_detail.Where(x => ((DateTime)x.POPDATE).Date.Equals(DateTime.Today.Date)).Count();
                // The bill number is "P", the date as yyMMdd, and today's row count padded to
                // three digits. With 7 rows today it ends in "007". "000" sets only a minimum
                // width, so a count above 999 gives four digits.
                xPopno = "P" + DateTime.Today.ToString("yyMMdd") + todayCount.ToString("000");

                // Opens the bill for the table code with the guest count and employee number.
                // Column1 of the single returned row is a status text that the code checks by
                // substring.
                result = dbRalneBex.DLL_POS_CREA(xOrderInfo.TableCode, xPopno, xOrderInfo.GuestNum.ToString(), sEmployeeNo, "").SingleOrDefault().Column1;
            }

            // Any other text counts as an open failure: the order is marked failed and the text is
            // returned as the message, without throwing.
            if (result.Contains("成功") || result.Contains("重复开台")) //正威开台成功 或已开台
            {
                foreach (var dish in dishes)
                {
                    List<SpecCode> lstSpecCode = new List<SpecCode>();
                    DataContractJsonSerializer serializerc = new DataContractJsonSerializer(typeof(List<SpecCode>));
                    // dish.Spec is read as a JSON list of SpecCode from its UTF-16 bytes.
                    MemoryStream msc = new MemoryStream(Encoding.Unicode.GetBytes(dish.Spec));
                    lstSpecCode = (List<SpecCode>)serializerc.ReadObject(msc);
                    string xSpec = "";
                    // If the first entry has a non-empty Code, all Codes are joined, so codes "A"
                    // and "B" give "AB". Otherwise only the first entry's Descript is used, and an
                    // empty list leaves xSpec empty.
                    if (lstSpecCode.Count() > 0)
                        if (lstSpecCode[0].Code != "")
                        {
                            foreach (var sp in lstSpecCode)
                            {
                                xSpec += sp.Code;
                            }
                        }
                        else
                        {
                            xSpec = lstSpecCode[0].Descript;
                        }

                    string x菜品名称 = "";
                    string x菜品单位 = "";
                    // The dish name and unit sent to the OEM come from the local product view in
                    // the default language. If no product is found, both are sent as empty
                    // strings.
                    var productModel = new Product() { ConnectString = Common.DbConnectString };
                    var product = productModel.LoadView(new Guid(dish.DishId), Common.DefaultLanguageId);
                    if (product != null)
                    {
                        x菜品名称 = product.Name;
                        x菜品单位 = product.Unit;
                    }
                    sb.AppendLine(dish.DishId.ToString());
                    sb.AppendLine(x菜品名称);
                    //正威送菜
                    result = dbRalneBex.DLL_POS_INPU(
                      xOrderInfo.TableCode,//台号
                      xPopno,
                      sEmployeeNo,
                      dish.DishNo,
                      x菜品名称,
                      x菜品单位,
                      (double)dish.Num,
                      (double)dish.Price,
                      (double)dish.Price
                      ).SingleOrDefault().Column1;

                    // Only a reply containing the success text records the dish locally, and the
                    // flattened xSpec is stored rather than the raw Spec. Any other reply marks
                    // the order failed and throws, which stops the remaining dishes.
                    if (result.Contains("成功"))
                    {
                        Guid? id = Guid.Empty;
                        //ADD2参数化数据格式要给订单明细添加流水号
                        if (xOrderDish.Add(ref id, dish.Num, xSpec, dish.UnitPrice, dish.Discount, dish.Price, dish.BatchNo, orderId.Value, new Guid(dish.DishId), new Guid(dish.EmployeeId), dish.UUID
                           , dish.PriceCode, dish.Name, dish.FailureMessage) == true)
                        {
                            // Result is reassigned for each dish, so after the loop it reflects
                            // only the last dish that was recorded.
                            xResult.Result = true;
                            sb.AppendLine("iMenuCMS 记录菜品送单成功:" + dish.DishNo);
                        }
                        else
                        {
                            xResult.Result = false;
                            xResult.Message = xOrderDish.ErrorMessage;
                            sb.AppendLine("iMenuCMS 记录菜品送单失败:" + xOrderDish.ErrorMessage);
                        }
                    }
                    else
                    {
                        // The failure is recorded against xOrderInfo.OrderId, not against the
                        // orderId parameter.
                        xOrder.Failure(xOrderInfo.OrderId);
                        throw new Exception(result);
                    }
                }
            }
            else
            {//开台失败 处理
                xOrder.Failure(xOrderInfo.OrderId);
                xResult.Message = result;
                xResult.Result = false;
            }
        }




        #endregion

        #endregion


    }

}
