/*
 * Tests the Migrant library without a device: version lookup of blocks and commands, the BCD
 * converter, the composite converter on a record with a detail list, and the FormatAccessor checks
 * on a frame built by hand. Frame writes every field and then a CRC, so a test can flip one byte
 * and expect the check to fail. The last test sets a command's example Respond text, so the
 * DemoInvoker answers with a failure line and no host is needed.
 */
using System;
using System.Linq;
using Migrant;
using Migrant.BitsConverter.Converters;
using Migrant.Blocks;
using Xunit;

namespace BackEnd.Tests.Migrant
{
    /// <summary>
    /// 007's protocol rules through the library's own converters, frame checks and blocks.
    /// </summary>
    public class ProtocolTests
    {
        private static ICommandParser GetCommand(string version, string name)
        {
            return Block.GetBlock(version).CommandItems.Single(c => c.Name == name);
        }

        [Fact]
        public void BuildIsForOneBlockAndEachNameTakesTheNewestFolderAtOrBelowIt()
        {
            // The library's file version is the newest block, and a version below every folder has
            // no block.
            Assert.Equal("7.1.0.1", Tools.GetFileVersion<Block>());
            Assert.Null(Block.GetBlock("1.0"));
            Assert.IsType<global::Migrant.Blocks._3_3_0_4.Command点菜>(GetCommand("3.4.0.2", "点菜"));
            Assert.IsType<global::Migrant.Blocks._7_0.Command点菜>(GetCommand("7.1.0.1", "点菜"));
            Assert.IsType<global::Migrant.Blocks._3_2.Command退菜>(GetCommand("3.3.0.4", "退菜"));
            Assert.DoesNotContain(Block.GetBlock("3.2").CommandItems, c => c.Name == "点菜");
            var block = Block.GetBlock("7.1.0.1");
            // The command table of the accessor indexes every command by code and by name.
            var commands = new Commands(block);
            // Commands looks up a command by its byte, here 0x07 for 登录.
            Assert.True(commands.Contains(0x07));
            Assert.Equal("登录", commands[0x07].Name);
            // In these tests the text code is the command byte in hex followed by 01, as 03 and
            // 0301 for 点菜.
            Assert.Equal("0301", GetCommand("7.1.0.1", "点菜").TextCode);
            Assert.Contains(block.DownloadItems, i => i.Name == "菜品");
        }

        [Fact]
        public void BcdCodeIsPackedHighNibbleFirstWithAFiller()
        {
            // Three bytes hold six nibbles.
            var converter = new BCDCodeConverter(3);
            var data = new byte[3];
            converter.ConvertObject2Bits(new Code("123"), 0, data);
            // Digits go two to a byte with the high nibble first, and the unused nibbles are A, so
            // "123" becomes 12 3A AA.
            Assert.Equal(new byte[] { 0x12, 0x3A, 0xAA }, data);
            Assert.Equal("123", ((Code)converter.ConvertBits2Object(0, data)).Text);

            // An empty code is all filler, and it reads back as empty text.
            converter.ConvertObject2Bits(new Code(string.Empty), 0, data);
            Assert.Equal(new byte[] { 0xAA, 0xAA, 0xAA }, data);
            Assert.Equal(string.Empty, ((Code)converter.ConvertBits2Object(0, data)).Text);
        }

        [Fact]
        public void RecordWithVariableDetailsRoundTripsThroughTheCompositeConverter()
        {
            var record = new global::Migrant.Blocks._3_0.Bits退菜
            {
                台号 = new Code("12"),
                流水号 = new Code("345"),
                人员编号 = new Code("7"),
                批准人工号 = 88,
                批准人密码 = 1234,
                明细项 = new[]
                {
                    new global::Migrant.Blocks._3_0.Bits退菜明细 { 菜品号 = new Code("1001"), 数量 = 2m, 原因 = new Or<Code, string>("太咸") },
                    new global::Migrant.Blocks._3_0.Bits退菜明细 { 菜品号 = new Code("1002"), 数量 = 0.5m, 原因 = new Or<Code, string>(new Code("3")) },
                }
            };
            // The converter is built from the record type alone and returns the number of bytes it
            // wrote from the given offset.
            var converter = new CompositeItemConverter(record.GetType());
            var data = new byte[256];
            var written = converter.ConvertObject2Bits(record, 0, data);
            // 18 header bytes, the 1-byte count, and two 49-byte details.
            Assert.Equal(18 + 1 + 2 * 49, written);
            // The one-byte detail count sits right after the 18 header bytes.
            Assert.Equal(2, data[18]);

            var back = (global::Migrant.Blocks._3_0.Bits退菜)converter.ConvertBits2Object(0, data);
            Assert.Equal("345", back.流水号.Text);
            // 批准人工号 was assigned the int 88 and reads back as a Code whose Text is "88".
            Assert.Equal("88", back.批准人工号.Text);
            Assert.Equal(2, back.明细项.Length);
            Assert.Equal("1002", back.明细项[1].菜品号.Text);
            Assert.Equal(0.5m, back.明细项[1].数量);
            // The string 原因 comes back padded with NUL bytes to its field width, so they are
            // trimmed before comparing.
            Assert.Equal("太咸", back.明细项[0].原因.GetValueOrDefaultOfT2(null).TrimEnd('\0'));
        }

        /// <summary>
        /// A receiver reply: source, length, address, system, monitor, result code, data, CRC.
        /// </summary>
        private static byte[] Frame(byte resultCode, byte[] content)
        {
            // FrameLength covers every fixed part, so only the content is added on top.
            var length = FormatAccessor.FrameLength + content.Length;
            var frame = new byte[length];
            frame[0] = (byte)SourceIdentifier.Moniter;
            // Each call writes a value of the given byte width at the given offset: the frame
            // length at 1 and the address 7 at 3.
            IntegerConverter.To(length, 1, 2, frame);
            IntegerConverter.To(7, 3, 2, frame);
            frame[5] = 1;
            frame[6] = 2;
            frame[7] = resultCode;
            Array.Copy(content, 0, frame, 8, content.Length);
            // The CRC covers every byte before the last two, and CheckCRC below reads it from
            // there.
            CRC.Create(frame, 0, length - 2);
            return frame;
        }

        [Fact]
        public void FrameIsReadAndABadCheckByteIsRefused()
        {
            // A failure result code with text content, which GetHint later returns as the hint.
            var frame = Frame(FormatAccessor.Failure, Constants.DefaultEncoding.GetBytes("无纸"));
            FormatAccessor.CheckSource(frame, SourceIdentifier.Moniter);
            var length = FormatAccessor.GetAndCheckPackageLength(frame);
            FormatAccessor.CheckSystemNumber(frame, 1);
            FormatAccessor.CheckResultCode(frame);
            FormatAccessor.CheckCRC(frame, length);
            Assert.Equal("7", FormatAccessor.GetAddress(frame).Text);
            Assert.True(FormatAccessor.IsFailure(frame));
            // The data length comes from the checked package length and bounds the hint text.
            Assert.Equal("无纸", FormatAccessor.GetHint(frame, FormatAccessor.GetAndCheckDateLength(frame, length)));

            Assert.Throws<global::Migrant.FormatException>(() => FormatAccessor.CheckSource(frame, SourceIdentifier.PDA));
            Assert.Throws<global::Migrant.FormatException>(() => FormatAccessor.CheckSystemNumber(frame, 3));
            // Changing one bit of the CRC is enough for the check to throw.
            frame[length - 1] ^= 0x01;
            Assert.Throws<global::Migrant.FormatException>(() => FormatAccessor.CheckCRC(frame, length));
        }

        [Fact]
        public void HostFailureBecomesTheTerminalsHint()
        {
            // The request record is written from offset 8, leaving the first bytes free for the
            // frame header.
            var command = GetCommand("7.1.0.1", "换房");
            var request = new byte[64];
            var bits = new global::Migrant.Blocks._7_1_0_1.Bits换房 { 原包房号 = new Code("1"), 目标包房号 = new Code("2"), 换房模式 = 1 };
            var length = new CompositeItemConverter(bits.GetType()).ConvertObject2Bits(bits, 8, request);
            // The simulator's host answers with the command's example reply.
            var invoker = new Demo_Migrant.DemoInvoker();
            // The DemoInvoker's header is filled as the simulator fills it for a terminal request.
            invoker.Header.类型码 = command.TextCode;
            invoker.Header.点菜机机号 = new Code(3);
            ((ICommandExample)command).Respond = command.TextCode + "   3\r\n0 0 目标包房已占用";

            // The exception type is only checked by name. A first flag of 0 in the reply line
            // makes the invoke fail, and the text after the flags becomes the message.
            var error = Assert.ThrowsAny<Exception>(() => command.Invoke(invoker, command.GetArguments(new Code(3), length, request)));
            Assert.Equal("RespondErrorException", error.GetType().Name);
            Assert.Equal("目标包房已占用", error.Message);
            // A request shorter than the command's fixed fields is refused before the host is asked.
            Assert.Throws<ConvertBytesException>(() => command.GetArguments(new Code(3), 3, request));
        }
    }
}
