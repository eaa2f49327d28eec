namespace Migrant.Blocks._3_0
{
    /// <summary>
    /// 催菜的全部文本定义
    /// </summary>
    public class Text催菜
    {
        /// <summary>
        /// 台号
        /// </summary>
        [Length(4)]
        public Code 台号 { get; set; }
        /// <summary>
        /// 要催的菜品号
        /// </summary>
        [Length(8)]
        public Code 菜品号 { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        [Length(6)]
        public decimal 数量 { get; set; }
    }
}
