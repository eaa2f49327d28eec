/*
 * Runs whole exchanges through the receiver script. Linked starts a device for terminal codes 1
 * and 2 and returns only after the script reports the link and the Accessor raises a link and a
 * poll without error. A test sets the simulator's reply with Answer, sends a terminal frame built
 * by Hex, and reads what reached terminal 1 with Response. The DemoInvoker's OnRequseted event
 * catches the text passed on to the host. Both classes are in the receiver collection, so xUnit
 * runs them one after another and they never share the static settings or the TXT files at once.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading;
using Migrant;
using Migrant.BitsConverter.Converters;
using Migrant.Blocks;
using Xunit;

namespace BackEnd.Tests.Migrant
{
    /// <summary>
    /// 007's jobs as the simulator joins them, against the receiver stand-in: link and poll,
    /// terminal commands answered through the DemoInvoker, the download into terminal memory.
    /// </summary>
    [Collection("receiver")]
    public class ReceiverTests
    {
        /// <summary>
        /// The record is encoded with its composite converter and written as two upper-case hex
        /// digits a byte, the form the script's send line takes.
        /// </summary>
        private static string Hex(object record)
        {
            var data = new byte[512];
            var length = new CompositeItemConverter(record.GetType()).ConvertObject2Bits(record, 0, data);
            return string.Concat(data.Take(length).Select(b => b.ToString("X2")));
        }

        /// <summary>
        /// The reply the stand-in passed on to terminal 1: its status byte and its content.
        /// </summary>
        private static Tuple<int, byte[]> Response(ReceiverDevice device)
        {
            // The line reads response, the terminal, the status in hex and an optional content in
            // hex.
            var words = device.WaitFor("response").Split(' ');
            Assert.Equal("1", words[1]);
            // No fourth word means the reply had no content.
            var hex = words.Length > 3 ? words[3] : string.Empty;
            var content = Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();
            return Tuple.Create(Convert.ToInt32(words[2], 16), content);
        }

        private static string Text(byte[] content, int start)
        {
            // Decodes from start to the end, for example after the 7-byte time of a login reply.
            return Constants.DefaultEncoding.GetString(content, start, content.Length - start);
        }

        /// <summary>
        /// Sets the simulator's reply of a command of the block: its header line, then the text.
        /// </summary>
        private static ICommandParser Answer(Block block, string name, string text)
        {
            var parser = block.CommandItems.Single(c => c.Name == name);
            ((ICommandExample)parser).Respond = parser.TextCode + "   1\r\n" + text;
            return parser;
        }

        private static ReceiverDevice Linked(Block block)
        {
            var device = new ReceiverDevice(block, 1, 2);
            var linked = new ManualResetEvent(false);
            var polled = new ManualResetEvent(false);
            // The handlers are attached before Start so the first link and poll are not missed.
            device.Accessor.OnLink += result => { if (!result.HasError) linked.Set(); };
            device.Accessor.OnPop += result => { if (!result.HasError) polled.Set(); };
            device.Accessor.Start();
            Assert.Equal("link 1 1,2", device.WaitFor("link"));
            Assert.True(linked.WaitOne(10000), "not linked");
            Assert.True(polled.WaitOne(10000), "not polled");
            return device;
        }

        [Theory]
        [InlineData("3.3.0.4")]
        [InlineData("7.1.0.1")]
        public void LoginAndOrderAreAnsweredThroughTheSimulator(string version)
        {
            var block = Block.GetBlock(version);
            using (var device = Linked(block))
            {
                string request = null;
                // request keeps the most recent text the host was asked with.
                device.Invoker.OnRequseted += (example, text) => request = text;

                Answer(block, "登录", "1 0 欢迎使用");
                var login = new global::Migrant.Blocks._5_0_0_5.Bits登录 { UID = new Code("1234567890"), 代理商编号 = "A1", 工号 = 12, 密码 = 3456 };
                object loginBits = login;
                if (version == "3.3.0.4")
                    loginBits = new global::Migrant.Blocks._3_0.Bits登录 { 设备编号 = new Code("1234567890"), 代理商编号 = "A1", 工号 = 12, 密码 = 3456 };
                // The fields are terminal 1, command byte 07 and the encoded record.
                device.Control("send 1 07 " + Hex(loginBits));
                var reply = Response(device);
                // A reply starting "1 0" gives status 0.
                Assert.Equal(0, reply.Item1);
                // A 7-byte BCD time, then the host's hint.
                Assert.Equal("欢迎使用", Text(reply.Item2, 7));
                // The host text opens with the text code and the padded terminal number.
                Assert.StartsWith("0701   1", request);
                Assert.Contains("1234567890", request);

                Answer(block, "点菜", "1 1 已下单");
                object order;
                if (version == "3.3.0.4")
                    order = new global::Migrant.Blocks._3_3_0_4.Bits点菜
                    {
                        台号 = new Code("8"), 流水号 = new Code("901"), 人员编号 = new Code("5"), 备注3 = new Or<Code, string>("快"),
                        明细项 = new[] { new global::Migrant.Blocks._3_3_0_2.Bits点菜明细 { 菜品号 = new Code("1001"), 数量 = 2m, 菜品名称 = "鱼", 单位 = "条", 备注3 = new Or<Code, string>("少辣") } }
                    };
                else
                    order = new global::Migrant.Blocks._7_0.Bits点菜
                    {
                        台号 = new Code("8"), 流水号 = new Code("901"), 人员编号 = new Code("5"), 备注3 = new Or<Code, string>("快"),
                        明细项 = new[] { new global::Migrant.Blocks._7_0.Bits点菜明细 { 菜品号 = "1001", 数量 = 2m, 手单号 = new Code("77") } }
                    };
                device.Control("send 1 03 " + Hex(order));
                reply = Response(device);
                // The host's second flag asks the terminal to wait.
                Assert.Equal(0x02, reply.Item1);
                Assert.Equal("已下单", Text(reply.Item2, 0));
                // The lines are the header, the order line and one line for the single dish, three
                // in all.
                var lines = request.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                Assert.Equal("0301   1", lines[0]);
                Assert.Equal(3, lines.Length);
                // The dish line carries the order's serial number with the line number after it.
                Assert.StartsWith("     90101", lines[2]);
                if (version == "3.3.0.4") Assert.Contains("少辣", lines[2]);
            }
        }

        [Fact]
        public void StopAndStartLinkTheReceiverAgain()
        {
            using (var device = Linked(Block.GetBlock("7.1.0.1")))
            {
                var linked = new ManualResetEvent(false);
                // The handlers added by Linked are still attached, and this one only sees the new
                // link.
                device.Accessor.OnLink += result => { if (!result.HasError) linked.Set(); };
                device.Accessor.Stop();
                device.Accessor.Start();
                Assert.Equal("link 1 1,2", device.WaitFor("link"));
                Assert.True(linked.WaitOne(10000), "not linked again");
            }
        }

        [Fact]
        public void RoomInspectionReachesTheHostWithThisMachinesTime()
        {
            var block = Block.GetBlock("7.1.0.1");
            using (var device = Linked(block))
            {
                string request = null;
                device.Invoker.OnRequseted += (example, text) => request = text;
                Answer(block, "查房开始", "1 0 已开始");
                device.Control("send 1 12 " + Hex(new global::Migrant.Blocks._7_1_0_1.Bits查房开始
                {
                    包房号 = new Code("101"), 工号 = new Code("5"),
                    明细项 = new[] { new global::Migrant.Blocks._7_1_0_1.Bits查房开始Item { 内容编号 = new Code("1") }, new global::Migrant.Blocks._7_1_0_1.Bits查房开始Item { 内容编号 = new Code("2") } }
                }));
                Assert.Equal("已开始", Text(Response(device).Item2, 0));
                var lines = request.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                Assert.Equal(new[] { "1201   1", "2" }, new[] { lines[0], lines[3].Trim() });
                Assert.Contains("101", lines[1]);
                // The time at the header's end is this machine's, not one the terminal sends.
                Action<string> now = line => Assert.InRange((DateTime.Now.TimeOfDay - TimeSpan.Parse(line.Substring(line.Length - 8))).Duration(), TimeSpan.Zero, TimeSpan.FromSeconds(30));
                now(lines[1]);

                Answer(block, "查房结束", "1 0 已结束");
                device.Control("send 1 13 " + Hex(new global::Migrant.Blocks._7_1_0_1.Bits查房结束 { 包房号 = new Code("101"), 工号 = new Code("5") }));
                Assert.Equal("已结束", Text(Response(device).Item2, 0));
                // request is read again because the second reply's handler call replaced it.
                lines = request.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                Assert.Equal("1301   1", lines[0]);
                now(lines[1]);
            }
        }

        [Fact]
        public void CommandTheBlockLacksIsAnsweredWithAnError()
        {
            using (var device = Linked(Block.GetBlock("3.0")))
            {
                // Block 3.0 has no 点菜, so byte 03 finds no command.
                device.Control("send 1 03 00");
                var reply = Response(device);
                // The error is reported back to the terminal with status 1 and a hint text.
                Assert.Equal(0x01, reply.Item1);
                Assert.StartsWith("无此功能", Text(reply.Item2, 0));
            }
        }

        [Fact]
        public void DownloadWritesItemsAndSettingsIntoTerminalMemory()
        {
            // Interval is static, so this value holds for every later Download in the test
            // process.
            ConfigurableParameters.Interval = 100;
            var block = Block.GetBlock("7.1.0.1");
            using (var device = Linked(block))
            {
                // Only 餐台 and 做法 are written, keeping the download short.
                foreach (var item in block.DownloadItems) item.Selected = item.Name == "餐台" || item.Name == "做法";
                var ended = false;
                device.Task.OnEnd += () => ended = true;
                // Excute runs to the end before it returns, so OnEnd has already fired when the
                // next line checks it.
                device.Task.Excute();
                Assert.True(ended);
                Assert.StartsWith("end 3", device.WaitFor("end"));

                // 餐台表: a 2-byte count, then 编号 (BCD), 名称 (10 bytes GB2312) and 卡号 (BCD).
                var tables = device.ReadMemory(0x00000, 2 + 2 * 17);
                // The count 2 comes high byte first, and the first 编号 "1" is BCD 1A AA.
                Assert.Equal(new byte[] { 0x00, 0x02, 0x1A, 0xAA }, tables.Take(4).ToArray());
                Assert.Equal("大厅一号", Constants.DefaultEncoding.GetString(tables, 4, 8));
                // The second record starts at 2 + 17 = 19, so its 编号 "2" is 2A AA.
                Assert.Equal(new byte[] { 0x2A, 0xAA }, tables.Skip(19).Take(2).ToArray());

                // Only the 2-byte count of the 做法 table is checked.
                var practices = device.ReadMemory(0x50000, 2);
                Assert.Equal(new byte[] { 0x00, 0x02 }, practices);

                var hotel = device.ReadMemory(0xDD300, 20);
                // The hotel name given to the Accessor takes 8 bytes. Padding it to 16 characters
                // adds 12 spaces, which fills the 20 bytes that were read.
                Assert.Equal("演示酒店".PadRight(16), Constants.DefaultEncoding.GetString(hotel));
            }
        }
    }

    /// <summary>
    /// The runtime files the simulator starts from, read from the program's TXT folder.
    /// </summary>
    [Collection("receiver")]
    public class RuntimeFileTests
    {
        [Fact]
        public void RuntimeFilesGiveTheReceiversAndABadTerminalFileIsReported()
        {
            var block = Block.GetBlock("7.1.0.1");
            var errors = new StringBuilder();
            // errors collects the problems found in the files, and it is empty for the files as
            // shipped.
            var runtime = Runtime.GetRuntimeData(block, errors);
            Assert.Equal(string.Empty, errors.ToString());
            Assert.Equal("演示酒店", runtime.酒店名称);
            // The files give exactly one receiver, on COM3 with terminal codes 1 and 2.
            var meta = Runtime.GetAccessorMetas(errors, runtime).Single();
            Assert.Equal("COM3", meta.PortName);
            Assert.Equal(new byte[] { 1, 2 }, meta.Codes4PDA.ToArray());

            var path = Tools.AppendRootPath(@"TXT\点菜机.TXT");
            // The file's bytes are kept and written back in finally, even if an assert fails.
            var saved = System.IO.File.ReadAllBytes(path);
            try
            {
                // A line the reader cannot take, and the error text must name it.
                System.IO.File.WriteAllText(path, "abc 1\r\n", Constants.DefaultEncoding);
                runtime = Runtime.GetRuntimeData(block, errors);
                Assert.Contains("abc", errors.ToString());
            }
            finally
            {
                System.IO.File.WriteAllBytes(path, saved);
            }
        }
    }
}
