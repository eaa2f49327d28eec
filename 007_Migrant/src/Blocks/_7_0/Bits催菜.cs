/*
 * Binary rush-order request: a BCDCode table number, a mixed-code dish number and a quantity of
 * type DecimalAttribute(3, 1, 2).
 */
namespace Migrant.Blocks._7_0
{
    public class Bits催菜
    {
        [BCDCode(4)]
        public Code 台号 { get; set; }
        [GB2312WithLatinAndDigital(8)]
        public MixedCode 菜品号 { get; set; }
        [DecimalAttribute(3, 1, 2)]
        public decimal 数量 { get; set; }
    }
}
