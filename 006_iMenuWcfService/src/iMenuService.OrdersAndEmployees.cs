/*
 * Implements the order, employee and department operations of the service contract for tablet
 * clients. Nearly every method follows one pattern: create a Logger, write a header and the
 * arguments with secrets masked, call a telveDor data object or the data context, then log success
 * or that object's ErrorMessage. Each of those methods calls Save in its finally block, so the log
 * is written on every return path. String arguments are parsed to Guid, short or int inside the
 * try, so malformed input becomes a false, failed or null result rather than a service fault. The
 * private GetDepartmentId turns a device identifier into a department Guid, and GetDepartment
 * builds on it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using iMenuWcfService.Interface;
using iMenuWcfService.Helper;
using System.Collections.Generic;
using System.ServiceModel;
using System.IO;
using System.Configuration;
using Newtonsoft.Json;


namespace iMenuWcfService
{
    public partial class iMenuService : IiMenuService
    {
        #region 订单管理
        /// <summary>
        /// Changes the guest count of an order through a stored procedure on the LINQ data context.
        /// A return value of 0 means success. Any other value gives Result false with no Message;
        /// only the log records the failure text.
        /// </summary>
        InvokeResult IiMenuService.OrderChangeGuestNum(string orderId, string guestNum)
        {
            // Each call gets its own Logger on the shared log file. Divide and the header line
            // mark where this call's entries start. Nothing is persisted until Save runs in the
            // finally block.
            var xLog = new Logger(Common.LogFileName);
            xLog.Divide();
            xLog.AddLine(@"-------=== OrderChangeGuestNum ===---------");
            xLog.AddLine(string.Format("orderId   = {0}", orderId));
            xLog.AddLine(string.Format("guestNum   = {0}", guestNum));

            // Starts with default values. The success path sets only Result, so Message stays at
            // its default.
            InvokeResult _result = new InvokeResult();
            try
            {
                // The using block disposes the data context before the method returns. The finally
                // block below then saves the log.
                using (var xDb = new telveDor.dbDataContext(Common.DbConnectString.ToString()))
                {
                    // Guid.Parse throws FormatException for a malformed orderId. short.Parse
                    // throws OverflowException outside -32768..32767, for example "40000". Both
                    // reach the catch and give Result false with the exception text in Message.
                    if (xDb.OrderChangeGuestNum(System.Guid.Parse(orderId), short.Parse(guestNum)) == 0)
                    {
                        xLog.AddLineSuccess();
                        _result.Result = true;
                    }
                    else
                    {
                        xLog.AddLineFailure("运行失败[存储过程返回不为0]");
                        _result.Result = false;
                    }

                }
                return _result;
            }
            catch (Exception e)
            {
                // Logs the full exception, stack included. The caller gets only e.Message.
                xLog.AddLineFailure(e.ToString());
                _result.Result = false;
                _result.Message = e.Message;
                return _result;
            }
            finally
            {
                xLog.Save();
            }
        }
        #endregion

        #region 员工管理
        /// <summary>
        /// Asks Employee.UpdatePassword to change the password. It receives the old password as
        /// well as the new one, so whatever check applies to the old password happens inside that
        /// call. It returns false on a rejected update, on a malformed employeeId, or on any
        /// exception. The reason appears only in the log.
        /// </summary>
        bool IiMenuService.EmployeeUpdatePassword(string employeeId, string oldPassword, string newPassword)
        {
            var xLog = new Logger(Common.LogFileName);
            xLog.Divide();
            xLog.AddLine(@"-------=== EmployeeUpdatePassword ===---------");
            xLog.AddLine(string.Format("employeeId   = {0}", employeeId));
            // Both passwords are written as a fixed mask, so their values never reach the log
            // file.
            xLog.AddLine(string.Format("oldPassword   = {0}", "******"));
            xLog.AddLine(string.Format("newPassword   = {0}", "******"));
            try
            {
                // The connection string is set by property initializer here rather than through a
                // constructor. It must be set before UpdatePassword runs.
                telveDor.Employee xEmployee = new telveDor.Employee() { ConnectString = Common.DbConnectString.ToString() };
                if (xEmployee.UpdatePassword(System.Guid.Parse(employeeId), oldPassword, newPassword))
                {
                    xLog.AddLineSuccess();
                    return true;
                }
                else
                {
                    // ErrorMessage is read from the same Employee instance straight after the
                    // failed call, so it describes that call.
                    xLog.AddLineFailure(xEmployee.ErrorMessage);
                    return false;
                }

            }
            catch (Exception e)
            {
                xLog.AddLineFailure(e.ToString());
                return false;
            }
            finally
            {
                xLog.Save();
            }
        }
        /// <summary>
        /// Same flow as EmployeeUpdatePassword, but the success path returns without
        /// AddLineSuccess. The saved log for a successful call holds only the header and the
        /// arguments.
        /// </summary>
        bool IiMenuService.EmployeeUpdateConfirmCode(string employeeId, string confirmCode)
        {
            var xLog = new Logger(Common.LogFileName);
            xLog.Divide();
            xLog.AddLine(@"-------=== EmployeeUpdateConfirmCode ===---------");
            xLog.AddLine(string.Format("employeeId   = {0}", employeeId));
            // The confirm code is masked like the passwords above.
            xLog.AddLine(string.Format("confirmCode   = {0}", "******"));
            try
            {
                telveDor.Employee xEmployee = new telveDor.Employee() { ConnectString = Common.DbConnectString.ToString() };
                if (xEmployee.UpdateConfirmCode(System.Guid.Parse(employeeId), confirmCode))
                {
                    return true;
                }
                else
                {
                    xLog.AddLineFailure(xEmployee.ErrorMessage);
                    return false;
                }

            }
            catch (Exception e)
            {
                xLog.AddLineFailure(e.ToString());
                return false;
            }
            finally
            {
                xLog.Save();
            }
        }
        #endregion

        #region 供应方管理
        /// <summary>
        /// Resolves a device identifier to a department Guid and has three outcomes. A loaded
        /// device gives its DepartmentID. An unknown device gives the Guid from the
        /// DefaultDepartment app setting. An exception gives Guid.Empty. If that setting is
        /// missing, new Guid(null) throws inside the try, so that case also ends as Guid.Empty.
        /// Callers therefore always get a Guid and never an exception.
        /// </summary>
        private System.Guid GetDepartmentId(string udid)
        {
            var xLog = new Logger(Common.LogFileName);
            xLog.Divide();
            xLog.AddLine(@"-------=== GetDepartmentId ===---------");
            xLog.AddLine(string.Format("udid   = {0}", udid));
            try
            {
                // This Device gets the connection string through a property initializer rather
                // than the constructor used by the public overload below.
                telveDor.Device xDevice = new telveDor.Device() { ConnectString = Common.DbConnectString };
                if (xDevice.Load(udid))
                {
                    xLog.AddLine(string.Format("xDevice.DepartmentID   = {0}", xDevice.DepartmentID));
                    xLog.AddLineSuccess();
                    return xDevice.DepartmentID;
                }
                else
                {
                    xLog.AddLineFailure(xDevice.ErrorMessage);
                    // This is the fallback for unregistered devices. A setting that is not a valid
                    // Guid throws here and is turned into Guid.Empty by the catch.
                    return new System.Guid(System.Configuration.ConfigurationManager.AppSettings["DefaultDepartment"]);
                }
            }
            catch (Exception ex)
            {
                xLog.AddLineFailure(ex.ToString());
                return System.Guid.Empty;
            }
            finally
            {
                xLog.Save();
            }
        }
        /// <summary>
        /// The public contract version of the lookup. It returns the department id as a string, or
        /// null when the device is not found or anything throws. The returned value comes from the
        /// loaded Department object's ID. The log line shows the device's DepartmentID property
        /// instead.
        /// </summary>
        string IiMenuService.GetDepartmentId(string iPadId)
        {
            var xLog = new Logger(Common.LogFileName);
            xLog.Divide();
            xLog.AddLine(@"-------=== GetDepartmentId ===---------");
            xLog.AddLine(string.Format("iPadId   = {0}", iPadId));
            try
            {
                telveDor.Device xDevice = new telveDor.Device(Common.DbConnectString);
                if (xDevice.Load(iPadId))
                {
                    xLog.AddLine(string.Format("xDevice.DepartmentID   = {0}", xDevice.DepartmentID));
                    xLog.AddLineSuccess();
                    // Reads through xDevice.Department. An exception here, such as a missing
                    // related department, is handled by the catch, which returns null.
                    return xDevice.Department.ID.ToString();
                }
                else
                {
                    xLog.AddLineFailure(xDevice.ErrorMessage);
                    return null;
                }
            }
            catch (Exception ex)
            {
                xLog.AddLineFailure(ex.ToString());
                return null;
            }
            finally
            {
                xLog.Save();
            }

        }
        /// <summary>
        /// Builds the department record for a device. It resolves the id with the private
        /// GetDepartmentId and loads the department view in the default language. It then loads the
        /// same department once per language to collect localized names. With 3 languages that is 1
        /// + 3 Load calls, and the names list holds 3 entries.
        /// </summary>
        Department IiMenuService.GetDepartment(string iPadId)
        {
            var xLog = new Logger(Common.LogFileName);
            xLog.Divide();
            xLog.AddLine(@"-------=== GetDepartment ===---------");
            xLog.AddLine(string.Format("iPadId   = {0}", iPadId));
            try
            {
                var xvDepartment = new telveDor.viewDepartment();
                var xDepartment = new telveDor.Department(Common.DbConnectString);
                // The private helper never throws. On lookup errors it yields Guid.Empty or the
                // configured default, and the Load result below then decides between a record and
                // null.
                var xId = GetDepartmentId(iPadId);
                // Loads into the ref view object. A false result ends with null and the
                // department's ErrorMessage in the log.
                if (xDepartment.Load(xId, Common.DefaultLanguageId, ref xvDepartment))
                {

                    //供应方名称
                    var xLangauge = new telveDor.Language(Common.DbConnectString);
                    var xLanguages = xLangauge.List();
                    var xNameses = new List<DepartmentEx>();
                    foreach (var xItem in xLanguages)
                    {
                        var xvDepartmentEx = new telveDor.viewDepartment();
                        // The result of this Load is not checked. An entry is added for every
                        // listed language whether or not it succeeds, so the names list length
                        // always equals the language count.
                        xDepartment.Load(xId, xItem.LanguageId, ref xvDepartmentEx);
                        var xxname = new DepartmentEx(xvDepartmentEx.Name, xvDepartmentEx.LanguageId);
                        xNameses.Add(xxname);
                    }

                    // The top-level Name and Code come from the default-language view. The
                    // per-language names travel in the list.
                    var xD = new Department(xvDepartment.DepartmentID, xvDepartment.ID.ToString(), xvDepartment.Name, xvDepartment.Code, xNameses);

                    xLog.AddLine(string.Format("vDepartment.Name   = {0}", xvDepartment.Name));
                    xLog.AddLineSuccess();
                    return xD;
                }
                else
                {
                    xLog.AddLineFailure(xDepartment.ErrorMessage);
                    return null;
                }
            }
            catch (Exception ex)
            {
                xLog.AddLineFailure(ex.ToString());
                return null;
            }
            finally
            {
                xLog.Save();
            }
        }

        #endregion

        /// <summary>
        /// Appends the text and a blank line to a daily file in the Logs folder under the
        /// application's physical path. The file is named by the current local date as
        /// yyyyMMdd.log. Encoding.Default is the system ANSI code page. The empty catch means a
        /// write failure, such as a missing Logs folder, never reaches the caller.
        /// </summary>
        private void WriteLog(string content)
        {

            string dir = Path.Combine(System.Web.Hosting.HostingEnvironment.ApplicationPhysicalPath, "Logs");

            string file = string.Format("{0}\\{1}.log", dir, DateTime.Now.ToString("yyyyMMdd"));

            StreamWriter sw;
            try
            {
                sw = new StreamWriter(file, true, Encoding.Default);
                sw.WriteLine(content);
                sw.WriteLine("");
                sw.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same as the single-argument overload. When divFlag is true, it first writes a dashed
        /// separator carrying the current long time string, so separate entries can be told apart
        /// within the day's file.
        /// </summary>
        private void WriteLog(string content, bool divFlag)
        {

            string dir = Path.Combine(System.Web.Hosting.HostingEnvironment.ApplicationPhysicalPath, "Logs");

            string file = string.Format("{0}\\{1}.log", dir, DateTime.Now.ToString("yyyyMMdd"));

            StreamWriter sw;
            try
            {
                sw = new StreamWriter(file, true, Encoding.Default);
                if (divFlag)
                {
                    sw.WriteLine(string.Format("----------------------------------------------------------------{0}----------------------------------------------------------------", DateTime.Now.ToLongTimeString()));
                }
                sw.WriteLine(content);
                sw.WriteLine("");
                sw.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// 获取桌号最终订单信息
        /// </summary>
        /// <param name="tableId"></param>
        /// <param name="udid"></param>
        /// <returns></returns>
        InvokeResultOldOrder IiMenuService.GetTableLastOrder(string tableId, string udid)
        {
            // Returns the most recent order of a table as seen by TableBox.GetLastOrderId. The
            // udid argument is only logged. A missing order gives Result false, a null TheOrder
            // and TableBox's ErrorMessage in Message.
            var xLog = new Logger(Common.LogFileName);
            xLog.Divide();
            xLog.AddLine(@"-------=== GetTableLastOrder ===---------");
            xLog.AddLine(string.Format("tableId   = {0}", tableId));
            xLog.AddLine(string.Format("udid   = {0}", udid));

            InvokeResultOldOrder xInvokeResultOldOrder = new InvokeResultOldOrder();
            try
            {
                telveDor.TableBox xTableBox = new telveDor.TableBox(Common.DbConnectString.ToString());
                // A malformed tableId makes Guid.Parse throw, so the catch path below fills
                // Message with the exception text.
                telveDor.Order order = xTableBox.GetLastOrderId(System.Guid.Parse(tableId));
                if (order != null)
                {
                    xInvokeResultOldOrder.Result = true;
                    // Copies the stored order into the contract type and converts Guid fields to
                    // strings. DeviceId becomes iPadId and TableBoxId becomes TableId.
                    xInvokeResultOldOrder.TheOrder = new Order()
                    {
                        Children = order.Children,
                        Comment = order.Comment,
                        DishPrice = order.DishPrice,
                        EmployeeId = order.EmployeeId.ToString(),
                        GuestNum = order.GuestNum,
                        iPadId = order.DeviceId.ToString(),
                        LanguageId = order.LanguageId,
                        OrderId = order.OrderId.ToString(),
                        ServiceCharge = order.ServiceCharge,
                        SpecNo = order.SpecNo,
                        TableId = order.TableBoxId.ToString(),
                        TimeType = order.TimeType,
                        TotalPrice = order.TotalPrice
                    };

                    xLog.AddLineSuccess();
                }
                else
                {
                    xLog.AddLineFailure(xTableBox.ErrorMessage);
                    xInvokeResultOldOrder.Result = false;
                    xInvokeResultOldOrder.TheOrder = null;
                    xInvokeResultOldOrder.Message = xTableBox.ErrorMessage;
                }
                return xInvokeResultOldOrder;
            }
            catch (Exception e)
            {
                xLog.AddLineFailure(e.ToString());
                xInvokeResultOldOrder.Result = false;
                xInvokeResultOldOrder.TheOrder = null;
                xInvokeResultOldOrder.Message = e.Message;
                return xInvokeResultOldOrder;
            }
            finally
            {
                xLog.Save();
            }
        }
        /// <summary>
        /// Creates an order with a Guid generated here, passed by ref so Create can hand back the
        /// id it used. It then reloads the order to fill Comment, GuestNum, BillNo from SpecNo and
        /// TableNo from the table's Code. Unlike OrderNew2, every failure returns null instead of a
        /// result with Result false.
        /// </summary>
        [Obsolete("该接口已过时,弃用")]
        InvokeResultOrder IiMenuService.OrderNew(string employeeId, string tableId, string peopleNum, string iPadId, string language)
        {
            var xLog = new Logger(Common.LogFileName);
            xLog.Divide();
            xLog.AddLine(@"-------=== OrderNew ===---------");
            xLog.AddLine(string.Format("employeeId   = {0}", employeeId));
            xLog.AddLine(string.Format("tableId   = {0}", tableId));
            xLog.AddLine(string.Format("peopleNum   = {0}", peopleNum));
            xLog.AddLine(string.Format("iPadId   = {0}", iPadId));
            xLog.AddLine(string.Format("language   = {0}", language));

            InvokeResultOrder xResult = new InvokeResultOrder();

            try
            {

                var xOrder = new telveDor.Order(Common.DbConnectString);

                // Nullable because Create takes it by ref. The reload below uses the value as it
                // is after Create.
                System.Guid? xOrderId = System.Guid.NewGuid();
                if (xOrder.Create(ref xOrderId, System.Guid.Parse(employeeId), System.Guid.Parse(tableId), short.Parse(peopleNum), iPadId, language, System.Guid.Empty))
                {
                    Order xF = new Order();
                    // Round-trips the id through a string to get a non-nullable Guid for Load.
                    if (xOrder.Load(System.Guid.Parse(xOrderId.ToString())))
                    {
                        xF.Comment = xOrder.Comment;
                        xF.GuestNum = xOrder.GuestNum;
                        xF.BillNo = xOrder.SpecNo;
                        xF.TableNo = xOrder.TableBox.Code;
                        xLog.AddLineSuccess();
                        xResult.Result = true;
                        xResult.TheOrder = xF;

                        return xResult;
                    }


                    else
                    {
                        xLog.AddLineFailure(xOrder.ErrorMessage);

                        return null;
                    }
                }

                else
                {
                    xLog.AddLineFailure(xOrder.ErrorMessage);
                    return null;
                }
            }
            catch (Exception e)
            {
                xLog.AddLineFailure(e.ToString());
                return null;
            }
            finally
            {
                xLog.Save();
            }
        }

        /// <summary>
        /// The client supplies the order id. If orderId is non-empty and already loads, that order
        /// is reused. Otherwise CreateByIOS creates it under that same id. Both paths then reload
        /// the order and return Comment, GuestNum and BillNo. An empty orderId skips the lookup,
        /// and Guid.Parse("") in the create call then throws, so the result is Result false with
        /// the FormatException message.
        /// </summary>
        InvokeResultOrder IiMenuService.OrderNew2(string orderId, string employeeId, string tableId, string peopleNum, string iPadId, string language)
        {
            var xLog = new Logger(Common.LogFileName);
            xLog.Divide();
            xLog.AddLine(@"-------=== OrderNew2 ===---------");
            xLog.AddLine(string.Format("orderId   = {0}", orderId));
            xLog.AddLine(string.Format("employeeId   = {0}", employeeId));
            xLog.AddLine(string.Format("tableId   = {0}", tableId));
            xLog.AddLine(string.Format("peopleNum   = {0}", peopleNum));
            xLog.AddLine(string.Format("iPadId   = {0}", iPadId));
            xLog.AddLine(string.Format("language   = {0}", language));

            InvokeResultOrder xResult = new InvokeResultOrder();

            try
            {
                var xOrder = new telveDor.Order(Common.DbConnectString.ToString());

                // The short-circuit keeps Guid.Parse away from an empty string here. A null
                // orderId passes the check and throws in Guid.Parse, which the outer catch
                // handles.
                if (orderId != "" && xOrder.Load(System.Guid.Parse(orderId)))
                {
                    xLog.AddLine(string.Format("读取到订单编号:{0}", orderId));
                    var xOrderId = System.Guid.Parse(orderId);
                }
                else
                {
                    xLog.AddLine(string.Format("未找到相关订单编号:{0}", orderId));
                    var employee = new telveDor.Employee() { ConnectString = Common.DbConnectString };
                    // new Guid() equals Guid.Empty. It stays that way if neither attempt below
                    // finds an employee.
                    var guid = new System.Guid();
                    try
                    {
                        // Tries employeeId as a Guid first. Any other text throws FormatException,
                        // and the inner catch then treats the value as a key for Employee.Load.
                        guid = new System.Guid(employeeId);
                    }
                    catch (Exception)
                    {
                        // If Load also fails, guid stays Guid.Empty and the order is still created
                        // with it.
                        if (employee.Load(employeeId))
                        {
                            guid = employee.EmployeeId;
                        }
                    }
                    xLog.AddLine(string.Format("员工编号:{0}", guid.ToString()));
                    // On failure, the caller gets a fixed message. The data layer's ErrorMessage
                    // is kept only in the log.
                    if (xOrder.CreateByIOS(System.Guid.Parse(orderId), guid, System.Guid.Parse(tableId), short.Parse(peopleNum), iPadId, language, System.Guid.Empty))
                    {
                        xLog.AddLine(string.Format("CreateByIOS创建订单成功!单号:{0}", orderId));
                    }

                    else
                    {
                        xLog.AddLine(string.Format("CreateByIOS创建订单失败!单号:{0}", orderId));
                        xLog.AddLine(xOrder.ErrorMessage);
                        xResult.Result = false;
                        xResult.Message = "CreateByIOS创建订单失败!";
                        xResult.TheOrder = null;
                        return xResult;
                    }
                }

                Order xF = new Order();
                // Reloads on both paths so the response reflects the stored row. ToString on a
                // string returns the same string.
                if (xOrder.Load(System.Guid.Parse(orderId.ToString())))
                {

                    xF.Comment = xOrder.Comment;
                    xF.GuestNum = xOrder.GuestNum;
                    xF.BillNo = xOrder.SpecNo;
                    xLog.AddLineSuccess();
                    xResult.Result = true;
                    xResult.TheOrder = xF;

                    return xResult;
                }

                else
                {
                    xLog.AddLineFailure(xOrder.ErrorMessage);
                    xResult.Result = false;
                    xResult.Message = xOrder.ErrorMessage;
                    xResult.TheOrder = null;
                    return xResult;
                }
            }
            catch (Exception e)
            {
                xLog.AddLineFailure(e.ToString());
                xResult.Result = false;
                xResult.Message = e.Message;
                xResult.TheOrder = null;
                return xResult;
            }
            finally
            {
                xLog.Save();
            }
        }

        /// <summary>
        /// 订单作废
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        bool IiMenuService.OrderDelete(string orderId)
        {
            // Voids the order through Order.Delete. It returns false on a refused delete, a
            // malformed orderId or an exception, with the reason only in the log.
            var xLog = new Logger(Common.LogFileName);
            xLog.Divide();
            xLog.AddLine(@"-------=== OrderDelete ===---------");
            xLog.AddLine(string.Format("orderId   = {0}", orderId));
            try
            {
                telveDor.Order xOrder = new telveDor.Order(Common.DbConnectString.ToString());

                if (xOrder.Delete(System.Guid.Parse(orderId)))
                {
                    xLog.AddLineSuccess();
                    return true;
                }
                else
                {
                    xLog.AddLineFailure(xOrder.ErrorMessage);
                    return false;
                }
            }
            catch (Exception e)
            {
                xLog.AddLineFailure(e.ToString());
                return false;
            }
            finally
            {
                xLog.Save();
            }
        }

        /// <summary>
        /// Marks the order finished through Order.Finish. Failures and parse errors return false,
        /// with details logged.
        /// </summary>
        bool IiMenuService.OrderFinish(string orderId)
        {
            var xLog = new Logger(Common.LogFileName);
            xLog.Divide();
            xLog.AddLine(@"-------=== OrderFinish ===---------");
            xLog.AddLine(string.Format("orderId   = {0}", orderId));
            try
            {
                telveDor.Order xOrder = new telveDor.Order(Common.DbConnectString.ToString());
                if (xOrder.Finish(System.Guid.Parse(orderId)))
                {
                    xLog.AddLineSuccess();
                    return true;
                }
                else
                {
                    xLog.AddLineFailure(xOrder.ErrorMessage);
                    return false;
                }
            }
            catch (Exception e)
            {
                xLog.AddLineFailure(e.ToString());
                return false;
            }
            finally
            {
                xLog.Save();

            }
        }

        /// <summary>
        /// Writes every editable field of the order in one Update call. The id comes from orderId
        /// and the rest from the order object, with TableId parsed as a Guid. OrderId, EmployeeId
        /// and iPadId inside the object are not passed. A null order reaches the first field access
        /// inside the try and returns false.
        /// </summary>
        bool IiMenuService.OrderUpdate(string orderId, Order order)
        {
            var xLog = new Logger(Common.LogFileName);
            xLog.Divide();
            xLog.AddLine(@"-------=== OrderUpdate ===---------");
            xLog.AddLine(string.Format("orderId   = {0}", orderId));
            // The whole incoming object is logged as JSON, so the log shows exactly what the
            // client sent.
            xLog.AddLine(string.Format("order   = {0}", JsonConvert.SerializeObject(order)));
            try
            {
                telveDor.Order xOrder = new telveDor.Order(Common.DbConnectString.ToString());
                if (xOrder.Update(
                    System.Guid.Parse(orderId),
                    order.GuestNum,
                    order.Children,
                    order.SpecNo,
                    System.Guid.Parse(order.TableId),
                    order.Comment,
                    order.TimeType,
                    order.ServiceCharge,
                    order.DishPrice,
                    order.TotalPrice,
                    order.LanguageId
                    ))
                {
                    xLog.AddLineSuccess();
                    return true;
                }
                else
                {
                    xLog.AddLineFailure(xOrder.ErrorMessage);
                    return false;
                }

            }
            catch (Exception e)
            {
                xLog.AddLineFailure(e.ToString());
                return false;
            }
            finally
            {
                xLog.Save();
            }
        }

        /// <summary>
        /// Adds a single dish line to an order through OrderDish.Add. The order, dish and employee
        /// ids arrive as strings and are parsed as Guids. Any parse or data error gives Result
        /// false with a Message. orderDishId is passed by ref starting as Guid.Empty, and whatever
        /// Add sets there is not returned to the caller.
        /// </summary>
        InvokeResult IiMenuService.OrderDishAdd(OrderDish detail)
        {
            var xLog = new Logger(Common.LogFileName);
            xLog.Divide();
            xLog.AddLine(@"-------=== OrderDishAdd ===---------");
            xLog.AddLine(string.Format("detail   = {0}", JsonConvert.SerializeObject(detail)));

            InvokeResult xInvokeResult = new InvokeResult();

            try
            {
                telveDor.OrderDish orderdish = new telveDor.OrderDish(Common.DbConnectString.ToString());
                System.Guid? orderDishId = System.Guid.Empty;
                String spec = "";
                // A null or empty Spec becomes "", so Add never receives null for it.
                if (!string.IsNullOrEmpty(detail.Spec))
                    spec = detail.Spec;

                //调用telveDor中的Add方法
                if (orderdish.Add(ref orderDishId, detail.Num, spec, detail.UnitPrice, detail.Discount, detail.Price, detail.BatchNo, System.Guid.Parse(detail.OrderId), System.Guid.Parse(detail.DishId), System.Guid.Parse(detail.EmployeeId), detail.UUID, detail.PriceCode, detail.Name, detail.FailureMessage))
                {
                    xLog.AddLineSuccess();
                    xInvokeResult.Result = true;
                    return xInvokeResult;
                }
                else
                {
                    xLog.AddLineFailure(orderdish.ErrorMessage);
                    xInvokeResult.Result = false;
                    xInvokeResult.Message = orderdish.ErrorMessage;
                    return xInvokeResult;
                }
            }
            catch (IOException e)
            {
                xLog.AddLineFailure(e.ToString());
                xInvokeResult.Result = false;
                xInvokeResult.Message = e.Message;
                return xInvokeResult;
            }
            catch (Exception e)
            {
                xLog.AddLineFailure(e.ToString());
                xInvokeResult.Result = false;
                xInvokeResult.Message = e.Message;
                return xInvokeResult;
            }
            finally
            {
                xLog.Save();
            }
        }

        /// <summary>
        /// 批量点菜接口
        /// </summary>
        /// <param name="orderDishes"></param>
        /// <param name="orderId"></param>
        /// <returns></returns>
        InvokeResult IiMenuService.OrderDishListAdd(List<OrderDish> orderDishes, String orderId)
        {
            // Adds a batch of dish lines to one order, each stored with the 已发送 status through
            // AddSended. A failing item is counted and the loop moves on, so items that were
            // already added stay added. For 5 dishes with 2 failures, Result is false and Message
            // carries the count 2. A malformed Guid in any item throws out of the loop into the
            // catch, leaving earlier items in place.
            var xLog = new Logger(Common.LogFileName);
            xLog.Divide();
            xLog.AddLine(@"-------=== OrderDishListAdd ===---------");
            xLog.AddLine(string.Format("orderDishes   = {0}", JsonConvert.SerializeObject(orderDishes)));
            xLog.AddLine(string.Format("orderId   = {0}", orderId));
            // A short counter; the failure count is bounded by the list length.
            short errCount = 0;
            InvokeResult xInvokeResult = new InvokeResult();

            try
            {
                List<OrderDish> tagList = orderDishes;
                // One OrderDish instance serves every item. Its ErrorMessage is read straight
                // after each failed call, before the next call can change it.
                telveDor.OrderDish xDish = new telveDor.OrderDish(Common.DbConnectString);
                //单笔单笔加
                foreach (OrderDish tag in tagList)
                {
                    System.Guid? orderDishId = System.Guid.Empty;
                    xLog.AddLine(string.Format("orderId:{0} || DishId:{1} || EmployeeId:{2}"
                        , orderId
                        , tag.DishId
                        , tag.EmployeeId
                        ));

                    // Uses the orderId argument for every item, not each item's own OrderId. Spec
                    // is passed as received, with no null-to-empty mapping as in OrderDishAdd.
                    if (xDish.AddSended(ref orderDishId, tag.Num, tag.Spec, tag.UnitPrice, tag.Discount, tag.Price, tag.BatchNo, System.Guid.Parse(orderId), System.Guid.Parse(tag.DishId), System.Guid.Parse(tag.EmployeeId), tag.UUID, tag.Unit, telveDor.OrderDish.OrderDishStatus.已发送, tag.PriceCode,tag.Name,tag.FailureMessage))
                    {
                        xLog.AddLine("送菜成功:" + tag.DishId.ToString());
                    }
                    else
                    {
                        xLog.AddLine("送菜失败:" + xDish.ErrorMessage);
                        errCount++;
                        continue;
                    }
                }
                // This summary is logged whether or not items failed. It records the total item
                // count and the failure count.
                xLog.AddLine(string.Format("送单成功！订单编号:{0}菜肴数量:{1}失败数量：{2}",
                                                    orderId,
                                                    tagList.Count(),
                                                    errCount
                    ));
                // A single failed item makes the whole call report Result false.
                if (errCount > 0)
                {
                    xInvokeResult.Result = false;
                    xInvokeResult.Message = "错误数量：" + errCount;
                }
                else
                {
                    xInvokeResult.Result = true;

                    xInvokeResult.Message = string.Format("送单成功！订单编号:{0}菜肴数量:{1}失败数量：{2}",
                                                    orderId,
                                                    tagList.Count(),
                                                    errCount
                                                    );
                }
                return xInvokeResult;
            }
            catch (Exception e)
            {
                xLog.AddLineFailure(e.ToString());
                xInvokeResult.Result = false;
                xInvokeResult.Message = e.Message;
                return xInvokeResult;
            }
            finally
            {
                xLog.Save();
            }
        }

        /// <summary>
        /// Removes a dish line identified by order, dish and batch number together. batchNo goes
        /// through int.Parse, so non-numeric text lands in the catch and returns false.
        /// </summary>
        bool IiMenuService.OrderDishDelete(string orderId, string dishId, string batchNo)
        {
            var xLog = new Logger(Common.LogFileName);
            xLog.Divide();
            xLog.AddLine(@"-------=== OrderDishDelete ===---------");
            xLog.AddLine(string.Format("orderId   = {0}", orderId));
            xLog.AddLine(string.Format("dishId   = {0}", dishId));
            xLog.AddLine(string.Format("batchNo   = {0}", batchNo));
            try
            {
                telveDor.OrderDish xD = new telveDor.OrderDish(Common.DbConnectString);
                if (xD.Delete(System.Guid.Parse(orderId), System.Guid.Parse(dishId), int.Parse(batchNo)))
                {
                    xLog.AddLineSuccess();
                    return true;
                }
                else
                {
                    xLog.AddLineFailure(xD.ErrorMessage);
                    return false;
                }
            }
            catch (Exception e)
            {
                xLog.AddLineFailure(e.ToString());
                return false;
            }
            finally
            {
                xLog.Save();
            }
        }

        /// <summary>
        /// Updates an existing dish line, including serve time and rank. The line is matched by the
        /// ids and batch number in detail. Failures return Result false with the data layer's
        /// ErrorMessage or the exception text.
        /// </summary>
        InvokeResult IiMenuService.OrderDishUpdate(OrderDish detail)
        {
            var xLog = new Logger(Common.LogFileName);
            xLog.Divide();
            xLog.AddLine(@"-------=== OrderDishUpdate ===---------");
            xLog.AddLine(string.Format("detail   = {0}", JsonConvert.SerializeObject(detail)));
            InvokeResult xInvokeResult = new InvokeResult();
            try
            {
                telveDor.OrderDish orderdish = new telveDor.OrderDish(Common.DbConnectString.ToString());
                System.Guid? orderDishId = System.Guid.Empty;
                // An empty ServeTime is sent as 2000-01-01. A null ServeTime fails the ""
                // comparison and makes DateTime.Parse throw, which the catch turns into Result
                // false.
                if (orderdish.Update(
                    detail.Num,
                    detail.ServeTime == "" ? DateTime.Parse("2000-01-01") : DateTime.Parse(detail.ServeTime),
                    detail.Spec,
                    detail.UnitPrice,
                    detail.Discount,
                    detail.Price,
                    detail.BatchNo,
                    detail.Rank,
                    System.Guid.Parse(detail.OrderId),
                    System.Guid.Parse(detail.DishId),
                    System.Guid.Parse(detail.EmployeeId),
                    detail.UUID
                    ))
                {
                    xLog.AddLine(string.Format("Success:{0} DishId:{1}", detail.OrderId, detail.DishId));
                    xInvokeResult.Result = true;
                }
                else
                {
                    xLog.AddLineFailure(orderdish.ErrorMessage);
                    xInvokeResult.Result = false;
                    xInvokeResult.Message = orderdish.ErrorMessage;
                }

                return xInvokeResult;
            }
            catch (Exception e)
            {
                xLog.AddLineFailure(e.ToString());
                xInvokeResult.Result = false;
                xInvokeResult.Message = e.Message;
                return xInvokeResult;
            }
            finally
            {
                xLog.Save();
            }
        }



        /// <summary>
        /// Registers a department with an initial user account. The role id comes from the
        /// DefaultRoleId app setting, parsed as a Guid. A missing or malformed setting throws in
        /// Guid.Parse and returns false. Both failure log lines mask the password hash.
        /// </summary>
        bool IiMenuService.DepartmentRegister(string DepartmentId, string DepartmentName, string UserAccount, string UserPwdHash)
        {
            var xLog = new Logger(Common.LogFileName);
            xLog.Divide();
            xLog.AddLine(@"-------=== DepartmentRegister ===---------");
            xLog.AddLine(string.Format("DepartmentId   = {0}", DepartmentId));
            xLog.AddLine(string.Format("DepartmentName   = {0}", DepartmentName));
            xLog.AddLine(string.Format("UserAccount   = {0}", UserAccount));
            xLog.AddLine(string.Format("UserPwdHash   = {0}", "******"));

            try
            {
                telveDor.Department xDepartment = new telveDor.Department() { ConnectString = Common.DbConnectString }; ;
                var roleId = System.Configuration.ConfigurationManager.AppSettings["DefaultRoleId"];
                if (xDepartment.Register(System.Guid.Parse(DepartmentId), DepartmentName, UserAccount, UserPwdHash, System.Guid.Parse(roleId)))
                {
                    xLog.AddLineSuccess();
                    return true;
                }
                else
                {
                    xLog.AddLineFailure(string.Format("注册餐厅失败！DepartmentId:{0},DepartmentName:{1},UserAccount:{2} UserPwdHash:{3},错误:{4}", DepartmentId, DepartmentName, UserAccount, "******", xDepartment.ErrorMessage));
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Unlike most handlers here, this logs only ex.Message and not the full exception
                // text.
                xLog.AddLineFailure(string.Format("注册餐厅失败！DepartmentId:{0},DepartmentName:{1},UserAccount:{2} UserPwdHash:{3},错误:{4}", DepartmentId, DepartmentName, UserAccount, "******", ex.Message));
                return false;
            }
            finally
            {
                xLog.Save();
            }
        }

        /// <summary>
        /// Forwards to ProcessTask with the fixed name "PdaTask" and passes its arguments on
        /// unchanged.
        /// </summary>
        InvokeResultTask IiMenuService.PdaTask(string taskId, string method, OrderTask task)
        {
            return ProcessTask("PdaTask", taskId, method, task);
        }
    }
 }
