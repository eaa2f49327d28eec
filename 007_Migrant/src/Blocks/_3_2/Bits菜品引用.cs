/*
 * Binary reference with one BCDCode field of length 4.
 */
namespace Migrant.Blocks._3_2
{
    public class Bits菜品引用
    {
        [BCDCode(4)]
        public Code 编号 { get; set; }
    }
}
