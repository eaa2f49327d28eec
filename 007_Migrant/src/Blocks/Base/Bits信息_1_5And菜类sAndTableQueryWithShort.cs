/*
 * Declares three fixed-layout records whose properties carry encoding attributes (BCD codes,
 * GB2312 text, a two-byte integer and a bounded array). The attribute arguments give each field's
 * size or element limit.
 */
using Microsoft.Win32;

namespace Migrant.Blocks.Base
{
    /// <summary>
    /// (11.1)信息
    /// </summary>
    public class Bits信息_1_5
    {
        [BCDCode(2)]
        public Code 编号 { get; set; }
        [GB2312(10)]
        public string 名称 { get; set; }
    }

    public class Bits菜类s
    {
        [BCDCode(4)]
        public Code 台号 { get; set; }
        /// <summary>
        /// Holds at most 100 entries of Bits2Bytes编号, as set by the DynamicArray attribute.
        /// </summary>
        [DynamicArray(typeof(Bits2Bytes编号), 100)]
        public Bits2Bytes编号[] 菜类编号 { get; set; }
    }

    public class BitsTableQueryWithShort
    {
        [BCDCode(4)]
        public Code 台号 { get; set; }
        /// <summary>
        /// Stored in two bytes, so the field is sized by IntegerBtyes._2 rather than by the width
        /// of int.
        /// </summary>
        [Integer(IntegerBtyes._2)]
        public int 查询基数 { get; set; }
    }
}
