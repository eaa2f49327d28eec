/*
 * Text order item: a dish number, a quantity and a serial number, with widths 8, 5 and 10.
 */
namespace Migrant.Blocks._5_0_0_5
{
    public class Text点菜Item
    {
        [Length(8)]
        public string 菜品号 { get; set; }

        [Length(5)]
        public decimal 数量 { get; set; }

        [Length(10)]
        public Code 流水号 { get; set; }
    }
}
