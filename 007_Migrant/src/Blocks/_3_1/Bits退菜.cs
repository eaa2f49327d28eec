/*
 * Declares the version 3.1 return-dish layouts. The binary header matches 3.0 field for field,
 * while the text record inserts a one-wide 价格标记 between 数量 and 人员编号, which moves every later text
 * field along.
 */
namespace Migrant.Blocks._3_1
{
    /// <summary>
    /// 退菜:与3.0相同的排列,明细带价格标记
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
        /// These entries are this namespace's Bits退菜明细, the same type that 3.2 and 7.0 alias; the
        /// list is capped at 20.
        /// </summary>
        [DynamicArray(typeof(Bits退菜明细), 20)]
        public Bits退菜明细[] 明细项 { get; set; }
    }

    public class Text退菜
    {
        [Length(4)]
        public Code 台号 { get; set; }

        [Length(8)]
        public Code 菜品号 { get; set; }

        [Length(6)]
        public decimal 数量 { get; set; }

        [Length(1)]
        public 价格标记 价格标记 { get; set; }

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
}
