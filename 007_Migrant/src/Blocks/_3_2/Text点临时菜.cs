namespace Migrant.Blocks._3_2
{
    /// <summary>
    /// 点临时菜文本对象
    /// </summary>
    public class Text点临时菜
    {
        /// <summary>
        /// 台号
        /// </summary>
        [Length(4)]
        public Code 台号 { get; set; }

        /// <summary>
        /// 菜品号
        /// </summary>
        [Length(8)]
        public Code 菜品号 { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        [Length(14)]
        public string 名称 { get; set; }

        /// <summary>
        /// 点菜人员号
        /// <para>操作员号/服务员号</para>
        /// </summary>
        [Length(4)]
        public Code 人员编号 { get; set; }


        /// <summary>
        /// 数量
        /// </summary>
        [Length(6)]
        public decimal 数量 { get; set; }

        /// <summary>
        /// 单价
        /// <para>单位:元</para>
        /// </summary>
        [Length(7)]
        public decimal 单价 { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        [Length(4)]
        public string 单位 { get; set; }

        /// <summary>
        /// 是否标记为等菜赠送
        /// <para>false/0:未标记为等菜赠送 ;true/1:已标记为等菜赠送 </para>
        /// </summary>
        [Length(1)]
        public bool 标记 { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [Length(24)]
        public Hint 备注 { get; set; }

        /// <summary>
        /// 起菜标记
        /// </summary>
        [Length(1)]
        public Enum起菜标记 起菜标记 { get; set; }

        /// <summary>
        /// 赠送标记
        /// </summary>
        [Length(1)]
        public bool 赠送标记 { get; set; }

        /// <summary>
        /// 流水号
        /// </summary>
        [Length(10)]
        public Code 流水号 { get; set; }
    }
}
