namespace Migrant.Blocks._3_0
{
    /// <summary>
    /// 临时菜的参数定义
    /// </summary>
    public class Bits点临时菜
    {
        /// <summary>
        /// 台号
        /// </summary>
        [BCDCode(4)]
        public Code 台号 { get; set; }
        /// <summary>
        /// Serial number of the order this temporary dish is added to, stored as 4 BCD bytes.
        /// </summary>
        [BCDCode(4)]
        public Code 流水号 { get; set; }
        /// <summary>
        /// 开单操作人编号
        /// </summary>
        [BCDCode(2)]
        public Code 人员编号 { get; set; }
        /// <summary>
        /// 菜品号
        /// </summary>
        [BCDCode(4)]
        public Code 菜品号 { get; set; }
        /// <summary>
        /// 菜名
        /// </summary>
        [GB2312(14)]
        public string 名称 { get; set; }
        /// <summary>
        /// 菜单价(以‘分’为单位，为防止负数，已经加上其下限的绝对值)
        /// </summary>
        [DecimalAttribute(3, 1, 2)]
        public decimal 单价 { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        [DecimalAttribute(3, 1, 2)]
        public decimal 数量 { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        [GB2312(4)]
        public string 单位 { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        [BCDCodeOrGB2312(24)]
        public Or<Code, string> 备注 { get; set; }
        /// <summary>
        /// 起菜标记：立刻/暂缓 立刻打印起菜单/不打印起菜单
        /// </summary>
        [IntegerEnumAttribute(IntegerBtyes._1, typeof(Enum起菜标记))]
        public Enum起菜标记 起菜标记 { get; set; }
        /// <summary>
        /// 赠送标记：false/true
        /// </summary>
        [BooleanAttribute]
        public bool 赠送标记 { get; set; }
    }
}
