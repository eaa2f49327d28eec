namespace Migrant.Blocks._3_0
{
    /// <summary>
    /// 退菜明细
    /// </summary>
    public class Bits退菜明细
    {
        /// <summary>
        /// 菜品号
        /// </summary>
        [BCDCode(14)]
        public Code 菜品号 { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        [DecimalAttribute(3, 1, 2)]
        public decimal 数量 { get; set; }
        /// <summary>
        /// 忽略
        /// </summary>
        [Ignore(4)]
        public object 保留1 { get; set; }
        /// <summary>
        /// 退菜原因结构
        /// </summary>
        [BCDCodeOrGB2312(24)]
        public Or<Code, string> 原因 { get; set; }
        /// <summary>
        /// 忽略
        /// </summary>
        [Ignore(3)]
        public object 保留2 { get; set; }
    }
}
