using System;

namespace Migrant.Blocks._3_1
{
    /// <summary>
    /// 退菜明细 在某台打开某菜
    /// </summary>
    public class Bits退菜明细
    {
        /// <summary>
        /// 菜品号 菜品字典中的菜品编号
        /// </summary>
        [BCDCode(14)]
        public Code 菜品号 { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        [Decimal(3, 1, 2)]
        public decimal 数量 { get; set; }

        /// <summary>
        /// 保留1
        /// </summary>
        [Ignore(4)]
        public object 保留1 { get; set; }

        /// <summary>
        /// 退菜原因 字典表中编号
        /// </summary>
        [BCDCodeOrGB2312(24)]
        public Or<Code, String> 原因 { get; set; }

        /// <summary>
        /// 1－正常 2-估清 8-退菜
        /// </summary>
        [IntegerEnum(IntegerBtyes._1, typeof(价格标记))]
        public 价格标记 价格标记 { get; set; }

        /// <summary>
        /// 保留2
        /// </summary>
        [Ignore(3)]
        public object 保留2 { get; set; }
    }
}
