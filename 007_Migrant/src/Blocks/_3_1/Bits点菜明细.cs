using Migrant.Blocks._3_0;
using Migrant.Blocks.Base;
using Migrant.BitsConverter.Converters;

namespace Migrant.Blocks._3_1
{
    using Migrant;

    /// <summary>
    /// 表示一道确定的菜品，该菜品包括点菜时所应用的用量、价格、时价价格、所属的套餐信息、是否需要赠送等
    /// </summary>
    public class Bits点菜明细
    {
        /// <summary>
        /// 当前菜品的菜品编码（用于从酒店服务器获取当前菜品的信息）
        /// </summary>
        [BCDCode(4)]
        public Code 菜品号 { get; set; }
        /// <summary>
        /// 当前菜品的用量
        /// </summary>
        [DecimalAttribute(3, 1, 2)]
        public decimal 数量 { get; set; }
        /// <summary>
        /// 当前菜品的辅助数量（用于某些菜品的二次计价）
        /// </summary>
        [DecimalAttribute(3, 1, 2)]
        public decimal 辅助数量 { get; set; }
        /// <summary>
        /// 当前菜品的时价价格
        /// </summary>
        [DecimalAttribute(3, 1, 2)]
        public decimal 时价价格 { get; set; }
        /// <summary>
        /// 当前菜品在套餐中的编号(如果当前菜品不属于某个套餐，则该标识为0)
        /// </summary>
        [BCDCode(1)]
        public Code 明细编号 { get; set; }
        /// <summary>
        /// 当前菜品所属的套餐的归属的总数，如果为0，则表明当前菜品不属于任何一个套餐
        /// </summary>
        [IntegerAttribute(IntegerBtyes._1)]
        public int 套餐数量 { get; set; }
        /// <summary>
        /// 当前菜品的格式化文印前缀
        /// </summary>
        [BCDCode(2)]
        public Code 备注1 { get; set; }
        /// <summary>
        /// 当前菜品的格式化文印后缀
        /// </summary>
        [BCDCode(2)]
        public Code 备注2 { get; set; }
        /// <summary>
        /// 当前菜品的额外备注（一般用于手写菜品）
        /// </summary>
        [BCDCodeOrGB2312(24)]
        public Or<Code, string> 备注3 { get; set; }
        /// <summary>
        /// 当前菜品归属的套餐编号
        /// </summary>
        [BCDCode(3)]
        public Code 套餐号 { get; set; }
        /// <summary>
        /// 当前菜品的起菜标记（用于标记是起菜或者是不起菜）
        /// </summary>
        [IntegerEnumAttribute(IntegerBtyes._1, typeof(Enum起菜标记))]
        public Enum起菜标记 起菜标记 { get; set; }
        /// <summary>
        /// 当前菜品是否是赠送菜品
        /// </summary>
        [BooleanAttribute]
        public bool 赠送标记 { get; set; }
        /// <summary>
        /// 当前菜品的价格显示标记，如果当前菜品不能正常显示价格，则该菜品的计价标记将被设置成为时价。一般来说，经点菜宝修改计算得到结果的菜品的计价标记均为时价
        /// </summary>
        [IntegerEnumAttribute(IntegerBtyes._1, typeof(价格标记))]
        public 价格标记 价格标记 { get; set; }
    }
}
