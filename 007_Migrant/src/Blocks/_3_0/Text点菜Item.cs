using Migrant.Blocks.Base;

namespace Migrant.Blocks._3_0
{
    /// <summary>
    /// 表示点菜的单个基本菜品项
    /// </summary>
    public class Text点菜Item
    {
        /// <summary>
        /// 当前菜品在当前台号的唯一交易流水号
        /// </summary>
        [Length(10)]
        public Code 流水号 { get; set; }
        /// <summary>
        /// 当前菜品的编码
        /// </summary>
        [Length(8)]
        public Code 菜品号 { get; set; }
        /// <summary>
        /// 当前菜品的数量
        /// </summary>
        [Length(6)]
        public decimal 数量 { get; set; }
        /// <summary>
        /// 当前菜品的辅助数量
        /// </summary>
        [Length(6)]
        public decimal 辅助数量 { get; set; }
        /// <summary>
        /// 当前菜品的时价价格
        /// </summary>
        [Length(8)]
        public decimal 时价价格 { get; set; }
        /// <summary>
        /// 当前菜品所属的套餐标识
        /// </summary>
        [Length(2)]
        public Code 套餐号 { get; set; }
        /// <summary>
        /// 当前菜品在套餐中的明细标识
        /// </summary>
        [Length(2)]
        public Code 明细编号 { get; set; }
        /// <summary>
        /// 当前菜品所属的套餐总数
        /// </summary>
        [Length(3)]
        public int 套餐数量 { get; set; }
        /// <summary>
        /// 文印的格式化前缀
        /// </summary>
        [Length(4)]
        public Code 备注1 { get; set; }
        /// <summary>
        /// 文印的格式化后缀
        /// </summary>
        [Length(4)]
        public Code 备注2 { get; set; }
        /// <summary>
        /// 当前菜品的标记
        /// </summary>
        [Length(1)]
        public bool 标记 { get; set; }
        /// <summary>
        /// 文印的手写备注
        /// </summary>
        [Length(24)]
        public Hint 备注3 { get; set; }
        /// <summary>
        /// 当前菜品的起菜标记
        /// </summary>
        [Length(1)]
        public Enum起菜标记 起菜标记 { get; set; }
        /// <summary>
        /// 当前菜品的赠送标记
        /// </summary>
        [Length(1)]
        public bool 赠送标记 { get; set; }
    }
}
