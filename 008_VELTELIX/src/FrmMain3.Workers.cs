/*
 * Runs the bridge's background work and its window events. Each pass of a worker loop pulls
 * pending work from the iMenu service, turns it into text commands for the POS program, waits for
 * the reply and reports the result back to the service. ProcessSendOrder and
 * ProcessSendOtherOperation each handle one pass and then sleep iWait milliseconds. SendAndWait is
 * the send-and-block step ProcessSendOrder relies on, and it is coordinated with the reply
 * handling through the _auto status fields. RefreshDishInfoProcess is its own loop that copies
 * dishes from the POS database into the service, the loops check _threadStop and _autoSendMode
 * between items, and the event handlers save settings to the registry and show the counters the
 * workers raise.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using VELTELIX.Properties;
using VELTELIX.WXWebService;

namespace VELTELIX
{
    public partial class FrmMain3 : Form
    {
        #region 自动处理

        /// <summary>
        /// Complex mode: takes the operations the tablets queued in the service and hands each to
        /// the handler of its mode; each handler reports the result with PdaTaskSetStatus.
        /// </summary>
        private void ProcessSendOtherOperation(IiMenuServiceClient proxy)
        {
            // One call fetches the whole pending batch. A failed call (Result false) or a null
            // list goes straight to the sleep, so the next pass simply asks again.
            InvokeResultOperations result = proxy.ListUnprocessOperations();
            if (result.Result && result.Operations != null)
            {
                foreach (OrderOperation operation in result.Operations)
                {
                    // This is checked before each operation. Clearing _autoSendMode or setting
                    // _threadStop lets the current operation finish and leaves the rest of the
                    // batch for a later pass.
                    if (_threadStop || !_autoSendMode) break;
                    // An operation is counted when it is taken, before its handler runs, so the
                    // total shown by timerLoop_Tick also includes operations whose handling later
                    // fails.
                    _autoTotalOperationNum++;
                    WriteLog(string.Format("处理任务 {0} 类型 {1}", operation.OperationId, operation.OperationMode));

                    // OperationMode is matched as an exact string, so "08" or " 8" falls to the
                    // default branch.
                    switch (operation.OperationMode)
                    {
                        case "8":   //点菜
                            PdaOrder(proxy, operation);
                            break;
                        case "9":   //退菜
                            PdaBackDish(proxy, operation);
                            break;
                        case "10":  //整桌催菜
                            PdaReminderTableDish(proxy, operation);
                            break;
                        case "11":  //划菜
                            PdaServingDish(proxy, operation);
                            break;
                        case "12":  //桌子状态查询
                            PdaTableStatus(proxy, operation);
                            break;
                        case "13":  //空闲餐台查询
                            PdaQueryIdleTable(proxy, operation);
                            break;
                        case "14":  //账单查询
                            PdaQueryBill(proxy, operation);
                            break;
                        case "116": //所有餐台状态
                            PdaQueryAllTableStatus(proxy, operation);
                            break;
                        case "150": //按桌台查询账单
                            PdaQueryBillByTable(proxy, operation);
                            break;
                        default:
                            // An unknown mode is answered with status "3" and the mode in the
                            // message; for example, mode "20" gets "未实现接口20".
                            // OperationId.ToString() gives the hyphenated 36-character Guid form.
                            proxy.PdaTaskSetStatus(operation.OperationId.ToString(), "3", "未实现接口" + operation.OperationMode, "");
                            break;
                    }
                }
            }

            // Sleeps after every pass, even an empty or failed one, which sets how often the
            // service is polled.
            Thread.Sleep(iWait);
        }

        /// <summary>
        /// Simple mode: sends each order the service lists as unsent to the POS program, with a
        /// login (DL) and, when the settings ask for it, an open table (KT) first, then marks it
        /// sent ("2") or refused ("3") with the POS program's reply, as PdaTaskSetStatus answers a task.
        /// </summary>
        private void ProcessSendOrder(IiMenuServiceClient proxy)
        {
            InvokeResultOrders result = proxy.ListUnsendOrders();
            if (result.Result && result.Orders != null)
            {
                foreach (Order1 order in result.Orders)
                {
                    if (_threadStop || !_autoSendMode) break;
                    _autoTotalNum++;

                    // Each order gets its own log buffer, written once in finally, so an order's
                    // commands and replies stay together in the log even when the order fails.
                    StringBuilder Log = new StringBuilder();
                    Log.AppendLine("");
                    Log.AppendLine("【ProcessSendOrder】 " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    Log.AppendLine("BillNo      = " + order.BillNo);
                    Log.AppendLine("TableNo     = " + order.TableNo);
                    try
                    {
                        // An order without tablet numbers is sent under this machine's own
                        // numbers.
                        string xPdaNo = string.IsNullOrEmpty(order.iPadNo) ? sMachineNo : order.iPadNo;
                        string xPdaDeviceNo = string.IsNullOrEmpty(order.iPadDeviceNo) ? sMachineDeviceNo : order.iPadDeviceNo;
                        // Starts as refused and becomes "2" only when the DC command succeeds, so
                        // any early exit from the chain reports "3".
                        string xStatus = "3";

                        //登录
                        StringBuilder xsb = new StringBuilder();
                        xsb.AppendLine(string.Format("DL   {0}", xPdaNo));
                        xsb.AppendLine(string.Format("{0} {1} {2}", xPdaDeviceNo, fixString(order.EmployeeNo ?? "", 4), fixString(order.ConfirmCode ?? "", 8)));
                        // Reset to Wait before sending, so a Success left over from the previous
                        // order cannot let this one through; only the reply to this DL can change
                        // it.
                        _autoLoginedFlag = EnumRunStatus.Wait;
                        SendAndWait(xsb.ToString(), Log);
                        // If login fails, opening the table and ordering are both skipped and the
                        // order is reported as "3".
                        bool xContinue = _autoLoginedFlag == EnumRunStatus.Success;

                        //开台
                        if (xContinue && bOpenTableFirst)
                        {
                            xsb = new StringBuilder();
                            xsb.AppendLine(string.Format("KT   {0}", xPdaNo));
                            xsb.AppendLine(string.Format("{0} {1} {2}", fixString(order.TableNo, 4), order.GuestNum, fixString(order.EmployeeNo ?? "", 5)));
                            _autoOpenTableFlag = EnumRunStatus.Wait;
                            SendAndWait(xsb.ToString(), Log);
                            // With cbSkipKaiTai checked, a refused KT still goes on to ordering.
                            xContinue = _autoOpenTableFlag == EnumRunStatus.Success || cbSkipKaiTai.Checked;
                        }

                        //点菜
                        if (xContinue)
                        {
                            // When OrderItems is null, the DC command carries only its header
                            // line.
                            InvokeResultOrderItems items = proxy.ListUnsendOrderItems(order.BillNo);
                            // One time stamp is used for the header and for every item line. For
                            // example, 14:05:09.37 gives "14050937" (hours, minutes, seconds,
                            // hundredths).
                            string xCookTime = DateTime.Now.ToString("HHmmssff");
                            xsb = new StringBuilder();
                            // Only the first three characters of the tablet number go on the DC
                            // line; for example, "00512" becomes "005".
                            xsb.AppendLine(string.Format("DC   {0}", xPdaNo.Substring(0, 3)));
                            xsb.AppendLine(string.Format("{0} {1} {2} {3} {4}       ",
                                fixString(order.TableNo, 7), fixString(" ", 10), fixbString(order.Comment ?? "", 12), fixString(" ", 4), fixString(xCookTime, 8)));
                            foreach (OrderItem item in items.OrderItems ?? new OrderItem[0])
                            {
                                // item.Counts is a decimal, and its ToString() keeps the scale and
                                // uses the current culture's separator, so a count received as
                                // 2.00 is written "2.00".
                                xsb.AppendLine(string.Format("{0} {1} {2} {3} {4} {5} {6} {7} {8}",
                                    fixString(order.TableNo, 7),
                                    fixString(item.CsNo, 5),
                                    fixString(item.Counts.ToString(), 4),
                                    fixbString(FantiToJianTi(item.Exception ?? ""), 12),
                                    "  ",
                                    fixString("0", 1),
                                    fixString(xCookTime, 8),
                                    fixString(" ", 4),
                                    "0"));
                            }

                            _autoSendOrderFlag = EnumRunStatus.Wait;
                            SendAndWait(xsb.ToString(), Log);
                            if (_autoSendOrderFlag == EnumRunStatus.Success)
                            {
                                xStatus = "2";
                                _autoSendSuccessOrderNum++;
                            }
                        }

                        Log.AppendLine(xStatus == "2" ? "    送单成功！" : "    送单失败！");
                        // The reply stored is the one from the last command sent, because
                        // SendAndWait clears it each time. A failed login stores the DL reply; a
                        // full run stores the DC reply.
                        proxy.SetUnsendOrderSentStatus(order.BillNo, xStatus, _autoPdaProcessReply);
                    }
                    catch (Exception ex)
                    {
                        // Any exception, including the 60 s timeout from SendAndWait, ends this
                        // order's chain. The order is then marked "3" with the exception message,
                        // and the loop moves on to the next order.
                        Log.AppendLine("Error:" + ex);
                        // If this call also fails, the exception leaves the method after finally
                        // has written the log.
                        proxy.SetUnsendOrderSentStatus(order.BillNo, "3", ex.Message);
                    }
                    finally
                    {
                        WriteLog(Log.ToString());
                    }
                }
            }

            Thread.Sleep(iWait);
        }

        /// <summary>
        /// Sends one command and waits up to 60 s until the reply handling in DefWndProc moves
        /// _autoPdaProcessFlag out of Wait.
        /// </summary>
        private void SendAndWait(string command, StringBuilder log)
        {
            log.AppendLine("Command: ");
            log.AppendLine(command);

            DateTime xStart = DateTime.Now;
            // Both are cleared before SendCommand, so only a reply arriving after this send can
            // end the wait.
            _autoPdaProcessFlag = EnumRunStatus.Wait;
            _autoPdaProcessReply = "";
            SendCommand(command);

            // Polls every 100 ms. Whether the command succeeded is read by the caller from its own
            // flag, not from this one.
            while (_autoPdaProcessFlag == EnumRunStatus.Wait)
            {
                Thread.Sleep(100);
                if ((DateTime.Now - xStart).TotalSeconds > 60)
                {
                    // Thrown after just over 60 s without a reply; the caller's catch turns it
                    // into a refused order.
                    throw new Exception("接口程序无反应");
                }
            }

            log.AppendLine("Reply: " + _autoPdaProcessReply);
        }

        /// <summary>
        /// Every AutoRefreshDishInfoInterval seconds while auto processing runs, reads the dishes
        /// from the POS database (OEMDatabaseConnectString, view DishInfo) and updates them in the
        /// service for the store named by the Department setting.
        /// </summary>
        private void RefreshDishInfoProcess()
        {
            while (!_threadStop)
            {
                if (_autoSendMode)
                {
                    try
                    {
                        // All rows are read and the connection is closed before any service call,
                        // so the service calls never run while the database connection is open.
                        var dishes = new List<CssHotel.DishInfo>();
                        using (var connection = new SqlConnection(Settings.Default.OEMDatabaseConnectString))
                        using (var command = new SqlCommand("SELECT DishNo, DishName, DishPrice, DishUnit, DishCannotOrder FROM DishInfo", connection))
                        {
                            connection.Open();
                            using (var reader = command.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    // Convert.ToString turns a NULL column into an empty string.
                                    // Convert.ToBoolean, however, throws on a NULL
                                    // DishCannotOrder, which ends this pass in the catch with no
                                    // dish updated.
                                    dishes.Add(new CssHotel.DishInfo
                                    {
                                        DishNo = Convert.ToString(reader["DishNo"]).Trim(),
                                        DishName = Convert.ToString(reader["DishName"]).Trim(),
                                        DishPrice = Convert.ToString(reader["DishPrice"]).Trim(),
                                        DishUnit = Convert.ToString(reader["DishUnit"]).Trim(),
                                        DishCannotOrder = Convert.ToBoolean(reader["DishCannotOrder"])
                                    });
                                }
                            }
                        }

                        // Counts only the updates the service accepted (Result true). The log
                        // shows this against the total, for example 48/50.
                        int count = 0;
                        // One client serves the whole batch and is closed when the using block
                        // ends. An exception partway through skips the remaining dishes and the
                        // count log.
                        using (var proxy = new IiMenuServiceClient())
                        {
                            foreach (var dish in dishes)
                            {
                                // The product's status: 1 on sale, 2 sold out (0 would delete it).
                                if (proxy.WxProductUpdate(Settings.Default.Department, dish.DishNo, FantiToJianTi(dish.DishName), "", "",
                                    dish.DishPrice, dish.DishUnit, dish.DishCannotOrder ? "2" : "1", "").Result)
                                    count++;
                            }
                        }

                        WriteLog(string.Format("刷新菜品信息:{0}/{1}", count, dishes.Count));
                    }
                    catch (Exception ex)
                    {
                        WriteLog("刷新菜品信息失败:" + ex.Message);
                    }
                }

                // Waits in one-second steps, so setting _threadStop ends the loop within about a
                // second; an interval of 0 or less means no wait at all. The wait also runs while
                // auto processing is off, so the mode is checked again after each interval.
                for (int i = 0; i < Settings.Default.AutoRefreshDishInfoInterval && !_threadStop; i++)
                    Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Deletes the log files older than LogKeepDays days.
        /// </summary>
        private void ProcessDeleteExpiredLogFiles()
        {
            try
            {
                string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs");
                if (!Directory.Exists(path)) return;
                // With LogKeepDays at 7, a file last written more than 7×24 hours before now is
                // deleted; both sides of the comparison use local time.
                DateTime xLimit = DateTime.Now.AddDays(-Settings.Default.LogKeepDays);
                // Only names matching WX*.log are touched. The first file that cannot be read or
                // deleted ends the whole sweep through the catch.
                foreach (string file in Directory.GetFiles(path, "WX*.log"))
                {
                    if (File.GetLastWriteTime(file) < xLimit)
                        File.Delete(file);
                }
            }
            catch (Exception ex)
            {
                WriteLog("删除过期日志失败:" + ex.Message);
            }
        }

        #endregion

        #region 界面事件

        private void btnInitData_Click(object sender, EventArgs e)
        {
            // The wizard reads the folder from Utility.Common, so the folder is copied from the
            // text box just before the dialog opens, as typed and whether saved or not.
            Utility.Common.ExchangeFolder = txtPath.Text;
            using (var frm = new frmXdInitData())
            {
                frm.ShowDialog();
            }
        }

        private void cbAutoStart_CheckedChanged(object sender, EventArgs e)
        {
            // Each check box is saved as "1" or "0" under the registry key that Reg uses, as soon
            // as it changes.
            new Reg().Write("AutoStart", cbAutoStart.Checked ? "1" : "0");
        }

        private void cbNeedTableOpenFirst_CheckedChanged(object sender, EventArgs e)
        {
            new Reg().Write("OpenTableFirst", cbNeedTableOpenFirst.Checked ? "1" : "0");
        }

        private void cbSkipKaiTai_CheckedChanged(object sender, EventArgs e)
        {
            new Reg().Write("IgnoreOpenTableError", cbSkipKaiTai.Checked ? "1" : "0");
        }

        private void txtUserNo_TextChanged(object sender, EventArgs e)
        {
            // Written on every keystroke, so the registry holds the full current text.
            new Reg().Write("UserNo", txtUserNo.Text);
        }

        private void txtPassword_TextChanged(object sender, EventArgs e)
        {
            new Reg().Write("Password", txtPassword.Text);
        }

        private void txtTableNo_TextChanged(object sender, EventArgs e)
        {
            new Reg().Write("TableNo", txtTableNo.Text);
        }

        private void cbOEM_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected; in that case nothing is written and
            // the saved OEM stays as it was.
            if (cbOEM.SelectedIndex >= 0)
                new Reg().Write("OEM", cbOEM.Text);
        }

        private void cbBaseStation_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stored one-based: the first item gives 1, and no selection (-1) gives 0.
            iIndex = cbBaseStation.SelectedIndex + 1;
        }

        private void xNotifyIcon_DoubleClick(object sender, EventArgs e)
        {
            // Restores the window and hides the tray icon.
            Show();
            xNotifyIcon.Visible = false;
        }

        /// <summary>
        /// Shows the counters of the worker thread while auto processing runs.
        /// </summary>
        private void timerLoop_Tick(object sender, EventArgs e)
        {
            // Picks the counter pair of the worker for the current mode. The timer reads counters
            // the worker thread changes, so the shown values can lag behind by a tick.
            if (isSimpleMode)
            {
                WriteTotal(_autoTotalNum.ToString());
                WriteSuccess(_autoSendSuccessOrderNum.ToString());
            }
            else
            {
                WriteTotal(_autoTotalOperationNum.ToString());
                WriteSuccess(_autoProcessSuccessOperationNum.ToString());
            }
        }

        #endregion
    }
}
