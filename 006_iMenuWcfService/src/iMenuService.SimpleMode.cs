/*
 * Handles the simple-mode calls of the iMenu service: passing tasks on to the OEM side, staff
 * login, and sending a whole order in one call. Each entry point creates a Logger on
 * Common.LogFileName, writes a header and its inputs, and calls log.Save in a finally block, so
 * the log is written whether the call returns or throws. ProcessTask passes the task to
 * OrderOperation.TaskAdd; for methods "1" and "20" it then replaces the reply with data built from
 * the local database. SimpleLoginV2 picks a login path from Common.CurrentOem. SimpleOrderAddOnce
 * creates or reuses an order, adds its dishes, updates the order header, and then may wait for OEM
 * confirmation through OrderProcessed.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Text;
using telveDor;
using iMenuWcfService.Helper;
using System.Runtime.Serialization.Json;
using System.IO;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using iMenuOemLib;
using Newtonsoft.Json.Converters;
using iMenuWcfService.Business.OEM;
using iMenuWcfService.Interface;

namespace iMenuWcfService
{
    public partial class iMenuService : IiMenuService
    {
        /// <summary>
        /// 下发任务到OEM
        /// </summary>
        private InvokeResultTask ProcessTask(string taskName, string taskId, string method, OrderTask task)
        {
            // Each call gets its own Logger; lines build up in it and are written only by log.Save
            // in the finally block.
            Logger log = new Logger(Common.LogFileName);
            log.Divide();
            log.AddLine("-------=== ProcessTask ===---------");
            log.AddLine(string.Format("taskName   = {0}", taskName));
            log.AddLine(string.Format("taskId   = {0}", taskId));
            log.AddLine(string.Format("method   = {0}", method));
            // The whole task object is serialized into the log, including its raw Content JSON.
            log.AddLine(string.Format("task   = {0}", JsonConvert.SerializeObject(task)));

            // Result and Message are set only after the switch below, or in the catch block, so
            // every return path fills both.
            InvokeResultTask result = new InvokeResultTask();
            try
            {
                OrderOperation ot = new OrderOperation();
                // The connection string must be set before TaskAdd, because the OEM call gets its
                // database through this property.
                ot.ConnectString = Common.DbConnectString;                      //新增连接串供OEM调用

                string message = "";
                // new Guid(taskId) throws FormatException on a malformed id, and the catch block
                // turns that into Result=false. message is passed by ref and carries the OEM reply
                // on success or its error text on failure.
                bool isSuccess = ot.TaskAdd(new Guid(taskId), method, task.Content, ref message);   //调用OEM执行任务

                if (isSuccess)       //调用OEM成功
                {
                    log.AddLineSuccess();
                    log.AddLine(string.Format("返回内容:{0}", message));

                    // A null reply becomes an empty string, so Content is never null after a
                    // successful OEM call.
                    message = message ?? "";
                    result.Content = message;

                    // Only methods "1" and "20" get extra handling; for any other code Content
                    // stays the raw OEM reply.
                    switch (method)     
                    {
                        // Method 1 makes sure the employee exists locally and returns the local
                        // employee id in Content instead of the OEM reply.
                        case "1":        //拉取工号 【sessionid维护-1】

                            if (isSuccess)
                            {
                                telveDor.Employee employee = new telveDor.Employee(Common.DbConnectString);
                                // If Content lacks a key, the JObject indexer returns null and the
                                // ToString call throws; the catch block then reports a failure.
                                JObject task_content = JObject.Parse(task.Content);
                                var EmployeeNo = task_content["EmployeeNo"].ToString();
                                var ConfirmCode = task_content["ConfirmCode"].ToString();
                                var DeviceUdid = task_content["DeviceUdid"].ToString();

                                telveDor.Device d = new telveDor.Device(Common.DbConnectString);
                                // new Guid() is Guid.Empty, and it stays that way if the device
                                // lookup fails, so a new employee may be added with an empty
                                // department id.
                                Guid departmentid = new Guid();
                                if (d.Load(DeviceUdid))
                                {
                                    departmentid = d.DepartmentID;

                                    log.AddLine("部门编号:" + departmentid.ToString());
                                }
                                else
                                {
                                    log.AddLineFailure("根据设备Udid取部门编号失败!");
                                }

                                // For an existing work number, Content becomes its EmployeeId; the
                                // stored confirm code is left as it is.
                                if (employee.Load(EmployeeNo))       //现有工号
                                {
                                    result.Content = employee.EmployeeId.ToString();
                                }
                                else     //新增工号
                                {
                                    Guid? employeeId = new Guid();
                                    // employeeId is filled by ref with the new id. ConfirmCode is
                                    // passed twice, once through the Md5.MD5 helper and once as
                                    // given; EmployeeNo fills several of the name and number
                                    // arguments.
                                    if (employee.Add(ref employeeId, EmployeeNo, "", EmployeeNo, ELMEVEX.Framework.Security.Md5.MD5(ConfirmCode),
                                        EmployeeNo, ConfirmCode, departmentid))
                                    {
                                        result.Content = employeeId.ToString();
                                    }
                                    else
                                    {
                                        // Clearing isSuccess here makes the final Result false,
                                        // and Message becomes employee.ErrorMessage, while Content
                                        // still holds the OEM reply.
                                        isSuccess = false;
                                        message = employee.ErrorMessage;
                                        log.AddLineFailure(message);
                                    }
                                }
                            }
                            else
                            {
                                result.Message = message;
                            }

                            break;

                        // Method 20 turns the tables of one area into a status list for the
                        // device's department.
                        case "20":      //请求物理桌的实时状态
                            TableBox tb = new TableBox(Common.DbConnectString);
                            JObject task_content1 = JObject.Parse(task.Content);
                            var AreaId = task_content1["AreaId"].ToString();
                            var udid = task_content1["Udid"].ToString();

                            // The department comes from GetDepartmentId with the Udid in the
                            // content; new Guid(AreaId) throws on a malformed area id.
                            List<TableBox> TableBoxObject = tb.List(GetDepartmentId(udid), new Guid(AreaId));

                            // When no tables are found, Content keeps the OEM reply instead of an
                            // empty list.
                            if (TableBoxObject != null && TableBoxObject.Count() > 0)
                            {
                                InvokeResultTablesStatus content = new InvokeResultTablesStatus();

                                foreach (var tableitem in TableBoxObject)        //台位迭代
                                {
                                    // The stored numeric status is cast straight to
                                    // EnumTableStatus, so its meaning depends on the enum's
                                    // values.
                                    EnumTableStatus Status = (EnumTableStatus)(tableitem.Status);

                                    content.Tables.Add(new TableStatus() { TableId = tableitem.TableBoxId.ToString(), TableNo = tableitem.Code, Name = tableitem.Name, Status = Status });
                                }

                                // Content becomes the JSON of all tables, for example
                                // {"Tables":[{TableId, TableNo, Name, Status}, ...]} with one
                                // entry per TableBox.
                                result.Content = JsonConvert.SerializeObject(content);
                            }

                            break;
                    }
                }
                else
                {
                    // On OEM failure message holds the OEM error text, and it is copied into
                    // result.Message below.
                    log.AddLineFailure(message);
                }  


                // These are set after the switch, so a failure in case 1 still ends as
                // Result=false. On success Message repeats the OEM reply, or holds the employee
                // error.
                result.Result = isSuccess;
                result.Message = message;

                log.AddLine(string.Format("返回给iPad信息:{0}", JsonConvert.SerializeObject(result)));
                return result;
            }
            catch (Exception ex)
            {
                // Any exception (a bad Guid, bad JSON or a database error) ends here with
                // Result=false and only ex.Message returned; Content may keep a value set before
                // the throw.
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



        #region 基础服务

        /// <summary>
        /// 简单登录验证
        /// </summary>
        [Obsolete("该接口已过时,弃用")]
        Employee IiMenuService.SimpleLogin(string udid, string employeeNo, string password)
        {
            // The password is never written to the log; only asterisks are.
            Logger log = new Logger(Common.LogFileName);
            log.Divide();
            log.AddLine("-------=== SimpleLogin ===---------");
            log.AddLine(string.Format("employeeNo   = {0}", employeeNo));
            log.AddLine(string.Format("password   = {0}", "******"));
            try
            {
                // The device lookup only affects the log; a missing device does not stop the
                // login.
                telveDor.Device d = new telveDor.Device(Common.ConnectString());
                if (d.Load(udid))
                {
                    // 是否为确认的iPad
                    string temp = d.Code;
                    log.AddLineSuccess();
                }
                else
                {
                    log.AddLineFailure(d.ErrorMessage);
                }
                telveDor.Employee e = new telveDor.Employee(Common.ConnectString());
                // Login fills iPad by ref with the device id tied to this login; it starts as
                // Guid.Empty.
                Guid? iPad = Guid.Empty;
                // A null employeeNo throws here, and the catch block makes the method return null.
                var code = employeeNo.Trim();
                if (e.Login(code, password, udid, ref iPad))
                {
                    log.AddLine(string.Format("登录成功！工号{0} iPad:{1}", employeeNo, iPad));
                    // The returned DTO carries the employee id, work number, gender, title, name,
                    // confirm code and the iPad id as strings.
                    Employee employee = new Employee(e.EmployeeId.ToString(), e.WorkNo, e.Gender, e.Title, e.Name, e.ConfirmCode, iPad.ToString());
                    return employee;
                }
                else
                {
                    log.AddLine(string.Format("登录失败！工号{0},密码{1}，返回信息{2}", employeeNo, "******", e.ErrorMessage));
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only logged; control falls through to the final return null.
                log.AddLine(ex.ToString());
            }
            finally
            {
                log.Save();
            }
            // Callers get null both for a failed login and for an exception, so the two cannot be
            // told apart.
            return null;
        }

        /// <summary>
        /// 简单登录验证
        /// </summary>
        InvokeResult IiMenuService.SimpleLoginV2(string udid, string employeeNo, string password)
        {
            Logger log = new Logger(Common.LogFileName);
            log.Divide();
            log.AddLine("-------=== SimpleLoginV2 ===---------");
            log.AddLine(string.Format("udid   = {0}", udid));
            log.AddLine(string.Format("employeeNo   = {0}", employeeNo));
            log.AddLine(string.Format("password   = {0}", "******"));

            // result is returned as constructed if Common.CurrentOem matches none of the cases
            // below.
            InvokeResult result = new InvokeResult();
            // terminalNo stays empty when the device is unknown, and the prinovan branch still
            // sends it to the OEM procedure.
            string terminalNo = "";
            try
            {
                telveDor.Device d = new telveDor.Device(Common.ConnectString());
                if (d.Load(udid))                //取终端的终端号
                {
                    terminalNo = d.Code;
                }
                else
                {
                    log.AddLine("指定设备不存在！");
                }

                // Each configured OEM has its own check of the credentials; on success the local
                // employee id is returned in Message, not in Content.
                switch (Common.CurrentOem)
                {
                    case EnumOem.prinovan:

                        // Uses the "Oem" entry of the configuration connection strings; if that
                        // entry is missing, the access throws and the outer catch reports it.
                        iMenuOemLib.dbDataContext bdh = new iMenuOemLib.dbDataContext(ConfigurationManager.ConnectionStrings["Oem"].ConnectionString.ToString());
                        try
                        {
                            // Calls the p_yl_ipad_login stored procedure with work number,
                            // password and terminal number, and takes its single result row.
                            var OemResult = bdh.p_yl_ipad_login(employeeNo, password, terminalNo).SingleOrDefault<p_yl_ipad_loginResult>();

                            // A ret value of 0 means the OEM accepted the login; any other value
                            // returns the procedure's message text.
                            if (OemResult.ret == 0 && OemResult.ret != null)
                            {
                                log.AddLine("登录成功！");
                                telveDor.Employee e = new telveDor.Employee(Common.ConnectString());
                                if (e.Load(employeeNo))
                                {
                                    // After an OEM login succeeds, the password is stored as the
                                    // local confirm code before the id is returned.
                                    e.UpdateConfirmCode(e.EmployeeId, password);
                                    result.Message = e.EmployeeId.ToString();
                                    result.Result = true;
                                }
                                else
                                {
                                    result.Result = false;
                                    result.Message = "该员工在CMS中不存在";
                                }
                            }
                            else
                            {
                                result.Result = false;
                                result.Message = OemResult.message;
                                log.AddLine("登录失败！" + OemResult.message);
                            }
                        }
                        finally
                        {
                            // The data context is disposed in this inner finally even when the
                            // procedure call throws.
                            bdh.Dispose();
                        }

                        break;

                    case EnumOem.solvotor:

                        string code = "";

                        // The TMallService web service client's Login returns "1" on success; on
                        // failure the out parameter code holds the reason, which is returned as
                        // Message.
                        TMallService.IMenuWS qm = new TMallService.IMenuWS();
                        try
                        {
                            var OemResult = qm.Login(employeeNo, password, out code);

                            if (OemResult == "1")
                            {
                                log.AddLine("登录成功！");
                                telveDor.Employee e = new telveDor.Employee(Common.ConnectString());
                                if (e.Load(employeeNo))
                                {
                                    // Unlike the prinovan branch, this path does not update the
                                    // local confirm code.
                                    result.Message = e.EmployeeId.ToString();         //返回员工编号
                                    log.AddLine("员工编号：" + result.Message);
                                    result.Result = true;
                                }
                                else
                                {
                                    result.Result = false;
                                    result.Message = "该员工在CMS中不存在";
                                }
                            }
                            else
                            {
                                result.Result = false;
                                result.Message = code;
                                log.AddLine("登录失败！" + code);
                            }
                        }
                        finally
                        {
                            qm.Dispose();
                        }
                        break;
                    // dalvatia checks the login against the local employee table only. On failure
                    // the caller always gets the fixed "not in CMS" text, and the real reason from
                    // ErrorMessage goes only to the log.
                    case EnumOem.dalvatia:

                        telveDor.Employee e1 = new telveDor.Employee(Common.ConnectString());
                        Guid? iPad = Guid.Empty;
                        var code1 = employeeNo.Trim();
                        if (e1.Login(code1, password, udid, ref iPad))
                        {
                            log.AddLine(string.Format("登录成功！工号{0} iPad:{1}", employeeNo, iPad));
                            result.Message = e1.EmployeeId.ToString();         //返回员工编号
                            result.Result = true;
                        }
                        else
                        {
                            log.AddLine(string.Format("登录失败！工号{0},密码{1}，返回信息{2}", employeeNo, "******", e1.ErrorMessage));
                            result.Result = false;
                            result.Message = "该员工在CMS中不存在";
                        }

                        break;

                    // Same local login path as the dalvatia branch.
                    case EnumOem.宇通:

                        telveDor.Employee e2 = new telveDor.Employee(Common.ConnectString());
                        Guid? iPad2 = Guid.Empty;
                        var code2 = employeeNo.Trim();
                        if (e2.Login(code2, password, udid, ref iPad2))
                        {
                            log.AddLine(string.Format("登录成功！工号{0} iPad:{1}", employeeNo, iPad2));
                            result.Message = e2.EmployeeId.ToString();         //返回员工编号
                            result.Result = true;
                        }
                        else
                        {
                            log.AddLine(string.Format("登录失败！工号{0},密码{1}，返回信息{2}", employeeNo, "******", e2.ErrorMessage));
                            result.Result = false;
                            result.Message = "该员工在CMS中不存在";
                        }

                        break;

                    // Same local login path as the dalvatia branch.
                    case EnumOem.简单模式:
                        telveDor.Employee e3 = new telveDor.Employee(Common.ConnectString());
                        Guid? iPad3 = Guid.Empty;
                        var code3 = employeeNo.Trim();
                        if (e3.Login(code3, password, udid, ref iPad3))
                        {
                            log.AddLine(string.Format("登录成功！工号{0} iPad:{1}", employeeNo, iPad3));
                            result.Message = e3.EmployeeId.ToString();         //返回员工编号
                            result.Result = true;
                        }
                        else
                        {
                            log.AddLine(string.Format("登录失败！工号{0},密码{1}，返回信息{2}", employeeNo, "******", e3.ErrorMessage));
                            result.Result = false;
                            result.Message = "该员工在CMS中不存在";
                        }
                        break;

                    // Same local login path as the dalvatia branch.
                    case EnumOem.正威:

                        telveDor.Employee e4 = new telveDor.Employee(Common.ConnectString());
                        Guid? iPad4 = Guid.Empty;
                        var code4 = employeeNo.Trim();
                        if (e4.Login(code4, password, udid, ref iPad4))
                        {
                            log.AddLine(string.Format("登录成功！工号{0} iPad:{1}", employeeNo, iPad4));
                            result.Message = e4.EmployeeId.ToString();         //返回员工编号
                            result.Result = true;
                        }
                        else
                        {
                            log.AddLine(string.Format("登录失败！工号{0},密码{1}，返回信息{2}", employeeNo, "******", e4.ErrorMessage));
                            result.Result = false;
                            result.Message = "该员工在CMS中不存在";
                        }
                        break;
                }

                return result;
            }
            catch (Exception ex)
            {
                log.AddLineFailure(ex.ToString());
                result.Result = false;
                // Here Message gets the full ex.ToString(), stack trace included, unlike
                // ProcessTask, which returns only ex.Message.
                result.Message = ex.ToString();
                return result;
            }
            finally
            {
                log.Save();
            }
        }


        
        #endregion 基础服务

        #region 点餐

        /// <summary>
        /// 即时送单
        /// </summary>
        /// <returns>订单ID,出错返回null</returns>
        [Obsolete("该接口已过时,弃用")]
        string IiMenuService.SimpleOrderAddOnce(OrderDetail order)
        {
            Logger log = new Logger(Common.LogFileName);
            log.Divide();
            log.AddLine("-------=== SimpleOrderAddOnce ===---------");
            log.AddLine(string.Format("order   = {0}", JsonConvert.SerializeObject(order)));
            // These three values are filled from viewOrder below and are used only in log lines.
            string tableNo = "";
            string deviceNo = "";
            string employeeNo = "";
            try
            {
                Guid? orderId = Guid.Empty;
                // order.Dishes must be a JSON array that matches List<OrderDish>; an empty or null
                // string is refused before any order is created.
                var jsonDeSer = new DataContractJsonSerializer(typeof(List<OrderDish>));
                if (string.IsNullOrEmpty(order.Dishes))
                {
                    throw new Exception("所送点单为空单!");
                }
                // The string is turned into UTF-16 bytes so that DataContractJsonSerializer can
                // read it from a stream.
                var ms = new MemoryStream(Encoding.Unicode.GetBytes(order.Dishes));
                var dishes = jsonDeSer.ReadObject(ms) as List<OrderDish>;
                telveDor.Order o = new telveDor.Order(Common.ConnectString());
                telveDor.OrderDish od = new telveDor.OrderDish(Common.ConnectString());

                // Quotes are removed, so an id sent as a quoted JSON string still parses; a null
                // OrderId throws and the method returns null.
                order.OrderId = order.OrderId.Replace("\"", "");
                // An empty string or Guid.Empty means "create a new order"; orderId then receives
                // the new id from Create, and otherwise it is parsed from the request.
                if (order.OrderId == Guid.Empty.ToString() || order.OrderId == "")
                {
                    if (o.Create(ref orderId, new Guid(order.EmployeeId), new Guid(order.TableId), (byte)order.GuestNum, order.iPadId, order.LanguageId, new Guid(order.MenuId)))
                    {
                        log.AddLine(string.Format("创建订单成功！{0}", orderId));
                        order.OrderId = orderId.ToString();
                    }
                    else
                    {
                        log.AddLine(string.Format("创建订单失败！{0}", o.ErrorMessage));
                        throw new Exception(string.Format("创建订单失败！{0}", o.ErrorMessage));
                    }
                }
                else
                {
                    orderId = new Guid(order.OrderId);
                }
                // The order is read back through viewOrder to get its table code, iPad number and
                // work number; if no row is found, the call aborts.
                using (var db = new telveDor.dbDataContext(Common.ConnectString()))
                {
                    // SingleOrDefault throws if the view holds more than one row for the id, and
                    // the catch block turns that into null.
                    var existsOrder = db.viewOrder.Where(p => p.OrderId == orderId).SingleOrDefault();
                    if (existsOrder != null)
                    {
                        tableNo = existsOrder.TableCode;
                        deviceNo = existsOrder.iPadNo;
                        employeeNo = existsOrder.WorkNo;
                        var departmentNo = existsOrder.DepartmentNo;
                        log.AddLine(string.Format("Table:{0} Device：{1}  Employee: {2}", tableNo, deviceNo, employeeNo));
                    }
                    else
                    {
                        log.AddLine("CMS取订单失败！");
                        throw new Exception("CMS取订单失败！");
                    }
                }
                List<OrderDishStatus> odStatus = new List<OrderDishStatus>();

                // Dishes are added one by one. At the first failing dish the loop stops, o.Failure
                // is called for the whole order, and the exception makes the method return null.
                foreach (var dish in dishes)
                {
                    Guid? orderDishId = Guid.Empty;
                    if (!od.Add(ref orderDishId, dish.Num, dish.Spec, dish.UnitPrice, dish.Discount, dish.Price, dish.BatchNo, orderId.Value,
                        new Guid(dish.DishId), new Guid(dish.EmployeeId), dish.UUID, dish.PriceCode, dish.Name, dish.FailureMessage))
                    {
                        log.AddLine("送菜失败:" + od.ErrorMessage);
                        o.Failure(orderId.Value);
                        throw new Exception(string.Format("送菜失败,订单作废:{0}", order));
                    }
                }
                // The header is updated after the dishes. SpecNo and TimeType are kept from the
                // loaded order; guests, children, table, comment, charges and prices come from the
                // request.
                if (o.Load(orderId.Value))
                {
                    if (o.Update(orderId.Value, order.GuestNum, order.Children, o.SpecNo, new Guid(order.TableId), order.Comment,
                        o.TimeType, order.ServiceCharge, order.DishPrice, order.TotalPrice,order.LanguageId))
                    {
                        log.AddLine("订单修改成功:" + o.OrderId);
                    }
                    else
                    {
                        log.AddLine("订单修改失败:" + o.ErrorMessage);
                        throw new Exception("订单修改失败:" + o.ErrorMessage);
                    }
                }
                else
                {
                    // A failed Load is only logged; the method goes on to the OEM check without
                    // updating the header.
                    log.AddLine("订单修改失败:" + o.ErrorMessage);
                }
                // With Common.NoOem the order counts as sent as soon as the local writes succeed.
                if (Common.NoOem)
                {
                    log.AddLine(string.Format("送单成功！订单编号:{0}菜肴数量:{1}", orderId, dishes.Count()));
                    return orderId.ToString();
                }
                else
                {
                    // OrderProcessed fills orderState and message by ref. Only state 2 counts as
                    // confirmed; any other state, or a false return (treated as a timeout), gives
                    // null.
                    byte? orderState = (byte)0;
                    string message = "";
                    if (o.OrderProcessed(orderId, ref orderState, ref message))       //返回订单状态
                    {
                        if (orderState == 2)
                        {
                            log.AddLine(string.Format("送单成功[OEM确认]！订单编号:{0}菜肴数量:{1}", orderId, dishes.Count()));
                            return orderId.ToString();
                        }
                        else
                        {
                            log.AddLine(string.Format("送单失败[OEM确认]！{0}", message));
                            return null;
                        }
                    }
                    else
                    {
                        log.AddLine("送单状态未知，超时错误！");
                        return null;
                    }
                }

            }
            catch (Exception ex)
            {
                // Every failure path, thrown or logged, ends with null, so callers only see
                // whether an order id came back.
                log.AddLineFailure(ex.ToString());
                return null;
            }
            finally
            {
                log.Save();
            }
        }


        #endregion 点餐
    }
}
