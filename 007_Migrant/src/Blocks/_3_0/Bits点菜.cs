using Migrant.Blocks.Base;

namespace Migrant.Blocks._3_0
{
    /// <summary>
    /// Order-bits layout. Field order matches the byte order on the wire, so do not reorder or
    /// resize properties.
    /// </summary>
    public class Bits点菜
    {
        /// <summary>
        /// 台号 96号:台号 118号:房间号 120号:房间类型
        /// </summary>
        [BCDCode(4)]
        public Code 台号 { get; set; }

        /// <summary>
        /// 流水号 97号:不清楚是什么含义
        /// </summary>
        [BCDCode(4)]
        public Code 流水号 { get; set; }

        /// <summary>
        /// 服务员号 数据字典中的服务员号
        /// </summary>
        [BCDCode(2)]
        public Code 人员编号 { get; set; }

        /// <summary>
        /// 备注 备注
        /// </summary>
        [BCDCode(2)]
        public Code 备注1 { get; set; }

        /// <summary>
        /// 备注 备注
        /// </summary>
        [BCDCode(2)]
        public Code 备注2 { get; set; }

        /// <summary>
        /// 备注 备注
        /// </summary>
        [BCDCodeOrGB2312(24)]
        public Or<Code, string> 备注3 { get; set; }

        /// <summary>
        /// 标记 起菜标记,默认为1
        /// </summary>
        [IntegerEnum(IntegerBtyes._1, typeof(Enum起菜标记))]
        public Enum起菜标记 起菜标记 { get; set; }

        /// <summary>
        /// 标记 是否为套餐
        /// </summary>
        [Boolean]
        public bool 套餐标记 { get; set; }

        /// <summary>
        /// 消费价格
        /// </summary>
        [Decimal(3, 1, 2)]
        public decimal 价格 { get; set; }

        /// <summary>
        /// 保留
        /// </summary>
        [Ignore(6)]
        public object 保留 { get; set; }

        /// <summary>
        /// 菜明细
        /// </summary>
        [DynamicArray(typeof(Bits点菜明细), 30)]
        public Bits点菜明细[] 明细项 { get; set; }
    }
}
