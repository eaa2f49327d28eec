/*
 * Shared helpers: an assembly file-version lookup, paths resolved against the program folder,
 * byte-range filling, integer powers that throw on overflow, attribute lookup and a get-or-create
 * for dictionaries. Alongside them are the settings read at run time, the result of a terminal
 * operation, the download interval and the Hint and MnemonicCode value types. The enums give fixed
 * numeric values to markers, byte counts and options.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace Migrant
{
    /// <summary>
    /// 常用的工具方法
    /// </summary>
    public static class Tools
    {
        /// <summary>
        /// The file version of the assembly that holds T, or null when it has none.
        /// </summary>
        public static string GetFileVersion<T>()
        {
            // Relies on GetAttribute, so an assembly without the attribute gives null instead of
            // throwing.
            var attribute = GetAttribute<AssemblyFileVersionAttribute>(typeof(T).Assembly);
            return attribute == null ? null : attribute.Version;
        }

        /// <summary>
        /// Joins a relative path to the program's folder; backslashes become the platform's
        /// separator.
        /// </summary>
        public static string AppendRootPath(string path)
        {
            // "data\\a.txt" becomes "data/a.txt" under the base directory on a system whose
            // separator is '/'. As with any Path.Combine call, a rooted path replaces the base
            // directory.
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path.Replace('\\', Path.DirectorySeparatorChar));
        }

        public static void Fill(byte value, int startIndex, int length, byte[] data)
        {
            // Fills indices startIndex through startIndex+length-1: Fill(0, 2, 3, data) sets
            // data[2], data[3] and data[4]. A length of zero or less changes nothing, and a range
            // past the array end throws IndexOutOfRangeException partway through.
            for (var index = startIndex; index < startIndex + length; index++) data[index] = value;
        }

        public static int Power(int value, int exponent)
        {
            var result = 1;
            // The product is checked at every step. Power(10, 3) gives 1000, while Power(10, 10)
            // throws OverflowException because 10^10 exceeds int.MaxValue. An exponent of zero or
            // less returns 1.
            for (var i = 0; i < exponent; i++) result = checked(result * value);
            return result;
        }

        public static long Power(long value, long exponent)
        {
            var result = 1L;
            // 10^18 still fits in a long, but 10^19 throws OverflowException.
            for (var i = 0L; i < exponent; i++) result = checked(result * value);
            return result;
        }

        public static T GetAttribute<T>(ICustomAttributeProvider member) where T : Attribute
        {
            // Inherited attributes are included. When several match, only the first one returned
            // by reflection is used.
            var attributes = member.GetCustomAttributes(typeof(T), true);
            return attributes.Length == 0 ? null : (T)attributes[0];
        }

        public static V GetOrCreateValue<K, V>(Dictionary<K, V> mapping, K key) where V : new()
        {
            V value;
            // A missing key gets a new V, which is stored before it is returned, so changes the
            // caller makes to it persist in the map. A null key throws ArgumentNullException from
            // the dictionary.
            if (!mapping.TryGetValue(key, out value))
            {
                value = new V();
                mapping.Add(key, value);
            }
            return value;
        }
    }

    /// <summary>
    /// 运行时读取的配置
    /// </summary>
    public class RuntimeData
    {
        public RuntimeData(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
        public string 酒店名称 { get; set; }
        public 接收器[] 接收器s { get; set; }
        public 点菜机[] 点菜机s { get; set; }
    }

    /// <summary>
    /// 接收器:编号与串口,例如"1 COM3"
    /// </summary>
    public class 接收器
    {
        [Length(1)]
        public Code 编号 { get; set; }

        [Length(4)]
        public string COM端口 { get; set; }
    }

    /// <summary>
    /// 一个接收器的设置
    /// </summary>
    public class AccessorMeta
    {
        public AccessorMeta()
        {
            // The list is created here and has a private setter, so it is never null; callers
            // change only its contents.
            Codes4PDA = new List<byte>();
        }

        public byte Com { get; set; }
        public string PortName { get; set; }
        public byte CannelNumber { get; set; }
        public byte SystemNumber { get; set; }
        public byte Power { get; set; }
        public List<byte> Codes4PDA { get; private set; }
    }

    /// <summary>
    /// 连接、轮询、开始与结束下载的结果
    /// </summary>
    public class ReturnInfomation
    {
        public bool HasError { get; set; }
        public string Message { get; set; }
        public Code Address { get; set; }
    }

    /// <summary>
    /// 下载时的时间间隔(毫秒)
    /// </summary>
    public static class ConfigurableParameters
    {
        static ConfigurableParameters()
        {
            // This runs once, before the first use of Interval. Any later assignment overrides the
            // constant for the whole process.
            Interval = Constants.Interval;
        }

        public static int Interval { get; set; }
    }

    /// <summary>
    /// 编号或文本的备注:标记为真时为编号
    /// </summary>
    public class Hint
    {
        private readonly Or<Code, string> _value;

        public Hint(Or<Code, string> value)
        {
            // A null argument becomes empty text, so Value, GetCode and GetText never meet a null
            // Or.
            _value = value ?? new Or<Code, string>(string.Empty);
        }

        public Or<Code, string> Value
        {
            get { return _value; }
        }

        public Code GetCode()
        {
            return _value.GetValueOrDefaultOfT1(new Code(string.Empty));
        }

        public string GetText()
        {
            // Returns the Code's Text when IsT1ElseT2 is set, else the string, with empty text as
            // the fallback.
            return _value.IsT1ElseT2 ? GetCode().Text : _value.GetValueOrDefaultOfT2(string.Empty);
        }

        public override string ToString()
        {
            return GetText();
        }
    }

    /// <summary>
    /// 助记码
    /// </summary>
    public class MnemonicCode : Text
    {
        public static implicit operator MnemonicCode(string value)
        {
            // Always creates a new object, even for a null string, so the conversion never yields
            // a null MnemonicCode.
            return new MnemonicCode { Value = value };
        }
    }

    /// <summary>
    /// 整数的字节数
    /// </summary>
    public enum IntegerBtyes
    {
        /// <summary>
        /// Each member's value is its byte count, from 1 to 4, by implicit increment from _1 = 1.
        /// </summary>
        _1 = 1, _2, _3, _4
    }

    /// <summary>
    /// 长整数的字节数
    /// </summary>
    public enum LongIntegerBtyes
    {
        _1 = 1, _2, _3, _4, _5, _6, _7, _8
    }

    /// <summary>
    /// 起菜标记:立刻打印起菜单/暂缓
    /// </summary>
    public enum Enum起菜标记
    {
        暂缓 = 0,
        立刻 = 1
    }

    /// <summary>
    /// 1－正常 2-估清 8-退菜
    /// </summary>
    public enum 价格标记
    {
        /// <summary>
        /// The values are 1, 2 and 8, not consecutive, so a cast from any other number gives an
        /// unnamed value.
        /// </summary>
        正常 = 1,
        估清 = 2,
        退菜 = 8
    }

    /// <summary>
    /// 菜品标记
    /// </summary>
    [Flags]
    public enum Enum菜品标记
    {
        /// <summary>
        /// A flags value: 时价 | 称重 is 3, and 无 (0) means neither flag is set.
        /// </summary>
        无 = 0,
        时价 = 1,
        称重 = 2
    }

    /// <summary>
    /// 默认输入法
    /// </summary>
    public enum Enum输入法
    {
        拼音 = 0,
        数字 = 1
    }

    /// <summary>
    /// 系统功能选项
    /// </summary>
    [Flags]
    public enum Enum系统功能选项
    {
        无 = 0
    }

    /// <summary>
    /// 版本选项
    /// </summary>
    public enum Enum版本选项
    {
        标准 = 0
    }
}
