/*
 * Text header for an order. Each field has a fixed Length, and the widths add up to 51. The two
 * bool fields and the enum each take a width of 1.
 */
namespace Migrant.Blocks._3_0
{
    public class Text点菜Header
    {
        [Length(4)]
        public Code 台号 { get; set; }
        [Length(4)]
        public Code 人员编号 { get; set; }
        [Length(4)]
        public Code 备注1 { get; set; }
        [Length(4)]
        public Code 备注2 { get; set; }
        [Length(1)]
        public bool 标记 { get; set; }
        [Length(24)]
        public Hint 备注3 { get; set; }
        [Length(1)]
        public Enum起菜标记 起菜标记 { get; set; }
        [Length(1)]
        public bool 套餐标记 { get; set; }
        [Length(8)]
        public decimal 价格 { get; set; }
    }
}
