/*
 * Handles a custom window message that reports a reply file in the exchange folder, and starts and
 * runs a background loop for automatic sending. DefWndProc catches message 1280 and picks the file
 * by LParam. For reply files it reads the four-character operation flag on the first line and the
 * status text after it. From these it sets _autoPdaProcessFlag and the flag for that operation,
 * and stores the reply text, sometimes as parsed JSON. For the consumption and table-status
 * queries it also forwards the reply lines to the IiMenuServiceClient web service. AutoStart,
 * called from the auto-send button, switches auto-send mode, copies form settings into fields and
 * starts the worker threads once. ProcessQueue reads only fields, so the worker uses the settings
 * copied by the last AutoStart call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;


using System.IO;
using System.ServiceModel;
using System.Threading;
using VELTELIX.WXWebService;


using Microsoft.VisualBasic;
using VELTELIX.Business;
using WX.Utility;

using Newtonsoft.Json;
using MessageBox = System.Windows.Forms.MessageBox;
using Params = VELTELIX.Business.Params;


namespace VELTELIX
{
    public partial class FrmMain3 : Form
    {

        /// <summary>
        /// DefWndProc gets messages after WndProc, so the reply notices are handled here. Message
        /// 1280 is fully consumed. Every other message goes on to the base procedure at the end.
        /// </summary>
        protected override void DefWndProc(ref Message m)
        {

            switch (m.Msg)
            {
                // Every LParam value under this message ends at the return below, including values
                // with no case. The base procedure therefore never sees 1280. WParam is only
                // logged.
                case 1280:
                    {
                        WriteLog($"{Environment.NewLine}------------------收到消息!参数为:{m.WParam},{m.LParam}{Environment.NewLine}");

                        // LParam picks the kind of notice: 0 for a text-message file, 1 to 8 for
                        // an operation reply, and 10 and 11 for send results. Any other value
                        // produces only the log line above.
                        switch (m.LParam.ToInt32())
                        {
                            // 收短信
                            case 0:

                                // The incoming-message file is DX.TXT in the folder typed into
                                // txtPath. Its whole text replaces the reply box. No status field
                                // is touched in this case.
                                ReturnFileName = Path.Combine(txtPath.Text, "DX.TXT");
                                if (File.Exists(ReturnFileName))
                                {
                                    // Encoding.Default is the system's ANSI code page on .NET
                                    // Framework, so the reply files must be written in that
                                    // encoding for the text tests below to match.
                                    using (var s = new StreamReader(ReturnFileName, Encoding.Default))
                                    {
                                        txtReturn.Text = s.ReadToEnd();
                                        s.Close();
                                    }
                                }
                                else
                                {
                                    txtReturn.Text = "无短信文件！";
                                }

                                break;

                            // 发送成功
                            case 10:

                                // The send success and failure notices are only logged above. They
                                // change no field, and because of the return they still never
                                // reach the base procedure.
                                break;

                            // 发送失败
                            case 11:
                                break;

                            // LParam values 1 to 8 are handled the same way. The file name comes
                            // from the iIndex field, not from LParam, so iIndex 3 with LParam 5
                            // reads R3.TXT.
                            case 1:
                            case 2:
                            case 3:
                            case 4:
                            case 5:
                            case 6:
                            case 7:
                            case 8:
                                // The counter is shown before the reply is parsed, so the label
                                // shows the value as it stood when the notice arrived.
                                lblSuccessNum.Text = _autoProcessSuccessOperationNum.ToString();
                                // 收无线贴数据
                                ReturnFileName = Path.Combine(txtPath.Text, $"R{iIndex}.TXT");
                                // If the reply file is missing, the box gets a placeholder text
                                // and every status flag stays as it was.
                                if (File.Exists(ReturnFileName))
                                {
                                    using (var s = new StreamReader(ReturnFileName, Encoding.Default))
                                    {
                                        txtReturn.Text = s.ReadToEnd();

                                        // 保存处理结果
                                        _autoPdaProcessReply = txtReturn.Text;
                                        _autoPdaProcessAnswerContent = "";

                                        WriteLog("Invoker Return:");
                                        WriteLog(txtReturn.Text);
                                        s.Close();

                                        // This break leaves the LParam switch. A reply of zero or
                                        // one line keeps the raw text and changes no status flag.
                                        // It also ensures that Lines[1] exists for every case
                                        // below.
                                        if (txtReturn.Lines.Length <=1) break;

                                        // The flag is the first four characters of the first line,
                                        // so that line needs at least four characters or Substring
                                        // throws. TrimEnd lets short flags match: "KT  0001" gives
                                        // "KT  ", which matches "KT".
                                        var f = txtReturn.Lines[0].Substring(0, 4);
                                        var sSuccessFlag = "";
                                        WriteLog("Flag=" + f);
                                        switch (f.TrimEnd())
                                        {
                                            // 登录
                                            case "DL":
                                                // 登录第一行为成功或失败
                                                sSuccessFlag = txtReturn.Lines[1].Substring(0, 1);
                                                // For login, the status is the first character of
                                                // the second line, and only "1" counts as success.
                                                // Both the process flag and the login flag take the
                                                // result.
                                                if (sSuccessFlag == "1")
                                                {
                                                    _autoPdaProcessFlag = EnumRunStatus.Success;
                                                    _autoLoginedFlag = EnumRunStatus.Success;
                                                    // The open-table button is only switched on here. A
                                                    // failed login does not switch it off.
                                                    btnOpenDesk.Enabled = true;
                                                    WriteLog($"登录成功!");
                                                    // Remove(0, 2) drops the status character and the
                                                    // character after it, keeping the message. For
                                                    // example, "1,OK" becomes "OK". Both outcomes do
                                                    // this, so the second line needs at least two
                                                    // characters.
                                                    _autoPdaProcessReply = txtReturn.Lines[1].Remove(0, 2);
                                                }
                                                else
                                                {
                                                    _autoPdaProcessFlag = EnumRunStatus.Failure;
                                                    _autoLoginedFlag = EnumRunStatus.Failure;
                                                    _autoPdaProcessReply = txtReturn.Lines[1].Remove(0, 2);
                                                    WriteLog($"登录失败!");
                                                }
                                                break;

                                            // 修改密码
                                            case "XGMM":
                                                // 修改密码第一行返回操作成功与否
                                                f = txtReturn.Lines[1].Substring(0, 1);
                                                if (f == "1")
                                                {
                                                    _autoPdaProcessFlag = EnumRunStatus.Success;
                                                    WriteLog($"修改密码成功!");

                                                }
                                                else
                                                {
                                                    _autoPdaProcessFlag = EnumRunStatus.Failure;
                                                    WriteLog($"修改密码失败!");
                                                }
                                                break;


                                            // 开台
                                            case "KT":
                                                {
                                                    // 开台第一行返回操作成功与否
                                                    var openTableReturn = new OpenTableReturn();

                                                    // One OEM setting sends a coded status as the first
                                                    // character of the second line. "0" means success,
                                                    // "2" means failure with CanContinue set, and
                                                    // anything else means failure. Every other OEM is
                                                    // judged by a text search of the whole reply
                                                    // instead.
                                                    if (CurrentOem == Params.OEM.金蝶食神)
                                                    {
                                                        f = txtReturn.Lines[1].Substring(0, 1);
                                                        WriteLog("开台结果：" + f);

                                                        if (f == "0")
                                                        {
                                                            _autoPdaProcessFlag = EnumRunStatus.Success;
                                                            _autoOpenTableFlag = EnumRunStatus.Success;
                                                            btnOrder.Enabled = true;
                                                            WriteLog($"开台成功!");
                                                            openTableReturn.Success = true;
                                                            openTableReturn.CanContinue = true;
                                                            openTableReturn.Message = "开台成功";
                                                        }
                                                        else
                                                        {
                                                            _autoPdaProcessFlag = EnumRunStatus.Failure;
                                                            _autoOpenTableFlag = EnumRunStatus.Failure;
                                                            WriteLog($"开台失败!");
                                                            openTableReturn.Success = false;
                                                            // CanContinue is true only for status "2". For
                                                            // example, "2 busy" gives Success false, CanContinue
                                                            // true and Message "busy".
                                                            openTableReturn.CanContinue = (f == "2");
                                                            // Substring(2) skips the status character and its
                                                            // separator. The line must have at least two
                                                            // characters, and a line of exactly two gives an
                                                            // empty message.
                                                            openTableReturn.Message = txtReturn.Lines[1].Substring(2);

                                                        }
                                                    }
                                                    else
                                                    {
                                                        // The text starts with the "KT" flag, so a marker
                                                        // can never sit at index 0, and the ">= 1" test acts
                                                        // like "contained anywhere". Any one of the three
                                                        // failure phrases marks failure. This branch assigns
                                                        // no field of openTableReturn, so it is serialized
                                                        // as constructed.
                                                        f = txtReturn.Text;
                                                        if (f.IndexOf("失败", StringComparison.Ordinal) >= 1 || f.IndexOf("不成功",StringComparison.Ordinal) >= 1 ||
                                                            f.IndexOf("无法开台", StringComparison.Ordinal) >= 1 )
                                                        {
                                                            _autoPdaProcessFlag = EnumRunStatus.Failure;
                                                            _autoOpenTableFlag = EnumRunStatus.Failure;
                                                            WriteLog($"开台失败!");
                                                        }
                                                        else
                                                        {
                                                            _autoPdaProcessFlag = EnumRunStatus.Success;
                                                            _autoOpenTableFlag = EnumRunStatus.Success;
                                                            btnOrder.Enabled = true;
                                                            WriteLog($"开台成功!");
                                                        }
                                                    }

                                                    // The answer content holds only the JSON of
                                                    // openTableReturn. The reply joins that JSON, "|||"
                                                    // and the raw reply text stored earlier, so a reader
                                                    // can split on "|||" to get both parts back.
                                                    _autoPdaProcessAnswerContent =
                                                        JsonConvert.SerializeObject(openTableReturn);

                                                    _autoPdaProcessReply =
                                                        $"{JsonConvert.SerializeObject(openTableReturn)}|||{_autoPdaProcessReply}";

                                                    WriteLog(_autoPdaProcessReply);
                                                }

                                                break;

                                            //并台
                                            case "BT":
                                                // Merge, clear, change and header edits all search
                                                // the whole reply for the failure marker 失败. Only
                                                // the process flag records the outcome, except for
                                                // clearing, which also sets the send-order flag.
                                                f = txtReturn.Text;
                                                if (f.IndexOf("失败", StringComparison.Ordinal) >= 1)
                                                {
                                                    _autoPdaProcessFlag = EnumRunStatus.Failure;
                                                    WriteLog($"并台失败!");
                                                }
                                                else
                                                {
                                                    _autoPdaProcessFlag = EnumRunStatus.Success;
                                                    WriteLog($"并台成功!");
                                                }
                                                break;
                                            //撤台
                                            case "CT":
                                                f = txtReturn.Text;
                                                if (f.IndexOf("失败", StringComparison.Ordinal) >= 1)
                                                {
                                                    _autoPdaProcessFlag = EnumRunStatus.Failure;
                                                    // Clearing a table reports its result through the
                                                    // send-order flag as well, so it can be read like an
                                                    // order send.
                                                    _autoSendOrderFlag = EnumRunStatus.Failure;
                                                    WriteLog($"撤台失败!");
                                                }
                                                else
                                                {
                                                    _autoPdaProcessFlag = EnumRunStatus.Success;
                                                    _autoSendOrderFlag = EnumRunStatus.Success;
                                                    WriteLog($"撤台成功!");
                                                }
                                                break;
                                            //换台
                                            case "HT":
                                                // The table-change result depends only on whether 失败
                                                // appears after the first character of the reply
                                                // text.
                                                var value = txtReturn.Text;
                                                if (value.IndexOf("失败", StringComparison.Ordinal) >= 1)
                                                {
                                                    _autoPdaProcessFlag = EnumRunStatus.Failure;
                                                    WriteLog($"换台失败!");
                                                }
                                                else
                                                {
                                                    _autoPdaProcessFlag = EnumRunStatus.Success;
                                                    WriteLog($"换台成功!");
                                                }

                                                break;
                                            //修改台头
                                            case "XGTT":
                                                // The header-edit result follows the same whole-text
                                                // test as merge and change. Nothing is parsed from
                                                // the reply beyond that marker.
                                                var xgttInfo = txtReturn.Text;
                                                if (xgttInfo.IndexOf("失败", StringComparison.Ordinal) >= 1)
                                                {
                                                    _autoPdaProcessFlag = EnumRunStatus.Failure;
                                                    WriteLog($"修改台头失败!");
                                                }
                                                else
                                                {
                                                    _autoPdaProcessFlag = EnumRunStatus.Success;
                                                    WriteLog($"修改台头成功!");
                                                }

                                                break;
                                            //点菜
                                            case "DC":
                                                f = txtReturn.Lines[1];

                                                var dcInfo = txtReturn.Text;

                                                // This list collects the dishes that the reply names
                                                // as failed. It is sent on as JSON even when it is
                                                // empty.
                                                List<OrderDishStatus> failInfoContent = new List<OrderDishStatus>();

                                                WriteLog(txtReturn.Text);

                                                if (txtReturn.Lines.Count() >= 2)
                                                {
                                                    // The scan starts at index 1 to skip the flag line.
                                                    // Every later line is checked, including the last.
                                                    for (int i = 1; i < txtReturn.Lines.Count(); i++)
                                                    {
                                                        var line = txtReturn.Lines[i];

                                                        // Three prefixes are accepted: 失败菜品 followed by a
                                                        // full-width colon, an ASCII colon or a space. The
                                                        // length test keeps Substring(0, 5) from throwing on
                                                        // short lines.
                                                        if (
                                                            line.Length >= 5 &&
                                                            (line.Substring(0, 5) == "失败菜品：" ||
                                                             line.Substring(0, 5) == "失败菜品:" ||
                                                             line.Substring(0, 5) == "失败菜品 ")
                                                           )
                                                        {
                                                            try
                                                            {
                                                                // The rest is trimmed and split on single spaces,
                                                                // and only exactly two pieces make an entry.
                                                                // "失败菜品：1001 X" gives Code "1001" and Message "X".
                                                                // "1001  X", with two spaces, splits into three
                                                                // pieces and is dropped.
                                                                var array = line.Substring(5).Trim().Split(' ');
                                                                if (array.Length == 2)
                                                                {
                                                                    failInfoContent.Add(new OrderDishStatus()
                                                                    {
                                                                        Code = array[0],
                                                                        Message = array[1]
                                                                    });
                                                                }
                                                                // This log line is written whether or not the line
                                                                // produced an entry.
                                                                WriteLog("解析点菜失败信息" + line);
                                                            }
                                                            catch
                                                            {
                                                                WriteLog("解析点菜错误信息失败" + line);
                                                            }
                                                        }
                                                    }
                                                }



                                                // An empty list serializes as "[]", so the answer
                                                // content is never empty for an order reply.
                                                _autoPdaProcessAnswerContent = JsonConvert.SerializeObject(failInfoContent);

                                                // The reply uses the same JSON, "|||", raw text form
                                                // as opening a table, with the failed-dish list as
                                                // the JSON part.
                                                _autoPdaProcessReply =
                                                    $"{JsonConvert.SerializeObject(failInfoContent)}|||{txtReturn.Text}";


                                                // In every OEM branch the process flag is Success,
                                                // meaning a reply arrived. The order outcome is
                                                // carried only by _autoSendOrderFlag. For this OEM,
                                                // 成功 anywhere in the second line means the order
                                                // went through.
                                                if (CurrentOem == Params.OEM.金蝶食神)
                                                {
                                                    if (f.IndexOf("成功", StringComparison.Ordinal) >= 0)
                                                    {
                                                        _autoPdaProcessFlag = EnumRunStatus.Success;
                                                        _autoSendOrderFlag = EnumRunStatus.Success;
                                                        WriteLog($"点菜成功!");
                                                    }
                                                    else
                                                    {
                                                        _autoPdaProcessFlag = EnumRunStatus.Success;
                                                        _autoSendOrderFlag = EnumRunStatus.Failure;
                                                        WriteLog($"点菜失败!");
                                                    }
                                                }
                                                else if (CurrentOem == Params.OEM.上海科林)
                                                {
                                                    // For this OEM, 成功 must appear after the first
                                                    // character of the second line, so a line that
                                                    // begins with it sets the send-order flag to
                                                    // Failure.
                                                    if (f.IndexOf("成功", StringComparison.Ordinal) >= 1)
                                                    {
                                                        _autoPdaProcessFlag = EnumRunStatus.Success;
                                                        _autoSendOrderFlag = EnumRunStatus.Success;
                                                        WriteLog($"点菜成功!");
                                                    }
                                                    else
                                                    {
                                                        _autoPdaProcessFlag = EnumRunStatus.Success;
                                                        _autoSendOrderFlag = EnumRunStatus.Failure;
                                                        WriteLog($"点菜失败!");
                                                    }
                                                }
                                                else
                                                {
                                                    // For all other OEMs the order counts as sent unless
                                                    // 失败 appears in the second line. A line with neither
                                                    // word counts as success.
                                                    if (f.IndexOf("失败", StringComparison.Ordinal) < 0)
                                                    {
                                                       

                                                        _autoPdaProcessFlag = EnumRunStatus.Success;
                                                        _autoSendOrderFlag = EnumRunStatus.Success;
                                                        WriteLog($"点菜成功!");
                                                    }
                                                    else
                                                    {
                                                        _autoPdaProcessFlag = EnumRunStatus.Success;
                                                        _autoSendOrderFlag = EnumRunStatus.Failure;
                                                        WriteLog($"点菜失败!");
                                                    }
                                                }

                                                break;
                                            //划菜
                                            case "GT":
                                                // The dish-marking result comes from searching the
                                                // whole reply for 失败. Since the text starts with
                                                // "GT", ">= 0" and ">= 1" give the same result here.
                                                f = txtReturn.Text;
                                                if (f.IndexOf("失败", StringComparison.Ordinal) >= 0)
                                                {
                                                    _autoPdaProcessFlag = EnumRunStatus.Failure;
                                                    WriteLog($"划菜失败!");
                                                }
                                                else
                                                {
                                                    _autoPdaProcessFlag = EnumRunStatus.Success;
                                                    WriteLog($"划菜成功!");
                                                }
                                                break;
                                            //打印点菜单
                                            case "DYDC":
                                                // Printing the order list, returning a dish, adding
                                                // a temporary dish, hurrying a whole table and
                                                // general printing all test only the second line for
                                                // 失败. Lines after it do not affect the result.
                                                f = txtReturn.Lines[1];

                                                if (f.IndexOf("失败", StringComparison.Ordinal) >= 0)
                                                {
                                                    _autoPdaProcessFlag = EnumRunStatus.Failure;
                                                    WriteLog($"打印点菜单失败!");
                                                }
                                                else
                                                {
                                                    _autoPdaProcessFlag = EnumRunStatus.Success;
                                                    WriteLog($"打印点菜单成功!");
                                                }
                                                break;
                                            //退菜
                                            case "TC":
                                                // A dish return sets only the process flag. The
                                                // send-order flag is left as the last order reply
                                                // set it.
                                                f = txtReturn.Lines[1];

                                                if (f.IndexOf("失败", StringComparison.Ordinal) >= 0)
                                                {
                                                    _autoPdaProcessFlag = EnumRunStatus.Failure;
                                                    WriteLog($"退菜失败!");
                                                }
                                                else
                                                {
                                                    _autoPdaProcessFlag = EnumRunStatus.Success;
                                                    WriteLog($"退菜成功!");
                                                }
                                                break;

                                            //临时菜
                                            case "JC":

                                                // The temporary-dish result is read the same way as
                                                // a dish return, from the second line only.
                                                f = txtReturn.Lines[1];

                                                if (f.IndexOf("失败", StringComparison.Ordinal) >= 0)
                                                {
                                                    _autoPdaProcessFlag = EnumRunStatus.Failure;
                                                    WriteLog($"临时菜点菜失败!");
                                                }
                                                else
                                                {
                                                    _autoPdaProcessFlag = EnumRunStatus.Success;
                                                    WriteLog($"临时菜点菜成功!");
                                                }
                                                break;

                                            //整桌催菜
                                            case "ZZCC":

                                                // A whole-table hurry is judged only by 失败 in the
                                                // second line. No web service is called.
                                                f = txtReturn.Lines[1];

                                                if (f.IndexOf("失败", StringComparison.Ordinal) >= 0)
                                                {
                                                    _autoPdaProcessFlag = EnumRunStatus.Failure;
                                                    WriteLog($"整桌催菜失败!");
                                                }
                                                else
                                                {
                                                    _autoPdaProcessFlag = EnumRunStatus.Success;
                                                    WriteLog($"整桌催菜成功!");
                                                }
                                                break;
                                            // 实时消费查询
                                            // 使用文本模式，返回多行，如果查询成功，需要发送回数据
                                            case "ZDCX":

                                                // Here isContinue being true means the query failed,
                                                // either through 失败 or through 没有开台 anywhere in the
                                                // reply. That path skips the web service.
                                                var isContinue = false;
                                                f = txtReturn.Text;
                                                if (f.IndexOf("失败", StringComparison.Ordinal) >= 0)
                                                {
                                                    isContinue = true;
                                                }
                                                else if (f.IndexOf("没有开台", StringComparison.Ordinal) >= 0)
                                                {
                                                    isContinue = true;
                                                }

                                                if (!isContinue)
                                                {
                                                    // Only replies of three or more lines are forwarded.
                                                    // A reply of exactly two lines without a failure
                                                    // phrase leaves the process flag unchanged.
                                                    if (txtReturn.Lines.Count() > 2)
                                                    {
                                                        var sindex = "";

                                                        // 0000      1   2|001-0001  4F001    0.00  001001 0001      0   4.80
                                                        sindex = txtReturn.Lines[1].Split(' ')[0];
                                                        // The query string starts with the first
                                                        // space-separated token of the second line. A line
                                                        // that begins with a space gives an empty first
                                                        // token.
                                                        WriteLog(sindex); //桌台号 [1],成人 2,儿童 3

                                                        // Every line except the last is appended with a "|"
                                                        // before it, including the flag line and the second
                                                        // line again. Four lines L0 to L3, with L1 "0001 x",
                                                        // give "0001|L0|L1|L2".
                                                        for (var ii = 0; ii < txtReturn.Lines.Count(); ii++)
                                                        {
                                                            WriteLog(txtReturn.Lines[ii]);
                                                            if (ii != txtReturn.Lines.Count() - 1)
                                                            {
                                                                sindex += ("|" + txtReturn.Lines[ii]);
                                                            }
                                                        }

                                                        // A new service client is made for each query and
                                                        // disposed when the using block ends. A call that
                                                        // throws is not caught here.
                                                        using (var proxy = new IiMenuServiceClient())
                                                        {
                                                            WriteLog("消费查询参数：" + sindex);

                                                            // 科脉天天饮食
                                                            if (CurrentOem == Params.OEM.科脉天天饮食 && Properties.Settings.Default.RunMode=="Test")
                                                            {
                                                                // One OEM in the Test run mode uses its own service
                                                                // method. A false result leaves the process flag
                                                                // unchanged and writes no log.
                                                                var result = proxy.WxTableOrderKeMai(sindex);
                                                                if (result.Result)
                                                                {
                                                                    _autoPdaProcessFlag = EnumRunStatus.Success;
                                                                    WriteLog("科脉:消费查询成功");
                                                                }
                                                            }
                                                            else if (CurrentOem == Params.OEM.科脉天天饮食 ||
                                                                     CurrentOem == Params.OEM.珠海星际通 ||
                                                                     CurrentOem == Params.OEM.大连拓天科技 ||
                                                                     CurrentOem == Params.OEM.杭州青航科技 ||
                                                                     CurrentOem == Params.OEM.星火科技 ||
                                                                     CurrentOem == Params.OEM.四川迈进)
                                                            {
                                                                // These OEMs share the general service method. As
                                                                // above, only a true result changes the process
                                                                // flag, and a false one is not logged.
                                                                var result = proxy.WxTableOrder(sindex);
                                                                if (result.Result)
                                                                {
                                                                    _autoPdaProcessFlag = EnumRunStatus.Success;
                                                                    WriteLog("点菜宝协议:消费查询成功");
                                                                }
                                                            }
                                                            else if (CurrentOem == Params.OEM.中软)
                                                            {
                                                                // For the OEMs checked from here on, a false result
                                                                // logs the service message but still leaves the
                                                                // process flag unchanged.
                                                                var result = proxy.WxTableOrderZhongRuan(sindex);
                                                                if (result.Result)
                                                                {
                                                                    _autoPdaProcessFlag = EnumRunStatus.Success;
                                                                    WriteLog("中软:消费查询成功");
                                                                }
                                                                else
                                                                {
                                                                    WriteLog(result.Message);
                                                                }
                                                            }
                                                            else if (CurrentOem == Params.OEM.安讯恒星)
                                                            {
                                                                var result = proxy.WxTableOrderAnXun(sindex);
                                                                if (result.Result)
                                                                {
                                                                    _autoPdaProcessFlag = EnumRunStatus.Success;
                                                                    WriteLog("安讯恒星:消费查询成功");
                                                                }
                                                                else
                                                                {
                                                                    WriteLog(result.Message);
                                                                }
                                                            }
                                                            else if (CurrentOem == Params.OEM.正品贵德)
                                                            {
                                                                var result = proxy.WxTableOrderZPGD(sindex);
                                                                if (result.Result)
                                                                {
                                                                    _autoPdaProcessFlag = EnumRunStatus.Success;
                                                                    WriteLog("正品贵德:消费查询成功");
                                                                }
                                                                else
                                                                {
                                                                    WriteLog(result.Message);
                                                                }
                                                            }
                                                            else
                                                            {

                                                                WriteLog("开始");

                                                                // Only this fallback branch sets the process flag to
                                                                // Failure when the service returns false. Its
                                                                // messages are logged before and after the call.
                                                                var result = proxy.WxTableOrder(sindex);

                                                                WriteLog(result.Message);

                                                                WriteLog("结束..");

                                                                if (result.Result)
                                                                {
                                                                    _autoPdaProcessFlag = EnumRunStatus.Success;
                                                                    WriteLog("其他:消费查询成功");
                                                                }
                                                                else
                                                                {
                                                                    _autoPdaProcessFlag = EnumRunStatus.Failure;
                                                                    WriteLog(result.Message);
                                                                }

                                                            }


                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // A failure phrase in the reply sets Failure without
                                                    // any service call.
                                                    _autoPdaProcessFlag = EnumRunStatus.Failure;
                                                    WriteLog($"消费查询失败");
                                                }
                                                break;

                                            // 空闲餐台查询
                                            case "KXHZ":
                                                // The free-table summary is always counted as a
                                                // success, whatever the reply text says.
                                                _autoPdaProcessFlag = EnumRunStatus.Success;
                                                WriteLog($"空闲餐台查询成功!");
                                                break;

                                            // 通用打印
                                            case "DJZD":
                                                // General printing follows the same second-line test
                                                // as printing the order list.
                                                f = txtReturn.Lines[1];

                                                if (f.IndexOf("失败", StringComparison.Ordinal) >= 0)
                                                {
                                                    _autoPdaProcessFlag = EnumRunStatus.Failure;
                                                    WriteLog($"打印失败!");
                                                }
                                                else
                                                {
                                                    _autoPdaProcessFlag = EnumRunStatus.Success;
                                                    WriteLog($"打印成功!");
                                                }
                                                break;
                                            //空闲查询
                                            case "THKX":
                                               
                                                // The free-table query is always counted as a
                                                // success, without reading the reply.
                                                _autoPdaProcessFlag = EnumRunStatus.Success;
                                                WriteLog($"查询空闲成功");
                                                break;
                                            // 桌台状态查询
                                            case "ZTCX":

                                                // _bridgeSb is cleared for each status reply and
                                                // holds only this reply's trace text.
                                                _bridgeSb.Clear();
                                                _bridgeSb.AppendLine("  【WndProc】");
                                                _bridgeSb.AppendLine("      收到查询桌台结果");


                                                var sSendStr = txtReturn.Text;
                                                var sOrdinary = "";

                                                if (sSendStr.IndexOf("失败", StringComparison.Ordinal) < 0)
                                                {
                                                    if (txtReturn.Lines.Count() > 2)
                                                    {
                                                        for (var ii = 0; ii < txtReturn.Lines.Count(); ii++)
                                                        {
                                                            if (ii == 0)
                                                            {
                                                                sOrdinary += txtReturn.Lines[ii];
                                                            }

                                                            if (ii != txtReturn.Lines.Count() - 1)
                                                            {
                                                                if (txtReturn.Lines[ii].Split(' ').Length == 3)
                                                                {
                                                                    sOrdinary += "|" + txtReturn.Lines[ii];
                                                                }
                                                            }
                                                        }

                                                        _bridgeSb.AppendLine(sOrdinary);

                                                        using (var proxy = new IiMenuServiceClient())
                                                        {
                                                            if (sOrdinary.Trim().Length > 0)
                                                            {
                                                                if (CurrentOem == Params.OEM.中软)
                                                                {
                                                                    // For this OEM the last character is cut off. The
                                                                    // other branch passes Substring(1, Length - 1),
                                                                    // which cuts the first character instead. An
                                                                    // 18-character string is sent as its first 17
                                                                    // characters here and as its last 17 there.
                                                                    var result = proxy.WxTableUpdateStatusZhongRuan(
                                                                        sOrdinary.Substring(0, sOrdinary.Length - 1));
                                                                    if (result.Result)
                                                                    {
                                                                        _bridgeSb.AppendLine("      查询桌台状态成功[WebService]");
                                                                        _bridgeSb.AppendLine("  【WndProc End】");
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    var result = proxy.WxTableUpdateStatus(sOrdinary.Substring(1, sOrdinary.Length - 1));
                                                                    if (result.Result)
                                                                    {
                                                                        _bridgeSb.AppendLine("      查询桌台状态成功[WebService]");
                                                                        _bridgeSb.AppendLine("  【WndProc End】");
                                                                    }
                                                                }

                                                            }
                                                            else
                                                            {
                                                                _bridgeSb.AppendLine("      查询桌台状态失败");
                                                                _bridgeSb.AppendLine("  【WndProc End】");
                                                            }
                                                        }
                                                    }

                                                    // The process flag is Success whenever the reply
                                                    // lacks 失败, even when it had two or fewer lines or
                                                    // the service call returned false.
                                                    _autoPdaProcessFlag = EnumRunStatus.Success;
                                                }

                                                else
                                                {
                                                    _bridgeSb.AppendLine("      查询桌台状态失败");
                                                    _bridgeSb.AppendLine("  【WndProc End】");
                                                    // Only a reply containing 失败 sets the process flag
                                                    // to Failure for a status query.
                                                    _autoPdaProcessFlag = EnumRunStatus.Failure;
                                                }
                                                break;
                                            //评价指令
                                            case "PJ":
                                                f = txtReturn.Text;
                                                // The evaluation reply sets only its own flag. The
                                                // process flag stays as the previous reply left it.
                                                _autoSendOrderEvaluationFlag = f.IndexOf("失败", StringComparison.Ordinal) < 0
                                                    ? EnumRunStatus.Success
                                                    : EnumRunStatus.Failure;
                                                WriteLog($"评价内容发送成功！");
                                                break;

                                            default:

                                                // Flags not listed above are logged and change no
                                                // field. The reply keeps the raw text and the answer
                                                // content stays empty.
                                                WriteLog("未实现接口" + f.TrimEnd());
                                                break;

                                        }
                                    }
                                }
                                else
                                {
                                    txtReturn.Text = "无返回文件！";
                                }

                                break;
                        }

                        // Returning here is what keeps message 1280 away from the base procedure
                        // for every LParam value.
                        return;
                    }
            }

            base.DefWndProc(ref m);
        }

        #region 自动发送函数库

        /// <summary>
        /// 自动发送执行过程，建立后台线程
        /// </summary>
        void AutoStart()
        {
            try
            {
                // Form values are copied into fields on every click, including the click that
                // stops sending. The worker thread then reads fields and never touches controls.
                Common.ExchangeFolder = txtPath.Text;
                sMachineDeviceNo = txtMachineDeviceNo.Text;
                sMachineNo = txtMachineNo.Text;
                _defaultUdid = txtUdid.Text;
                oem = cbOEM.Text;
                bOpenTableFirst = cbNeedTableOpenFirst.Checked;
                isSimpleMode = rbSimpleOrder.Checked;
                // A higher trackbar value gives a shorter retry wait. A value of 10 gives 100 ms,
                // and a value of 1 gives 1000 ms.
                iWait = (11 - xTrackBar.Value) * 100;

                WriteLog("OEM = " + oem);
                // Each call switches the mode. The current value of _autoSendMode decides whether
                // this call stops or starts sending.
                if (_autoSendMode)
                {
                    // Stopping only clears the mode and the timer and unlocks the path. The worker
                    // threads keep running, and ProcessQueue just idles until the mode is set
                    // again.
                    _autoSendMode = false;
                    timerLoop.Enabled = false;
                    pbFlag.Image = imageList1.Images[1];
                    btnLoadPath.Enabled = true;
                    txtPath.Enabled = true;
                }
                else
                {
                    // Threads start only while _autoLogined is false and the thread field is still
                    // null. Nothing here resets those fields, so each thread is created at most
                    // once per form.
                    if (!_autoLogined)
                    {

                        if (newThread == null)
                        {
                            newThread = new Thread(ProcessQueue);
                            newThread.Start();
                        }

                        // The dish-info refresh thread starts only when the AutoRefreshDishInfo
                        // setting is exactly "1".
                        if (Properties.Settings.Default.AutoRefreshDishInfo == "1")
                        {
                            if (newThreadRefresh == null)
                            {
                                newThreadRefresh = new Thread(RefreshDishInfoProcess);
                                newThreadRefresh.Start();
                            }
                        }

                        pbFlag.Image = imageList1.Images[0];
                        btnLoadPath.Enabled = false;
                        txtPath.Enabled = false;
                    }

                    // The mode, the timer and the reset of the successful-order counter run on
                    // every start, whether or not threads were created.
                    _autoSendMode = true;
                    timerLoop.Enabled = true;
                    _autoSendSuccessOrderNum = 0;
                }
            }
            catch (Exception ex)
            {
                // Any exception while starting or stopping is shown in full in a message box and
                // is not rethrown, so the mode may be left partly switched.
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// With an empty path the click shows a message and neither starts nor stops sending.
        /// Otherwise it switches the mode through AutoStart.
        /// </summary>
        private void btnAutoSend_Click(object sender, EventArgs e)
        {
            // 无路径返回
            if (txtPath.Text == "")
            {
                MessageBox.Show(@"TXT交换目录没有输入！");
                return;
            }
            // 有路径发送
            AutoStart();
        }


        /// <summary>
        /// 处理队列
        /// </summary>
        void ProcessQueue()
        {
            // The outer loop runs until _threadStop is set. Each pass makes a fresh client, so a
            // failed inner loop resumes with a new connection.
            while (!_threadStop)
            {
                try
                {
                    // One client serves every send in the inner loop until an exception or a stop
                    // request ends that loop.
                    using (var proxy = new IiMenuServiceClient())
                    {
                        // Any exception from a send ends the inner loop. It is logged and the
                        // loop starts again with a new client.
                        try
                        {
                            while (true)
                            {
                                if (_threadStop)
                                {
                                    WriteLog("循环退出");
                                    break;
                                }

                                // When auto-send mode is off, the inner loop only sleeps. This is
                                // how the stop button pauses the worker without ending it.
                                if (_autoSendMode)
                                {

                                    // The radio-button choice copied in AutoStart decides which
                                    // sender runs. The simple mode sends orders, and the other
                                    // mode handles the remaining operations.
                                    if (!isSimpleMode)
                                        ProcessSendOtherOperation(proxy);
                                    else
                                        ProcessSendOrder(proxy);

                                }
                                // The 10 ms pause between passes keeps the polling loop from
                                // spinning at full speed.
                                Thread.Sleep(10);

                            }
                        }
                        catch (Exception ex)
                        {
                            WriteLog(ex.ToString());
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The outer catch covers exceptions thrown while the client is created or
                    // disposed, which happen outside the inner try.
                    WriteLog("错误：" + ex);
                }

                // After a failure the loop waits iWait milliseconds before making a new client. A
                // trackbar value of 8 gives 300 ms. The wait is skipped once a stop is requested,
                // so the thread ends at once.
                if (!_threadStop)
                    Thread.Sleep(iWait);
            }
        }
        #endregion

    }
}
