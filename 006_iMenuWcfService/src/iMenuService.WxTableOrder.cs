/*
 * Implements several service operations that turn incoming requests into order and table records,
 * all following one pattern: a logger writes a header and the inputs, the work runs in a try
 * block, any failure becomes an InvokeResult with Result false, and the log is saved in finally.
 * Table opening either creates an order or reuses one, then reads it back from the viewOrder view.
 * The two pipe-delimited dish operations share a flow: parse the table and device numbers, find a
 * menubook from the first usable dish code, load the table's order with LoadForWxOrder, look up
 * the device UUID, then add each dish line with AddSended. The table status update applies one
 * table state per pipe-separated segment.
 */
using System;
using System.Linq;
using telveDor;
using iMenuWcfService.Helper;
using Newtonsoft.Json;
using iMenuWcfService.Interface;
using System.Data.SqlClient;
using System.Data;
using System.ServiceModel;
using System.Text;

namespace iMenuWcfService
{
    public partial class iMenuService : IiMenuService
    {
        /// <summary>
        /// Marks an order as printed through OrderPrint on a data context. A return code of 0 maps
        /// to Result true and any other code to false, so callers see only success or failure,
        /// never the code itself.
        /// </summary>
        InvokeResult IiMenuService.SetOrderPrinted(string orderId)
        {
            Logger logger = new Logger(Common.WxLogFileName);
            logger.Divide();
            logger.AddLine("-------=== SetOrderPrinted ===---------");
            logger.AddLine(string.Format("orderId   = {0}", orderId));
            InvokeResult result = new InvokeResult();

            try
            {
                dbDataContext db = new dbDataContext(Common.ConnectString());
                // new Guid throws for null or non-GUID text, so bad input lands in the catch below
                // and yields Result false before the database is reached.
                int intResult = db.OrderPrint(new Guid(orderId));
                result.Result = intResult == 0 ? true : false;

                logger.AddLine("    " + result.Result);
                return result;
            }
            catch (Exception ex)
            {
                logger.AddLineFailure(ex.ToString());
                result.Result = false;
                // Unlike the other operations here, this returns the full exception text,
                // including the stack trace, in Message rather than only ex.Message.
                result.Message = ex.ToString();
                return result;
            }
            finally
            {
                // Runs on every path, including the returns inside try and catch, so the log is
                // saved whatever the outcome.
                logger.Save();
            }

        }

        /// <summary>
        /// Socket entry point for opening a table; it adds nothing of its own and returns whatever
        /// TableOpen produces.
        /// </summary>
        InvokeResult IiMenuService.Socket_TableOrderCreate(Order order)
        {
            return TableOpen(order);
        }

        /// <summary>
        /// 开台
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        private InvokeResult TableOpen(Order order)
        {

            Logger logger = new Logger(Common.WxLogFileName);
            logger.Divide();
            logger.AddLine("-------=== TableOpen ===---------");
            logger.AddLine(string.Format("order   = {0}", JsonConvert.SerializeObject(order)));
            logger.AddLine("简单模式互动开台");

            InvokeResult result = new InvokeResult();
            string table = "";
            string device = "";
            string employee = "";

            try
            {
                // Starts as Guid.Empty. Create fills it through ref when a new order is made;
                // otherwise it is parsed from the request.
                Guid? orderId = Guid.Empty;
                telveDor.Order o = new telveDor.Order(Common.ConnectString());
                // Any of the three placeholder values means the caller has no order yet, so a new
                // one is created. A null OrderId matches none of them and falls to the else
                // branch, where new Guid throws and the catch returns Code -1.
                if (order.OrderId == "00000000-0000-0000-0000-000000000000" || order.OrderId == "#" || order.OrderId == "")
                {
                    logger.AddLine("创建新订单...");

                    // GuestNum is cast to byte, so it must fit 0 to 255. In the default unchecked
                    // context a value such as 300 would become 44 rather than fail.
                    if (o.Create(ref orderId,
                        new Guid(order.EmployeeId),
                        new Guid(order.TableId),
                        (byte)order.GuestNum,
                        order.iPadId,
                        order.LanguageId,
                        new Guid(order.MenuId)))
                    {
                        logger.AddLine(string.Format("创建订单成功！{0}", orderId));
                        // Writing the new id back into order.OrderId is what lets the viewOrder
                        // query below find the order just created.
                        order.OrderId = orderId.ToString();
                    }
                    else
                    {
                        logger.AddLine(string.Format("创建订单失败！{0}", o.ErrorMessage));
                        result.Message = string.Format("创建订单失败！{0}", o.ErrorMessage);
                        result.Result = false;

                        // Returns early without setting Code, so only the exception path reports
                        // Code -1.
                        return result;
                    }
                }
                else
                {
                    orderId = new Guid(order.OrderId);
                }

                dbDataContext db = new dbDataContext(Common.ConnectString());
                logger.AddLine("读取订单信息开始...");
                // SingleOrDefault returns null when no row matches and throws when more than one
                // does; that throw is handled below as a failure.
                viewOrder orderData = db.viewOrder.Where<viewOrder>(x => x.OrderId == new Guid(order.OrderId)).SingleOrDefault<viewOrder>();
                if (orderData != null)
                {
                    logger.AddLine("订单不为空,继续...");
                    // These values are only written to the log; nothing from orderData reaches the
                    // returned result.
                    table = orderData.TableCode;
                    device = orderData.iPadNo;
                    employee = orderData.WorkNo;
                    String serialNumber = orderData.ConfirmCode;
                    String restaurantCode = orderData.DepartmentNo;
                    logger.AddLine(string.Format("Table:{0} Device：{1}  Employee: {2}", table, device, employee));
                }
                else
                {
                    // A missing view row is logged but does not change the outcome; the method
                    // still reports success with the order id.
                    logger.AddLine("CMS取订单失败！");
                }

                // The caller receives the order id, new or existing, in Message.
                result.Message = orderId.ToString();
                result.Result = true;
                return result;
            }
            catch (Exception ex)
            {
                logger.AddLineFailure(ex.ToString());
                result.Code = -1;
                result.Result = false;
                result.Message = ex.Message;
                return result;
            }
            finally
            {
                logger.Save();
            }
        }

        /// <summary>
        /// 微信桌台状态修改接口
        /// </summary>
        /// <returns></returns>
        InvokeResult IiMenuService.WxTableUpdateStatus(string strResult)
        {
            Logger logger = new Logger(Common.WxLogFileName);
            logger.Divide();
            logger.AddLine("-------=== WxTableUpdateStatus ===---------");
            logger.AddLine(string.Format("strResult   = {0}", strResult));
            InvokeResult result = new InvokeResult();

            try
            {
                // One TableBox is reused for every table in the request.
                TableBox tableBox = new TableBox { ConnectString = Common.DbConnectString.ToString() };
                // Segment 0 is skipped by the loop. Each later segment holds a table number and a
                // state separated by a space. For example, "X|A01 2|A02 0" sets table A01 to state
                // 2 and table A02 to state 0.
                string[] arrResult = strResult.Split(new Char[] { '|' });
                for (int i = 1; i < arrResult.Length; i++)
                {
                    // Each segment has its own try, so a malformed entry is logged and the
                    // remaining tables are still processed.
                    try
                    {
                        string[] arrTable = arrResult[i].Split(new Char[] { ' ' });
                        string strTableNo = arrTable[0];
                        // A segment without a space makes this index throw. A non-numeric state,
                        // or one outside 0 to 255, makes Byte.Parse throw. Both are caught for
                        // that segment only.
                        string strTableState = arrTable[1];
                        logger.AddLine(string.Format("修改桌台状态,桌台:{0} 状态:{1}", strTableNo, strTableState));
                        if (tableBox.Update(strTableNo, Byte.Parse(strTableState)))
                        {
                            logger.AddLineSuccess();
                        }
                        else
                        {
                            // A false return from Update is logged with the box's error text, but
                            // it neither stops the loop nor changes the result.
                            logger.AddLineFailure(tableBox.ErrorMessage);
                        }
                    }
                    catch (Exception exc)
                    {
                        logger.AddLineFailure(exc.ToString());
                    }
                }
                logger.AddLineSuccess();
                // Result is true once the string has been split, even if every table update
                // failed; a null strResult makes Split throw and reaches the outer catch instead.
                result.Result = true;
                return result;
            }
            catch (Exception ex)
            {
                logger.AddLineFailure(ex.ToString());
                result.Result = false;
                result.Message = ex.Message;
                return result;
            }
            finally
            {
                logger.Save();
            }
        }

        /// <summary>
        /// 微信点菜接口
        /// </summary>
        /// <returns></returns>
        InvokeResult IiMenuService.WxTableOrder(string strResult)
        {

            Logger logger = new Logger(Common.WxLogFileName);
            logger.Divide();
            logger.AddLine("-------=== WxTableOrder ===---------");
            logger.AddLine(string.Format("strResult   = {0}", strResult));
            StringBuilder stringBuilder = new StringBuilder();
            InvokeResult result = new InvokeResult();

            try
            {
                // The four data boxes share one connection string. productBox is used both for the
                // menubook lookup and to load each dish's product.
                telveDor.Order orderBox = new telveDor.Order { ConnectString = Common.DbConnectString.ToString() };
                telveDor.OrderDish orderDishBox = new telveDor.OrderDish { ConnectString = Common.DbConnectString.ToString() };
                Product productBox = new Product { ConnectString = Common.DbConnectString.ToString() };
                telveDor.Device deviceBox = new telveDor.Device { ConnectString = Common.DbConnectString.ToString() };
                string[] arrResult = strResult.Split(new Char[] { '|' });
                // Segment 0 is the table number, and segment 1 carries the device number as its
                // second space-separated token. With fewer than two segments, or no space in
                // segment 1, the index throws and the outer catch returns Result false.
                string tableNo = arrResult[0];
                logger.AddLine("桌台编号:" + tableNo);
                string deviceNo = arrResult[1].Split(new Char[] { ' ' })[1];
                logger.AddLine("设备编号:" + deviceNo);
                string productNo = "";
                // Every segment, including the table and device segments, goes through
                // StringSplitEx. The first one that yields 4 or 5 fields counts as a dish line,
                // and its first field is the product code used to pick the menubook.
                foreach (string arrResultLine in arrResult)
                {
                    logger.AddLine("取商品编号内容:" + arrResultLine);
                    string[] arrProduct = StringSplitEx(arrResultLine);
                    if (arrProduct.Count() == 4 || arrProduct.Count() == 5)
                    {
                        productNo = arrProduct[0];
                        break;
                    }
                    else
                    {
                        logger.AddLine("商品数据格式错误,解析下一行数据.");
                    }
                }
                // If no segment qualified, productNo stays empty, and that empty code is still
                // passed to GetMenubookId.
                logger.AddLine("取得商品编号:" + productNo);

                // Cleared so the builder holds only what GetMenubookId writes, which is logged on
                // the next line.
                stringBuilder.Clear();
                Guid menubookId = productBox.GetMenubookId(productNo, ref stringBuilder);
                logger.AddLine(string.Format("执行GetMenubookId : {0}", stringBuilder.ToString()));
                logger.AddLine("菜本编号:" + menubookId);

                logger.AddLine("本地数据库取单");
                // The same builder is passed on without clearing, so LoadForWxOrder's output is
                // appended after the menubook lookup text.
                telveDor.Order order = orderBox.LoadForWxOrder(tableNo, menubookId, deviceNo, ref stringBuilder);
                String udid = "";

                stringBuilder.AppendLine(order.OrderId.ToString());
                //获取设备UDID
                if (deviceBox.Load(order.DeviceId))
                {
                    udid = deviceBox.UUID;
                }
                logger.AddLine(string.Format("设备UDID : {0}", udid));

                // Second pass over all segments. Each one that again yields 4 or 5 fields becomes
                // one dish row on the loaded order, read as code, name, quantity and unit; a fifth
                // field, when present, is not read.
                foreach (string arrResultLine in arrResult)
                {
                    try
                    {
                        logger.AddLine(string.Format("处理菜肴 : {0}", arrResultLine));
                        string[] arrProduct = StringSplitEx(arrResultLine);
                        if (arrProduct.Count() == 4 || arrProduct.Count() == 5)
                        {
                            // The inner and outer catches both log and move on, so one bad dish
                            // line never stops the others.
                            try
                            {
                                logger.AddLine(string.Format("{0}|{1}|{2}|{3}", arrProduct[0], arrProduct[1], arrProduct[2], arrProduct[3]));
                                string productNo1 = arrProduct[0];
                                Guid productId = Guid.Empty;
                                // An unknown product code throws here, so only this line is
                                // skipped.
                                if (productBox.Load(productNo1))
                                {
                                    productId = productBox.ProductId;
                                }
                                else
                                {
                                    throw new Exception("系统中无此菜肴编码:" + productNo1);
                                }
                                string productName = arrProduct[1];
                                string dishNum = arrProduct[2];
                                string dishUnit = arrProduct[3];
                                string taste = "";
                                // gift is passed by ref, so AddSended may write to it; its value
                                // is not read afterwards.
                                Guid? gift = new Guid?(Guid.Empty);

                                logger.AddLine(string.Format("dishNum:{0}", dishNum));
                                logger.AddLine(string.Format("OrderId:{0}", order.OrderId));
                                logger.AddLine(string.Format("ProductId:{0}", productId));
                                logger.AddLine(string.Format("EmployeeId:{0}", order.EmployeeId));
                                logger.AddLine(string.Format("udid:{0}", udid));
                                logger.AddLine(string.Format("dishUnit:{0}", dishUnit));

                                // decimal.Parse follows the current culture, so "2" gives 2, while
                                // malformed text throws and skips only this dish. The row is added
                                // with status wait and an empty taste.
                                orderDishBox.AddSended(ref gift, decimal.Parse(dishNum), "", 0m, 0m, 0m, 1, order.OrderId, productId, order.EmployeeId, udid, dishUnit,
                                    telveDor.OrderDish.OrderDishStatus.wait, "", productName, taste);
                                logger.AddLine(string.Format("添加已送菜到本地库成功 菜肴编码:{0}", productNo1));
                            }
                            catch (Exception exc)
                            {
                                logger.AddLineFailure(exc.ToString());
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                        logger.AddLineFailure(exc.ToString());
                    }
                }
                logger.AddLineSuccess();
                // Result is true once the order is loaded, no matter how many dish lines failed;
                // per-dish errors appear only in the log.
                result.Result = true;
                return result;
            }
            catch (Exception ex)
            {
                logger.AddLineFailure(ex.ToString());
                result.Result = false;
                result.Message = ex.Message;
                return result;
            }
            finally
            {
                logger.Save();
            }
        }


        /// <summary>
        /// 科脉搓牌接口
        /// </summary>
        /// <returns></returns>
        InvokeResult IiMenuService.WxTableOrderKeMai(string strResult)
        {

            Logger logger = new Logger(Common.WxLogFileName);
            logger.Divide();
            logger.AddLine("-------=== WxTableOrderKeMai ===---------");
            logger.AddLine(string.Format("strResult   = {0}", strResult));
            InvokeResult result = new InvokeResult();

            try
            {
                telveDor.Order orderBox = new telveDor.Order { ConnectString = Common.DbConnectString.ToString() };
                telveDor.OrderDish orderDishBox = new telveDor.OrderDish { ConnectString = Common.DbConnectString.ToString() };
                Product productBox = new Product { ConnectString = Common.DbConnectString.ToString() };
                telveDor.Device deviceBox = new telveDor.Device { ConnectString = Common.DbConnectString.ToString() };

                string strRestaurantCode = "";
                // Uses the same pipe-separated layout as WxTableOrder, but each parsing step has
                // its own try, so a bad table or device part is logged and processing continues
                // with an empty value.
                string[] arrResult = strResult.Split(new Char[] { '|' });
                if (arrResult.Length > 0)
                {
                    logger.AddLine("输入内容解析数组长度:" + arrResult.Length.ToString());
                    //取设备编号  解析 : DEV:002 资源:0002
                    string deviceNo = "";
                    try
                    {
                        // With only one segment, or no space in segment 1, this index throws, the
                        // error is logged, and deviceNo stays empty.
                        deviceNo = arrResult[1].Split(new Char[] { ' ' })[1];                        
                    }
                    catch (Exception exc)
                    {
                        logger.AddLine("设备编号解析错误:" + exc.Message);
                    }

                    logger.AddLine("设备号:" + deviceNo);

                    try
                    {
                        telveDor.Department departmentBox = new telveDor.Department { ConnectString = Common.DbConnectString.ToString() };
                        // The restaurant code is looked up from the device number and later
                        // prefixed to each product code in the menubook search. An empty code is
                        // turned into an exception only so that it gets logged; processing
                        // continues with the empty code.
                        strRestaurantCode = departmentBox.GetDeviceDepartmentCodeByDeviceNo(deviceNo);
                        if (String.IsNullOrEmpty(strRestaurantCode))
                        {
                            throw new Exception("设备的餐厅编号为空!");
                        }
                    }
                    catch (Exception exc)
                    {
                        logger.AddLine("取餐厅编号错误:" + exc.ToString());
                    }

                    logger.AddLine("餐厅编号:" + strRestaurantCode);

                    string tableNo = "";
                    try
                    {
                        tableNo = arrResult[0].Trim();                        
                    }
                    catch (Exception exc)
                    {
                        logger.AddLine("解析桌台号错误:" + exc.ToString());
                    } 

                    logger.AddLine("桌台号:" + tableNo);

                    string productNo = "";
                    Guid menubookId = Guid.Empty;

                    StringBuilder sb = new StringBuilder();
                    try
                    {
                        foreach (var arrResultLine in arrResult)
                        {
                            string[] arrProduct = StringSplitEx(arrResultLine);
                            if (arrProduct.Count() == 4 || arrProduct.Count() == 5)
                            {
                                // Prefixing builds the lookup code; for example, restaurant code
                                // "R1" and dish code "1001" give "R11001".
                                productNo = strRestaurantCode + arrProduct[0];
                                
                                try
                                {
                                    sb.Clear();
                                    menubookId = productBox.GetMenubookId(productNo, ref sb);
                                    logger.AddLine(sb.ToString());
                                    // A dish whose code has no menubook does not end the search:
                                    // continue moves to the next dish line, and the first match
                                    // ends it with break.
                                    if (menubookId == Guid.Empty)
                                    {
                                        logger.AddLine(String.Format("菜肴编号:{0} 未找到菜本编号,继续下一条!", productNo));                                        
                                        continue;
                                    }

                                    logger.AddLine(String.Format("菜肴编号:{0}找到菜本编号:{1}", productNo, menubookId.ToString()));
                                    break;
                                }
                                catch (Exception exc)
                                {
                                    logger.AddLine(exc.ToString());
                                }
                            }
                        }

                        // When no segment was a dish line, the lookup still runs once with an
                        // empty code. If dish lines existed but none matched, menubookId stays
                        // Guid.Empty and productNo keeps the last code tried.
                        if (productNo == "")
                        {
                            try
                            {
                                sb.Clear();
                                menubookId = productBox.GetMenubookId(productNo, ref sb);
                                logger.AddLine(sb.ToString());
                            }
                            catch (Exception exc)
                            {
                                logger.AddLine(exc.ToString());
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                        logger.AddLine(exc.ToString());
                    }

                    logger.AddLine("商品编号:" + productNo);
                    logger.AddLine("菜本编号:" + menubookId);

                    sb.Clear();
                    // This call and the device load are in no local try, so a failure here goes to
                    // the outer catch and returns Result false.
                    telveDor.Order order = orderBox.LoadForWxOrder(tableNo, menubookId, deviceNo, ref sb);

                    logger.AddLine(sb.ToString());
                    
                    string udid = "";
                    //获取设备UDID
                    if (deviceBox.Load(order.DeviceId))
                    {
                        udid = deviceBox.UUID;
                    }
                    logger.AddLine("设备UDID:" + udid);

                    // This dish pass mirrors the one in WxTableOrder; each failing line is logged
                    // and skipped.
                    foreach (string arrResultLine in arrResult)
                    {
                        try
                        {
                            logger.AddLine(string.Format("处理菜肴 : {0}", arrResultLine));
                            string[] arrProduct = StringSplitEx(arrResultLine);
                            if (arrProduct.Count() == 4 || arrProduct.Count() == 5)
                            {
                                try
                                {
                                    logger.AddLine(string.Format("{0}|{1}|{2}|{3}", arrProduct[0], arrProduct[1], arrProduct[2], arrProduct[3]));
                                    string productNo1 = arrProduct[0];
                                    Guid productId = Guid.Empty;
                                    // Load receives the unprefixed dish code, whereas the menubook
                                    // search above used the restaurant-prefixed code.
                                    if (productBox.Load(productNo1))
                                    {
                                        productId = productBox.ProductId;
                                    }
                                    else
                                    {
                                        throw new Exception("系统中无此菜肴编码:" + productNo1);
                                    }
                                    string productName = arrProduct[1];
                                    string dishNum = arrProduct[2];
                                    string dishUnit = arrProduct[3];
                                    string taste = "";
                                    Guid? gift = new Guid?(Guid.Empty);

                                    logger.AddLine(string.Format("dishNum:{0}", dishNum));
                                    logger.AddLine(string.Format("OrderId:{0}", order.OrderId));
                                    logger.AddLine(string.Format("ProductId:{0}", productId));
                                    logger.AddLine(string.Format("EmployeeId:{0}", order.EmployeeId));
                                    logger.AddLine(string.Format("udid:{0}", udid));
                                    logger.AddLine(string.Format("dishUnit:{0}", dishUnit));

                                    orderDishBox.AddSended(ref gift, decimal.Parse(dishNum), "", 0m, 0m, 0m, 1, order.OrderId, productId, order.EmployeeId, udid, dishUnit,
                                        telveDor.OrderDish.OrderDishStatus.wait, "", productName, taste);
                                    logger.AddLine(string.Format("添加已送菜到本地库成功 菜肴编码:{0}", productNo1));
                                }
                                catch (Exception exc)
                                {
                                    logger.AddLineFailure(exc.ToString());
                                }
                            }
                        }
                        catch (Exception exc)
                        {
                            logger.AddLineFailure(exc.ToString());
                        }
                    }
                    logger.AddLineSuccess();
                    // Success is reported once the order is loaded, whatever happened to
                    // individual dishes or to the restaurant and menubook lookups.
                    result.Result = true;
                    return result;
                }
                throw new Exception("解析错误！");
            }
            catch (Exception ex)
            {
                logger.AddLineFailure(ex.ToString());
                result.Result = false;
                // Only the exception message is returned to the caller; the full text, with its
                // stack trace, goes to the log.
                result.Message = ex.Message;
                return result;
            }
            finally
            {
                logger.Save();
            }
        }

    }
}
