/*
 * Sends one batch of dishes for a table order: it parses the dish list from JSON, creates a local
 * order when none is given, looks up the table, device, employee, password and department codes
 * from the order view, then branches on the configured OEM. Some OEM cases hand off to
 * SimpleSendOrder or RalneBexSendOrder; others contact an external ordering system or only write
 * the dishes locally, then update the stored order and decide the result. Every outcome is written
 * into one result object, any exception becomes a failed result with Code -1, and the log is saved
 * on every exit path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Text;
using iMenuWcfService.TMallService;
using Newtonsoft.Json.Linq;
using iMenuWcfService.Helper;
using Newtonsoft.Json;
using telveDor;
using iMenuWcfService.Business.OEM;
using iMenuOemLib;
using iMenuWcfService.Interface;
using System.IO.Compression;
using iMenuWcfService.Interface.Sando;

namespace iMenuWcfService
{
    public partial class iMenuService : IiMenuService
    {
        #region 送菜（v1.1版增加规格处理）
        Interface.InvokeResultSendOrderWithError IiMenuService.SimpleOrderAddOnceV2(OrderDetail order)
        {
            // One logger collects the whole call; it is only written out by the Save in the
            // finally block, so lines added before an early return or an exception are still kept.
            Logger log = new Logger(Common.LogFileName);
            log.Divide();
            log.AddLine("-------=== SimpleOrderAddOnceV2 ===---------");
            log.AddLine(string.Format("order   = {0}", JsonConvert.SerializeObject(order)));

            // Each branch below fills Code, Result and Message on this object; a branch that sets
            // nothing returns it as constructed.
            Interface.InvokeResultSendOrderWithError rs = new Interface.InvokeResultSendOrderWithError();
            //订单相关信息集合
            string tableCode = "", iPadCode = "", workNumber = "", password = "", department = "";
            try
            {

                // Starts as an empty Guid so it can be passed by ref to Create, which fills in the
                // id of the new order.
                Guid? orderId = Guid.Empty;

                #region 判断菜单数据合法性
                // A null or empty dish payload is rejected by throwing, which the catch below
                // turns into a failed result carrying this message.
                if (String.IsNullOrEmpty(order.Dishes))//送菜数据为空
                {
                    throw new Exception("所送点单为空单!");
                }

                DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(List<OrderDish>));
                // The payload is turned into UTF-16 bytes, which the JSON serializer reads;
                // malformed JSON throws here and also ends in the catch with Code -1.
                MemoryStream ms = new MemoryStream(System.Text.Encoding.Unicode.GetBytes(order.Dishes));
                List<OrderDish> listDish = (List<OrderDish>)serializer.ReadObject(ms);

                // The order and dish objects share one connection string and are used by every OEM
                // branch to create, update or delete records.
                string connect = Common.ConnectString();
                telveDor.Order ordBll = new telveDor.Order(connect);
                telveDor.OrderDish disBll = new telveDor.OrderDish(connect);
                #endregion

                #region 订单创建

                // Three markers mean "no order yet": "#", the all-zero Guid text, or an empty
                // string. A null OrderId is not one of them, so it reaches the Guid constructor in
                // the else branch, which throws and is caught.
                if (order.OrderId == "#" || order.OrderId == "00000000-0000-0000-0000-000000000000" || order.OrderId == "")
                {
                    // Creation needs EmployeeId, TableId and MenuId to parse as Guids; a malformed
                    // value throws a FormatException before any record is written.
                    if (!ordBll.Create(ref orderId, new Guid(order.EmployeeId), new Guid(order.TableId), (byte)order.GuestNum,
                        order.iPadId, order.LanguageId, new Guid(order.MenuId)))
                    {
                        log.AddLine(string.Format("创建订单失败！{0}", ordBll.ErrorMessage));
                        rs.Message = string.Format("创建订单失败！{0}", ordBll.ErrorMessage);
                        rs.Result = false;
                        // Early exit when creation fails: nothing has been recorded, and the
                        // finally block still saves the log.
                        return rs;
                    }
                    else
                    {
                        log.AddLine(string.Format("创建订单成功！{0}", orderId));
                        // Written back to the request so later steps (the view lookup, order
                        // deletes and Guid parsing) all work with the newly created id.
                        order.OrderId = orderId.ToString();
                    }
                }
                else
                {
                    // An existing id is used without checking here that the order exists; the view
                    // lookup below only logs when it is missing.
                    orderId = new Guid(order.OrderId);
                }

                #endregion

                #region 取得订单Table IpadNo EmployeeNo 等数据

                telveDor.dbDataContext orderDb = new telveDor.dbDataContext(Common.ConnectString());
                // SingleOrDefault returns null for no match and throws if several rows share the
                // id, which the catch would report as a failure.
                viewOrder vo = orderDb.viewOrder.Where(x => x.OrderId == new Guid(order.OrderId)).SingleOrDefault();
                if (vo != null)
                {
                    // These codes identify the order to the external systems: the table and
                    // department codes and the work number are sent with the table-open and order
                    // calls, and the stored confirm code is used as the login password.
                    tableCode = vo.TableCode;
                    iPadCode = vo.iPadNo;
                    workNumber = vo.WorkNo;
                    password = vo.ConfirmCode;
                    department = vo.DepartmentNo;
                    log.AddLine(string.Format("Table:{0} Device：{1}  Employee: {2}", tableCode, iPadCode, workNumber));
                }
                else
                {
                    log.AddLine("CMS取订单失败！");
                }
                #endregion

                // Holds per-dish statuses; only the branch using the web service client fills it
                // and copies it into the result.
                List<OrderDishStatus> odsList = new List<OrderDishStatus>();

                // Helper send methods write notes about dishes into this builder, and its text is
                // logged after the helper returns.
                StringBuilder sbUnknowFood = new StringBuilder();

                // The configured OEM decides how the dishes are delivered; an OEM with no case
                // falls to default and the result is returned unchanged.
                switch (Common.CurrentOem)
                {
                    case EnumOem.千恒科技:
                        sbUnknowFood.Clear();
                        // Delivery, local recording and the result are left to SimpleSendOrder,
                        // the same call used by two other cases below.
                        SimpleSendOrder(order, sbUnknowFood, rs, orderId, listDish, ordBll, disBll);
                        log.AddLine(sbUnknowFood.ToString());
                        break;

                    case EnumOem.千迈科技:
                        log.AddLine("千迈科技");
                        #region 千迈科技推送接口
                        // The client is disposed when the using block ends, whichever reply path
                        // is taken.
                        using (IMenuWS ws = new IMenuWS())
                        {
                            string QM_errMsg = "";
                            //先开台
                            string returnOpenCode = ws.FoundTable(department, tableCode, order.MemberNo, order.GuestNum.ToString(), workNumber, out QM_errMsg);
                            log.AddLine("开台结果:" + returnOpenCode);
                            if (returnOpenCode == "3")//开台成功
                            {
                                //查找订单菜品
                                string foodInfo = "";
                                foreach (OrderDish item in listDish)
                                {
                                    List<SpecCode> listSpecCode = new List<SpecCode>();
                                    DataContractJsonSerializer serializerSpecCode = new DataContractJsonSerializer(typeof(List<SpecCode>));
                                    // Each dish carries its own spec list as JSON in the same
                                    // UTF-16 form as the dish list; a null Spec makes GetBytes
                                    // throw, failing the whole call.
                                    MemoryStream msSpecCode = new MemoryStream(System.Text.Encoding.Unicode.GetBytes(item.Spec));
                                    listSpecCode = (List<SpecCode>)serializerSpecCode.ReadObject(msSpecCode);
                                    string specCode = "";
                                    // The spec code is built in one of two ways: when the first
                                    // entry has a Code other than "", every entry's Code is
                                    // concatenated (codes "A1" and "B2" give "A1B2"); otherwise
                                    // only the first entry's Descript is used. An empty list
                                    // leaves it "".
                                    if (listSpecCode.Count() > 0)
                                    {
                                        if (listSpecCode[0].Code != "")
                                        {
                                            foreach (SpecCode s in listSpecCode)
                                            {
                                                specCode += s.Code;
                                            }
                                        }
                                        else
                                            specCode = listSpecCode[0].Descript;
                                    }
                                    // Dishes are packed as "DishNo~Num~spec" and joined with "|";
                                    // dish 101 with quantity 2 and spec "A1", then dish 205 with
                                    // quantity 1 and no spec, give "101~2~A1|205~1~".
                                    if (foodInfo.Length == 0)
                                    {
                                        foodInfo += string.Format("{0}~{1}~{2}", item.DishNo, item.Num, specCode);
                                    }
                                    else
                                    {
                                        foodInfo += string.Format("|{0}~{1}~{2}", item.DishNo, item.Num, specCode);
                                    }

                                    Guid? orderDishId = Guid.Empty;
                                    // Every dish is written to the local order before the external
                                    // order is sent; a failed insert is only logged, and the loop
                                    // continues with the next dish.
                                    if (disBll.Add(ref orderDishId, item.Num, specCode, item.UnitPrice, item.Discount, item.Price,
                                        item.BatchNo, orderId.Value, new Guid(item.DishId), new Guid(item.EmployeeId), item.UUID, item.PriceCode,
                                        item.Name, item.FailureMessage))
                                    {
                                        log.AddLine("iMenuCMS 记录菜品送单成功:" + item.DishNo);
                                    }
                                    else
                                    {
                                        log.AddLine("送菜失败:" + disBll.ErrorMessage);
                                    }
                                }
                                log.AddLine(string.Format("MemberNo   = {0} ", order.MemberNo));
                                log.AddLine(string.Format("PlaceNo    = {0} ", department));
                                log.AddLine(string.Format("TableNo    = {0} ", tableCode));
                                log.AddLine(string.Format("FoodInfo   = {0} ", foodInfo));
                                log.AddLine(string.Format("EmployeeNo = {0} ", workNumber));


                                // The same variable now holds the reply to the order call, and
                                // later checks read this reply, not the table-open reply.
                                returnOpenCode = ws.SendOrder(order.MemberNo, department, tableCode, foodInfo, workNumber, out QM_errMsg);

                                switch (returnOpenCode)
                                {
                                    case "0"://下单失败
                                        rs.Result = false;
                                        rs.Message = QM_errMsg;
                                        rs.Code = -1;
                                        log.AddLine("送菜失败:" + QM_errMsg);
                                        // Replies "0" and "1" take the same steps: the call fails
                                        // with the remote message, and the whole local order,
                                        // including the dishes just added, is deleted.
                                        if (ordBll.Delete(new Guid(order.OrderId)))
                                        {
                                            log.AddLine(string.Format("因第三方系统返回台号错误，Cms删除订单 {0}", order.OrderId));
                                        }
                                        else
                                        {
                                            log.AddLine(string.Format("因第三方系统返回台号错误，Cms删除订单 {0},但删除失败{1}", order.OrderId, ordBll.ErrorMessage));
                                        }
                                        break;
                                    case "1"://下单失败睇台号是否错误
                                        rs.Result = false;
                                        rs.Message = QM_errMsg;
                                        rs.Code = -1;
                                        log.AddLine("送菜失败:" + QM_errMsg);
                                        if (ordBll.Delete(new Guid(order.OrderId)))
                                        {
                                            log.AddLine(string.Format("因第三方系统返回台号错误，Cms删除订单 {0}", order.OrderId));
                                        }
                                        else
                                        {
                                            log.AddLine(string.Format("因第三方系统返回台号错误，Cms删除订单 {0},但删除失败{1}", order.OrderId, ordBll.ErrorMessage));
                                        }
                                        break;
                                    // Reply "2" means only part of the dishes were accepted and
                                    // still counts as success; the dishes that were not accepted
                                    // are handled just below.
                                    case "2":
                                        //部分送单成功，部分不成功 2015-01-13
                                        rs.Result = true;
                                        rs.Message = QM_errMsg;
                                        rs.Code = 0;
                                        log.AddLine("送菜成功:" + QM_errMsg);
                                        break;
                                    case "3"://送单成功
                                        rs.Result = true;
                                        rs.Message = QM_errMsg;
                                        rs.Code = 0;
                                        log.AddLine("送菜成功:" + QM_errMsg);
                                        break;
                                    // An unrecognised reply sets nothing here, and the final check
                                    // below then treats it as success.
                                    default:
                                        break;
                                }
                                log.AddLine(string.Format("OEM返回信息：{0} {1}", returnOpenCode, QM_errMsg));
                                // The statuses come from GetOrderDishStatus reading the reply
                                // message; each entry's Code is used as a dish key and that dish
                                // is deleted from the local order, so the stored dishes match what
                                // the remote system took.
                                odsList = GetOrderDishStatus(QM_errMsg);
                                rs.OrderDishSendResult = odsList;
                                if (odsList != null && odsList.Count > 0)
                                {
                                    for (int i = 0; i < odsList.Count; i++)
                                    {
                                        if (disBll.Delete(new Guid(order.OrderId), odsList[i].Code))
                                        {
                                            log.AddLine(string.Format("Cms删除订单菜品 {0}", odsList[i].Code));
                                        }
                                        else
                                        {
                                            log.AddLine(string.Format("Cms删除订单菜品失败 {0}", odsList[i].Code));
                                        }
                                    }
                                }


                                #region 修改订单
                                // Load must come first because the update passes back the SpecNo
                                // and TimeType just read from the stored order, keeping those two
                                // values unchanged while the rest come from the request.
                                if (ordBll.Load(orderId.Value))
                                {
                                    if (ordBll.Update(orderId.Value, order.GuestNum, order.Children, ordBll.SpecNo, new Guid(order.TableId),
                                         order.Comment, ordBll.TimeType, order.ServiceCharge,
                                        order.DishPrice, order.TotalPrice, order.LanguageId))
                                    {
                                        log.AddLine("订单修改成功:" + ordBll.OrderId);
                                    }
                                    else
                                    {
                                        log.AddLine("订单修改失败:" + ordBll.ErrorMessage);
                                    }

                                }
                                else
                                {
                                    log.AddLine("订单修改失败:" + ordBll.ErrorMessage);
                                }
                                #endregion

                                // Replies "0" and "1" refused the order and deleted it: their
                                // failure stands.
                                if (returnOpenCode != "0" && returnOpenCode != "1")
                                {
                                    log.AddLine(string.Format("送单成功！订单编号:{0}菜肴数量:{1}", orderId, listDish.Count()));
                                    rs.Code = 0;
                                    rs.Result = true;
                                    rs.Message = order.OrderId;
                                }
                            }
                            else
                            {

                                // When the table could not be opened, no dish is written locally
                                // and the order created above is left in place.
                                rs.Code = -1;
                                rs.Result = false;
                                rs.Message = QM_errMsg;
                            }
                        }
                        #endregion
                        break;
                    case EnumOem.三度金字招牌:
                        log.AddLine("三度金字招牌");
                        #region 三度金字招牌
                        // Login is checked first with the work number and the confirm code from
                        // the order view; the two later requests send the same credentials again.
                        Login loginInfo = new Login()
                        {
                            psw = password,
                            uid = workNumber
                        };

                        //以登录名和密码是否验证成功判断
                        //验证成功才继续  
                        string loginJson = JsonConvert.SerializeObject(loginInfo);

                        //获取登录是否成功 
                        string loginResultJson = Http.HttpGet(Common.OemWebServiceUrl + "?login=" + loginJson);
                        //{"message":"password is wrong","result":"false"}
                        object loginResultObj = JsonConvert.DeserializeObject(loginResultJson, typeof(LoginResult));

                        // Only the exact string "false" stops the flow with Code 101; any other
                        // value continues. A reply that deserializes to null makes this property
                        // read throw, which ends in the catch.
                        if (((LoginResult)loginResultObj).result == "false")
                        {
                            rs.Code = 101;
                            rs.Result = false;
                            rs.Message = ((LoginResult)loginResultObj).message;
                        }
                        else
                        {
                            Interface.Sando.OpenTable sandoTableInfo = new Interface.Sando.OpenTable();
                            sandoTableInfo.uid = workNumber;
                            sandoTableInfo.psw = password;
                            sandoTableInfo.tid = tableCode;
                            sandoTableInfo.peoplecount = order.GuestNum.ToString();
                            // The table-open data is assigned to the Login-typed variable;
                            // SerializeObject writes the object's runtime type, so the table id
                            // and guest count are included in the JSON.
                            loginInfo = sandoTableInfo;

                            loginJson = JsonConvert.SerializeObject(loginInfo);

                            loginResultJson = Http.HttpGet(Common.OemWebServiceUrl + "?opentable=" + loginJson);

                            //以结果为true 或  
                            //error=101(不准多台使用) 验证可以继续           

                            loginResultObj = JsonConvert.DeserializeObject(loginResultJson, typeof(Result));

                            // The table-open step fails with Code 102 only when result is "false"
                            // and error is not "101"; error "101" is accepted so the order can
                            // still be sent.
                            if (((Result)loginResultObj).result == "false" && ((Result)loginResultObj).error != "101")
                            {
                                rs.Code = 102;
                                rs.Result = false;
                                rs.Message = ((Result)loginResultObj).message;
                            }
                            else
                            {
                                Interface.Sando.Order sandoOrderInfo = new Interface.Sando.Order();
                                sandoOrderInfo.uid = workNumber;
                                sandoOrderInfo.psw = password;
                                sandoOrderInfo.tid = tableCode;
                                sandoOrderInfo.items = new List<Interface.Sando.OrderItem>();

                                // Each dish becomes one request item (dish number, quantity, unit
                                // and spec code as cookway) and is also written to the local order
                                // in the same pass.
                                foreach (var item in listDish)
                                {
                                    List<SpecCode> listSpecCode = new List<SpecCode>();
                                    DataContractJsonSerializer serializerSpecCode = new DataContractJsonSerializer(typeof(List<SpecCode>));
                                    MemoryStream msSpecCode = new MemoryStream(System.Text.Encoding.Unicode.GetBytes(item.Spec));
                                    listSpecCode = (List<SpecCode>)serializerSpecCode.ReadObject(msSpecCode);
                                    // Spec code is derived exactly as in the web service branch:
                                    // concatenated Codes when the first Code is not "", else the
                                    // first Descript.
                                    string specCode = "";
                                    if (listSpecCode.Count() > 0)
                                    {
                                        if (listSpecCode[0].Code != "")
                                        {
                                            foreach (var s in listSpecCode)
                                            {
                                                specCode += s.Code;
                                            }
                                        }
                                        else
                                            specCode = listSpecCode[0].Descript;
                                    }
                                    Interface.Sando.OrderItem orderItem = new Interface.Sando.OrderItem();
                                    orderItem.id = item.DishNo;
                                    orderItem.qty = item.Num.ToString();
                                    orderItem.unit = item.Unit;
                                    orderItem.cookway = specCode;
                                    sandoOrderInfo.items.Add(orderItem);
                                    #region 存db
                                    Guid? orderDishId = Guid.Empty;
                                    // Local dish rows are written before the order request is
                                    // sent, so they remain even if the service then rejects the
                                    // order with Code 103.
                                    if (disBll.Add(ref orderDishId, item.Num, specCode, item.UnitPrice, item.Discount, item.Price,
                                        item.BatchNo, orderId.Value, new Guid(item.DishId), new Guid(item.EmployeeId), item.UUID, item.PriceCode,
                                        item.Name, item.FailureMessage))
                                    {
                                        log.AddLine("iMenuCMS 记录菜品送单成功:" + item.DishNo);
                                    }
                                    else
                                    {
                                        log.AddLine("iMenuCMS 记录菜品送单失败:" + disBll.ErrorMessage);
                                    }
                                    #endregion
                                }

                                loginJson = "";
                                loginJson = JsonConvert.SerializeObject(sandoOrderInfo);

                                // The whole item list goes out in a single "order" query
                                // parameter; the remote result decides between Code 103 and
                                // success.
                                loginResultJson = Http.HttpGet(Common.OemWebServiceUrl + "?order=" + loginJson);

                                loginResultObj = JsonConvert.DeserializeObject(loginResultJson, typeof(Result));

                                if (((Result)loginResultObj).result == "false")
                                {
                                    rs.Code = 103;
                                    rs.Result = false;
                                    rs.Message = ((Result)loginResultObj).message;
                                }
                                else
                                {
                                    // Success here sets no Message, unlike the other branches,
                                    // which return the order id.
                                    rs.Code = 0;
                                    rs.Result = true;
                                }
                            }
                        }

                        #endregion
                        break;
                    case EnumOem.正威:
                        sbUnknowFood.Clear();
                        // This helper also receives the work number and the order view row, which
                        // is null when the view lookup found nothing.
                        RalneBexSendOrder(sbUnknowFood, rs, workNumber, orderId, listDish, ordBll, disBll, vo);
                        log.AddLine(sbUnknowFood.ToString());
                        break;

                    case EnumOem.西软://西软单独处理价格 2014-7-10
                        // Dishes are stored with AddOem and the raw Spec JSON, with no spec code
                        // derived. The first failed insert marks the order as failed and throws,
                        // so dishes already inserted stay and the catch returns Code -1.
                        foreach (OrderDish item in listDish)
                        {
                            Guid? orderDishId = Guid.Empty;
                            if (!disBll.AddOem(ref orderDishId, item.Num, item.Spec, item.UnitPrice, item.Discount, item.Price,
                                item.BatchNo, orderId.Value, new Guid(item.DishId), new Guid(item.EmployeeId), item.UUID, item.PriceCode,
                                item.Name, item.FailureMessage))
                            {
                                log.AddLine("送菜失败:" + disBll.ErrorMessage);
                                ordBll.Failure(orderId.Value);
                                throw new Exception(string.Format("送菜失败,订单作废:{0}", order.ToString()));
                            }
                        }
                        #region 修改订单
                        // Same Load-then-Update step as above, keeping the stored SpecNo and
                        // TimeType; a failure to load or update returns Code -1 with the error
                        // text.
                        if (ordBll.Load(orderId.Value))
                        {
                            if (ordBll.Update(orderId.Value, order.GuestNum, order.Children, ordBll.SpecNo, new Guid(order.TableId),
                               order.Comment, ordBll.TimeType, order.ServiceCharge,
                               order.DishPrice, order.TotalPrice, order.LanguageId))
                            {
                                log.AddLine("订单修改成功:" + ordBll.OrderId);
                                // With NoOem set, success is reported once the update succeeds;
                                // otherwise the order's processing state is read before deciding.
                                if (Common.NoOem)
                                {
                                    log.AddLine(string.Format("送单成功！订单编号:{0}菜肴数量:{1}", orderId, listDish.Count()));

                                    rs.Code = 0;
                                    rs.Result = true;
                                    rs.Message = ordBll.OrderId.ToString();
                                }
                                else
                                {
                                    byte? state = (byte)0;
                                    string message = "";
                                    // A false return means no state was obtained and is reported
                                    // as a timeout (Code 150); a state obtained but not equal to 2
                                    // fails with Code 151 and the returned message; state 2 means
                                    // the order was processed.
                                    if (ordBll.OrderProcessed(orderId, ref state, ref message))
                                    {

                                        if ((state == 2) && (state != null))
                                        {//送单成功
                                            log.AddLine(string.Format("送单成功！订单编号:{0}菜肴数量:{1}", orderId, listDish.Count()));

                                            rs.Code = 0;
                                            rs.Result = true;
                                            rs.Message = ordBll.OrderId.ToString();
                                        }
                                        else
                                        {//送单失败
                                            log.AddLine(string.Format("送单失败！{0}", message));
                                            rs.Code = 151;
                                            rs.Result = false;
                                            rs.Message = message;
                                        }
                                    }
                                    else
                                    {//状态未知
                                        log.AddLine("送单状态未知，超时错误！");
                                        rs.Code = 150;
                                        rs.Result = false;
                                        rs.Message = "送单超时！";
                                    }

                                }
                            }
                            else
                            {
                                log.AddLine("订单修改失败:" + ordBll.ErrorMessage);
                                rs.Code = -1;
                                rs.Result = false;
                                rs.Message = "订单修改失败:" + ordBll.ErrorMessage;
                            }
                        }
                        else
                        {
                            log.AddLine("订单修改失败:" + ordBll.ErrorMessage);
                            rs.Code = -1;
                            rs.Result = false;
                            rs.Message = "订单修改失败:" + ordBll.ErrorMessage;
                        }
                        #endregion

                        log.AddLine(string.Format("送单成功！订单编号:{0}菜肴数量:{1}", orderId, listDish.Count()));

                        break;

                    case EnumOem.宇通:

                        sbUnknowFood.Clear();
                        SimpleSendOrder(order, sbUnknowFood, rs, orderId, listDish, ordBll, disBll);
                        log.AddLine(sbUnknowFood.ToString());
                        break;
                    case EnumOem.引力网络:
                        #region 引力网络
                        // This branch logs each dish's price code and stores the dish with Add and
                        // the raw Spec JSON; the first failed insert marks the order failed and
                        // throws, as in the branch above.
                        foreach (OrderDish item in listDish)
                        {
                            log.AddLine("价格序号:" + item.PriceCode);
                            Guid? orderDishId = Guid.Empty;
                            if (!disBll.Add(ref orderDishId, item.Num, item.Spec, item.UnitPrice, item.Discount, item.Price,
                                item.BatchNo, orderId.Value, new Guid(item.DishId), new Guid(item.EmployeeId), item.UUID, item.PriceCode,
                                 item.Name, item.FailureMessage))
                            {
                                log.AddLine("送菜失败:" + disBll.ErrorMessage);
                                ordBll.Failure(orderId.Value);
                                throw new Exception(string.Format("送菜失败,订单作废:{0}", order.ToString()));
                            }
                        }
                        #region 修改订单
                        if (ordBll.Load(orderId.Value))
                        {
                            // After a successful update the dishes are passed to DoPrint, then the
                            // same NoOem and processing-state checks as above decide the result
                            // (success, 150 or 151).
                            if (ordBll.Update(orderId.Value, order.GuestNum, order.Children, ordBll.SpecNo, new Guid(order.TableId),
                               order.Comment, ordBll.TimeType, order.ServiceCharge, order.DishPrice,
                                order.TotalPrice, order.LanguageId))
                            {
                                //打印章
                                disBll.DoPrint(orderId.Value);
                                log.AddLine("订单菜肴打印状态修改成功:" + ordBll.OrderId);
                                log.AddLine("订单修改成功:" + ordBll.OrderId);
                                if (Common.NoOem)
                                {
                                    log.AddLine(string.Format("送单成功！订单编号:{0}菜肴数量:{1}", orderId, listDish.Count()));
                                    rs.Code = 0;
                                    rs.Result = true;
                                    rs.Message = ordBll.OrderId.ToString();
                                }
                                else
                                {
                                    byte? state = (byte)0;
                                    string message = "";
                                    if (ordBll.OrderProcessed(orderId, ref state, ref message))
                                    {
                                        if ((state == 2) && (state != null))
                                        {//送单成功
                                            log.AddLine(string.Format("送单成功！订单编号:{0}菜肴数量:{1}", orderId, listDish.Count()));
                                            rs.Code = 0;
                                            rs.Result = true;
                                            rs.Message = ordBll.OrderId.ToString();
                                        }
                                        else
                                        {//送单失败
                                            log.AddLine(string.Format("送单失败！{0}", message));
                                            rs.Code = 151;
                                            rs.Result = false;
                                            rs.Message = message;
                                        }
                                    }
                                    else
                                    {//状态未知
                                        log.AddLine("送单状态未知，超时错误！");
                                        rs.Code = 150;
                                        rs.Result = false;
                                        rs.Message = "送单超时！";
                                    }
                                }
                            }
                            else
                            {
                                log.AddLine("订单修改失败:" + ordBll.ErrorMessage);
                                rs.Code = -1;
                                rs.Result = false;
                                rs.Message = "订单修改失败:" + ordBll.ErrorMessage;
                            }

                        }
                        else
                        {
                            log.AddLine("订单修改失败:" + ordBll.ErrorMessage);
                            rs.Code = -1;
                            rs.Result = false;
                            rs.Message = "订单修改失败:" + ordBll.ErrorMessage;
                        }
                        #endregion
                        log.AddLine(string.Format("送单成功！订单编号:{0}菜肴数量:{1}", orderId, listDish.Count()));

                        #endregion
                        break;
                    case EnumOem.简单模式:
                        sbUnknowFood.Clear();
                        // Same delegation to SimpleSendOrder as the first and the sixth case.
                        SimpleSendOrder(order, sbUnknowFood, rs, orderId, listDish, ordBll, disBll);
                        log.AddLine(sbUnknowFood.ToString());
                        break;
                    default:
                        break;
                }

                // Logs the final Result and Message for every branch that reaches the end without
                // throwing.
                log.AddLine(string.Concat("操作完成,返回内容:", rs.Result.ToString(), rs.Message));
                return rs;
            }
            catch (Exception ex)
            {
                // Every exception in the try, from JSON parsing and Guid parsing to failed remote
                // calls and the deliberate throws after a dish insert fails, is turned into Code
                // -1 with the exception message.
                log.AddLineFailure(ex.ToString());
                rs.Code = -1;
                rs.Result = false;
                rs.Message = ex.Message;
                return rs;
            }
            finally
            {
                // Runs on every path, including the early return after a failed order creation and
                // the catch, so the log is always written.
                log.Save();
            }
        }

        #endregion

    }
}
