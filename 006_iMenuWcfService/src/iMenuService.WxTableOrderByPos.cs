/*
 * Turns pipe-separated order and table-status text into database writes through the telveDor
 * data-access classes. The three order methods share one sequence. They read the device number
 * from segment 1, resolve the department, derive the table code from segment 0 and find a menubook
 * id from the first dish line whose product has one. They then get the table's order through
 * Order.LoadForWxOrder and add each dish line with OrderDish.AddSended. They differ in dish-line
 * layout, status flag, remark handling and department prefixing. StringSplitEx tokenizes every
 * dish line, and the status method updates TableBox rows one table at a time. Each service method
 * logs through Logger, keeps going past per-line errors, and returns Result false only when an
 * exception reaches its outermost catch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Text;
using System.ServiceModel.Web;
using System.Configuration;
using Newtonsoft.Json;
using iMenuWcfService.Interface;
using iMenuWcfService.Helper;
using telveDor;

namespace iMenuWcfService
{
    public partial class iMenuService : IiMenuService
    {
        /// <summary>
        /// Segment 0 holds the table and segment 1 the device number as its second word. Segment 6
        /// holds the whole-order remark after a colon. Any segment that splits into three or four
        /// tokens is a dish. For 'A01-4|T 123|a|b|c|d|note:no onions|1001 Fish 2/36.00√', the table
        /// comes from 'A01-4', the device is '123', the remark is 'no onions' and the last segment
        /// is a dish. Result is true once the dish loop finishes, however many dishes were added.
        /// </summary>
        InvokeResult IiMenuService.WxTableOrderZhongRuan(string strResult)
        {
            // One logger per call; every line added here is written out by log.Save in the finally
            // block, which runs on both the success and the failure return path.
            Logger log = new Logger(Common.WxLogFileName);
            log.Divide();
            log.AddLine("-------=== WxTableOrderZhongRuan ===---------");
            log.AddLine(string.Format("strResult   = {0}", strResult));

            InvokeResult result = new InvokeResult();

            try
            {
                // Each data-access object gets the same connection string. productBLL is reused
                // for every dish line, so its ProductId is read right after each successful Load.
                telveDor.Order orderBLL = new telveDor.Order() { ConnectString = Common.DbConnectString.ToString() };
                telveDor.OrderDish orderDishBLL = new telveDor.OrderDish() { ConnectString = Common.DbConnectString.ToString() };
                Product productBLL = new Product() { ConnectString = Common.DbConnectString.ToString() };
                telveDor.Device deviceBLL = new telveDor.Device() { ConnectString = Common.DbConnectString.ToString() };

                string depCode = "";
                Guid depId = Guid.Empty;
                string[] results = strResult.Split('|');
                if (results.Length > 0)
                {
                    log.AddLine("输入内容解析数组长度:" + results.Length.ToString());

                    string deviceNo = "";
                    try
                    {
                        // Takes the second space-separated word of segment 1, so 'T 123' gives
                        // '123'. A segment with no space, or no segment 1 at all, throws; the
                        // error is logged and deviceNo stays empty.
                        deviceNo = results[1].Split(' ')[1];
                    }
                    catch (Exception ex)
                    {
                        log.AddLine("设备编号解析错误:" + ex.Message);
                    }
                    log.AddLine("设备号:" + deviceNo);

                    try
                    {
                        telveDor.Department depBLL = new telveDor.Department() { ConnectString = Common.DbConnectString.ToString() };
                        // Config switch used throughout the file. When AppSettings Department is
                        // 'menu', codes are made unique by prefixing the department code and
                        // lookups use the code alone. Any other value, or a missing key, uses
                        // lookups scoped by department id or code.
                        if (ConfigurationManager.AppSettings["Department"] == "menu")
                        {
                            depCode = depBLL.GetDeviceDepartmentCodeByDeviceNo(deviceNo);
                        }
                        else
                        {
                            depCode = depBLL.GetDepartmentCodeByDeviceNo(deviceNo);
                        }
                        // depId is fetched in both modes and is the key for the non-menu product
                        // and menubook lookups below.
                        depId = depBLL.GetDepartmentByDeviceNo(deviceNo);
                        // An empty code is thrown only so the catch logs it. Execution continues
                        // with depCode empty, which in menu mode means table and product codes get
                        // no prefix.
                        if (String.IsNullOrEmpty(depCode))
                        {
                            throw new Exception("设备的餐厅编号为空!");
                        }
                    }
                    catch (Exception ex)
                    {
                        log.AddLine("取餐厅编号错误:" + ex.ToString());
                    }
                    log.AddLine("餐厅编号:" + depCode);

                    string tableCode = "";
                    try
                    {
                        // Only the part before a single hyphen is kept: 'A01-4' gives 'A01', so in
                        // menu mode with depCode 'D1' the table code is 'D1A01'. Text with no
                        // hyphen, or with two or more, is used whole after trimming.
                        string aa = results[0].Trim();
                        string[] bb = aa.Split('-');
                        if (ConfigurationManager.AppSettings["Department"] == "menu")
                        {
                            if (bb.Length == 2)
                            {
                                tableCode = depCode + bb[0].Trim();
                            }
                            else
                            {
                                tableCode = depCode + aa;
                            }
                        }
                        else
                        {
                            if (bb.Length == 2)
                            {
                                tableCode = bb[0].Trim();
                            }
                            else
                            {
                                tableCode = aa;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        log.AddLine("解析桌台号错误:" + ex.ToString());
                    }
                    log.AddLine("桌台号:" + tableCode);

                    string productCode = "";
                    // Stays Guid.Empty if no dish line yields a menubook, and that empty id is
                    // still passed to LoadForWxOrder.
                    Guid menubookId = new Guid();
                    StringBuilder sb = new StringBuilder();
                    //用第一条可以找到菜本编号的商品编号
                    try
                    {
                        // Scans every segment, headers included. The first one that tokenizes to
                        // three or four words and whose code maps to a non-empty menubook id ends
                        // the scan. A lookup exception or an empty result moves on to the next
                        // segment, and productCode keeps the last code tried.
                        foreach (string line in results)
                        {
                            string[] productStringArray = StringSplitEx(line);
                            if (productStringArray.Count() == 3 || productStringArray.Count() == 4)
                            {
                                if (ConfigurationManager.AppSettings["Department"] == "menu")
                                {
                                    // In menu mode the token is prefixed with the department code,
                                    // so depCode 'D1' and token '1001' give 'D11001', and the
                                    // lookup takes that code alone.
                                    productCode = depCode + productStringArray[0];
                                    try
                                    {
                                        sb.Clear();
                                        // sb is cleared before each call so the log shows only the
                                        // text this lookup appended.
                                        menubookId = productBLL.GetMenubookId(productCode, ref sb);
                                        log.AddLine(sb.ToString());
                                        if (menubookId == Guid.Empty)
                                        {
                                            log.AddLine(string.Format("菜肴编号:{0} 未找到菜本编号,继续下一条!", productCode));
                                            continue;
                                        }
                                        log.AddLine(string.Format("菜肴编号:{0}找到菜本编号:{1}", productCode, menubookId.ToString()));
                                        break;
                                    }
                                    catch (Exception ex)
                                    {
                                        log.AddLine(ex.ToString());
                                        continue;
                                    }
                                }
                                else
                                {
                                    // Outside menu mode the raw token is looked up within the
                                    // department found by device number.
                                    productCode = productStringArray[0];
                                    try
                                    {
                                        sb.Clear();
                                        menubookId = productBLL.GetMenubookId(depId, productCode, ref sb);
                                        log.AddLine(sb.ToString());
                                        if (menubookId == Guid.Empty)
                                        {
                                            log.AddLine(string.Format("菜肴编号:{0} 未找到菜本编号,继续下一条!", productCode));
                                            continue;
                                        }
                                        log.AddLine(string.Format("菜肴编号:{0}找到菜本编号:{1}", productCode, menubookId.ToString()));
                                        break;
                                    }
                                    catch (Exception ex)
                                    {
                                        log.AddLine(ex.ToString());
                                        continue;
                                    }
                                }
                            }
                        }
                        if (productCode == "")
                        {
                            try
                            {
                                sb.Clear();
                                menubookId = productBLL.GetMenubookId(productCode, ref sb);
                                log.AddLine(sb.ToString());
                            }
                            catch (Exception ex)
                            {
                                log.AddLine(ex.ToString());
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        log.AddLine(ex.ToString());
                    }
                    log.AddLine("商品编号:" + productCode);
                    log.AddLine("菜本编号:" + menubookId);
                    // Takes the text between the first and second colon of segment 6, so 'note:no
                    // onions' gives 'no onions'. This line is outside the inner try blocks. With
                    // fewer than seven segments, or no colon in segment 6, it throws to the outer
                    // catch, and the call returns Result false before any dish is added.
                    string remark = results[6].Split(':')[1].ToString();
                    List<SpecCode> speclist = new List<SpecCode>();
                    // The remark becomes a single SpecCode with an empty Code. Json.NET serializes
                    // it to a one-element JSON array, which is passed to LoadForWxOrder as the
                    // order remark.
                    speclist.Add(new SpecCode { Code = "", Descript = remark });
                    string tabRemark = JsonConvert.SerializeObject(speclist);
                    log.AddLine("整单备注:" + tabRemark);

                    //取订单信息
                    sb.Clear();
                    // This overload also takes the remark, and whatever it appends to sb is
                    // logged. The returned order supplies OrderId, EmployeeId and DeviceId for
                    // every dish added below.
                    telveDor.Order orderMasterEntity = orderBLL.LoadForWxOrder(tableCode, menubookId, deviceNo, tabRemark, ref sb);
                    log.AddLine(sb.ToString());

                    //取设备UDID
                    string udid = "";
                    // udid stays empty if the order's device cannot be loaded, and dishes are
                    // still added with that empty value.
                    if (deviceBLL.Load(orderMasterEntity.DeviceId))
                    {
                        udid = deviceBLL.UUID;
                    }
                    log.AddLine("设备UDID:" + udid);
                    // Counts successful inserts; it is used only as the sequence number in the
                    // success log lines.
                    int dishcount = 0;
                    // Second pass over all segments. Each segment runs in its own try block, so a
                    // bad line is logged and skipped without stopping the rest.
                    foreach (string re in results)
                    {
                        try
                        {
                            log.AddLine("处理菜品信息:" + re);
                            string[] rr = StringSplitEx(re);
                            log.AddLine(rr.Count().ToString());
                            // Same three-or-four-token test as the menubook scan: code, name,
                            // quantity/price, and an optional status flag.
                            if (rr.Count() == 3 || rr.Count() == 4)
                            {
                                try
                                {
                                    log.AddLine(string.Format("{0}|{1}|{2}", rr[0], rr[1], rr[2]));

                                    string _productCode = "";
                                    Guid _productId = new Guid();
                                    // An unknown product code throws here, which skips just this
                                    // dish through the catch below.
                                    if (ConfigurationManager.AppSettings["Department"] == "menu")
                                    {
                                        _productCode = depCode + rr[0];
                                        if (productBLL.Load(_productCode))
                                        {
                                            _productId = productBLL.ProductId;
                                        }
                                        else
                                        {
                                            throw new Exception("系统中无此菜肴编码:" + _productCode);
                                        }
                                    }
                                    else
                                    {
                                        _productCode = rr[0];
                                        if (productBLL.Load(depId, _productCode))
                                        {
                                            _productId = productBLL.ProductId;
                                        }
                                        else
                                        {
                                            throw new Exception("系统中无此菜肴编码:" + _productCode);
                                        }
                                    }
                                    log.AddLine(_productCode);
                                    string dishName = rr[1];
                                    // The third token is quantity and line total joined by a
                                    // slash, with a check mark stripped from the price. '2/36.00√'
                                    // gives num '2' and price 36.00, so UnitCutAmt is 18.00. A
                                    // quantity of '0' throws a divide-by-zero, and an unparsable
                                    // number throws a format error; either one skips the dish.
                                    string num = rr[2].Split('/')[0];
                                    string dishPrice = rr[2].Split('/')[1].Replace("√", "");
                                    string spec = "";
                                    decimal price = decimal.Parse(dishPrice);
                                    decimal UnitCutAmt = (price / decimal.Parse(num));
                                    // Passed by ref to AddSended, which may replace it; the value
                                    // is not read afterwards.
                                    Guid? PreOrderdishGuid = new Guid?(new Guid());
                                    log.AddLine(string.Format("dishNum:{0}", num));
                                    log.AddLine(string.Format("OrderId:{0}", orderMasterEntity.OrderId));
                                    log.AddLine(string.Format("ProductId:{0}", _productId));
                                    log.AddLine(string.Format("EmployeeId:{0}", orderMasterEntity.EmployeeId));
                                    log.AddLine(string.Format("udid:{0}", udid));
                                    log.AddLine(string.Format("dishName:{0}", dishName));
                                    log.AddLine(string.Format("dishPrice:{0}", dishPrice));
                                    log.AddLine(string.Format("unitPrice:{0}", UnitCutAmt.ToString()));
                                    // IsWaitConfirm is only the starting value; the block below
                                    // always replaces it with IsServed or IsChecked.
                                    telveDor.OrderDish.OrderDishStatus orderDishStatus = telveDor.OrderDish.OrderDishStatus.IsWaitConfirm;

                                    try
                                    {
                                        // With only three tokens, rr[3] throws
                                        // IndexOutOfRangeException and the catch falls back to
                                        // IsChecked, the same as any flag other than '1'.
                                        log.AddLine(rr[3]);
                                        if (rr[3] == "1")
                                        {
                                            orderDishStatus = telveDor.OrderDish.OrderDishStatus.IsServed;
                                            log.AddLine("菜肴状态:已上");
                                        }
                                        else
                                        {
                                            log.AddLine("菜肴状态:已送");
                                            orderDishStatus = telveDor.OrderDish.OrderDishStatus.IsChecked;
                                        }
                                    }
                                    catch (Exception ex1)
                                    {
                                        orderDishStatus = telveDor.OrderDish.OrderDishStatus.IsChecked;
                                        log.AddLine("菜肴状态:已送");
                                    }

                                    // Quantity is parsed again from num, and UnitCutAmt and price
                                    // go in the fourth and sixth value slots. The row carries the
                                    // order, product, employee and device ids, with '份' as the
                                    // unit. A false return logs ErrorMessage and the loop
                                    // continues with the next segment.
                                    if (orderDishBLL.AddSended(ref PreOrderdishGuid, decimal.Parse(num), "", UnitCutAmt, 0, price, 0, orderMasterEntity.OrderId,
                                            _productId, orderMasterEntity.EmployeeId, udid, "份", orderDishStatus, spec, dishName, ""))
                                    {
                                        log.AddLine(string.Format("{0} 添加菜成功 {1} 状态: {2}", dishcount.ToString(), dishName, orderDishStatus));
                                        dishcount++;
                                    }
                                    else
                                    {
                                        log.AddLine(orderDishBLL.ErrorMessage);
                                    }
                                }
                                catch (Exception ex1)
                                {
                                    log.AddLine(ex1.Message);
                                }
                            }
                            else
                            {
                                // Segments with any other token count, including header segments,
                                // land here and are skipped.
                                log.AddLine("非菜肴格式,跳过不处理:{0}，请检查返回数据格式是否符合约定。" + rr);
                            }
                        }
                        catch (Exception ex)
                        {
                            log.AddLine(ex.ToString());
                        }
                    }
                    // Result is true whenever the dish loop completes, whatever value dishcount
                    // ended at.
                    log.AddLineSuccess();
                    result.Result = true;
                    return result;
                }
                else
                {
                    throw new Exception("解析错误！");
                }
            }
            catch (Exception ex)
            {
                // Any exception that escapes the inner handlers lands here. The full text goes to
                // the log, and only ex.Message is returned to the caller.
                log.AddLineFailure(ex.ToString());
                result.Result = false;
                result.Message = ex.Message;
                return result;
            }
            finally
            {
                log.Save();
            }

        }

        /// <summary>
        /// Same flow as WxTableOrderZhongRuan for a simpler layout. Segment 0 is used whole as the
        /// table code and segment 1 gives the device number, and there is no remark. Dish lines
        /// have exactly five tokens: code, name, quantity, price and status flag. The department is
        /// resolved only as an id, so lookups are always department-scoped and the Department
        /// setting is never read.
        /// </summary>
        InvokeResult IiMenuService.WxTableOrderAnXun(string strResult)
        {
            Logger log = new Logger(Common.WxLogFileName);
            log.Divide();
            log.AddLine("-------=== WxTableOrderAnXun ===---------");
            log.AddLine(string.Format("strResult   = {0}", strResult));

            InvokeResult result = new InvokeResult();

            try
            {
                telveDor.Order orderBLL = new telveDor.Order() { ConnectString = Common.DbConnectString.ToString() };
                telveDor.OrderDish orderDishBLL = new telveDor.OrderDish() { ConnectString = Common.DbConnectString.ToString() };
                Product productBLL = new Product() { ConnectString = Common.DbConnectString.ToString() };
                telveDor.Device deviceBLL = new telveDor.Device() { ConnectString = Common.DbConnectString.ToString() };

                Guid depId = Guid.Empty;
                string[] results = strResult.Split('|');
                if (results.Length > 0)
                {
                    log.AddLine("输入内容解析数组长度:" + results.Length.ToString());

                    string deviceNo = "";
                    try
                    {
                        // Same second-word rule as in WxTableOrderZhongRuan: 'T 123' gives '123'.
                        deviceNo = results[1].Split(' ')[1];
                    }
                    catch (Exception ex)
                    {
                        log.AddLine("设备编号解析错误:" + ex.Message);
                    }
                    log.AddLine("设备号:" + deviceNo);

                    try
                    {
                        telveDor.Department depBLL = new telveDor.Department() { ConnectString = Common.DbConnectString.ToString() };
                        // An empty id is logged and processing continues; the department-scoped
                        // lookups below then run with Guid.Empty.
                        depId = depBLL.GetDepartmentByDeviceNo(deviceNo);

                        if (depId == Guid.Empty)
                        {
                            throw new Exception("设备的餐厅编号为空!");
                        }
                    }
                    catch (Exception ex)
                    {
                        log.AddLine("取餐厅编号错误:" + ex.ToString());
                    }
                    log.AddLine("餐厅编码:" + depId.ToString());

                    string tableCode = "";
                    try
                    {
                        string aa = results[0].Trim();
                        // The whole trimmed segment is the table code, hyphen and all, with no
                        // department prefix.
                        tableCode = aa;
                    }
                    catch (Exception ex)
                    {
                        log.AddLine("解析桌台号错误:" + ex.ToString());
                    }
                    log.AddLine("桌台号:" + tableCode);

                    string productCode = "";
                    Guid menubookId = new Guid();
                    StringBuilder sb = new StringBuilder();
                    //用第一条可以找到菜本编号的商品编号
                    try
                    {
                        // The menubook scan mirrors the ZhongRuan one but accepts only five-token
                        // segments. A lookup exception is logged, and the loop goes on to the next
                        // segment.
                        foreach (string line in results)
                        {
                            string[] productStringArray = StringSplitEx(line);
                            if (productStringArray.Count() == 5)
                            {
                                productCode = productStringArray[0];
                                try
                                {
                                    sb.Clear();
                                    menubookId = productBLL.GetMenubookId(depId, productCode, ref sb);
                                    log.AddLine(sb.ToString());
                                    if (menubookId == Guid.Empty)
                                    {
                                        log.AddLine(string.Format("菜肴编号:{0} 未找到菜本编号,继续下一条!", productCode));
                                        continue;
                                    }
                                    log.AddLine(string.Format("菜肴编号:{0}找到菜本编号:{1}", productCode, menubookId.ToString()));
                                    break;
                                }
                                catch (Exception ex)
                                {
                                    log.AddLine(ex.ToString());
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        log.AddLine(ex.ToString());
                    }
                    log.AddLine("商品编号:" + productCode);
                    log.AddLine("菜本编号:" + menubookId);

                    //取订单信息
                    sb.Clear();
                    // Overload without a remark argument; its sb text is logged as before.
                    telveDor.Order orderMasterEntity = orderBLL.LoadForWxOrder(tableCode, menubookId, deviceNo, ref sb);
                    log.AddLine(sb.ToString());

                    //取设备UDID
                    string udid = "";
                    // As above, a device that cannot be loaded leaves udid empty without stopping
                    // the dish loop.
                    if (deviceBLL.Load(orderMasterEntity.DeviceId))
                    {
                        udid = deviceBLL.UUID;
                    }
                    log.AddLine("设备UDID:" + udid);
                    int dishcount = 0;
                    foreach (string re in results)
                    {
                        try
                        {
                            log.AddLine("处理菜品信息:" + re);
                            string[] rr = StringSplitEx(re);
                            log.AddLine(rr.Count().ToString());
                            // Only five-token segments are dishes; anything else, header segments
                            // included, is logged as skipped.
                            if (rr.Count() == 5)
                            {
                                try
                                {
                                    log.AddLine(string.Format("{0}|{1}|{2}", rr[0], rr[1], rr[2]));

                                    string _productCode = rr[0];
                                    log.AddLine(_productCode);
                                    Guid _productId = new Guid();
                                    if (productBLL.Load(depId, _productCode))
                                    {
                                        _productId = productBLL.ProductId;
                                    }
                                    else
                                    {
                                        throw new Exception("系统中无此菜肴编码:" + _productCode);
                                    }
                                    string dishName = rr[1];
                                    // Quantity is its own token here: '1001 Fish 2 36.00 1' gives
                                    // num '2'. Only the quantity reaches AddSended, and all four
                                    // amount slots are passed as 0.
                                    string num = rr[2];
                                    string dishPrice = rr[3];
                                    string spec = "";
                                    Guid? PreOrderdishGuid = new Guid?(new Guid());
                                    log.AddLine(string.Format("dishNum:{0}", num));
                                    log.AddLine(string.Format("OrderId:{0}", orderMasterEntity.OrderId));
                                    log.AddLine(string.Format("ProductId:{0}", _productId));
                                    log.AddLine(string.Format("EmployeeId:{0}", orderMasterEntity.EmployeeId));
                                    log.AddLine(string.Format("udid:{0}", udid));
                                    log.AddLine(string.Format("dishName:{0}", dishName));
                                    telveDor.OrderDish.OrderDishStatus orderDishStatus = telveDor.OrderDish.OrderDishStatus.IsWaitConfirm;

                                    try
                                    {
                                        log.AddLine(rr[4]);
                                        // Flag '1' gives IsServed; any other value gives
                                        // IsChecked.
                                        if (rr[4] == "1")
                                        {
                                            orderDishStatus = telveDor.OrderDish.OrderDishStatus.IsServed;
                                            log.AddLine("菜肴状态:已上");
                                        }
                                        else
                                        {
                                            log.AddLine("菜肴状态:已送");
                                            orderDishStatus = telveDor.OrderDish.OrderDishStatus.IsChecked;
                                        }
                                    }
                                    catch (Exception ex1)
                                    {
                                        orderDishStatus = telveDor.OrderDish.OrderDishStatus.IsChecked;
                                        log.AddLine("菜肴状态:已送");
                                    }

                                    // decimal.Parse throws on a non-numeric quantity such as
                                    // '2/36.00', which skips the dish through the catch below.
                                    if (orderDishBLL.AddSended(ref PreOrderdishGuid, decimal.Parse(num), "", 0, 0, 0, 0, orderMasterEntity.OrderId,
                                            _productId, orderMasterEntity.EmployeeId, udid, "份", orderDishStatus, spec, dishName, ""))
                                    {
                                        log.AddLine(string.Format("{0} 添加菜成功 {1} 状态: {2}", dishcount.ToString(), dishName, orderDishStatus));
                                        dishcount++;
                                    }
                                    else
                                    {
                                        log.AddLine(orderDishBLL.ErrorMessage);
                                    }
                                }
                                catch (Exception ex1)
                                {
                                    log.AddLine(ex1.Message);
                                }
                            }
                            else
                            {
                                log.AddLine("非菜肴格式,跳过不处理:{0}，请检查返回数据格式是否符合约定。" + rr);
                            }
                        }
                        catch (Exception ex)
                        {
                            log.AddLine(ex.ToString());
                        }
                    }
                    log.AddLineSuccess();
                    result.Result = true;
                    return result;
                }
                else
                {
                    throw new Exception("解析错误！");
                }
            }
            catch (Exception ex)
            {
                log.AddLineFailure(ex.ToString());
                result.Result = false;
                result.Message = ex.Message;
                return result;
            }
            finally
            {
                log.Save();
            }
        }

        /// <summary>
        /// Same header handling as WxTableOrderAnXun, but dish lines are looked for only from
        /// segment 6 onward. They must split into exactly eight tokens, and a check mark rather
        /// than '1' marks them served.
        /// </summary>
        InvokeResult IiMenuService.WxTableOrderZPGD(string strResult)
        {
            Logger log = new Logger(Common.WxLogFileName);
            log.Divide();
            log.AddLine("-------=== WxTableOrderZPGD ===---------");
            log.AddLine(string.Format("strResult   = {0}", strResult));

            InvokeResult result = new InvokeResult();

            try
            {
                telveDor.Order orderBLL = new telveDor.Order() { ConnectString = Common.DbConnectString.ToString() };
                telveDor.OrderDish orderDishBLL = new telveDor.OrderDish() { ConnectString = Common.DbConnectString.ToString() };
                Product productBLL = new Product() { ConnectString = Common.DbConnectString.ToString() };
                telveDor.Device deviceBLL = new telveDor.Device() { ConnectString = Common.DbConnectString.ToString() };

                Guid depId = Guid.Empty;
                string[] results = strResult.Split('|');
                if (results.Length > 0)
                {
                    log.AddLine("输入内容解析数组长度:" + results.Length.ToString());

                    string deviceNo = "";
                    try
                    {
                        deviceNo = results[1].Split(' ')[1];
                    }
                    catch (Exception ex)
                    {
                        log.AddLine("设备编号解析错误:" + ex.Message);
                    }
                    log.AddLine("设备号:" + deviceNo);

                    try
                    {
                        telveDor.Department depBLL = new telveDor.Department() { ConnectString = Common.DbConnectString.ToString() };
                        depId = depBLL.GetDepartmentByDeviceNo(deviceNo);

                        if (depId == Guid.Empty)
                        {
                            throw new Exception("设备的餐厅编号为空!");
                        }
                    }
                    catch (Exception ex)
                    {
                        log.AddLine("取餐厅编号错误:" + ex.ToString());
                    }
                    log.AddLine("餐厅编码:" + depId.ToString());

                    string tableCode = "";
                    try
                    {
                        string aa = results[0].Trim();
                        tableCode = aa;
                    }
                    catch (Exception ex)
                    {
                        log.AddLine("解析桌台号错误:" + ex.ToString());
                    }
                    log.AddLine("桌台号:" + tableCode);

                    string productCode = "";
                    Guid menubookId = new Guid();
                    StringBuilder sb = new StringBuilder();
                    //用第一条可以找到菜本编号的商品编号
                    try
                    {
                        // Starting at index 6 skips the header segments. With six or fewer
                        // segments the loop never runs, so menubookId stays empty and no dish is
                        // added, yet the call still returns Result true.
                        for (int i = 6; i < results.Count(); i++)
                        {
                            string[] productStringArray = StringSplitEx(results[i]);
                            if (productStringArray.Count() == 8)
                            {
                                productCode = productStringArray[0];
                                try
                                {
                                    sb.Clear();
                                    menubookId = productBLL.GetMenubookId(depId, productCode, ref sb);
                                    log.AddLine(sb.ToString());
                                    if (menubookId == Guid.Empty)
                                    {
                                        log.AddLine(string.Format("菜肴编号:{0} 未找到菜本编号,继续下一条!", productCode));
                                        continue;
                                    }
                                    log.AddLine(string.Format("菜肴编号:{0}找到菜本编号:{1}", productCode, menubookId.ToString()));
                                    break;
                                }
                                catch (Exception ex)
                                {
                                    log.AddLine(ex.ToString());
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        log.AddLine(ex.ToString());
                    }
                    log.AddLine("商品编号:" + productCode);
                    log.AddLine("菜本编号:" + menubookId);

                    //取订单信息
                    sb.Clear();
                    // The order is fetched with whatever menubookId the scan produced, possibly
                    // Guid.Empty.
                    telveDor.Order orderMasterEntity = orderBLL.LoadForWxOrder(tableCode, menubookId, deviceNo, ref sb);
                    log.AddLine(sb.ToString());

                    //取设备UDID
                    string udid = "";
                    if (deviceBLL.Load(orderMasterEntity.DeviceId))
                    {
                        udid = deviceBLL.UUID;
                    }
                    log.AddLine("设备UDID:" + udid);
                    int dishcount = 0;
                    // The dish pass uses the same start index and eight-token rule as the scan
                    // above, so both passes see the same candidate lines.
                    for (int i = 6; i < results.Count(); i++)
                    {
                        try
                        {
                            log.AddLine("处理菜品信息:" + results[i]);
                            string[] rr = StringSplitEx(results[i]);
                            log.AddLine(rr.Count().ToString());
                            if (rr.Count() == 8)
                            {
                                try
                                {
                                    log.AddLine(string.Format("{0}|{1}|{2}", rr[0], rr[1], rr[2]));

                                    string _productCode = rr[0];
                                    log.AddLine(_productCode);
                                    Guid _productId = new Guid();
                                    if (productBLL.Load(depId, _productCode))
                                    {
                                        _productId = productBLL.ProductId;
                                    }
                                    else
                                    {
                                        throw new Exception("系统中无此菜肴编码:" + _productCode);
                                    }
                                    string dishName = rr[1];
                                    // Tokens 0 to 4 are code, name, quantity, price and status
                                    // mark. Tokens 5 to 7 count toward the eight-token test but
                                    // are not read.
                                    string num = rr[2];
                                    string dishPrice = rr[3];
                                    string spec = "";
                                    Guid? PreOrderdishGuid = new Guid?(new Guid());
                                    log.AddLine(string.Format("dishNum:{0}", num));
                                    log.AddLine(string.Format("OrderId:{0}", orderMasterEntity.OrderId));
                                    log.AddLine(string.Format("ProductId:{0}", _productId));
                                    log.AddLine(string.Format("EmployeeId:{0}", orderMasterEntity.EmployeeId));
                                    log.AddLine(string.Format("udid:{0}", udid));
                                    log.AddLine(string.Format("dishName:{0}", dishName));
                                    telveDor.OrderDish.OrderDishStatus orderDishStatus = telveDor.OrderDish.OrderDishStatus.IsWaitConfirm;

                                    try
                                    {
                                        log.AddLine(rr[4]);
                                        // A '√' in token 4 gives IsServed; any other token gives
                                        // IsChecked.
                                        if (rr[4] == "√")
                                        {
                                            orderDishStatus = telveDor.OrderDish.OrderDishStatus.IsServed;
                                            log.AddLine("菜肴状态:已上");
                                        }
                                        else
                                        {
                                            log.AddLine("菜肴状态:已送");
                                            orderDishStatus = telveDor.OrderDish.OrderDishStatus.IsChecked;
                                        }
                                    }
                                    catch (Exception ex1)
                                    {
                                        orderDishStatus = telveDor.OrderDish.OrderDishStatus.IsChecked;
                                        log.AddLine("菜肴状态:已送");
                                    }

                                    // As in WxTableOrderAnXun, only the quantity is passed and all
                                    // amount slots are 0.
                                    if (orderDishBLL.AddSended(ref PreOrderdishGuid, decimal.Parse(num), "", 0, 0, 0, 0, orderMasterEntity.OrderId,
                                            _productId, orderMasterEntity.EmployeeId, udid, "份", orderDishStatus, spec, dishName, ""))
                                    {
                                        log.AddLine(string.Format("{0} 添加菜成功 {1} 状态: {2}", dishcount.ToString(), dishName, orderDishStatus));
                                        dishcount++;
                                    }
                                    else
                                    {
                                        log.AddLine(orderDishBLL.ErrorMessage);
                                    }
                                }
                                catch (Exception ex1)
                                {
                                    log.AddLine(ex1.Message);
                                }
                            }
                            else
                            {
                                log.AddLine("非菜肴格式,跳过不处理:{0}，请检查返回数据格式是否符合约定。" + rr);
                            }
                        }
                        catch (Exception ex)
                        {
                            log.AddLine(ex.ToString());
                        }
                    }
                    log.AddLineSuccess();
                    result.Result = true;
                    return result;
                }
                else
                {
                    throw new Exception("解析错误！");
                }
            }
            catch (Exception ex)
            {
                log.AddLineFailure(ex.ToString());
                result.Result = false;
                result.Message = ex.Message;
                return result;
            }
            finally
            {
                log.Save();
            }

        }
        /// <summary>
        /// Splits on single spaces and drops empty pieces, so runs of spaces act as one separator:
        /// '1001  Fish   2/36.00√' gives three tokens. Tabs and other whitespace are not
        /// separators. A null input throws inside the try, and the method returns null.
        /// </summary>
        private string[] StringSplitEx(string input)
        {
            try
            {
                string[] source = input.Split(' ');
                List<string> list = new List<string>();
                foreach (string s in source)
                {
                    if (!string.IsNullOrEmpty(s))
                        list.Add(s);
                }
                return list.ToArray();
            }
            catch (Exception)
            {
                return null;
            }
        }


        /// <summary>
        /// Updates table statuses from pipe-separated text. Segment 0 carries the device number as
        /// its second word, and each later segment is 'table status'. Status 3 is stored as 1. Each
        /// table is updated on its own, so one bad line is logged while the rest continue. Result
        /// is true unless something outside the per-line handlers throws.
        /// </summary>
        InvokeResult IiMenuService.WxTableUpdateStatusZhongRuan(string strResult)
        {
            Logger log = new Logger(Common.WxLogFileName);
            log.Divide();
            log.AddLine("-------=== WxTableUpdateStatusZhongRuan ===---------");
            log.AddLine(string.Format("strResult   = {0}", strResult));
            //桌号格式: 桌号 状态

            InvokeResult result = new InvokeResult();

            try
            {
                TableBox iMenuTableBDTable = new TableBox() { ConnectString = Common.DbConnectString.ToString() };//构建数据访问层
                string[] tablestatus = strResult.Split('|');

                string depCode = "";
                // A failure to read the device number or department code is only logged. depCode
                // stays empty and the table updates still run, unprefixed in menu mode.
                try
                {
                    string deviceNo = tablestatus[0].Split(' ')[1];
                    telveDor.Department depBLL = new telveDor.Department() { ConnectString = Common.DbConnectString.ToString() };
                    // Uses the same Department switch as the order methods, so codes built here
                    // match the ones they build.
                    if (ConfigurationManager.AppSettings["Department"] == "menu")
                    {
                        log.AddLine(string.Format("配置为   = menu"));
                        depCode = depBLL.GetDeviceDepartmentCodeByDeviceNo(deviceNo);
                    }
                    else
                    {
                        log.AddLine(string.Format("配置为   = dep"));
                        depCode = depBLL.GetDepartmentCodeByDeviceNo(deviceNo);
                    }
                    log.AddLine("部门号:" + depCode);
                }
                catch (Exception ex)
                {
                    log.AddLine(string.Format("终端号解析错误,数组Length：{0}  终端号行内容：{1}", tablestatus.Length, tablestatus.ToString()));
                }
                // Starts at 1 because segment 0 is the device header.
                for (int i = 1; i < tablestatus.Length; i++)
                {
                    try
                    {
                        string[] tblst = tablestatus[i].Split(' ');
                        string tableCode = "";
                        // 'A01 3' gives table 'A01' and status '3', stored as 1, while 'A01 2'
                        // stores 2. This split keeps empty pieces, so only a single space between
                        // table and status works. The status must parse as a byte (0 to 255), or
                        // the line is logged and skipped.
                        string status = tblst[1];
                        if (status.Equals("3"))
                            status = "1";
                        if (ConfigurationManager.AppSettings["Department"] == "menu")
                        {
                            // In menu mode, depCode 'D1' makes 'D1A01' and the update goes by
                            // table code alone. Otherwise the department code is passed separately
                            // alongside the raw table code.
                            tableCode = depCode + tblst[0];
                            if (iMenuTableBDTable.Update(tableCode, byte.Parse(status)))
                            {
                                log.AddLine("修改桌台状态成功:" + tableCode);
                            }
                            else
                            {
                                log.AddLine(iMenuTableBDTable.ErrorMessage + "桌号:" + tableCode);
                            }
                        }
                        else
                        {
                            tableCode = tblst[0];
                            if (iMenuTableBDTable.Update(depCode, tableCode, byte.Parse(status)))
                            {
                                log.AddLine("修改桌台状态成功:" + tableCode);
                            }
                            else
                            {
                                log.AddLine(iMenuTableBDTable.ErrorMessage + "桌号:" + tableCode);
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        log.AddLine(ex.Message);
                    }
                }

                // Reached after every line has been tried, whether or not any update succeeded.
                log.AddLineSuccess();
                result.Result = true;
                return result;
            }
            catch (Exception ex)
            {
                log.AddLineFailure(ex.ToString());
                result.Result = false;
                result.Message = ex.Message;
                return result;
            }
            finally
            {
                log.Save();
            }
        }
    }

}
