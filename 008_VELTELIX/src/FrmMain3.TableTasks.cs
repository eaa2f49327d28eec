/*
 * Runs PDA table tasks taken from an OrderOperation by parsing its JSON Content, resolving the PDA
 * code through DeviceLoad, building a text command and passing it to SendCommand. Replies come
 * back through the shared fields _autoPdaProcessFlag and _autoPdaProcessReply. Each method resets
 * these before sending, then polls until the flag leaves Wait or 60 seconds pass. Results go back
 * through PdaTaskSetStatus: "2" means success, and "3" means failure, timeout or exception.
 * PdaTemporaryDish uses the same send-and-wait path but returns a bool, and FantiToJianTi converts
 * dish text for its command.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using VELTELIX.WXWebService;
using VELTELIX.Business;
using VELTELIX.Properties;
using System.Globalization;
using System.IO;
using System.ServiceModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace VELTELIX
{
    public partial class FrmMain3 : Form
    {
        #region 整桌催菜
        /// <summary>
        /// Sends a ZZCC command for one table and records the reply against the operation. The
        /// payload needs OrderId, DeviceUdid and TableNo. For a missing key the JObject indexer
        /// returns null, so the ToString call throws and the task ends in the catch as status "3"
        /// with the exception message. OrderId is only written to the log.
        /// </summary>
        private void PdaReminderTableDish(IiMenuServiceClient xService, OrderOperation xOperation)
        {
            string _sToDeviceUdid = "";
            string _sToPdaNo = "";

            string sOrderId = "";
            string sDeviceUdid;
            string sTableNo;

            // Log text for this call is gathered here and written once in finally, so timed-out
            // and failed runs are logged too.
            StringBuilder realSb = new StringBuilder();
            try
            {
                string xContent = xOperation.Content;
                JObject jo = JObject.Parse(xContent);

                sOrderId = jo["OrderId"].ToString();
                sDeviceUdid = jo["DeviceUdid"].ToString();
                sTableNo = jo["TableNo"].ToString();

                // DeviceLoad maps the handheld's Udid to its device record. When no record comes
                // back, this machine's sMachineDeviceNo and sMachineNo are used, so the command
                // still goes out under a code.
                Device tDevice = xService.DeviceLoad(sDeviceUdid);
                if (tDevice != null)
                {
                    // _sToDeviceUdid ends up only in the PdaDeviceNo log line, while _sToPdaNo
                    // goes into the command header.
                    _sToDeviceUdid = tDevice.DeviceNo;
                    _sToPdaNo = tDevice.Code;
                }
                if (_sToDeviceUdid == "" || _sToDeviceUdid == null)
                    _sToDeviceUdid = sMachineDeviceNo;
                // This fallback only applies when the code equals the empty string. A null Code
                // stays null and reaches the Substring call below.
                if (_sToPdaNo == "")
                    _sToPdaNo = sMachineNo;

                realSb.AppendLine("");
                realSb.AppendLine("【PdaReminderTableDish】 " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                realSb.AppendLine("Udid        = " + sDeviceUdid);
                realSb.AppendLine("OrderId     = " + sOrderId);
                realSb.AppendLine("TableNo     = " + sTableNo);
                realSb.AppendLine("PdaDeviceNo = " + _sToDeviceUdid);
                realSb.AppendLine("PdaNo       = " + _sToPdaNo);
                realSb.AppendLine("");

                StringBuilder sbCommand = new StringBuilder();

                // Substring(0, 3) needs a code of at least three characters. A shorter or null
                // code throws here, and the task is reported as "3" by the catch. With Code
                // "12345" the header line is "ZZCC 123".
                sbCommand.AppendLine(string.Format("ZZCC {0}", _sToPdaNo.Substring(0, 3)));
                // The table number goes through fixString with width 7 as the second line.
                // AppendLine ends each line with Environment.NewLine, so the command is two
                // terminated lines.
                sbCommand.AppendLine(string.Format("{0}", fixString(sTableNo, 7)));

                this._autoLoginedFlag = EnumRunStatus.Wait;
                realSb.AppendLine("Command: ");
                realSb.AppendLine(sbCommand.ToString());

                // The timeout is measured from this moment, which is before the command is sent,
                // so the time spent in SendCommand counts toward the 60 seconds.
                DateTime dtmFirst = DateTime.Now;
                // Both the flag and the reply must be reset before SendCommand is called. If they were
                // reset afterwards, a reply that arrives quickly could be overwritten and the loop
                // would wait the full 60 seconds.
                _autoPdaProcessFlag = EnumRunStatus.Wait;
                _autoPdaProcessReply = "";
                SendCommand(sbCommand.ToString());

                // The wait relies on SendCommand's reply handling moving _autoPdaProcessFlag out of Wait.
                // Polling every 100 ms, the loop gives up after 60 seconds, and the timeout is
                // reported through the catch block as status "3".
                while (_autoPdaProcessFlag == EnumRunStatus.Wait)
                {
                    Thread.Sleep(100);

                    DateTime dtmNow = DateTime.Now;
                    if ((dtmNow - dtmFirst).TotalSeconds > 60)
                    {
                        // This message becomes the detail text passed to PdaTaskSetStatus in the
                        // catch.
                        throw new Exception("接口程序无反应");
                    }
                }

                // Failure is the only state treated as a failed reply. Any other state the loop
                // exits on is reported as success.
                if (_autoPdaProcessFlag == EnumRunStatus.Failure)
                {
                    realSb.AppendLine("    整桌催菜失败！");

                    // The raw reply text is passed on as the detail, so the caller of the service
                    // sees exactly what came back.
                    xService.PdaTaskSetStatus(xOperation.OperationId.ToString(), "3", "整桌催菜失败", _autoPdaProcessReply);
                }
                else
                {
                    // The success counter only moves on this path. Failed replies, timeouts and
                    // exceptions leave it unchanged.
                    _autoProcessSuccessOperationNum++;

                    xService.PdaTaskSetStatus(xOperation.OperationId.ToString(), "2", "整桌催菜成功", _autoPdaProcessReply);
                }
            }
            catch (Exception ex)
            {
                // This catch covers parse errors, a short PDA code and the timeout alike. If
                // PdaTaskSetStatus itself throws here, finally still writes the log and the
                // exception leaves the method.
                xService.PdaTaskSetStatus(xOperation.OperationId.ToString(), "3", "系统异常", ex.Message);

                realSb.AppendLine("");
                realSb.AppendLine("Error:" + ex);
            }
            finally
            {
                WriteLog(realSb.ToString());
            }
        }
        #endregion

        #region 账单查询
        /// <summary>
        /// Follows the same flow as PdaReminderTableDish with a ZDCX header and no OrderId. Before
        /// the reply is reported, its first line is taken out.
        /// </summary>
        private void PdaQueryBill(IiMenuServiceClient xService, OrderOperation xOperation)
        {
            string _sToDeviceUdid = "";
            string _sToPdaNo = "";

            string sDeviceUdid;
            string sTableNo;

            StringBuilder realSb = new StringBuilder();
            try
            {
                string xContent = xOperation.Content;
                JObject jo = JObject.Parse(xContent);

                sDeviceUdid = jo["DeviceUdid"].ToString();
                sTableNo = jo["TableNo"].ToString();

                Device tDevice = xService.DeviceLoad(sDeviceUdid);
                if (tDevice != null)
                {
                    _sToDeviceUdid = tDevice.DeviceNo;
                    _sToPdaNo = tDevice.Code;
                }
                if (_sToDeviceUdid == "" || _sToDeviceUdid == null)
                    _sToDeviceUdid = sMachineDeviceNo;
                if (_sToPdaNo == "")
                    _sToPdaNo = sMachineNo;

                realSb.AppendLine("");
                realSb.AppendLine("【PdaQueryBill】 " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                realSb.AppendLine("Udid        = " + sDeviceUdid);
                realSb.AppendLine("TableNo     = " + sTableNo);
                realSb.AppendLine("PdaDeviceNo = " + _sToDeviceUdid);
                realSb.AppendLine("PdaNo       = " + _sToPdaNo);
                realSb.AppendLine("");

                StringBuilder sbCommand = new StringBuilder();

                // The PDA code is cut to three characters here, so the three-character minimum
                // applies, unlike in PdaQueryBillByTable.
                sbCommand.AppendLine(string.Format("ZDCX {0}", _sToPdaNo.Substring(0, 3)));
                sbCommand.AppendLine(string.Format("{0}", fixString(sTableNo, 7)));
                
                this._autoLoginedFlag = EnumRunStatus.Wait;
                realSb.AppendLine("Command: ");
                realSb.AppendLine(sbCommand.ToString());

                DateTime dtmFirst = DateTime.Now;
                _autoPdaProcessFlag = EnumRunStatus.Wait;
                _autoPdaProcessReply = "";
                SendCommand(sbCommand.ToString());
 
                while (_autoPdaProcessFlag == EnumRunStatus.Wait)
                {
                    Thread.Sleep(100);

                    DateTime dtmNow = DateTime.Now;
                    if ((dtmNow - dtmFirst).TotalSeconds > 60)
                    {
                        throw new Exception("接口程序无反应");
                    }
                }
                // The reply is encoded with Encoding.Default and read back through a StreamReader
                // only to get its first line. ReadLine stops at the first \r or \n and drops it.
                // For an empty reply it returns null, which the IsNullOrEmpty checks below handle.
                MemoryStream mStream = new MemoryStream(System.Text.Encoding.Default.GetBytes(_autoPdaProcessReply));
                StreamReader mSreader = new StreamReader(mStream);
                // For a reply "HEAD\r\nBODY", FirstLine is "HEAD" and the text reported is
                // "\r\nBODY".
                string FirstLine = mSreader.ReadLine();

                if (_autoPdaProcessFlag == EnumRunStatus.Failure)
                {
                    realSb.AppendLine("    账单查询失败！");
                    // Replace removes every occurrence of the first-line text, not just the
                    // leading one, and it leaves that line's line break in place. An empty reply or
                    // first line is passed on unchanged.
                    xService.PdaTaskSetStatus(xOperation.OperationId.ToString(), "3", "账单查询失败", (string.IsNullOrEmpty(FirstLine) ? _autoPdaProcessReply : _autoPdaProcessReply.Replace(FirstLine, "")));
                }
                else
                {
                    _autoProcessSuccessOperationNum++;

                    // The success path strips the first line the same way as the failure path.
                    xService.PdaTaskSetStatus(xOperation.OperationId.ToString(), "2", "账单查询成功", (string.IsNullOrEmpty(FirstLine) ? _autoPdaProcessReply : _autoPdaProcessReply.Replace(FirstLine, "")));
                }
            }
            catch (Exception ex)
            {
                xService.PdaTaskSetStatus(xOperation.OperationId.ToString(), "3", "系统异常", ex.Message);

                realSb.AppendLine("");
                realSb.AppendLine("Error:" + ex);
            }
            finally
            {
                WriteLog(realSb.ToString());
            }
        }
        #endregion

        #region 账单查询新
        /// <summary>
        /// Sends ZDCX like PdaQueryBill, but it puts the whole PDA code in the header and reports
        /// the reply without removing any line.
        /// </summary>
        private void PdaQueryBillByTable(IiMenuServiceClient xService, OrderOperation xOperation)
        {
            string _sToDeviceUdid = "";
            string _sToPdaNo = "";

            string sDeviceUdid;
            string sTableNo;

            StringBuilder realSb = new StringBuilder();
            try
            {
                string xContent = xOperation.Content;
                JObject jo = JObject.Parse(xContent);

                sDeviceUdid = jo["DeviceUdid"].ToString();
                sTableNo = jo["TableNo"].ToString();

                Device tDevice = xService.DeviceLoad(sDeviceUdid);
                if (tDevice != null)
                {
                    _sToDeviceUdid = tDevice.DeviceNo;
                    _sToPdaNo = tDevice.Code;
                }
                if (_sToDeviceUdid == "" || _sToDeviceUdid == null)
                    _sToDeviceUdid = sMachineDeviceNo;
                if (_sToPdaNo == "")
                    _sToPdaNo = sMachineNo;

                realSb.AppendLine("");
                realSb.AppendLine("【PdaQueryBillByTable】 " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                realSb.AppendLine("Udid        = " + sDeviceUdid);
                realSb.AppendLine("TableNo     = " + sTableNo);
                realSb.AppendLine("PdaDeviceNo = " + _sToDeviceUdid);
                realSb.AppendLine("PdaNo       = " + _sToPdaNo);
                realSb.AppendLine("");

                StringBuilder sbCommand = new StringBuilder();

                // No Substring is used here, so there is no length minimum. With Code "12345" the
                // header is "ZDCX 12345". A null code formats as an empty string instead of
                // throwing.
                sbCommand.AppendLine(string.Format("ZDCX {0}", _sToPdaNo));
                sbCommand.AppendLine(string.Format("{0}", fixString(sTableNo, 7)));

                this._autoLoginedFlag = EnumRunStatus.Wait;
                realSb.AppendLine("Command: ");
                realSb.AppendLine(sbCommand.ToString());

                DateTime dtmFirst = DateTime.Now;
                _autoPdaProcessFlag = EnumRunStatus.Wait;
                _autoPdaProcessReply = "";
                SendCommand(sbCommand.ToString());

                while (_autoPdaProcessFlag == EnumRunStatus.Wait)
                {
                    Thread.Sleep(100);

                    DateTime dtmNow = DateTime.Now;
                    if ((dtmNow - dtmFirst).TotalSeconds > 60)
                    {
                        throw new Exception("接口程序无反应");
                    }
                }

                if (_autoPdaProcessFlag == EnumRunStatus.Failure)
                {
                    realSb.AppendLine("    账单查询失败！");
                    xService.PdaTaskSetStatus(xOperation.OperationId.ToString(), "3", "账单查询失败", _autoPdaProcessReply);
                }
                else
                {
                    _autoProcessSuccessOperationNum++;

                    // The full reply is passed on unchanged, including its first line.
                    xService.PdaTaskSetStatus(xOperation.OperationId.ToString(), "2", "账单查询成功", _autoPdaProcessReply);
                }
            }
            catch (Exception ex)
            {
                xService.PdaTaskSetStatus(xOperation.OperationId.ToString(), "3", "系统异常", ex.Message);

                realSb.AppendLine("");
                realSb.AppendLine("Error:" + ex);
            }
            finally
            {
                WriteLog(realSb.ToString());
            }
        }
        #endregion

        #region 空闲餐台查询
        /// <summary>
        /// Needs only DeviceUdid in the payload. It sends a one-line KXHZ command and reports the
        /// reply with its first line removed, as PdaQueryBill does.
        /// </summary>
        private void PdaQueryIdleTable(IiMenuServiceClient xService, OrderOperation xOperation)
        {
            string _sToDeviceUdid = "";
            string _sToPdaNo = "";

            string sDeviceUdid;

            StringBuilder realSb = new StringBuilder();
            try
            {
                string xContent = xOperation.Content;
                JObject jo = JObject.Parse(xContent);

                sDeviceUdid = jo["DeviceUdid"].ToString();

                Device tDevice = xService.DeviceLoad(sDeviceUdid);
                if (tDevice != null)
                {
                    _sToDeviceUdid = tDevice.DeviceNo;
                    _sToPdaNo = tDevice.Code;
                }
                if (_sToDeviceUdid == "" || _sToDeviceUdid == null)
                    _sToDeviceUdid = sMachineDeviceNo;
                if (_sToPdaNo == "")
                    _sToPdaNo = sMachineNo;

                realSb.AppendLine("");
                realSb.AppendLine("【PdaQueryIdleTable】 " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                realSb.AppendLine("Udid        = " + sDeviceUdid);
                realSb.AppendLine("PdaDeviceNo = " + _sToDeviceUdid);
                realSb.AppendLine("PdaNo       = " + _sToPdaNo);
                realSb.AppendLine("");

                StringBuilder sbCommand = new StringBuilder();

                // Only a header line is sent, and no table number follows. The three-character cut
                // still requires a code of at least three characters.
                sbCommand.AppendLine(string.Format("KXHZ {0}", _sToPdaNo.Substring(0, 3)));

                this._autoLoginedFlag = EnumRunStatus.Wait;
                realSb.AppendLine("Command: ");
                realSb.AppendLine(sbCommand.ToString());

                DateTime dtmFirst = DateTime.Now;
                _autoPdaProcessFlag = EnumRunStatus.Wait;
                _autoPdaProcessReply = "";
                SendCommand(sbCommand.ToString());

                while (_autoPdaProcessFlag == EnumRunStatus.Wait)
                {
                    Thread.Sleep(100);

                    DateTime dtmNow = DateTime.Now;
                    if ((dtmNow - dtmFirst).TotalSeconds > 60)
                    {
                        throw new Exception("接口程序无反应");
                    }
                }
                MemoryStream mStream = new MemoryStream(System.Text.Encoding.Default.GetBytes(_autoPdaProcessReply));
                StreamReader mSreader = new StreamReader(mStream);
                string FirstLine = mSreader.ReadLine();

                if (_autoPdaProcessFlag == EnumRunStatus.Failure)
                {
                    realSb.AppendLine("    空闲餐台查询失败！");
                    // The same first-line stripping as in PdaQueryBill applies here, including the
                    // empty case.
                    xService.PdaTaskSetStatus(xOperation.OperationId.ToString(), "3", "空闲餐台查询失败", (string.IsNullOrEmpty(FirstLine) ? _autoPdaProcessReply : _autoPdaProcessReply.Replace(FirstLine, "")));
                }
                else
                {
                    _autoProcessSuccessOperationNum++;

                    xService.PdaTaskSetStatus(xOperation.OperationId.ToString(), "2", "空闲餐台查询成功", (string.IsNullOrEmpty(FirstLine) ? _autoPdaProcessReply : _autoPdaProcessReply.Replace(FirstLine, "")));
                }
            }
            catch (Exception ex)
            {
                xService.PdaTaskSetStatus(xOperation.OperationId.ToString(), "3", "系统异常", ex.Message);

                realSb.AppendLine("");
                realSb.AppendLine("Error:" + ex);
            }
            finally
            {
                WriteLog(realSb.ToString());
            }
        }
        #endregion

        #region 所有餐台状态

        /// <summary>
        /// 取得所有餐台状态
        /// </summary>
        private void PdaQueryAllTableStatus(IiMenuServiceClient xService, OrderOperation xOperation)
        {
            // These two locals are only filled in the branches that look up a device. On the OEM
            // branch that sends a bare ZTCX they stay empty.
            string _sToDeviceUdid = "";
            string _sToPdaNo = "";

            string sAreaId;

            StringBuilder realSb = new StringBuilder();
            try
            {
                string xContent = xOperation.Content;
                JObject jo = JObject.Parse(xContent);

                // AreaId is required in every branch, and a missing key throws and reports "3".
                sAreaId = jo["AreaId"].ToString();

                realSb.AppendLine("");
                realSb.AppendLine("【PdaQueryAllTableStatus】 " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                realSb.AppendLine("AreaId        = " + sAreaId);
                realSb.AppendLine("");

                StringBuilder sbCommand = new StringBuilder();

                // For these six OEM values the command is a bare ZTCX and DeviceUdid is never
                // read, so their payloads need only AreaId.
                if (CurrentOem == Params.OEM.callerio || CurrentOem == Params.OEM.ixtevel ||
                    CurrentOem == Params.OEM.lannenex || CurrentOem == Params.OEM.quaretro ||
                    CurrentOem == Params.OEM.garrovan || CurrentOem == Params.OEM.ixvenex)
                {
                    sbCommand.AppendLine("ZTCX");
                }
                else if (CurrentOem == Params.OEM.中软)
                {
                    // The 中软 branch and the final else build the same command. Each stores
                    // DeviceUdid in the field _defaultUdid, which keeps that value after this
                    // method returns, and sends ZTCX followed by the full PDA code.
                    _defaultUdid = jo["DeviceUdid"].ToString();
                    realSb.AppendLine("_defaultUdid        = " + _defaultUdid);
                    Device tDevice = xService.DeviceLoad(_defaultUdid);
                    if (tDevice != null)
                    {
                        _sToDeviceUdid = tDevice.DeviceNo;
                        _sToPdaNo = tDevice.Code;
                    }
                    // IsNullOrEmpty gives the same fallback as the two separate checks in the
                    // other methods.
                    if (string.IsNullOrEmpty(_sToDeviceUdid))
                        _sToDeviceUdid = sMachineDeviceNo;
                    if (_sToPdaNo == "")
                        _sToPdaNo = sMachineNo;
                    sbCommand.AppendLine(string.Format("ZTCX {0}", _sToPdaNo));
                }
                else
                {
                    _defaultUdid = jo["DeviceUdid"].ToString();
                    realSb.AppendLine("_defaultUdid        = " + _defaultUdid);
                    Device tDevice = xService.DeviceLoad(_defaultUdid);
                    if (tDevice != null)
                    {
                        _sToDeviceUdid = tDevice.DeviceNo;
                        _sToPdaNo = tDevice.Code;
                    }
                    if (string.IsNullOrEmpty(_sToDeviceUdid))
                        _sToDeviceUdid = sMachineDeviceNo;
                    if (_sToPdaNo == "")
                        _sToPdaNo = sMachineNo;
                    sbCommand.AppendLine(string.Format("ZTCX {0}", _sToPdaNo));
                }

                this._autoLoginedFlag = EnumRunStatus.Wait;
                realSb.AppendLine("Command: ");
                realSb.AppendLine(sbCommand.ToString());

                DateTime dtmFirst = DateTime.Now;
                _autoPdaProcessFlag = EnumRunStatus.Wait;
                _autoPdaProcessReply = "";
                SendCommand(sbCommand.ToString());
                // The timestamps logged before and after the wait show how long the reply took.
                realSb.AppendLine("发送命令给接口 " + DateTime.Now.ToLongTimeString());
                while (_autoPdaProcessFlag == EnumRunStatus.Wait)
                {
                    // This loop polls every 10 ms rather than 100 ms, with the same 60-second
                    // limit.
                    Thread.Sleep(10);
                    DateTime dtmNow = DateTime.Now;
                    if ((dtmNow - dtmFirst).TotalSeconds > 60)
                    {
                        throw new Exception("接口程序无反应");
                    }
                }

                realSb.AppendLine("从接口返回结果 " + DateTime.Now.ToLongTimeString());

                // Whatever text _bridgeSb holds at this point is copied into this call's log.
                realSb.AppendLine(_bridgeSb.ToString());

                if (_autoPdaProcessFlag == EnumRunStatus.Failure)
                {
                    realSb.AppendLine("    餐台状态查询失败！");
                    xService.PdaTaskSetStatus(xOperation.OperationId.ToString(), "3", "餐台状态查询失败", _autoPdaProcessReply);
                }
                else
                {
                    _autoProcessSuccessOperationNum++;

                    xService.PdaTaskSetStatus(xOperation.OperationId.ToString(), "2", "餐台状态查询成功", _autoPdaProcessReply);
                }
            }
            catch (Exception ex)
            {
                xService.PdaTaskSetStatus(xOperation.OperationId.ToString(), "3", "系统异常", ex.Message);

                realSb.AppendLine("");
                realSb.AppendLine("Error:" + ex);
            }
            finally
            {
                WriteLog(realSb.ToString());
            }
        }
        #endregion

        /// <summary>
        /// Sends a GT command for one dish on one table. The payload needs OrderId, DeviceUdid,
        /// TableNo, DishNo and OrderDishId, and a missing key sends the task to the catch. OrderId
        /// and OrderDishId are only logged.
        /// </summary>
        private void PdaServingDish(IiMenuServiceClient xService, OrderOperation xOperation)
        {
            string _sToDeviceUdid = "";
            string _sToPdaNo = "";

            string sOrderId = "";
            string sDeviceUdid;
            string sTableNo;
            string sDishNo;
            string sOrderDishId;

            StringBuilder realSb = new StringBuilder();
            try
            {
                string xContent = xOperation.Content;
                JObject jo = JObject.Parse(xContent);

                sOrderId = jo["OrderId"].ToString();
                sDeviceUdid = jo["DeviceUdid"].ToString();
                sTableNo = jo["TableNo"].ToString();
                sDishNo = jo["DishNo"].ToString();
                sOrderDishId = jo["OrderDishId"].ToString();

                Device tDevice = xService.DeviceLoad(sDeviceUdid);
                if (tDevice != null)
                {
                    _sToDeviceUdid = tDevice.DeviceNo;
                    _sToPdaNo = tDevice.Code;
                }
                if (_sToDeviceUdid == "" || _sToDeviceUdid == null)
                    _sToDeviceUdid = sMachineDeviceNo;
                if (_sToPdaNo == "")
                    _sToPdaNo = sMachineNo;

                realSb.AppendLine("");
                realSb.AppendLine("【PdaServingDish】 " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                realSb.AppendLine("Udid        = " + sDeviceUdid);
                realSb.AppendLine("OrderId     = " + sOrderId);
                realSb.AppendLine("TableNo     = " + sTableNo);
                realSb.AppendLine("PdaDeviceNo = " + _sToDeviceUdid);
                realSb.AppendLine("PdaNo       = " + _sToPdaNo);
                realSb.AppendLine("DishNo      = " + sDishNo);
                realSb.AppendLine("DishId      = " + sOrderDishId);
                realSb.AppendLine("");

                StringBuilder sbCommand = new StringBuilder();

                // GT is followed by three spaces, so the PDA code starts at the same column as
                // after the four-letter commands such as "ZZCC ". The code still needs at least
                // three characters.
                sbCommand.AppendLine(string.Format("GT   {0}", _sToPdaNo.Substring(0, 3)));
                // The second line holds the table number at width 7 and the dish number at width
                // 5, with one space between them.
                sbCommand.AppendLine(string.Format("{0} {1}", fixString(sTableNo, 7), fixString(sDishNo, 5)));
                
                this._autoLoginedFlag = EnumRunStatus.Wait;
                realSb.AppendLine("Command: ");
                realSb.AppendLine(sbCommand.ToString());

                DateTime dtmFirst = DateTime.Now;
                _autoPdaProcessFlag = EnumRunStatus.Wait;
                _autoPdaProcessReply = "";
                SendCommand(sbCommand.ToString());

                while (_autoPdaProcessFlag == EnumRunStatus.Wait)
                {
                    Thread.Sleep(100);

                    DateTime dtmNow = DateTime.Now;
                    if ((dtmNow - dtmFirst).TotalSeconds > 60)
                    {
                        throw new Exception("接口程序无反应");
                    }
                }

                if (_autoPdaProcessFlag == EnumRunStatus.Failure)
                {
                    realSb.AppendLine("    划菜失败！");

                    xService.PdaTaskSetStatus(xOperation.OperationId.ToString(), "3", "划菜失败", _autoPdaProcessReply);
                }
                else
                {
                    _autoProcessSuccessOperationNum++;

                    xService.PdaTaskSetStatus(xOperation.OperationId.ToString(), "2", "划菜成功", _autoPdaProcessReply);
                }
            }
            catch (Exception ex)
            {
                xService.PdaTaskSetStatus(xOperation.OperationId.ToString(), "3", "系统异常", ex.Message);

                realSb.AppendLine("");
                realSb.AppendLine("Error:" + ex);
            }
            finally
            {
                WriteLog(realSb.ToString());
            }
        }
        /// <summary>
        /// Sends a JC command with one line per dish and returns true unless the reply state is
        /// Failure. Timeouts and exceptions return false. It calls neither PdaTaskSetStatus nor the
        /// success counter, so the caller decides how to report the result. An empty list sends
        /// only the header line.
        /// </summary>
        private bool PdaTemporaryDish(IiMenuServiceClient xService, List<Business.OrderDish> orderDishes, string sPdaNo,string sTableNo)
        {
            // This log has no method header and only records the command and the outcome.
            StringBuilder realSb = new StringBuilder();
            try
            {
                StringBuilder sbCommand = new StringBuilder();

                // sPdaNo must have at least three characters; otherwise Substring throws and the
                // method returns false.
                sbCommand.AppendLine(string.Format("JC   {0}", sPdaNo.Substring(0, 3)));
                string tempDishName = "";
                foreach (var Temp in orderDishes)
                {
                    tempDishName = "";
                    // Names that take fewer than 14 bytes in Encoding.Default are kept whole.
                    // Longer ones are cut to their first 7 characters. Where each Chinese
                    // character takes two bytes, an 8-character name counts 16 bytes and is cut to
                    // 7 characters, which is 14 bytes. A null Name throws and returns false.
                    if (System.Text.Encoding.Default.GetByteCount(Temp.Name) < 14)
                    {

                        tempDishName = Temp.Name;
                    }
                    else 
                    {
                        tempDishName = Temp.Name.Substring(0, 7);

                    }

                    // Each field is passed through a fix helper with the width shown: table 7,
                    // dish number 5 with fixStringLeft, unit 4, name 14, quantity 4, unit price 4,
                    // then a literal "0", then the spec text at 12 with fixbString. The name and
                    // spec text are converted by FantiToJianTi first.
                    sbCommand.AppendLine(string.Format("{0} {1} {2} {3} {4} {5} {6} {7}", fixString(sTableNo, 7), fixStringLeft(Temp.DishNo, 5), fixString(Temp.Unit, 4), fixString(FantiToJianTi(tempDishName), 14), fixString(Temp.Num.ToString(), 4), fixString(Temp.UnitPrice.ToString(), 4), "0", fixbString(FantiToJianTi(Temp.SpecMessage()), 12)));
                }

                this._autoLoginedFlag = EnumRunStatus.Wait;
                realSb.AppendLine("Command: ");
                realSb.AppendLine(sbCommand.ToString());

                DateTime dtmFirst = DateTime.Now;
                _autoPdaProcessFlag = EnumRunStatus.Wait;
                _autoPdaProcessReply = "";
                SendCommand(sbCommand.ToString());

                while (_autoPdaProcessFlag == EnumRunStatus.Wait)
                {
                    Thread.Sleep(100);

                    DateTime dtmNow = DateTime.Now;
                    if ((dtmNow - dtmFirst).TotalSeconds > 60)
                    {
                        throw new Exception("接口程序无反应");
                    }
                }

                if (_autoPdaProcessFlag == EnumRunStatus.Failure)
                {
                    realSb.AppendLine("临时菜点菜失败！");

                    // The reply text is not returned or logged. Callers only learn success or
                    // failure.
                    return false;
                }

                realSb.AppendLine("临时菜点菜成功!");

                return true;
            }
            catch (Exception ex)
            {

                // Any exception is turned into false, including one thrown from FantiToJianTi or
                // the 60-second timeout.
                realSb.AppendLine("临时菜点菜失败:" + "Error:" + ex);

                return false;

            }
            finally
            {
                // The log is written whether the method returns true or false or the catch runs.
                WriteLog(realSb.ToString());
            }
        }


        /// <summary>
        /// 繁体转简体
        /// </summary>
        /// <param name="sOrigin"></param>
        /// <returns></returns>
        private static string FantiToJianTi(string sOrigin)
        {

            // zh-CN's LCID is passed to StrConv. The conversion to simplified characters with
            // VbStrConv.SimplifiedChinese depends on that locale being available on the machine.
            // Where the platform has no such conversion (Mono throws PlatformNotSupportedException),
            // the text passes unchanged.
            CultureInfo Tw = new CultureInfo("zh-CN", false);
            try
            {
                string strRsult = Microsoft.VisualBasic.Strings.StrConv(sOrigin, Microsoft.VisualBasic.VbStrConv.SimplifiedChinese, Tw.LCID);

                return strRsult;
            }
            catch (PlatformNotSupportedException)
            {
                // Only PlatformNotSupportedException is caught here. Any other exception from
                // StrConv reaches the caller, which in this file is inside PdaTemporaryDish's try
                // block.
                return sOrigin;
            }
        }
    }
}
