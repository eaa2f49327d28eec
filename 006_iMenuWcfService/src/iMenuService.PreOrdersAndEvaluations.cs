/*
 * Implements the pre-order and evaluation operations of the iMenuService contract as explicit
 * interface members of the partial iMenuService class. Every method has the same shape. It creates
 * a Logger, logs a divider and its inputs, and calls telveDor business objects or stored-procedure
 * methods on dbDataContext. It then returns an InvokeResult-based object whose Result flag and
 * Message report the outcome. Exceptions are caught inside each method and turned into Result
 * false, and the finally block saves the log on every path. The four pre-order methods log to
 * Common.LogFileName and the evaluation methods log to Common.WxLogFileName, each building its own
 * logger and data objects from the Common settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using iMenuWcfService.Helper;
using iMenuWcfService.Interface;
using Newtonsoft.Json;
using System.ServiceModel.Activation;
using iMenuWcfService.Business.PreOrder;
using iMenuWcfService.Interface.PreOrder;

namespace iMenuWcfService
{
    public partial class iMenuService : IiMenuService
    {


        #region 预点单
        /// <summary>
        /// 增加预点单
        /// </summary>
        /// <param name="preOrder">预点单</param>
        /// <returns></returns>
        InvokeResultPreOrderCreate IiMenuService.PreOrderCreate(PreOrder preOrder)
        {
            // The caller supplies the id, so a call with a new PreOrderId inserts the pre-order,
            // while a repeated call with the same id overwrites the header and replaces its dish
            // rows instead of creating a duplicate.
            Logger logger = new Logger(Common.LogFileName);
            logger.Divide();
            logger.AddLine("-------=== PreOrderCreate ===---------");
            logger.AddLine(string.Format("preOrder   = {0}", JsonConvert.SerializeObject(preOrder)));

            InvokeResultPreOrderCreate invokeResult = new InvokeResultPreOrderCreate();

            try
            {
                // Header rows and dish rows go through separate business objects that share one
                // connection string, and each Add, Update and Delete below is a separate call.
                telveDor.PreOrder xbiz = new telveDor.PreOrder() { ConnectString = Common.DbConnectString };
                telveDor.PreOrderDish xbizDish = new telveDor.PreOrderDish() { ConnectString = Common.DbConnectString };

                // The incoming DeviceId is normalised. If Load finds the device, its stored
                // DeviceId replaces the client's string; otherwise it becomes Guid.Empty, so the
                // new Guid(preOrder.DeviceId) calls below always receive a parseable value.
                telveDor.Device xbizDevice = new telveDor.Device() { ConnectString = Common.DbConnectString };
                if (xbizDevice.Load(preOrder.DeviceId))
                    preOrder.DeviceId = xbizDevice.DeviceId.ToString();
                else
                    preOrder.DeviceId = Guid.Empty.ToString();

                // A null or malformed PreOrderId, EmployeeId or ProductId makes a Guid constructor
                // throw, and the catch then returns Result false with the exception message.
                Guid xGuid = new Guid(preOrder.PreOrderId);
                if (!xbiz.Exists(xGuid))
                {
                    // On the insert path each dish is added one at a time. A failed dish insert is
                    // only logged, and Result is still set true once the header Add has succeeded.
                    if (xbiz.Add(xGuid, preOrder.GuestName, preOrder.GuestMobile, preOrder.GuestNum, preOrder.ArriveTime, preOrder.TotalPrice, preOrder.Remark, new Guid(preOrder.EmployeeId), new Guid(preOrder.DeviceId)))
                    {
                        foreach (var dish in preOrder.PreOrderDishes)
                        {
                            logger.AddLine(string.Format("处理:编号{0} 菜名:{1}", dish.ProductCode, dish.ProductName));
                            // xDishGuid is passed by ref so Add can write back the id of the new
                            // dish row; its value is not read afterwards.
                            Guid? xDishGuid = Guid.Empty;
                            if (xbizDish.Add(ref xDishGuid, dish.Num, dish.Spec, dish.UnitPrice, dish.Price, dish.ProductCode, dish.ProductName, dish.Unit, xGuid, new Guid(dish.ProductId)))
                                logger.AddLineSuccess();
                            else
                                logger.AddLineFailure(xbizDish.ErrorMessage);
                        }
                        // PreOrderId echoes the parsed Guid in its default lowercase hyphenated
                        // form, which can differ in letter case from the string the client sent.
                        invokeResult.Result = true;
                        invokeResult.PreOrderId = xGuid.ToString();
                        logger.AddLine("添加预点单成功,单号:" + xGuid.ToString());
                    }
                    else
                    {
                        invokeResult.Result = false;
                        invokeResult.Message = xbiz.ErrorMessage;
                        logger.AddLineFailure("添加预点单失败,错误:" + xbiz.ErrorMessage);
                    }
                }
                else
                {
                    // Update path: the header fields are rewritten first, then every existing dish
                    // row of the pre-order is deleted and the incoming dishes are added again, so
                    // the stored dishes end up matching the request instead of being merged with
                    // it.
                    if (xbiz.Update(xGuid, preOrder.GuestName, preOrder.GuestMobile, preOrder.GuestNum, preOrder.ArriveTime, preOrder.TotalPrice, preOrder.Remark, new Guid(preOrder.EmployeeId), new Guid(preOrder.DeviceId)))
                    {
                        // If Delete fails, no dish is re-added and xDishError starts as the delete
                        // error. The header change made just above is kept either way.
                        bool xDishOk = xbizDish.Delete(new Guid(preOrder.PreOrderId));
                        string xDishError = xDishOk ? null : xbizDish.ErrorMessage;
                        if (xDishOk)
                        {
                            foreach (var dish in preOrder.PreOrderDishes)
                            {
                                logger.AddLine(string.Format("处理:编号{0} 菜名:{1}", dish.ProductCode, dish.ProductName));
                                Guid? xDishGuid = Guid.Empty;
                                if (xbizDish.Add(ref xDishGuid, dish.Num, dish.Spec, dish.UnitPrice, dish.Price, dish.ProductCode, dish.ProductName, dish.Unit, new Guid(preOrder.PreOrderId), new Guid(dish.ProductId)))
                                    logger.AddLineSuccess();
                                else
                                {
                                    // Later dishes are still attempted after a failure, and
                                    // xDishError keeps only the latest message. For example, if
                                    // dishes 2 and 4 of 5 fail, Message reports the error for dish
                                    // 4.
                                    xDishOk = false;
                                    xDishError = xbizDish.ErrorMessage;
                                    logger.AddLineFailure(xbizDish.ErrorMessage);
                                }
                            }
                        }
                        // Result is false when the dish delete or any dish insert fails.
                        invokeResult.Result = xDishOk;
                        if (xDishOk)
                            logger.AddLine("修改预点单成功,单号:" + preOrder.PreOrderId);
                        else
                        {
                            invokeResult.Message = xDishError;
                            logger.AddLineFailure("修改预点单失败,错误:" + xDishError);
                        }
                    }
                    else
                    {
                        invokeResult.Result = false;
                        invokeResult.Message = xbiz.ErrorMessage;
                        logger.AddLineFailure("修改预点单失败,错误:" + xbiz.ErrorMessage);
                    }
                }
                // Result and Message have been set in every branch above, so this single return
                // covers the insert, update and failure paths.
                return invokeResult;
            }
            catch (Exception ex)
            {
                // Any exception ends here, including a Guid parse failure or a null PreOrderDishes
                // list reaching a foreach. Rows already written before the exception are not
                // undone by this method.
                logger.AddLineFailure(ex.ToString());
                invokeResult.Result = false;
                invokeResult.Message = ex.Message;
                return invokeResult;
            }
            finally
            {
                // Save runs after either return, so the lines gathered by the logger are written
                // on success, on reported failure and on exception.
                logger.Save();
            }
        }

        /// <summary>
        /// 预点单列表
        /// </summary>
        /// <param name="mobile"></param>
        /// <param name="type"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        InvokeResultPreOrderList IiMenuService.PreOrderList(string mobile, string type, string date)
        {
            // Lists pre-orders filtered by mobile, date and type through telveDor.PreOrder.List,
            // returning header fields only.
            Logger logger = new Logger(Common.LogFileName);
            logger.Divide();
            logger.AddLine("-------=== PreOrderList ===---------");
            logger.AddLine(string.Format("mobile   = {0}", mobile));
            logger.AddLine(string.Format("type   = {0}", type));
            logger.AddLine(string.Format("date   = {0}", date));

            InvokeResultPreOrderList invokeResult = new InvokeResultPreOrderList();

            try
            {
                // DateTime.Parse uses the current culture. A null or unparseable date throws and
                // comes back as Result false with the parse message.
                DateTime xDate = DateTime.Parse(date);
                telveDor.PreOrder xbiz = new telveDor.PreOrder() { ConnectString = Common.DbConnectString };

                // The filters are passed as mobile, date, type, which is not the order of this
                // method's own parameters.
                List<telveDor.PreOrder> xResult = xbiz.List(mobile, xDate, type);
                List<PreOrder> preOrders = new List<PreOrder>();
                // Only header fields are copied, and PreOrderDishes is left unset on each item;
                // PreOrderLoad is the method that attaches dishes. Guid values become strings, and
                // CheckInTime is copied into CheckinTime.
                foreach (var r in xResult)
                    preOrders.Add(new PreOrder()
                    {
                        GuestMobile = r.GuestMobile,
                        GuestName = r.GuestName,
                        PreOrderId = r.PreOrderId.ToString(),
                        GuestNum = r.GuestNum,
                        ArriveTime = r.ArriveTime,
                        DeviceId = r.DeviceId.ToString(),
                        EmployeeId = r.EmployeeId.ToString(),
                        Remark = r.Remark,
                        TotalPrice = r.TotalPrice,
                        ProcessStatus = r.ProcessStatus,
                        ProcessComment = r.ProcessComment,
                        CheckinTime = r.CheckInTime
                    });
                // An empty query result still counts as success, giving Result true with an empty
                // PreOrders list.
                logger.AddLineSuccess();
                invokeResult.Result = true;
                invokeResult.PreOrders = preOrders;
                return invokeResult;
            }
            catch (Exception ex)
            {
                logger.AddLineFailure(ex.ToString());
                invokeResult.Result = false;
                invokeResult.Message = ex.Message;
                return invokeResult;
            }
            finally
            {
                logger.Save();
            }
        }


        /// <summary>
        /// 预点单获取
        /// </summary>
        /// <param name="preOrderId"></param>
        /// <returns></returns>
        InvokeResultPreOrderLoad IiMenuService.PreOrderLoad(string preOrderId)
        {

            // Loads one pre-order with its dishes. The dish rows are queried first and the header
            // second, and the dish list is attached only if the header loads.
            Logger logger = new Logger(Common.LogFileName);
            logger.Divide();
            logger.AddLine("-------=== PreOrderLoad ===---------");
            logger.AddLine(string.Format("preOrderId   = {0}", preOrderId));

            InvokeResultPreOrderLoad invokeResult = new InvokeResultPreOrderLoad();

            try
            {

                telveDor.PreOrder xbiz = new telveDor.PreOrder() { ConnectString = Common.DbConnectString };
                telveDor.PreOrderDish xbizDish = new telveDor.PreOrderDish() { ConnectString = Common.DbConnectString };


                // new Guid(preOrderId) throws on a malformed id before any query runs, so that
                // case returns Result false.
                List<telveDor.PreOrderDish> xResultDish = xbizDish.List(new Guid(preOrderId));
                List<PreOrderDish> preOrderDishes = new List<PreOrderDish>();
                // UnitPrice is read through .Value, so a dish row whose UnitPrice is null throws
                // InvalidOperationException and fails the whole call.
                foreach (var r in xResultDish)
                    preOrderDishes.Add(new PreOrderDish()
                    {
                        Num = r.Num,
                        PreOrderDishId = r.PreOrderDishId.ToString(),
                        Price = r.Price,
                        ProductCode = r.ProductCode,
                        ProductName = r.ProductName,
                        Spec = r.Spec,
                        Unit = r.Unit,
                        UnitPrice = r.UnitPrice.Value,
                        ProductId=r.ProductId.ToString()
                    });

                // When Load finds no row, this empty PreOrder is returned with Result still true,
                // and the dishes queried above are dropped. For example, an unknown but
                // well-formed id yields Result true and a PreOrder holding only default field
                // values.
                PreOrder xResult = new PreOrder();
                if (xbiz.Load(new Guid(preOrderId)))
                {

                    xResult = new PreOrder()
                    {
                        GuestMobile = xbiz.GuestMobile,
                        GuestName = xbiz.GuestName,
                        PreOrderId = xbiz.PreOrderId.ToString(),
                        GuestNum = xbiz.GuestNum,
                        ArriveTime = xbiz.ArriveTime,
                        DeviceId = xbiz.DeviceId.ToString(),
                        EmployeeId = xbiz.EmployeeId.ToString(),
                        Remark = xbiz.Remark,
                        TotalPrice = xbiz.TotalPrice,
                        PreOrderDishes = preOrderDishes,
                        ProcessStatus = xbiz.ProcessStatus,
                        ProcessComment = xbiz.ProcessComment,
                        CheckinTime = xbiz.CheckInTime
                    };
                }


                logger.AddLineSuccess();
                invokeResult.Result = true;
                invokeResult.PreOrder = xResult;
                return invokeResult;
            }
            catch (Exception ex)
            {
                logger.AddLineFailure(ex.ToString());
                invokeResult.Result = false;
                invokeResult.Message = ex.Message;
                return invokeResult;
            }
            finally
            {
                logger.Save();
            }
        }

        /// <summary>
        /// 预点单操作
        /// </summary>
        /// <param name="preOrderId"></param>
        /// <param name="operate">1:切台；2:解除</param>
        /// <returns></returns>
        InvokeResult IiMenuService.PreOrderOperate(string preOrderId,string operate, string comment)
        {
            // Applies an operation code to one pre-order through telveDor.PreOrder.Operate,
            // passing the comment through unchanged.
            Logger logger = new Logger(Common.LogFileName);
            logger.Divide();
            logger.AddLine("-------=== PreOrderOperate ===---------");
            logger.AddLine(string.Format("preOrderId   = {0}", preOrderId));
            logger.AddLine(string.Format("operate   = {0}", operate));
            logger.AddLine(string.Format("comment   = {0}", comment));

            InvokeResult invokeResult = new InvokeResult();

            try
            {

                telveDor.PreOrder xbiz = new telveDor.PreOrder() { ConnectString = Common.DbConnectString };

                // operate must parse as a byte. "1" gives 1, while "abc" throws FormatException
                // and "256" throws OverflowException, and both exceptions are returned as Result
                // false. A false return from Operate instead reports the business object's
                // ErrorMessage.
                if (xbiz.Operate(new Guid(preOrderId),byte.Parse(operate), comment))
                {
                    logger.AddLineSuccess();
                    invokeResult.Result = true;
                }
                else
                {
                    logger.AddLineFailure(xbiz.ErrorMessage);
                    invokeResult.Result = false;
                    invokeResult.Message = xbiz.ErrorMessage;
                }
                return invokeResult;
            }
            catch (Exception ex)
            {
                logger.AddLineFailure(ex.ToString());
                invokeResult.Result = false;
                invokeResult.Message = ex.Message;
                return invokeResult;
            }
            finally
            {
                logger.Save();
            }
        }
        #endregion

        #region 微信点评

        /// <summary>
        /// 清空点评内容
        /// </summary>
        /// <returns></returns>
        InvokeResult IiMenuService.WxEvaluationClear()
        {
            // Calls the EvaluationClear stored procedure. The procedure wrappers here that inspect
            // the return value treat 0 as success and any other value as failure.
            Logger logger = new Logger(Common.WxLogFileName);
            logger.Divide();
            logger.AddLine("-------=== WxEvaluationClear ===---------");


            telveDor.dbDataContext xdb = new telveDor.dbDataContext(Common.DbConnectString);
            InvokeResult invokeResult = new InvokeResult();
            try
            {
                int xResult = xdb.EvaluationClear();
                // A non-zero return sets Result false but leaves Message unset, so the failure
                // text appears only in the log.
                if (xResult == 0)
                {
                    logger.AddLineSuccess();
                    invokeResult.Result = true;
                }
                else
                {
                    logger.AddLineFailure("执行存储过程[EvaluationClear]失败!");
                    invokeResult.Result = false;
                }
                return invokeResult;
            }
            catch (Exception ex)
            {
                logger.AddLineFailure(ex.ToString());
                invokeResult.Result = false;
                // Message carries ex.ToString(), with exception type and stack trace, rather than
                // just ex.Message as in the pre-order methods.
                invokeResult.Message = ex.ToString();
                return invokeResult;
            }
            finally
            {
                logger.Save();
            }
        }

        /// <summary>
        /// 增加点评分组
        /// </summary>
        /// <param name="code"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        InvokeResult IiMenuService.WxEvaluationAdd(string code, string name)
        {
            // Adds an evaluation group through the EvaluationAdd stored procedure, using the same
            // 0-means-success rule.
            Logger logger = new Logger(Common.WxLogFileName);
            logger.Divide();
            logger.AddLine("-------=== WxEvaluationAdd ===---------");
            logger.AddLine(string.Format("code   = {0}", code));
            logger.AddLine(string.Format("name   = {0}", name));
            

            telveDor.dbDataContext xdb = new telveDor.dbDataContext(Common.DbConnectString);
            InvokeResult invokeResult = new InvokeResult();
            try
            {
                // The procedure takes name before code, the reverse of this method's parameters.
                // xEvaluationID receives the new id through ref but is not passed back to the
                // caller.
                Guid? xEvaluationID = Guid.Empty;
                int xResult = xdb.EvaluationAdd(ref xEvaluationID, name,code);
                if (xResult == 0)
                {
                    logger.AddLineSuccess();
                    invokeResult.Result = true;
                }
                else
                {
                    logger.AddLineFailure("执行存储过程[EvaluationAdd]失败!");
                    invokeResult.Result = false;
                }
                return invokeResult;
            }
            catch (Exception ex)
            {
                logger.AddLineFailure(ex.ToString());
                invokeResult.Result = false;
                invokeResult.Message = ex.ToString();
                return invokeResult;
            }
            finally
            {
                logger.Save();
            }
        }

        /// <summary>
        /// 增加点评评级
        /// </summary>
        /// <param name="levelcode"></param>
        /// <param name="name"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        InvokeResult IiMenuService.WxEvaluationLevelAdd(string levelcode, string name, string code)
        {
            // Adds an evaluation level through the EvaluationLevelAdd stored procedure, using the
            // same 0-means-success rule as WxEvaluationAdd.
            Logger logger = new Logger(Common.WxLogFileName);
            logger.Divide();
            logger.AddLine("-------=== WxEvaluationLevelAdd ===---------");
            logger.AddLine(string.Format("levelcode   = {0}", levelcode));
            logger.AddLine(string.Format("name   = {0}", name));
            logger.AddLine(string.Format("code   = {0}", code));


            telveDor.dbDataContext xdb = new telveDor.dbDataContext(Common.DbConnectString);
            InvokeResult invokeResult = new InvokeResult();
            try
            {
                // Arguments are reordered for the procedure as name, levelcode, code, and the new
                // id written into xEvaluationLevelId is discarded.
                Guid? xEvaluationLevelId = Guid.Empty;
                int xResult = xdb.EvaluationLevelAdd(ref xEvaluationLevelId, name,levelcode, code);
                if (xResult == 0)
                {
                    logger.AddLineSuccess();
                    invokeResult.Result = true;
                }
                else
                {
                    logger.AddLineFailure("执行存储过程[EvaluationLevelAdd]失败!");
                    invokeResult.Result = false;
                }
                return invokeResult;
            }
            catch (Exception ex)
            {
                logger.AddLineFailure(ex.ToString());
                invokeResult.Result = false;
                invokeResult.Message = ex.ToString();
                return invokeResult;
            }
            finally
            {
                logger.Save();
            }
        }
        

        /// <summary>
        /// 获取点评列表
        /// </summary>
        /// <returns></returns>
        Interface.Evaluation.InvokeResultEvaluation IiMenuService.ListEvaluation()
        {
            // Builds the evaluation catalogue as a two-level tree. It makes one List call for all
            // evaluations and then one EvaluationLevel.List call per evaluation, so 5 evaluations
            // cost 6 List calls.
            Logger logger = new Logger(Common.WxLogFileName);
            logger.Divide();
            logger.AddLine("-------=== ListEvaluation ===---------");


            Interface.Evaluation.InvokeResultEvaluation invokeResul = new Interface.Evaluation.InvokeResultEvaluation();
            try
            {
                List<Business.Evaluation.Evaluation> evaluations = new List<Business.Evaluation.Evaluation>();
                
                telveDor.Evaluation xbizEvaluation = new telveDor.Evaluation(Common.DbConnectString);
                List<telveDor.Evaluation> xResultEvaluation = xbizEvaluation.List();

                // A single EvaluationLevel object is reused for the List call of every evaluation
                // in the loop.
                telveDor.EvaluationLevel xbizEvaluationLevel = new telveDor.EvaluationLevel(Common.DbConnectString);
                foreach (var e in xResultEvaluation)
                {
                    List<Business.Evaluation.EvaluationLevel> levels = new List<Business.Evaluation.EvaluationLevel>();
                    List<telveDor.EvaluationLevel> xResultEvaluationLevel = xbizEvaluationLevel.List(e.EvaluationId);
                    foreach (var l in xResultEvaluationLevel)
                    {
                        // Code is copied from the parent evaluation e rather than from the level
                        // row l. Name and LevelCode come from the level row.
                        Business.Evaluation.EvaluationLevel level = new Business.Evaluation.EvaluationLevel()
                        {
                            Code=e.EvaluationCode,
                            Name=l.EvaluationLevelName,
                            LevelCode=l.EvaluationLevelCode
                        };
                        levels.Add(level);
                    }
                    // An evaluation with no level rows is still returned, with an empty Levels
                    // list.
                    Business.Evaluation.Evaluation evaluation = new Business.Evaluation.Evaluation()
                    {
                        Code = e.EvaluationCode,
                        Name = e.EvaluationName,
                        Levels =levels
                    };
                    evaluations.Add(evaluation);
                }
                logger.AddLineSuccess();
                invokeResul.Result = true;
                invokeResul.Evaluations = evaluations;
                return invokeResul;
            }
            catch (Exception ex)
            {
                logger.AddLineFailure(ex.ToString());
                invokeResul.Result = false;
                invokeResul.Message = ex.Message;
                return invokeResul;
            }
            finally
            {
                logger.Save();
            }
        }

        /// <summary>
        /// 增加点评
        /// </summary>
        /// <param name="orderEvaluationList"></param>
        /// <returns></returns>
        InvokeResult IiMenuService.OrderEvaluationAdd(Business.Evaluation.OrderEvaluationList orderEvaluationList)
        {
            // Stores the chosen level for each evaluation of one order by calling
            // OrderEvaluationAdd once per entry.
            Logger logger = new Logger(Common.WxLogFileName);
            logger.Divide();
            logger.AddLine("-------=== OrderEvaluationAdd ===---------");
            logger.AddLine(string.Format("orderEvaluationList   = {0}", JsonConvert.SerializeObject(orderEvaluationList)));


            InvokeResult invokeResult = new InvokeResult();
            try
            {
                telveDor.dbDataContext xdb = new telveDor.dbDataContext(Common.DbConnectString);

                // If OrderEvaluations is empty, the loop does nothing, OrderId is never parsed and
                // Result is true. If it is null, the foreach throws and the catch reports failure.
                foreach (var e in orderEvaluationList.OrderEvaluations)
                {
                    // OrderId is parsed on every iteration, so a malformed id throws on the first
                    // one. If a later call throws, entries added before it are not undone here.
                    xdb.OrderEvaluationAdd(new Guid(orderEvaluationList.OrderId),e.Code,e.LevelCode);
                }
                // Result depends only on whether an exception occurred, since the loop discards
                // the integer each OrderEvaluationAdd call returns.
                invokeResult.Result = true;
                logger.AddLineSuccess();
                logger.AddLine(string.Format("xResult   = {0}", JsonConvert.SerializeObject(invokeResult)));
                return invokeResult;
            }
            catch (Exception ex)
            {
                logger.AddLineFailure(ex.ToString());
                invokeResult.Result = false;
                invokeResult.Message = ex.Message;
                return invokeResult;
            }
            finally
            {
                logger.Save();
            }
        }
        
        /// <summary>
        /// 更新状态 已完成
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        InvokeResult IiMenuService.WxOrderEvaluationUpdate(string id)
        {
            // Passes id to the OrderEvaluationUpdate procedure after Int32.Parse. "12" works,
            // while "12a" or an empty string throws and returns Result false with the full
            // exception text.
            Logger logger = new Logger(Common.WxLogFileName);
            logger.Divide();
            logger.AddLine("-------=== WxOrderEvaluationUpdate ===---------");
            logger.AddLine(string.Format("id   = {0}", id));


            telveDor.dbDataContext xdb = new telveDor.dbDataContext(Common.DbConnectString);
            InvokeResult invokeResult = new InvokeResult();
            try
            {
                int xResult = xdb.OrderEvaluationUpdate(Int32.Parse(id));
                if (xResult == 0)
                {
                    invokeResult.Result = true; 
                    logger.AddLineSuccess();
                }
                else
                {
                    invokeResult.Result = false; 
                    logger.AddLineFailure("存储过程[OrderEvaluationUpdate]执行失败!");
                }
                return invokeResult;
            }
            catch (Exception ex)
            {
                logger.AddLineFailure(ex.ToString());
                invokeResult.Result = false;
                invokeResult.Message = ex.ToString();
                return invokeResult;
            }
            finally
            {
                logger.Save();
            }
        }

        /// <summary>
        /// 获取待发送点评单列表
        /// </summary>
        /// <returns></returns>
        Interface.Evaluation.InvokeResultOrderEvaluation IiMenuService.WxListUnSendEvaluation()
        {
            // Collects the orders that still have evaluations to send, and for each one gathers
            // its evaluation rows, its table code and its device UUID.
            Logger logger = new Logger(Common.WxLogFileName);
            logger.Divide();
            logger.AddLine("-------=== WxListUnSendEvaluation ===---------");


            Interface.Evaluation.InvokeResultOrderEvaluation invokeResul = new Interface.Evaluation.InvokeResultOrderEvaluation();
            try
            {
                List<Business.Evaluation.OrderEvaluationList> orderEvaluations = new List<Business.Evaluation.OrderEvaluationList>();
                telveDor.dbDataContext xdb = new telveDor.dbDataContext(Common.DbConnectString);
                // LINQ to SQL turns Contains over the inner query into a subquery. An order is
                // selected if any of its rows in ViewOrderEvaluation has Status 1, and it appears
                // once even when several of its rows match.
                var xDataO = from o in xdb.Order
                             where (from y in xdb.ViewOrderEvaluation
                                   where y.Status == 1
                                   select y.OrderId).Contains(o.OrderId)
                             select o;
                foreach (var e in xDataO.ToList())
                {
                    // TableBox and Device are read through the order's associations. If either one
                    // is null, this line throws and the whole call returns Result false.
                    Business.Evaluation.OrderEvaluationList evaluation = new Business.Evaluation.OrderEvaluationList() { 
                        OrderId = e.OrderId.ToString(),
                        TableCode = e.TableBox.Code,
                        Udid = e.Device.UUID
                    };

                    List<Business.Evaluation.OrderEvaluation> evaluations = new List<Business.Evaluation.OrderEvaluation>();
                    // This query is not filtered on Status, so each returned order carries every
                    // row it has in the view. For example, an order with one row of Status 1 and
                    // one of Status 2 is selected by the first query, and both rows are returned.
                    var xDataOrderEvaluation = from o in xdb.ViewOrderEvaluation
                                               where o.OrderId == e.OrderId
                                               select o;
                    // Count() and ToList() each run the query, so the view is read twice per
                    // order. If Count is 0, the evaluations list simply stays empty.
                    if (xDataOrderEvaluation.Count() > 0)
                    {
                        foreach (var e1 in xDataOrderEvaluation.ToList())
                        {
                            Business.Evaluation.OrderEvaluation oe = new Business.Evaluation.OrderEvaluation()
                            {
                                ID = e1.ID.ToString(),
                                Code = e1.EvaluationCode,
                                LevelCode = e1.EvaluationLevelCode
                            };
                            evaluations.Add(oe);
                        }
                    }
                    evaluation.OrderEvaluations = evaluations;
                    orderEvaluations.Add(evaluation);
                };
                logger.AddLineSuccess();
                logger.AddLine(string.Format("xResult   = {0}", JsonConvert.SerializeObject(invokeResul)));
                // Result true with an empty OrderEvaluations list means that no row in
                // ViewOrderEvaluation had Status 1.
                invokeResul.Result = true;
                invokeResul.OrderEvaluations = orderEvaluations;
                return invokeResul;
            }
            catch (Exception ex)
            {
                logger.AddLineFailure(ex.ToString());
                invokeResul.Result = false;
                invokeResul.Message = ex.Message;
                return invokeResul;
            }
            finally
            {
                logger.Save();
            }
        }
        #endregion
    }
}
