/*
 * Binary result item with one BCDCode field of length 2.
 */
namespace Migrant.Blocks._3_2
{
    public class BitsResult已点菜品菜类查询Item
    {
        [BCDCode(2)]
        public Code 菜类编号 { get; set; }
    }
}
