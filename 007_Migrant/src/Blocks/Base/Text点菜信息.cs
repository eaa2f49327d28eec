/*
 * Text record with three fields of fixed widths 10, 14 and 6.
 */
namespace Migrant.Blocks.Base
{
    public class Text点菜信息
    {
        [Length(10)]
        public Code 流水号 { get; set; }
        [Length(14)]
        public Hint 菜品号 { get; set; }
        [Length(6)]
        public decimal 数量 { get; set; }

    }
}
