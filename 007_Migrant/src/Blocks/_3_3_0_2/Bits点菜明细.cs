using Migrant.Blocks._3_1;

using Migrant.Blocks._3_2;


namespace Migrant.Blocks._3_3_0_2
{
    /// <summary>
    /// 菜品留言提交的明细项
    /// </summary>
    public class Bits点菜明细
    {
        /// <summary>
        /// 点菜菜品编号
        /// </summary>
        [BCDCode(4)]
        public Code 菜品号 { get; set; }

        /// <summary>
        /// 菜品数量
        /// </summary>
        [Decimal(3, 1, 2)]
        public decimal 数量 { get; set; }

        /// <summary>
        /// 辅助数量
        /// </summary>
        [Decimal(3, 1, 2)]
        public decimal 辅助数量 { get; set; }

        /// <summary>
        /// 时价菜价格
        /// </summary>
        [Decimal(3, 1, 2)]
        public decimal 时价价格 { get; set; }

        /// <summary>
        /// 点菜菜品明细内编号，需要顺序增加，1位(存储时用HEX进行BCD处理)
        /// </summary>
        [BCDCode(1)]
        public Code 明细编号 { get; set; }

        /// <summary>
        /// 套餐菜品数量,服务器端不对该数量进行处理,该数量的存在只是客户端进行处理时的一个参考值
        /// </summary>
        [Integer(IntegerBtyes._1)]
        public int 套餐数量 { get; set; }

        /// <summary>
        /// 备注1
        /// </summary>
        [BCDCode(2)]
        public Code 备注1 { get; set; }

        /// <summary>
        /// 备注2
        /// </summary>
        [BCDCode(2)]
        public Code 备注2 { get; set; }

        /// <summary>
        /// 备注3
        /// </summary>
        [BCDCodeOrGB2312(24)]
        public Or<Code, string> 备注3 { get; set; }

        /// <summary>
        /// Set-meal number, 3 bytes of BCD.
        /// </summary>
        [BCDCode(3)]
        public Code 套餐号 { get; set; }

        /// <summary>
        /// Serving flag, encoded as a one-byte integer enum.
        /// </summary>
        [IntegerEnum(IntegerBtyes._1, typeof(Enum起菜标记))]
        public Enum起菜标记 起菜标记 { get; set; }

        /// <summary>
        /// Gift flag encoded as a boolean field.
        /// </summary>
        [BooleanAttribute]
        public bool 赠送标记 { get; set; }

        /// <summary>
        /// Price flag encoded as a one-byte integer enum.
        /// </summary>
        [IntegerEnum(IntegerBtyes._1, typeof(价格标记))]
        public 价格标记 价格标记 { get; set; }

        /// <summary>
        /// 菜品名称
        /// </summary>
        [GB2312(14)]
        public string 菜品名称 { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        [GB2312(4)]
        public string 单位 { get; set; }
    }
}
