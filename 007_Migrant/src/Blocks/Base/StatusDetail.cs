namespace Migrant.Blocks.Base
{
    using Migrant.BitsConverter.Converters;

    /// <summary>
    /// 表示终端服务器返回的带状态的菜品明细块
    /// </summary>
    public class Bits状态菜品明细
    {
        /// <summary>
        /// 当前菜品在终端服务器的唯一交易流水号
        /// </summary>
        [BCDCode(5)]
        public Code 流水号 { get; set; }
        /// <summary>
        /// 表示当前菜品的编码
        /// </summary>
        [BCDCodeOrGB2312(14)]
        public Or<Code, string> 菜品号 { get; set; }
        /// <summary>
        /// 当前菜品的数量
        /// </summary>
        [DecimalAttribute(3, 1, 2)]
        public decimal 数量 { get; set; }
        /// <summary>
        /// 当前菜品的单位字符串
        /// </summary>
        [GB2312(4)]
        public string 单位 { get; set; }
        /// <summary>
        /// 当前菜品的状态字符串
        /// </summary>
        [GB2312(2)]
        public string 状态 { get; set; }
    }
}
