/*
 * Binary layouts for placing an order and for copying tables. Each field's attribute picks its
 * converter and width.
 */
using Migrant.Blocks._3_2;
using Migrant.Blocks._3_3_0_2;
using Migrant.Blocks.Base;

namespace Migrant.Blocks._3_3_0_4
{
    public class Bits点菜
    {
        [BCDCode(4)]
        public Code 台号 { get; set; }

        [BCDCode(4)]
        public Code 流水号 { get; set; }

        [BCDCode(2)]
        public Code 人员编号 { get; set; }

        [BCDCode(2)]
        public Code 备注1 { get; set; }

        [BCDCode(2)]
        public Code 备注2 { get; set; }

        /// <summary>
        /// This field holds either a Code or a string within a length of 24, as decided by the
        /// BCDCodeOrGB2312 converter.
        /// </summary>
        [BCDCodeOrGB2312(24)]
        public Or<Code, string> 备注3 { get; set; }

        [IntegerEnum(IntegerBtyes._1, typeof(Enum起菜标记))]
        public Enum起菜标记 起菜标记 { get; set; }

        [BooleanAttribute]
        public bool 套餐标记 { get; set; }

        [DecimalAttribute(3, 1, 2)]
        public decimal 价格 { get; set; }

        /// <summary>
        /// The Ignore attribute with argument 6 covers a reserved span through an object-typed
        /// property.
        /// </summary>
        [Ignore(6)]
        public object 保留 { get; set; }

        /// <summary>
        /// Order lines follow as a DynamicArray of Bits点菜明细, limited by the argument 30.
        /// </summary>
        [DynamicArray(typeof(Bits点菜明细), 30)]
        public Bits点菜明细[] 明细项 { get; set; }
    }
    public class Bits复制餐台
    {
        [BCDCode(4)]
        public Code 台号 { get; set; }

        /// <summary>
        /// Tables to copy are a DynamicArray of BitsTable, with argument 20.
        /// </summary>
        [DynamicArray(typeof(BitsTable), 20)]
        public BitsTable[] Items { get; set; }
    }
}
