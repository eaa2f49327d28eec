/*
 * Text set-meal detail: a set number, a dish, a quantity, a default-selected flag and a group
 * number, with widths 2, 8, 6, 1 and 2.
 */
namespace Migrant.Blocks._7_0
{
    public class Text套餐明细
    {
        [Length(2)]
        public Code 套餐号 { get; set; }
        [Length(8)]
        public MixedCode 菜品号 { get; set; }
        [Length(6)]
        public decimal 数量 { get; set; }
        [Length(1)]
        public bool 缺省选中标志 { get; set; }
        [Length(2)]
        public Code 套餐菜组号 { get; set; }
    }
}
