using Migrant.Blocks.Base;

namespace Migrant.Blocks._7_0
{
    /// <summary>
    /// 表示催菜请求的消息块
    /// </summary>
    public class Text催菜
    {
        /// <summary>
        /// 当前点菜宝的台号
        /// </summary>
        [Length(4)]
        public Code 台号 { get; set; }
        /// <summary>
        /// 当前菜品的混合编码（如果当前菜品不是自定义菜品并且当前点菜宝用于填充菜品的字段不是<see cref="Code"/>类型，那么该字段的编码在菜品不是自定义菜品时可为<see cref="Code"/>类型）
        /// </summary>
        [Length(8)]
        public MixedCode 菜品号 { get; set; }
        /// <summary>
        /// 当前菜品的数量
        /// </summary>
        [Length(6)]
        public decimal 数量 { get; set; }
    }
}
