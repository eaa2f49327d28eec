using Migrant.Blocks.Base;

namespace Migrant.Blocks._3_2
{
    /// <summary>
    /// 表示点菜的相关菜品引用块
    /// </summary>
    public class Text菜品引用
    {
        /// <summary>
        /// 当前点菜宝上当前菜品的唯一标识
        /// </summary>
        [Length(8)]
        public Code 编号 { get; set; }
    }
}
