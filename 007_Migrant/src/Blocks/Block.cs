using System;
using System.Collections.Generic;
using Migrant.BitsConverter.Converters;

namespace Migrant.Blocks
{
    /// <summary>
    /// 一个点菜宝固件版本的定义:它的命令、下载项、运行时文件与波特率。
    /// A version folder holds only what changed in that version, so a block takes, for each
    /// command and download item, the class of the newest folder at or below its version.
    /// Values the code does not fix are chosen here, each marked "chosen".
    /// </summary>
    public class Block
    {
        /// <summary>
        /// The firmware versions of the version folders.
        /// </summary>
        public static readonly string[] Versions = { "3.0", "3.1", "3.2", "3.3.0.2", "3.3.0.4", "3.4.0.2", "3.10", "5.0.0.5", "7.0", "7.1.0.1" };

        /// <summary>
        /// Chosen: the serial speed of the receivers.
        /// </summary>
        public const int DefaultBaudRate = 9600;

        private class CommandEntry
        {
            public Version Version;
            public string Name;
            public Type Type;
            public byte BitsCode;
        }

        private class DownloadEntry
        {
            public Version Version;
            public string Name;
            public Type Type;
            public int ImageIndex;
            public int Start;
            public int End;
        }

        /// <summary>
        /// Command codes: 登录 (07), 点菜 (3) and 退菜 (5) come from the code's comments; the others
        /// are chosen. The text type code is the command code in hex followed by "01", e.g. 点菜 is
        /// "0301" (chosen).
        /// </summary>
        private static readonly CommandEntry[] _Commands =
        {
            Command<_3_0.Command开台>("3.0", "开台", 0x01),
            Command<_3_0.Command转台>("3.0", "转台", 0x02),
            Command<Base.CommandTableReHint>("3.0", "修台", 0x04),
            Command<_3_0.Command退菜>("3.0", "退菜", 0x05),
            Command<Base.CommandTableQuery>("3.0", "台号查询", 0x06),
            Command<_3_0.Command登录>("3.0", "登录", 0x07),
            Command<_3_1.Command退菜>("3.1", "退菜", 0x05),
            Command<_3_2.Command退菜>("3.2", "退菜", 0x05),
            Command<_3_3_0_4.Command点菜>("3.3.0.4", "点菜", 0x03),
            Command<_3_3_0_4.Command复制餐台>("3.3.0.4", "复制餐台", 0x08),
            Command<_3_10.Command并台>("3.10", "并台", 0x09),
            Command<_5_0_0_5.Command点菜>("5.0.0.5", "点菜", 0x03),
            Command<_5_0_0_5.Command客房报修>("5.0.0.5", "客房报修", 0x0A),
            Command<_7_0.Command点菜>("7.0", "点菜", 0x03),
            Command<_7_0.Command重量确认上传>("7.0", "重量确认上传", 0x0B),
            Command<_7_0.Command重量确认下载>("7.0", "重量确认下载", 0x0C),
            Command<_7_0.Command按菜品勾挑下载>("7.0", "按菜品勾挑下载", 0x0D),
            Command<_7_1_0_1.Command登录>("7.1.0.1", "登录", 0x07),
            Command<_7_1_0_1.Command下钟>("7.1.0.1", "下钟", 0x10),
            Command<_7_1_0_1.Command入单查询>("7.1.0.1", "入单查询", 0x11),
            Command<_7_1_0_1.Command查房开始>("7.1.0.1", "查房开始", 0x12),
            Command<_7_1_0_1.Command查房结束>("7.1.0.1", "查房结束", 0x13),
            Command<_7_1_0_1.Command换房>("7.1.0.1", "换房", 0x14),
            Command<_7_1_0_1.Command开房>("7.1.0.1", "开房", 0x15),
            Command<_7_1_0_1.Command包房状态汇总>("7.1.0.1", "包房状态汇总", 0x16),
            Command<_7_1_0_1.Command已点项目查询>("7.1.0.1", "已点项目查询", 0x17),
            Command<_7_1_0_1.Command打印账单>("7.1.0.1", "打印账单", 0x18),
        };

        /// <summary>
        /// Download items and their terminal memory ranges (chosen; the settings of StaticData sit
        /// at 0xDD000-0xDD313). The image index is the item's icon in WidgetDownload's list.
        /// </summary>
        private static readonly DownloadEntry[] _Downloads =
        {
            Item<Base.Download信息_1_10>("3.0", "信息", 10, 0x60000, 0x6FFFF),
            Item<_3_4_0_2.Download做法>("3.4.0.2", "做法", 9, 0x50000, 0x5FFFF),
            Item<_5_0_0_5.Download临时态>("5.0.0.5", "临时态", 10, 0x70000, 0x7FFFF),
            Item<_5_0_0_5.Download报修设备>("5.0.0.5", "报修设备", 10, 0x80000, 0x8FFFF),
            Item<_5_0_0_5.Download迷你吧商品>("5.0.0.5", "迷你吧商品", 10, 0x90000, 0x9FFFF),
            Item<_7_0.Download餐台>("7.0", "餐台", 2, 0x00000, 0x0FFFF),
            Item<_7_0.Download菜品>("7.0", "菜品", 3, 0x10000, 0x4FFFF),
            Item<_7_1_0_1.Download客户手牌>("7.1.0.1", "客户手牌", 10, 0xA0000, 0xAFFFF),
            Item<_7_1_0_1.Download查房信息>("7.1.0.1", "查房信息", 10, 0xB0000, 0xBFFFF),
        };

        private static CommandEntry Command<T>(string version, string name, byte bitsCode) where T : ICommandParser, new()
        {
            return new CommandEntry { Version = new Version(version), Name = name, Type = typeof(T), BitsCode = bitsCode };
        }

        private static DownloadEntry Item<T>(string version, string name, int imageIndex, int start, int end) where T : IDownloadItem, new()
        {
            return new DownloadEntry { Version = new Version(version), Name = name, Type = typeof(T), ImageIndex = imageIndex, Start = start, End = end };
        }

        /// <summary>
        /// The block of one firmware version, or null when no version folder has that version.
        /// </summary>
        public static Block GetBlock(string version)
        {
            if (Array.IndexOf(Versions, version) < 0) return null;
            var target = new Version(version);

            var commands = new Dictionary<string, CommandEntry>();
            foreach (var entry in _Commands)
            {
                if (entry.Version > target) continue;
                CommandEntry current;
                if (!commands.TryGetValue(entry.Name, out current) || current.Version < entry.Version) commands[entry.Name] = entry;
            }
            var downloads = new Dictionary<string, DownloadEntry>();
            foreach (var entry in _Downloads)
            {
                if (entry.Version > target) continue;
                DownloadEntry current;
                if (!downloads.TryGetValue(entry.Name, out current) || current.Version < entry.Version) downloads[entry.Name] = entry;
            }

            var block = new Block(version);
            foreach (var entry in commands.Values)
            {
                var parser = (ICommandParser)Activator.CreateInstance(entry.Type);
                parser.Name = entry.Name;
                parser.BitsCode = entry.BitsCode;
                parser.TextCode = string.Format("{0:X2}01", entry.BitsCode);
                block._commandItems.Add(parser);
            }
            foreach (var entry in downloads.Values)
            {
                var item = (IDownloadItem)Activator.CreateInstance(entry.Type);
                item.Init(entry.Name, entry.ImageIndex, entry.Start, entry.End, GetArrayConverter(entry.Type, entry.End - entry.Start + 1));
                block._downloadItems.Add(item);
            }
            return block;
        }

        /// <summary>
        /// A download item is written as an array of its binary records: a count, then the
        /// records, as many as the memory range holds.
        /// </summary>
        private static IObject2BitsConvert GetArrayConverter(Type downloadType, int size)
        {
            var type = downloadType;
            while (!type.IsGenericType || type.GetGenericTypeDefinition() != typeof(DownloadItem<,>)) type = type.BaseType;
            var bitsType = type.GetGenericArguments()[0];
            var itemLength = new CompositeItemConverter(bitsType).Length;
            return new DynamicArrayConverter(bitsType, Math.Min(UInt16.MaxValue, (size - 2) / itemLength));
        }

        private readonly List<ICommandParser> _commandItems = new List<ICommandParser>();
        private readonly List<IDownloadItem> _downloadItems = new List<IDownloadItem>();

        private Block(string version)
        {
            Version = version;
            BaudRate = DefaultBaudRate;
            酒店 = "酒店";
            接收器 = "接收器";
            点菜机 = "点菜机";
        }

        public string Version { get; private set; }

        /// <summary>
        /// The names of the runtime files TXT\&lt;name&gt;.TXT.
        /// </summary>
        public string 酒店 { get; private set; }
        public string 接收器 { get; private set; }
        public string 点菜机 { get; private set; }

        public int BaudRate { get; private set; }

        public IEnumerable<ICommandParser> CommandItems
        {
            get { return _commandItems; }
        }

        public IEnumerable<IDownloadItem> DownloadItems
        {
            get { return _downloadItems; }
        }
    }
}
