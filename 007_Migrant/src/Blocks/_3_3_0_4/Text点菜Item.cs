/*
 * Describes one detail line of an order in text form. Each property is given a character width,
 * and the widths add up to 103. The line carries quantities, a time price, set-meal fields,
 * remarks and flags, and ends with the price flag, the dish name and the unit.
 */
namespace Migrant.Blocks._3_3_0_4
{
    /// <summary>
    /// 点菜的明细行:3.0的明细行加上价格标记、菜品名称与单位
    /// </summary>
    public class Text点菜Item
    {
        [Length(10)]
        public Code 流水号 { get; set; }

        [Length(8)]
        public Code 菜品号 { get; set; }

        [Length(6)]
        public decimal 数量 { get; set; }

        [Length(6)]
        public decimal 辅助数量 { get; set; }

        [Length(8)]
        public decimal 时价价格 { get; set; }

        [Length(6)]
        public Code 套餐号 { get; set; }

        [Length(2)]
        public Code 明细编号 { get; set; }

        [Length(3)]
        public int 套餐数量 { get; set; }

        [Length(4)]
        public Code 备注1 { get; set; }

        [Length(4)]
        public Code 备注2 { get; set; }

        [Length(1)]
        public bool 标记 { get; set; }

        [Length(24)]
        public Hint 备注3 { get; set; }

        /// <summary>
        /// Three single-character flags follow: an Enum起菜标记 value, a bool, and a 价格标记 value.
        /// </summary>
        [Length(1)]
        public Enum起菜标记 起菜标记 { get; set; }

        [Length(1)]
        public bool 赠送标记 { get; set; }

        [Length(1)]
        public 价格标记 价格标记 { get; set; }

        [Length(14)]
        public string 菜品名称 { get; set; }

        [Length(4)]
        public string 单位 { get; set; }
    }
}
