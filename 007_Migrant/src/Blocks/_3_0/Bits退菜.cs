/*
 * Declares the fixed layouts of version 3.0 messages. Binary classes fix each field's encoding and
 * width through attributes and are laid out in declared order. Text classes give each field a
 * character width through Length. The return request carries a header plus a detail list, while
 * its text form is one flat record per dish.
 */
using Migrant.Blocks.Base;

namespace Migrant.Blocks._3_0
{
    /// <summary>
    /// 退菜:与3.2及7.0的退菜相同的排列,流水号在台号之后
    /// </summary>
    public class Bits退菜
    {
        [BCDCode(4)]
        public Code 台号 { get; set; }

        [BCDCode(4)]
        public Code 流水号 { get; set; }

        [BCDCode(2)]
        public Code 人员编号 { get; set; }

        [BCDDigitals(4)]
        public Digitals 批准人工号 { get; set; }

        [BCDDigitals(4)]
        public Digitals 批准人密码 { get; set; }

        /// <summary>
        /// The DynamicArray attribute caps the detail list at 20 entries.
        /// </summary>
        [DynamicArray(typeof(Bits退菜明细), 20)]
        public Bits退菜明细[] 明细项 { get; set; }
    }

    /// <summary>
    /// Unlike the binary form, this record names a single dish through 菜品号 and 数量, and places 流水号
    /// last, after the 24-wide 备注.
    /// </summary>
    public class Text退菜
    {
        [Length(4)]
        public Code 台号 { get; set; }

        [Length(8)]
        public Code 菜品号 { get; set; }

        [Length(6)]
        public decimal 数量 { get; set; }

        [Length(4)]
        public Code 人员编号 { get; set; }

        [Length(4)]
        public Digitals 批准人工号 { get; set; }

        [Length(8)]
        public Digitals 批准人密码 { get; set; }

        [Length(1)]
        public bool 标记 { get; set; }

        [Length(24)]
        public Hint 备注 { get; set; }

        [Length(10)]
        public Code 流水号 { get; set; }
    }

    /// <summary>
    /// 开台
    /// </summary>
    public class Text开台
    {
        [Length(4)]
        public Code 台号 { get; set; }

        [Length(2)]
        public int 客人数量 { get; set; }

        [Length(4)]
        public Code 人员编号 { get; set; }
    }

    /// <summary>
    /// 3.0的点菜明细:3.1的点菜明细没有价格标记
    /// </summary>
    public class Bits点菜明细
    {
        [BCDCode(4)]
        public Code 菜品号 { get; set; }

        [Decimal(3, 1, 2)]
        public decimal 数量 { get; set; }

        [Decimal(3, 1, 2)]
        public decimal 辅助数量 { get; set; }

        [Decimal(3, 1, 2)]
        public decimal 时价价格 { get; set; }

        [BCDCode(1)]
        public Code 明细编号 { get; set; }

        [Integer(IntegerBtyes._1)]
        public int 套餐数量 { get; set; }

        [BCDCode(2)]
        public Code 备注1 { get; set; }

        [BCDCode(2)]
        public Code 备注2 { get; set; }

        /// <summary>
        /// One width-24 field holds either a Code or a string, as the BCDCodeOrGB2312 encoding
        /// decides.
        /// </summary>
        [BCDCodeOrGB2312(24)]
        public Or<Code, string> 备注3 { get; set; }

        [BCDCode(3)]
        public Code 套餐号 { get; set; }

        /// <summary>
        /// Stored as a one-byte integer read as Enum起菜标记.
        /// </summary>
        [IntegerEnum(IntegerBtyes._1, typeof(Enum起菜标记))]
        public Enum起菜标记 起菜标记 { get; set; }

        [Boolean]
        public bool 赠送标记 { get; set; }
    }
}
