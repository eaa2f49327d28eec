/*
 * Loads the hotel, receiver and terminal configuration from text files and turns it into receiver
 * settings, reporting problems as lines in a caller's StringBuilder. GetRuntimeData reads each
 * configured file into a RuntimeData using the space-separated parser. GetAccessorMetas then
 * validates the receivers, attaches each terminal to its receiver by number, and returns one
 * AccessorMeta per accepted receiver. ShowAccessorInformations prints a set of accessors under the
 * hotel name, and TryGetHandle parses a number without throwing.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.IO;

namespace Migrant
{
    using Migrant.Blocks;

    public static class Runtime
    {
        /// <summary>
        /// A configuration name maps to TXT\&lt;name&gt;.TXT, which Tools.AppendRootPath joins to
        /// the root path.
        /// </summary>
        private const string Format = @"TXT\{0}.TXT";

        public static void ShowAccessorInformations(StringBuilder builder, IEnumerable<Accessor> accessors, RuntimeData data)
        {
            builder.AppendFormat("酒店名称:{0}\r\n", data.酒店名称);
            foreach (var accessor in accessors)
            {
                builder.AppendFormat(" 接收器:{0} {1}\r\n", accessor.Com, accessor.PortName);
                foreach (var code in accessor.Codes)
                {
                    builder.AppendFormat("   点菜机:{0}\r\n", code);
                }
            }
        }

        public static RuntimeData GetRuntimeData(Block block, StringBuilder builder)
        {
            // Starts from an empty name and empty arrays, so a missing or unreadable file leaves a
            // usable default. Each file is read in its own try block, so one failure is logged and
            // the others still load.
            RuntimeData data = new RuntimeData("~")
            {
                酒店名称 = "",
                接收器s = new 接收器[0],
                点菜机s = new 点菜机[0],
            };

            if (string.IsNullOrEmpty(block.酒店) == false)
            {
                try
                {
                    // ReadOne requires the hotel file to hold exactly one non-blank line; any
                    // other count is logged as an error.
                    using (StreamReader reader = new StreamReader(GetPath(block.酒店), Constants.DefaultEncoding))
                        data.酒店名称 = Parser<酒店>.Free.ReadOne(reader).名称;
                }
                catch (Exception error)
                {
                    builder.AppendLine(error.Message);
                }
            }

            if (string.IsNullOrEmpty(block.接收器) == false)
            {
                try
                {
                    using (StreamReader reader = new StreamReader(GetPath(block.接收器), Constants.DefaultEncoding))
                        data.接收器s = Parser<接收器>.Free.ReadAll(reader);
                }
                catch (Exception error)
                {
                    builder.AppendLine(error.Message);
                }
            }

            if (string.IsNullOrEmpty(block.点菜机) == false)
            {
                try
                {
                    using (StreamReader reader = new StreamReader(GetPath(block.点菜机), Constants.DefaultEncoding))
                        data.点菜机s = Parser<点菜机>.Free.ReadAll(reader);
                }
                catch (Exception error)
                {
                    builder.AppendLine(error.Message);
                }

            }

            return data;
        }

        private static string GetPath(string value)
        {
            return Tools.AppendRootPath(string.Format(Format, value));
        }

        public static long TryGetHandle(string text, StringBuilder builder)
        {
            // Returns 0 when parsing fails, after logging the message; a null text also yields 0
            // through Convert.ToInt64, with no message logged.
            long handle = 0;
            try
            {
                handle = Convert.ToInt64(text);
            }
            catch (Exception error)
            {
                builder.AppendLine(error.Message);
            }
            return handle;
        }

        public static IEnumerable<AccessorMeta> GetAccessorMetas(StringBuilder builder, RuntimeData data)
        {
            List<long> 编号不在范围内 = new List<long>();
            List<long> 重复存在 = new List<long>();
            List<long> 找不到接收器 = new List<long>();
            List<long> 无法开启接收器 = new List<long>();
            // Keyed by receiver number 1 to 8, and the first receiver with a given number wins.
            // Each problem list records a number once, and all lists are written to the builder
            // only after both loops finish.
            var accessors = new Dictionary<long, AccessorMeta>();
            foreach (var 接收器 in data.接收器s)
            {
                long handle = 接收器.编号.ToInteger();
                if (handle < 1 || handle > 8)
                {
                    if (!编号不在范围内.Contains(handle)) 编号不在范围内.Add(handle);
                    continue;
                }
                if (accessors.ContainsKey(handle))
                {
                    if (!重复存在.Contains(handle)) 重复存在.Add(handle);
                    continue;
                }

                // Channel, system number and power are fixed at 0, 1 and 7 here instead of being
                // read from the file.
                int cannelNumber = 0;
                int systemNumber = 1;
                int power = 7;

                // Cannot overflow, because handle is already known to lie between 1 and 8.
                byte com = Convert.ToByte(handle);

                // The port name must be COM plus one digit, such as COM3; COM10 fails the
                // four-character rule. Unlike range and duplicate problems, these throw
                // ConfigurationException and end the whole call.
                string portName = 接收器.COM端口;
                if (portName == null) throw new ConfigurationException(string.Format("{0}号接收器的串口号不能为空!", com));
                if (!portName.StartsWith("COM")) throw new ConfigurationException(string.Format("{0}号接收器的串口号必须以COM开头!", com));
                if (portName.Length != 4) throw new ConfigurationException(string.Format("{0}号接收器的串口号必须有四个字符!", com));
                if (!char.IsDigit(portName[3])) throw new ConfigurationException(string.Format("{0}号接收器的串口号的第四个字符必须为数字!", com));

                if (cannelNumber > 7) throw new ConfigurationException(string.Format("{0}号接收器的信道编号必须在0~7之间!", com));
                if (systemNumber == 0) throw new ConfigurationException(string.Format("{0}号接收器的系统编号不能为零!", com));
                if (systemNumber > 255) throw new ConfigurationException(string.Format("{0}号接收器的系统编号不能大于255!", com));
                if (power > 7) throw new ConfigurationException(string.Format("{0}号接收器的功率必须在0~7之间!", com));

                accessors[handle] = new AccessorMeta()
                {
                    Com = com,
                    PortName = 接收器.COM端口,
                    CannelNumber = Convert.ToByte(cannelNumber),
                    SystemNumber = Convert.ToByte(systemNumber),
                    Power = Convert.ToByte(power),
                };
            }

            // Runs after all receivers are registered, so a terminal can refer to any of them
            // regardless of line order.
            foreach (var 点菜机 in data.点菜机s)
            {
                // Terminals whose receiver number is out of range or has no accepted receiver are
                // recorded and skipped. The rest are added by their own number, parsed with
                // Convert.ToByte, which throws for text outside 0 to 255.
                long handle = 点菜机.接收器编号.ToInteger();
                if (handle < 1 || handle > 8)
                {
                    if (!编号不在范围内.Contains(handle)) 编号不在范围内.Add(handle);
                    continue;
                }
                else if (!accessors.ContainsKey(handle))
                {
                    if (!找不到接收器.Contains(handle)) 找不到接收器.Add(handle);
                    continue;
                }
                else accessors[handle].Codes4PDA.Add(Convert.ToByte(点菜机.编号.Text));
            }

            foreach (var 编号 in 编号不在范围内)
            {
                builder.AppendLine(string.Format("接收器编号必须在 1~8 之间,实际为{0}!", 编号));
            }

            foreach (var 编号 in 重复存在)
            {
                builder.AppendLine(string.Format("已经存在编号为{0}的接收器!", 编号));
            }

            foreach (var 编号 in 找不到接收器)
            {
                builder.AppendLine(string.Format("不存在编号为{0}的接收器!", 编号));
            }

            foreach (var 编号 in 无法开启接收器)
            {
                builder.AppendLine(string.Format("无法启动编号为{0}的接收器!", 编号));
            }

            return accessors.Values;
        }

    }
}
