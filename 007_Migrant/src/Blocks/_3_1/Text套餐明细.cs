using Migrant.Blocks.Base;

namespace Migrant.Blocks._3_1
{
    /// <summary>
    /// 表示套餐中菜品之间的层级关系
    /// </summary>
    public class Text套餐明细
    {
        /// <summary>
        /// 当前菜品所属的套餐标识
        /// </summary>
        [Length(6)]
        public Code 套餐号 { get; set; }
        /// <summary>
        /// 当前菜品在点菜宝上的唯一标识
        /// </summary>
        [Length(8)]
        public Code 菜品号 { get; set; }
        /// <summary>
        /// 当前菜品在套餐中的用量
        /// </summary>
        [Length(6)]
        public decimal 数量 { get; set; }
        /// <summary>
        /// 当前菜品在套餐中是否是默认被点的菜品
        /// </summary>
        [Length(1)]
        public bool 缺省选中标志 { get; set; }
        /// <summary>
        /// 当前菜品所属的套餐菜品组的标识。如果该标识为0，则当前套餐菜品组是必选的套餐菜品或者当前菜品不属于某个套餐
        /// </summary>
        [Length(2)]
        public Code 套餐菜组号 { get; set; }
    }
}
