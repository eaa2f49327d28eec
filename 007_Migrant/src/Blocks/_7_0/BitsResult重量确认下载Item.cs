/*
 * Describes one result item as nine properties. Each property carries an attribute giving its
 * encoding and width: BCD codes, GB2312 text, decimals, an integer-backed enum and a boolean. 备注3
 * takes either a Code or a string, per its BCDCodeOrGB2312 attribute.
 */
using Migrant.Blocks.Base;
using Migrant.Blocks._3_0;
using Migrant.Blocks._7_0;


namespace Migrant.Blocks._7_0
{
    public class BitsResult重量确认下载Item
    {
        [BCDCode(5)]
        public Code 菜品流水号 { get; set; }

        [GB2312(8)]
        public string 菜品号 { get; set; }

        [DecimalAttribute(3, 1, 2)]
        public decimal 数量 { get; set; }

        [DecimalAttribute(3, 1, 2)]
        public decimal 辅助数量 { get; set; }

        [BCDCode(2)]
        public Code 备注1 { get; set; }

        [BCDCode(2)]
        public Code 备注2 { get; set; }

        [BCDCodeOrGB2312(24)]
        public Or<Code, string> 备注3 { get; set; }

        [IntegerEnum(IntegerBtyes._1, typeof(Enum起菜标记))]
        public Enum起菜标记 起菜标记 { get; set; }

        [BooleanAttribute]
        public bool 赠送标记 { get; set; }
    }
}
