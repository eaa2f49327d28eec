/*
 * Turns queued handheld-terminal operations (placing an order, returning a dish, asking for a
 * table's status) into fixed-width text commands, sends them with SendCommand, and waits for the
 * reply before reporting back. Each task method follows the same path. It parses the operation's
 * JSON content, looks up the device, builds the command, sets _autoPdaProcessFlag to Wait and
 * clears _autoPdaProcessReply, sends, and polls the flag for up to 60 s. It then calls
 * PdaTaskSetStatus with the result. The order and return tasks also write dish rows to the web
 * service, and the success counter is increased on the success paths. These flags and the reply
 * are single shared fields, so only one command can be in flight at a time. The helpers pad text
 * to byte widths under Encoding.Default, move UI updates onto the UI thread, and save text box
 * values through Reg.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.IO;
using System.Security.Cryptography;
using System.Threading;
using System.Text;
using VELTELIX.Properties;
using Newtonsoft.Json.Linq;
using System.ServiceModel;
using System.Security.Cryptography.X509Certificates;
using VELTELIX.WXWebService;
using System.Data.SqlTypes;
using System.ServiceModel.Channels;
using Newtonsoft.Json;
using VELTELIX.Business;

namespace VELTELIX
{
    public partial class FrmMain3 : Form
    {
        #region 自动接单1

        /// <summary>
        /// Normal dishes (DishType null or "0") each get a command line, and DishType "1" dishes
        /// are held back as temporary dishes. Dishes of any other type are left out of the command,
        /// but they still reach OrderDishListAdd, because that loop walks all of DishesCopy. After
        /// the normal command is accepted, temporary dishes go through PdaTemporaryDish. The order
        /// is then created with OrderNew2 and its dishes added, and one final status is reported.
        /// </summary>
        private void PdaOrder(IiMenuServiceClient xService, OrderOperation xOperation)
        {
            string xPdaDeviceNo = "";
            string xPdaNo = "";
            StringBuilder Log = new StringBuilder();

            try
            {
                string xContent = xOperation.Content;
                // Invalid JSON throws here, and the outer catch reports it as "系统异常".
                // PrepareDishes runs before DishesCopy is read below.
                var order = JsonConvert.DeserializeObject<Business.Order>(xContent);
                order.PrepareDishes();
                string xOrderId = order.OrderId;
                string xDeviceUdid = order.DeviceUdid;
                string xTableNo = order.TableNo;
                int xPeopleNum = order.PeopleNum;
                string xTableId = order.TableId;
                string xEmployeeId = order.EmployeeId;
                Thread.Sleep(10);
                // Hours, minutes, seconds and hundredths give an 8-character stamp, which fills
                // the width-8 columns exactly: 14:03:07.45 becomes "14030745". The same stamp is
                // used on the table line and on every dish line.
                string xCookTime = DateTime.Now.ToString("HHmmssff");
                string xComment = "";

                try
                {
                    // The comment is converted with FantiToJianTi and read as a JSON list of
                    // SpecCode. The descriptions are joined with no separator, and their line
                    // breaks become spaces. If anything fails, including a null list, the catch
                    // falls back to the raw order.Comment rather than the converted text.
                    xComment = FantiToJianTi(order.Comment);
                    var xCommentArray = JsonConvert.DeserializeObject<List<SpecCode>>(xComment);
                    var xCommentArraySb = new StringBuilder();
                    for (int i = 0; i < xCommentArray.Count; i++)
                    {
                        xCommentArraySb.Append(xCommentArray[i].Descript.Replace('\n', ' ').Replace('\r', ' ').Trim());
                    }

                    xComment = xCommentArraySb.ToString();
                }
                catch (Exception ex)
                {
                    Log.AppendLine("整单备注解析失败:" + ex);
                    xComment = order.Comment;
                }


                // The device record supplies the device number and the code whose first three
                // characters go in the header. When no record is found, the machine defaults are
                // used. xPdaDeviceNo falls back on null or empty, but xPdaNo falls back only when
                // it is exactly empty.
                Device xDevice = xService.DeviceLoad(xDeviceUdid);
                if (xDevice != null)
                {
                    xPdaDeviceNo = xDevice.DeviceNo;
                    xPdaNo = xDevice.Code;
                    // For this OEM the TouchUdid replaces the udid for the rest of the method.
                    // That replaced value is what gets logged, appended to the header, passed to
                    // OrderNew2 and stored as each dish's UUID.
                    if (CurrentOem == Params.OEM.正品贵德)
                    {
                        Log.AppendLine("正品贵的替换touch udid");
                        xDeviceUdid = xDevice.TouchUdid;
                    }
                }

                if (string.IsNullOrEmpty(xPdaDeviceNo)) xPdaDeviceNo = sMachineDeviceNo;
                if (xPdaNo == "") xPdaNo = sMachineNo;

                Log.AppendLine("");
                Log.AppendLine("【PdaOrder】 " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                Log.AppendLine("Udid        = " + xDeviceUdid);
                Log.AppendLine("OrderId     = " + xOrderId);
                Log.AppendLine("TableNo     = " + xTableNo);
                Log.AppendLine("PdaDeviceNo = " + xPdaDeviceNo);
                Log.AppendLine("PdaNo       = " + xPdaNo);
                Log.AppendLine("PeopleNum         = " + xPeopleNum);
                Log.AppendLine("");

                StringBuilder xsb = new StringBuilder();
                // Substring(0, 3) needs at least three characters; a shorter code throws into the
                // outer catch. With xPdaNo "012345" the header is "DC   012".
                if (CurrentOem != Params.OEM.正品贵德)
                    xsb.AppendLine(string.Format("DC   {0}", xPdaNo.Substring(0, 3)));
                else
                    xsb.AppendLine(string.Format("DC   {0} {1}", xPdaNo.Substring(0, 3), xDeviceUdid));

                // Only this OEM gets an extra line carrying the member number, placed between the
                // header and the table line.
                if (CurrentOem == Params.OEM.上海科林)
                {
                    xsb.AppendLine(string.Format("{0}", order.MemberNo));
                }
                // Column widths on the table line are 7 for the table number, 10 blank, 12 bytes
                // of comment, 4 blank and 8 for the cook time. Whole-order comments longer than 12
                // bytes are cut.
                xsb.AppendLine(string.Format("{0} {1} {2} {3} {4}       ",
                    fixString(xTableNo, 7),
                    fixString(" ", 10),
                    fixbString(xComment, 12),
                    fixString(" ", 4),
                    fixString(xCookTime, 8)));

                //临时菜
                List<Business.OrderDish> _temporaryDishes = new List<Business.OrderDish>();

                // Counts the normal dishes. When the count is zero, no command is sent at all.
                int _normalDishCount = 0;
                string _normalDishComment = "";


                //先点普通菜
                for (int i = 0; i < order.DishesCopy.Count; i++)
                {

                    if (order.DishesCopy[i].DishType == null || order.DishesCopy[i].DishType == "0")
                    {
                        //普通菜
                        _normalDishCount++;

                        // All OEM variants have nine columns. They differ in how DishNo is laid
                        // out: fixStringLeft right-aligns it ("12" in width 5 becomes "   12"),
                        // while fixString left-aligns it ("12   "). One OEM also uses width 6, and
                        // one ends the line with a zero column and the quantity.
                        switch (CurrentOem)
                        {
                            case Params.OEM.中软:
                                xsb.AppendLine(string.Format("{0} {1} {2} {3} {4} {5} {6} {7} {8}",
                           fixString(xTableNo, 7),
                             fixStringLeft(order.DishesCopy[i].DishNo, 5),
                            fixString(order.DishesCopy[i].Num.ToString(), 4),
                             fixbString(FantiToJianTi(order.DishesCopy[i].SpecMessage()), 12),
                           "  ",
                                fixString("0", 1),
                            fixString(xCookTime, 8),
                          fixString(" ", 4),
                           "0"));
                                break;
                            case Params.OEM.天子星:
                                xsb.AppendLine(string.Format("{0} {1} {2} {3} {4} {5} {6} {7} {8}",
                           fixString(xTableNo, 7),
                             fixStringLeft(order.DishesCopy[i].DishNo, 6) ?? "",
                            fixString(order.DishesCopy[i].Num.ToString(), 4),
                             fixbString(FantiToJianTi(order.DishesCopy[i].SpecMessage()), 12),
                           "  ",
                                fixString("0", 1),
                            fixString(xCookTime, 8),
                          fixString(" ", 4),
                           "0"));
                                break;
                            // This OEM's last two columns are "0" padded to width 4 and the dish
                            // quantity padded to width 4, in place of the blank column and the
                            // literal "0".
                            case Params.OEM.金蝶食神:
                                xsb.AppendLine(string.Format("{0} {1} {2} {3} {4} {5} {6} {7} {8}",
                                fixString(xTableNo, 7),
                                    fixString(order.DishesCopy[i].DishNo, 5),
                                fixString(order.DishesCopy[i].Num.ToString(), 4),
                                    fixbString(FantiToJianTi(order.DishesCopy[i].SpecMessage()), 12),
                                "  ",
                                     fixString("0", 1),
                                fixString(xCookTime, 8),
                                fixString("0", 4),
                                fixString(order.DishesCopy[i].Num.ToString(),4)
                                    ));
                                break;
                            case Params.OEM.三度金字招牌:
                                xsb.AppendLine(string.Format("{0} {1} {2} {3} {4} {5} {6} {7} {8}",
                                fixString(xTableNo, 7),
                                  fixStringLeft(order.DishesCopy[i].DishNo, 5),
                                fixString(order.DishesCopy[i].Num.ToString(), 4),
                                    fixbString(FantiToJianTi(order.DishesCopy[i].SpecMessage()), 12),
                                "  ",
                                     fixString("0", 1),
                                fixString(xCookTime, 8),
                                fixString(" ", 4),
                                "0"));
                                break;
                            default:
                                xsb.AppendLine(string.Format("{0} {1} {2} {3} {4} {5} {6} {7} {8}",
                                fixString(xTableNo, 7),
                                    fixString(order.DishesCopy[i].DishNo, 5),
                                fixString(order.DishesCopy[i].Num.ToString(), 4),
                                    fixbString(FantiToJianTi(order.DishesCopy[i].SpecMessage()), 12),
                                "  ",
                                     fixString("0", 1),
                                fixString(xCookTime, 8),
                                fixString(" ", 4),
                                "0"));
                                break;

                        }
                    }
                    else if (order.DishesCopy[i].DishType == "1")
                    {
                        // Temporary dishes are not put on the command. They are sent after the
                        // normal command succeeds.
                        _temporaryDishes.Add(order.DishesCopy[i]);
                    }
                }

                if (_normalDishCount > 0)
                {
                    // The branch at the Success test below needs the reply handling to move
                    // _autoSendOrderFlag from Wait to Success. If it stays Wait, or gets any other
                    // value, the result is reported as "送单失败".
                    _autoSendOrderFlag = EnumRunStatus.Wait;

                    Log.AppendLine("Command: ");
                    Log.AppendLine(xsb.ToString());

                    DateTime xStart = DateTime.Now;
                    _autoPdaProcessFlag = EnumRunStatus.Wait;
                    _autoPdaProcessReply = "";
                    // SendCommand sends the command. The loop below then polls _autoPdaProcessFlag, which
                    // the reply handling must change from Wait. After 60 s with no change, it
                    // throws, and the task is reported as "系统异常".
                    SendCommand(xsb.ToString());

                    while (_autoPdaProcessFlag == EnumRunStatus.Wait)
                    {
                        Thread.Sleep(100);
                        DateTime xEnd = DateTime.Now;
                        if ((xEnd - xStart).TotalSeconds > 60)
                        {
                            throw new Exception("接口程序无反应");
                        }
                    }

                    // The reply is copied here, but _autoPdaProcessReply itself is what later
                    // status calls report.
                    _normalDishComment = _autoPdaProcessReply;
                }
                else
                {
                    //没有普通菜，设置点菜无反应，继续临时菜操作
                    _autoPdaProcessFlag = EnumRunStatus.Wait;
                    // With no normal dishes, _autoPdaProcessFlag stays Wait rather than Failure,
                    // so the failure branch is skipped. Setting _autoSendOrderFlag to Success lets
                    // temporary dishes and the web-service order go ahead.
                    _autoSendOrderFlag = EnumRunStatus.Success;
                }

                //如果普通菜点菜失败，就不会再发送临时菜的报文，点菜就已经失败了，此事就是之前返回给PDA的点菜结果

                //点菜总体状态显示                                                    
                if (_autoPdaProcessFlag == EnumRunStatus.Failure)
                {

                    // A failed normal command is reported with status "3", and the interface reply
                    // is passed as the detail. No order is created in the web service on this
                    // path.
                    Log.AppendLine("    发送信息失败！");
                    xService.PdaTaskSetStatus(
                        xOperation.OperationId.ToString(),
                        "3",
                        "发送信息失败",
                       _autoPdaProcessReply);

                }
                else
                {
                    if (_autoSendOrderFlag == EnumRunStatus.Success)
                    {
                        string xNormalOrderComment = "";
                        bool xTemporaryOrderResult = false;

                        // Both branches send temporary dishes when there are any. They differ only
                        // when there are none: for this OEM "无临时菜点菜" goes into
                        // _autoPdaProcessReply and so into the reported detail, while the default
                        // branch puts it into xNormalOrderComment.
                        switch (CurrentOem)
                        {
                            case Params.OEM.中软:
                                if (_temporaryDishes.Count > 0)
                                {
                                    xTemporaryOrderResult = PdaTemporaryDish(xService, _temporaryDishes, xPdaNo, xTableNo);

                                }
                                else
                                {
                                    xTemporaryOrderResult = true;
                                    _autoPdaProcessReply = "无临时菜点菜";
                                }
                                break;


                            default:
                                if (_temporaryDishes.Count > 0)
                                {
                                    xTemporaryOrderResult = PdaTemporaryDish(xService, _temporaryDishes, xPdaNo, xTableNo);
                                }
                                else
                                {
                                    xTemporaryOrderResult = true;
                                    xNormalOrderComment = "无临时菜点菜";
                                }
                                break;
                        }

                        xNormalOrderComment = "普通菜肴点菜成功! " + xNormalOrderComment;
                        // The counter is increased once the normal command is accepted, before
                        // OrderNew2 runs, so it still counts orders whose web-service record fails
                        // later.
                        _autoProcessSuccessOperationNum++;

                        List<WXWebService.OrderDish> _xOrderDishes = new List<WXWebService.OrderDish>();

                        // The people count is sent as a string, and the language argument is fixed
                        // at "zh-Cn". The udid may be the one replaced above.
                        WXWebService.InvokeResultOrder xrof = xService.OrderNew2(xOrderId, xEmployeeId, xTableId, xPeopleNum.ToString(), xDeviceUdid, "zh-Cn");
                        if (xrof.Result)
                        {
                            Log.AppendLine("    [OrderNew2]创建订单成功！");

                            // Every dish in DishesCopy is mirrored, normal and temporary alike.
                            // Each row has Status 2, Discount 0 and Rank 0, and its Spec is the
                            // raw SpecMessage without the FantiToJianTi conversion that the
                            // command used.
                            for (int i = 0; i < order.DishesCopy.Count; i++)
                            {
                                var xd = new WXWebService.OrderDish
                                {
                                    BatchNo = (byte)order.DishesCopy[i].BatchNo,
                                    Discount = 0,
                                    DishId = order.DishesCopy[i].DishId,
                                    EmployeeId = xEmployeeId,
                                    Num = order.DishesCopy[i].Num,
                                    OrderId = xOrderId,
                                    Price = order.DishesCopy[i].Price,
                                    Rank = 0,
                                    ServeTime = null,
                                    Spec = order.DishesCopy[i].SpecMessage(),
                                    Status = 2,
                                    UnitPrice = order.DishesCopy[i].UnitPrice,
                                    UUID = xDeviceUdid
                                };

                                _xOrderDishes.Add(xd);
                            }


                            WXWebService.InvokeResult xrof2 = xService.OrderDishListAdd(_xOrderDishes.ToArray(), xOrderId);
                            // Status "2" is reported only when this call and the temporary-dish
                            // step both succeed. Either failing gives "3" with "送单失败".
                            if (xrof2.Result)
                            {
                                Log.AppendLine("    [OrderDishListAdd]点菜成功！");
                                if (xTemporaryOrderResult)
                                {

                                    Log.AppendLine("    [PdaTemporaryDish]临时菜点菜成功！" + _autoPdaProcessReply);
                                    xService.PdaTaskSetStatus(
                                                    xOperation.OperationId.ToString(),
                                                    "2",
                                                    "点菜成功",
                                                    _autoPdaProcessReply);
                                }
                                else
                                {

                                    Log.AppendLine("    [PdaTemporaryDish]临时菜点菜失败！" + _autoPdaProcessReply);
                                    xService.PdaTaskSetStatus(
                                                    xOperation.OperationId.ToString(),
                                                    "3",
                                                    "送单失败",
                                                    _autoPdaProcessReply);
                                }
                            }
                            else
                            {
                                Log.AppendLine("    [OrderDishListAdd]点菜失败！");
                                xService.PdaTaskSetStatus(
                                                xOperation.OperationId.ToString(),
                                                "3",
                                                "送单失败",
                                                _autoPdaProcessReply);
                            }
                        }
                        else
                        {
                            // The web service's own message goes only to the log. The reported
                            // detail is still the interface reply.
                            Log.AppendLine("    [iMenu]创建订单失败：" + xrof.Message);
                            xService.PdaTaskSetStatus(
                                            xOperation.OperationId.ToString(),
                                            "3",
                                            "送单失败",
                                            _autoPdaProcessReply);
                        }
                    }
                    else
                    {
                        // Reached when the reply handling left _autoSendOrderFlag at something
                        // other than Success.
                        Log.AppendLine("    送单失败！");
                        xService.PdaTaskSetStatus(
                                    xOperation.OperationId.ToString(),
                                    "3",
                                    "送单失败",
                                    _autoPdaProcessReply);
                    }
                }


            }
            catch (Exception ex)
            {
                // Any exception, including the 60 s timeout, ends here and is reported as status
                // "3" with the message. The finally block writes the whole collected log as one
                // block, whichever path was taken.
                xService.PdaTaskSetStatus(xOperation.OperationId.ToString(), "3", "系统异常", ex.Message);
                Log.AppendLine("");
                Log.AppendLine("Error:" + ex);
            }
            finally
            {

                WriteLog(Log.ToString());
            }
        }

        /// <summary>
        /// Reads one returned dish from the JSON content and sends a header plus a single line. It
        /// waits for the reply the same way as PdaOrder. On success it reports the task first and
        /// then records a negative-quantity row through OrderDishListAdd.
        /// </summary>
        private void PdaBackDish(IiMenuServiceClient xService, OrderOperation xOperation)
        {


            string xPdaDeviceNo = "";
            string xPdaNo = "";
            StringBuilder Log = new StringBuilder();

            try
            {
                string xContent = xOperation.Content;
                JObject joPda = JObject.Parse(xContent);
                // A missing key makes the indexer return null, and the ToString call then throws
                // into the outer catch.
                string xOrderId = joPda["OrderId"].ToString();
                string xDeviceUdid = joPda["DeviceUdid"].ToString();
                string xTableNo = joPda["TableNo"].ToString();
                string xDishNo = joPda["DishNo"].ToString();
                string xDishID = joPda["DishId"].ToString();
                // decimal.Parse uses the current culture, so the number text must match that
                // culture's decimal separator.
                decimal xNum = decimal.Parse(joPda["Num"].ToString());
                string xUnit = joPda["Unit"].ToString();
                string xBackRemark;
                // BatchNo must fit in a 16-bit integer, or Convert.ToInt16 throws into the catch.
                short xBatchNo = Convert.ToInt16(joPda["BatchNo"].ToString());
                string xEmployeeId = joPda["EmployeeId"].ToString();
                decimal xPrice = decimal.Parse(joPda["Price"].ToString());
                decimal xUnitPrice = decimal.Parse(joPda["UnitPrice"].ToString());

                try
                {
                    // BackRemark is read as a JSON list of BackReason. The titles are trimmed and
                    // joined with no separator, and any parse failure falls back to the raw
                    // BackRemark text.
                    var xCommentArray = JsonConvert.DeserializeObject<List<BackReason>>(joPda["BackRemark"].ToString());
                    var xCommentArraySb = new StringBuilder();
                    for (int i = 0; i < xCommentArray.Count; i++)
                    {
                        xCommentArraySb.Append(xCommentArray[i].Title.Trim());
                    }

                    xBackRemark = xCommentArraySb.ToString();
                }
                catch (Exception ex)
                {
                    Log.AppendLine("退菜原因解析失败:" + ex);
                    xBackRemark = joPda["BackRemark"].ToString();
                }

                Device xDevice = xService.DeviceLoad(xDeviceUdid);
                if (xDevice != null)
                {
                    xPdaDeviceNo = xDevice.DeviceNo;
                    xPdaNo = xDevice.Code;
                }

                if (string.IsNullOrEmpty(xPdaDeviceNo)) xPdaDeviceNo = sMachineDeviceNo;
                if (xPdaNo == "") xPdaNo = sMachineNo;

                Log.AppendLine("");
                Log.AppendLine("【PdaBackDish】 " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                Log.AppendLine("Udid        = " + xDeviceUdid);
                Log.AppendLine("OrderId     = " + xOrderId);
                Log.AppendLine("TableNo     = " + xTableNo);
                Log.AppendLine("PdaDeviceNo = " + xPdaDeviceNo);
                Log.AppendLine("PdaNo       = " + xPdaNo);
                Log.AppendLine("DishNo      = " + xDishNo);
                Log.AppendLine("DishId      = " + xDishID);
                Log.AppendLine("Num         = " + xNum);
                // The raw quantity is logged before this line, so the log keeps its sign. The
                // command and the web-service row both use the magnitude: Num "-2" becomes "2.0"
                // in the command and -2 in the row.
                xNum = Math.Abs(xNum);
                Log.AppendLine("Unit        = " + xUnit);
                Log.AppendLine("BackRemark  = " + xBackRemark);
                Log.AppendLine("");
                StringBuilder xsb = new StringBuilder();
                xsb.AppendLine(string.Format("TC   {0}", xPdaNo.Substring(0, 3)));
                // For this OEM the dish number is right-aligned in 5 and then padded to 10, and
                // the quantity gets width 8. Otherwise the dish number is left-aligned in 10 and
                // the quantity gets width 4. "#0.0" writes 12 as "12.0".
                if (CurrentOem == Params.OEM.中软)
                {
                    xsb.AppendLine(string.Format("{0} {1} {2} {3} {4}",
                        fixString(xTableNo, 7),
                        fixString(fixStringLeft(xDishNo, 5), 10),
                        fixString(xNum.ToString("#0.0"), 8),
                        fixString(xUnit, 4),
                        fixbString(xBackRemark, 10)));
                }
                else
                {
                    xsb.AppendLine(string.Format("{0} {1} {2} {3} {4}",
                       fixString(xTableNo, 7),
                       fixString(xDishNo, 10),
                        fixString(xNum.ToString("#0.0"), 4),
                                fixString(xUnit, 4),
                                               fixbString(xBackRemark, 10)));
                }


                // This method sets _autoLoginedFlag to Wait, not _autoSendOrderFlag, and neither
                // flag is checked afterwards here; only _autoPdaProcessFlag decides the result.
                _autoLoginedFlag = EnumRunStatus.Wait;

                Log.AppendLine("Command: ");
                Log.AppendLine(xsb.ToString());

                DateTime xStart = DateTime.Now;
                _autoPdaProcessFlag = EnumRunStatus.Wait;
                _autoPdaProcessReply = "";
                SendCommand(xsb.ToString());

                while (_autoPdaProcessFlag == EnumRunStatus.Wait)
                {
                    Thread.Sleep(100);
                    DateTime xEnd = DateTime.Now;
                    if ((xEnd - xStart).TotalSeconds > 60)
                    {
                        throw new Exception("接口程序无反应");
                    }
                }

                // Failure is reported with the interface reply as the detail, and no web-service
                // row is written.
                if (_autoPdaProcessFlag == EnumRunStatus.Failure)
                {
                    Log.AppendLine("    退菜失败！");

                    xService.PdaTaskSetStatus(xOperation.OperationId.ToString(), "3", "退菜失败", _autoPdaProcessReply);

                }
                else
                {
                    // Success is reported before the web-service row is added, so a failed
                    // OrderDishListAdd below only shows in the log.
                    xService.PdaTaskSetStatus(xOperation.OperationId.ToString(), "2", "退菜成功", _autoPdaProcessReply);

                    List<WXWebService.OrderDish> _xOrderDishes = new List<WXWebService.OrderDish>();
                    // Num is negated so that the row records the return as a negative quantity.
                    // Spec carries the return reason, and Status is 1.
                    var xd = new WXWebService.OrderDish
                    {
                        BatchNo = (byte)xBatchNo,
                        Discount = 0,
                        DishId = xDishID,
                        EmployeeId = xEmployeeId,
                        Num = 0 - xNum,
                        OrderId = xOrderId,
                        Price = xPrice,
                        Rank = 0,
                        ServeTime = null,
                        Spec = xBackRemark,
                        Status = 1,
                        UnitPrice = xUnitPrice,
                        UUID = xDeviceUdid
                    };

                    _xOrderDishes.Add(xd);

                    // Counted as soon as the interface accepts the return, whatever the web
                    // service answers next.
                    _autoProcessSuccessOperationNum++;

                    WXWebService.InvokeResult xrof = xService.OrderDishListAdd(_xOrderDishes.ToArray(), xOrderId);
                    if (xrof.Result)
                    {
                        Log.AppendLine("    [iMenu]退菜成功！");
                    }
                    else
                    {
                        Log.AppendLine("    [iMenu]退菜失败！");
                    }

                }
            }
            catch (Exception ex)
            {
                xService.PdaTaskSetStatus(xOperation.OperationId.ToString(), "3", "系统异常", ex.Message);
                Log.AppendLine("");
                Log.AppendLine("Error:" + ex);
            }
            finally
            {
                WriteLog(Log.ToString());
            }

        }

        /// <summary>
        /// Sends a header plus the table number in width 4 and waits for the reply. It then reports
        /// the reply, minus its first line, as the detail, with status "2" or "3" depending on
        /// _autoPdaProcessFlag.
        /// </summary>
        private void PdaTableStatus(IiMenuServiceClient xService, OrderOperation xOperation)
        {

            string xPdaDeviceNo = "";
            string xPdaNo = "";
            StringBuilder Log = new StringBuilder();

            try
            {
                string xContent = xOperation.Content;
                JObject joPda = JObject.Parse(xContent);
                string xDeviceUdid = joPda["DeviceUdid"].ToString();
                string xTableNo = joPda["TableNo"].ToString();


                Device xDevice = xService.DeviceLoad(xDeviceUdid);
                if (xDevice != null)
                {
                    xPdaDeviceNo = xDevice.DeviceNo;
                    xPdaNo = xDevice.Code;
                }

                if (string.IsNullOrEmpty(xPdaDeviceNo)) xPdaDeviceNo = sMachineDeviceNo;
                if (xPdaNo == "") xPdaNo = sMachineNo;

                Log.AppendLine("");
                Log.AppendLine("【PdaTableStatus】 " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                Log.AppendLine("Udid        = " + xDeviceUdid);
                Log.AppendLine("TableNo     = " + xTableNo);
                Log.AppendLine("PdaDeviceNo = " + xPdaDeviceNo);
                Log.AppendLine("PdaNo       = " + xPdaNo);
                Log.AppendLine("");
                StringBuilder xsb = new StringBuilder();
                xsb.AppendLine(string.Format("THKX {0}", xPdaNo.Substring(0, 3)));

                xsb.AppendLine(string.Format("{0}",
                    fixString(xTableNo, 4)
                    ));

                Log.AppendLine("Command: ");
                Log.AppendLine(xsb.ToString());

                DateTime xStart = DateTime.Now;
                _autoPdaProcessFlag = EnumRunStatus.Wait;
                _autoPdaProcessReply = "";
                SendCommand(xsb.ToString());

                Log.AppendLine(string.Format("向接口发送命令 [{0}]", DateTime.Now.ToShortTimeString()));

                // The poll interval is 10 ms, and each pass adds a "Waiting......" line to the
                // log, so a long wait adds many lines before the 60 s timeout.
                while (_autoPdaProcessFlag == EnumRunStatus.Wait)
                {
                    Log.AppendLine("Waiting......" + _autoSendOrderFlag);
                    Thread.Sleep(10);
                    DateTime xEnd = DateTime.Now;
                    if ((xEnd - xStart).TotalSeconds > 60)
                    {
                        throw new Exception("接口程序无反应");
                    }
                }


                // The contents of _bridgeSb are copied into this task's log once the wait ends.
                Log.AppendLine(_bridgeSb.ToString());
                Log.AppendLine(string.Format("接口返回结果 [{0}]", DateTime.Now.ToShortTimeString()));

                //去掉返回结果的第一行
                MemoryStream ms = new MemoryStream(Encoding.Default.GetBytes(_autoPdaProcessReply));
                // The reply is turned into bytes with Encoding.Default and read back, only so that
                // ReadLine can give the first line without its line break.
                StreamReader sr = new StreamReader(ms);
                string xTemp = sr.ReadLine();
                // An empty reply gives an empty first line, and the reply then passes unchanged.
                if (string.IsNullOrEmpty(xTemp)) xTemp = "";

                // Replace removes every occurrence of the first-line text, not just the first
                // line, and the line break that followed it stays. A reply "OK\r\nT01 busy" is
                // reported as "\r\nT01 busy".
                if (_autoPdaProcessFlag == EnumRunStatus.Failure)
                {
                    Log.AppendLine("    桌子状态查询失败！");

                    xService.PdaTaskSetStatus(xOperation.OperationId.ToString(), "3", "桌子状态查询失败", (xTemp == "" ? _autoPdaProcessReply : _autoPdaProcessReply.Replace(xTemp, "")));
                }
                else
                {

                    Log.AppendLine("    桌子状态查询成功！");
                    // Counted only on the success path, like the other task methods.
                    _autoProcessSuccessOperationNum++;
                    xService.PdaTaskSetStatus(xOperation.OperationId.ToString(), "2", "桌子状态查询成功", (xTemp == "" ? _autoPdaProcessReply : _autoPdaProcessReply.Replace(xTemp, "")));
                }


            }
            catch (Exception ex)
            {
                xService.PdaTaskSetStatus(xOperation.OperationId.ToString(), "3", "系统异常", ex.Message);
                Log.AppendLine("");
                Log.AppendLine("Error:" + ex);
            }
            finally
            {
                WriteLog(Log.ToString());
            }

        }
        #endregion

        #region 功能方法


        /// <summary>
        /// Off the UI thread, the method calls itself through Invoke with a timestamp put in front
        /// of the text, so the history box shows stamped lines. Invoke blocks the caller until the
        /// UI thread has run it.
        /// </summary>
        private void WriteLog(string s)
        {
            // Every exception inside is swallowed, so logging never throws back into the task
            // methods.
            try
            {
                if (this.InvokeRequired)
                {
                    WriteLogCallback xc = new WriteLogCallback(WriteLog);
                    this.Invoke(xc, new object[] { string.Format("{0} {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), s) });
                }
                else
                {
                    // Once the box has more than 2000 lines it is cleared completely, not trimmed,
                    // before the new text is added.
                    if (txtHistory.Lines.Count() > 2000) txtHistory.Clear();

                    txtHistory.AppendText(string.Format("{0}{1}", s, Environment.NewLine));
                }

                Log.WriteLog(s);
            }
            catch { }

        }

        /// <summary>
        /// Same marshalling pattern as WriteLog without the timestamp: off the UI thread it
        /// re-invokes itself through WriteLogCallback and blocks until the label is set.
        /// </summary>
        private void WriteSuccess(string s)
        {
            if (this.InvokeRequired)
            {
                WriteLogCallback xc = new WriteLogCallback(WriteSuccess);
                this.Invoke(xc, new object[] { s });
            }
            else
            {
                lblSuccessNum.Text = s;
            }
        }

        /// <summary>
        /// Same pattern as WriteSuccess, for the total-count label.
        /// </summary>
        private void WriteTotal(string s)
        {
            if (this.InvokeRequired)
            {
                WriteLogCallback xc = new WriteLogCallback(WriteTotal);
                this.Invoke(xc, new object[] { s });
            }
            else
            {
                lblTotalNum.Text = s;
            }
        }

        /// <summary>
        /// Same pattern as WriteSuccess, writing the sent-command box.
        /// </summary>
        private void WriteSend(string s)
        {
            if (this.InvokeRequired)
            {
                WriteLogCallback xc = new WriteLogCallback(WriteSend);
                this.Invoke(xc, new object[] { s });
            }
            else
            {
                txtSend.Text = s;
            }
        }

        /// <summary>
        /// Same pattern as WriteSuccess, writing the returned-text box.
        /// </summary>
        private void WriteReturn(string s)
        {
            if (this.InvokeRequired)
            {
                WriteLogCallback xc = new WriteLogCallback(WriteReturn);
                this.Invoke(xc, new object[] { s });
            }
            else
            {
                txtReturn.Text = s;
            }
        }

        /// <summary>
        /// The selected folder is saved; cancelling the dialog keeps the folder as it was.
        /// </summary>
        private void ChoosePath()
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                if (dialog.ShowDialog() != DialogResult.OK) return;
                txtPath.Text = dialog.SelectedPath;
                // The path is saved under "ExchangeFolder" through the shared _xReg, whereas the
                // TextChanged handlers below create a new Reg each time.
                _xReg.Write("ExchangeFolder", txtPath.Text);
            }
        }
        #endregion

        #region Format文本方法
        /// <summary>
        /// Pads s so that its Encoding.Default byte count, not its character count, reaches length.
        /// When 菜 takes two bytes, "A菜" is 2 characters and 3 bytes, so with length 7 it gets
        /// PadRight(7 - (3 - 2)) = 6 characters, which is 7 bytes. s must not be null, because
        /// GetByteCount throws on null.
        /// </summary>
        private static string fixString(string s, int length)
        {
            int bytelen = System.Text.Encoding.Default.GetByteCount(s);
            // Text wider than length bytes is cut to length bytes, and the padding below uses the
            // width after the cut.
            if (bytelen > length)
            {
                s = StringExt.bSubstring(s, length);
                bytelen = System.Text.Encoding.Default.GetByteCount(s);
            }
            // For text made only of single-byte characters the byte count equals Length, and both
            // branches pad to length characters.
            if (bytelen != s.Length)
            {
                return s.PadRight(length - (bytelen - s.Length));
            }
            else
            {
                return s.PadRight(length);
            }
        }

        /// <summary>
        /// Right-aligns by characters, not bytes: "12" in width 5 becomes "   12", and text longer
        /// than length keeps only its first length characters. s must not be null.
        /// </summary>
        private static string fixStringLeft(string s, int length)
        {
            if (s.Length > length)
                s = s.Substring(0, length);

            return s.PadLeft(length);
        }

        /// <summary>
        /// An empty JSON array "[]" becomes blank. Other text is trimmed and then passed through
        /// StringExt.bSubstring and StringExt.bPadRight with the same length.
        /// </summary>
        private static string fixbString(string s, int length)
        {
            if (s == "[]")
                s = "";

            return StringExt.bPadRight(StringExt.bSubstring(s.Trim(), length), length);
        }

        /// <summary>
        /// Each character is floor(26 × NextDouble() + 65), which is always 65 to 90, so only A–Z
        /// are produced. A NextDouble of 0.5 gives 78, which is 'N'. Lower-casing is applied to the
        /// whole string at the end.
        /// </summary>
        private static string RandomString(int size, bool lowerCase)
        {
            StringBuilder builder = new StringBuilder();
            Random random = new Random();
            char ch;
            for (int i = 0; i < size; i++)
            {
                ch = Convert.ToChar(Convert.ToInt32(Math.Floor(26 * random.NextDouble() + 65)));
                builder.Append(ch);
            }

            if (lowerCase)
                return builder.ToString().ToLower();
            return builder.ToString();
        }

        #endregion Format文本方法

        #region 界面事件


        /// <summary>
        /// Every text change, including each keystroke, writes the current value under "MachineNo"
        /// using a new Reg.
        /// </summary>
        private void txtMachineNo_TextChanged(object sender, EventArgs e)
        {
            Reg xReg = new Reg();
            xReg.Write("MachineNo", txtMachineNo.Text);
        }

        /// <summary>
        /// Every text change writes the current value under "MachineDeviceNo" using a new Reg.
        /// </summary>
        private void txtMachineDeviceNo_TextChanged(object sender, EventArgs e)
        {
            Reg xReg = new Reg();
            xReg.Write("MachineDeviceNo", txtMachineDeviceNo.Text);
        }

        /// <summary>
        /// Every text change writes the current value under "Udid" using a new Reg.
        /// </summary>
        private void txtUdid_TextChanged(object sender, EventArgs e)
        {
            Reg xReg = new Reg();
            xReg.Write("Udid", txtUdid.Text);
        }




        /// <summary>
        /// The header carries the machine number. The second line holds the device number unpadded,
        /// the user number in width 4 and the password in width 8. Unlike the task methods, this
        /// sends without resetting or waiting on the reply flags.
        /// </summary>
        private void btnLogin_Click_1(object sender, EventArgs e)
        {
            StringBuilder xb = new StringBuilder();
            xb.AppendLine(string.Format("DL   {0}", txtMachineNo.Text));
            xb.AppendLine(string.Format("{0} {1} {2}",
                  txtMachineDeviceNo.Text,
                  fixString(txtUserNo.Text, 4),
                  fixString(txtPassword.Text, 8)
                  ));

            SendCommand(xb.ToString());
        }

        /// <summary>
        /// The second line holds the table number in width 4, a literal 10 and the user number in
        /// width 5. It is sent without waiting on the reply flags, like the login button.
        /// </summary>
        private void btnOpenDesk_Click_1(object sender, EventArgs e)
        {
            StringBuilder xb = new StringBuilder();
            xb.AppendLine(string.Format("KT   {0}", txtMachineNo.Text));
            xb.AppendLine(string.Format("{0} 10 {1}",
                  fixString(txtTableNo.Text, 4),
                  fixString(txtUserNo.Text, 5)
                  ));

            SendCommand(xb.ToString());
        }


        #endregion 界面事件
    }
}
