/*
 * Exposes fixed system settings as typed properties over an IDataHandling store supplied at
 * construction. Every property forwards to the store's string indexer, using its own name as the
 * key, and casts the result back. The attribute pairs on each property give an address range and
 * an encoding with its size and limits; this class itself never reads them. Get and Set reach any
 * key by name, and Dispose cuts the link to the store.
 */
using System;

namespace Migrant
{
    /// <summary>
    /// 系统的固有属性
    /// </summary>
    public class StaticData : IDisposable
    {
        private IDataHandling _accessor;

        public StaticData(IDataHandling accessor)
        {
            _accessor = accessor;
        }

        /// <summary>
        /// 版本选项
        /// </summary>
        [AddressAttribute(0xdd000, 0xdd001)]
        [IntegerEnum(IntegerBtyes._2, typeof(Enum版本选项))]
        public Enum版本选项 版本选项
        {
            get { return (Enum版本选项)_accessor["版本选项"]; }

            set { _accessor["版本选项"] = value; }
        }

        /// <summary>
        /// 系统功能选项
        /// </summary>
        [AddressAttribute(0xdd002, 0xdd005)]
        [IntegerEnum(IntegerBtyes._4, typeof(Enum系统功能选项))]
        public Enum系统功能选项 系统功能选项
        {
            get { return (Enum系统功能选项)_accessor["系统功能选项"]; }

            set { _accessor["系统功能选项"] = value; }
        }

        /// <summary>
        /// 背光灯时间
        /// </summary>
        [AddressAttribute(0xdd006, 0xdd007)]
        [Integer(IntegerBtyes._2, 3, 15)]
        public int 背光灯时间
        {
            // Unboxing needs the stored object to be exactly a boxed int; a null or a value of
            // another numeric type throws.
            get { return (int)_accessor["背光灯时间"]; }

            set { _accessor["背光灯时间"] = value; }
        }

        /// <summary>
        /// 液晶对比度
        /// </summary>
        [AddressAttribute(0xdd008, 0xdd009)]
        [Integer(IntegerBtyes._2, 1, 14)]
        public int 对比度
        {
            get { return (int)_accessor["对比度"]; }

            set { _accessor["对比度"] = value; }
        }

        /// <summary>
        /// 液晶背光亮度
        /// </summary>
        [AddressAttribute(0xdd00a, 0xdd00b)]
        [Integer(IntegerBtyes._2, 0, 5)]
        public int 液晶背光亮度
        {
            get { return (int)_accessor["液晶背光亮度"]; }

            set { _accessor["液晶背光亮度"] = value; }
        }

        /// <summary>
        /// 默认输入法
        /// </summary>
        [AddressAttribute(0xdd00c, 0xdd00d)]
        [IntegerEnum(IntegerBtyes._2, typeof(Enum输入法))]
        public Enum输入法 默认输入法
        {
            get { return (Enum输入法)_accessor["默认输入法"]; }

            set { _accessor["默认输入法"] = value; }
        }

        /// <summary>
        /// 通讯信道
        /// </summary>
        [AddressAttribute(0xdd00e, 0xdd00f)]
        [Integer(IntegerBtyes._2, 0, 7)]
        public int 通讯信道
        {
            get { return (int)_accessor["通讯信道"]; }

            set { _accessor["通讯信道"] = value; }
        }

        /// <summary>
        /// 系统编号
        /// </summary>
        [AddressAttribute(0xdd010, 0xdd011)]
        [Integer(IntegerBtyes._2, 1, 20)]
        public int 系统编号
        {
            get { return (int)_accessor["系统编号"]; }

            set { _accessor["系统编号"] = value; }
        }

        /// <summary>
        /// 手机编号
        /// </summary>
        [AddressAttribute(0xdd012, 0xdd015)]
        [Integer(IntegerBtyes._4, 1, UInt16.MaxValue)]
        public int 手机编号
        {
            get { return (int)_accessor["手机编号"]; }

            set { _accessor["手机编号"] = value; }
        }

        /// <summary>
        /// 出厂编号
        /// </summary>
        [AddressAttribute(0xdd016, 0xdd018)]
        [BCDCode(3)]
        public Code 出厂编号
        {
            get { return (Code)_accessor["出厂编号"]; }

            set { _accessor["出厂编号"] = value; }
        }

        /// <summary>
        /// 酒店名称
        /// </summary>
        [AddressAttribute(0xdd300, 0xdd313)]
        [GB2312Text(20)]
        public string 酒店名称
        {
            get { return (string)_accessor["酒店名称"]; }

            set
            {
                // Null becomes empty text, then spaces are added until the value is 20 bytes under
                // DefaultEncoding. Example: four characters of two bytes each give a width of 20 -
                // 8 + 4 = 16, so 12 spaces are added. Values over 20 bytes are left as they are,
                // and beyond 20 plus their character count the negative width makes PadRight
                // throw.
                value = value ?? string.Empty;
                int dataLength = Constants.DefaultEncoding.GetByteCount(value);
                _accessor["酒店名称"] = value.PadRight(20 - dataLength + value.Length, ' ');
            }
        }

        /// <summary>
        /// 代理商名称
        /// </summary>
        [AddressAttribute(0xdd214, 0xdd227)]
        [GB2312Text(20)]
        public string 代理商名称
        {
            get { return (string)_accessor["代理商名称"]; }

            // Passed through without padding or null handling.
            set { _accessor["代理商名称"] = value; }
        }

        /// <summary>
        /// 获取一个对象，该对象表示指定服务器代码为Code的值
        /// </summary>
        /// <param name="key">服务器代码</param>
        /// <returns></returns>
        public T Get<T>(string key)
        {
            // The key need not be one of the named properties; T must match the stored object's
            // type, or the cast throws.
            return (T)_accessor[key];
        }

        public void Set<T>(string key, T value)
        {
            _accessor[key] = value;
        }

        public void Dispose()
        {
            // Drops the reference without disposing the accessor; any member used afterwards
            // throws NullReferenceException.
            _accessor = null;
        }
    }
}
