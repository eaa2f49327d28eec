using System;
using Migrant.Blocks.Base;

namespace Migrant.Blocks._7_0
{
    /// <summary>
    /// 菜品
    /// </summary>
    public class Bits菜品
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public Bits菜品()
        {
            // The array is preallocated to the fixed 15 slots the StaticArray layout expects. 做法数量
            // says how many of them are used.
            做法 = new Bits2Bytes编号[15];
        }

        /// <summary>
        /// 编号
        /// </summary>
        [GB2312WithLatinAndDigital(8)]
        public MixedCode 编号 { get; set; }

        /// <summary>
        /// 类别编号
        /// </summary>
        [BCDCode(2)]
        public Code 类别编号 { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        [GB2312(20)]
        public string 名称 { get; set; }

        /// <summary>
        /// 单价
        /// </summary>
        [DecimalAttribute(3, 1, 2)]
        public decimal 单价 { get; set; }

        /// <summary>
        /// 废弃属性
        /// </summary>
        [Ignore(1)]
        public Object Ignore1{ get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        [GB2312(4)]
        public string 单位 { get; set; }

        /// <summary>
        /// 重量单位
        /// </summary>
        [GB2312(4)]
        public string 重量单位 { get; set; }

        /// <summary>
        /// 菜品标记
        /// </summary>
        [IntegerEnum(IntegerBtyes._1, typeof(Enum菜品标记))]
        public Enum菜品标记 菜品标记 { get; set; }

        /// <summary>
        /// 做法数量
        /// </summary>
        [Byte]
        public byte 做法数量 { get; set; }

        /// <summary>
        /// 做法
        /// </summary>
        [StaticArray(typeof(Bits2Bytes编号), 15)]
        public Bits2Bytes编号[] 做法 { get; set; }

        /// <summary>
        /// 助记码
        /// </summary>
        [GB2312WithLatinDigitalAndSpace(10)]
        public MixedMnemonicCode 助记码 { get; set; }
    }
}
