/*
 * Defines record layouts for one or two table numbers, opening a table, dish information and the
 * dishes on a table. Each Bits class gives every property a byte encoding, such as BCD, GB2312 or
 * a sized integer. The Text classes repeat the same fields with a character width for each.
 */
namespace Migrant.Blocks.Base
{
    /// <summary>
    /// 台号
    /// </summary>
    public class BitsTable
    {
        [BCDCode(4)]
        public Code 台号 { get; set; }
    }

    /// <summary>
    /// 两个台号(转台、并台)
    /// </summary>
    public class BitsTwoTable
    {
        [BCDCode(4)]
        public Code 台号1 { get; set; }

        [BCDCode(4)]
        public Code 台号2 { get; set; }
    }

    /// <summary>
    /// This is the text form of BitsTwoTable, with each table number four characters wide.
    /// </summary>
    public class TextTwoTable
    {
        [Length(4)]
        public Code 台号1 { get; set; }

        [Length(4)]
        public Code 台号2 { get; set; }
    }

    /// <summary>
    /// 开台:台号、客人数量与服务员号
    /// </summary>
    public class BitsTableInformation
    {
        [BCDCode(4)]
        public Code 台号 { get; set; }

        [Integer(IntegerBtyes._1)]
        public int 客人数量 { get; set; }

        [BCDCode(2)]
        public Code 服务员号 { get; set; }
    }

    /// <summary>
    /// 菜品信息(编号与10个字的名称)
    /// </summary>
    public class Bits信息_1_10
    {
        [BCDCode(2)]
        public Code 编号 { get; set; }

        /// <summary>
        /// Twenty GB2312 bytes hold the ten two-byte characters named in the summary. This matches
        /// the 20-character width of Text信息_1_10.
        /// </summary>
        [GB2312(20)]
        public string 名称 { get; set; }
    }

    public class Text信息_1_10
    {
        [Length(4)]
        public Code 编号 { get; set; }

        [Length(20)]
        public string 名称 { get; set; }
    }

    /// <summary>
    /// 台上的菜品明细
    /// </summary>
    public class Bits菜品明细
    {
        [BCDCode(2)]
        public Code 菜品号 { get; set; }

        [Integer(IntegerBtyes._2)]
        public int 数量 { get; set; }
    }
}
