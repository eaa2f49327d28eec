/*
 * Exposes two groups of service operations on the partial iMenuService class. One group reads menu
 * books and their nested cook styles, cuisines and products, then creates, loads and lists orders
 * through AirOrder. The other group lists menu books from a data context and inserts or updates
 * catalog rows such as cancel reasons, cook styles, cuisines, guest requests, tables and products.
 * Most methods collect log text in a StringBuilder, call one data-access object, map its rows into
 * transport objects, and report success, failure or an exception in Result, Message and sometimes
 * Code, then write the log in finally. The order id string that AirMenuOrderCreate returns in
 * Message is the value that AirMenuGetAirOrderStatus and AirMenuLoadAirOrder later parse back into
 * a Guid.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Newtonsoft.Json;
using System.Linq;
using System.Text;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Net.Security;
using Newtonsoft.Json.Converters;
using System.ServiceModel.Activation;
using telveDor;
using iMenuWcfService.Interface;
using iMenuWcfService.Business;
using iMenuWcfService.Helper;



// 注意: 使用“重构”菜单上的“重命名”命令，可以同时更改代码、svc 和配置文件中的类名“iMenuService”。
// 注意: 为了启动 WCF 测试客户端以测试此服务，请在解决方案资源管理器中选择 iMenuService.svc 或 iMenuService.svc.cs，然后开始调试。
namespace iMenuWcfService
{
    public partial class iMenuService : IiMenuService
    {
        #region iMenuService成员

        /// <summary>
        /// 子船获取菜单常青树Api
        /// </summary>
        /// <param name="restaurantNo"></param>
        /// <param name="language"></param>
        /// <param name="udid"></param>
        /// <returns></returns>
        InvokeResultMenuBooks IiMenuService.AirMenuListMenus(string restaurantNo, string language, string udid)
        {
            // The log text is collected here and written once in the finally block, so every exit
            // path, including a caught exception, produces a single log entry for the call.
            StringBuilder l_sbLog = new StringBuilder();
            InvokeResultMenuBooks result = new InvokeResultMenuBooks();
            try
            {
                l_sbLog.AppendLine(Common.getNow());
                l_sbLog.AppendLine("[AirMenuListMenus]");
                l_sbLog.AppendLine("Input Params:");
                l_sbLog.AppendLine(string.Format("  RestaurantNo = {0}", restaurantNo));
                l_sbLog.AppendLine(string.Format("  Udid         = {0}", udid));

                // The query object gets its connection string before ListByDepartmentNo runs; the
                // restaurant number is passed as the department number and the language narrows
                // the rows.
                telveDor.MenuBook _menu = new telveDor.MenuBook();
                _menu.ConnectString = Common.ConnectString();
                List<ViewDepartmentMenuBook> _listmenu = _menu.ListByDepartmentNo(restaurantNo, language);
                // A null list counts as failure and takes the query object's ErrorMessage, while
                // an empty list counts as success with zero menu books and a logged count of 0.
                if (_listmenu != null)
                {
                    List<AMenuBook> _list = new List<AMenuBook>();
                    for (int i = 0; i < _listmenu.Count; i++)
                    {
                        AMenuBook _bookMenu = new AMenuBook();
                        // Only book headers are returned here; CookStyles stays null, and the
                        // nested styles, cuisines and products of one book come from
                        // AirMenuLoadMenu.
                        _bookMenu.CookStyles = null;
                        // The Guid is sent to the client as its string form, which AirMenuLoadMenu
                        // later parses back with new Guid(menuId).
                        _bookMenu.MenuBookId = _listmenu[i].MenuBookId.ToString();
                        _bookMenu.Name = _listmenu[i].Name;
                        _bookMenu.OrderNo = _listmenu[i].OrderNo;
                        _list.Add(_bookMenu);
                    }
                    l_sbLog.AppendLine(string.Format("Success Count:{0}", _list.Count));

                    result.Result = true;
                    result.Message = "";
                    result.MenuBooks = _list;
                    l_sbLog.AppendLine("Result：");
                    // The full serialized result goes into the log only on the success path; the
                    // failure branch logs just the error message.
                    l_sbLog.AppendLine(JsonConvert.SerializeObject(result));
                    return result;
                }
                else
                {
                    l_sbLog.AppendLine("ListAllMenus Failure:" + _menu.ErrorMessage);
                    result.Result = false;
                    result.Message = _menu.ErrorMessage;
                    result.MenuBooks = null;
                    return result;
                }

            }
            catch (Exception e)
            {
                // The log receives the whole exception text, stack trace included, while the
                // caller gets only e.Message.
                l_sbLog.AppendLine("执行错误:" + e);
                result.Result = false;
                result.Message = e.Message;
                result.MenuBooks = null;
                return result;
            }
            finally
            {
                this.WriteLog(l_sbLog.ToString());
            }
        }

        /// <summary>
        /// 子船载入菜单常青树Api
        /// </summary>
        /// <param name="menuId"></param>
        /// <param name="language"></param>
        /// <returns></returns>
        InvokeResultMenuBook IiMenuService.AirMenuLoadMenu(string menuId, string language, string udid)
        {
            StringBuilder l_sbLog = new StringBuilder();
            InvokeResultMenuBook result = new InvokeResultMenuBook();
            // Unlike AirMenuListMenus, the timestamp is appended before the try block, so it is in
            // the log even when the very first step throws.
            l_sbLog.AppendLine(Common.getNow());
            try
            {
                l_sbLog.AppendLine("[AirMenuLoadMenu]");
                l_sbLog.AppendLine("Input Params:");
                l_sbLog.AppendLine(string.Format("  MenuId   = {0}", menuId));
                l_sbLog.AppendLine(string.Format("  Udid     = {0}", udid));
                l_sbLog.AppendLine(string.Format("  Language = {0}", language));
                // The total count is passed by reference so that Query can fill it in.
                int? _totcount = 0;
                telveDor.CookStyle _cookstyle = new telveDor.CookStyle(Common.DbConnectString.ToString());
                // new Guid(menuId) throws on a malformed or null id; the catch below then logs the
                // exception and returns null. The sort string asks for cook styles ordered by
                // orderno and then cookstyleid, ascending.
                List<viewCookStyle> _list = _cookstyle.Query(new Guid(menuId), language, "", "orderno,cookstyleid", "asc", 1000, 1, ref _totcount);
                // When Query returns null, this method returns null itself rather than a result
                // object with Result false, so callers must check for a null reply.
                if (_list != null)
                {
                    List<ACookStyle> _ack = new List<ACookStyle>();
                    for (int i = 0; i < _list.Count; i++)
                    {
                        // Virtual cook styles are skipped completely: they do not appear in
                        // CookStyles and are not counted in the logged Cookstyle Count.
                        if (!_list[i].IsVirtual)
                        {
                            // Cuisines are listed once per non-virtual style and products once per
                            // cuisine, so the number of list calls grows with the menu's size; for
                            // example, 3 styles with 4 cuisines each take 1 + 3 + 12 = 16 calls.
                            List<viewCuisines> _listcook = _cookstyle.ListCuisines(_list[i].CookStyleId, language);
                            List<ACuisines> _ackcook = new List<ACuisines>();
                            l_sbLog.AppendLine(string.Format("CookStyleId={0} {1}", _list[i].CookStyleId.ToString(), _list[i].Name));
                            // A null cuisine list only skips the inner loop; the style is still
                            // added below with an empty Cuisines list.
                            if (_listcook != null)
                            {
                                l_sbLog.AppendLine(string.Format("Cuisines Count:{0}", _listcook.Count));
                                for (int j = 0; j < _listcook.Count; j++)
                                {
                                    List<viewProduct> _listproduct = _cookstyle.ListProducts(_listcook[j].CuisinesId, language);
                                    l_sbLog.AppendLine(string.Format("CuisinesId={0} {1}", _listcook[j].CuisinesId.ToString(), _listcook[j].Name));
                                    List<AProduct> _ackproduct = new List<AProduct>();
                                    // A null product list likewise leaves the cuisine in place
                                    // with an empty Products list.
                                    if (_listproduct != null)
                                    {
                                        l_sbLog.AppendLine(string.Format("Products Count:{0}", _listproduct.Count));
                                        for (int k = 0; k < _listproduct.Count; k++)
                                        {
                                            AProduct _product = new AProduct();
                                            _product.Code = _listproduct[k].ProductNo;
                                            _product.Name = _listproduct[k].Name;
                                            // OrderNo is renumbered from the product's position in
                                            // the returned list, starting at 1, so the third
                                            // product gets 3 whatever order value is stored for
                                            // it.
                                            _product.OrderNo = k + 1;
                                            // The "0.##" format keeps at most two decimals and
                                            // drops trailing zeros, so 12.50 becomes "12.5", 12.00
                                            // becomes "12" and 8.456 becomes "8.46"; the decimal
                                            // separator follows the current culture.
                                            _product.Price = _listproduct[k].SalePrice.ToString("0.##");
                                            _product.ProductId = _listproduct[k].ProductId.ToString();
                                            // Only an empty string is replaced by the default unit
                                            // literal; a null Unit is not equal to "" and passes
                                            // through unchanged.
                                            _product.Unit = _listproduct[k].Unit == "" ? "份" : _listproduct[k].Unit;
                                            // The flag is sent as the string "1" or "0" rather
                                            // than as a bool.
                                            _product.IsRecommend = _listproduct[k].IsRecommend ? "1" : "0";
                                            _ackproduct.Add(_product);
                                        }
                                    }
                                    ACuisines _cuisines = new ACuisines();
                                    _cuisines.CuisinesId = _listcook[j].CuisinesId.ToString();
                                    _cuisines.Name = _listcook[j].Name;
                                    _cuisines.OrderNo = _listcook[j].OrderNo;
                                    _cuisines.Products = _ackproduct;
                                    // Type.Value throws when Type has no value, which abandons the
                                    // whole menu load through the catch below and makes the method
                                    // return null.
                                    _cuisines.Type = _listcook[j].Type.Value;
                                    _ackcook.Add(_cuisines);
                                }
                            }
                            ACookStyle _cookstyl = new ACookStyle();
                            _cookstyl.CookStyleId = _list[i].CookStyleId.ToString();
                            _cookstyl.Name = _list[i].Name;
                            _cookstyl.OrderNo = _list[i].OrderNo;
                            _cookstyl.Cuisines = _ackcook;
                            _ack.Add(_cookstyl);
                        }
                    }
                    l_sbLog.AppendLine(string.Format("Cookstyle Count:{0}", _ack.Count));

                    result.Result = true;
                    result.Message = "";
                    result.CookStyles = _ack;
                    return result;
                }
                else
                {
                    l_sbLog.AppendLine("AirMenuLoadMenu Failure:" + _cookstyle.ErrorMessage);
                    // Both failure exits of this method return null, and neither sets a Message
                    // for the caller.
                    return null;
                }
            }
            catch (Exception e)
            {
                l_sbLog.AppendLine(e.ToString());
                return null;
            }
            finally
            {
                this.WriteLog(l_sbLog.ToString());
            }
        }

        /// <summary>
        /// 航空下单获取确认号
        /// </summary>
        /// <returns></returns>
        InvokeResult IiMenuService.AirMenuGetConfirmCode(string udid)
        {
            StringBuilder l_sbLog = new StringBuilder();
            l_sbLog.AppendLine(Common.getNow());
            l_sbLog.AppendLine("[AirMenuGetConfirmCode]");
            l_sbLog.AppendLine(string.Format("Udid    = {0}", udid));
            InvokeResult result = new InvokeResult();
            try
            {
                string confirmcode = "";
                // The data context is disposed when the using block ends, after the confirm code
                // has been read into the local string.
                using (dbDataContext db = new dbDataContext(Common.ConnectString()))
                {
                    // The call fills confirmcode through the ref argument, and an integer return
                    // of 0 is the only value treated as success.
                    int s_result = db.GetConfirmCode(udid, ref confirmcode);
                    if (s_result == 0)
                    {
                        l_sbLog.AppendLine("运行成功");
                        // On success the confirm code travels back in Message, since InvokeResult
                        // has no dedicated field for it here.
                        result.Message = confirmcode;
                        result.Result = true;
                    }
                    else
                    {
                        l_sbLog.AppendLine("运行失败[存储过程返回不为0]");
                        result.Result = false;
                        result.Message = "运行失败[存储过程返回不为0]";
                    }
                }
                return result;
            }
            catch (Exception e)
            {
                l_sbLog.AppendLine("运行错误：" + e);
                result.Result = false;
                result.Message = e.Message;
                return result;
            }
            finally
            {
                this.WriteLog(l_sbLog.ToString());
            }

        }

        /// <summary>
        /// 航空下单
        /// </summary>
        /// <param name="orderData"></param>
        /// <returns></returns>
        InvokeResult IiMenuService.AirMenuOrderCreate(AOrderTemp orderData)
        {
            StringBuilder l_sbLog = new StringBuilder();
            InvokeResult result = new InvokeResult();
            try
            {
                // Unlike the menu methods, this timestamp is formatted locally as yyyy-MM-dd
                // HH:mm:ss instead of through Common.getNow.
                l_sbLog.AppendLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                l_sbLog.AppendLine("[AirMenuOrderCreate]");
                // The whole request is serialized into the log before validation, so rejected
                // orders are recorded too; if orderData is null, the next line throws and the
                // catch reports Code 110.
                l_sbLog.AppendLine(Newtonsoft.Json.JsonConvert.SerializeObject(orderData));
                // An order with a null or empty Details list is rejected by throwing, and the
                // catch turns that into Result false with Code 110.
                if (orderData.Details == null || orderData.Details.Count == 0)
                {
                    throw new Exception("所送点单为空单!");
                }
                AirOrder _order = new AirOrder(Common.DbConnectString);
                Guid _orderid;
                // An empty OrderId makes the server create a new id, while any other value is
                // parsed as a Guid; a null OrderId is not equal to "" and reaches new Guid(null),
                // which throws and also ends in Code 110.
                if (orderData.OrderId == "")//没有OrderId向服务器发出的请求
                _orderid = Guid.NewGuid();
                else//有OrderId，已经方案了，传来的由客户端返回的OrderId
                _orderid = new Guid(orderData.OrderId);
                // The order header is written first, and the detail rows are added only after Add
                // succeeds, all under the same order id.
                if (_order.Add(_orderid, orderData.ConfirmCode, orderData.Comment, orderData.Language, orderData.Udid))
                {
                    foreach (var item in orderData.Details)
                    {
                        // Each detail row gets a fresh Guid, so sending the same product twice
                        // creates two separate detail rows.
                        Guid _detailid = Guid.NewGuid();
                        // ProductId is parsed inside the argument list, so a malformed id throws
                        // before AddProduct runs and goes straight to the catch without reaching
                        // the Failure call below.
                        if (!_order.AddProduct(_orderid, _detailid, item.Num, item.Comment, item.Unit, item.Price, (byte)item.BatchNo, new Guid(item.ProductId)))
                        {
                            l_sbLog.AppendLine("送菜失败:" + _order.ErrorMessage);
                            // When a detail cannot be added, Failure is called with the order id
                            // before throwing, and details added earlier in the loop are not
                            // touched by this method.
                            _order.Failure(_orderid);
                            // The exception message embeds orderData through string formatting, so
                            // its text depends on how AOrderTemp converts to a string.
                            throw new Exception(string.Format("送菜失败,订单作废:{0}", orderData));
                        }
                    }
                    l_sbLog.AppendLine(string.Format("送单成功！订单编号:{0}菜肴数量:{1}", _orderid, orderData.Details.Count()));
                    // The new or client-given order id is returned as a string in Message, and the
                    // status and load methods take that same string as their orderId.
                    result.Message = _orderid.ToString();
                    result.Code = 0;
                    result.Result = true;
                    return result;
                }
                // This line runs only when Add returns false; the exception carries the AirOrder
                // error text into the catch, which sets Code 110.
                throw new Exception("订单创建失败:" + _order.ErrorMessage);
            }
            catch (System.Exception e)
            {
                l_sbLog.AppendLine("Failure:" + e);
                // Every failure of this method, whether validation, header insert, detail insert
                // or a parse error, reports Code 110.
                result.Code = 110;
                result.Message = e.Message;
                result.Result = false;
                return result;
            }
            finally
            {
                // This log call passes true as its second argument, like the catalog insert
                // methods, while the read methods call WriteLog without it.
                this.WriteLog(l_sbLog.ToString(), true);
            }
        }

        /// <summary>
        /// 获取航空订单的状态
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="udid"></param>
        /// <returns></returns>
        InvokeResultAOrderStatus IiMenuService.AirMenuGetAirOrderStatus(string orderId, string udid)
        {
            InvokeResultAOrderStatus result = new InvokeResultAOrderStatus();
            StringBuilder l_sbLog = new StringBuilder();
            try
            {
                l_sbLog.AppendLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                l_sbLog.AppendLine("[AirMenuGetAirOrderStatus]");
                l_sbLog.AppendLine(string.Format("Udid    = {0}", udid));
                l_sbLog.AppendLine(string.Format("orderId = {0}",orderId));

                AirOrder _order = new AirOrder(Common.DbConnectString);
                // Three outcomes are possible: a loaded order gives Code 0, a false from Load
                // gives Code 112 with the AirOrder error text, and any exception, such as a
                // malformed orderId, gives Code 111.
                if (_order.Load(new Guid(orderId)))
                {
                    result.Code = 0;
                    // The stored SpecNo is exposed to the client as ConfirmCode, and the table id
                    // and table code are returned next to the order's status.
                    result.ConfirmCode = _order.SpecNo;
                    result.OrderId = _order.AirOrderId.ToString();
                    result.TableId = _order.TableBoxId.ToString();
                    result.TableNo = _order.TableCode;
                    result.Status = _order.Status;
                    result.Result = true;
                    result.Code = 0;
                    l_sbLog.AppendLine(string.Format("Success, order = {0}",_order.AirOrderId));
                }
                else
                {
                    result.Result = false;
                    result.Message = _order.ErrorMessage;
                    result.Code = 112;
                    l_sbLog.AppendLine(string.Format("Failure, {0}",_order.ErrorMessage));
                }
                return result;
            }
            catch (System.Exception e)
            {
                l_sbLog.AppendLine("Failure:" + e);
                result.Code = 111;
                result.Message = e.Message;
                result.Result = false;
                return result;
            }
            finally
            {
                this.WriteLog(l_sbLog.ToString());
            }
        }

        /// <summary>
        /// 根据OrderId载入航空订单
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="udid"></param>
        /// <returns></returns>
        InvokeResultAOrder IiMenuService.AirMenuLoadAirOrder(string orderId, string udid)
        {
            InvokeResultAOrder result = new InvokeResultAOrder();
            StringBuilder l_sbLog = new StringBuilder();
            try
            {
                l_sbLog.AppendLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                l_sbLog.AppendLine("[AirMenuLoadAirOrder]");
                l_sbLog.AppendLine(string.Format("Udid    = {0}", udid));
                l_sbLog.AppendLine(string.Format("orderId = {0}", orderId));

                AirOrder _order = new AirOrder(Common.DbConnectString);
                if (_order.Load(new Guid(orderId)))
                {
                    List<AOrderDetail> _details = new List<AOrderDetail>();
                    // Each stored product row becomes one detail; UnitPrice.Value throws when the
                    // price has no value, which turns the whole call into Code 111.
                    foreach (var item in _order.Products)
                    {
                        _details.Add(new AOrderDetail()
                        {
                            BatchNo = item.BatchNo,
                            Code = item.ProductNo,
                            Comment = item.Spec,
                            Num = item.Num,
                            Price = item.UnitPrice.Value,
                            ProductId = item.ProductId.ToString(),
                            Unit = item.Unit
                        });
                    }
                    // ConfirmTime is the server's current time at load, not a stored value, and
                    // unlike AirMenuGetAirOrderStatus this method returns TableCode and TableId as
                    // empty strings.
                    result.TheOrder = new AOrder()
                    {
                        BillTitle = "",
                        Checkintime = _order.CheckInTime,
                        Comment = _order.Comment,
                        ConfirmCode = _order.SpecNo,
                        ConfirmTime = DateTime.Now,
                        GuestNum = _order.GuestNum,
                        Language = _order.LanguageId,
                        OrderId = _order.AirOrderId.ToString(),
                        Status = _order.Status,
                        TableCode = "",
                        TableId = "",
                        Udid = _order.Udid,
                        TotalPrice = _order.TotalPrice,
                        Details = _details
                    };
                    result.Result = true;
                    result.Code = 0;
                    l_sbLog.AppendLine(string.Format("Success, order = {0}", _order.AirOrderId));
                }
                else
                {
                    result.Result = false;
                    result.Message = _order.ErrorMessage;
                    result.Code = 112;
                    l_sbLog.AppendLine(string.Format("Failure, {0}", _order.ErrorMessage));
                }
                return result;
            }
            catch (System.Exception e)
            {
                l_sbLog.AppendLine("Failure:" + e);
                result.Code = 111;
                result.Message = e.Message;
                result.Result = false;
                return result;
            }
            finally
            {
                this.WriteLog(l_sbLog.ToString());
            }
        }

        /// <summary>
        /// 获取未配对的航空订单
        /// </summary>
        /// <param name="udid"></param>
        /// <returns></returns>
        InvokeResultAOrders IiMenuService.AirMenuListAirOrders(string udid)
        {
            InvokeResultAOrders result = new InvokeResultAOrders();
            StringBuilder l_sbLog = new StringBuilder();
            try
            {
                l_sbLog.AppendLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                l_sbLog.AppendLine("[AirMenuListAirOrders]");
                l_sbLog.AppendLine(string.Format("Udid = {0}", udid));

                var _order = new AirOrder(Common.DbConnectString);
                var _orders =  _order.ListNotPaired();
                // Orders is created before the check, so when there are no unpaired orders the
                // caller gets an empty list with Result true; only the exception path sets Orders
                // to null.
                result.Orders = new List<AOrder>();
                if (_orders != null && _orders.Count > 0)
                {

                    for (int i = 0; i < _orders.Count; i++)
                    {
                        // Only the id, SpecNo, check-in time and comment come from the stored row;
                        // every other field gets a fixed value such as Status 1, language zh-cn,
                        // zero guests and price, and no details.
                        AOrder _o = new AOrder
                        {
                            OrderId = _orders[i].AirOrderId.ToString(), ConfirmCode = _orders[i].SpecNo,
                            BillTitle = "",
                            Checkintime = _orders[i].CheckInTime,
                            Comment = _orders[i].Comment,
                           ConfirmTime = DateTime.Now,
                           Details = null,
                            GuestNum = 0,
                            Language = "zh-cn",
                            Status = 1,
                            TableCode = "",
                            TableId = "",
                            TotalPrice = 0,
                            Udid = ""
                        };
                        result.Orders.Add(_o);
                    }
                }
                result.Result = true;
                result.Code = 0;
                l_sbLog.AppendLine(string.Format("Success, orders num = {0}", result.Orders.Count));
                return result;
            }
            catch (System.Exception e)
            {
                l_sbLog.AppendLine("Failure:" + e);
                result.Code = 111;
                result.Message = e.Message;
                result.Result = false;
                result.Orders = null;
                return result;
            }
            finally
            {
                this.WriteLog(l_sbLog.ToString());
            }
        }



        #endregion


        InvokeResultMenuBooks IiMenuService.WxListAllMenus()
        {
            // This method keeps no StringBuilder and has no finally block: it writes log lines
            // directly, and an exception is returned in Message without being logged.
            InvokeResultMenuBooks _result = new InvokeResultMenuBooks();
            try
            {
                this.WriteLog("[WxListAllMenus]", true);
                using (dbDataContext db = new dbDataContext(Common.ConnectString()))
                {
                    // The filter fixes the language to zh-cn and the status to 1, and ToList runs
                    // the query while the context is still open, before the using block disposes
                    // it.
                    List<ViewDepartmentMenuBook> _listmenu = db.ViewDepartmentMenuBook.Where(x => x.LanguageId == "zh-cn" && x.Status == 1).ToList();
                    if (_listmenu != null)
                    {
                        List<AMenuBook> _list = new List<AMenuBook>();
                        for (int i = 0; i < _listmenu.Count(); i++)
                        {
                            // As in AirMenuListMenus, only book headers are returned, with
                            // CookStyles set to null.
                            _list.Add(new AMenuBook() { MenuBookId = _listmenu[i].MenuBookId.ToString(), Name = _listmenu[i].Name, OrderNo = _listmenu[i].OrderNo, CookStyles = null });
                        }
                        this.WriteLog(string.Format("Success Count:{0}", _list.Count));
                        _result.Result = true;
                        _result.Message = "";
                        _result.MenuBooks = _list;
                    }
                    else
                    {
                        _result.Result = true;
                        _result.Message = "";
                        _result.MenuBooks = null;
                    }
                }
                return _result;
            }
            catch (System.Exception e)
            {
                _result.Result = false;
                _result.Message = e.Message;
                _result.MenuBooks = null;
                return _result;
            }
        }

         InvokeResult IiMenuService.WxCancelReasonAdd(string code, string name)
        {
            StringBuilder l_sbLog = new StringBuilder();
            InvokeResult _result = new InvokeResult();
            try
            {
                l_sbLog.AppendLine("[WxCancelReasonAdd]");
                // The insert methods take their connection string from Common.DbConnectString,
                // while the data-context methods above use Common.ConnectString().
                telveDor.CancelReason _cancelreason = new telveDor.CancelReason() { ConnectString = Common.DbConnectString.ToString() };
                // Add reports success as a bool and puts its reason in ErrorMessage; on success
                // Message is not assigned, so the caller should test Result only.
                if (_cancelreason.Add(code, name))
                {
                    l_sbLog.AppendLine("创建成功！");
                    _result.Result = true;
                    return _result;
                }
                else
                {
                    l_sbLog.AppendLine(string.Format("创建失败！{0}", _cancelreason.ErrorMessage));
                    _result.Result = false;
                    _result.Message = _cancelreason.ErrorMessage;
                    return _result;
                }
            }
            catch (System.Exception e)
            {
                l_sbLog.AppendLine(e.Message);
                _result.Result = false;
                _result.Message = e.Message;
                return _result;
            }
            finally
            {
                this.WriteLog(l_sbLog.ToString(), true);
            }
        }

        InvokeResult IiMenuService.WxCookstyleAdd(string menuId, string name, string orderNo,string code)
        {
            StringBuilder l_sbLog = new StringBuilder();
            InvokeResult _result = new InvokeResult();
            try
            {
                l_sbLog.AppendLine("[WxCookstyleAdd]");
                telveDor.CookStyle _cookstyle = new telveDor.CookStyle() { ConnectString = Common.DbConnectString.ToString() };
                // A new Guid becomes the style id, the language is fixed to zh-cn, and the display
                // order is parsed from text; a non-numeric orderNo such as "a1" or a bad menuId
                // throws, and the catch returns e.Message.
                if (_cookstyle.Add(Guid.NewGuid(), "导入信息", Int32.Parse(orderNo), name, "", "", new Guid(menuId), "zh-cn", code))
                {
                    l_sbLog.AppendLine("创建成功！");
                    _result.Result = true;
                    return _result;
                }
                else
                {
                    l_sbLog.AppendLine(string.Format("创建失败！{0}", _cookstyle.ErrorMessage));
                    _result.Result = false;
                    _result.Message = _cookstyle.ErrorMessage;
                    return _result;
                }
            }
            catch (System.Exception e)
            {
                l_sbLog.AppendLine(e.Message);
                _result.Result = false;
                _result.Message = e.Message;
                return _result;
            }
            finally
            {
                this.WriteLog(l_sbLog.ToString(), true);
            }
        }

         InvokeResult IiMenuService.WxCuisinesAdd(string menuBookId,string cookStyleCode,string code, string name, string orderNo)
        {
            StringBuilder l_sbLog = new StringBuilder();
            InvokeResult _result = new InvokeResult();
            try
            {
                l_sbLog.AppendLine("[WxCuisinesAdd]");
                telveDor.Cuisines _cuisines = new telveDor.Cuisines() { ConnectString = Common.DbConnectString.ToString() };
                ProductType _producttype = new ProductType() { ConnectString = Common.DbConnectString.ToString() };
                DepartmentMenuBook _depMenubook = new DepartmentMenuBook() { ConnectString = Common.DbConnectString.ToString() };
                // orderNo must fit a 16-bit integer: "40000" throws an OverflowException, which
                // ends in the catch with Result false.
                if (_cuisines.Add(new Guid(menuBookId), cookStyleCode, name, code, (short)Int16.Parse(orderNo)))
                {
                    // The new type id is created here and passed by reference, so the Add call
                    // below may replace it.
                    Guid? _typeid = System.Guid.NewGuid();
                    // The department id is looked up from the menu book and parsed from its string
                    // form. This step runs only after the cuisine row was added, so if it fails or
                    // throws, the cuisine created above stays and this method does not remove it.
                    if(_producttype.Add(ref _typeid, 1, name,code,new Guid(_depMenubook.ListSingleDepartmetId(new Guid(menuBookId)))))
                    {
                        l_sbLog.AppendLine("创建成功！");
                        _result.Result = true;
                        return _result;
                    }
                    else
                    {
                        l_sbLog.AppendLine(string.Format("创建失败！{0}", _producttype.ErrorMessage));
                        _result.Result = false;
                        _result.Message = _producttype.ErrorMessage;
                        return _result;
                    }
                }
                else
                {
                    l_sbLog.AppendLine(string.Format("创建失败！{0}", _cuisines.ErrorMessage));
                    _result.Result = false;
                    _result.Message = _cuisines.ErrorMessage;
                    return _result;
                }
            }
            catch (System.Exception e)
            {
                l_sbLog.AppendLine(e.Message);
                _result.Result = false;
                _result.Message = e.Message;
                return _result;
            }
            finally
            {
                this.WriteLog(l_sbLog.ToString(), true);
            }
        }

         InvokeResult IiMenuService.WxGuestRequestAdd(string code, string name, string type)
        {
            StringBuilder l_sbLog = new StringBuilder();
            InvokeResult _result = new InvokeResult();
            try
            {
                l_sbLog.AppendLine("[WxGuestRequestAdd]");
                GuestRequest _guestRequest = new GuestRequest() { ConnectString = Common.DbConnectString.ToString() };
                // type must parse as a byte, so "256" or "-1" throws an OverflowException and "x"
                // throws a FormatException; both are returned as Result false with the exception
                // message.
                if (_guestRequest.Add(code, byte.Parse(type), name))
                {
                    l_sbLog.AppendLine("创建成功！");
                    _result.Result = true;
                    return _result;
                }
                else
                {
                    l_sbLog.AppendLine(string.Format("创建失败！{0}", _guestRequest.ErrorMessage));
                    _result.Result = false;
                    _result.Message = _guestRequest.ErrorMessage;
                    return _result;
                }
            }
            catch (System.Exception e)
            {
                l_sbLog.AppendLine(e.Message);
                _result.Result = false;
                _result.Message = e.Message;
                return _result;
            }
            finally
            {
                this.WriteLog(l_sbLog.ToString(), true);
            }
        }

         InvokeResult IiMenuService.WxTableAdd(string code, string name)
        {
            StringBuilder l_sbLog = new StringBuilder();
            InvokeResult _result = new InvokeResult();
            try
            {
                l_sbLog.AppendLine("[WxTableAdd]");
                TableBox _tableBox = new TableBox() { ConnectString = Common.DbConnectString.ToString() };
                // As in the other insert methods, a false from Add is passed to the caller through
                // ErrorMessage, and exceptions are logged by message only.
                if (_tableBox.Add(code, name))
                {
                    l_sbLog.AppendLine("创建成功！");
                    _result.Result = true;
                    return _result;
                }
                else
                {
                    l_sbLog.AppendLine(string.Format("创建失败！{0}", _tableBox.ErrorMessage));
                    _result.Result = false;
                    _result.Message = _tableBox.ErrorMessage;
                    return _result;
                }
            }
            catch (System.Exception e)
            {
                l_sbLog.AppendLine(e.Message);
                _result.Result = false;
                _result.Message = e.Message;
                return _result;
            }
            finally
            {
                this.WriteLog(l_sbLog.ToString(), true);
            }
        }

         InvokeResult IiMenuService.WxProductAdd(string menuBookId, string cookStyleCode, string cuisinesCode, string code, string name, string unitPrice, string unit, string isByWeight, string guestRequest, string orderNo)
        {
            StringBuilder l_sbLog = new StringBuilder();
            InvokeResult _result = new InvokeResult();
            try
            {
                l_sbLog.AppendLine("[WxProductAdd]");
                Product _product = new Product() { ConnectString = Common.DbConnectString.ToString() };
                // unitPrice is parsed with the current culture's decimal rules, only the exact
                // string "1" makes isByWeight true (so "true" gives false), and a non-numeric
                // orderNo throws before Add is called.
                if (_product.Add(new Guid(menuBookId), cookStyleCode, cuisinesCode, code, name, decimal.Parse(unitPrice), unit, isByWeight == "1" ? true : false, guestRequest, Int32.Parse(orderNo)))
                {
                    l_sbLog.AppendLine("创建成功！");
                    _result.Result = true;
                    return _result;
                }
                else
                {
                    l_sbLog.AppendLine(string.Format("创建失败！{0}", _product.ErrorMessage));
                    _result.Result = false;
                    _result.Message = _product.ErrorMessage;
                    return _result;
                }
            }
            catch (System.Exception e)
            {
                l_sbLog.AppendLine(e.Message);
                _result.Result = false;
                _result.Message = e.Message;
                return _result;
            }
            finally
            {
                this.WriteLog(l_sbLog.ToString(), true);
            }
        }

        InvokeResult IiMenuService.WxProductUpdateCodeByName(string code, string name, string unitPrice, string unit)
        {
            StringBuilder l_sbLog = new StringBuilder();
            InvokeResult _result = new InvokeResult();
            try
            {
                l_sbLog.AppendLine("[WxProductUpdateCodeByName]");
                Product _product = new Product() { ConnectString = Common.DbConnectString.ToString() };
                // The update is keyed by the product name and sets its code, and only code and
                // name are passed on to UpdateCodeByName.
                if (_product.UpdateCodeByName(code, name))
                {
                    l_sbLog.AppendLine("更新成功！");
                    _result.Result = true;
                    return _result;
                }
                else
                {
                    // A false from UpdateCodeByName is reported with the product's ErrorMessage,
                    // and an exception is logged by its message only before being returned to the
                    // caller.
                    l_sbLog.AppendLine(string.Format("更新失败！{0}", _product.ErrorMessage));
                    _result.Result = false;
                    _result.Message = _product.ErrorMessage;
                    return _result;
                }
            }
            catch (System.Exception e)
            {
                l_sbLog.AppendLine(e.Message);
                _result.Result = false;
                _result.Message = e.Message;
                return _result;
            }
            finally
            {
                this.WriteLog(l_sbLog.ToString(), true);
            }
        }
    }
}
