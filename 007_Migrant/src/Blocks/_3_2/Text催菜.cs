using Migrant.Blocks.Base;

namespace Migrant.Blocks._3_2
{
    /// <summary>
    /// 表示催菜的请求块
    /// </summary>
    public class Text催菜
    {
        /// <summary>
        /// 当前点菜宝所在的台号
        /// </summary>
        [Length(4)]
        public Code 台号 { get; set; }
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
        /// 当前菜品在服务器端的流水号
        /// </summary>
        [Length(10)]
        public Code 流水号 { get; set; }
    }
}
