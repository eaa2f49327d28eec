/*
 * Defines the text lines for cancelling dishes, which are one header followed by detail lines. The
 * header carries the table and staff codes and the approver's number and password. The order
 * header is inherited from 3.0 without changes.
 */
namespace Migrant.Blocks._3_2
{
    /// <summary>
    /// 退菜的表头行
    /// </summary>
    public class Text退菜Header
    {
        [Length(4)]
        public Code 台号 { get; set; }

        [Length(4)]
        public Code 人员编号 { get; set; }

        /// <summary>
        /// Digitals, not Code, are used for the approver's number and the eight-character password.
        /// </summary>
        [Length(4)]
        public Digitals 批准人工号 { get; set; }

        [Length(8)]
        public Digitals 批准人密码 { get; set; }
    }

    /// <summary>
    /// 退菜的明细行
    /// </summary>
    public class Text退菜Item
    {
        [Length(10)]
        public Code 流水号 { get; set; }

        /// <summary>
        /// The dish number is a Hint 14 characters wide, unlike the Code fields.
        /// </summary>
        [Length(14)]
        public Hint 菜品号 { get; set; }

        [Length(6)]
        public decimal 数量 { get; set; }

        [Length(1)]
        public bool 标记 { get; set; }

        [Length(24)]
        public Hint 备注 { get; set; }
    }

    /// <summary>
    /// 点菜的表头行,与3.0相同
    /// </summary>
    public class Text点菜Header : Migrant.Blocks._3_0.Text点菜Header
    {
    }
}
